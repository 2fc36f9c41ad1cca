/*
 * Proposer record carried inside the request's NewBusiness part. Nearly every field is a string,
 * so dates, flags and numbers arrive as text and nothing here checks them. Service1.GetData reads
 * only full_name from it.
 */
using System.Collections.Generic;
using System.Web;

namespace AlertService
{
    public class ProposerDetails
    {
        public string apply_for_eia_account { get; set; }
        /// <summary>
        /// Lists keep their default null when the key is missing from the JSON, so callers must
        /// check for null before iterating.
        /// </summary>
        public List<Bankaccountdetail> bankaccountdetails { get; set; }
        public string ceo_club_advisor_customer { get; set; }
        /// <summary>
        /// Typed as object, so any JSON value binds here and users must check its runtime type.
        /// </summary>
        public object company { get; set; }
        public string country_of_origin { get; set; }
        public string country_of_residence { get; set; }
        /// <summary>
        /// Kept as text with no format fixed here. The policy dates, by contrast, are parsed as
        /// dd/MM/yyyy by GetData.
        /// </summary>
        public string date_of_birth { get; set; }
        public string do_you_have_any_eia_account_no { get; set; }
        public string eia_account_number { get; set; }
        public string eia_account_with { get; set; }
        public string employee_id { get; set; }
        public string first_name { get; set; }
        /// <summary>
        /// GetData sends this one value as both the customer name and the policyholder name.
        /// </summary>
        public string full_name { get; set; }
        public string gender { get; set; }
        public string gst_registration_type { get; set; }
        public string hni_customer { get; set; }
        public string id_number { get; set; }
        public string id_type { get; set; }
        public string employee_discount_y_n { get; set; }
        public string last_name { get; set; }
        public string marital_status { get; set; }
        public string middle_name { get; set; }
        public string nationality { get; set; }
        public string occupation { get; set; }
        public string pan_number { get; set; }
        public string adhar_number { get; set; }
        public string partner_customer_id { get; set; }
        public string partner_customer_type { get; set; }
        public string party_code { get; set; }
        public string party_status { get; set; }
        public string party_type { get; set; }
        public string priority_customer { get; set; }
        public string priority_customer_remarks { get; set; }
        public string repository_name { get; set; }
        public string sensitive_customer { get; set; }
        public string series_number_of_gst { get; set; }
        public string state { get; set; }
        public string title { get; set; }
        public string type_of_account { get; set; }
        public string mailing_same_as_primary_address { get; set; }
        public string educational_qualification { get; set; }
        public string alternate_number { get; set; }
        public List<Addressdetail> addressdetails { get; set; }
        public List<Iddetail> iddetails { get; set; }
    }
}
