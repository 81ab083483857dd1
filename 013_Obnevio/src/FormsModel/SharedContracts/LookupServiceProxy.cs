/*
 * Client wrapper that fetches field values from the routing lookup service: a single value for one
 * form field, auto-populated values for a form and user, and the results of a lookup rule for
 * given inputs. Each call gets a proxy, closes the channel in finally, and turns a failure to get
 * the proxy into a logged ClientNotAvailable exception.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Collections.Generic;

namespace FormsModel.SharedContracts
{
    public class LookupServiceProxy : ServiceProxyBase<IRoutingLookupService>, Base.ILookupServiceProxy
    {
        protected override IRoutingLookupService GetProxy()
        {
            try
            {
                IRoutingLookupService proxy = base.GetProxy();
                if (proxy == null)
                {
                    // This is thrown inside the try, so the catch below wraps it again as
                    // ClientNotAvailable.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ServiceProxyNotAvailable, "lookup service");
                }

                return proxy;
            }
            catch (System.Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.ClientNotAvailable);
            }
        }

        public string PrePopulate(int formId, int fieldId)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.PrePoluate(formId, fieldId);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// The form id, user name and isDraft are passed on unchanged. Nothing is cached, so each
        /// call is a separate service round trip.
        /// </summary>
        public List<FieldPopulation> AutoPopulate(int formId, string logonUserName, bool isDraft)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.AutoPopulate(formId, logonUserName, isDraft);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public List<FieldPopulation> GetLookupResult(int formId, int ruleId, Dictionary<string, string> lookups, string logonUserName, bool isDraft)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetLookupResult(formId, ruleId, lookups, logonUserName, isDraft);
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
