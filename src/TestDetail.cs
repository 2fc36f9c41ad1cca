/*
 * A test category with a list of test IDs of any type.
 */
using System.Collections.Generic;
using System.Web;

namespace AlertService
{
    public class TestDetail
    {
        public string testCategory { get; set; }
        public List<object> testIds { get; set; }
    }
}
