// A stand-in for iTextSharp 5 (the names the pages call), because iTextSharp 5 can't be had here.
// Each type wraps its like-named type in iTextSharp.LGPLv2.Core, which does the PDF work.
extern alias lgpl;
using System.IO;
using L = lgpl::iTextSharp.text;
using LP = lgpl::iTextSharp.text.pdf;

namespace iTextSharp.text
{
    public class Element
    {
        public const int ALIGN_LEFT = L.Element.ALIGN_LEFT, ALIGN_CENTER = L.Element.ALIGN_CENTER, ALIGN_RIGHT = L.Element.ALIGN_RIGHT;
        public const int ALIGN_TOP = L.Element.ALIGN_TOP, ALIGN_MIDDLE = L.Element.ALIGN_MIDDLE, ALIGN_BOTTOM = L.Element.ALIGN_BOTTOM;
        internal virtual L.IElement Inner { get { return null; } }
    }

    public class Rectangle
    {
        internal readonly L.Rectangle R;
        /// <summary>
        /// The constructor is internal, so pages can only take rectangles from PageSize or
        /// Document.PageSize, whereas iTextSharp 5 has public constructors such as Rectangle(width,
        /// height).
        /// </summary>
        internal Rectangle(L.Rectangle r) { R = r; }
        public float Width { get { return R.Width; } }
        public float Height { get { return R.Height; } }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(L.PageSize.A4);
    }

    public class BaseColor
    {
        internal readonly L.BaseColor C;
        /// <summary>
        /// Only the three colours below exist, because the constructor is private, unlike
        /// iTextSharp 5, whose BaseColor has public RGB constructors and more named colours.
        /// </summary>
        BaseColor(L.BaseColor c) { C = c; }
        public static readonly BaseColor BLACK = new BaseColor(L.BaseColor.Black), WHITE = new BaseColor(L.BaseColor.White), DARK_GRAY = new BaseColor(L.BaseColor.DarkGray);
    }

    public class Font
    {
        public const int NORMAL = L.Font.NORMAL, BOLD = L.Font.BOLD;
        internal readonly L.Font F;
        internal Font(L.Font f) { F = f; }
    }

    public static class FontFactory
    {
        public static Font GetFont(string fontname, float size, int style, BaseColor color) { return new Font(L.FontFactory.GetFont(fontname, size, style, color.C)); }
    }

    public class Chunk : Element
    {
        internal readonly L.Chunk C;
        public Chunk(string content, Font font) { C = new L.Chunk(content, font.F); }
        internal override L.IElement Inner { get { return C; } }
    }

    public class Phrase : Element
    {
        internal readonly L.Phrase P;
        public Phrase() { P = new L.Phrase(); }
        public Phrase(string text) { P = new L.Phrase(text); }
        public bool Add(Element e) { return P.Add(e.Inner); }
        internal override L.IElement Inner { get { return P; } }
    }

    public class Image : Element
    {
        internal readonly L.Image I;
        internal Image(L.Image i) { I = i; }
        public static Image GetInstance(string filename) { return new Image(L.Image.GetInstance(filename)); }
        public void ScalePercent(float percent) { I.ScalePercent(percent); }
        internal override L.IElement Inner { get { return I; } }
    }

    public class Document
    {
        internal readonly L.Document D;
        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom) { D = new L.Document(pageSize.R, marginLeft, marginRight, marginTop, marginBottom); }
        public void Open() { D.Open(); }
        public void Close() { D.Close(); }
        public bool Add(Element e) { return D.Add(e.Inner); }
        public Rectangle PageSize { get { return new Rectangle(D.PageSize); } }
        public float Left { get { return D.Left; } }
        public float Right { get { return D.Right; } }
        public float Top { get { return D.Top; } }
        public float Bottom { get { return D.Bottom; } }
    }
}

namespace iTextSharp.text.pdf
{
    using iTextSharp.text;

    public class PdfWriter
    {
        readonly LP.PdfWriter W;
        PdfWriter(LP.PdfWriter w) { W = w; }
        public static PdfWriter GetInstance(Document document, Stream os) { return new PdfWriter(LP.PdfWriter.GetInstance(document.D, os)); }
        public PdfContentByte DirectContent { get { return new PdfContentByte(W.DirectContent); } }
    }

