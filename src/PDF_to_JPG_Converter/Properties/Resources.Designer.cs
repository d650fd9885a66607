using System.Drawing;
using System.Globalization;
using System.Resources;

namespace PDF_to_JPG_Converter.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PDF_to_JPG_Converter.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Watermark
        {
            get { return (Bitmap)ResourceManager.GetObject("Watermark", Culture); }
        }

        internal static Bitmap Lock
        {
            get { return (Bitmap)ResourceManager.GetObject("Lock", Culture); }
        }

        internal static Bitmap Activate
        {
            get { return (Bitmap)ResourceManager.GetObject("Activate", Culture); }
        }

        internal static Bitmap Help
        {
            get { return (Bitmap)ResourceManager.GetObject("Help", Culture); }
        }

        internal static string ConvertTo
        {
            get { return ResourceManager.GetString("ConvertTo", Culture); }
        }

        internal static string OutputLocation
        {
            get { return ResourceManager.GetString("OutputLocation", Culture); }
        }

        internal static string NewerVersionAvailableTitle
        {
            get { return ResourceManager.GetString("NewerVersionAvailableTitle", Culture); }
        }

        internal static string NewerVersionAvailable
        {
            get { return ResourceManager.GetString("NewerVersionAvailable", Culture); }
        }

        internal static int lDiagnosticsInterval
        {
            get { return (int)ResourceManager.GetObject("lDiagnosticsInterval", Culture); }
        }
    }
}
