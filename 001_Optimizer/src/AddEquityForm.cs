/*
 * Shows a dialog whose buttons and list choices are handed to the owning window through public
 * events; the dialog itself fills no lists and downloads nothing. The Download button, the ticker
 * download and the file import all raise the same _Deleted event. The ticker and file paths first
 * store their input in YahooTicker or DownloadFilePath, so the handler reads those fields to tell
 * the sources apart. A user's close is cancelled and turned into a hide plus the cancel event, so
 * the host can show the same instance again. The list-update and multi-download buttons raise their
 * events only after checking that the needed combo boxes have a selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class AddEquityForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Set to the chosen file when the import dialog is confirmed and reset to an empty string when
	/// it is cancelled; this class changes it nowhere else.
	/// </summary>
	public string DownloadFilePath;
	/// <summary>
	/// Assigned only after the ticker text passes the empty and placeholder check in
	/// addFavouritesYahoo_Click.
	/// </summary>
	public string YahooTicker;
    public delegate void ItemActionHandler(object sender, EventArgs e);
    /// <summary>
    /// Raised by OnOkClicked, which serves the Download button, the ticker download and the file
    /// import alike.
    /// </summary>
    public event ItemActionHandler _Deleted;
    public event ItemActionHandler _form1addFavouritesCancelClicked;
    public event ItemActionHandler _form1addFavouritesCompanycomboSelectedIndexChanged;
    public event ItemActionHandler _form1addFavouritesSubcategorycomboSelectedIndexChanged;
    public event ItemActionHandler _form1updateItemsClicked;
    public event ItemActionHandler _form1updateCountryClicked;
    public event ItemActionHandler _form1multiClicked;

    /// <summary>
    /// Each On* method raises its event only when a handler is attached, so clicks with no
    /// subscriber do nothing instead of throwing NullReferenceException.
    /// </summary>
    protected void OnOkClicked(object sender, System.EventArgs e)
    {
        if (null != _Deleted)
        {
            _Deleted(sender, e);
        }
    }

    protected void OnHideRequested(object sender, System.EventArgs e)
    {
        if (null != _form1addFavouritesCancelClicked)
        {
            _form1addFavouritesCancelClicked(sender, e);
        }
    }

    protected void OnMarketChanged(object sender, System.EventArgs e)
    {
        if (null != _form1addFavouritesCompanycomboSelectedIndexChanged)
        {
            _form1addFavouritesCompanycomboSelectedIndexChanged(sender, e);
        }
    }

    protected void OnSubCategoryChanged(object sender, System.EventArgs e)
    {
        if (null != _form1addFavouritesSubcategorycomboSelectedIndexChanged)
        {
            _form1addFavouritesSubcategorycomboSelectedIndexChanged(sender, e);
        }
    }

    protected void OnMultiDownloadRequested(object sender, System.EventArgs e)
    {
        if (null != _form1multiClicked)
        {
            _form1multiClicked(sender, e);
        }
    }

    protected void OnMarketUpdateRequested(object sender, System.EventArgs e)
    {
        if (null != _form1updateCountryClicked)
        {
            _form1updateCountryClicked(sender, e);
        }
    }

    protected void OnItemsUpdateRequested(object sender, System.EventArgs e)
    {
        if (null != _form1updateItemsClicked)
        {
            _form1updateItemsClicked(sender, e);
        }
    }

	public AddEquityForm()
	{
		InitializeComponent();
	}

    #region Override inherited functions

    /// <summary>
    /// Only managed cleanup happens when disposing is true; components owns HintToolTip, so it is
    /// disposed with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion


	#region Windows Form Designer generated code
	
	private System.Windows.Forms.Button addFavouritesAddFromFile;
	private System.Windows.Forms.Button addFavouritesCancel;
	private System.Windows.Forms.Button addFavouritesOk;
	private System.Windows.Forms.Label addFavouritesChooseItemLabel;
	private System.Windows.Forms.Label addFavouritesChooseCompanyLabel;
	/// <summary>
	/// Public so the host can fill and read the lists; the dialog never populates them itself.
	/// </summary>
	public System.Windows.Forms.ComboBox ItemComboBox;
	public System.Windows.Forms.ComboBox MarketComboBox;
	public System.Windows.Forms.ToolTip HintToolTip;
    private Button updateItems;
    private OpenFileDialog openFileDialog1;
	private System.Windows.Forms.Button addFavouritesYahoo;
    public TextBox YahooTickerBox;
    private LinkLabel linkLabel;
	private System.Windows.Forms.Label label1;
	public System.Windows.Forms.ComboBox SubCategoryComboBox;
	private System.Windows.Forms.Button button1;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    public Label DemoNoteLabel;
    private Button multi;
    private System.ComponentModel.IContainer components;

	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEquityForm));
        this.addFavouritesAddFromFile = new System.Windows.Forms.Button();
        this.addFavouritesCancel = new System.Windows.Forms.Button();
        this.addFavouritesOk = new System.Windows.Forms.Button();
        this.addFavouritesChooseItemLabel = new System.Windows.Forms.Label();
        this.addFavouritesChooseCompanyLabel = new System.Windows.Forms.Label();
        this.ItemComboBox = new System.Windows.Forms.ComboBox();
        this.MarketComboBox = new System.Windows.Forms.ComboBox();
        this.HintToolTip = new System.Windows.Forms.ToolTip(this.components);
        this.updateItems = new System.Windows.Forms.Button();
        this.addFavouritesYahoo = new System.Windows.Forms.Button();
        this.YahooTickerBox = new System.Windows.Forms.TextBox();
        this.linkLabel = new System.Windows.Forms.LinkLabel();
        this.label1 = new System.Windows.Forms.Label();
        this.SubCategoryComboBox = new System.Windows.Forms.ComboBox();
        this.button1 = new System.Windows.Forms.Button();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.multi = new System.Windows.Forms.Button();
        this.DemoNoteLabel = new System.Windows.Forms.Label();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.SuspendLayout();
        // 
        // addFavouritesAddFromFile
        // 
        this.addFavouritesAddFromFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.addFavouritesAddFromFile.Location = new System.Drawing.Point(220, 45);
        this.addFavouritesAddFromFile.Name = "add_favourites_from_file_button";
        this.addFavouritesAddFromFile.Size = new System.Drawing.Size(83, 34);
        this.addFavouritesAddFromFile.TabIndex = 6;
        this.addFavouritesAddFromFile.Text = "Get from file";
        this.HintToolTip.SetToolTip(this.addFavouritesAddFromFile, "Import data from Excel\r\nfor analysis in VelteRen");
        this.addFavouritesAddFromFile.UseVisualStyleBackColor = true;
        this.addFavouritesAddFromFile.Click += new System.EventHandler(this.addFavouritesAddFromFile_Click);
        // 
        // addFavouritesCancel
        // 
        this.addFavouritesCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.addFavouritesCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.addFavouritesCancel.Location = new System.Drawing.Point(286, 307);
        this.addFavouritesCancel.Name = "add_favourites_cancel_button";
        this.addFavouritesCancel.Size = new System.Drawing.Size(50, 23);
        this.addFavouritesCancel.TabIndex = 3;
        this.addFavouritesCancel.Text = "Cancel";
        this.addFavouritesCancel.UseVisualStyleBackColor = true;
        this.addFavouritesCancel.Click += new System.EventHandler(this.addFavouritesCancel_Click);
        // 
        // addFavouritesOk
        // 
        this.addFavouritesOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.addFavouritesOk.Location = new System.Drawing.Point(221, 151);
        this.addFavouritesOk.Name = "add_favourites_ok_button";
        this.addFavouritesOk.Size = new System.Drawing.Size(83, 23);
        this.addFavouritesOk.TabIndex = 2;
        this.addFavouritesOk.Text = "Download";
        this.addFavouritesOk.UseVisualStyleBackColor = true;
        this.addFavouritesOk.Click += new System.EventHandler(this.addFavouritesOk_Click);
        // 
        // addFavouritesChooseItemLabel
        // 
        this.addFavouritesChooseItemLabel.AutoSize = true;
        this.addFavouritesChooseItemLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.addFavouritesChooseItemLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.addFavouritesChooseItemLabel.Location = new System.Drawing.Point(144, 106);
        this.addFavouritesChooseItemLabel.Name = "add_favourites_choose_item_label";
        this.addFavouritesChooseItemLabel.Size = new System.Drawing.Size(36, 13);
        this.addFavouritesChooseItemLabel.TabIndex = 9;
        this.addFavouritesChooseItemLabel.Text = "Equity";
        this.HintToolTip.SetToolTip(this.addFavouritesChooseItemLabel, "1. Select market first\r\n2. Then select a sub category\r\n3. Finally select the desire" +
                "d equity");
        // 
        // addFavouritesChooseCompanyLabel
        // 
        this.addFavouritesChooseCompanyLabel.AutoSize = true;
        this.addFavouritesChooseCompanyLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.addFavouritesChooseCompanyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.addFavouritesChooseCompanyLabel.Location = new System.Drawing.Point(71, 19);
        this.addFavouritesChooseCompanyLabel.Name = "add_favourites_choose_company_label";
        this.addFavouritesChooseCompanyLabel.Size = new System.Drawing.Size(40, 13);
        this.addFavouritesChooseCompanyLabel.TabIndex = 8;
        this.addFavouritesChooseCompanyLabel.Text = "Market";
        this.HintToolTip.SetToolTip(this.addFavouritesChooseCompanyLabel, "1. Select market first\r\n2. Then select a sub category\r\n3. Finally select the desire" +
                "d equity");
        // 
        // ItemComboBox
        // 
        this.ItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ItemComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ItemComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.ItemComboBox.FormattingEnabled = true;
        this.ItemComboBox.Location = new System.Drawing.Point(21, 120);
        this.ItemComboBox.MaxDropDownItems = 18;
        this.ItemComboBox.Name = "add_favourites_choose_item_combobox";
        this.ItemComboBox.Size = new System.Drawing.Size(283, 21);
        this.ItemComboBox.TabIndex = 1;
        this.HintToolTip.SetToolTip(this.ItemComboBox, "1. Select market first\r\n2. Then select a sub category\r\n3. Finally select the desire" +
                "d equity");
        // 
        // MarketComboBox
        // 
        this.MarketComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.MarketComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.MarketComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.MarketComboBox.FormattingEnabled = true;
        this.MarketComboBox.Location = new System.Drawing.Point(21, 34);
        this.MarketComboBox.MaxDropDownItems = 18;
        this.MarketComboBox.Name = "add_favourites_choose_company_combobox";
        this.MarketComboBox.Size = new System.Drawing.Size(135, 21);
        this.MarketComboBox.TabIndex = 0;
        this.HintToolTip.SetToolTip(this.MarketComboBox, "1. Select market first\r\n2. Then select a sub category\r\n3. Finally select the desire" +
                "d equity");
        this.MarketComboBox.SelectionChangeCommitted += new System.EventHandler(this.addFavouritesChooseCompanyCombo_SelectionChangeCommitted);
        // 
        // HintToolTip
        // 
        this.HintToolTip.AutomaticDelay = 900;
        this.HintToolTip.AutoPopDelay = 12000;
        this.HintToolTip.InitialDelay = 900;
        this.HintToolTip.IsBalloon = true;
        this.HintToolTip.ReshowDelay = 300;
        // 
        // updateItems
        // 
        this.updateItems.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.updateItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.updateItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.updateItems.Location = new System.Drawing.Point(169, 57);
        this.updateItems.Name = "update_items_button";
        this.updateItems.Size = new System.Drawing.Size(62, 19);
        this.updateItems.TabIndex = 7;
        this.updateItems.Text = "Update list";
        this.HintToolTip.SetToolTip(this.updateItems, "Update sub category list\r\nand equity list for the\r\nselected market");
        this.updateItems.UseVisualStyleBackColor = true;
        this.updateItems.Click += new System.EventHandler(this.updateItems_Click);
        // 
        // addFavouritesYahoo
        // 
        this.addFavouritesYahoo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.addFavouritesYahoo.Location = new System.Drawing.Point(19, 45);
        this.addFavouritesYahoo.Name = "yahoo_button";
        this.addFavouritesYahoo.Size = new System.Drawing.Size(83, 34);
        this.addFavouritesYahoo.TabIndex = 5;
        this.addFavouritesYahoo.Text = "Get from\r\nYahoo! Finance";
        this.HintToolTip.SetToolTip(this.addFavouritesYahoo, "Fill out the text box with a correct Yahoo ticker\r\nand press \"Get from Yahoo! Fina" +
                "nce\" to\r\ndownload price data from Yahoo! Finance");
        this.addFavouritesYahoo.UseVisualStyleBackColor = true;
        this.addFavouritesYahoo.Click += new System.EventHandler(this.addFavouritesYahoo_Click);
        // 
        // YahooTickerBox
        // 
        this.YahooTickerBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.YahooTickerBox.Location = new System.Drawing.Point(20, 21);
        this.YahooTickerBox.Name = "yahoo_textBox";
        this.YahooTickerBox.Size = new System.Drawing.Size(81, 20);
        this.YahooTickerBox.TabIndex = 4;
        this.YahooTickerBox.Text = "Yahoo ticker";
        this.YahooTickerBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.HintToolTip.SetToolTip(this.YahooTickerBox, "Fill out the text box with a valid Yahoo ticker\r\nand press \"Get from Yahoo! Financ" +
                "e\" to\r\ndownload price data from Yahoo! Finance");
        this.YahooTickerBox.Enter += new System.EventHandler(this.stockTicker_Enter);
        // 
        // linkLabel
        // 
        this.linkLabel.AutoSize = true;
        this.linkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(70)))), ((int)(((byte)(180)))));
        this.linkLabel.Location = new System.Drawing.Point(32, 78);
        this.linkLabel.Name = "linkLabel1";
        this.linkLabel.Size = new System.Drawing.Size(48, 12);
        this.linkLabel.TabIndex = 10;
        this.linkLabel.TabStop = true;
        this.linkLabel.Text = "Find ticker";
        this.HintToolTip.SetToolTip(this.linkLabel, "Click to find Yahoo! Finance tickers");
        this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.label1.Location = new System.Drawing.Point(204, 19);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(71, 13);
        this.label1.TabIndex = 12;
        this.label1.Text = "Sub Category";
        this.HintToolTip.SetToolTip(this.label1, "1. Select Market first\r\n2. Then select a Sub Category\r\n3. Finally select the desire" +
                "d Equity");
        // 
        // SubCategoryComboBox
        // 
        this.SubCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.SubCategoryComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.SubCategoryComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
        this.SubCategoryComboBox.FormattingEnabled = true;
        this.SubCategoryComboBox.Location = new System.Drawing.Point(169, 34);
        this.SubCategoryComboBox.MaxDropDownItems = 18;
        this.SubCategoryComboBox.Name = "add_favourites_subcategory_combobox";
        this.SubCategoryComboBox.Size = new System.Drawing.Size(135, 21);
        this.SubCategoryComboBox.TabIndex = 11;
        this.HintToolTip.SetToolTip(this.SubCategoryComboBox, "1. Select market first\r\n2. Then select a sub category\r\n3. Finally select the desire" +
                "d equity");
        this.SubCategoryComboBox.SelectionChangeCommitted += new System.EventHandler(this.addFavouritesCompanycontinents_SelectionChangeCommitted);
        // 
        // button1
        // 
        this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.button1.Location = new System.Drawing.Point(21, 57);
        this.button1.Name = "update_country_button";
        this.button1.Size = new System.Drawing.Size(62, 19);
        this.button1.TabIndex = 13;
        this.button1.Text = "Update list";
        this.HintToolTip.SetToolTip(this.button1, "Update market list");
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
        this.openFileDialog1.InitialDirectory = "C:\\";
        this.openFileDialog1.RestoreDirectory = true;
        this.openFileDialog1.Title = "Select text file with stock data";
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.multi);
        this.groupBox1.Controls.Add(this.MarketComboBox);
        this.groupBox1.Controls.Add(this.ItemComboBox);
        this.groupBox1.Controls.Add(this.button1);
        this.groupBox1.Controls.Add(this.addFavouritesChooseCompanyLabel);
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Controls.Add(this.addFavouritesChooseItemLabel);
        this.groupBox1.Controls.Add(this.SubCategoryComboBox);
        this.groupBox1.Controls.Add(this.addFavouritesOk);
        this.groupBox1.Controls.Add(this.updateItems);
        this.groupBox1.Controls.Add(this.DemoNoteLabel);
        this.groupBox1.Location = new System.Drawing.Point(11, 8);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(325, 185);
        this.groupBox1.TabIndex = 14;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Download From List";
        // 
        // multi
        // 
        this.multi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
        this.multi.Location = new System.Drawing.Point(90, 57);
        this.multi.Name = "multi_button";
        this.multi.Size = new System.Drawing.Size(67, 38);
        this.multi.TabIndex = 15;
        this.multi.Text = "Multi\r\nDownload";
        this.multi.UseVisualStyleBackColor = true;
        this.multi.Click += new System.EventHandler(this.multi_Click);
        // 
        // DemoNoteLabel
        // 
        this.DemoNoteLabel.AutoSize = true;
        this.DemoNoteLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
        this.DemoNoteLabel.Location = new System.Drawing.Point(21, 146);
        this.DemoNoteLabel.Name = "demo_label";
        this.DemoNoteLabel.Size = new System.Drawing.Size(105, 26);
        this.DemoNoteLabel.TabIndex = 14;
        this.DemoNoteLabel.Text = "Note! Limited lists for\r\nnon-registered users.";
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.YahooTickerBox);
        this.groupBox2.Controls.Add(this.addFavouritesYahoo);
        this.groupBox2.Controls.Add(this.addFavouritesAddFromFile);
        this.groupBox2.Controls.Add(this.linkLabel);
        this.groupBox2.Location = new System.Drawing.Point(12, 197);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(324, 104);
        this.groupBox2.TabIndex = 15;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Download Directly / Get From File";
        // 
        // AddEquityForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(348, 339);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.addFavouritesCancel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "add_item";
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Add New Equity";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.form1addFavouritesCancelClosing);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.ResumeLayout(false);

	}
	#endregion

	#region Controls event handlers

    /// <summary>
    /// Has the same effect as closing the window: the host is told first, then the form is hidden
    /// but not disposed.
    /// </summary>
    private void addFavouritesCancel_Click(object sender, System.EventArgs e)
    {
        OnHideRequested(this, new EventArgs());
        this.Visible = false;
    }

    private void addFavouritesOk_Click(object sender, System.EventArgs e)
    {
        OnOkClicked(this, new EventArgs());
    }

	private void addFavouritesChooseCompanyCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
	{
        OnMarketChanged(this, new EventArgs());
	}

	private void addFavouritesCompanycontinents_SelectionChangeCommitted(object sender, System.EventArgs e)
	{
        OnSubCategoryChanged(this, new EventArgs());
	}

	/// <summary>
	/// Cancelling a user's close keeps the form and its controls alive; without it a closed form
	/// would be disposed and the host could not show it again. Any other close goes through.
	/// </summary>
	private void form1addFavouritesCancelClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
		{
			return;
		}
		e.Cancel = true;

        OnHideRequested(this, new EventArgs());
        this.Visible = false;
	}

    private void addFavouritesAddFromFile_Click(System.Object sender, System.EventArgs e)
    {
        // The startup path is captured before the dialog opens so it can be restored as the
        // current directory afterwards.
        string currentDirectory = System.Windows.Forms.Application.StartupPath;

        if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
        {
            DownloadFilePath = openFileDialog1.FileName;
            System.IO.Directory.SetCurrentDirectory(currentDirectory);
            // Reuses the Download path, so the host receives _Deleted with DownloadFilePath
            // already set.
            addFavouritesOk_Click(sender, e);
        }
        else
        {
             DownloadFilePath = "";
        }

    }

    private void addFavouritesYahoo_Click(System.Object sender, System.EventArgs e)
    {
        // The placeholder text is cleared when the box gets focus, so it can remain only if the
        // box was never focused. For example, typing ABC stores ABC in YahooTicker and raises
        // _Deleted.
        if (YahooTickerBox.Text == "" || YahooTickerBox.Text == "Yahoo ticker")
        {
            MessageBox.Show("Fill out a valid ticker!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        YahooTicker = YahooTickerBox.Text;
        addFavouritesOk_Click(sender, e);
    }

    /// <summary>
    /// Opens the ticker lookup page in the default browser and marks the link visited; if the
    /// launch throws, the address is shown so the user can open it by hand.
    /// </summary>
    private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start("http://finance.yahoo.com/lookup?");
            linkLabel.LinkVisited = true;
        }
        catch (Exception)
        {
            MessageBox.Show("Starting web browser failed!\nPlease try starting browser manually.\nhttp://finance.yahoo.com/lookup?", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    private void stockTicker_Enter(System.Object sender, System.EventArgs e)
    {
        // Clears whatever is in the box on every focus, including a ticker typed earlier.
        YahooTickerBox.Text = "";
    }

    private void button1_Click(object sender, EventArgs e)
    {
        OnMarketUpdateRequested(this, new EventArgs());
    }
    private void updateItems_Click(object sender, EventArgs e)
    {

        // SelectedIndex is -1 when no market is chosen, so the host is never asked to update items
        // without a market.
        if (MarketComboBox.SelectedIndex != -1)
        {
            OnItemsUpdateRequested(this, new EventArgs());
        }
        else
        {
            MessageBox.Show("You have to select a market first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    private void multi_Click(object sender, EventArgs e)
    {

        // Both the market and the sub category must be selected, even though the message mentions
        // only the market.
        if (MarketComboBox.SelectedIndex != -1 && SubCategoryComboBox.SelectedIndex != -1)
        {
            OnMultiDownloadRequested(this, new EventArgs());
        }
        else
        {
            MessageBox.Show("You must select a market to download from first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

	#endregion
}
