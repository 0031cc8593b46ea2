using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;
using System.Drawing;

/// <summary>
/// Data helper that runs raw SQL strings against one shared connection per instance.
/// </summary>
public class Function
{
    public SqlDataAdapter da;
    public SqlCommandBuilder cb;
    SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString);
    public SqlCommand cmd = new SqlCommand();
    DataTable dt;

    /// <summary>
    /// The adapter opens and closes the connection itself; the query text runs exactly as given.
    /// </summary>
    public DataTable display(string query) //Function to fill table from database
    {
        dt = new DataTable();
        da = new SqlDataAdapter(query, con);
        da.Fill(dt);
        return dt;
    }

    public int ExecuteNonQuery(string query)//Function for Inserting,Deleting And Updating
    {
        int i = 0;
        SqlCommand cmd = new SqlCommand(query, con);
        // Opened and closed by hand; closed also when the command throws.
        con.Open();
        try
        {
            i = cmd.ExecuteNonQuery();
        }
        finally
        {
            con.Close();
        }
        return i;
    }

    public DataTable insert(string query)
    {
        DataTable dt2 = new DataTable();
        da = new SqlDataAdapter(query, con);
        // The builder generates insert, update and delete commands for this adapter; Fill itself
        // only reads.
        cb = new SqlCommandBuilder(da);
        da.Fill(dt2);
        return dt2;
    }
    
    public void popcheckbox(string query, CheckBoxList chkbox) //Function to populate checkbox list
    {
        DataTable dt = display(query);
        // On an empty result the list keeps its old items instead of being cleared.
        if (dt.Rows.Count > 0)
        {
            chkbox.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Only the first column of each row becomes the item text.
                chkbox.Items.Add(dt.Rows[i][0].ToString());
            }
        }
    }

    public void griddata(GridView grid, string query, Label lblmsg1) //Function to populate gridview
    {
        DataTable dt = display(query);
        if (dt.Rows.Count > 0)
        {
            grid.DataSource = dt;
            grid.DataBind();
            lblmsg1.Visible = false;
        }
        else
        {
            lblmsg1.Visible = true;
            lblmsg1.ForeColor = Color.Red;
            lblmsg1.Text = "No Records....";
            grid.DataSource = null;
            grid.DataBind();
        }
    }

    public void popid(string query, DropDownList ddl, string columnname, string tablenm)
    {
        DataTable dt = display(query);
        if (dt.Rows.Count > 0)
        {
            // A DBNull in the first cell, as an aggregate over no rows returns, is treated like no
            // data.
            if (dt.Rows[0][0] != DBNull.Value)
            {
                ddl.DataSource = dt;
                ddl.DataMember = tablenm;
                ddl.DataTextField = columnname;
                ddl.DataValueField = columnname;
                ddl.DataBind();
            }
            else
            {
                ddl.Items.Clear();
                ddl.DataSource = null;
                ddl.DataBind();
                // Both branches reset the list to empty with no selection.
                ddl.SelectedIndex = -1;
                ddl.Text = "";
            }
        }
        else
        {
            ddl.Items.Clear();
            ddl.DataSource = null;
            ddl.DataBind();
            ddl.SelectedIndex = -1;
            ddl.Text = "";
        }
    }

    /// <summary>
    /// True when nothing is uploaded or the upload's extension is one of the given ones, so no upload is kept in
    /// a web folder under an extension that the server runs.
    /// </summary>
    public static bool IsAllowedUpload(FileUpload upload, params string[] extensions)
    {
        return !upload.HasFile || extensions.Contains(System.IO.Path.GetExtension(upload.FileName).ToLowerInvariant());
    }

}
