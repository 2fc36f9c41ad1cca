/*
 * Plain string holder for a name, a bank account number and an ifsc value.
 */
using System.Web;

namespace AlertService
{
    public class PenDropReq
    {
        public string name { get; set; }
        public string bankAccountNumber { get; set; }
        public string ifsc { get; set; }

    }
}
