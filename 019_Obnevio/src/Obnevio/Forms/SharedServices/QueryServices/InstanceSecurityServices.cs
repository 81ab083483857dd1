/*
 * Decides whether the current logon user may view the action history of a step within a main
 * instance. The user must exist and the main instance is loaded by id. A missing instance raises
 * FormNotFound. Otherwise the access calculator receives the context, instance, process id, step
 * id, user id and SID.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class InstanceSecurityServices : ApiQueryServices
    {
        InstanceQueryObject _InstanceQueryObject;

        public InstanceSecurityServices(IWebApiContext webApiContext)
            : base(webApiContext)
        {
            _InstanceQueryObject = new InstanceQueryObject();
        }

        /// <param name="processId">is needed, when (1) main instance is collaboration; (2) main instance is master, step is side process step.</param>
        public bool CheckActionHistoryAccessRight(int mainInstanceId, int? processId, int stepId)
        {
            IEntityContext appContext = _WebApiContext.AppContext;
            CymeTixUser currentLogonUser = _WebApiContext.CurrentLogonUserStub;
            if (currentLogonUser == null)
                throw new ArgumentNullException("currentLogonUser");

            // Loads the instance through the query object created once in the constructor.
            cf_bp_main_instances mainInstance = _InstanceQueryObject.DoViewQueryByKey(mainInstanceId, null, null, appContext);

            if (mainInstance == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormNotFound);
            }
            // processId may be null and is passed to the calculator unchanged.
            return Obnevio.Forms.CommonUtils.CymeTixActionHistoryAccessCalculator.Calculate(_WebApiContext.AppContext, mainInstance, processId, stepId, currentLogonUser.UserId, currentLogonUser.SID);
        }

        

    }
}
