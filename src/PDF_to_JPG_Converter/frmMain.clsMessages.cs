using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        #region Variables

        private string OutputExtension;

        #endregion

        #region Messages

        public static class clsMessages
        {
            public static readonly string sSelectFiles = "Please select the PDF files to convert.";
            public static readonly string sFileReadFail = "The PDF file cannot be read: ";
            public static readonly string sFileExists = "The PDF file is already listed.";
            public static readonly string sFolderCreateFail = "The temporary folder cannot be created or emptied: ";
            public static readonly string sGhostScriptFail = "Please make sure that this folder can be written to";
            public static readonly string sFolderLocateFail = "The folder cannot be found: ";
            public static readonly string sFileCreateFail = "The image files cannot be created.";
            public static readonly string sFilesMissing = "Some of the program's files are missing. Please install the program again.";
            public static readonly string sPermissionDenied = "Permission denied: the licence file cannot be written. Please make sure that the application data folder can be written to.";
            public static readonly string sFatalErr = "An unexpected error occurred.";
            public static readonly string sPDFConverted = "Converted";
            public static readonly string sProductVersion = Application.ProductVersion;
            public static readonly string sAppName = Application.ProductName;
            public static readonly string sUniqueID = GetUniqueID();

            public static bool bIsNullEmptyOrBlank(string sText)
            {
                return string.IsNullOrWhiteSpace(sText);
            }

            public static string sWindowsDrive()
            {
                return Path.GetPathRoot(Environment.SystemDirectory).TrimEnd('\\');
            }

            public static void CloseProgress(frmProgress objfrmProgress)
            {
                objfrmProgress.Close();
            }

            // this machine's id when the disk has no serial number: a hash of the machine and user names
            private static string GetUniqueID()
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName));
                    return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty).ToLower();
                }
            }
        }

        #endregion
    }
}
