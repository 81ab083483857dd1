/*
 * Client for the licensing WCF service. Every public method follows the same sequence. GetProxy
 * fetches a channel from the base class and stores it in the inherited Proxy member. The matching
 * remote operation is then called, and CloseClientChannel runs in a finally block whether the call
 * returned or threw. Because Proxy is overwritten on each call, calls made on one instance share
 * that member.
 */
using System;
using System.Collections.Generic;
using Obnevio.Forms.CommonUtils.Exceptions;
using static Obnevio.Forms.CommonUtils.LicenseFeatures;
using Obnevio.Forms.CommonUtils.Logs;

namespace FormsModel.SharedContracts
{
    public class LicensingServiceProxy : ServiceProxyBase<ILicensingService>, ILicensingServiceProxy
    {
        const int MAX_RETRY_CNT = 3;

        public LicensingServiceProxy()
        {
        }

        /// <summary>
        /// Any failure while obtaining the channel reaches the caller as a RequestFailure exception
        /// wrapping the cause.
        /// </summary>
        protected override ILicensingService GetProxy()
        {
            try
            {
                ILicensingService proxy = base.GetProxy();
                if (proxy == null)
                {
                    // This is thrown inside the try, so the catch below wraps it again, and a null
                    // channel surfaces as RequestFailure around an UnableToGetProxy error.
                    throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.UnableToGetProxy,
                        "licensing service");
                }

                return proxy;
            }
            catch (Exception ex)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(ex,
                    FormsErrorCode.RequestFailure);
            }
        }

        public string GetLFLicenseTo()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetLFLicenseTo();
            }
            finally
            {
                // Runs even when GetProxy threw and Proxy was not reassigned.
                CloseClientChannel();
            }
        }

        public void CheckLicense()
        {
            try
            {
                Proxy = GetProxy();
                // CheckLicense returns nothing; an exception from the remote call propagates to
                // the caller after the channel is closed.
                Proxy.CheckLicense();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public void CheckLicenseByServerName(string lfServerName, bool isSSL)
        {
            try
            {
                Proxy = GetProxy();
                Proxy.CheckLicenseByServerName(lfServerName, isSSL);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public bool HasLicenseFeature(FeatureList feature)
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.HasLicenseFeature(feature);
            }
            finally
            {
                CloseClientChannel();
            }
        }

        /// <summary>
        /// IsLFDSLicense and HasExpirationDate are public here but are not part of
        /// ILicensingServiceProxy, so only callers holding this concrete type can reach them.
        /// </summary>
        public bool IsLFDSLicense()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.IsLFDSLicense();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public bool HasExpirationDate()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.HasExpirationDate();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public bool HasBasicLicense()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.HasBasicLicense();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public bool HasDemoLicense()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.HasDemoLicense();
            }
            finally
            {
                CloseClientChannel();
            }
        }

        public Dictionary<string, WCFServiceStatus> GetWCFServiceStatus()
        {
            try
            {
                Proxy = GetProxy();
                return Proxy.GetWCFServiceStatus();
            }
            finally
            {
                CloseClientChannel();
            }
        }
    }
}
