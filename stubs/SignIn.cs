// Stand-in for the site's sign-in service, which is not part of this project. It signs in
// whoever its query string names, with no password: UserId, GroupId, MFExchangeId (exchange
// codes, comma-separated), ACL (ACL ids, comma-separated) and Inactive (1 or 0). It keeps that
// user in the session with the MF connection string from web.config and goes to the NFO page.
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;

using FT.UtilityManager;

namespace FT.Stubs
{
    public class SignIn : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string sUserId = context.Request.QueryString["UserId"];
            if (String.IsNullOrEmpty(sUserId))
            {
                context.Response.StatusCode = 400;
                context.Response.Write("Sign-in stand-in: give UserId, GroupId, MFExchangeId, ACL and Inactive in the query string.");
                return;
            }
            LoggedinUser objUser = new LoggedinUser();
            objUser.UserId = sUserId;
            objUser.XPlazaGroupId = Convert.ToInt32(context.Request.QueryString["GroupId"]);
            objUser.UserMFExchangeId = context.Request.QueryString["MFExchangeId"] ?? "";
            foreach (string sACLId in (context.Request.QueryString["ACL"] ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                objUser.ACLIds.Add(Convert.ToInt32(sACLId));
            }
            objUser.IsInactiveUser = context.Request.QueryString["Inactive"] == "1";
            objUser.UserInfo.MFConString = ConfigurationManager.ConnectionStrings["MF"].ConnectionString;
            context.Session[SessionManager.LOGGEDIN_USER] = objUser;
            context.Response.Redirect("~/MF/frmNFO.aspx");
        }
    }
}
