/*
 * Holds process-wide static settings that the forms and the SMS class read and write directly: the
 * login name, password, sender id, selected group id and a gateway mode number.
 */
using System;

namespace DesktopSMS.GeneralClass
{
    public class AppVar
    {
        private static String usrnm;
        private static String pass;
        private static String sndrId;
        private static String grpid;
        private static int mode;
        public static String usernm
        {
            get { return usrnm; }
            set {
                usrnm = value;
            }
        }
        public static String password
        {
            get { return pass; }
            set {
                pass = value;
            }
        }
        public static String senderId
        {
            get { return sndrId; }
            set {
                sndrId = value; 
            }
        }
        public static String grpId
        {
            get { return grpid; }
            set
            {
                grpid = value;
            }
        }

        /// <summary>
        /// Chooses the gateway in SMS.SendSms and SMS.CheckBalance; only the values 11 to 14
        /// produce a request URL.
        /// </summary>
        public static int GMSGMODE
        {
            get { return mode; }
            set
            {
                mode = value;
            }
        }
    }
}
