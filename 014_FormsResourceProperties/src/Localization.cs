/*
 * Serves a per-culture JavaScript bundle of localized strings, number-format text and datepicker
 * settings, and supplies helpers that pick the user's language and date/time patterns.
 * PopulateResponse reads the session culture and may answer 304 when the client already holds that
 * culture's bundle. Otherwise it builds or reuses a cached script, sets caching headers and
 * installs a compressing response filter. The script comes from LocalizeFunctionDefinition, the
 * caller's number-format text and DatePickerLocalization, which reads files through
 * GetFileContents. The format helpers take their switches from a caller-supplied
 * NameValueCollection, and the RetrieveCurrent ones use the thread culture that PopulateResponse
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace FormsResource.Properties
{	
	public class Localization
	{
		/// <summary>
		/// Overrides LongTimePattern for these culture names, but only inside
		/// RetrieveDateTimeFormat.
		/// </summary>
		static Dictionary<string, string> cultureTimeFormatMapping = new Dictionary<string, string>() { { "zh-CN", "tth:mm:ss" }, { "zh-HK", "tth:mm:ss" } };
		/// <summary>
		/// Shared by every session. The key is a culture name, with "|noutil" appended when the
		/// datepicker part is left out. Nothing here removes entries, so each built script lives
		/// for the life of the process.
		/// </summary>
		public static Dictionary<string, string> CachedSatelliteJS = new Dictionary<string, string>();
		/// <summary>
		/// The {0} placeholder takes a culture name; the path is app-relative and resolved with
		/// Server.MapPath.
		/// </summary>
		private static string datepickerFilePath = "~/lib/jquery/i18n/1.13.2/datepicker-{0}.js";

		public static void PopulateResponse(HttpContext context, string localizeFunctionName, string numberFormatDictionary)
		{
			// Assumes Session["Culture"] holds a CultureInfo; a missing value or another type
			// throws here.
			var currentLocal = ((CultureInfo)HttpContext.Current.Session["Culture"]).Name;

			//The browser cache may be lost on browser restart (in which case we get no cache header for the request).
			//We also perform our own cache check based on the language being used.
			var cacheControl = context.Request.Headers["Cache-Control"];
			// Only checks that a lang parameter is present; its value is never compared.
			bool languageMatch = context.Request["lang"] != null;
			bool force = false;
			// TryParse leaves force false when the parameter is missing or not "true"/"false".
			bool.TryParse(context.Request["force"], out force);

			//If the request allows for caching, the version of resources hasn't changed, and the language is the same, return a HTTP 304 Not Modified response.
			if (!force)
			{
				//If we have a cache control header, and that header is not no-cache, and we have a langauge match, and we have cached resources previously...
				if ((cacheControl != null) && (cacheControl != "no-cache") && languageMatch && context.Session["RetrievedLoc"] != null && (string)context.Session["RetrievedLoc"] == currentLocal)
				{
					//Send 'Not Modified' to force the browser to use its cached copy of localization resources.
					context.Response.StatusCode = 304;
					context.Response.StatusDescription = "Not Modified";
					// Returns before RetrievedLoc is updated and before any body or filter is set.
					return;
				}
			}

			//Store User's culture to capture situations where we are loading resources for a different culture.
			context.Session["RetrievedLoc"] = currentLocal;

			//Cache this request for public consumption, otherwise limit caching to private (per user)
            if (String.IsNullOrEmpty(currentLocal))
            {
                context.Response.Cache.SetCacheability(HttpCacheability.Private);
            }
            else
            {
                // Later code on this request thread, including the RetrieveCurrent helpers, sees
                // this culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(currentLocal);
                context.Response.Cache.SetCacheability(HttpCacheability.Public);
            }

			//Populate our static collection of copies of the javascript for each language individually. Javascript files are the same for EVERY session,
			//and we need to cache them whether or not that session is using that language so there is no reason for us to re-create the javascript for each session.
			//if util=false, don't send the datepicker JS
			bool includeDatePicker = context.Request.QueryString["util"] == null || !context.Request.QueryString["util"].Equals("false", StringComparison.InvariantCultureIgnoreCase);
			// Example: culture "fr-FR" with util=false gives the key "fr-FR|noutil", so the two
			// variants are cached separately.
			string cacheKey = includeDatePicker ? currentLocal : currentLocal + "|noutil";
			string satelliteJS;
			// The lock makes the lookup and the insert one step, because Dictionary is not safe
			// for concurrent writers.
			lock (CachedSatelliteJS)
			{
				if (!CachedSatelliteJS.TryGetValue(cacheKey, out satelliteJS))
				{
					StringBuilder sb = new StringBuilder(1024);
					sb.Append(LocalizeFunctionDefinition(localizeFunctionName));
					sb.Append(numberFormatDictionary);
					if (includeDatePicker)
					{
						sb.Append(DatePickerLocalization(context, currentLocal));
					}
					satelliteJS = sb.ToString();
					CachedSatelliteJS[cacheKey] = satelliteJS;
				}
			}

			context.Response.Write(satelliteJS);
			context.Response.ContentType = @"text/javascript";

			// Expiry is five days only when a lang parameter is present; otherwise the response is
			// marked no-store.
			context.Response.Cache.SetLastModified(DateTime.Now);

			//As long as we have a language parameter on the request, we can cache for 5 days.
			if (languageMatch)
			{
				context.Response.Cache.SetExpires(DateTime.Now.AddDays(5));
			}
			else
			{
				context.Response.Expires = 0;
				context.Response.Cache.SetNoStore();
				context.Response.AppendHeader("Pragma", "no-cache");
			}

			// Installed last, after the body and headers are in place; see Compress for how the
			// encoding is chosen.
			Compress(context);
		}

		public static string RetrieveCurrentDateFormat(NameValueCollection NameValueColl)
		{
			return RetrieveDateFormat(Thread.CurrentThread.CurrentCulture, NameValueColl);
		}

		public static string RetrieveCurrentTimeFormat(NameValueCollection NameValueColl)
		{
			return RetrieveTimeFormat(Thread.CurrentThread.CurrentCulture, NameValueColl);
		}

		public static string RetrieveCurrentDateTimeFormat(NameValueCollection NameValueColl)
		{
			return RetrieveDateTimeFormat(Thread.CurrentThread.CurrentCulture, NameValueColl);
		}

		static bool UseSystemDateTimeFormat(NameValueCollection NameValueColl)
		{
			// The switch is on by default. A present but unparsable value makes TryParse set
			// false, e.g. "abc" switches to the configured format.
			bool result = true;
			if (NameValueColl["UseSystemDateTimeFormat"] != null)
			{
				bool.TryParse(NameValueColl["UseSystemDateTimeFormat"], out result);
			}
			return result;
		}

		public static string RetrieveDateTimeFormat(CultureInfo culture, NameValueCollection NameValueColl)
		{
			if (!UseSystemDateTimeFormat(NameValueColl))
			{
				string output = NameValueColl["DefaultDateTimeFormat"];
				if (!string.IsNullOrEmpty(output))
				{
					// Turns a configured pattern into .NET form, e.g. "DD/MM/YYYY h:mm a" becomes
					// "dd/MM/yyyy h:mm tt". Every lowercase a is replaced, not only a standalone
					// one. An empty setting falls through to the culture.
					return output.Replace('D', 'd').Replace('Y', 'y').Replace("a", "tt");
				}
			}

			try
			{
				string shortDatePattern = culture.DateTimeFormat.ShortDatePattern;
				// For zh-CN the result is its short date pattern, a space, then "tth:mm:ss".
				string tempLongTimePattern = cultureTimeFormatMapping.ContainsKey(culture.Name) ? cultureTimeFormatMapping[culture.Name] : culture.DateTimeFormat.LongTimePattern;
				return shortDatePattern + ' ' + tempLongTimePattern;
			}
			catch
			{
				// Any failure above, such as a null culture, falls back to en-US patterns.
				CultureInfo enUSCulture = CultureInfo.CreateSpecificCulture("en-US");
				return enUSCulture.DateTimeFormat.ShortDatePattern + ' ' + enUSCulture.DateTimeFormat.LongTimePattern;
			}
		}
	
		public static string RetrieveTimeFormat(CultureInfo culture, NameValueCollection NameValueColl)
		{
			if (!UseSystemDateTimeFormat(NameValueColl))
			{
				string output = NameValueColl["DefaultTimeFormat"];
				if (!string.IsNullOrEmpty(output))
				{
					return output.Replace('D', 'd').Replace('Y', 'y').Replace("a", "tt");
				}
			}

			try
			{
				return culture.DateTimeFormat.LongTimePattern;
			}
			catch
			{
				return CultureInfo.CreateSpecificCulture("en-US").DateTimeFormat.LongTimePattern;
			}
		}

		public static string RetrieveDateFormat(CultureInfo culture, NameValueCollection NameValueColl)
		{
			if (!UseSystemDateTimeFormat(NameValueColl))
			{
				string output = NameValueColl["DefaultDateFormat"];
				if (!string.IsNullOrEmpty(output))
				{
					return output.Replace('D', 'd').Replace('Y', 'y').Replace("a", "tt");
				}
			}

			try
			{
				return culture.DateTimeFormat.ShortDatePattern;
			}
			catch
			{
				return CultureInfo.CreateSpecificCulture("en-US").DateTimeFormat.ShortDatePattern;
			}
		}

		public static string CSharpLocaleToMoment(string pattern)
		{
			StringBuilder sb = new StringBuilder(pattern);
			// Day-name tokens are parked as EEEE/EEE so the later d-to-D replacements don't touch
			// them. They are restored at the end as dddd/ddd.
			StringBuilder outputPattern = sb.Replace("dddd", "EEEE")
				.Replace("Dddd", "EEEE")
				.Replace("dddd", "EEEE")
				.Replace("DDD", "EEE")
				.Replace("Ddd", "EEE")
				.Replace("ddd", "EEE")
				.Replace("dd", "DD")
				.Replace("Dd", "DD")
				.Replace("d", "D")
				.Replace("fffffff", "SSS")
				.Replace("ffffff", "SSS")
				.Replace("fffff", "SSS")
				.Replace("ffff", "SSS")
				.Replace("f", "S")
				.Replace("FFFFFFF", "SSS")
				.Replace("FFFFFF", "SSS")
				.Replace("FFFFF", "SSS")
				.Replace("FFFF", "SSS")
				.Replace("F", "S")
				.Replace("tt", "a")
				.Replace("t", "a");
			outputPattern.Replace("y", "Y");
			// Any year run becomes YYYY. Example: "dd/MM/yyyy h:mm tt" gives "DD/MM/yyyy h:mm a",
			// then "DD/MM/YYYY h:mm a", then YYYY becomes YY and YY becomes YYYY again.
			return outputPattern.Replace("EEEE", "dddd")
				.Replace("EEE", "ddd")
				.Replace("YYYY", "YY")
				.Replace("YY", "YYYY")
				.ToString();
		}

		public static string RetrieveBrowserLocale(string[] languages, NameValueCollection NameValueColl)
		{
			bool ignoreBrowserLanguage = false;
			bool.TryParse(NameValueColl["IgnoreBrowserLanguage"], out ignoreBrowserLanguage);

			bool validArray = (languages != null) && (languages.Length > 0);

			string outputLocale = string.Empty;
			//If the ignore browser is specified, use the default or en
			if (ignoreBrowserLanguage || !validArray)
			{
				// Uses the configured DefaultLanguage, or "en" when that key is absent.
				outputLocale = NameValueColl["DefaultLanguage"] ?? "en";
			}
			else
			{
				outputLocale = languages[0];
			}

			if (IsValidCultureInfoName(outputLocale))
			{
				return outputLocale;
			}

			//If this wasn't a valid culture, it might be a 5 character supplemental. Strip it down to two.
			outputLocale = (outputLocale.Length > 2 ? outputLocale.Substring(0, 2) : outputLocale).ToLowerInvariant();

			if (IsValidCultureInfoName(outputLocale))
			{
				return outputLocale;
			}
			return "en";
		}

		public static string RetrieveSupportedLanguage(string[] langs, NameValueCollection NameValueColl)
		{
			string[] languages = langs ?? new String[0];
			bool ignoreBrowserLanguage = false;
			bool.TryParse(NameValueColl["IgnoreBrowserLanguage"], out ignoreBrowserLanguage);

			List<string> candidateListOfLanguages = new List<string>();
			if (!ignoreBrowserLanguage)
			{
				// Browser languages are tried first, in their given order, and DefaultLanguage
				// last; the first candidate that matches wins.
				candidateListOfLanguages.AddRange(languages);
			}
			candidateListOfLanguages.Add(NameValueColl["DefaultLanguage"]);

			string resultLanguage = string.Empty;
			foreach (string lang in candidateListOfLanguages)
			{
				if (string.IsNullOrEmpty(lang))
				{
					continue;
				}
				// Exact tags are matched in lower case; Chinese variants collapse to zh-hans or
				// zh-hant, and German variants to de-de.
				switch (lang.ToLower())
				{
					case "zh-hans":
					case "zh-cn":
					case "zh-sg":
					case "zh-hans-cn":
						return "zh-hans";
					case "zh":
					case "zh-tw":
					case "zh-hant":
					case "zh-hk":
					case "zh-mo":
					case "zh-hant-hk":
						return "zh-hant";
					case "pt-br":
						return "pt-br";
					case "de":
					case "de-de":
					case "de-ch":
					case "de-lu":
					case "de-at":
					case "de-li":
					case "de-it":
					case "de-be":
						return "de-de";
					default:
						if (string.IsNullOrEmpty(resultLanguage))
						{
							string myLang = lang.ToLower();
							// Drops a quality suffix, e.g. "fr-CA;q=0.7" becomes "fr-ca", which is
							// returned whole because its prefix is listed. "zh-CN;q=0.8" misses
							// the exact cases above and its prefix is not listed, so it is
							// skipped.
							int pos = myLang.IndexOf(';');
							if (pos != -1)
							{
								myLang = myLang.Substring(0, pos);
							}
							if (myLang.Length > 1)
							{
								switch (myLang.Substring(0, 2))
								{
									case "ar":
										return "ar-kw";
									case "es":
									case "fr":
									case "it":
									case "ko":
									case "tr":
									case "en":
									case "vi":
									case "th":
									case "de":
										return myLang;
								}
							}
						}
						break;
				}
			}
			// Nothing assigns resultLanguage, so an empty string is returned when no candidate
			// matches.
			return resultLanguage;
		}

		public static bool IsValidCultureInfoName(string name)
		{
			// Builds the full culture list on every call and compares names case-insensitively.
			CultureInfo[] supportedCultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures);
			return supportedCultures.Any(c => String.Compare(c.Name, name, true) == 0);
		}

		public static bool IsLanguagePackInstalled(string lang)
		{
			const string key = "STR_OVERVIEW";
			// True only when the culture's value for this key differs from the invariant value,
			// i.e. a satellite assembly supplies it. An unknown lang makes the CultureInfo
			// constructor throw.
			return (Resources.ResourceManager.GetString(key, new CultureInfo(lang)) != Resources.ResourceManager.GetString(key, CultureInfo.InvariantCulture)); 
		}

		public static string RetrieveSupportedBrowserLanguage(string[] languages, NameValueCollection coll)
		{
			return RetrieveSupportedLanguage(languages, coll);
		}

		private static string LocalizeFunctionDefinition(string LocalizeFunctionName)
		{
			// Emits a global function that looks a key up in the serialized dictionary, falls back
			// to the key itself and fills {0}, {1}... from extra arguments. Example: with no
			// entry, ("Hi {0}", "Bob") gives "Hi Bob". It reads its own arguments through its
			// variable name, so LocalizeFunctionName must be a valid JavaScript identifier.
			return @"var " + LocalizeFunctionName + @" = (function(){
				var dict = " + new JavaScriptSerializer().Serialize(GetStringsList.MakeDict()) + @";
				return function(key)
				{
					var string_format = function () {
						var s = arguments[0];
						for (var i = 0; i < arguments.length - 1; i++) {
							var reg = new RegExp('\\{' + i + '\\}', 'gm');
							s = s.replace(reg, arguments[i + 1]);
						}
						return s;
					};
					var format = dict[key] || key;
					var args = " + LocalizeFunctionName + @".arguments;
					if (args.length < 2)
						return format;
					if (args.length == 2)
						return string_format(format, args[1]);
					if (args.length == 3)
						return string_format(format, args[1], args[2]);
					if (args.length == 4)
						return string_format(format, args[1], args[2], args[3]);
					else
					{   // build up and eval a call
						var call = 'string_format(format';
						for (var i=1; i < args.length; ++i)
						{
							call += ', args[' + i + ']';
						}
						call += ');';
						return eval(call);
					}
				};
				})();
			";
		}

		private static string GetFileContents(string path)
		{
			try
			{
				if (!File.Exists(path))
				{
					// An empty string means "not found" to DatePickerLocalization, and any read
					// error is reported the same way.
					return "";
				}
				StreamReader sr = new StreamReader(path);
				string contents = sr.ReadToEnd();
				sr.Close();
				return contents;
			}
			catch (Exception)
			{
			}
			return "";
		}

		public static CultureInfo GetCurrentCulturalInfo()
		{
			// CreateSpecificCulture maps a neutral name to a specific culture, e.g. "fr" gives a
			// specific French culture.
			return CultureInfo.CreateSpecificCulture(Thread.CurrentThread.CurrentCulture.Name);
		}

		public static string ConvertAMPMToLanguage(string DateStringToConvert)
		{
			// Replaces every "PM" and then every "AM" substring with the localized resource text;
			// a null input throws.
			DateStringToConvert = DateStringToConvert.Replace(@"PM", Resources.STR_PM);
			DateStringToConvert = DateStringToConvert.Replace(@"AM", Resources.STR_AM);

			return DateStringToConvert;
		}

		static void Compress(HttpContext context)
		{
			string AcceptEncoding = context.Request.Headers["Accept-Encoding"];
			Stream prevUncompressedStream = context.Response.Filter;
			if (string.IsNullOrEmpty(AcceptEncoding))
			{
				// A missing header is treated as gzip. Deflate wins whenever it is listed, e.g.
				// "gzip, deflate" gives deflate.
				AcceptEncoding = "gzip";
			}
			if (AcceptEncoding.Contains("deflate"))
			{
				// Wraps the existing filter, so any filter installed earlier still runs under the
				// compression.
				context.Response.Filter = new DeflateStream(prevUncompressedStream, CompressionMode.Compress);
				context.Response.AppendHeader("Content-Encoding", "deflate");
			}
			else
			{
				context.Response.Filter = new GZipStream(prevUncompressedStream, CompressionMode.Compress);
				context.Response.AppendHeader("Content-Encoding", "gzip");
			}
		}

		static string DatePickerLocalization(HttpContext context, string desiredLanguage)
		{
			string language = desiredLanguage;
			string datepickerFile = string.Format(datepickerFilePath, language);
			string contents = GetFileContents(context.Server.MapPath(datepickerFile));
			if (string.IsNullOrEmpty(contents))
			{
				CultureInfo currentCulture = (CultureInfo)HttpContext.Current.Session["Culture"];
				// Falls back to the parent culture's file, e.g. "fr-CA" with no file tries "fr".
				if (currentCulture.Parent != null)
				{
					language = currentCulture.Parent.Name;
					datepickerFile = string.Format(datepickerFilePath, language);
					contents = GetFileContents(context.Server.MapPath(datepickerFile));
				}
			}
			// Runs only when jQuery and its datepicker exist. It passes the last tried language
			// name, in lower case, to updateDatePickerDefaults even when no file contents were
			// found.
			return @"
if (jQuery && jQuery.datepicker) {" +
contents +
@"
	if (typeof updateDatePickerDefaults === 'function' ) { updateDatePickerDefaults('" + language.ToLowerInvariant() + @"'); }
}";
		}
	}
}
