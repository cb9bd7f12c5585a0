using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

using FT.GenericBL;

namespace FT.MutualFundBL
{
    /// <summary>
    /// The mutual fund settings from web.config's appSettings.
    /// </summary>
    public static class MFConfigManager
    {
        public static int MF_DB_PAGING_PAGESIZE
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["MF_DB_PAGING_PAGESIZE"]); }
        }

        public static bool IS_RTA_PAYMENT_MODE_DIRECT_TRANSFER
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["IS_RTA_PAYMENT_MODE_DIRECT_TRANSFER"]); }
        }
    }

    /// <summary>
    /// Reads the NFO lists and masters from the MF database.
    /// </summary>
    public static class MFManager
    {
        /// <summary>
        /// The schemes with their exchange and AMC names; the caller adds the conditions.
        /// </summary>
        const string SCHEME_QUERY = "SELECT s.*, e.sExchangeName, a.sAMCName FROM MFSchemeMaster s JOIN MFExchangeMaster e ON e.nExchangeCode = s.nExchangeCode"
            + " LEFT JOIN MFAMCMaster a ON a.sAMCCode = s.sAMCCode WHERE ";

        #region "Method : getCurrentNFO"

        /// <summary>
        /// The NFOs open today: launched on or before today and ending on or after it.
        /// </summary>
        public static GenericResponse getCurrentNFO(string sConString, int nExchangeCode, string sAMCCode, int nSchemeType)
        {
            return GetNFO(sConString, nExchangeCode, sAMCCode, nSchemeType, "date(s.dtLaunchDate) <= date('now', 'localtime') AND date(s.dtEndDate) >= date('now', 'localtime') ORDER BY s.dtEndDate, s.sSchemeName");
        }

        #endregion

        #region "Method : getForthComingNFO"

        /// <summary>
        /// The NFOs whose launch date is still to come.
        /// </summary>
        public static GenericResponse getForthComingNFO(string sConString, int nExchangeCode, string sAMCCode, int nSchemeType)
        {
            return GetNFO(sConString, nExchangeCode, sAMCCode, nSchemeType, "date(s.dtLaunchDate) > date('now', 'localtime') ORDER BY s.dtLaunchDate, s.sSchemeName");
        }

        /// <summary>
        /// The schemes of the type, exchange and AMC (0 is every exchange or AMC) in the date window.
        /// </summary>
        static GenericResponse GetNFO(string sConString, int nExchangeCode, string sAMCCode, int nSchemeType, string sDateWindow)
        {
            return ExecuteQuery(sConString, SCHEME_QUERY + "s.nSchemeType = @nSchemeType AND (@nExchangeCode = 0 OR s.nExchangeCode = @nExchangeCode) AND (@sAMCCode = '0' OR s.sAMCCode = @sAMCCode) AND " + sDateWindow,
                new SqliteParameter("@nSchemeType", nSchemeType), new SqliteParameter("@nExchangeCode", nExchangeCode), new SqliteParameter("@sAMCCode", sAMCCode));
        }

        #endregion

        #region "Method : GetMastersList"

        /// <summary>
        /// The AMCs of the group that have schemes on the exchange (0 is every exchange).
        /// </summary>
        public static GenericResponse GetMastersList(string sConString, int nXPlazaGroupId, int nExchangeCode)
        {
            return ExecuteQuery(sConString, "SELECT a.sAMCCode, a.sAMCName FROM MFAMCMaster a WHERE a.nXPlazaGroupId = @nXPlazaGroupId"
                + " AND EXISTS (SELECT 1 FROM MFSchemeMaster s WHERE s.sAMCCode = a.sAMCCode AND (@nExchangeCode = 0 OR s.nExchangeCode = @nExchangeCode)) ORDER BY a.sAMCName",
                new SqliteParameter("@nXPlazaGroupId", nXPlazaGroupId), new SqliteParameter("@nExchangeCode", nExchangeCode));
        }

        #endregion

        #region "Method : GetSchemeDetails"

        /// <summary>
        /// One scheme of one exchange, with its exchange and AMC names.
        /// </summary>
        public static GenericResponse GetSchemeDetails(string sConString, int nSchemeCode, int nExchangeCode)
        {
            return ExecuteQuery(sConString, SCHEME_QUERY + "s.nSchemeCode = @nSchemeCode AND s.nExchangeCode = @nExchangeCode",
                new SqliteParameter("@nSchemeCode", nSchemeCode), new SqliteParameter("@nExchangeCode", nExchangeCode));
        }

        #endregion

        #region "Method : GetAllowedExchange"

        /// <summary>
        /// Every exchange of the master for an admin site, else those whose codes stand in the
        /// comma-separated sExchangeIds.
        /// </summary>
        public static DataTable GetAllowedExchange(DataTable dtExchange, string sExchangeIds, bool bIsAdminUser)
        {
            if (bIsAdminUser)
            {
                return dtExchange;
            }
            DataTable dtAllowed = dtExchange.Clone();
            string[] arrIds = sExchangeIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (DataRow drExchange in dtExchange.Rows)
            {
                if (Array.IndexOf(arrIds, Convert.ToString(drExchange["nExchangeCode"])) >= 0)
                {
                    dtAllowed.ImportRow(drExchange);
                }
            }
            return dtAllowed;
        }

        #endregion

        #region "Method : ExecuteQuery"

        /// <summary>
        /// Runs the query; a failure comes back as ResponseStatus false with its message.
        /// </summary>
        static GenericResponse ExecuteQuery(string sConString, string sSql, params SqliteParameter[] arrParams)
        {
            GenericResponse objResponse = new GenericResponse();
            try
            {
                objResponse.ResponseDataset = FillDataSet(sConString, sSql, arrParams);
                objResponse.ResponseStatus = true;
            }
            catch (Exception ex)
            {
                objResponse.Messages.Add(ex.Message);
            }
            return objResponse;
        }

        internal static DataSet FillDataSet(string sConString, string sSql, params SqliteParameter[] arrParams)
        {
            DataSet dsResult = new DataSet();
            using (SqliteConnection objConnection = new SqliteConnection(sConString))
            using (SqliteCommand objCommand = new SqliteCommand(sSql, objConnection))
            {
                objCommand.Parameters.AddRange(arrParams);
                new SqliteDataAdapter(objCommand).Fill(dsResult);
            }
            return dsResult;
        }

        #endregion
    }
}
