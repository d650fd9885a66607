/*
 * Runs the main window of a PDF-to-image converter: it holds the file grid, the output format and
 * DPI settings, the menus, and the registration and service state that other forms can read
 * through static fields. The constructor sets BaseDpi and the helper objects, then builds the
 * controls. Event handlers then work on the shared fields: the quality handler keeps the DPI text
 * box, the track bar and LastDpiLabel in step with BaseDpi, and the remove handler tidies the
 * grid. The license refresh reads IsConnectedToInternet, CheckedService and Registered to choose
 * between a service check and showing the purchase menu items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        #region Variables

        /// <summary>
        /// Declares the WinINet function that reports whether the machine has an Internet
        /// connection; lpdwFlags receives its connection flags and dwReserved is passed through.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        private uint CurrentPage;
        private string PdfFile;
        private uint ConvertingPage;
        private uint PageCount;
        private uint ConvertingRow;
        private string tempFilePath;
        private string RenderRoot;
        private uint ProgressPercent;
        public static string sKey;
        private static string AppDataFolder;
        private string currentText;
        private uint fileIndex;
        public static string sEMail;
        /// <summary>
        /// Holds the DPI for one track bar step, so the text box value equals BaseDpi times the
        /// track value; it must be nonzero before UpdateQualityDisplay runs, because that handler
        /// divides by it.
        /// </summary>
        private uint BaseDpi;
        /// <summary>
        /// Static, so this state is shared by every form in the process rather than held per
        /// window.
        /// </summary>
        public static bool Cancelled = false;
        public static bool Registered = false;
        public static string sTempPath;
        public static bool frmActivated = false;
        public static bool CheckedService = false;
        public static string sLicenseFile;
        public static bool FullVersion = false;
        public static Process Process;

        public XmlDocument XmlData;
        public static string sHardwareID;

        public frmProgress objfrmLoadProgress;

        public bool IsConnectedToInternet = false;
        public frmProgress objfrmProgressConversion;

        /// <summary>
        /// Built when the type is first used, from the same string IDs that OnBuyClick and
        /// OnSetupClick open; if a string is not a valid URI, the Uri constructor throws and type
        /// initialization fails.
        /// </summary>
        public static readonly Uri urlPurchase = new Uri(GetString(354));
        public static readonly Uri urlSetup = new Uri(GetString(464));

        private IContainer components;
        private Button ConvertButton;
        private GroupBox QualityGroup;
        private TrackBar QualityTrackBar;
        private Label MinLabel;
        private Label MaxLabel;
        private TextBox QualityTextBox;
        private Label DpiLabel;
        private Label LastDpiLabel;
        private GroupBox FormatGroup;
        private GroupBox OutputGroup;
        private Button AddFilesButton;
        private GroupBox PreviewGroup;
        public PictureBox ImageView;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripMenuItem ConvertMenuItem;
        private ToolStripMenuItem AddFilesMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem RegisterMenuItem;
        private ToolStripMenuItem ServiceMenuItem;
        private ToolStripMenuItem AddFolderMenuItem;
        private ToolStripMenuItem UpdateMenuItem;
        private Button RemoveButton;
        private Button ClearButton;
        private Button AddFolderButton;
        private GroupBox FilesGroup;
        private DataGridView fileGrid;
        private GroupBox ListGroup;
        private GroupBox SettingsGroup;
        private GroupBox ServiceGroup;
        private ToolStripMenuItem ToolsMenuItem;
        private GroupBox ProgressGroup;
        private CheckBox OpenOutputCheckBox;
        private ToolStripMenuItem BuyMenuItem;
        private OpenFileDialog OpenPdfDialog;
        private Timer StatusTimer;
        private GroupBox PagesGroup;
        private Button WelcomeButton;
        private Panel ButtonPanel;
        private Label PageLabel;
        private Button PreviousPageButton;
        private Button NextPageButton;
        private Button FirstPageButton;
        private Button LastPageButton;
        private FolderBrowserDialog PdfFolderDialog;
        private RadioButton TiffRadio;
        private RadioButton BmpRadio;
        private RadioButton PngRadio;
        private RadioButton JpgRadio;
        private RadioButton BesidePdfRadio;
        private RadioButton ChosenFolderRadio;
        private GroupBox TiffGroup;
        private RadioButton MultiPageTiffRadio;
        private RadioButton SinglePageTiffRadio;
        private Label SizeLabel;
        private Label PixelSizeLabel;
        private Label ProgressLabel;
        private GroupBox ModeGroup;
        private RadioButton FastRadio;
        private RadioButton SmoothRadio;
        private DataGridViewImageColumn ThumbnailColumn;
        private DataGridViewImageColumn PreviewColumn;
        private DataGridViewImageColumn StatusIconColumn;
        private RadioButton GifRadio;
        private BackgroundWorker ConvertWorker;
        private Timer ProgressTimer;
        private FolderBrowserDialog OutputFolderDialog;
        private DataGridViewImageColumn IconColumn;
        private DataGridViewImageColumn LockedColumn;
        private DataGridViewTextBoxColumn FileNameColumn;
        private DataGridViewTextBoxColumn FilePathColumn;
        private DataGridViewImageColumn ThumbColumn;
        private DataGridViewTextBoxColumn PagesColumn;
        private DataGridViewTextBoxColumn FolderColumn;
        private DataGridViewTextBoxColumn StatusColumn;
        private DataGridViewTextBoxColumn PasswordColumn;
        private BackgroundWorker PreviewWorker;
        private Label OutputFolderLabel;
        #endregion

        #region Events

        public frmMain()
        {
            // BaseDpi is set before InitializeComponent builds the controls, so no quality handler
            // sees a zero divisor.
            InitializeRuntime();
            BaseDpi = 50;

            XmlData = new XmlDocument();

            objfrmLoadProgress = new frmProgress();
            // The connection state is read once here and cached; RefreshLicenseState relies on
            // this value and does not query again.
            IsConnectedToInternet = HasInternetConnection();
            objfrmProgressConversion = new frmProgress();

            ApplyFormSettings(this);
            InitializeComponent();
        }

        private void RemoveSelectedFiles(object e, EventArgs o)
        {
            // Enumerates by hand, with a finally block that disposes the enumerator when it is
            // IDisposable, which matches what a foreach loop does.
            IEnumerator selectedRows = GetEnumerator(GetSelectedRows(fileGrid));
            try
            {
                while (MoveNext(selectedRows))
                {
                    DataGridViewRow drFile = (DataGridViewRow) GetCurrent(selectedRows);
                    // Rows for which SkipRow returns true stay in the grid.
                    if (SkipRow(drFile)) continue;
                    RemoveRow(GetRows(fileGrid), drFile);
                }
            }
            finally
            {
                IDisposable disposable = selectedRows as IDisposable;
                if (null != disposable)
                {
                    DisposeObject(disposable);
                }
            }
            // Once the grid has no rows left, the UI is set to its no-files state.
            if (0 >= GetRowCount(fileGrid))
            {
                SetUiState(false);
            }
        }

        private void OnAddFilesClick(object e, EventArgs o)
        {
            // Forwards the menu click to the button, so the menu and the button share one code
            // path.
            ClickButton(AddFilesButton);
        }

        private void OnBuyClick(object e, EventArgs o)
        {
            OpenLink(GetString(354));
        }

        private void OnSetupClick(object e, EventArgs o)
        {
            OpenLink(GetString(464));
        }

        private void ShowRegisterForm(object e, EventArgs o)
        {
            ShowForm(new frmRegister());
        }

        #region Event Handlers

        /// <summary>
        /// Keeps the DPI text between BaseDpi and BaseDpi times the track maximum and syncs the
        /// track bar to it; for example, with BaseDpi 50 and a maximum of 12, the valid range is 50
        /// to 600, and 300 moves the track to 6.
        /// </summary>
        private void UpdateQualityDisplay(object e, EventArgs p0)
        {
            // Non-clean text is first replaced by its cleaned form, so the parse below sees the
            // corrected string.
            if (!IsCleanText(GetText(QualityTextBox)))
            {
                SetText(QualityTextBox, CleanText(GetText(QualityTextBox)));
            }

            int c;
            // Text that fails to parse as an int, including numbers beyond its range, is reset to
            // the maximum DPI, and the handler returns before the LastDpiLabel sync at the end.
            if (!int.TryParse(GetText(QualityTextBox), out c))
            {
                SetText(QualityTextBox, LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)));
                RefreshControl(LastDpiLabel);
                ShowMessage(
                    ConcatAll(new[]
                                  {
                                      GetString(26),
                                      UIntToString(BaseDpi),
                                      GetString(74),
                                      LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)),
                                      GetString(86),
                                      LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)),
                                      GetString(122)
                                  }));
                return;
            }

            // A value below one step is raised to BaseDpi, and the message states the allowed
            // range.
            if (BaseDpi > ParseLong(GetText(QualityTextBox)))
            {
                SetText(QualityTextBox, UIntToString(BaseDpi));
                RefreshControl(LastDpiLabel);
                ShowMessage(
                    ConcatAll(new[]
                                  {
                                      GetString(26),
                                      UIntToString(BaseDpi),
                                      GetString(74),
                                      LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)),
                                      GetString(86),
                                      LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)),
                                      GetString(122)
                                  }));
            }
            else
            {
                // A value above the maximum is lowered to the maximum, using a shorter message
                // that gives only the upper limit.
                if (BaseDpi * GetTrackMaximum(QualityTrackBar) <
                    ParseLong(GetText(QualityTextBox)))
                {
                    SetText(QualityTextBox, LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)));
                    RefreshControl(LastDpiLabel);
                    ShowMessage(ConcatStrings(GetString(128),
                                              LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar))));
                }
                else
                {
                    // The track bar is set only when its value differs from the text's step count,
                    // so an unchanged value causes no needless update.
                    if (ToInt32(ParseLong(GetText(QualityTextBox)) / BaseDpi) !=
                        GetTrackValue(QualityTrackBar))
                    {
                        SetTrackValue(QualityTrackBar,
                                      ToInt32(ParseLong(GetText(QualityTextBox)) / BaseDpi));
                    }
                }
            }

            // LastDpiLabel mirrors the text box only on the paths that reach this point.
            if (TextDiffers(GetText(QualityTextBox), GetText(LastDpiLabel)))
            {
                SetText(LastDpiLabel, GetText(QualityTextBox));
            }
        }

        private void ShowAboutBox(object e, EventArgs p1)
        {
            ShowMessage(ConcatAll(new[]
                {
                    GetAppTitle(), GetString(186), GetLineBreak(),
                    GetLineBreak(), GetString(324),
                    GetAppVersion(), GetLineBreak(),
                    GetLineBreak(), GetString(332),
                    GetAppCopyright()
                }));
        }

        private void RestoreViewOptions(object e, EventArgs o)
        {
            SetText(this, GetAppTitle());
            SetText(WelcomeButton, ConcatStrings(GetString(0), GetAppTitle()));
            // If both radios share one parent with AutoCheck on, checking JpgRadio second unchecks
            // TiffRadio, so JPG is left as the format.
            SetChecked(TiffRadio, true);
            SetChecked(JpgRadio, true);
        }

        private void RefreshLicenseState(object e, EventArgs o)
        {
            // The service is checked only when connected, not yet checked, and StatusTimer is
            // already running; the timer is started only after this test, so the call that starts
            // it skips the check.
            if (IsConnectedToInternet)
            {
                if (!CheckedService)
                {
                    if (IsTimerEnabled(StatusTimer))
                    {
                        CheckService();
                    }
                }
            }
            StartTimer(StatusTimer);

            // Unregistered copies get the Buy and Service menu items both shown and enabled;
            // registered copies leave them unchanged here.
            if (!Registered)
            {
                SetItemVisible(BuyMenuItem, true);
                SetItemEnabled(BuyMenuItem, true);
                SetItemVisible(ServiceMenuItem, true);
                SetItemEnabled(ServiceMenuItem, true);
            }
        }

        private void OnToolsClick(object e, EventArgs o)
        {
            RunTools();
        }

        #endregion

        #endregion
    }
}
