using System.Windows.Forms;

namespace StartupHelper
{
    // start-up hook that the forms call before they are built; the program needs nothing done there
    internal static class StartupGuard
    {
        internal static void DhRUpu8zV2sx7()
        {
        }
    }
}

namespace PDF_to_JPG_Converter
{
    public partial class frmProgress : Form
    {
        // start-up hook for the form before its controls are built; nothing needs setting here
        private static void el3idjT2P4bZLTMKsxb(Form form)
        {
        }
    }
}
