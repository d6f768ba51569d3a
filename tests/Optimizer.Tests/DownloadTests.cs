/*
 * Download checks run against a server fixture shared by the class, and the asserts name the lists
 * and price histories it serves. Equities are chosen either through AddEquityForm's market,
 * sub-category and item combo boxes or by ticker, and they land in main.database_array. A failed
 * lookup shows one message and adds nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class DownloadTests : FormTests, IClassFixture<StandInServer>
{
	/// <summary>
	/// Each selection is followed by a direct call of the handler. Setting SelectedItem in code
	/// does not raise SelectionChangeCommitted, and that handler is what fills the next combo box.
	/// </summary>
	private static void ChooseFromLists(AddEquityForm view, string market, string sub, string item)
	{
		view.MarketComboBox.SelectedItem = market;
		TestSupport.Click(view, "addFavouritesChooseCompanyCombo_SelectionChangeCommitted");
		view.SubCategoryComboBox.SelectedItem = sub;
		TestSupport.Click(view, "addFavouritesCompanycontinents_SelectionChangeCommitted");
		view.ItemComboBox.SelectedItem = item;
	}

	[Fact]
	public void DownloadOfTheChosenEquityAddsItsServedPricesAndName()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			main.EquityMenu.DropDownItems[0].PerformClick();
			ChooseFromLists(main.AddEquityView, "Sweden", "Large Cap", "Nordvik AB");
			// The item list holds just the two equities served for that market and sub-category.
			Assert.Equal(new object[] { "Nordvik AB", "Skogby AB" }, main.AddEquityView.ItemComboBox.Items.Cast<object>());
			TestSupport.Click(main.AddEquityView, "addFavouritesOk_Click");
			database equity = main.database_array.item[0];
			Assert.Equal("NORD.ST", equity.name_short);
			Assert.Equal("Nordvik AB", equity.name);
			Assert.Equal("Sweden", equity.company);
			// The served history has 650 prices, and its dates rise, so the oldest price comes
			// first.
			Assert.Equal(650, equity.kursdata.Length);
			Assert.Equal(210.0, equity.kursdata[0]);
			Assert.True(equity.dates[0] < equity.dates[649]);
		}
	}

	[Fact]
	public void YahooTickerDownloadAddsTheHistoryOldestFirstWithItsName()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			main.EquityMenu.DropDownItems[0].PerformClick();
			main.AddEquityView.YahooTickerBox.Text = "^GSPC";
			TestSupport.Click(main.AddEquityView, "addFavouritesYahoo_Click");
			database equity = main.database_array.item[0];
			Assert.Equal("S&P 500 Index", equity.name);
			Assert.Equal(650, equity.kursdata.Length);
			Assert.Equal(4200.0, equity.kursdata[0]);
			Assert.Equal(new DateTime(2026, 12, 17), equity.dates[649]);
			// The ticker box is emptied after a successful download.
			Assert.Equal("", main.AddEquityView.YahooTicker);
		}
	}

	[Fact]
	public void NoChosenEquityOrAnUnknownTickerAddsNothing()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			main.EquityMenu.DropDownItems[0].PerformClick();
			// Each of these raises one message: OK with no item chosen, a direct DownloadEquity of
			// an unknown ticker, and the same unknown ticker typed into the box.
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(main.AddEquityView, "addFavouritesOk_Click")));
			Assert.Equal(1, TestSupport.CountMessages(() => main.DownloadEquity("NOSUCH")));
			main.AddEquityView.YahooTickerBox.Text = "NOSUCH";
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(main.AddEquityView, "addFavouritesYahoo_Click")));
			Assert.Empty(main.database_array.item);
		}
	}

	[Fact]
	public void MultiDownloadAddsTheTickedEquitiesOnly()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			main.Show();
			main.EquityMenu.DropDownItems[0].PerformClick();
			ChooseFromLists(main.AddEquityView, "USA", "Large Cap", "Acme Corporation");
			// The delegate returns false for any other form. For the multi-download form it ticks
			// the second of its two rows, confirms, and returns true.
			int answered = TestSupport.Answer(delegate(Form form)
			{
				MultiDownloadForm multi = form as MultiDownloadForm;
				if (multi == null)
				{
					return false;
				}
				Assert.Equal(2, multi.EquityGrid.Rows.Count);
				multi.EquityGrid.Rows[1].Cells[0].Value = true;
				TestSupport.Click(multi, "button1_Click");
				return true;
			}, () => TestSupport.Click(main.AddEquityView, "multi_Click"));
			Assert.Equal(1, answered);
			// Only the ticked second row is added.
			Assert.Equal("BOLT", main.database_array.item[0].name_short);
			Assert.Single(main.database_array.item);
			Assert.False(main.DownloadProgressView.Visible);
		}
	}
}
