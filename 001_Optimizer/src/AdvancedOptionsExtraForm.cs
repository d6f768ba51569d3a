/*
 * Asks which per-equity settings should be applied to all equities. The caller shows it modally
 * with an owner and, after OK, reads the public check boxes, all of which start checked. Load
 * centres the dialog over its owner while keeping it inside the primary screen's working area. OK
 * and Cancel only set DialogResult, which ends the modal loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class AdvancedOptionsExtraForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label headerLabel;
    public System.Windows.Forms.CheckBox DelayCheckBox;
    public System.Windows.Forms.CheckBox RobustParametersCheckBox;
    public System.Windows.Forms.CheckBox RobustOptimizationCheckBox;
    public System.Windows.Forms.CheckBox LimitCurveFittingCheckBox;
    public System.Windows.Forms.CheckBox BrokerageFeeCheckBox;
    public System.Windows.Forms.CheckBox InitialStateCheckBox;
    public System.Windows.Forms.CheckBox WindowingCheckBox;
    public System.Windows.Forms.Button OkButton;
    private System.Windows.Forms.Label noteLabel;
    private System.Windows.Forms.Button cancelButton;
    public System.Windows.Forms.CheckBox CurrencyConverterCheckBox;
    private System.ComponentModel.Container components;

    public AdvancedOptionsExtraForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Owner must be set, because it is dereferenced directly. On each axis the form is centred on
    /// the owner, then clamped to at least 0 and at most the working-area size minus the form size.
    /// For example, owner X 100 and width 800 with a form width of 345 gives 100 + (800 - 345) / 2
    /// = 100 + 227 = 327.
    /// </summary>
    private void AdvancedOptionsExtraForm_Load(object sender, EventArgs e)
    {
        // Position the popup
        Point ownerPosition = Owner.Location;
        Rectangle screenWorkingArea = Screen.PrimaryScreen.WorkingArea;
        Point ownerLocation = Owner.Location;
        Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
        Point point = new Point(
                    Math.Min(rectangle.Width - Width, Math.Max(0, ownerLocation.X + (Owner.Width - Width) / 2)),
                    Math.Min(screenWorkingArea.Height - Height, Math.Max(0, ownerPosition.Y + (Owner.Height - Height) / 2))
                                );
        Location = point;
    }

    // Cancel
    private void CancelButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    // OK
    private void OkButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// The designer container is disposed before the base form. The finally block still runs base
    /// disposal if the container throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                if (this.components != null)
                {
                    IDisposable disposable = this.components;
                    if (disposable != null)
                        disposable.Dispose();
                }
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }

    private void InitializeComponent()
    {
        this.headerLabel = new System.Windows.Forms.Label();
        this.DelayCheckBox = new System.Windows.Forms.CheckBox();
        this.RobustParametersCheckBox = new System.Windows.Forms.CheckBox();
        this.RobustOptimizationCheckBox = new System.Windows.Forms.CheckBox();
        this.LimitCurveFittingCheckBox = new System.Windows.Forms.CheckBox();
        this.BrokerageFeeCheckBox = new System.Windows.Forms.CheckBox();
        this.InitialStateCheckBox = new System.Windows.Forms.CheckBox();
        this.WindowingCheckBox = new System.Windows.Forms.CheckBox();
        this.OkButton = new System.Windows.Forms.Button();
        this.noteLabel = new System.Windows.Forms.Label();
        this.cancelButton = new System.Windows.Forms.Button();
        this.CurrencyConverterCheckBox = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.headerLabel.AutoSize = true;
        this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.headerLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.headerLabel.Location = new System.Drawing.Point(12, 9);
        this.headerLabel.Name = "label1";
        this.headerLabel.Size = new System.Drawing.Size(304, 13);
        this.headerLabel.TabIndex = 0;
        this.headerLabel.Text = "Which settings do you want to apply for all equities?";
        this.headerLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // delay_checkBox
        // 
        this.DelayCheckBox.AutoSize = true;
        this.DelayCheckBox.Checked = true;
        this.DelayCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.DelayCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.DelayCheckBox.Location = new System.Drawing.Point(26, 144);
        this.DelayCheckBox.Name = "delay_checkBox";
        this.DelayCheckBox.Size = new System.Drawing.Size(53, 17);
        this.DelayCheckBox.TabIndex = 1;
        this.DelayCheckBox.Text = "Delay";
        this.DelayCheckBox.UseVisualStyleBackColor = true;
        // 
        // robpar_checkBox
        // 
        this.RobustParametersCheckBox.AutoSize = true;
        this.RobustParametersCheckBox.Checked = true;
        this.RobustParametersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.RobustParametersCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.RobustParametersCheckBox.Location = new System.Drawing.Point(26, 098);
        this.RobustParametersCheckBox.Name = "robpar_checkBox";
        this.RobustParametersCheckBox.Size = new System.Drawing.Size(116, 17);
        this.RobustParametersCheckBox.TabIndex = 18;
        this.RobustParametersCheckBox.Text = "Robust Parameters";
        this.RobustParametersCheckBox.UseVisualStyleBackColor = true;
        // 
        // robopt_checkBox
        // 
        this.RobustOptimizationCheckBox.AutoSize = true;
        this.RobustOptimizationCheckBox.Checked = true;
        this.RobustOptimizationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.RobustOptimizationCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.RobustOptimizationCheckBox.Location = new System.Drawing.Point(26, 075);
        this.RobustOptimizationCheckBox.Name = "robopt_checkBox";
        this.RobustOptimizationCheckBox.Size = new System.Drawing.Size(120, 17);
        this.RobustOptimizationCheckBox.TabIndex = 17;
        this.RobustOptimizationCheckBox.Text = "Robust Optimization";
        this.RobustOptimizationCheckBox.UseVisualStyleBackColor = true;
        // 
        // compress_checkBox
        // 
        this.LimitCurveFittingCheckBox.AutoSize = true;
        this.LimitCurveFittingCheckBox.Checked = true;
        this.LimitCurveFittingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.LimitCurveFittingCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.LimitCurveFittingCheckBox.Location = new System.Drawing.Point(26, 121);
        this.LimitCurveFittingCheckBox.Name = "compress_checkBox";
        this.LimitCurveFittingCheckBox.Size = new System.Drawing.Size(109, 17);
        this.LimitCurveFittingCheckBox.TabIndex = 16;
        this.LimitCurveFittingCheckBox.Text = "Limit Curve Fitting";
        this.LimitCurveFittingCheckBox.UseVisualStyleBackColor = true;
        // 
        // courtage_checkBox
        // 
        this.BrokerageFeeCheckBox.AutoSize = true;
        this.BrokerageFeeCheckBox.Checked = true;
        this.BrokerageFeeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.BrokerageFeeCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.BrokerageFeeCheckBox.Location = new System.Drawing.Point(26, 167);
        this.BrokerageFeeCheckBox.Name = "courtage_checkBox";
        this.BrokerageFeeCheckBox.Size = new System.Drawing.Size(96, 17);
        this.BrokerageFeeCheckBox.TabIndex = 19;
        this.BrokerageFeeCheckBox.Text = "Brokerage Fee";
        this.BrokerageFeeCheckBox.UseVisualStyleBackColor = true;
        // 
        // initial_checkBox
        // 
        this.InitialStateCheckBox.AutoSize = true;
        this.InitialStateCheckBox.Checked = true;
        this.InitialStateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.InitialStateCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.InitialStateCheckBox.Location = new System.Drawing.Point(26, 190);
        this.InitialStateCheckBox.Name = "initial_checkBox";
        this.InitialStateCheckBox.Size = new System.Drawing.Size(78, 17);
        this.InitialStateCheckBox.TabIndex = 20;
        this.InitialStateCheckBox.Text = "Initial State";
        this.InitialStateCheckBox.UseVisualStyleBackColor = true;
        // 
        // window_checkBox
        // 
        this.WindowingCheckBox.AutoSize = true;
        this.WindowingCheckBox.Checked = true;
        this.WindowingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.WindowingCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.WindowingCheckBox.Location = new System.Drawing.Point(26, 052);
        this.WindowingCheckBox.Name = "window_checkBox";
        this.WindowingCheckBox.Size = new System.Drawing.Size(79, 17);
        this.WindowingCheckBox.TabIndex = 21;
        this.WindowingCheckBox.Text = "Windowing";
        this.WindowingCheckBox.UseVisualStyleBackColor = true;
        // 
        // ok_button
        // 
        this.OkButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.OkButton.Location = new System.Drawing.Point(26, 246);
        this.OkButton.Name = "ok_button";
        this.OkButton.Size = new System.Drawing.Size(48, 21);
        this.OkButton.TabIndex = 22;
        this.OkButton.Text = "OK";
        this.OkButton.UseVisualStyleBackColor = true;
        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // label2
        // 
        this.noteLabel.AutoSize = true;
        this.noteLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.noteLabel.Location = new System.Drawing.Point(12, 25);
        this.noteLabel.Name = "label2";
        this.noteLabel.Size = new System.Drawing.Size(202, 13);
        this.noteLabel.TabIndex = 23;
        this.noteLabel.Text = "Other settings are universal for all equities";
        // 
        // cancel_button
        // 
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.cancelButton.Location = new System.Drawing.Point(080, 246);
        this.cancelButton.Name = "cancel_button";
        this.cancelButton.Size = new System.Drawing.Size(48, 21);
        this.cancelButton.TabIndex = 24;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
        // 
        // currency_checkBox
        // 
        this.CurrencyConverterCheckBox.AutoSize = true;
        this.CurrencyConverterCheckBox.Checked = true;
        this.CurrencyConverterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.CurrencyConverterCheckBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.CurrencyConverterCheckBox.Location = new System.Drawing.Point(26, 213);
        this.CurrencyConverterCheckBox.Name = "currency_checkBox";
        this.CurrencyConverterCheckBox.Size = new System.Drawing.Size(117, 17);
        this.CurrencyConverterCheckBox.TabIndex = 25;
        this.CurrencyConverterCheckBox.Text = "Currency Converter";
        this.CurrencyConverterCheckBox.UseVisualStyleBackColor = true;
        // 
        // AdvancedOptionsExtraForm
        // 
        this.AcceptButton = this.OkButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(337, 287);
        this.ControlBox = false;
        this.Controls.Add(this.CurrencyConverterCheckBox);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.noteLabel);
        this.Controls.Add(this.OkButton);
        this.Controls.Add(this.WindowingCheckBox);
        this.Controls.Add(this.InitialStateCheckBox);
        this.Controls.Add(this.BrokerageFeeCheckBox);
        this.Controls.Add(this.RobustParametersCheckBox);
        this.Controls.Add(this.RobustOptimizationCheckBox);
        this.Controls.Add(this.LimitCurveFittingCheckBox);
        this.Controls.Add(this.DelayCheckBox);
        this.Controls.Add(this.headerLabel);
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(345, 319);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(345, 319);
        this.Name = "advanced_options_extra";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Apply Settings For All Equities?";
        this.Load += new System.EventHandler(this.AdvancedOptionsExtraForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
