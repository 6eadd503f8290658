namespace NEO2G_programmer
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReadFromNEOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteToNEOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseAllTransmittersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepTransmitters1And9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signParameterFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encryptdecryptFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setConfigurationPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCurrentLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoTextBox = new System.Windows.Forms.TextBox();
            this.ParameterGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemParamIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockItemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CompleteIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsBlockData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamMaxSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterIndexString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterConfigListBox = new System.Windows.Forms.CheckedListBox();
            this.DataTabControl = new System.Windows.Forms.TabControl();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.communicationToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1154, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReadFromNEOToolStripMenuItem,
            this.WriteToNEOToolStripMenuItem,
            this.eraseAllTransmittersToolStripMenuItem,
            this.keepTransmitters1And9ToolStripMenuItem});
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            this.communicationToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.communicationToolStripMenuItem.Text = "&Communication";
            // 
            // ReadFromNEOToolStripMenuItem
            // 
            this.ReadFromNEOToolStripMenuItem.Name = "ReadFromNEOToolStripMenuItem";
            this.ReadFromNEOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.ReadFromNEOToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.ReadFromNEOToolStripMenuItem.Text = "Read from NEO";
            this.ReadFromNEOToolStripMenuItem.Click += new System.EventHandler(this.readFromNEOToolStripMenuItem_Click);
            // 
            // WriteToNEOToolStripMenuItem
            // 
            this.WriteToNEOToolStripMenuItem.Name = "WriteToNEOToolStripMenuItem";
            this.WriteToNEOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.WriteToNEOToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.WriteToNEOToolStripMenuItem.Text = "Write to NEO";
            this.WriteToNEOToolStripMenuItem.Click += new System.EventHandler(this.writeToNEOToolStripMenuItem_Click);
            // 
            // eraseAllTransmittersToolStripMenuItem
            // 
            this.eraseAllTransmittersToolStripMenuItem.Name = "eraseAllTransmittersToolStripMenuItem";
            this.eraseAllTransmittersToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.eraseAllTransmittersToolStripMenuItem.Text = "Erase all transmitters";
            this.eraseAllTransmittersToolStripMenuItem.Click += new System.EventHandler(this.eraseAllTransmittersToolStripMenuItem_Click);
            // 
            // keepTransmitters1And9ToolStripMenuItem
            // 
            this.keepTransmitters1And9ToolStripMenuItem.Checked = true;
            this.keepTransmitters1And9ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.keepTransmitters1And9ToolStripMenuItem.Name = "keepTransmitters1And9ToolStripMenuItem";
            this.keepTransmitters1And9ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.keepTransmitters1And9ToolStripMenuItem.Text = "Keep transmitters 1 and 9";
            this.keepTransmitters1And9ToolStripMenuItem.Click += new System.EventHandler(this.keepTransmitters1And9ToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectLanguageToolStripMenuItem,
            this.selectRegionToolStripMenuItem,
            this.propertiesToolStripMenuItem1,
            this.passwordToolStripMenuItem,
            this.signParameterFileToolStripMenuItem,
            this.encryptdecryptFileToolStripMenuItem,
            this.setConfigurationPathToolStripMenuItem,
            this.changePasswordToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShowShortcutKeys = false;
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.optionsToolStripMenuItem.Text = "&Tools";
            // 
            // selectLanguageToolStripMenuItem
            // 
            this.selectLanguageToolStripMenuItem.Name = "selectLanguageToolStripMenuItem";
            this.selectLanguageToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.selectLanguageToolStripMenuItem.Text = "Select &language";
            this.selectLanguageToolStripMenuItem.Click += new System.EventHandler(this.selectLanguageToolStripMenuItem_Click);
            // 
            // selectRegionToolStripMenuItem
            // 
            this.selectRegionToolStripMenuItem.Name = "selectRegionToolStripMenuItem";
            this.selectRegionToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.selectRegionToolStripMenuItem.Text = "Select &region";
            this.selectRegionToolStripMenuItem.Click += new System.EventHandler(this.selectRegionToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem1
            // 
            this.propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
            this.propertiesToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.propertiesToolStripMenuItem1.Text = "&Properties";
            this.propertiesToolStripMenuItem1.Click += new System.EventHandler(this.propertiesToolStripMenuItem1_Click);
            // 
            // passwordToolStripMenuItem
            // 
            this.passwordToolStripMenuItem.Name = "passwordToolStripMenuItem";
            this.passwordToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.passwordToolStripMenuItem.Text = "Pass&word";
            this.passwordToolStripMenuItem.Click += new System.EventHandler(this.passwordToolStripMenuItem_Click);
            // 
            // signParameterFileToolStripMenuItem
            // 
            this.signParameterFileToolStripMenuItem.Name = "signParameterFileToolStripMenuItem";
            this.signParameterFileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.signParameterFileToolStripMenuItem.Text = "&Sign parameter file";
            this.signParameterFileToolStripMenuItem.Click += new System.EventHandler(this.signParameterFileToolStripMenuItem_Click);
            // 
            // encryptdecryptFileToolStripMenuItem
            // 
            this.encryptdecryptFileToolStripMenuItem.Name = "encryptdecryptFileToolStripMenuItem";
            this.encryptdecryptFileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.encryptdecryptFileToolStripMenuItem.Text = "Encrypt/decrypt file";
            this.encryptdecryptFileToolStripMenuItem.Click += new System.EventHandler(this.encryptdecryptFileToolStripMenuItem_Click);
            // 
            // setConfigurationPathToolStripMenuItem
            // 
            this.setConfigurationPathToolStripMenuItem.Name = "setConfigurationPathToolStripMenuItem";
            this.setConfigurationPathToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.setConfigurationPathToolStripMenuItem.Text = "Set configuration path";
            this.setConfigurationPathToolStripMenuItem.Click += new System.EventHandler(this.setConfigurationPathToolStripMenuItem_Click);
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.changePasswordToolStripMenuItem.Text = "&Change password";
            this.changePasswordToolStripMenuItem.Click += new System.EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showCurrentLogFileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // showCurrentLogFileToolStripMenuItem
            // 
            this.showCurrentLogFileToolStripMenuItem.Name = "showCurrentLogFileToolStripMenuItem";
            this.showCurrentLogFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.L)));
            this.showCurrentLogFileToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.showCurrentLogFileToolStripMenuItem.Text = "Show current &log file";
            this.showCurrentLogFileToolStripMenuItem.Click += new System.EventHandler(this.showCurrentLogFileToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // InfoTextBox
            // 
            this.InfoTextBox.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.InfoTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.InfoTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InfoTextBox.Location = new System.Drawing.Point(0, 542);
            this.InfoTextBox.Name = "InfoTextBox";
            this.InfoTextBox.ReadOnly = true;
            this.InfoTextBox.ShortcutsEnabled = false;
            this.InfoTextBox.Size = new System.Drawing.Size(1154, 20);
            this.InfoTextBox.TabIndex = 5;
            this.InfoTextBox.TabStop = false;
            // 
            // ParameterGroup
            // 
            this.ParameterGroup.DataPropertyName = "ParameterGroup";
            this.ParameterGroup.HeaderText = "ParameterGroup";
            this.ParameterGroup.Name = "ParameterGroup";
            this.ParameterGroup.ReadOnly = true;
            this.ParameterGroup.Visible = false;
            this.ParameterGroup.Width = 109;
            // 
            // ItemParamIndex
            // 
            this.ItemParamIndex.DataPropertyName = "ItemParamIndex";
            this.ItemParamIndex.HeaderText = "ItemParamIndex";
            this.ItemParamIndex.Name = "ItemParamIndex";
            this.ItemParamIndex.ReadOnly = true;
            this.ItemParamIndex.Visible = false;
            this.ItemParamIndex.Width = 108;
            // 
            // BlockItemIndex
            // 
            this.BlockItemIndex.DataPropertyName = "BlockItemIndex";
            this.BlockItemIndex.HeaderText = "BlockItemIndex";
            this.BlockItemIndex.Name = "BlockItemIndex";
            this.BlockItemIndex.ReadOnly = true;
            this.BlockItemIndex.Visible = false;
            this.BlockItemIndex.Width = 105;
            // 
            // CompleteIndex
            // 
            this.CompleteIndex.DataPropertyName = "CompleteIndex";
            this.CompleteIndex.HeaderText = "CompleteIndex";
            this.CompleteIndex.Name = "CompleteIndex";
            this.CompleteIndex.ReadOnly = true;
            this.CompleteIndex.Visible = false;
            this.CompleteIndex.Width = 102;
            // 
            // IsBlockData
            // 
            this.IsBlockData.DataPropertyName = "IsBlockData";
            this.IsBlockData.HeaderText = "IsBlockData";
            this.IsBlockData.Name = "IsBlockData";
            this.IsBlockData.ReadOnly = true;
            this.IsBlockData.Visible = false;
            this.IsBlockData.Width = 90;
            // 
            // ParamMaxSize
            // 
            this.ParamMaxSize.DataPropertyName = "ParamMaxSize";
            this.ParamMaxSize.HeaderText = "Max size";
            this.ParamMaxSize.Name = "ParamMaxSize";
            this.ParamMaxSize.ReadOnly = true;
            this.ParamMaxSize.Visible = false;
            this.ParamMaxSize.Width = 73;
            // 
            // BlockIndex
            // 
            this.BlockIndex.DataPropertyName = "BlockIndex";
            this.BlockIndex.HeaderText = "Block Index";
            this.BlockIndex.Name = "BlockIndex";
            this.BlockIndex.ReadOnly = true;
            this.BlockIndex.Visible = false;
            this.BlockIndex.Width = 88;
            // 
            // ParameterIndexString
            // 
            this.ParameterIndexString.DataPropertyName = "ParameterIndexString";
            this.ParameterIndexString.HeaderText = "ParameterIndexString";
            this.ParameterIndexString.Name = "ParameterIndexString";
            this.ParameterIndexString.ReadOnly = true;
            this.ParameterIndexString.Visible = false;
            this.ParameterIndexString.Width = 133;
            // 
            // ParameterRow
            // 
            this.ParameterRow.DataPropertyName = "ParameterRow";
            this.ParameterRow.HeaderText = "Parameter row";
            this.ParameterRow.Name = "ParameterRow";
            this.ParameterRow.Visible = false;
            // 
            // Index
            // 
            this.Index.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Index.DataPropertyName = "Index";
            this.Index.HeaderText = "Index";
            this.Index.Name = "Index";
            this.Index.ReadOnly = true;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Value.DataPropertyName = "Value";
            this.Value.HeaderText = "Value in config";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // DisplayValue
            // 
            this.DisplayValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisplayValue.HeaderText = "Value";
            this.DisplayValue.Name = "DisplayValue";
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 56;
            // 
            // ParamName
            // 
            this.ParamName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ParamName.HeaderText = "Parameter";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            // 
            // GroupName
            // 
            this.GroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.GroupName.HeaderText = "Group";
            this.GroupName.Name = "GroupName";
            // 
            // ParameterConfigListBox
            // 
            this.ParameterConfigListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParameterConfigListBox.FormattingEnabled = true;
            this.ParameterConfigListBox.Location = new System.Drawing.Point(0, 0);
            this.ParameterConfigListBox.Name = "ParameterConfigListBox";
            this.ParameterConfigListBox.Size = new System.Drawing.Size(199, 370);
            this.ParameterConfigListBox.TabIndex = 1;
            // 
            // DataTabControl
            // 
            this.DataTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataTabControl.Location = new System.Drawing.Point(0, 24);
            this.DataTabControl.Name = "DataTabControl";
            this.DataTabControl.SelectedIndex = 0;
            this.DataTabControl.Size = new System.Drawing.Size(1154, 518);
            this.DataTabControl.TabIndex = 27;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1154, 562);
            this.Controls.Add(this.DataTabControl);
            this.Controls.Add(this.InfoTextBox);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(6, 19);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "MainForm";
            this.Text = "NEO";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TextBox InfoTextBox;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem passwordToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReadFromNEOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WriteToNEOToolStripMenuItem;
        private System.Windows.Forms.CheckedListBox ParameterConfigListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisplayValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterIndexString;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamMaxSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsBlockData;
        private System.Windows.Forms.DataGridViewTextBoxColumn CompleteIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockItemIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemParamIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterGroup;
        private System.Windows.Forms.TabControl DataTabControl;
        private System.Windows.Forms.ToolStripMenuItem showCurrentLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signParameterFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectLanguageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encryptdecryptFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eraseAllTransmittersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keepTransmitters1And9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setConfigurationPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectRegionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePasswordToolStripMenuItem;
    }
}
