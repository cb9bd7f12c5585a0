<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmViewScheme.aspx.cs" Inherits="MF_frmViewScheme" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scheme Details</title></head>
<body>
    <form id="frmViewScheme" runat="server">
        <asp:DetailsView ID="dvScheme" runat="server" AutoGenerateRows="false" EmptyDataText="No scheme found.">
            <Fields>
                <asp:BoundField DataField="sExchangeName" HeaderText="Exchange" />
                <asp:BoundField DataField="nSchemeCode" HeaderText="Scheme Code" />
                <asp:BoundField DataField="sSchemeName" HeaderText="Scheme Name" />
                <asp:BoundField DataField="sAMCName" HeaderText="AMC" />
                <asp:BoundField DataField="sAMCSchemeCode" HeaderText="AMC Scheme Code" />
                <asp:BoundField DataField="sPlan" HeaderText="Plan" />
                <asp:BoundField DataField="sOptionName" HeaderText="Option" />
                <asp:BoundField DataField="dtLaunchDate" HeaderText="Launch Date" DataFormatString="{0:dd/MM/yyyy}" />
                <asp:BoundField DataField="dtEndDate" HeaderText="End Date" DataFormatString="{0:dd/MM/yyyy}" />
                <asp:BoundField DataField="sISIN" HeaderText="ISIN" />
                <asp:BoundField DataField="nMinPurAmt" HeaderText="Minimum Purchase Amount" />
                <asp:BoundField DataField="nPurMultiple" HeaderText="Purchase Multiples Amount" />
            </Fields>
        </asp:DetailsView>
    </form>
</body>
</html>
