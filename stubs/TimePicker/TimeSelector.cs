// A stand-in for MKB.TimePicker's TimeSelector, because MKB.TimePicker can't be had here.
// Hour, minute and AM/PM as three <select>s, read back on postback.
using System.Collections.Specialized;
using System.Web.UI;

namespace MKB.TimePicker
{
    public enum AmPm { AM, PM }

    public class TimeSelector : Control, IPostBackDataHandler
    {
        // 1-12
        public int Hour
        {
            get { return (int)(ViewState["h"] ?? 12); }
            set { ViewState["h"] = value; }
        }

        public int Minute
        {
            get { return (int)(ViewState["m"] ?? 0); }
            set { ViewState["m"] = value; }
        }

        public AmPm AmPm
        {
            get { return (AmPm)(ViewState["ap"] ?? AmPm.AM); }
            set { ViewState["ap"] = value; }
        }

        // the hour list is named UniqueID, so the page hands the posted values to LoadPostData
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<select name=\"{0}\">", UniqueID);
            for (int i = 1; i <= 12; i++) RenderOption(writer, i.ToString(), i.ToString("00"), i == Hour);
            writer.Write("</select>:<select name=\"{0}$m\">", UniqueID);
            for (int i = 0; i <= 59; i++) RenderOption(writer, i.ToString(), i.ToString("00"), i == Minute);
            writer.Write("</select> <select name=\"{0}$ap\">", UniqueID);
            RenderOption(writer, "AM", "AM", AmPm == AmPm.AM);
            RenderOption(writer, "PM", "PM", AmPm == AmPm.PM);
            writer.Write("</select>");
        }

        static void RenderOption(HtmlTextWriter writer, string value, string text, bool selected)
        {
            writer.Write("<option value=\"{0}\"{1}>{2}</option>", value, selected ? " selected=\"selected\"" : "", text);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int h, m;
            string ap = postCollection[UniqueID + "$ap"];
            if (!int.TryParse(postCollection[postDataKey], out h) || !int.TryParse(postCollection[UniqueID + "$m"], out m) || ap == null) return false;
            ViewState["h"] = h;
            Minute = m;
            AmPm = ap == "PM" ? AmPm.PM : AmPm.AM;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
    }
}
