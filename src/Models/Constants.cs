namespace TALTAREL.Models
{
    /// <summary>
    /// Values of the failure response the web service gives before a request reaches its helper.
    /// </summary>
    public static class Constants
    {
        public const int FAILURE_CODE = 2;
        public const string FAILURE_MESSAGE = "FAILURE";
        public const string INVALID_REQUEST = "Invalid Request";
    }
}
