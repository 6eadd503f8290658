/*
 * A tab page that builds one table view from a configuration tab and later refreshes the drop-down
 * lists in it. SetInformation stores the tab and names the page after its text. It adds every GRID
 * table with column headers and every LIST table with parameters to a single ParameterTableView.
 * It shows the page only when the current access rights allow the tab's level.
 * UpdateTranslateListboxes walks that view's grids and combo boxes and hands each one the list box
 * whose ID it carries, and TabOpened turns true once focus leaves the page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NEO2G_programmer.NEOControl
{
    class ParameterTabView : TabPage
    {
        /// <summary>
        /// Configuration tab this page was built from; its list box list is passed by reference to
        /// the table view.
        /// </summary>
        NEOProgrammerConfiguration.ProgrammerDataTab myTab;
        /// <summary>
        /// Set to true by OnLeave; nothing in this class sets it back to false.
        /// </summary>
        public bool TabOpened;
        
        /// <summary>
        /// Create a viev for a tab
        /// </summary>
        public ParameterTabView()
        {
            BackColor = SystemColors.ControlDarkDark;
            Dock = DockStyle.Fill;
            TabIndex = 0;
            AutoScroll = false;
            AutoSize = false;
            Font = new Font("Tahoma", 9.0f);

        }


        /// <summary>
        /// Set information for the tab
        /// </summary>
        /// <param name="newTab">The tab view should be build from</param>
        /// <returns>Successful</returns>
        public bool SetInformation(NEOProgrammerConfiguration.ProgrammerDataTab newTab)
        {
            // One view receives every table of the tab, so all tables end up in a single control.
            ParameterTableView myTableView = new ParameterTableView();


            myTab = newTab;
            Name = myTab.text + "TabPage";
            Text = myTab.text;

            foreach (NEOProgrammerConfiguration.ProgrammerDataTables aTable in myTab.myTables)
            {

                myTableView.Font = Font;
                myTableView.BackColor = BackColor;


                // A table with no (NONE) access level takes the level of its tab. This
                // assignment changes the configuration object itself.
                if (aTable.AccessLevel == Utilities.PassWord.AccessRightType.NONE)
                {
                    aTable.AccessLevel = newTab.AccessLevel;

                }




                // GRID tables need at least one column header and LIST tables at least one
                // parameter; other tables and other types are skipped.
                if (aTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.GRID)
                {
                    if (aTable.myGridColumnHeader.Count > 0)
                    {
                        myTableView.SetGridInformation(aTable, ref myTab.myListBoxList);
                    }
                }                 
                else if (aTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.LIST)
                {
                    if (aTable.myListParameters.Count > 0)
                    {
                        myTableView.SetListInformation(aTable, ref myTab.myListBoxList);
                    }
                }




            }

            Controls.Add(myTableView);

            // The page is hidden when the current access rights do not reach the tab's level; the
            // method returns true in every case.
            Visible = NEO2G_programmer.Utilities.PassWord.CanAccess(newTab.AccessLevel);

            return true;
        }


        /// <summary>
        /// Translate list boxes
        /// </summary>
        /// <param name="tab"></param>
        /// <returns>true for OK</returns>
        public bool UpdateTranslateListboxes(NEOProgrammerConfiguration.ProgrammerDataTab tab)
        {
            // Tab 
            foreach (object aControl in Controls)
            {
                // These are exact type checks, so subclasses of these controls are not matched,
                // and only direct children of the table view are searched.
                if (aControl.GetType() == typeof(ParameterTableView))
                {
                    // TableView objects 
                    foreach (object aSubControl in ((ParameterTableView)aControl).Controls)
                    {
                        if (aSubControl.GetType() == typeof(ParameterDataGridView))
                        {
                            // Columns 
                            foreach (object aColumn in ((ParameterDataGridView)aSubControl).Columns)
                            {
                                if (aColumn.GetType() == typeof(ParameterDataGridViewComboBoxColumn))
                                {
                                    // This IS a dropdown box

                                    ParameterDataGridViewComboBoxColumn boxColumn = (ParameterDataGridViewComboBoxColumn)aColumn;

                                    int thisBoxId = boxColumn.listBoxID;

                                    NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType listBox=null;

                                    // The loop does not stop at a match, so with repeated IDs the
                                    // last list box wins; with no match the column keeps its
                                    // current items.
                                    foreach (NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType translateListBox in tab.myListBoxList)
                                    {
                                        if (thisBoxId == translateListBox.ID)
                                        {
                                            listBox = translateListBox;
                                        }

                                    }
                                    if (listBox != null)
                                    {
                                        boxColumn.UpdateComboBox(listBox);
                                    }



                                }

                            }
                        }

                        if (aSubControl.GetType() == typeof(ParameterComboBox))
                        {
                            ParameterComboBox myComboBoxControl = (ParameterComboBox)aSubControl;

                            int thisBoxId = myComboBoxControl.ListBoxID;

                            NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType listBox = null;

                            // Same ID lookup, here for a single combo box control.
                            foreach (NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType translateListBox in tab.myListBoxList)
                            {
                                if (thisBoxId == translateListBox.ID)
                                {
                                    listBox = translateListBox;
                                }

                            }
                            if (listBox != null)
                            {
                                myComboBoxControl.UpdateListBox(listBox);
                            }
                        }

                    }
                }



            }

            return true;
        }

        /// <summary>
        /// Check if this form has been visisted
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Marks the page as visited when focus leaves it.
            TabOpened = true;

        }
    }
}
