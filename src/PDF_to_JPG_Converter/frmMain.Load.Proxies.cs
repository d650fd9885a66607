using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        #region OnFormLoad calls

        private static string pnIB7Uxn26rUGUsumI(int id) { return ResourceLoader.StringResolver.iOcFuLXI2Y(id); }
        private static void OwNFoHVWqkeFrXum56Z(bool bCheck) { Control.CheckForIllegalCrossThreadCalls = bCheck; }
        private static void aW1jsoVqQge2x1XlNe7(SecurityProtocolType protocol) { ServicePointManager.SecurityProtocol = protocol; }
        private static bool BwBPmHNft8aj9nJDD7(string sFile) { return File.Exists(sFile); }
        private static bool DU6wauVfO4TqoWPnHvI(string sDir) { return Directory.Exists(sDir); }
        private static string Pim6QKVwr2UGLqNlZGO(string sPath1, string sPath2) { return Path.Combine(sPath1, sPath2); }
        private static string XtFiJGVLVtZFSkfnEfU(string sPath) { return Path.GetDirectoryName(sPath); }
        private static string NyatjxV309PFCbIJO6T(string sPath) { return Path.GetFullPath(sPath); }
        private static string cKBL6yVgQ45tfcOmL2b(Assembly assembly) { return assembly.Location; }
        private static Assembly mdT7JCVEvq6LYhOhS4U() { return Assembly.GetExecutingAssembly(); }
        private static string fh3AdbVrpk72MIWwoGX() { return Application.ExecutablePath; }
        private static bool bjn2yMpVMV4kIFGrca(string sText) { return string.IsNullOrEmpty(sText); }
        private static string[] JBkUS8VsfgldoIr3sVU(string sFile) { return File.ReadAllLines(sFile); }
        private static void wxhL1GVa1wep5yL4hmC(string sFile, string[] lines) { File.WriteAllLines(sFile, lines); }
        private static void Ug0I3mwBHhXr5UAcAJ(string sText) { MessageBox.Show(sText); }
        private static int fRGpXBVZbd1fhdBVvKT(string sText) { return sText.Length; }
        private static string y4rooXV1YKi27Q0CCxZ(string sText, int iStart, int iLength) { return sText.Substring(iStart, iLength); }
        private static bool mYYY7CVDxM6mBHAFcDV(string sText, string sValue) { return sText.Contains(sValue); }
        private static string qqOlL3LJDtaVugfrW2(string[] values) { return string.Concat(values); }
        private static string awxRRGVOcXminuH4o7c(string s1, string s2, string s3) { return string.Concat(s1, s2, s3); }
        private static string Rn4mA4VmF34U3wAwNfD(int iValue) { return Convert.ToString(iValue); }
        private static string QpJhOxVCftg1kTovoOc(int iValue) { return Convert.ToString(iValue); }
        private static DateTime xM8WRjVYLaTJ8iMdLFX() { return DateTime.Now; }
        private static void aE3wqr7Qfwbe6b8tF4(ToolStripItem item, bool bVisible) { item.Visible = bVisible; }
        private static void p80QkuXXRGdXK1OqlC(ToolStripItem item, bool bEnabled) { item.Enabled = bEnabled; }
        private static bool eajh9HVzegsrxUsWVJY(ToolStripItem item) { return item.Enabled; }
        private static void pwoCHHVdoCwXtdyHVxe(Control control, bool bEnabled) { control.Enabled = bEnabled; }
        private static bool wEgl73VSoLVJnUy1doW(Control control) { return control.Enabled; }
        private static string F9ungaVuVfHUWkuluUY(Environment.SpecialFolder folder) { return Environment.GetFolderPath(folder); }
        private static string ReZhtqmw1cxeIsUHMl() { return Application.CompanyName; }
        private static void Ikwe3sVGaZxlbNGIXmv() { Application.DoEvents(); }
        private static void Dfir6eVlEmD0mYL1BRx(XmlDocument xmlDocument, string sFile) { xmlDocument.Load(sFile); }
        private static void PGk1lYVeVS7ZBsV1rG9(XmlDocument xmlDocument, string sFile) { xmlDocument.Save(sFile); }
        private static XmlElement RolPTwV6Ci6TPDyFbkE(XmlDocument xmlDocument) { return xmlDocument.DocumentElement; }
        private static XmlNode KPy8qVVtu8yVGUtr7FL(XmlNode node, string sName) { return node.SelectSingleNode(sName); }
        private static string J6jxdkVQoTtEj2w9wbq(XmlNode node) { return node.InnerText; }
        private static string bHlgLtWn1yBwF2lR7c(string sText) { return sText.Trim(); }
        private static void RlqvZKVnu4aCq3GlvLy(Thread thread) { thread.Start(); }
        private static void IvGLoCVKGCq5pwuFd5o(System.Windows.Forms.Timer timer) { timer.Start(); }
        private static string Jk2MLdVH7X93wQR4MDD() { return Path.GetTempPath(); }
        private static void ldc6foVJN1HQmCeBvwI(string sDir) { Directory.CreateDirectory(sDir); }
        private static string[] XcXVNVV4GCGtqyH4UZm(string sDir) { return Directory.GetDirectories(sDir); }
        private static void XoEHi3j3H0IAeUoiaN(string sDir) { Directory.Delete(sDir, true); }
        private static string A8bNsMVyvgUQWF9SH4J() { return Path.GetRandomFileName(); }
        private static void vMg1FCCwWKZoO8DO19(string sFile) { File.Delete(sFile); }
        private static string hRFv11Yr9GJKs6sYgD() { return Environment.NewLine; }
        private static void B8fSDaV0efMqpmiTuCS(DataGridView grid, DataGridViewAutoSizeRowsMode mode) { grid.AutoSizeRowsMode = mode; }
        private static void d8L2cLVh8HA3rD1ih3a(DataGridView grid, DataGridViewRowHeadersWidthSizeMode mode) { grid.RowHeadersWidthSizeMode = mode; }
        private static DataGridViewCellStyle P0eeivVjmSa3NugOQPm(DataGridView grid) { return grid.DefaultCellStyle; }
        private static void oGlmDEVNmhBEOiGKlIB(DataGridViewCellStyle style, System.Drawing.Font font) { style.Font = font; }
        private static int IpLg4JZ7CHQyFnKEha(TrackBar trackBar) { return trackBar.Value; }
        private static void O2wWfFV9TSnOpj5L8B5(Form form) { form.Refresh(); }

        #endregion
    }
}
