/*
 * Shows two grids of mutual fund schemes, grdSchemeMaster filled by MFManager.getCurrentNFO and
 * grdFCNFO filled by MFManager.getForthComingNFO, both filtered by the exchange and AMC picked in
 * two drop-down lists. On the first request the exchange list is bound, then the AMC list for the
 * selected exchange, then both grids are searched at page 0. The Search button and grid paging
 * query the backend again with the current filters, while changing the exchange only rebinds the
 * AMC list. Each grid's RowDataBound handler hides code columns, rewrites dates and turns the
 * scheme name into a popup link; the current grid also sets up a Buy button. The header row
 * records the "Scheme Name" column index in a field that the data rows of the same bind then read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Collections.Specialized;

using FT;
using FT.MutualFundBL;
using FT.GenericBL;
using FT.UtilityManager;

public partial class MF_frmNFO : FT.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Index of the "Scheme Name" column in grdSchemeMaster, set while its header row binds; while
    /// it stays -1, data rows get no scheme link.
    /// </summary>
    private int iCurrentSchemeNameIndex = -1;
    /// <summary>
    /// Same as the field above, but for grdFCNFO and filled by grdFCNFO_RowDataBound.
    /// </summary>
    private int iForthSchemeNameIndex = -1;

    #region "Column Numeric References"

    /// <summary>
    /// The index of the grid column that holds the Buy button.
    /// </summary>
    static int VAL_ACTION_INDEX         = 0;
    /// <summary>
    /// Cell positions shared by both grids; they must match the column order in the markup, since
    /// row binding hides cells 1, 3 and 7 and overwrites cells 10 and 11 by these numbers.
    /// </summary>
    static int VAL_EXCHCODE_INDEX       = 1;
    static int VAL_EXCHNAME_INDEX       = 2;
    static int VAL_SCHEMECODE_INDEX     = 3;
    static int VAL_SCHEMENAME_INDEX     = 4;
    static int VAL_AMCCODE_INDEX        = 5;
    static int VAL_AMCNAME_INDEX        = 6;
    static int VAL_AMCSCHCODE_INDEX     = 7;
    static int VAL_PLAN_INDEX           = 8;
    static int VAL_OPTION_INDEX         = 9;
    static int VAL_STARTDATE_INDEX      = 10;
    static int VAL_ENDDATE_INDEX        = 11;
    static int VAL_ISIN_INDEX           = 12;

    #endregion

    // Global variable's used
    /// <summary>
    /// Random number generator
    /// </summary>
    static Random randToken = new Random();

    /// <summary>
    /// hides the inactive user's buttons
    /// </summary>
    private bool IsTransAllowed;
    GenericResponse objResponse;

    #region "Method : Page_Load"

    /// <summary>
    /// Permission is worked out on every request, postbacks included, because search and paging
    /// rebind the grids and row binding reads IsTransAllowed.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // Admin users need ACL entry 29 to get the Buy button; every other user is allowed
            // here and is then limited only by IsInactiveUser.
            if (GenericConfigManager.IsAdminUser)
            {
                IsTransAllowed = ACLManager.IsACLAllowed(29);
            }
            else
            {
                IsTransAllowed = true;
            }
            this.Title = "Mutual Fund - NFO";

            // Lists and grids are built only on the first request; later requests keep the
            // drop-down selections and rebind grids only through the handlers below.
            if (!IsPostBack)
            {
                ddlExchange.Focus();
                BindExchangeList();

                // The exchange list was just bound with "All" inserted at index 0 and nothing
                // selected, so SelectedValue is "0" and the AMC list is loaded for exchange 0.
                BindDropDownLists(Convert.ToInt32(ddlExchange.SelectedValue));
                
                // Only grdSchemeMaster gets its page size from configuration here; grdFCNFO keeps
                // the size set in its markup.
                grdSchemeMaster.PageSize = MFConfigManager.MF_DB_PAGING_PAGESIZE;
                SearchCurrentNFO(0);
                SearchForthComingNFO(0);

                SetACLRestrictions();

                // Assumes the master page has a ValidationSummary with id vsMN; if FindControl
                // returns null, the next line throws and the catch below logs it.
                ValidationSummary objvsMN = (ValidationSummary)Master.FindControl("vsMN");
                objvsMN.Visible = false;
            }
        }

        catch (Exception ex)
        {
            // Exceptions are logged and not rethrown, so the page still renders with whatever was
            // bound before the failure.
            ErrorLog.WriteLog("frmNFO.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion


    #region "Method : SearchCurrentNFO"

    /// <summary>
    /// Queries with the logged-in user's connection string, the selected exchange code, the
    /// selected AMC code and the fixed value 3, then binds the given page of the result.
    /// </summary>
    private void SearchCurrentNFO(int intpageindex)
    {
        
        grdSchemeMaster.Visible = true;


        GenericResponse Response;
        Response = MFManager.getCurrentNFO(SessionManager.GetLoggedinUser.UserInfo.MFConString, Convert.ToInt32(ddlExchange.SelectedValue), ddlAMCName.SelectedValue, 3);

        // A failed call and an empty first table both end in the MF216 message; the && keeps
        // Tables[0] from being read when the call failed.
        if (Response.ResponseStatus && Response.ResponseDataset.Tables[0].Rows.Count > 0)//Records Found
        {
            grdSchemeMaster.Visible = true;
            // The whole DataSet is bound; with no DataMember set, the GridView takes its first
            // table.
            grdSchemeMaster.DataSource = Response.ResponseDataset;
            // PageIndex is set before DataBind so the bind renders the requested page rather than
            // the previous one.
            grdSchemeMaster.PageIndex = intpageindex;
            grdSchemeMaster.DataBind();

            FTCurrentEmptyLabel.Visible = false;
        }

        else//No Records Found
        {
            grdSchemeMaster.Visible = false;
            FTCurrentEmptyLabel.Visible = true;
            FTCurrentEmptyLabel.Text = MsgManager.GetMsgCodeValue("MF216");
        }
    }

    #endregion
    #region "Method : SearchForthComingNFO"

    /// <summary>
    /// Same flow as SearchCurrentNFO but against getForthComingNFO, filling grdFCNFO and showing
    /// MF217 when nothing is found.
    /// </summary>
    private void SearchForthComingNFO(int intpageindex)
    {


        GenericResponse Response;
        Response = MFManager.getForthComingNFO(SessionManager.GetLoggedinUser.UserInfo.MFConString, Convert.ToInt32(ddlExchange.SelectedValue), ddlAMCName.SelectedValue, 3);
        
        
        
        if (Response.ResponseStatus && Response.ResponseDataset.Tables[0].Rows.Count > 0)//Records Found
        {
            grdFCNFO.DataSource = Response.ResponseDataset;
            grdFCNFO.PageIndex = intpageindex;
            grdFCNFO.DataBind();
            grdFCNFO.Visible = true;
            FTFONFOEmptyLabel.Visible = false;
        }

        else//No Records Found
        {
            grdFCNFO.Visible = false;
            FTFONFOEmptyLabel.Visible = true;
            FTFONFOEmptyLabel.Text = MsgManager.GetMsgCodeValue("MF217");
        }
    }

    #endregion
    #region "Method : SetACLRestrictions"
    private void SetACLRestrictions()
    {
        bool IsEditAllowed = ACLManager.IsACLAllowed(55);
        bool IsDeleteAllowed = ACLManager.IsACLAllowed(54);
    }
    #endregion

    #region "Method : grdSchemeMaster Events"

    /// <summary>
    /// Runs once for each row as grdSchemeMaster binds, the header row before any data row, which
    /// is what lets data rows use iCurrentSchemeNameIndex.
    /// </summary>
    protected void grdSchemeMaster_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Header, data and footer rows hide the code cells with CSS, so the values stay in the
            // rendered HTML but are not shown; pager and empty-data rows have a different cell
            // layout and are skipped.
            if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.EmptyDataRow)
            {
                e.Row.Cells[VAL_EXCHCODE_INDEX].Style.Add("display", "none");
                e.Row.Cells[VAL_SCHEMECODE_INDEX].Style.Add("display", "none");
                e.Row.Cells[VAL_AMCSCHCODE_INDEX].Style.Add("display", "none");            
            }

            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Display ToolTip Values
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    // Matches header text exactly, so renaming a column header in the markup drops
                    // its tooltip, or for "Scheme Name" drops the scheme link.
                    if (e.Row.Cells[i].Text == "MinPurAmt")
                    {
                        e.Row.Cells[i].ToolTip = "Minimum Purchase Amount";
                    }

                    if (e.Row.Cells[i].Text == "PurMultiple")
                    {
                        e.Row.Cells[i].ToolTip = "Purchase Multiples Amount";
                    }

                    if (e.Row.Cells[i].Text == "Scheme Name")
                    {
                        iCurrentSchemeNameIndex = i;
                    }
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // DataItem is a DataRowView because the source is a DataSet table; codes are read
                // from the data row instead of from the hidden cells.
                DataRowView drProdView = (DataRowView)e.Row.DataItem;

                string sSchemeCode = Convert.ToString(drProdView["nSchemeCode"]);
                string sSchemeName = e.Row.Cells[VAL_SCHEMENAME_INDEX].Text;
                string sExchangeCode = Convert.ToString(drProdView["nExchangeCode"]);
                string sAMCCode = Convert.ToString(drProdView["sAMCCode"]);
                string strOption = Convert.ToString(drProdView["sOptionName"]);
                
                // Convert.ToString turns a DBNull date into "", which leaves the cell as bound;
                // any other value is parsed and shown day first with two-digit day and month, so
                // the fifth day of the third month becomes 05/03 followed by the four-digit year.
                if (Convert.ToString(drProdView["dtLaunchDate"]) != "")
                {
                    e.Row.Cells[VAL_STARTDATE_INDEX].Text = Convert.ToDateTime(drProdView["dtLaunchDate"].ToString()).ToString("dd/MM/yyyy");
                }
                if (Convert.ToString(drProdView["dtEndDate"]) != "")
                {
                    e.Row.Cells[VAL_ENDDATE_INDEX].Text = Convert.ToDateTime(drProdView["dtEndDate"].ToString()).ToString("dd/MM/yyyy");
                }

                // Check if Buy Link is Allowed for the Exchange
                ImageButton imgbtnPurchase = (ImageButton)e.Row.Cells[VAL_ACTION_INDEX].FindControl("imgbtnPurchase");
                // The Buy button starts hidden and is shown only when IsTransAllowed is true and
                // the user is not inactive.
                imgbtnPurchase.Visible = false;

                if (IsTransAllowed && !IsInactiveUser)
                {
                    imgbtnPurchase.Visible = true;
                }

                #region "added to direct transfer mode"

                // Decides between the enabled and the disabled Buy image; it stays true unless the
                // checks below clear it.
                bool IsValidAMC = true;

                // With direct-transfer payment mode on, exchange "3" is always disabled and
                // exchange "1" is disabled only for admin users; for example exchange "1", mode
                // on, non-admin user keeps the button enabled, and any other exchange code is
                // never disabled here.
                if (sExchangeCode == "1" || sExchangeCode == "3")//NSEMF, and exchange 3
                {
                    if (MFConfigManager.IS_RTA_PAYMENT_MODE_DIRECT_TRANSFER)
                    {
                        if ((GenericConfigManager.IsAdminUser) || (sExchangeCode=="3"))
                            IsValidAMC = false;
                    }
                }

                #endregion

                if (IsValidAMC)
                {
                    // The click calls PopulateScrip with the scheme code, scheme name, AMC code,
                    // 'P', exchange code, an empty value, option name and '1', and returns its
                    // result, which decides whether the ImageButton posts back.
                    imgbtnPurchase.OnClientClick = "javascript:return PopulateScrip('MW','" + sSchemeCode + "','" + sSchemeName + "','" + sAMCCode + "','P','" + sExchangeCode + "','','" + strOption + "','1');";
                    imgbtnPurchase.ImageUrl = IMAGESFolder + "btn_buy_enabled.jpg";
                    imgbtnPurchase.CssClass = "mL2";
                }
                else
                {
                    imgbtnPurchase.ImageUrl = IMAGESFolder + "btn_buy.jpg";
                    // Returning false cancels the ImageButton's postback, so the disabled button
                    // does nothing when clicked.
                    imgbtnPurchase.OnClientClick = "javascript:return false;";
                    imgbtnPurchase.CssClass = "mL2 mwRwCsr";
                }

                // The link is added only when the header row found a "Scheme Name" column in this
                // bind.
                if (iCurrentSchemeNameIndex != -1)
                {
                    // Lookup for Symbol Master

                    HyperLink hlScheme = new HyperLink();
                    // The link text is copied from the cell; once the link is added as a child
                    // control, the cell renders its controls instead of its Text, so the plain
                    // name is replaced by the link.
                    hlScheme.Text = e.Row.Cells[iCurrentSchemeNameIndex].Text;

                    NameValueCollection qs = new NameValueCollection();
                    qs.Add("SC", sSchemeCode);
                    qs.Add("EC", sExchangeCode);

                    // The query string is built by SessionManager.GetQueryString from the scheme
                    // code under SC and the exchange code under EC.
                    string strTargetURL = "../MF/frmViewScheme.aspx?" + SessionManager.GetQueryString(qs);
                    // PopUpVS receives the target URL and the session id; with NavigateUrl set to
                    // "#", the browser does not leave the page through the link itself.
                    hlScheme.Attributes.Add("onclick", "javascript:return PopUpVS('" + strTargetURL + "','" + this.Session.SessionID + "')");
                    hlScheme.NavigateUrl = "#";
                    hlScheme.CssClass = "mwSymTxt";
                    hlScheme.Target = "_blank";

                    e.Row.Cells[iCurrentSchemeNameIndex].Controls.Add(hlScheme);
                    e.Row.Cells[iCurrentSchemeNameIndex].CssClass = "";
                }
            }
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdSchemeMaster_RowDataBound", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// CommandArgument must be an integer row index on the current page; a non-numeric or
    /// out-of-range value throws and is logged by the catch below.
    /// </summary>
    protected void grdSchemeMaster_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            int intIndex = Convert.ToInt32(e.CommandArgument);
            DataKey dkKey = grdSchemeMaster.DataKeys[intIndex];

            string strSchemeCode = dkKey["nSchemeCode"].ToString().ToUpper();

            int nExchangeCode = Convert.ToInt32(dkKey["nExchangeCode"]);
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdSchemeMaster_RowCommand", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void grdSchemeMaster_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            DataControlRowType RowType = e.Row.RowType;
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdAMCMaster_RowCreated", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Edit requests are always cancelled, so the grid never enters edit mode.
    /// </summary>
    protected void grdSchemeMaster_RowEditing(object sender, GridViewEditEventArgs e)
    {
        e.Cancel = true;
    }

    #endregion

    #region "Method : grdForthcomingNFO Events"

    /// <summary>
    /// Same row handling as grdSchemeMaster_RowDataBound, using iForthSchemeNameIndex, but without
    /// a Buy button.
    /// </summary>
    protected void grdFCNFO_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType != DataControlRowType.Pager && e.Row.RowType != DataControlRowType.EmptyDataRow)
            {
                e.Row.Cells[VAL_EXCHCODE_INDEX].Style.Add("display", "none");
                e.Row.Cells[VAL_SCHEMECODE_INDEX].Style.Add("display", "none");
                e.Row.Cells[VAL_AMCSCHCODE_INDEX].Style.Add("display", "none");
            }

            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Display ToolTip Values
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    if (e.Row.Cells[i].Text == "MinPurAmt")
                    {
                        e.Row.Cells[i].ToolTip = "Minimum Purchase Amount";
                    }

                    if (e.Row.Cells[i].Text == "PurMultiple")
                    {
                        e.Row.Cells[i].ToolTip = "Purchase Multiples Amount";
                    }

                    if (e.Row.Cells[i].Text == "Scheme Name")
                    {
                        iForthSchemeNameIndex = i;
                    }
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView drProdView = (DataRowView)e.Row.DataItem;

                string sSchemeCode = Convert.ToString(drProdView["nSchemeCode"]);
                string sSchemeName = e.Row.Cells[VAL_SCHEMENAME_INDEX].Text;
                string sExchangeCode = Convert.ToString(drProdView["nExchangeCode"]);

                if (Convert.ToString(drProdView["dtLaunchDate"]) != "")
                {
                    e.Row.Cells[VAL_STARTDATE_INDEX].Text = Convert.ToDateTime(drProdView["dtLaunchDate"].ToString()).ToString("dd/MM/yyyy");
                }
                if (Convert.ToString(drProdView["dtEndDate"]) != "")
                {
                    e.Row.Cells[VAL_ENDDATE_INDEX].Text = Convert.ToDateTime(drProdView["dtEndDate"].ToString()).ToString("dd/MM/yyyy");
                }
            
                if (iForthSchemeNameIndex != -1)
                {
                    // Lookup for Symbol Master

                    HyperLink hlScheme = new HyperLink();
                    hlScheme.Text = e.Row.Cells[iForthSchemeNameIndex].Text;

                    NameValueCollection qs = new NameValueCollection();
                    qs.Add("SC", sSchemeCode);
                    qs.Add("EC", sExchangeCode);

                    string strTargetURL = "../MF/frmViewScheme.aspx?" + SessionManager.GetQueryString(qs);
                    hlScheme.Attributes.Add("onclick", "javascript:return PopUpVS('" + strTargetURL + "','" + this.Session.SessionID + "')");
                    hlScheme.NavigateUrl = "#";
                    hlScheme.CssClass = "mwSymTxt";
                    hlScheme.Target = "_blank";

                    e.Row.Cells[iForthSchemeNameIndex].Controls.Add(hlScheme);
                    e.Row.Cells[iForthSchemeNameIndex].CssClass = "";
                }
                
            }
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdFCNFO_RowDataBound", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Reads the scheme and exchange codes from grdFCNFO's data keys for the row index in
    /// CommandArgument; a bad index throws and is logged.
    /// </summary>
    protected void grdFCNFO_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            int intIndex = Convert.ToInt32(e.CommandArgument);
            DataKey dkKey = grdFCNFO.DataKeys[intIndex];

            string strSchemeCode = dkKey["nSchemeCode"].ToString().ToUpper();

            int nExchangeCode = Convert.ToInt32(dkKey["nExchangeCode"]);
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdSchemeMaster_RowCommand", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void grdFCNFO_RowCreated(object sender, GridViewRowEventArgs e)
    {
        try
        {
            DataControlRowType RowType = e.Row.RowType;
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmSchemeMaster.aspx", "grdAMCMaster_RowCreated", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Edit requests are always cancelled, so grdFCNFO never enters edit mode.
    /// </summary>
    protected void grdFCNFO_RowEditing(object sender, GridViewEditEventArgs e)
    {
        e.Cancel = true;
    }

    #endregion
    
    #region "btnSearch Click"

    /// <summary>
    /// Both grids are queried again from page 0 with the filters now selected, so a new search
    /// never keeps an old page index.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            SearchCurrentNFO(0);
            SearchForthComingNFO(0);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmNFO.aspx", "btnSearch_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Only the AMC list is rebound for the new exchange; the grids keep their previous results
    /// until Search is clicked.
    /// </summary>
    protected void ddlExchange_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            BindDropDownLists(Convert.ToInt32(ddlExchange.SelectedValue));
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmNFO.aspx", "ddlExchange_SelectedIndexChanged", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion

    #region "Method : BindDropDownLists"

    /// <summary>
    /// Loads AMC names for the user's group and the given exchange; "All" with value "0" is
    /// inserted first, which is the AMC value the searches send when no AMC is chosen.
    /// </summary>
    private void BindDropDownLists(int intSelExchange)
    {
        GenericResponse Response;
        Response = MFManager.GetMastersList(SessionManager.GetLoggedinUser.UserInfo.MFConString,SessionManager.GetLoggedinUser.XPlazaGroupId, intSelExchange);

        DataTable dtResult = null;
        // On a failed call, the first response message is logged and a null source is bound, so
        // this call adds no AMC rows.
        if (Response.ResponseStatus)
        {
            dtResult = Response.ResponseDataset.Tables[0];

        }
        else
        {
            ErrorLog.WriteLog("frmMFSchemeLookup.aspx", "BindDropDownLists", Response.Messages[0].ToString());
        }

        ddlAMCName.DataSource = dtResult;
        ddlAMCName.DataTextField = "sAMCName";
        ddlAMCName.DataValueField = "sAMCCode";
        ddlAMCName.DataBind();

        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "All";
        ddlAMCName.Items.Insert(0, li);
    }


    #endregion

    //filing the exchange master in the dropdownlist
    #region "Method : BindExchangeList"

    private void BindExchangeList()
    {
        // Admin users pass an empty aclid while other users pass their UserMFExchangeId; both
        // filter the cached exchange master through GetAllowedExchange.
        DataTable dtResult;
        string aclid = String.Empty;
        if (GenericConfigManager.IsAdminUser)
        {

            dtResult = MFManager.GetAllowedExchange(CacheManager.GetMFMasterFromCache(FT_OUT.MFExchange, "MFExchangeMaster"), aclid, GenericConfigManager.IsAdminUser);

        }
        else
        {
            aclid = SessionManager.GetLoggedinUser.UserMFExchangeId;//For getting the list
            dtResult = MFManager.GetAllowedExchange(CacheManager.GetMFMasterFromCache(FT_OUT.MFExchange, "MFExchangeMaster"), aclid, GenericConfigManager.IsAdminUser);
        }

        ddlExchange.DataSource = dtResult;
        ddlExchange.DataTextField = "sExchangeName";
        ddlExchange.DataValueField = "nExchangeCode";
        ddlExchange.DataBind();
        // "All" with value "0" goes first so that, with nothing selected yet, Page_Load reads
        // exchange 0.
        ListItem li = new ListItem();
        li.Value = "0";
        li.Text = "All";
        ddlExchange.Items.Insert(0, li);

    }

    #endregion

    #region "Paging Events"

    /// <summary>
    /// Paging queries the backend again with the filters currently selected, not those of the last
    /// search, so changing the exchange or AMC without pressing Search affects the next page shown.
    /// </summary>
    protected void grdSchemeMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            SearchCurrentNFO(e.NewPageIndex); 
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmNFO.aspx", "grdSchemeMaster_PageIndexChanging", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Same as the handler above, but rebinding grdFCNFO at the new page index through
    /// SearchForthComingNFO.
    /// </summary>
    protected void grdFCNFO_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            SearchForthComingNFO(e.NewPageIndex); 
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("frmNFO.aspx", "grdFCNFO_PageIndexChanging", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion
}
