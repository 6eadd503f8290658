/*
 * Holds the loaded tabs and routes each item parsed by Programmer.Load into them. Tables go to the
 * first tab whose ID equals the table's TabID, and parameters go to the first table in any tab
 * whose ID equals the parameter's TableID. List box rows go to every tab. Because routing searches
 * only what is already held, tabs must be added before tables and tables before parameters.
 */
using System.Collections.Generic;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{
    class ProgrammerData
    {
        // ****************
        public List<ProgrammerDataTab> myTabs = new List<ProgrammerDataTab>();
        /// <summary>
        /// Returns false and stores nothing when no tab has the table's TabID.
        /// </summary>
        public bool AddTable(ProgrammerDataTables newTable)
        {
            foreach (ProgrammerDataTab t in myTabs)
            {
                if (t.ID == newTable.TabID)
                {
                    t.AddTable(newTable);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Hands the same row object to every tab and returns true even when there are no tabs.
        /// </summary>
        public bool AddListBoxRow(ref ProgrammerDataListBoxRow newListBoxRow)
        {
            foreach (ProgrammerDataTab t in myTabs)
            {
                t.AddListBoxRow(ref newListBoxRow);
            }
            return true;
        }
        /// <summary>
        /// Adds new parameter to programmer structure
        /// </summary>
        /// <param name="newParameter"></param>
        /// <returns></returns>
        public bool AddParameter(ref ProgrammerDataParameters newParameter)
        {
            // Tabs and their tables are searched in order, and the first table with a matching ID
            // takes the parameter; false means no such table exists yet.
            foreach (ProgrammerDataTab tb in myTabs)
            {
                foreach (ProgrammerDataTables tbl in tb.myTables)
                {
                    if (tbl.ID == newParameter.TableID)
                    {
                        tbl.AddParameter(ref newParameter);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
