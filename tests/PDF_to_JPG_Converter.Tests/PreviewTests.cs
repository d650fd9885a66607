using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class PreviewTests
    {
        // how much text the shown page has: "Page one", "Page two" and "Page three" differ
        private static int Ink(Form form)
        {
            Bitmap page = (Bitmap)Desktop.Find<PictureBox>(form, "ImageView").Image;
            int ink = 0;
            for (int y = 0; y < page.Height; y += 2)
                for (int x = 0; x < page.Width; x += 2)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f)
                        ink++;
            return ink;
        }

        // which of first, previous, next and last are shown
        private static string Buttons(Form form)
        {
            string shown = string.Empty;
            foreach (string name in new[] { "FirstPageButton", "PreviousPageButton", "NextPageButton", "LastPageButton" })
                shown += Desktop.Find<Button>(form, name).Visible ? "1" : "0";
            return shown;
        }

        [Fact]
        public void PreviewStepsThroughTheFirstPdfsPagesWithinItsBounds()
        {
            string folder = Pdfs.Folder("preview");
            string three = Pdfs.Make(folder, "three.pdf", 3);
            string one = Pdfs.Make(folder, "one.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, three, one);
                PictureBox view = Desktop.Find<PictureBox>(form, "ImageView");
                Assert.Equal(view.Size, view.Image.Size);
                Assert.Equal("Page:  1 - 3", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.Equal("0011", Buttons(form));
                int first = Ink(form);
                long memory = Desktop.NativeMemory();

                Desktop.Find<Button>(form, "NextPageButton").PerformClick();
                Assert.Equal("Page:  2 - 3", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.Equal("1111", Buttons(form));
                int second = Ink(form);

                Desktop.Find<Button>(form, "LastPageButton").PerformClick();
                Assert.Equal("Page:  3 - 3", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.Equal("1100", Buttons(form));
                int third = Ink(form);

                Desktop.Find<Button>(form, "FirstPageButton").PerformClick();
                Assert.Equal("Page:  1 - 3", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.Equal(first, Ink(form));
                // three pages were shown: none of their rendered bitmaps (over 6 MB each) is still held
                Assert.InRange(Desktop.NativeMemory() - memory, long.MinValue, 3000000);
                Assert.Equal(3, new HashSet<int> { first, second, third }.Count);

                Desktop.Find<Button>(form, "ClearButton").PerformClick();
                Desktop.AddFiles(form, one);
                Assert.Equal("Page:  1 - 1", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.Equal("0000", Buttons(form));
            });
        }

        [Fact]
        public void LockedPdfPreviewsWithItsPassword()
        {
            string folder = Pdfs.Folder("preview-locked");
            string locked = Pdfs.Make(folder, "locked.pdf", 2, "secret");
            Desktop.Run(form =>
            {
                Desktop.Answer(Desktop.ChooseFiles(locked), Desktop.GivePassword("secret", new List<string>()));
                Desktop.Find<Button>(form, "AddFilesButton").PerformClick();
                Assert.Equal("Page:  1 - 2", Desktop.Find<Label>(form, "PageLabel").Text);
                Assert.NotEqual(0, Ink(form));
            });
        }
    }
}
