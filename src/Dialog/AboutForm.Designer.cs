namespace NEO2G_programmer.Dialog
{
    partial class AboutForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.CompanyNameLabel = new System.Windows.Forms.Label();
            this.CompanyAdress1Label = new System.Windows.Forms.Label();
            this.ApplicationNameLabel = new System.Windows.Forms.Label();
            this.CompanyAdress2Label = new System.Windows.Forms.Label();
            this.CompanyHTTPLabel = new System.Windows.Forms.Label();
            this.CompanyEmailLabel = new System.Windows.Forms.Label();
            this.CompanyHTTPGoToButton = new System.Windows.Forms.Button();
            this.CompanyEmailButton = new System.Windows.Forms.Button();
            this.EmailLogButton = new System.Windows.Forms.Button();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.DisclamerButton = new System.Windows.Forms.Button();
            this.CompanyAdress3Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Location = new System.Drawing.Point(28, 52);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(77, 13);
            this.CopyrightLabel.TabIndex = 0;
            this.CopyrightLabel.Text = "CopyrightLabel";
            // 
            // CompanyNameLabel
            // 
            this.CompanyNameLabel.AutoSize = true;
            this.CompanyNameLabel.Location = new System.Drawing.Point(28, 89);
            this.CompanyNameLabel.Name = "CompanyNameLabel";
            this.CompanyNameLabel.Size = new System.Drawing.Size(79, 13);
            this.CompanyNameLabel.TabIndex = 1;
            this.CompanyNameLabel.Text = "CompanyName";
            this.CompanyNameLabel.Click += new System.EventHandler(this.CompanyNameLabel_Click);
            // 
            // CompanyAdress1Label
            // 
            this.CompanyAdress1Label.AutoSize = true;
            this.CompanyAdress1Label.Location = new System.Drawing.Point(28, 111);
            this.CompanyAdress1Label.Name = "CompanyAdress1Label";
            this.CompanyAdress1Label.Size = new System.Drawing.Size(89, 13);
            this.CompanyAdress1Label.TabIndex = 2;
            this.CompanyAdress1Label.Text = "CompanyAdress1";
            // 
            // ApplicationNameLabel
            // 
            this.ApplicationNameLabel.AutoSize = true;
            this.ApplicationNameLabel.Location = new System.Drawing.Point(28, 22);
            this.ApplicationNameLabel.Name = "ApplicationNameLabel";
            this.ApplicationNameLabel.Size = new System.Drawing.Size(87, 13);
            this.ApplicationNameLabel.TabIndex = 3;
            this.ApplicationNameLabel.Text = "ApplicationName";
            // 
            // CompanyAdress2Label
            // 
            this.CompanyAdress2Label.AutoSize = true;
            this.CompanyAdress2Label.Location = new System.Drawing.Point(28, 133);
            this.CompanyAdress2Label.Name = "CompanyAdress2Label";
            this.CompanyAdress2Label.Size = new System.Drawing.Size(89, 13);
            this.CompanyAdress2Label.TabIndex = 4;
            this.CompanyAdress2Label.Text = "CompanyAdress2";
            // 
            // CompanyHTTPLabel
            // 
            this.CompanyHTTPLabel.AutoSize = true;
            this.CompanyHTTPLabel.Location = new System.Drawing.Point(28, 186);
            this.CompanyHTTPLabel.Name = "CompanyHTTPLabel";
            this.CompanyHTTPLabel.Size = new System.Drawing.Size(80, 13);
            this.CompanyHTTPLabel.TabIndex = 5;
            this.CompanyHTTPLabel.Text = "CompanyHTTP";
            // 
            // CompanyEmailLabel
            // 
            this.CompanyEmailLabel.AutoSize = true;
            this.CompanyEmailLabel.Location = new System.Drawing.Point(28, 215);
            this.CompanyEmailLabel.Name = "CompanyEmailLabel";
            this.CompanyEmailLabel.Size = new System.Drawing.Size(76, 13);
            this.CompanyEmailLabel.TabIndex = 6;
            this.CompanyEmailLabel.Text = "CompanyEmail";
            // 
            // CompanyHTTPGoToButton
            // 
            this.CompanyHTTPGoToButton.Location = new System.Drawing.Point(256, 186);
            this.CompanyHTTPGoToButton.Name = "CompanyHTTPGoToButton";
            this.CompanyHTTPGoToButton.Size = new System.Drawing.Size(114, 23);
            this.CompanyHTTPGoToButton.TabIndex = 7;
            this.CompanyHTTPGoToButton.Text = "CompanyHTTPGoTo";
            this.CompanyHTTPGoToButton.UseVisualStyleBackColor = true;
            this.CompanyHTTPGoToButton.Click += new System.EventHandler(this.CompanyHTTPGoToButton_Click);
            // 
            // CompanyEmailButton
            // 
            this.CompanyEmailButton.Location = new System.Drawing.Point(256, 215);
            this.CompanyEmailButton.Name = "CompanyEmailButton";
            this.CompanyEmailButton.Size = new System.Drawing.Size(114, 23);
            this.CompanyEmailButton.TabIndex = 8;
            this.CompanyEmailButton.Text = "CompanyEmail";
            this.CompanyEmailButton.UseVisualStyleBackColor = true;
            this.CompanyEmailButton.Click += new System.EventHandler(this.CompanyEmailButton_Click);
            // 
            // EmailLogButton
            // 
            this.EmailLogButton.Location = new System.Drawing.Point(256, 244);
            this.EmailLogButton.Name = "EmailLogButton";
            this.EmailLogButton.Size = new System.Drawing.Size(114, 23);
            this.EmailLogButton.TabIndex = 9;
            this.EmailLogButton.Text = "EmailLog";
            this.EmailLogButton.UseVisualStyleBackColor = true;
            this.EmailLogButton.Click += new System.EventHandler(this.EmailLogButton_Click);
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(253, 22);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(42, 13);
            this.VersionLabel.TabIndex = 10;
            this.VersionLabel.Text = "Version";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(161, 309);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 11;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DisclamerButton
            // 
            this.DisclamerButton.Location = new System.Drawing.Point(256, 273);
            this.DisclamerButton.Name = "DisclamerButton";
            this.DisclamerButton.Size = new System.Drawing.Size(114, 23);
            this.DisclamerButton.TabIndex = 12;
            this.DisclamerButton.Text = "Disclamer";
            this.DisclamerButton.UseVisualStyleBackColor = true;
            this.DisclamerButton.Click += new System.EventHandler(this.DisclamerButton_Click);
            // 
            // CompanyAdress3Label
            // 
            this.CompanyAdress3Label.AutoSize = true;
            this.CompanyAdress3Label.Location = new System.Drawing.Point(28, 155);
            this.CompanyAdress3Label.Name = "CompanyAdress3Label";
            this.CompanyAdress3Label.Size = new System.Drawing.Size(89, 13);
            this.CompanyAdress3Label.TabIndex = 13;
            this.CompanyAdress3Label.Text = "CompanyAdress3";
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 337);
            this.Controls.Add(this.CompanyAdress3Label);
            this.Controls.Add(this.DisclamerButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.EmailLogButton);
            this.Controls.Add(this.CompanyEmailButton);
            this.Controls.Add(this.CompanyHTTPGoToButton);
            this.Controls.Add(this.CompanyEmailLabel);
            this.Controls.Add(this.CompanyHTTPLabel);
            this.Controls.Add(this.CompanyAdress2Label);
            this.Controls.Add(this.ApplicationNameLabel);
            this.Controls.Add(this.CompanyAdress1Label);
            this.Controls.Add(this.CompanyNameLabel);
            this.Controls.Add(this.CopyrightLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.Label CompanyNameLabel;
        private System.Windows.Forms.Label CompanyAdress1Label;
        private System.Windows.Forms.Label ApplicationNameLabel;
        private System.Windows.Forms.Label CompanyAdress2Label;
        private System.Windows.Forms.Label CompanyHTTPLabel;
        private System.Windows.Forms.Label CompanyEmailLabel;
        private System.Windows.Forms.Button CompanyHTTPGoToButton;
        private System.Windows.Forms.Button CompanyEmailButton;
        private System.Windows.Forms.Button EmailLogButton;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DisclamerButton;
        private System.Windows.Forms.Label CompanyAdress3Label;
    }
}
