/*
 * Adds every eligible PDF from a folder the user picks to the file grid, and handles the form's
 * other small events: clearing the grid, updating conversion progress and reacting to the track
 * bar. AddFolder filters the folder's files, skips ones already listed, and asks for a password
 * when a file is encrypted. Each kept file becomes one grid row holding its page count, name, full
 * path and, when one was entered, a lock icon and password. UpdateProgress estimates progress
 * while ConvertWorker runs by checking which page images already exist under RenderRoot.
 */
namespace PDF_to_JPG_Converter
{
    using FreeImageAPI;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Management;
    using System.Windows.Forms;
    using iTextSharp.text.exceptions;
    using iTextSharp.text.pdf;
    using BadPasswordException = iTextSharp.text.pdf.BadPasswordException;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Routes this event to AddFolderButton's click, so both entry points run the same handler.
        /// </summary>
        private void OnAddFolderClick(object e, EventArgs o)
        {
            this.AddFolderButton.PerformClick();
        }

        private void AddFolder(object e, EventArgs o)
        {
            List<string> files;
            bool added;
            int fileIndex;
            bool alreadyListed;
            PdfReader reader;
            string password;
            int rowIndex;
            int checkRow;
            int columnIndex;
            int searchFile;
            int searchRow;

            // A new dialog is created on every call and kept in the PdfFolderDialog field.
            PdfFolderDialog = new FolderBrowserDialog();
            if (DialogResult.OK != PdfFolderDialog.ShowDialog())
            {
                return;
            }
            // The selected path is rejected if it is empty, blank after trimming, or no longer
            // exists; each case shows the same message and adds nothing.
            if (string.IsNullOrEmpty(PdfFolderDialog.SelectedPath))
            {
                MessageBox.Show(clsMessages.sFolderLocateFail + PdfFolderDialog.SelectedPath);
                return;
            }
            if (string.IsNullOrEmpty(PdfFolderDialog.SelectedPath.Trim()))
            {
                MessageBox.Show(clsMessages.sFolderLocateFail + PdfFolderDialog.SelectedPath.Trim());
                return;
            }
            if (!Directory.Exists(PdfFolderDialog.SelectedPath.Trim()))
            {
                MessageBox.Show(clsMessages.sFolderLocateFail + PdfFolderDialog.SelectedPath.Trim());
                return;
            }

            // This overload searches only the top level of the folder, not subfolders, using the
            // pattern from GetString(2112).
            files = new List<string>(Directory.GetFiles(PdfFolderDialog.SelectedPath.Trim(), GetString(2112)));
            if (0 >= files.Count)
            {
                MessageBox.Show(GetString(674));
                return;
            }

            // The temp folder is created before any file is read, and a leftover temp file is
            // deleted; if it still exists after that, the whole add is cancelled.
            Directory.CreateDirectory(sTempPath);
            if (File.Exists(this.tempFilePath))
            {
                try
                {
                    File.Delete(this.tempFilePath);
                }
                catch (Exception)
                {
                }
                if (File.Exists(this.tempFilePath))
                {
                    MessageBox.Show(string.Concat(new string[] { clsMessages.sFolderCreateFail, sTempPath, GetString(122), Environment.NewLine, GetString(720) }));
                    return;
                }
            }

            added = false;
            for (fileIndex = 0; fileIndex < files.Count; fileIndex++)
            {
                if (string.IsNullOrEmpty(files[fileIndex]))
                {
                    continue;
                }
                if (!File.Exists(files[fileIndex]))
                {
                    continue;
                }
                // The lower-cased extension must equal GetString(878) exactly; files that are not
                // ready according to IsFileReady are skipped as well.
                if (GetString(878) != Path.GetExtension(files[fileIndex]).ToLower())
                {
                    continue;
                }
                if (!IsFileReady(files[fileIndex]))
                {
                    continue;
                }

                alreadyListed = false;
                // A row counts as a duplicate only when its path cell matches this file and its
                // GetString(908) cell is empty.
                for (rowIndex = 0; rowIndex < fileGrid.RowCount; rowIndex++)
                {
                    if (Convert.ToString(fileGrid.Rows[rowIndex].Cells[GetString(890)].Value) == files[fileIndex]
                        && fileGrid.Rows[rowIndex].Cells[GetString(908)].Value == null
                        && string.IsNullOrEmpty(Convert.ToString(fileGrid.Rows[rowIndex].Cells[GetString(908)].Value)))
                    {
                        alreadyListed = true;
                        break;
                    }
                }
                if (alreadyListed)
                {
                    continue;
                }

                reader = null;
                password = string.Empty;
                try
                {
                    // Opening and closing the file right away tests whether it can be read; the
                    // password is still empty unless the catch below fills it.
                    reader = new PdfReader(files[fileIndex]);
                    reader.Close();
                }
                catch (BadPasswordException)
                {
                    // Closing is wrapped so that any failure here is ignored before the password
                    // prompt.
                    try
                    {
                        reader.Close();
                    }
                    catch
                    {
                    }
                    using (frmPassword passwordForm = new frmPassword())
                    {
                        passwordForm.sFile = files[fileIndex];
                        passwordForm.ShowDialog(this);
                        if (string.IsNullOrEmpty(passwordForm.txtPassword.Text))
                        {
                            // Closing the prompt with no text skips this file; the loop goes on to
                            // the next one.
                            continue;
                        }
                        password = passwordForm.txtPassword.Text;
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        reader.Close();
                    }
                    catch
                    {
                    }
                    MessageBox.Show(clsMessages.sFileReadFail + files[fileIndex]);
                    continue;
                }

                // A page count of zero, or a read that fails, reports the file and skips it;
                // GetPageCount is called again below to fill the cell.
                if (0u >= GetPageCount(files[fileIndex], password))
                {
                    MessageBox.Show(clsMessages.sFileReadFail + files[fileIndex]);
                    continue;
                }

                // If any row already has a value in the GetString(908) column, the whole grid is
                // cleared before the new row is added.
                for (checkRow = 0; checkRow < fileGrid.RowCount; checkRow++)
                {
                    if (fileGrid.Rows[checkRow].Cells[GetString(908)].Value != null
                        && !string.IsNullOrEmpty(Convert.ToString(fileGrid.Rows[checkRow].Cells[GetString(908)].Value)))
                    {
                        fileGrid.Rows.Clear();
                        break;
                    }
                }

                added = true;
                // The grid grows by one row, and every cell below writes into that last row.
                fileGrid.RowCount = fileGrid.RowCount + 1;
                fileGrid.Rows[fileGrid.RowCount - 1].Cells[GetString(944)].Value = GetPageCount(files[fileIndex], password);
                fileGrid.Rows[fileGrid.RowCount - 1].Cells[GetString(968)].Value = Path.GetFileName(files[fileIndex]);
                fileGrid.Rows[fileGrid.RowCount - 1].Cells[GetString(890)].Value = files[fileIndex];
                if (!string.IsNullOrEmpty(password))
                {
                    // The password is kept in the row itself, so later steps can read it from the
                    // grid.
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[GetString(988)].Value = Properties.Resources.Lock;
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[GetString(1004)].Value = password.ToString();
                }
                fileGrid.Rows[fileGrid.RowCount - 1].Height = 24;
                // Every cell in the new row gets the same colours, tooltip and tag.
                for (columnIndex = 0; columnIndex < fileGrid.ColumnCount; columnIndex++)
                {
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[columnIndex].Style.BackColor = Color.White;
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[columnIndex].Style.ForeColor = Color.Black;
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[columnIndex].ToolTipText = MyResources.Language.frmMain_Grid_ToolTip;
                    fileGrid.Rows[fileGrid.RowCount - 1].Cells[columnIndex].Tag = MyResources.Language.frmMain_Grid_Tag;
                }
            }

            if (added)
            {
                // After at least one file is added, only the last row is selected and the UI is
                // enabled.
                if (0 < fileGrid.RowCount)
                {
                    fileGrid.ClearSelection();
                    fileGrid.Rows[fileGrid.RowCount - 1].Selected = true;
                    this.SetUiState(true);
                }
                return;
            }

            // If nothing was added, a file that is already in the grid shows the GetString(1024)
            // message; otherwise the GetString(1064) message is shown.
            if (0 < files.Count && 0 < fileGrid.RowCount)
            {
                for (searchFile = 0; searchFile < files.Count; searchFile++)
                {
                    for (searchRow = 0; searchRow < fileGrid.RowCount; searchRow++)
                    {
                        if (Convert.ToString(fileGrid.Rows[searchRow].Cells[GetString(890)].Value) == files[searchFile])
                        {
                            MessageBox.Show(GetString(1024));
                            return;
                        }
                    }
                }
            }
            MessageBox.Show(GetString(1064));
        }

