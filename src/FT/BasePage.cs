using System;
using System.Configuration;

using FT.UtilityManager;

namespace FT
{
    /// <summary>
    /// Masters that CacheManager reads from the MF database; each is the table named after it
    /// with "Master" added.
    /// </summary>
    public enum FT_OUT
    {
        MFExchange
    }

    /// <summary>
    /// Base of the site's pages: sends a visitor with no signed-in user to the sign-in page and
    /// gives the pages the signed-in user's flags and the site's folders.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            if (SessionManager.GetLoggedinUser == null)
            {
                Response.Redirect(ConfigurationManager.AppSettings["LOGIN_PAGE"]);
            }
            base.OnInit(e);
        }

        public bool IsInactiveUser
        {
            get { return SessionManager.GetLoggedinUser.IsInactiveUser; }
        }

        public string IMAGESFolder
        {
            get { return ConfigurationManager.AppSettings["IMAGESFolder"]; }
        }
    }
}
