namespace BAL
{
    /// <summary>
    /// SMS sending wrapper. It returns the data layer's string result unchanged and adds no retry
    /// or formatting.
    /// </summary>
    public class mylove4u
    {
        DAL.sendsms l4 = new DAL.sendsms();

        public string SendSMS(string Mobile_Number, string Message)
        {
            return l4.SendSMS(Mobile_Number, Message);
        }
    }
}
