using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text.pdf;
using System.Diagnostics;
using FreeImageAPI;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {

        #region - Functions -

        #region - ShowPage -
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowPage(uint currentPage)
        {
            FileStream imageStream = null;
            FIBITMAP dib = new FIBITMAP();

            CurrentPage = currentPage;

            try
            {

                PdfFile = fileGrid.Rows[0].Cells["colPath"].Value.ToString();

                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception)
                    {
                    }
                    if (File.Exists(tempFilePath))
                        return;
                }

                if (!PreviewGroup.Visible)
                    PreviewGroup.Visible = true;
                if (!ButtonPanel.Visible)
                    ButtonPanel.Visible = true;

                objfrmLoadProgress = new frmProgress();
                objfrmLoadProgress.lblText.Text = string.Format("Rendering Page:  {0} - {1}", currentPage + 1, PageCount);
                objfrmLoadProgress.btnCancel.Enabled = false;
                objfrmLoadProgress.btnCancel.Visible = false;
                objfrmLoadProgress.ProgressBar.Width = objfrmLoadProgress.grpProgressBar.Width - 12;
                PreviewWorker.RunWorkerAsync();

                try
                {
                    if (!objfrmLoadProgress.IsDisposed)
                        objfrmLoadProgress.ShowDialog(this);
                }
                catch (Exception)
                {
                }

                try
                {
                    if (!objfrmLoadProgress.IsDisposed)
                    {
                        objfrmLoadProgress.Close();
                        objfrmLoadProgress.Dispose();
                    }
                }
                catch (Exception)
                {
                }

                if (!File.Exists(RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142)))
                    return;

                dib = FreeImage.Load(FreeImage.GetFileType(RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142), 0), RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142), FREE_IMAGE_LOAD_FLAGS.DEFAULT);

                if (dib.IsNull)
                    throw new Exception();

                FreeImage.SetResolutionX(dib, Convert.ToUInt32(3937.5));
                FreeImage.SetResolutionY(dib, Convert.ToUInt32(3937.5));

                FIBITMAP dibRescaled = FreeImage.Rescale(dib, ImageView.Width, ImageView.Height, FREE_IMAGE_FILTER.FILTER_LANCZOS3);
                FreeImage.Unload(dib);
                dib = dibRescaled;

                if (!FreeImage.Save(FREE_IMAGE_FORMAT.FIF_PNG, dib, tempFilePath, FREE_IMAGE_SAVE_FLAGS.PNG_Z_BEST_COMPRESSION))
                    throw new Exception();

                File.Delete(RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142));
                FreeImage.Unload(dib);
                dib.SetNull();

                imageStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read);
                Image oldImage = ImageView.Image;
                using (Image pageImage = Image.FromStream(imageStream))
                    ImageView.Image = new Bitmap(pageImage);
                if (oldImage != null)
                    oldImage.Dispose();
                imageStream.Close();

                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception)
                    {
                    }
                    if (File.Exists(tempFilePath))
                        return;
                }

                if (PageCount > 1)
                {
                    if (PageCount == CurrentPage + 1)
                    {
                        FirstPageButton.Visible = true;
                        PreviousPageButton.Visible = true;
                        NextPageButton.Visible = false;
                        LastPageButton.Visible = false;
                    }
                    else if (CurrentPage == 0)
                    {
                        FirstPageButton.Visible = false;
                        PreviousPageButton.Visible = false;
                        NextPageButton.Visible = true;
                        LastPageButton.Visible = true;
                    }
                    else
                    {
                        FirstPageButton.Visible = true;
                        PreviousPageButton.Visible = true;
                        NextPageButton.Visible = true;
                        LastPageButton.Visible = true;
                    }
                }
                else
                {
                    FirstPageButton.Visible = false;
                    PreviousPageButton.Visible = false;
                    NextPageButton.Visible = false;
                    LastPageButton.Visible = false;
                }

                PageLabel.Text = string.Format("Page:  {0} - {1}", CurrentPage + 1, PageCount);
                PageLabel.Refresh();
            }
            catch (Exception)
            {
                try
                {
                    objfrmLoadProgress.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    objfrmLoadProgress.Dispose();
                }
                catch (Exception)
                {
                }
                try
                {
                    imageStream.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    FreeImage.Unload(dib);
                }
                catch (Exception)
                {
                }
                try
                {
                    dib.SetNull();
                }
                catch (Exception)
                {
                }
                try
                {
                    ImageView.Image = null;
                }
                catch (Exception)
                {
                }
                try
                {
                    if (File.Exists(RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142)))
                    {
                        File.Delete(RenderRoot + GetString(2040) + (currentPage + 1).ToString(GetString(2126)) + GetString(2142));
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (File.Exists(tempFilePath))
                        File.Delete(tempFilePath);
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region - IsFileReady -
        [MethodImpl(MethodImplOptions.NoInlining)] private bool IsFileReady(string tempPDFfile)
        {
            FileStream ImageStream = null;
            try
            {
                if (!File.Exists(tempPDFfile))
                    return false;

                if (0 >= (new FileInfo(tempPDFfile).Length))
                    return false;

                DateTime repeat_until = DateTime.Now.AddMilliseconds(100);
                while (DateTime.Now < repeat_until)
                {
                    Thread.Sleep(10);
                    if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                }

                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                ImageStream = new FileStream(tempPDFfile, FileMode.Open, FileAccess.Read);
                ImageStream.Close();

                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                return true;
            }
            catch (Exception)
            {
                try
                {
                    ImageStream.Close();
                }
                catch (Exception)
                {
                }
                return false;
            }
        }
        #endregion

        #region - IsValidImage -
        [MethodImpl(MethodImplOptions.NoInlining)]private bool IsValidImage(string tempImageFile)
        {
            FIBITMAP FiBitmap = new FIBITMAP();

            try
            {
                if (!IsFileReady(tempImageFile))
                    return false;

                if (FREE_IMAGE_FORMAT.FIF_TIFF == FreeImage.GetFileType(tempImageFile, 0)
                    || FREE_IMAGE_FORMAT.FIF_ICO == FreeImage.GetFileType(tempImageFile, 0)
                    || FREE_IMAGE_FORMAT.FIF_GIF == FreeImage.GetFileType(tempImageFile, 0))
                {
                    FIMULTIBITMAP ObjFiMultiBitmap = new FIMULTIBITMAP();
                    try
                    {
                        ObjFiMultiBitmap = FreeImage.OpenMultiBitmap(FreeImage.GetFileType(tempImageFile, 0),
                                                                                   tempImageFile, false, true, false,
                                                                                   FREE_IMAGE_LOAD_FLAGS.DEFAULT);
                        if (ObjFiMultiBitmap.IsNull)
                            throw new Exception();

                        FreeImage.CloseMultiBitmap(ObjFiMultiBitmap, FREE_IMAGE_SAVE_FLAGS.DEFAULT);
                        ObjFiMultiBitmap.SetNull();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            FreeImage.CloseMultiBitmap(ObjFiMultiBitmap, FREE_IMAGE_SAVE_FLAGS.DEFAULT);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            ObjFiMultiBitmap.SetNull();
                        }
                        catch (Exception)
                        {
                        }
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        FiBitmap = FreeImage.Load(FreeImage.GetFileType(tempImageFile, 0),
                                                        tempImageFile, FREE_IMAGE_LOAD_FLAGS.DEFAULT);
                        if (FiBitmap.IsNull)
                            throw new Exception();

                        FreeImage.Unload(FiBitmap);
                        FiBitmap.SetNull();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            FreeImage.Unload(FiBitmap);
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            FiBitmap.SetNull();
                        }
                        catch (Exception)
                        {
                        }
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region - IsFileLocked (static bool) -
        [MethodImpl(MethodImplOptions.NoInlining)]private static bool IsFileLocked(object fileName)
        {
            FileStream FS = null;
            try
            {
                WaitMilliseconds(100);
                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                FS = new FileStream((string)fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Write);
                FS.Close();
                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                return false;
            }
            catch (Exception)
            {
                try
                {
                    FS.Close();
                }
                catch (Exception)
                {
                }
                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                return true;
            }
        }
        #endregion

        #region - HasInternetConnection -
        [MethodImpl(MethodImplOptions.NoInlining)] private static bool HasInternetConnection()
        {
            try
            {
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                    return false;
            }
            catch (Exception)
            {
            }
            try
            {
                List<string> listIPs = new List<string>();
                listIPs.AddRange(System.Configuration.ConfigurationManager.AppSettings["PingHosts"].Split(','));

                Ping pingSender = new Ping();
                foreach (string IP in listIPs)
                {
                    for (int count = 0; count < 1; count++)
                    {
                        if (pingSender.Send(IP, 1000).Status == IPStatus.Success)
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                int IpAddress;
                return InternetGetConnectedState(out IpAddress, 0);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region - WaitMilliseconds -
        [MethodImpl(MethodImplOptions.NoInlining)]private static void WaitMilliseconds(uint TimeInMs)
        {
            DateTime startTime = DateTime.Now;
            DateTime repeat_until = startTime.AddMilliseconds(TimeInMs);
            while (DateTime.Now < repeat_until)
            {
                Thread.Sleep(10);
                if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
            }
        }
        #endregion

        #region - EmptyDir (static void) -
        [MethodImpl(MethodImplOptions.NoInlining)]public static void EmptyDir(string sDirPath)
        {
            try
            {
                DebugMsg("FUNCTION START", string.Format("Function Name:  EmptyDir() :: sDirPath = {0}", sDirPath));

                foreach (System.IO.FileInfo fileToDelete in new System.IO.DirectoryInfo(sDirPath).GetFiles())
                {
                    try
                    {
                        fileToDelete.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }

                foreach (System.IO.DirectoryInfo DirToDelete in new System.IO.DirectoryInfo(sDirPath).GetDirectories())
                {
                    try
                    {
                        DirToDelete.Delete(true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region - GetPageCount -

        [MethodImpl(MethodImplOptions.NoInlining)] private uint GetPageCount(string file, [Optional] string password)
        {
            PdfReader pdfReader = null;
            try
            {
                if (!String.IsNullOrEmpty(password))
                {
                    pdfReader = new PdfReader(file, System.Text.Encoding.UTF8.GetBytes(password));
                }
                else
                {
                    try
                    {
                        pdfReader = new PdfReader(file);
                    }
                    catch
                    {
                        pdfReader = new PdfReader(file, System.Text.Encoding.UTF8.GetBytes(password));
                    }
                }
                uint NoPages = (uint)(pdfReader.NumberOfPages);
                pdfReader.Close();
                return NoPages;
            }
            catch (Exception)
            {
                try
                {
                    pdfReader.Close();
                }
                catch
                {
                }
                return 0;
            }
        }
        #endregion

        #region - RunProcess (static bool) -
        [MethodImpl(MethodImplOptions.NoInlining)] private static bool RunProcess(object fileName, object arguments)
        {
            Cancelled = false;
            Process = new System.Diagnostics.Process();
            try
            {
                Process.StartInfo.FileName = (string)fileName;
                Process.StartInfo.Arguments = (string)arguments;
                Process.StartInfo.CreateNoWindow = true;
                Process.StartInfo.UseShellExecute = false;
                Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start();
                while (!Process.HasExited)
                {
                    WaitMilliseconds(100);
                    if (!Thread.CurrentThread.IsThreadPoolThread) Application.DoEvents();
                }
                Process.WaitForExit();
                Process.Dispose();
                return true;
            }
            catch (Exception)
            {
                try
                {
                    Process.Kill();
                }
                catch (Exception)
                {
                }
                try
                {
                    Process.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    Process.Dispose();
                }
                catch (Exception)
                {
                }
                return false;
            }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

}
