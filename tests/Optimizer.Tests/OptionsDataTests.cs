/*
 * Checks the data actions reached from the options view: importing one equity's prices or a whole
 * portfolio from an exported file, a price split, restoring a saved portfolio, and the rejection
 * of a file in the wrong format. Each test builds a main form with two imported series, AAA of 40
 * days and BBB of 30, with the first grid row current. It then calls the forms' private handlers
 * through TestSupport.Click and answers dialogs with TestSupport.Answer or CountMessages. The
 * assertions read the equities straight from database_array and from settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class OptionsDataTests : FormTests
{
	/// <summary>
	/// Menu item 4 opens OptionsView; OptionsTests.Open clicks the same item. Making row 0 current
	/// first makes AAA the equity that the imports and the split act on.
	/// </summary>
	private static MainForm WithTwoEquities()
	{
		MainForm main = TestSupport.NewMainForm();
		TestSupport.ImportFile(main, TestSupport.WriteSeries("AAA", 40, t => 10 + 0.25 * t));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("BBB", 30, t => 50 - 0.5 * t));
		main.Show();
		main.EquityGrid.CurrentCell = main.EquityGrid.Rows[0].Cells[0];
		main.MainMenu.Items[4].PerformClick();
		return main;
	}

	[Fact]
	public void ExportedPricesImportBackIntoTheCurrentEquity()
	{
		using (MainForm main = WithTwoEquities())
		{
			string path = Path.GetTempFileName();
			// Writes BBB's 30 prices. The import below lands on AAA because row 0 is current, so
			// AAA ends with BBB's prices and dates.
			main.ExportPrices(1, path);
			main.OptionsView.ImportFileName = path;
			TestSupport.Click(main.OptionsView, "RaiseImportRequested");
			Assert.Equal(main.database_array.item[1].kursdata, main.database_array.item[0].kursdata);
			Assert.Equal(main.database_array.item[1].dates, main.database_array.item[0].dates);
			// The signal count follows the 30 imported prices, not AAA's former 40: it is 30 less
			// SeriesStart(0), plus two.
			Assert.Equal(30 - main.SeriesStart(0) + 2, main.ModelSignals(1, 0).Length);
		}
	}

	[Fact]
	public void ExportedPortfolioImportsBackEveryEquity()
	{
		using (MainForm main = WithTwoEquities())
		{
			string path = Path.GetTempFileName();
			main.ExportPortfolio(path);
			// Keeps AAA's array before AAA is cut to one price and BBB is removed, so the import
			// must rebuild both equities from the file alone.
			double[] first = main.database_array.item[0].kursdata;
			main.RemoveEquity(1);
			main.database_array.item[0].kursdata = new double[] { 1 };
			main.database_array.item[0].dates = new DateTime[] { new DateTime(2020, 1, 1) };
			main.OptionsView.ImportFileName = path;
			TestSupport.Click(main.OptionsView, "RaiseImportPortfolioRequested");
			Assert.Equal(new[] { "AAA", "BBB" }, main.database_array.item.Select(equity => equity.name_short));
			Assert.Equal(first, main.database_array.item[0].kursdata);
			Assert.Equal(30, main.database_array.item[1].kursdata.Length);
			// One model per equity comes back with the portfolio.
			Assert.Equal(2, main.settings.models.Length);
		}
	}

	[Fact]
	public void TwoForOneSplitHalvesTheEarlierPricesOnly()
	{
		using (MainForm main = WithTwoEquities())
		{
			// The copy keeps the old prices even if the split writes into the same array.
			double[] before = (double[])main.database_array.item[0].kursdata.Clone();
			// The dialog is shown twice: asked hands over the factor first and then the date. With
			// M/dd/yyyy the date is 11 January, which is index 10 of a series that starts on 1
			// January.
			string[] answers = { "2", "1/11/2008" };
			int asked = 0;
			TestSupport.Answer(delegate(Form form)
			{
				if (form.Text != "Split Adjustment")
				{
					return false;
				}
				form.Controls.OfType<TextBox>().First().Text = answers[asked++];
				form.DialogResult = DialogResult.OK;
				return true;
			}, () => TestSupport.Click(main.OptionsView, "RaiseSplitRequested"));
			double[] after = main.database_array.item[0].kursdata;
			// Days 0 to 9 are halved, so AAA's first price of 10 becomes 5, while index 10 onward
			// stays as it was.
			Assert.Equal(before.Take(10).Select(p => p / 2), after.Take(10));
			Assert.Equal(before.Skip(10), after.Skip(10));
		}
	}

	[Fact]
	public void RestoreGivesTheBackedUpPortfolioBack()
	{
		using (MainForm main = WithTwoEquities())
		{
			string path = Path.GetTempFileName();
			main.SavePortfolio(path);
			main.RemoveEquity(0);
			main.settings.courtage[0] = 2;
			Func<Form, bool> yes = form => { if (form.GetType().Name != "MessageBoxForm") return false; form.DialogResult = DialogResult.Yes; return true; };
			// Restore asks one yes/no question before it replaces the portfolio.
			Assert.Equal(1, TestSupport.Answer(yes, () => main.Restore(path)));
			Assert.Equal(new[] { "AAA", "BBB" }, main.database_array.item.Select(equity => equity.name_short));
			// courtage comes back as saved, so the 2 set after saving is gone.
			Assert.Equal(new double[] { 0, 0 }, main.settings.courtage);
			Assert.Equal(2, main.EquityGrid.Rows.Count);
			Assert.Equal(30 - main.SeriesStart(1) + 2, main.ModelSignals(1, 1).Length);
		}
	}

	[Fact]
	public void AFileNotInTheFormatChangesNothing()
	{
		using (MainForm main = WithTwoEquities())
		{
			string path = TestSupport.WritePriceFile("JUNK", "no prices here", "at all");
			double[] before = main.database_array.item[0].kursdata;
			main.OptionsView.ImportFileName = path;
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(main.OptionsView, "RaiseImportRequested")));
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(main.OptionsView, "RaiseImportPortfolioRequested")));
			Func<Form, bool> yes = form => { if (form.GetType().Name != "MessageBoxForm") return false; form.DialogResult = DialogResult.Yes; return true; };
			// The rejected file leads to two message boxes during Restore, both answered Yes.
			Assert.Equal(2, TestSupport.Answer(yes, () => main.Restore(path)));
			// Same, not Equal: the array object itself must be untouched, not only equal in value.
			Assert.Same(before, main.database_array.item[0].kursdata);
			Assert.Equal(2, main.database_array.item.Length);
		}
	}
}
