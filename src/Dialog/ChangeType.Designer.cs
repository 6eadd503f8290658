namespace NEO2G_programmer.Dialog
{
    partial class ChangeType
    {
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.changeButton = new System.Windows.Forms.Button();
            this.keepButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(376, 100);
            this.changeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.changeButton.Location = new System.Drawing.Point(232, 120);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(75, 23);
            this.changeButton.TabIndex = 0;
            this.keepButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.keepButton.Location = new System.Drawing.Point(313, 120);
            this.keepButton.Name = "keepButton";
            this.keepButton.Size = new System.Drawing.Size(75, 23);
            this.keepButton.TabIndex = 1;
            this.AcceptButton = this.changeButton;
            this.CancelButton = this.keepButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 155);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.keepButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button changeButton;
        private System.Windows.Forms.Button keepButton;
    }
}
