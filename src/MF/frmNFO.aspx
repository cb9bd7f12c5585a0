<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="frmNFO.aspx.cs" Inherits="MF_frmNFO" %>
<asp:Content ID="cntNFO" ContentPlaceHolderID="cphMain" runat="server">
    <h2>New Fund Offers</h2>
    Exchange <asp:DropDownList ID="ddlExchange" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExchange_SelectedIndexChanged" />
    AMC <asp:DropDownList ID="ddlAMCName" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />

    <h3>Current NFOs</h3>
    <asp:Label ID="FTCurrentEmptyLabel" runat="server" Visible="false" />
    <asp:GridView ID="grdSchemeMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyNames="nSchemeCode,nExchangeCode"
        OnRowDataBound="grdSchemeMaster_RowDataBound" OnRowCommand="grdSchemeMaster_RowCommand" OnRowCreated="grdSchemeMaster_RowCreated"
        OnRowEditing="grdSchemeMaster_RowEditing" OnPageIndexChanging="grdSchemeMaster_PageIndexChanging">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:ImageButton ID="imgbtnPurchase" runat="server" AlternateText="Buy" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="nExchangeCode" HeaderText="Exchange Code" />
            <asp:BoundField DataField="sExchangeName" HeaderText="Exchange" />
            <asp:BoundField DataField="nSchemeCode" HeaderText="Scheme Code" />
            <asp:BoundField DataField="sSchemeName" HeaderText="Scheme Name" />
            <asp:BoundField DataField="sAMCCode" HeaderText="AMC Code" />
            <asp:BoundField DataField="sAMCName" HeaderText="AMC" />
            <asp:BoundField DataField="sAMCSchemeCode" HeaderText="AMC Scheme Code" />
            <asp:BoundField DataField="sPlan" HeaderText="Plan" />
            <asp:BoundField DataField="sOptionName" HeaderText="Option" />
            <asp:BoundField DataField="dtLaunchDate" HeaderText="Launch Date" />
            <asp:BoundField DataField="dtEndDate" HeaderText="End Date" />
            <asp:BoundField DataField="sISIN" HeaderText="ISIN" />
            <asp:BoundField DataField="nMinPurAmt" HeaderText="MinPurAmt" />
            <asp:BoundField DataField="nPurMultiple" HeaderText="PurMultiple" />
        </Columns>
    </asp:GridView>

    <h3>Forthcoming NFOs</h3>
    <asp:Label ID="FTFONFOEmptyLabel" runat="server" Visible="false" />
    <asp:GridView ID="grdFCNFO" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="3" DataKeyNames="nSchemeCode,nExchangeCode"
        OnRowDataBound="grdFCNFO_RowDataBound" OnRowCommand="grdFCNFO_RowCommand" OnRowCreated="grdFCNFO_RowCreated"
        OnRowEditing="grdFCNFO_RowEditing" OnPageIndexChanging="grdFCNFO_PageIndexChanging">
        <Columns>
            <asp:TemplateField />
            <asp:BoundField DataField="nExchangeCode" HeaderText="Exchange Code" />
            <asp:BoundField DataField="sExchangeName" HeaderText="Exchange" />
            <asp:BoundField DataField="nSchemeCode" HeaderText="Scheme Code" />
            <asp:BoundField DataField="sSchemeName" HeaderText="Scheme Name" />
            <asp:BoundField DataField="sAMCCode" HeaderText="AMC Code" />
            <asp:BoundField DataField="sAMCName" HeaderText="AMC" />
            <asp:BoundField DataField="sAMCSchemeCode" HeaderText="AMC Scheme Code" />
            <asp:BoundField DataField="sPlan" HeaderText="Plan" />
            <asp:BoundField DataField="sOptionName" HeaderText="Option" />
            <asp:BoundField DataField="dtLaunchDate" HeaderText="Launch Date" />
            <asp:BoundField DataField="dtEndDate" HeaderText="End Date" />
            <asp:BoundField DataField="sISIN" HeaderText="ISIN" />
            <asp:BoundField DataField="nMinPurAmt" HeaderText="MinPurAmt" />
            <asp:BoundField DataField="nPurMultiple" HeaderText="PurMultiple" />
        </Columns>
    </asp:GridView>
</asp:Content>
