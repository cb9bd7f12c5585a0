using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

using FT.GenericBL;
using FT.MutualFundBL;

namespace FT.Tests
{
    /// <summary>
    /// The Buy button, the scheme detail popup and the error paths, through the real host.
    /// </summary>
    [Collection("Site")]
    public class BuyAndSchemeTests
    {
        /// <summary>
        /// The whole enabled Buy tag of scheme 104 on exchange 1, matched verbatim, so any change
        /// to what the page passes to PopulateScrip fails the tests that use it.
        /// </summary>
        const string BUY_104 = "src=\"../Images/btn_buy_enabled.jpg\" alt=\"Buy\" onclick=\"javascript:return PopulateScrip('MW','104','Beta Value Fund','B01','P','1','','Growth','1');\"";
        readonly SiteHosts objHosts;

        /// <summary>
        /// xUnit injects the fixture of the Site collection, so the hosts start once for every
        /// class in it.
        /// </summary>
        public BuyAndSchemeTests(SiteHosts objHosts)
        {
            this.objHosts = objHosts;
        }

        [Fact]
        public void BuyButtonFollowsTheUserAndTheDirectTransferMode()
        {
            Assert.Contains(BUY_104, new Browser(objHosts.UserSite, "UserId=u1&GroupId=1&MFExchangeId=1,2").Html);
            // Inactive=1 must remove the Buy image from every row, so the control id is absent
            // from the whole page.
            Assert.DoesNotContain("imgbtnPurchase", new Browser(objHosts.UserSite, "UserId=u2&GroupId=1&MFExchangeId=1,2&Inactive=1").Html);

            // An admin site lists every exchange, and shows Buy only with ACL 29.
            Browser objAdmin = new Browser(objHosts.AdminSite, "UserId=a1&GroupId=1&ACL=29");
            // No MFExchangeId is given, yet every exchange is listed: GetAllowedExchange hands
            // back the master unfiltered for an admin site.
            Assert.Equal(new[] { "0", "1", "2", "3" }, objAdmin.Options("ddlExchange"));
            Assert.DoesNotContain(BUY_104, objAdmin.Html);
            Assert.Contains("src=\"../Images/btn_buy.jpg\" alt=\"Buy\" onclick=\"javascript:return false;\"", objAdmin.Html);
            Assert.Contains("btn_buy_enabled.jpg\" alt=\"Buy\" onclick=\"javascript:return PopulateScrip('MW','201'", objAdmin.Html);
            // Without ACL 29 the grid still lists schemes, but no row has a Buy image.
            Browser objNoACL = new Browser(objHosts.AdminSite, "UserId=a2&GroupId=1&ACL=54,55");
            Assert.NotEmpty(objNoACL.Schemes("grdSchemeMaster"));
            Assert.DoesNotContain("imgbtnPurchase", objNoACL.Html);

            // In direct-transfer mode exchange 3 has no Buy for any user.
            Browser objDirect = new Browser(objHosts.Serve(8490, "IS_RTA_PAYMENT_MODE_DIRECT_TRANSFER"), "UserId=u3&GroupId=1&MFExchangeId=1,3");
            // Port 8490 flips only direct transfer, not admin, and u3 may use exchanges 1 and 3,
            // so 104 keeps its Buy while 301 is listed with none.
            Assert.Contains(BUY_104, objDirect.Html);
            Assert.Contains("301", objDirect.Schemes("grdSchemeMaster"));
            Assert.DoesNotContain("PopulateScrip('MW','301'", objDirect.Html);
        }

        [Fact]
        public void SchemeLinkOpensTheSchemeDetails()
        {
            Browser objBrowser = new Browser(objHosts.UserSite, "UserId=u1&GroupId=1&MFExchangeId=1,2");
            // Each grid's scheme link opens the popup with SC as the scheme code and EC as the
            // exchange code.
            Assert.Contains("onclick=\"javascript:return PopUpVS('../MF/frmViewScheme.aspx?SC=104&EC=1'", objBrowser.Part("grdSchemeMaster"));
            Assert.Contains("onclick=\"javascript:return PopUpVS('../MF/frmViewScheme.aspx?SC=107&EC=1'", objBrowser.Part("grdFCNFO"));

            objBrowser.Get("MF/frmViewScheme.aspx?SC=104&EC=1");
            foreach (string sValue in new[] { "NSEMF", "Beta Value Fund", "Beta Mutual Fund", "BVF-G", "Regular", "Growth", DateTime.Today.ToString("dd/MM/yyyy"), "INF000B01014", "500" })
                Assert.Contains("<td>" + sValue + "</td>", objBrowser.Html);
            // GetSchemeDetails needs both codes to match, so 104 on exchange 2 binds no row and
            // the view shows its empty text.
            objBrowser.Get("MF/frmViewScheme.aspx?SC=104&EC=2");
            Assert.Contains("<td>No scheme found.</td>", objBrowser.Html);
        }

        [Fact]
        public void AFailureIsLoggedAndThePageStillRenders()
        {
            // A site whose exchange master is gone fails in Page_Load; its log has the stack trace.
            string sSite = objHosts.Serve(8390);
            string sConString = "Data Source=" + Path.Combine(sSite, "App_Data", "MF.db");
            using (SqliteConnection objConnection = new SqliteConnection(sConString))
            {
                objConnection.Open();
                new SqliteCommand("DROP TABLE MFExchangeMaster", objConnection).ExecuteNonQuery();
            }
            Assert.Contains("<h2>New Fund Offers</h2>", new Browser(sSite, "UserId=u1&GroupId=1&MFExchangeId=1,2").Html);
            // This copy keeps the shipped stack-trace setting, so the entry carries the frame of
            // MF_frmNFO.Page_Load after the SQLite message.
            Assert.Matches("frmNFO.aspx Page_Load: [\\s\\S]*no such table: MFExchangeMaster[\\s\\S]* at MF_frmNFO.Page_Load", SiteHosts.ErrorLog(sSite));

            // With EXCEPTION_STACKTRACE_STATUS off, only the message is written.
            new Browser(objHosts.AdminSite, "UserId=a1&GroupId=1").Get("MF/frmViewScheme.aspx?SC=x&EC=1");
            // SC=x fails in Convert.ToInt32 before any query runs; the admin site's flag is off,
            // so only ex.Message is written. No other entry in this log may contain " at ".
            Assert.Matches("frmViewScheme.aspx Page_Load: [^\\n]*format", SiteHosts.ErrorLog(objHosts.AdminSite));
            Assert.DoesNotContain(" at ", SiteHosts.ErrorLog(objHosts.AdminSite));

            // A failed query comes back as ResponseStatus false with its message.
            GenericResponse objResponse = MFManager.getForthComingNFO(sConString, 0, "0", 3);
            Assert.False(objResponse.ResponseStatus);
            Assert.Contains("no such table: MFExchangeMaster", objResponse.Messages[0]);
        }
    }
}
