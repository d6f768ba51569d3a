/*
 * Holds the choice of how best models are selected automatically, with report and apply-to-all
 * options, in a reusable window that is hidden rather than closed. OK raises _Deleted through
 * RaiseDismissed and leaves the form shown, so the subscriber reads the public radio buttons and
 * check boxes and decides what follows. Cancel and any user's close attempt call RaiseHidden and
 * hide the form, which keeps the instance alive for the next showing.
 */
using System;
using System.Windows.Forms;

public class BestModelsForm : System.Windows.Forms.Form
{
    public delegate void BestModelsEventHandler(object p0, System.EventArgs p1);

    private BestModelsEventHandler deletedHandler;
    private BestModelsEventHandler hiddenHandler;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    public System.Windows.Forms.CheckBox ApplyToAllCheckBox;
    private System.Windows.Forms.Label titleLabel;
    public System.Windows.Forms.RadioButton SelectBestModelsRadio;
    public System.Windows.Forms.RadioButton SelectBestSettingsRadio;
    public System.Windows.Forms.RadioButton SelectBestPeriodRadio;
    public System.Windows.Forms.ToolTip toolTip;
    public System.Windows.Forms.CheckBox ShowReportCheckBox;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Add and remove lock on the form instance, so concurrent subscribers do not lose each other's
    /// delegates.
    /// </summary>
    public event BestModelsEventHandler _Deleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        { this.deletedHandler = (BestModelsEventHandler)BestModelsEventHandler.Combine(this.deletedHandler, value); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        { this.deletedHandler = (BestModelsEventHandler)BestModelsEventHandler.Remove(this.deletedHandler, value); }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void RaiseDismissed(object sender, System.EventArgs e)
    {
        BestModelsEventHandler handler = null;
        // The handler is read once into a local, so a removal between the null check and the call
        // cannot leave it null.
        handler = this.deletedHandler;
        if (handler != null)
        {
            handler(sender, e);
            return;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void RaiseHidden(object sender, System.EventArgs e)
    {
        BestModelsEventHandler handler = null;
        handler = this.hiddenHandler;
        if (handler != null)
        {
            handler(sender, e);
            return;
        }
    }

    public BestModelsForm()
    {
        bool flag = false;
        // If InitializeComponent throws, the finally disposes the partly built form before the
        // exception leaves the constructor.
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
    /// The radio button tooltips come from the form's resources. The best-settings radio and Show
    /// report start selected, and Apply to All Equities starts clear. StartPosition is Manual, so
    /// the window appears wherever the caller's Location puts it.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = null;
        this.components = new System.ComponentModel.Container();
        resources = new System.ComponentModel.ComponentResourceManager(typeof(BestModelsForm));
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.ApplyToAllCheckBox = new System.Windows.Forms.CheckBox();
        this.titleLabel = new System.Windows.Forms.Label();
        this.SelectBestModelsRadio = new System.Windows.Forms.RadioButton();
        this.SelectBestSettingsRadio = new System.Windows.Forms.RadioButton();
        this.SelectBestPeriodRadio = new System.Windows.Forms.RadioButton();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.ShowReportCheckBox = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();

        this.okButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.okButton.Location = new System.Drawing.Point(31, 238);
        this.okButton.Name = "ok_button";
        this.okButton.Size = new System.Drawing.Size(55, 23);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // Cancel button
        // 
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.cancelButton.Location = new System.Drawing.Point(112, 238);
        this.cancelButton.Name = "cancel_button";
        this.cancelButton.Size = new System.Drawing.Size(55, 23);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // apply_to_all_checkBox
        // 
        this.ApplyToAllCheckBox.AutoSize = true;
        this.ApplyToAllCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.ApplyToAllCheckBox.Location = new System.Drawing.Point(31, 204);
        this.ApplyToAllCheckBox.Name = "apply_to_all_checkBox";
        this.ApplyToAllCheckBox.Size = new System.Drawing.Size(118, 17);
        this.ApplyToAllCheckBox.TabIndex = 0;
        this.ApplyToAllCheckBox.Text = "Apply to All Equities";
        this.ApplyToAllCheckBox.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.titleLabel.Location = new System.Drawing.Point(28, 16);
        this.titleLabel.Name = "label1";
        this.titleLabel.Size = new System.Drawing.Size(158, 26);
        this.titleLabel.TabIndex = 3;
        this.titleLabel.Text = "Automatic selection of\r\nactive models and settings";
        // 
        // radioButton1
        // 
        this.SelectBestModelsRadio.AutoSize = true;
        this.SelectBestModelsRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.SelectBestModelsRadio.Location = new System.Drawing.Point(31, 62);
        this.SelectBestModelsRadio.Name = "radioButton1";
        this.SelectBestModelsRadio.Size = new System.Drawing.Size(240, 30);
        this.SelectBestModelsRadio.TabIndex = 4;
        this.SelectBestModelsRadio.Text = "Select the best models for the current settings\r\nand the current optimization p" +
            "eriod";
        this.toolTip.SetToolTip(this.SelectBestModelsRadio, resources.GetString("radioButton1.ToolTip"));
        this.SelectBestModelsRadio.UseVisualStyleBackColor = true;
        // 
        // radioButton2
        // 
        this.SelectBestSettingsRadio.AutoSize = true;
        this.SelectBestSettingsRadio.Checked = true;
        this.SelectBestSettingsRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.SelectBestSettingsRadio.Location = new System.Drawing.Point(31, 98);
        this.SelectBestSettingsRadio.Name = "radioButton2";
        this.SelectBestSettingsRadio.Size = new System.Drawing.Size(233, 30);
        this.SelectBestSettingsRadio.TabIndex = 5;
        this.SelectBestSettingsRadio.TabStop = true;
        this.SelectBestSettingsRadio.Text = "Select the best models and the best settings\r\nfor the current optimization p" +
            "eriod";
        this.toolTip.SetToolTip(this.SelectBestSettingsRadio, resources.GetString("radioButton2.ToolTip"));
        this.SelectBestSettingsRadio.UseVisualStyleBackColor = true;
        // 
        // radioButton3
        // 
        this.SelectBestPeriodRadio.AutoSize = true;
        this.SelectBestPeriodRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.SelectBestPeriodRadio.Location = new System.Drawing.Point(31, 135);
        this.SelectBestPeriodRadio.Name = "radioButton3";
        this.SelectBestPeriodRadio.Size = new System.Drawing.Size(215, 30);
        this.SelectBestPeriodRadio.TabIndex = 6;
        this.SelectBestPeriodRadio.Text = "Select the best models, the best settings\r\nand the best optimization period";
        this.toolTip.SetToolTip(this.SelectBestPeriodRadio, resources.GetString("radioButton3.ToolTip"));
        this.SelectBestPeriodRadio.UseVisualStyleBackColor = true;
        // 
        // GenerateReport_checkBox
        // 
        this.ShowReportCheckBox.AutoSize = true;
        this.ShowReportCheckBox.Checked = true;
        this.ShowReportCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ShowReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.ShowReportCheckBox.Location = new System.Drawing.Point(31, 181);
        this.ShowReportCheckBox.Name = "GenerateReport_checkBox";
        this.ShowReportCheckBox.Size = new System.Drawing.Size(83, 17);
        this.ShowReportCheckBox.TabIndex = 7;
        this.ShowReportCheckBox.Text = "Show report";
        this.toolTip.SetToolTip(this.ShowReportCheckBox, "Generates a report of the average expected returns of\r\nthe selected settings wit" +
            "h the current price behaviour");
        this.ShowReportCheckBox.UseVisualStyleBackColor = true;
        // 
        // BestModelsForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(296, 268);
        this.Controls.Add(this.ShowReportCheckBox);
        this.Controls.Add(this.SelectBestPeriodRadio);
        this.Controls.Add(this.SelectBestSettingsRadio);
        this.Controls.Add(this.SelectBestModelsRadio);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.ApplyToAllCheckBox);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(304, 300);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(304, 300);
        this.Name = "best_models";
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Best Models and Settings";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BestModelsForm_FormClosing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        System.EventArgs args;
        args = (new System.EventArgs());
        this.RaiseDismissed(this, args);
    }

    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        System.EventArgs args;
        args = (new System.EventArgs());
        this.RaiseHidden(this, args);
        this.Visible = false;
    }

    private void BestModelsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        System.EventArgs args;
        // Cancelling a user's close keeps the form and its current selections, so it can be shown
        // again; any other close (exit, shutdown, owner) goes through.
        if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
        {
            return;
        }
        e.Cancel = true;
        args = (new System.EventArgs());
        this.RaiseHidden(this, args);
        this.Visible = false;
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
