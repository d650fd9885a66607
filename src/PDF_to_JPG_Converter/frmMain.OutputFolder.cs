/*
 * Two radio-button handlers choose where converted images go: a folder the user picks, or beside
 * each source PDF. Each rebuilds every grid row's colFolder as a base path plus "_" plus the
 * lowercased text of the checked format radio. It then shows the first selected row's folder, with
 * a trailing separator, in OutputFolderLabel. A cancelled or invalid folder choice checks
 * BesidePdfRadio, whose handler clears the remembered path so the dialog opens again next time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FreeImageAPI;

namespace PDF_to_JPG_Converter
{
	public partial class frmMain : Form
	{
		private void OnChosenFolderChanged(object sender, EventArgs e)
		{
			if (!ChosenFolderRadio.Checked)
			{
				return;
			}

			// The dialog opens only when no path is remembered; otherwise the earlier folder is
			// reused without prompting.
			if (string.IsNullOrEmpty(OutputFolderDialog.SelectedPath))
			{
				if (OutputFolderDialog.ShowDialog() != DialogResult.OK)
				{
					BesidePdfRadio.Checked = true;
					return;
				}
				if (string.IsNullOrEmpty(OutputFolderDialog.SelectedPath))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, OutputFolderDialog.SelectedPath));
					BesidePdfRadio.Checked = true;
					return;
				}
				// This rejects a path that is only whitespace.
				if (string.IsNullOrEmpty(OutputFolderDialog.SelectedPath.Trim()))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, OutputFolderDialog.SelectedPath.Trim()));
					BesidePdfRadio.Checked = true;
					return;
				}
				if (!Directory.Exists(OutputFolderDialog.SelectedPath.Trim()))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, OutputFolderDialog.SelectedPath.Trim()));
					BesidePdfRadio.Checked = true;
					return;
				}
			}

			// If a row is selected, this text is replaced by that row's folder below.
			OutputFolderLabel.Text = OutputFolderDialog.SelectedPath.Trim();

			RadioButton[] formatRadios = new RadioButton[] { JpgRadio, PngRadio, BmpRadio, GifRadio, TiffRadio };
			for (int row = 0; row < fileGrid.RowCount; row++)
			{
				DataGridViewCellCollection cells = fileGrid.Rows[row].Cells;
				foreach (RadioButton formatRadio in formatRadios)
				{
					if (formatRadio.Checked)
					{
						// For example, folder C:\Out, colName "report" and PNG checked give
						// C:\Out\report_png.
						string basePath = Path.Combine(OutputFolderDialog.SelectedPath.Trim(), cells["colName"].Value.ToString());
						cells["colFolder"].Value = string.Concat(basePath, "_", formatRadio.Text.ToLower()).Trim();
					}
				}
			}

			if (fileGrid.SelectedRows.Count > 0)
			{
				OutputFolderLabel.Text = string.Concat(fileGrid.SelectedRows[0].Cells["colFolder"].Value.ToString(), Path.DirectorySeparatorChar);
			}
		}

		private void OnBesidePdfChanged(object sender, EventArgs e)
		{
			if (!BesidePdfRadio.Checked)
			{
				return;
			}

			// Clearing the path makes the next switch to a chosen folder open the dialog again.
			OutputFolderDialog.SelectedPath = string.Empty;

			if (fileGrid.RowCount <= 0)
			{
				OutputFolderLabel.Text = "";
				return;
			}

			// Only the last row's colPath is checked; if it is null or empty, no row is updated
			// and the label stays as it was.
			DataGridViewCellCollection lastCells = fileGrid.Rows[fileGrid.RowCount - 1].Cells;
			if (lastCells["colPath"].Value == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(lastCells["colPath"].Value.ToString()))
			{
				return;
			}

			RadioButton[] formatRadios = new RadioButton[] { JpgRadio, PngRadio, BmpRadio, GifRadio, TiffRadio };
			for (int row = 0; row < fileGrid.RowCount; row++)
			{
				DataGridViewCellCollection cells = fileGrid.Rows[row].Cells;
				foreach (RadioButton formatRadio in formatRadios)
				{
					if (formatRadio.Checked)
					{
						// For example, colPath C:\Docs\a with JPG checked gives C:\Docs\a_jpg.
						cells["colFolder"].Value = string.Concat(cells["colPath"].Value.ToString(), "_", formatRadio.Text.ToLower()).Trim();
					}
				}
			}

			if (fileGrid.SelectedRows.Count > 0)
			{
				OutputFolderLabel.Text = string.Concat(fileGrid.SelectedRows[0].Cells["colFolder"].Value.ToString(), Path.DirectorySeparatorChar);
			}
		}
	}
}
