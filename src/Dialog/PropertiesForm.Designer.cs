namespace NEO2G_programmer.Dialog
{
    partial class PropertiesForm
    {
        private void InitializeComponent()
        {
            this.logFileLabel = new System.Windows.Forms.Label();
            this.LogFileTextBox = new System.Windows.Forms.TextBox();
            this.languageFileLabel = new System.Windows.Forms.Label();
            this.LanguageFileTextBox = new System.Windows.Forms.TextBox();
            this.programmerFileLabel = new System.Windows.Forms.Label();
            this.ProgrammerFileTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.logFileLabel.AutoSize = true;
            this.logFileLabel.Location = new System.Drawing.Point(12, 9);
            this.logFileLabel.Name = "logFileLabel";
            this.LogFileTextBox.Location = new System.Drawing.Point(12, 25);
            this.LogFileTextBox.Name = "LogFileTextBox";
            this.LogFileTextBox.ReadOnly = true;
            this.LogFileTextBox.Size = new System.Drawing.Size(420, 20);
            this.LogFileTextBox.TabIndex = 0;
            this.languageFileLabel.AutoSize = true;
            this.languageFileLabel.Location = new System.Drawing.Point(12, 52);
            this.languageFileLabel.Name = "languageFileLabel";
            this.LanguageFileTextBox.Location = new System.Drawing.Point(12, 68);
            this.LanguageFileTextBox.Name = "LanguageFileTextBox";
            this.LanguageFileTextBox.ReadOnly = true;
            this.LanguageFileTextBox.Size = new System.Drawing.Size(420, 20);
            this.LanguageFileTextBox.TabIndex = 1;
            this.programmerFileLabel.AutoSize = true;
            this.programmerFileLabel.Location = new System.Drawing.Point(12, 95);
            this.programmerFileLabel.Name = "programmerFileLabel";
            this.ProgrammerFileTextBox.Location = new System.Drawing.Point(12, 111);
            this.ProgrammerFileTextBox.Name = "ProgrammerFileTextBox";
            this.ProgrammerFileTextBox.Size = new System.Drawing.Size(384, 20);
            this.ProgrammerFileTextBox.TabIndex = 2;
            this.browseButton.Location = new System.Drawing.Point(402, 110);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(30, 22);
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = "...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(276, 145);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(357, 145);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 180);
            this.Controls.Add(this.logFileLabel);
            this.Controls.Add(this.LogFileTextBox);
            this.Controls.Add(this.languageFileLabel);
            this.Controls.Add(this.LanguageFileTextBox);
            this.Controls.Add(this.programmerFileLabel);
            this.Controls.Add(this.ProgrammerFileTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label logFileLabel;
        public System.Windows.Forms.TextBox LogFileTextBox;
        private System.Windows.Forms.Label languageFileLabel;
        public System.Windows.Forms.TextBox LanguageFileTextBox;
        private System.Windows.Forms.Label programmerFileLabel;
        public System.Windows.Forms.TextBox ProgrammerFileTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
