// A stand-in for AjaxControlToolkit's extenders, because AjaxControlToolkit can't be had here.
// The extenders only shape typing and effects in the browser, so these keep the markup's settings and render nothing.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    [Flags]
    public enum FilterTypes { Custom = 1, Numbers = 2, UppercaseLetters = 4, LowercaseLetters = 8 }

    public abstract class Extender : Control
    {
        public string TargetControlID { get; set; }
        protected override void Render(HtmlTextWriter writer) { }
    }

    public class CalendarExtender : Extender
    {
        public string Format { get; set; }
        public string PopupButtonID { get; set; }
    }

    public class FilteredTextBoxExtender : Extender
    {
        public FilterTypes FilterType { get; set; }
        public string ValidChars { get; set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class AnimationExtender : Extender
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate Animations { get; set; }
    }
}
