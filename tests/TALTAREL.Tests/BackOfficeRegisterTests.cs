/*
 * Runs the report class against a live database and checks the rows each report returns. Each test
 * first creates its own rows, either through the application's save methods or through direct SQL
 * inserts, and then calls report methods on them. Keys come from Next(), often offset (bank 900000
 * + n, branch 60000 + n), and the exact counts asserted assume no other rows share those keys.
 * Most checks pair a query that matches with one whose branch, company, currency, date or type
 * differs by one value and must come back empty. Party and SaveTT are the shared setup, and SaveTT
 * needs the two codes that Party returns.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    /// <summary>ReportCls: registers, listings, voucher prints and look-up fills over stored rows.</summary>
    public class BackOfficeRegisterTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each Fact, so nothing is carried between
        /// tests through this field.
        /// </summary>
        readonly ReportCls rpt = new ReportCls();
        /// <summary>
        /// Evaluated once, when the type is first used. Every row the tests save is dated Today, so
        /// a Yesterday-to-Yesterday range is the usual empty case.
        /// </summary>
        static readonly DateTime Today = DateTime.Today, Yesterday = DateTime.Today.AddDays(-1);

        /// <summary>
        /// Counts the rows of t that match a DataTable.Select filter. Numeric keys go in bare and
        /// text keys go in single quotes, as in "REM_CODE = 42" or "LST_NAME = 'Pot7'". It is used
        /// where a listing may hold other rows, so only the new key is counted.
        /// </summary>
        static int Count(DataTable t, string filter) { return t.Select(filter).Length; }

        // A customer (registration type `type`, ID `id`) through the customer screen, and a beneficiary in LK paid through `bank`.
        static int[] Party(string first, int bank, int type, string id)
        {
            // InsertCustomer must return 1. The first name goes in as given, the surname is fixed
            // to Nair, and the ID is passed both as an argument and in the first grid.
            AdministratorCls adm = new AdministratorCls();
            DateTime d = new DateTime(2026, 1, 1), dob = new DateTime(1990, 5, 1);
            Assert.Equal(1, adm.InsertCustomer(100, 1, "REM", "2026", "1", 1, 0, Today, d, 1, type, "IN", 1, id, "", "IN", "Police",
                d, d.AddYears(5), 0, "M", "Mr", first, "", "Nair", "", "", dob, "Kochi", "IN", 1, "", "1", "", "Acme", "",
                "", 1, 1000m, 0, 0m, 1, 2, 500m, "", "", "", "", "", "", "Manama", "", "", "", "IN", "BH", "", "17000000",
                "", "97" + bank, 1, 1, "", d, 0, "", 1, 1, 1, 0, "I", "", "", 0, "", d, d, "", "", "", "", 1, 1, 11,
                Grid(new[] { "CODE", "NAME" }, new object[] { "1", id }), Grid(new[] { "CODE", "NAME" }, new object[] { "IN", "India" }),
                Grid(new[] { "CODE", "NAME" }, new object[] { "IN", "1" }), 1, 0, 0, 0, "", Grid(new[] { "CODE", "NAME" }, new object[] { "PP", "p.pdf" })));
            // The insert does not return the customer code, so the code is read back by ID. The ID
            // must be unique, or Rows[0] could belong to another customer.
            int rem = Convert.ToInt32(adm.GetCustomerDetByID(100, 0, "", id).Tables[0].Rows[0]["REM_CODE"]);
            // The beneficiary is named "Ben" + first with surname Perera, and the reports below
            // match on that name. bank is passed near the end of the call, which ties the
            // beneficiary to the bank that the TT registers filter by.
            int ben = adm.InsertBene(100, rem, 0, "LK", 1, "LKR", 1, "Mr", "Ben" + first, "", "Perera", "", "", dob,
                "9478" + bank, "", "", "", 1, "N" + bank, "", d, d.AddYears(5), "Colombo", "Colombo", "", "", "LK", "Ben Perera",
                "1234567890", 1, 1, "", "", "", "", "", "", "", d, 0, "", 1, 0, 0, 1, 0, "I", bank, "Kamal", "");
            Assert.True(rem > 0 && ben > 0);
            // The order is {customer code, beneficiary number}, and SaveTT reads p[0] and p[1] in
            // that order.
            return new[] { rem, ben };
        }

        /// <summary>
        /// Saves one TT for party p at branch and returns its reference. lc * 300 goes ahead of
        /// 300m and lc, so lc = 1000 sends 300000, 300 and 1000. The denomination grid is fixed at
        /// DENO 10, QTY 5, and deal defaults to 0.
        /// </summary>
        static long SaveTT(int[] p, decimal lc, int branch, int deal = 0)
        {
            return new Transaction().OTProcess(100, 0, Today, p[0], 1, p[1], 1, Today, lc * 300, 300m, lc, 0, deal, 0m, 0m, 0m, lc,
                1, "", 0, lc, 0m, 0, "reg", 0, 7, "I", Grid(new[] { "DENO", "QTY" }, new object[] { "10", "5" }), branch);
        }

        // ------------------------------------------------------------------ remittance registers

        [Fact]
        public void TTRegisters_ShowTheBranchBankAndDayTheyAreAskedFor()
        {
            // n = 7 gives bank 900007 and branch 60007. The customer ID also gets six Guid hex
            // characters, so GetCustomerDetByID finds this customer.
            int n = Next(), bank = 900000 + n, branch = 60000 + n;
            string id = "RG" + n + Guid.NewGuid().ToString("N").Substring(0, 6);
            int[] p = Party("Reg" + n, bank, 1, id);
            // Two TTs share the branch and bank, with local amounts 1000 and 500. The second
            // carries deal 5, and the registers below count on exactly these two.
            long tt = SaveTT(p, 1000m, branch), dealTT = SaveTT(p, 500m, branch, deal: 5);
            Assert.True(tt > 0 && dealTT > 0);

            // With the last argument "0" both TTs are listed; with "1" neither is.
            Assert.Equal(2, rpt.FetchRptTTReg(100, branch, bank, "LKR", Today, Today, "0").Tables[0].Rows.Count);
            Assert.Empty(rpt.FetchRptTTReg(100, branch, bank, "LKR", Today, Today, "1").Tables[0].Rows);
            // With currency and the last argument left empty, a branch one higher or an earlier
            // day must still filter out both TTs.
            Assert.Empty(rpt.FetchRptTTReg(100, branch + 1, bank, "", Today, Today, "").Tables[0].Rows);
            Assert.Empty(rpt.FetchRptTTReg(100, branch, bank, "", Yesterday, Yesterday, "").Tables[0].Rows);
            // Only the deal TT shows in the special register. Passing bank 0 and an empty currency
            // still returns exactly one row.
            Assert.Equal(dealTT, Convert.ToInt64(rpt.FetchRptSpecial(100, branch, bank, "LKR", Today, Today).Tables[0].Rows[0]["RM_REF"]));
            Assert.Single(rpt.FetchRptSpecial(100, branch, 0, "", Today, Today).Tables[0].Rows);
            // The customer, ID and beneficiary-name registers each find both TTs. FetchRptIDtxn
            // matches the registration type "1" that Party was given, and "2" finds nothing.
            Assert.Equal(2, rpt.FetchRptCradtxn(100, p[0], Today, Today).Tables[0].Rows.Count);
            Assert.Empty(rpt.FetchRptCradtxn(100, p[0], Yesterday, Yesterday).Tables[0].Rows);
            Assert.Equal(2, rpt.FetchRptIDtxn(100, id, "1", Today, Today).Tables[0].Rows.Count);
            Assert.Empty(rpt.FetchRptIDtxn(100, id, "2", Today, Today).Tables[0].Rows);
            // The name searched is the beneficiary first name Party builds: "Ben" + "Reg" + n.
            Assert.Equal(2, rpt.FetchRptRBtxn(100, "BenReg" + n, Today, Today).Tables[0].Rows.Count);
            // TXNSUMMARY takes a country, the bank, two date strings in different formats and a
            // mode. Mode 2 returns both TTs, and a country other than the beneficiary's LK returns
            // none.
            Assert.Equal(2, rpt.TXNSUMMARY(100, "LK", bank, Today.ToString("yyyy-MM-dd"), Today.ToString("dd/MM/yyyy"), 2).Rows.Count);
            Assert.Empty(rpt.TXNSUMMARY(100, "LK", bank, "", "", 1).Rows);   // none on a payment order
            Assert.Empty(rpt.TXNSUMMARY(100, "IN", bank, "", "", 0).Rows);

            // The customer's local amounts at the branch are compared with the threshold by the
            // operator passed. 1000 + 500 = 1500 is greater than 1400, so the customer's row
            // appears, but 1500 is not greater than 1600.
            DataTable volume = rpt.VolumeBasedReport(100, branch.ToString(), ">", "1400", Today, Today).Tables[0];
            Assert.Equal(p[0], Convert.ToInt32(volume.Rows[0]["REM_CODE"]));
            Assert.Equal(1500m, Convert.ToDecimal(volume.Rows[0]["TOTAL_LCAMT"]));
            Assert.Empty(rpt.VolumeBasedReport(100, branch.ToString(), ">", "1600", Today, Today).Tables[0].Rows);
        }

        [Fact]
        public void TTLookupsAndPrint_FindOneTransactionByItsReference()
        {
            int n = Next(), bank = 900000 + n;
            int[] p = Party("Look" + n, bank, 1, "LK" + n + Guid.NewGuid().ToString("N").Substring(0, 6));
            long tt = SaveTT(p, 20m, 60000 + n);
            // TXNDETAILS takes the reference as text.
            Assert.Equal(tt, Convert.ToInt64(rpt.TXNDETAILS(100, tt.ToString()).Rows[0]["RM_REF"]));
            // The reference can be given either as the number or as text. With 0 and an empty
            // string, no row comes back.
            Assert.Single(rpt.TXNDETAILSENQ(100, tt, "").Rows);
            Assert.Single(rpt.TXNDETAILSENQ(100, 0, tt.ToString()).Rows);
            Assert.Empty(rpt.TXNDETAILSENQ(100, 0, "").Rows);
            Assert.Single(rpt.FillOUTT(100, tt).Rows);
            // The print joins in the beneficiary: the name is first name and surname separated by
            // one space, and the currency is LKR.
            DataRow print = rpt.TTRptSale(100, tt).Tables[0].Rows[0];
            Assert.Equal("BenLook" + n + " Perera", print["BEN_NAME"]);
            Assert.Equal("LKR", print["RM_CURR"]);
            // The same reference under company 101 prints nothing, so the print filters by company
            // as well as by reference.
            Assert.Empty(rpt.TTRptSale(101, tt).Tables[0].Rows);
        }

        [Fact]
        public void OrderStopAndRefundRegisters_ShowTheirTransfers()
        {
            Transaction trx = new Transaction();
            int n = Next(), bank = 900000 + n, branch = 60000 + n;
            int[] p = Party("Ord" + n, bank, 1, "OR" + n + Guid.NewGuid().ToString("N").Substring(0, 6));
            // Two TTs, of 10 and 30. Only tt1 is approved and put on the payment order; tt2 later
            // gets a stop payment.
            long tt1 = SaveTT(p, 10m, branch), tt2 = SaveTT(p, 30m, branch);
            // ApproveTT runs before POProcess. The PO is then built from the refs grid, whose
            // single RM_REF column holds tt1.
            Assert.True(trx.ApproveTT(100, tt1, 9, branch, 0) > 0);
            DataTable refs = Grid(new[] { "RM_REF" }, new object[] { tt1 });
            long po = trx.POProcess(100, 0, "LKR", 1, bank, 0m, "", 0, 9, branch, refs, "I");
            Assert.True(po > 0);
            // The PO register finds the PO by branch, currency and bank. USD finds nothing, since
            // the PO was made in LKR.
            Assert.Equal(po, Convert.ToInt64(rpt.FetchRptTTPOReg(100, branch, "LKR", bank, Today, Today).Tables[0].Rows[0]["POM_REF"]));
            Assert.Empty(rpt.FetchRptTTPOReg(100, branch, "USD", bank, Today, Today).Tables[0].Rows);
            // The advice lists the TTs on the PO, which is exactly tt1 and not the unapproved tt2.
            DataTable advice = rpt.FetchPORpt(100, bank, "LKR", Today, Today).Tables[0];
            Assert.Equal(tt1, Convert.ToInt64(advice.Rows[0]["RM_REF"]));
            Assert.Single(advice.Rows);
            // Once tt1 is on a PO, mode 1 returns it, where the same call returned nothing in the
            // register test.
            Assert.Single(rpt.TXNSUMMARY(100, "LK", bank, "", "", 1).Rows);

            // Stop payment on tt2, refund of tt1 (the screens that save them are Transaction's).
            TestEnv.Sql("INSERT INTO PBC161TSP (TSP_CCODE, TSP_TTREF, TSP_SPDATE, TSP_STATUS, TSP_BR) VALUES (100, @p0, @p1, 0, @p2)", tt2, Today, branch);
            TestEnv.Sql("INSERT INTO PBC162TRF (TRF_CCODE, TRF_TTREF, TRF_DATE, TRF_STATUS, TRF_BR) VALUES (100, @p0, @p1, 0, @p2)", tt1, Today, branch);
            Assert.Equal(tt2, Convert.ToInt64(rpt.FetchRptSTP(100, branch, bank, "LKR", Today, Today).Tables[0].Rows[0]["TSP_TTREF"]));
            Assert.Empty(rpt.FetchRptSTP(100, branch, bank, "LKR", Yesterday, Yesterday).Tables[0].Rows);
            Assert.Equal(tt1, Convert.ToInt64(rpt.FetchRptREF(100, branch, bank, "LKR", Today, Today).Tables[0].Rows[0]["TRF_TTREF"]));
            // A branch one higher returns nothing, so TRF_BR is part of the match.
            Assert.Empty(rpt.FetchRptREF(100, branch + 1, bank, "LKR", Today, Today).Tables[0].Rows);
        }

        [Fact]
        public void DealAndCardPaymentRegisters_FilterByAgentCurrencyAndCard()
        {
            int n = Next(), agent = 900000 + n;
            // The deal rows are stored under company 101 and agent 900000 + n: one in the deal
            // table (USD 500) and one in the branch deal table (USD 50).
            TestEnv.Sql("INSERT INTO PBC175TTDL (TTDL_CCODE, TTDL_REF, TTDL_DATE, TTDL_DLAGENT, TTDL_DLCUR, TTDL_DLAMT) VALUES (101, @p0, @p1, @p2, 'USD', 500)", n, Today, agent);
            TestEnv.Sql("INSERT INTO PBC175TTDLBR (TTDLB_CCODE, TTDLB_REF, TTDLB_DATE, TTDLB_AGENT, TTDLB_DLCUR, TTDLB_DLAMT) VALUES (101, @p0, @p1, @p2, 'USD', 50)", n, Today, agent);
            // Currency filters the deal register: USD matches and INR does not. The branch deal
            // register with an empty currency still returns its one row.
            Assert.Single(rpt.FetchRptTTDL(101, 0, agent, "USD", Today, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptTTDL(101, 0, agent, "INR", Today, Today).Tables[0].Rows);
            Assert.Single(rpt.FetchRptBrnchDeal(101, 0, agent, "", Today, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptBrnchDeal(101, 0, agent, "", Yesterday, Yesterday).Tables[0].Rows);

            InterfaceCls inf = new InterfaceCls();
            // CCMasterinsertOperations returns the new card master number. The payment is saved
            // against it with card number "41" + n and must return a positive value.
            long card = inf.CCMasterinsertOperations(100, 900, "Card" + n, 1, 1m, 1m, 2m, 1);
            long pay = inf.PaymentAganistCreditcardProcess(0, Today, (int)card, "Bank A", "41" + n, 12, 2029, "Holder", "GB", "PP",
                100m, 1m, 1m, 102m, "", 0, 1, "I", 100, 900, "E1");
            Assert.True(pay > 0);
            // The payment is found either by card master number or, with "0" and no master number,
            // by card number. The master number with "1" finds nothing.
            Assert.Single(rpt.FetchRptCREDIT(100, card.ToString(), "", "", Today, Today).Tables[0].Rows);
            Assert.Single(rpt.FetchRptCREDIT(100, "", "0", "41" + n, Today, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptCREDIT(100, card.ToString(), "1", "", Today, Today).Tables[0].Rows);
            // FillCRCARD takes no arguments, and only the new card number is counted in its
            // result.
            Assert.Equal(1, Count(rpt.FillCRCARD(), "CCM_NO = " + card));
        }

        // ------------------------------------------------------------------ customers

        [Fact]
        public void CustomerListingsAndPrint_ShowTheCustomerAndBeneficiary()
        {
            int n = Next();
            // n also serves as the registration type, which FetchRptRegCust filters on below
            // together with the date range.
            int[] p = Party("Cust" + n, 900000 + n, n, "CU" + n + Guid.NewGuid().ToString("N").Substring(0, 6));
            // REM_FNAME is the first name exactly as Party saved it.
            Assert.Equal("Cust" + n, rpt.FetchRptREMDTS(100, p[0]).Tables[0].Rows[0]["REM_FNAME"]);
            Assert.Equal("BH", rpt.FetchRptREMDTS(100, p[0]).Tables[0].Rows[0]["REM_LCNTRY"]);   // the country the save keeps
            // With 0, the customer's single beneficiary comes back. A number 100000 past it
            // returns nothing.
            Assert.Single(rpt.FetchRptBENDTS(100, p[0], 0).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptBENDTS(100, p[0], p[1] + 100000).Tables[0].Rows);
            // The print set holds the customer in table 0 (exactly one row, checked with
            // Assert.Single over Select()) and the beneficiary in table 1.
            DataSet print = rpt.GETCUSTOMERPRINT(100, p[0]);
            Assert.Equal("BH", Assert.Single(print.Tables[0].Select())["REM_LCNTRY"]);
            Assert.Equal(p[1], Convert.ToInt32(print.Tables[1].Rows[0]["BEN_SLNO"]));
            // The look-up fills are checked by counting the new key, since other rows may be
            // present.
            Assert.Equal(1, Count(rpt.FillREM(100), "REM_CODE = " + p[0]));
            Assert.Equal(1, Count(rpt.FillBEN(100), "BEN_SLNO = " + p[1]));
            Assert.Single(rpt.FetchRptRegCust(100, n, Today, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptRegCust(100, n, Yesterday, Yesterday).Tables[0].Rows);
        }

        // ------------------------------------------------------------------ master-data listings

        [Fact]
        public void GeographyListings_FollowRegionCountryAndState()
        {
            GeographicCls geo = new GeographicCls();
            // The codes are built from Next() in hex, so n = 255 gives RFF, CFF and SFF.
            string k = Next().ToString("X");
            string rg = "R" + k, cou = "C" + k, st = "S" + k;
            // Each level is saved under the one above. The country is in region rg, the state in
            // country cou, the district under cou and st, and the city under cou, district "D" + k
            // and st.
            Assert.Equal(1, geo.RegionProcess(100, rg, "Region " + k, "", 1, 1, 0, 1, "I"));
            // One empty grid with only a CODE column serves all three grid arguments of
            // CountryProcessNew.
            DataTable none = Grid(new[] { "CODE" });
            Assert.True(geo.CountryProcessNew(100, cou, "Country " + k, 1, rg, "Cap", "INR", 1, 1, "I", "XYZ", 1, 1, 1, 1, 0, "", none, none, none, 1) > 0);
            Assert.Equal(1, geo.StateProcess(100, st, "State " + k, "", 1, 1, 1, cou, 1));
            Assert.Equal(1, geo.DistrictProcess(100, "D" + k, "District " + k, 1, 1, 1, cou, 1, st));
            Assert.Equal(1, geo.CityProcess(100, "T" + k, "City " + k, 1, 1, 1, cou, "D" + k, 1, st));

            // Each listing is filtered by its parent code. A state code that was never saved
            // returns no district.
            Assert.Equal(1, Count(rpt.FetchRptRegion(100).Tables[0], "RM_CODE = '" + rg + "'"));
            Assert.Equal(cou, rpt.FetchRptCountry(100, rg).Tables[0].Rows[0]["COU_CODE"]);
            Assert.Single(rpt.FetchRptCountry(100, rg).Tables[0].Rows);
            Assert.Equal(st, rpt.FetchRptState(100, cou).Tables[0].Rows[0]["ST_CODE"]);
            Assert.Single(rpt.FetchRptDist(100, cou, st).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptDist(100, cou, "X" + k).Tables[0].Rows);
            Assert.Equal("City " + k, rpt.FetchRptCity(100, cou, st).Tables[0].Rows[0]["CT_NME"]);
        }

        [Fact]
        public void AdministrationListings_ShowTheCompanysRows()
        {
            int n = Next();
            AdministratorCls adm = new AdministratorCls();
            InterfaceCls inf = new InterfaceCls();
            int grp = adm.InsertGroup(100, "Tellers" + n, "", 1, 1);
            int inter = inf.InterFaceProcess(100, 0, "Inf" + n, "/tt", "", 1, DateTime.Now, 1, "I");
            int pot = inf.POTProcess(100, 0, "P" + n, "Pot" + n, "", 1, 7, 1, "I");
            int soi = inf.SOIProcess(100, 0, "S" + n, "Soi" + n, "", 1, 7, 1, "I");
            // Group, interface, POT and SOI are saved through the application, and each must
            // return a positive key.
            Assert.True(grp > 0 && inter > 0 && pot > 0 && soi > 0);
            Assert.Equal(1, Count(rpt.FetchRptUG(100).Tables[0], "UG_CODE = " + grp));
            Assert.Equal(1, Count(rpt.FetchRptINTF(100).Tables[0], "INF_NO = " + inter));
            Assert.Equal(1, Count(rpt.FetchRptPOT(100).Tables[0], "LST_NAME = 'Pot" + n + "'"));
            Assert.Equal(1, Count(rpt.FetchRptSOI(100).Tables[0], "LST_NAME = 'Soi" + n + "'"));
            // POT and SOI are both matched on LST_NAME. The SOI listing must not show the POT
            // name.
            Assert.Equal(0, Count(rpt.FetchRptSOI(100).Tables[0], "LST_NAME = 'Pot" + n + "'"));

            // Entity, employee + user, assignment, blocked word, currency, banks, branch, product (company 101).
            TestEnv.Sql("INSERT INTO PBC104EN (EN_CCODE, EN_CODE, EN_NAME) VALUES (101, @p0, 'Branch')", n);
            // One call runs two statements that share @p0: the employee, and a user linked to it
            // through UM_EMP and named "usr" + n.
            TestEnv.Sql("INSERT INTO PBC105EM (EM_CCODE, EM_NO, EM_FNME) VALUES (101, @p0, 'Emp'); INSERT INTO PBC106UM (UM_CCODE, UM_EMP, UM_NAME, UM_PWD) VALUES (101, @p0, @p1, 'secret')", n, "usr" + n);
            // The user is given entity n and the group saved above. So FetchRptUGD finds the user
            // name with 0, 0, and finds nothing with grp + 1.
            TestEnv.Sql("INSERT INTO PBC109UGD (UGD_CCODE, UGD_USER, UGD_EN, UGD_UG) VALUES (101, @p0, @p0, @p1)", n, grp);
            TestEnv.Sql("INSERT INTO PBC357BLK (BLK_CCODE, BLK_SLNO, BLK_NAME) VALUES (101, @p0, @p1)", n, "Blk" + n);
            TestEnv.Sql("INSERT INTO PBC117CM (CM_CCODE, CM_CODE, CM_NAME) VALUES (101, @p0, 'Test money')", "Q" + n);
            // Two banks are inserted. Code n is fetched directly below, and n + 500000 is looked
            // for in the DRLT listing.
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME) VALUES (101, @p0, 'Corr'), (101, @p1, 'Corr2')", n, n + 500000);
            // A beneficiary bank and one of its branches are both coded n. FetchRptBBR returns the
            // bank name on the branch row.
            TestEnv.Sql("INSERT INTO PBC126BBM (BBM_CCODE, BBM_CODE, BBM_BNAME) VALUES (101, @p0, 'BenBank'); INSERT INTO PBC127BBR (BBR_CCODE, BBR_CODE, BBR_BANK, BBR_NAME) VALUES (101, @p0, @p0, 'Main')", n);
            TestEnv.Sql("INSERT INTO PBC142PDT (PDT_CCODE, PDT_CODE, PDT_NAME, PDT_CURR, PDT_CORRBNK) VALUES (101, @p0, 'Pdt', 'LKR', @p0)", n);

            Assert.Single(rpt.FetchRptEntity(101, n).Tables[0].Rows);
            DataTable users = rpt.FetchRptUser(101).Tables[0];
            Assert.Equal(1, Count(users, "UM_EMP = " + n));
            // The user listing has no UM_PWD column, even though the stored row has one.
            Assert.False(users.Columns.Contains("UM_PWD"));
            Assert.Equal("usr" + n, rpt.FetchRptUGD(101, n, 0, 0).Tables[0].Rows[0]["UM_NAME"]);
            Assert.Empty(rpt.FetchRptUGD(101, n, 0, grp + 1).Tables[0].Rows);
            Assert.Equal(1, Count(rpt.FetchRptBLKNME(101).Tables[0], "BLK_SLNO = " + n));
            // The blocked name is inserted as BLK_NAME, and the word listing returns it as
            // BLK_WORD.
            Assert.Equal(1, Count(rpt.FetchRptBLKWRDS(101).Tables[0], "BLK_WORD = 'Blk" + n + "'"));
            Assert.Equal(1, Count(rpt.FetchRptCURRPT(101).Tables[0], "CM_CODE = 'Q" + n + "'"));
            // The currency exists only under company 101, so the listing for 100 must not show it.
            Assert.Equal(0, Count(rpt.FetchRptCURRPT(100).Tables[0], "CM_CODE = 'Q" + n + "'"));
            Assert.Single(rpt.FetchRptBnk(101, n).Tables[0].Rows);
            Assert.Single(rpt.FetchRptDR(101, n.ToString()).Tables[0].Rows);
            Assert.Equal(1, Count(rpt.FetchRptDRLT(101).Tables[0], "BM_CODE = " + (n + 500000)));
            Assert.Equal(1, Count(rpt.FetchRptBenBnk(101).Tables[0], "BBM_CODE = " + n));
            Assert.Equal(1, Count(rpt.FillBBNK(101), "BBM_CODE = " + n));
            Assert.Equal("BenBank", rpt.FetchRptBBR(101, n.ToString()).Tables[0].Rows[0]["BBM_BNAME"]);
            Assert.Single(rpt.FetchRptPDT(101, n, "LKR").Tables[0].Rows);
            // Product n is in LKR, and the currency argument filters it.
            Assert.Empty(rpt.FetchRptPDT(101, n, "USD").Tables[0].Rows);
        }

        // ------------------------------------------------------------------ accounting, FX, fixed assets, school

        [Fact]
        public void AccountingReports_ChequesVouchersAndChartOfAccounts()
        {
            int n = Next(), branch = 60000 + n;
            // 1001 to 1003 yields three cheque rows, counting both ends.
            Assert.True(new Accounts().ChequeProcess(100, n, "BHD", 1001, 1003, 1, 7) > 0);
            Assert.Equal(3, rpt.FetchRptCHQS(100, n, "BHD", 1).Tables[0].Rows.Count);
            Assert.Empty(rpt.FetchRptCHQS(100, n, "BHD", 2).Tables[0].Rows);

            TestEnv.Sql("INSERT INTO PBC155RCH (RCH_CCODE, RCH_REF, RCH_EN, RCH_DATE, RCH_STATUS) VALUES (101, @p0, @p1, @p2, 1)", n, branch, Today);
            // RCH_STATUS 1 matches the status argument 1, and 3 returns nothing.
            Assert.Single(rpt.FetchRptCashChq(101, branch, 1, Today, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptCashChq(101, branch, 3, Today, Today).Tables[0].Rows);

            // Two voucher rows at the branch, with status 1 and status 2. Type 4 returns one of
            // them and type 5 returns none.
            TestEnv.Sql("INSERT INTO PBC185PVM (PVM_CCODE, PVM_BR, PVM_DATE, PVM_AMT, PVM_STAT) VALUES (101, @p0, @p1, 5, 1), (101, @p0, @p1, 6, 2)", branch, Today);
            Assert.Single(rpt.FetchRptUnResPVJVRV(101, branch, 4, Today).Tables[0].Rows);   // the pending one
            Assert.Empty(rpt.FetchRptUnResPVJVRV(101, branch, 5, Today).Tables[0].Rows);
            Assert.Empty(rpt.FetchRptUnResPVJVRV(101, branch, 4, Yesterday).Tables[0].Rows);

            // The scalar from the batch's SELECT is taken as the new receipt voucher reference,
            // which FetchVouRCPTVOU then prints.
            long rv = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC187RVM (RVM_CCODE, RVM_DATE, RVM_AMT, RVM_STAT) VALUES (101, @p0, 7, 1); SELECT LAST_INSERT_ID()", Today));
            Assert.Single(rpt.FetchVouRCPTVOU(101, rv).Rows);

            // One level-4 account n has one level-5 account under it (COA5_COA4 = n). So ACC_COUNT
            // for n is 1, and the chart detail carries the name Debtors.
            TestEnv.Sql("INSERT INTO PBC137COA4 (COA4_CCODE, COA4_COA1, COA4_COA2, COA4_COA3, COA4_NO, COA4_NAME) VALUES (101, 1, 1, 1, @p0, 'Debtors')", n);
            TestEnv.Sql("INSERT INTO PBC138COA5 (COA5_CCODE, COA5_COA1, COA5_COA2, COA5_COA3, COA5_COA4, COA5_NO, COA5_NAME) VALUES (101, 1, 1, 1, @p0, 1, 'Acme')", n);
            Assert.Equal(1L, Convert.ToInt64(rpt.FetchRptCTRACC(101).Tables[0].Select("COA4_NO = " + n)[0]["ACC_COUNT"]));
            Assert.Equal(1, Count(rpt.FetchRptCHRTS(101).Tables[0], "COA5_NAME = 'Acme' AND COA5_COA4 = " + n));
            Assert.Equal("Debtors", rpt.FetchRptCHRTDT(101).Tables[0].Select("COA5_COA4 = " + n)[0]["COA4_NAME"]);
            Assert.Empty(rpt.FetchRptCHRTS(102).Tables[0].Rows);
        }

        [Fact]
        public void ForeignCurrencyReports_TotalsPrintAndType()
        {
            int n = Next(), branch = 60000 + n;
            // One FC header of type 2 with three lines: USD 100, USD 50 and EUR 10.
            TestEnv.Sql("INSERT INTO PBC170FCM (FCM_CCODE, FCM_REF, FCM_BRCODE, FCM_DATE, FCM_TYP) VALUES (101, @p0, @p1, @p2, 2);" +
                "INSERT INTO PBC170FCMD (FCMD_CCODE, FCMD_REF, FCMD_SLNO, FCMD_CURR, FCMD_FCAMT, FCMD_RATE, FCMD_LCAMT) VALUES" +
                " (101, @p0, 1, 'USD', 100, 0.377, 37.7), (101, @p0, 2, 'USD', 50, 0.377, 18.85), (101, @p0, 3, 'EUR', 10, 0.4, 4)", n, branch, Today);
            // The totals group by currency: USD 100 + 50 = 150, and EUR 10. That gives two rows.
            DataTable totals = rpt.FetchRptFCCurrtxn(101, branch, Today, Today).Tables[0];
            Assert.Equal(2, totals.Rows.Count);
            Assert.Equal(150m, Convert.ToDecimal(totals.Select("FCMD_CURR = 'USD'")[0]["FCAMT"]));
            Assert.Empty(rpt.FetchRptFCCurrtxn(101, branch, Yesterday, Yesterday).Tables[0].Rows);
            // The voucher lists the lines rather than the totals, so it has all three.
            Assert.Equal(3, rpt.FetchVouFC(101, n).Rows.Count);
            // FillFCTYP returns the header type 2, and a different company finds no header.
            Assert.Equal(2, Convert.ToInt32(rpt.FillFCTYP(101, n).Rows[0]["FCM_TYP"]));
            Assert.Empty(rpt.FillFCTYP(102, n).Rows);
        }

        [Fact]
        public void FixedAssetReports_RegisterAndDepreciationVoucher()
        {
            FixedAssetCls fa = new FixedAssetCls();
            int n = Next(), branch = 60000 + n;
            string grp = "RG" + n;
            Assert.Equal(1, fa.FAOperations(100, grp, "Furniture", "", 7, 1));
            // The asset is saved under group grp at the branch, dated 2026-01-01.
            long no = fa.FixedAssetmasterProces(100, branch, 7, 0, grp, "Desk", "Office", new DateTime(2026, 1, 1), 3650m,
                new DateTime(2026, 1, 1), 1, 10m, 0m, new DateTime(2026, 1, 1), 3650m, 5101, 5102, 1, "", 1, 0, 0m, 1);
            // The grid names the asset by its number as text, with amount 10, and FAJVprocess
            // books it dated 2026-01-11.
            DataTable dep = Grid(new[] { "FAM_FANO", "DEP_AMT" }, new object[] { no.ToString(), "10" });
            long jv = fa.FAJVprocess(100, branch, 0, 1, new DateTime(2026, 1, 11), 7, 1, 1, dep);
            Assert.True(no > 0 && jv > 0);

            // The register is taken as of a date. 2026-02-01 falls after the asset's date and
            // includes it; 2025-12-31 falls before it.
            DataTable register = rpt.FetchRptFA(100, branch, grp, new DateTime(2026, 2, 1)).Tables[0];
            Assert.Equal("Furniture", register.Rows[0]["FAG_NAME"]);
            Assert.Empty(rpt.FetchRptFA(100, branch, grp, new DateTime(2025, 12, 31)).Tables[0].Rows);   // not yet bought
            // The voucher holds the header in table 0 and the lines in table 1, and the line
            // carries the asset number.
            DataSet voucher = rpt.FetchRptFAJV(100, jv);
            Assert.Single(voucher.Tables[0].Rows);
            Assert.Equal(no, Convert.ToInt64(voucher.Tables[1].Rows[0]["DEPJVD_FANO"]));
            // FillFAJV lists the branch's depreciation vouchers, and a branch one higher has none.
            Assert.Equal(jv, Convert.ToInt64(rpt.FillFAJV(100, branch).Rows[0]["DEPJVM_REF"]));
            Assert.Empty(rpt.FillFAJV(100, branch + 1).Rows);
        }

        [Fact]
        public void CashierPrintsAndSchoolReport_ShowTheirReference()
        {
            int n = Next(), emp = 800000 + n;
            // One batch sets @p0 = n as the reference and @p1 = emp. It adds two bulk-receipt
            // lines, one till-receipt line, and two employee balances: BHD type 1 and USD type 2.
            TestEnv.Sql("INSERT INTO PBC196BLTRM (BLTRM_CCODE, BLTRM_REF, BLTRM_FRM, BLTRM_TO, BLTRM_STAT) VALUES (101, @p0, @p1, @p1, 1);" +
                "INSERT INTO PBC196BLTRD (BLTRD_CCODE, BLTRD_REF, BLTRD_SLNO, BLTRD_CURR, BLTRD_QTY) VALUES (101, @p0, 1, 'BHD', 10), (101, @p0, 2, 'USD', 5);" +
                "INSERT INTO PBC192TLTRM (TLTRM_CCODE, TLTRM_REF, TLTRM_FRM, TLTRM_TO, TLTRM_STAT) VALUES (101, @p0, @p1, @p1, 1);" +
                "INSERT INTO PBC192TLTRD (TLTRD_CCODE, TLTRD_REF, TLTRD_SLNO, TLTRD_CURR, TLTRD_QTY) VALUES (101, @p0, 1, 'BHD', 3);" +
                "INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_TYP, FCLC_AMT, FCLC_MODIDT) VALUES (101, @p1, 'BHD', 1, 40, NOW()), (101, @p1, 'USD', 2, 9, NOW())", n, emp);
            Assert.Equal(2, rpt.FetchVouBulkRcpt(101, n).Rows.Count);
            Assert.Empty(rpt.FetchVouBulkRcpt(102, n).Rows);
            Assert.Equal("BHD", rpt.FetchVouTILLRCPT(101, n).Rows[0]["TLTRD_CURR"]);
            // An empty type lists both balances, and "2" lists only the USD one.
            Assert.Equal(2, rpt.FetchVouFCBAL(101, emp, "").Rows.Count);
            Assert.Equal("USD", rpt.FetchVouFCBAL(101, emp, "2").Rows[0]["FCLC_CURR"]);
            Assert.Equal(2, rpt.FetchVouUMBAL(101, emp, "BHD", 0, Today.ToString("yyyy-MM-dd")).Rows.Count);

            // The school code and the transaction reference are both n, and the report is asked
            // for school n.
            TestEnv.Sql("INSERT INTO PBC961STUD (ST_CCODE, ST_TXNREFNO, ST_DATE, ST_SCHOOLCODE, ST_TOTALFEE) VALUES (101, @p0, @p1, @p0, 120)", n, Today);
            // Today is passed once as dd/MM/yyyy and once as yyyy-MM-dd, and it matches. Yesterday
            // in yyyy-MM-dd for both returns nothing.
            Assert.Single(rpt.SchoolRpt(n, 101, Today.ToString("dd/MM/yyyy"), Today.ToString("yyyy-MM-dd")).Rows);
            Assert.Empty(rpt.SchoolRpt(n, 101, Yesterday.ToString("yyyy-MM-dd"), Yesterday.ToString("yyyy-MM-dd")).Rows);
        }
    }
}
