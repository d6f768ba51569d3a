/*
 * The main window: a menu and a grid of the portfolio's equities, whose selected row is the
 * current equity. It holds the portfolio (database_array and settings, entry i of each belonging
 * to equity i), owns the dialogs and answers their events. The portfolio is loaded at start from
 * the program's folder in the local application data, and saved by File > Save and on exit.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
	internal database_array database_array;
	public settings settings;
	/// <summary>
	/// The folder that RegistrationForm uses for ui.ini; the portfolio file lies beside it.
	/// </summary>
	public string DataFolder;
	public AddEquityForm AddEquityView;
	public DataGridView EquityGrid;
	public MenuStrip MainMenu;
	public ToolStripMenuItem FileMenu;
	public ToolStripMenuItem EquityMenu;
	/// <summary>
	/// Each equity's delay, which RebuildModels gives back to the new holders; set by a read of
	/// the portfolio and by RefreshModels.
	/// </summary>
	private int[] keptDelays;

	public MainForm()
	{
		InitializeComponent();
		DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VelteRen");
		Directory.CreateDirectory(DataFolder);
		LoadProtocolSettings();
		LoadPortfolio();
	}

	private void InitializeComponent()
	{
		this.MainMenu = new MenuStrip();
		this.FileMenu = new ToolStripMenuItem("&File");
		this.EquityMenu = new ToolStripMenuItem("&Equity");
		this.EquityGrid = new DataGridView();
		this.FileMenu.DropDownItems.Add("&Save", null, new EventHandler(this.OnSaveClicked));
		this.FileMenu.DropDownItems.Add("E&xit", null, new EventHandler(this.OnExitClicked));
		this.EquityMenu.DropDownItems.Add("&Add Equity...", null, new EventHandler(this.OnAddEquityClicked));
		this.EquityMenu.DropDownItems.Add("&Remove Equity", null, new EventHandler(this.OnRemoveEquityClicked));
		this.MainMenu.Items.AddRange(new ToolStripItem[] { this.FileMenu, this.EquityMenu });
		this.EquityGrid.Dock = DockStyle.Fill;
		this.EquityGrid.ReadOnly = true;
		this.EquityGrid.AllowUserToAddRows = false;
		this.EquityGrid.AllowUserToDeleteRows = false;
		this.EquityGrid.MultiSelect = false;
		this.EquityGrid.RowHeadersVisible = false;
		this.EquityGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.EquityGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		this.EquityGrid.Columns.Add("Ticker", "Ticker");
		this.EquityGrid.Columns.Add("EquityName", "Name");
		this.EquityGrid.Columns.Add("Prices", "Prices");
		this.EquityGrid.Columns.Add("FirstDate", "First date");
		this.EquityGrid.Columns.Add("LastDate", "Last date");
		this.ClientSize = new Size(640, 400);
		this.Controls.Add(this.EquityGrid);
		this.Controls.Add(this.MainMenu);
		this.MainMenuStrip = this.MainMenu;
		InitializeModelsMenu();
		InitializeBackTestMenu();
		InitializeBestModelsMenu();
		InitializePortfolioMenu();
		InitializeOptionsMenu();
		this.Text = "VelteRen";
		this.FormClosing += new FormClosingEventHandler(this.OnMainFormClosing);
		this.Shown += new EventHandler(this.OnMainFormShown);
	}

	/// <summary>
	/// The index of the selected row, which is the current equity, or -1 with none.
	/// </summary>
	public int CurrentIndex
	{
		get
		{
			if (EquityGrid.CurrentRow == null)
			{
				return -1;
			}
			return EquityGrid.CurrentRow.Index;
		}
	}

	/// <summary>
	/// True when an equity is selected; else the user is told to select one.
	/// </summary>
	private bool EquitySelected()
	{
		if (CurrentIndex < 0)
		{
			MessageBox.Show("Select an equity first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		return true;
	}

	private string PortfolioPath
	{
		get { return Path.Combine(DataFolder, "portfolio.dat"); }
	}

	public void LoadPortfolio()
	{
		database_array = new database_array();
		settings = new settings();
		if (File.Exists(PortfolioPath))
		{
			ReadPortfolio(PortfolioPath);
		}
		RebuildModels();
		FillGrid();
	}

	/// <summary>
	/// The portfolio (equities, settings and delays) from a file written by SavePortfolio; false,
	/// after a message and with nothing changed, when the file does not read. A file written
	/// before the delays were kept gives none.
	/// </summary>
	public bool ReadPortfolio(string path)
	{
		try
		{
			using (FileStream stream = File.OpenRead(path))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				database_array loadedData = (database_array)formatter.Deserialize(stream);
				settings loadedSettings = (settings)formatter.Deserialize(stream);
				int[] loadedDelays = stream.Position < stream.Length ? (int[])formatter.Deserialize(stream) : null;
				database_array = loadedData;
				settings = loadedSettings;
				keptDelays = loadedDelays;
			}
			return true;
		}
		catch (Exception ex)
		{
			MessageBox.Show("The portfolio could not be read:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
	}

	public void SavePortfolio()
	{
		SavePortfolio(PortfolioPath);
	}

	/// <summary>
	/// The portfolio (equities, settings and each equity's delay) to path, in the format
	/// ReadPortfolio reads.
	/// </summary>
	public void SavePortfolio(string path)
	{
		using (FileStream stream = File.Create(path))
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, database_array);
			formatter.Serialize(stream, settings);
			formatter.Serialize(stream, Stoch1.delay);
		}
	}

	public void FillGrid()
	{
		EquityGrid.Rows.Clear();
		for (int i = 0; i < database_array.item.Length; i++)
		{
			database equity = database_array.item[i];
			EquityGrid.Rows.Add(equity.name_short, equity.name, equity.kursdata.Length, FormatDate(equity.dates, 0), FormatDate(equity.dates, equity.dates.Length - 1));
		}
	}

	private static string FormatDate(DateTime[] dates, int index)
	{
		if (dates.Length == 0)
		{
			return "";
		}
		return dates[index].ToShortDateString();
	}

	/// <summary>
	/// Appends an equity to the portfolio with a default settings entry, and selects it.
	/// </summary>
	internal void AddEquity(database equity)
	{
		Array.Resize(ref database_array.item, database_array.item.Length + 1);
		database_array.item[database_array.item.Length - 1] = equity;
		settings.AddModel(new int[] { 1, 2, 3, 4, 5 });
		AddModelSeries(database_array.item.Length - 1);
		FillGrid();
		EquityGrid.CurrentCell = EquityGrid.Rows[EquityGrid.Rows.Count - 1].Cells[0];
	}

	/// <summary>
	/// Removes equity index; the windows that hold an equity's number are hidden first, so that
	/// none acts on a stale one.
	/// </summary>
	public void RemoveEquity(int index)
	{
		foreach (Form view in new Form[] { OptionsView, ModelInclusionView, ModelChooserView })
		{
			if (view != null)
			{
				view.Visible = false;
			}
		}
		database_array.RemoveAt(index);
		settings.RemoveModel(index);
		RemoveModelSeries(index);
		FillGrid();
	}

	/// <summary>
	/// Reads one price a line as date TAB price (4/01/2009 TAB 213), in date order, oldest first.
	/// Lines that do not read are skipped; null when none does.
	/// </summary>
	internal static database ReadPriceFile(string path)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		System.Collections.Generic.SortedList<DateTime, double> prices = new System.Collections.Generic.SortedList<DateTime, double>();
		foreach (string line in File.ReadAllLines(path))
		{
			string[] fields = line.Split('\t');
			DateTime date;
			if (fields.Length >= 2 && DateTime.TryParse(fields[0].Trim(), culture, DateTimeStyles.None, out date))
			{
				try
				{
					prices[date.Date] = Module1.ParseInvariantDouble(fields[1].Trim());
				}
				catch (FormatException)
				{
				}
			}
		}
		if (prices.Count == 0)
		{
			return null;
		}
		database equity = new database();
		equity.name_short = Path.GetFileNameWithoutExtension(path);
		equity.name = equity.name_short;
		equity.dates = new DateTime[prices.Count];
		equity.kursdata = new double[prices.Count];
		prices.Keys.CopyTo(equity.dates, 0);
		prices.Values.CopyTo(equity.kursdata, 0);
		return equity;
	}

	private void OnMainFormShown(object sender, EventArgs e)
	{
		CheckForUpdate();
	}

	private void OnSaveClicked(object sender, EventArgs e)
	{
		SavePortfolio();
	}

	private void OnExitClicked(object sender, EventArgs e)
	{
		Close();
	}

	private void OnAddEquityClicked(object sender, EventArgs e)
	{
		if (AddEquityView == null)
		{
			AddEquityView = new AddEquityForm();
			AddEquityView._Deleted += new AddEquityForm.ItemActionHandler(this.OnAddEquityRequested);
			HookAddEquityLists();
		}
		if (AddEquityView.Visible)
		{
			AddEquityView.Activate();
		}
		else
		{
			AddEquityView.Location = new Point(Location.X + 40, Location.Y + 40);
			AddEquityView.Show(this);
		}
	}

	/// <summary>
	/// AddEquityForm raises _Deleted for all three sources: DownloadFilePath set means a file
	/// import, YahooTicker set a Yahoo download, neither the download of the chosen equity.
	/// </summary>
	private void OnAddEquityRequested(object sender, EventArgs e)
	{
		if (!string.IsNullOrEmpty(AddEquityView.DownloadFilePath))
		{
			database equity = null;
			try
			{
				equity = ReadPriceFile(AddEquityView.DownloadFilePath);
			}
			catch (IOException ex)
			{
				MessageBox.Show("The file could not be read:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (equity == null)
			{
				MessageBox.Show("No prices found! Each line must read date<TAB>price.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				AddEquity(equity);
			}
		}
		else if (!string.IsNullOrEmpty(AddEquityView.YahooTicker))
		{
			DownloadYahooTicker(AddEquityView.YahooTicker);
		}
		else
		{
			DownloadChosenEquity();
		}
		AddEquityView.DownloadFilePath = "";
		AddEquityView.YahooTicker = "";
	}

	private void OnRemoveEquityClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		RemoveEquity(CurrentIndex);
	}

	/// <summary>
	/// Saves the portfolio, then disposes the dialogs that hide instead of closing, so that none
	/// of them cancels this close.
	/// </summary>
	private void OnMainFormClosing(object sender, FormClosingEventArgs e)
	{
		SavePortfolio();
		foreach (Form owned in OwnedForms)
		{
			owned.Dispose();
		}
	}
}
