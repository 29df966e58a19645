/*
 * Sends SMS messages and balance queries as HTTP GET requests to one of four gateways, chosen by
 * the AppVar.GMSGMODE values 11 to 14. The account name, password and sender id come from AppVar.
 * SendSms and CheckBalance only build the URL; ExecuteURL performs the request and returns the
 * reply body, and FrmGroup also uses it for its own API calls.
 */
using System;
using System.Net;
using System.IO;
using System.Web;
using System.Net.NetworkInformation;

namespace NewSMS.GeneralClass
{
    class SMS
    {
        /// <summary>
        /// A mode outside 11 to 14 leaves url empty, so WebRequest.Create throws inside ExecuteURL
        /// and the send reports false. The mobile number is appended without encoding, while the
        /// message is URL-encoded.
        /// </summary>
        public Boolean SendSms(String Msg, String mob, DateTime dt, ref String retMsg)
        {
            String url = "";
            String baseURL;

            String newMsg = UrlEncode(Msg);

            if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 11)
            {
                baseURL = "http://smscgateway.com";
                url = baseURL;

                url = url + "/messageapi.asp?Username=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url = url + "&Password=" + DesktopSMS.GeneralClass.AppVar.password;
                url = url + "&sender=" + DesktopSMS.GeneralClass.AppVar.senderId;
                url = url + "&mobile=" + mob;
                url = url + "&message=" + UrlEncode(Msg);
            }

            // msg91 ( promo )
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 12)
            {
                baseURL = "http://india.msg91.com";
                url = baseURL;
                url = url + "/sendhttp.php?user=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url = url + "&password=" + DesktopSMS.GeneralClass.AppVar.password;
                url = url + "&mobiles=" + mob;
                url = url + "&message=" + newMsg;
                url = url + "&sender=" + DesktopSMS.GeneralClass.AppVar.senderId;
                url = url + "&route=template";

                // A schedule time is added only when dt is in the future, formatted as
                // year-month-day hours:minutes:seconds; otherwise the message goes out at once.
                if (dt > DateTime.Now)
                    url = url + "&schtime=" + dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // msg91 ( transac )
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 13)
            {
                baseURL = "http://india.msg91.com";
                url = baseURL;
                url = url + "/sendhttp.php?user=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url = url + "&password=" + DesktopSMS.GeneralClass.AppVar.password;
                url = url + "&mobiles=" + mob;
                url = url + "&message=" + newMsg;
                url = url + "&sender=" + DesktopSMS.GeneralClass.AppVar.senderId;
                url = url + "&route=default";

                if (dt > DateTime.Now)
                    url = url + "&schtime=" + dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 14)
            {
                baseURL = "http://203.0.113.20";
                url = baseURL;

                url += "/SendSMS/sendmsg.php?uname=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url += "&pass=" + DesktopSMS.GeneralClass.AppVar.password;
                url += "&send=" + DesktopSMS.GeneralClass.AppVar.senderId;
                url += "&dest=" + mob;
                url += "&msg=" + newMsg;

                // Mode 14 schedules a message only when dt is more than three minutes ahead. With
                // dt two minutes from now the message is sent at once, and with five minutes it is
                // scheduled. The "yyy" year pattern pads to at least three digits, so four-digit
                // years print in full.
                TimeSpan tmVal = dt - DateTime.Now;

                if (tmVal.TotalMinutes > 3)
                {
                    url += "&schtm=" + dt.ToString("dd-MM-yyy HH:mm");
                }
            }

            // A completed request still counts as failed when the reply contains "code".
            return (ExecuteURL(url, ref retMsg) && !retMsg.Contains("code"));
        }
        public String UrlEncode(string msg)
        {
            return HttpUtility.UrlEncode(msg);
        }
        /// <summary>
        /// Issues a GET and reads the whole response body into sRetMSG. On any exception, sRetMSG
        /// instead holds the exception message followed by "Exception" and the result is false, so
        /// callers must check the return value before parsing the text.
        /// </summary>
        public Boolean ExecuteURL(String sPostUrl, ref String sRetMSG)
        {
            Boolean result = false;

            try
            {
                using StreamReader sReader = new StreamReader(WebRequest.Create(sPostUrl).GetResponse().GetResponseStream());
                sRetMSG = sReader.ReadToEnd();
                result = true;

            }
            catch (Exception ex)
            {
                sRetMSG = ex.Message + "Exception";
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns sRetMSG whether or not the request worked, so on failure the caller gets the
        /// error text ending in "Exception". The template and default types mirror the routes that
        /// SendSms uses for modes 12 and 13, and any other mode leaves url empty and fails.
        /// </summary>
        public String CheckBalance(ref String sRetMSG)
        {
            String url = "";
            String baseURL;

            if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 11)
            {
                baseURL = "http://smscgateway.com";
                url += baseURL;

                url = url + "/balanceapi.asp?user=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url += "&password=" + DesktopSMS.GeneralClass.AppVar.password;
            }
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 12)
            {
                baseURL = "http://india.msg91.com";
                url += baseURL;

                url = url + "/api/balance.php?user=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url += "&password=" + DesktopSMS.GeneralClass.AppVar.password;
                url += "&type=template";
            }
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 13)
            {
                baseURL = "http://india.msg91.com";
                url += baseURL;

                url = url + "/api/balance.php?user=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url += "&password=" + DesktopSMS.GeneralClass.AppVar.password;
                url += "&type=default";
            }
            else if (DesktopSMS.GeneralClass.AppVar.GMSGMODE == 14)
            {
                baseURL = "http://203.0.113.20";
                url += baseURL;

                url += "/balalert/main.php?uname=" + DesktopSMS.GeneralClass.AppVar.usernm;
                url += "&pass=" + DesktopSMS.GeneralClass.AppVar.password;
            }
            ExecuteURL(url, ref sRetMSG);
            return sRetMSG;
        }
    }
}
