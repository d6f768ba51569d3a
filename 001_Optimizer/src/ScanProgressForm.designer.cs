#pragma warning disable 1591

partial class ScanProgressForm
{
	private System.Windows.Forms.Button cancelButton;

	public System.Windows.Forms.Label progressLabel;

	private void InitializeComponent()
	{
		cancelButton = new System.Windows.Forms.Button();
		progressLabel = new System.Windows.Forms.Label();
		SuspendLayout();
		// 
		// cancel_button
		// 
		cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cancelButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
		cancelButton.Location = new System.Drawing.Point(109, 83);
		cancelButton.Name = "cancel_button";
		cancelButton.Size = new System.Drawing.Size(75, 23);
		cancelButton.TabIndex = 1;
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += new System.EventHandler(cancel_button_Click);
		// 
		// progress_label
		// 
		progressLabel.AutoSize = true;
		progressLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
		progressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		progressLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
		progressLabel.Location = new System.Drawing.Point(12, 9);
		progressLabel.Name = "progress_label";
		progressLabel.Size = new System.Drawing.Size(12, 16);
		progressLabel.TabIndex = 3;
		progressLabel.Text = ".";
		progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// calc_info
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(292, 113);
		Controls.Add(progressLabel);
		Controls.Add(cancelButton);
		MaximizeBox = false;
		MaximumSize = new System.Drawing.Size(300, 145);
		MinimizeBox = false;
		MinimumSize = new System.Drawing.Size(300, 145);
		Name = "calc_info";
		ShowIcon = false;
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "Scanning...";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(calc_info_FormClosing);
		ResumeLayout(false);
		PerformLayout();
	}
}

#pragma warning restore 1591
