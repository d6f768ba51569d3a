/*
 * Helpers of the tests: a MainForm on an empty portfolio, a price file, the click of a form's
 * private button handler as a user's click raises it, answering modal dialogs, and the stand-in
 * server as the program's proxy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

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

	/// <summary>
	/// The project's stubs folder, found upward from the tests' folder.
	/// </summary>
	internal static string StubsFolder()
	{
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "stubs")))
		{
			root = Path.GetDirectoryName(root.TrimEnd('/'));
		}
		return Path.Combine(root, "stubs");
	}

	internal static void Click(object form, string handler, EventArgs args = null)
	{
		form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, args ?? EventArgs.Empty });
	}

	/// <summary>
	/// A private field of a form, such as one of its controls.
	/// </summary>
	internal static T Field<T>(object form, string name)
	{
		return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	/// <summary>
	/// Lets the form's events run until done says so, for at most 30 seconds.
	/// </summary>
	internal static void WaitFor(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.Elapsed.TotalSeconds < 30)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		Assert.True(done());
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

	/// <summary>
	/// Runs action while a timer hands every open form to answer, which returns true when it
	/// dealt with it (a modal dialog blocks action until then); gives how many it dealt with.
	/// </summary>
	internal static int Answer(Func<Form, bool> answer, Action action)
	{
		int count = 0;
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form.Visible && answer(form))
				{
					count++;
				}
			}
		};
		timer.Start();
		action();
		timer.Stop();
		timer.Dispose();
		return count;
	}

	/// <summary>
	/// Closes the message boxes that action shows and counts them.
	/// </summary>
	internal static int CountMessages(Action action)
	{
		return Answer(delegate(Form form)
		{
			if (form.GetType().Name != "MessageBoxForm")
			{
				return false;
			}
			form.Close();
			return true;
		}, action);
	}
}

/// <summary>
/// Disposes every form a test left open, so that no form is left to the finalizer.
/// </summary>
public abstract class FormTests : IDisposable
{
	public void Dispose()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
		{
			form.Dispose();
		}
	}
}

/// <summary>
/// stubs/server on a free port of this machine, set as the program's proxy.
/// </summary>
public sealed class StandInServer : IDisposable
{
	private readonly Process process;

	private readonly IWebProxy previousProxy = WebRequest.DefaultWebProxy;

	public StandInServer() : this(null)
	{
	}

	/// <summary>
	/// A server configured with latestVersion as the newest program version.
	/// </summary>
	public static StandInServer WithLatestVersion(string latestVersion)
	{
		return new StandInServer(latestVersion);
	}

	private StandInServer(string latestVersion)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		string arguments = "\"" + Path.Combine(TestSupport.StubsFolder(), "server", "server.py") + "\" " + port;
		if (latestVersion != null)
		{
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "latest_version = " + latestVersion + "\n");
			arguments += " \"" + config + "\"";
		}
		ProcessStartInfo start = new ProcessStartInfo("python3", arguments);
		start.UseShellExecute = false;
		start.RedirectStandardError = true;
		process = Process.Start(start);
		process.BeginErrorReadLine();
		for (int tries = 0; tries < 100; tries++)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Close();
				break;
			}
			catch (SocketException)
			{
				System.Threading.Thread.Sleep(100);
			}
		}
		WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
	}

	public void Dispose()
	{
		process.Kill();
		process.WaitForExit();
		WebRequest.DefaultWebProxy = previousProxy;
	}
}
