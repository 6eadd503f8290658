namespace NEO2G_programmer.Dialog
{
    partial class ChangePasswordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordForm));
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.accessLevelComboBox = new System.Windows.Forms.ComboBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.accessLevelLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.retypePasswordlabel = new System.Windows.Forms.Label();
            this.retypeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(12, 73);
            this.passwordTextBox.MaxLength = 64;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(301, 20);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // accessLevelComboBox
            // 
            this.accessLevelComboBox.FormattingEnabled = true;
            this.accessLevelComboBox.Location = new System.Drawing.Point(12, 27);
            this.accessLevelComboBox.Name = "accessLevelComboBox";
            this.accessLevelComboBox.Size = new System.Drawing.Size(63, 21);
            this.accessLevelComboBox.TabIndex = 0;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 57);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(78, 13);
            this.passwordLabel.TabIndex = 2;
            this.passwordLabel.Text = "passwordLabel";
            // 
            // accessLevelLabel
            // 
            this.accessLevelLabel.AutoSize = true;
            this.accessLevelLabel.Location = new System.Drawing.Point(9, 11);
            this.accessLevelLabel.Name = "accessLevelLabel";
            this.accessLevelLabel.Size = new System.Drawing.Size(93, 13);
            this.accessLevelLabel.TabIndex = 3;
            this.accessLevelLabel.Text = "accessLevelLabel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(12, 145);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(93, 145);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // retypePasswordlabel
            // 
            this.retypePasswordlabel.AutoSize = true;
            this.retypePasswordlabel.Location = new System.Drawing.Point(12, 103);
            this.retypePasswordlabel.Name = "retypePasswordlabel";
            this.retypePasswordlabel.Size = new System.Drawing.Size(104, 13);
            this.retypePasswordlabel.TabIndex = 8;
            this.retypePasswordlabel.Text = "retypePasswordlabel";
            // 
            // retypeTextBox
            // 
            this.retypeTextBox.Location = new System.Drawing.Point(12, 119);
            this.retypeTextBox.MaxLength = 64;
            this.retypeTextBox.Name = "retypeTextBox";
            this.retypeTextBox.Size = new System.Drawing.Size(301, 20);
            this.retypeTextBox.TabIndex = 2;
            this.retypeTextBox.TextChanged += new System.EventHandler(this.retypeTextBox_TextChanged);
            // 
            // ChangePasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 178);
            this.Controls.Add(this.retypePasswordlabel);
            this.Controls.Add(this.retypeTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.accessLevelLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.accessLevelComboBox);
            this.Controls.Add(this.passwordTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(341, 216);
            this.MinimumSize = new System.Drawing.Size(341, 216);
            this.Name = "ChangePasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangePasswordForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.ComboBox accessLevelComboBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label accessLevelLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label retypePasswordlabel;
        private System.Windows.Forms.TextBox retypeTextBox;
    }
}
