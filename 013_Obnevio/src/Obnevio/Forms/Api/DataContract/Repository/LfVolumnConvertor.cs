/*
 * Converts volume info into LfVolumeDC through a delegate that GenerateConvertorFucntion composes
 * once from the selection list, so Convert must not run before it. A null selection copies both
 * Name and ID. An unselected Name becomes the empty string and an unselected ID becomes 0.
 */
using Obnevio.Forms.Api.InternalObject;
using Obnevio.RepositoryAccess;
using System;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    public class LfVolumnConvertor : ILFConvertor<VolumeInfo, LfVolumeDC>
    {
        private Func<VolumeInfo, LfVolumeDC> ConvertVolumnInfoToVolumnDCFunction;
        public LfVolumeDC Convert(VolumeInfo lfInfo)
        {
            return ConvertVolumnInfoToVolumnDCFunction(lfInfo);
        }

        public void GenerateConvertorFucntion(string[] elementsSelected)
        {
            var actionBuilder = new Action<VolumeInfo, LfVolumeDC>((volInfo,volDC) => { return;});
            var lfVolumeDC = new LfVolumeDC();
            // The selection is checked here once, not on each conversion, so a different selection
            // needs a new generation.
            if (elementsSelected == null || PropertyHelper.IsSelected(lfVolumeDC, v => v.Name, elementsSelected))
            {
                actionBuilder += (VolumeInfo volInfo, LfVolumeDC volDC) => { volDC.Name = volInfo.Name; };
            }
            else
            {
                actionBuilder += (VolumeInfo volInfo, LfVolumeDC volDC) => { volDC.Name = ""; };
            }

            if (elementsSelected == null || PropertyHelper.IsSelected(lfVolumeDC, v => v.ID, elementsSelected))
            {
                actionBuilder += (VolumeInfo volInfo, LfVolumeDC volDC) => { volDC.ID = volInfo.Id; };
            }
            else
            {
                actionBuilder += (VolumeInfo volInfo, LfVolumeDC volDC) => { volDC.ID = 0; };
            }

            // A new LfVolumeDC on each call keeps the converted volumes independent of one
            // another.
            ConvertVolumnInfoToVolumnDCFunction = (VolumeInfo v) => { LfVolumeDC lfInfo = new LfVolumeDC(); actionBuilder(v, lfInfo); return lfInfo; };
        }
    }
}
