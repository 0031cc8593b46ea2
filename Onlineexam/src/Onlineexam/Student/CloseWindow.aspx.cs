/*
 * Sends back a page whose only script closes the browser window as soon as it loads. OnLoad runs
 * the base load first, then registers that script, while Page_Load does nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Onlineexam.Student
{
    public partial class CloseWindow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string csname1 = "close";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language=\"javascript\">");
            sb.Append("window.close();");
            sb.Append("</script>");
            // The "close" key means the block is written once per page, even if this runs again in
            // the same request.
            this.Page.RegisterClientScriptBlock(csname1, sb.ToString());
        }
    }
}
