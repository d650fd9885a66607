using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class AddingTests
    {
        private static object Cell(Form form, int row, string column)
        {
            return Desktop.Grid(form).Rows[row].Cells[column].Value;
        }

        [Fact]
        public void AddFilesListsEachPdfOnce()
        {
            string folder = Pdfs.Folder("add-files");
            string two = Pdfs.Make(folder, "two.pdf", 2);
            string three = Pdfs.Make(folder, "three.pdf", 3);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, two, three);

                Assert.Equal(2, Desktop.Grid(form).RowCount);
                Assert.Equal("two.pdf", Cell(form, 0, "colName"));
                Assert.Equal(2, Convert.ToInt32(Cell(form, 0, "colPages")));
                Assert.Equal(three, Cell(form, 1, "colPath"));
                Assert.Equal(3, Convert.ToInt32(Cell(form, 1, "colPages")));
                Assert.True(Desktop.Grid(form).Rows[1].Selected);
                Assert.True(Desktop.Find<Button>(form, "ConvertButton").Visible);
                Assert.Empty(Desktop.Said);

                Desktop.AddFiles(form, two);

                Assert.Equal(2, Desktop.Grid(form).RowCount);
                Assert.Equal(new[] { frmMain.clsMessages.sFileExists }, Desktop.Said);
            });
        }

        [Fact]
        public void UnreadablePdfIsRefused()
        {
            string folder = Pdfs.Folder("unreadable");
            string text = Pdfs.NotAPdf(folder, "text.pdf");
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, text);

                Assert.Equal(0, Desktop.Grid(form).RowCount);
                Assert.Equal(frmMain.clsMessages.sFileReadFail + text, Desktop.Said[0]);
            });
        }

        [Fact]
        public void LockedPdfIsAddedWithItsPasswordAndSkippedWithout()
        {
            string folder = Pdfs.Folder("locked");
            string locked = Pdfs.Make(folder, "locked.pdf", 3, "secret");
            List<string> asked = new List<string>();
            Desktop.Run(form =>
            {
                Desktop.Answer(Desktop.ChooseFiles(locked), Desktop.GivePassword("", asked));
                Desktop.Find<Button>(form, "AddFilesButton").PerformClick();

                Assert.Equal(0, Desktop.Grid(form).RowCount);

                Desktop.Answer(Desktop.ChooseFiles(locked), Desktop.GivePassword("secret", asked));
                Desktop.Find<Button>(form, "AddFilesButton").PerformClick();

                Assert.Contains("locked.pdf", asked[1]);
                Assert.Equal(1, Desktop.Grid(form).RowCount);
                Assert.Equal(3, Convert.ToInt32(Cell(form, 0, "colPages")));
                Assert.IsAssignableFrom<Image>(Cell(form, 0, "colLocked"));
                Assert.Equal("secret", Cell(form, 0, "colPassword"));
            });
        }

        [Fact]
        public void AddFolderAddsOnlyItsValidPdfs()
        {
            string folder = Pdfs.Folder("add-folder");
            string two = Pdfs.Make(folder, "two.pdf", 2);
            string locked = Pdfs.Make(folder, "locked.pdf", 3, "secret");
            string text = Pdfs.NotAPdf(folder, "text.pdf");
            Pdfs.NotAPdf(folder, "notes.txt");
            List<string> asked = new List<string>();
            Desktop.Run(form =>
            {
                Desktop.Answer(Desktop.ChooseFolder(folder), Desktop.GivePassword("secret", asked));
                Desktop.Find<Button>(form, "AddFolderButton").PerformClick();

                List<string> listed = new List<string>();
                for (int row = 0; row < Desktop.Grid(form).RowCount; row++)
                    listed.Add((string)Cell(form, row, "colName") + " " + Cell(form, row, "colPages"));
                listed.Sort();
                Assert.Equal(new[] { "locked.pdf 3", "two.pdf 2" }, listed);
                Assert.Equal(new[] { frmMain.clsMessages.sFileReadFail + text }, Desktop.Said);
            });
        }

        [Fact]
        public void RemoveTakesTheSelectedRowAndClearEmptiesTheList()
        {
            string folder = Pdfs.Folder("remove");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            string two = Pdfs.Make(folder, "two.pdf", 2);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, one, two);

                Desktop.Find<Button>(form, "RemoveButton").PerformClick();
                Assert.Equal(1, Desktop.Grid(form).RowCount);
                Assert.Equal("one.pdf", Cell(form, 0, "colName"));

                Desktop.Find<Button>(form, "ClearButton").PerformClick();
                Assert.Equal(0, Desktop.Grid(form).RowCount);
                Assert.False(Desktop.Find<Button>(form, "ConvertButton").Visible);
                Assert.False(Desktop.Find<GroupBox>(form, "PreviewGroup").Visible);
            });
        }

        [Fact]
        public void ClickingTheFileOpensThePdfButNotAnUnconvertedOutput()
        {
            string folder = Pdfs.Folder("click");
            string one = Pdfs.Make(folder, "one.pdf", 1);
            Desktop.Run(form =>
            {
                Desktop.AddFiles(form, one);

                Desktop.ClickCell(Desktop.Grid(form), Desktop.Grid(form).Columns["colFolder"].Index, 0);
                Assert.Empty(Desktop.Opened());

                Desktop.ClickCell(Desktop.Grid(form), Desktop.Grid(form).Columns["colName"].Index, 0);
                Desktop.WaitFor(() => Desktop.Opened().Length > 0);
                Assert.Equal(new[] { one }, Desktop.Opened());
            });
        }
    }
}
