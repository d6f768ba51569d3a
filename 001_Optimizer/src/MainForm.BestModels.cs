/*
 * MainForm's Best Models and reports: every model back tested per equity, ranked by its return
 * per day (relative to buy and hold or absolute, as the options say), with the settings variants
 * and test periods the choice asks for; the five best become the equity's active models and the
 * best its top model. The report windows show the models' results, latest signals and
 * classification through Reportmanager, Reportmanager2 and ReportCompleteManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

public partial class MainForm
{
	public BestModelsForm BestModelsView;
	public WaitingDialogForm WaitingView;
	/// <summary>
	/// The latest report window.
	/// </summary>
	public Form ReportView;
	private static readonly string[] ModelCodes = { "st1", "st1b", "st2", "msk", "mom", "rs1", "rs2", "rg1", "rg2", "par", "ms2", "mo2", "str", "stl", "comb", "ann", "ann2", "class" };

	/// <summary>
	/// What a search found for an equity: the models best first, and the settings and test days
	/// that gave them.
	/// </summary>
	private class BestModelsFound
	{
		public int[] Ranked;
		public bool Robust, RobustParameters, Compress;
		public int Days;
	}

	private void InitializeBestModelsMenu()
	{
		ModelsMenu.DropDownItems.Add("Best &Models...", null, new EventHandler(this.OnBestModelsMenuClicked));
		ModelsMenu.DropDownItems.Add("&Report", null, new EventHandler(this.OnReportClicked));
		ModelsMenu.DropDownItems.Add("&Complete Report", null, new EventHandler(this.OnCompleteReportClicked));
	}

	/// <summary>
	/// A run's score of model m: its return per day, less buy and hold's unless absolute returns
	/// are chosen.
	/// </summary>
	private double Score(BackTestRun run, int m)
	{
		int days = run.Dates.Length - 1;
		double score = Math.Pow(1d + run.Returns[m], 1d / days) - 1d;
		if (!settings.absolute_returns)
		{
			score -= Math.Pow(run.BuyAndHold[days], 1d / days) - 1d;
		}
		return score;
	}

	/// <summary>
	/// Back tests all 18 models of equity i: with the current settings and days (choice 0), also
	/// each robust optimisation, robust parameters and curve fitting variant (1), and also half
	/// and twice the days (2). Null when cancelled; settings are left as they were.
	/// </summary>
	private BestModelsFound FindBestModels(int i, int choice)
	{
		int[] all = Enumerable.Range(1, 18).ToArray();
		bool robust = settings.robopt[i], parameters = settings.robpar[i], compress = settings.compress[i];
		int[] days = choice == 2 ? new int[] { Math.Max(10, BackTestDays / 2), BackTestDays, 2 * BackTestDays } : new int[] { BackTestDays };
		int variants = choice >= 1 ? 8 : 1;
		BestModelsFound best = null;
		double bestScore = double.NegativeInfinity;
		for (int v = 0; v < variants; v++)
		{
			if (choice >= 1)
			{
				settings.robopt[i] = (v & 1) != 0;
				settings.robpar[i] = (v & 2) != 0;
				settings.compress[i] = (v & 4) != 0;
			}
			foreach (int d in days)
			{
				BackTestRun run = BackTest(i, all, d);
				if (run.Cancelled)
				{
					best = null;
					v = variants;
					break;
				}
				double[] scores = all.Select(m => Score(run, m - 1)).ToArray();
				int[] ranked = all.OrderByDescending(m => scores[m - 1]).ToArray();
				if (scores[ranked[0] - 1] > bestScore)
				{
					bestScore = scores[ranked[0] - 1];
					best = new BestModelsFound();
					best.Ranked = ranked;
					best.Robust = settings.robopt[i];
					best.RobustParameters = settings.robpar[i];
					best.Compress = settings.compress[i];
					best.Days = d;
				}
			}
		}
		settings.robopt[i] = robust;
		settings.robpar[i] = parameters;
		settings.compress[i] = compress;
		return best;
	}

	private void OnBestModelsMenuClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		if (BestModelsView == null)
		{
			BestModelsView = new BestModelsForm();
			BestModelsView._Deleted += new BestModelsForm.BestModelsEventHandler(this.OnBestModelsOk);
		}
		BestModelsView.SelectBestModelsRadio.Checked = settings.best_models_dialog_choice == 0;
		BestModelsView.SelectBestSettingsRadio.Checked = settings.best_models_dialog_choice == 1;
		BestModelsView.SelectBestPeriodRadio.Checked = settings.best_models_dialog_choice == 2;
		BestModelsView.ShowReportCheckBox.Checked = settings.best_models_dialog_show_report;
		BestModelsView.ApplyToAllCheckBox.Checked = settings.best_models_dialog_apply_all;
		BestModelsView.Location = new Point(Location.X + 40, Location.Y + 40);
		if (!BestModelsView.Visible)
		{
			BestModelsView.Show(this);
		}
	}

	/// <summary>
	/// OK of Best Models: the choice stored, then the search for the current equity or all, while
	/// the waiting dialog shows which; its Cancel stops the search and changes nothing.
	/// </summary>
	private void OnBestModelsOk(object sender, EventArgs e)
	{
		BestModelsForm view = BestModelsView;
		settings.best_models_dialog_choice = view.SelectBestModelsRadio.Checked ? 0 : (view.SelectBestSettingsRadio.Checked ? 1 : 2);
		settings.best_models_dialog_show_report = view.ShowReportCheckBox.Checked;
		settings.best_models_dialog_apply_all = view.ApplyToAllCheckBox.Checked;
		view.Visible = false;
		int[] equities = settings.best_models_dialog_apply_all ? Enumerable.Range(0, database_array.item.Length).ToArray() : new int[] { CurrentIndex };
		if (WaitingView == null)
		{
			WaitingView = new WaitingDialogForm();
			WaitingView._Deleted += new WaitingDialogForm.CancelRequestedEventHandler(this.OnBackTestCancelled);
		}
		backTestCancelled = false;
		WaitingView.ProgressBar.Value = 0;
		WaitingView.Show(this);
		BestModelsFound[] found = new BestModelsFound[equities.Length];
		for (int k = 0; k < equities.Length && !backTestCancelled; k++)
		{
			WaitingView.MessageLabel.Text = "Searching the best models of " + database_array.item[equities[k]].name_short + " (" + (k + 1) + " of " + equities.Length + ")";
			WaitingView.ProgressBar.Value = 100 * k / equities.Length;
			found[k] = FindBestModels(equities[k], settings.best_models_dialog_choice);
		}
		WaitingView.Hide();
		if (backTestCancelled)
		{
			return;
		}
		for (int k = 0; k < equities.Length; k++)
		{
			int i = equities[k];
			settings.model_0[i] = found[k].Ranked[0];
			settings.models[i] = found[k].Ranked.Take(5).ToArray();
			if (settings.best_models_dialog_choice >= 1)
			{
				settings.robopt[i] = found[k].Robust;
				settings.robpar[i] = found[k].RobustParameters;
				settings.compress[i] = found[k].Compress;
			}
			if (settings.best_models_dialog_choice == 2)
			{
				BackTestDays = found[k].Days;
			}
		}
		if (settings.best_models_dialog_show_report)
		{
			ShowReport("Best Models", new Reportmanager(ReportTable(equities, false)).GetBestModels());
		}
	}

	/// <summary>
	/// Model Inclusion's Best option: the best model found as its radio says is added.
	/// </summary>
	private void AddBestModel(List<int> models)
	{
		if (!ModelInclusionView.BestCheckBox.Checked)
		{
			return;
		}
		int choice = ModelInclusionView.CurrentSettingsRadio.Checked ? 0 : (ModelInclusionView.BestSettingsRadio.Checked ? 1 : 2);
		backTestCancelled = false;
		BestModelsFound found = FindBestModels(backTestEquity, choice);
		if (found != null && !models.Contains(found.Ranked[0]))
		{
			models.Add(found.Ranked[0]);
		}
	}

	/// <summary>
	/// A model's latest signal (Buy or Sell) and the date it began.
	/// </summary>
	private static void LatestSignal(BackTestRun run, int m, out string prediction, out string since)
	{
		int[] signals = run.Signals[m];
		int k = signals.Length - 1;
		while (k > 0 && signals[k - 1] == signals[signals.Length - 1])
		{
			k--;
		}
		prediction = signals[signals.Length - 1] == 1 ? "Buy" : "Sell";
		since = run.Dates[k].ToString("M/dd/yyyy", new CultureInfo("en-US", false));
	}

	/// <summary>
	/// The report rows of equities: with complete, the Result, Pred and Signal of all 18 models
	/// (ReportCompleteManager's columns); else those of the five active models and the top model
	/// (Reportmanager's and Reportmanager2's), with the settings and the classification's latest
	/// state.
	/// </summary>
	private DataTable ReportTable(int[] equities, bool complete)
	{
		DataTable table = new DataTable();
		string[] slots = complete ? ModelCodes : new string[] { "Model1", "Model2", "Model3", "Model4", "Model5", "Topmodel" };
		table.Columns.Add("EquityName");
		foreach (string part in complete ? new string[] { "Result", "Pred", "Signal" } : new string[] { "Name", "Result", "Pred", "Signal" })
		{
			foreach (string slot in slots)
			{
				table.Columns.Add(slot + part);
			}
		}
		table.Columns.Add("Settings");
		table.Columns.Add("Classification");
		string[] names = ModelNames();
		foreach (int i in equities)
		{
			int[] models = complete ? Enumerable.Range(1, 18).ToArray() : settings.models[i].Concat(new int[] { settings.model_0[i], 18 }).ToArray();
			BackTestRun run = BackTest(i, models, BackTestDays);
			DataRow row = table.NewRow();
			row["EquityName"] = database_array.item[i].name;
			for (int s = 0; s < slots.Length; s++)
			{
				string prediction, since;
				LatestSignal(run, s, out prediction, out since);
				if (!complete)
				{
					row[slots[s] + "Name"] = names[models[s] - 1];
				}
				row[slots[s] + "Result"] = run.Returns[s].ToString("P2");
				row[slots[s] + "Pred"] = prediction;
				row[slots[s] + "Signal"] = since;
			}
			row["Settings"] = "Robust optimization " + (settings.robopt[i] ? "on" : "off") + ", robust parameters " + (settings.robpar[i] ? "on" : "off") + ", limit curve fitting " + (settings.compress[i] ? "on" : "off") + ", " + run.Dates.Length + " days";
			row["Classification"] = run.Signals[models.Length - 1][run.Dates.Length - 1] == 1 ? "Up" : "Down";
			table.Rows.Add(row);
		}
		return table;
	}

	/// <summary>
	/// A plain report window: a read-only grid bound to rows.
	/// </summary>
	private void ShowReport(string title, object rows)
	{
		Form report = new Form();
		DataGridView grid = new DataGridView();
		grid.Dock = DockStyle.Fill;
		grid.ReadOnly = true;
		grid.AllowUserToAddRows = false;
		grid.DataSource = rows;
		report.Text = title;
		report.ClientSize = new Size(800, 300);
		report.Controls.Add(grid);
		ReportView = report;
		report.Show(this);
	}

	private int[] ReportEquities()
	{
		return settings.report_dialog_apply_all_stocks ? Enumerable.Range(0, database_array.item.Length).ToArray() : new int[] { CurrentIndex };
	}

	private void OnReportClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		ShowReport("Report", new Reportmanager2(ReportTable(ReportEquities(), false)).GetReports());
	}

	private void OnCompleteReportClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		ShowReport("Complete Report", new ReportCompleteManager(ReportTable(ReportEquities(), true)).GetCompleteReports());
	}
}
