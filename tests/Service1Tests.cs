/*
 * Tests Service1 end to end over HTTP. xUnit builds a new instance for each test, so every test
 * gets its own host, opened in the constructor and closed in Dispose. Each test posts a JSON
 * request built from one template and then reads INTIMATION_TRIGGER through Npgsql with the
 * conOracle connection string to see what the service stored.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using Npgsql;
using Xunit;

namespace AlertService.Tests
{
    /// <summary>
    /// Hosts Service1 as the host program does and POSTs JSON to /DbPushService. Each request gets a
    /// document id of its own, so rows left by earlier runs don't matter.
    /// </summary>
    public class Service1Tests : IDisposable
    {
        private readonly WebServiceHost host;
        private readonly Uri address;

        public Service1Tests()
        {
            // Binding to port 0 makes the OS pick a free port. The listener is stopped before the
            // host opens so the host can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            listener.Stop();
            host = new WebServiceHost(typeof(Service1), address);
            host.Open();
        }

        public void Dispose() => host.Close();

        /// <summary>
        /// The JSON is written with single quotes, which are then all turned into double quotes, so
        /// no argument may hold a quote. The defaults make a valid ALERT_T3 request with dates in
        /// dd/MM/yyyy.
        /// </summary>
        private static string Request(string documentId, string trigger = "ALERT_T3",
            string startDate = "05/03/2024", string mobile = "9876543210") =>
            ("{'channel_id':'CH1','ClickPss_Header':{'document_id':'" + documentId + "','delivery_channel':'EMAIL'}," +
            "'alert_id_list':[{'comms_trigger_event':'" + trigger + "','email_id':'holder@example.com','mobile_no':'" + mobile + "'}]," +
            "'NewBusiness':{'proposal_number':'APP1','proposer_details':{'full_name':'Asha Rao'}," +
            "'intermidiaryDetails':[{'intermed_code':'IC7','itermediary_email_id':'agent@example.com','intermed_mobile_number':'9000000001'}]," +
            "'registered_Product_Name':'Health Plus','plan':'Gold','product_code':'HP1','policy_number':'POL9'," +
            "'policy_effective_date':'" + startDate + "','policy_expiry_date':'04/03/2025','total_gross_premium':'1234.50'}}")
            .Replace('\'', '"');

        private string Post(string json)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(new Uri(address, "DbPushService"), json);
            }
        }

        private static string[] Row(string documentId)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["conOracle"].ConnectionString))
            using (var command = new NpgsqlCommand("SELECT * FROM INTIMATION_TRIGGER WHERE DOCUMENT_ID = @id", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("id", documentId);
                using (var reader = command.ExecuteReader())
                {
                    // Returns null when no row has this document id, which is how the tests check
                    // that nothing was written. Only the first matching row is read.
                    if (!reader.Read()) return null;
                    var row = new string[reader.FieldCount];
                    // Each column is read as text, in table order.
                    for (int i = 0; i < row.Length; i++) row[i] = reader.GetString(i);
                    return row;
                }
            }
        }

        [Fact]
        public void TriggerT3_WritesTheMappedRowAndAnswersSuccess()
        {
            string id = Guid.NewGuid().ToString();
            Assert.Equal("\"{\\r\\n\\\"status\\\":\\\"Success\\\"\\r\\n}\"", Post(Request(id)));
            // The expected row follows the service's mapping: the mobile number and the full name
            // each appear twice, 05/03/2024 becomes 05-Mar-24, and ALERT_T3 becomes T3.
            Assert.Equal(new[] { id, "EMAIL", "CH1", "APP1", "Asha Rao", "IC7", "agent@example.com",
                "holder@example.com", "9876543210", "Health Plus", "Gold", "9876543210", "HP1", "Asha Rao",
                "05-Mar-24", "04-Mar-25", "T3", "POL9", "1234.50", "9000000001" }, Row(id));
        }

        [Fact]
        public void OtherTrigger_AnswersEmptyAndWritesNothing()
        {
            string id = Guid.NewGuid().ToString();
            // A trigger other than ALERT_T3 gets an empty JSON string back.
            Assert.Equal("\"\"", Post(Request(id, trigger: "ALERT_T5")));
            Assert.Null(Row(id));
        }

        [Fact]
        public void Errors_BadDateFaultsAndRefusedValueAnswersFailure()
        {
            string id = Guid.NewGuid().ToString();
            // An ISO date instead of dd/MM/yyyy makes the service fault with HTTP 500.
            var fault = Assert.Throws<WebException>(() => Post(Request(id, startDate: "2024-03-05")));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)fault.Response).StatusCode);
            Assert.Null(Row(id));

            // A 40-digit mobile number is refused by the database, and the reply contains Failure.
            // The same id is reused because no row was written for it.
            Assert.Contains("Failure", Post(Request(id, mobile: new string('9', 40))));
            Assert.Null(Row(id));
        }
    }
}
