using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        #region Start-up

        private static void InitializeRuntime()
        {
            sHardwareID = GetHardwareID();
        }

        private static void ApplyFormSettings(Form form)
        {
            // nothing to apply: the designer sets the form up
        }

        #endregion

        #region Helpers

        private static string GetString(int id) { return ResourceLoader.StringResolver.GetString(id); }
        private static void DebugMsg(string sCategory, string sMessage) { Debug.WriteLine(sMessage, sCategory); }
        private void ShowForm(Form form) { form.ShowDialog(this); }
        private static void ShowMessage(string sText) { MessageBox.Show(sText); }
        private static void ClickButton(Button button) { button.PerformClick(); }
        private static DataGridViewSelectedRowCollection GetSelectedRows(DataGridView grid) { return grid.SelectedRows; }
        private static DataGridViewRowCollection GetRows(DataGridView grid) { return grid.Rows; }
        private static int GetRowCount(DataGridView grid) { return grid.RowCount; }
        private static IEnumerator GetEnumerator(IEnumerable items) { return items.GetEnumerator(); }
        private static bool MoveNext(IEnumerator enumerator) { return enumerator.MoveNext(); }
        private static object GetCurrent(IEnumerator enumerator) { return enumerator.Current; }
        private static bool SkipRow(DataGridViewRow row) { return row.IsNewRow; }
        private static void RemoveRow(DataGridViewRowCollection rows, DataGridViewRow row) { rows.Remove(row); }
        private static void DisposeObject(IDisposable item) { item.Dispose(); }
        private static string GetText(Control control) { return control.Text; }
        private static void SetText(Control control, string sText) { control.Text = sText; }
        private static bool IsCleanText(string sText) { return sText == sText.Trim(); }
        private static string CleanText(string sText) { return sText.Trim(); }
        private static bool TextDiffers(string sText1, string sText2) { return !string.Equals(sText1, sText2); }
        private static void RefreshControl(Control control) { control.Refresh(); }
        private static void SetChecked(RadioButton radio, bool bChecked) { radio.Checked = bChecked; }
        private static int GetTrackMaximum(TrackBar trackBar) { return trackBar.Maximum; }
        private static int GetTrackValue(TrackBar trackBar) { return trackBar.Value; }
        private static void SetTrackValue(TrackBar trackBar, int iValue) { trackBar.Value = iValue; }
        private static long ParseLong(string sText) { return Convert.ToInt64(sText); }
        private static int ToInt32(long lValue) { return Convert.ToInt32(lValue); }
        private static string LongToString(long lValue) { return Convert.ToString(lValue); }
        private static string UIntToString(uint iValue) { return Convert.ToString(iValue); }
        private static string ConcatAll(string[] values) { return string.Concat(values); }
        private static string ConcatStrings(string s1, string s2) { return string.Concat(s1, s2); }
        private static string GetLineBreak() { return Environment.NewLine; }
        private static string GetAppTitle() { return Application.ProductName; }
        private static string GetAppVersion() { return Application.ProductVersion; }
        private static string GetAppCopyright() { return ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute))).Copyright; }
        private static bool IsTimerEnabled(System.Windows.Forms.Timer timer) { return timer.Enabled; }
        private static void StartTimer(System.Windows.Forms.Timer timer) { timer.Start(); }
        private static void SetItemVisible(ToolStripItem item, bool bVisible) { item.Visible = bVisible; }
        private static void SetItemEnabled(ToolStripItem item, bool bEnabled) { item.Enabled = bEnabled; }

        // opens a link, folder or document with the desktop's opener; Mono on Linux does not do it itself
        // (its shell-execute finds xdg-open, then gives up before running it), so it is handed to xdg-open
        internal static void OpenLink(string sLink)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + sLink + "\"");
            else
                Process.Start(sLink);
        }

        #endregion

        #region Licence and tools

        private static void CheckService()
        {
            CheckedService = true;
            new Thread(new ThreadStart(WebService)).Start();
        }

        private void RunTools()
        {
            // the tools are the renderer in the application data folder: open that folder
            OpenLink(AppDataFolder);
        }

        #endregion
    }
}
