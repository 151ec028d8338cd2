// Stand-in for the maker's framework (Library): the preview of a stored canvas file, which can print its pages.
using System;
using System.Windows.Forms;

namespace Library
{
    public class FormOutput : Form
    {
        public InitFile Init = new InitFile();
        public Canvas TheCanvas = new Canvas();

        public FormOutput(string printer, string canvasFile)
        {
            TheCanvas.Reset(printer);
            TheCanvas.FileIn(canvasFile);
        }
    }
}
