/*
 * Handles a posted alert request. When the first alert's trigger event resolves to T1, T2, T3 or
 * T4, it gathers proposal, intermediary and contact fields from the request and reformats the two
 * policy dates. It then passes twenty values to the Oracle stored procedure SP_INTIMATION_TRIGGER.
 * Database outcomes produce a small JSON status text, Success or Failure. Any other trigger event
 * gets an empty string and no database call.
 */
using System;
using System.ServiceModel;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;
using System.Globalization;

namespace AlertService
{
    public class Service1 : IService1
    {
        /// <summary>
        /// Runs once for each POST and keeps no state between calls; each call opens its own
        /// connection.
        /// </summary>
        public string GetData(JarvisAlertReq req)
        {
            // A null or empty alert_id_list throws here, before the try block, so the exception
            // leaves GetData instead of producing the Failure JSON.
            AlertIdList alertIdList = req.alert_id_list[0];

            // Compares, case-sensitively, the text after the first underscore. "X_T3" gives "T3"
            // and matches, while "X_T3_A" gives "T3_A" and does not. With no underscore, IndexOf
            // returns -1, so the whole value is compared and "T2" alone matches. A null
            // comms_trigger_event throws.
            if (alertIdList.comms_trigger_event.Substring(alertIdList.comms_trigger_event.IndexOf('_') + 1).Equals("T1")
                          || alertIdList.comms_trigger_event.Substring(alertIdList.comms_trigger_event.IndexOf('_') + 1).Equals("T2")
                          || alertIdList.comms_trigger_event.Substring(alertIdList.comms_trigger_event.IndexOf('_') + 1).Equals("T3")
                          || alertIdList.comms_trigger_event.Substring(alertIdList.comms_trigger_event.IndexOf('_') + 1).Equals("T4")
                          )
            {
                // The lines below assume ClickPss_Header, NewBusiness, proposer_details and at
                // least one intermidiaryDetails entry exist. A missing one throws outside the try
                // and escapes GetData.
                string DOCUMENT_ID = req.ClickPss_Header.document_id;
                string Delivery_Channel = req.ClickPss_Header.delivery_channel;
                string CHANNEL_ID = req.channel_id;
                string APPLICATION_NO = req.NewBusiness.proposal_number;
                string CUSTOMER_NAME = req.NewBusiness.proposer_details.full_name;
                IntermidiaryDetail intermidiaryDetail = req.NewBusiness.intermidiaryDetails[0];
                string INTERMEDIARY_CODE = intermidiaryDetail.intermed_code;
                string INTERMEDIARY_EMAIL_ID = intermidiaryDetail.itermediary_email_id;
                string POLICYHOLDER_EMAIL_ID = alertIdList.email_id;
                string CUST_CONTACT_NO = alertIdList.mobile_no;
                string PRODUCT_NAME = req.NewBusiness.registered_Product_Name;
                string PLAN_NAME = req.NewBusiness.plan;
                // The policyholder contact number and name reuse the customer values, so the
                // procedure receives each twice.
                string POLICYHOLDER_CONTACT_NO = CUST_CONTACT_NO;
                string PRODUCT_CODE = req.NewBusiness.product_code;
                string POLICYHOLDER_NAME = CUSTOMER_NAME;
                String MASTER_POLICY_NUMBER = req.NewBusiness.policy_number;
                
                // Input must be exactly dd/MM/yyyy; null throws ArgumentNullException and other
                // text throws FormatException, both outside the try. Output is the day, a
                // three-letter English month and a two-digit year, joined by hyphens.
                string COVERAGE_START_DATE = DateTime.ParseExact(req.NewBusiness.policy_effective_date, "dd/MM/yyyy", CultureInfo.InvariantCulture)
                    .ToString("dd-MMM-yy", CultureInfo.InvariantCulture);
                string COVERAGE_END_DATE = DateTime.ParseExact(req.NewBusiness.policy_expiry_date, "dd/MM/yyyy", CultureInfo.InvariantCulture)
                    .ToString("dd-MMM-yy", CultureInfo.InvariantCulture);
                // Same suffix the condition tested, so here it is always one of T1 to T4.
                string INTIMATION_TYPE = alertIdList.comms_trigger_event.Substring(alertIdList.comms_trigger_event.IndexOf('_') + 1);
                string INTERMEDIARY_CONTACT_NO = intermidiaryDetail.intermed_mobile_number;
               
                // A missing conOracle entry makes the indexer return null, so this line throws
                // before any connection exists.
                String connString = ConfigurationManager.ConnectionStrings["conOracle"].ConnectionString;
                using (OracleConnection connection = new OracleConnection(connString))
                {
                    try
                    {
                        // Opening inside the try means an unreachable database yields the Failure
                        // JSON.
                        connection.Open();
                        using (OracleCommand cmd = new OracleCommand("SP_INTIMATION_TRIGGER", connection))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            // Values pair with the procedure's parameters in the order they are
                            // added. Inserting or moving a line shifts every later value onto the
                            // wrong parameter.
                            cmd.Parameters.Add("v_DOCUMENT_ID", OracleDbType.Varchar2).Value = DOCUMENT_ID;
                            cmd.Parameters.Add("v_DELIVERY_CHANNEL", OracleDbType.Varchar2).Value = Delivery_Channel;
                            cmd.Parameters.Add("v_CHANNEL_ID", OracleDbType.Varchar2).Value = CHANNEL_ID;
                            cmd.Parameters.Add("v_APPLICATION_NO", OracleDbType.Varchar2).Value = APPLICATION_NO;
                            // These parameter names end with a space; the values bind by position, so
                            // the names are not sent.
                            cmd.Parameters.Add("v_CUSTOMER_NAME ", OracleDbType.Varchar2).Value = CUSTOMER_NAME;
                            cmd.Parameters.Add("v_INTERMEDIARY_CODE", OracleDbType.Varchar2).Value = INTERMEDIARY_CODE;
                            cmd.Parameters.Add("v_INTERMEDIARY_EMAIL_ID", OracleDbType.Varchar2).Value = INTERMEDIARY_EMAIL_ID;
                            cmd.Parameters.Add("v_POLICYHOLDER_EMAIL_ID ", OracleDbType.Varchar2).Value = POLICYHOLDER_EMAIL_ID;
                            cmd.Parameters.Add("v_CUST_CONTACT_NO", OracleDbType.Varchar2).Value = CUST_CONTACT_NO;
                            cmd.Parameters.Add("v_PRODUCT_NAME", OracleDbType.Varchar2).Value = PRODUCT_NAME;
                            cmd.Parameters.Add("v_PLAN_NAME", OracleDbType.Varchar2).Value = PLAN_NAME;
                            cmd.Parameters.Add("v_POLICYHOLDER_CONTACT_NO", OracleDbType.Varchar2).Value = POLICYHOLDER_CONTACT_NO;
                            cmd.Parameters.Add("v_PRODUCT_CODE", OracleDbType.Varchar2).Value = PRODUCT_CODE;
                            cmd.Parameters.Add("v_POLICYHOLDER_NAME ", OracleDbType.Varchar2).Value = POLICYHOLDER_NAME;
                            cmd.Parameters.Add("v_COVERAGE_START_DATE", OracleDbType.Varchar2).Value = COVERAGE_START_DATE;
                            cmd.Parameters.Add("v_COVERAGE_END_DATE", OracleDbType.Varchar2).Value = COVERAGE_END_DATE;
                            cmd.Parameters.Add("v_INTIMATION_TYPE", OracleDbType.Varchar2).Value = INTIMATION_TYPE;
                            cmd.Parameters.Add("v_MASTER_POLICY_NUMBER", OracleDbType.Varchar2).Value = MASTER_POLICY_NUMBER;
                            // The premium goes straight from the request as Varchar2, with no
                            // conversion here.
                            cmd.Parameters.Add("v_PREMIUM", OracleDbType.Varchar2).Value = req.NewBusiness.total_gross_premium;
                            cmd.Parameters.Add("v_INTERMEDIARY_CONTACT_NO", OracleDbType.Varchar2).Value = INTERMEDIARY_CONTACT_NO;
                            // Rows affected or any procedure output are ignored. Finishing without
                            // an exception is what counts as success.
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from opening, binding or executing go only to the console;
                        // the caller sees just Failure.
                        Console.WriteLine(ex.Message);

                        return "{\r\n\"status\":\"Failure\"\r\n}";
                    }
                    finally
                    {
                        // Runs on both the Success and Failure paths, before the using block
                        // disposes the connection.
                        connection.Close();
                    }
                    // Reached only when the try finished. The status text embeds CRLF line breaks.
                    return "{\r\n\"status\":\"Success\"\r\n}";
                }
            }
            else
            {
                // Other trigger events are answered with an empty string.
                return string.Empty;

            }

        }
    }
}
