using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Optimizer
{
    public class ModelChooserForm : Form
    {
		public System.Windows.Forms.CheckBox allModelsCheckBox;
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Button cancelButton;
		public System.Windows.Forms.Label modelsLabel;
		public System.Windows.Forms.Label model2Label;
		public System.Windows.Forms.Label model3Label;
		public System.Windows.Forms.Label model4Label;
		public System.Windows.Forms.Label model5Label;
		public System.Windows.Forms.Label model1Label;
		public System.Windows.Forms.ComboBox model1ComboBox;
		public System.Windows.Forms.ComboBox model2ComboBox;
		public System.Windows.Forms.ComboBox model3ComboBox;
		public System.Windows.Forms.ComboBox model4ComboBox;
		public System.Windows.Forms.ComboBox model5ComboBox;
		public System.Windows.Forms.Label topModelLabel;
		public System.Windows.Forms.Label modelLabel;
		public ComboBox model0ComboBox;
        private Container components = null;

        public ModelChooserForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void Dispose_All()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

		#region Aoutmatically generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelChooserForm));
			this.allModelsCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.modelsLabel = new System.Windows.Forms.Label();
			this.model2Label = new System.Windows.Forms.Label();
			this.model3Label = new System.Windows.Forms.Label();
			this.model4Label = new System.Windows.Forms.Label();
			this.model5Label = new System.Windows.Forms.Label();
			this.model1Label = new System.Windows.Forms.Label();
			this.model1ComboBox = new System.Windows.Forms.ComboBox();
			this.model2ComboBox = new System.Windows.Forms.ComboBox();
			this.model3ComboBox = new System.Windows.Forms.ComboBox();
			this.model4ComboBox = new System.Windows.Forms.ComboBox();
			this.model5ComboBox = new System.Windows.Forms.ComboBox();
			this.topModelLabel = new System.Windows.Forms.Label();
			this.modelLabel = new System.Windows.Forms.Label();
			this.model0ComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// allModelsCheckBox
			// 
			this.allModelsCheckBox.AutoSize = true;
			this.allModelsCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.allModelsCheckBox.Location = new System.Drawing.Point(65, 244);
			this.allModelsCheckBox.Name = "models_panel_all_checkBox";
			this.allModelsCheckBox.Size = new System.Drawing.Size(117, 17);
			this.allModelsCheckBox.TabIndex = 5;
			this.allModelsCheckBox.Text = "Apply to All Objects";
			this.allModelsCheckBox.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
			this.okButton.Location = new System.Drawing.Point(160, 286);
			this.okButton.Name = "models_ok_button";
			this.okButton.Size = new System.Drawing.Size(45, 21);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.models_ok_button_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(80)))), ((int)(((byte)(70)))));
			this.cancelButton.Location = new System.Drawing.Point(211, 286);
			this.cancelButton.Name = "models_cancel_button";
			this.cancelButton.Size = new System.Drawing.Size(50, 21);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.models_cancel_button_Click);
			// 
			// modelsLabel
			// 
			this.modelsLabel.AutoSize = true;
			this.modelsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.modelsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modelsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.modelsLabel.Location = new System.Drawing.Point(76, 84);
			this.modelsLabel.Name = "models_label";
			this.modelsLabel.Size = new System.Drawing.Size(131, 13);
			this.modelsLabel.TabIndex = 51;
			this.modelsLabel.Text = "Select Active Models:";
			// 
			// model2Label
			// 
			this.model2Label.AutoSize = true;
			this.model2Label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model2Label.Location = new System.Drawing.Point(12, 135);
			this.model2Label.Name = "model2_label";
			this.model2Label.Size = new System.Drawing.Size(48, 13);
			this.model2Label.TabIndex = 50;
			this.model2Label.Text = "Model 2:";
			// 
			// model3Label
			// 
			this.model3Label.AutoSize = true;
			this.model3Label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model3Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model3Label.Location = new System.Drawing.Point(12, 162);
			this.model3Label.Name = "model3_label";
			this.model3Label.Size = new System.Drawing.Size(48, 13);
			this.model3Label.TabIndex = 49;
			this.model3Label.Text = "Model 3:";
			// 
			// model4Label
			// 
			this.model4Label.AutoSize = true;
			this.model4Label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model4Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model4Label.Location = new System.Drawing.Point(12, 189);
			this.model4Label.Name = "model4_label";
			this.model4Label.Size = new System.Drawing.Size(48, 13);
			this.model4Label.TabIndex = 48;
			this.model4Label.Text = "Model 4:";
			// 
			// model5Label
			// 
			this.model5Label.AutoSize = true;
			this.model5Label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model5Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model5Label.Location = new System.Drawing.Point(12, 216);
			this.model5Label.Name = "model5_label";
			this.model5Label.Size = new System.Drawing.Size(48, 13);
			this.model5Label.TabIndex = 47;
			this.model5Label.Text = "Model 5:";
			// 
			// model1Label
			// 
			this.model1Label.AutoSize = true;
			this.model1Label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model1Label.Location = new System.Drawing.Point(12, 108);
			this.model1Label.Name = "model1_label";
			this.model1Label.Size = new System.Drawing.Size(48, 13);
			this.model1Label.TabIndex = 46;
			this.model1Label.Text = "Model 1:";
			// 
			// model1ComboBox
			// 
			this.model1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model1ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model1ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model1ComboBox.FormattingEnabled = true;
			this.model1ComboBox.Location = new System.Drawing.Point(65, 105);
			this.model1ComboBox.MaxDropDownItems = 15;
			this.model1ComboBox.Name = "model1_comboBox";
			this.model1ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model1ComboBox.TabIndex = 0;
			// 
			// model2ComboBox
			// 
			this.model2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model2ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model2ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model2ComboBox.FormattingEnabled = true;
			this.model2ComboBox.Location = new System.Drawing.Point(65, 132);
			this.model2ComboBox.MaxDropDownItems = 15;
			this.model2ComboBox.Name = "model2_comboBox";
			this.model2ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model2ComboBox.TabIndex = 1;
			// 
			// model3ComboBox
			// 
			this.model3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model3ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model3ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model3ComboBox.FormattingEnabled = true;
			this.model3ComboBox.Location = new System.Drawing.Point(65, 159);
			this.model3ComboBox.MaxDropDownItems = 15;
			this.model3ComboBox.Name = "model3_comboBox";
			this.model3ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model3ComboBox.TabIndex = 2;
			// 
			// model4ComboBox
			// 
			this.model4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model4ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model4ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model4ComboBox.FormattingEnabled = true;
			this.model4ComboBox.Location = new System.Drawing.Point(65, 186);
			this.model4ComboBox.MaxDropDownItems = 15;
			this.model4ComboBox.Name = "model4_comboBox";
			this.model4ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model4ComboBox.TabIndex = 3;
			// 
			// model5ComboBox
			// 
			this.model5ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model5ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model5ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model5ComboBox.FormattingEnabled = true;
			this.model5ComboBox.Location = new System.Drawing.Point(65, 213);
			this.model5ComboBox.MaxDropDownItems = 15;
			this.model5ComboBox.Name = "model5_comboBox";
			this.model5ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model5ComboBox.TabIndex = 4;
			// 
			// topModelLabel
			// 
			this.topModelLabel.AutoSize = true;
			this.topModelLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.topModelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.topModelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.topModelLabel.Location = new System.Drawing.Point(76, 15);
			this.topModelLabel.Name = "label1";
			this.topModelLabel.Size = new System.Drawing.Size(111, 13);
			this.topModelLabel.TabIndex = 54;
			this.topModelLabel.Text = "Select Top Model:";
			// 
			// modelLabel
			// 
			this.modelLabel.AutoSize = true;
			this.modelLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.modelLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.modelLabel.Location = new System.Drawing.Point(12, 39);
			this.modelLabel.Name = "label2";
			this.modelLabel.Size = new System.Drawing.Size(39, 13);
			this.modelLabel.TabIndex = 53;
			this.modelLabel.Text = "Model:";
			// 
			// model0ComboBox
			// 
			this.model0ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.model0ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.model0ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(90)))), ((int)(((byte)(80)))));
			this.model0ComboBox.FormattingEnabled = true;
			this.model0ComboBox.Location = new System.Drawing.Point(65, 36);
			this.model0ComboBox.MaxDropDownItems = 15;
			this.model0ComboBox.Name = "model0_comboBox";
			this.model0ComboBox.Size = new System.Drawing.Size(196, 21);
			this.model0ComboBox.TabIndex = 52;
			// 
			// ModelChooserForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(275, 324);
			this.Controls.Add(this.topModelLabel);
			this.Controls.Add(this.modelLabel);
			this.Controls.Add(this.model0ComboBox);
			this.Controls.Add(this.allModelsCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.modelsLabel);
			this.Controls.Add(this.model2Label);
			this.Controls.Add(this.model3Label);
			this.Controls.Add(this.model4Label);
			this.Controls.Add(this.model5Label);
			this.Controls.Add(this.model1Label);
			this.Controls.Add(this.model5ComboBox);
			this.Controls.Add(this.model4ComboBox);
			this.Controls.Add(this.model3ComboBox);
			this.Controls.Add(this.model2ComboBox);
			this.Controls.Add(this.model1ComboBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(283, 356);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(283, 356);
			this.Name = "models_choose";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Models";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.models_form_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		protected void OnAccepted(object sender, EventArgs e)
		{
			ChooserEventHandler handler = this._Deleted;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		protected void OnCancelled(object sender, EventArgs e)
		{
			ChooserEventHandler handler = this.models_panel_cancel;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void models_ok_button_Click(object sender, EventArgs e)
		{
			this.OnAccepted(this, new EventArgs());
		}

		private void models_cancel_button_Click(object sender, EventArgs e)
		{
			this.OnCancelled(this, new EventArgs());
			this.Visible = false;
		}

		private void models_form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user's close hides the form; any other close (exit, shutdown, owner) goes through.
			if (e.CloseReason != CloseReason.UserClosing)
			{
				return;
			}
			e.Cancel = true;
			this.OnCancelled(this, new EventArgs());
			this.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Dispose_All();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}

		public delegate void ChooserEventHandler(object sender, EventArgs e);

		public event ChooserEventHandler _Deleted;
		public event ChooserEventHandler models_panel_cancel;

    }
}
