// Stand-in for the maker's framework (Library): the paged drawing surface in twips (a plain GDI+ renderer), its printing and PDF export.
using System;
using System.Drawing;

namespace Library
{
    public class Canvas
    {
        public string FontName = "Times New Roman";
        public int FontSize = 11;
        public bool FontBold;
        public bool FontItalic;
        public bool FontUnder;
        public int Justify;
        public int MarginTop;
        public int MarginBottom;
        public int MarginLeft;
        public int MarginRight;
        public int MarginIndent;
        public int CursorY;
        public int DrawResolution = 96;
        public string ImageType = "JPEG";

        public int PageTotal { get { return 0; } }
        public int PageNumber { get { return 0; } set { } }
        public int PageMaxWidth { get { return 0; } }
        public string[] Printers { get { return null; } }
        public string DefaultPrinter { get { return ""; } }

        public void SetPageSize(int page, Size size) { throw new NotImplementedException(); }
        public void PutText(string text) { throw new NotImplementedException(); }
        public void NewParagraph() { throw new NotImplementedException(); }
        public void NewPage() { throw new NotImplementedException(); }
        public void PutImage(string file, int width, int height) { throw new NotImplementedException(); }
        public void PutRow(string[] cells, int[] edges) { throw new NotImplementedException(); }
        public Image Draw(int page) { throw new NotImplementedException(); }
        public void Import(Canvas other) { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
        public void Reset(string printer) { throw new NotImplementedException(); }
        public bool Status() { throw new NotImplementedException(); }
        public void Print(string job) { throw new NotImplementedException(); }
        public void ExportToPDF(string file) { throw new NotImplementedException(); }
        public void FileOut(string file) { throw new NotImplementedException(); }
        public void FileIn(string file) { throw new NotImplementedException(); }
    }

    public static class CanvasEscape
    {
        // A file path as an RTF field instruction holds it (backslashes doubled); the caller escapes it again for the RTF text.
        public static string Out(string path) { return path.Replace("\\", "\\\\"); }
    }
}
