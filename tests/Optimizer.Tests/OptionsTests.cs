/*
 * Checks the advanced options view. OK stores its edits for the current equity or, through the
 * extra dialog, for every equity; Cancel keeps nothing and Reset gives the defaults back. The
 * tests also cover the price converter and the registration dialog, which depend on registration,
 * and the update check. Each test starts from two 60-day series, ONE and TWO, with ONE current,
 * and opens OptionsView through main menu item 4. The StandInServer fixture starts one local
 * server for the whole class and sets it as WebRequest.DefaultWebProxy, so requests that use the
 * default proxy reach it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class OptionsTests : FormTests, IClassFixture<StandInServer>
{
	private static MainForm WithTwoEquities()
	{
		MainForm main = TestSupport.NewMainForm();
		TestSupport.ImportFile(main, TestSupport.WriteSeries("ONE", 60, t => 10 + t));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("TWO", 60, t => 20 + t));
		main.Show();
		main.EquityGrid.CurrentCell = main.EquityGrid.Rows[0].Cells[0];
		return main;
	}

	/// <summary>
	/// The tests keep the view from the first open and use it after reopening, so they rely on
	/// OptionsView staying the same form.
	/// </summary>
	private static AdvancedOptionsForm Open(MainForm main)
	{
		main.MainMenu.Items[4].PerformClick();
		return main.OptionsView;
	}

	[Fact]
	public void OkStoresTheEditsForTheCurrentEquityOrForAll()
	{
		using (MainForm main = WithTwoEquities())
		{
			AdvancedOptionsForm view = Open(main);
			Assert.Equal("ONE", view.StockLabel.Text);
			view.SellRadioButton.Checked = true;
			view.BrokerageFeeTextBox.Text = "0.5";
			view.DelayComboBox.SelectedIndex = 2;
			view.MonthHorizonRadioButton.Checked = true;
			TestSupport.Click(view, "OnOkClicked");
			Assert.False(view.Visible);
			// Only index 0, the current equity, takes the sell start; TWO keeps its true.
			Assert.Equal(new bool[] { false, true }, main.settings.start_condition);
			Assert.Equal(new double[] { 0.5, 0 }, main.settings.courtage);
			// Delay combo index 2 is stored as delay 2 for ONE alone.
			Assert.Equal(new int[] { 2, 0 }, main.Neural.delay);
			// The month horizon radio is stored as 2 in the shared ForecastingHorizont.
			Assert.Equal(2, main.settings.ForecastingHorizont);
			Open(main);
			view.RobustOptimizationCheckBox.Checked = true;
			view.BrokerageFeeTextBox.Text = "1.5";
			// With ApplyToAll ticked, OK opens AdvancedOptionsExtraForm to choose which edits
			// reach every equity.
			view.ApplyToAllCheckBox.Checked = true;
			TestSupport.Answer(delegate(Form form)
			{
				AdvancedOptionsExtraForm extra = form as AdvancedOptionsExtraForm;
				if (extra == null)
				{
					return false;
				}
				// Unticking the brokerage fee here keeps courtage out of the apply-to-all, so TWO
				// keeps 0 while robopt reaches both equities.
				extra.BrokerageFeeCheckBox.Checked = false;
				TestSupport.Click(extra, "OkButton_Click");
				return true;
			}, () => TestSupport.Click(view, "OnOkClicked"));
			Assert.Equal(new bool[] { true, true }, main.settings.robopt);
			Assert.Equal(new double[] { 1.5, 0 }, main.settings.courtage);
		}
	}

	[Fact]
	public void CancelKeepsNothingAndResetGivesTheDefaultsBack()
	{
		using (MainForm main = WithTwoEquities())
		{
			AdvancedOptionsForm view = Open(main);
			view.LimitCurveFittingCheckBox.Checked = true;
			TestSupport.Click(view, "OnCancelClicked");
			// The curve-fitting limit is stored in compress, and Cancel left it false.
			Assert.False(main.settings.compress[0]);
			main.settings.courtage[0] = 3;
			// Settings changed outside the view show up when it reopens, as the Hanning-soft radio
			// shows.
			main.settings.window[0] = "hanning_soft";
			main.settings.show_tooltip = false;
			Open(main);
			Assert.True(view.HanningSoftRadioButton.Checked);
			// Reset writes the defaults into settings and refreshes the controls at once.
			TestSupport.Click(view, "OnResetClicked");
			Assert.Equal(0, main.settings.courtage[0]);
			Assert.Equal("rectangular", main.settings.window[0]);
			Assert.True(main.settings.show_tooltip);
			Assert.True(view.RectangularRadioButton.Checked);
			Assert.Equal("0", view.BrokerageFeeTextBox.Text);
		}
	}

	[Fact]
	public void ConverterCannotBeSwitchedOnWhileNotRegistered()
	{
		using (MainForm main = WithTwoEquities())
		{
			AdvancedOptionsForm view = Open(main);
			// Ticking the box while unregistered shows one message, and the box unticks itself.
			Assert.Equal(1, TestSupport.CountMessages(() => view.ConvertPriceCheckBox.Checked = true));
			Assert.False(view.ConvertPriceCheckBox.Checked);
		}
	}

	[Fact]
	public void CreateKeyWritesUiIniAndSendKeyIsRefused()
	{
		using (MainForm main = WithTwoEquities())
		{
			File.Delete(Path.Combine(main.DataFolder, "ui.ini"));
			AdvancedOptionsForm view = Open(main);
			TestSupport.Click(view, "OnRegistrationClicked");
			RegistrationForm registration = view.RegistrationView;
			// The options view stays disabled while the registration dialog is open.
			Assert.False(view.Enabled);
			TextBox key = TestSupport.Field<TextBox>(registration, "userid_textBox");
			Assert.Equal("Default", key.Text);
			// Sending before a key exists is rejected with one message, and send_button stays
			// enabled.
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(registration, "send_event")));
			Assert.True(TestSupport.Field<Button>(registration, "send_button").Enabled);
			TestSupport.Field<TextBox>(registration, "name1_textBox").Text = "Ada";
			TestSupport.Field<TextBox>(registration, "name2_textBox").Text = "Lovelace";
			TestSupport.Click(registration, "produce_event");
			Assert.True(File.Exists(Path.Combine(main.DataFolder, "ui.ini")));
			// The key box holds the produced key encrypted with ProtocolKey. Once decrypted, it
			// matches the value d2(mui(...)) gives for the two names joined without a space.
			Assert.Equal(new serial.KeyGenerator().d2(new serial.KeyGenerator().mui("AdaLovelace")), Module1.DecryptStringTripleDes(key.Text, main.ProtocolKey));
			Assert.True(view.Enabled);
			Assert.False(registration.Visible);
			TestSupport.Click(view, "OnRegistrationClicked");
			// A second send without a customer number is rejected again.
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(registration, "send_event")));
			TestSupport.Field<TextBox>(registration, "customer_textBox").Text = "1234";
			// Even with customer 1234, the send ends in one message, disables send_button and
			// leaves the view unregistered.
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(registration, "send_event")));
			Assert.False(TestSupport.Field<Button>(registration, "send_button").Enabled);
			Assert.False(view.IsRegistered);
		}
	}

	[Fact]
	public void UpdateNoticeComesOnlyForANewerVersion()
	{
		using (MainForm main = WithTwoEquities())
		{
			Func<Form, bool> notice = form => { if (!(form is UpdateNotificationForm)) return false; form.Close(); return true; };
			// The fixture's server starts without a version file, and no notice appears with it.
			Assert.Equal(0, TestSupport.Answer(notice, main.CheckForUpdate));
			// The nested server takes over the proxy while it runs. On disposal it hands the proxy
			// back to the fixture's server, so later tests still reach the fixture.
			using (StandInServer.WithLatestVersion("9.9.9"))
			{
				Assert.Equal(1, TestSupport.Answer(notice, main.CheckForUpdate));
			}
		}
	}
}
