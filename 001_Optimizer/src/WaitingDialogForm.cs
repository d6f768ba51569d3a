/*
 * Shows a message and a progress bar while a long job runs, and reports when the user asks to
 * stop. The owner writes MessageLabel and ProgressBar directly and subscribes to _Deleted. Both
 * the Cancel button and every user's close attempt raise that event. The form never hides or closes
 * itself, so the subscriber has to stop the work and remove the dialog.
 */
using System;
using System.Windows.Forms;

public class WaitingDialogForm : System.Windows.Forms.Form
{
    public delegate void CancelRequestedEventHandler(object p0, System.EventArgs p1);

    private System.Windows.Forms.Button cancelButton;
    public System.Windows.Forms.Label MessageLabel;
    public System.Windows.Forms.ProgressBar ProgressBar;
    private CancelRequestedEventHandler cancelRequestedHandler;
    private System.ComponentModel.Container components;

    /// <summary>
    /// Raised through RaiseCancelRequested on a Cancel click or a close attempt. Add and remove
    /// lock on the form instance.
    /// </summary>
    public event CancelRequestedEventHandler _Deleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        { this.cancelRequestedHandler = (CancelRequestedEventHandler)CancelRequestedEventHandler.Combine(this.cancelRequestedHandler, value); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        { this.cancelRequestedHandler = (CancelRequestedEventHandler)CancelRequestedEventHandler.Remove(this.cancelRequestedHandler, value); }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void RaiseCancelRequested(object sender, System.EventArgs e)
    {
        CancelRequestedEventHandler handler = null;
        // Copying to a local first keeps the null check and the call on the same delegate.
        handler = this.cancelRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
            return;
        }
    }

    public WaitingDialogForm()
    {
        bool flag = false;
        try
        {
            this.InitializeComponent();
            flag = true;
        }
        finally
        {
            if (!(flag))
            {
                base.Dispose(true);
            }

        }

        return;
    }

    private void DisposeComponents()
    {
        if (this.components != null)
        {
            System.IDisposable disposable;
            if ((disposable = this.components) != null)
            {
                disposable.Dispose();
            }

        }

        return;
    }

    /// <summary>
    /// The Cancel button is not the form's CancelButton, so Escape raises no cancel request. The
    /// label shows placeholder text until the owner sets it.
    /// </summary>
    private void InitializeComponent()
    {
        this.cancelButton = new System.Windows.Forms.Button();
        this.MessageLabel = new System.Windows.Forms.Label();
        this.ProgressBar = new System.Windows.Forms.ProgressBar();
        this.SuspendLayout();

        this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.cancelButton.Location = new System.Drawing.Point(137, 100);
        this.cancelButton.Name = "button1";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 0;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // label1
        // 
        this.MessageLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.MessageLabel.Location = new System.Drawing.Point(12, 17);
        this.MessageLabel.Name = "label1";
        this.MessageLabel.Size = new System.Drawing.Size(316, 41);
        this.MessageLabel.TabIndex = 1;
        this.MessageLabel.Text = "label1";
        this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // progressBar1
        // 
        this.ProgressBar.Location = new System.Drawing.Point(14, 66);
        this.ProgressBar.Name = "progressBar1";
        this.ProgressBar.Size = new System.Drawing.Size(313, 23);
        this.ProgressBar.TabIndex = 2;
        // 
        // WaitingDialogForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(340, 135);
        this.Controls.Add(this.MessageLabel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.ProgressBar);
        this.MaximizeBox = false;
        this.Name = "best_models_waiting_dialog";
        this.ShowIcon = false;
        this.Text = "Best Models and Settings";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitingDialogForm_FormClosing);
        this.ResumeLayout(false);
    }

    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        System.EventArgs args;
        args = (new System.EventArgs());
        this.RaiseCancelRequested(this, args);
        return;
    }

    private void WaitingDialogForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        System.EventArgs args;
        // A user's close is always refused, so each further click or close attempt raises another
        // cancel request; any other close (exit, shutdown, owner) goes through.
        if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
        {
            return;
        }
        e.Cancel = true;
        args = (new System.EventArgs());
        this.RaiseCancelRequested(this, args);
        return;
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.DisposeComponents();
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

        return;
    }
}
