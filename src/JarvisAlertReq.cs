/*
 * Request body built from the JSON posted to /DbPushService. Each property name matches its JSON
 * key exactly as written, underscores included.
 */
using System.Collections.Generic;
using System.Web;

namespace AlertService
{
    public class JarvisAlertReq
    {
        public string policy_id { get; set; }
        public string application_number { get; set; }
        /// <summary>
        /// Service1.GetData reads only the first entry and needs at least one.
        /// </summary>
        public List<AlertIdList> alert_id_list { get; set; }
        public string channel_id { get; set; }
        public string request_id { get; set; }
        public string field_1 { get; set; }
        public string device_token { get; set; }
        public string app_member_id { get; set; }
        public Metadata Metadata { get; set; }
        public ClickPssHeader ClickPss_Header { get; set; }
        public NewBusiness NewBusiness { get; set; }
    }
}
