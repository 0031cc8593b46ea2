/*
 * Each page load sends a GET request to the address stored under the SmsBalanceUrl app setting and
 * shows the raw response body in Label2. Any exception on the way, from the request to the read,
 * puts its message in Label1 instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using System.IO;


public partial class admin_Default16 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["SmsBalanceUrl"]);
            HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
            System.IO.StreamReader readr = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
            string result = readr.ReadToEnd();

            readr.Close();
            httpWebResponse.Close();
            Label2.Text = result;
        }
        catch (Exception ex)
        {
            Label1.Text =  ex.Message;
        }
    }
}
