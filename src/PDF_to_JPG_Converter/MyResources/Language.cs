using System.Drawing;

namespace PDF_to_JPG_Converter.MyResources
{
    // the texts and images of the file list
    internal static class Language
    {
        internal static Image frmMain_Grid_Locked
        {
            get { return Properties.Resources.Lock; }
        }

        internal static string frmMain_Grid_ToolTip
        {
            get { return "Click the file name to open the PDF, or the output location of a converted PDF to open its folder."; }
        }

        internal static string frmMain_Grid_Tag
        {
            get { return "PDF"; }
        }
    }
}
