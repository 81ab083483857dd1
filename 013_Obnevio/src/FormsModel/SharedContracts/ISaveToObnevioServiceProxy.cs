/*
 * Proxy with one operation that saves a named file using an STLConf repository configuration.
 */
using FormsDataObjects.SaveToObnevio;
using Obnevio.Forms.DataObjects;

namespace FormsModel.SharedContracts
{
    public interface ISaveToObnevioServiceProxy
    {
        void SaveFileToObnevio(STLConf repositoryConfiguration, string fileName);
    }
}
