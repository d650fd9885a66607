using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using BadPasswordException = iTextSharp.text.pdf.BadPasswordException;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        private void AddFiles(object sender, EventArgs e)
        {
            int FileCount;
            int ListedRow;
            int RowCount;
            int CheckRow;
            int CellCount;
            int DupeRow;
            int FilePlace;
            List<string> FileList;
            bool FilesAdded;
            bool FoundDupe;
            PdfReader PDF;
            string ReaderPassword;
            //Get files
            OpenPdfDialog = new OpenFileDialog();
            OpenPdfDialog.Multiselect = true;
            OpenPdfDialog.Filter = "PDF Files (*.pdf)|*.pdf";
            OpenPdfDialog.Title = "Select PDF Files";
            if(OpenPdfDialog.ShowDialog() == DialogResult.OK)
            {
                FileList = new List<string>(OpenPdfDialog.FileNames);
            }
            else
            {
                return;
            }
            //Check that files have been selected
            if(FileList.Count <= 0)
            {
                MessageBox.Show(frmMain.clsMessages.sSelectFiles);
                return;
            }
            //Create temp folder
            System.IO.Directory.CreateDirectory(sTempPath);
            //Remove old temp file
            if(File.Exists(tempFilePath))
            {
                try
                {
                    File.Delete(tempFilePath);
                }
                catch(Exception)
                {
                }
                if(File.Exists(tempFilePath))
                {
                    MessageBox.Show(frmMain.clsMessages.sFolderCreateFail + sTempPath + ".\n" +
                        frmMain.clsMessages.sGhostScriptFail + ".");
                    return;
                }
            }
            FilesAdded = false;
            for(FileCount = 0; FileCount < FileList.Count; FileCount++)
            {
                if(string.IsNullOrEmpty(FileList[FileCount]))
                {
                    continue;
                }
                if(!File.Exists(FileList[FileCount]))
                {
                    continue;
                }
                //Check if PDF
                if(".pdf" != Path.GetExtension(FileList[FileCount]).ToLower())
                {
                    continue;
                }
                if(!IsFileReady(FileList[FileCount]))
                {
                    continue;
                }
                //Check if file exists in table already
                FoundDupe = false;
                for(ListedRow = 0; ListedRow < fileGrid.RowCount; ListedRow++)
                {
                    if(Convert.ToString(fileGrid.Rows[ListedRow].Cells["colPath"].Value) == FileList[FileCount])
                    {
                        if(fileGrid.Rows[ListedRow].Cells["colStatus"].Value == null)
                        {
                            FoundDupe = true;
                            break;
                        }
                    }
                }
                if(FoundDupe)
                {
                    continue;
                }
                PDF = null;
                ReaderPassword = string.Empty;
                //Try to read file w/o password first
                try
                {
                    PDF = new PdfReader(FileList[FileCount]);
                    //Dispose of PDF object
                    PDF.Dispose();
                }
                catch(BadPasswordException)
                {
                    try
                    {
                        //Dispose of PDF object
                        PDF.Dispose();
                    }
                    catch
                    {
                        //Ignore
                    }
                    using(frmPassword MyForm = new frmPassword())
                    {
                        MyForm.sFile = FileList[FileCount];
                        MyForm.ShowDialog(this);
                        if(string.IsNullOrEmpty(MyForm.txtPassword.Text))
                        {
                            continue;
                        }
                        ReaderPassword = MyForm.txtPassword.Text;
                    }
                }
                catch(Exception)
                {
                    try
                    {
                        //Dispose of PDF object
                        PDF.Dispose();
                    }
                    catch
                    {
                        //Ignore
                    }
                    MessageBox.Show(frmMain.clsMessages.sFileReadFail + FileList[FileCount]);
                    continue;
                }
                if(GetPageCount(FileList[FileCount], ReaderPassword) <= 0)
                {
                    MessageBox.Show(frmMain.clsMessages.sFileReadFail + FileList[FileCount]);
                    continue;
                }
                //Clear finished files from table
                for(CheckRow = 0; CheckRow < fileGrid.RowCount; CheckRow++)
                {
                    if(fileGrid.Rows[CheckRow].Cells["colStatus"].Value != null &&
                        !string.IsNullOrEmpty(Convert.ToString(fileGrid.Rows[CheckRow].Cells["colStatus"].Value)))
                    {
                        fileGrid.Rows.Clear();
                        break;
                    }
                }
                FilesAdded = true;
                //Add to table
                fileGrid.RowCount += 1;
                RowCount = fileGrid.RowCount - 1;
                fileGrid.Rows[RowCount].Cells["colPages"].Value = GetPageCount(FileList[FileCount], ReaderPassword);
                fileGrid.Rows[RowCount].Cells["colName"].Value = Path.GetFileName(FileList[FileCount]);
                fileGrid.Rows[RowCount].Cells["colPath"].Value = FileList[FileCount];
                if(!string.IsNullOrEmpty(ReaderPassword))
                {
                    fileGrid.Rows[RowCount].Cells["colLocked"].Value = MyResources.Language.frmMain_Grid_Locked;
                    fileGrid.Rows[RowCount].Cells["colPassword"].Value = ReaderPassword;
                }
                fileGrid.Rows[RowCount].Height = 24;
                for(CellCount = 0; CellCount < fileGrid.ColumnCount; CellCount++)
                {
                    fileGrid.Rows[RowCount].Cells[CellCount].ToolTipText = MyResources.Language.frmMain_Grid_ToolTip;
                    fileGrid.Rows[RowCount].Cells[CellCount].Tag = MyResources.Language.frmMain_Grid_Tag;
                    fileGrid.Rows[RowCount].Cells[CellCount].Style.BackColor = System.Drawing.Color.White;
                    fileGrid.Rows[RowCount].Cells[CellCount].Style.ForeColor = System.Drawing.Color.Black;
                }
            }
            if(FilesAdded)
            {
                if(fileGrid.RowCount > 0)
                {
                    fileGrid.ClearSelection();
                    fileGrid.Rows[fileGrid.RowCount - 1].Selected = true;
                    SetUiState(true);
                }
                return;
            }
            //Nothing added - check if files were already listed
            if(FileList.Count > 0 && fileGrid.RowCount > 0)
            {
                for(FilePlace = 0; FilePlace < FileList.Count; FilePlace++)
                {
                    for(DupeRow = 0; DupeRow < fileGrid.RowCount; DupeRow++)
                    {
                        if(Convert.ToString(fileGrid.Rows[DupeRow].Cells["colPath"].Value) == FileList[FilePlace])
                        {
                            MessageBox.Show(frmMain.clsMessages.sFileExists);
                            return;
                        }
                    }
                }
            }
            MessageBox.Show("No valid PDF files were added.");
        }

        private void ShowHelp(object sender, EventArgs e)
        {
            OpenLink("https://help.example/pdf-to-jpg");
        }
    }
}
