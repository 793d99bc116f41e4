/*
 * One notification row in which even isRead, NotificationCount and SortOrder are strings. Sorting
 * by SortOrder without parsing compares text, which places "10" before "9".
 */
namespace TALTAREL.MobHelper
{
    public class Notification
    {
        public string slno { get; set; }
        public string isRead { get; set; }
        public string createdON { get; set; }
        public string createdTime { get; set; }
        public string msgType { get; set; }
        public string msg { get; set; }
        public string NotificationCount { get; set; }
        public string SortOrder { get; set; }
    }
}
