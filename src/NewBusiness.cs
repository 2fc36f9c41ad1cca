using System.Collections.Generic;
using System.Web;

namespace AlertService
{
    /// <summary>
    /// Policy section of the request. The dates are text in dd/MM/yyyy, parsed by Service1.
    /// </summary>
    public class NewBusiness
    {
        public string proposal_number { get; set; }
        public ProposerDetails proposer_details { get; set; }
        public List<IntermidiaryDetail> intermidiaryDetails { get; set; }
        public string registered_Product_Name { get; set; }
        public string plan { get; set; }
        public string product_code { get; set; }
        public string policy_number { get; set; }
        public string policy_effective_date { get; set; }
        public string policy_expiry_date { get; set; }
        public string total_gross_premium { get; set; }
    }
}
