/*
 * Response shape with two contact strings (conatctus and ContactUSMob), a fetch time and the
 * shared ApiResponse status block; only code in this assembly or a subclass can construct it.
 */
using TALTAREL.MobHelper;

public class FetchContactusResponse
{
    public string latestDataFetchTime { get; set; }
    public ApiResponseData ApiResponse { get; set; }
    public string conatctus { get; set; }
    public string ContactUSMob { get; set; }
    protected internal FetchContactusResponse()
    {
    }
}
