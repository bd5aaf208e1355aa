/*
 * Request and response shapes for sending a problem report: the API key wraps a report about a
 * subject given by number and URL, with contact details, and a success flag comes back.
 */
namespace Quaterio.Shared.Dto
{
    public class ProblemReportRequest
    {
        public string ApiKey { get; set; }
        public ProblemReportDto ProblemReport { get; set; }
    }

    public class ProblemReportDto
    {
        public string SubjectNumber { get; set; }
        public string SubjectUrl { get; set; }
        public ProblemReportSubjectType SubjectType { get; set; }
        public string ContactEmail { get; set; }
        public string ContactName { get; set; }
        public string Details { get; set; }
    }

    public enum ProblemReportSubjectType
    {
        /// <summary>
        /// Lesson is the only subject kind defined here.
        /// </summary>
        Lesson
    }

    public class ProblemReportResponse
    {
        public bool Success { get; set; }
    }
}
