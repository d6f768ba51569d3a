/*
 * Shows a fixed dialog with fourteen numbered model check boxes, some unnumbered ones, a "best
 * models" option with three modes, and OK and Cancel buttons. The caller assigns selectedModels
 * and subscribes to _Deleted. Each numbered box's handler consults that array so that, while the
 * combined box is checked, a listed model cannot be cleared. Checking the combined box ticks every
 * listed model at once. Closing the window by hand only hides it, so one instance can be shown
 * again, and its public fields expose the boxes' states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class ModelInclusionForm : Form
{
    /// <summary>
    /// Model numbers tested against this array: st1=1, st1b=2, st2=3, msk=4, mom=5, rs1=6, rs2=7,
    /// rg1=8, rg2=9, par=10, ms2=11, mo2=12, str=13, stl=14. The handlers pass it to
    /// Module1.ContainsValue, so it must be assigned before the user toggles any box.
    /// </summary>
    public int[] selectedModels;
    public CheckBox St1CheckBox;
    public CheckBox Rs1CheckBox;
    public CheckBox MskCheckBox;
    public CheckBox MomCheckBox;
    public CheckBox Ms2CheckBox;
    public CheckBox ParCheckBox;
    public CheckBox Rg2CheckBox;
    public CheckBox Rg1CheckBox;
    public CheckBox Rs2CheckBox;
    public CheckBox St2CheckBox;
    public CheckBox St1bCheckBox;
    public CheckBox CombCheckBox;
    public CheckBox Mo2CheckBox;
    private Label label1;
    public Button OkButton;
    public Button CancelBtn;
    public CheckBox StrCheckBox;
    public CheckBox AnnCheckBox;
    public CheckBox StlCheckBox;
    public CheckBox BestCheckBox;
    public RadioButton BestAllRadio;
    public RadioButton BestSettingsRadio;
    public RadioButton CurrentSettingsRadio;
    public ToolTip helpToolTip;
    public CheckBox Ann2CheckBox;
    public CheckBox ClassCheckBox;
    private IContainer components;
    /// <summary>
    /// Backing delegate for _Deleted, raised only from the OK button.
    /// </summary>
    private ModelInclusionHandler _DeletedEvent;
    /// <summary>
    /// Raised by Cancel and by any attempt to close the window, just before the form hides.
    /// </summary>
    private ModelInclusionHandler _HiddenEvent;

    /// <summary>
    /// Disposing the components container in Cleanup also releases helpToolTip, which was created
    /// with it as its owner.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Cleanup();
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

    private void Cleanup()
    {
        if (this.components != null)
        {
            IDisposable disposable1 = this.components;
            if (disposable1 != null)
            {
                disposable1.Dispose();
            }
        }
    }

    public event ModelInclusionHandler _Deleted
    {
        // The synchronized accessors lock on the form instance, so concurrent subscribe and
        // unsubscribe calls cannot lose a handler.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            this._DeletedEvent = (ModelInclusionHandler)Delegate.Combine(this._DeletedEvent, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            this._DeletedEvent = (ModelInclusionHandler)Delegate.Remove(this._DeletedEvent, value);
        }
    }

    protected void OnDeleted(object sender, EventArgs e)
    {
        // The delegate is copied to a local first, so an unsubscribe between the null check and
        // the call cannot leave a null delegate to be invoked.
        ModelInclusionHandler handler = this._DeletedEvent;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void OnHidden(object sender, EventArgs e)
    {
        ModelInclusionHandler handler = this._HiddenEvent;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    public delegate void ModelInclusionHandler(object sender, EventArgs e);

    /// <summary>
    /// If InitializeComponent throws, the finally block disposes the partly built form before the
    /// exception propagates, because initialized is still false.
    /// </summary>
    public ModelInclusionForm()
    {
        bool initialized = false;
        try
        {
            this.InitializeComponent();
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

    /// <summary>
    /// Builds and lays out all controls. Only the numbered model boxes, the combined box, the best
    /// box, the buttons and FormClosing get handlers. The three radio buttons share the form as
    /// their container, so checking one clears the others. They start disabled, with
    /// BestSettingsRadio checked as the default mode.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager manager1 = new ComponentResourceManager(typeof(ModelInclusionForm));
        this.St1CheckBox = new CheckBox();
        this.Rs1CheckBox = new CheckBox();
        this.MskCheckBox = new CheckBox();
        this.MomCheckBox = new CheckBox();
        this.Ms2CheckBox = new CheckBox();
        this.ParCheckBox = new CheckBox();
        this.Rg2CheckBox = new CheckBox();
        this.Rg1CheckBox = new CheckBox();
        this.Rs2CheckBox = new CheckBox();
        this.St2CheckBox = new CheckBox();
        this.St1bCheckBox = new CheckBox();
        this.CombCheckBox = new CheckBox();
        this.Mo2CheckBox = new CheckBox();
        this.label1 = new Label();
        this.OkButton = new Button();
        this.CancelBtn = new Button();
        this.StrCheckBox = new CheckBox();
        this.AnnCheckBox = new CheckBox();
        this.StlCheckBox = new CheckBox();
        this.BestCheckBox = new CheckBox();
        this.BestAllRadio = new RadioButton();
        this.BestSettingsRadio = new RadioButton();
        this.CurrentSettingsRadio = new RadioButton();
        this.helpToolTip = new ToolTip(this.components);
        this.Ann2CheckBox = new CheckBox();
        this.ClassCheckBox = new CheckBox();
        base.SuspendLayout();
        this.St1CheckBox.AutoSize = true;
        this.St1CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.St1CheckBox.Location = new Point(30, 60);
        this.St1CheckBox.Name = "st1_checkBox";
        this.St1CheckBox.Size = new Size(40, 0x11);
        this.St1CheckBox.TabIndex = 0;
        this.St1CheckBox.Text = "st1";
        this.St1CheckBox.UseVisualStyleBackColor = true;
        this.St1CheckBox.CheckedChanged += new EventHandler(this.st1_checkBox_CheckedChanged_1);
        this.Rs1CheckBox.AutoSize = true;
        this.Rs1CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Rs1CheckBox.Location = new Point(30, 0xba);
        this.Rs1CheckBox.Name = "rs1_checkBox";
        this.Rs1CheckBox.Size = new Size(40, 0x11);
        this.Rs1CheckBox.TabIndex = 5;
        this.Rs1CheckBox.Text = "rs1";
        this.Rs1CheckBox.UseVisualStyleBackColor = true;
        this.Rs1CheckBox.CheckedChanged += new EventHandler(this.rs1_checkBox_CheckedChanged_1);
        this.MskCheckBox.AutoSize = true;
        this.MskCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.MskCheckBox.Location = new Point(30, 0x7b);
        this.MskCheckBox.Name = "msk_checkBox";
        this.MskCheckBox.Size = new Size(0x2d, 0x11);
        this.MskCheckBox.TabIndex = 3;
        this.MskCheckBox.Text = "msk";
        this.MskCheckBox.UseVisualStyleBackColor = true;
        this.MskCheckBox.CheckedChanged += new EventHandler(this.msk_checkBox_CheckedChanged_1);
        this.MomCheckBox.AutoSize = true;
        this.MomCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.MomCheckBox.Location = new Point(0x12e, 0x66);
        this.MomCheckBox.Name = "mom_checkBox";
        this.MomCheckBox.Size = new Size(0x30, 0x11);
        this.MomCheckBox.TabIndex = 4;
        this.MomCheckBox.Text = "mom";
        this.MomCheckBox.UseVisualStyleBackColor = true;
        this.MomCheckBox.CheckedChanged += new EventHandler(this.mom_checkBox_CheckedChanged_1);
        this.Ms2CheckBox.AutoSize = true;
        this.Ms2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Ms2CheckBox.Location = new Point(30, 0xa5);
        this.Ms2CheckBox.Name = "ms2_checkBox";
        this.Ms2CheckBox.Size = new Size(0x2d, 0x11);
        this.Ms2CheckBox.TabIndex = 10;
        this.Ms2CheckBox.Text = "ms2";
        this.Ms2CheckBox.UseVisualStyleBackColor = true;
        this.Ms2CheckBox.CheckedChanged += new EventHandler(this.ms2_checkBox_CheckedChanged_1);
        this.ParCheckBox.AutoSize = true;
        this.ParCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.ParCheckBox.Location = new Point(0x12e, 0x51);
        this.ParCheckBox.Name = "par_checkBox";
        this.ParCheckBox.Size = new Size(0x29, 0x11);
        this.ParCheckBox.TabIndex = 9;
        this.ParCheckBox.Text = "par";
        this.ParCheckBox.UseVisualStyleBackColor = true;
        this.ParCheckBox.CheckedChanged += new EventHandler(this.par_checkBox_CheckedChanged_1);
        this.Rg2CheckBox.AutoSize = true;
        this.Rg2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Rg2CheckBox.Location = new Point(0x12e, 60);
        this.Rg2CheckBox.Name = "rg2_checkBox";
        this.Rg2CheckBox.Size = new Size(0x29, 0x11);
        this.Rg2CheckBox.TabIndex = 8;
        this.Rg2CheckBox.Text = "rg2";
        this.Rg2CheckBox.UseVisualStyleBackColor = true;
        this.Rg2CheckBox.CheckedChanged += new EventHandler(this.rg2_checkBox_CheckedChanged_1);
        this.Rg1CheckBox.AutoSize = true;
        this.Rg1CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Rg1CheckBox.Location = new Point(0x12e, 0x27);
        this.Rg1CheckBox.Name = "rg1_checkBox";
        this.Rg1CheckBox.Size = new Size(0x29, 0x11);
        this.Rg1CheckBox.TabIndex = 7;
        this.Rg1CheckBox.Text = "rg1";
        this.Rg1CheckBox.UseVisualStyleBackColor = true;
        this.Rg1CheckBox.CheckedChanged += new EventHandler(this.rg1_checkBox_CheckedChanged_1);
        this.Rs2CheckBox.AutoSize = true;
        this.Rs2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Rs2CheckBox.Location = new Point(30, 0xcf);
        this.Rs2CheckBox.Name = "rs2_checkBox";
        this.Rs2CheckBox.Size = new Size(40, 0x11);
        this.Rs2CheckBox.TabIndex = 6;
        this.Rs2CheckBox.Text = "rs2";
        this.Rs2CheckBox.UseVisualStyleBackColor = true;
        this.Rs2CheckBox.CheckedChanged += new EventHandler(this.rs2_checkBox_CheckedChanged_1);
        this.St2CheckBox.AutoSize = true;
        this.St2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.St2CheckBox.Location = new Point(30, 0x51);
        this.St2CheckBox.Name = "st2_checkBox";
        this.St2CheckBox.Size = new Size(40, 0x11);
        this.St2CheckBox.TabIndex = 2;
        this.St2CheckBox.Text = "st2";
        this.St2CheckBox.UseVisualStyleBackColor = true;
        this.St2CheckBox.CheckedChanged += new EventHandler(this.st2_checkBox_CheckedChanged_1);
        this.St1bCheckBox.AutoSize = true;
        this.St1bCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.St1bCheckBox.Location = new Point(30, 0x66);
        this.St1bCheckBox.Name = "st1b_checkBox";
        this.St1bCheckBox.Size = new Size(0x2e, 0x11);
        this.St1bCheckBox.TabIndex = 1;
        this.St1bCheckBox.Text = "st1b";
        this.St1bCheckBox.UseVisualStyleBackColor = true;
        this.St1bCheckBox.CheckedChanged += new EventHandler(this.st1b_checkBox_CheckedChanged_1);
        this.CombCheckBox.AutoSize = true;
        this.CombCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.CombCheckBox.Location = new Point(0x12e, 0x90);
        this.CombCheckBox.Name = "comb_checkBox";
        this.CombCheckBox.Size = new Size(0x34, 0x11);
        this.CombCheckBox.TabIndex = 12;
        this.CombCheckBox.Text = "comb";
        this.CombCheckBox.UseVisualStyleBackColor = true;
        this.CombCheckBox.CheckedChanged += new EventHandler(this.comb_checkBox_CheckedChanged);
        this.Mo2CheckBox.AutoSize = true;
        this.Mo2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Mo2CheckBox.Location = new Point(0x12e, 0x7b);
        this.Mo2CheckBox.Name = "mo2_checkBox";
        this.Mo2CheckBox.Size = new Size(0x2e, 0x11);
        this.Mo2CheckBox.TabIndex = 11;
        this.Mo2CheckBox.Text = "mo2";
        this.Mo2CheckBox.UseVisualStyleBackColor = true;
        this.Mo2CheckBox.CheckedChanged += new EventHandler(this.mo2_checkBox_CheckedChanged_1);
        this.label1.AutoSize = true;
        this.label1.FlatStyle = FlatStyle.System;
        this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label1.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.label1.Location = new Point(0x1b, 13);
        this.label1.Name = "label1";
        this.label1.Size = new Size(0x11a, 13);
        this.label1.TabIndex = 0x63;
        this.label1.Text = "Choose which models to include in Back Testing";
        this.OkButton.ForeColor = Color.FromArgb(0x53, 80, 70);
        this.OkButton.Location = new Point(0xd3, 0x175);
        this.OkButton.Name = "ok_button";
        this.OkButton.Size = new Size(0x3b, 0x17);
        this.OkButton.TabIndex = 13;
        this.OkButton.Text = "OK";
        this.OkButton.UseVisualStyleBackColor = true;
        this.OkButton.Click += new EventHandler(this.ok_button_Click);
        this.CancelBtn.DialogResult = DialogResult.Cancel;
        this.CancelBtn.ForeColor = Color.FromArgb(0x53, 80, 70);
        this.CancelBtn.Location = new Point(0x13a, 0x175);
        this.CancelBtn.Name = "cancel_button";
        this.CancelBtn.Size = new Size(0x3b, 0x17);
        this.CancelBtn.TabIndex = 14;
        this.CancelBtn.Text = "Cancel";
        this.CancelBtn.UseVisualStyleBackColor = true;
        this.CancelBtn.Click += new EventHandler(this.cancel_button_Click);
        this.StrCheckBox.AutoSize = true;
        this.StrCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.StrCheckBox.Location = new Point(30, 0x27);
        this.StrCheckBox.Name = "str_checkBox";
        this.StrCheckBox.Size = new Size(0x25, 0x11);
        this.StrCheckBox.TabIndex = 100;
        this.StrCheckBox.Text = "str";
        this.StrCheckBox.UseVisualStyleBackColor = true;
        this.StrCheckBox.CheckedChanged += new EventHandler(this.str_checkBox_CheckedChanged_1);
        this.AnnCheckBox.AutoSize = true;
        this.AnnCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.AnnCheckBox.Location = new Point(0x12e, 0xa5);
        this.AnnCheckBox.Name = "ann_checkBox";
        this.AnnCheckBox.Size = new Size(0x2c, 0x11);
        this.AnnCheckBox.TabIndex = 0x65;
        this.AnnCheckBox.Text = "ann";
        this.AnnCheckBox.UseVisualStyleBackColor = true;
        this.StlCheckBox.AutoSize = true;
        this.StlCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.StlCheckBox.Location = new Point(30, 0x90);
        this.StlCheckBox.Name = "stl_checkBox";
        this.StlCheckBox.Size = new Size(0x24, 0x11);
        this.StlCheckBox.TabIndex = 0x66;
        this.StlCheckBox.Text = "stl";
        this.StlCheckBox.UseVisualStyleBackColor = true;
        this.StlCheckBox.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged_1);
        this.BestCheckBox.AutoSize = true;
        this.BestCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.BestCheckBox.Location = new Point(30, 230);
        this.BestCheckBox.Name = "best_checkBox";
        this.BestCheckBox.Size = new Size(0x92, 0x11);
        this.BestCheckBox.TabIndex = 0x67;
        this.BestCheckBox.Text = "Best Models and Settings";
        this.helpToolTip.SetToolTip(this.BestCheckBox, "Simulates the use of \"Best Models and Best Settings\". You\r\ncan choose between the three settings of this feature.");
        this.BestCheckBox.UseVisualStyleBackColor = true;
        this.BestCheckBox.CheckedChanged += new EventHandler(this.best_checkBox_CheckedChanged);
        this.CurrentSettingsRadio.AutoSize = true;
        this.CurrentSettingsRadio.Enabled = false;
        this.CurrentSettingsRadio.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.CurrentSettingsRadio.Location = new Point(0x2e, 0xf8);
        this.CurrentSettingsRadio.Name = "radioButton1";
        this.CurrentSettingsRadio.Size = new Size(0xac, 30);
        this.CurrentSettingsRadio.TabIndex = 0x68;
        this.CurrentSettingsRadio.Text = "Best models for current settings\r\nand current optimization period";
        this.helpToolTip.SetToolTip(this.CurrentSettingsRadio, "Simulates the use of \"Best Models and Best Settings\". You\r\ncan choose between the three settings of this feature.");
        this.CurrentSettingsRadio.UseVisualStyleBackColor = true;
        this.BestSettingsRadio.AutoSize = true;
        this.BestSettingsRadio.Checked = true;
        this.BestSettingsRadio.Enabled = false;
        this.BestSettingsRadio.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.BestSettingsRadio.Location = new Point(0x2e, 280);
        this.BestSettingsRadio.Name = "radioButton2";
        this.BestSettingsRadio.Size = new Size(0xa5, 30);
        this.BestSettingsRadio.TabIndex = 0x69;
        this.BestSettingsRadio.TabStop = true;
        this.BestSettingsRadio.Text = "Best models and best settings\r\nfor current optimization period";
        this.helpToolTip.SetToolTip(this.BestSettingsRadio, "Simulates the use of \"Best Models and Best Settings\". You\r\ncan choose between the three settings of this feature.");
        this.BestSettingsRadio.UseVisualStyleBackColor = true;
        this.BestAllRadio.AutoSize = true;
        this.BestAllRadio.Enabled = false;
        this.BestAllRadio.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.BestAllRadio.Location = new Point(0x2e, 0x139);
        this.BestAllRadio.Name = "radioButton3";
        this.BestAllRadio.Size = new Size(0xa8, 30);
        this.BestAllRadio.TabIndex = 0x6a;
        this.BestAllRadio.Text = "Best models, best settings and\r\nbest optimization period";
        this.helpToolTip.SetToolTip(this.BestAllRadio, "Simulates the use of \"Best Models and Best Settings\". You\r\ncan choose between the three settings of this feature.");
        this.BestAllRadio.UseVisualStyleBackColor = true;
        this.helpToolTip.IsBalloon = true;
        this.Ann2CheckBox.AutoSize = true;
        this.Ann2CheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.Ann2CheckBox.Location = new Point(0x12e, 0xd1);
        this.Ann2CheckBox.Name = "ann2_checkBox";
        this.Ann2CheckBox.Size = new Size(50, 0x11);
        this.Ann2CheckBox.TabIndex = 0x6c;
        this.Ann2CheckBox.Text = "ann2";
        this.Ann2CheckBox.UseVisualStyleBackColor = true;
        this.ClassCheckBox.AutoSize = true;
        this.ClassCheckBox.ForeColor = Color.FromArgb(0x5d, 90, 80);
        this.ClassCheckBox.Location = new Point(0x12e, 0xbc);
        this.ClassCheckBox.Name = "class_checkBox";
        this.ClassCheckBox.Size = new Size(50, 0x11);
        this.ClassCheckBox.TabIndex = 0x6b;
        this.ClassCheckBox.Text = "class";
        this.ClassCheckBox.UseVisualStyleBackColor = true;
        this.AcceptButton = this.OkButton;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.BackColor = SystemColors.Control;
        this.CancelButton = this.CancelBtn;
        this.ClientSize = new Size(0x249, 410);
        base.Controls.Add(this.Ann2CheckBox);
        base.Controls.Add(this.ClassCheckBox);
        base.Controls.Add(this.BestAllRadio);
        base.Controls.Add(this.BestSettingsRadio);
        base.Controls.Add(this.CurrentSettingsRadio);
        base.Controls.Add(this.BestCheckBox);
        base.Controls.Add(this.StlCheckBox);
        base.Controls.Add(this.AnnCheckBox);
        base.Controls.Add(this.StrCheckBox);
        base.Controls.Add(this.CancelBtn);
        base.Controls.Add(this.OkButton);
        base.Controls.Add(this.label1);
        base.Controls.Add(this.Mo2CheckBox);
        base.Controls.Add(this.CombCheckBox);
        base.Controls.Add(this.St1bCheckBox);
        base.Controls.Add(this.St2CheckBox);
        base.Controls.Add(this.Rs2CheckBox);
        base.Controls.Add(this.Rg1CheckBox);
        base.Controls.Add(this.Rg2CheckBox);
        base.Controls.Add(this.ParCheckBox);
        base.Controls.Add(this.Ms2CheckBox);
        base.Controls.Add(this.MomCheckBox);
        base.Controls.Add(this.MskCheckBox);
        base.Controls.Add(this.Rs1CheckBox);
        base.Controls.Add(this.St1CheckBox);
        base.Icon = (Icon)manager1.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "simulation_models_choose";
        base.ShowIcon = false;
        base.SizeGripStyle = SizeGripStyle.Hide;
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Model Inclusion";
        base.FormClosing += new FormClosingEventHandler(this.simulation_models_choose_FormClosing);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Cancelling a user's close keeps the form and its check box states alive. Raising Hidden and
    /// then setting Visible to false turns every such close request into a hide; any other close
    /// (exit, shutdown, owner) goes through.
    /// </summary>
    private void simulation_models_choose_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (e.CloseReason != CloseReason.UserClosing)
        {
            return;
        }
        e.Cancel = true;
        this.OnHidden(this, new EventArgs());
        base.Visible = false;
    }

    /// <summary>
    /// OK only raises _Deleted. The form stays visible, so hiding it or reading the selections is
    /// left to the subscribers.
    /// </summary>
    private void ok_button_Click(object sender, EventArgs e)
    {
        this.OnDeleted(this, new EventArgs());
    }

    /// <summary>
    /// Esc also arrives here, because CancelBtn is the form's CancelButton.
    /// </summary>
    private void cancel_button_Click(object sender, EventArgs e)
    {
        this.OnHidden(this, new EventArgs());
        base.Visible = false;
    }

    private void combined_Information()
    {
        MessageBox.Show("When you have included the Combined Analysis Model you can not remove an active model!", "Illegal setting", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// The same pattern is used for each numbered box. When it is cleared while the combined box is
    /// checked and its number is in selectedModels, it is checked again and the warning is shown.
    /// Re-checking raises CheckedChanged once more, but Checked is then true, so the condition
    /// fails and the handler does not recurse. For example, clearing st1 with comb checked and 1 in
    /// selectedModels snaps st1 back and shows one message.
    /// </summary>
    private void st1_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.St1CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 1))
        {
            this.St1CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void st1b_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.St1bCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 2))
        {
            this.St1bCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void st2_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.St2CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 3))
        {
            this.St2CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void msk_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.MskCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 4))
        {
            this.MskCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void mom_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.MomCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 5))
        {
            this.MomCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void rs1_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Rs1CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 6))
        {
            this.Rs1CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void rs2_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Rs2CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 7))
        {
            this.Rs2CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void rg1_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Rg1CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 8))
        {
            this.Rg1CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void rg2_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Rg2CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 9))
        {
            this.Rg2CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void par_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.ParCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 10))
        {
            this.ParCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void ms2_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Ms2CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 11))
        {
            this.Ms2CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void mo2_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.Mo2CheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 12))
        {
            this.Mo2CheckBox.Checked = true;
            this.combined_Information();
        }
    }

    private void str_checkBox_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.StrCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 13))
        {
            this.StrCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    /// <summary>
    /// This handler belongs to StlCheckBox despite its name, and it guards model number 14.
    /// </summary>
    private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
    {
        if (!this.StlCheckBox.Checked && (this.CombCheckBox.Checked == true) && Module1.ContainsValue(this.selectedModels, 14))
        {
            this.StlCheckBox.Checked = true;
            this.combined_Information();
        }
    }

    /// <summary>
    /// Only the checked state does anything: the boxes of all listed models are ticked. Each
    /// assignment raises that box's handler, which does nothing because the box is now checked.
    /// Unchecking comb leaves every box as it is and only lifts the lock. Models whose numbers are
    /// absent from selectedModels are not touched. For example, with selectedModels holding 3 and
    /// 9, only st2 and rg2 become checked.
    /// </summary>
    private void comb_checkBox_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CombCheckBox.Checked == true)
        {
            if (Module1.ContainsValue(this.selectedModels, 1))
            {
                this.St1CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 2))
            {
                this.St1bCheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 3))
            {
                this.St2CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 4))
            {
                this.MskCheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 5))
            {
                this.MomCheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 6))
            {
                this.Rs1CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 7))
            {
                this.Rs2CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 8))
            {
                this.Rg1CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 9))
            {
                this.Rg2CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 10))
            {
                this.ParCheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 11))
            {
                this.Ms2CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 12))
            {
                this.Mo2CheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 13))
            {
                this.StrCheckBox.Checked = true;
            }
            if (Module1.ContainsValue(this.selectedModels, 14))
            {
                this.StlCheckBox.Checked = true;
            }
        }
    }

    /// <summary>
    /// The three mode radios are usable only while BestCheckBox is checked. Disabling them keeps
    /// whichever mode was last selected, so a later re-enable restores it.
    /// </summary>
    private void best_checkBox_CheckedChanged(object sender, EventArgs e)
    {
        if (this.BestCheckBox.Checked == true)
        {
            this.CurrentSettingsRadio.Enabled = true;
            this.BestSettingsRadio.Enabled = true;
            this.BestAllRadio.Enabled = true;
        }
        else
        {
            this.CurrentSettingsRadio.Enabled = false;
            this.BestSettingsRadio.Enabled = false;
            this.BestAllRadio.Enabled = false;
        }
    }
}
