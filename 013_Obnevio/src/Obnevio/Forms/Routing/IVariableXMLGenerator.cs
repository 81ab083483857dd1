/*
 * Contract for building form data as XML: the latest values for a submission, optionally with
 * separators, or an empty submission document.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Xml.Linq;

namespace Obnevio.Forms.Routing
{
    public interface IVariableXMLGenerator
    {
        XDocument GetLatestDataBySubmission(int mainInstanceId, int? formId, int? submissionId, cf_user_snapshot initiator = null, DateTime? initiatedTime = null, bool includeSeparators = false);
        XDocument GenerateEmptySubmissionXml();
    }
}
