/*
 * Wraps stored-procedure calls for six kinds of geographic master records: regions, areas, states,
 * districts, cities and countries, each scoped by a numeric company code passed as ccode. Each
 * kind has a duplicate check that returns an int from exeReader and a write method that calls
 * NewConnection on the shared helper and returns the int from ExecuteQuery. Each also has a
 * single-record fetch and a filtered search that return tables from SpDtTbl, or a DataSet from
 * SpDsTbl for the country fetch. All database work goes through the one commonclass instance in
 * objComCls, so every call on this object shares its state. No method lets an exception escape:
 * the int methods report it as -1 and the table methods as null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TALTAREL.Commonclasses
{
    public class GeographicCls
    {
        /// <summary>
        /// Helper that runs every command. It is created once per GeographicCls, so all calls on
        /// one instance share its state, including whatever NewConnection sets up.
        /// </summary>
        commonclass objComCls = new commonclass ();

        #region  PBC112RM_ REGION PROCESS

        /// <summary>
        /// Runs SP_CHKREGDUP for the company with the region code and name, and passes operation
        /// through unchanged. It returns exeReader's int as is. Any exception thrown while building
        /// or running the command gives -1, so a caller cannot tell that apart from an exeReader
        /// result of -1.
        /// </summary>
        public int CheckRegDup(int ccode, string Code, string Name, string operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // A null Code or Name is not turned into DBNull. SqlClient treats a parameter
                // whose Value is null as not supplied, which fails unless the procedure declares a
                // default, and that failure comes back as -1.
                cmd.Parameters.AddWithValue("@RM_CCODE",ccode);
                cmd.Parameters.AddWithValue("@RM_CODE", Code);
                cmd.Parameters.AddWithValue("@RM_NAME", Name);
                cmd.Parameters.AddWithValue("@Operation", operation);
                // The procedure name goes to exeReader separately from the command; CommandText is
                // never set on the command here.
                return objComCls.exeReader("SP_CHKREGDUP", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Runs PBC112RM_DBOperations with the region fields, MadeBy, ModiBy, DelBy and STATUS,
        /// passing Operation through unchanged. The return is -1 on exception, otherwise 0 or the
        /// positive count described below.
        /// </summary>
        public int RegionProcess(int Ccode, string Code, string Name, string Description, int MadeBy, int ModiBy, int DelBy, int STATUS,
                                string Operation)
        {
            try
            {
                // Unlike the check, fetch and search methods, this command gets no CommandType, so
                // it reaches ExecuteQuery with SqlCommand's default of CommandType.Text.
                SqlCommand cmd = new SqlCommand();

                // NewConnection runs on the shared helper before ExecuteQuery. Only the write
                // methods call it; the check, fetch and search methods never do.
                objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@rm_code", Code);
                cmd.Parameters.AddWithValue("@rm_ccode", Ccode);
                cmd.Parameters.AddWithValue("@rm_name", Name);
                cmd.Parameters.AddWithValue("@rm_des", Description);

                cmd.Parameters.AddWithValue("@RM_MADEBY", MadeBy);
                cmd.Parameters.AddWithValue("@RM_MODIBY", ModiBy);
                cmd.Parameters.AddWithValue("@RM_DELBY", DelBy);
                cmd.Parameters.AddWithValue("@RM_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@operation", Operation);

                // The int from ExecuteQuery is held in n, and only its sign decides what is
                // returned.
                int n = objComCls.ExecuteQuery("PBC112RM_DBOperations", cmd);

                // Every non-positive result collapses to 0, so -1 from this method can only mean
                // an exception. For example, an ExecuteQuery result of 1 stays 1, while 0 and -1
                // both become 0.
                if (n>0)
                {
                    return n;
                }
                
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return  -1;
            }
        }

        /// <summary>
        /// Loads one region by company code and region code from SP_GETREGIONDETAILS. On an
        /// exception it returns null rather than an empty table, so callers must check for null
        /// before reading Rows.
        /// </summary>
        public System.Data.DataTable FetchRegionDetails(int ccode, string code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand ();
                cmd.CommandType = CommandType.StoredProcedure ;
                cmd.Parameters.AddWithValue("@RM_CCODE",ccode);
                cmd.Parameters.AddWithValue("@RM_CODE",code);
                // SpDtTbl's table is returned directly; only an exception turns the result into
                // null.
                return objComCls.SpDtTbl("SP_GETREGIONDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public System.Data.DataTable SearchRegion(int ccode, string code,string Name,int status )
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure ;
                cmd.Parameters.AddWithValue("@CCODE",ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", Name);
                cmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_FETCHREGIONDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion



        #region  PBC102SAM_ AREA PROCESS



        public int CheckAreaDup(int ccode, string Code, string Name, string operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SAM_CCODE", ccode);
                cmd.Parameters.AddWithValue("@SAM_CODE", Code);
                cmd.Parameters.AddWithValue("@SAM_NAME", Name);
                cmd.Parameters.AddWithValue("@Operation", operation);
                return objComCls.exeReader("SP_CHKAREADUP", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        public int AreaProcess ( int Ccode, string Code, string Name, string Description, int MadeBy, int ModiBy , int Status,
                               string Operation)
        {
            try
            {
                // As in RegionProcess, no CommandType is set, and NewConnection runs before the
                // parameters are added.
                SqlCommand cmd = new SqlCommand ();

                objComCls.NewConnection ();

                cmd.Parameters.AddWithValue ("@SAM_CODE", Code);
                cmd.Parameters.AddWithValue ("@SAM_CCODE",Ccode);
                cmd.Parameters.AddWithValue ("@SAM_NAME",Name);
                cmd.Parameters.AddWithValue ("@SAM_DESC", Description);
                cmd.Parameters.AddWithValue ("@SAM_MADEBY",MadeBy);
                cmd.Parameters.AddWithValue ("@SAM_MODIBY",ModiBy);
                cmd.Parameters.AddWithValue ("@Status",Status);
                cmd.Parameters.AddWithValue ("@operation",Operation);

                int n = objComCls.ExecuteQuery ("PBC102SAM_DBOPERATIONS",cmd);

                if (n>0)
                {
                    return n;
                }
                else
                {
                    return 0;
                }



            }
            catch (Exception ex)
            {
                return -1 ;
            }
        }

        /// <summary>
        /// Fetches one area by company and area code from SP_GETAREADETAILS, or returns null on any
        /// exception.
        /// </summary>
        public System.Data.DataTable FetchAreaDetails(int ccode, string code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SAM_CCODE", ccode);
                cmd.Parameters.AddWithValue("@SAM_CODE", code);

                return objComCls.SpDtTbl("SP_GETAREADETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Searches areas with the same generic parameter names as SearchRegion, returning null on
        /// exception.
        /// </summary>
        public System.Data.DataTable SearchArea(int ccode, string code, string Name, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", Name);
                cmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_FETCHAREADETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region  PBC114ST_ STATE PROCESS

        public int CheckStateDup(int ccode, string Code, string Name, string Country, string operation)
        {
            try
            {
               SqlCommand cmd = new SqlCommand ();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ST_CCODE", ccode);
                cmd.Parameters.AddWithValue("@ST_CODE", Code);
                cmd.Parameters.AddWithValue("@ST_NAME", Name);
                cmd.Parameters.AddWithValue("@ST_COU", Country);
                cmd.Parameters.AddWithValue("@Operation", operation);
                return objComCls.exeReader("SP_CHKSTATEDUP", cmd);
            
            }
            catch (Exception ex)
            {
                return -1 ;
            }
        }

        /// <summary>
        /// Operation is an int here, while the region, area and country writers take a string, so
        /// AddWithValue sends an Int-typed parameter. Country and Status follow Operation in the
        /// signature, so callers passing arguments by position must keep that order.
        /// </summary>
        public int StateProcess(int Ccode, string Code, string Name, string Description, int MadeBy, int ModiBy, int Operation,
                                string Country , int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand ();

                objComCls.NewConnection ();

                cmd.Parameters.AddWithValue("@ST_CODE", Code);
                cmd.Parameters.AddWithValue("@ST_CCODE",Ccode);
                // The name goes as @ST_NME, not the @ST_NAME used by CheckStateDup; each spelling
                // must match its own procedure's declared parameter.
                cmd.Parameters.AddWithValue("@ST_NME",Name);
                cmd.Parameters.AddWithValue("@ST_DESC",Description);
                cmd.Parameters.AddWithValue("@ST_MADEBY",MadeBy);
                cmd.Parameters.AddWithValue("@ST_MODIBY",ModiBy);
                cmd.Parameters.AddWithValue("@ST_STATUS",Status);
                cmd.Parameters.AddWithValue("@ST_COU",Country);
                cmd.Parameters.AddWithValue("@operation", Operation);

                // The procedure name follows a different pattern from the region and area writers,
                // and the string must match the database name exactly. The result is mapped to -1,
                // 0 or a positive count as in RegionProcess.
                int n = objComCls.ExecuteQuery("SP_PBC114ST_State_DbOperations",cmd);

                if (n>0)
                    {
                        return n;
                    }
                    else
                    {
                        return 0;
                    }


            }
            catch (Exception ex)
            {
                return -1 ;
            }
        }

        /// <summary>
        /// Fetches one state by company and state code, or returns null on exception.
        /// </summary>
        public System.Data.DataTable FetchStateDetails(int ccode , string code)
        {
            try
            {
                SqlCommand cmd = new  SqlCommand ();
                cmd.CommandType = CommandType.StoredProcedure ;
                cmd.Parameters.AddWithValue("@ST_CCODE",ccode);
                cmd.Parameters.AddWithValue("@ST_CODE",code);
                return objComCls.SpDtTbl("SP_GETSTATEDETAILS",cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        public System.Data.DataTable SearchState(int ccode , string code, string Name, int status, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", Name);
                cmd.Parameters.AddWithValue("@STATUS", status);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SP_FETCHSTATEDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region PBC115DST_DISTRICT PROCESS



        public int CheckDistrictDup(int ccode, string Code, string Name, string State, string operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DST_CCODE", ccode);
                cmd.Parameters.AddWithValue("@DST_CD", Code);
                cmd.Parameters.AddWithValue("@DST_NME", Name);
                // Parameters bind by name for a stored procedure, so adding @Operation before
                // @DST_ST does not change what the procedure receives.
                cmd.Parameters.AddWithValue("@Operation", operation);
                cmd.Parameters.AddWithValue("@DST_ST", State);
                return objComCls.exeReader("SP_CHKDISTRICTDUP", cmd);
            }
            catch (Exception ex)
            {
                return -1;    
            }
        }


        /// <summary>
        /// Sends both Country and State, with an int Operation as in StateProcess. Country and
        /// State are strings separated by Status in the signature, so swapping them at a call site
        /// still compiles.
        /// </summary>
        public int DistrictProcess(int Ccode, string Code, string Name, int MadeBy, int ModiBy, int Operation, string Country, int Status,
                                  string State)
            {
                try
                {
                    SqlCommand cmd = new SqlCommand ();

                objComCls.NewConnection ();

                cmd.Parameters.AddWithValue("@DST_CODE", Code);
                cmd.Parameters.AddWithValue("@DST_CCODE",Ccode);
                cmd.Parameters.AddWithValue("@DST_NME",Name);
                cmd.Parameters.AddWithValue ("@DST_ST",State);
                cmd.Parameters.AddWithValue("@DST_MADEBY",MadeBy);
                cmd.Parameters.AddWithValue("@DST_MODIBY",ModiBy);
                cmd.Parameters.AddWithValue("@DST_STATUS",Status);
                cmd.Parameters.AddWithValue("@DST_COU",Country);
                cmd.Parameters.AddWithValue ("@operation",Operation);

                // The result maps the same way: positive counts pass through, 0 or negative become
                // 0, and an exception becomes -1.
                int n = objComCls.ExecuteQuery ("SP_PBC115DST_District_DbOperations",cmd);

                if (n>0)
                {
                    return n;
                }
                else
                {
                    return 0;
                }
                }

                catch (Exception ex)
                {
                    return -1 ;
                }
            }

        /// <summary>
        /// Fetches one district by company and district code from SP_GETDISTRICTDET, or returns
        /// null on exception.
        /// </summary>
        public System.Data.DataTable FetchDistrictDet(int ccode , string code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand ();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DST_CCODE", ccode);
                cmd.Parameters.AddWithValue("@DST_CODE", code);
                
                return objComCls.SpDtTbl("SP_GETDISTRICTDET",cmd);
            }
            
            catch (Exception ex)

            {
                return null;
            }

        }

        public System.Data.DataTable SearchDistrict(int ccode, string code, string Name, int status, string Country)
                                           
         {
          
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@CCODE", ccode);
                    cmd.Parameters.AddWithValue("@CODE", code);
                    cmd.Parameters.AddWithValue("@NAME", Name);
                    cmd.Parameters.AddWithValue("@STATUS", status);
                    cmd.Parameters.AddWithValue("@COUNTRY", Country);
                    return objComCls.SpDtTbl("SP_FETCHDISTDETAILS", cmd);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        #endregion

        #region PBC116CT_CITY PROCESS

        /// <summary>
        /// The city duplicate check sends only company, code, name and operation, with no state,
        /// district or country.
        /// </summary>
        public int CheckCityDup(int ccode, string Code, string Name, string operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CT_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CT_CODE", Code);
                cmd.Parameters.AddWithValue("@CT_NME", Name);
                cmd.Parameters.AddWithValue("@Operation", operation);
                return objComCls.exeReader("SP_CHKCITYDUP", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Sends state, district and country for a city. District comes before Status and State is
        /// last, so several string arguments sit next to each other by position and a swapped pair
        /// still compiles.
        /// </summary>
        public int CityProcess(int Ccode, string Code, string Name, int MadeBy, int ModiBy, int Operation, string Country, string District, int Status ,
                                       string State)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CT_CODE", Code);
                cmd.Parameters.AddWithValue("@CT_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CT_NME", Name);
                cmd.Parameters.AddWithValue("@CT_ST", State);
                cmd.Parameters.AddWithValue("@CT_DST", District); 
                cmd.Parameters.AddWithValue("@CT_MADEBY", MadeBy);
                cmd.Parameters.AddWithValue("@CT_MODIBY", ModiBy);
                cmd.Parameters.AddWithValue("@CT_STATUS", Status);
                cmd.Parameters.AddWithValue("@CT_COU", Country);
                cmd.Parameters.AddWithValue("@operation", Operation);

                // Positive counts pass through, 0 or negative become 0, and an exception becomes
                // -1.
                int n = objComCls.ExecuteQuery("SP_PBC116CT_City_DbOperations", cmd);

                if (n > 0)
                {
                    return n;
                }
                else
                {
                    return 0;
                }
            }

            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Fetches one city by company and city code from SP_GETCITYDET, or returns null on
        /// exception.
        /// </summary>
        public System.Data.DataTable FetchCityDet(int ccode, string code)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CT_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CT_CODE", code);

                return objComCls.SpDtTbl("SP_GETCITYDET", cmd);
            }

            catch (Exception ex)
            {
                return null;
            }
        }

        public System.Data.DataTable SearchCity(int ccode, string code, string Name, int status, string Country)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", Name);
                cmd.Parameters.AddWithValue("@STATUS", status);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SP_FETCHCITYDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region PBC103SAT_COUNTRYS PROCESS

        public int CheckCountryDup(int ccode, string Code, string Name, string Region, string operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@COU_CCODE", ccode);
                cmd.Parameters.AddWithValue("@COU_CODE", Code);
                cmd.Parameters.AddWithValue("@COU_NME", Name);
                cmd.Parameters.AddWithValue("@Operation", operation);
                cmd.Parameters.AddWithValue("@COU_RG", Region);
                return objComCls.exeReader("SP_CHKCOUNTRYDUP", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Basic country write through SP_Country_insert1. It sends no status, code fields or child
        /// lists, and returns -1, 0 or a positive count like the other writers.
        /// </summary>
        public int CountryProcess( int Ccode, string Code , string Name , int Order, string Region , string Capital , string Currency, int MadeBy , int ModiBy , string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand ();

                objComCls.NewConnection (); 

                cmd.Parameters.AddWithValue("@COU_CODE", Code);
                cmd.Parameters.AddWithValue("@COU_NME", Name);
                cmd.Parameters.AddWithValue("@COU_NO",Order);
                cmd.Parameters.AddWithValue("@COU_RG",Region);
                cmd.Parameters.AddWithValue("@COU_CAP",Capital);
                cmd.Parameters.AddWithValue("@COU_CURR",Currency);
                cmd.Parameters.AddWithValue("@COU_MADEBY",MadeBy);
                cmd.Parameters.AddWithValue("@COU_MODIBY",ModiBy);
                cmd.Parameters.AddWithValue("@COU_CCODE",Ccode);
                cmd.Parameters.AddWithValue("@operation",Operation);

                int n = objComCls.ExecuteQuery ("SP_Country_insert1",cmd);

                if (n>0)
                {
                    return n ;
                }
                else
                {
                    return 0;
                }


            }
            catch (Exception ex)
            {
                return -1 ;
            }
        }

        /// <summary>
        /// Country write through SP_Country_insert2 that adds the alpha and numeric country codes,
        /// account type, two flags, IBAN length and format, Status, and three child lists. Each
        /// DataTable is sent as an XML string rather than a table-valued parameter.
        /// </summary>
        public int CountryProcessNew(int Ccode, string Code, string Name, int Order, string Region, string Capital, string Currency, int MadeBy, int ModiBy, string Operation,
            string AlphaCouCode,int NumCouCode,int AccType,int IRFlag,int OTFlag,long TotlDigIBAN,string StatChaIBAN, DataTable DtCurritem, DataTable DtRoutypitem,
            DataTable DtIDTypitem,int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                objComCls.NewConnection();

                // These conversions run after NewConnection and inside the try. An exception from
                // any of them returns -1 before the procedure runs.
                string xmlString = objComCls.ConvertDataTableToXML(DtCurritem);
                string xmlStringRoutyp = objComCls.ConvertDataTableToXML(DtRoutypitem);
                string xmlStringIDtyp = objComCls.ConvertDataTableToXML(DtIDTypitem);

                cmd.Parameters.AddWithValue("@COU_CODE", Code);
                cmd.Parameters.AddWithValue("@COU_NME", Name);
                cmd.Parameters.AddWithValue("@COU_NO", Order);
                cmd.Parameters.AddWithValue("@COU_RG", Region);
                cmd.Parameters.AddWithValue("@COU_CAP", Capital);
                cmd.Parameters.AddWithValue("@COU_CURR", Currency);
                cmd.Parameters.AddWithValue("@COU_MADEBY", MadeBy);
                cmd.Parameters.AddWithValue("@COU_MODIBY", ModiBy);
                cmd.Parameters.AddWithValue("@COU_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@COU_ALPHA3COUCODE", AlphaCouCode);
                cmd.Parameters.AddWithValue("@COU_NUMCOUCODE", NumCouCode);
                cmd.Parameters.AddWithValue("@COU_ACCOUNTTYPE", AccType);
                cmd.Parameters.AddWithValue("@COU_IRFlag", IRFlag);
                cmd.Parameters.AddWithValue("@COU_OTFlag", OTFlag);
                // TotlDigIBAN is a long, so AddWithValue sends it as bigint.
                cmd.Parameters.AddWithValue("@COU_TotalDigIBAN", TotlDigIBAN);
                cmd.Parameters.AddWithValue("@COU_TTALSTATIBAN", StatChaIBAN);
                cmd.Parameters.AddWithValue("@xmlString", xmlString);
                cmd.Parameters.AddWithValue("@xmlStringRoutyp", xmlStringRoutyp);
                cmd.Parameters.AddWithValue("@xmlStringIDtyp", xmlStringIDtyp);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.Parameters.AddWithValue("@operation", Operation);

                // Positive counts pass through, 0 or negative become 0, and an exception becomes
                // -1.
                int n = objComCls.ExecuteQuery("SP_Country_insert2", cmd);

                if (n > 0)
                {
                    return n;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }


        /// <summary>
        /// Unlike the other fetch methods, this returns a DataSet via SpDsTbl from
        /// SP_GETCOUNTRYDETNEW, so more than one result set can reach the caller as separate
        /// tables. It returns null on exception.
        /// </summary>
        public System.Data.DataSet FetchCountryDet(int ccode, string code)
        {
            try 
		        { 
                     SqlCommand cmd = new SqlCommand ();
                     cmd.CommandType = CommandType.StoredProcedure;
                     cmd.Parameters .AddWithValue ("@COU_CCODE",ccode);
                     cmd.Parameters .AddWithValue ("@COU_CODE",code);
                     return objComCls.SpDsTbl("SP_GETCOUNTRYDETNEW", cmd);
                }
		        
                catch (Exception ex)
		        {
                    return null;
		        }
        }

        public System.Data.DataTable SearchCountry(int ccode, string code, string Name, int status, string Region)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", Name);
                cmd.Parameters.AddWithValue("@STATUS", status);
                cmd.Parameters.AddWithValue("@REGION", Region);

                return objComCls.SpDtTbl("SP_FETCHCOUNTRYDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion
    }
}
