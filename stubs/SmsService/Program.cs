// A stand-in for the outside SMS service, which can't be had here: it answers only the balance request
// (GET /API/BalAlert.aspx?uname=..&pass=..) with the credits left of the one account that account.json holds,
// and refuses a wrong user or password.
using System.Net;
using System.Text;
using System.Text.Json;

var account = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "account.json"))).RootElement;
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{account.GetProperty("Port").GetInt32()}/API/");
listener.Start();
while (true)
{
    var context = listener.GetContext();
    var query = context.Request.QueryString;
    string answer;
    if (!context.Request.Url.AbsolutePath.Equals("/API/BalAlert.aspx", StringComparison.OrdinalIgnoreCase))
    {
        context.Response.StatusCode = 404;
        answer = "Not found";
    }
    else if (query["uname"] != account.GetProperty("User").GetString() || query["pass"] != account.GetProperty("Password").GetString())
    {
        context.Response.StatusCode = 401;
        answer = "Invalid user name or password";
    }
    else
        answer = account.GetProperty("Credits").GetInt32().ToString();
    var body = Encoding.UTF8.GetBytes(answer);
    context.Response.ContentType = "text/plain";
    context.Response.OutputStream.Write(body);
    context.Response.Close();
}
