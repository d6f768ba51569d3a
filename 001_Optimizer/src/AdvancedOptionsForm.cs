public partial class AdvancedOptionsForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Set to the chosen path by OnImportClicked and OnImportPortfolioClicked just before they
    /// raise their events, so subscribers can read it while handling the notification. It keeps the
    /// last chosen path until the next successful pick.
    /// </summary>
    public string ImportFileName;
    /// <summary>
    /// One backing delegate per notification. Each Raise method reads exactly one of these and does
    /// nothing while it is null, so raising with no subscribers is harmless.
    /// </summary>
    private AdvancedOptionsForm.OptionsEventHandler deletedHandler,hiddenHandler,calculatedHandler,resetRequestedHandler,importRequestedHandler,exportRequestedHandler,importPortfolioRequestedHandler,exportPortfolioRequestedHandler,splitRequestedHandler,backupRequestedHandler,restoreRequestedHandler,updateRequestedHandler;
    public RegistrationForm RegistrationView;
    private AboutForm aboutView;
    private System.Windows.Forms.GroupBox backTestingGroupBox;
    private
    System.Windows.Forms.Label daysLabel;
    public System.Windows.Forms.TextBox DaysTextBox;
    public System.Windows.Forms.Button ExecuteButton;
    public System.Windows.Forms.Button OkButton;
    private
    System.Windows.Forms.Label delayLabel;
    /// <summary>
    /// Filled with the strings "0" to "5" in DropDownList style, so only those values can be
    /// picked. No item is selected by the designer code; the selection is empty until someone
    /// assigns it.
    /// </summary>
    public System.Windows.Forms.ComboBox DelayComboBox;
    private
    System.Windows.Forms.GroupBox initialStateGroupBox;
    public System.Windows.Forms.RadioButton BuyRadioButton;
    public System.Windows.Forms.RadioButton SellRadioButton;
    private System.Windows.Forms.GroupBox windowingGroupBox;
    public System.Windows.Forms.RadioButton HanningHardRadioButton;
    public System.Windows.Forms.RadioButton HanningSoftRadioButton;
    public System.Windows.Forms.RadioButton RectangularRadioButton;
    public System.Windows.Forms.Button ResetButton;
    private System.Windows.Forms.GroupBox delayGroupBox;
    /// <summary>
    /// Registered with components, so disposing that container also disposes the tooltip. Set as a
    /// balloon with a 900 ms initial delay and a 12 second display time.
    /// </summary>
    public System.Windows.Forms.ToolTip HelpToolTip;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.GroupBox brokerageFeeGroupBox;
    private
    System.Windows.Forms.Label percentLabel;
    public System.Windows.Forms.TextBox BrokerageFeeTextBox;
    public System.Windows.Forms.CheckBox ApplyToAllCheckBox;
    public System.Windows.Forms.Label StockLabel;
    private System.Windows.Forms.GroupBox softwareSettingsGroupBox;
    public System.Windows.Forms.CheckBox ShowTooltipsCheckBox;
    private System.Windows.Forms.Button registrationButton;
    private System.Windows.Forms.Button aboutButton;
    public System.Windows.Forms.CheckBox LimitCurveFittingCheckBox;
    private System.Windows.Forms.GroupBox optimizationGroupBox,editPriceDataGroupBox,backupGroupBox;
    public System.Windows.Forms.CheckBox RobustOptimizationCheckBox;
    private System.Windows.Forms.Button importButton;
    private System.Windows.Forms.Button exportButton;
    /// <summary>
    /// Shared by both import buttons, so its filter and its price-data title apply to portfolio
    /// imports too.
    /// </summary>
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private
    System.Windows.Forms.Label stepTwoLabel;
    private
    System.Windows.Forms.Label stepOneLabel;
    private System.Windows.Forms.Button splitButton;
    public System.Windows.Forms.CheckBox RobustParametersCheckBox;
    private System.Windows.Forms.GroupBox hurstGroupBox;
    private
    System.Windows.Forms.Label hurstLabel;
    public System.Windows.Forms.RadioButton CompletePriceDataRadioButton;
    public System.Windows.Forms.RadioButton OptimizationPeriodRadioButton;
    private System.Windows.Forms.Button exportPortfolioButton,importPortfolioButton;
    private System.Windows.Forms.GroupBox portfolioGroupBox,currencyGroupBox;
    public System.Windows.Forms.CheckBox ConvertPriceCheckBox;
    /// <summary>
    /// Starts disabled; only OnConvertPriceCheckedChanged switches it on, when ConvertPriceCheckBox
    /// becomes checked.
    /// </summary>
    public System.Windows.Forms.ComboBox ConvertCurrencyComboBox;
    /// <summary>
    /// Container that InitializeComponent creates and hands to the ToolTip; DisposeComponents
    /// releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox bestModelsGroupBox,reportsGroupBox,drawChartsGroupBox;
    public System.Windows.Forms.RadioButton BestRelativeRadioButton,BestAbsoluteRadioButton;
    public System.Windows.Forms.RadioButton MonthHorizonRadioButton,DayHorizonRadioButton,WeekHorizonRadioButton;
    public System.Windows.Forms.CheckBox UpdateCheckCheckBox;
    private System.Windows.Forms.Button backupButton,restoreButton;
    private System.Windows.Forms.GroupBox softwareGroupBox;
    public System.Windows.Forms.CheckBox AdjustColoredFieldsCheckBox,UpdateSignalsCheckBox;
    /// <summary>
    /// Read by OnConvertPriceCheckedChanged when deciding whether to undo a fresh check of
    /// ConvertPriceCheckBox.
    /// </summary>
    public bool IsRegistered;
    
    public AdvancedOptionsForm()
    {
        // Stays false if any construction step throws. The finally block then disposes the base
        // form before the exception propagates to the caller.
        var 
            initialized = false;
        try
        {
            // The two child dialogs are created before InitializeComponent, so both exist by the
            // time any designer-wired handler can run.
            RegistrationView = new RegistrationForm();
            aboutView = new AboutForm();
            this.InitializeComponent();
            initialized = true;
        }
        finally
        {
            if (!(initialized))
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Releases the designer container and with it the tooltip. Called from Dispose(true) before
    /// the base form is disposed.
    /// </summary>
    private void DisposeComponents()
    {
        if (components != null)
        {
            System.IDisposable disposable = components;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Add and remove are Synchronized, which locks on the instance, so concurrent subscribe and
    /// unsubscribe calls cannot lose a combination. Delegate.Combine and Delegate.Remove return new
    /// delegates, so a copy already taken by RaiseDeleted is never changed under it.
    /// </summary>
    public event OptionsEventHandler _Deleted
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            deletedHandler = (OptionsEventHandler)System.Delegate.Combine(deletedHandler, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            deletedHandler = (OptionsEventHandler)System.Delegate.Remove(deletedHandler, value);
        }
    }

    /// <summary>
    /// The field is copied to a local before the null test. A removal between the test and the call
    /// therefore cannot turn the invocation into a null call. The other Raise methods follow the
    /// same pattern.
    /// </summary>
    protected void RaiseDeleted(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = deletedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseHidden(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = hiddenHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseCalculated(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = calculatedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseResetRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = resetRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseImportRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = importRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseExportRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = exportRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseImportPortfolioRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = importPortfolioRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseExportPortfolioRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = exportPortfolioRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseSplitRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = splitRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseBackupRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = backupRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseRestoreRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = restoreRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void RaiseUpdateRequested(object sender, System.EventArgs e)
    {
        OptionsEventHandler handler = null;
        handler = updateRequestedHandler;
        if (handler != null)
        {
            handler(sender, e);
        }
    }
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    public void InitializeComponent()
    {
        var
            resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsForm));
        object[]
            delayItems = new object[] {
				((object)("0")), ((object)("1")), ((object)("2")), ((object)("3")), ((object)("4")), ((object)("5"))
            },
            currencyItems = new object[] {
				((object)("USD to EUR")),
				((object)("USD to JPY")),
				((object)("USD to GBP")),
				((object)("USD to CHF")),
				((object)("USD to CAD")),
				((object)("USD to DKK")),
				((object)("USD to NOK")),
				((object)("USD to SEK")),
				((object)("EUR to USD")),
				((object)("EUR to JPY")),
				((object)("EUR to GBP")),
				((object)("EUR to CHF")),
				((object)("EUR to CAD")),
				((object)("EUR to DKK")),
				((object)("EUR to NOK")),
				((object)("EUR to SEK")),
				((object)("JPY to USD")),
				((object)("JPY to EUR")),
				((object)("JPY to GBP")),
				((object)("JPY to CHF")),
				((object)("JPY to CAD")),
				((object)("JPY to DKK")),
				((object)("JPY to NOK")),
				((object)("JPY to SEK")),
				((object)("GBP to USD")),
				((object)("GBP to EUR")),
				((object)("GBP to JPY")),
				((object)("GBP to CHF")),
				((object)("GBP to CAD")),
				((object)("GBP to DKK")),
				((object)("GBP to NOK")),
				((object)("GBP to SEK")),
				((object)("CHF to USD")),
				((object)("CHF to EUR")),
				((object)("CHF to JPY")),
				((object)("CHF to GBP")),
				((object)("CHF to CAD")),
				((object)("CHF to DKK")),
				((object)("CHF to NOK")),
				((object)("CHF to SEK")),
				((object)("CAD to USD")),
				((object)("CAD to EUR")),
				((object)("CAD to JPY")),
				((object)("CAD to GBP")),
				((object)("CAD to CHF")),
				((object)("CAD to DKK")),
				((object)("CAD to NOK")),
				((object)("CAD to SEK")),
				((object)("DKK to USD")),
				((object)("DKK to EUR")),
				((object)("DKK to JPY")),
				((object)("DKK to GBP")),
				((object)("DKK to CHF")),
				((object)("DKK to CAD")),
				((object)("DKK to NOK")),
				((object)("DKK to SEK")),
				((object)("NOK to USD")),
				((object)("NOK to EUR")),
				((object)("NOK to JPY")),
				((object)("NOK to GBP")),
				((object)("NOK to CHF")),
				((object)("NOK to CAD")),
				((object)("NOK to DKK")),
				((object)("NOK to SEK")),
				((object)("SEK to USD")),
				((object)("SEK to EUR")),
				((object)("SEK to JPY")),
				((object)("SEK to GBP")),
				((object)("SEK to CHF")),
				((object)("SEK to CAD")), ((object)("SEK to DKK")), ((object)("SEK to NOK"))
            };
        components = new System.ComponentModel.Container();
        backTestingGroupBox = new System.Windows.Forms.GroupBox();
        daysLabel = new System.Windows.Forms.Label();
        DaysTextBox = new System.Windows.Forms.TextBox();
        ExecuteButton = new System.Windows.Forms.Button();
        OkButton = new System.Windows.Forms.Button();
        delayLabel = new System.Windows.Forms.Label();
        DelayComboBox = new System.Windows.Forms.ComboBox();
        initialStateGroupBox = new System.Windows.Forms.GroupBox();
        BuyRadioButton = new System.Windows.Forms.RadioButton();
        SellRadioButton = new System.Windows.Forms.RadioButton();
        windowingGroupBox = new System.Windows.Forms.GroupBox();
        HanningHardRadioButton = new System.Windows.Forms.RadioButton();
        HanningSoftRadioButton = new System.Windows.Forms.RadioButton();
        RectangularRadioButton = new System.Windows.Forms.RadioButton();
        ResetButton = new System.Windows.Forms.Button();
        delayGroupBox = new System.Windows.Forms.GroupBox();
        HelpToolTip = new System.Windows.Forms.ToolTip(components);
        percentLabel = new System.Windows.Forms.Label();
        BrokerageFeeTextBox = new System.Windows.Forms.TextBox();
        brokerageFeeGroupBox = new System.Windows.Forms.GroupBox();
        ShowTooltipsCheckBox = new System.Windows.Forms.CheckBox();
        registrationButton = new System.Windows.Forms.Button();
        LimitCurveFittingCheckBox = new System.Windows.Forms.CheckBox();
        RobustOptimizationCheckBox = new System.Windows.Forms.CheckBox();
        exportButton = new System.Windows.Forms.Button();
        importButton = new System.Windows.Forms.Button();
        splitButton = new System.Windows.Forms.Button();
        RobustParametersCheckBox = new System.Windows.Forms.CheckBox();
        hurstGroupBox = new System.Windows.Forms.GroupBox();
        hurstLabel = new System.Windows.Forms.Label();
        CompletePriceDataRadioButton = new System.Windows.Forms.RadioButton();
        OptimizationPeriodRadioButton = new System.Windows.Forms.RadioButton();
        exportPortfolioButton = new System.Windows.Forms.Button();
        portfolioGroupBox = new System.Windows.Forms.GroupBox();
        importPortfolioButton = new System.Windows.Forms.Button();
        ConvertPriceCheckBox = new System.Windows.Forms.CheckBox();
        ConvertCurrencyComboBox = new System.Windows.Forms.ComboBox();
        currencyGroupBox = new System.Windows.Forms.GroupBox();
        bestModelsGroupBox = new System.Windows.Forms.GroupBox();
        BestRelativeRadioButton = new System.Windows.Forms.RadioButton();
        BestAbsoluteRadioButton = new System.Windows.Forms.RadioButton();
        reportsGroupBox = new System.Windows.Forms.GroupBox();
        MonthHorizonRadioButton = new System.Windows.Forms.RadioButton();
        DayHorizonRadioButton = new System.Windows.Forms.RadioButton();
        WeekHorizonRadioButton = new System.Windows.Forms.RadioButton();
        UpdateCheckCheckBox = new System.Windows.Forms.CheckBox();
        backupButton = new System.Windows.Forms.Button();
        restoreButton = new System.Windows.Forms.Button();
        softwareGroupBox = new System.Windows.Forms.GroupBox();
        aboutButton = new System.Windows.Forms.Button();
        drawChartsGroupBox = new System.Windows.Forms.GroupBox();
        AdjustColoredFieldsCheckBox = new System.Windows.Forms.CheckBox();
        UpdateSignalsCheckBox = new System.Windows.Forms.CheckBox();
        optimizationGroupBox = new System.Windows.Forms.GroupBox();
        cancelButton = new System.Windows.Forms.Button();
        ApplyToAllCheckBox = new System.Windows.Forms.CheckBox();
        StockLabel = new System.Windows.Forms.Label();
        softwareSettingsGroupBox = new System.Windows.Forms.GroupBox();
        editPriceDataGroupBox = new System.Windows.Forms.GroupBox();
        stepTwoLabel = new System.Windows.Forms.Label();
        stepOneLabel = new System.Windows.Forms.Label();
        openFileDialog = new System.Windows.Forms.OpenFileDialog();
        backupGroupBox = new System.Windows.Forms.GroupBox();
        backTestingGroupBox.SuspendLayout();
        initialStateGroupBox.SuspendLayout();
        windowingGroupBox.SuspendLayout();
        delayGroupBox.SuspendLayout();
        brokerageFeeGroupBox.SuspendLayout();
        hurstGroupBox.SuspendLayout();
        portfolioGroupBox.SuspendLayout();
        currencyGroupBox.SuspendLayout();
        bestModelsGroupBox.SuspendLayout();
        reportsGroupBox.SuspendLayout();
        softwareGroupBox.SuspendLayout();
        drawChartsGroupBox.SuspendLayout();
        optimizationGroupBox.SuspendLayout();
        softwareSettingsGroupBox.SuspendLayout();
        editPriceDataGroupBox.SuspendLayout();
        backupGroupBox.SuspendLayout();
        SuspendLayout();
        //  
        //  reality_groupBox
        //  
        backTestingGroupBox.Controls.Add(((System.Windows.Forms.Control)(daysLabel)));
        backTestingGroupBox.Controls.Add(((System.Windows.Forms.Control)(DaysTextBox)));
        backTestingGroupBox.Controls.Add(((System.Windows.Forms.Control)(ExecuteButton)));
        backTestingGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        backTestingGroupBox.Location = new System.Drawing.Point((20), (24));
        backTestingGroupBox.Name = "reality_groupBox";
        backTestingGroupBox.Size = new System.Drawing.Size((117), (84));
        backTestingGroupBox.TabIndex = (2);
        backTestingGroupBox.TabStop = false;
        backTestingGroupBox.Text = "Back Testing";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(backTestingGroupBox)), System.Convert.ToString(resources.GetObject("reality_groupBox.ToolTip")));
        //  
        //  reality_label
        //  
        daysLabel.AutoSize = true;
        daysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        daysLabel.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        daysLabel.Location = new System.Drawing.Point((42), (24));
        daysLabel.Name = "reality_label";
        daysLabel.Size = new System.Drawing.Size((29), (13));
        daysLabel.TabIndex = (0);
        daysLabel.Text = "days";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(daysLabel)), System.Convert.ToString(resources.GetObject("reality_label.ToolTip")));
        //  
        //  reality_textBox
        //  
        DaysTextBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        DaysTextBox.Location = new System.Drawing.Point((8), (21));
        DaysTextBox.Name = "reality_textBox";
        DaysTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
        DaysTextBox.Size = new System.Drawing.Size((32), (20));
        DaysTextBox.TabIndex = (0);
        DaysTextBox.Text = "100";
        DaysTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(DaysTextBox)), System.Convert.ToString(resources.GetObject("reality_textBox.ToolTip")));
        DaysTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDaysKeyPress);
        //  
        //  reality_button
        //  
        ExecuteButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        ExecuteButton.Location = new System.Drawing.Point((31), (50));
        ExecuteButton.Name = "reality_button";
        ExecuteButton.Size = new System.Drawing.Size((55), (23));
        ExecuteButton.TabIndex = (1);
        ExecuteButton.Text = "Execute";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(ExecuteButton)), System.Convert.ToString(resources.GetObject("reality_button.ToolTip")));
        ExecuteButton.UseVisualStyleBackColor = true;
        ExecuteButton.Click += new System.EventHandler(this.OnExecuteClicked);
        //  
        //  ok_button
        //  
        OkButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        OkButton.Location = new System.Drawing.Point((502), (478));
        OkButton.Name = "ok_button";
        OkButton.Size = new System.Drawing.Size((53), (23));
        OkButton.TabIndex = (8);
        OkButton.Text = "OK";
        OkButton.UseVisualStyleBackColor = true;
        OkButton.Click += new System.EventHandler(this.OnOkClicked);
        //  
        //  delay2_label
        //  
        delayLabel.AutoSize = true;
        delayLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        delayLabel.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        delayLabel.Location = new System.Drawing.Point((43), (23));
        delayLabel.Name = "delay2_label";
        delayLabel.Size = new System.Drawing.Size((51), (13));
        delayLabel.TabIndex = (74);
        delayLabel.Text = "day/days";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(delayLabel)), "The number of days it takes for a buy or sell order\r\nto be carried out.\r\nDefault" +
                ": Zero days.");
        //  
        //  delay_comboBox
        //  
        DelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        DelayComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        DelayComboBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        DelayComboBox.FormattingEnabled = true;
        DelayComboBox.Items.AddRange(delayItems);
        DelayComboBox.Location = new System.Drawing.Point((6), (20));
        DelayComboBox.Name = "delay_comboBox";
        DelayComboBox.Size = new System.Drawing.Size((34), (21));
        DelayComboBox.TabIndex = (0);
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(DelayComboBox)), "The number of days it takes for a buy or sell order\r\nto be carried out.\r\nDefault: Ze" +
                "ro days.");
        //  
        //  start_condition_groupbox
        //  
        initialStateGroupBox.Controls.Add(((System.Windows.Forms.Control)(BuyRadioButton)));
        initialStateGroupBox.Controls.Add(((System.Windows.Forms.Control)(SellRadioButton)));
        initialStateGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        initialStateGroupBox.Location = new System.Drawing.Point((161), (269));
        initialStateGroupBox.Name = "start_condition_groupbox";
        initialStateGroupBox.Size = new System.Drawing.Size((117), (60));
        initialStateGroupBox.TabIndex = (4);
        initialStateGroupBox.TabStop = false;
        initialStateGroupBox.Text = "Initial State";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(initialStateGroupBox)), "Set the initial state of the\r\nmodels.\r\nSome models need to be\r\ninitialized with a" +
                " buy or sell\r\nstate.");
        //  
        //  start_condition_buy_radiobutton
        //  
        BuyRadioButton.AutoSize = true;
        BuyRadioButton.Checked = true;
        BuyRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        BuyRadioButton.Location = new System.Drawing.Point((9), (16));
        BuyRadioButton.Name = "start_condition_buy_radiobutton";
        BuyRadioButton.Size = new System.Drawing.Size((79), (17));
        BuyRadioButton.TabIndex = (0);
        BuyRadioButton.TabStop = true;
        BuyRadioButton.Text = "Buy (green)";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(BuyRadioButton)), "Set the initial state of the\r\nmodels.\r\nSome models need to be\r\ninitialized with a" +
                " buy or sell\r\nstate.");
        BuyRadioButton.UseVisualStyleBackColor = true;
        //  
        //  start_condition_sell_radiobutton
        //  
        SellRadioButton.AutoSize = true;
        SellRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        SellRadioButton.Location = new System.Drawing.Point((9), (38));
        SellRadioButton.Name = "start_condition_sell_radiobutton";
        SellRadioButton.Size = new System.Drawing.Size((66), (17));
        SellRadioButton.TabIndex = (1);
        SellRadioButton.TabStop = true;
        SellRadioButton.Text = "Sell (red)";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(SellRadioButton)), "Set the initial state of the\r\nmodels.\r\nSome models need to be\r\ninitialized with a" +
                " buy or sell\r\nstate.");
        SellRadioButton.UseVisualStyleBackColor = true;
        //  
        //  window_groupbox
        //  
        windowingGroupBox.Controls.Add(((System.Windows.Forms.Control)(HanningHardRadioButton)));
        windowingGroupBox.Controls.Add(((System.Windows.Forms.Control)(HanningSoftRadioButton)));
        windowingGroupBox.Controls.Add(((System.Windows.Forms.Control)(RectangularRadioButton)));
        windowingGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        windowingGroupBox.Location = new System.Drawing.Point((20), (118));
        windowingGroupBox.Name = "window_groupbox";
        windowingGroupBox.Size = new System.Drawing.Size((117), (88));
        windowingGroupBox.TabIndex = (1);
        windowingGroupBox.TabStop = false;
        windowingGroupBox.Text = "Windowing";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(windowingGroupBox)), "Adjust how older price values are \r\nvalued compared to newer price\r\nvalues.");
        //  
        //  window_hanning_hard_radioButton
        //  
        HanningHardRadioButton.AutoSize = true;
        HanningHardRadioButton.Checked = true;
        HanningHardRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        HanningHardRadioButton.Location = new System.Drawing.Point((9), (42));
        HanningHardRadioButton.Name = "window_hanning_hard_radioButton";
        HanningHardRadioButton.Size = new System.Drawing.Size((92), (17));
        HanningHardRadioButton.TabIndex = (1);
        HanningHardRadioButton.TabStop = true;
        HanningHardRadioButton.Text = "Hanning(hard)";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(HanningHardRadioButton)), "Older price values are less valued\r\nwhen optimizing compared to\r\nnewer price va" +
                "lues\r\nOnly the oldest half of the data\r\nrange is affected");
        HanningHardRadioButton.UseVisualStyleBackColor = true;
        //  
        //  window_hanning_soft_radioButton
        //  
        HanningSoftRadioButton.AutoSize = true;
        HanningSoftRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        HanningSoftRadioButton.Location = new System.Drawing.Point((9), (18));
        HanningSoftRadioButton.Name = "window_hanning_soft_radioButton";
        HanningSoftRadioButton.Size = new System.Drawing.Size((88), (17));
        HanningSoftRadioButton.TabIndex = (0);
        HanningSoftRadioButton.Text = "Hanning(soft)";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(HanningSoftRadioButton)), "Older price values are less valued\r\nwhen optimizing compared to\r\nnewer price va" +
                "lues");
        HanningSoftRadioButton.UseVisualStyleBackColor = true;
        //  
        //  window_nowindow_radioButton
        //  
        RectangularRadioButton.AutoSize = true;
        RectangularRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        RectangularRadioButton.Location = new System.Drawing.Point((9), (65));
        RectangularRadioButton.Name = "window_nowindow_radioButton";
        RectangularRadioButton.Size = new System.Drawing.Size((83), (17));
        RectangularRadioButton.TabIndex = (2);
        RectangularRadioButton.Text = "Rectangular";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(RectangularRadioButton)), "The same weight is applied to all\r\nprice values when optimizing.");
        RectangularRadioButton.UseVisualStyleBackColor = true;
        //  
        //  Reset_button
        //  
        ResetButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        ResetButton.Location = new System.Drawing.Point((11), (15));
        ResetButton.Name = "Reset_button";
        ResetButton.Size = new System.Drawing.Size((95), (23));
        ResetButton.TabIndex = (7);
        ResetButton.Text = "Reset Settings";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(ResetButton)), System.Convert.ToString(resources.GetObject("Reset_button.ToolTip")));
        ResetButton.UseVisualStyleBackColor = true;
        ResetButton.Click += new System.EventHandler(this.OnResetClicked);
        //  
        //  delay_groupBox
        //  
        delayGroupBox.Controls.Add(((System.Windows.Forms.Control)(DelayComboBox)));
        delayGroupBox.Controls.Add(((System.Windows.Forms.Control)(delayLabel)));
        delayGroupBox.Location = new System.Drawing.Point((161), (157));
        delayGroupBox.Name = "delay_groupBox";
        delayGroupBox.Size = new System.Drawing.Size((117), (49));
        delayGroupBox.TabIndex = (2);
        delayGroupBox.TabStop = false;
        delayGroupBox.Text = "Delay";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(delayGroupBox)), "The number of days it takes for a buy or sell order\r\nto be carried out.\r\nDefault" +
                ": Zero days.");
        HelpToolTip.AutomaticDelay = 900;
        HelpToolTip.AutoPopDelay = 12000;
        HelpToolTip.InitialDelay = 900;
        HelpToolTip.IsBalloon = true;
        HelpToolTip.ReshowDelay = 300;
        //  
        //  courtage_label
        //  
        percentLabel.AutoSize = true;
        percentLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        percentLabel.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        percentLabel.Location = new System.Drawing.Point((43), (23));
        percentLabel.Name = "courtage_label";
        percentLabel.Size = new System.Drawing.Size((15), (13));
        percentLabel.TabIndex = (4);
        percentLabel.Text = "%";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(percentLabel)), System.Convert.ToString(resources.GetObject("courtage_label.ToolTip")));
        //  
        //  courtage_textBox
        //  
        BrokerageFeeTextBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        BrokerageFeeTextBox.Location = new System.Drawing.Point((8), (19));
        BrokerageFeeTextBox.Name = "courtage_textBox";
        BrokerageFeeTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
        BrokerageFeeTextBox.Size = new System.Drawing.Size((32), (20));
        BrokerageFeeTextBox.TabIndex = (0);
        BrokerageFeeTextBox.Text = "0.0";
        BrokerageFeeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(BrokerageFeeTextBox)), System.Convert.ToString(resources.GetObject("courtage_textBox.ToolTip")));
        //  
        //  courtage_groupBox
        //  
        brokerageFeeGroupBox.Controls.Add(((System.Windows.Forms.Control)(percentLabel)));
        brokerageFeeGroupBox.Controls.Add(((System.Windows.Forms.Control)(BrokerageFeeTextBox)));
        brokerageFeeGroupBox.Location = new System.Drawing.Point((161), (210));
        brokerageFeeGroupBox.Name = "courtage_groupBox";
        brokerageFeeGroupBox.Size = new System.Drawing.Size((117), (49));
        brokerageFeeGroupBox.TabIndex = (3);
        brokerageFeeGroupBox.TabStop = false;
        brokerageFeeGroupBox.Text = "Brokerage Fee";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(brokerageFeeGroupBox)), System.Convert.ToString(resources.GetObject("courtage_groupBox.ToolTip")));
        //  
        //  tooltip_checkBox
        //  
        ShowTooltipsCheckBox.AutoSize = true;
        ShowTooltipsCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        ShowTooltipsCheckBox.Location = new System.Drawing.Point((7), (18));
        ShowTooltipsCheckBox.Name = "tooltip_checkBox";
        ShowTooltipsCheckBox.Size = new System.Drawing.Size((93), (17));
        ShowTooltipsCheckBox.TabIndex = (0);
        ShowTooltipsCheckBox.Text = "Show Tooltips";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(ShowTooltipsCheckBox)), "Show tooltips on mouse-overs\r\n(like this help bubble)");
        ShowTooltipsCheckBox.UseVisualStyleBackColor = true;
        //  
        //  registration_button
        //  
        registrationButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        registrationButton.Location = new System.Drawing.Point((11), (69));
        registrationButton.Name = "registration_button";
        registrationButton.Size = new System.Drawing.Size((95), (37));
        registrationButton.TabIndex = (1);
        registrationButton.Text = "User Key";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(registrationButton)), "Register VelteRen\r\nfor continued use and full\r\nfunctionality");
        registrationButton.UseVisualStyleBackColor = true;
        registrationButton.Click += new System.EventHandler(this.OnRegistrationClicked);
        //  
        //  compress_checkBox
        //  
        LimitCurveFittingCheckBox.AutoSize = true;
        LimitCurveFittingCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        LimitCurveFittingCheckBox.Location = new System.Drawing.Point((9), (84));
        LimitCurveFittingCheckBox.Name = "compress_checkBox";
        LimitCurveFittingCheckBox.Size = new System.Drawing.Size((85), (30));
        LimitCurveFittingCheckBox.TabIndex = (12);
        LimitCurveFittingCheckBox.Text = "Limit\r\nCurve Fitting";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(LimitCurveFittingCheckBox)), "Limits overadaption when optimizing\r\nby reducing the effect of sudden\r\nlarger pri" +
                "ce movements");
        LimitCurveFittingCheckBox.UseVisualStyleBackColor = true;
        //  
        //  robopt_checkBox
        //  
        RobustOptimizationCheckBox.AutoSize = true;
        RobustOptimizationCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        RobustOptimizationCheckBox.Location = new System.Drawing.Point((9), (18));
        RobustOptimizationCheckBox.Name = "robopt_checkBox";
        RobustOptimizationCheckBox.Size = new System.Drawing.Size((83), (30));
        RobustOptimizationCheckBox.TabIndex = (13);
        RobustOptimizationCheckBox.Text = "Robust\r\nOptimization";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(RobustOptimizationCheckBox)), "Tries to yield constant high returns\r\ninstead of trying to maximize the\r\ntotal re" +
                "turn under the period.\r\nThis setting may produce more\r\nstable results.");
        RobustOptimizationCheckBox.UseVisualStyleBackColor = true;
        //  
        //  export_button
        //  
        exportButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        exportButton.Location = new System.Drawing.Point((32), (19));
        exportButton.Name = "export_button";
        exportButton.Size = new System.Drawing.Size((75), (23));
        exportButton.TabIndex = (0);
        exportButton.Text = "Export";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(exportButton)), "Step 1. Export price data to a tab delimited text file (*.txt)");
        exportButton.UseVisualStyleBackColor = true;
        exportButton.Click += new System.EventHandler(this.OnExportClicked);
        //  
        //  import_button
        //  
        importButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        importButton.Location = new System.Drawing.Point((32), (47));
        importButton.Name = "import_button";
        importButton.Size = new System.Drawing.Size((75), (23));
        importButton.TabIndex = (1);
        importButton.Text = "Import";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(importButton)), "Step 2. Import price data from an\r\nedited text file (*.txt)\r\n\r\nFormat:\r\n4/01/2009\t21" +
                "3\r\n4/02/2009\t227\r\n4/03/2009\t219\r\n...");
        importButton.UseVisualStyleBackColor = true;
        importButton.Click += new System.EventHandler(this.OnImportClicked);
        //  
        //  split_button
        //  
        splitButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        splitButton.Location = new System.Drawing.Point((12), (83));
        splitButton.Name = "split_button";
        splitButton.Size = new System.Drawing.Size((95), (37));
        splitButton.TabIndex = (16);
        splitButton.Text = "Split\r\nAdjustment";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(splitButton)), "Adjust price for splits\r\nand reversed splits");
        splitButton.UseVisualStyleBackColor = true;
        splitButton.Click += new System.EventHandler(this.OnSplitClicked);
        //  
        //  robpar_checkBox
        //  
        RobustParametersCheckBox.AutoSize = true;
        RobustParametersCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        RobustParametersCheckBox.Location = new System.Drawing.Point((9), (51));
        RobustParametersCheckBox.Name = "robpar_checkBox";
        RobustParametersCheckBox.Size = new System.Drawing.Size((79), (30));
        RobustParametersCheckBox.TabIndex = (14);
        RobustParametersCheckBox.Text = "Robust\r\nParameters";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(RobustParametersCheckBox)), "Produces parameters that are more\r\nstable in the parameter space.\r\n\r\nParameter v" +
                "alues around optimal\r\nsolutions are checked.\r\n\r\nThis setting may produce more" +
                "\r\nstable results.");
        RobustParametersCheckBox.UseVisualStyleBackColor = true;
        //  
        //  groupBox1
        //  
        hurstGroupBox.Controls.Add(((System.Windows.Forms.Control)(hurstLabel)));
        hurstGroupBox.Controls.Add(((System.Windows.Forms.Control)(CompletePriceDataRadioButton)));
        hurstGroupBox.Controls.Add(((System.Windows.Forms.Control)(OptimizationPeriodRadioButton)));
        hurstGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        hurstGroupBox.Location = new System.Drawing.Point((20), (221));
        hurstGroupBox.Name = "groupBox1";
        hurstGroupBox.Size = new System.Drawing.Size((117), (108));
        hurstGroupBox.TabIndex = (16);
        hurstGroupBox.TabStop = false;
        hurstGroupBox.Text = "Hurst Exponent";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(hurstGroupBox)), "Select between using the complete price data\r\nseries and using price data fr" +
                "om the optimization\r\nperiod when estimating the Hurst Exponent.");
        //  
        //  label3
        //  
        hurstLabel.AutoSize = true;
        hurstLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        hurstLabel.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        hurstLabel.Location = new System.Drawing.Point((9), (16));
        hurstLabel.Name = "label3";
        hurstLabel.Size = new System.Drawing.Size((86), (26));
        hurstLabel.TabIndex = (75);
        hurstLabel.Text = "When estimating\r\nuse:";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(hurstLabel)), "Select between using the complete price data\r\nseries and using price data fr" +
                "om the optimization\r\nperiod when estimating the Hurst Exponent.");
        //  
        //  hurst_whole_radioButton
        //  
        CompletePriceDataRadioButton.AutoSize = true;
        CompletePriceDataRadioButton.Checked = true;
        CompletePriceDataRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        CompletePriceDataRadioButton.Location = new System.Drawing.Point((9), (43));
        CompletePriceDataRadioButton.Name = "hurst_whole_radioButton";
        CompletePriceDataRadioButton.Size = new System.Drawing.Size((94), (30));
        CompletePriceDataRadioButton.TabIndex = (0);
        CompletePriceDataRadioButton.TabStop = true;
        CompletePriceDataRadioButton.Text = "complete price\r\ndata";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(CompletePriceDataRadioButton)), "Select between using the complete price data\r\nseries and using price data fr" +
                "om the optimization\r\nperiod when estimating the Hurst Exponent.");
        CompletePriceDataRadioButton.UseVisualStyleBackColor = true;
        //  
        //  hurst_optim_radioButton
        //  
        OptimizationPeriodRadioButton.AutoSize = true;
        OptimizationPeriodRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        OptimizationPeriodRadioButton.Location = new System.Drawing.Point((9), (73));
        OptimizationPeriodRadioButton.Name = "hurst_optim_radioButton";
        OptimizationPeriodRadioButton.Size = new System.Drawing.Size((80), (30));
        OptimizationPeriodRadioButton.TabIndex = (1);
        OptimizationPeriodRadioButton.TabStop = true;
        OptimizationPeriodRadioButton.Text = "optimization\r\nperiod";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(OptimizationPeriodRadioButton)), "Select between using the complete price data\r\nseries and using price data fr" +
                "om the optimization\r\nperiod when estimating the Hurst Exponent.");
        OptimizationPeriodRadioButton.UseVisualStyleBackColor = true;
        //  
        //  export_portfolio_button
        //  
        exportPortfolioButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        exportPortfolioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        exportPortfolioButton.Location = new System.Drawing.Point((11), (19));
        exportPortfolioButton.Name = "export_portfolio_button";
        exportPortfolioButton.Size = new System.Drawing.Size((95), (23));
        exportPortfolioButton.TabIndex = (17);
        exportPortfolioButton.Text = "Export Portfolio";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(exportPortfolioButton)), "Export current portfolio to Excel or text file");
        exportPortfolioButton.UseVisualStyleBackColor = true;
        exportPortfolioButton.Click += new System.EventHandler(this.OnExportPortfolioClicked);
        //  
        //  Portfolio
        //  
        portfolioGroupBox.Controls.Add(((System.Windows.Forms.Control)(exportPortfolioButton)));
        portfolioGroupBox.Controls.Add(((System.Windows.Forms.Control)(importPortfolioButton)));
        portfolioGroupBox.Location = new System.Drawing.Point((299), (167));
        portfolioGroupBox.Name = "Portfolio";
        portfolioGroupBox.Size = new System.Drawing.Size((117), (82));
        portfolioGroupBox.TabIndex = (19);
        portfolioGroupBox.TabStop = false;
        portfolioGroupBox.Text = "Portfolio";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(portfolioGroupBox)), "Export current portfolio to Excel or text file");
        //  
        //  import_portfolio_button
        //  
        importPortfolioButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        importPortfolioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        importPortfolioButton.Location = new System.Drawing.Point((11), (47));
        importPortfolioButton.Name = "import_portfolio_button";
        importPortfolioButton.Size = new System.Drawing.Size((95), (23));
        importPortfolioButton.TabIndex = (18);
        importPortfolioButton.Text = "Import Portfolio";
        importPortfolioButton.UseVisualStyleBackColor = true;
        importPortfolioButton.Click += new System.EventHandler(this.OnImportPortfolioClicked);
        //  
        //  convert_checkBox
        //  
        ConvertPriceCheckBox.AutoSize = true;
        ConvertPriceCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        ConvertPriceCheckBox.Location = new System.Drawing.Point((9), (18));
        ConvertPriceCheckBox.Name = "convert_checkBox";
        ConvertPriceCheckBox.Size = new System.Drawing.Size((112), (17));
        ConvertPriceCheckBox.TabIndex = (20);
        ConvertPriceCheckBox.Text = "Convert price from";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(ConvertPriceCheckBox)), "Converts price history to other currency");
        ConvertPriceCheckBox.UseVisualStyleBackColor = true;
        ConvertPriceCheckBox.CheckedChanged += new System.EventHandler(this.OnConvertPriceCheckedChanged);
        //  
        //  convert_comboBox
        //  
        ConvertCurrencyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        ConvertCurrencyComboBox.Enabled = false;
        ConvertCurrencyComboBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        ConvertCurrencyComboBox.FormattingEnabled = true;
        ConvertCurrencyComboBox.Items.AddRange(currencyItems);
        ConvertCurrencyComboBox.Location = new System.Drawing.Point((121), (16));
        ConvertCurrencyComboBox.Name = "convert_comboBox";
        ConvertCurrencyComboBox.Size = new System.Drawing.Size((118), (21));
        ConvertCurrencyComboBox.TabIndex = (21);
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(ConvertCurrencyComboBox)), "Converts price history to other currency");
        //  
        //  groupBox2
        //  
        currencyGroupBox.Controls.Add(((System.Windows.Forms.Control)(ConvertPriceCheckBox)));
        currencyGroupBox.Controls.Add(((System.Windows.Forms.Control)(ConvertCurrencyComboBox)));
        currencyGroupBox.Location = new System.Drawing.Point((20), (333));
        currencyGroupBox.Name = "groupBox2";
        currencyGroupBox.Size = new System.Drawing.Size((258), (46));
        currencyGroupBox.TabIndex = (22);
        currencyGroupBox.TabStop = false;
        currencyGroupBox.Text = "Currency Converter";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(currencyGroupBox)), "Converts price history to other currency");
        //  
        //  groupBox3
        //  
        bestModelsGroupBox.Controls.Add(((System.Windows.Forms.Control)(BestRelativeRadioButton)));
        bestModelsGroupBox.Controls.Add(((System.Windows.Forms.Control)(BestAbsoluteRadioButton)));
        bestModelsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        bestModelsGroupBox.Location = new System.Drawing.Point((20), (384));
        bestModelsGroupBox.Name = "groupBox3";
        bestModelsGroupBox.Size = new System.Drawing.Size((258), (60));
        bestModelsGroupBox.TabIndex = (23);
        bestModelsGroupBox.TabStop = false;
        bestModelsGroupBox.Text = "Best Models and Settings";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(bestModelsGroupBox)), System.Convert.ToString(resources.GetObject("groupBox3.ToolTip")));
        //  
        //  best_relative_radioButton
        //  
        BestRelativeRadioButton.AutoSize = true;
        BestRelativeRadioButton.Checked = true;
        BestRelativeRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        BestRelativeRadioButton.Location = new System.Drawing.Point((9), (16));
        BestRelativeRadioButton.Name = "best_relative_radioButton";
        BestRelativeRadioButton.Size = new System.Drawing.Size((225), (17));
        BestRelativeRadioButton.TabIndex = (0);
        BestRelativeRadioButton.TabStop = true;
        BestRelativeRadioButton.Text = "Select settings with highest relative returns";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(BestRelativeRadioButton)), System.Convert.ToString(resources.GetObject("best_relative_radioButton.ToolTip")));
        BestRelativeRadioButton.UseVisualStyleBackColor = true;
        //  
        //  best_absolute_radioButton
        //  
        BestAbsoluteRadioButton.AutoSize = true;
        BestAbsoluteRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        BestAbsoluteRadioButton.Location = new System.Drawing.Point((9), (38));
        BestAbsoluteRadioButton.Name = "best_absolute_radioButton";
        BestAbsoluteRadioButton.Size = new System.Drawing.Size((234), (17));
        BestAbsoluteRadioButton.TabIndex = (1);
        BestAbsoluteRadioButton.TabStop = true;
        BestAbsoluteRadioButton.Text = "Select settings with highest absolute  returns";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(BestAbsoluteRadioButton)), System.Convert.ToString(resources.GetObject("best_absolute_radioButton.ToolTip")));
        BestAbsoluteRadioButton.UseVisualStyleBackColor = true;
        //  
        //  groupBox4
        //  
        reportsGroupBox.Controls.Add(((System.Windows.Forms.Control)(MonthHorizonRadioButton)));
        reportsGroupBox.Controls.Add(((System.Windows.Forms.Control)(DayHorizonRadioButton)));
        reportsGroupBox.Controls.Add(((System.Windows.Forms.Control)(WeekHorizonRadioButton)));
        reportsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        reportsGroupBox.Location = new System.Drawing.Point((20), (448));
        reportsGroupBox.Name = "groupBox4";
        reportsGroupBox.Size = new System.Drawing.Size((258), (84));
        reportsGroupBox.TabIndex = (24);
        reportsGroupBox.TabStop = false;
        reportsGroupBox.Text = "Reports / Best Models and Settings";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(reportsGroupBox)), "Select reporting results depending on your trading frequency.\r\nThis setting also" +
                " influences the Best Models and Settings-feature.");
        //  
        //  forecasting_month_radioButton
        //  
        MonthHorizonRadioButton.AutoSize = true;
        MonthHorizonRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        MonthHorizonRadioButton.Location = new System.Drawing.Point((9), (61));
        MonthHorizonRadioButton.Name = "forecasting_month_radioButton";
        MonthHorizonRadioButton.Size = new System.Drawing.Size((142), (17));
        MonthHorizonRadioButton.TabIndex = (2);
        MonthHorizonRadioButton.Text = "Trading horizon: 1 month";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(MonthHorizonRadioButton)), System.Convert.ToString(resources.GetObject("forecasting_month_radioButton.ToolTip")));
        MonthHorizonRadioButton.UseVisualStyleBackColor = true;
        //  
        //  forecasting_day_radioButton
        //  
        DayHorizonRadioButton.AutoSize = true;
        DayHorizonRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        DayHorizonRadioButton.Location = new System.Drawing.Point((9), (16));
        DayHorizonRadioButton.Name = "forecasting_day_radioButton";
        DayHorizonRadioButton.Size = new System.Drawing.Size((130), (17));
        DayHorizonRadioButton.TabIndex = (0);
        DayHorizonRadioButton.Text = "Trading horizon: 1 day";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(DayHorizonRadioButton)), System.Convert.ToString(resources.GetObject("forecasting_day_radioButton.ToolTip")));
        DayHorizonRadioButton.UseVisualStyleBackColor = true;
        //  
        //  forecasting_week_radioButton
        //  
        WeekHorizonRadioButton.AutoSize = true;
        WeekHorizonRadioButton.Checked = true;
        WeekHorizonRadioButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        WeekHorizonRadioButton.Location = new System.Drawing.Point((9), (38));
        WeekHorizonRadioButton.Name = "forecasting_week_radioButton";
        WeekHorizonRadioButton.Size = new System.Drawing.Size((139), (17));
        WeekHorizonRadioButton.TabIndex = (1);
        WeekHorizonRadioButton.TabStop = true;
        WeekHorizonRadioButton.Text = "Trading horizon: 1 week";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(WeekHorizonRadioButton)), System.Convert.ToString(resources.GetObject("forecasting_week_radioButton.ToolTip")));
        WeekHorizonRadioButton.UseVisualStyleBackColor = true;
        //  
        //  update_checkBox
        //  
        UpdateCheckCheckBox.AutoSize = true;
        UpdateCheckCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        UpdateCheckCheckBox.Location = new System.Drawing.Point((7), (37));
        UpdateCheckCheckBox.Name = "update_checkBox";
        UpdateCheckCheckBox.Size = new System.Drawing.Size((97), (30));
        UpdateCheckCheckBox.TabIndex = (2);
        UpdateCheckCheckBox.Text = "Enable Update\r\nCheck";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(UpdateCheckCheckBox)), "Checks if there are a new version of\r\nVelteRen available for download\r\na" +
                "nd notifies the user if that is the case.");
        UpdateCheckCheckBox.UseVisualStyleBackColor = true;
        //  
        //  backup_button
        //  
        backupButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        backupButton.Location = new System.Drawing.Point((12), (15));
        backupButton.Name = "backup_button";
        backupButton.Size = new System.Drawing.Size((95), (23));
        backupButton.TabIndex = (3);
        backupButton.Text = "Make Backup";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(backupButton)), System.Convert.ToString(resources.GetObject("backup_button.ToolTip")));
        backupButton.UseVisualStyleBackColor = true;
        backupButton.Click += new System.EventHandler(this.OnBackupClicked);
        //  
        //  restore_button
        //  
        restoreButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        restoreButton.Location = new System.Drawing.Point((12), (44));
        restoreButton.Name = "restore_button";
        restoreButton.Size = new System.Drawing.Size((95), (37));
        restoreButton.TabIndex = (4);
        restoreButton.Text = "Restore From Backup";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(restoreButton)), "Replace all data (price history and settings\r\nfor all portfolios) from a backup.");
        restoreButton.UseVisualStyleBackColor = true;
        restoreButton.Click += new System.EventHandler(this.OnRestoreClicked);
        //  
        //  groupBox6
        //  
        softwareGroupBox.Controls.Add(((System.Windows.Forms.Control)(ResetButton)));
        softwareGroupBox.Controls.Add(((System.Windows.Forms.Control)(aboutButton)));
        softwareGroupBox.Location = new System.Drawing.Point((438), (262));
        softwareGroupBox.Name = "groupBox6";
        softwareGroupBox.Size = new System.Drawing.Size((117), (89));
        softwareGroupBox.TabIndex = (30);
        softwareGroupBox.TabStop = false;
        softwareGroupBox.Text = "Software";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(softwareGroupBox)), "Export current portfolio to Excel or text file");
        //  
        //  about_button
        //  
        aboutButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        aboutButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        aboutButton.Location = new System.Drawing.Point((11), (44));
        aboutButton.Name = "about_button";
        aboutButton.Size = new System.Drawing.Size((95), (37));
        aboutButton.TabIndex = (11);
        aboutButton.Text = "About\r\nVelteRen";
        aboutButton.UseVisualStyleBackColor = true;
        aboutButton.Click += new System.EventHandler(this.OnAboutClicked);
        //  
        //  groupBox5
        //  
        drawChartsGroupBox.Controls.Add(((System.Windows.Forms.Control)(AdjustColoredFieldsCheckBox)));
        drawChartsGroupBox.Controls.Add(((System.Windows.Forms.Control)(UpdateSignalsCheckBox)));
        drawChartsGroupBox.Location = new System.Drawing.Point((438), (24));
        drawChartsGroupBox.Name = "groupBox5";
        drawChartsGroupBox.Size = new System.Drawing.Size((117), (99));
        drawChartsGroupBox.TabIndex = (29);
        drawChartsGroupBox.TabStop = false;
        drawChartsGroupBox.Text = "Draw Charts";
        //  
        //  forecasting_color_checkBox
        //  
        AdjustColoredFieldsCheckBox.AutoSize = true;
        AdjustColoredFieldsCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        AdjustColoredFieldsCheckBox.Location = new System.Drawing.Point((7), (63));
        AdjustColoredFieldsCheckBox.Name = "forecasting_color_checkBox";
        AdjustColoredFieldsCheckBox.Size = new System.Drawing.Size((88), (30));
        AdjustColoredFieldsCheckBox.TabIndex = (29);
        AdjustColoredFieldsCheckBox.Text = "Also adjust\r\ncolored fields";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(AdjustColoredFieldsCheckBox)), "Also updates the colored fields under the charts\r\nonce every trading period.");
        AdjustColoredFieldsCheckBox.UseVisualStyleBackColor = true;
        //  
        //  forecasting_draw_checkBox
        //  
        UpdateSignalsCheckBox.AutoSize = true;
        UpdateSignalsCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        UpdateSignalsCheckBox.Location = new System.Drawing.Point((6), (16));
        UpdateSignalsCheckBox.Name = "forecasting_draw_checkBox";
        UpdateSignalsCheckBox.Size = new System.Drawing.Size((96), (43));
        UpdateSignalsCheckBox.TabIndex = (28);
        UpdateSignalsCheckBox.Text = "Update signals\r\nonce every\r\ntrading period";
        HelpToolTip.SetToolTip(((System.Windows.Forms.Control)(UpdateSignalsCheckBox)), "The models generate trading signals ever day,\r\nbut your trading horizon might b" +
                "e longer.\r\n\r\nThis option updates return curves and model\r\nresults once every t" +
                "rading period.");
        UpdateSignalsCheckBox.UseVisualStyleBackColor = true;
        UpdateSignalsCheckBox.CheckedChanged += new System.EventHandler(this.OnUpdateSignalsCheckedChanged);
        //  
        //  compress_groupBox
        //  
        optimizationGroupBox.Controls.Add(((System.Windows.Forms.Control)(RobustParametersCheckBox)));
        optimizationGroupBox.Controls.Add(((System.Windows.Forms.Control)(RobustOptimizationCheckBox)));
        optimizationGroupBox.Controls.Add(((System.Windows.Forms.Control)(LimitCurveFittingCheckBox)));
        optimizationGroupBox.Location = new System.Drawing.Point((161), (24));
        optimizationGroupBox.Name = "compress_groupBox";
        optimizationGroupBox.Size = new System.Drawing.Size((117), (120));
        optimizationGroupBox.TabIndex = (13);
        optimizationGroupBox.TabStop = false;
        optimizationGroupBox.Text = "Optimization";
        //  
        //  cancel_button
        //  
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.ForeColor = System.Drawing.Color.FromArgb((((byte)(83))), (((byte)(80))), (((byte)(70))));
        cancelButton.Location = new System.Drawing.Point((502), (509));
        cancelButton.Name = "cancel_button";
        cancelButton.Size = new System.Drawing.Size((53), (23));
        cancelButton.TabIndex = (9);
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
        //  
        //  apply_to_all_checkBox
        //  
        ApplyToAllCheckBox.AutoSize = true;
        ApplyToAllCheckBox.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        ApplyToAllCheckBox.Location = new System.Drawing.Point((478), (442));
        ApplyToAllCheckBox.Name = "apply_to_all_checkBox";
        ApplyToAllCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        ApplyToAllCheckBox.Size = new System.Drawing.Size((77), (30));
        ApplyToAllCheckBox.TabIndex = (6);
        ApplyToAllCheckBox.Text = "Apply to\r\nAll Equities";
        ApplyToAllCheckBox.UseVisualStyleBackColor = true;
        //  
        //  stock_label
        //  
        StockLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        StockLabel.ForeColor = System.Drawing.Color.FromArgb((((byte)(93))), (((byte)(90))), (((byte)(80))));
        StockLabel.Location = new System.Drawing.Point((73), (8));
        StockLabel.Name = "stock_label";
        StockLabel.Size = new System.Drawing.Size((290), (16));
        StockLabel.TabIndex = (10);
        StockLabel.Text = ".";
        StockLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //  
        //  program_groupBox
        //  
        softwareSettingsGroupBox.Controls.Add(((System.Windows.Forms.Control)(registrationButton)));
        softwareSettingsGroupBox.Controls.Add(((System.Windows.Forms.Control)(ShowTooltipsCheckBox)));
        softwareSettingsGroupBox.Controls.Add(((System.Windows.Forms.Control)(UpdateCheckCheckBox)));
        softwareSettingsGroupBox.Location = new System.Drawing.Point((438), (136));
        softwareSettingsGroupBox.Name = "program_groupBox";
        softwareSettingsGroupBox.Size = new System.Drawing.Size((117), (116));
        softwareSettingsGroupBox.TabIndex = (5);
        softwareSettingsGroupBox.TabStop = false;
        softwareSettingsGroupBox.Text = "Software Settings";
        //  
        //  edit_groupBox
        //  
        editPriceDataGroupBox.Controls.Add(((System.Windows.Forms.Control)(splitButton)));
        editPriceDataGroupBox.Controls.Add(((System.Windows.Forms.Control)(stepTwoLabel)));
        editPriceDataGroupBox.Controls.Add(((System.Windows.Forms.Control)(stepOneLabel)));
        editPriceDataGroupBox.Controls.Add(((System.Windows.Forms.Control)(importButton)));
        editPriceDataGroupBox.Controls.Add(((System.Windows.Forms.Control)(exportButton)));
        editPriceDataGroupBox.Location = new System.Drawing.Point((299), (24));
        editPriceDataGroupBox.Name = "edit_groupBox";
        editPriceDataGroupBox.Size = new System.Drawing.Size((117), (131));
        editPriceDataGroupBox.TabIndex = (14);
        editPriceDataGroupBox.TabStop = false;
        editPriceDataGroupBox.Text = "Edit Price Data";
        //  
        //  label2
        //  
        stepTwoLabel.AutoSize = true;
        stepTwoLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        stepTwoLabel.Location = new System.Drawing.Point((11), (52));
        stepTwoLabel.Name = "label2";
        stepTwoLabel.Size = new System.Drawing.Size((16), (13));
        stepTwoLabel.TabIndex = (3);
        stepTwoLabel.Text = "2.";
        //  
        //  label1
        //  
        stepOneLabel.AutoSize = true;
        stepOneLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        stepOneLabel.Location = new System.Drawing.Point((11), (24));
        stepOneLabel.Name = "label1";
        stepOneLabel.Size = new System.Drawing.Size((16), (13));
        stepOneLabel.TabIndex = (2);
        stepOneLabel.Text = "1.";
        openFileDialog.DefaultExt = "txt";
        openFileDialog.Filter = "Text files (*.txt)|*.txt|Excel files (*.xls)|*.xls|All files (*.*)|*.*";
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Title = "Select text or Excel file with price data";
        //  
        //  groupBox10
        //  
        backupGroupBox.Controls.Add(((System.Windows.Forms.Control)(backupButton)));
        backupGroupBox.Controls.Add(((System.Windows.Forms.Control)(restoreButton)));
        backupGroupBox.Location = new System.Drawing.Point((299), (262));
        backupGroupBox.Name = "groupBox10";
        backupGroupBox.Size = new System.Drawing.Size((118), (89));
        backupGroupBox.TabIndex = (27);
        backupGroupBox.TabStop = false;
        backupGroupBox.Text = "Backup";
        //  
        //  advanced_options
        //  
        AutoScaleDimensions = new System.Drawing.SizeF((6F), (13F));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size((573), (543));
        Controls.Add(((System.Windows.Forms.Control)(softwareGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(drawChartsGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(backupGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(reportsGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(bestModelsGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(currencyGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(portfolioGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(hurstGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(editPriceDataGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(optimizationGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(softwareSettingsGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(StockLabel)));
        Controls.Add(((System.Windows.Forms.Control)(brokerageFeeGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(cancelButton)));
        Controls.Add(((System.Windows.Forms.Control)(delayGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(backTestingGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(OkButton)));
        Controls.Add(((System.Windows.Forms.Control)(initialStateGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(windowingGroupBox)));
        Controls.Add(((System.Windows.Forms.Control)(ApplyToAllCheckBox)));
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "advanced_options";
        ShowIcon = false;
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Text = "Options";
        Load += new System.EventHandler(this.OnFormLoad);
        KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnFormKeyPress);
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        backTestingGroupBox.ResumeLayout(false);
        backTestingGroupBox.PerformLayout();
        initialStateGroupBox.ResumeLayout(false);
        initialStateGroupBox.PerformLayout();
        windowingGroupBox.ResumeLayout(false);
        windowingGroupBox.PerformLayout();
        delayGroupBox.ResumeLayout(false);
        delayGroupBox.PerformLayout();
        brokerageFeeGroupBox.ResumeLayout(false);
        brokerageFeeGroupBox.PerformLayout();
        hurstGroupBox.ResumeLayout(false);
        hurstGroupBox.PerformLayout();
        portfolioGroupBox.ResumeLayout(false);
        currencyGroupBox.ResumeLayout(false);
        currencyGroupBox.PerformLayout();
        bestModelsGroupBox.ResumeLayout(false);
        bestModelsGroupBox.PerformLayout();
        reportsGroupBox.ResumeLayout(false);
        reportsGroupBox.PerformLayout();
        softwareGroupBox.ResumeLayout(false);
        drawChartsGroupBox.ResumeLayout(false);
        drawChartsGroupBox.PerformLayout();
        optimizationGroupBox.ResumeLayout(false);
        optimizationGroupBox.PerformLayout();
        softwareSettingsGroupBox.ResumeLayout(false);
        softwareSettingsGroupBox.PerformLayout();
        editPriceDataGroupBox.ResumeLayout(false);
        editPriceDataGroupBox.PerformLayout();
        backupGroupBox.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
    
    /// <summary>
    /// Subscribers to Hidden run while the form is still visible; only after they return is the
    /// form hidden. It is hidden, not closed, so the same instance and its settings can be shown
    /// again.
    /// </summary>
    private void OnCancelClicked(object sender, System.EventArgs e)
    {
        this.RaiseHidden(this, new System.EventArgs());
        this.Visible = false;
    }

    private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
          // A user's close is always cancelled, whether by the title-bar button or Alt+F4, so the
          // form is never destroyed this way; any other close (exit, shutdown, owner) goes
          // through. Unlike OnCancelClicked, this handler does not set Visible itself; it only
          // raises Hidden.
          if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
          {
              return;
          }
          e.Cancel = true;
        this.RaiseHidden(this, new System.EventArgs());
    }

    private void OnResetClicked(object sender, System.EventArgs e)
    {
        this.RaiseResetRequested(this, new System.EventArgs());
    }
    
    private void OnRegistrationClicked(object sender, System.EventArgs e)
    {
        RegistrationView.BackColor = this.BackColor;
        // Centers the dialog over this form, then clamps it. Max(0, …) keeps the left and top
        // edges on screen, and the outer Min keeps the right and bottom edges inside the primary
        // working area. Example: form X=100, width 573, dialog width 300 gives 100 + 273/2 = 236.
        // With a 1920 wide area the limit is 1620, so X=236. With the form at X=1700 the center
        // would be 1836, so X becomes 1620.
        RegistrationView.Location = new System.Drawing.Point(System.Math.Min(
                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - RegistrationView.Width, System.Math.Max(0,
                    (this.Location.X + (this.Width - RegistrationView.Width) / 2))), System.Math.Min(
                    System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - RegistrationView.Height, System.Math.Max(0,
                        (this.Location.Y + (this.Height - RegistrationView.Height) / 2))));
        RegistrationView.Visible = true;
        RegistrationView.IsActivated = false;
        // Disabling this form makes the registration dialog behave modally without ShowDialog.
        // OnDialogDismissed is what enables it again.
        Enabled = false;
    }
    
    public void SetRegistrationData(byte[] data)
    {
        // Passes the bytes straight through to RegistrationView; nothing is checked or copied
        // here.
        RegistrationView.SetSecretKey(data);
    }

    /// <summary>
    /// Undoes what OnRegistrationClicked and OnAboutClicked did: it re-enables and activates this
    /// form and hides both child dialogs. Hiding both is harmless when only one was showing.
    /// </summary>
    private void OnDialogDismissed(object sender, System.EventArgs e)
    {
        this.Enabled = true;
        Activate();
        RegistrationView.Visible = false;
        aboutView.Visible = false;
    }

    private void OnUpdateClicked(object sender, System.EventArgs e)
    {
        this.RaiseUpdateRequested(this, new System.EventArgs());
    }
    
    private void OnAboutClicked(object sender, System.EventArgs e)
    {
        // Unlike the registration dialog, this one keeps its own location and is not centered or
        // clamped.
        aboutView.BackColor = this.BackColor;
        aboutView.Visible = true;
        this.Enabled = false;
    }
    
    private void OnExportClicked(object sender, System.EventArgs e)
    {
        this.RaiseExportRequested(this, new System.EventArgs());
    }
    
    private void OnImportClicked(object sender, System.EventArgs e)
    {
        var startupPath = System.Windows.Forms.Application.StartupPath;
        // Any result other than Cancel is taken as a selection, and nothing happens on Cancel.
        if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
        {
            ImportFileName = openFileDialog.FileName;
            // Puts the process working directory back to the application folder before subscribers
            // run, so any relative paths they use resolve there. The selected FileName is absolute
            // and is not affected.
            System.IO.Directory.SetCurrentDirectory(startupPath);
            this.RaiseImportRequested(this, new System.EventArgs());
            // The options form hides itself after the import request, but without raising Hidden,
            // unlike OnCancelClicked.
            this.Visible = false;
        }
    }
    
    private void OnSplitClicked(object sender, System.EventArgs e)
    {
        this.RaiseSplitRequested(this, new System.EventArgs());
    }
    
    private void OnExportPortfolioClicked(object sender, System.EventArgs e)
    {
        this.RaiseExportPortfolioRequested(this, new System.EventArgs());
    }
    
    private void OnImportPortfolioClicked(object sender, System.EventArgs e)
    {
        var startupPath = System.Windows.Forms.Application.StartupPath;
        // Uses the same dialog and the same steps as OnImportClicked, including the directory
        // reset and hiding the form. Only the raised notification differs.
        if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
        {
            ImportFileName = openFileDialog.FileName;
            System.IO.Directory.SetCurrentDirectory(startupPath);
            this.RaiseImportPortfolioRequested(this, new System.EventArgs());
            this.Visible = false;
        }
    }

    private void OnConvertPriceCheckedChanged(object sender, System.EventArgs e)
    {
        var
            blockedState = false;
        // The currency list is usable only while the checkbox is checked.
        if (ConvertPriceCheckBox.Checked)
        {
            ConvertCurrencyComboBox.Enabled = true;
        }
        else
        {
            ConvertCurrencyComboBox.Enabled = false;
        }
        if ((ConvertPriceCheckBox.Checked && (IsRegistered == blockedState)))
        {
            // Setting Checked to false here raises CheckedChanged again. That nested call takes
            // the else branch and skips this block because Checked is now false, so there is no
            // loop. The message box appears after the box is already unchecked.
            ConvertPriceCheckBox.Checked = false;
            ConvertCurrencyComboBox.Enabled = false;
            System.Windows.Forms.MessageBox.Show("The currency converting feature is only available to registered users!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
    }

    private void OnBackupClicked(object sender, System.EventArgs e)
    {
        this.RaiseBackupRequested(this, new System.EventArgs());
    }
    
    private void OnRestoreClicked(object sender, System.EventArgs e)
    {
        this.RaiseRestoreRequested(this, new System.EventArgs());
    }
    
    private void OnDaysKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Enter in the days box runs OnExecuteClicked directly, with this form as the sender. Both
        // '\r' and '\n' are accepted.
        if (((e.KeyChar == '\r') | (e.KeyChar == '\n')))
        {
            this.OnExecuteClicked(this, new System.EventArgs());
        }
    }
    
    private void OnFormKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // KeyPreview is on, so this form-level handler sees every key first. Excluding DaysTextBox
        // stops one Enter from firing both Execute and OK. Example: with the focus on DaysTextBox,
        // Enter reaches only OnDaysKeyPress; with the focus on a checkbox, Enter runs OnOkClicked.
        if ((this.ActiveControl != DaysTextBox))
        {
            if (((e.KeyChar == '\r') | (e.KeyChar == '\n')))
            {
                this.OnOkClicked(this, new System.EventArgs());
            }
        }
    }

    private void OnUpdateSignalsCheckedChanged(object sender, System.EventArgs e)
    {
        // AdjustColoredFieldsCheckBox is enabled only while UpdateSignalsCheckBox is checked. Its
        // Checked value is left as it is, only greyed out. The rule is applied only when
        // UpdateSignalsCheckBox changes, so it starts enabled until the first toggle.
        if (UpdateSignalsCheckBox.Checked)
        {
            AdjustColoredFieldsCheckBox.Enabled = true;
        }
        else
        {
            AdjustColoredFieldsCheckBox.Enabled = false;
        }
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(
              System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        // On explicit disposal, components are released first. The finally block makes sure the
        // base form is still disposed if that throws. On the finalizer path only the base form is
        // told, with false.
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

    /// <summary>
    /// Same signature as System.EventHandler; every notification in this form uses it with a plain
    /// EventArgs.
    /// </summary>
    public delegate void OptionsEventHandler(object sender, System.EventArgs e);
}
