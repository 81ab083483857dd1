/*
 * Builds the four converters. Each one is set up right after construction by its
 * GenerateConvertorFucntion call with the caller's selection list, so the returned converter is
 * ready for Convert. A null selection makes any of them fill every property.
 */
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    public class LFConvertorFactory : ILFConvertorFactory
    {
        public LfFieldConvertor CreateFieldConvertor(string[] elementsSelected, Session s)
        {
            var converter = new LfFieldConvertor();
            converter.GenerateConvertorFucntion(elementsSelected, s);
            return converter;
        }

        public LfTemplateConvertor CreateTemplateConvertor(string[] elementsSelected, Session s, bool accessRight)
        {
            var converter = new LfTemplateConvertor();
            // The factory passes itself so that the template converter creates its nested field
            // converter through this same factory.
            converter.GenerateConvertorFucntion(this, elementsSelected, s, accessRight);
            return converter;
        }

        /// <summary>
        /// The volume and document-link converters take no session because they copy only values
        /// already on the source object.
        /// </summary>
        public LfVolumnConvertor CreateVolumnConvertor(string[] elementsSelected)
        {
            var converter = new LfVolumnConvertor();
            converter.GenerateConvertorFucntion(elementsSelected);
            return converter;
        }

        public LfDocLinkConvertor CreateDocLinkConvertor(string[] elementsSelected)
        {
            var converter = new LfDocLinkConvertor();
            converter.GenerateConvertorFucntion(elementsSelected);
            return converter;
        }
    }
}
