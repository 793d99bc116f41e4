/*
 * Returns parameter data in separate lists: bank and branch edit settings, three field-definition
 * lists, pickup locations, agents and relations, plus an ApiResponseData and a fetch-time string.
 * BankBranchEdit holds a code with the ISBANKEDIT and ISBREDIT strings. Each field-definition
 * entry holds an ID, a control, a name and two flag strings.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchParameterResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<BankBranchEdit> BankBranchEdit { get; set; }
        public List<PersonalDetails> PersonalDetails { get; set; }
        public List<IDDetails> IDDetails { get; set; }
        public List<PersonalAccountDetails> PersonalAccountDetails { get; set; }
        public List<PickupLocation> PickupLocation { get; set; }
        public List<AgentList> AgentListData { get; set; }
        public List<RELATION> Relation { get; set; }

        protected internal FetchParameterResponse()
        {
        }
    }

    public class BankBranchEdit
    {
        public string Code { get; set; }
        public string ISBANKEDIT { get; set; }
        public string ISBREDIT { get; set; }
    }

    /// <summary>
    /// PersonalDetails, IDDetails and PersonalAccountDetails declare the same five string members
    /// but are distinct types. An entry from one list therefore cannot be assigned to another
    /// without copying its fields.
    /// </summary>
    public class PersonalDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }

    }

    public class IDDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }

    }
    public class PersonalAccountDetails
    {
        public string FLD_ID { get; set; }
        public string FLD_CTRL { get; set; }
        public string FLD_NME { get; set; }
        public string VBEN_FLAG { get; set; }
        public string MBEN_FLAG { get; set; }

    }
}
