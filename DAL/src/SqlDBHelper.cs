/*
 * Runs SQL commands or stored procedures against the database named by the "OnlineExam" connection
 * string, through helpers that differ only in what they hand back: a filled DataTable, one output
 * parameter read as int, decimal or string, or whether any rows changed. Each call opens its own
 * SqlConnection and SqlCommand inside using blocks, so no connection is shared between calls and
 * both are disposed even when an exception escapes. Callers pass the command text and its
 * CommandType, and every helper except the first also takes a SqlParameter array that is added to
 * the command before it runs. Exceptions reach the caller unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    class SqlDBHelper
    {
        /// <summary>
        /// Read once, when the class is first used. If the configuration has no "OnlineExam" entry,
        /// the lookup yields null, and the NullReferenceException surfaces as a
        /// TypeInitializationException from every helper.
        /// </summary>
        private static readonly string CONNECTION_STRING = System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString;
       /// <summary>
       /// Runs a command that takes no parameters and returns every row of its first result set. An
       /// empty result gives a DataTable with zero rows, not null.
       /// </summary>
       internal static DataTable ExecuteSelectCommand(string CommandName, CommandType cmdType)
        {
            DataTable response = null;            
            using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
            {                
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    try
                    {                      
                        // A freshly constructed SqlConnection is closed, so this check always
                        // leads to Open here.
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            response = new DataTable();
                            da.Fill(response);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return response;
        }

       /// <summary>
       /// Executes the command and returns the parameter named outparameter as an int. That name
       /// must match the ParameterName of an entry in par, or the indexer throws.
       /// </summary>
       internal static int ExecuteSelectCommandBystring(string CommandName, CommandType cmdType, SqlParameter[] par,string outparameter)
       {
           int response = 0;
           using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
           {
               using (SqlCommand cmd = con.CreateCommand())
               {
                   cmd.CommandType = cmdType;
                   cmd.CommandText = CommandName;
                   cmd.Parameters.AddRange(par);
                   try
                   {
                       if (con.State != System.Data.ConnectionState.Open)
                       {
                           con.Open();
                       }

                       using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                       {
                           // Direction is forced to Output after the parameters are added, so the
                           // caller need not set it. ExecuteScalar's own return value is
                           // discarded, and only the parameter is read.
                           cmd.Parameters[outparameter].Direction = ParameterDirection.Output;
                           cmd.ExecuteScalar();
                           // The unboxing cast needs the procedure to assign an int. A NULL output
                           // comes back as DBNull.Value and makes this cast throw
                           // InvalidCastException.
                           response = (int)cmd.Parameters[outparameter].Value;                           
                       }
                   }
                   catch
                   {
                       throw;
                   }
               }
           }
           return response;
       }
       /// <summary>
       /// Follows the same flow as the int variant, but the output value is converted rather than
       /// cast, so an int 85 becomes 85m and a double 7.5 becomes 7.5m.
       /// </summary>
       internal static decimal ExecuteSelectCommandBydecimal(string CommandName, CommandType cmdType, SqlParameter[] par, string outparameter)
       {
           decimal response = 0;
           using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
           {
               using (SqlCommand cmd = con.CreateCommand())
               {
                   cmd.CommandType = cmdType;
                   cmd.CommandText = CommandName;
                   cmd.Parameters.AddRange(par);
                   try
                   {
                       if (con.State != System.Data.ConnectionState.Open)
                       {
                           con.Open();
                       }

                       using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                       {
                           cmd.Parameters[outparameter].Direction = ParameterDirection.Output;
                           cmd.ExecuteScalar();
                           response = System.Convert.ToDecimal(cmd.Parameters[outparameter].Value);
                       }
                   }
                   catch
                   {
                       throw;
                   }
               }
           }
           return response;
       }
       
        /// <summary>
        /// Works like ExecuteSelectCommand but with parameters. ret exists before the connection
        /// opens, so the caller gets the table Fill populated, with zero rows when nothing matches.
        /// </summary>
        internal static DataTable ExecuteParamerizedSelectCommand(string CommandName, CommandType cmdType,
            SqlParameter[] param)
        {
            DataTable ret = new DataTable();
            using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
            {                
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.AddRange(param);
                    try
                    {
                       
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            da.Fill(ret);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns a string output parameter after ExecuteNonQuery. Unlike the int and decimal
        /// variants, it leaves Direction untouched, so the caller must mark the parameter named
        /// outparameters as Output or InputOutput before the call.
        /// </summary>
        internal static string ExecuteSelectCommandBystr(string CommandName, CommandType cmdType, SqlParameter[] part,string outparameters)
        {
            string response = null;
            using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
            {
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.AddRange(part);
                    try
                    {
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            cmd.ExecuteNonQuery();                      
                            // A NULL output reads as DBNull.Value, and the cast to string then
                            // throws InvalidCastException.
                            response = (string)cmd.Parameters[outparameters].Value;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Returns true only when the command reports at least one affected row. ExecuteNonQuery
        /// returns -1 for statements other than INSERT, UPDATE and DELETE, and also when counts are
        /// suppressed with SET NOCOUNT ON, so those cases give false even when the command
        /// succeeds.
        /// </summary>
        internal static bool ExecuteNonQuery(string CommandName, CommandType cmdType, SqlParameter[] pars)
        {
            int rowsAffected = 0;
            using (SqlConnection con = new SqlConnection(CONNECTION_STRING))
            {
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandType = cmdType;
                    cmd.CommandText = CommandName;
                    cmd.Parameters.AddRange(pars);
                    try
                    {
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            con.Open();
                        }


                        rowsAffected = cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return (rowsAffected > 0);
        }
    }
}
