/*
 * Cancelling a conversion: the Cancel button kills and releases frmMain.Process, empties
 * frmMain.sTempPath, sets frmMain.Cancelled, then hides, closes and disposes this dialog. Load and
 * label text changes recenter the status label.
 */
using System;
using System.Windows.Forms;
namespace PDF_to_JPG_Converter
{
	public partial class frmProgress : Form
	{
		public frmProgress()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Each step has its own try, so if Kill throws, for example because the process already
		/// exited, the later cleanup still runs.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				frmMain.Process.Kill();
			}
			catch (Exception)
			{
			}
			try
			{
				frmMain.Process.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				frmMain.Process.Dispose();
			}
			catch (Exception)
			{
			}
			try
			{
				frmMain.EmptyDir(frmMain.sTempPath);
			}
			catch (Exception)
			{
			}
			try
			{
				frmMain.Cancelled = true;
			}
			catch (Exception)
			{
			}
			try
			{
				if (this.Visible)
				{
					this.Hide();
				}
			}
			catch (Exception)
			{
			}
			try
			{
				this.Close();
			}
			catch (Exception)
			{
			}
			try
			{
				this.Dispose();
			}
			catch (Exception)
			{
			}
		}

		private void frmProgress_Load(object sender, EventArgs e)
		{
			Application.DoEvents();
			// With group width 565 and label width 101, Left becomes (565 - 101) / 2 = 232.
			this.lblText.Left = (this.grpStatusText.Width - this.lblText.Width) / 2;
			this.lblText.Left = (this.grpStatusText.Width - this.lblText.Width) / 2;
		}

		private void lblText_TextChanged(object sender, EventArgs e)
		{
			Application.DoEvents();
			this.lblText.Left = (this.grpStatusText.Width - this.lblText.Width) / 2;
			this.lblText.Left = (this.grpStatusText.Width - this.lblText.Width) / 2;
		}
	}
}
