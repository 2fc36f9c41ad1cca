using System.Web;

namespace AlertService
{
    /// <summary>
    /// One entry of alert_id_list; Service1 reads the first entry only.
    /// </summary>
    public class AlertIdList
    {
        public string comms_trigger_event { get; set; }
        public string email_id { get; set; }
        public string mobile_no { get; set; }
    }
}
