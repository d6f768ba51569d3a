/*
 * Send Key: the customer number and the shown User Key go to the vendor's licence call, and the
 * user is told its answer. Send and Create stay off after a send until the form is shown again.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

public partial class RegistrationForm
{
	private void send_event(object Sender, System.EventArgs e)
	{
		string customer = customer_textBox.Text.Trim();
		if (customer.Length == 0 || userid_textBox.Text.Length == 0 || userid_textBox.Text == "Default")
		{
			MessageBox.Show("Please fill out your customer number and create a User Key first!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		send_button.Enabled = false;
		produce_button.Enabled = false;
		string answer;
		try
		{
			using (WebClient client = new WebClient())
			{
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
				answer = client.UploadString("http://www.vendor.example/Yahoo.asmx/register", "c=" + Uri.EscapeDataString(customer) + "&k=" + Uri.EscapeDataString(userid_textBox.Text));
			}
		}
		catch (WebException ex)
		{
			MessageBox.Show("The User Key could not be sent:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (answer.Contains(">accepted<"))
		{
			MessageBox.Show("Your User Key was accepted.", "User Key", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		else
		{
			MessageBox.Show("Your User Key was not accepted. Please check your customer number or contact VelteRen.", "User Key", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// Shown fires only the first time: each later showing runs the same steps.
	/// </summary>
	private void registration_VisibleChanged(object sender, System.EventArgs e)
	{
		if (Visible)
		{
			registration_Shown(sender, e);
		}
	}
}
