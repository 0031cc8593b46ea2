/*
 * Wraps calls to database stored procedures for login, access role, password lookup, student
 * details and payment status. Each method builds a SqlParameter array in a fixed order and passes
 * it, with a procedure name, to a static SqlDBHelper method. The caller supplies the output
 * parameter's name, which is handed to the helper again alongside the array. Integer results,
 * string results, a DataTable and boolean outcomes each come from a different helper call.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    public class LogAccess
    {
        /// <summary>
        /// The output parameter is placed third so the Direction assignment below can reach it at
        /// index 2.
        /// </summary>
        public int Check_Login(string name, string pwd, string outparam)
        {
            SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",name),
				new SqlParameter("@pass",pwd),
				new SqlParameter(outparam, ParameterDirection.Output) };
            // Needed because the constructor above takes its second argument as the parameter
            // value, not as a direction, so without this line the parameter would be sent as
            // input.
            arparams[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_login", CommandType.StoredProcedure, arparams, outparam);
        }
        public string Get_Log_Access_Role(string name, string pwd, string outparam)
        {
            SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",name),
				new SqlParameter("@pass",pwd),
				new SqlParameter(outparam, System.Data.SqlDbType.NVarChar,1000)};
            // A parameter built with a type and size defaults to input, and the size of 1000
            // bounds the string the procedure can return.
            arparams[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_get_access_role", CommandType.StoredProcedure, arparams, outparam);
        }
         /// <summary>
         /// Builds the same parameters and calls the same procedure as Get_Log_Access_Role.
         /// </summary>
         public string Get_Log_Access_Role1(string name, string pwd, string outparam)
        {
            SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",name),
				new SqlParameter("@pass",pwd),
				new SqlParameter(outparam, System.Data.SqlDbType.NVarChar,1000)};
            arparams[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_get_access_role", CommandType.StoredProcedure, arparams, outparam);
        }
         public int Payment_Login(string name, string pwd, string outparam)
         {
             SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",name),
				new SqlParameter("@pass",pwd),
				new SqlParameter(outparam, ParameterDirection.Output) };
             arparams[2].Direction = ParameterDirection.Output;
             return SqlDBHelper.ExecuteSelectCommandBystring("_login_payment", CommandType.StoredProcedure, arparams, outparam);
         }
        public string  Get_Forgot_Password(string regno, string outparam)
         {
             SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",regno),
				
				new SqlParameter(outparam, System.Data.SqlDbType.NVarChar,1000)};
             arparams[1].Direction = ParameterDirection.Output;
             return SqlDBHelper.ExecuteSelectCommandBystr("_Forgot_password_By_Id", CommandType.StoredProcedure, arparams, outparam);
         }
        public DataTable Get_Student_Details_By_StudentId(string RegNo)
         {
             SqlParameter[] arparams = new SqlParameter[]{
                new SqlParameter("@RegNo",RegNo)
            };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Mapp_Get_Student_Details_By_Id", CommandType.StoredProcedure, arparams);
         }
        /// <summary>
        /// The payment date goes to the procedure as a DateTime value, and the result is whatever
        /// the helper reports for the non-query.
        /// </summary>
        public bool Update_Payment_Status_by_Id(string regno, string pin, string txcnid, DateTime paydate)
         {
             SqlParameter[] arparams = new SqlParameter[]{
                new SqlParameter("@Regno",regno),
                new SqlParameter("@Pin",pin),
                  new SqlParameter("@TxnId",txcnid),
                  new SqlParameter("@PaymentDate",paydate)
            };
             return SqlDBHelper.ExecuteNonQuery("_Update_Payment_Status_By_RegNo", CommandType.StoredProcedure, arparams);
         }
        /// <summary>
        /// Same parameter layout as Check_Login, run against the payment status procedure.
        /// </summary>
        public int Check_Payment_Status(string name, string pwd, string outparam)
        {
            SqlParameter[] arparams = new SqlParameter[]{ 
				new SqlParameter("@name",name),
				new SqlParameter("@pass",pwd),
				new SqlParameter(outparam, ParameterDirection.Output) };
            arparams[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_payment_status", CommandType.StoredProcedure, arparams, outparam);
        }
        /// <summary>
        /// Sends only the registration number and transaction id, with no pin or payment date.
        /// </summary>
        public bool Update_Payment_Txn__by_Id(string regno, string txcnid)
        {
            SqlParameter[] arparams = new SqlParameter[]{
                new SqlParameter("@Regno",regno),
                   new SqlParameter("@TxnId",txcnid)
            };
            return SqlDBHelper.ExecuteNonQuery("_Update_Payment_Txn_By_RegNo", CommandType.StoredProcedure, arparams);
        }
    }
}
