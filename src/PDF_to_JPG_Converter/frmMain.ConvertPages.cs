/*
 * Runs a conversion request and reports its outcome. The output extension comes from the checked
 * format radio button, and the worker and timer start before a modal progress window opens, so
 * everything after that window closes runs once the conversion is finished. After that, each row's
 * colStatus in fileGrid is compared with clsMessages.sPDFConverted. That result decides whether
 * the purchase link opens, which output folders and files open, and which summary message is
 * shown. The other handlers open the register dialog and keep QualityTextBox equal to BaseDpi
 * times the quality slider value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The output extension is the checked radio button's caption in lower case, so the file
        /// names built further down depend on those captions.
        /// </summary>
        private void ConvertPages(object sender, EventArgs e)
        {
            // Take the output extension from the checked format
            if (JpgRadio.Checked)
                OutputExtension = JpgRadio.Text.ToLower();
            // The checks are independent, so if several were checked the last one tested would
            // decide the extension.
            if (PngRadio.Checked)
                OutputExtension = PngRadio.Text.ToLower();
            if (BmpRadio.Checked)
                OutputExtension = BmpRadio.Text.ToLower();
            if (TiffRadio.Checked)
                OutputExtension = TiffRadio.Text.ToLower();
            if (GifRadio.Checked)
                OutputExtension = GifRadio.Text.ToLower();

            if (!Registered)
            {
                frmRegister f = new frmRegister();
                f.ShowDialog(this);
            }

            // Start conversion and wait for the progress window
            objfrmProgressConversion = new frmProgress();
            ProgressTimer.Start();
            // The worker starts before the modal dialog opens, so the conversion runs while
            // ShowDialog blocks this method.
            ConvertWorker.RunWorkerAsync();
            try
            {
                // If the progress window is already disposed, showing it is skipped and the method
                // goes straight on to stop the timer.
                if (!objfrmProgressConversion.IsDisposed)
                {
                    objfrmProgressConversion.ShowDialog(this);
                }
            }
            catch (System.Exception)
            {
            }
            ProgressTimer.Stop();
            try
            {
                objfrmProgressConversion.Close();
                objfrmProgressConversion.Dispose();
            }
            catch (System.Exception)
            {
            }

            // The purchase link opens at most once, and only when at least one row reached the
            // converted status; the break stops after the first match.
            if (!Registered && !Cancelled)
            {
                for (int intA = 0; intA < fileGrid.RowCount; intA++)
                {
                    if (clsMessages.sPDFConverted == Convert.ToString(fileGrid.Rows[intA].Cells["colStatus"].Value))
                    {
                        OpenLink(urlPurchase.ToString());
                        Thread.Sleep(1000);
                        break;
                    }
                }
            }

            // Open the output of every converted PDF
            for (int intA = 0; intA < fileGrid.RowCount; intA++)
            {
                // Only rows marked as converted open anything, and only when OpenOutputCheckBox is
                // checked.
                if (clsMessages.sPDFConverted != Convert.ToString(fileGrid.Rows[intA].Cells["colStatus"].Value))
                    continue;
                if (!OpenOutputCheckBox.Checked)
                    continue;

                string strFolder = Convert.ToString(fileGrid.Rows[intA].Cells["colFolder"].Value);
                // Combining with "." turns C:\out into C:\out\., which opens the folder itself.
                if (Directory.Exists(Path.Combine(strFolder, ".")))
                    OpenLink(Path.Combine(strFolder, "."));
                Thread.Sleep(1000);

                if (JpgRadio.Checked || PngRadio.Checked || BmpRadio.Checked || GifRadio.Checked
                    || (TiffRadio.Checked && SinglePageTiffRadio.Checked))
                {
                    // Page files are numbered with six digits, so the first page is 000001 plus
                    // the extension, for example C:\out\000001.png.
                    string strFirstPage = Path.Combine(strFolder, 1.ToString("000000") + "." + OutputExtension);
                    if (File.Exists(strFirstPage))
                        OpenLink(strFirstPage);
                }
                else if (TiffRadio.Checked && MultiPageTiffRadio.Checked)
                {
                    // A multi-page TIFF is named after the source PDF, so C:\docs\report.pdf with
                    // folder C:\out gives C:\out\report. followed by OutputExtension.
                    string strFile = Path.GetFullPath(Path.Combine(strFolder, Path.GetFileNameWithoutExtension(Convert.ToString(fileGrid.Rows[intA].Cells["colPath"].Value))) + "." + OutputExtension);
                    if (File.Exists(strFile))
                        OpenLink(strFile);
                }
                Thread.Sleep(1000);
            }

            Activate();

            // Report the result
            if (fileGrid.RowCount > 1)
            {
                uint intConverted = 0;
                // With more than one row, the message only tells whether any row converted, not
                // how many.
                for (int intB = 0; intB < fileGrid.RowCount; intB++)
                {
                    if (clsMessages.sPDFConverted == Convert.ToString(fileGrid.Rows[intB].Cells["colStatus"].Value))
                        intConverted++;
                }
                if (intConverted != 0)
                    MessageBox.Show("The PDF files were converted.");
                else
                    MessageBox.Show("None of the PDF files could be converted.");
            }
            else
            {
                // With a single row, only row 0's status decides the message.
                if (clsMessages.sPDFConverted == Convert.ToString(fileGrid.Rows[0].Cells["colStatus"].Value))
                    MessageBox.Show("The PDF file was converted.");
                else
                    MessageBox.Show("The PDF file could not be converted.");
            }

            SetUiState(false);
            if (fileGrid.SelectedRows.Count == 0)
                return;
            // The first selected row is deselected and then selected again by its index.
            int intSelected = fileGrid.SelectedRows[0].Index;
            fileGrid.SelectedRows[0].Selected = false;
            fileGrid.Rows[intSelected].Selected = true;
        }

        private void OpenRegister(object sender, EventArgs e)
        {
            frmRegister f = new frmRegister();
            f.ShowDialog();
        }
        private void OnLayoutChanged(object sender, LayoutEventArgs e)
        {
            UpdateScaleText(this, System.EventArgs.Empty);
        }
        private void UpdateScaleText(object sender, EventArgs e)
        {
            // The text is written only when it differs; for example, BaseDpi 72 with slider value
            // 2 gives "144".
            if (Convert.ToString(BaseDpi * QualityTrackBar.Value) != QualityTextBox.Text)
                QualityTextBox.Text = Convert.ToString(BaseDpi * QualityTrackBar.Value);
        }
    }
}
