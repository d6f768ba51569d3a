/*
 * About dialog that hides instead of closing, so one instance can be shown repeatedly; the OK
 * button and the close box both raise _Deleted before hiding.
 */
using System;
using System.Windows.Forms;

    public partial class AboutForm : Form {
        public event DismissedHandler _Deleted;
        public AboutForm() {
            this.InitializeComponent();

            
        }

        protected void OnDismissed(object sender, EventArgs e) {
            DismissedHandler del = _Deleted;    // Use a local variable to convert access to a single read.
            if (del != null) {
                del(sender, e);    // Raise the event to my user.
            }
        }
 

        private void button_Click(object sender, EventArgs e) {
            OnDismissed(this, new EventArgs());
            Visible = false;
        }

        private void about_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancelling a user's close keeps the form alive; without it a closed form could not
            // be shown again. Any other close (exit, shutdown, owner) goes through.
            if (e.CloseReason != CloseReason.UserClosing) {
                return;
            }
            e.Cancel = true;
            OnDismissed(this, new EventArgs());
            Visible = false; 
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // Any failure to launch the site address is caught and reported in a message box;
                // the link is marked visited only on success.
                System.Diagnostics.Process.Start("www.tradingsuite.example");
                linkLabel1.LinkVisited = true;
            }
            catch (Exception) {
                MessageBox.Show ( "Starting web browser failed!\nPlease try starting browser manually.","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        public delegate void DismissedHandler(Object sender, EventArgs e);
    }
