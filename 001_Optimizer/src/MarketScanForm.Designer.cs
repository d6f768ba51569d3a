partial class MarketScanForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketScanForm));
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
        this.closeButton = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.short_term_textBox = new System.Windows.Forms.TextBox();
        this.short_term_volfac_textBox = new System.Windows.Forms.TextBox();
        this.short_term_volfac_time_textBox = new System.Windows.Forms.TextBox();
        this.ann_textBox = new System.Windows.Forms.TextBox();
        this.long_term_textBox = new System.Windows.Forms.TextBox();
        this.medium_term_textBox = new System.Windows.Forms.TextBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.short_term_time_textBox = new System.Windows.Forms.TextBox();
        this.volatility_textBox = new System.Windows.Forms.TextBox();
        this.volatility_time_textBox = new System.Windows.Forms.TextBox();
        this.ann_time_textBox = new System.Windows.Forms.TextBox();
        this.long_term_time_textBox = new System.Windows.Forms.TextBox();
        this.medium_term_time_textBox = new System.Windows.Forms.TextBox();
        this.start_scan_button = new System.Windows.Forms.Button();
        this.label14 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.label16 = new System.Windows.Forms.Label();
        this.label17 = new System.Windows.Forms.Label();
        this.label18 = new System.Windows.Forms.Label();
        this.label19 = new System.Windows.Forms.Label();
        this.label20 = new System.Windows.Forms.Label();
        this.adjust_weight_button = new System.Windows.Forms.Button();
        this.label21 = new System.Windows.Forms.Label();
        this.label22 = new System.Windows.Forms.Label();
        this.label23 = new System.Windows.Forms.Label();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.global_time_range_label = new System.Windows.Forms.Label();
        this.label25 = new System.Windows.Forms.Label();
        this.equities_label = new System.Windows.Forms.Label();
        this.first_date_label = new System.Windows.Forms.Label();
        this.last_date_label = new System.Windows.Forms.Label();
        this.label27 = new System.Windows.Forms.Label();
        this.save_button = new System.Windows.Forms.Button();
        this.volatility_comboBox = new System.Windows.Forms.ComboBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.save_file_button = new System.Windows.Forms.Button();
        this.hurst_textBox = new System.Windows.Forms.TextBox();
        this.covariance_comboBox = new System.Windows.Forms.ComboBox();
        this.covariance_time_textBox = new System.Windows.Forms.TextBox();
        this.covariance_textBox = new System.Windows.Forms.TextBox();
        this.relativeNormalizationRadio = new System.Windows.Forms.RadioButton();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.absoluteNormalizationRadio = new System.Windows.Forms.RadioButton();
        this.noNormalizationRadio = new System.Windows.Forms.RadioButton();
        this.label24 = new System.Windows.Forms.Label();
        this.classification_textBox = new System.Windows.Forms.TextBox();
        this.label32 = new System.Windows.Forms.Label();
        this.label30 = new System.Windows.Forms.Label();
        this.oneDayRadio = new System.Windows.Forms.RadioButton();
        this.oneWeekRadio = new System.Windows.Forms.RadioButton();
        this.oneMonthRadio = new System.Windows.Forms.RadioButton();
        this.label29 = new System.Windows.Forms.Label();
        this.diff_comboBox = new System.Windows.Forms.ComboBox();
        this.diff_checkBox = new System.Windows.Forms.CheckBox();
        this.worker = new System.ComponentModel.BackgroundWorker();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.label26 = new System.Windows.Forms.Label();
        this.label28 = new System.Windows.Forms.Label();
        this.final_result_table = new System.Windows.Forms.DataGridView();
        this.equity_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.score_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.short_term_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.medium_term_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.long_term_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.classification_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ann_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.volatility_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.short_term_volfac_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.beta_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.hurst_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.panel1 = new System.Windows.Forms.Panel();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.final_result_table)).BeginInit();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // closeButton
        // 
        this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.closeButton.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.closeButton.Location = new System.Drawing.Point(926, 715);
        this.closeButton.Name = "close_button";
        this.closeButton.Size = new System.Drawing.Size(57, 23);
        this.closeButton.TabIndex = 16;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.close_button_Click);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label1.Location = new System.Drawing.Point(40, 129);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(155, 26);
        this.label1.TabIndex = 2;
        this.label1.Text = "Short Term Trend: %/Day:\r\n(Regression Slope)";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label2.Location = new System.Drawing.Point(38, 249);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(153, 26);
        this.label2.TabIndex = 3;
        this.label2.Text = "Long Term Trend: %/Day:\r\n(Regression Slope)";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label3.Location = new System.Drawing.Point(27, 186);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(168, 26);
        this.label3.TabIndex = 4;
        this.label3.Text = "Medium Term Trend: %/Day:\r\n(Regression Slope)";
        this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label4.Location = new System.Drawing.Point(2, 370);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(188, 13);
        this.label4.TabIndex = 5;
        this.label4.Text = "Artificial Neural Network (local):";
        this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label5.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label5.Location = new System.Drawing.Point(59, 429);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(59, 13);
        this.label5.TabIndex = 6;
        this.label5.Text = "Volatility:";
        this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label5, "Ett mått på hur mycket priset svänger eller varierar\r\nper dag i procent");
        // 
        // label6
        // 
        this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.label6.AutoSize = true;
        this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label6.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label6.Location = new System.Drawing.Point(602, 4);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(116, 13);
        this.label6.TabIndex = 7;
        this.label6.Text = "Score Result Table";
        this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label7.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label7.Location = new System.Drawing.Point(25, 489);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(165, 13);
        this.label7.TabIndex = 8;
        this.label7.Text = "Short Term Volatility Factor:";
        this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label7, "Epresses the current short term volatility\r\nrelative to the volatility in a longer perspective.\r\n\r\nA higher value means that the volatility\r\nhas increased.");
        // 
        // short_term_textBox
        // 
        this.short_term_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.short_term_textBox.Location = new System.Drawing.Point(213, 126);
        this.short_term_textBox.Name = "short_term_textBox";
        this.short_term_textBox.Size = new System.Drawing.Size(45, 20);
        this.short_term_textBox.TabIndex = 0;
        this.toolTip.SetToolTip(this.short_term_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.short_term_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.short_term_textBox_Validating);
        // 
        // short_term_volfac_textBox
        // 
        this.short_term_volfac_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.short_term_volfac_textBox.Location = new System.Drawing.Point(213, 486);
        this.short_term_volfac_textBox.Name = "volfac_textBox";
        this.short_term_volfac_textBox.Size = new System.Drawing.Size(45, 20);
        this.short_term_volfac_textBox.TabIndex = 11;
        this.toolTip.SetToolTip(this.short_term_volfac_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.short_term_volfac_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.short_term_volfac_textBox_Validating);
        // 
        // short_term_volfac_time_textBox
        // 
        this.short_term_volfac_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.short_term_volfac_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.short_term_volfac_time_textBox.Location = new System.Drawing.Point(124, 506);
        this.short_term_volfac_time_textBox.Name = "volfac_time_textBox";
        this.short_term_volfac_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.short_term_volfac_time_textBox.TabIndex = 12;
        this.toolTip.SetToolTip(this.short_term_volfac_time_textBox, "Time range for the short term volatility.\r\nThe time range for the long term volatility\r\nis set by the \"Volatility\" factor.");
        this.short_term_volfac_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.short_term_volfac_time_textBox_Validating);
        // 
        // ann_textBox
        // 
        this.ann_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.ann_textBox.Location = new System.Drawing.Point(213, 366);
        this.ann_textBox.Name = "ann_textBox";
        this.ann_textBox.Size = new System.Drawing.Size(45, 20);
        this.ann_textBox.TabIndex = 6;
        this.toolTip.SetToolTip(this.ann_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.ann_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.ann_textBox_Validating);
        // 
        // long_term_textBox
        // 
        this.long_term_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.long_term_textBox.Location = new System.Drawing.Point(213, 246);
        this.long_term_textBox.Name = "long_term_textBox";
        this.long_term_textBox.Size = new System.Drawing.Size(45, 20);
        this.long_term_textBox.TabIndex = 4;
        this.toolTip.SetToolTip(this.long_term_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.long_term_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.long_term_textBox_Validating);
        // 
        // medium_term_textBox
        // 
        this.medium_term_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.medium_term_textBox.Location = new System.Drawing.Point(213, 186);
        this.medium_term_textBox.Name = "medium_term_textBox";
        this.medium_term_textBox.Size = new System.Drawing.Size(45, 20);
        this.medium_term_textBox.TabIndex = 2;
        this.toolTip.SetToolTip(this.medium_term_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.medium_term_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.medium_term_textBox_Validating);
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label8.Location = new System.Drawing.Point(57, 159);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(68, 13);
        this.label8.TabIndex = 15;
        this.label8.Text = "Time Range:";
        this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label9.Location = new System.Drawing.Point(57, 388);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(68, 13);
        this.label9.TabIndex = 16;
        this.label9.Text = "Time Range:";
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label10.Location = new System.Drawing.Point(57, 280);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(68, 13);
        this.label10.TabIndex = 17;
        this.label10.Text = "Time Range:";
        this.toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label11.Location = new System.Drawing.Point(57, 449);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(68, 13);
        this.label11.TabIndex = 18;
        this.label11.Text = "Time Range:";
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label12.Location = new System.Drawing.Point(57, 508);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(68, 13);
        this.label12.TabIndex = 19;
        this.label12.Text = "Time Range:";
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label13.Location = new System.Drawing.Point(57, 219);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(68, 13);
        this.label13.TabIndex = 20;
        this.label13.Text = "Time Range:";
        this.toolTip.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
        // 
        // short_term_time_textBox
        // 
        this.short_term_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.short_term_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.short_term_time_textBox.Location = new System.Drawing.Point(124, 157);
        this.short_term_time_textBox.Name = "short_term_time_textBox";
        this.short_term_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.short_term_time_textBox.TabIndex = 1;
        this.toolTip.SetToolTip(this.short_term_time_textBox, resources.GetString("short_term_time_textBox.ToolTip"));
        this.short_term_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.short_term_time_textBox_Validating);
        // 
        // volatility_textBox
        // 
        this.volatility_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.volatility_textBox.Location = new System.Drawing.Point(213, 426);
        this.volatility_textBox.Name = "volatility_textBox";
        this.volatility_textBox.Size = new System.Drawing.Size(45, 20);
        this.volatility_textBox.TabIndex = 8;
        this.toolTip.SetToolTip(this.volatility_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.volatility_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.volatility_textBox_Validating);
        // 
        // volatility_time_textBox
        // 
        this.volatility_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.volatility_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.volatility_time_textBox.Location = new System.Drawing.Point(124, 447);
        this.volatility_time_textBox.Name = "volatility_time_textBox";
        this.volatility_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.volatility_time_textBox.TabIndex = 10;
        this.toolTip.SetToolTip(this.volatility_time_textBox, "Time range used when calculating\r\nvolatility");
        this.volatility_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.volatility_time_textBox_Validating);
        // 
        // ann_time_textBox
        // 
        this.ann_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ann_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.ann_time_textBox.Location = new System.Drawing.Point(124, 386);
        this.ann_time_textBox.Name = "ann_time_textBox";
        this.ann_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.ann_time_textBox.TabIndex = 7;
        this.toolTip.SetToolTip(this.ann_time_textBox, "Time range should not be under 300 days.");
        this.ann_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.ann_time_textBox_Validating);
        // 
        // long_term_time_textBox
        // 
        this.long_term_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.long_term_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.long_term_time_textBox.Location = new System.Drawing.Point(124, 278);
        this.long_term_time_textBox.Name = "long_term_time_textBox";
        this.long_term_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.long_term_time_textBox.TabIndex = 5;
        this.toolTip.SetToolTip(this.long_term_time_textBox, resources.GetString("long_term_time_textBox.ToolTip"));
        this.long_term_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.long_term_time_textBox_Validating);
        // 
        // medium_term_time_textBox
        // 
        this.medium_term_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.medium_term_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.medium_term_time_textBox.Location = new System.Drawing.Point(124, 217);
        this.medium_term_time_textBox.Name = "medium_term_time_textBox";
        this.medium_term_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.medium_term_time_textBox.TabIndex = 3;
        this.toolTip.SetToolTip(this.medium_term_time_textBox, resources.GetString("medium_term_time_textBox.ToolTip"));
        this.medium_term_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.medium_term_time_textBox_Validating);
        // 
        // start_scan_button
        // 
        this.start_scan_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.start_scan_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.start_scan_button.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.start_scan_button.Location = new System.Drawing.Point(587, 653);
        this.start_scan_button.Name = "start_scan_button";
        this.start_scan_button.Size = new System.Drawing.Size(85, 38);
        this.start_scan_button.TabIndex = 14;
        this.start_scan_button.Text = "Start\r\nScan";
        this.start_scan_button.UseVisualStyleBackColor = true;
        this.start_scan_button.Click += new System.EventHandler(this.start_scan_button_Click);
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label14.Location = new System.Drawing.Point(174, 159);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(29, 13);
        this.label14.TabIndex = 28;
        this.label14.Text = "days";
        this.toolTip.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label15.Location = new System.Drawing.Point(174, 449);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(29, 13);
        this.label15.TabIndex = 29;
        this.label15.Text = "days";
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label16.Location = new System.Drawing.Point(174, 508);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(29, 13);
        this.label16.TabIndex = 30;
        this.label16.Text = "days";
        // 
        // label17
        // 
        this.label17.AutoSize = true;
        this.label17.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label17.Location = new System.Drawing.Point(174, 388);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(29, 13);
        this.label17.TabIndex = 31;
        this.label17.Text = "days";
        // 
        // label18
        // 
        this.label18.AutoSize = true;
        this.label18.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label18.Location = new System.Drawing.Point(174, 280);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(29, 13);
        this.label18.TabIndex = 32;
        this.label18.Text = "days";
        this.toolTip.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
        // 
        // label19
        // 
        this.label19.AutoSize = true;
        this.label19.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label19.Location = new System.Drawing.Point(174, 219);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(29, 13);
        this.label19.TabIndex = 33;
        this.label19.Text = "days";
        this.toolTip.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
        // 
        // label20
        // 
        this.label20.AutoSize = true;
        this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label20.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label20.Location = new System.Drawing.Point(214, 105);
        this.label20.Name = "label20";
        this.label20.Size = new System.Drawing.Size(47, 13);
        this.label20.TabIndex = 34;
        this.label20.Text = "Weight";
        this.toolTip.SetToolTip(this.label20, "Faktorernas vikt avgör deras betydelse.\r\nEn vikt på 50% gör att en specifik faktor\r\nfår dubbelt så stor betydelse som en\r\nvikt på 25%.\r\n\r\nBara heltal är tillåtna.");
        // 
        // adjust_weight_button
        // 
        this.adjust_weight_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.adjust_weight_button.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.adjust_weight_button.Location = new System.Drawing.Point(204, 653);
        this.adjust_weight_button.Name = "adjust_weight_button";
        this.adjust_weight_button.Size = new System.Drawing.Size(65, 37);
        this.adjust_weight_button.TabIndex = 13;
        this.adjust_weight_button.Text = "Normalize\r\nWeights";
        this.toolTip.SetToolTip(this.adjust_weight_button, "Normalizes the sum of the weights to 100.");
        this.adjust_weight_button.UseVisualStyleBackColor = true;
        this.adjust_weight_button.Click += new System.EventHandler(this.weight_adjust_Click);
        // 
        // label21
        // 
        this.label21.AutoSize = true;
        this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label21.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label21.Location = new System.Drawing.Point(9, 52);
        this.label21.Name = "label21";
        this.label21.Size = new System.Drawing.Size(101, 13);
        this.label21.TabIndex = 36;
        this.label21.Text = "Last Global Day:";
        this.toolTip.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
        // 
        // label22
        // 
        this.label22.AutoSize = true;
        this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label22.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label22.Location = new System.Drawing.Point(9, 34);
        this.label22.Name = "label22";
        this.label22.Size = new System.Drawing.Size(101, 13);
        this.label22.TabIndex = 37;
        this.label22.Text = "First Global Day:";
        this.toolTip.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
        // 
        // label23
        // 
        this.label23.AutoSize = true;
        this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label23.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label23.Location = new System.Drawing.Point(9, 16);
        this.label23.Name = "label23";
        this.label23.Size = new System.Drawing.Size(56, 13);
        this.label23.TabIndex = 38;
        this.label23.Text = "Equities:";
        this.toolTip.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.global_time_range_label);
        this.groupBox1.Controls.Add(this.label25);
        this.groupBox1.Controls.Add(this.equities_label);
        this.groupBox1.Controls.Add(this.first_date_label);
        this.groupBox1.Controls.Add(this.last_date_label);
        this.groupBox1.Controls.Add(this.label22);
        this.groupBox1.Controls.Add(this.label23);
        this.groupBox1.Controls.Add(this.label21);
        this.groupBox1.Location = new System.Drawing.Point(52, 3);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(206, 92);
        this.groupBox1.TabIndex = 39;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Portfolio";
        this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
        // 
        // global_time_range_label
        // 
        this.global_time_range_label.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.global_time_range_label.Location = new System.Drawing.Point(127, 70);
        this.global_time_range_label.Name = "global_time_range_label";
        this.global_time_range_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.global_time_range_label.Size = new System.Drawing.Size(69, 13);
        this.global_time_range_label.TabIndex = 44;
        this.global_time_range_label.Text = "99999 days";
        this.toolTip.SetToolTip(this.global_time_range_label, resources.GetString("global_time_range_label.ToolTip"));
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label25.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label25.Location = new System.Drawing.Point(9, 70);
        this.label25.Name = "label25";
        this.label25.Size = new System.Drawing.Size(119, 13);
        this.label25.TabIndex = 43;
        this.label25.Text = "Global Time Range:";
        this.toolTip.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
        // 
        // equities_label
        // 
        this.equities_label.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.equities_label.Location = new System.Drawing.Point(127, 16);
        this.equities_label.Name = "equities_label";
        this.equities_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.equities_label.Size = new System.Drawing.Size(69, 13);
        this.equities_label.TabIndex = 40;
        this.equities_label.Text = "999";
        this.toolTip.SetToolTip(this.equities_label, resources.GetString("equities_label.ToolTip"));
        // 
        // first_date_label
        // 
        this.first_date_label.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.first_date_label.Location = new System.Drawing.Point(127, 34);
        this.first_date_label.Name = "first_date_label";
        this.first_date_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.first_date_label.Size = new System.Drawing.Size(69, 13);
        this.first_date_label.TabIndex = 41;
        this.first_date_label.Text = "1977-04-04";
        this.toolTip.SetToolTip(this.first_date_label, resources.GetString("first_date_label.ToolTip"));
        // 
        // last_date_label
        // 
        this.last_date_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.last_date_label.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.last_date_label.Location = new System.Drawing.Point(121, 52);
        this.last_date_label.Name = "last_date_label";
        this.last_date_label.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.last_date_label.Size = new System.Drawing.Size(75, 13);
        this.last_date_label.TabIndex = 42;
        this.last_date_label.Text = "1980-12-08";
        this.toolTip.SetToolTip(this.last_date_label, resources.GetString("last_date_label.ToolTip"));
        // 
        // label27
        // 
        this.label27.AutoSize = true;
        this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label27.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label27.Location = new System.Drawing.Point(49, 105);
        this.label27.Name = "label27";
        this.label27.Size = new System.Drawing.Size(43, 13);
        this.label27.TabIndex = 40;
        this.label27.Text = "Factor";
        // 
        // save_button
        // 
        this.save_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.save_button.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.save_button.Location = new System.Drawing.Point(815, 715);
        this.save_button.Name = "save_button";
        this.save_button.Size = new System.Drawing.Size(83, 23);
        this.save_button.TabIndex = 15;
        this.save_button.Text = "Save Settings";
        this.toolTip.SetToolTip(this.save_button, "To save your settings permanently\r\nyou have to save your settings in\r\nthe main window as well.");
        this.save_button.UseVisualStyleBackColor = true;
        this.save_button.Click += new System.EventHandler(this.save_button_Click);
        // 
        // volatility_comboBox
        // 
        this.volatility_comboBox.AllowDrop = true;
        this.volatility_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.volatility_comboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.volatility_comboBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.volatility_comboBox.FormattingEnabled = true;
        this.volatility_comboBox.Items.AddRange(new object[] {
        "Minimize",
        "Maximize"});
        this.volatility_comboBox.Location = new System.Drawing.Point(124, 426);
        this.volatility_comboBox.Name = "volatility_comboBox";
        this.volatility_comboBox.Size = new System.Drawing.Size(79, 20);
        this.volatility_comboBox.TabIndex = 9;
        this.toolTip.SetToolTip(this.volatility_comboBox, "Minimize: Lower volatility produces higher score\r\nMaximize: Higher volatility produces higher score");
        this.volatility_comboBox.SelectedValueChanged += new System.EventHandler(this.volatility_comboBox_SelectedValueChanged);
        // 
        // toolTip
        // 
        this.toolTip.AutomaticDelay = 900;
        this.toolTip.AutoPopDelay = 12000;
        this.toolTip.InitialDelay = 900;
        this.toolTip.IsBalloon = true;
        this.toolTip.ReshowDelay = 300;
        // 
        // save_file_button
        // 
        this.save_file_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.save_file_button.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.save_file_button.Location = new System.Drawing.Point(904, 653);
        this.save_file_button.Name = "save_file_button";
        this.save_file_button.Size = new System.Drawing.Size(79, 21);
        this.save_file_button.TabIndex = 42;
        this.save_file_button.Text = "Save Results";
        this.toolTip.SetToolTip(this.save_file_button, "Save results to an Excel or a text file");
        this.save_file_button.UseVisualStyleBackColor = true;
        this.save_file_button.Click += new System.EventHandler(this.save_file_button_Click);
        // 
        // hurst_textBox
        // 
        this.hurst_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.hurst_textBox.Location = new System.Drawing.Point(213, 606);
        this.hurst_textBox.Name = "hurst_textBox";
        this.hurst_textBox.Size = new System.Drawing.Size(45, 20);
        this.hurst_textBox.TabIndex = 45;
        this.toolTip.SetToolTip(this.hurst_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.hurst_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.hurst_textBox_Validating);
        // 
        // covariance_comboBox
        // 
        this.covariance_comboBox.AllowDrop = true;
        this.covariance_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.covariance_comboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.covariance_comboBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.covariance_comboBox.FormattingEnabled = true;
        this.covariance_comboBox.Items.AddRange(new object[] {
        "Minimize",
        "Maximize"});
        this.covariance_comboBox.Location = new System.Drawing.Point(124, 546);
        this.covariance_comboBox.Name = "covariance_comboBox";
        this.covariance_comboBox.Size = new System.Drawing.Size(79, 20);
        this.covariance_comboBox.TabIndex = 48;
        this.toolTip.SetToolTip(this.covariance_comboBox, "Minimize: Lower beta produces higher score\r\nMaximize: Higher beta produces higher score");
        this.covariance_comboBox.SelectedIndexChanged += new System.EventHandler(this.covariance_comboBox_SelectedIndexChanged);
        // 
        // covariance_time_textBox
        // 
        this.covariance_time_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.covariance_time_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.covariance_time_textBox.Location = new System.Drawing.Point(124, 567);
        this.covariance_time_textBox.Name = "covariance_time_textBox";
        this.covariance_time_textBox.Size = new System.Drawing.Size(48, 18);
        this.covariance_time_textBox.TabIndex = 49;
        this.toolTip.SetToolTip(this.covariance_time_textBox, "Time range used when calculating\r\nthe Beta Coefficient.");
        this.covariance_time_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.covariance_time_validating);
        // 
        // covariance_textBox
        // 
        this.covariance_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.covariance_textBox.Location = new System.Drawing.Point(213, 546);
        this.covariance_textBox.Name = "covariance_textBox";
        this.covariance_textBox.Size = new System.Drawing.Size(45, 20);
        this.covariance_textBox.TabIndex = 47;
        this.toolTip.SetToolTip(this.covariance_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.covariance_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.covariance_textBox_Validating);
        // 
        // relativeNormalizationRadio
        // 
        this.relativeNormalizationRadio.AutoSize = true;
        this.relativeNormalizationRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.relativeNormalizationRadio.Location = new System.Drawing.Point(7, 65);
        this.relativeNormalizationRadio.Name = "relative_normalization_radioButton";
        this.relativeNormalizationRadio.Size = new System.Drawing.Size(128, 17);
        this.relativeNormalizationRadio.TabIndex = 1;
        this.relativeNormalizationRadio.TabStop = true;
        this.relativeNormalizationRadio.Text = "Relative normalization";
        this.toolTip.SetToolTip(this.relativeNormalizationRadio, "Normalizes each factor to the same mean (0)\r\nand standard deviation (1).\r\n\r\nMakes it easy to assign weights, but you\r\ncan not read out the exact values of the\r\nfactors.");
        this.relativeNormalizationRadio.UseVisualStyleBackColor = true;
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.groupBox2.Controls.Add(this.absoluteNormalizationRadio);
        this.groupBox2.Controls.Add(this.relativeNormalizationRadio);
        this.groupBox2.Controls.Add(this.noNormalizationRadio);
        this.groupBox2.Location = new System.Drawing.Point(22, 649);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(146, 89);
        this.groupBox2.TabIndex = 53;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Factor Normalization";
        this.toolTip.SetToolTip(this.groupBox2, "Normalization maps each factor to the same\r\nrange making comparisons between factors\r\neasier.\r\n\r\nThe disadvantage is that you can not read\r\nout the exact values of the factors.");
        // 
        // absoluteNormalizationRadio
        // 
        this.absoluteNormalizationRadio.AutoSize = true;
        this.absoluteNormalizationRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.absoluteNormalizationRadio.Location = new System.Drawing.Point(7, 42);
        this.absoluteNormalizationRadio.Name = "absolute_normalization_radioButton";
        this.absoluteNormalizationRadio.Size = new System.Drawing.Size(130, 17);
        this.absoluteNormalizationRadio.TabIndex = 2;
        this.absoluteNormalizationRadio.TabStop = true;
        this.absoluteNormalizationRadio.Text = "Absolute normalization";
        this.toolTip.SetToolTip(this.absoluteNormalizationRadio, resources.GetString("absolute_normalization_radioButton.ToolTip"));
        this.absoluteNormalizationRadio.UseVisualStyleBackColor = true;
        // 
        // noNormalizationRadio
        // 
        this.noNormalizationRadio.AutoSize = true;
        this.noNormalizationRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.noNormalizationRadio.Location = new System.Drawing.Point(7, 19);
        this.noNormalizationRadio.Name = "no_normalization_radioButton";
        this.noNormalizationRadio.Size = new System.Drawing.Size(103, 17);
        this.noNormalizationRadio.TabIndex = 0;
        this.noNormalizationRadio.TabStop = true;
        this.noNormalizationRadio.Text = "No normalization";
        this.toolTip.SetToolTip(this.noNormalizationRadio, resources.GetString("no_normalization_radioButton.ToolTip"));
        this.noNormalizationRadio.UseVisualStyleBackColor = true;
        // 
        // label24
        // 
        this.label24.AutoSize = true;
        this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label24.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label24.Location = new System.Drawing.Point(111, 609);
        this.label24.Name = "label24";
        this.label24.Size = new System.Drawing.Size(98, 13);
        this.label24.TabIndex = 44;
        this.label24.Text = "Hurst Exponent:";
        this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
        // 
        // classification_textBox
        // 
        this.classification_textBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.classification_textBox.Location = new System.Drawing.Point(213, 306);
        this.classification_textBox.Name = "classification_textBox";
        this.classification_textBox.Size = new System.Drawing.Size(45, 20);
        this.classification_textBox.TabIndex = 55;
        this.toolTip.SetToolTip(this.classification_textBox, "The weight of the factors determines\r\nthe importence of them.\r\n\r\nA weight of 50% will make a specific\r\nfactor twice as important as a weight\r\nof 25%.\r\n\r\nOnly integers are allowed.");
        this.classification_textBox.Validating += new System.ComponentModel.CancelEventHandler(this.ACT_textBox_Validating);
        // 
        // label32
        // 
        this.label32.AutoSize = true;
        this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label32.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label32.Location = new System.Drawing.Point(36, 306);
        this.label32.Name = "label32";
        this.label32.Size = new System.Drawing.Size(154, 26);
        this.label32.TabIndex = 54;
        this.label32.Text = "Expected Returns / Day\r\n(Statistical Classification):";
        this.label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTip.SetToolTip(this.label32, "Expected daily returns based on a\r\nclassification of price behaviour and\r\nempirical results for other equities\r\nwith similar behaviour.");
        // 
        // label30
        // 
        this.label30.AutoSize = true;
        this.label30.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label30.Location = new System.Drawing.Point(19, 339);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(46, 13);
        this.label30.TabIndex = 56;
        this.label30.Text = "Horizon:";
        this.toolTip.SetToolTip(this.label30, "* Exp. Returns one day ahead\r\n* Exp. Returns/day one week ahead\r\n* Exp. Returns/day one month ahead");
        // 
        // oneDayRadio
        // 
        this.oneDayRadio.AutoSize = true;
        this.oneDayRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.oneDayRadio.Location = new System.Drawing.Point(71, 337);
        this.oneDayRadio.Name = "radioButton1d";
        this.oneDayRadio.Size = new System.Drawing.Size(51, 17);
        this.oneDayRadio.TabIndex = 57;
        this.oneDayRadio.TabStop = true;
        this.oneDayRadio.Text = "1 day";
        this.toolTip.SetToolTip(this.oneDayRadio, "* Exp. Returns one day ahead\r\n* Exp. Returns/day one week ahead\r\n* Exp. Returns/day one month ahead");
        this.oneDayRadio.UseVisualStyleBackColor = true;
        // 
        // oneWeekRadio
        // 
        this.oneWeekRadio.AutoSize = true;
        this.oneWeekRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.oneWeekRadio.Location = new System.Drawing.Point(125, 337);
        this.oneWeekRadio.Name = "radioButton1w";
        this.oneWeekRadio.Size = new System.Drawing.Size(60, 17);
        this.oneWeekRadio.TabIndex = 58;
        this.oneWeekRadio.TabStop = true;
        this.oneWeekRadio.Text = "1 week";
        this.toolTip.SetToolTip(this.oneWeekRadio, "* Exp. Returns one day ahead\r\n* Exp. Returns/day one week ahead\r\n* Exp. Returns/day one month ahead");
        this.oneWeekRadio.UseVisualStyleBackColor = true;
        // 
        // oneMonthRadio
        // 
        this.oneMonthRadio.AutoSize = true;
        this.oneMonthRadio.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.oneMonthRadio.Location = new System.Drawing.Point(188, 337);
        this.oneMonthRadio.Name = "radioButton1m";
        this.oneMonthRadio.Size = new System.Drawing.Size(63, 17);
        this.oneMonthRadio.TabIndex = 59;
        this.oneMonthRadio.TabStop = true;
        this.oneMonthRadio.Text = "1 month";
        this.toolTip.SetToolTip(this.oneMonthRadio, "* Exp. Returns one day ahead\r\n* Exp. Returns/day one week ahead\r\n* Exp. Returns/day one month ahead");
        this.oneMonthRadio.UseVisualStyleBackColor = true;
        // 
        // label29
        // 
        this.label29.AutoSize = true;
        this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label29.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.label29.Location = new System.Drawing.Point(15, 549);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(106, 13);
        this.label29.TabIndex = 46;
        this.label29.Text = "Beta  Coefficient:";
        this.toolTip.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
        // 
        // diff_comboBox
        // 
        this.diff_comboBox.AllowDrop = true;
        this.diff_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.diff_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.diff_comboBox.Enabled = false;
        this.diff_comboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.diff_comboBox.ForeColor = System.Drawing.Color.FromArgb(83, 80, 70);
        this.diff_comboBox.FormattingEnabled = true;
        this.diff_comboBox.Items.AddRange(new object[] {
        "Minimize",
        "Maximize"});
        this.diff_comboBox.Location = new System.Drawing.Point(284, 720);
        this.diff_comboBox.Name = "diff_comboBox";
        this.diff_comboBox.Size = new System.Drawing.Size(194, 20);
        this.diff_comboBox.TabIndex = 60;
        this.toolTip.SetToolTip(this.diff_comboBox, "Compare values in the score-table to\r\na selected equity.\r\n\r\nValues shown will be the difference\r\ncompared to this selected equity.");
        this.diff_comboBox.SelectedIndexChanged += new System.EventHandler(this.diff_comboBox_SelectedIndexChanged);
        // 
        // diff_checkBox
        // 
        this.diff_checkBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.diff_checkBox.AutoSize = true;
        this.diff_checkBox.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.diff_checkBox.Location = new System.Drawing.Point(174, 721);
        this.diff_checkBox.Name = "diff_checkBox";
        this.diff_checkBox.Size = new System.Drawing.Size(114, 17);
        this.diff_checkBox.TabIndex = 61;
        this.diff_checkBox.Text = "Compare equity to:";
        this.toolTip.SetToolTip(this.diff_checkBox, "Compare values in the score-table to\r\na selected equity.\r\n\r\nValues shown will be the difference\r\ncompared to this selected equity.");
        this.diff_checkBox.UseVisualStyleBackColor = true;
        this.diff_checkBox.CheckedChanged += new System.EventHandler(this.diff_checkBox_CheckedChanged);
        // 
        // worker
        // 
        this.worker.WorkerReportsProgress = true;
        this.worker.WorkerSupportsCancellation = true;
        this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.background_doWork);
        this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
        this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.background_doWorkReportProgress);
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.DefaultExt = "xls";
        this.saveFileDialog.Filter = "Text file (*.txt)|*.txt|Excel file (*.xls)|*.xls|All files (*.*)|*.*";
        this.saveFileDialog.RestoreDirectory = true;
        this.saveFileDialog.Title = "Select text/Excel file to save results to";
        // 
        // label26
        // 
        this.label26.AutoSize = true;
        this.label26.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label26.Location = new System.Drawing.Point(174, 569);
        this.label26.Name = "label26";
        this.label26.Size = new System.Drawing.Size(29, 13);
        this.label26.TabIndex = 51;
        this.label26.Text = "days";
        // 
        // label28
        // 
        this.label28.AutoSize = true;
        this.label28.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        this.label28.Location = new System.Drawing.Point(57, 569);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(68, 13);
        this.label28.TabIndex = 50;
        this.label28.Text = "Time Range:";
        // 
        // final_result_table
        // 
        this.final_result_table.AllowUserToAddRows = false;
        this.final_result_table.AllowUserToDeleteRows = false;
        this.final_result_table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.final_result_table.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        this.final_result_table.BackgroundColor = System.Drawing.Color.White;
        this.final_result_table.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(93, 90, 80);
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.final_result_table.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.final_result_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.final_result_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.equity_column,
        this.score_column,
        this.short_term_column,
        this.medium_term_column,
        this.long_term_column,
        this.classification_column,
        this.ann_column,
        this.volatility_column,
        this.short_term_volfac_column,
        this.beta_column,
        this.hurst_column});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.final_result_table.DefaultCellStyle = dataGridViewCellStyle2;
        this.final_result_table.Location = new System.Drawing.Point(284, 20);
        this.final_result_table.Name = "dataGridView1";
        this.final_result_table.ReadOnly = true;
        this.final_result_table.RowHeadersVisible = false;
        this.final_result_table.RowTemplate.Height = 23;
        this.final_result_table.ShowRowErrors = false;
        this.final_result_table.Size = new System.Drawing.Size(699, 607);
        this.final_result_table.TabIndex = 52;
        // 
        // equity_column
        // 
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        this.equity_column.DefaultCellStyle = dataGridViewCellStyle3;
        this.equity_column.HeaderText = "Equity";
        this.equity_column.Name = "equity_column";
        this.equity_column.ReadOnly = true;
        this.equity_column.Width = 140;
        // 
        // score_column
        // 
        dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(50, 70, 180);
        dataGridViewCellStyle4.Format = "P2";
        dataGridViewCellStyle4.NullValue = null;
        this.score_column.DefaultCellStyle = dataGridViewCellStyle4;
        this.score_column.DividerWidth = 1;
        this.score_column.HeaderText = "Score";
        this.score_column.Name = "score_column";
        this.score_column.ReadOnly = true;
        this.score_column.Width = 58;
        // 
        // short_term_column
        // 
        dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle5.Format = "P2";
        dataGridViewCellStyle5.NullValue = null;
        this.short_term_column.DefaultCellStyle = dataGridViewCellStyle5;
        this.short_term_column.HeaderText = "Short";
        this.short_term_column.Name = "short_term_column";
        this.short_term_column.ReadOnly = true;
        this.short_term_column.ToolTipText = "Short Term Adaptive Trend";
        this.short_term_column.Width = 54;
        // 
        // medium_term_column
        // 
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle6.Format = "P2";
        dataGridViewCellStyle6.NullValue = null;
        this.medium_term_column.DefaultCellStyle = dataGridViewCellStyle6;
        this.medium_term_column.HeaderText = "Medium";
        this.medium_term_column.Name = "medium_term_column";
        this.medium_term_column.ReadOnly = true;
        this.medium_term_column.ToolTipText = "Medium Term Adaptive Trend";
        this.medium_term_column.Width = 54;
        // 
        // long_term_column
        // 
        dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle7.Format = "P2";
        this.long_term_column.DefaultCellStyle = dataGridViewCellStyle7;
        this.long_term_column.HeaderText = "Long";
        this.long_term_column.Name = "long_term_column";
        this.long_term_column.ReadOnly = true;
        this.long_term_column.ToolTipText = "Long Term Adaptive Trend";
        this.long_term_column.Width = 54;
        // 
        // classification_column
        // 
        dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle8.Format = "P2";
        this.classification_column.DefaultCellStyle = dataGridViewCellStyle8;
        this.classification_column.HeaderText = "ExpRet/Day";
        this.classification_column.Name = "classification_column";
        this.classification_column.ReadOnly = true;
        this.classification_column.ToolTipText = "Expected Returns/Day (statistical classification)";
        this.classification_column.Width = 54;
        // 
        // ann_column
        // 
        dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle9.Format = "P2";
        this.ann_column.DefaultCellStyle = dataGridViewCellStyle9;
        this.ann_column.HeaderText = "ANN";
        this.ann_column.Name = "ann_column";
        this.ann_column.ReadOnly = true;
        this.ann_column.ToolTipText = "Artificial Neural Network";
        this.ann_column.Width = 54;
        // 
        // volatility_column
        // 
        dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle10.Format = "P2";
        this.volatility_column.DefaultCellStyle = dataGridViewCellStyle10;
        this.volatility_column.HeaderText = "Volatility";
        this.volatility_column.Name = "volatility_column";
        this.volatility_column.ReadOnly = true;
        this.volatility_column.Width = 54;
        // 
        // short_term_volfac_column
        // 
        dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle11.Format = "P2";
        this.short_term_volfac_column.DefaultCellStyle = dataGridViewCellStyle11;
        this.short_term_volfac_column.HeaderText = "Vol.Fac.";
        this.short_term_volfac_column.Name = "short_term_volfac_column";
        this.short_term_volfac_column.ReadOnly = true;
        this.short_term_volfac_column.ToolTipText = "Short Term Volatility Factor";
        this.short_term_volfac_column.Width = 54;
        // 
        // beta_column
        // 
        dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle12.Format = "P2";
        this.beta_column.DefaultCellStyle = dataGridViewCellStyle12;
        this.beta_column.HeaderText = "Beta";
        this.beta_column.Name = "beta_column";
        this.beta_column.ReadOnly = true;
        this.beta_column.ToolTipText = "Beta Coefficient";
        this.beta_column.Width = 54;
        // 
        // hurst_column
        // 
        this.hurst_column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        dataGridViewCellStyle13.Format = "P2";
        this.hurst_column.DefaultCellStyle = dataGridViewCellStyle13;
        this.hurst_column.HeaderText = "Hurst";
        this.hurst_column.MinimumWidth = 50;
        this.hurst_column.Name = "hurst_column";
        this.hurst_column.ReadOnly = true;
        this.hurst_column.ToolTipText = "Hurst Exponent";
        // 
        // panel1
        // 
        this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.panel1.AutoScroll = true;
        this.panel1.Controls.Add(this.short_term_time_textBox);
        this.panel1.Controls.Add(this.medium_term_time_textBox);
        this.panel1.Controls.Add(this.long_term_time_textBox);
        this.panel1.Controls.Add(this.short_term_volfac_time_textBox);
        this.panel1.Controls.Add(this.volatility_time_textBox);
        this.panel1.Controls.Add(this.ann_time_textBox);
        this.panel1.Controls.Add(this.groupBox1);
        this.panel1.Controls.Add(this.label12);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.oneMonthRadio);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.oneWeekRadio);
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.oneDayRadio);
        this.panel1.Controls.Add(this.label4);
        this.panel1.Controls.Add(this.label30);
        this.panel1.Controls.Add(this.label5);
        this.panel1.Controls.Add(this.classification_textBox);
        this.panel1.Controls.Add(this.label7);
        this.panel1.Controls.Add(this.label32);
        this.panel1.Controls.Add(this.short_term_textBox);
        this.panel1.Controls.Add(this.short_term_volfac_textBox);
        this.panel1.Controls.Add(this.covariance_comboBox);
        this.panel1.Controls.Add(this.ann_textBox);
        this.panel1.Controls.Add(this.label26);
        this.panel1.Controls.Add(this.long_term_textBox);
        this.panel1.Controls.Add(this.covariance_time_textBox);
        this.panel1.Controls.Add(this.medium_term_textBox);
        this.panel1.Controls.Add(this.covariance_textBox);
        this.panel1.Controls.Add(this.label8);
        this.panel1.Controls.Add(this.label28);
        this.panel1.Controls.Add(this.label9);
        this.panel1.Controls.Add(this.label29);
        this.panel1.Controls.Add(this.label10);
        this.panel1.Controls.Add(this.hurst_textBox);
        this.panel1.Controls.Add(this.label11);
        this.panel1.Controls.Add(this.label24);
        this.panel1.Controls.Add(this.label13);
        this.panel1.Controls.Add(this.volatility_comboBox);
        this.panel1.Controls.Add(this.volatility_textBox);
        this.panel1.Controls.Add(this.label27);
        this.panel1.Controls.Add(this.label20);
        this.panel1.Controls.Add(this.label14);
        this.panel1.Controls.Add(this.label19);
        this.panel1.Controls.Add(this.label15);
        this.panel1.Controls.Add(this.label18);
        this.panel1.Controls.Add(this.label16);
        this.panel1.Controls.Add(this.label17);
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(280, 631);
        this.panel1.TabIndex = 62;
        // 
        // MarketScanForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(993, 757);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.diff_comboBox);
        this.Controls.Add(this.diff_checkBox);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.final_result_table);
        this.Controls.Add(this.save_file_button);
        this.Controls.Add(this.save_button);
        this.Controls.Add(this.adjust_weight_button);
        this.Controls.Add(this.start_scan_button);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.closeButton);
        this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(785, 500);
        this.Name = "market_scan";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Portfolio Scan";
        this.Load += new System.EventHandler(this.market_scan_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.market_scan_FormClosing);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.final_result_table)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox short_term_textBox;
    private System.Windows.Forms.TextBox short_term_volfac_textBox;
    private System.Windows.Forms.TextBox short_term_volfac_time_textBox;
    private System.Windows.Forms.TextBox ann_textBox;
    private System.Windows.Forms.TextBox long_term_textBox;
    private System.Windows.Forms.TextBox medium_term_textBox;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox short_term_time_textBox;
    private System.Windows.Forms.TextBox volatility_textBox;
    private System.Windows.Forms.TextBox volatility_time_textBox;
    private System.Windows.Forms.TextBox ann_time_textBox;
    private System.Windows.Forms.TextBox long_term_time_textBox;
    private System.Windows.Forms.TextBox medium_term_time_textBox;
    private System.Windows.Forms.Button start_scan_button;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Button adjust_weight_button;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label equities_label;
    private System.Windows.Forms.Label first_date_label;
    private System.Windows.Forms.Label last_date_label;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label global_time_range_label;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Button save_button;
    private System.Windows.Forms.ComboBox volatility_comboBox;
    public System.Windows.Forms.ToolTip toolTip;
    private System.ComponentModel.BackgroundWorker worker;
    private System.Windows.Forms.Button save_file_button;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.TextBox hurst_textBox;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.ComboBox covariance_comboBox;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.TextBox covariance_time_textBox;
    private System.Windows.Forms.TextBox covariance_textBox;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.DataGridView final_result_table;
    private System.Windows.Forms.GroupBox groupBox2;
    public System.Windows.Forms.RadioButton absoluteNormalizationRadio;
    public System.Windows.Forms.RadioButton relativeNormalizationRadio;
    public System.Windows.Forms.RadioButton noNormalizationRadio;
    private System.Windows.Forms.TextBox classification_textBox;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.Label label30;
    public System.Windows.Forms.RadioButton oneDayRadio;
    public System.Windows.Forms.RadioButton oneWeekRadio;
    public System.Windows.Forms.RadioButton oneMonthRadio;
    private System.Windows.Forms.ComboBox diff_comboBox;
    private System.Windows.Forms.CheckBox diff_checkBox;
    private System.Windows.Forms.DataGridViewTextBoxColumn equity_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn score_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn short_term_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn medium_term_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn long_term_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn classification_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn ann_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn volatility_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn short_term_volfac_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn beta_column;
    private System.Windows.Forms.DataGridViewTextBoxColumn hurst_column;
    private System.Windows.Forms.Panel panel1;
}
