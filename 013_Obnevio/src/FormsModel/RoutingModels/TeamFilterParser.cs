/*
 * Picks the team members that pass an XPath filter. The team XML is wrapped for Saxon, and each
 * /team/member element is tested with the filter expression as its context item. The integer id
 * attributes of the passing members are collected. The result is the subset of the given
 * team_member list whose ids were collected, in that list's order rather than the XML's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Saxon.Api;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils.Logs;

namespace FormsModel.RoutingModels
{
    public interface ITeamFilterParser
    {
        List<team_member> ParseAndApplyTeamFilter(XmlDocument inputXml, string xpathExpression, List<team_member> teamMembers);
    }

    public class TeamFilterParser : ITeamFilterParser
    {
        public List<team_member> ParseAndApplyTeamFilter(XmlDocument inputXml, string xpathExpression, List<team_member> teamMembers)
        {
            List<int> memberIdsToAssign = new List<int>();

            Processor processor = new Processor();
            XdmNode docWrapper = processor.NewDocumentBuilder().Wrap(inputXml);
            XPathCompiler xPathCompiler = processor.NewXPathCompiler();
            XdmValue memberXmlNodes = xPathCompiler.Evaluate("/team/member", docWrapper);
            try
            {
                foreach (XdmItem memberXmlItem in memberXmlNodes)
                {
                    // EvaluateSingle yields null for an empty result, so that member is skipped.
                    XdmItem filterResult = xPathCompiler.EvaluateSingle(xpathExpression, memberXmlItem);
                    XdmNode memberXmlElement = memberXmlItem as XdmNode;
                    // A member passes only when the result's string form is exactly true or
                    // exactly manager="-1"; false or any other value drops it.
                    if (memberXmlElement != null && filterResult != null && (filterResult.ToString() == "true" || filterResult.ToString() == "manager=\"-1\""))
                    {
                        // A missing or non-integer id attribute drops the member even when the
                        // filter passed.
                        if (int.TryParse(memberXmlElement.GetAttributeValue(new QName("id")), out int id))
                        {
                            memberIdsToAssign.Add(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.TeamFilterTransformError);
            }
            return teamMembers.Where(m => memberIdsToAssign.Contains(m.id)).ToList();
        }
    }
}
