using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class ConvertTests
    {
        // a person clicks Convert, then carries on with the trial in the register dialog that comes first
        private static void Convert(Form form, params Func<Form, bool>[] whileConverting)
        {
            Desktop.Answer(Desktop.Click("Continue with the trial version"));
            Desktop.Answer(whileConverting);
            Desktop.Find<Button>(form, "ConvertButton").PerformClick();
            Assert.Equal(0, Desktop.Pending);
        }

        // the progress window's text once it shows the percent
        private static Func<Form, bool> ReadProgress(List<string> seen)
        {
            return dialog =>
            {
                if (!(dialog is frmProgress) || !Desktop.Find<Label>(dialog, "lblText").Text.Contains("%"))
                    return false;
                seen.Add(Desktop.Find<Label>(dialog, "lblText").Text);
                return true;
            };
        }

        // whether the renderer that this program started is running: its command line names the program's temp folder
        private static bool Rendering()
        {
            foreach (Process renderer in Process.GetProcessesByName("pdftoppm"))
            {
                try
                {
                    if (File.ReadAllText("/proc/" + renderer.Id + "/cmdline").Contains(frmMain.sTempPath))
                        return true;
                }
                catch (IOException)
                {
                }
            }
            return false;
        }

        private static bool IsWatermarked(Bitmap page)
        {
            float middle = page.GetPixel(page.Width / 2, page.Height / 2).GetBrightness();
            return middle > 0.6f && middle < 0.9f && page.GetPixel(3, page.Height - 3).GetBrightness() > 0.95f;
        }

        [Fact]
        public void ConvertWritesEveryPageWithTheTrialWatermarkAndOpensTheOutput()
        {
            string folder = Pdfs.Folder("convert");
            string two = Pdfs.Make(folder, "two.pdf", 2);
            string locked = Pdfs.Make(folder, "locked.pdf", 3, "secret");
            string plain = Pdfs.Make(folder, "plain.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.Answer(Desktop.ChooseFiles(two, locked), Desktop.GivePassword("secret", new List<string>()));
                Desktop.Find<Button>(form, "AddFilesButton").PerformClick();
                Desktop.ClickCell(Desktop.Grid(form), Desktop.Grid(form).Columns["colPages"].Index, 0);
                Assert.False(Desktop.Grid(form).Rows[1].Selected);
                // the PDF added last is selected and removed: no row is selected afterwards
                Desktop.AddFiles(form, plain);
                Desktop.Find<Button>(form, "RemoveButton").PerformClick();
                Assert.Equal(0, Desktop.Grid(form).SelectedRows.Count);
                Desktop.TypeDpi(form, "100");
                Desktop.Find<CheckBox>(form, "OpenOutputCheckBox").Checked = true;
                List<string> progress = new List<string>();

                Convert(form, ReadProgress(progress));

                Assert.Matches("^Converting to jpg:  [0-9]+%$", progress[0]);
                Assert.Equal(new[] { "The PDF files were converted." }, Desktop.Said);
                foreach (string pdf in new[] { two, locked })
                {
                    string[] pages = Directory.GetFiles(pdf + "_jpg");
                    Array.Sort(pages);
                    Assert.Equal(pdf == two ? 2 : 3, pages.Length);
                    Assert.Equal(Path.Combine(pdf + "_jpg", "000001.jpg"), pages[0]);
                    using (Bitmap page = new Bitmap(pages[0]))
                    {
                        Assert.Equal(ImageFormat.Jpeg, page.RawFormat);
                        Assert.InRange(page.Width, 826, 827);
                        Assert.InRange(page.Height, 1169, 1170);
                        Assert.True(IsWatermarked(page));
                    }
                }
                Assert.Equal(frmMain.clsMessages.sPDFConverted, Desktop.Grid(form).Rows[1].Cells["colStatus"].Value);
                Assert.False(Directory.Exists(plain + "_jpg"));
                Assert.Equal(new[] { frmMain.urlPurchase.ToString(), Path.Combine(two + "_jpg", "."), Path.Combine(two + "_jpg", "000001.jpg"),
                    Path.Combine(locked + "_jpg", "."), Path.Combine(locked + "_jpg", "000001.jpg") }, Desktop.Opened());

                Desktop.ClickCell(Desktop.Grid(form), Desktop.Grid(form).Columns["colFolder"].Index, 0);
                Desktop.WaitFor(() => Desktop.Opened().Length == 6);
                Assert.Equal(two + "_jpg", Desktop.Opened()[5]);
            });
        }

        [Fact]
        public void EachFormatIsSavedInItsOwnWay()
        {
            string folder = Pdfs.Folder("formats-convert");
            string two = Pdfs.Make(folder, "two.pdf", 2);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, two);
                Desktop.TypeDpi(form, "150");
                foreach (string radio in new[] { "PngRadio", "BmpRadio", "GifRadio", "SinglePageTiffRadio", "MultiPageTiffRadio" })
                {
                    if (radio == "SinglePageTiffRadio")
                        Desktop.Find<RadioButton>(form, "TiffRadio").PerformClick();
                    Desktop.Find<RadioButton>(form, radio).PerformClick();
                    long memory = Desktop.NativeMemory();
                    Convert(form);
                    // no page bitmap (over 6 MB each), not even the one reduced to a palette, is still held
                    Assert.InRange(Desktop.NativeMemory() - memory, long.MinValue, 3000000);
                    Assert.Equal(radio + frmMain.clsMessages.sPDFConverted, radio + Desktop.Grid(form).Rows[0].Cells["colStatus"].Value);
                    Desktop.Find<Button>(form, "ClearButton").PerformClick();
                    Desktop.AddFiles(form, two);
                }

                using (Bitmap png = new Bitmap(Path.Combine(two + "_png", "000002.png")))
                    Assert.Equal(ImageFormat.Png, png.RawFormat);
                using (Bitmap bmp = new Bitmap(Path.Combine(two + "_bmp", "000002.bmp")))
                    Assert.Equal(ImageFormat.Bmp, bmp.RawFormat);
                using (Bitmap gif = new Bitmap(Path.Combine(two + "_gif", "000002.gif")))
                {
                    Assert.Equal(ImageFormat.Gif, gif.RawFormat);
                    Assert.True(IsWatermarked(gif));
                }
                using (Bitmap tiff = new Bitmap(Path.Combine(two + "_tiff", "000002.tiff")))
                    Assert.Equal(1, tiff.GetFrameCount(FrameDimension.Page));
                using (Bitmap tiff = new Bitmap(Path.Combine(two + "_tiff", "two.tiff")))
                {
                    Assert.Equal(ImageFormat.Tiff, tiff.RawFormat);
                    Assert.Equal(2, tiff.GetFrameCount(FrameDimension.Page));
                }
            }, seconds: 90);
        }

        // a page reduced to a palette at a high resolution keeps its text: dark in the text's line, white in the corner
        // (its GIF page takes most of the 40 s that a test gets on a quiet machine, and longer on a busy one)
        [Fact]
        public void PagesReducedToAPaletteAt400DpiKeepTheirText()
        {
            string folder = Pdfs.Folder("high-dpi");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.TypeDpi(form, "400");
                foreach (string radio in new[] { "PngRadio", "GifRadio" })
                {
                    Desktop.Find<RadioButton>(form, radio).PerformClick();
                    Desktop.AddFiles(form, one);
                    Convert(form);
                    Desktop.Find<Button>(form, "ClearButton").PerformClick();
                }

                foreach (string page in new[] { Path.Combine(one + "_png", "000001.png"), Path.Combine(one + "_gif", "000001.gif") })
                {
                    using (Bitmap bitmap = new Bitmap(page))
                    {
                        float darkest = 1;
                        for (int x = 0; x < bitmap.Width / 2; x += 4)
                            for (int y = 0; y < bitmap.Height / 8; y += 4)
                                darkest = Math.Min(darkest, bitmap.GetPixel(x, y).GetBrightness());
                        Assert.InRange(darkest, 0, 0.3f);
                        Assert.InRange(bitmap.GetPixel(3, 3).GetBrightness(), 0.95f, 1);
                    }
                }
            }, seconds: 160);
        }

        [Fact]
        public void UnreadablePdfIsMarkedInRedAndTheOtherStillConverts()
        {
            string folder = Pdfs.Folder("error-row");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            string broken = Pdfs.Make(folder, "broken.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, one, broken);
                Pdfs.NotAPdf(folder, "broken.pdf");
                Convert(form);

                Assert.Equal(frmMain.clsMessages.sPDFConverted, Desktop.Grid(form).Rows[0].Cells["colStatus"].Value);
                DataGridViewCell status = Desktop.Grid(form).Rows[1].Cells["colStatus"];
                Assert.Equal(frmMain.clsMessages.sFileCreateFail, status.Value);
                Assert.Equal(Color.Red, status.Style.ForeColor);
                Assert.True(File.Exists(Path.Combine(one + "_jpg", "000001.jpg")));
            });
        }

        [Fact]
        public void CancelStopsTheRendererAndEmptiesTheTempFolder()
        {
            string folder = Pdfs.Folder("cancel");
            string large = Pdfs.Make(folder, "large.pdf", 8);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, large);
                Desktop.TypeDpi(form, "600");
                Convert(form, dialog =>
                {
                    if (!(dialog is frmProgress) || !Rendering())
                        return false;
                    Desktop.Later((Button)dialog.CancelButton);
                    return true;
                });

                Desktop.WaitFor(() => !Desktop.Find<Button>(form, "ConvertButton").Visible && !Rendering());
                Assert.NotEqual(frmMain.clsMessages.sPDFConverted, Desktop.Grid(form).Rows[0].Cells["colStatus"].Value);
                Assert.Empty(Directory.GetFileSystemEntries(frmMain.sTempPath));
                Assert.DoesNotContain(frmMain.urlPurchase.ToString(), Desktop.Opened());

                // cancelled once the first page is saved: the pages after it are missing, so the PDF is not converted
                Desktop.AddFiles(form, large);
                Desktop.TypeDpi(form, "300");
                Convert(form, dialog =>
                {
                    if (!(dialog is frmProgress) || !File.Exists(Path.Combine(large + "_jpg", "000001.jpg")))
                        return false;
                    Desktop.Later((Button)dialog.CancelButton);
                    return true;
                });

                // the conversion goes on after the progress window has gone: it ends with the PDF's status
                BackgroundWorker worker = (BackgroundWorker)typeof(frmMain).GetField("ConvertWorker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Desktop.WaitFor(() => !worker.IsBusy);
                Assert.True(Directory.GetFiles(large + "_jpg").Length < 8);
                Assert.Equal(frmMain.clsMessages.sFileCreateFail, Desktop.Grid(form).Rows[0].Cells["colStatus"].Value);
            });
        }
    }
}
