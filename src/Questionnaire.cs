/*
 * One question with its answer and code, all kept as strings.
 */
using System.Web;

namespace AlertService
{
    public class Questionnaire
    {
        public string question { get; set; }
        public string answer { get; set; }
        public string question_code { get; set; }
    }
}
