using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Tittle
{
    /// <summary>
    /// Shows how much of the exam is answered: a bar Count% wide with the text "Count%".
    /// </summary>
    public class PercentageComplete : WebControl
    {
        public decimal Count
        {
            get { return ViewState["Count"] == null ? 0 : (decimal)ViewState["Count"]; }
            set { ViewState["Count"] = value; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Count.ToString("0.##", CultureInfo.InvariantCulture) + "%");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "green");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.Write(Count.ToString("0.##", CultureInfo.InvariantCulture) + "%");
            writer.RenderEndTag();
        }
    }
}
