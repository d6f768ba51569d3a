/*
 * Builds a key from the two trimmed names through serial.KeyGenerator, saves it to ui.ini under
 * the local application data folder, and shows Module1.EncryptStringTripleDes of it in the
 * read-only box. The form never closes itself: both Close and the window close are turned into
 * _Deleted or action_failed depending on IsActivated (an exit, shutdown or owner's close goes
 * through). A successful key creation raises action_proceed, and closing the form is left to the
 * handlers. SetSecretKey must be called before the form is shown, because Shown and Create Key
 * both pass keyValue.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Security.Cryptography;

public partial class RegistrationForm : System.Windows.Forms.Form
{
		/// <summary>
		/// When true, a close raises action_failed; when false, it raises _Deleted.
		/// </summary>
		public bool IsActivated = false;
		public event RegistrationEventHandler _Deleted ;
		public event RegistrationEventHandler action_proceed ;
		public event RegistrationEventHandler action_failed ;
		/// <summary>
		/// Set only through SetSecretKey.
		/// </summary>
		private byte[] keyValue;
		/// <summary>
		/// Filled only after a key is written: [0] holds the trimmed first box and [1] the trimmed
		/// second box.
		/// </summary>
		public string[] NameParts;

		private System.Windows.Forms.Button quit_button;
		private System.Windows.Forms.TextBox userid_textBox;
		private System.Windows.Forms.TextBox name1_textBox;
		private System.Windows.Forms.TextBox name2_textBox;
		private System.Windows.Forms.Button produce_button;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button send_button;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox customer_textBox;
		private System.Windows.Forms.LinkLabel linkLabel1;
		public System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label7;
		private System.ComponentModel.IContainer components;
		
		public RegistrationForm()
		{
			this.InitializeComponent();
		}

		protected void OnDeleted(object sender, System.EventArgs e)
		{
			// Copying the handler into a local keeps an unsubscribe between the null check and the
			// call from invoking null.
			RegistrationEventHandler handler = _Deleted;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		protected void OnCancelled(object sender, System.EventArgs e)
		{
			RegistrationEventHandler handler = action_failed;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		protected void OnCreated(object sender, System.EventArgs e)
		{
			RegistrationEventHandler handler = action_proceed;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationForm));
			this.quit_button = new System.Windows.Forms.Button();
			this.userid_textBox = new System.Windows.Forms.TextBox();
			this.name1_textBox = new System.Windows.Forms.TextBox();
			this.name2_textBox = new System.Windows.Forms.TextBox();
			this.produce_button = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.send_button = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.customer_textBox = new System.Windows.Forms.TextBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.quit_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.quit_button.ForeColor = Color.FromArgb(83, 80, 70);
			this.quit_button.Location = new Point(468, 311);
			this.quit_button.Name = "quit_button";
			this.quit_button.Size = new System.Drawing.Size(75, 23);
			this.quit_button.TabIndex = 6;
			this.quit_button.Text = "Close";
			this.quit_button.UseVisualStyleBackColor = true;
			this.quit_button.Click += new System.EventHandler(this.quit_event);
			this.userid_textBox.Enabled = false;
			this.userid_textBox.ForeColor = Color.FromArgb(83, 80, 70);
			this.userid_textBox.Location = new Point(8, 267);
			this.userid_textBox.Name = "userid_textBox";
			this.userid_textBox.Size = new System.Drawing.Size(535, 20);
			this.userid_textBox.TabIndex = 5;
			this.userid_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.name1_textBox.ForeColor = Color.FromArgb(83, 80, 70);
			this.name1_textBox.Location = new Point(8, 207);
			this.name1_textBox.Name = "name1_textBox";
			this.name1_textBox.Size = new System.Drawing.Size(105, 20);
			this.name1_textBox.TabIndex = 0;
			this.name2_textBox.ForeColor = Color.FromArgb(83, 80, 70);
			this.name2_textBox.Location = new Point(128, 207);
			this.name2_textBox.Name = "name2_textBox";
			this.name2_textBox.Size = new System.Drawing.Size(105, 20);
			this.name2_textBox.TabIndex = 1;
			this.produce_button.ForeColor = Color.FromArgb(83, 80, 70);
			this.produce_button.Location = new Point(378, 204);
			this.produce_button.MaximumSize = new System.Drawing.Size(75, 23);
			this.produce_button.MinimumSize = new System.Drawing.Size(75, 23);
			this.produce_button.Name = "produce_button";
			this.produce_button.Size = new System.Drawing.Size(75, 23);
			this.produce_button.TabIndex = 3;
			this.produce_button.Text = "Create Key";
			this.toolTip.SetToolTip(this.produce_button, "Creates a unique User Key");
			this.produce_button.UseVisualStyleBackColor = true;
			this.produce_button.Click += new System.EventHandler(this.produce_event);
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.FromArgb(93, 90, 80);
			this.label1.Location = new Point(34, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "First Name";
			this.label2.AutoSize = true;
			this.label2.ForeColor = Color.FromArgb(93, 90, 80);
			this.label2.Location = new Point(150, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Last Name";
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = Color.FromArgb(93, 90, 80);
			this.label3.Location = new Point(102, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(134, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Create a User Key";
			this.label4.AutoSize = true;
			this.label4.ForeColor = Color.FromArgb(93, 90, 80);
			this.label4.Location = new Point(248, 252);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "User Key:";
			this.send_button.ForeColor = Color.FromArgb(83, 80, 70);
			this.send_button.Location = new Point(468, 204);
			this.send_button.Name = "send_button";
			this.send_button.Size = new System.Drawing.Size(75, 23);
			this.send_button.TabIndex = 4;
			this.send_button.Text = "Send Key";
			this.toolTip.SetToolTip(this.send_button, "Send the User Key to VelteRen\r\nfor activation.");
			this.send_button.UseVisualStyleBackColor = true;
			this.send_button.Click += new System.EventHandler(this.send_event);
			this.label5.AutoSize = true;
			this.label5.ForeColor = Color.FromArgb(93, 90, 80);
			this.label5.Location = new Point(102, 33);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(289, 52);
			this.label5.TabIndex = 19;
			this.label5.Text = "After ordering VelteRen you need to create a User Key\r\nto activate the software.\r\nVelteRen will gain full functionality when we have\r\nreceived your User Key.";
			this.label6.AutoSize = true;
			this.label6.ForeColor = Color.FromArgb(93, 90, 80);
			this.label6.Location = new Point(256, 192);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(91, 13);
			this.label6.TabIndex = 21;
			this.label6.Text = "Customer Number";
			this.toolTip.SetToolTip(this.label6, "You will receive your customer number\r\nin a confirmation e-mail sent when\r\nordering VelteRen.");
			this.customer_textBox.ForeColor = Color.FromArgb(83, 80, 70);
			this.customer_textBox.Location = new Point(248, 207);
			this.customer_textBox.Name = "customer_textBox";
			this.customer_textBox.Size = new System.Drawing.Size(105, 20);
			this.customer_textBox.TabIndex = 2;
			this.toolTip.SetToolTip(this.customer_textBox, "You will receive your customer number\r\nwhen you order VelteRen.");
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.LinkColor = Color.FromArgb(50, 70, 180);
			this.linkLabel1.Location = new Point(102, 99);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(105, 13);
			this.linkLabel1.TabIndex = 22;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Order VelteRen";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.toolTip.AutomaticDelay = 900;
			this.toolTip.AutoPopDelay = 12000;
			this.toolTip.InitialDelay = 900;
			this.toolTip.IsBalloon = true;
			this.toolTip.ReshowDelay = 300;
			this.label7.AutoSize = true;
			this.label7.ForeColor = Color.FromArgb(93, 90, 80);
			this.label7.Location = new Point(102, 133);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(210, 26);
			this.label7.TabIndex = 23;
			this.label7.Text = "1. Fill in the form\r\n2. Click 'Create Key' followed by 'Send Key'";
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(550, 337);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.customer_textBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.send_button);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.produce_button);
			this.Controls.Add(this.name2_textBox);
			this.Controls.Add(this.name1_textBox);
			this.Controls.Add(this.userid_textBox);
			this.Controls.Add(this.quit_button);
			this.ForeColor = SystemColors.ControlDarkDark;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(558, 369);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(558, 369);
			this.Name = "registration";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Create a User Key";
			this.Shown += new System.EventHandler(this.registration_Shown);
			this.VisibleChanged += new System.EventHandler(this.registration_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.registration_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Follows the same routing as registration_FormClosing.
		/// </summary>
		private void quit_event(object Sender, System.EventArgs e)
		{	
			var bool_ObjectValue1 = true;
			System.EventArgs localEventArgs1 = null;
			localEventArgs1 = new System.EventArgs();
			if (IsActivated == bool_ObjectValue1)
			{
				OnCancelled(this, localEventArgs1);
			}
			else
			{
				OnDeleted(this, localEventArgs1);
			}
		}
		
		private void produce_event(object Sender, System.EventArgs e)
		{
			string fname;
			string lname = null;
			string root_path = null;
			lname = null;
			fname = null;
			root_path = null;
			serial.KeyGenerator m_keygen;
			bool did_proceed;
			StreamWriter sw1;
			string key;
			StreamReader sr1;
			System.Exception ex;
			System.EventArgs e2;
			string temp_txt2, temp_txt1;
			serial.KeyGenerator save_keygen = null;
			sr1 = null;
			temp_txt1 = null;
			m_keygen = null;
			key = null;
			sw1 = null;
			temp_txt2 = null;
			e2 = null;
			ex = null;
			lname = name1_textBox.Text;
			fname = name2_textBox.Text;
			// Each name must be longer than one character after trimming: "Al" passes, while " A "
			// shows the error message.
			lname = lname.Trim();
			fname = fname.Trim();
			root_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// The separator is added only when it is missing, so the subfolder name never ends up
			// doubled or joined without a backslash.
			if (!root_path.EndsWith("\\"))
			{
				root_path = root_path + "\\";
			}
			root_path = root_path + "VelteRen\\";
			if (lname.Length > 1 && fname.Length > 1)
			{
				try
				{
					did_proceed = false;
					save_keygen = new serial.KeyGenerator() ;
					if (!did_proceed)
					{
						// If a key already exists, it is shown first. Answering No keeps the file,
						// writes nothing and raises no event.
						if (File.Exists(root_path + "ui.ini"))
						{
							sr1 = new StreamReader(root_path + "ui.ini");
							temp_txt1 = sr1.ReadToEnd();
							sr1.Close();
							userid_textBox.Text = Module1.EncryptStringTripleDes(save_keygen.d2(save_keygen.d(temp_txt1)), keyValue);
							var localDialogResult1 = MessageBox.Show("You have already created a User Key. Do you want to re-create it?", "Create new User Key", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (localDialogResult1 == DialogResult.No)
							{
								did_proceed = true;
							}
						}
						if (!did_proceed)
						{
							m_keygen = new serial.KeyGenerator() ;
							// The key is derived from the first box followed by the second box. It
							// is stored as m_keygen.e(key) in code page 1252, and the file is
							// overwritten rather than appended.
							key = m_keygen.mui(lname + fname);
							sw1 = new StreamWriter(root_path + "ui.ini", false, System.Text.Encoding.GetEncoding(1252));
							temp_txt2 = m_keygen.e(key);
							sw1.Write(temp_txt2);
							sw1.Close();
							userid_textBox.Text = Module1.EncryptStringTripleDes(m_keygen.d2(key), keyValue);
							userid_textBox.Enabled = true;
							NameParts = new string[2];
							NameParts[0] = lname;
							NameParts[1] = fname;
							e2 = new System.EventArgs();
							// Raised only after the file is written and NameParts is set.
							OnCreated(this, e2);
						}
					}
				}
				catch(System.Exception tempException1)
				{
					// This catches any failure, for example a missing folder, since StreamWriter
					// does not create directories. The user sees the details, the key box is
					// cleared, and no event is raised.
					ex = tempException1;
					MessageBox.Show("An unexpected error occured during key-generation." + "\n" + "Do you have administrative rights on this computer?" + "\n" + "No User Key was created. Please contact VelteRen for help!" + "\n" + "\n" + ex.ToString());
					userid_textBox.Text = "";
				}
			}
			else
			{
				MessageBox.Show("Please fill out your first and second name!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		
		private void registration_FormClosing(object Sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			var bool_ObjectValue2 = true;
			System.EventArgs localEventArgs2 = null;
			// Every user's close attempt is cancelled, so the form stays open until a handler of the
			// raised event removes it; any other close (exit, shutdown, owner) goes through.
			if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
			{
				return;
			}
			e.Cancel = true;
			localEventArgs2 = new System.EventArgs();
			if (IsActivated == bool_ObjectValue2)
			{
				OnCancelled(this, localEventArgs2);
			}
			else
			{
				OnDeleted(this, localEventArgs2);
			}
		}
		
		private void registration_Shown(object Sender, System.EventArgs e)
		{
			string rootpath = null;
			StreamReader sr3;
			string tempTxt3;
			serial.KeyGenerator registration_keygen = null;
			sr3 = null;
			tempTxt3 = null;
			// The controls are re-enabled on every show, so a form that was hidden and shown again
			// starts usable.
			send_button.Enabled = true;
			produce_button.Enabled = true;
			Enabled = true;
			rootpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			if (!rootpath.EndsWith("\\"))
			{
				rootpath = rootpath + "\\";
			}
			rootpath = rootpath + "VelteRen\\";
			registration_keygen = new serial.KeyGenerator() ;
			// Without a saved key, the box shows "Default" instead of a derived value.
			if (!File.Exists(rootpath + "ui.ini"))
			{
				userid_textBox.Text = "Default";
			}
			else
			{
				sr3 = new StreamReader(rootpath + "ui.ini");
				tempTxt3 = sr3.ReadToEnd();
				sr3.Close();
				// Uses the same d, d2 and encryption chain as the existing-key path in
				// produce_event.
				userid_textBox.Text = Module1.EncryptStringTripleDes(registration_keygen.d2(registration_keygen.d(tempTxt3)), keyValue);
			}
		}
		
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any failure to launch a browser is reported to the user, and the link is not
				// marked visited.
				Process.Start(@"www.vendor.example/order.htm");
				this.linkLabel1.LinkVisited = true;
			}
			catch (Exception)
			{
				MessageBox.Show("Starting web browser failed!" + "\n" + "Please try starting browser manually.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		public void SetSecretKey(byte[] o)
		{
			// Stores the caller's array reference as given, so later changes to that array are
			// seen here.
			keyValue = o;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		public delegate void RegistrationEventHandler(object sender, System.EventArgs e);
	}
