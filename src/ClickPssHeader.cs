using System.Web;

namespace AlertService
{
    /// <summary>
    /// Header section bound from the ClickPss_Header key.
    /// </summary>
    public class ClickPssHeader
    {
        public string document_id { get; set; }
        public string delivery_channel { get; set; }
    }
}
