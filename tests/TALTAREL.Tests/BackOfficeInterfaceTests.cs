/*
 * Integration tests that run InterfaceCls and FCCls against a live database under company code
 * 100. Each test saves a record, reads it back through fetch and search calls, probes the
 * duplicate checks, and then updates, approves or deletes it, asserting on the returned reference
 * or status. The return codes asserted are a positive reference on success, 0 when a business rule
 * refuses, and -1 for a missing record or an unknown operation letter or code. Names carry a
 * random U() suffix and agents and branches come from Rnd, so reruns against the same database
 * don't trip duplicate checks or pick up older rows.
 */
using System;
using System.Data;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeInterfaceTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for every test, so this instance is not shared
        /// between tests.
        /// </summary>
        readonly InterfaceCls inf = new InterfaceCls();

        /// <summary>
        /// Keeps the first 8 of the 32 hex digits of a new GUID, which gives about 4.3 billion
        /// values. That is enough to keep a name unique per run, so each duplicate check counts
        /// only the row this test saved.
        /// </summary>
        static string U() { return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(); }

        /// <summary>
        /// Columns of the charge-slab grid used in product saves. Each row holds a from-amount, a
        /// to-amount and the charge for that band.
        /// </summary>
        static readonly string[] Slabs = { "FROMAMT", "TOAMT", "CHARGE" };

        [Fact]
        public void InterfaceMaster_SaveFetchSearchUpdateDelete()
        {
            string name = "Iface " + U();
            // Number 0 with operation "I" inserts a new record, and the result is the new
            // interface number.
            int no = inf.InterFaceProcess(100, 0, name, "/tt/in", "desc", 1, DateTime.Now, 1, "I");
            Assert.True(no > 0);
            Assert.Equal(name, inf.FetchInterfaceDet(100, no.ToString()).Rows[0]["INF_NAME"]);
            Assert.Single(inf.SearchInterFace(100, "", name, 1).Rows);
            // With no number, the check counts every interface with this name, so the one just
            // saved gives 1. Passing its own number excludes it, which is why an update that keeps
            // the name is not a duplicate.
            Assert.Equal(1, inf.CheckInterFaceDup(100, "", name));
            Assert.Equal(0, inf.CheckInterFaceDup(100, no.ToString(), name));
            // An update returns the same number and replaces the folder path, which the next fetch
            // confirms.
            Assert.Equal(no, inf.InterFaceProcess(100, no, name + "X", "/tt/out", "d", 1, DateTime.Now, 1, "U"));
            Assert.Equal("/tt/out", inf.FetchInterfaceDet(100, no.ToString()).Rows[0]["INF_FOLDERNM"]);
            // Delete also returns the number. After it, a fetch by that number yields no row, and
            // a later update on it gets -1.
            Assert.Equal(no, inf.InterFaceProcess(100, no, name, "", "", 1, DateTime.Now, 1, "D"));
            Assert.Empty(inf.FetchInterfaceDet(100, no.ToString()).Rows);
            Assert.Equal(-1, inf.InterFaceProcess(100, no, name, "", "", 1, DateTime.Now, 1, "U"));   // gone
            Assert.Equal(-1, inf.InterFaceProcess(100, 0, name, "", "", 1, DateTime.Now, 1, "X"));    // unknown operation
        }

        [Fact]
        public void PurposeOfTransferAndSourceOfIncome_SaveFetchSearchDuplicate()
        {
            string name = "Gift " + U();
            // Before the insert, the name is free for correspondent bank 7, so the check is 0.
            Assert.Equal(0, inf.CheckPOTDup(100, "G1", name, 7));
            int pot = inf.POTProcess(100, 0, "G1", name, "a gift", 1, 7, 1, "I");
            Assert.True(pot > 2);   // after the seeded purposes
            Assert.Equal(name, inf.FetchPOT(100, pot).Rows[0]["POT_NAME"]);
            // The last argument filters by correspondent bank as a string. Bank "7" finds the
            // purpose and bank "8" does not.
            Assert.Single(inf.SearchPOT(100, "", name, 1, "7").Rows);
            Assert.Empty(inf.SearchPOT(100, "", name, 1, "8").Rows);
            Assert.Equal(1, inf.CheckPOTDup(100, "", name, 7));
            Assert.Equal(0, inf.CheckPOTDup(100, "", name, 8));   // another correspondent bank
            // The update changes the bank code from G1 to G2 under the same purpose number.
            Assert.Equal(pot, inf.POTProcess(100, pot, "G2", name, "changed", 1, 7, 1, "U"));
            Assert.Equal("G2", inf.FetchPOT(100, pot).Rows[0]["POT_BCODE"]);

            string soiName = "Rent " + U();
            int soi = inf.SOIProcess(100, 0, "R1", soiName, "rent", 1, 7, 1, "I");
            Assert.Equal("R1", inf.FetchSOI(100, soi).Rows[0]["SOI_BCODE"]);
            // The search matches by number alone when the name is empty.
            Assert.Single(inf.SearchSOI(100, soi.ToString(), "", 0).Rows);
            // A matching bank code counts as a duplicate even under a different name. Either a
            // code or a name clash is therefore caught.
            Assert.Equal(1, inf.CheckSOIDup(100, "R1", "other", 7));
            // Operation "D" removes the source of income. Repeating the delete finds nothing and
            // gives -1.
            Assert.Equal(soi, inf.SOIProcess(100, soi, "R1", soiName, "", 1, 7, 1, "D"));
            Assert.Empty(inf.FetchSOI(100, soi).Rows);
            Assert.Equal(-1, inf.SOIProcess(100, soi, "R1", soiName, "", 1, 7, 1, "D"));
        }

        [Fact]
        public void Messages_SaveFetchSearchDuplicate()
        {
            string text = "Closed on holiday " + U();
            int no = inf.MessageProcess(100, 0, text, "notice", 1, "I");
            Assert.Equal(text, inf.FetchMsg(100, no).Rows[0]["MSG_NAME"]);
            Assert.Single(inf.SearchMsg(100, "", text, 0).Rows);
            // The message check takes a mode letter. In insert mode it counts the existing text
            // (1). In update mode, with the message's own number, it gives 0.
            Assert.Equal(1, inf.CheckMsgDup(100, "", text, "I"));
            Assert.Equal(0, inf.CheckMsgDup(100, no.ToString(), text, "U"));
            Assert.Equal(no, inf.MessageProcess(100, no, text, "changed", 1, "U"));
            Assert.Equal("changed", inf.FetchMsg(100, no).Rows[0]["MSG_DESC"]);
        }

        [Fact]
        public void ClientMaster_SaveFetchSearchDuplicate()
        {
            string name = "Client " + U();
            // Client number 0 with "I" creates the client. The number returned is used by every
            // later fetch and update.
            int no = inf.ClientProcess(100, 1, "CL", "2026", "1", 0, 0, name, "1 Road", "Mr A", 1, "GB", 1, "P123", "0700", "I");
            Assert.True(no > 0);
            Assert.Equal("P123", inf.FetchClient(100, no).Rows[0]["EX_IDREF"]);
            Assert.Single(inf.SearchClient(100, "", name, 1, "GB").Rows);
            // The client check takes a numeric client number; 0 means no record is excluded.
            Assert.Equal(1, inf.CheckClientDup(100, 0, name, "I"));
            Assert.Equal(0, inf.CheckClientDup(100, no, name, "U"));
            // The update keeps every value except the address, which the fetch then shows changed.
            Assert.Equal(no, inf.ClientProcess(100, 1, "CL", "2026", "1", 0, no, name, "2 Road", "Mr A", 1, "GB", 1, "P123", "0700", "U"));
            Assert.Equal("2 Road", inf.FetchClient(100, no).Rows[0]["EX_ADDR"]);
        }

        /// <summary>
        /// Wraps ProductProcessNew with fixed values, so a test varies only code, name, preferred
        /// flag and operation. The grid has two slab rows, 0–500 with charge 4 and 500–900 with
        /// charge 6. Country "LK", currency "LKR" and the 2 passed here are the same values the
        /// search and preferred lookups filter on.
        /// </summary>
        long SaveProduct(long code, string name, int preferred, string op)
        {
            return inf.ProductProcessNew(100, 1, "PD", "2026", "1", 0, code, name, "LKR", "1", "SVC", "Service", 2, 10m, "LK", 900m, "LKR",
                1, 1, 1, 3m, 1m, 0.5m, "1001", "1002", 1, 1, 1, 1, "/files", 1, 1, 1, 1, 0, op, Grid(Slabs, new object[] { "0", "500", "4" }, new object[] { "500", "900", "6" }), 1, 900,
                1, 1, 1, 1, 0.2m, "GBP", 1, 2m, "LKR", "AUTO", 4001, preferred, 1, 2);
        }

        [Fact]
        public void ProductMaster_SaveFetchSearchPreferredDuplicate()
        {
            string name = "Cash LK " + U();
            // The name is still free before the product exists.
            Assert.Equal(0, inf.CheckProdDup(100, "", name, "I"));
            long code = SaveProduct(0, name, 1, "I");
            Assert.True(code > 1);
            DataSet ds = inf.GetProductDetails(100, code);
            Assert.Equal(name, ds.Tables[0].Rows[0]["PDT_NAME"]);
            // The second table holds the charge slabs, one row per grid row, so the two rows saved
            // give 2.
            Assert.Equal(2, ds.Tables[1].Rows.Count);
            Assert.Single(inf.SearchProduct(100, "", name, 1, "LK", "LKR", 2).Rows);
            // The preferred lookup returns the products marked preferred for LK/LKR/2. The new
            // product appears because it was saved with preferred 1.
            Assert.Contains(inf.CheckPrefered(100, "LK", "LKR", 2).Select(), r => (long)r["PDT_CODE"] == code);
            Assert.Equal(1, inf.CheckProdDup(100, "", name, "I"));
            Assert.Equal(0, inf.CheckProdDup(100, code.ToString(), name, "U"));
            // Operation "A" approves the product, and PDT_STATE then reads 1. This call passes 0
            // for preferred.
            Assert.Equal(code, SaveProduct(code, name, 0, "A"));
            Assert.Equal(1, inf.GetProductDetails(100, code).Tables[0].Rows[0]["PDT_STATE"]);
            // The older ProductProcess updates with a single slab row 0–800 at charge 5. The slab
            // table then holds only that row, so slabs are replaced, not appended.
            Assert.Equal(code, inf.ProductProcess(100, 1, "PD", "2026", "1", 0, code, name, "LKR", "1", "SVC", "Service", 2, 10m, "LK",
                800m, "LKR", 1, 1, 1, 3m, 1m, 0.5m, "1001", 1, 1, 1, 1, 0, 1, 1, 1, 1, 0, "U", Grid(Slabs, new object[] { "0", "800", "5" }), 1, 900));
            DataSet kept = inf.GetProductDetails(100, code);
            Assert.Single(kept.Tables[1].Rows);
            DataRow row = kept.Tables[0].Rows[0];   // the fields the older save does not give stay
            // Preferred still reads 1, although the approve call passed 0. Neither the approval
            // nor the older update overwrote it.
            Assert.Equal(new object[] { "1002", "/files", 1, "GBP" }, new[] { row["PDT_EXCHCHARGEACC"], row["PDT_FILEGENPATH"], row["PDT_ISPREFERED"], row["PDT_CHARGECURR"] });
            // The beneficiary-bank lookup for LK has exactly one row with code 1.
            Assert.Single(inf.GetBenBankByCntry(100, "LK").Select("BBM_CODE = 1"));
            Assert.Equal(-1, SaveProduct(987654321, name, 0, "U"));   // no such product
        }

        [Fact]
        public void CreditCardCompany_InsertUpdatePrintDelete_ThenPaymentAgainstCard()
        {
            string name = "Card " + U();
            // Duplicate check in insert mode with card number 0, before the company exists.
            Assert.Equal(0, inf.CHECKCCDUPLICATE(100, name, 0, "I"));
            long card = inf.CCMasterinsertOperations(100, 900, name, 1, 1.5m, 0.5m, 2m, 1);
            Assert.True(card > 0);
            Assert.Equal(1, inf.CHECKCCDUPLICATE(100, name, 0, "I"));
            // Update mode with the company's own number does not count that company.
            Assert.Equal(0, inf.CHECKCCDUPLICATE(100, name, (int)card, "U"));
            Assert.Contains(inf.GetCreditCard(100).Select(), r => (string)r["CCM_NAME"] == name);
            // Operation code 2 updates the company and returns 1. The fetch that follows shows
            // CCM_BCOM changed from 1.5 to 1.
            Assert.Equal(1, inf.CCMasterOperations(100, 900, (int)card, name, 1, 1m, 1m, 2m, 1, "Co", "Br", 2, "clerk"));
            Assert.Equal(1m, inf.GetCreditCardInfo(100, (int)card).Rows[0]["CCM_BCOM"]);
            // This five-argument overload of GETGuaranteRETRIVE returns the card company's row,
            // not a guarantee.
            Assert.Equal(name, inf.GETGuaranteRETRIVE(100, (int)card, 1, 900, 6).Rows[0]["CCM_NAME"]);
            Assert.Single(inf.CCretrivePopup(100).Select("CCM_NO = " + card));

            string holder = "Holder " + U();
            // Reference 0 with "I" records a payment against the card. The total 102 is the amount
            // 100 plus the two charges of 1.
            long pay = inf.PaymentAganistCreditcardProcess(0, new DateTime(2026, 3, 5), (int)card, "Bank A", "4111", 12, 2029, holder,
                "GB", "PP", 100m, 1m, 1m, 102m, "", 0, 1, "I", 100, 900, "E1");
            Assert.True(pay > 0);
            Assert.Equal(name, inf.PayAganistCrRetrive(100, pay).Rows[0]["CCM_NAME"]);
            // The popup takes its date range as dd/MM/yyyy strings, and this range contains the
            // payment date. The next search starts the day after the payment, so it finds nothing.
            Assert.Single(inf.PayAganistCrRetrivePopup("", holder, "4111", "", "01/03/2026", "31/03/2026", 100).Rows);
            Assert.Empty(inf.PayAganistCrRetrivePopup("", holder, "", "", "06/03/2026", "", 100).Rows);
            // Operation "A" approves the payment, which sets PACC_STATUS to 1.
            Assert.Equal(pay, inf.PaymentAganistCreditcardProcess(pay, new DateTime(2026, 3, 5), (int)card, "Bank A", "4111", 12, 2029,
                holder, "GB", "PP", 100m, 1m, 1m, 102m, "", 0, 1, "A", 100, 900, "E1"));
            Assert.Equal(1, inf.PayAganistCrRetrive(100, pay).Rows[0]["PACC_STATUS"]);
            Assert.Equal(-1, inf.PaymentAganistCreditcardProcess(0, DateTime.Now, 999999, "B", "1", 1, 2029, holder, "GB", "PP",
                1m, 0m, 0m, 1m, "", 0, 1, "I", 100, 900, "E1"));   // no such card company

            // Operation code 3 deletes the company and returns 1. A second delete returns 0, not
            // -1 as elsewhere.
            Assert.Equal(1, inf.CCMasterOperations(100, 900, (int)card, name, 1, 1m, 1m, 2m, 1, "", "", 3, ""));
            Assert.Empty(inf.GetCreditCardInfo(100, (int)card).Rows);
            Assert.Equal(0, inf.CCMasterOperations(100, 900, (int)card, name, 1, 1m, 1m, 2m, 1, "", "", 3, ""));
        }

        [Fact]
        public void CentralBankReturns_BorrowalsGuaranteesBranchesAbroad()
        {
            // The last argument selects the operation: 1 inserts and 2 updates. The returned
            // serial is SLNO in the popup.
            int b = inf.BorrowalProcess(100, 0, "Loan " + U(), 5000m, "Overdraft", new DateTime(2026, 1, 1), "Working capital",
                new DateTime(2027, 1, 1), 1000m, 1, 1, 1);
            Assert.True(b > 0);
            // Outstanding starts at the borrowed amount of 5000.
            Assert.Equal(5000m, inf.GetBorrowalsRetrive(100, b).Rows[0]["OUTSTAND"]);
            // The update lowers the amount to 4000, and the popup row for this serial then shows
            // 4000.
            Assert.Equal(b, inf.BorrowalProcess(100, b, "Loan", 4000m, "Overdraft", new DateTime(2026, 1, 1), "WC",
                new DateTime(2027, 1, 1), 1000m, 1, 1, 2));
            Assert.Equal(4000m, inf.GetBorrowalsRetrivePopup(100).Select("SLNO = " + b)[0]["OUTSTAND"]);

            // Guarantee insert with operation 1. The two-argument GETGuaranteRETRIVE overload
            // returns the beneficiary as BENE.
            int g = inf.GuaranteeProcess(100, 0, "LG-" + U(), new DateTime(2027, 6, 30), 1, "Landlord", 2500m, "Lease", 500m, 1, 1, 1);
            Assert.Equal("Landlord", inf.GETGuaranteRETRIVE(100, g).Rows[0]["BENE"]);
            Assert.Single(inf.GETGuaranteDetails(100).Select("SLNO = " + g));

            // Insert of a branch abroad with operation 1; the address comes back as ADD.
            int a = inf.BIAProcess(100, 0, "Dubai office", "1 Creek Rd", "Branch", new DateTime(2020, 5, 1), "Owned", "Remittance",
                "Central bank", 1, 1, 1);
            Assert.Equal("1 Creek Rd", inf.GetBIAretrive(100, a).Rows[0]["ADD"]);
            Assert.Single(inf.GetBIAdetails(100).Select("SLNO = " + a));
            // Operation 3 deletes it and returns the serial. The retrieve is then empty, and a
            // repeat delete gives -1.
            Assert.Equal(a, inf.BIAProcess(100, a, "", "", "", DateTime.Now, "", "", "", 1, 1, 3));
            Assert.Empty(inf.GetBIAretrive(100, a).Rows);
            Assert.Equal(-1, inf.BIAProcess(100, a, "", "", "", DateTime.Now, "", "", "", 1, 1, 3));   // already gone
            Assert.Equal(-1, inf.GuaranteeProcess(100, g, "", DateTime.Now, 1, "", 0m, "", 0m, 1, 1, 9));   // unknown operation
        }

        /// <summary>
        /// Agent and branch numbers are drawn from 100000 up to under 2e9. Deals, stock and
        /// searches in a test then see only rows that test made.
        /// </summary>
        static readonly Random Rnd = new Random();
        /// <summary>
        /// Fixed trade date, so that search windows from Day to Day are the same on every run.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 4, 10);

        /// <summary>
        /// Inserts an agent deal selling USD for GBP at 1.25 with operator "/", so the GBP side is
        /// the amount divided by the rate. For example, 10000 USD gives 8000 GBP. The value date is
        /// two days after Day. The ticket is what SearchTTDeal filters on, and TTDL_AVLAMT starts
        /// at the full amount.
        /// </summary>
        long AgentDeal(int agent, decimal amount, int ticket)
        {
            return inf.TTDealProcess(100, 1, "TT", "2026", "1", 0, 0, Day, "TT", agent, "USD", amount, "GBP", 1.25m, "/", amount / 1.25m,
                "GBP", 1m, amount / 1.25m, 0, amount, Day.AddDays(2), "agent deal", 0, 1, "", "", ticket, 1, 0, "I");
        }

        /// <summary>
        /// A branch request for USD from the agent at 1.24, between bounds 1.23 and 1.25. The
        /// operator is passed as a char here but reads back as the string "/". Reference 0 with "I"
        /// inserts; with "U" or "D", reference is the branch deal to change.
        /// </summary>
        long BranchDeal(int agent, decimal amount, string op, long reference)
        {
            return inf.BranchDealProcess(100, 1, "BD", "2026", "1", 0, reference, Day, Day.AddDays(1), "USD", amount, 1.24m, '/',
                1.23m, 1.25m, 1.24m, 0m, 0m, 0, "branch wants USD", 0, 1, agent, 1, "", op);
        }

        [Fact]
        public void TTDeals_AgentDealThenBranchDealApprovedAgainstIt()
        {
            int agent = Rnd.Next(100000, 2000000000);
            // GBP is listed as a deal currency even for a freshly drawn agent, with no deals of
            // its own yet.
            Assert.Contains(inf.GetDealCurrency(100, agent).Select(), r => (string)r["CM_CODE"] == "GBP");
            long deal = AgentDeal(agent, 10000m, 77);
            Assert.True(deal > 0);
            Assert.Equal(agent, inf.FetchTTDeal(100, deal).Rows[0]["TTDL_DLAGENT"]);
            Assert.Single(inf.SearchTTDeal(100, Day, Day, agent, 0, "USD", 77, "TT").Rows);

            long br = BranchDeal(agent, 4000m, "I", 0);
            Assert.True(br > 0);
            Assert.Equal("/", inf.BranchDeal(100, br).Rows[0]["TTDLB_OPR"]);
            Assert.Single(inf.SearchTTBranchDealRef(100, Day, Day, agent, 0, "USD", br).Rows);
            Assert.Single(inf.SearchTTBranchDeal(100, Day, Day, agent, 0, "USD").Rows);
            // GetTTDeal lists agent deals whose available amount covers the request: 10000 covers
            // 4000.
            Assert.Single(inf.GetTTDeal(100, Day, Day, agent, 0, "USD", 4000m).Rows);

            // Approval returns 1, sets TTDLB_STATUS to 1 and links the branch deal to the agent
            // deal. It also lowers the available amount from 10000 to 6000, so a request for 6500
            // is no longer covered.
            Assert.Equal(1, inf.BranchHOApprove(100, br, "USD", 4000m, 1.24m, '/', 1.23m, 1.25m, deal, 1, 2, "ok"));
            DataRow row = inf.BranchDeal(100, br).Rows[0];
            Assert.Equal(1, row["TTDLB_STATUS"]);
            Assert.Equal(deal, row["TTDLB_DLREF"]);
            Assert.Equal(6000m, inf.FetchTTDeal(100, deal).Rows[0]["TTDL_AVLAMT"]);
            Assert.Empty(inf.GetTTDeal(100, Day, Day, agent, 0, "USD", 6500m).Rows);
        }

        [Fact]
        public void TTDeals_Rules_OverApprovalApprovedDealLocked_DeleteAndUnknownOperation()
        {
            int agent = Rnd.Next(100000, 2000000000);
            long deal = AgentDeal(agent, 1000m, 0);
            long big = BranchDeal(agent, 1500m, "I", 0);
            // 1500 exceeds the 1000 available. Approval gives 0 and leaves the branch deal
            // unapproved at status 0.
            Assert.Equal(0, inf.BranchHOApprove(100, big, "USD", 1500m, 1.24m, '/', 1.23m, 1.25m, deal, 1, 2, "too much"));
            Assert.Equal(0, inf.BranchDeal(100, big).Rows[0]["TTDLB_STATUS"]);
            // While still unapproved, the branch deal can be updated down to 900, which then fits
            // within the 1000 and is approved.
            Assert.Equal(big, BranchDeal(agent, 900m, "U", big));
            Assert.Equal(1, inf.BranchHOApprove(100, big, "USD", 900m, 1.24m, '/', 1.23m, 1.25m, deal, 1, 2, "ok"));
            Assert.Equal(-1, BranchDeal(agent, 900m, "D", big));   // approved: locked
            Assert.Equal(-1, inf.TTDealProcess(100, 1, "TT", "2026", "1", 0, deal, Day, "TT", agent, "USD", 1m, "GBP", 1m, "/", 1m,
                "GBP", 1m, 1m, 0, 1m, Day, "", 0, 1, "cancel", "", 0, 0, 1, "D"));   // a branch deal rests on it

            long other = BranchDeal(agent, 10m, "I", 0);
            // An unapproved branch deal can be deleted. The call returns its number and the row is
            // gone, and an unknown operation letter gives -1.
            Assert.Equal(other, BranchDeal(agent, 10m, "D", other));
            Assert.Empty(inf.BranchDeal(100, other).Rows);
            Assert.Equal(-1, BranchDeal(agent, 10m, "X", 0));
            long spare = AgentDeal(agent, 50m, 0);
            // An agent deal with no branch deal against it can be deleted. Its row stays with
            // TTDL_Status 9 rather than being removed.
            Assert.Equal(spare, inf.TTDealProcess(100, 1, "TT", "2026", "1", 0, spare, Day, "TT", agent, "USD", 1m, "GBP", 1m, "/", 1m,
                "GBP", 1m, 1m, 0, 1m, Day, "", 0, 1, "cancel", "", 0, 0, 1, "D"));
            Assert.Equal(9, inf.FetchTTDeal(100, spare).Rows[0]["TTDL_Status"]);
        }

        [Fact]
        public void TTDeals_ApprovalNeedsALiveAgentDealOfTheBranchDealsAgentAndCurrency()
        {
            int agent = Rnd.Next(100000, 2000000000);
            // Three deals: one for this agent, one for the next agent number, and one for this
            // agent that is deleted straight away.
            long deal = AgentDeal(agent, 1000m, 0), others = AgentDeal(agent + 1, 1000m, 0), gone = AgentDeal(agent, 1000m, 0);
            Assert.Equal(gone, inf.TTDealProcess(100, 1, "TT", "2026", "1", 0, gone, Day, "TT", agent, "USD", 1m, "GBP", 1m, "/", 1m,
                "GBP", 1m, 1m, 0, 1m, Day, "", 0, 1, "cancel", "", 0, 0, 1, "D"));
            // Each call makes a fresh USD branch deal for this agent and approves it against the
            // given agent deal. The currency passed to the approval may differ from the deal's own
            // currency.
            Func<long, string, int> approve = (dl, cur) =>
                inf.BranchHOApprove(100, BranchDeal(agent, 100m, "I", 0), cur, 100m, 1.24m, '/', 1.23m, 1.25m, dl, 1, 2, "ok");
            Assert.Equal(0, approve(others, "USD"));   // another agent's deal
            Assert.Equal(0, approve(deal, "GBP"));     // another currency
            Assert.Equal(0, approve(gone, "USD"));     // a deleted deal
            // The refused approvals left the other agent's deal untouched at its full 1000.
            Assert.Equal(1000m, inf.FetchTTDeal(100, others).Rows[0]["TTDL_AVLAMT"]);
            Assert.Equal(1, approve(deal, "USD"));
        }

        readonly FCCls fc = new FCCls();

        /// <summary>
        /// One-row note grid. The amount is written with the invariant culture, so the decimal
        /// separator is "." whatever the machine's culture. Rate and local amount are fixed
        /// strings.
        /// </summary>
        static DataTable Notes(string currency, decimal amount)
        {
            return Grid(new[] { "CURRENCY", "FCAMOUNT", "RATE", "LCAMOUNT" },
                new object[] { currency, amount.ToString(System.Globalization.CultureInfo.InvariantCulture), "0.8", "1" });
        }

        /// <summary>
        /// Saves a transaction for a branch and teller at a local value of usd × 0.8; for example,
        /// 100 USD gives 80. The tests pass type 1 for a buy and 2 for a sell. Account and ibRef
        /// default to 0, and a non-zero ibRef quotes an earlier inter-branch transaction.
        /// </summary>
        long Fc(int branch, int teller, int type, decimal usd, string name, long account = 0, long ibRef = 0)
        {
            return fc.InterBranchFCProcess(100, branch, 0, Day, type, "GBP", account, usd * 0.8m, usd * 0.8m, 0m, 0m, 0m, 0m, 0m, 0,
                name, "1 Road", "020", "0700", "a@b.example", "GB", 1, "P1", Day.AddYears(3), "London", "1", "1", "", 0, teller, 1, 1,
                ibRef, 0, Notes("USD", usd), 1);
        }

        [Fact]
        public void FcTransactions_BuySellStockApproveDelete()
        {
            int br = Rnd.Next(100000, 2000000000), teller = 7;
            DataSet lists = fc.GetFCDefaultValue(100);
            // The default-value call returns five lookup tables; the first lists currencies, USD
            // among them.
            Assert.Equal(5, lists.Tables.Count);
            Assert.Contains(lists.Tables[0].Select(), r => (string)r["CM_CODE"] == "USD");
            // The popup rate for USD comes from seeded data.
            Assert.Equal(1.24m, fc.GetCurrPopUpValue(100, 1).Tables[0].Select("CM_CODE = 'USD'")[0]["RATE"]);

            string name = "Walk-in " + U();
            long buy = Fc(br, teller, 1, 100m, name);
            Assert.True(buy > 0);
            DataSet ds = fc.GetFCDetails(100, buy);
            Assert.Equal(name, ds.Tables[0].Rows[0]["FCM_NAME"]);
            Assert.Equal(100m, ds.Tables[1].Rows[0]["FCMD_FCAMT"]);
            long sell = Fc(br, teller, 2, 30m, name);
            // Status -1 in the popup search lists both transactions for this name, whatever their
            // status.
            Assert.Equal(2, fc.FCPopupSearchDetails(100, 0, Day, Day, 0, 0, name, "", "", "", -1).Rows.Count);

            Assert.Equal(0, Fc(br, teller, 2, 500m, name));   // not enough notes in stock
            Assert.Equal(0m, fc.GetSGLBalance(100, br, teller, "USD", 'T').Rows[0]["BALANCE"]);   // none approved yet
            // The last argument picks the action: 2 approves and 1 deletes. Only after the buy is
            // approved does the teller's USD balance show its 100.
            Assert.Equal(1, fc.FcDeleteApprove(100, buy, 2, 2));
            Assert.Equal(100m, fc.GetSGLBalance(100, br, teller, "USD", 'T').Rows[0]["BALANCE"]);  // the approved buy's notes
            // Balances are per teller, so the next teller number still has nothing.
            Assert.Equal(0m, fc.GetSGLBalance(100, br, teller + 1, "USD", 'T').Rows[0]["BALANCE"]);
            Assert.Equal(0, fc.FcDeleteApprove(100, buy, 2, 1));   // approved: cannot be deleted
            Assert.Equal(1, fc.FcDeleteApprove(100, sell, 2, 1));
            // With status filter 1, only the approved buy remains, since the sell was deleted.
            Assert.Single(fc.FCPopupSearchDetails(100, 0, Day, Day, 0, 0, name, "", "", "", 1).Rows);
            // The 'B' variant of the balance query also returns the approved 100.
            Assert.Equal(100m, fc.GetSGLBalance(100, br, teller, "USD", 'B').Rows[0]["BALANCE"]);
        }

        [Fact]
        public void FcTransactions_InterBranchReferenceIsTakenOnce()
        {
            int br = Rnd.Next(100000, 2000000000);
            long account = Rnd.Next(100000, 2000000000);
            // Account 900 is listed among the FC accounts for the drawn branch with type 2.
            Assert.Contains(fc.GetFCAccDet(100, br, 2).Select(), r => (long)r["ACCOUNTNO"] == 900);
            long first = Fc(br, 1, 1, 10m, "IB " + U(), account);
            // The transaction with this account is offered as an inter-branch reference to branch
            // 900 but not to the branch that made it.
            Assert.Equal(first, fc.GetIBRef(100, 900, account).Rows[0]["FCM_REF"]);
            Assert.Empty(fc.GetIBRef(100, br, account).Rows);   // its own branch
            // Branch 900 saves a transaction quoting the first as its reference. After that, the
            // reference is no longer offered.
            Assert.True(Fc(900, 1, 1, 10m, "IB", account, first) > 0);
            Assert.Empty(fc.GetIBRef(100, 900, account).Rows);
        }

        [Fact]
        public void FcDeals_SaveApproveBindCancel_AndRateLimits()
        {
            string client = "Dealer " + U();
            int cust = inf.ClientProcess(100, 1, "CL", "2026", "1", 0, 0, client, "", "", 1, "GB", 1, "P9", "", "I");
            // Inserts a USD buy ("B") deal of 5000 at 1.25 for the new client, with the value date
            // five days after Day.
            long deal = fc.FCDealProcess(100, 900, 0, 2, cust, Day, "USD", "B", 5000m, 1.25m, Day.AddDays(5), 0m, 1, 0, "", 1, "I");
            Assert.True(deal > 0);
            Assert.Equal(client, fc.FCDealDetail(100, deal).Rows[0]["CUSTNAME"]);
            Assert.Single(fc.FCDealSearchPopUp(100, 0, 2, cust, "USD", 0, Day, Day).Rows);
            // A rate of 2.5 falls outside the allowed limits, so the save is refused with 0.
            Assert.Equal(0, fc.FCDealProcess(100, 900, 0, 2, cust, Day, "USD", "B", 5000m, 2.5m, Day, 0m, 1, 0, "", 1, "I"));   // rate off limits
            // Before approval, the deal is not offered for binding.
            Assert.Empty(fc.BindFCDeal(100, 2, cust, Day.AddDays(1)).Rows);
            // "A" approves the open deal. A second approval returns 0 because the deal is no
            // longer open.
            Assert.Equal(1, fc.UpdateFCDeal(100, deal, 2, "A", 1));
            Assert.Equal(0, fc.UpdateFCDeal(100, deal, 2, "A", 1));   // no longer open
            Assert.Single(fc.BindFCDeal(100, 2, cust, Day.AddDays(1)).Rows);
            // Binding works up to the value date five days on; six days on, the deal is past it.
            Assert.Empty(fc.BindFCDeal(100, 2, cust, Day.AddDays(6)).Rows);   // past its value date
            // An approved deal can no longer be updated.
            Assert.Equal(0, fc.FCDealProcess(100, 900, deal, 2, cust, Day, "USD", "B", 1m, 1.25m, Day, 0m, 1, 0, "", 1, "U"));
            // "C" cancels the deal, and FCDL_STATUS then reads 3.
            Assert.Equal(1, fc.UpdateFCDeal(100, deal, 2, "C", 0));
            Assert.Equal(3, fc.FCDealDetail(100, deal).Rows[0]["FCDL_STATUS"]);
        }
    }
}
