/*
 * Turns an entry link type into a LfDocLinkDC through a delegate that GenerateConvertorFucntion
 * builds once. Convert only calls that delegate, so it throws a NullReferenceException if
 * generation has not run. Which properties are copied is fixed at generation time from the
 * selection list.
 */
using Obnevio.Forms.Api.InternalObject;
using Obnevio.RepositoryAccess;
using System;
using System.Collections.Concurrent;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    public class LfDocLinkConvertor : ILFConvertor<IEntryLinkTypeInfo, LfDocLinkDC>
    {
        private Func<IEntryLinkTypeInfo, LfDocLinkDC> ConvertLinkTypeInfoToDocLinkDCFunction;
        public LfDocLinkDC Convert(IEntryLinkTypeInfo lfInfo)
        {
            return ConvertLinkTypeInfoToDocLinkDCFunction(lfInfo);
        }

        public void GenerateConvertorFucntion(string[] elementsSelected)
        {
            // Starts as a no-op. Each += appends a step, and invoking the multicast delegate runs
            // the steps in the order they were appended.
            var actionBuilder = new Action<IEntryLinkTypeInfo, LfDocLinkDC>((entryTypeInfo,docLinkDC) => { return; });
            // This instance is passed only to PropertyHelper.IsSelected together with each
            // property selector. It is never returned.
            var lfDocLinkDC = new LfDocLinkDC();
            if (elementsSelected == null || PropertyHelper.IsSelected(lfDocLinkDC, d => d.ID, elementsSelected))
            {
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.ID = entryTypeInfo.Id; };
            }
            else
            {
                // Unselected properties are still written, with 0 or the empty string, so every
                // output sets the same members.
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.ID = 0; };
            }

            if (elementsSelected == null || PropertyHelper.IsSelected(lfDocLinkDC, d => d.Target, elementsSelected))
            {
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.Target = entryTypeInfo.TargetLabel; };
            }
            else
            {
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.Target = ""; };
            }

            if (elementsSelected == null || PropertyHelper.IsSelected(lfDocLinkDC, d => d.Source, elementsSelected))
            {
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.Source = entryTypeInfo.SourceLabel; };
            }
            else
            {
                actionBuilder += (IEntryLinkTypeInfo entryTypeInfo, LfDocLinkDC docLinkDC) => { docLinkDC.Source = ""; };
            }

            // Each call builds a new LfDocLinkDC, so converted items share no state.
            ConvertLinkTypeInfoToDocLinkDCFunction = (IEntryLinkTypeInfo v) => { LfDocLinkDC lfInfo = new LfDocLinkDC(); actionBuilder(v, lfInfo); return lfInfo; };
        }
    }
}
