/*
 * Exercises GeographicCls for regions, areas, states, districts, cities and countries. Each test
 * saves through a process call, checks the duplicate test, finds the row by search and reads it
 * back by code. Process calls return 1 when a row is written, and 0 for an update of a missing
 * code, a duplicate insert or a call that fails in the procedure. Duplicate checks return 1 on a
 * clash and 0 otherwise. The codes are written into the tests rather than generated.
 */
using System.Data;
using TALTAREL.Commonclasses;
using Xunit;

namespace TALTAREL.Tests
{
    public class GeographicTests
    {
        readonly GeographicCls geo = new GeographicCls();

        [Fact]
        public void Region_AddFindFetchAndDuplicate()
        {
            // Before the insert the name is free, so the check gives 0. Afterwards another code
            // with the same name clashes.
            Assert.Equal(0, geo.CheckRegDup(100, "RG1", "Gulf", "I"));
            Assert.Equal(1, geo.RegionProcess(100, "RG1", "Gulf", "Gulf region", 1, 1, 0, 1, "I"));
            Assert.Equal(1, geo.CheckRegDup(100, "RG9", "Gulf", "I"));
            // The search matches a name prefix, so "Gul" finds "Gulf".
            Assert.Equal("Gulf", geo.SearchRegion(100, "", "Gul", 1).Rows[0]["RM_NAME"]);
            Assert.Equal("Gulf region", geo.FetchRegionDetails(100, "RG1").Rows[0]["RM_DES"]);
        }

        [Fact]
        public void Area_AddFindFetchAndDuplicate()
        {
            Assert.Equal(1, geo.AreaProcess(100, "AR1", "North", "North area", 1, 1, 1, "I"));
            // A clash on the code alone counts as a duplicate, even with a different name.
            Assert.Equal(1, geo.CheckAreaDup(100, "AR1", "Other", "I"));
            Assert.Single(geo.SearchArea(100, "AR1", "", 1).Rows);
            Assert.Equal("North", geo.FetchAreaDetails(100, "AR1").Rows[0]["SAM_NAME"]);
        }

        [Fact]
        public void State_AddFindFetchAndDuplicate()
        {
            Assert.Equal(1, geo.StateProcess(100, "ST1", "Kerala", "South", 1, 1, 1, "IN", 1));
            // A state name clashes only within its country: Kerala clashes under IN but not under
            // PK.
            Assert.Equal(1, geo.CheckStateDup(100, "ST2", "Kerala", "IN", "I"));
            Assert.Equal(0, geo.CheckStateDup(100, "ST2", "Kerala", "PK", "I"));
            Assert.Single(geo.SearchState(100, "", "Kerala", 1, "IN").Rows);
            Assert.Equal("IN", geo.FetchStateDetails(100, "ST1").Rows[0]["ST_COU"]);
        }

        [Fact]
        public void District_AddFindFetchAndDuplicate()
        {
            Assert.Equal(1, geo.DistrictProcess(100, "DS1", "Ernakulam", 1, 1, 1, "IN", 1, "ST1"));
            Assert.Equal(1, geo.CheckDistrictDup(100, "DS2", "Ernakulam", "ST1", "I"));
            Assert.Single(geo.SearchDistrict(100, "DS1", "", 1, "IN").Rows);
            Assert.Equal("ST1", geo.FetchDistrictDet(100, "DS1").Rows[0]["DST_ST"]);
        }

        [Fact]
        public void City_AddFindFetchAndDuplicate()
        {
            Assert.Equal(1, geo.CityProcess(100, "CT1", "Kochi", 1, 1, 1, "IN", "DS1", 1, "ST1"));
            Assert.Equal(1, geo.CheckCityDup(100, "CT2", "Kochi", "I"));
            Assert.Single(geo.SearchCity(100, "", "Koch", 1, "IN").Rows);
            Assert.Equal("DS1", geo.FetchCityDet(100, "CT1").Rows[0]["CT_DST"]);
        }

        [Fact]
        public void Country_AddWithItsListsFindFetchAndDuplicate()
        {
            // Each list is sent as a table named "dt" with a CODE column. The one currency comes
            // back as the single row of the second table, and the two empty tables send no rows.
            DataTable currencies = new DataTable("dt");
            currencies.Columns.Add("CODE");
            currencies.Columns.Add("NAME");
            currencies.Rows.Add("INR", "Indian Rupee");
            DataTable empty = new DataTable("dt");
            empty.Columns.Add("CODE");
            Assert.True(geo.CountryProcessNew(100, "IN", "India", 1, "RG1", "New Delhi", "INR", 1, 1, "I",
                "IND", 356, 1, 1, 1, 0, "", currencies, empty, empty, 1) > 0);
            Assert.Equal(1, geo.CheckCountryDup(100, "IX", "India", "RG1", "I"));
            Assert.Single(geo.SearchCountry(100, "IN", "", 1, "RG1").Rows);
            DataSet country = geo.FetchCountryDet(100, "IN");
            Assert.Equal("India", country.Tables[0].Rows[0]["COU_NME"]);
            Assert.Single(country.Tables[1].Rows);
            // An update through CountryProcess with "U" renames the country that CountryProcessNew
            // inserted.
            Assert.Equal(1, geo.CountryProcess(100, "IN", "Bharat", 1, "RG1", "New Delhi", "INR", 1, 1, "U"));
            Assert.Equal("Bharat", geo.FetchCountryDet(100, "IN").Tables[0].Rows[0]["COU_NME"]);
        }

        [Fact]
        public void CountryDuplicate_NameClashesWithinTheSentRegion()
        {
            Assert.Equal(1, geo.CountryProcess(100, "ZQ", "Zedland", 1, "RG7", "Zed", "ZQD", 1, 1, "I"));
            // Zedland clashes in RG7, where it was saved, and not in RG8.
            Assert.Equal(1, geo.CheckCountryDup(100, "ZR", "Zedland", "RG7", "I"));
            Assert.Equal(0, geo.CheckCountryDup(100, "ZR", "Zedland", "RG8", "I"));
            Assert.Equal(1, geo.CheckCountryDup(100, "ZQ", "Other", "RG8", "I"));      // a code clashes in any region
        }

        [Fact]
        public void Process_RowsAffectedAreReadBack_AndAProcedureErrorIsTheFailureValue()
        {
            // A missing code affects no row. A second insert of AR5 returns 0, and the search
            // still finds a single AR5.
            Assert.Equal(0, geo.AreaProcess(100, "NOPE", "Nowhere", "", 1, 1, 1, "U"));
            Assert.Equal(1, geo.AreaProcess(100, "AR5", "East", "", 1, 1, 1, "I"));
            Assert.Equal(0, geo.AreaProcess(100, "AR5", "East", "", 1, 1, 1, "I"));
            Assert.Single(geo.SearchArea(100, "AR5", "", 0).Rows);
            // With 9 in place of the usual 1, the procedure fails, the call returns 0 and nothing
            // can be fetched.
            Assert.Equal(0, geo.StateProcess(100, "ST5", "X", "", 1, 1, 9, "IN", 1));
            Assert.Empty(geo.FetchStateDetails(100, "ST5").Rows);
            // A delete returns 1 and leaves nothing to fetch.
            Assert.Equal(1, geo.AreaProcess(100, "AR5", "", "", 1, 1, 1, "D"));
            Assert.Empty(geo.FetchAreaDetails(100, "AR5").Rows);
        }
    }
}