        private void ClearFiles(object e, EventArgs o)
        {
            this.fileGrid.Rows.Clear();
            // Emptying the grid also turns the UI state off.
            this.SetUiState(false);
        }

        private void UpdateProgress(object e, EventArgs o)
        {
            uint lastPage;
            uint pageNo;

            // Progress is only updated while the worker runs and PageCount is above zero.
            if (!this.ConvertWorker.IsBusy)
            {
                return;
            }
            lastPage = 0u;
            if (0u >= this.PageCount)
            {
                return;
            }
            // Every page index is checked, and lastPage ends at the highest index whose image file
            // exists, or stays 0 if none does.
            for (pageNo = 0u; pageNo < this.PageCount; pageNo++)
            {
                if (File.Exists(this.RenderRoot + GetString(2040) + pageNo.ToString(GetString(2126)) + GetString(2142)))
                {
                    lastPage = pageNo;
                }
            }
            // The calculation uses integer math, never lowers the shown percent, and stops at 95.
            // Example: row 1 of 4, PageCount 10, lastPage 4, ConvertingPage 2 gives (100 +
            // 800/20)/4 = 35.
            ProgressPercent = Math.Min(95u, Math.Max(ProgressPercent, (100u * ConvertingRow + 100u * (lastPage + 1u + (ConvertingPage + 1u)) / (2u * PageCount)) / Convert.ToUInt32(fileGrid.RowCount)));
            this.objfrmProgressConversion.lblText.Text = string.Concat(new object[] { GetString(2154), Path.GetFileName(this.OutputExtension), GetString(2186), this.ProgressPercent, GetString(2204) });
            // The label is centred again in grpStatusText each time, because its width changes
            // with the text.
            this.objfrmProgressConversion.lblText.Left = (this.objfrmProgressConversion.grpStatusText.Width - this.objfrmProgressConversion.lblText.Width) / 2;
        }

        private void OnTrackBarValueChanged(object e, EventArgs o)
        {
            // A change to the track bar only refreshes the scale text.
            this.UpdateScaleText(this, EventArgs.Empty);
        }
    }
}
