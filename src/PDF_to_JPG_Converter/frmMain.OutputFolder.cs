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
		private void OnConvertClick(object sender, EventArgs e)
		{
			if (!FitPageRadio2.Checked)
			{
				return;
			}

			if (string.IsNullOrEmpty(FolderDialog.SelectedPath))
			{
				if (FolderDialog.ShowDialog() != DialogResult.OK)
				{
					ColorRadio.Checked = true;
					return;
				}
				if (string.IsNullOrEmpty(FolderDialog.SelectedPath))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, FolderDialog.SelectedPath));
					ColorRadio.Checked = true;
					return;
				}
				if (string.IsNullOrEmpty(FolderDialog.SelectedPath.Trim()))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, FolderDialog.SelectedPath.Trim()));
					ColorRadio.Checked = true;
					return;
				}
				if (!Directory.Exists(FolderDialog.SelectedPath.Trim()))
				{
					MessageBox.Show(string.Concat(clsMessages.sFolderLocateFail, FolderDialog.SelectedPath.Trim()));
					ColorRadio.Checked = true;
					return;
				}
			}

			DescriptionLabel.Text = FolderDialog.SelectedPath.Trim();

			RadioButton[] formatRadios = new RadioButton[] { CustomSizeRadio, ActualSizeRadio, FitPageRadio, ColorRadio2, FitWidthRadio };
			for (int row = 0; row < fileGrid.RowCount; row++)
			{
				DataGridViewCellCollection cells = fileGrid.Rows[row].Cells;
				foreach (RadioButton formatRadio in formatRadios)
				{
					if (formatRadio.Checked)
					{
						string basePath = Path.Combine(FolderDialog.SelectedPath.Trim(), cells["colName"].Value.ToString());
						cells["colFolder"].Value = string.Concat(basePath, "_", formatRadio.Text.ToLower()).Trim();
					}
				}
			}

			if (fileGrid.SelectedRows.Count > 0)
			{
				DescriptionLabel.Text = string.Concat(fileGrid.SelectedRows[0].Cells["colFolder"].Value.ToString(), Path.DirectorySeparatorChar);
			}
		}

		private void OnFormatChanged(object sender, EventArgs e)
		{
			if (!ColorRadio.Checked)
			{
				return;
			}

			FolderDialog.SelectedPath = string.Empty;

			if (fileGrid.RowCount <= 0)
			{
				DescriptionLabel.Text = "";
				return;
			}

			DataGridViewCellCollection lastCells = fileGrid.Rows[fileGrid.RowCount - 1].Cells;
			if (lastCells["colPath"].Value == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(lastCells["colPath"].Value.ToString()))
			{
				return;
			}

			RadioButton[] formatRadios = new RadioButton[] { CustomSizeRadio, ActualSizeRadio, FitPageRadio, ColorRadio2, FitWidthRadio };
			for (int row = 0; row < fileGrid.RowCount; row++)
			{
				DataGridViewCellCollection cells = fileGrid.Rows[row].Cells;
				foreach (RadioButton formatRadio in formatRadios)
				{
					if (formatRadio.Checked)
					{
						cells["colFolder"].Value = string.Concat(cells["colPath"].Value.ToString(), "_", formatRadio.Text.ToLower()).Trim();
					}
				}
			}

			if (fileGrid.SelectedRows.Count > 0)
			{
				DescriptionLabel.Text = string.Concat(fileGrid.SelectedRows[0].Cells["colFolder"].Value.ToString(), Path.DirectorySeparatorChar);
			}
		}
	}
}
