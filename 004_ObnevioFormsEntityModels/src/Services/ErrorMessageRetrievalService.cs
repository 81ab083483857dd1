/*
 * Maps a FormsErrorCode to a localized message and an HTTP status through one shared table that is
 * built on first use. The table is keyed by enum member name and filled from the en-US FormsErrors
 * resource set, whose values are JSON pairs of a message resource key and a status.
 * GetErrorMessage looks that key up in Resources, in the current or a given culture, and
 * GetHttpStatusCode returns the stored status. Codes not in the table fall back to
 * ERR_INTERNAL_ERROR and 500.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels.Interfaces;
using FormsResource.Properties;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Web.Script.Serialization;
using ResourceManager = System.Resources.ResourceManager;

namespace Obnevio.Forms.EntityModels.Services
{
    public class ErrorMessageRetrievalService : IErrorMessageRetrievalService
    {
        /// <summary>
        /// All instances share this one table. The first access builds it, and
        /// ExecutionAndPublication lets only one thread run the constructor while the others wait
        /// for its result.
        /// </summary>
        internal static ErrorHttpMessageMapper ErrorCodeHttpStatusMessageDict
        {
            get
            {
                return lazySingleton.Value;
            }
        }

        private static readonly Lazy<ErrorHttpMessageMapper> lazySingleton =
                            new Lazy<ErrorHttpMessageMapper>(() => new ErrorHttpMessageMapper(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
        private const int _DefaultHttpStatus = 500;

        public string GetErrorMessage(FormsErrorCode errorCode)
        {
            string errorName = Enum.GetName(typeof(FormsErrorCode), errorCode);
            if (ErrorCodeHttpStatusMessageDict.ContainsKey(errorName))
            {
                // Item1 is a resource key, not message text, so a second lookup in Resources turns
                // it into text for the current UI culture.
                return Resources.ResourceManager.GetString(ErrorCodeHttpStatusMessageDict[errorName].Item1);
            }
            else
            {
                return Resources.ResourceManager.GetString("ERR_INTERNAL_ERROR");
            }
        }

        public string GetErrorMessage(FormsErrorCode errorCode, CultureInfo cultureInfo)
        {
            string errorName = Enum.GetName(typeof(FormsErrorCode), errorCode);
            if (ErrorCodeHttpStatusMessageDict.ContainsKey(errorName))
            {
                // Same two-step lookup, but the text comes from the given culture instead of the
                // current UI culture.
                return Resources.ResourceManager.GetString(ErrorCodeHttpStatusMessageDict[errorName].Item1, cultureInfo);
            }
            else
            {
                return Resources.ResourceManager.GetString("ERR_INTERNAL_ERROR", cultureInfo);
            }
        }

        public int GetHttpStatusCode(FormsErrorCode errorCode)
        {
            string errorName = Enum.GetName(typeof(FormsErrorCode), errorCode);
            if (ErrorCodeHttpStatusMessageDict.ContainsKey(errorName))
            {
                return ErrorCodeHttpStatusMessageDict[errorName].Item2;
            }
            else
            {
                return _DefaultHttpStatus;
            }
        }

        public class ErrorHttpMessageMapper : Dictionary<string, Tuple<string, int>>
        {

            public ErrorHttpMessageMapper()
            {
                Initialize();
            }

            private void Initialize()
            {
                // Only en-US is read, so the code-to-key-and-status mapping is the same for every
                // culture. The two true flags create the set if it isn't loaded and fall back to
                // parent cultures.
                var errors = FormsErrors.ResourceManager.GetResourceSet(CultureInfo.CreateSpecificCulture("en-US"), true, true);

                var enumerator = errors.GetEnumerator();
                var jsSerializer = new JavaScriptSerializer();
                while (enumerator.MoveNext())
                {
                    // Entries with empty values are skipped, so their codes fall through to
                    // ERR_INTERNAL_ERROR and 500.
                    if (!String.IsNullOrEmpty(enumerator.Value.ToString()))
                    {
                        ErrorHttpStatusCode eCode = jsSerializer.Deserialize<ErrorHttpStatusCode>(enumerator.Value.ToString());
                        // Example: a value {"e":"SomeKey","c":0} is stored as ("SomeKey", 500). A
                        // value that omits c also deserializes to 0 and gets 500.
                        Add(enumerator.Key.ToString(), new Tuple<string, int>(eCode.e, eCode.c == 0 ? _DefaultHttpStatus : eCode.c));
                    }
                }
            }

            /// <summary>
            /// Shape of each resource value. e holds the resource key passed to Resources, and c
            /// holds the HTTP status, where 0 means the default.
            /// </summary>
            public class ErrorHttpStatusCode
            {
                public string e
                {
                    get;
                    set;
                }

                public int c
                {
                    get;
                    set;
                }
            }
        }
    }
}
