// Stand-in for the PDF renderer's document: opens the file with iTextSharp to check it is a PDF.
using System;
using iTextSharp.text.pdf;

namespace Paroxe.PdfRenderer
{
    public class PDFDocument
    {
        private readonly int pageCount;

        public PDFDocument(string path)
        {
            PdfReader reader = new PdfReader(path);
            try
            {
                pageCount = reader.NumberOfPages;
            }
            finally
            {
                reader.Close();
            }
        }

        public PDFPage GetPage(int index)
        {
            if (index < 0 || index >= pageCount)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return new PDFPage(this, index);
        }
    }
}
