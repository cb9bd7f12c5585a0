using System;
using System.Web.UI.WebControls;

using FT.GenericBL;
using FT.MutualFundBL;
using FT.UtilityManager;

/// <summary>
/// The scheme detail popup that the NFO page opens: one scheme, by its SC (scheme code) and EC
/// (exchange code).
/// </summary>
public partial class MF_frmViewScheme : FT.BasePage
{
    protected DetailsView dvScheme;

    #region "Method : Page_Load"

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            GenericResponse Response;
            Response = MFManager.GetSchemeDetails(SessionManager.GetLoggedinUser.UserInfo.MFConString, Convert.ToInt32(Request.QueryString["SC"]), Convert.ToInt32(Request.QueryString["EC"]));
            if (!Response.ResponseStatus)
            {
                ErrorLog.WriteLog("frmViewScheme.aspx", "Page_Load", Response.Messages[0]);
            }
            // A scheme that is not found binds no row, and the view shows its empty text.
            dvScheme.DataSource = Response.ResponseDataset;
            dvScheme.DataBind();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmViewScheme.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion
}
