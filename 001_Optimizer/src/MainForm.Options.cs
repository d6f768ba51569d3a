/*
 * MainForm's Options window: AdvancedOptionsForm filled from the current equity's settings and
 * the universal ones, OK storing them back (for every equity, group by group, with Apply to
 * All), Cancel keeping nothing, Reset giving the defaults back. Also the update check at start
 * and the currency conversion of an equity's prices.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

public partial class MainForm
{
	/// <summary>
	/// The program's version, as AboutForm shows it.
	/// </summary>
	public const string ProgramVersion = "4.3.2";
	public AdvancedOptionsForm OptionsView;
	public currency_class Currencies = new currency_class();
	/// <summary>
	/// The days a back test covers (the options' DaysTextBox).
	/// </summary>
	public int BackTestDays = 100;
	private int optionsEquity;

	private void InitializeOptionsMenu()
	{
		MainMenu.Items.Add("&Options...", null, new EventHandler(this.OnOptionsClicked));
	}

	/// <summary>
	/// At start, when the update check is on: tells of a newer version. No server means no notice.
	/// </summary>
	public void CheckForUpdate()
	{
		if (!settings.enable_update_check)
		{
			return;
		}
		bool available;
		try
		{
			available = new VelteRenClient().IsUpdateAvailable(ProgramVersion, ProtocolKey);
		}
		catch (Exception)
		{
			return;
		}
		if (available)
		{
			using (UpdateNotificationForm notice = new UpdateNotificationForm())
			{
				notice.ShowDialog(this);
			}
		}
	}

	/// <summary>
	/// Equity i's prices as the models and analyses take them: converted with the rates of its
	/// currency pair where its converter is on.
	/// </summary>
	internal double[] EquityPrices(int i)
	{
		database equity = database_array.item[i];
		if (!settings.ConvertEnabled[i])
		{
			return equity.kursdata;
		}
		Currencies.Endpoint = Endpoint;
		bool used = true;
		return Currencies.GetRates(equity.kursdata, equity.dates, settings.CurrencyPair[i], true, ref used, ProtocolKey);
	}

	/// <summary>
	/// The delay of each model holder's series, one array per holder, entry i for equity i.
	/// </summary>
	private int[][] DelayArrays()
	{
		return new int[][] { Stoch1.delay, Stoch1Inv.delay, Stoch2.delay, Medelskar.delay, Momentum.delay, Rsi1.delay, Rsi2.delay, Regression1.delay, Regression2.delay, Parabolic.delay, MedelskarIir.delay, MomentumIir.delay, StochRsi.delay, StopLoss.delay, Combination.delay, Neural.delay };
	}

	private void OnOptionsClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		if (OptionsView == null)
		{
			OptionsView = new AdvancedOptionsForm();
			OptionsView.SetRegistrationData(ProtocolKey);
			OptionsView._Deleted += new AdvancedOptionsForm.OptionsEventHandler(this.OnOptionsOk);
			OptionsView.Hidden += new AdvancedOptionsForm.OptionsEventHandler(this.OnOptionsHidden);
			OptionsView.ResetRequested += new AdvancedOptionsForm.OptionsEventHandler(this.OnOptionsReset);
			OptionsView.Calculated += new AdvancedOptionsForm.OptionsEventHandler(this.OnOptionsExecute);
			HookOptionsData();
		}
		optionsEquity = CurrentIndex;
		FillOptions(optionsEquity);
		if (!OptionsView.Visible)
		{
			OptionsView.Show(this);
		}
		OptionsView.Activate();
	}

	/// <summary>
	/// The form from equity i's settings and the universal ones.
	/// </summary>
	private void FillOptions(int i)
	{
		AdvancedOptionsForm view = OptionsView;
		view.IsRegistered = false;
		view.StockLabel.Text = database_array.item[i].name;
		view.DelayComboBox.SelectedIndex = Stoch1.delay[i];
		view.BuyRadioButton.Checked = settings.start_condition[i];
		view.SellRadioButton.Checked = !settings.start_condition[i];
		view.RectangularRadioButton.Checked = settings.window[i] == "rectangular";
		view.HanningHardRadioButton.Checked = settings.window[i] == "hanning_hard";
		view.HanningSoftRadioButton.Checked = settings.window[i] == "hanning_soft";
		view.RobustOptimizationCheckBox.Checked = settings.robopt[i];
		view.RobustParametersCheckBox.Checked = settings.robpar[i];
		view.LimitCurveFittingCheckBox.Checked = settings.compress[i];
		view.BrokerageFeeTextBox.Text = settings.courtage[i].ToString(CultureInfo.InvariantCulture);
		view.ConvertPriceCheckBox.Checked = settings.ConvertEnabled[i];
		view.ConvertCurrencyComboBox.SelectedIndex = -1;
		for (int k = 0; k < view.ConvertCurrencyComboBox.Items.Count; k++)
		{
			if (view.ConvertCurrencyComboBox.Items[k].ToString().Replace(" to ", "") == settings.CurrencyPair[i])
			{
				view.ConvertCurrencyComboBox.SelectedIndex = k;
			}
		}
		view.ShowTooltipsCheckBox.Checked = settings.show_tooltip;
		view.HelpToolTip.Active = settings.show_tooltip;
		view.RegistrationView.toolTip.Active = settings.show_tooltip;
		view.UpdateCheckCheckBox.Checked = settings.enable_update_check;
		view.DayHorizonRadioButton.Checked = settings.ForecastingHorizont == 0;
		view.WeekHorizonRadioButton.Checked = settings.ForecastingHorizont == 1;
		view.MonthHorizonRadioButton.Checked = settings.ForecastingHorizont == 2;
		view.BestAbsoluteRadioButton.Checked = settings.absolute_returns;
		view.BestRelativeRadioButton.Checked = !settings.absolute_returns;
		view.OptimizationPeriodRadioButton.Checked = settings.hurst_optim;
		view.CompletePriceDataRadioButton.Checked = !settings.hurst_optim;
		view.UpdateSignalsCheckBox.Checked = settings.forecasting_draw_period;
		view.AdjustColoredFieldsCheckBox.Checked = settings.forecasting_color_period;
		view.DaysTextBox.Text = BackTestDays.ToString();
	}

	/// <summary>
	/// Stores the form's equity settings for equity i, the groups that extra leaves ticked (all of
	/// them without extra).
	/// </summary>
	private void StoreEquityOptions(int i, AdvancedOptionsExtraForm extra)
	{
		AdvancedOptionsForm view = OptionsView;
		if (extra == null || extra.DelayCheckBox.Checked)
		{
			foreach (int[] delays in DelayArrays())
			{
				delays[i] = Math.Max(0, view.DelayComboBox.SelectedIndex);
			}
		}
		if (extra == null || extra.InitialStateCheckBox.Checked)
		{
			settings.start_condition[i] = view.BuyRadioButton.Checked;
		}
		if (extra == null || extra.WindowingCheckBox.Checked)
		{
			settings.window[i] = view.HanningHardRadioButton.Checked ? "hanning_hard" : (view.HanningSoftRadioButton.Checked ? "hanning_soft" : "rectangular");
		}
		if (extra == null || extra.RobustOptimizationCheckBox.Checked)
		{
			settings.robopt[i] = view.RobustOptimizationCheckBox.Checked;
		}
		if (extra == null || extra.RobustParametersCheckBox.Checked)
		{
			settings.robpar[i] = view.RobustParametersCheckBox.Checked;
		}
		if (extra == null || extra.LimitCurveFittingCheckBox.Checked)
		{
			settings.compress[i] = view.LimitCurveFittingCheckBox.Checked;
		}
		double fee;
		if ((extra == null || extra.BrokerageFeeCheckBox.Checked) && double.TryParse(view.BrokerageFeeTextBox.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out fee))
		{
			settings.courtage[i] = fee;
		}
		if (extra == null || extra.CurrencyConverterCheckBox.Checked)
		{
			settings.ConvertEnabled[i] = view.ConvertPriceCheckBox.Checked;
			if (view.ConvertCurrencyComboBox.SelectedIndex >= 0)
			{
				settings.CurrencyPair[i] = view.ConvertCurrencyComboBox.Text.Replace(" to ", "");
			}
		}
	}

	private void OnOptionsOk(object sender, EventArgs e)
	{
		AdvancedOptionsForm view = OptionsView;
		StoreEquityOptions(optionsEquity, null);
		settings.show_tooltip = view.ShowTooltipsCheckBox.Checked;
		view.HelpToolTip.Active = settings.show_tooltip;
		view.RegistrationView.toolTip.Active = settings.show_tooltip;
		settings.enable_update_check = view.UpdateCheckCheckBox.Checked;
		settings.ForecastingHorizont = view.DayHorizonRadioButton.Checked ? 0 : (view.WeekHorizonRadioButton.Checked ? 1 : 2);
		settings.absolute_returns = view.BestAbsoluteRadioButton.Checked;
		settings.hurst_optim = view.OptimizationPeriodRadioButton.Checked;
		settings.forecasting_draw_period = view.UpdateSignalsCheckBox.Checked;
		settings.forecasting_color_period = view.AdjustColoredFieldsCheckBox.Checked;
		int days;
		if (int.TryParse(view.DaysTextBox.Text, out days) && days > 0)
		{
			BackTestDays = days;
		}
		if (view.ApplyToAllCheckBox.Checked)
		{
			using (AdvancedOptionsExtraForm extra = new AdvancedOptionsExtraForm())
			{
				if (extra.ShowDialog(this) == DialogResult.OK)
				{
					for (int i = 0; i < database_array.item.Length; i++)
					{
						StoreEquityOptions(i, extra);
					}
				}
			}
		}
		view.Visible = false;
	}

	private void OnOptionsHidden(object sender, EventArgs e)
	{
		OptionsView.Visible = false;
	}

	/// <summary>
	/// The defaults of a new settings and of AddModel, for the equity shown and the universal
	/// settings, back into settings and the form.
	/// </summary>
	private void OnOptionsReset(object sender, EventArgs e)
	{
		settings defaults = new settings();
		defaults.AddModel(settings.models[optionsEquity]);
		int i = optionsEquity;
		settings.start_condition[i] = defaults.start_condition[0];
		settings.window[i] = defaults.window[0];
		settings.robopt[i] = defaults.robopt[0];
		settings.robpar[i] = defaults.robpar[0];
		settings.compress[i] = defaults.compress[0];
		settings.courtage[i] = defaults.courtage[0];
		settings.ConvertEnabled[i] = defaults.ConvertEnabled[0];
		settings.CurrencyPair[i] = defaults.CurrencyPair[0];
		foreach (int[] delays in DelayArrays())
		{
			delays[i] = 0;
		}
		settings.show_tooltip = defaults.show_tooltip;
		settings.enable_update_check = defaults.enable_update_check;
		settings.ForecastingHorizont = defaults.ForecastingHorizont;
		settings.absolute_returns = defaults.absolute_returns;
		settings.hurst_optim = defaults.hurst_optim;
		settings.forecasting_draw_period = defaults.forecasting_draw_period;
		settings.forecasting_color_period = defaults.forecasting_color_period;
		BackTestDays = 100;
		FillOptions(i);
	}
}
