/// <summary>
/// Request carrying signature, service name, date stamp, company code and device ID, with no other
/// fields.
/// </summary>
public class FetchContactusRequest
{
    public string signature { get; set; }
    public string serviceName { get; set; }
    public string dateStamp { get; set; }
    public string CompanyCode { get; set; }
    public string DeviceID { get; set; }
    
}
