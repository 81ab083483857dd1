using FormsDataObjects.SaveToObnevio;
using Obnevio.Forms.CommonUtils.Exceptions;
using System.ServiceModel;

namespace FormsModel.SharedContracts
{
    [ServiceContract]
    public interface ISaveToObnevioService: IServiceContract
    {
        /// <summary>
        /// This is a one way call
        /// If the caller does not need to know the folder path in which the file is saved, call this this version of SaveFileToObnevio
        /// It is faster because the call does not wait for the response
        /// </summary>
        /// <param name="repositoryConfiguration"></param>
        /// <param name="fileName"></param>
        [OperationContractAttribute(IsOneWay =true)]
        void SaveFileToObnevio(STLConf repositoryConfiguration, string fileName);
    }
}
