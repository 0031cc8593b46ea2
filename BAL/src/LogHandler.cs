/*
 * Forwards login, access-role, payment-status and forgotten-password calls to one DAL.LogAccess
 * object and returns each result unchanged. No checks, conversions or exception handling happen
 * here. Parameters named outparam are ordinary by-value strings, so only the return value carries
 * a result back.
 */
using System;


namespace BAL
{
    public class LogHandler
    {
        /// <summary>
        /// Created with each LogHandler, so handlers never share a data-access object; it is the
        /// handler's only state.
        /// </summary>
        DAL.LogAccess la = new DAL.LogAccess();
        
        /// <summary>
        /// Non-zero when the name and password match a login.
        /// </summary>
        public int Check_Login(string name, string pwd, string outparam)
        {
            return la.Check_Login(name, pwd, outparam);
        }

        /// <summary>
        /// Takes the same three strings as Check_Login but returns the string the data layer
        /// produces.
        /// </summary>
        public string Get_Log_Access_Role(string name, string pwd, string outparam)
        {
            return la.Get_Log_Access_Role(name, pwd, outparam);
        }

        public int Payment_Login(string name, string pwd, string outparam)
        {
            return la.Payment_Login(name, pwd, outparam);
        }

        public string Get_Forgot_Password(string regno, string outparam)
        {
            return la.Get_Forgot_Password(regno, outparam);
        }

        public System.Data.DataTable Get_Student_Details_By_StudentId(string RegNo)
        {
            return la.Get_Student_Details_By_StudentId(RegNo);
        }


        /// <summary>
        /// regno, pin, txnid and paydate are forwarded in that order; paydate stays the DateTime
        /// the caller gave.
        /// </summary>
        public bool Update_Payment_Status_by_Id(string regno, string pin, string txnid, DateTime paydate)
        {
            return la.Update_Payment_Status_by_Id(regno, pin, txnid, paydate);
        }


        /// <summary>
        /// Takes the same name, pwd and outparam strings as Check_Login and returns the data
        /// layer's int.
        /// </summary>
        public int Check_Payment_Status(string name,string pwd, string outparam)
        {
            return la.Check_Payment_Status(name, pwd, outparam);
        }

        /// <summary>
        /// Only regno and the value named txcnid are forwarded, in that order.
        /// </summary>
        public bool Update_Payment_Txn__by_Id(string regno, string txcnid)
        {
            return la.Update_Payment_Txn__by_Id(regno, txcnid);
        }
        
    }
}
