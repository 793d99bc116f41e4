/*
 * Drives the Currency class against the database, covering the currency master with its slab grid,
 * exchange rates kept per group with a maintain-then-approve step, rate variance, rate discount
 * and charge variance, plus the rate lookups of FCCls and WS_MobileAPI. Save methods take a
 * one-letter operation such as "I", "U", "A", "D" or "X". Depending on the method, they are
 * checked to return either a count of affected rows or the saved serial number, with 0 or -1 for a
 * duplicate or an unknown operation. Code gives each fact a currency of its own under company 100,
 * and the lookup fact also uses a company of its own.
 */
using System;
using System.Data;
using System.Linq;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeCurrencyTests
    {
        /// <summary>
        /// xunit builds a new test class object for each fact, so each fact gets its own Currency
        /// instance.
        /// </summary>
        readonly Currency cur = new Currency();

        /// <summary>
        /// Eight characters: C followed by the first seven hex digits of a new Guid in upper case.
        /// </summary>
        static string Code() { return "C" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpperInvariant(); }

        /// <summary>
        /// Column names of the slab grids. Each row holds a from amount, a to amount and a value,
        /// all as strings.
        /// </summary>
        static readonly string[] Slabs = { "FROMAMT", "TOAMT", "VALUE" };

        /// <summary>
        /// Saves a currency with fixed settings, the variance values 0.5, 0.25 and 0.1, and two
        /// slabs, 0-100 and 100-500. op picks the operation.
        /// </summary>
        int SaveCurrency(string code, string name, string op, int cc = 100)
        {
            return cur.CurrencyProcess(cc, code, name, "", name + " FR", "", "RG1", 5, "2", 0.5m, 0.25m, 0.1m, 1, 1, op, 1,
                1, 1, 0, "*", Grid(Slabs, new object[] { "0", "100", "1" }, new object[] { "100", "500", "2" }), "N4");
        }

        [Fact]
        public void CurrencyMaster_SaveFetchSearchVarianceAndDuplicate()
        {
            string code = Code(), name = "Dinar " + code;
            Assert.Equal(0, cur.CheckCurrDup(100, code, name, "I"));
            Assert.Equal(3, SaveCurrency(code, name, "I"));   // rows affected: the currency and its two grid rows
            DataSet ds = cur.FetchCurrencyDetails(100, code);
            Assert.Equal(name, ds.Tables[0].Rows[0]["CM_NAME"]);
            Assert.Equal(2, ds.Tables[1].Rows.Count);
            Assert.Single(cur.SearchCurrency(100, "", name, "RG1", "1").Rows);
            Assert.Equal(0.5m, cur.GetCurrVariance(100, code).Rows[0]["CM_VAR1"]);
            // A new code with a name already taken gives 1, so the name alone counts as a
            // duplicate on insert. On "U", the currency's own code and name give 0.
            Assert.Equal(1, cur.CheckCurrDup(100, Code(), name, "I"));
            Assert.Equal(0, cur.CheckCurrDup(100, code, name, "U"));
        }

        [Fact]
        public void CurrencyMaster_UpdateApproveDelete_AndFailures()
        {
            string code = Code();
            Assert.Equal(3, SaveCurrency(code, "Rial " + code, "I"));
            // A second insert and the unknown operation X both return 0.
            Assert.Equal(0, SaveCurrency(code, "Rial " + code, "I"));
            Assert.Equal(0, SaveCurrency(code, "Rial " + code, "X"));
            Assert.Equal(5, SaveCurrency(code, "Riyal " + code, "U"));   // two grid rows replaced, the currency changed
            // Approve returns 1, and the row read back shows the new name with CM_STATE 1.
            Assert.Equal(1, SaveCurrency(code, "Riyal " + code, "A"));
            DataRow row = cur.FetchCurrencyDetails(100, code).Tables[0].Rows[0];
            Assert.Equal("Riyal " + code, row["CM_NAME"]);
            Assert.Equal(1, row["CM_STATE"]);
            // Delete returns 3 (the currency and its two slabs), and 0 once nothing is left.
            Assert.Equal(3, cur.DeleteCurrency(100, code, 1));
            Assert.Empty(cur.FetchCurrencyDetails(100, code).Tables[0].Rows);
            Assert.Equal(0, cur.DeleteCurrency(100, code, 1));
        }

        [Fact]
        public void ExchangeRate_MaintainThenApprove_BecomesTheApprovedRate()
        {
            string cr = Code();
            // Maintains the TT rate of the currency against BHD for group G1. It stays pending:
            // GetApprovedCurr finds nothing until CurrencyApprove returns 1.
            Assert.Equal(1, cur.CurrencyUpdate(100, "BHD", cr, "*", 0, 0, 0.38m, 0.37m, 0.375m, 0.376m, 1m, 1000m, 1m, 5000m,
                1m, 2000m, 2, "TT", "G1", 1));
            Assert.Single(cur.FetchCurrencyRate(100, cr, 2, "TT", "G1").Rows);
            Assert.Empty(cur.GetApprovedCurr(100, cr, "BHD").Rows);
            Assert.Equal(1, cur.CurrencyApprove(100, "BHD", cr, "*", 0, 0, 1, "TT", "G1", 2));
            Assert.Equal(0.38m, cur.GetApprovedCurr(100, cr, "BHD").Rows[0]["CRMT_NOR"]);
            // After approval, the first rate passed, 0.38, is in force as CRMT_NOR.
            Assert.Equal(1, cur.SelectCurrencyRate(100, cr, 0, 0, "G1", "TT").Rows[0]["CRMT_STATUS"]);
            // Approving a currency that has no pending rate returns 0.
            Assert.Equal(0, cur.CurrencyApprove(100, "BHD", Code(), "*", 0, 0, 1, "TT", "G1", 2));
        }

        [Fact]
        public void ExchangeRate_KeptPerGroup_TheApprovedOneStaysInForceUntilTheNewOneIsApproved()
        {
            string cr = Code();
            // save keeps one pending rate for a group, and approve approves that group's pending
            // rate. inForce reads the approved rate of one group and fails unless exactly one row
            // exists for it.
            Func<string, decimal, int> save = (grp, rate) => cur.CurrencyUpdate(100, "BHD", cr, "*", 0, 0, rate, rate, rate, rate, 0m, 9m, 0m, 9m, 0m, 9m, 2, "TT", grp, 1);
            Func<string, int> approve = grp => cur.CurrencyApprove(100, "BHD", cr, "*", 0, 0, 1, "TT", grp, 2);
            Func<string, object> inForce = grp => Assert.Single(cur.GetApprovedCurr(100, cr, "BHD").Select("CRMT_GRP = '" + grp + "'"))["CRMT_NOR"];
            // Multiplying the four results checks in one assertion that each returned 1, since a 0
            // from any of them makes the product 0.
            Assert.Equal(1, save("G1", 0.38m) * approve("G1") * save("G2", 0.50m) * approve("G2"));
            Assert.Equal(1, save("G1", 0.40m));
            // The new pending 0.40 for G1 leaves 0.38 in force, while FetchCurrencyRate already
            // shows the pending value.
            Assert.Equal(new object[] { 0.38m, 0.50m }, new[] { inForce("G1"), inForce("G2") });
            Assert.Equal(0.40m, cur.FetchCurrencyRate(100, cr, 2, "TT", "G1").Rows[0]["CRMT_NOR"]);
            Assert.Equal(2, approve("G1"));   // the new rate replaces the one in force
            Assert.Equal(new object[] { 0.40m, 0.50m }, new[] { inForce("G1"), inForce("G2") });
        }

        [Fact]
        public void RateLookUps_ListACurrencyOnceAcrossGroups_AProductsOwnRateInPlaceOfTheGeneralOne()
        {
            string cr = Code();
            int cc = 3000000 + Next(), pdt = Next();   // a company of its own: its product lists no other
            SaveCurrency(cr, "Mark " + cr, "I", cc);
            Sql("INSERT INTO PBC142PDT (PDT_CCODE, PDT_CODE, PDT_NAME, PDT_CURR) VALUES (@p0, @p1, 'Pdt', @p2)", cc, pdt, cr);
            // rate saves a rate r for a group and product, with the limits r - 1 and r + 1 after
            // the four rates.
            Func<string, int, decimal, int> rate = (grp, product, r) => cur.CurrencyUpdate(cc, "GBP", cr, "*", 0, product,
                r, r, r, r, r - 1, r + 1, 0m, 9m, 0m, 9m, 1, "TT", grp, 1);
            // General rates of 10 for G1 and 20 for G2, plus a product rate of 15 for G1.
            Assert.Equal(1, rate("G1", 0, 10m) * rate("G2", 0, 20m) * rate("G1", pdt, 15m));
            DataRow popup = Assert.Single(new FCCls().GetCurrPopUpValue(cc, 1).Tables[0].Rows.Cast<DataRow>());
            // 19 is 20 - 1, the r - 1 passed with G2's rate of 20. The popup holds a single row
            // although the currency has three rates.
            Assert.Equal(19m, popup["RATE"]);   // the buying limit of the highest teller rate
            var shown = new WS_MobileAPI().DisplayRate(new MobHelper.FetchRateRequest { dateStamp = "20261213", companyCode = cc.ToString(),
                serviceName = "DisplayRate", customerID = "1", DeviceId = "DEV-1", signature = "unchecked" }).rateandcharge;
            // DisplayRate shows G1 at the product's 15 instead of the general 10, and G2 at 20.
            // Normal comes back as a string that is parsed and printed without decimals.
            Assert.Equal(new[] { "G1 15", "G2 20" }, shown.Select(x => x.Grp + " " + decimal.Parse(x.Normal).ToString("0")).OrderBy(x => x));
        }

        /// <summary>
        /// Saves a rate variance for curr under G1 and TT with fixed values. slno is 0 on insert
        /// and the saved number otherwise.
        /// </summary>
        int RateVariance(string curr, int slno, string op)
        {
            return cur.RateVarianceProcess(100, curr, "G1", 1, 0, "TT", 1, 0.01m, 0.02m, 0.03m, 1, 0.1m, 0.2m, 0.3m, 0.4m,
                0.5m, 0.6m, 1, slno, op);
        }

        [Fact]
        public void RateVariance_SaveSelectApproveDelete_AndDuplicate()
        {
            string curr = Code();
            int slno = RateVariance(curr, 0, "I");
            Assert.True(slno > 0);
            Assert.Single(cur.SelectRateVariance(100, curr, "G1", "TT").Rows);
            // A duplicate insert returns -1. Approve and Delete return the serial number, and the
            // unknown operation X returns -1.
            Assert.Equal(-1, RateVariance(curr, 0, "I"));
            Assert.Equal(slno, RateVariance(curr, slno, "A"));
            // Approval sets RTVAR_STATE to 1.
            Assert.Equal(1, cur.GetRateVariance(100, curr, "G1", "TT").Rows[0]["RTVAR_STATE"]);
            Assert.Equal(-1, RateVariance(curr, slno, "X"));
            Assert.Equal(slno, RateVariance(curr, slno, "D"));
            Assert.Empty(cur.GetRateVariance(100, curr, "G1", "TT").Rows);
        }

        [Fact]
        public void RateDiscount_SaveWithSlabsAndSelect_AndDuplicate()
        {
            string curr = Code();
            // Two discount slabs, 0-100 at 0.01 and 100-900 at 0.02. The read below gets the
            // second row's value back as the string "0.02".
            int slno = cur.RateDiscountProcess(100, curr, "G1", 1, 0, "TT", 1, 2, "V", 1, 1, 0, "I", Grid(Slabs, new object[] { "0", "100", "0.01" }, new object[] { "100", "900", "0.02" }));
            Assert.True(slno > 0);
            DataSet ds = cur.SelectRateDiscount(100, curr, "G1", "TT", "1", "2", "V");
            Assert.Equal(slno, ds.Tables[0].Rows[0]["RTDIS_SLNO"]);
            Assert.Equal("0.02", ds.Tables[1].Rows[1]["RTDISD_COL3"]);
            // Saving the same key again returns -1, here with an empty slab grid.
            Assert.Equal(-1, cur.RateDiscountProcess(100, curr, "G1", 1, 0, "TT", 1, 2, "V", 1, 1, 0, "I", Grid(Slabs)));
        }

        [Fact]
        public void ChargeVariance_SaveWithSlabsRetrieveAndApprove_AndFailure()
        {
            string curr = Code();
            // Insert returns a long serial. Approval passes the serial back with an empty slab
            // grid and returns it.
            long slno = cur.ChargeVariOperations(100, 0, curr, "G1", 1, 0, "TT", "COMM", 1, 2, "V", 1, 0.5m, 1, "I",
                Grid(Slabs, new object[] { "0", "100", "1" }, new object[] { "100", "900", "2" }));
            Assert.True(slno > 0);
            DataSet ds = cur.ChargeVariRetrive(100, curr, "G1", "TT", "COMM", 1, 2, "V", 1);
            Assert.Single(ds.Tables[0].Rows);
            Assert.Equal(2, ds.Tables[1].Rows.Count);
            Assert.Equal(slno, cur.ChargeVariOperations(100, slno, curr, "G1", 1, 0, "TT", "COMM", 1, 2, "V", 1, 0.5m, 1, "A", Grid(Slabs)));
            // Retrieving with empty filters and zeros still returns rows, and the first of them
            // has state 1.
            Assert.Equal(1, cur.ChargeVariRetrive(100, curr, "", "", "", 0, 0, "", 0).Tables[0].Rows[0]["CHVAR_STATE"]);
            // The unknown operation X returns -1.
            Assert.Equal(-1, cur.ChargeVariOperations(100, slno, curr, "G1", 1, 0, "TT", "COMM", 1, 2, "V", 1, 0.5m, 1, "X", Grid(Slabs)));
        }
    }
}
