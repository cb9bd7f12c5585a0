using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace FT.Tests
{
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteHosts> { }

    /// <summary>
    /// Copies of the built site, each with a database made fresh from MF.sql, served by start.sh:
    /// the site as it ships, and an admin site in direct-transfer mode that logs no stack traces.
    /// </summary>
    public sealed class SiteHosts : IDisposable
    {
        readonly List<string> lstSites = new List<string>();
        public readonly string UserSite, AdminSite;

        public SiteHosts()
        {
            UserSite = Serve(8190);
            AdminSite = Serve(8290, "IsAdminUser", "IS_RTA_PAYMENT_MODE_DIRECT_TRANSFER", "EXCEPTION_STACKTRACE_STATUS");
        }

        /// <summary>Serves a copy of the site on nPort, with the named true/false settings flipped.</summary>
        public string Serve(int nPort, params string[] arrFlipped)
        {
            string sSite = Path.Combine(Path.GetTempPath(), "nfo-site-" + nPort);
            Bash(sSite, "rm -rf $SITE_DIR && cp -r src $SITE_DIR && rm -rf $SITE_DIR/obj $SITE_DIR/App_Data/* && cp src/App_Data/MF.sql $SITE_DIR/App_Data/");
            string sConfig = Path.Combine(sSite, "web.config");
            foreach (string sKey in arrFlipped)
                File.WriteAllText(sConfig, Regex.Replace(File.ReadAllText(sConfig), "(\"" + sKey + "\" value=\")(\\w+)", m => m.Groups[1].Value + (m.Groups[2].Value != "true").ToString().ToLower()));
            Bash(sSite, "./start.sh");
            lstSites.Add(sSite);
            return sSite;
        }

        public static string Url(string sSite)
        {
            return "http://127.0.0.1:" + sSite.Split('-').Last() + "/";
        }

        public static string ErrorLog(string sSite)
        {
            return File.ReadAllText(Path.Combine(sSite, "App_Data", "ErrorLog.log"));
        }

        static void Bash(string sSite, string sCommand)
        {
            ProcessStartInfo objStart = new ProcessStartInfo("bash", "-c \"" + sCommand + "\"") { UseShellExecute = false, WorkingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..")) };
            objStart.EnvironmentVariables["SITE_DIR"] = sSite;
            objStart.EnvironmentVariables["PORT"] = sSite.Split('-').Last();
            objStart.EnvironmentVariables["NO_BUILD"] = "1";
            using (Process objProcess = Process.Start(objStart))
            {
                objProcess.WaitForExit();
                Assert.Equal(0, objProcess.ExitCode);
            }
        }

        public void Dispose()
        {
            lstSites.ForEach(sSite => Bash(sSite, "./start.sh stop"));
        }
    }

    /// <summary>
    /// A user at a browser, signed in through the stand-in when sSignIn is given: keeps the
    /// cookies, reads the last page, and posts its form back as the page's own script would.
    /// </summary>
    public class Browser
    {
        readonly HttpClient objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        public string Html;
        public Uri Location;

        public Browser(string sSite, string sSignIn)
        {
            objClient.BaseAddress = new Uri(SiteHosts.Url(sSite));
            Get(sSignIn == null ? "MF/frmNFO.aspx" : "SignIn.ashx?" + sSignIn);
        }

        public string Get(string sUrl)
        {
            HttpResponseMessage objResponse;
            // 502 while the host is still starting
            for (int i = 0; (objResponse = objClient.GetAsync(sUrl).Result).StatusCode == HttpStatusCode.BadGateway && i < 60; i++)
                Thread.Sleep(1000);
            return Read(objResponse);
        }

        string Read(HttpResponseMessage objResponse)
        {
            Location = objResponse.RequestMessage.RequestUri;
            return Html = WebUtility.HtmlDecode(objResponse.Content.ReadAsStringAsync().Result);
        }

        /// <summary>Posts the form back; arrFields are pairs of control ids and values.</summary>
        public string PostBack(string sTarget, string sArgument, params string[] arrFields)
        {
            Dictionary<string, string> dicForm = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"|<select name=\"([^\"]+)\"[^>]*>\\s*<option selected=\"selected\" value=\"([^\"]*)\""))
                dicForm[m.Groups[1].Value + m.Groups[3].Value] = m.Groups[2].Value + m.Groups[4].Value;
            dicForm["__EVENTTARGET"] = sTarget == "" ? "" : "ctl00$cphMain$" + sTarget;
            dicForm["__EVENTARGUMENT"] = sArgument;
            for (int i = 0; i < arrFields.Length; i += 2)
                dicForm["ctl00$cphMain$" + arrFields[i]] = arrFields[i + 1];
            return Read(objClient.PostAsync("MF/frmNFO.aspx", new FormUrlEncodedContent(dicForm)).Result);
        }

        public void Search(string sExchange, string sAMC)
        {
            PostBack("ddlExchange", "", "ddlExchange", sExchange);
            PostBack("", "", "ddlAMCName", sAMC, "btnSearch", "Search");
        }

        /// <summary>The page from the control's tag to the end of its block; empty when it is not shown.</summary>
        public string Part(string sId)
        {
            return Regex.Match(Html, "id=\"ctl00_cphMain_" + sId + "\"[\\s\\S]*?</(div|select|span)>").Value;
        }

        /// <summary>The scheme codes of a grid's rows, from their hidden cells.</summary>
        public string[] Schemes(string sGrid)
        {
            return Matches(Part(sGrid), "display:none;\">\\d+</td><td>[^<]*</td><td style=\"display:none;\">(\\d+)<");
        }

        public string[] Options(string sList)
        {
            return Matches(Part(sList), "value=\"([^\"]*)\">");
        }

        static string[] Matches(string sText, string sPattern)
        {
            return Regex.Matches(sText, sPattern).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
