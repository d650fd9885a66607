using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace PDF_to_JPG_Converter
{
	public partial class frmProgress
	{
		private IContainer components;

		public Button btnCancel;

		public Label lblText;

		public ProgressBar ProgressBar;

		public GroupBox grpStatusText;

		public GroupBox grpProgressBar;

		private Panel pnlBorder;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static string LookupString(int id)
		{
			return ResourceLoader.StringResolver.GetString(id);
		}

		private void InitializeComponent()
		{
			this.btnCancel = new Button();
			this.lblText = new Label();
			this.ProgressBar = new ProgressBar();
			this.grpStatusText = new GroupBox();
			this.grpProgressBar = new GroupBox();
			this.pnlBorder = new Panel();
			this.grpStatusText.SuspendLayout();
			this.grpProgressBar.SuspendLayout();
			this.SuspendLayout();
			this.btnCancel.AutoSize = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font(LookupString(2068), 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnCancel.Location = new Point(484, 19);
			this.btnCancel.Name = LookupString(7384);
			this.btnCancel.Size = new Size(75, 27);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = LookupString(7406);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.lblText.AutoSize = true;
			this.lblText.Font = new Font(LookupString(2068), 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblText.Location = new Point(232, 16);
			this.lblText.Name = LookupString(7496);
			this.lblText.Size = new Size(101, 17);
			this.lblText.TabIndex = 1;
			this.lblText.Text = LookupString(7514);
			this.lblText.TextChanged += new EventHandler(this.lblText_TextChanged);
			this.ProgressBar.Location = new Point(6, 19);
			this.ProgressBar.Name = LookupString(7544);
			this.ProgressBar.Size = new Size(472, 27);
			this.ProgressBar.Style = ProgressBarStyle.Marquee;
			this.ProgressBar.TabIndex = 2;
			this.grpStatusText.Controls.Add(this.lblText);
			this.grpStatusText.Location = new Point(12, 12);
			this.grpStatusText.Name = LookupString(7570);
			this.grpStatusText.Size = new Size(565, 45);
			this.grpStatusText.TabIndex = 3;
			this.grpStatusText.TabStop = false;
			this.grpProgressBar.Controls.Add(this.btnCancel);
			this.grpProgressBar.Controls.Add(this.ProgressBar);
			this.grpProgressBar.Location = new Point(12, 63);
			this.grpProgressBar.Name = LookupString(7600);
			this.grpProgressBar.Size = new Size(565, 60);
			this.grpProgressBar.TabIndex = 4;
			this.grpProgressBar.TabStop = false;
			this.pnlBorder.BorderStyle = BorderStyle.FixedSingle;
			this.pnlBorder.Location = new Point(0, 0);
			this.pnlBorder.Name = LookupString(7632);
			this.pnlBorder.Size = new Size(589, 135);
			this.pnlBorder.TabIndex = 5;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(589, 135);
			this.ControlBox = false;
			this.Controls.Add(this.grpProgressBar);
			this.Controls.Add(this.grpStatusText);
			this.Controls.Add(this.pnlBorder);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = LookupString(7662);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = LookupString(7688);
			this.Load += new EventHandler(this.frmProgress_Load);
			this.grpStatusText.ResumeLayout(false);
			this.grpStatusText.PerformLayout();
			this.grpProgressBar.ResumeLayout(false);
			this.grpProgressBar.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
