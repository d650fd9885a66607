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

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        private uint CurrentPage;
        private string ActivationCode;
        private uint RetryCount;
        private uint PageCount;
        private uint PageIndex;
        private string tempFilePath;
        private string InputFile;
        private uint ConvertedCount;
        public static string sKey;
        private static string HashSeed;
        private string currentText;
        private uint fileIndex;
        public static string sEMail;
        private uint BaseDpi;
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

        public static readonly Uri urlPurchase = new Uri(GetString(354));
        public static readonly Uri urlSetup = new Uri(GetString(464));

        private IContainer components;
        private Button ActionButton;
        private GroupBox QualityGroup;
        private TrackBar QualityTrackBar;
        private Label MinLabel;
        private Label MaxLabel;
        private TextBox QualityTextBox;
        private Label TitleLabel;
        private Label OutputPathLabel;
        private GroupBox OptionsGroup2;
        private GroupBox OutputGroup;
        private Button BrowseButton;
        private GroupBox OptionsGroup;
        public PictureBox ImageView;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripMenuItem ExitMenuItem;
        private ToolStripMenuItem OptionsMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem RegisterMenuItem;
        private ToolStripMenuItem ServiceMenuItem;
        private ToolStripMenuItem LanguageMenuItem;
        private ToolStripMenuItem UpdateMenuItem;
        private Button StartButton;
        private Button StopButton;
        private new Button CancelButton;
        private GroupBox FilesGroup;
        private DataGridView fileGrid;
        private GroupBox ListGroup;
        private GroupBox SettingsGroup;
        private GroupBox ServiceGroup;
        private ToolStripMenuItem ToolsMenuItem;
        private GroupBox ProgressGroup;
        private CheckBox OverwriteCheckBox;
        private ToolStripMenuItem BuyMenuItem;
        private OpenFileDialog OpenPdfDialog;
        private Timer StatusTimer;
        private GroupBox PagesGroup;
        private Button ConvertButton;
        private Panel ButtonPanel;
        private Label InfoLabel;
        private Button BrowseButton2;
        private Button PrevButton;
        private Button AddButton;
        private new Button HelpButton;
        private FolderBrowserDialog OutputFolderDialog;
        private RadioButton FitWidthRadio;
        private RadioButton FitPageRadio;
        private RadioButton ActualSizeRadio;
        private RadioButton CustomSizeRadio;
        private RadioButton ColorRadio;
        private RadioButton FitPageRadio2;
        private GroupBox FormatGroup;
        private RadioButton PngRadio;
        private RadioButton BmpRadio;
        private Label SizeLabel;
        private Label FormatLabel;
        private Label ProgressLabel;
        private GroupBox ModeGroup;
        private RadioButton SinglePageRadio;
        private RadioButton AllPagesRadio;
        private DataGridViewImageColumn ThumbnailColumn;
        private DataGridViewImageColumn PreviewColumn;
        private DataGridViewImageColumn StatusIconColumn;
        private RadioButton ColorRadio2;
        private BackgroundWorker ConvertWorker;
        private Timer ProgressTimer;
        private FolderBrowserDialog FolderDialog;
        private DataGridViewImageColumn IconColumn;
        private DataGridViewImageColumn FileIconColumn;
        private DataGridViewTextBoxColumn FileNameColumn;
        private DataGridViewTextBoxColumn FilePathColumn;
        private DataGridViewImageColumn ThumbColumn;
        private DataGridViewTextBoxColumn PageNumberColumn;
        private DataGridViewTextBoxColumn SizeColumn;
        private DataGridViewTextBoxColumn StatusColumn;
        private DataGridViewTextBoxColumn DateColumn;
        private BackgroundWorker ScanWorker;
        private Label DescriptionLabel;
        #endregion

        #region Events

        public frmMain()
        {
            InitializeRuntime();
            BaseDpi = 50;

            XmlData = new XmlDocument();

            objfrmLoadProgress = new frmProgress();
            IsConnectedToInternet = HasInternetConnection();
            objfrmProgressConversion = new frmProgress();

            ApplyFormSettings(this);
            InitializeComponent();
        }

        private void RemoveSelectedFiles(object e, EventArgs o)
        {
            IEnumerator storage_d = (IEnumerator) GetEnumerator(GetSelectedRows(fileGrid));
            try
            {
                while (MoveNext(storage_d))
                {
                    DataGridViewRow drFile = (DataGridViewRow) GetCurrent(storage_d);
                    if (SkipRow(drFile)) continue;
                    RemoveRow(GetRows(fileGrid), drFile);
                }
            }
            finally
            {
                IDisposable fj = storage_d as IDisposable;
                if (null != fj)
                {
                    DisposeObject(fj);
                }
            }
            if (0 >= GetRowCount(fileGrid))
            {
                SetUiState(false);
            }
        }

        private void OnBrowseClick(object e, EventArgs o)
        {
            ClickButton(BrowseButton);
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

        private void UpdateQualityDisplay(object e, EventArgs p0)
        {
            if (!IsCleanText(GetText(QualityTextBox)))
            {
                SetText(QualityTextBox, CleanText(GetText(QualityTextBox)));
            }

            int c;
            if (!int.TryParse(GetText(QualityTextBox), out c))
            {
                SetText(QualityTextBox, LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)));
                RefreshControl(OutputPathLabel);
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

            if ((long) (ulong) BaseDpi > ParseLong(GetText(QualityTextBox)))
            {
                SetText(QualityTextBox, UIntToString(BaseDpi));
                RefreshControl(OutputPathLabel);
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
                if ((long) (ulong) BaseDpi * GetTrackMaximum(QualityTrackBar) <
                    ParseLong(GetText(QualityTextBox)))
                {
                    SetText(QualityTextBox, LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar)));
                    RefreshControl(OutputPathLabel);
                    ShowMessage(ConcatStrings(GetString(128),
                                              LongToString(BaseDpi * GetTrackMaximum(QualityTrackBar))));
                }
                else
                {
                    if (ToInt32(ParseLong(GetText(QualityTextBox)) / (long) (ulong) BaseDpi) !=
                        GetTrackValue(QualityTrackBar))
                    {
                        SetTrackValue(QualityTrackBar,
                                      ToInt32(ParseLong(GetText(QualityTextBox)) / (long) (ulong) BaseDpi));
                    }
                }
            }

            if (TextDiffers(GetText(QualityTextBox), GetText(OutputPathLabel)))
            {
                SetText(OutputPathLabel, GetText(QualityTextBox));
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
            SetText(ConvertButton, ConcatStrings(GetString(0), GetAppTitle()));
            SetChecked(FitWidthRadio, true);
            SetChecked(CustomSizeRadio, true);
        }

        private void RefreshLicenseState(object e, EventArgs o)
        {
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
