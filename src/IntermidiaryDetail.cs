using System.Web;

namespace AlertService
{
    /// <summary>
    /// One intermediary; the property names match the incoming keys, spelling included.
    /// </summary>
    public class IntermidiaryDetail
    {
        public string intermed_code { get; set; }
        public string itermediary_email_id { get; set; }
        public string intermed_mobile_number { get; set; }
    }
}
