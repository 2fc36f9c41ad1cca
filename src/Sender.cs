/*
 * Header block of five strings, including a creation time kept as text.
 */
using System.Web;

namespace AlertService
{
    public class Sender
    {
        public string LogicalID { get; set; }
        public string TaskID { get; set; }
        public string ReferenceID { get; set; }
        public string CreationDateTime { get; set; }
        public string TODID { get; set; }
    }
}
