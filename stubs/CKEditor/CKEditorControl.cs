// A stand-in for CKEditor.NET's CKEditorControl, because CKEditor.NET can't be had here: a plain multi-line text box.
using System.Web.UI.WebControls;

namespace CKEditor.NET
{
    public class CKEditorControl : TextBox
    {
        public CKEditorControl() { TextMode = TextBoxMode.MultiLine; }
    }
}
