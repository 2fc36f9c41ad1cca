using System.Web;

namespace AlertService
{
    /// <summary>
    /// Request section that Service1 does not read.
    /// </summary>
    public class Metadata
    {
    }
}
