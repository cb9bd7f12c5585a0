/*
 * Drives one signed-in user through the NFO page on the shared UserSite and checks the exchange
 * and AMC lists, both NFO grids, the postbacks that change them, and paging. The expected scheme
 * codes rest on the rows of MF.sql and on today's date, because the date windows compare with
 * date('now', 'localtime').
 */
using System;
using System.Linq;
using Xunit;

namespace FT.Tests
{
    /// <summary>
    /// The NFO page's listing jobs, through the real host, for a user of group 1 who may use
    /// exchanges 1 and 2.
    /// </summary>
    [Collection("Site")]
    public class NFOPageTests
    {
        const string USER = "UserId=u1&GroupId=1&MFExchangeId=1,2&ACL=29&Inactive=0";
        readonly string sSite;

        public NFOPageTests(SiteHosts objHosts)
        {
            sSite = objHosts.UserSite;
        }

        [Fact]
        public void OpenListsAllowedExchangesGroupAMCsAndBothNFOLists()
        {
            // A browser with no sign-in requests the page without a session, so BasePage.OnInit
            // redirects to LOGIN_PAGE; Location is the address after the redirects.
            Assert.Equal("/SignIn.ashx", new Browser(sSite, null).Location.AbsolutePath);

            Browser objBrowser = new Browser(sSite, USER);
            // "0" comes first, then only the exchanges in MFExchangeId, so exchange 3 is left out.
            Assert.Equal(new[] { "0", "1", "2" }, objBrowser.Options("ddlExchange"));
            // GetMastersList keeps the AMCs of group 1 that have schemes and sorts them by name;
            // the order of the array is asserted.
            Assert.Equal(new[] { "0", "A01", "B01", "D01" }, objBrowser.Options("ddlAMCName"));
            // The first page shows 5 of the 8 current schemes that the paging test collects.
            Assert.Equal(5, objBrowser.Schemes("grdSchemeMaster").Length);
            // Forthcoming rows come ordered by launch date, then by name, and the order is
            // asserted.
            Assert.Equal(new[] { "107", "109", "204" }, objBrowser.Schemes("grdFCNFO"));

            string sGrid = objBrowser.Part("grdSchemeMaster");
            // Today's date shows because 103 launches and 104 ends today.
            Assert.Contains("<td>" + DateTime.Today.ToString("dd/MM/yyyy") + "</td>", sGrid);
            foreach (string sHidden in new[] { "Exchange Code", "Scheme Code", "AMC Scheme Code" })
                Assert.Contains("style=\"display:none;\">" + sHidden + "</th>", sGrid);
            Assert.Contains("<th title=\"Minimum Purchase Amount\" scope=\"col\">MinPurAmt</th><th title=\"Purchase Multiples Amount\" scope=\"col\">PurMultiple</th>", sGrid);
        }

        [Fact]
        public void ChangingTheExchangeReloadsOnlyTheAMCList()
        {
            Browser objBrowser = new Browser(sSite, USER);
            string[] arrCurrent = objBrowser.Schemes("grdSchemeMaster");
            // Changing the exchange posts back and reloads the AMC list to the AMCs with schemes
            // on exchange 2, while both grids keep their rows until a search.
            objBrowser.PostBack("ddlExchange", "", "ddlExchange", "2");
            Assert.Equal(new[] { "0", "B01" }, objBrowser.Options("ddlAMCName"));
            Assert.Equal(arrCurrent, objBrowser.Schemes("grdSchemeMaster"));
        }

        [Fact]
        public void SearchFiltersBothListsAndShowsTheMessageOfAnEmptyOne()
        {
            Browser objBrowser = new Browser(sSite, USER);
            objBrowser.Search("2", "B01");
            // The order of the current list is not asserted, so it is sorted before comparing.
            Assert.Equal(new[] { "201", "202", "203" }, objBrowser.Schemes("grdSchemeMaster").OrderBy(s => s));
            Assert.Equal(new[] { "204", "205" }, objBrowser.Schemes("grdFCNFO"));

            objBrowser.Search("1", "D01");
            // A list with no rows renders no grid, so Part returns empty and the empty-text label
            // shows instead.
            Assert.Empty(objBrowser.Part("grdSchemeMaster"));
            Assert.EndsWith(">No current NFO found.</span>", objBrowser.Part("FTCurrentEmptyLabel"));
            Assert.Equal(new[] { "109" }, objBrowser.Schemes("grdFCNFO"));

            objBrowser.Search("1", "B01");
            Assert.Equal(new[] { "104" }, objBrowser.Schemes("grdSchemeMaster"));
            Assert.Empty(objBrowser.Part("grdFCNFO"));
            Assert.EndsWith(">No forthcoming NFO found.</span>", objBrowser.Part("FTFONFOEmptyLabel"));
        }

        /// <summary>
        /// The current list opens today (103 launches and 104 ends today) and leaves out 105,
        /// closed yesterday, and 106, of another scheme type.
        /// </summary>
        [Fact]
        public void PagingShowsTheRestOfEachListAndSearchStartsAtPageOne()
        {
            Browser objBrowser = new Browser(sSite, USER);
            string[] arrFirst = objBrowser.Schemes("grdSchemeMaster");
            // Page$2 is the GridView paging argument for the second page.
            objBrowser.PostBack("grdSchemeMaster", "Page$2");
            Assert.Equal(new[] { "101", "102", "103", "104", "201", "202", "203", "301" }, arrFirst.Concat(objBrowser.Schemes("grdSchemeMaster")).OrderBy(s => s));
            objBrowser.PostBack("grdFCNFO", "Page$2");
            Assert.Equal(new[] { "205" }, objBrowser.Schemes("grdFCNFO"));

            // A search with no event target rebinds both grids from page one.
            objBrowser.PostBack("", "", "btnSearch", "Search");
            Assert.Equal(arrFirst, objBrowser.Schemes("grdSchemeMaster"));
        }
    }
}
