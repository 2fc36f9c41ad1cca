/*
 * One document requirement: its name, code and status, who created and changed it and when, and
 * several type and flag values, all as text.
 */
using System.Web;

namespace AlertService
{
    public class RequirementDetail
    {
        public string requirement_doc_name { get; set; }
        public string requirement_doc_code { get; set; }
        public string requirement_status { get; set; }
        public string requirement_created_by { get; set; }
        public string requirement_modified_by { get; set; }
        /// <summary>
        /// Created and modified dates stay as strings with no format enforced.
        /// </summary>
        public string requirement_created_date { get; set; }
        public string requirement_modified_date { get; set; }
        public string requirement_mandatory { get; set; }
        public string requirement_reqtype { get; set; }
        public string requirement_reqflag { get; set; }
        public string requirement_requiredin { get; set; }
        public string requirement_reqdtls { get; set; }
        /// <summary>
        /// These two are object, so whatever JSON value arrives is kept untyped.
        /// </summary>
        public object requirement_remarks { get; set; }
        public object requirement_deficient_indicator { get; set; }
        public string requirement_generation_remarks { get; set; }
    }


}
