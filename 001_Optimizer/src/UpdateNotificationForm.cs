/// <summary>
/// Shows a small dialog that says a newer release exists. It offers a link that opens the download
/// page in the default handler and reminds the user that notifications can be turned off under
/// Options. InitializeComponent builds and wires the controls. On Load, the dialog centres itself
/// over its Owner, clamped to the primary screen's working area, so an owner must be set before it
/// is shown.
/// </summary>
public class UpdateNotificationForm : System.Windows.Forms.Form {
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.LinkLabel downloadLinkLabel;
	private System.Windows.Forms.Label infoLabel;
	private System.Windows.Forms.Label optionsHintLabel;
	private System.Windows.Forms.Label titleLabel;
	private System.ComponentModel.Container components;

	public UpdateNotificationForm() 
	{
		// The flag records whether InitializeComponent finished; if it threw, the finally block
		// disposes the half-built form before the exception propagates.
		bool flag = false;
		try
		{
			InitializeComponent();
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}

	private void ReleaseComponents() 
	{
		if (components != null) 
		{
			if (components is System.IDisposable) 
			{
				((System.IDisposable)components).Dispose();
			}
		}
	}

	private void InitializeComponent() 
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UpdateNotificationForm));
		this.okButton = new System.Windows.Forms.Button();
		this.downloadLinkLabel = new System.Windows.Forms.LinkLabel();
		this.infoLabel = new System.Windows.Forms.Label();
		this.optionsHintLabel = new System.Windows.Forms.Label();
		this.titleLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.okButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
		this.okButton.Location = new System.Drawing.Point(124, 165);
		this.okButton.Name = "button";
		this.okButton.Size = new System.Drawing.Size(40, 23);
		this.okButton.TabIndex = 5;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.OnOkClicked);
		this.downloadLinkLabel.AutoSize = true;
		this.downloadLinkLabel.LinkColor = System.Drawing.Color.FromArgb(50, 70, 180);
		this.downloadLinkLabel.Location = new System.Drawing.Point(53, 138);
		this.downloadLinkLabel.Name = "linkLabel1";
		this.downloadLinkLabel.Size = new System.Drawing.Size(183, 13);
		this.downloadLinkLabel.TabIndex = 6;
		this.downloadLinkLabel.TabStop = true;
		this.downloadLinkLabel.Text = "www.vendor.example/download.htm";
		this.downloadLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDownloadLinkClicked);
		this.infoLabel.AutoSize = true;
		this.infoLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
		this.infoLabel.Location = new System.Drawing.Point(29, 31);
		this.infoLabel.Name = "label3";
		this.infoLabel.Size = new System.Drawing.Size(230, 91);
		this.infoLabel.TabIndex = 8;
		this.infoLabel.Text = componentResourceManager.GetString("label3.Text");
		this.optionsHintLabel.AutoSize = true;
		this.optionsHintLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
		this.optionsHintLabel.Location = new System.Drawing.Point(29, 196);
		this.optionsHintLabel.Name = "label2";
		this.optionsHintLabel.Size = new System.Drawing.Size(178, 26);
		this.optionsHintLabel.TabIndex = 7;
		this.optionsHintLabel.Text = "You can disable update notifications\r\nunder \'Options\'.";
		this.titleLabel.AutoSize = true;
		this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
		this.titleLabel.Location = new System.Drawing.Point(14, 9);
		this.titleLabel.Name = "label1";
		this.titleLabel.Size = new System.Drawing.Size(261, 13);
		this.titleLabel.TabIndex = 9;
		this.titleLabel.Text = "A new version of VelteRen is available!";
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.okButton;
		this.ClientSize = new System.Drawing.Size(289, 237);
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.downloadLinkLabel);
		this.Controls.Add(this.infoLabel);
		this.Controls.Add(this.optionsHintLabel);
		this.Name = "update_notification";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.Text = "Software Update Notification";
		this.Load += new System.EventHandler(this.UpdateNotificationForm_Load);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private void OnDownloadLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) 
	{
		try
		{
			System.Diagnostics.Process.Start("www.vendor.example/download.htm");
			this.downloadLinkLabel.LinkVisited = true;
		}
		catch (System.Exception)
		{
			System.Windows.Forms.MessageBox.Show("Starting web browser failed!\nPlease try starting browser manually.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
		}
	}

	/// <summary>
	/// Empty on purpose: the button's DialogResult closes a modal dialog without any handler code.
	/// </summary>
	private void OnOkClicked(object sender, System.EventArgs e) 
	{
	}

	private void UpdateNotificationForm_Load(object sender, System.EventArgs e) 
	{
		System.Drawing.Point location = this.Owner.Location;
		System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
		System.Drawing.Point location2 = this.Owner.Location;
		System.Drawing.Rectangle workingArea2 = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
		// Each axis centres on the owner, then clamps to at least 0 and at most the working area
		// minus the dialog size; e.g. owner X 100, owner width 400 and dialog width 300 give X
		// 150.
		System.Drawing.Point location3 = new System.Drawing.Point(System.Math.Min(workingArea2.Width - this.Width, System.Math.Max(0, location2.X + (this.Owner.Width - this.Width) / 2)), System.Math.Min(workingArea.Height - this.Height, System.Math.Max(0, location.Y + (this.Owner.Height - this.Height) / 2)));
		this.Location = location3;
	}

	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) 
	{
		if (disposing) 
		{
			try
			{
				this.ReleaseComponents();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
