/*
 * Partial main form handling grid link clicks, cursor feedback, progress-dialog teardown, UI
 * refresh, machine identification and an online registration and update check. Grid handlers
 * choose an action by matching the clicked column's header text against resource strings, then
 * hand a path from the same row to OpenLink. GetHardwareID builds an identifier from a disk serial
 * number, falling back to clsMessages.sUniqueID. WebService first probes the service URL, then
 * sets the shared static Registered flag. It runs the newer-version prompt at most once, guarded
 * by CheckedService.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Resources;
using System.Net;
using System.Web.Services;
using System.Management;
#region iTextSharp
using iTextSharp.text;
using iTextSharp.text.pdf;
#endregion
using FreeImageAPI;
using PDF_to_JPG_Converter.Properties;

namespace PDF_to_JPG_Converter
{
	public partial class frmMain : Form
	{
		#region Functions

		private void RadioCheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked to false and back to true raises CheckedChanged twice on the same
			// button, so whatever is wired to it runs again for the current choice.
			if (BesidePdfRadio.Checked)
			{
				BesidePdfRadio.Checked = false;
				BesidePdfRadio.Checked = true;
			}
			if (ChosenFolderRadio.Checked)
			{
				ChosenFolderRadio.Checked = false;
				ChosenFolderRadio.Checked = true;
			}
		}

		private void FileGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			// The column comes from CurrentCellAddress rather than from e, so the action follows
			// the grid's current cell.
			string sTemp = fileGrid.Columns[fileGrid.CurrentCellAddress.X].HeaderText;
			if (sTemp == Resources.ConvertTo)
				OpenLink(Convert.ToString(fileGrid.Rows[fileGrid.CurrentCellAddress.Y].Cells["colPath"].Value));
			else if (sTemp == Resources.OutputLocation)
			{
				// The output folder only acts as a link once the row's last column shows the
				// converted status text.
				if (clsMessages.sPDFConverted == Convert.ToString(fileGrid.Rows[fileGrid.CurrentCellAddress.Y].Cells[fileGrid.Columns.Count - 1].Value))
				{
					if (fileGrid.Rows[fileGrid.CurrentCellAddress.Y].Cells["colFolder"].Value != null)
					{
						if (!clsMessages.bIsNullEmptyOrBlank(Convert.ToString(fileGrid.Rows[fileGrid.CurrentCellAddress.Y].Cells["colFolder"].Value)))
							OpenLink(Convert.ToString(fileGrid.Rows[fileGrid.CurrentCellAddress.Y].Cells["colFolder"].Value));
					}
				}
			}
		}

		private void FileGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			// A hand cursor marks the same cells that FileGridCellClick treats as links, and every
			// other column resets it to the default.
			string sTemp = fileGrid.Columns[e.ColumnIndex].HeaderText;
			if (sTemp == Resources.ConvertTo)
			{
				if (Cursor.Current != Cursors.Hand)
					Cursor.Current = Cursors.Hand;
			}
			else if (sTemp == Resources.OutputLocation)
			{
				if (clsMessages.sPDFConverted == Convert.ToString(fileGrid.Rows[e.RowIndex].Cells[fileGrid.Columns.Count - 1].Value))
				{
					if (fileGrid.Rows[e.RowIndex].Cells["colFolder"].Value != null)
					{
						if (!clsMessages.bIsNullEmptyOrBlank(Convert.ToString(fileGrid.Rows[e.RowIndex].Cells["colFolder"].Value)))
						{
							if (Cursor.Current != Cursors.Hand)
								Cursor.Current = Cursors.Hand;
						}
					}
				}
			}
			else if (Cursor.Current != Cursors.Default)
				Cursor.Current = Cursors.Default;
		}

		private void LoadProgressCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Hide and close are guarded separately, so a failed Hide still lets CloseProgress run
			// and no exception escapes the completion callback.
			try { objfrmLoadProgress.Hide(); }
			catch (Exception) { }
			//Close
			try { clsMessages.CloseProgress(objfrmLoadProgress); }
			catch (Exception) { }
		}

		private void ConversionProgressCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try { objfrmProgressConversion.Hide(); }
			catch (Exception) { }
			//Close
			try { clsMessages.CloseProgress(objfrmProgressConversion); }
			catch (Exception) { }
		}

		#endregion

		#region Universal Functions

		private static string GetHardwareID()
		{
			string x = "", y = "";
			int t;
			string sId;
			x = string.Empty;
			// y starts with a fixed seed and characters are appended to it, so y equal to the seed
			// afterwards means nothing usable was found.
			y = "0201030103010103";
			try
			{
				// First attempt: the WMI physical-media entry for the Windows drive, addressed
				// through the \\.\ device prefix.
				ManagementObject oMO = new ManagementObject("Win32_PhysicalMedia=\"" + @"\\.\" + clsMessages.sWindowsDrive() + "\"");
				oMO.Get();
				sId = Convert.ToString(oMO["SerialNumber"]);
				if (!clsMessages.bIsNullEmptyOrBlank(sId))
					sId = sId.Trim();
				if (!clsMessages.bIsNullEmptyOrBlank(sId))
				{
					sId = sId.ToLower();
					// Only the first 20 characters are scanned and only letters and digits are
					// kept, e.g. " AB-12 " is trimmed and lowercased to "ab-12" and appends
					// "ab12".
					for (t = 0; t < Math.Min(20, sId.Length); t++)
					{
						if (char.IsLetterOrDigit(sId, t))
							y += sId[t].ToString();
					}
					if (!clsMessages.bIsNullEmptyOrBlank(y))
						y = y.ToLower().Trim();
					if (!clsMessages.bIsNullEmptyOrBlank(y) && y != "0201030103010103")
						return y;
				}
			}
			catch (Exception) { }

			try
			{
				// Second attempt: the serial number of the first disk drive WMI enumerates, and
				// the loop breaks after one instance.
				ManagementObjectCollection omoC = new ManagementClass("Win32_DiskDrive").GetInstances();
				foreach (ManagementObject oMO in omoC)
				{
					x = Convert.ToString(oMO.Properties["serialNumber"].Value);
					break;
				}
				if (!clsMessages.bIsNullEmptyOrBlank(x))
					x = x.Trim();

				if (!clsMessages.bIsNullEmptyOrBlank(x))
				{
					x = x.ToLower();
					for (t = 0; t < Math.Min(20, x.Length); t++)
					{
						if (char.IsLetterOrDigit(x, t))
							y += x[t].ToString();
					}
					if (!clsMessages.bIsNullEmptyOrBlank(y))
						y = y.ToLower().Trim();
					if (!clsMessages.bIsNullEmptyOrBlank(y) && y != "0201030103010103")
						return y;
				}
				// When neither source yields a letter or digit, or WMI throws, the fixed
				// clsMessages.sUniqueID is returned instead.
				return clsMessages.sUniqueID;
			}
			catch (Exception)
			{
				return clsMessages.sUniqueID;
			}
		}

		private void SetUiState(bool bFilesListed)
		{
			// Each step has its own try so one failing control does not stop the rest of the
			// refresh.
			if (BesidePdfRadio.Checked)
			{
				try { BesidePdfRadio.Checked = false; }
				catch (Exception) { }
				try { BesidePdfRadio.Checked = true; }
				catch (Exception) { }
			}

			if (ChosenFolderRadio.Checked)
			{
				try { ChosenFolderRadio.Checked = false; }
				catch (Exception) { }
				try { ChosenFolderRadio.Checked = true; }
				catch (Exception) { }
			}

			try { UpdateScaleText(this, EventArgs.Empty); }
			catch (Exception) { }
			if (bFilesListed)
			{
				try { if (!ConvertButton.Visible) ConvertButton.Visible = true; }
				catch (Exception) { }
				try { if (!ConvertMenuItem.Enabled) ConvertMenuItem.Enabled = true; }
				catch (Exception) { }
				// The preview is driven by the first grid row, using that row's stored password to
				// open the PDF, and page 0 is shown.
				try { PageCount = GetPageCount(Convert.ToString(fileGrid.Rows[0].Cells["colPath"].Value), Convert.ToString(fileGrid.Rows[0].Cells["colPassword"].Value)); ShowPage(0); }
				catch (Exception) { }
			}
			else
			{
				try { if (ConvertMenuItem.Enabled) ConvertMenuItem.Enabled = false; }
				catch (Exception) { }
				try { if (ConvertButton.Visible) ConvertButton.Visible = false; }
				catch (Exception) { }
				try { if (ImageView.Image != null) ImageView.Image = null; }
				catch (Exception) { }
				try { PageLabel.Text = string.Empty; }
				catch (Exception) { }
				try { if (PageLabel.Visible) LastPageButton.Visible = false; }
				catch (Exception) { }
				try { if (FirstPageButton.Visible) FirstPageButton.Visible = false; }
				catch (Exception) { }
				try { if (PreviousPageButton.Visible) PreviousPageButton.Visible = false; }
				catch (Exception) { }
				try { if (NextPageButton.Visible) NextPageButton.Visible = false; }
				catch (Exception) { }
				try { if (LastPageButton.Visible) LastPageButton.Visible = false; }
				catch (Exception) { }
				try { if (ButtonPanel.Visible) ButtonPanel.Visible = false; }
				catch (Exception) { }
				try { if (PreviewGroup.Visible) PreviewGroup.Visible = false; }
				catch (Exception) { }
			}
		}

		#endregion

		#region Web Service

		public static void WebService()
		{
			//DNS Available?
			try
			{
				// The reachability probe is a plain GET with Resources.lDiagnosticsInterval as the
				// timeout, and any failure or non-OK status returns with Registered left
				// unchanged.
				HttpWebRequest oHTTP = (HttpWebRequest)HttpWebRequest.Create(new WebService.WebService().Url);
				oHTTP.Method = WebRequestMethods.Http.Get;
				oHTTP.Timeout = Resources.lDiagnosticsInterval;
				using (HttpWebResponse oWR = (HttpWebResponse)oHTTP.GetResponse())
				{
					if (oWR.StatusCode != HttpStatusCode.OK)
						return;
				}
			}
			catch (Exception)
			{
				return;
			}

			try
			{
				//User specified his email address
				if (!clsMessages.bIsNullEmptyOrBlank(sEMail) && !clsMessages.bIsNullEmptyOrBlank(sKey) && !clsMessages.bIsNullEmptyOrBlank(sHardwareID))
					Registered = Convert.ToBoolean(new WebService.WebService().Verify(sEMail, sKey, sHardwareID));
				else
					Registered = false;
			}
			catch (Exception)
			{
				// If Verify throws, FullVersion alone decides whether Registered becomes true, and
				// the update check is skipped for this call.
				if (FullVersion)
					Registered = true;
				return;
			}

			if (FullVersion)
				Registered = true;

			// CheckedService is set before the update probe, so a later failure still stops the
			// check from running again in this process.
			if (CheckedService)
				return;
			else
				CheckedService = true;

			//DNS Available?
			try
			{
				HttpWebRequest oHTTP = (HttpWebRequest)HttpWebRequest.Create(urlSetup.ToString());
				oHTTP.Method = WebRequestMethods.Http.Get;
				oHTTP.Timeout = Resources.lDiagnosticsInterval;
				using (HttpWebResponse oWR = (HttpWebResponse)oHTTP.GetResponse())
				{
					if (oWR.StatusCode != HttpStatusCode.OK)
						return;
				}
			}
			catch (Exception)
			{
				return;
			}

			DateTime dtNewVersion;
			try
			{
				dtNewVersion = new WebService.WebService().Version(clsMessages.sProductVersion.Trim()).Date;
			}
			catch (Exception)
			{
				// When the service does not answer, the fallback year 1900 only passes the
				// comparison if the threshold built from the product version is earlier.
				dtNewVersion = new DateTime(1900, 1, 1);
			}

			try
			{
				// The threshold treats the product version as year Major, month Minor and day
				// Build (at least 1), plus two days. A version that cannot form a valid DateTime
				// throws here and skips the prompt. Only the Yes answer opens the setup link.
				if (dtNewVersion > new DateTime(new Version(clsMessages.sProductVersion).Major, new Version(clsMessages.sProductVersion).Minor, Math.Max(1, new Version(clsMessages.sProductVersion).Build)).AddDays(2))
					if (DialogResult.Yes == MessageBox.Show(Resources.NewerVersionAvailableTitle + "\r\n\r\n" + string.Format(Resources.NewerVersionAvailable, clsMessages.sProductVersion), clsMessages.sAppName + " - v" + clsMessages.sProductVersion, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
						OpenLink(urlSetup.ToString());
			}
			catch (Exception) { }
		}

		#endregion
	}
}
