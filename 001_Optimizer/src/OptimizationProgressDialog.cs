/*
 * The progress dialog of the portfolio optimization, in the scan dialog's manner: a header, four
 * lines of detail and a progress bar. Its Cancel button and every attempt to close it raise
 * _Deleted, and the window never closes itself, so its owner hides it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class OptimizationProgressDialog : Form
{
	/// <summary>
	/// Backing delegate for _Deleted; the synchronized add and remove lock on the dialog instance
	/// while they combine or remove handlers.
	/// </summary>
	private DeletedEventHandler deletedHandler;

	private Button cancelButton;

	public Label HeaderProgressLabel;

	public Label FirstProgressLabel;

	public Label SecondProgressLabel;

	public Label ThirdProgressLabel;

	public Label FourthProgressLabel;

	public ProgressBar TaskProgressBar;

	public OptimizationProgressDialog()
	{
		InitializeComponent();
	}

	public event DeletedEventHandler _Deleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			deletedHandler = (DeletedEventHandler)Delegate.Combine(deletedHandler, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			deletedHandler = (DeletedEventHandler)Delegate.Remove(deletedHandler, value);
		}
	}

	protected void OnDeleted(object sender, EventArgs e)
	{
		// Copied to a local first, so a handler removed after the null check still leaves a
		// delegate to invoke.
		DeletedEventHandler obj = deletedHandler;
		if (obj != null)
		{
			obj(sender, e);
		}
	}

	/// <summary>
	/// Places an auto-sized label at x 12 and the given y, showing "." until the owner writes its
	/// text.
	/// </summary>
	private Label NewLabel(int top, bool bold)
	{
		Label label = new Label();
		label.AutoSize = true;
		label.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
		label.Location = new System.Drawing.Point(12, top);
		label.Text = ".";
		if (bold)
		{
			label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		}
		Controls.Add(label);
		return label;
	}

	/// <summary>
	/// Detail labels sit 18 pixels apart from y 34; the 75-wide Cancel button at x 109 is centred
	/// in the 292-wide client area, since 109 + 37.5 ≈ 146. Because it is also CancelButton, Escape
	/// clicks it too.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		HeaderProgressLabel = NewLabel(9, true);
		FirstProgressLabel = NewLabel(34, false);
		SecondProgressLabel = NewLabel(52, false);
		ThirdProgressLabel = NewLabel(70, false);
		FourthProgressLabel = NewLabel(88, false);
		TaskProgressBar = new ProgressBar();
		TaskProgressBar.Location = new System.Drawing.Point(12, 110);
		TaskProgressBar.Size = new System.Drawing.Size(268, 18);
		Controls.Add(TaskProgressBar);
		cancelButton = new Button();
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
		cancelButton.Location = new System.Drawing.Point(109, 136);
		cancelButton.Size = new System.Drawing.Size(75, 23);
		cancelButton.Text = "Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += new EventHandler(cancel_button_Click);
		Controls.Add(cancelButton);
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(292, 168);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowIcon = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Optimizing...";
		FormClosing += new FormClosingEventHandler(calc_info_FormClosing);
		ResumeLayout(false);
		PerformLayout();
	}

	private void cancel_button_Click(object sender, EventArgs e)
	{
		OnDeleted(this, new EventArgs());
	}

	/// <summary>
	/// Only closes with CloseReason.UserClosing are cancelled; other close reasons, such as the
	/// owner closing, go ahead.
	/// </summary>
	private void calc_info_FormClosing(object sender, FormClosingEventArgs e)
	{
		// A user's close is turned into _Deleted; the owner hides the dialog.
		if (e.CloseReason == CloseReason.UserClosing)
		{
			e.Cancel = true;
			OnDeleted(this, new EventArgs());
		}
	}

	public delegate void DeletedEventHandler(object sender, EventArgs e);
}
