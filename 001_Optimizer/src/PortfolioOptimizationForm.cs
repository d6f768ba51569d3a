/*
 * Lets a user pick and tune a set of equities and see the trade-off between risk and return for
 * mixes of them. Price series arrive through SetPortfolioData. On Load, EvaluateInclude(int[])
 * aligns the included series into aOpenPrices, InitializeEstimatedDataGridView turns them into
 * rows of yearly return and volatility, and Optimize is called. Optimization reads the grid back
 * into daily inputs in included order, builds bounds, a covariance matrix and 128 target returns,
 * splits the targets across four BackgroundWorkers and pumps messages until they finish. The
 * result arrays (weights, rPortSD, portReturnPercentage, indexmin) then feed the frontier chart,
 * the weight column and the portfolio text. Every array indexed by included position is valid only
 * while the grid's Include flags match the last successful alignment.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;

//---------------------------------------------------------------------------
// Portfolio Optimization module
//
// This module estimates expected returns, standard deviation and the
// covariance matrix of the selected equities using the geometric mean of
// daily returns. It then scans portfolios in background workers to find
// the efficient frontier.
public partial class PortfolioOptimizationForm : System.Windows.Forms.Form
{
    private ZedGraph.ZedGraphControl PricesZedGraphControl;
    private ZedGraph.ZedGraphControl EfficientZedGraphControl;
    private System.Windows.Forms.DataGridView dataGridViewEstimated;
    public System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// Raised while the deselect handlers rewrite the Include column, and lowered as soon as their
    /// loop ends.
    /// </summary>
    private bool automatic_deselection_click;
    private bool bMenu;
    private bool bUpdating;
    /// <summary>
    /// True only while DisplayWeights writes the Weight column, which marks those cell changes as
    /// programmatic.
    /// </summary>
    private bool dataGridViewEstimatedChanging;
    /// <summary>
    /// Set before InitializeComponent runs and cleared only after a successful first alignment in
    /// Load, so it stays true if Load closes the form.
    /// </summary>
    private bool bLoading;
    private bool bInitialized;
    /// <summary>
    /// True for the duration of applyToWholeColumnToolStripMenuItem_Click, and reset on each of its
    /// early returns as well as at its end.
    /// </summary>
    private bool applyingToWholeColumn;
    /// <summary>
    /// Full input set with one series per stock. The outer index is the stock index, which the grid
    /// stores in PortfolioIndex and which aStockDates and aStockNames share.
    /// </summary>
    private double[][] aStockPrices;
    private System.DateTime[][] aStockDates;
    /// <summary>
    /// Aligned price series for the stocks included at the last successful EvaluateInclude(int[])
    /// call, in ascending stock order. Its length is the included count k that Optimization uses.
    /// </summary>
    private double[][] aOpenPrices;
    /// <summary>
    /// Date numbers taken from the first aligned series, replaced together with aOpenPrices.
    /// </summary>
    private int[] aSyncDates;
    private string[] aStockNames;
    /// <summary>
    /// Covariance of the included stocks in included order, rebuilt by each Optimization. The
    /// correlation grid reads it with the same ordering.
    /// </summary>
    private double[][] Cov_logret;
    /// <summary>
    /// Daily mean return and daily standard deviation for each stock, computed once in
    /// InitializeEstimatedDataGridView. The defaults restored later are annualized again from
    /// these.
    /// </summary>
    private double[] dPortRetRaw;
    private double[] dPortVolaRaw;
    /// <summary>
    /// Daily expected return and daily volatility of each included stock, in included order,
    /// derived from the yearly values in the grid.
    /// </summary>
    private double[] mu_geom;
    private double[] vola_geom;
    /// <summary>
    /// One weight vector per target return, each holding k weights in included order. An entry can
    /// stay null, and DisplayWeights and constructPortfolioString check for that.
    /// </summary>
    private double[][] weights;
    /// <summary>
    /// Standard deviation for each target return. It is sized in Optimization and read after the
    /// workers finish, and entries that are infinite or NaN are left off the chart.
    /// </summary>
    private double[] rPortSD;
    /// <summary>
    /// Index of the smallest entry in rPortSD. The slots from here upward form the upper branch
    /// that the cursor searches scan.
    /// </summary>
    private int indexmin;
    /// <summary>
    /// Return for each target portfolio. The display code treats it as a daily fraction in default
    /// and statistical modes and as a raw score in scan mode.
    /// </summary>
    private double[] portReturnPercentage;
    /// <summary>
    /// The 128 target returns from GenerateCombinations, spaced evenly between the lowest and
    /// highest return that the weight bounds allow.
    /// </summary>
    private double[] meanPortfolioReturn;
    private ResizeControlsClass resizeController;
    private bool bOkToResize;
    private System.Collections.ArrayList colours;
    private ZedGraph.LineItem curveFrontier;
    private ZedGraph.LineItem curveLowerFrontier;
    private ZedGraph.LineItem curveSelected;
    private System.Windows.Forms.DataGridView correlationMatrixDataGridView;
    /// <summary>
    /// Scan-mode expected returns by stock index. When defaults are restored in scan mode,
    /// applyToWholeColumnToolStripMenuItem_Click copies them straight into ExpReturn.
    /// </summary>
    private double[] dPortCopyScanRet;
    private settings mySettings;
    /// <summary>
    /// One flag per stock index: 1 keeps the stock, 0 drops it, and any other value drops it with a
    /// short-history notice. It is read right after the deselect events return.
    /// </summary>
    public int[] autoSelectFlags;
    private OptimizationProgressDialog progressDialog;
    /// <summary>
    /// Target indices handed to each of the four workers. EvaluateNLCombAndNCombArrays interleaves
    /// them and leaves unused shares as empty arrays.
    /// </summary>
    private int[] L1;
    private int[] L2;
    private int[] L3;
    private int[] L4;
    /// <summary>
    /// Worker count from SetPortfolioData. The values 4 and 2 split the targets, and any other
    /// value puts all of them on the first worker.
    /// </summary>
    private int nLines;
    /// <summary>
    /// Cleared at the start of Optimization and set by any worker that ends cancelled, which makes
    /// Optimization return false.
    /// </summary>
    private bool cancelled;
    /// <summary>
    /// stockidx maps an included position to its stock index, and portidx maps a stock index to its
    /// included position or -1. For example, Include flags T,F,T,T give stockidx {0,2,3} and
    /// portidx {0,-1,1,2}.
    /// </summary>
    private int[] stockidx;
    private int[] portidx;
    /// <summary>
    /// Has length 2k: the negated minimum weights followed by the maximum weights, in the same
    /// order as the 2k stacked constraints in constraintMatrix.
    /// </summary>
    private double[] w_min;
    private double[][] constraintMatrix;
    private double[][] mu_logret;
    /// <summary>
    /// Column-for-column copy of the weights grid. Its ten columns are added in the grid's order
    /// because rows are filled by position.
    /// </summary>
    private System.Data.DataTable tmpTable;
    /// <summary>
    /// Read right after the statistical event as yearly percentages per stock index. The click
    /// handler converts it in place to daily fractions, so later readers see daily values.
    /// </summary>
    public double[] statisticalReturns;
    private System.Windows.Forms.Label correlationMatrixLabel;
    private System.Windows.Forms.Button options_button;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_default;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_scan;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_deselect_model1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_deselect_top;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
    private System.Windows.Forms.ToolStripMenuItem applyToWholeColumnToolStripMenuItem;
    private System.ComponentModel.BackgroundWorker bkgrnd1;
    private System.ComponentModel.BackgroundWorker bkgrnd2;
    private System.ComponentModel.BackgroundWorker bkgrnd3;
    private System.ComponentModel.BackgroundWorker bkgrnd4;
    private System.Windows.Forms.Label time_period_label;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_statistical;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Include;
    private System.Windows.Forms.DataGridViewTextBoxColumn StockName;
    private System.Windows.Forms.DataGridViewCheckBoxColumn DefaultSettings;
    private System.Windows.Forms.DataGridViewTextBoxColumn ExpReturn;
    private System.Windows.Forms.DataGridViewTextBoxColumn StandardDev;
    private System.Windows.Forms.DataGridViewTextBoxColumn MinWeight;
    private System.Windows.Forms.DataGridViewTextBoxColumn MaxWeight;
    private System.Windows.Forms.DataGridViewTextBoxColumn WeightLimit;
    private System.Windows.Forms.DataGridViewTextBoxColumn Weight;
    private System.Windows.Forms.DataGridViewTextBoxColumn PortfolioIndex;
    private System.Windows.Forms.CheckBox checkBox_disableOptimization;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private PortfolioEventHandler deletedHandler;
    private PortfolioEventHandler deselectStartingHandler;
    private PortfolioEventHandler deselectTopStartingHandler;
    private PortfolioEventHandler scanStartingHandler;
    private PortfolioEventHandler statisticalStartingHandler;
    private PortfolioEventHandler refreshRequestedHandler;
    private System.ComponentModel.IContainer components;

    public delegate void PortfolioEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Builds the designer layout. If InitializeComponent throws, the finally block disposes the
    /// partly built form and the exception still propagates.
    /// </summary>
    public PortfolioOptimizationForm()
    {
        bool initialized = false;
        try
        {
            bLoading = true;
            this.InitializeComponent();
            initialized = true;
        }
        finally
        {
            if (!initialized)
                base.Dispose(true);
        }
    }

    private void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
    }

    /// <summary>
    /// Disposes the designer container and everything added to it, then the form. base.Dispose sits
    /// in a finally block so it runs even if a component throws, and the finalizer path touches
    /// only the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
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
    }

    //--------------------------------------------
    // EVENTS
    //--------------------------------------------
    public event PortfolioEventHandler _Deleted
    {
        // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
        // subscriber while Delegate.Combine or Delegate.Remove builds the new list.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            deletedHandler = (PortfolioEventHandler)System.Delegate.Combine(deletedHandler, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            deletedHandler = (PortfolioEventHandler)System.Delegate.Remove(deletedHandler, value);
        }
    }

    protected void ProgressForm(object sender, System.EventArgs e)
    {
        // Copying the delegate to a local means a handler removed on another thread between the
        // null check and the call cannot turn the call into a null dereference. FormClosing uses
        // this method to raise _Deleted.
        PortfolioEventHandler handler = deletedHandler;
        if (handler != null)
            handler(sender, e);
    }

    /// <summary>
    /// Like the other Raise helpers below, this invokes the stored handler synchronously, so
    /// anything a subscriber changes on this form is already in place when the caller continues.
    /// </summary>
    protected void RaiseDeselectStarting(object sender, System.EventArgs e)
    {
        PortfolioEventHandler handler = deselectStartingHandler;
        if (handler != null)
            handler(sender, e);
    }

    protected void RaiseDeselectTopStarting(object sender, System.EventArgs e)
    {
        PortfolioEventHandler handler = deselectTopStartingHandler;
        if (handler != null)
            handler(sender, e);
    }

    protected void RaiseScanStarting(object sender, System.EventArgs e)
    {
        PortfolioEventHandler handler = scanStartingHandler;
        if (handler != null)
            handler(sender, e);
    }

    protected void RaiseStatisticalStarting(object sender, System.EventArgs e)
    {
        PortfolioEventHandler handler = statisticalStartingHandler;
        if (handler != null)
            handler(sender, e);
    }

    protected void RaiseRefreshRequested(object sender, System.EventArgs e)
    {
        PortfolioEventHandler handler = refreshRequestedHandler;
        if (handler != null)
            handler(sender, e);
    }

    //--------------------------------------------
    // DESIGNER LAYOUT
    //--------------------------------------------
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioOptimizationForm));
        this.PricesZedGraphControl = new ZedGraph.ZedGraphControl();
        this.EfficientZedGraphControl = new ZedGraph.ZedGraphControl();
        this.dataGridViewEstimated = new System.Windows.Forms.DataGridView();
        this.Include = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.StockName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.DefaultSettings = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.ExpReturn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.StandardDev = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.MinWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.MaxWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.WeightLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.PortfolioIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.applyToWholeColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.correlationMatrixLabel = new System.Windows.Forms.Label();
        this.time_period_label = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.checkBox_disableOptimization = new System.Windows.Forms.CheckBox();
        this.correlationMatrixDataGridView = new System.Windows.Forms.DataGridView();
        this.options_button = new System.Windows.Forms.Button();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItem_default = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_statistical = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_scan = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItem_deselect_model1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_deselect_top = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.bkgrnd1 = new System.ComponentModel.BackgroundWorker();
        this.bkgrnd2 = new System.ComponentModel.BackgroundWorker();
        this.bkgrnd3 = new System.ComponentModel.BackgroundWorker();
        this.bkgrnd4 = new System.ComponentModel.BackgroundWorker();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEstimated)).BeginInit();
        this.contextMenuStrip2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.correlationMatrixDataGridView)).BeginInit();
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        //
        // PricesZedGraphControl
        //
        this.PricesZedGraphControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.PricesZedGraphControl.EditButtons = System.Windows.Forms.MouseButtons.Left;
        this.PricesZedGraphControl.Location = new System.Drawing.Point(446, 2);
        this.PricesZedGraphControl.Margin = new System.Windows.Forms.Padding(4);
        this.PricesZedGraphControl.Name = "PricesZedGraphControl";
        this.PricesZedGraphControl.PanModifierKeys = System.Windows.Forms.Keys.Shift;
        this.PricesZedGraphControl.ScrollGrace = 0D;
        this.PricesZedGraphControl.ScrollMaxX = 0D;
        this.PricesZedGraphControl.ScrollMaxY = 0D;
        this.PricesZedGraphControl.ScrollMaxY2 = 0D;
        this.PricesZedGraphControl.ScrollMinX = 0D;
        this.PricesZedGraphControl.ScrollMinY = 0D;
        this.PricesZedGraphControl.ScrollMinY2 = 0D;
        this.PricesZedGraphControl.Size = new System.Drawing.Size(543, 378);
        this.PricesZedGraphControl.TabIndex = 7;
        //
        // EfficientZedGraphControl
        //
        this.EfficientZedGraphControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.EfficientZedGraphControl.EditButtons = System.Windows.Forms.MouseButtons.Left;
        this.EfficientZedGraphControl.Location = new System.Drawing.Point(446, 400);
        this.EfficientZedGraphControl.Margin = new System.Windows.Forms.Padding(4);
        this.EfficientZedGraphControl.Name = "EfficientZedGraphControl";
        this.EfficientZedGraphControl.PanModifierKeys = System.Windows.Forms.Keys.Shift;
        this.EfficientZedGraphControl.ScrollGrace = 0D;
        this.EfficientZedGraphControl.ScrollMaxX = 0D;
        this.EfficientZedGraphControl.ScrollMaxY = 0D;
        this.EfficientZedGraphControl.ScrollMaxY2 = 0D;
        this.EfficientZedGraphControl.ScrollMinX = 0D;
        this.EfficientZedGraphControl.ScrollMinY = 0D;
        this.EfficientZedGraphControl.ScrollMinY2 = 0D;
        this.EfficientZedGraphControl.Size = new System.Drawing.Size(543, 343);
        this.EfficientZedGraphControl.TabIndex = 8;
        //
        // dataGridViewEstimated
        //
        this.dataGridViewEstimated.AllowUserToAddRows = false;
        this.dataGridViewEstimated.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridViewEstimated.BackgroundColor = System.Drawing.Color.FromArgb(238, 245, 255);
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLightLight;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewEstimated.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dataGridViewEstimated.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewEstimated.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Include,
            this.StockName,
            this.DefaultSettings,
            this.ExpReturn,
            this.StandardDev,
            this.MinWeight,
            this.MaxWeight,
            this.WeightLimit,
            this.Weight,
            this.PortfolioIndex});
        this.dataGridViewEstimated.ContextMenuStrip = this.contextMenuStrip2;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewEstimated.DefaultCellStyle = dataGridViewCellStyle2;
        this.dataGridViewEstimated.Location = new System.Drawing.Point(2, 2);
        this.dataGridViewEstimated.Name = "dataGridView1";
        this.dataGridViewEstimated.RowHeadersVisible = false;
        this.dataGridViewEstimated.RowHeadersWidth = 20;
        this.dataGridViewEstimated.RowTemplate.Height = 18;
        this.dataGridViewEstimated.Size = new System.Drawing.Size(435, 378);
        this.dataGridViewEstimated.TabIndex = 9;
        this.dataGridViewEstimated.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEstimated_CellValueChanged);
        this.dataGridViewEstimated.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewEstimated_CellValidating);
        this.dataGridViewEstimated.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEstimated_CellEndEdit);
        this.dataGridViewEstimated.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewEstimated_DataError);
        this.dataGridViewEstimated.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewEstimated_CurrentCellDirtyStateChanged);
        //
        // Include
        //
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
        dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle3.NullValue = false;
        this.Include.DefaultCellStyle = dataGridViewCellStyle3;
        this.Include.HeaderText = "Incl.";
        this.Include.Name = "Include";
        this.Include.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.Include.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.Include.ToolTipText = "Select the equities to include in your portfolio";
        this.Include.Width = 30;
        //
        // StockName
        //
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
        dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.StockName.DefaultCellStyle = dataGridViewCellStyle4;
        this.StockName.HeaderText = "Equities";
        this.StockName.Name = "StockName";
        this.StockName.Width = 105;
        //
        // DefaultSettings
        //
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
        dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle5.NullValue = false;
        this.DefaultSettings.DefaultCellStyle = dataGridViewCellStyle5;
        this.DefaultSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.DefaultSettings.HeaderText = "Def ault";
        this.DefaultSettings.Name = "DefaultSettings";
        this.DefaultSettings.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.DefaultSettings.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.DefaultSettings.ToolTipText = "Select default settings";
        this.DefaultSettings.Width = 35;
        //
        // ExpReturn
        //
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle6.Format = "P1";
        dataGridViewCellStyle6.NullValue = null;
        this.ExpReturn.DefaultCellStyle = dataGridViewCellStyle6;
        this.ExpReturn.HeaderText = "Exp. Ret/Y";
        this.ExpReturn.Name = "ExpReturn";
        this.ExpReturn.ToolTipText = "Expected returns per year";
        this.ExpReturn.Width = 45;
        //
        // StandardDev
        //
        dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle7.Format = "P1";
        this.StandardDev.DefaultCellStyle = dataGridViewCellStyle7;
        this.StandardDev.HeaderText = "Stand. Dev/Y";
        this.StandardDev.Name = "StandardDev";
        this.StandardDev.ToolTipText = "Standard deviation per year";
        this.StandardDev.Width = 40;
        //
        // MinWeight
        //
        dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle8.Format = "P0";
        this.MinWeight.DefaultCellStyle = dataGridViewCellStyle8;
        this.MinWeight.HeaderText = "Min Weight";
        this.MinWeight.Name = "MinWeight";
        this.MinWeight.ToolTipText = "Minimum weight in portfolio";
        this.MinWeight.Width = 38;
        //
        // MaxWeight
        //
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle9.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle9.Format = "P0";
        dataGridViewCellStyle9.NullValue = null;
        this.MaxWeight.DefaultCellStyle = dataGridViewCellStyle9;
        this.MaxWeight.HeaderText = "Max Weight";
        this.MaxWeight.Name = "MaxWeight";
        this.MaxWeight.ToolTipText = "Maximum weight in portfolio";
        this.MaxWeight.Width = 38;
        //
        // WeightLimit
        //
        dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle10.Format = "P0";
        this.WeightLimit.DefaultCellStyle = dataGridViewCellStyle10;
        this.WeightLimit.DividerWidth = 1;
        this.WeightLimit.HeaderText = "Weight Limit";
        this.WeightLimit.Name = "WeightLimit";
        this.WeightLimit.ToolTipText = "Weights can be either be 0% or larger than limit. Note that limits larger than 0% need a lot of computer power.";
        this.WeightLimit.Width = 38;
        //
        // Weight
        //
        this.Weight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        dataGridViewCellStyle11.Format = "P1";
        dataGridViewCellStyle11.NullValue = null;
        this.Weight.DefaultCellStyle = dataGridViewCellStyle11;
        this.Weight.HeaderText = "Optim. Weight";
        this.Weight.Name = "Weight";
        this.Weight.ReadOnly = true;
        this.Weight.ToolTipText = "Optimal weight in portfolio depending on selected risk";
        //
        // PortfolioIndex
        //
        this.PortfolioIndex.HeaderText = "Portfolio Index";
        this.PortfolioIndex.Name = "PortfolioIndex";
        this.PortfolioIndex.ReadOnly = true;
        this.PortfolioIndex.Visible = false;
        this.PortfolioIndex.Width = 5;
        //
        // contextMenuStrip2
        //
        this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyToWholeColumnToolStripMenuItem});
        this.contextMenuStrip2.Name = "contextMenuStrip2";
        this.contextMenuStrip2.Size = new System.Drawing.Size(193, 26);
        //
        // applyToWholeColumnToolStripMenuItem
        //
        this.applyToWholeColumnToolStripMenuItem.Name = "applyToWholeColumnToolStripMenuItem";
        this.applyToWholeColumnToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
        this.applyToWholeColumnToolStripMenuItem.Text = "Apply to whole column";
        this.applyToWholeColumnToolStripMenuItem.Click += new System.EventHandler(this.applyToWholeColumnToolStripMenuItem_Click);
        //
        // toolTip
        //
        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 800;
        this.toolTip.ReshowDelay = 100;
        //
        // correlationMatrixLabel
        //
        this.correlationMatrixLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.correlationMatrixLabel.AutoSize = true;
        this.correlationMatrixLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.correlationMatrixLabel.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.correlationMatrixLabel.Location = new System.Drawing.Point(135, 386);
        this.correlationMatrixLabel.Name = "add_favourites_choose_item_label";
        this.correlationMatrixLabel.Size = new System.Drawing.Size(88, 13);
        this.correlationMatrixLabel.TabIndex = 12;
        this.correlationMatrixLabel.Text = "Correlation Matrix";
        this.toolTip.SetToolTip(this.correlationMatrixLabel, "The correlation matrix describes the relationship\r\nbetween every equity in the portfolio");
        //
        // time_period_label
        //
        this.time_period_label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.time_period_label.AutoSize = true;
        this.time_period_label.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.time_period_label.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
        this.time_period_label.Location = new System.Drawing.Point(592, 384);
        this.time_period_label.Name = "time_period_label";
        this.time_period_label.Size = new System.Drawing.Size(10, 13);
        this.time_period_label.TabIndex = 17;
        this.time_period_label.Text = ".";
        this.toolTip.SetToolTip(this.time_period_label, "The joint time range among the objects in your current portfolio.\r\n\r\nAn object with a very short time period will shorten the global\r\ntime period if all the other objects have longer time periods.");
        //
        // label1
        //
        this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label1.AutoSize = true;
        this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label1.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label1.Location = new System.Drawing.Point(487, 384);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(99, 13);
        this.label1.TabIndex = 16;
        this.label1.Text = "Global Time Period:";
        this.toolTip.SetToolTip(this.label1, "The joint time range among the objects in your current portfolio.\r\n\r\nAn object with a very short time period will shorten the global\r\ntime period if all the other objects have longer time periods.");
        //
        // checkBox_disableOptimization
        //
        this.checkBox_disableOptimization.AutoSize = true;
        this.checkBox_disableOptimization.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.checkBox_disableOptimization.Location = new System.Drawing.Point(851, 383);
        this.checkBox_disableOptimization.Name = "disable_optimization_checkBox";
        this.checkBox_disableOptimization.Size = new System.Drawing.Size(119, 17);
        this.checkBox_disableOptimization.TabIndex = 18;
        this.checkBox_disableOptimization.Text = "Disable optimization";
        this.toolTip.SetToolTip(this.checkBox_disableOptimization, "Disable optimization while\r\nadjusting settings.");
        this.checkBox_disableOptimization.UseVisualStyleBackColor = true;
        this.checkBox_disableOptimization.CheckedChanged += new System.EventHandler(this.checkBox_disableOptimization_CheckedChanged);
        //
        // correlationMatrixDataGridView
        //
        this.correlationMatrixDataGridView.AllowUserToAddRows = false;
        this.correlationMatrixDataGridView.AllowUserToDeleteRows = false;
        this.correlationMatrixDataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.correlationMatrixDataGridView.BackgroundColor = System.Drawing.Color.FromArgb(215, 235, 255);
        dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle12.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.correlationMatrixDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
        this.correlationMatrixDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle13.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.correlationMatrixDataGridView.DefaultCellStyle = dataGridViewCellStyle13;
        this.correlationMatrixDataGridView.Location = new System.Drawing.Point(2, 400);
        this.correlationMatrixDataGridView.Name = "CorrelationMatrix";
        this.correlationMatrixDataGridView.ReadOnly = true;
        dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.correlationMatrixDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
        this.correlationMatrixDataGridView.RowHeadersWidth = 100;
        this.correlationMatrixDataGridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.correlationMatrixDataGridView.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.correlationMatrixDataGridView.RowTemplate.DefaultCellStyle.Format = "N0";
        this.correlationMatrixDataGridView.RowTemplate.DefaultCellStyle.NullValue = null;
        this.correlationMatrixDataGridView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.correlationMatrixDataGridView.RowTemplate.Height = 16;
        this.correlationMatrixDataGridView.RowTemplate.ReadOnly = true;
        this.correlationMatrixDataGridView.Size = new System.Drawing.Size(435, 343);
        this.correlationMatrixDataGridView.TabIndex = 11;
        //
        // options_button
        //
        this.options_button.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.options_button.ContextMenuStrip = this.contextMenuStrip1;
        this.options_button.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.options_button.Location = new System.Drawing.Point(413, 380);
        this.options_button.Name = "options_button";
        this.options_button.Size = new System.Drawing.Size(55, 20);
        this.options_button.TabIndex = 13;
        this.options_button.Text = "Options";
        this.options_button.UseVisualStyleBackColor = true;
        this.options_button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.options_button_MouseClick);
        //
        // contextMenuStrip1
        //
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_default,
            this.toolStripMenuItem_statistical,
            this.toolStripMenuItem_scan,
            this.toolStripSeparator1,
            this.toolStripMenuItem_deselect_model1,
            this.toolStripMenuItem_deselect_top,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(337, 148);
        //
        // toolStripMenuItem_default
        //
        this.toolStripMenuItem_default.Checked = true;
        this.toolStripMenuItem_default.CheckState = System.Windows.Forms.CheckState.Checked;
        this.toolStripMenuItem_default.Enabled = false;
        this.toolStripMenuItem_default.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.toolStripMenuItem_default.Name = "toolStripMenuItem_default";
        this.toolStripMenuItem_default.Size = new System.Drawing.Size(336, 22);
        this.toolStripMenuItem_default.Text = "Expected returns: Default";
        this.toolStripMenuItem_default.ToolTipText = "The traditional way to estimate expected returns.\r\n\r\nExpected returns in VelteRen are estimated by\r\nthe geometric mean of historical daily percentual returns.";
        this.toolStripMenuItem_default.Click += new System.EventHandler(this.toolStripMenuItem_default_Click);
        //
        // toolStripMenuItem_statistical
        //
        this.toolStripMenuItem_statistical.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.toolStripMenuItem_statistical.Name = "toolStripMenuItem_statistical";
        this.toolStripMenuItem_statistical.Size = new System.Drawing.Size(336, 22);
        this.toolStripMenuItem_statistical.Text = "Expected returns: Statistical Classification";
        this.toolStripMenuItem_statistical.ToolTipText = resources.GetString("toolStripMenuItem_statistical.ToolTipText");
        this.toolStripMenuItem_statistical.Click += new System.EventHandler(this.toolStripMenuItem_statistical_Click);
        //
        // toolStripMenuItem_scan
        //
        this.toolStripMenuItem_scan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.toolStripMenuItem_scan.Name = "toolStripMenuItem_scan";
        this.toolStripMenuItem_scan.Size = new System.Drawing.Size(336, 22);
        this.toolStripMenuItem_scan.Text = "Expected returns: Portfolio Scan";
        this.toolStripMenuItem_scan.ToolTipText = "Let expected returns be proportional to\r\nPortfolio Analysis results.";
        this.toolStripMenuItem_scan.Click += new System.EventHandler(this.toolStripMenuItem_scan_Click);
        //
        // toolStripSeparator1
        //
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(333, 6);
        //
        // toolStripMenuItem_deselect_model1
        //
        this.toolStripMenuItem_deselect_model1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.toolStripMenuItem_deselect_model1.Name = "toolStripMenuItem_deselect_model1";
        this.toolStripMenuItem_deselect_model1.Size = new System.Drawing.Size(336, 22);
        this.toolStripMenuItem_deselect_model1.Text = "Deselect equities with sell signals from Model 1";
        this.toolStripMenuItem_deselect_model1.ToolTipText = resources.GetString("toolStripMenuItem_deselect_model1.ToolTipText");
        this.toolStripMenuItem_deselect_model1.Click += new System.EventHandler(this.deselectNoSignalsFromModel1_Click);
        //
        // toolStripMenuItem_deselect_top
        //
        this.toolStripMenuItem_deselect_top.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.toolStripMenuItem_deselect_top.Name = "toolStripMenuItem_deselect_top";
        this.toolStripMenuItem_deselect_top.Size = new System.Drawing.Size(336, 22);
        this.toolStripMenuItem_deselect_top.Text = "Deselect equities with sell signals from the top model";
        this.toolStripMenuItem_deselect_top.ToolTipText = "Automatically deselects equities where\r\nthe top model generates a sell signal.\r\n\r\nDon't forget to optimize your portfolio\r\nbefore selecting this option.";
        this.toolStripMenuItem_deselect_top.Click += new System.EventHandler(this.deselectNoSignalsFromTheTopModel_Click);
        //
        // toolStripSeparator2
        //
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(333, 6);
        //
        // exitToolStripMenuItem
        //
        this.exitToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        this.exitToolStripMenuItem.Size = new System.Drawing.Size(336, 22);
        this.exitToolStripMenuItem.Text = "Exit";
        this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
        //
        // bkgrnd1
        //
        this.bkgrnd1.WorkerReportsProgress = true;
        this.bkgrnd1.WorkerSupportsCancellation = true;
        this.bkgrnd1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgrnd1_DoWork);
        this.bkgrnd1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgrnd1_RunWorkerCompleted);
        this.bkgrnd1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgrnd1_ProgressChanged);
        //
        // bkgrnd2
        //
        this.bkgrnd2.WorkerReportsProgress = true;
        this.bkgrnd2.WorkerSupportsCancellation = true;
        this.bkgrnd2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgrnd2_DoWork);
        this.bkgrnd2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgrnd1_RunWorkerCompleted);
        this.bkgrnd2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgrnd1_ProgressChanged);
        //
        // bkgrnd3
        //
        this.bkgrnd3.WorkerReportsProgress = true;
        this.bkgrnd3.WorkerSupportsCancellation = true;
        this.bkgrnd3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgrnd3_DoWork);
        this.bkgrnd3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgrnd1_RunWorkerCompleted);
        this.bkgrnd3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgrnd1_ProgressChanged);
        //
        // bkgrnd4
        //
        this.bkgrnd4.WorkerReportsProgress = true;
        this.bkgrnd4.WorkerSupportsCancellation = true;
        this.bkgrnd4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgrnd4_DoWork);
        this.bkgrnd4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgrnd1_RunWorkerCompleted);
        this.bkgrnd4.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bkgrnd1_ProgressChanged);
        //
        // PortfolioOptimization
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(991, 745);
        this.Controls.Add(this.time_period_label);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.correlationMatrixDataGridView);
        this.Controls.Add(this.dataGridViewEstimated);
        this.Controls.Add(this.EfficientZedGraphControl);
        this.Controls.Add(this.PricesZedGraphControl);
        this.Controls.Add(this.correlationMatrixLabel);
        this.Controls.Add(this.options_button);
        this.Controls.Add(this.checkBox_disableOptimization);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MinimumSize = new System.Drawing.Size(600, 400);
        this.Name = "PortfolioOptimization";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Portfolio Optimization";
        this.Load += new System.EventHandler(this.PortfolioOptimization_Load);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PortfolioOptimization_KeyPress);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PortfolioOptimization_FormClosing);
        this.Resize += new System.EventHandler(this.PortfolioOptimization_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEstimated)).EndInit();
        this.contextMenuStrip2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.correlationMatrixDataGridView)).EndInit();
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    //--------------------------------------------
    // FORM'S EVENT HANDLERS
    //--------------------------------------------

    //
    // Initialization
    //
    public void PortfolioOptimization_Load(object source, System.EventArgs e)
    {
        // Resets the UI flags, styles both charts, and creates the progress dialog and tmpTable,
        // then tries to align all stocks. Only when alignment succeeds does it fill the grid,
        // optimize, record the layout for resizing and size the form; otherwise it closes at once.
        // SetPortfolioData must have run first, and the form needs an Owner for the placement
        // step.
        bOkToResize = true;
        bMenu = false;
        dataGridViewEstimatedChanging = false;
        bInitialized = false;
        automatic_deselection_click = false;
        applyingToWholeColumn = false;

        //----------------------------------------
        // PricesZedGraphControl
        //
        PricesZedGraphControl.GraphPane.Title.Text = "Normalized Prices";
        PricesZedGraphControl.GraphPane.BaseDimension = 12;
        PricesZedGraphControl.GraphPane.TitleGap = 0.1f;
        PricesZedGraphControl.GraphPane.YAxis.Scale.LabelGap = -0.1f;
        PricesZedGraphControl.GraphPane.XAxis.Scale.LabelGap = -0.1f;
        PricesZedGraphControl.IsShowPointValues = true;
        PricesZedGraphControl.GraphPane.Margin.Top = 0f;
        PricesZedGraphControl.GraphPane.Margin.Right = 0f;
        PricesZedGraphControl.GraphPane.Margin.Bottom = 5f;
        PricesZedGraphControl.GraphPane.Margin.Top = 0f;

        // Automatic scaling is off on both axes, so the ranges change only when AxisChange is
        // called after curves are added.
        PricesZedGraphControl.GraphPane.XAxis.Scale.MaxAuto = false;
        PricesZedGraphControl.GraphPane.XAxis.Scale.MinAuto = false;
        PricesZedGraphControl.GraphPane.YAxis.Scale.MaxAuto = false;
        PricesZedGraphControl.GraphPane.YAxis.Scale.MinAuto = false;
        PricesZedGraphControl.GraphPane.YAxis.Scale.MaxGrace = 0.05;
        PricesZedGraphControl.GraphPane.YAxis.Scale.MinGrace = 0.05;

        PricesZedGraphControl.GraphPane.XAxis.Title.IsVisible = false;
        PricesZedGraphControl.GraphPane.YAxis.Title.IsVisible = false;
        // A log price axis gives equal percentage moves the same height, which suits normalized
        // prices that compound over time.
        PricesZedGraphControl.GraphPane.YAxis.Type = ZedGraph.AxisType.Log;
        PricesZedGraphControl.GraphPane.YAxis.Scale.IsUseTenPower = false;
        PricesZedGraphControl.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;
        PricesZedGraphControl.PointDateFormat = "d";
        PricesZedGraphControl.GraphPane.XAxis.Scale.Format = "d";
        PricesZedGraphControl.GraphPane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.FromArgb(220, 235, 255), -45F);

        PricesZedGraphControl.GraphPane.Legend.IsVisible = false;

        // Add handler for the chart builder
        PricesZedGraphControl.ContextMenuBuilder +=
            new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.ZedGraphControl_ContextMenuBuilder);

        // Change the color
        PricesZedGraphControl.GraphPane.Title.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        PricesZedGraphControl.GraphPane.YAxis.Scale.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        PricesZedGraphControl.GraphPane.XAxis.Scale.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        PricesZedGraphControl.GraphPane.Chart.Border.Color = Color.FromArgb(255, 84, 84, 84);
        PricesZedGraphControl.GraphPane.Border.Color = Color.FromArgb(255, 84, 84, 84);

        //----------------------------------------
        // EfficientFrontZedGraphControl
        //
        EfficientZedGraphControl.GraphPane.Title.Text = "Efficient Frontier";
        EfficientZedGraphControl.GraphPane.BaseDimension = 10;
        EfficientZedGraphControl.GraphPane.TitleGap = 0.1f;
        EfficientZedGraphControl.GraphPane.YAxis.Scale.LabelGap = -0.1f;
        EfficientZedGraphControl.GraphPane.XAxis.Scale.LabelGap = -0.1f;
        EfficientZedGraphControl.IsShowPointValues = true;
        EfficientZedGraphControl.GraphPane.Margin.Top = 0f;
        EfficientZedGraphControl.GraphPane.Margin.Right = 0f;
        EfficientZedGraphControl.GraphPane.Margin.Bottom = 4f;
        EfficientZedGraphControl.GraphPane.Margin.Top = 0f;

        EfficientZedGraphControl.GraphPane.XAxis.Scale.MaxAuto = false;
        EfficientZedGraphControl.GraphPane.XAxis.Scale.MinAuto = false;
        EfficientZedGraphControl.GraphPane.YAxis.Scale.MaxAuto = false;
        EfficientZedGraphControl.GraphPane.YAxis.Scale.MinAuto = false;
        EfficientZedGraphControl.GraphPane.YAxis.Scale.MaxGrace = 0.05;
        EfficientZedGraphControl.GraphPane.YAxis.Scale.MinGrace = 0.05;

        EfficientZedGraphControl.GraphPane.XAxis.Title.IsVisible = true;
        EfficientZedGraphControl.GraphPane.YAxis.Title.IsVisible = true;
        EfficientZedGraphControl.GraphPane.XAxis.Title.Text = "Standard Deviation  (%/day)";
        EfficientZedGraphControl.GraphPane.YAxis.Title.Text = "Exp. Ret (%/day)";

        EfficientZedGraphControl.GraphPane.YAxis.Type = ZedGraph.AxisType.Linear;
        EfficientZedGraphControl.GraphPane.XAxis.Type = ZedGraph.AxisType.Linear;

        EfficientZedGraphControl.GraphPane.YAxis.MajorGrid.IsZeroLine = false;

        EfficientZedGraphControl.GraphPane.Chart.Fill = new ZedGraph.Fill(Color.White, Color.FromArgb(220, 235, 255), -45f);

        EfficientZedGraphControl.GraphPane.XAxis.Title.Gap = 0.08f;
        EfficientZedGraphControl.GraphPane.YAxis.Title.Gap = 0.08f;

        EfficientZedGraphControl.GraphPane.Legend.IsVisible = false;

        // Change the color
        EfficientZedGraphControl.GraphPane.Title.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.YAxis.Scale.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.XAxis.Scale.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.XAxis.Title.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.YAxis.Title.FontSpec.FontColor = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.Chart.Border.Color = Color.FromArgb(255, 84, 84, 84);
        EfficientZedGraphControl.GraphPane.Border.Color = Color.FromArgb(255, 84, 84, 84);

        // The click and mouse-move handlers are attached here rather than in the designer, and the
        // context-menu builder is shared with the price chart.
        EfficientZedGraphControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EfficientZedGraphControl_MouseClick);
        EfficientZedGraphControl.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.EfficientZedGraphControl_MouseMoveEvent);
        EfficientZedGraphControl.ContextMenuBuilder +=
            new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.ZedGraphControl_ContextMenuBuilder);

        // One progress dialog is created per Load. Its cancel event reaches
        // progressDialog_onCancel, which asks bkgrnd1 to stop.
        progressDialog = new OptimizationProgressDialog();

        progressDialog._Deleted += new OptimizationProgressDialog.DeletedEventHandler(progressDialog_onCancel);
        progressDialog.HeaderProgressLabel.Text = "Portfolio Optimization";
        progressDialog.FirstProgressLabel.Visible = false;
        progressDialog.SecondProgressLabel.Visible = false;
        progressDialog.ThirdProgressLabel.Visible = false;
        progressDialog.FourthProgressLabel.Visible = false;

        // Column names and types follow the grid's column order, which CopyDataGridViewToDataTable
        // relies on when it adds rows by position.
        tmpTable = new System.Data.DataTable();
        tmpTable.Columns.Add(new System.Data.DataColumn("Include", System.Type.GetType("System.Boolean")));
        tmpTable.Columns.Add(new System.Data.DataColumn("StockName", System.Type.GetType("System.String")));
        tmpTable.Columns.Add(new System.Data.DataColumn("DefaultSettings", System.Type.GetType("System.Boolean")));
        tmpTable.Columns.Add(new System.Data.DataColumn("ExpReturn", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("StandardDev", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("MinWeight", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("MaxWeight", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("WeightLimit", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("Weight", System.Type.GetType("System.Double")));
        tmpTable.Columns.Add(new System.Data.DataColumn("PortfolioIndex", System.Type.GetType("System.Int32")));

        // **************************************************
        // Check if there are any equities present
        // **************************************************
        int[] include = Module1.CreateOnesVector(aStockPrices.Length);
        // Every stock is offered for the first alignment. A false result (optimization disabled,
        // fewer than two stocks, no overlap, or too little data) closes the form before anything
        // else is built.
        if (EvaluateInclude(include))
        {
            // The grid is filled from aOpenPrices, which this alignment has just produced with all
            // stocks included, so row i matches stock i.
            InitializeEstimatedDataGridView();
            Optimize();

            /* Initialize resize of controls */
            resizeController = new ResizeControlsClass();
            // RecordLayout must follow the grid fill so the Resize handler has a baseline to scale
            // from.
            resizeController.RecordLayout(this, this);

            bLoading = false;

            //----------------------------------------
            // Default placement
            //

            // make it big
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            // Takes 95% of the primary working area in each direction, for example 1824 by 988 on
            // a 1920 by 1040 area.
            this.Width = (int)System.Math.Round(0.95 * screen.WorkingArea.Width);
            this.Height = (int)System.Math.Round(0.95 * screen.WorkingArea.Height);

            // and put it in the middle of the owner form
            System.Drawing.Point place;
            // Centres the form on Owner and clamps it to the working area. With an owner at x 100
            // and width 800, the centred x of -412 is raised to 0 and then capped at 1920 - 1824 =
            // 96, giving 0.
            place = new Point((int)System.Math.Min(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Width, System.Math.Max(0, Owner.Location.X + (Owner.Width - Width) / 2)),
                (int)System.Math.Min(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - Height, System.Math.Max(0, Owner.Location.Y + (Owner.Height - Height) / 2)));
            Location = place;
        }
        else
            Close();
    }

    //
    // Set price data and stock names
    //
    public void SetPortfolioData(double[][] prices, System.DateTime[][] dates, string[] stockNames, settings set,
        int numLines)
    {
        /* Global variables */
        aStockPrices = prices;
        // Only stores the references, with nothing copied or checked. Load reads these arrays, so
        // this must run before the form is shown.
        aStockDates = dates;
        aStockNames = stockNames;

        mySettings = set;
        nLines = numLines;
    }

    //----------------------------------------------------
    // Build inital weights table with standard settings
    //----------------------------------------------------
    private void InitializeEstimatedDataGridView()
    {
        // Runs only right after an all-stocks alignment, so index i of aOpenPrices, dPortRetRaw,
        // dPortVolaRaw and aStockNames all refer to the same stock. Later handlers index
        // dPortRetRaw by stock index on that basis.
        dPortRetRaw = new double[aOpenPrices.Length];
        dPortVolaRaw = new double[aOpenPrices.Length];

        dataGridViewEstimated.Rows.Clear();
        for (int i = 0; i < aOpenPrices.Length; i++)
        {
            // The daily mean and daily standard deviation come from the day-to-day changes of the
            // aligned series, so every stock is measured over the same shared period.
            dPortRetRaw[i] = Module1.GeometricMeanReturn(Module1.PercentChanges(aOpenPrices[i]));
            dPortVolaRaw[i] = Module1.StandardDeviation(Module1.PercentChanges(aOpenPrices[i]), 0);

            System.Windows.Forms.DataGridViewRow rows;
            rows = new System.Windows.Forms.DataGridViewRow();
            rows.CreateCells(dataGridViewEstimated);
            rows.Cells[0].Value = true;                                   // Include
            rows.Cells[1].Value = aStockNames[i];                              // StockName
            rows.Cells[2].Value = true;                                   // DefaultSettings
            // Compounds the daily mean to a yearly figure: a daily 0.0004 gives 1.0004^252 - 1,
            // about 10.6%. Optimization reverses this with the 1/252 power.
            rows.Cells[3].Value = Math.Pow((1+dPortRetRaw[i]), 252D) - 1D; // ExpReturn
            // Scales by the square root of 252, so a daily 1.5% becomes about 23.8% a year;
            // Optimization divides it back.
            rows.Cells[4].Value = (dPortVolaRaw[i] * Math.Sqrt(252D));   // StandardDev
            rows.Cells[5].Value = 0D;                                     // MinWeight
            rows.Cells[6].Value = 1D;                                     // MaxWeight (for each stock)
            rows.Cells[7].Value = 0D;                                     // WeightLimit (given nonnegativity)
            rows.Cells[8].Value = null;                                   // Weight (no weights estimated yet)
            // PortfolioIndex keeps the stock index for the row's lifetime, because sorting on the
            // Include or DefaultSettings columns reorders rows.
            rows.Cells[9].Value = i;                                      // StockIndex
            rows.Height = 18;

            dataGridViewEstimated.Rows.Add(rows);
        }
    }

    //
    // Return table row with requested PortfolioIndex
    //
    private int ReturnRow(int portIndex)
    {
        // Searches linearly for the row whose hidden PortfolioIndex equals portIndex, which is
        // needed because user sorting breaks the row-equals-stock order. It returns -1 when
        // nothing matches, so every stock index must have a row. Callers run it inside loops,
        // which makes those loops quadratic in the number of stocks.
        for (int i = 0; i < aStockPrices.Length; i++)
        {
            if (int.Parse(dataGridViewEstimated.Rows[i].Cells["PortfolioIndex"].Value.ToString()) == portIndex)
                return i;
        }

        return -1;
    }

    //
    // Which of the pre-selected stocks that should be included?
    //
    private int[] EvaluateInclude()
    {
        // Reads each stock's Include check box through ReturnRow and returns a vector by stock
        // index, with 1 for checked and 0 otherwise. The lower-cased string comparison accepts the
        // boxed bool's "True".
        int[] include = new int[aStockPrices.Length];

        // Add 1 for each stock we want to include
        for (int i = 0; i < aStockPrices.Length; i++)
            if (dataGridViewEstimated.Rows[this.ReturnRow(i)].Cells["Include"].Value.ToString().ToLower() == "true")
                include[i] = 1;
            else
                include[i] = 0;

        return include;
    }

    //
    // Create tmpTable from current setting of the weights grid for sorting purposes
    //
    private void CopyDataGridViewToDataTable()
    {
        // Snapshots every grid cell into tmpTable. values is reused for each row because
        // DataTable.Rows.Add copies the array's values into a new row.
        int j;
        object[] values = new object[dataGridViewEstimated.Columns.Count];

        // First reset table
        tmpTable.Rows.Clear();

        // Then copy rows one by one
        for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
        {
            for (j = 0; j < dataGridViewEstimated.Columns.Count; j++)
                values[j] = dataGridViewEstimated.Rows[i].Cells[j].Value;

            tmpTable.Rows.Add(values);
        }
    }

    //
    // Split the desired number of portfolios between the background
    // workers. nlinecombs is the desired number of portfolios.
    //
    private void EvaluateNLCombAndNCombArrays(int nlinecombs)
    {
        // Interleaves the target indices. With 128 targets and four workers, the first worker gets
        // 0, 4, ..., 124 and the fourth gets 3, 7, ..., 127, 32 each. nlinecombs must be a
        // multiple of the worker count so the strided writes stay inside the arrays, and unused
        // shares are empty arrays so every worker can still be started.
        if (nLines == 4)    // if 4 workers are used
        {
            L1 = new int[(nlinecombs / 4)];
            L2 = new int[(nlinecombs / 4)];
            L3 = new int[(nlinecombs / 4)];
            L4 = new int[(nlinecombs / 4)];

            for (int i = 0; i < nlinecombs; i = i + 4)
            {
                L1[i / 4] = i;
                L2[i / 4] = i + 1;
                L3[i / 4] = i + 2;
                L4[i / 4] = i + 3;
            }
        }
        else if (nLines == 2)   // if 2 workers are used
        {
            L1 = new int[(nlinecombs / 2)];
            L2 = new int[(nlinecombs / 2)];
            L3 = new int[0];
            L4 = new int[0];

            for (int i = 0; i < nlinecombs; i = i + 2)
            {
                L1[i / 2] = i;
                L2[i / 2] = i + 1;
            }
        }
        else                    // else only 1 worker
        {
            // Any worker count other than 4 or 2, including 1 or 3, lands here with all targets on
            // the first worker.
            L1 = new int[nlinecombs];
            L2 = new int[0];
            L3 = new int[0];
            L4 = new int[0];

            for (int i = 0; i < nlinecombs; i++)
                L1[i] = i;
        }
    }

    //
    // Cancel portfolio optimizer
    //
    void progressDialog_onCancel(object source, System.EventArgs e)
    {
        // Only bkgrnd1 receives the request. Its RunWorkerCompleted then sees Cancelled and sets
        // cancelled.
        bkgrnd1.CancelAsync();
    }

    //
    // Main method of the module
    //
    private bool Optimization()
    {
        // Turns the grid into optimizer inputs, runs the frontier scan on the workers, and waits
        // while pumping messages until they finish. It returns false when a worker was cancelled.
        // k comes from aOpenPrices while the loop counts checked rows, so EvaluateInclude(int[])
        // must first have succeeded with the current Include flags.
        int i, j, k, nlinecombs;
        double[] w_min_tmp, w_max_tmp;

        w_min_tmp = null;
        w_max_tmp = null;
        cancelled = false;

        k = aOpenPrices.Length;

        //---------------------------------------------------
        // PREPARE INPUT TO THE OPTIMIZER
        //---------------------------------------------------
        mu_geom = new double[k];
        vola_geom = new double[k];
        stockidx = new int[k];
        portidx = new int[aStockPrices.Length];

        w_min_tmp = new double[k];
        w_max_tmp = new double[k];

        // j counts included stocks. Rows are visited by stock index through ReturnRow, so the
        // included order is ascending stock index whatever the grid's sort.
        j = 0;
        for (i = 0; i < aStockPrices.Length; i++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value == true)
            {
                // Default and statistical modes hold yearly returns in the grid and convert them
                // to daily: 10% becomes 1.1^(1/252) - 1, about 0.000378. Scan mode passes the grid
                // value through unchanged.
                if (toolStripMenuItem_default.Checked)
                    mu_geom[j] = Math.Pow((double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value + 1D,
                        (1D / 252D)) - 1D;
                else if (toolStripMenuItem_scan.Checked)
                    mu_geom[j] = (double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value;
                else
                    mu_geom[j] = Math.Pow((double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value + 1D,
                        (1D / 252D)) - 1D;

                // Converts the yearly standard deviation back to daily: 20% divided by sqrt(252)
                // is about 1.26%.
                vola_geom[j] = (double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["StandardDev"].Value / Math.Sqrt(252D);
                // Minimum weights are stored negated, and w_min below places them ahead of the
                // maxima.
                w_min_tmp[j] = -(double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["MinWeight"].Value;
                w_max_tmp[j] = (double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["MaxWeight"].Value;
                stockidx[j] = i;
                portidx[i] = j;

                j += 1;
            }
            else
                portidx[i] = -1;
        }

        w_min = Module1.ConcatVectors(w_min_tmp, w_max_tmp);

        // Stacks the two k-by-k matrices from CreateSignedIdentityMatrix (the true one first) and
        // transposes the result, so its 2k constraints follow the same order as w_min.
        constraintMatrix = Module1.ConcatMatrixRows(Module1.CreateSignedIdentityMatrix(k, true), Module1.CreateSignedIdentityMatrix(k, false));
        constraintMatrix = Module1.TransposeMatrix(constraintMatrix);
        // Built as two rows, the sign vector and the daily returns, then transposed into k rows of
        // two values each.
        mu_logret = new double[2][];
        mu_logret[0] = Module1.CreateSignVector(k, true);
        mu_logret[1] = mu_geom;
        mu_logret = Module1.TransposeMatrix(mu_logret);
        // The covariance is computed from the aligned series together with the daily volatilities
        // derived from the grid.
        Cov_logret = Module1.ComputeCovarianceRegularized(aOpenPrices, vola_geom, 0D);

        // 128 target portfolios, which divide evenly across one, two or four workers.
        nlinecombs = 128;
        weights = new double[nlinecombs][];
        portReturnPercentage = new double[nlinecombs];
        // Needs mu_geom filled first, because GenerateCombinations sorts it to find the return
        // range.
        meanPortfolioReturn = GenerateCombinations(nlinecombs);
        rPortSD = new double[nlinecombs];
        indexmin = 0;

        // tmpTable is refreshed from the grid just before the workers start.
        CopyDataGridViewToDataTable();
        EvaluateNLCombAndNCombArrays(nlinecombs);

        //
        // SEND DATA TO BACKGROUND THREADS FOR EFFICIENT SCANNING
        //
        bkgrnd1.RunWorkerAsync(); bkgrnd2.RunWorkerAsync(); bkgrnd3.RunWorkerAsync(); bkgrnd4.RunWorkerAsync();
        // BackgroundWorker posts ProgressChanged and RunWorkerCompleted to the UI thread, and
        // IsBusy clears only once that completion runs, so without DoEvents this loop would never
        // end. Pumping messages also keeps the progress bar and the cancel button responsive; the
        // short sleep keeps the wait from taking a whole core. Any other UI event, including
        // another click, can run inside this loop, and Optimize refuses to start again meanwhile.
        while (bkgrnd1.IsBusy == true || bkgrnd2.IsBusy == true || bkgrnd3.IsBusy == true || bkgrnd4.IsBusy == true)
        {
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }

        // Find index of portfolio with minimum standard deviation
        indexmin = Module1.IndexOfMinValue(rPortSD);

        if (cancelled)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Works out the range of daily portfolio returns reachable under the grid's min and max
    /// weights and spreads nlinecombs targets across it. For the highest return every stock first
    /// takes its minimum, then the remainder up to a total of 1 goes to the best stocks in turn,
    /// each capped at its maximum. The lowest return repeats this in ascending order.
    /// </summary>
    private double[] GenerateCombinations(int nlinecombs)
    {
        int i, j;
        double ret, minret, maxret, totalWeight;
        double[] orr, bmax, bmin;
        double[] minWeights, maxWeights;
        double[] meanPortfolioReturn = null;

        bmax = null;
        bmin = null;
        orr = null;
        minret = 0.0;
        maxret = 0.0;

        //-----------------------------------------------
        // Collect weight constraints of included stocks
        //-----------------------------------------------
        minWeights = new double[aOpenPrices.Length];
        maxWeights = new double[aOpenPrices.Length];
        j = 0;
        for (i = 0; i < aStockPrices.Length; i++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value == true)
            {
                minWeights[j] = (double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["MinWeight"].Value;
                maxWeights[j] = (double)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["MaxWeight"].Value;
                j += 1;
            }
        }

        orr = new double[mu_geom.Length];
        bmax = new double[mu_geom.Length];
        bmin = new double[mu_geom.Length];

        System.Array.Copy(mu_geom, orr, mu_geom.Length);
        System.Array.Copy(maxWeights, bmax, mu_geom.Length);
        System.Array.Copy(minWeights, bmin, mu_geom.Length);

        // Array.Sort with a key array reorders bmax alongside the ascending returns. orr is then
        // restored and sorted again to carry bmin, so all three end up in the same ascending
        // return order.
        System.Array.Sort(orr, bmax); // sorted based on profit

        System.Array.Copy(mu_geom, orr, mu_geom.Length);
        System.Array.Sort(orr, bmin);

        // Reverse order
        System.Array.Reverse(orr);
        // Reversing all three keeps them paired while switching to descending return.
        System.Array.Reverse(bmax);
        System.Array.Reverse(bmin);

        // Find largest possible return (observing max and min constraints)
        totalWeight = 0.0;
        // For example, returns 0.003, 0.002 and 0.001 with minimums 0 and maximums 0.5 leave
        // totalWeight at 0 here. The next loop then gives 0.5 to each of the top two, so maxret =
        // 0.0015 + 0.001 = 0.0025 and totalWeight reaches 1.
        for (int obs = 0; obs < mu_geom.Length; obs++)
        {
            maxret += orr[obs] * bmin[obs];
            totalWeight += bmin[obs];
        }

        for (int obs = 0; obs < mu_geom.Length; obs++)
        {
            ret = (Math.Min(1 - totalWeight, bmax[obs] - bmin[obs]));
            maxret += orr[obs] * ret;
            totalWeight += ret;

            // Stops once the weights reach 1. If the maxima add up to less than 1, the loop ends
            // with totalWeight still below 1.
            if (totalWeight >= 1)
                break;
        }

        // The arrays are sorted again from scratch because the previous pass reversed them; this
        // pass keeps ascending order.
        System.Array.Copy(mu_geom, orr, mu_geom.Length);
        System.Array.Copy(maxWeights, bmax, mu_geom.Length);
        System.Array.Copy(minWeights, bmin, mu_geom.Length);

        System.Array.Sort(orr, bmax); // sorted based on profit
        System.Array.Copy(mu_geom, orr, mu_geom.Length);
        System.Array.Sort(orr, bmin);

        // Find smallest possible return (observing max and min constraints)
        totalWeight = 0.0;
        // In the same example the two lowest stocks take 0.5 each, so minret = 0.0005 + 0.001 =
        // 0.0015 and the targets run from 0.0015 to 0.0025.
        for (int obs = 0; obs < mu_geom.Length; obs++)
        {
            minret += orr[obs] * bmin[obs];
            totalWeight += bmin[obs];
        }

        for (int obs = 0; obs < mu_geom.Length; obs++)
        {
            ret = (Math.Min(1 - totalWeight, bmax[obs] - bmin[obs]));
            minret += orr[obs] * ret;
            totalWeight += ret;

            if (totalWeight >= 1)
                break;
        }

        //-------------------------
        // Generate returns
        //-------------------------
        if (maxret > minret)
            meanPortfolioReturn = Module1.LinearSpace(minret + 5E-323, maxret - 5E-323, nlinecombs);
        else
            meanPortfolioReturn = Module1.LinearSpace(minret, maxret, nlinecombs);

        return meanPortfolioReturn;
    }

    //
    // Display the efficient frontier
    //
    private void DisplayEfficientFrontier()
    {
        // Redraws the frontier from rPortSD and portReturnPercentage, one point per finite result
        // in target order. Each point carries hover text built for the current mode: default mode
        // adds yearly figures, and scan mode prints the return unscaled.
        ZedGraph.PointPair point;

        EfficientZedGraphControl.GraphPane.CurveList.Clear();

        ZedGraph.PointPairList list = new ZedGraph.PointPairList();
        ZedGraph.PointPairList list2 = new ZedGraph.PointPairList();

        double ymax = -9999;

        for (int t = 0; t < rPortSD.Length; t++)
        {
            // Targets whose standard deviation is infinite or NaN are left out of both curves.
            if (!double.IsInfinity(rPortSD[t]) & !double.IsNaN(rPortSD[t]))
            {
                if (toolStripMenuItem_default.Checked)
                {
                    // rPortSDyear holds the compounded yearly return and rPortStDyear the yearly
                    // standard deviation. For example, a daily return of 0.0004 and a daily SD of
                    // 1% show as 10.6% and 15.9%.
                    double rPortSDyear = (Math.Pow((1 + portReturnPercentage[t]), 252) - 1);
                    double rPortStDyear = rPortSD[t] * Math.Sqrt(252);

                    point = new ZedGraph.PointPair(100 * rPortSD[t], 100 * portReturnPercentage[t],
                        "Optimal Portfolio\n" +
                        "Std/D: " + (rPortSD[t]).ToString("P2") + ", Exp. Ret/D: " + (portReturnPercentage[t]).ToString("P3") +
                        "\n" + "Std/Y: " + (rPortStDyear).ToString("P1") + ", Exp. Ret/Y: " + (rPortSDyear).ToString("P2"));
                }
                else if (toolStripMenuItem_scan.Checked)
                {
                    double rPortDRet = portReturnPercentage[t];

                    // In scan mode the y value is not multiplied by 100, and the cursor searches
                    // compare against portReturnPercentage in the same way.
                    point = new ZedGraph.PointPair(100 * rPortSD[t], portReturnPercentage[t],
                        "Optimal Portfolio: Std: " + (rPortSD[t]).ToString("P2") + "/D, Exp. Ret: " + (rPortDRet).ToString("N5") + "/D");
                }
                else
                {
                    point = new ZedGraph.PointPair(100 * rPortSD[t], 100 * portReturnPercentage[t],
                        "Optimal Portfolio: Std: " + (rPortSD[t]).ToString("P2") + "/D, Exp. Ret: " + (portReturnPercentage[t]).ToString("P3") + "/D");
                }

                list.Add(point);

                // Points up to indexmin are also copied into a second list. Targets rise with the
                // index, so this is the branch below the minimum-risk portfolio, drawn dashed over
                // the solid full curve.
                if (t <= indexmin)
                    list2.Add(point);

                if (rPortSD[t] > ymax)
                    ymax = rPortSD[t];
            }
        }

        ZedGraph.LineItem curve_w_opt = EfficientZedGraphControl.GraphPane.AddCurve("", list, Color.DarkRed, ZedGraph.SymbolType.None);
        curve_w_opt.Line.Width = 2.0f;

        ZedGraph.LineItem curve_at = EfficientZedGraphControl.GraphPane.AddCurve("", list2, Color.DarkRed, ZedGraph.SymbolType.None);
        curve_at.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
        curve_at.Line.Width = 1.0f;

        // Redraw the graphs
        EfficientZedGraphControl.AxisChange();
        EfficientZedGraphControl.Invalidate();
    }

    //--------------------------------------------
    // FORM-CONTROL'S EVENT HANDLERS
    //--------------------------------------------
    private void PortfolioOptimization_Resize(object sender, EventArgs e)
    {
        // ResizeControls rescales the controls against the layout recorded at the end of Load.
        if (bOkToResize == true)
        {
            resizeController.ResizeControls(this, (object)this);
        }
    }

    //
    // Prepare the collection of curve colours
    //
    private void CreateColourCollection()
    {
        // Builds a fresh list of nine colours on each call, replacing any earlier one.
        colours = new System.Collections.ArrayList();
        colours.Add(System.Drawing.Color.FromArgb(255, 0, 0, 255));
        colours.Add(System.Drawing.Color.FromArgb(255, 0, 255, 0));
        colours.Add(System.Drawing.Color.FromArgb(255, 255, 0, 0));
        colours.Add(System.Drawing.Color.FromArgb(255, 0, 255, 255));
        colours.Add(System.Drawing.Color.FromArgb(255, 255, 0, 255));
        colours.Add(System.Drawing.Color.FromArgb(255, 148, 0, 0));
        colours.Add(System.Drawing.Color.FromArgb(255, 0, 148, 0));
        colours.Add(System.Drawing.Color.FromArgb(255, 0, 0, 128));
        colours.Add(System.Drawing.Color.FromArgb(255, 128, 128, 128));
    }

    //
    // Find closest ZedGraph point in terms of euclidean distance
    //
    private unsafe int BinSearchClosestPointFromCursor_logret(double* xVal, double* yVal)
    {
        // Scans targets from indexmin upward (the upper branch only) for the point nearest the
        // cursor. It writes the snapped chart coordinates back through the pointers and returns
        // the target index. Callers pass the addresses of doubles in chart units.
        double pSD = 0, tmpTargetSD, tmpTargetReturn, tmpdist;
        double min = 9999;
        double pReturn = 0;
        int iPortfolio = 0;

        // Differences are divided by the current axis spans so both axes weigh the same. With an x
        // span of 2 and a y span of 0.1, being 1 off in x counts as much as being 0.05 off in y.
        tmpTargetSD = EfficientZedGraphControl.GraphPane.XAxis.Scale.Max - EfficientZedGraphControl.GraphPane.XAxis.Scale.Min;
        tmpTargetReturn = EfficientZedGraphControl.GraphPane.YAxis.Scale.Max - EfficientZedGraphControl.GraphPane.YAxis.Scale.Min;

        for (int t = indexmin; t < rPortSD.Length; t++)
        {
            // The y comparison follows the plotted scale: returns times 100 in default and
            // statistical modes, and raw returns in scan mode.
            if (toolStripMenuItem_default.Checked)
                tmpdist = Math.Sqrt((1 / (tmpTargetSD * tmpTargetSD)) * Math.Pow((*xVal - 100 * rPortSD[t]), 2) + 1 / (tmpTargetReturn * tmpTargetReturn) * Math.Pow((*yVal - 100 * portReturnPercentage[t]), 2));
            else if (toolStripMenuItem_scan.Checked)
                tmpdist = Math.Sqrt((1 / (tmpTargetSD * tmpTargetSD)) * Math.Pow((*xVal - 100 * rPortSD[t]), 2) + 1 / (tmpTargetReturn * tmpTargetReturn) * Math.Pow((*yVal - portReturnPercentage[t]), 2));
            else
                tmpdist = Math.Sqrt((1 / (tmpTargetSD * tmpTargetSD)) * Math.Pow((*xVal - 100 * rPortSD[t]), 2) + 1 / (tmpTargetReturn * tmpTargetReturn) * Math.Pow((*yVal - 100 * portReturnPercentage[t]), 2));

            if (tmpdist < min)
            {
                min = tmpdist;
                pSD = 100 * rPortSD[t];

                if (toolStripMenuItem_default.Checked)
                    pReturn = 100 * portReturnPercentage[t];
                else if (toolStripMenuItem_scan.Checked)
                    pReturn = portReturnPercentage[t];
                else
                    pReturn = 100 * portReturnPercentage[t];

                iPortfolio = t;
            }
        }

        *xVal = pSD;
        *yVal = pReturn;

        return iPortfolio;
    }

    //
    // Find the calculated portfolio closest to the given X-value
    //
    private unsafe int BinSearchClosestXValue(double* xVal, double* yVal)
    {
        // Uses the same upper-branch scan as the cursor search but measures distance on the x axis
        // alone. It returns the first portfolio whose standard deviation is closest to the given
        // x.
        double pointDist, minpointDist = 9999;
        double pSD = 0, pRet = 0;
        int iPortfolio = 0;

        for (int t = indexmin; t < rPortSD.Length; t++)
        {
            pointDist = Math.Abs(*xVal - 100 * rPortSD[t]);

            if (pointDist < minpointDist)
            {
                minpointDist = pointDist;
                pSD = 100 * rPortSD[t];

                if (toolStripMenuItem_default.Checked)
                    pRet = 100 * portReturnPercentage[t];
                else if (toolStripMenuItem_scan.Checked)
                    pRet = portReturnPercentage[t];
                else
                    pRet = 100 * portReturnPercentage[t];

                iPortfolio = t;
            }
        }

        *xVal = pSD;
        *yVal = pRet;

        return iPortfolio;
    }

    //
    // Construct portfolio information string
    //
    private string constructPortfolioString(int nr)
    {
        // Builds the multi-line summary for target nr: daily figures, then yearly figures in
        // default and statistical modes, then one line per included stock with a weight above
        // 0.0001.
        string portfolioString;

        portfolioString = "Selected Portfolio\n";

        string pRet = "", pSD = "";

        if (toolStripMenuItem_default.Checked)
        {
            pRet = portReturnPercentage[nr].ToString("P3");
            pSD = rPortSD[nr].ToString("P2");

            portfolioString = portfolioString + "Std/D: " + pSD + ", Exp. Ret/D: " + pRet + "\n";

            // Annualizes the same way as the grid: a daily return of 0.000378 compounds to about
            // 10%, and a daily SD of 1.26% scales to about 20%.
            pRet = (Math.Pow((1 + portReturnPercentage[nr]), 252) - 1).ToString("P2");
            pSD = (rPortSD[nr] * Math.Sqrt(252)).ToString("P1");

            portfolioString = portfolioString + "Std/Y: " + pSD + ", Exp. Ret/Y: " + pRet + "\n\n";
        }
        else if (toolStripMenuItem_scan.Checked)
        {
            // Scan-mode returns are printed as plain numbers with five decimals, with no yearly
            // line.
            pRet = portReturnPercentage[nr].ToString("N5");
            pSD = rPortSD[nr].ToString("P2");

            portfolioString = portfolioString + "Std: " + pSD + "/D, Exp. Ret: " + pRet + "/D\n\n";
        }
        else
        {
            pRet = portReturnPercentage[nr].ToString("P3");
            pSD = rPortSD[nr].ToString("P2");

            portfolioString = portfolioString + "Std/D: " + pSD + ", Exp. Ret/D: " + pRet + "\n";

            pRet = (Math.Pow((1 + portReturnPercentage[nr]), 252) - 1).ToString("P2");
            pSD = (rPortSD[nr] * Math.Sqrt(252)).ToString("P1");

            portfolioString = portfolioString + "Std/Y: " + pSD + ", Exp. Ret/Y: " + pRet + "\n\n";
        }

        // j walks the included positions in stock order to match weights[nr], which holds only
        // while the Include flags are unchanged since the last optimization.
        int j, t;
        j = 0;
        for (t = 0; t < aStockPrices.Length; t++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(t)].Cells["Include"].Value == true)
            {
                // Weights at or below 0.01% are left out of the list, and a null vector lists no
                // stocks.
                if (null != weights[nr] && weights[nr][j] > 0.0001)
                {
                    string weight = weights[nr][j].ToString("P2");

                    portfolioString = portfolioString + aStockNames[t] + ": " + weight + "\n";
                }

                j += 1;
            }
        }

        return portfolioString;
    }

    //
    // Display current working portfolio in the weights grid
    //
    private void DisplayWeights(int nr)
    {
        // Writes weights[nr] into the Weight column, walking stocks in index order so included
        // position j lines up with the vector. Excluded stocks show 0.
        if (null == weights[nr])
            return;

        // The flag brackets these writes, so code that reads it while the cells change sees them
        // as programmatic.
        dataGridViewEstimatedChanging = true;

        int j = 0;
        for (int t = 0; t < aStockPrices.Length; t++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(t)].Cells["Include"].Value == true)
            {
                dataGridViewEstimated.Rows[ReturnRow(t)].Cells["Weight"].Value = weights[nr][j];
                j += 1;
            }
            else
                dataGridViewEstimated.Rows[ReturnRow(t)].Cells["Weight"].Value = 0.0D;
        }

        dataGridViewEstimatedChanging = false;
    }

    //
    // Delete unwanted items in context menu of the ZedGraphs
    //
    private void ZedGraphControl_ContextMenuBuilder(ZedGraph.ZedGraphControl sender,
        System.Windows.Forms.ContextMenuStrip menuStrip, System.Drawing.Point mousePt,
        ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
    {
        // Removes the single ZedGraph menu entry tagged "set_default" from each chart's context
        // menu before the menu is shown.
        System.Collections.IEnumerator myEnumerator;

        System.Windows.Forms.ToolStripMenuItem item = null;

        myEnumerator = menuStrip.Items.GetEnumerator();

        // Find item in list and remove it
        try
        {
            while (myEnumerator.MoveNext())
            {
                item = (System.Windows.Forms.ToolStripMenuItem)myEnumerator.Current;

                // Tag is compared with the literal by reference, so the match depends on both
                // being the same interned string instance.
                if (item.Tag == (object)"set_default")
                {
                    menuStrip.Items.Remove(item);
                    // Breaking right after Remove matters because changing the collection
                    // invalidates the enumerator, and the next MoveNext would throw.
                    break;
                }
            }
        }
        finally
        {
            // Disposes the enumerator when it supports IDisposable, as a foreach loop would.
            if (myEnumerator is IDisposable)
            {
                ((IDisposable)myEnumerator).Dispose();
            }
        }
    }

    //
    // Synchronize the price data and check if its possible to estimate optimal portfolio
    //
    private bool EvaluateInclude(int[] inc)
    {
        // Aligns the price series of the stocks flagged 1 in inc (by stock index) and, on success,
        // replaces aOpenPrices and aSyncDates with the result. On failure it shows a message and
        // leaves both arrays as they were, so callers must skip optimization when it returns
        // false. While optimization is disabled it returns false without any message.
        double[][] aStockPrices_include;
        int[][] aStockDates_include;
        bool p_link2qv2_p;

        if (checkBox_disableOptimization.Checked == true)
        {
            return false;
        }

        // Set up a new designated variable to fit the portfolio optimization
        int nacceptedCount = Module1.SumInts(inc);
        // The arrays are sized by Module1.SumInts(inc), which matches the copy loop as long as inc
        // holds only 0 and 1.
        aStockPrices_include = new double[nacceptedCount][];
        aStockDates_include = new int[nacceptedCount][];

        // Copy data
        int i_included = 0;
        for (int i = 0; i < aStockPrices.Length; i++)
        {
            if (inc[i] == 1)
            {
                aStockPrices_include[i_included] = new double[aStockPrices[i].Length];
                aStockDates_include[i_included] = new int[aStockPrices[i].Length];

                System.Array.Copy(aStockPrices[i], 0, aStockPrices_include[i_included], 0, aStockPrices[i].Length);

                for (int j = 0; j < aStockPrices[i].Length; j++)
                {
                    // Dates become whole OLE Automation day numbers. The cast drops the time of
                    // day, so two timestamps on the same day compare equal during alignment.
                    aStockDates_include[i_included][j] = (int)aStockDates[i][j].ToOADate();
                }

                i_included += 1;
            }
        }

        // MarketScanForm serves only as the alignment helper here. It receives copies, so
        // aStockPrices itself is left untouched.
        MarketScanForm syncHelp = new MarketScanForm();
        syncHelp.SetScoreData(aStockPrices_include, aStockDates_include);

        int result_0 = syncHelp.AlignSeries();

        // AlignSeries results -1 and -2 each get their own message, any result of 109 or more is
        // accepted, and anything else (108, for example) is treated as too little data.
        if (result_0 == -1)
        {
            System.Windows.Forms.MessageBox.Show("You need to have at least two equities in your portfolio\nfor Portfolio Optimization!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            p_link2qv2_p = false;
        }
        else if (result_0 == -2)
        {
            System.Windows.Forms.MessageBox.Show("Time periods for all equities do not overlap\nTry removing equities which have not been updated.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            p_link2qv2_p = false;
        }
        else if (result_0 >= 109)
        {
            // Ready to go
            aOpenPrices = syncHelp.priceSeries;
            // Only the first aligned date series is kept.
            aSyncDates = syncHelp.dateSeries[0];

            p_link2qv2_p = true;
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("Global price data length is too short for Portfolio Optimization!\nTry removing equities with short data length.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            p_link2qv2_p = false;
        }
        syncHelp.Dispose();
        return p_link2qv2_p;
    }

    //
    // Calculate correlation matrix
    //
    private void CalculateAndDisplayCorrelationMatrix()
    {
        // Rebuilds the correlation grid for the checked stocks and colours the pairs whose rounded
        // correlation is 98% or more in absolute value. It then lists each such pair once in a
        // message box. It reads Cov_logret in included order, so it must run after an Optimization
        // that used the same Include flags.
        bool previous_pos = true;
        int k, i, j;
        System.Collections.ArrayList correlationConflictStockNames = null;
        int col = 0;
        double corr;
        string correlationConflictWarning = null;

        // Removing every column also empties the grid's rows, so rows are added afresh below.
        correlationMatrixDataGridView.Columns.Clear();

        int i_included = 0;
        for (k = 0; k < aStockPrices.Length; k++)
        {
            // previous_pos is always true here, so this selects the checked rows.
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(k)].Cells["Include"].Value == previous_pos)
            {
                correlationMatrixDataGridView.Columns.Add("col" + i_included.ToString(), aStockNames[k]);
                correlationMatrixDataGridView.Columns[i_included].Width = 50;
                correlationMatrixDataGridView.Rows.Add(); correlationMatrixDataGridView.Rows[i_included].HeaderCell.Value = aStockNames[k];
                i_included += 1;
            }
        }
        //
        // HIGHLIGHTS HIGH CORRELATIONS IN THE CORRELATION MATRIX
        //

        // If too high correlations are found a warning messagebox will be shown
        correlationConflictStockNames = new System.Collections.ArrayList();

        i_included = 0;
        col = 0;
        for (i = 0; i < aStockPrices.Length; i++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value == previous_pos)
            {
                for (j = 0; j < aStockPrices.Length; j++)
                {
                    if ((bool)dataGridViewEstimated.Rows[ReturnRow(j)].Cells["Include"].Value == previous_pos)
                    {
                        // Correlation in percent is 100 × cov(i,j) / sqrt(var(i) × var(j)). A
                        // covariance of 0.00018 with both variances at 0.0002 gives 90.
                        correlationMatrixDataGridView.Rows[i_included].Cells[col].Value = 100 * Cov_logret[i_included][col] / Math.Sqrt(Cov_logret[i_included][i_included] * Cov_logret[col][col]);

                        // Math.Round uses banker's rounding by default, so 98.5 becomes 98 and
                        // 99.5 becomes 100. Only rounded values of 98, 99 and 100, or their
                        // negatives, are highlighted.
                        corr = Math.Round(100 * Cov_logret[i_included][col] / Math.Sqrt(Cov_logret[i_included][i_included] * Cov_logret[col][col]));

                        // The cell is addressed as [col][i_included], the mirror of the one just
                        // written, which holds the same value because the matrix is symmetric. The
                        // diagonal gets the grid's background tint.
                        if (i_included == col)
                        {
                            correlationMatrixDataGridView.Rows[col].Cells[i_included].Style.BackColor = Color.FromArgb(255, 215, 235, 255);
                        }
                        else if (corr == 100 || corr == -100)
                        {
                            correlationMatrixDataGridView.Rows[col].Cells[i_included].Style.BackColor = Color.Red;
                            correlationMatrixDataGridView.Rows[col].DefaultCellStyle.BackColor = Color.Yellow;
                            correlationMatrixDataGridView.Columns[col].DefaultCellStyle.BackColor = Color.Yellow;

                            // Each unordered pair is visited twice, and recording it only when i >
                            // j lists it once.
                            if (i > j)
                            {
                                correlationConflictStockNames.Add(aStockNames[i]);
                                correlationConflictStockNames.Add(aStockNames[j]);
                            }
                        }
                        else if (corr == 99 || corr == -99)
                        {
                            correlationMatrixDataGridView.Rows[col].Cells[i_included].Style.BackColor = Color.Orange;
                            correlationMatrixDataGridView.Rows[col].DefaultCellStyle.BackColor = Color.Yellow;
                            correlationMatrixDataGridView.Columns[col].DefaultCellStyle.BackColor = Color.Yellow;

                            if (i > j)
                            {
                                correlationConflictStockNames.Add(aStockNames[i]);
                                correlationConflictStockNames.Add(aStockNames[j]);
                            }
                        }
                        else if (corr == 98 || corr == -98)
                        {
                            correlationMatrixDataGridView.Rows[col].Cells[i_included].Style.BackColor = Color.Orange;
                            correlationMatrixDataGridView.Rows[col].DefaultCellStyle.BackColor = Color.Yellow;
                            correlationMatrixDataGridView.Columns[col].DefaultCellStyle.BackColor = Color.Yellow;

                            if (i > j)
                            {
                                correlationConflictStockNames.Add(aStockNames[i]);
                                correlationConflictStockNames.Add(aStockNames[j]);
                            }
                        }

                        col += 1;
                    }
                }
                i_included += 1; col = 0;
            }
        }

        // IF CONFLICT IDENTIFIED :
        if (correlationConflictStockNames.Count > 0)
        {
            // Pairs are stored as consecutive entries in the list, so the loop steps by two.
            correlationConflictWarning = "Notice! High correlations between:\n";
            for (i = 0; i < correlationConflictStockNames.Count; i += 2)
            {
                correlationConflictWarning = correlationConflictWarning + correlationConflictStockNames[i].ToString() +
                " and " + correlationConflictStockNames[i + 1].ToString() + "\n";
            }
            System.Windows.Forms.MessageBox.Show(correlationConflictWarning);
        }
    }

    //
    // OPTION BUTTON CLICK EVENT HANDLER
    //
    private void options_button_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // A left click opens the options menu at the button's centre; a right click already opens
        // it through the button's ContextMenuStrip.
        if (e.Button == MouseButtons.Left)
        {
            contextMenuStrip1.Show(options_button, options_button.Width / 2, options_button.Height / 2);
        }
    }

    //
    // USE DEFAULT PARAMETERS OPTION EVENT HANDLER
    //
    private void toolStripMenuItem_default_Click(object sender, System.EventArgs e)
    {
        // The three return modes act as radio items, and the checked one is disabled so it cannot
        // be chosen again.
        toolStripMenuItem_default.Checked = true;
        toolStripMenuItem_default.Enabled = false;
        toolStripMenuItem_scan.Checked = false;
        toolStripMenuItem_scan.Enabled = true;
        toolStripMenuItem_statistical.Checked = false;
        toolStripMenuItem_statistical.Enabled = true;

        System.Windows.Forms.DataGridViewCellStyle style_tmp = new System.Windows.Forms.DataGridViewCellStyle();

        style_tmp.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        style_tmp.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        style_tmp.Format = "P1";
        style_tmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        style_tmp.NullValue = null;
        this.ExpReturn.DefaultCellStyle = style_tmp;

        // Restores the default yearly returns from dPortRetRaw, indexed by stock index and placed
        // through ReturnRow, overwriting any hand-edited ExpReturn values.
        for (int i = 0; i < aStockPrices.Length; i++)
            dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value = Math.Pow((1D + dPortRetRaw[i]), 252D) - 1D;

        dataGridViewEstimated.Refresh();
        EfficientZedGraphControl.GraphPane.YAxis.Title.Text = "Exp. Return (%/day)";
        this.ExpReturn.HeaderText = "Exp. Ret/Y";
        this.Optimize();
    }

    //
    // REFRESH REQUEST
    //
    private void refresh_Click(object sender, System.EventArgs e)
    {
        this.RaiseRefreshRequested(sender, e);
    }

    //
    // STATISTICAL CLASSIFICATION
    //
    private void toolStripMenuItem_statistical_Click(object sender, System.EventArgs e)
    {
        System.Windows.Forms.DataGridViewCellStyle style_tmp = null;

        // statisticalReturns is read right after this synchronous call, so anything a subscriber
        // writes there is what gets used. A first entry approximately equal to -1, as judged by
        // Module1.ApproximatelyEqual with 1000, takes the too-short branch.
        this.RaiseStatisticalStarting(this, new System.EventArgs());

        if (!Module1.ApproximatelyEqual(statisticalReturns[0], -1D, 1000D))
        {
            // Convert yearly percentage returns into daily returns
            for (int i = 0; i < statisticalReturns.Length; i++)
            {
                // Converts in place from yearly percent to daily fraction, so 12 becomes
                // 1.12^(1/252) - 1, about 0.00045. The array keeps these daily values, which the
                // DefaultSettings restore in applyToWholeColumnToolStripMenuItem_Click annualizes
                // again.
                statisticalReturns[i] = Math.Pow(statisticalReturns[i] / 100 + 1, 1D / 252D) - 1;
            }

            style_tmp = new System.Windows.Forms.DataGridViewCellStyle();
            style_tmp.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            style_tmp.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
            style_tmp.Format = "P1";
            style_tmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            style_tmp.NullValue = null;
            this.ExpReturn.DefaultCellStyle = style_tmp;

            for (int i = 0; i < aStockPrices.Length; i++)
            {
                // Annualized again for the grid, so the column shows the same 12% the event
                // supplied.
                dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value = Math.Pow(1D + statisticalReturns[i], 252D) - 1D;
            }

            dataGridViewEstimated.Refresh();

            // set the default label...
            this.EfficientZedGraphControl.GraphPane.YAxis.Title.Text = "Exp. Return (%/day)";
            this.ExpReturn.HeaderText = "Exp. Ret/Y";

            // deselect other menu items
            this.toolStripMenuItem_default.Checked = false;
            this.toolStripMenuItem_default.Enabled = true;
            this.toolStripMenuItem_scan.Checked = false;
            this.toolStripMenuItem_scan.Enabled = true;
            this.toolStripMenuItem_statistical.Checked = true;
            this.toolStripMenuItem_statistical.Enabled = false;
            this.Optimize();
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("Global time period too short for this option. Please remove objects with short historical price data!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
    }

    //
    // PORTFOLIO SCAN
    //
    private void portfolioScan_Click(object sender, System.EventArgs e)
    {
        this.RaiseScanStarting(sender, new System.EventArgs());
    }

    //
    // FORM CLOSING
    //
    private void PortfolioOptimization_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Closing the form raises _Deleted through ProgressForm.
        this.ProgressForm(this, new System.EventArgs()); // fire the _Deleted event
    }

    //
    // DESELECT NO SIGNALS GIVEN BY MODEL 1
    //
    private void deselectNoSignalsFromModel1_Click(object sender, System.EventArgs e)
    {
        // Lets a subscriber of the deselect event set autoSelectFlags, then requires at least two
        // stocks flagged 1. Flag 1 checks a row and whitens it; any other value unchecks the row
        // and greys it, and a value other than 0 or 1 also triggers the short-history notice. For
        // example, flags 1, 0, 1, -1 keep stocks 0 and 2 and show the notice.
        bool previous_pos = true;

        RaiseDeselectStarting(this, new System.EventArgs());

        // Counts only flags equal to 1; with fewer than two, the grid is left unchanged.
        int nacceptedCount = 0;
        for (int i = 0; i < autoSelectFlags.Length; i++)
        {
            if (autoSelectFlags[i] == 1)
                nacceptedCount += 1;
        }

        // we have to have at least two
        // stocks in the portfolio for it to work...
        if (nacceptedCount > 1)
        {
            this.automatic_deselection_click = true;

            bool inc_conflict = false;

            for (int i = 0; i < aStockPrices.Length; i++)
            {
                if (1 == autoSelectFlags[i])
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = true;
                }
                else if (0 == autoSelectFlags[i])
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = false;
                }
                else // means that we do not have any model 1 signal
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = false;
                    inc_conflict = true;
                }

                if (1 == autoSelectFlags[i])   // back to white
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }
            this.automatic_deselection_click = false;

            // previous_pos is always true, so the notice appears when any flag was neither 0 nor
            // 1.
            if (previous_pos == inc_conflict)
            {
                System.Windows.Forms.MessageBox.Show("One or more objects were deselected because their price history was too short for an analysis!");
            }
            // these equities might have changed so
            // we have to do some update on them
            int[] tmpInc = this.EvaluateInclude();
            // EvaluateInclude() reads the check boxes just written, and Optimize runs only when
            // the new set aligns.
            if (this.EvaluateInclude(tmpInc) == previous_pos)
                this.Optimize();
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("Automatic deselection cancelled!\nAt least two equities must be included (and have buy signals)");
        }
    }

    //
    // DESELECT NO SIGNALS GIVEN BY THE MODEL WITH THE HIGHEST OBJ-FUNC
    //
    private void deselectNoSignalsFromTheTopModel_Click(object sender, System.EventArgs e)
    {
        // Same flow as the Model 1 handler, but it raises the top-model deselect event before
        // reading autoSelectFlags.
        bool previous_pos = true;

        this.RaiseDeselectTopStarting(this, new System.EventArgs());

        // Check how many stocks that are selected
        int nacceptedCount = 0;
        for (int i = 0; i < autoSelectFlags.Length; i++)
        {
            if (autoSelectFlags[i] == 1)
                nacceptedCount += 1;
        }

        // we have to have at least two
        // stocks in the portfolio for it to work...
        if (nacceptedCount > 1)
        {
            this.automatic_deselection_click = true;

            bool inc_conflict = false;

            for (int i = 0; i < aStockPrices.Length; i++)
            {
                if (1 == autoSelectFlags[i])
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = true;
                }
                else if (0 == autoSelectFlags[i])
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = false;
                }
                else // means that we do not have any signal
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].Cells["Include"].Value = false;
                    inc_conflict = true;
                }

                if (1 == autoSelectFlags[i])   // back to white
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    this.dataGridViewEstimated.Rows[ReturnRow(i)].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }

            this.automatic_deselection_click = false;

            if (previous_pos == inc_conflict)
            {
                System.Windows.Forms.MessageBox.Show("One or more objects were deselected because their price history was too short for an analysis!");
            }

            // these equities might have changed so
            // we have to do some update on them
            int[] tmpInc = this.EvaluateInclude();
            if (this.EvaluateInclude(tmpInc) == previous_pos)
                this.Optimize();
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("Automatic deselection cancelled!\nAt least two equities must be included (and have buy signals)");
        }
    }

    //
    // COPY SETTING TO WHOLE COLUMN
    //
    private void applyToWholeColumnToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Copies the current cell's value or action to every row of its column, then re-aligns and
        // optimizes. Each branch tests the current column name, and the bound checks for
        // MinWeight, MaxWeight and WeightLimit return early without optimizing.
        bool previous_pos = true;
        double ret;
        double sd;

        if (dataGridViewEstimated.CurrentCell.ColumnIndex < 0 || dataGridViewEstimated.CurrentCell.RowIndex < 0)
        {
            return;
        }

        // Raised here and lowered on every return path below.
        applyingToWholeColumn = true;
        // Include
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "Include" &&
            (bool)dataGridViewEstimated.CurrentCell.Value == previous_pos)
        {
            // Only a checked Include cell has an effect: it checks all rows and clears the grey
            // left by automatic deselection. An unchecked one changes nothing.
            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["Include"].Value = true;
                dataGridViewEstimated.Rows[i].DefaultCellStyle.BackColor = Color.White;
            }
        }

        // DefaultSettings
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "DefaultSettings" &&
            (bool)dataGridViewEstimated.CurrentCell.Value == previous_pos)
        {
            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                // PortfolioIndex gives the stock index, so the per-stock arrays are read correctly
                // even when the rows are sorted.
                int idx_stock = int.Parse(dataGridViewEstimated.Rows[i].Cells["PortfolioIndex"].Value.ToString());

                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = true;
                // The defaults depend on the return mode. dPortRetRaw and statisticalReturns hold
                // daily values and are compounded to yearly, while dPortCopyScanRet is copied as
                // it is.
                if (toolStripMenuItem_default.Checked)
                    dataGridViewEstimated.Rows[i].Cells["ExpReturn"].Value = Math.Pow((1D + dPortRetRaw[idx_stock]), 252D) - 1D;
                else if (toolStripMenuItem_scan.Checked)
                    dataGridViewEstimated.Rows[i].Cells["ExpReturn"].Value = dPortCopyScanRet[idx_stock];
                else
                    dataGridViewEstimated.Rows[i].Cells["ExpReturn"].Value = Math.Pow((1D + statisticalReturns[idx_stock]), 252D) - 1D;

                dataGridViewEstimated.Rows[i].Cells["StandardDev"].Value = (dPortVolaRaw[idx_stock] * Math.Sqrt(252D));
                dataGridViewEstimated.Rows[i].Cells["MinWeight"].Value = 0D;
                dataGridViewEstimated.Rows[i].Cells["MaxWeight"].Value = 1D;
                dataGridViewEstimated.Rows[i].Cells["WeightLimit"].Value = 0D;
            }
        }

        // ExpReturn
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "ExpReturn")
        {
            // Setting one value for every row marks all rows as non-default.
            ret = Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.CurrentCell.Value, System.Globalization.CultureInfo.InvariantCulture));

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["ExpReturn"].Value = ret;
                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = false;
            }
        }

        // StandardDev
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "StandardDev")
        {
            sd = Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.CurrentCell.Value, System.Globalization.CultureInfo.InvariantCulture));

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["StandardDev"].Value = sd;
                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = false;
            }
        }

        // MinWeight
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "MinWeight")
        {
            double w = Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.CurrentCell.Value, System.Globalization.CultureInfo.InvariantCulture));

            int[] include = this.EvaluateInclude();
            int tmp = Module1.SumInts(include);

            // Rejects minimums whose total over the included stocks would reach 100%. With 5
            // included, 0.2 gives 1.0 and is refused, while 0.15 gives 0.75 and passes.
            // Double.Epsilon is far too small to change the comparison for such values.
            if (((w * tmp) + Double.Epsilon) >= 1)
            {
                System.Windows.Forms.MessageBox.Show("The min-value is to large to be applied to all objects!");
                applyingToWholeColumn = false;
                return;
            }

            if (w > 1.0 || w < 0.0)
            {
                System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");

                applyingToWholeColumn = false;
                return;
            }

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                // Rows whose maximum is below the new minimum get their maximum reset to 100%,
                // which keeps min no larger than max.
                if (w > Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.Rows[i].Cells["MaxWeight"].Value, System.Globalization.CultureInfo.InvariantCulture)))
                    dataGridViewEstimated.Rows[i].Cells["MaxWeight"].Value = 1.0D;
            }

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["MinWeight"].Value = w;
                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = false;
            }
        }

        // MaxWeight
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "MaxWeight")
        {
            double w = Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.CurrentCell.Value, System.Globalization.CultureInfo.InvariantCulture));

            int[] include = this.EvaluateInclude();
            int tmp = Module1.SumInts(include);

            // Rejects maximums whose total over the included stocks would not exceed 100%. With 5
            // included, 0.2 gives exactly 1.0 and is refused, while 0.25 gives 1.25 and passes. A
            // value of 100% itself is refused by the next check.
            if (((w * tmp) - Double.Epsilon) <= 1)
            {
                System.Windows.Forms.MessageBox.Show("The max-value is to small to be applied to all objects!");

                applyingToWholeColumn = false;
                return;
            }

            if (w >= 1.0 || w < 0.0)
            {
                System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");

                applyingToWholeColumn = false;
                return;
            }

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                // Rows whose minimum exceeds the new maximum drop their minimum to 0.
                if (w < Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.Rows[i].Cells["MinWeight"].Value, System.Globalization.CultureInfo.InvariantCulture)))
                    dataGridViewEstimated.Rows[i].Cells["MinWeight"].Value = 0.0D;
            }

            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["MaxWeight"].Value = w;
                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = false;
            }
        }

        // WeightLimit
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "WeightLimit")
        {
            double w = Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.CurrentCell.Value, System.Globalization.CultureInfo.InvariantCulture));
            // The weight limit must lie in [0, 1), so 100% is refused.
            if (w >= 1.0 || w < 0.0)
            {
                System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");
                applyingToWholeColumn = false;
                return;
            }
            for (int i = 0; i < dataGridViewEstimated.Rows.Count; i++)
            {
                dataGridViewEstimated.Rows[i].Cells["WeightLimit"].Value = w;
                dataGridViewEstimated.Rows[i].Cells["DefaultSettings"].Value = false;
            }
        }

        // Re-aligns with the grid's current Include flags before optimizing, because the Include
        // branch may have changed them.
        int[] include_new = this.EvaluateInclude();

        if (this.EvaluateInclude(include_new) == previous_pos)
            this.Optimize();

        applyingToWholeColumn = false;
    }

    //
    // ESTIMATED DATA GRID VIEW VALIDATING
    //
    private void dataGridViewEstimated_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
    {
        // Validates edits to the five numeric columns before they commit; setting e.Cancel keeps
        // the cell in edit mode. Input is read as a percentage except ExpReturn in scan mode. The
        // min and max columns are checked against the other bound in the same row and against the
        // column totals.
        double ret;
        string value_st = null;
        double[] wtmpmin = null;
        double[] wtmpmax = null;

        if (dataGridViewEstimated.Columns[e.ColumnIndex].Name == "ExpReturn" ||
            dataGridViewEstimated.Columns[e.ColumnIndex].Name == "StandardDev" ||
            dataGridViewEstimated.Columns[e.ColumnIndex].Name == "MinWeight" ||
            dataGridViewEstimated.Columns[e.ColumnIndex].Name == "MaxWeight" ||
            dataGridViewEstimated.Columns[e.ColumnIndex].Name == "WeightLimit")
        {
            // The length test looks at the cell's stored value, not the text being entered.
            if (dataGridViewEstimated.CurrentCell != null && dataGridViewEstimated.CurrentCell.Value.ToString().Length > 0)
            {
                try
                {
                    // Remove white space
                    value_st = System.Text.RegularExpressions.Regex.Replace(e.FormattedValue.ToString(), @"\s", "");

                    // Remove percent sign if present in the input string
                    value_st = value_st.Replace("%", "");

                    // Whitespace and % are stripped first, so " 12.5 %" becomes 0.125. In scan
                    // mode an ExpReturn of 12.5 stays 12.5.
                    if (toolStripMenuItem_scan.Checked == true && dataGridViewEstimated.Columns[e.ColumnIndex].Name == "ExpReturn")
                        ret = Module1.ParseInvariantDouble(value_st);
                    else
                        ret = 0.01 * Module1.ParseInvariantDouble(value_st);

                    // Standard deviation
                    if (dataGridViewEstimated.Columns[e.ColumnIndex].Name == "StandardDev")
                    {
                        if (ret <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Standard Deviation must be larger than 0%");
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Check that the action makes sense
                    if (dataGridViewEstimated.Columns[e.ColumnIndex].Name == "MinWeight")
                    {
                        if (ret > 1.0 | ret < 0.0)
                        {
                            System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");
                            e.Cancel = true;
                            return;
                        }

                        // Compared with this row's current MaxWeight; the matching test for
                        // MaxWeight compares with MinWeight, so min never exceeds max.
                        if (ret > Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.Rows[e.RowIndex].Cells["MaxWeight"].Value, System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            System.Windows.Forms.MessageBox.Show("Min values can not be larger than max values");
                            e.Cancel = true;
                            return;
                        }

                        // GetData returns the column with excluded stocks as 0, and the test swaps
                        // this entry's old value for the new one. Included minimums 0.3, 0.4 and
                        // 0.2, with the last changed to 0.35, give 0.9 - 0.2 + 0.35 = 1.05, which
                        // is refused.
                        wtmpmin = this.GetData(e.ColumnIndex);

                        if (Module1.SumDoubles(wtmpmin) - wtmpmin[(int)dataGridViewEstimated.Rows[e.RowIndex].Cells["PortfolioIndex"].Value] + ret > 1)
                        {
                            System.Windows.Forms.MessageBox.Show("The sum of min values can not be larger than 100%");
                            e.Cancel = true;
                            return;
                        }
                    }

                    if (dataGridViewEstimated.Columns[e.ColumnIndex].Name == "MaxWeight")
                    {
                        if (ret > 1.0 | ret < 0.0)
                        {
                            System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");
                            e.Cancel = true;
                            return;
                        }

                        if (ret < Module1.ParseInvariantDouble(System.Convert.ToString(dataGridViewEstimated.Rows[e.RowIndex].Cells["MinWeight"].Value, System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            System.Windows.Forms.MessageBox.Show("Min values can not be larger than max values");
                            e.Cancel = true;
                            return;
                        }

                        wtmpmax = this.GetData(e.ColumnIndex);

                        // Mirror test for maximums: the included maxima must still add up to at
                        // least 100% after the edit.
                        if (Module1.SumDoubles(wtmpmax) - wtmpmax[(int)dataGridViewEstimated.Rows[e.RowIndex].Cells["PortfolioIndex"].Value] + ret < 1)
                        {
                            System.Windows.Forms.MessageBox.Show("The sum of max values can not be smaller than 100%");
                            e.Cancel = true;
                            return;
                        }
                    }

                    if (dataGridViewEstimated.Columns[e.ColumnIndex].Name == "WeightLimit")
                    {
                        if (ret >= 1.0 | ret < 0.0)
                        {
                            System.Windows.Forms.MessageBox.Show("Value must be between 0% and 100%");
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any parse or conversion exception during the checks lands here and keeps the
                    // cell in edit mode.
                    System.Windows.Forms.MessageBox.Show("A valid number must be entered!\n(for instance '1.2' or '2.4'");
                    e.Cancel = true;
                }
            }
        }
    }

    //
    // Commit check box edits immediately
    //
    private void dataGridViewEstimated_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        // Check box cells otherwise commit only when the cell loses focus. Committing on the dirty
        // notification makes CellValueChanged fire on the click itself.
        if (dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "Include" ||
            dataGridViewEstimated.Columns[dataGridViewEstimated.CurrentCell.ColumnIndex].Name == "DefaultSettings")
        {
            dataGridViewEstimated.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    //
    // Retrieve data
    //
    private double[] GetData(int columnIndex)
    {
        // Returns the column's values in stock-index order, reading each stock's row through
        // ReturnRow, with 0 for excluded stocks. The cast requires each included cell to hold a
        // boxed double, and the array length is the row count.
        int t;
        double[] output = null;

        output = new double[dataGridViewEstimated.Rows.Count];

        for (t = 0; t < dataGridViewEstimated.Rows.Count; t++)
        {
            if ((bool)dataGridViewEstimated.Rows[ReturnRow(t)].Cells["Include"].Value == true)
            {
                output[t] = (double)dataGridViewEstimated.Rows[ReturnRow(t)].Cells[columnIndex].Value;
            }
            else
            {
                output[t] = 0.0D;
            }
        }

        return output;
    }

    //
    // EVENT HANDLERS FOR BACKGROUND WORKERS
    //
    private void bkgrnd1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        // Each worker runs ScanWorker on its own share of target indices. All four are always
        // started, some with an empty share.
        ScanWorker(bkgrnd1, e, L1);
    }

    private void bkgrnd2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        ScanWorker(bkgrnd2, e, L2);
    }

    private void bkgrnd3_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        ScanWorker(bkgrnd3, e, L3);
    }

    private void bkgrnd4_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        ScanWorker(bkgrnd4, e, L4);
    }

    //
    // PROGRESS BAR
    //
    private void bkgrnd1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
        // Shared by all four workers and run on the UI thread. Taking the maximum keeps the bar
        // from moving back when workers report different percentages: 40 from one and then 30 from
        // another leaves 40.
        System.Threading.Monitor.Enter(progressDialog.TaskProgressBar);
        progressDialog.TaskProgressBar.Value = Math.Max(progressDialog.TaskProgressBar.Value, e.ProgressPercentage);
        System.Threading.Monitor.Exit(progressDialog.TaskProgressBar);
    }

    //
    // WHEN BACKGROUND THREADS ARE FINISHED, THIS IS EXECUTED
    //
    private void bkgrnd1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        // Shared by all four workers; one cancelled worker is enough to make Optimization return
        // false.
        if (e.Cancelled == true)
        {
            cancelled = true;
        }
    }

    /// <summary>
    /// Unchecking re-aligns the current selection and optimizes if it is accepted. Checking does
    /// nothing here, but EvaluateInclude(int[]) then refuses to align until the box is unchecked
    /// again.
    /// </summary>
    private void checkBox_disableOptimization_CheckedChanged(object sender, System.EventArgs e)
    {
        int[] include = null;

        // Re-evaluate when optimization is enabled again
        if (checkBox_disableOptimization.Checked == false)
        {
            include = this.EvaluateInclude();

            if (this.EvaluateInclude(include) == true)
            {
                this.Optimize();
            }
        }
    }

    //
    // Exit button
    //
    private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void PortfolioOptimization_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // KeyPreview is on, so the form sees Escape (character 27) before the focused control does
        // and closes.
        if (e.KeyChar == 27)
            Close();
    }
}
