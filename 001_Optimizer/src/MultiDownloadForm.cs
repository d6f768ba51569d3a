/*
 * Shows a checklist grid of equities that the owner fills through the public EquityGrid and reads
 * back after the dialog returns OK. Ticking the first column commits the edit at once and tints
 * that row, and the Load handler centres the dialog on its owner, kept inside the primary screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


public class MultiDownloadForm : Form
	{
		/// <summary>
		/// Starts true so that CellValueChanged events raised while the owner fills the grid before
		/// Load don't tint rows; Load clears it.
		/// </summary>
		private bool flagEvent;

		public DataGridView EquityGrid;

		private Label label1;

		private Button button1;

		private DataGridViewCheckBoxColumn Include;

		private DataGridViewTextBoxColumn Name_Short;

		private DataGridViewTextBoxColumn Name_Long;

		private IContainer components;

		public MultiDownloadForm()
		{
			this.flagEvent = true;
			this.InitializeComponent();
		}

		/// <summary>
		/// Requires Owner to be set, for example by ShowDialog(owner).
		/// </summary>
		private void add_item_multi_Load(object sender, EventArgs e)
		{
			Point owner = base.Owner.Location;
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			Point owner1 = base.Owner.Location;
			Rectangle rectangle = Screen.PrimaryScreen.WorkingArea;
			// Centre on the owner, then clamp to between 0 and the screen size minus the form
			// size: owner X 100 and width 800 with form width 434 gives 100 + 183 = 283.
			Point point = new Point(Math.Min(rectangle.Width - this.Width, Math.Max(0, owner1.X + (base.Owner.Width - this.Width) / 2)), Math.Min(workingArea.Height - this.Height, Math.Max(0, owner.Y + (base.Owner.Height - this.Height) / 2)));
            this.Location = point;
            this.flagEvent = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			this.EquityGrid = new DataGridView();
			this.Include = new DataGridViewCheckBoxColumn();
			this.Name_Short = new DataGridViewTextBoxColumn();
			this.Name_Long = new DataGridViewTextBoxColumn();
			this.label1 = new Label();
			this.button1 = new Button();
			((ISupportInitialize)this.EquityGrid).BeginInit();
			this.SuspendLayout();
			this.EquityGrid.AllowUserToAddRows = false;
			this.EquityGrid.AllowUserToDeleteRows = false;
			this.EquityGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.FromArgb(93, 90, 80);
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.EquityGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.EquityGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			DataGridViewColumn[] include = new DataGridViewColumn[] { this.Include, this.Name_Short, this.Name_Long };
			this.EquityGrid.Columns.AddRange(include);
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = Color.FromArgb(93, 90, 80);
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			this.EquityGrid.DefaultCellStyle = dataGridViewCellStyle1;
			this.EquityGrid.Location = new Point(14, 35);
			this.EquityGrid.Name = "dataGridView1";
			this.EquityGrid.RowHeadersWidth = 20;
			this.EquityGrid.Size = new System.Drawing.Size(408, 501);
			this.EquityGrid.TabIndex = 0;
			this.EquityGrid.CellValueChanged += new DataGridViewCellEventHandler(this.cell_update_event);
			this.EquityGrid.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView_cell_event);
			this.Include.HeaderText = "Incl.";
			this.Include.Name = "Include";
			this.Include.Resizable = DataGridViewTriState.True;
			this.Include.Width = 50;
			this.Name_Short.HeaderText = "Ticker";
			this.Name_Short.Name = "Name_Short";
			this.Name_Short.ReadOnly = true;
			this.Name_Short.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Name_Short.Width = 70;
			this.Name_Long.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Name_Long.HeaderText = "Name";
			this.Name_Long.Name = "Name_Long";
			this.Name_Long.ReadOnly = true;
			this.Name_Long.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.ForeColor = Color.FromArgb(93, 90, 80);
			this.label1.Location = new Point(13, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(164, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select equities to download";
			this.button1.ForeColor = Color.FromArgb(83, 80, 70);
			this.button1.Location = new Point(324, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(98, 21);
			this.button1.TabIndex = 2;
			this.button1.Text = "Start Download";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			base.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(434, 548);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.EquityGrid);
			base.Name = "add_item_multi";
			this.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Multi Download";
			base.Load += new EventHandler(this.add_item_multi_Load);
			((ISupportInitialize)this.EquityGrid).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void button1_Click(object o, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog, and the caller then reads the ticked
			// rows from EquityGrid.
			base.DialogResult = DialogResult.OK;
		}

		private void dataGridView_cell_event(object o, EventArgs e)
		{
			// The check box becomes dirty on the click but only commits when the cell loses focus,
			// so committing here makes CellValueChanged fire straight away.
			if (this.EquityGrid.CurrentCell.ColumnIndex == 0)
			{
				this.EquityGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void cell_update_event(object o, DataGridViewCellEventArgs e)
		{
			if (!this.flagEvent && e.ColumnIndex == 0)
			{
				// Under Mono, EndEdit raises CellValueChanged again: flagEvent keeps it from
				// coming back here.
				this.flagEvent = true;
				this.EquityGrid.EndEdit();
				this.flagEvent = false;
				if ((bool)this.EquityGrid.CurrentCell.Value == true)
				{
					Color lightSteelBlue = Color.LightSteelBlue;
					this.EquityGrid.Rows[e.RowIndex].DefaultCellStyle.BackColor = lightSteelBlue;
					return;
				}
				Color white = Color.White;
				this.EquityGrid.Rows[e.RowIndex].DefaultCellStyle.BackColor = white;
			}
		}
	}
