using System;
using System.ServiceModel.Web;

namespace AlertService.Host
{
    /// <summary>
    /// Does IIS's part: serves Service1 at the base address given as the first argument until Enter.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var address = new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/");
            using (var host = new WebServiceHost(typeof(Service1), address))
            {
                host.Open();
                Console.WriteLine("Listening on " + address);
                Console.ReadLine();
            }
        }
    }
}