    public class PdfContentByte
    {
        internal readonly LP.PdfContentByte C;
        internal PdfContentByte(LP.PdfContentByte c) { C = c; }
        public void SetColorStroke(BaseColor color) { C.SetColorStroke(color.C); }
        public void MoveTo(float x, float y) { C.MoveTo(x, y); }
        public void LineTo(float x, float y) { C.LineTo(x, y); }
        public void Stroke() { C.Stroke(); }
    }

    public class PdfPCell : Element
    {
        internal readonly LP.PdfPCell C;
        public PdfPCell() { C = new LP.PdfPCell(); }
        public PdfPCell(Phrase phrase) { C = new LP.PdfPCell(phrase.P); }
        public PdfPCell(Image image) { C = new LP.PdfPCell(image.I); }
        /// <summary>
        /// BorderColor and BackgroundColor can only be set here, whereas in iTextSharp 5 they can
        /// be read as well.
        /// </summary>
        public BaseColor BorderColor { set { C.BorderColor = value.C; } }
        public BaseColor BackgroundColor { set { C.BackgroundColor = value.C; } }
        public int HorizontalAlignment { get { return C.HorizontalAlignment; } set { C.HorizontalAlignment = value; } }
        public int VerticalAlignment { get { return C.VerticalAlignment; } set { C.VerticalAlignment = value; } }
        public float Padding { set { C.Padding = value; } }
        public float PaddingTop { get { return C.PaddingTop; } set { C.PaddingTop = value; } }
        public float PaddingBottom { get { return C.PaddingBottom; } set { C.PaddingBottom = value; } }
        public int Colspan { get { return C.Colspan; } set { C.Colspan = value; } }
    }

    public class PdfPTable : Element
    {
        readonly LP.PdfPTable T;
        public PdfPTable(int numColumns) { T = new LP.PdfPTable(numColumns); }
        public float TotalWidth { get { return T.TotalWidth; } set { T.TotalWidth = value; } }
        public bool LockedWidth { get { return T.LockedWidth; } set { T.LockedWidth = value; } }
        public void SetWidths(float[] relativeWidths) { T.SetWidths(relativeWidths); }
        public void AddCell(PdfPCell cell) { T.AddCell(cell.C); }
        internal override L.IElement Inner { get { return T; } }
    }

    public abstract class Barcode
    {
        public const int CODE39 = 1;
        internal readonly LP.Barcode B;
        internal Barcode(LP.Barcode b) { B = b; }
        public int CodeType { get; set; }
        public string Code { get { return B.Code; } set { B.Code = value; } }
        public int TextAlignment { get { return B.TextAlignment; } set { B.TextAlignment = value; } }
        public bool StartStopText { get { return B.StartStopText; } set { B.StartStopText = value; } }
        public bool Extended { get { return B.Extended; } set { B.Extended = value; } }
        public float BarHeight { get { return B.BarHeight; } set { B.BarHeight = value; } }
        public float Size { get { return B.Size; } set { B.Size = value; } }
        public float N { get { return B.N; } set { B.N = value; } }
        public float Baseline { get { return B.Baseline; } set { B.Baseline = value; } }
        public float X { get { return B.X; } set { B.X = value; } }
        public Image CreateImageWithBarcode(PdfContentByte cb, BaseColor barColor, BaseColor textColor) { return new Image(B.CreateImageWithBarcode(cb.C, barColor.C, textColor.C)); }
    }

    public class Barcode39 : Barcode
    {
        public Barcode39() : base(new LP.Barcode39()) { }
    }
}

namespace iTextSharp.text.html.simpleparser
{
    using iTextSharp.text;

    public class HTMLWorker
    {
        readonly lgpl::iTextSharp.text.html.simpleparser.HtmlWorker H;
        public HTMLWorker(Document document) { H = new lgpl::iTextSharp.text.html.simpleparser.HtmlWorker(document.D); }
        public void Parse(TextReader reader) { H.Parse(reader); }
    }
}
