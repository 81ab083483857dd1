/*
 * Factory contract that builds four convertor types from selected element names; the field and
 * template convertors also need a Session, and the template one takes an access-right flag.
 */
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    
    public interface ILFConvertorFactory
    {
        LfFieldConvertor CreateFieldConvertor(string[] elementsSelected, Session s);
        LfTemplateConvertor CreateTemplateConvertor(string[] elementsSelected, Session s,bool accessRight);
        LfVolumnConvertor CreateVolumnConvertor(string[] elementsSelected);
        LfDocLinkConvertor CreateDocLinkConvertor(string[] elementsSelected);
    }
}
