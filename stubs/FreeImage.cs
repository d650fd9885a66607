// Stand-in for the FreeImageAPI .NET wrapper (FreeImageNET), which no package registry serves.
// It holds only the members the program calls and hands each one on to Debian's libfreeimage.so.3
// (the C API of FreeImage.h), which does the real loading, scaling, colour reduction and saving.
using System;
using System.Runtime.InteropServices;

namespace FreeImageAPI
{
    public enum FREE_IMAGE_FORMAT
    {
        FIF_UNKNOWN = -1,
        FIF_BMP = 0,
        FIF_ICO = 1,
        FIF_JPEG = 2,
        FIF_PNG = 13,
        FIF_TIFF = 18,
        FIF_GIF = 25
    }

    public enum FREE_IMAGE_COLOR_TYPE
    {
        FIC_MINISWHITE = 0,
        FIC_MINISBLACK = 1,
        FIC_RGB = 2,
        FIC_PALETTE = 3,
        FIC_RGBALPHA = 4,
        FIC_CMYK = 5
    }

    public enum FREE_IMAGE_QUANTIZE
    {
        FIQ_NNQUANT = 1,
        FIQ_LFPQUANT = 2
    }

    public enum FREE_IMAGE_FILTER
    {
        FILTER_LANCZOS3 = 5
    }

    public enum FREE_IMAGE_LOAD_FLAGS
    {
        DEFAULT = 0
    }

    [Flags]
    public enum FREE_IMAGE_SAVE_FLAGS
    {
        DEFAULT = 0,
        BMP_SAVE_RLE = 1,
        PNG_Z_BEST_COMPRESSION = 0x0009,
        JPEG_QUALITYGOOD = 0x0100,
        TIFF_DEFLATE = 0x0200,
        JPEG_PROGRESSIVE = 0x2000
    }

    public struct FIBITMAP
    {
        private IntPtr data;

        public bool IsNull
        {
            get { return data == IntPtr.Zero; }
        }

        public void SetNull()
        {
            data = IntPtr.Zero;
        }
    }

    public struct FIMULTIBITMAP
    {
        private IntPtr data;

        public bool IsNull
        {
            get { return data == IntPtr.Zero; }
        }

        public void SetNull()
        {
            data = IntPtr.Zero;
        }
    }

    public static class FreeImage
    {
        private const string sLibrary = "libfreeimage.so.3";

        [DllImport(sLibrary, EntryPoint = "FreeImage_GetFileType")]
        public static extern FREE_IMAGE_FORMAT GetFileType(string filename, int size);

        [DllImport(sLibrary, EntryPoint = "FreeImage_Load")]
        public static extern FIBITMAP Load(FREE_IMAGE_FORMAT fif, string filename, FREE_IMAGE_LOAD_FLAGS flags);

        [DllImport(sLibrary, EntryPoint = "FreeImage_Save")]
        private static extern bool FreeImage_Save(FREE_IMAGE_FORMAT fif, FIBITMAP dib, string filename, FREE_IMAGE_SAVE_FLAGS flags);

        // Debian's libfreeimage cannot load the run-length encoded bitmaps it writes, so bitmaps are saved plain
        public static bool Save(FREE_IMAGE_FORMAT fif, FIBITMAP dib, string filename, FREE_IMAGE_SAVE_FLAGS flags)
        {
            if (fif == FREE_IMAGE_FORMAT.FIF_BMP)
                flags &= ~FREE_IMAGE_SAVE_FLAGS.BMP_SAVE_RLE;
            return FreeImage_Save(fif, dib, filename, flags);
        }

        [DllImport(sLibrary, EntryPoint = "FreeImage_Unload")]
        public static extern void Unload(FIBITMAP dib);

        [DllImport(sLibrary, EntryPoint = "FreeImage_SetDotsPerMeterX")]
        public static extern void SetResolutionX(FIBITMAP dib, uint res);

        [DllImport(sLibrary, EntryPoint = "FreeImage_SetDotsPerMeterY")]
        public static extern void SetResolutionY(FIBITMAP dib, uint res);

        [DllImport(sLibrary, EntryPoint = "FreeImage_GetColorType")]
        public static extern FREE_IMAGE_COLOR_TYPE GetColorType(FIBITMAP dib);

        [DllImport(sLibrary, EntryPoint = "FreeImage_IsTransparent")]
        public static extern bool IsTransparent(FIBITMAP dib);

        [DllImport(sLibrary, EntryPoint = "FreeImage_ColorQuantize")]
        public static extern FIBITMAP ColorQuantize(FIBITMAP dib, FREE_IMAGE_QUANTIZE quantize);

        [DllImport(sLibrary, EntryPoint = "FreeImage_Rescale")]
        public static extern FIBITMAP Rescale(FIBITMAP dib, int dst_width, int dst_height, FREE_IMAGE_FILTER filter);

        [DllImport(sLibrary, EntryPoint = "FreeImage_OpenMultiBitmap")]
        public static extern FIMULTIBITMAP OpenMultiBitmap(FREE_IMAGE_FORMAT fif, string filename, bool create_new,
            bool read_only, bool keep_cache_in_memory, FREE_IMAGE_LOAD_FLAGS flags);

        [DllImport(sLibrary, EntryPoint = "FreeImage_AppendPage")]
        public static extern void AppendPage(FIMULTIBITMAP bitmap, FIBITMAP data);

        [DllImport(sLibrary, EntryPoint = "FreeImage_CloseMultiBitmap")]
        public static extern bool CloseMultiBitmap(FIMULTIBITMAP bitmap, FREE_IMAGE_SAVE_FLAGS flags);

        // a bitmap is greyscale when its colour model is a plain black-to-white ramp
        public static bool IsGreyscaleImage(FIBITMAP dib)
        {
            FREE_IMAGE_COLOR_TYPE colorType = GetColorType(dib);
            return colorType == FREE_IMAGE_COLOR_TYPE.FIC_MINISBLACK || colorType == FREE_IMAGE_COLOR_TYPE.FIC_MINISWHITE;
        }
    }
}
