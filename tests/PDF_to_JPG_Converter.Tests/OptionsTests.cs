using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void EachFormatSetsEveryRowsOutputFolder()
        {
            string folder = Pdfs.Folder("formats");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            string two = Pdfs.Make(folder, "two.pdf", 2);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, one, two);
                Assert.Equal(one + "_jpg", Desktop.Grid(form).Rows[0].Cells["colFolder"].Value);

                foreach (string radio in new[] { "PngRadio", "BmpRadio", "GifRadio", "TiffRadio", "JpgRadio" })
                {
                    RadioButton format = Desktop.Find<RadioButton>(form, radio);
                    format.PerformClick();
                    Assert.Equal(one + "_" + format.Text.ToLower(), Desktop.Grid(form).Rows[0].Cells["colFolder"].Value);
                    Assert.Equal(two + "_" + format.Text.ToLower(), Desktop.Grid(form).Rows[1].Cells["colFolder"].Value);
                    Assert.Equal(radio == "TiffRadio", Desktop.Find<GroupBox>(form, "TiffGroup").Enabled);
                }
            });
        }

        [Fact]
        public void ChosenOutputFolderHoldsEveryRowAndCancelGoesBackBesideThePdf()
        {
            string folder = Pdfs.Folder("chosen");
            string output = Pdfs.Folder("chosen-output");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            string two = Pdfs.Make(folder, "two.pdf", 2);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, one, two);
                Desktop.Answer(Desktop.ChooseFolder(output));
                Desktop.Find<RadioButton>(form, "ChosenFolderRadio").PerformClick();

                Assert.Equal(Path.Combine(output, "one.pdf_jpg"), Desktop.Grid(form).Rows[0].Cells["colFolder"].Value);
                Assert.Equal(Path.Combine(output, "two.pdf_jpg"), Desktop.Grid(form).Rows[1].Cells["colFolder"].Value);

                Desktop.Find<RadioButton>(form, "BesidePdfRadio").PerformClick();
                Desktop.Answer(Desktop.Click("Cancel"));
                Desktop.Find<RadioButton>(form, "ChosenFolderRadio").PerformClick();

                Assert.True(Desktop.Find<RadioButton>(form, "BesidePdfRadio").Checked);
                Assert.Equal(one + "_jpg", Desktop.Grid(form).Rows[0].Cells["colFolder"].Value);
                Assert.Equal(two + "_jpg", Desktop.Grid(form).Rows[1].Cells["colFolder"].Value);
            });
        }

        [Fact]
        public void TrackBarAndDpiBoxKeepInStepAndShowThePageSize()
        {
            string folder = Pdfs.Folder("resolution");
            string a4 = Pdfs.Make(folder, "a4.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, a4);
                TrackBar trackBar = Desktop.Find<TrackBar>(form, "QualityTrackBar");
                trackBar.Value = 6;
                Assert.Equal("300", Desktop.Find<TextBox>(form, "QualityTextBox").Text);
                Assert.Equal("2479 x 3508", Desktop.Find<Label>(form, "PixelSizeLabel").Text);

                Desktop.TypeDpi(form, "150");
                Assert.Equal(3, trackBar.Value);
                Assert.Equal("1240 x 1754", Desktop.Find<Label>(form, "PixelSizeLabel").Text);
                Assert.Empty(Desktop.Said);
            });
        }

        [Fact]
        public void DpiOutsideTheRangeIsRefusedAndReset()
        {
            Desktop.Run(form =>
            {
                TextBox box = Desktop.Find<TextBox>(form, "QualityTextBox");
                Desktop.TypeDpi(form, "20");
                Assert.Equal("50", box.Text);
                Desktop.TypeDpi(form, "900");
                Assert.Equal("600", box.Text);
                Desktop.TypeDpi(form, "dpi");
                Assert.Equal("600", box.Text);
                Assert.Equal(new[]
                {
                    "The DPI must be from 50 to 600. Please enter a whole number up to 600.",
                    "The highest DPI is 600",
                    "The DPI must be from 50 to 600. Please enter a whole number up to 600."
                }, Desktop.Said);
            });
        }
    }
}
