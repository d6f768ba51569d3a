/*
 * MainForm's data jobs of the Options window: import and export of the current equity's prices
 * (date TAB price, one a line), export and import of the portfolio (a date column and a column
 * per ticker), the split adjustment, and backup and restore of all data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

public partial class MainForm
{
	private const string TextFiles = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
	private const string BackupFiles = "Backup (*.bak)|*.bak|All files (*.*)|*.*";

	private void HookOptionsData()
	{
		OptionsView.ImportRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnImportPricesRequested);
		OptionsView.ExportRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnExportPricesRequested);
		OptionsView.ImportPortfolioRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnImportPortfolioRequested);
		OptionsView.ExportPortfolioRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnExportPortfolioRequested);
		OptionsView.SplitRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnSplitRequested);
		OptionsView.BackupRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnBackupRequested);
		OptionsView.RestoreRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnRestoreRequested);
	}

	/// <summary>
	/// The model holders rebuilt for the equities' prices, keeping each equity's delay.
	/// </summary>
	private void RefreshModels()
	{
		keptDelays = (int[])Stoch1.delay.Clone();
		RebuildModels();
		FillGrid();
	}

	/// <summary>
	/// The chosen file's path, or null when the dialog was cancelled.
	/// </summary>
	private string AskSavePath(string title, string filter)
	{
		using (SaveFileDialog dialog = new SaveFileDialog())
		{
			dialog.Title = title;
			dialog.Filter = filter;
			return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
		}
	}

	private void OnImportPricesRequested(object sender, EventArgs e)
	{
		database read = File.Exists(OptionsView.ImportFileName) ? ReadPriceFile(OptionsView.ImportFileName) : null;
		if (read == null)
		{
			MessageBox.Show("No prices found! Each line must read date<TAB>price.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		database_array.item[optionsEquity].kursdata = read.kursdata;
		database_array.item[optionsEquity].dates = read.dates;
		RefreshModels();
	}

	/// <summary>
	/// Equity i's prices as date TAB price lines, as the import reads them.
	/// </summary>
	public void ExportPrices(int i, string path)
	{
		database equity = database_array.item[i];
		CultureInfo culture = new CultureInfo("en-US", false);
		string[] lines = new string[equity.kursdata.Length];
		for (int k = 0; k < lines.Length; k++)
		{
			lines[k] = equity.dates[k].ToString("M/dd/yyyy", culture) + "\t" + equity.kursdata[k].ToString("R", CultureInfo.InvariantCulture);
		}
		File.WriteAllLines(path, lines);
	}

	private void OnExportPricesRequested(object sender, EventArgs e)
	{
		string path = AskSavePath("Export price data", TextFiles);
		if (path != null)
		{
			ExportPrices(optionsEquity, path);
		}
	}

	/// <summary>
	/// Every equity in one tab-delimited file: a header of Date and the tickers, then one line a
	/// date, with the prices of the equities that have one.
	/// </summary>
	public void ExportPortfolio(string path)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		SortedSet<DateTime> days = new SortedSet<DateTime>(database_array.item.SelectMany(equity => equity.dates));
		List<string> lines = new List<string>();
		lines.Add("Date\t" + string.Join("\t", Tickers()));
		foreach (DateTime day in days)
		{
			StringBuilder line = new StringBuilder(day.ToString("M/dd/yyyy", culture));
			foreach (database equity in database_array.item)
			{
				int k = Array.IndexOf(equity.dates, day);
				line.Append("\t" + (k < 0 ? "" : equity.kursdata[k].ToString("R", CultureInfo.InvariantCulture)));
			}
			lines.Add(line.ToString());
		}
		File.WriteAllLines(path, lines.ToArray());
	}

	/// <summary>
	/// A file as ExportPortfolio writes it: an equity of the same ticker gets the file's prices,
	/// the others are added. False, after a message and with nothing changed, when the file is not
	/// in that format.
	/// </summary>
	public bool ImportPortfolio(string path)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		string[][] rows = File.ReadAllLines(path).Where(line => line.Length > 0).Select(line => line.Split('\t')).ToArray();
		List<database> read = new List<database>();
		if (rows.Length > 1 && rows[0].Length > 1 && rows[0][0] == "Date")
		{
			for (int c = 1; c < rows[0].Length; c++)
			{
				SortedList<DateTime, double> prices = new SortedList<DateTime, double>();
				foreach (string[] row in rows.Skip(1))
				{
					DateTime day;
					double price;
					if (row.Length > c && DateTime.TryParse(row[0], culture, DateTimeStyles.None, out day) && double.TryParse(row[c], NumberStyles.Float, CultureInfo.InvariantCulture, out price))
					{
						prices[day.Date] = price;
					}
				}
				database equity = new database();
				equity.name_short = rows[0][c];
				equity.name = rows[0][c];
				equity.dates = prices.Keys.ToArray();
				equity.kursdata = prices.Values.ToArray();
				read.Add(equity);
			}
		}
		if (read.Count == 0 || read.Any(equity => equity.kursdata.Length == 0))
		{
			MessageBox.Show("The file is not a portfolio export: a header of Date and the tickers, then date<TAB>price lines.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		foreach (database equity in read)
		{
			int k = Array.IndexOf(Tickers(), equity.name_short);
			if (k < 0)
			{
				AddEquity(equity);
			}
			else
			{
				database_array.item[k].kursdata = equity.kursdata;
				database_array.item[k].dates = equity.dates;
			}
		}
		RefreshModels();
		return true;
	}

	private void OnExportPortfolioRequested(object sender, EventArgs e)
	{
		string path = AskSavePath("Export portfolio", TextFiles);
		if (path != null)
		{
			ExportPortfolio(path);
		}
	}

	private void OnImportPortfolioRequested(object sender, EventArgs e)
	{
		if (File.Exists(OptionsView.ImportFileName))
		{
			ImportPortfolio(OptionsView.ImportFileName);
		}
	}

	/// <summary>
	/// A plain input: question, an answer box with answer, OK and Cancel; null when cancelled.
	/// </summary>
	private string Ask(string title, string question, string answer)
	{
		using (Form prompt = new Form())
		{
			Label label = new Label();
			TextBox box = new TextBox();
			Button ok = new Button();
			Button cancel = new Button();
			label.SetBounds(12, 12, 300, 32);
			label.Text = question;
			box.SetBounds(12, 48, 300, 20);
			box.Text = answer;
			ok.SetBounds(156, 80, 75, 23);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			cancel.SetBounds(237, 80, 75, 23);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			prompt.Text = title;
			prompt.ClientSize = new System.Drawing.Size(324, 115);
			prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
			prompt.StartPosition = FormStartPosition.CenterParent;
			prompt.MaximizeBox = false;
			prompt.MinimizeBox = false;
			prompt.Controls.AddRange(new Control[] { label, box, ok, cancel });
			prompt.AcceptButton = ok;
			prompt.CancelButton = cancel;
			return prompt.ShowDialog(this) == DialogResult.OK ? box.Text : null;
		}
	}

	/// <summary>
	/// Divides the current equity's prices before date by ratio: 2 for a 2:1 split, a ratio below
	/// 1 for a reverse split.
	/// </summary>
	public void Split(int i, double ratio, DateTime date)
	{
		database equity = database_array.item[i];
		for (int k = 0; k < equity.kursdata.Length; k++)
		{
			if (equity.dates[k] < date)
			{
				equity.kursdata[k] = equity.kursdata[k] / ratio;
			}
		}
		FillGrid();
	}

	private void OnSplitRequested(object sender, EventArgs e)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		string ratioText = Ask("Split Adjustment", "Split ratio (new shares for one old share, e.g. 2 for 2:1):", "2");
		if (ratioText == null)
		{
			return;
		}
		string dateText = Ask("Split Adjustment", "First date at the new price (M/dd/yyyy):", DateTime.Today.ToString("M/dd/yyyy", culture));
		if (dateText == null)
		{
			return;
		}
		double ratio;
		DateTime date;
		if (!double.TryParse(ratioText.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out ratio) || ratio <= 0 || !DateTime.TryParse(dateText, culture, DateTimeStyles.None, out date))
		{
			MessageBox.Show("Enter a ratio above 0 and a date such as 4/01/2009!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		Split(optionsEquity, ratio, date);
	}

	private void OnBackupRequested(object sender, EventArgs e)
	{
		string path = AskSavePath("Make Backup", BackupFiles);
		if (path != null)
		{
			SavePortfolio(path);
		}
	}

	/// <summary>
	/// All data from a backup, after a Yes to replacing it; the grid and the models follow.
	/// </summary>
	public void Restore(string path)
	{
		if (MessageBox.Show("Restoring replaces all your data with the backup. Continue?", "Restore From Backup", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		if (ReadPortfolio(path))
		{
			RebuildModels();
			FillGrid();
			OptionsView.Visible = false;
		}
	}

	private void OnRestoreRequested(object sender, EventArgs e)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Title = "Restore From Backup";
			dialog.Filter = BackupFiles;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				Restore(dialog.FileName);
			}
		}
	}
}
