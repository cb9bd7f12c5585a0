using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Web;

using FT.MutualFundBL;

namespace FT.UtilityManager
{
    /// <summary>
    /// The connection strings that the signed-in user works with.
    /// </summary>
    public class UserInfo
    {
        public string MFConString;
    }

    /// <summary>
    /// The signed-in user, as the sign-in page keeps it in the session.
    /// </summary>
    public class LoggedinUser
    {
        public string UserId;
        public UserInfo UserInfo = new UserInfo();
        public int XPlazaGroupId;
        /// <summary>Comma-separated codes of the exchanges that the user may use.</summary>
        public string UserMFExchangeId;
        public List<int> ACLIds = new List<int>();
        public bool IsInactiveUser;
    }

    public static class SessionManager
    {
        /// <summary>The session key under which the sign-in page keeps the LoggedinUser.</summary>
        public const string LOGGEDIN_USER = "LoggedinUser";

        public static LoggedinUser GetLoggedinUser
        {
            get { return (LoggedinUser)HttpContext.Current.Session[LOGGEDIN_USER]; }
        }

        /// <summary>
        /// The pairs as a URL-encoded query string, without the leading "?".
        /// </summary>
        public static string GetQueryString(NameValueCollection qs)
        {
            List<string> lstPairs = new List<string>();
            foreach (string sKey in qs.AllKeys)
            {
                lstPairs.Add(HttpUtility.UrlEncode(sKey) + "=" + HttpUtility.UrlEncode(qs[sKey]));
            }
            return String.Join("&", lstPairs);
        }
    }

    public static class CacheManager
    {
        /// <summary>
        /// The master's table from the MF database, read once and then kept in the ASP.NET cache
        /// under sCacheKey.
        /// </summary>
        public static DataTable GetMFMasterFromCache(FT_OUT master, string sCacheKey)
        {
            DataTable dtMaster = (DataTable)HttpRuntime.Cache[sCacheKey];
            if (dtMaster == null)
            {
                dtMaster = MFManager.FillDataSet(ConfigurationManager.ConnectionStrings["MF"].ConnectionString, "SELECT * FROM " + master + "Master").Tables[0];
                HttpRuntime.Cache.Insert(sCacheKey, dtMaster);
            }
            return dtMaster;
        }
    }
}
