using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PDF_to_JPG_Converter.Tests
{
    // the test's own PDFs, written with the iTextSharp package's writer
    internal static class Pdfs
    {
        private static readonly string[] Numbers = { "one", "two", "three", "four", "five", "six", "seven", "eight" };

        public static string Folder(string name)
        {
            string folder = Path.Combine(Desktop.Home, name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        // an A4 PDF whose pages read "Page one", "Page two", ...; with a password it can only be opened with it
        public static string Make(string folder, string name, int pages, string password = null)
        {
            string file = Path.Combine(folder, name);
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                if (password != null)
                    writer.SetEncryption(Encoding.ASCII.GetBytes(password), Encoding.ASCII.GetBytes("owner-" + password), PdfWriter.AllowPrinting, PdfWriter.STRENGTH128BITS);
                document.Open();
                for (int page = 0; page < pages; page++)
                {
                    if (page > 0)
                        document.NewPage();
                    document.Add(new Paragraph("Page " + Numbers[page], FontFactory.GetFont(FontFactory.HELVETICA, 60)));
                }
                document.Close();
            }
            return file;
        }

        // a text file that only has the name of a PDF
        public static string NotAPdf(string folder, string name)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, "This is only text.");
            return file;
        }
    }
}
