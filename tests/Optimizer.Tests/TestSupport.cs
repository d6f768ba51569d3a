/*
 * Helpers of the tests: a MainForm on an empty portfolio, a price file, and the click of a
 * form's private button handler as a user's click raises it.
 */
using System;
using System.IO;
using System.Reflection;

internal static class TestSupport
{
	internal static MainForm NewMainForm()
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VelteRen");
		File.Delete(Path.Combine(folder, "portfolio.dat"));
		return new MainForm();
	}

	internal static string WritePriceFile(string ticker, params string[] lines)
	{
		string path = Path.Combine(Path.GetTempPath(), ticker + ".txt");
		File.WriteAllLines(path, lines);
		return path;
	}

	/// <summary>
	/// A price file of count days from 1 January 2008, price(t) on day t.
	/// </summary>
	internal static string WriteSeries(string ticker, int count, Func<int, double> price)
	{
		string[] lines = new string[count];
		for (int t = 0; t < count; t++)
		{
			lines[t] = new DateTime(2008, 1, 1).AddDays(t).ToString("M/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\t" + price(t).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		return WritePriceFile(ticker, lines);
	}

	internal static void Click(object form, string handler)
	{
		form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
	}

	/// <summary>
	/// Imports a price file through AddEquityForm as its "Get from file" button hands it on.
	/// </summary>
	internal static void ImportFile(MainForm main, string path)
	{
		main.EquityMenu.DropDownItems[0].PerformClick();
		main.AddEquityView.DownloadFilePath = path;
		Click(main.AddEquityView, "addFavouritesOk_Click");
	}
}
