/*
 * Keeps the options panel and the page preview in step with the user's choices. The DPI handler
 * checks the typed resolution against BaseDpi and the track bar range. It then opens the PDF in
 * the first grid row and shows that file's first page size in pixels. The navigation handlers move
 * the zero-based CurrentPage within PageCount through ShowPage. The format handlers re-fire the
 * checked destination radio, and RenderPage hands a single-page command line built from
 * CurrentPage, PdfFile and RenderRoot to RunProcess.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;


using System.Windows.Forms;
using System.Drawing.Imaging;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Security.Cryptography;
using FreeImageAPI;

using System.Management;


namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// A value below BaseDpi or above BaseDpi times the track bar maximum returns early and
        /// leaves both labels unchanged, so a half-typed number keeps the previous preview.
        /// </summary>
        private void UpdatePageSize(object sender, EventArgs e)
        {
            int dpi = 0;
            if (!int.TryParse(QualityTextBox.Text, out dpi))
                return;
            if (BaseDpi > dpi)
                return;
            if (BaseDpi * QualityTrackBar.Maximum < dpi)
                return;

            if (QualityTextBox.Text != LastDpiLabel.Text)
                LastDpiLabel.Text = QualityTextBox.Text;

            // Only the first grid row is measured; an empty grid or a row without a path clears
            // the pixel label instead.
            if (fileGrid.Rows.Count <= 0)
            {
                PixelSizeLabel.Text = string.Empty;
                return;
            }

            DataGridViewCellCollection cells = fileGrid.Rows[0].Cells;
            if (cells["colPath"].Value == null || string.IsNullOrEmpty(Convert.ToString(cells["colPath"].Value)))
            {
                PixelSizeLabel.Text = string.Empty;
                return;
            }

            PdfReader reader = null;
            try
            {
                string fileName = Convert.ToString(cells["colPath"].Value);
                string password = Convert.ToString(cells["colPassword"].Value);
                if (!string.IsNullOrEmpty(password))
                {
                    reader = new PdfReader(fileName, Encoding.UTF8.GetBytes(password));
                }
                else
                {
                    // With no password, the file is first opened plainly and, if that throws,
                    // retried once through the password overload.
                    try
                    {
                        reader = new PdfReader(fileName);
                    }
                    catch
                    {
                        reader = new PdfReader(fileName, Encoding.UTF8.GetBytes(password));
                    }
                }
                reader.Close();
                // PDF units are 1/72 inch, so pixels are points times dpi over 72; a 612 by 792
                // point page at 150 dpi shows as 1275 x 1650.
                PixelSizeLabel.Text = Convert.ToInt32(reader.GetPageSize(1).Width * dpi / 72f) + " x " + Convert.ToInt32(reader.GetPageSize(1).Height * dpi / 72f);
            }
            catch (Exception)
            {
                // reader is still null when opening threw, so this Close can throw as well; the
                // empty catch absorbs that, and the label is then cleared so no stale size
                // remains.
                try
                {
                    reader.Close();
                }
                catch
                {
                }
                try
                {
                    PixelSizeLabel.Text = string.Empty;
                }
                catch
                {
                }
            }
        }

        private void GoToLastPage(object sender, EventArgs e)
        {
            // Pages are zero-based, so the last index is PageCount - 1; ShowPage is skipped when
            // that page is already shown.
            if (CurrentPage < PageCount - 1u)
                ShowPage(PageCount - 1u);
        }

        private void GoToPreviousPage(object sender, EventArgs e)
        {
            if (0u < CurrentPage)
                ShowPage(CurrentPage - 1u);
        }

        private void SyncBmpOptions(object sender, EventArgs e)
        {
            if (!BmpRadio.Checked)
                return;
            // Unchecking and rechecking the destination radio raises its CheckedChanged handlers
            // again, so they run under the newly selected format.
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

        private void SyncGifOptions(object sender, EventArgs e)
        {
            if (!GifRadio.Checked)
                return;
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

        private void SyncJpgOptions(object sender, EventArgs e)
        {
            if (!JpgRadio.Checked)
                return;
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

        private void SyncPngOptions(object sender, EventArgs e)
        {
            if (!PngRadio.Checked)
                return;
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

        private void SyncTiffOptions(object sender, EventArgs e)
        {
            // TiffGroup is enabled only while TIFF is the selected format and is disabled as soon
            // as another format takes over.
            if (!TiffRadio.Checked)
            {
                TiffGroup.Enabled = false;
                return;
            }
            TiffGroup.Enabled = true;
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

        private void GoToNextPage(object sender, EventArgs e)
        {
            if (CurrentPage < PageCount - 1u)
                ShowPage(CurrentPage + 1u);
        }

        private void GoToFirstPage(object sender, EventArgs e)
        {
            if (0u < CurrentPage)
                ShowPage(0u);
        }

        private void OnConvertMenuClick(object sender, EventArgs e)
        {
            // PerformClick raises Click only when the button can be selected, so a disabled
            // Convert button also makes this menu item do nothing.
            ConvertButton.PerformClick();
        }

        private void RenderPage(object sender, DoWorkEventArgs e)
        {
            // As in the size preview, only the first grid row's password is used.
            object password = fileGrid.Rows[0].Cells["colPassword"].Value;
            if (password != null && !string.IsNullOrEmpty(Convert.ToString(password)))
            {
                // First and last page are both CurrentPage + 1, which turns the zero-based index
                // into a one-based single-page range; with CurrentPage 2 the arguments begin -q -f
                // 3 -l 3. Double quotes in the password are backslash-escaped so the quoted
                // argument stays whole.
                RunProcess(AppDataFolder + Path.DirectorySeparatorChar + GetString(1948), string.Concat(new object[] { "-q -f ", CurrentPage + 1u, " -l ", CurrentPage + 1u, " -upw \"", Convert.ToString(password).Replace("\"", "\\\""), "\" \"", PdfFile, "\" \"", RenderRoot, "\"" }));
            }
            else
            {
                RunProcess(AppDataFolder + Path.DirectorySeparatorChar + GetString(1948), string.Concat(new object[] { "-q -f ", CurrentPage + 1u, " -l ", CurrentPage + 1u, " \"", PdfFile, "\" \"", RenderRoot, "\"" }));
            }
        }
    }
}
