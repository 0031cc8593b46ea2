/*
 * Passes a mobile number and message to DAL.sendsms and returns its string.
 */
namespace BAL
{
    public class SmsHandler
    {
        DAL.sendsms sms = new DAL.sendsms();

        public string SendSMS(string Mobile_Number, string Message)
        {
            return sms.SendSMS(Mobile_Number, Message);
        }
    }
}
