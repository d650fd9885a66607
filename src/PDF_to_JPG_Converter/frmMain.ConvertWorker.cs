/*
 * Converts every PDF listed in fileGrid into image files, one row at a time. For each row, an
 * external program under AppDataFolder renders the pages to numbered image files under RenderRoot.
 * Each page is then optionally watermarked, loaded into FreeImage, given the chosen DPI, reduced
 * to a palette when it can be, and saved as JPG, PNG, BMP, GIF, or single or multi-page TIFF in
 * the row's output folder. Progress is published through ProgressPercent, ConvertingRow and
 * ConvertingPage, and the row's status cell records the outcome. An exception in a row is caught,
 * native images and partial multi-page TIFFs are released, and the row is marked failed unless its
 * status cell already holds a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FreeImageAPI;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        #region Thread Processing

        // this entire region is documents processing after the button is clicked

        private void ConvertPdfPages(object sender, DoWorkEventArgs e)
        {
            // Rows are processed in grid order. The handler has the BackgroundWorker DoWork
            // signature, but it reads the grid and option controls directly and ignores sender and
            // e.
            for (int j = 0; j < fileGrid.Rows.Count; j++)
            {
                // Both handles start as null FreeImage handles and are declared per row, so the
                // catch block can release whichever one is live when a step fails. The page loop
                // nulls each handle after releasing it, so the catch does not free it a second
                // time.
                FIBITMAP dib = new FIBITMAP();
                FIMULTIBITMAP dib2 = new FIMULTIBITMAP();
                DataGridViewRow row = fileGrid.Rows[j];

                try
                {
                    // The temp folder is emptied at the start of every row, after its pages are
                    // saved, and again in the catch block.
                    EmptyDir(sTempPath);

                    ProgressPercent = 0;
                    // Progress state is only written here, never read back; ConvertingRow is the
                    // zero-based grid index.
                    ConvertingRow = Convert.ToUInt32(j);
                    PdfFile = Convert.ToString(row.Cells[GetString(890)].Value);
                    // The page count bounds the page loop below. The password cell is passed along
                    // with the file name.
                    PageCount = GetPageCount(PdfFile,
                        Convert.ToString(row.Cells[GetString(1004)].Value));
                    // A row whose file is not ready is marked with an error and skipped before any
                    // rendering work.
                    if (!IsFileReady(PdfFile))
                    {
                        MarkRowError(row, GetString(2634));
                        continue;
                    }
                    string strRapid = string.Empty;
                    // strRapid stays empty unless fast mode is chosen, so in the normal case the
                    // command line simply has no segment there.
                    if (FastRadio.Checked)
                        strRapid = GetString(2680);

                    // render the pages

                    object password = row.Cells[GetString(1004)].Value;
                    // A null cell and an empty string produce the same command with no password.
                    // Only a non-empty value adds the password, between two extra segments.
                    if (password == null)
                    {
                        RunProcess(Path.Combine(AppDataFolder, GetString(1948)), GetString(2696) + strRapid +
                            GetString(2706) + QualityTextBox.Text + GetString(2718) + PdfFile + GetString(2284) +
                            RenderRoot + GetString(2294));
                    }
                    else if (string.IsNullOrEmpty(Convert.ToString(password)))
                    {
                        RunProcess(Path.Combine(AppDataFolder, GetString(1948)), GetString(2696) + strRapid +
                            GetString(2706) + QualityTextBox.Text + GetString(2718) + PdfFile + GetString(2284) +
                            RenderRoot + GetString(2294));
                    }
                    else
                    {
                        // The password is read again from the cell; it is the same value already
                        // held in password.
                        RunProcess(Path.Combine(AppDataFolder, GetString(1948)), GetString(2696) + strRapid +
                            GetString(2726) + Convert.ToString(row.Cells[GetString(1004)].Value) +
                            GetString(2744) + QualityTextBox.Text +
                            GetString(2718) + PdfFile + GetString(2284) + RenderRoot + GetString(2294));
                    }

                    // Only page 1's file is checked here, so a render that produced nothing fails
                    // the row before the output folder is touched. The loop below builds the same
                    // name for page k + 1.
                    if (File.Exists(RenderRoot + GetString(2040) + 1.ToString(GetString(2126)) +
                        GetString(2142)) == false)
                    {
                        MarkRowError(row, clsMessages.sFileCreateFail);
                        continue;
                    }

                    // Get ready to process

                    string outFolder = Convert.ToString(row.Cells[GetString(2332)].Value);
                    if (Directory.Exists(outFolder) == false)
                    {
                        // A failed create is ignored here because the second Directory.Exists
                        // check decides. A folder that cannot be created therefore marks the row
                        // instead of throwing.
                        try
                        {
                            Directory.CreateDirectory(outFolder);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (Directory.Exists(outFolder) == false)
                    {
                        MarkRowError(row, GetString(2758));
                        continue;
                    }

                    for (uint k = 0; k < PageCount; k++)
                    {
                        ConvertingPage = k;
                        string pagePath = RenderRoot + GetString(2040) + (k + 1).ToString(GetString(2126)) +
                            GetString(2142);
                        // A missing page ends the page loop with break rather than continue, so
                        // the row's post-loop checks still run. The error text survives because
                        // the converted message is only written into an empty status cell.
                        if (File.Exists(pagePath) == false)
                        {
                            MarkRowError(row, clsMessages.sFileCreateFail);
                            break;
                        }

                        // Unregistered copies get a watermark. The resource bitmap is scaled into
                        // a square three quarters the size of the page's shorter side, then
                        // painted centred on the page. Example: a 1240x1754 page gives a 930x930
                        // square at offset (155, 412).
                        if (Registered == false)
                        {
                            // stamp the watermark in the middle of the page

                            string markedPath = RenderRoot + GetString(2040) + (k + 1).ToString(GetString(2126)) +
                                GetString(2816);
                            Image img = Image.FromFile(pagePath);
                            Bitmap bm = Properties.Resources.Watermark;
                            Rectangle rectDest = new Rectangle(0, 0,
                                Math.Min(img.Width, img.Height) * 3 / 4,
                                Math.Min(img.Width, img.Height) * 3 / 4);
                            // bm2 holds the scaled watermark. SourceCopy copies the watermark's
                            // alpha as is instead of blending it with bm2's empty background, and
                            // TileFlipXY stops edge pixels from fading during bicubic scaling.
                            Bitmap bm2 = new Bitmap(rectDest.Width, rectDest.Height);
                            bm2.SetResolution(bm.HorizontalResolution, bm.VerticalResolution);
                            Graphics g = Graphics.FromImage(bm2);
                            g.CompositingMode = CompositingMode.SourceCopy;
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                            ImageAttributes imgAttribs = new ImageAttributes();
                            imgAttribs.SetWrapMode(WrapMode.TileFlipXY);
                            g.DrawImage(bm, rectDest, 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, imgAttribs);
                            imgAttribs.Dispose();
                            g.Dispose();
                            bm.Dispose();
                            Graphics g2 = Graphics.FromImage(img);
                            // The brush tiles bm2 from the origin. Translating it by (iX, iY)
                            // lines one tile up exactly with the filled rectangle, which is bm2's
                            // size.
                            TextureBrush brush = new TextureBrush(bm2);
                            int iX = (img.Width - rectDest.Width) / 2;
                            int iY = (img.Height - rectDest.Height) / 2;
                            brush.TranslateTransform(iX, iY);
                            g2.FillRectangle(brush, iX, iY, bm2.Width, bm2.Height);
                            // Image.FromFile keeps pagePath open until img is disposed, so the
                            // marked page is saved to a separate file and copied over pagePath
                            // only afterwards. If the copy fails, the error is ignored and the
                            // unmarked page is converted.
                            img.Save(markedPath);
                            brush.Dispose();
                            g2.Dispose();
                            bm2.Dispose();
                            img.Dispose();
                            try
                            {
                                File.Copy(markedPath, pagePath, true);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                File.Delete(markedPath);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // FreeImage detects the format from the file's contents. A failed load
                        // throws to the outer catch, which fails the whole row.
                        dib = FreeImage.Load(FreeImage.GetFileType(pagePath, 0), pagePath, FREE_IMAGE_LOAD_FLAGS.DEFAULT);
                        if (dib.IsNull == true)
                        {
                            throw new Exception();
                        }
                        // FreeImage stores resolution in dots per metre, so the DPI text is
                        // multiplied by 39.3701 inches per metre. For example, 150 gives 5905.515,
                        // which Convert.ToUInt32 rounds to 5906. Non-numeric text throws
                        // FormatException and fails the row.
                        FreeImage.SetResolutionX(dib, Convert.ToUInt32(39.3701 * Convert.ToDouble(QualityTextBox.Text)));
                        FreeImage.SetResolutionY(dib, Convert.ToUInt32(39.3701 * Convert.ToDouble(QualityTextBox.Text)));

                        // reduce to a palette when the page uses few colors

                        Bitmap bmPtr = null;
                        // Every throw in this block jumps to its own catch, which only disposes
                        // bmPtr, so dib is saved as it stands. That happens for non-RGB,
                        // transparent or greyscale pages, pages with a non-opaque pixel, and pages
                        // with more than 256 colours. bmPtr is a second, GDI+ copy of the page,
                        // used for the pixel scan.
                        try
                        {
                            bmPtr = new Bitmap(pagePath);

                            if (FREE_IMAGE_COLOR_TYPE.FIC_RGB != FreeImage.GetColorType(dib))
                            {
                                throw new Exception();
                            }
                            if (true == FreeImage.IsTransparent(dib))
                            {
                                throw new Exception();
                            }
                            if (true == FreeImage.IsGreyscaleImage(dib))
                            {
                                throw new Exception();
                            }
                            // GIF output always gets a NeuQuant palette and then skips the exact
                            // colour count. The old dib is unloaded so that only the quantized
                            // handle stays live.
                            if (GifRadio.Checked == true)
                            {
                                FIBITMAP dibQuantized = FreeImage.ColorQuantize(dib, FREE_IMAGE_QUANTIZE.FIQ_NNQUANT);
                                FreeImage.Unload(dib);
                                dib = dibQuantized;
                                throw new Exception();
                            }
                            // Distinct ARGB values are counted with a linear List search. The
                            // limit is tested once per scanline, so a page whose first row already
                            // has 300 colours stops after that row.
                            List<int> Colors = new List<int>();
                            for (int i = 0; i < bmPtr.Height; i++)
                            {
                                Color pColor = Color.Empty;
                                for (int j2 = 0; j2 < bmPtr.Width; j2++)
                                {
                                    pColor = bmPtr.GetPixel(j2, i);

                                    if (255 != pColor.A)
                                    {
                                        throw new Exception();
                                    }

                                    if (!Colors.Contains(pColor.ToArgb()))
                                    {
                                        Colors.Add(pColor.ToArgb());
                                    }
                                }
                                if (256 < Colors.Count)
                                {
                                    throw new Exception();
                                }
                            }
                            bmPtr.Dispose();
                            // This is reached only when the page has at most 256 opaque colours,
                            // so a palette can hold every one of them.
                            FIBITMAP dibReduced = FreeImage.ColorQuantize(dib, FREE_IMAGE_QUANTIZE.FIQ_LFPQUANT);
                            FreeImage.Unload(dib);
                            dib = dibReduced;
                        }
                        catch (Exception)
                        {
                            try
                            {
                                // bmPtr is null when new Bitmap threw, so Dispose raises
                                // NullReferenceException, which the empty catch swallows.
                                bmPtr.Dispose();
                            }
                            catch
                            {
                            }
                        }

                        // remove an older output file

                        string pageOutPath = Path.Combine(outFolder, (k + 1).ToString(GetString(2126)) +
                            GetString(122) + OutputExtension);
                        // && binds tighter than ||, so the last term means TIFF in single-page
                        // mode. Per-page formats delete any existing output first and throw if it
                        // survives, so a locked file fails the row rather than being kept.
                        if (JpgRadio.Checked || PngRadio.Checked || BmpRadio.Checked || GifRadio.Checked ||
                            TiffRadio.Checked && SinglePageTiffRadio.Checked)
                        {
                            if (File.Exists(pageOutPath) == true)
                            {
                                try
                                {
                                    File.Delete(pageOutPath);
                                }
                                catch (Exception)
                                {
                                }
                                if (File.Exists(pageOutPath) == true)
                                {
                                    throw new Exception();
                                }
                            }
                        }
                        else if (k == 0 && TiffRadio.Checked && MultiPageTiffRadio.Checked && File.Exists(GetMultiPagePath(row)))
                        {
                            // The combined multi-page file is deleted only on the first page,
                            // because later pages append to the file that this run creates.
                            try
                            {
                                File.Delete(GetMultiPagePath(row));
                            }
                            catch (Exception)
                            {
                            }
                            if (File.Exists(GetMultiPagePath(row)) == true)
                            {
                                throw new Exception();
                            }
                        }

                        // Each chosen format is saved to pageOutPath, and a false return from
                        // FreeImage.Save throws and fails the row.
                        if (JpgRadio.Checked == true)
                        {
                            // Save our JPG

                            if (FreeImage.Save(FREE_IMAGE_FORMAT.FIF_JPEG, dib, pageOutPath,
                                FREE_IMAGE_SAVE_FLAGS.JPEG_PROGRESSIVE | FREE_IMAGE_SAVE_FLAGS.JPEG_QUALITYGOOD) == false)
                            {
                                throw new Exception();
                            }
                        }
                        if (PngRadio.Checked == true)
                        {
                            // Save our PNG

                            if (FreeImage.Save(FREE_IMAGE_FORMAT.FIF_PNG, dib, pageOutPath, FREE_IMAGE_SAVE_FLAGS.PNG_Z_BEST_COMPRESSION) == false)
                            {
                                throw new Exception();
                            }
                        }
                        if (BmpRadio.Checked == true)
                        {
                            // Save our BMP

                            if (FreeImage.Save(FREE_IMAGE_FORMAT.FIF_BMP, dib, pageOutPath, FREE_IMAGE_SAVE_FLAGS.BMP_SAVE_RLE) == false)
                            {
                                throw new Exception();
                            }
                        }
                        if (GifRadio.Checked == true)
                        {
                            // Save our GIF

                            if (FreeImage.Save(FREE_IMAGE_FORMAT.FIF_GIF, dib, pageOutPath, FREE_IMAGE_SAVE_FLAGS.DEFAULT) == false)
                            {
                                throw new Exception();
                            }
                        }
                        if (TiffRadio.Checked == true)
                        {
                            if (SinglePageTiffRadio.Checked == true)
                            {
                                // Save our TIFF

                                if (FreeImage.Save(FREE_IMAGE_FORMAT.FIF_TIFF, dib, pageOutPath, FREE_IMAGE_SAVE_FLAGS.TIFF_DEFLATE) == false)
                                {
                                    throw new Exception();
                                }
                            }
                            if (MultiPageTiffRadio.Checked == true)
                            {
                                // The first page creates the multi-page file with a plain Save.
                                // Because && short-circuits, later pages skip that Save.
                                if (k == 0 && FreeImage.Save(FREE_IMAGE_FORMAT.FIF_TIFF, dib, GetMultiPagePath(row), FREE_IMAGE_SAVE_FLAGS.TIFF_DEFLATE) == false)
                                {
                                    throw new Exception();
                                }

                                if (0 < k)
                                {
                                    // Later pages require the combined file to exist and be
                                    // unlocked, then open it for writing: create_new is false and
                                    // read_only is false.
                                    if (File.Exists(GetMultiPagePath(row)) == false)
                                    {
                                        throw new Exception();
                                    }
                                    if (IsFileLocked(GetMultiPagePath(row)) == true)
                                    {
                                        throw new Exception();
                                    }

                                    // Open the first page we saved to make sure we can open for writing

                                    dib2 = FreeImage.OpenMultiBitmap(FreeImage.GetFileType(GetMultiPagePath(row), 0), GetMultiPagePath(row),
                                        false, false, false, FREE_IMAGE_LOAD_FLAGS.DEFAULT);
                                    if (dib2.IsNull == true)
                                    {
                                        throw new Exception();
                                    }

                                    // Add a page

                                    FreeImage.AppendPage(dib2, dib);

                                    // Save

                                    FreeImage.CloseMultiBitmap(dib2, FREE_IMAGE_SAVE_FLAGS.TIFF_DEFLATE);

                                    // CloseMultiBitmap writes the appended page to disk. The
                                    // handle is then nulled so the catch block does not close it
                                    // again.
                                    dib2.SetNull();
                                }
                            }
                        }
                        // Make sure we unload our images

                        FreeImage.Unload(dib);
                        // Nulling dib after the unload leaves nothing stale for the catch block to
                        // free if the next page fails.
                        dib.SetNull();
                    }

                    EmptyDir(sTempPath);

                    if (JpgRadio.Checked || PngRadio.Checked || BmpRadio.Checked || GifRadio.Checked ||
                        TiffRadio.Checked && SinglePageTiffRadio.Checked)
                    {
                        // Only page 1's output is opened as an image; later pages rely on their
                        // Save results.
                        if (IsValidImage(Path.Combine(outFolder, 1.ToString(GetString(2126)) +
                            GetString(122) + OutputExtension)) == false)
                        {
                            MarkRowError(row, clsMessages.sFileCreateFail);
                            continue;
                        }
                    }

                    // A multi-page TIFF is checked as a whole once all pages have been appended.
                    if (TiffRadio.Checked && MultiPageTiffRadio.Checked && IsValidImage(GetMultiPagePath(row)) == false)
                    {
                        MarkRowError(row, clsMessages.sFileCreateFail);
                        continue;
                    }

                    // The converted message is written only into an empty status cell, so an error
                    // set before a break is kept.
                    if (row.Cells[GetString(908)].Value == null)
                        row.Cells[GetString(908)].Value = clsMessages.sPDFConverted;
                }
                catch (Exception)
                {
                    // error processing this file

                    try
                    {
                        // Each cleanup step sits in its own try, so one failure, such as closing a
                        // null handle, does not skip the steps after it.
                        FreeImage.CloseMultiBitmap(dib2, FREE_IMAGE_SAVE_FLAGS.DEFAULT);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        dib2.SetNull();
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        FreeImage.Unload(dib);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        dib.SetNull();
                    }
                    catch (Exception)
                    {
                    }
                    EmptyDir(sTempPath);
                    // A partly built multi-page TIFF is deleted so that an incomplete file does
                    // not stay in the output folder.
                    if (TiffRadio.Checked && MultiPageTiffRadio.Checked && File.Exists(GetMultiPagePath(row)) == true)
                    {
                        try
                        {
                            File.Delete(GetMultiPagePath(row));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (row.Cells[GetString(908)].Value != null)
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(Convert.ToString(row.Cells[GetString(908)].Value)))
                    {
                        return;
                    }
                    // This is reached only when the status cell is still empty.
                    MarkRowError(row, clsMessages.sFileCreateFail);
                }
            }
        }

        /// <summary>
        /// Writes the message into the row's status cell and colours it red, including when the row
        /// is selected. The red style stays on the cell for the rest of the run.
        /// </summary>
        private void MarkRowError(DataGridViewRow row, string message)
        {
            DataGridViewCell cell = row.Cells[GetString(908)];
            cell.Value = message;
            cell.Style.ForeColor = Color.Red;
            cell.Style.SelectionForeColor = Color.Red;
        }

        private string GetMultiPagePath(DataGridViewRow row)
        {
            // The path is rebuilt from the row on every call, from the output folder, the PDF's
            // base name, the separator string and the lowercased TiffRadio label as extension. All
            // calls within one row therefore agree while those cells stay unchanged.
            string outFolder = Convert.ToString(row.Cells[GetString(2332)].Value);
            string fileName = Path.GetFileNameWithoutExtension(Convert.ToString(row.Cells[GetString(890)].Value));
            // GetFullPath makes a relative output folder absolute against the current directory.
            return Path.GetFullPath(Path.Combine(outFolder, fileName) + GetString(122) + TiffRadio.Text.ToLower());
        }

        #endregion
    }
}
