// The controls of frmNFO.aspx that its code-behind uses.

public partial class MF_frmNFO
{
    protected global::System.Web.UI.WebControls.DropDownList ddlExchange;
    protected global::System.Web.UI.WebControls.DropDownList ddlAMCName;
    protected global::System.Web.UI.WebControls.GridView grdSchemeMaster;
    protected global::System.Web.UI.WebControls.Label FTCurrentEmptyLabel;
    protected global::System.Web.UI.WebControls.GridView grdFCNFO;
    protected global::System.Web.UI.WebControls.Label FTFONFOEmptyLabel;
}
