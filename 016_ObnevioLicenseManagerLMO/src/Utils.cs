/*
 * Helpers for the object model. One turns service faults into LMOException, two close or dispose
 * WCF objects while ignoring errors, and one wraps a value as a service Parameter for the
 * UpdateUserEx dictionaries.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Obnevio.LicenseManager.LMO
{
    // Internal helper functions
    internal class Utils
    {
        //
        // Given an exception caught from our licensing server, 
        // see if it is one of the contract fault exceptions, which contain
        // an error code identifying the failure more explicitly, and convert
        // the fault exception into a strongly-typed exception that derives
        // from LMO exception.  If the exception is not a fault exception,
        // the original exception object is returned.
        //
        // For each contract-specific exception, the detailed error information must be included. In addition, only 
        // exception types specifically declared for a contract can be returned from service calls. These 
        // exceptions are then mapped to SOAP faults, with the exception detail included in the fault, and 
        // any other exception types are mapped to a generic SOAP receiver fault. There is no support for 
        // transmitting arbitrary exception types across service boundaries, unless they are marked with 
        // the DataContractAttribute and serializable to XML by DataContractSerializer
        internal static Exception ConvertLMException(Exception ex)
        {
            try
            {
                // Rethrowing lets the catch clauses choose a handler by runtime type. The generic
                // LMFault clause must come before the plain FaultException one, because
                // FaultException<T> derives from FaultException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
                return ex;
            }
            catch (FaultException<LicenseManagerService.LMFault> lmfEx)
            {
                LMOException lmoEx = null;

                // The contract's error code becomes the LMOException code, and the fault itself is
                // kept as the inner exception.
                int errorCode = lmfEx.Detail.ErrorCode;

                lmoEx = new LMOException(
                    errorCode,
                    lmfEx.Message,
                    lmfEx);

                // Each ExceptionData entry is copied into the new exception's Data so callers can
                // read the extra details.
                if (lmfEx.Detail.ExceptionData != null && lmoEx != null)
                {
                    foreach (string s in lmfEx.Detail.ExceptionData.Keys)
                        lmoEx.Data.Add(s, lmfEx.Detail.ExceptionData[s]);
                }

                return lmoEx;
            }
            catch (FaultException faultEx)
            {
                return new LMOException(faultEx.Message, faultEx);
            }
            catch (Exception)
            {
                // Anything that is not a fault is returned as the same object.
                return ex;
            }
        }

        // Utility function, closes the specified communication object,
        // regardless of what state it happens to be in
        internal static void CloseWcfObject(object obj)
        {
            // An object can be both, so both steps may run: Close or Abort first, then Dispose.
            if (obj is ICommunicationObject)
                CloseCommunicationObject(obj as ICommunicationObject);

            if (obj is IDisposable)
                Dispose(obj as IDisposable);
        }

        internal static void CloseCommunicationObject(ICommunicationObject obj)
        {
            if (obj == null)
                return;

            try
            {
                // Close on a faulted object throws, so Abort is used instead. If Close throws,
                // the object is aborted.
                if (obj.State == System.ServiceModel.CommunicationState.Faulted)
                    obj.Abort();
                else
                    obj.Close();
            }
            catch (Exception)
            {
                obj.Abort();
            }
        }

        internal static void Dispose(IDisposable obj)
        {
            if (obj == null)
                return;

            try
            {
                obj.Dispose();
            }
            catch (Exception)
            {
                ;
            }
        }

        public static LicenseManagerService.Parameter GetParameter(object value)
        {
            LicenseManagerService.Parameter p = new LicenseManagerService.Parameter();
            // Value is stored as object, so value types are boxed and null is accepted.
            p.Value = value;
            return p;
        }
    }
}
