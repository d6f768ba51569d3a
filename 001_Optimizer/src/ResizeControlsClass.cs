/*
 * Scales a form's controls in proportion to the form's size. RecordLayout must run first: it walks
 * the control tree depth-first and stores each control's name and original bounds plus the form
 * size. ResizeControls later recomputes every stored control's bounds from those originals and the
 * current form size, finding each control again by name; with nothing recorded it scales nothing.
 */
using System;

    /// <summary>
    /// Controls automatic resizing
    /// </summary>
    public class ResizeControlsClass {

        private int width;
        private int height;
        /// <summary>
        /// Each entry is a six-item ArrayList: parent name, control name, X, Y, width, height;
        /// entries are only ever added.
        /// </summary>
        private System.Collections.ArrayList contlist;

        public ResizeControlsClass() {
            this.contlist = new System.Collections.ArrayList();
        }


        public int RecordLayout(System.Windows.Forms.Form form, System.Windows.Forms.Control panel) {
            foreach (System.Windows.Forms.Control c in panel.Controls) {
                System.Collections.ArrayList arraylist = new System.Collections.ArrayList(5);
                arraylist.Add(panel.Name);
                arraylist.Add(c.Name);
                arraylist.Add(c.Location.X);
                arraylist.Add(c.Location.Y);
                arraylist.Add(c.Width);
                arraylist.Add(c.Height);
                this.contlist.Add(arraylist);
                // Recursion records nested controls right after their parent; calling RecordLayout
                // again appends a second set of entries.
                if (c.HasChildren) {
                    RecordLayout(form, c);
                }
            }
            this.width = form.Width;
            this.height = form.Height;
            return 0;
        }

        public int ResizeControls(System.Windows.Forms.Form form, object panel) {
            // Margins of 10 horizontally and 30 vertically are removed before dividing, and the
            // ratio is clamped to at least 0.001: a form recorded at 810 wide and now 1610 gives
            // 1600/800 = 2.0.
            double getwidthratio = System.Math.Max(0.001, (double)(form.Width - 10) / (double)(this.width - 10));
            double getheightratio = System.Math.Max(0.001, (double)(form.Height - 30) / (double)(this.height - 30));
            for (int i = 0; i < this.contlist.Count; i++) {
                var arraylist = this.contlist[i] as System.Collections.ArrayList;
                var findbyname = arraylist[1] as string;
                System.Windows.Forms.Control control = this.Findcontrol(panel, findbyname);
                // TabPage entries keep their bounds, while their children are still scaled through
                // their own entries. A recorded control no longer found is skipped.
                if (control != null && control.GetType()!= typeof(System.Windows.Forms.TabPage)) {
                    arraylist = this.contlist[i] as System.Collections.ArrayList;
                    // Scaling always starts from the recorded values, so repeated resizes do not
                    // accumulate rounding: X of 45 at ratio 2.0 gives 90, and Math.Round rounds
                    // halves to even, so 2.5 becomes 2.
                    double pointx = System.Math.Round((int)arraylist[2] * getwidthratio);
                    double pointy = System.Math.Round((int)arraylist[3] * getheightratio);
                    double width = System.Math.Round((int)arraylist[4] * getwidthratio);
                    double height = System.Math.Round((int)arraylist[5] * getheightratio);
                    System.Drawing.Point newpoint = new System.Drawing.Point((int)pointx, (int)pointy);
                    control.Location = newpoint;
                    control.Width = (int)width;
                    control.Height = (int)height;
                    if (control.GetType().FullName == "System.Windows.Forms.ComboBox") {
                        control.Focus();
                    }
                    if (control.GetType().FullName == "System.Windows.Forms.Button" || control.GetType().FullName == "System.Windows.Forms.Label") {
                        // Button and label fonts follow the height ratio only: 8.25 points at
                        // ratio 2.0 become 16.5.
                        control.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25 * getheightratio), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
                    }
                }



            }
            form.Controls[0].Focus();
            return 0;
        }


        /// <summary>
        /// Depth-first, case-sensitive name search testing a parent before its children, so the
        /// first of several same-named controls wins; any exception yields null.
        /// </summary>
        private System.Windows.Forms.Control Findcontrol(object controlcollection, string controlsearch) {
            try {
                foreach (System.Windows.Forms.Control c in (((System.Windows.Forms.Control)controlcollection).Controls)) {
                    if (string.Compare(c.Name, controlsearch) == 0) {
                        return c;
                    }
                    if (c.HasChildren) {
                        System.Windows.Forms.Control retval = this.Findcontrol(c, controlsearch);
                        if (retval != null) {
                            return retval;
                        }
                    }
                }
                return null;
            }
            catch (System.Exception) {
                return null;
            }
        }
    }
