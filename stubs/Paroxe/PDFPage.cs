// Stand-in for the PDF renderer's page: the document and the page index.
namespace Paroxe.PdfRenderer
{
    public class PDFPage
    {
        internal PDFPage(PDFDocument document, int index)
        {
            Document = document;
            PageIndex = index;
        }

        public PDFDocument Document { get; }

        public int PageIndex { get; }
    }
}
