using System;
using System.Windows.Forms;

partial class BackTestResultsForm
{
    public delegate void ResultsEventHandler(object sender, EventArgs e);
    public event ResultsEventHandler _Deleted
    {
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            oncancel = (ResultsEventHandler)Delegate.Combine(oncancel, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            oncancel = (ResultsEventHandler)Delegate.Remove(oncancel, value);
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    protected void OnCloseConfirmed(object sender, EventArgs e)
    {
        ResultsEventHandler handler = null;
        handler = onclose;
        if (handler != null)
        {
            // Invokes the delegates. 
            handler(sender, e);
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    protected void OnDeleted(object sender, EventArgs e)
    {
        ResultsEventHandler handler = null;
        handler = oncancel;
        if (handler != null)
        {
            // Invokes the delegates. 
            handler(sender, e);
        }
    }
    [System.Runtime.CompilerServices.SpecialName]
    protected void OnExportRequested(object sender, EventArgs e)
    {
        ResultsEventHandler handler = null;
        handler = onexportdsignalslist;
        if (handler != null)
        {
            // Invokes the delegates. 
            handler(sender, e);
        }
    }
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackTestResultsForm));

		this.zedGraphControl = new ZedGraph.ZedGraphControl();
		this.y_axis_groupbox = new System.Windows.Forms.GroupBox();
		this.y_axis_linear_radiobutton = new System.Windows.Forms.RadioButton();
		this.y_axis_logarithmic_radiobutton = new System.Windows.Forms.RadioButton();
		this.CloseButton = new System.Windows.Forms.Button();
		this.cancel_button = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.ResultsTextBox = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.OptimizationLabel = new System.Windows.Forms.Label();
		this.ExportButton = new System.Windows.Forms.Button();
		this.HorizonLabel = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.y_axis_groupbox.SuspendLayout();
		this.SuspendLayout();
		// 
		// zedGraphControl
		// 
		this.zedGraphControl.EditButtons = System.Windows.Forms.MouseButtons.Left;
		this.zedGraphControl.Location = new System.Drawing.Point(2, 2);
		this.zedGraphControl.Name = "zedGraphControl";
		this.zedGraphControl.PanModifierKeys = System.Windows.Forms.Keys.Shift;
		this.zedGraphControl.ScrollGrace = 0;
		this.zedGraphControl.ScrollMaxX = 0;
		this.zedGraphControl.ScrollMaxY = 0;
		this.zedGraphControl.ScrollMaxY2 = 0;
		this.zedGraphControl.ScrollMinX = 0;
		this.zedGraphControl.ScrollMinY = 0;
		this.zedGraphControl.ScrollMinY2 = 0;
		this.zedGraphControl.Size = new System.Drawing.Size(808, 629);
		this.zedGraphControl.TabIndex = 6;
		// 
		// y_axis_groupbox
		// 
		this.y_axis_groupbox.Controls.Add(this.y_axis_linear_radiobutton);
		this.y_axis_groupbox.Controls.Add(this.y_axis_logarithmic_radiobutton);
		this.y_axis_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.y_axis_groupbox.Location = new System.Drawing.Point(828, 4);
		this.y_axis_groupbox.Name = "y_axis_groupbox";
		this.y_axis_groupbox.Size = new System.Drawing.Size(135, 54);
		this.y_axis_groupbox.TabIndex = 52;
		this.y_axis_groupbox.TabStop = false;
		this.y_axis_groupbox.Text = "Y axis";
		// 
		// y_axis_linear_radiobutton
		// 
		this.y_axis_linear_radiobutton.AutoSize = true;
		this.y_axis_linear_radiobutton.Checked = true;
		this.y_axis_linear_radiobutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.y_axis_linear_radiobutton.Location = new System.Drawing.Point(9, 15);
		this.y_axis_linear_radiobutton.Name = "y_axis_linear_radiobutton";
		this.y_axis_linear_radiobutton.Size = new System.Drawing.Size(54, 17);
		this.y_axis_linear_radiobutton.TabIndex = 48;
		this.y_axis_linear_radiobutton.TabStop = true;
		this.y_axis_linear_radiobutton.Text = "Linear";
		this.y_axis_linear_radiobutton.UseVisualStyleBackColor = true;
		this.y_axis_linear_radiobutton.CheckedChanged += new System.EventHandler(this.y_axis_linear_radiobutton_CheckedChanged);
		// 
		// y_axis_logarithmic_radiobutton
		// 
		this.y_axis_logarithmic_radiobutton.AutoSize = true;
		this.y_axis_logarithmic_radiobutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.y_axis_logarithmic_radiobutton.Location = new System.Drawing.Point(9, 31);
		this.y_axis_logarithmic_radiobutton.Name = "y_axis_logarithmic_radiobutton";
		this.y_axis_logarithmic_radiobutton.Size = new System.Drawing.Size(79, 17);
		this.y_axis_logarithmic_radiobutton.TabIndex = 49;
		this.y_axis_logarithmic_radiobutton.Text = "Logarithmic";
		this.y_axis_logarithmic_radiobutton.UseVisualStyleBackColor = true;
		this.y_axis_logarithmic_radiobutton.CheckedChanged += new System.EventHandler(this.y_axis_logarithmic_radiobutton_CheckedChanged);
		// 
		// CloseButton
		// 
		this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.CloseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
		this.CloseButton.Location = new System.Drawing.Point(910, 64);
		this.CloseButton.Name = "close_button";
		this.CloseButton.Size = new System.Drawing.Size(53, 23);
		this.CloseButton.TabIndex = 55;
		this.CloseButton.Text = "Close";
		this.CloseButton.UseVisualStyleBackColor = true;
		this.CloseButton.Click += new System.EventHandler(this.close_button_Click);
		// 
		// cancel_button
		// 
		this.cancel_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
		this.cancel_button.Location = new System.Drawing.Point(910, 90);
		this.cancel_button.Name = "cancel_button";
		this.cancel_button.Size = new System.Drawing.Size(53, 23);
		this.cancel_button.TabIndex = 56;
		this.cancel_button.Text = "Cancel";
		this.cancel_button.UseVisualStyleBackColor = true;
		this.cancel_button.Click += new System.EventHandler(this.cancel_button_Click);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.label1.Location = new System.Drawing.Point(869, 191);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(53, 13);
		this.label1.TabIndex = 57;
		this.label1.Text = "Results:";
		// 
		// ResultsTextBox
		// 
		this.ResultsTextBox.BackColor = System.Drawing.Color.White;
		this.ResultsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ResultsTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.ResultsTextBox.Location = new System.Drawing.Point(825, 205);
		this.ResultsTextBox.Multiline = true;
		this.ResultsTextBox.Name = "resultat_textbox";
		this.ResultsTextBox.ReadOnly = true;
		this.ResultsTextBox.Size = new System.Drawing.Size(138, 426);
		this.ResultsTextBox.TabIndex = 59;
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.label2.Location = new System.Drawing.Point(843, 125);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(120, 13);
		this.label2.TabIndex = 60;
		this.label2.Text = "Optimization Period:";
		// 
		// OptimizationLabel
		// 
		this.OptimizationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.OptimizationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.OptimizationLabel.Location = new System.Drawing.Point(846, 138);
		this.OptimizationLabel.Name = "optim_label";
		this.OptimizationLabel.Size = new System.Drawing.Size(117, 13);
		this.OptimizationLabel.TabIndex = 61;
		this.OptimizationLabel.Text = "- days";
		this.OptimizationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// ExportButton
		// 
		this.ExportButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
		this.ExportButton.Location = new System.Drawing.Point(828, 64);
		this.ExportButton.Name = "btnExport";
		this.ExportButton.Size = new System.Drawing.Size(69, 49);
		this.ExportButton.TabIndex = 62;
		this.ExportButton.Text = "Export daily signals";
		this.ExportButton.UseVisualStyleBackColor = true;
		this.ExportButton.Click += new System.EventHandler(this.btnExport_Click);
		// 
		// HorizonLabel
		// 
		this.HorizonLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.HorizonLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.HorizonLabel.Location = new System.Drawing.Point(846, 173);
		this.HorizonLabel.Name = "horizon_label";
		this.HorizonLabel.Size = new System.Drawing.Size(117, 13);
		this.HorizonLabel.TabIndex = 64;
		this.HorizonLabel.Text = "- days";
		this.HorizonLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
		this.label4.Location = new System.Drawing.Point(862, 160);
		this.label4.Name = "label4";
		this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.label4.Size = new System.Drawing.Size(101, 13);
		this.label4.TabIndex = 63;
		this.label4.Text = "Trading Horizon:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// simulation_window
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(967, 633);
		this.Controls.Add(this.HorizonLabel);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.ExportButton);
		this.Controls.Add(this.OptimizationLabel);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.ResultsTextBox);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.cancel_button);
		this.Controls.Add(this.CloseButton);
		this.Controls.Add(this.y_axis_groupbox);
		this.Controls.Add(this.zedGraphControl);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MaximumSize = new System.Drawing.Size(975, 667);
		this.MinimumSize = new System.Drawing.Size(975, 667);
		this.Name = "simulation_window";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Back Testing Results";
		this.Load += new System.EventHandler(this.simulation_window_Load);
		this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.simulation_window_KeyPress);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.simulation_window_FormClosing);
		this.y_axis_groupbox.ResumeLayout(false);
		this.y_axis_groupbox.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

    }

	void simulation_window_Load(object sender, EventArgs e)
	{
        //set up zedgraph
		zedGraphControl.GraphPane.XAxis.Scale.MaxAuto = false;
		zedGraphControl.GraphPane.XAxis.Scale.MinAuto = false;
		zedGraphControl.GraphPane.YAxis.Scale.MaxAuto = false;
		zedGraphControl.GraphPane.YAxis.Scale.MinAuto = false;
		zedGraphControl.GraphPane.YAxis.Type = ZedGraph.AxisType.Linear;
		zedGraphControl.GraphPane.YAxis.Scale.IsUseTenPower = false;
		zedGraphControl.GraphPane.XAxis.MajorGrid.IsVisible = true;
		zedGraphControl.GraphPane.XAxis.MinorGrid.IsVisible = true;
		zedGraphControl.GraphPane.YAxis.MajorGrid.IsVisible = true;

		zedGraphControl.GraphPane.BaseDimension = 13;

		zedGraphControl.IsShowPointValues = true;
			
		zedGraphControl.GraphPane.Legend.IsVisible = true;
		zedGraphControl.GraphPane.Legend.Border.Color = System.Drawing.Color.FromArgb(255, 84, 84, 84);
		zedGraphControl.GraphPane.Legend.FontSpec.FontColor = System.Drawing.Color.FromArgb(255, 84, 84, 84);

		zedGraphControl.GraphPane.Margin.All = 0;

		zedGraphControl.GraphPane.XAxis.Title.IsVisible = false;
		zedGraphControl.GraphPane.YAxis.Title.IsVisible = false;

		zedGraphControl.GraphPane.YAxis.Scale.MaxGrace = 0.05;
		zedGraphControl.GraphPane.YAxis.Scale.MinGrace = 0.05;

		zedGraphControl.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
		zedGraphControl.PointDateFormat = "d";
		zedGraphControl.GraphPane.XAxis.Scale.Format = "d";

		zedGraphControl.GraphPane.Title.FontSpec.FontColor = System.Drawing.Color.FromArgb(255, 84, 84, 84);
		zedGraphControl.GraphPane.Border.Color = System.Drawing.Color.FromArgb(255, 84, 84, 84);
		zedGraphControl.GraphPane.Chart.Border.Color = System.Drawing.Color.FromArgb(255, 84, 84, 84);
		zedGraphControl.GraphPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.FromArgb(255, 84, 84, 84);
		zedGraphControl.GraphPane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.FromArgb(255, 84, 84, 84);
	}
    public void SetTitle(string title)
    {
        zedGraphControl.GraphPane.Title.Text = title;
    }

	public void PlotCurve(double[] x, double[] y, string name, System.Drawing.Color color, System.Drawing.Drawing2D.DashStyle dash_style, float width, double min_value, double max_value)
	{
		int i;

		ZedGraph.PointPairList list = null;
		ZedGraph.PointPair point = null;

		list = new ZedGraph.PointPairList();

		for (i = 0; i <= x.Length - 1; i++)
		{
			DateTime x_value = DateTime.FromOADate((double)x[i]);
			double y_value = (double)y[i];
			point = new ZedGraph.PointPair((double)x[i], (double)y[i], name + ", " + x_value.ToShortDateString() + ", " + y_value.ToString());
			list.Add(point);
		}

		myCurve = zedGraphControl.GraphPane.AddCurve(name, list, color, ZedGraph.SymbolType.None);

		myCurve.Line.Width = width;
		myCurve.Line.Style = dash_style;

		zedGraphControl.GraphPane.XAxis.Scale.Min = (double)x[0];
		zedGraphControl.GraphPane.XAxis.Scale.Max = (double)x[x.Length - 1];
		zedGraphControl.GraphPane.YAxis.Scale.Min = min_value - 0.01 * Math.Abs(min_value);
		zedGraphControl.GraphPane.YAxis.Scale.Max = max_value + 0.01 * Math.Abs(max_value);

		zedGraphControl.AxisChange();
		zedGraphControl.Invalidate();
	}

    public void ClearCurves()
	{
        //clear graph
		zedGraphControl.GraphPane.CurveList.Clear();
	}

	void y_axis_linear_radiobutton_CheckedChanged(object sender, EventArgs e)
	{
		if (y_axis_linear_radiobutton.Checked == true)
		{
			zedGraphControl.GraphPane.YAxis.Type = ZedGraph.AxisType.Linear;
			zedGraphControl.AxisChange();
			zedGraphControl.Invalidate();
		}
	}

	void y_axis_logarithmic_radiobutton_CheckedChanged(object sender, EventArgs e)
	{
		if (y_axis_logarithmic_radiobutton.Checked == true)
		{
			zedGraphControl.GraphPane.YAxis.Type = ZedGraph.AxisType.Log;
			zedGraphControl.AxisChange();
			zedGraphControl.Invalidate();
		}
	}

	void close_button_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void simulation_window_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		bool how_to_close = true;
		//close by pressing this = true

		string messageBoxText = null;
		string caption = null;

		caption = null;

		if ((this.CloseButton.Enabled == how_to_close))
		{
			messageBoxText = "Do you want to close the result window?";
			caption = "Close Back Testing Results";
			DialogResult result;
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			result = MessageBox.Show(this, messageBoxText, caption, buttons, MessageBoxIcon.Question);
			if ((result == DialogResult.No))
			{
				e.Cancel = true;
			}
			else
			{
				this.OnCloseConfirmed(this, new EventArgs());
			}
		}
		else
		{
			//cancel, integration didnt finish yet (the user only do the cancel)
			e.Cancel = true;

			this.cancel_button_Click(sender, new EventArgs());
		}
	}

	void cancel_button_Click(object sender, EventArgs e)
	{
		EventArgs e_cancel;
		string messageBoxText = null;
		string caption = null;

		messageBoxText = null;
		caption = null;
		e_cancel = null;

		messageBoxText = "Do you want to cancel Back Testing?";
		caption = "Cancel Back Testing";

		DialogResult result;
		MessageBoxButtons buttons = MessageBoxButtons.YesNo;
		result = MessageBox.Show(this, messageBoxText, caption, buttons, MessageBoxIcon.Question);
		if ((result == DialogResult.No))
		{
			// do nothing
		}
		else
		{
			//die "Berechnungen" abbrechen
			e_cancel = new EventArgs();
			this.OnDeleted(this, e_cancel);
		}
	}

	void btnExport_Click(System.Object sender, System.EventArgs e)
	{
		this.OnExportRequested(this, e);
	}

	private void simulation_window_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		if (e.KeyChar == 27)
			this.Close();
	}
}
