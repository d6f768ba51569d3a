/*
 * MainForm is checked for importing, removing, saving and loading equities, and for how its
 * dialogs handle each close reason. The equity list, settings arrays such as courtage and the
 * equity grid must stay in step by index. The last test saves through the File menu and then
 * builds a plain MainForm to see what it loads.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class MainFormTests : FormTests
{
	[Fact]
	public void ImportedPriceFileBecomesAnEquityOldestFirst()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			// The lines come newest first, with one unreadable line and a comma decimal. The
			// import drops the bad line, reads 227,5 as 227.5 and sorts the prices oldest first.
			string path = TestSupport.WritePriceFile("ACME", "4/03/2009\t219", "4/01/2009\t213", "not a price", "4/02/2009\t227,5");
			TestSupport.ImportFile(main, path);
			database equity = main.database_array.item[0];
			Assert.Equal(new double[] { 213, 227.5, 219 }, equity.kursdata);
			Assert.Equal(new DateTime(2009, 4, 1), equity.dates[0]);
			Assert.Equal("ACME", equity.name_short);
			// One imported equity gives exactly one active-models entry.
			Assert.Single(main.settings.models);
			Assert.Equal("ACME", main.EquityGrid.Rows[0].Cells[0].Value);
			// Importing leaves the add-equity dialog's download path empty.
			Assert.Equal("", main.AddEquityView.DownloadFilePath);
		}
	}

	[Fact]
	public void RemovingTheMiddleEquityKeepsPricesAndSettingsInStepAndHidesItsWindows()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			for (int i = 1; i <= 3; i++)
			{
				TestSupport.ImportFile(main, TestSupport.WritePriceFile("EQ" + i, "4/01/2009\t" + i));
				// Courtage i marks equity i so the removal can be traced: removing EQ2 from 1, 2,
				// 3 leaves 1, 3.
				main.settings.courtage[i - 1] = i;
			}
			main.Show();
			// The middle row is selected, and the options and model dialogs are opened, so the
			// check below can see that the removal hides them.
			main.EquityGrid.CurrentCell = main.EquityGrid.Rows[1].Cells[0];
			main.MainMenu.Items[4].PerformClick();
			// The fee is typed for the middle equity only, which is the one removed.
			main.OptionsView.BrokerageFeeTextBox.Text = "9";
			main.ModelsMenu.DropDownItems[0].PerformClick();
			main.ModelsMenu.DropDownItems[1].PerformClick();
			main.EquityMenu.DropDownItems[1].PerformClick();
			Assert.False(main.OptionsView.Visible || main.ModelChooserView.Visible || main.ModelInclusionView.Visible);
			Assert.Equal(new double[] { 1 }, main.database_array.item[0].kursdata);
			Assert.Equal(new double[] { 3 }, main.database_array.item[1].kursdata);
			Assert.Equal(new double[] { 1, 3 }, main.settings.courtage);
			Assert.Equal(2, main.EquityGrid.Rows.Count);
		}
	}

	/// <summary>
	/// Raises the form's FormClosing for reason as a close does; gives whether it was cancelled.
	/// </summary>
	private static bool CloseCancelled(Form form, CloseReason reason)
	{
		// The args start with the given reason and Cancel false; the form's handlers may set
		// Cancel.
		FormClosingEventArgs args = new FormClosingEventArgs(reason, false);
		// OnFormClosing is protected, so it is invoked by reflection; this raises FormClosing
		// without actually closing the form.
		typeof(Form).GetMethod("OnFormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { args });
		return args.Cancel;
	}

	[Fact]
	public void AUsersCloseHidesTheDialogsWhileExitAndShutdownCloseThem()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WritePriceFile("EQ", "4/01/2009\t1"));
			main.Show();
			main.MainMenu.Items[4].PerformClick();
			main.ModelsMenu.DropDownItems[0].PerformClick();
			main.ModelsMenu.DropDownItems[1].PerformClick();
			main.ModelsMenu.DropDownItems[2].PerformClick();
			// aboutView is a private field of the options view and is read by reflection.
			foreach (Form dialog in new Form[] { main.AddEquityView, main.OptionsView, TestSupport.Field<AboutForm>(main.OptionsView, "aboutView"), main.OptionsView.RegistrationView, main.ModelChooserView, main.ModelInclusionView, main.BestModelsView })
			{
				Assert.False(CloseCancelled(dialog, CloseReason.ApplicationExitCall));
				Assert.False(CloseCancelled(dialog, CloseReason.WindowsShutDown));
				Assert.False(CloseCancelled(dialog, CloseReason.FormOwnerClosing));
				// Only a user's close is cancelled; exit, shutdown and owner closing all go
				// through.
				Assert.True(CloseCancelled(dialog, CloseReason.UserClosing));
			}
			Assert.False(main.ModelChooserView.Visible || main.ModelInclusionView.Visible || main.BestModelsView.Visible);
		}
	}

	[Fact]
	public void SaveThenLoadGivesBackTheEquitiesAndTheirDelay()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WritePriceFile("SAVED", "4/01/2009\t10", "4/02/2009\t11"));
			main.Show();
			main.MainMenu.Items[4].PerformClick();
			// Delay index 2, confirmed with OK, is read back after loading as a delay of 2 on the
			// model holders.
			main.OptionsView.DelayComboBox.SelectedIndex = 2;
			TestSupport.Click(main.OptionsView, "OnOkClicked");
			// File menu item 0 saves; the MainForm built below, without the test helper, reads
			// what was saved.
			main.FileMenu.DropDownItems[0].PerformClick();
		}
		using (MainForm main = new MainForm())
		{
			Assert.Equal("SAVED", main.database_array.item[0].name_short);
			Assert.Equal(new double[] { 10, 11 }, main.database_array.item[0].kursdata);
			Assert.Single(main.settings.model_0);
			Assert.Equal(1, main.EquityGrid.Rows.Count);
			// The saved delay reaches both Stoch1 and Neural.
			Assert.Equal(new int[] { 2 }, main.Stoch1.delay);
			Assert.Equal(new int[] { 2 }, main.Neural.delay);
		}
	}
}
