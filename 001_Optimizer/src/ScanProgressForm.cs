/*
 * A progress dialog that turns both its Cancel button and every user's attempt to close it into
 * the _Deleted event, so subscribers decide what happens next. The window never closes itself, so a
 * subscriber has to hide or dispose it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class ScanProgressForm : Form
{
	private ScanDismissedHandler deletedHandler;

	private System.ComponentModel.Container components;

	public ScanProgressForm()
	{
		// If InitializeComponent throws, the finally block disposes the half-built form before the
		// exception leaves the constructor.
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

	public event ScanDismissedHandler _Deleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			deletedHandler = (ScanDismissedHandler)Delegate.Combine(deletedHandler, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			deletedHandler = (ScanDismissedHandler)Delegate.Remove(deletedHandler, value);
		}
	}

	protected void OnDeleted(object sender, EventArgs e)
	{
		// A local copy keeps the delegate stable if a handler is removed between the null check
		// and the call.
		ScanDismissedHandler obj = deletedHandler;
		if (obj != null)
		{
			obj(sender, e);
		}
	}

	private void cancel_button_Click(object sender, EventArgs e)
	{
		OnDeleted(this, new EventArgs());
	}

	private void calc_info_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Cancelling a user's close keeps the form alive, because Close() from code raises
		// FormClosing too; any other close (exit, shutdown, owner) goes through. Disposing the form
		// does not go through this handler.
		if (e.CloseReason != CloseReason.UserClosing)
		{
			return;
		}
		e.Cancel = true;
		OnDeleted(this, new EventArgs());
	}

	public delegate void ScanDismissedHandler(object sender, EventArgs e);
}
