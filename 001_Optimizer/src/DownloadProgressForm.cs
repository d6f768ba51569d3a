/*
 * A download progress dialog that works the same way as the scan dialog. Its Cancel button and
 * every user's close attempt raise _Deleted, and the window never closes by itself. The icon is
 * loaded from resources, but ShowIcon is false, so it does not appear in the title bar.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class DownloadProgressForm : Form
{
	private Button cancelButton;

	public Label progressLabel;

	private DownloadDismissedHandler deletedHandler;

	private System.ComponentModel.Container components;

	public DownloadProgressForm()
	{
		// If InitializeComponent throws, the partly built form is disposed before the exception
		// propagates.
		bool initialized = false;
		try
		{
			InitializeComponent();
			initialized = true;
		}
		finally
		{
			if (!initialized)
			{
				base.Dispose(true);
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		checked
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}

	public event DownloadDismissedHandler _Deleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			deletedHandler = (DownloadDismissedHandler)Delegate.Combine(deletedHandler, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			deletedHandler = (DownloadDismissedHandler)Delegate.Remove(deletedHandler, value);
		}
	}

	protected void OnDeleted(object sender, EventArgs e)
	{
		// The local copy guards against a handler being removed between the check and the call.
		DownloadDismissedHandler obj = deletedHandler;
		if (obj != null)
		{
			obj(sender, e);
		}
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressForm));
		cancelButton = new Button();
		progressLabel = new Label();
		SuspendLayout();
		// 
		// download_cancel_button
		// 
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.ForeColor = Color.FromArgb(83, 80, 70);
		cancelButton.Location = new Point(109, 83);
		cancelButton.Name = "download_cancel_button";
		cancelButton.Size = new Size(75, 23);
		cancelButton.TabIndex = 0;
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += new EventHandler(download_cancel_button_Click);
		// 
		// download_progress_label
		// 
		progressLabel.AutoSize = true;
		progressLabel.FlatStyle = FlatStyle.System;
		progressLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
		progressLabel.ForeColor = Color.FromArgb(93, 90, 80);
		progressLabel.Location = new Point(12, 9);
		progressLabel.Name = "download_progress_label";
		progressLabel.Size = new Size(12, 16);
		progressLabel.TabIndex = 2;
		progressLabel.Text = ".";
		progressLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// download_info
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new Size(292, 113);
		Controls.Add(cancelButton);
		Controls.Add(progressLabel);
		Icon = (Icon)resources.GetObject("$this.Icon");
		MaximizeBox = false;
		MaximumSize = new Size(300, 145);
		MinimizeBox = false;
		MinimumSize = new Size(300, 145);
		Name = "download_info";
		ShowIcon = false;
		SizeGripStyle = SizeGripStyle.Hide;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Downloading";
		FormClosing += new FormClosingEventHandler(download_info_FormClosing);
		ResumeLayout(false);
		PerformLayout();
	}

	private void download_cancel_button_Click(object sender, EventArgs e)
	{
		OnDeleted(this, new EventArgs());
	}

	private void download_info_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Cancelling a user's close means even Close() from code leaves the form open, so
		// subscribers must hide or dispose it; any other close (exit, shutdown, owner) goes through.
		if (e.CloseReason != CloseReason.UserClosing)
		{
			return;
		}
		e.Cancel = true;
		OnDeleted(this, new EventArgs());
	}

	public delegate void DownloadDismissedHandler(object sender, EventArgs e);
}
