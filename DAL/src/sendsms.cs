/*
 * Sends one SMS through an HTTP gateway by POSTing a form-urlencoded body and returning the text
 * the gateway answers with. Any exception on the way is caught and its text returned instead, so
 * callers get a string in every case and must inspect it to tell a gateway reply from a failure.
 */
using System;
using System.IO;
using System.Net;

namespace DAL
{
    public class sendsms
    {
        public string SendSMS(string Mobile_Number, string Message)
        {
            // Uri.EscapeDataString percent-encodes each value, so a message like "A & B" travels
            // as "A%20%26%20B" and cannot split into extra form fields. A null number or message
            // is sent as an empty value.
            string data = "User=SMS_USER&passwd=SMS_PASSWORD&mobilenumber=" + Uri.EscapeDataString(Mobile_Number ?? string.Empty) + "&message=" + Uri.EscapeDataString(Message ?? string.Empty) + "&sid=SENDER_ID&MTYPE=N";
            HttpWebRequest webRequest = null;
            HttpWebResponse webResponse = null;
            StreamWriter requestWriter = null;
            StreamReader responseReader = null;
            try
            {
                string responseData = null;
                webRequest = WebRequest.Create("http://sms.gateway.example/WebserviceSMS.aspx?") as HttpWebRequest;
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // The body has to be written and the writer closed before GetResponse completes
                // the request.
                requestWriter = new StreamWriter(webRequest.GetRequestStream());
                requestWriter.Write(data);
                requestWriter.Flush();
                requestWriter.Close();

                webResponse = (HttpWebResponse)webRequest.GetResponse();
                //Gets the response
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                responseReader = new StreamReader(webResponse.GetResponseStream());
                responseData = responseReader.ReadToEnd();
                responseReader.Close();
                return responseData;
            }
            catch (Exception ex)
            {
                // Returning ex.ToString() puts the exception type, message and stack trace where
                // the gateway reply would be.
                return ex.ToString();
            }
            finally
            {
                // Closing here covers the exception path; on success the streams were already
                // closed, and a second Close does nothing.
                if (requestWriter != null)
                {
                    requestWriter.Close();
                }
                if (responseReader != null)
                {
                    responseReader.Close();
                }
                webRequest = null;
                webResponse = null;
            }
        }
    }
}
