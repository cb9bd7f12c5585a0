using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web.Hosting;

using FT.UtilityManager;

namespace FT.GenericBL
{
    /// <summary>
    /// What a business call hands back: whether it worked, its data, and its messages.
    /// </summary>
    public class GenericResponse
    {
        public bool ResponseStatus;
        public DataSet ResponseDataset;
        public List<string> Messages = new List<string>();
    }

    /// <summary>
    /// The site's settings from web.config's appSettings.
    /// </summary>
    public static class GenericConfigManager
    {
        public static bool IsAdminUser
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["IsAdminUser"]); }
        }

        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }
    }

    /// <summary>
    /// Appends the site's errors to the log file that the ERROR_LOG_FILE setting names.
    /// </summary>
    public static class ErrorLog
    {
        public static void WriteLog(string sPage, string sMethod, bool bStackTrace, Exception ex)
        {
            WriteLog(sPage, sMethod, bStackTrace ? ex.ToString() : ex.Message);
        }

        public static void WriteLog(string sPage, string sMethod, string sMessage)
        {
            string sLine = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + sPage + " " + sMethod + ": " + sMessage + Environment.NewLine;
            File.AppendAllText(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ERROR_LOG_FILE"]), sLine);
        }
    }

    /// <summary>
    /// Tells whether the signed-in user holds an ACL id.
    /// </summary>
    public static class ACLManager
    {
        public static bool IsACLAllowed(int nACLId)
        {
            return SessionManager.GetLoggedinUser.ACLIds.Contains(nACLId);
        }
    }

    /// <summary>
    /// The site's messages, kept by their codes in appSettings.
    /// </summary>
    public static class MsgManager
    {
        public static string GetMsgCodeValue(string sMsgCode)
        {
            return ConfigurationManager.AppSettings[sMsgCode];
        }
    }
}
