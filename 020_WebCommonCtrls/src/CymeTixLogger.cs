/*
 * Defines an EventSource whose public methods each write one typed event. Seven general events use
 * fixed ids 60001 to 60007. The topic-specific events build their id as a band offset plus a
 * per-topic index. The four offsets split a topic into an operational error, an operational
 * warning, an admin-channel error and an admin-channel warning, so one index gives up to four ids
 * ten thousand apart. Each event method passes WriteEvent the same id its EventAttribute declares.
 * The constructor scans the class by reflection under a lock and fills StoredMethodInfos with
 * every event method whose id is below 60000, keyed by that id.
 */
using System.Diagnostics.Tracing;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WebCommonCtrls
{
	/// <summary>
	/// Forms EventSource for handling rich event tracing on Forms and the Admin App
	/// </summary>
	[EventSource(Name = "Obnevio-Forms-App")]
	public sealed partial class CymeTixLogger : EventSource, IApplicationLogger
	{
		private const int MAX_MESSAGE_SIZE = 30000;
		/// <summary>
		/// 65535 is the largest value a ushort holds; every event id declared in this class, from 1
		/// up to 60007, lies below it.
		/// </summary>
		private const int MAX_EVENT_ID = 65535;
		private const int DEFAULT_EVENT_ID = 500;
		
		/// <summary>
		/// Band offsets: an event id is offset plus topic index, so index 3 yields 3, 10003, 20003
		/// and 30003. Indexes must stay below 10000 or one band runs into the next: index 10001 in
		/// the error band would give 10001, the id of the admin-error event with index 1.
		/// </summary>
		private const int ERRORADDITION = 0;
		/// <summary>
		/// Admin-channel errors start here; each pairs with the operational error of the same
		/// index, for example 10001 with 1.
		/// </summary>
		private const int ERRORADMINADDITION = 10000;
		private const int WARNINGADDITION = 20000;
		/// <summary>
		/// Highest band; its ids, up to 30020 in this class, stay under the 60000 cutoff the
		/// constructor applies, so every band is mapped while the general events are not.
		/// </summary>
		private const int WARNINGADMINADDITION = 30000;

		/// <summary>
		/// Builds the StoredMethodInfos map once; later constructions find it non-null and skip the
		/// scan, so only the first instance pays the reflection cost. The map links an event id to
		/// the MethodInfo of the method that writes it, for example key 2 to AuthenticationFailed.
		/// </summary>
		public CymeTixLogger() : base() 
		{
			//Logging - Preload and reference all MethodInfo's for logging
			if (StoredMethodInfos == null)
			{
				// Several threads can pass the outer null test together; the lock lets only one of
				// them build the map.
				lock(CymeTixLoggerLocker)
				{
					// Rechecked under the lock because a thread that waited may find the map
					// already built by the thread ahead of it; without this second test the map
					// would be rebuilt and replaced.
					if (StoredMethodInfos == null)
					{
						StoredMethodInfos = new Dictionary<int, MethodInfo>();
						// GetMethods on the runtime type returns public instance and static
						// methods, inherited ones included; methods without an EventAttribute,
						// such as Dispatch with its NonEvent marker, yield an empty array and are
						// passed over.
						foreach (MethodInfo m in this.GetType().GetMethods())
						{
							// The inherit flag is true, so an EventAttribute on an overridden base
							// method is also found; only the first returned attribute is examined
							// below.
							object[] attrs = m.GetCustomAttributes(typeof(EventAttribute), true);
							if (attrs != null && attrs.Length > 0)
							{
								// The 60000 cutoff keeps the general events 60001 to 60007 out of
								// the map: GeneralError (60003) is never stored, while
								// NoAuthorityErrorAdmin (10008) is.
								if (attrs[0] is EventAttribute && ((EventAttribute)attrs[0]).EventId < 60000)
								{
									// Indexer assignment rather than Add, so two methods sharing
									// one id do not throw; the one enumerated last wins, and
									// GetMethods guarantees no order.
									StoredMethodInfos[((EventAttribute)attrs[0]).EventId] = m;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dispatch function, only used when doing other logging 
		/// </summary>
		/// <param name="detachLogger"></param>
		/// <param name="minimumPolicy"></param>
		[NonEvent]
		public void Dispatch(bool detachLogger,
						LogPolicy minimumPolicy)
		{
		}

		/// <summary>
		/// Log General Warning Messages
		/// </summary>
		/// <param name="message">The warning message body</param>
		[EventAttribute(60001,			
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void GeneralWarning(string message)
		{
			// EventSource requires the id passed here to equal the id in the attribute; the single
			// string fills {0}, so the event text is the message unchanged.
			WriteEvent(60001, message);
		}

		/// <summary>
		/// Log General Informational Messages
		/// </summary>
		/// <param name="message">The information message Logged</param>
		[EventAttribute(60002,
						Message = "{0}",
						Level = EventLevel.Informational,
						Channel = EventChannel.Operational)]
		public void GeneralInformation(string message)
		{
			// Informational counterpart of 60001 with the same one-string payload, written to the
			// Operational channel like the warning.
			WriteEvent(60002, message);
		}

		/// <summary>
		/// General Error Message Logging
		/// </summary>
		/// <param name="message">Logged error Message</param>
		/// <param name="internalErrorCode">Forms unique error identifier for tracing</param>
		[EventAttribute(60003,
						Message = "[{1}]: {0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void GeneralError(string message, int internalErrorCode)
		{
			// Uses the WriteEvent overload taking a string and an int; the template puts the
			// second argument first, so GeneralError("Timeout", 42) reads "[42]: Timeout".
			WriteEvent(60003, message, internalErrorCode);
		}

		/// <summary>
		/// Log TRACE Data
		/// </summary>
		/// <param name="message"></param>
		/// <param name="internalEventId"></param>
		[EventAttribute(60004,
						Message = "[{1}]: {0}",
						Level = EventLevel.Verbose,
						Channel = EventChannel.Debug)]
		public void TraceMessage(string message, int internalEventId)
		{
			// The only event here on the Debug channel and at Verbose level, so a listener must
			// enable Verbose to receive it; the id argument is shown in brackets as in 60003.
			WriteEvent(60004, message, internalEventId);
		}

		/// <summary>
		/// Log TRACE Error
		/// </summary>
		/// <param name="message"></param>
		/// <param name="internalEventId"></param>
		[EventAttribute(60005,
						Message = "[{1}]: {0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void TraceError(string message, int internalEventId)
		{
			// Same payload and template as TraceMessage, but at Error level on the Operational
			// channel, so a listener enabled only down to Error still receives it.
			WriteEvent(60005, message, internalEventId);
		}

		/// <summary>
		/// Log TRACE Warnings
		/// </summary>
		/// <param name="message"></param>
		/// <param name="internalEventId"></param>
		[EventAttribute(60006,
						Message = "[{1}]: {0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void TraceWarning(string message, int internalEventId)
		{
			// Warning-level sibling of 60005; ids 60004 to 60006 differ only in level and channel,
			// not in payload shape.
			WriteEvent(60006, message, internalEventId);
		}

		/// <summary>
		/// Log Messages that is opetional to Obnevio Forms Admins 
		/// </summary>
		/// <param name="message">The message logged to the admins</param>
		/// <param name="internalErrorCode"></param>
		[EventAttribute(60007,
						Message = "[{1}]: {0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void AdminError(string message, int internalErrorCode)
		{
			// The one general event routed to the Admin channel; AdminError("Quota hit", 7)
			// renders "[7]: Quota hit".
			WriteEvent(60007, message, internalErrorCode);
		}

		#region Specific Messages
			#region Invalid Authentication Information
			/// <summary>
			/// Topic index 1: this error is id 1, and its siblings below are 20001, 10001 and
			/// 30001. The attribute id and the WriteEvent id are written with the same expression,
			/// so they stay equal if an offset changes.
			/// </summary>
			[EventAttribute(ERRORADDITION + 1,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void InvalidAuthenticationInfo(string message)
			{
				// Message-only payload; with the "{0}" template the logged text is the message as
				// passed. The constructor maps this method under key 1.
				WriteEvent(ERRORADDITION + 1, message);
			}
			[EventAttribute(WARNINGADDITION + 1,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void InvalidAuthenticationInfoWarning(string message)
			{
				// 20000 + 1 = 20001, at Warning level on the Operational channel.
				WriteEvent(WARNINGADDITION + 1, message);
			}
			[EventAttribute(ERRORADMINADDITION + 1,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void InvalidAuthenticationInfoErrorAdmin(string message)
			{
				// 10000 + 1 = 10001, the Admin-channel variant of the error with id 1.
				WriteEvent(ERRORADMINADDITION + 1, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 1,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void InvalidAuthenticationInfoWarningAdmin(string message)
			{
				// 30000 + 1 = 30001, on the Admin channel at Warning level.
				WriteEvent(WARNINGADMINADDITION + 1, message);
			}
			#endregion
			#region Authentication Failed
			/// <summary>
			/// Topic index 2: ids 2, 20002, 10002 and 30002, in the order declared.
			/// </summary>
			[EventAttribute(ERRORADDITION + 2,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void AuthenticationFailed(string message)
			{
				// Both this call and the attribute read ERRORADDITION + 2; changing the index in
				// only one of them would break the required match.
				WriteEvent(ERRORADDITION + 2, message);
			}
			[EventAttribute(WARNINGADDITION + 2,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void AuthenticationFailedWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 2, message);
			}
			[EventAttribute(ERRORADMINADDITION + 2,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void AuthenticationFailedErrorAdmin(string message)
			{
				// Resolves to 10002, the key under which the constructor stores this method.
				WriteEvent(ERRORADMINADDITION + 2, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 2,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void AuthenticationFailedWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 2, message);
			}
			#endregion
			#region Incorrect Password For Login
			/// <summary>
			/// Topic index 3: ids 3, 20003, 10003 and 30003.
			/// </summary>
			[EventAttribute(ERRORADDITION + 3,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void IncorrectPassword(string message)
			{
				WriteEvent(ERRORADDITION + 3, message);
			}
			[EventAttribute(WARNINGADDITION + 3,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void IncorrectPasswordWarning(string message)
			{
				// 20003. Because the bands are offset rather than interleaved, sorting ids lists
				// all operational errors first, then admin errors, then warnings, then admin
				// warnings.
				WriteEvent(WARNINGADDITION + 3, message);
			}
			[EventAttribute(ERRORADMINADDITION + 3,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void IncorrectPasswordErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 3, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 3,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void IncorrectPasswordWarningAdmin(string message)
			{
				// 30003 is this topic's largest id and, like every band id, stays under the 60000
				// reflection cutoff.
				WriteEvent(WARNINGADMINADDITION + 3, message);
			}
			#endregion
			#region Invalid Authentication Ticket
			/// <summary>
			/// Topic index 4: ids 4, 20004, 10004 and 30004.
			/// </summary>
			[EventAttribute(ERRORADDITION + 4,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void InvalidAuthenticationTicket(string message)
			{
				WriteEvent(ERRORADDITION + 4, message);
			}
			[EventAttribute(WARNINGADDITION + 4,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void InvalidAuthenticationTicketWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 4, message);
			}
			[EventAttribute(ERRORADMINADDITION + 4,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void InvalidAuthenticationTicketErrorAdmin(string message)
			{
				// 10004 pairs with operational error 4 by sharing the index and differs only by
				// the admin-error offset.
				WriteEvent(ERRORADMINADDITION + 4, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 4,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void InvalidAuthenticationTicketWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 4, message);
			}
			#endregion
			#region No Account from claim <= WebApi Authentication
			/// <summary>
			/// Topic index 5: ids 5, 20005, 10005 and 30005.
			/// </summary>
			[EventAttribute(ERRORADDITION + 5,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void NoAccountFromClaim(string message)
			{
				WriteEvent(ERRORADDITION + 5, message);
			}
			[EventAttribute(WARNINGADDITION + 5,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void NoAccountFromClaimWarning(string message)
			{
				// 20005; for this topic a caller choosing between the operational error and the
				// warning gets id 5 or id 20005.
				WriteEvent(WARNINGADDITION + 5, message);
			}
			[EventAttribute(ERRORADMINADDITION + 5,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void NoAccountFromClaimErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 5, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 5,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void NoAccountFromClaimWarningAdmin(string message)
			{
				// 30005; the single string argument fills the one {0} placeholder, as in every
				// topic event.
				WriteEvent(WARNINGADMINADDITION + 5, message);
			}
			#endregion
			#region Web API Creation Error
			/// <summary>
			/// Topic index 6: ids 6, 20006, 10006 and 30006. The method names here append Warning,
			/// ErrorAdmin and WarningAdmin to a name that already ends in Error.
			/// </summary>
			[EventAttribute(ERRORADDITION + 6,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void WebApiAuthenticationCreationError(string message)
			{
				WriteEvent(ERRORADDITION + 6, message);
			}
			[EventAttribute(WARNINGADDITION + 6,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void WebApiAuthenticationCreationErrorWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 6, message);
			}
			[EventAttribute(ERRORADMINADDITION + 6,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void WebApiAuthenticationCreationErrorErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 6, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 6,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void WebApiAuthenticationCreationErrorWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 6, message);
			}
			#endregion
			#region Web API Authentication Limit Reached
			/// <summary>
			/// Topic index 7: ids 7, 20007, 10007 and 30007.
			/// </summary>
			[EventAttribute(ERRORADDITION + 7,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void WebApiAuthenticationLimitReached(string message)
			{
				WriteEvent(ERRORADDITION + 7, message);
			}
			[EventAttribute(WARNINGADDITION + 7,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void WebApiAuthenticationLimitReachedWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 7, message);
			}
			[EventAttribute(ERRORADMINADDITION + 7,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void WebApiAuthenticationLimitReachedErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 7, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 7,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void WebApiAuthenticationLimitReachedWarningAdmin(string message)
			{
				// 30000 + 7 = 30007, on the Admin channel at Warning level.
				WriteEvent(WARNINGADMINADDITION + 7, message);
			}
			#endregion
			#region No Authority
			/// <summary>
			/// Topic index 8: ids 8, 20008, 10008 and 30008.
			/// </summary>
			[EventAttribute(ERRORADDITION + 8,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void NoAuthority(string message)
			{
				// Writes id 8; the constructor stores this method under key 8.
				WriteEvent(ERRORADDITION + 8, message);
			}
			[EventAttribute(WARNINGADDITION + 8,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void NoAuthorityWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 8, message);
			}
			[EventAttribute(ERRORADMINADDITION + 8,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void NoAuthorityErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 8, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 8,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void NoAuthorityWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 8, message);
			}
			#endregion
			#region No Authority Action
			/// <summary>
			/// Topic index 9: ids 9, 20009, 10009 and 30009.
			/// </summary>
			[EventAttribute(ERRORADDITION + 9,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void NoAuthorityAction(string message)
			{
				WriteEvent(ERRORADDITION + 9, message);
			}
			[EventAttribute(WARNINGADDITION + 9,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void NoAuthorityActionWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 9, message);
			}
			[EventAttribute(ERRORADMINADDITION + 9,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void NoAuthorityActionErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 9, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 9,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void NoAuthorityActionWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 9, message);
			}
			#endregion
			#region No Authority - Contact Administartor
			/// <summary>
			/// Topic index 10: ids 10, 20010, 10010 and 30010; the first two-digit index is still
			/// far below the 10000 band width.
			/// </summary>
			[EventAttribute(ERRORADDITION + 10,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Operational)]
			public void NoAuthorityContactAdmin(string message)
			{
				WriteEvent(ERRORADDITION + 10, message);
			}
			[EventAttribute(WARNINGADDITION + 10,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Operational)]
			public void NoAuthorityContactAdminWarning(string message)
			{
				WriteEvent(WARNINGADDITION + 10, message);
			}
			[EventAttribute(ERRORADMINADDITION + 10,
							Message = "{0}",
							Level = EventLevel.Error,
							Channel = EventChannel.Admin)]
			public void NoAuthorityContactAdminErrorAdmin(string message)
			{
				WriteEvent(ERRORADMINADDITION + 10, message);
			}
			[EventAttribute(WARNINGADMINADDITION + 10,
							Message = "{0}",
							Level = EventLevel.Warning,
							Channel = EventChannel.Admin)]
			public void NoAuthorityContactAdminWarningAdmin(string message)
			{
				WriteEvent(WARNINGADMINADDITION + 10, message);
			}
			#endregion
		#endregion

		#region Authentication Events
		#region Wrong Username or Password
		/// <summary>
		/// Wrong Username or Password
		/// </summary>
		/// <param name="message"></param>
		[EventAttribute(ERRORADDITION + 11,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void WrongUsernameOrPassword(string message)
		{
			// Topic index 11: this writes id 11, and the three methods that follow write 20011,
			// 10011 and 30011.
			WriteEvent(ERRORADDITION + 11, message);
		}

		/// <summary>
		/// Wrong Username or Password Warning
		/// </summary>
		/// <param name="message"></param>
		[EventAttribute(WARNINGADDITION + 11,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void WrongUsernameOrPasswordWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 11, message);
		}

		/// <summary>
		/// Wrong Username or Password on Admin Site
		/// </summary>
		/// <param name="message"></param>
		[EventAttribute(ERRORADMINADDITION + 11,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void WrongUsernameOrPasswordErrorAdmin(string message)
		{
			// 10011; the same topic index on the Admin channel at Error level.
			WriteEvent(ERRORADMINADDITION + 11, message);
		}

		/// <summary>
		/// Wrong Username or Password Warning on Admin Site
		/// </summary>
		/// <param name="message"></param>
		[EventAttribute(WARNINGADMINADDITION + 11,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void WrongUsernameOrPasswordWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 11, message);
		}
		#endregion

		#region Bad Repository Connection
		/// <summary>
		/// Topic index 12: ids 12, 20012, 10012 and 30012.
		/// </summary>
		[EventAttribute(ERRORADDITION + 12,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void BadRepositoryConnection(string message)
		{
			WriteEvent(ERRORADDITION + 12, message);
		}
		[EventAttribute(WARNINGADDITION + 12,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void BadRepositoryConnectionWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 12, message);
		}
		[EventAttribute(ERRORADMINADDITION + 12,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void BadRepositoryConnectionErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 12, message);
		}
		[EventAttribute(WARNINGADMINADDITION + 12,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void BadRepositoryConnectionWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 12, message);
		}
		#endregion
		#region User Unable to Authenticate to SQL
		/// <summary>
		/// Topic index 13: ids 13, 20013, 10013 and 30013.
		/// </summary>
		[EventAttribute(ERRORADDITION + 13,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void UserUnabletoAuthenticateToSQL(string message)
		{
			WriteEvent(ERRORADDITION + 13, message);
		}
		[EventAttribute(WARNINGADDITION + 13,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void UserUnabletoAuthenticateToSQLWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 13, message);
		}
		[EventAttribute(ERRORADMINADDITION + 13,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void UserUnabletoAuthenticateToSQLErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 13, message);
		}
		[EventAttribute(WARNINGADMINADDITION + 13,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void UserUnabletoAuthenticateToSQLWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 13, message);
		}
		#endregion

		#region Windows Account Unable to Authenticate to SQL
		/// <summary>
		/// Logging for Windows Account Unable to Authenticate to SQL
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADDITION + 14,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void WindowsAccountUnabletoAuthenticateToSQL(string message)
		{
			// Topic index 14: writes id 14; the three methods that follow write 20014, 10014 and
			// 30014.
			WriteEvent(ERRORADDITION + 14, message);
		}

		/// <summary>
		/// Warning for Windows Account Unable to Authenticate to SQL 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADDITION + 14,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void WindowsAccountUnabletoAuthenticateToSQLWarning(string message)
		{
			// 20000 + 14 = 20014, at Warning level on the Operational channel.
			WriteEvent(WARNINGADDITION + 14, message);
		}

		/// <summary>
		/// Admin Error for Windows Account Unable to Authenticate to SQL 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADMINADDITION + 14,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void WindowsAccountUnabletoAuthenticateToSQLErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 14, message);
		}

		/// <summary>
		/// Admin Warning for Windows Account Unable to Authenticate to SQL 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADMINADDITION + 14,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void WindowsAccountUnabletoAuthenticateToSQLWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 14, message);
		}
		#endregion

		#region No Repository Connection
		/// <summary>
		/// Logging for No Repository Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADDITION + 15,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void NoRepositoryConnection(string message)
		{
			// Topic index 15: writes id 15; its siblings write 20015, 10015 and 30015.
			WriteEvent(ERRORADDITION + 15, message);
		}

		/// <summary>
		/// Warning for No Repository Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADDITION + 15,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void NoRepositoryConnectionWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 15, message);
		}

		/// <summary>
		/// Admin Error for No Repository Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADMINADDITION + 15,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void NoRepositoryConnectionErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 15, message);
		}

		/// <summary>
		/// Admin Warning for No Repository Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADMINADDITION + 15,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void NoRepositoryConnectionWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 15, message);
		}
		#endregion

		#region No SQL Connection (Command Packet)
		/// <summary>
		/// Logging for No SQL Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADDITION + 16,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void NoSQLConnection(string message)
		{
			// Topic index 16: writes id 16; its siblings write 20016, 10016 and 30016.
			WriteEvent(ERRORADDITION + 16, message);
		}

		/// <summary>
		/// Warning for No SQL Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADDITION + 16,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void NoSQLConnectionWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 16, message);
		}

		/// <summary>
		/// Admin Error for No SQL Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADMINADDITION + 16,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void NoSQLConnectionErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 16, message);
		}

		/// <summary>
		/// Admin Warning for No SQL Connection (Command Packet)
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADMINADDITION + 16,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void NoSQLConnectionWarningAdmin(string message)
		{
			// 30016, the Admin-channel warning for index 16.
			WriteEvent(WARNINGADMINADDITION + 16, message);
		}
		#endregion

		#region Failed To Authenticate To Server
		/// <summary>
		/// Logging for Failed To Authenticate To Server
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADDITION + 17,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void FailedToAuthenticateToServer(string message)
		{
			// Topic index 17: writes id 17; its siblings write 20017, 10017 and 30017.
			WriteEvent(ERRORADDITION + 17, message);
		}

		/// <summary>
		/// Warning for Failed To Authenticate To Server 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADDITION + 17,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void FailedToAuthenticateToServerWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 17, message);
		}

		/// <summary>
		/// Admin Error for Failed To Authenticate To Server 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADMINADDITION + 17,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void FailedToAuthenticateToServerErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 17, message);
		}

		/// <summary>
		/// Admin Warning for Failed To Authenticate To Server  
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADMINADDITION + 17,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void FailedToAuthenticateToServerWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 17, message);
		}
		#endregion

		#region Entity Framework Inaccessible
		/// <summary>
		/// Logging for Entity Framework Inaccessible
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADDITION + 18,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void EntityFrameworkInaccessible(string message)
		{
			// Topic index 18: writes id 18; its siblings write 20018, 10018 and 30018.
			WriteEvent(ERRORADDITION + 18, message);
		}

		/// <summary>
		/// Warning for Entity Framework Inaccessible 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADDITION + 18,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void EntityFrameworkInaccessibleWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 18, message);
		}

		/// <summary>
		/// Admin Error for Entity Framework Inaccessible 
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(ERRORADMINADDITION + 18,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void EntityFrameworkInaccessibleErrorAdmin(string message)
		{
			// 10018, on the Admin channel at Error level.
			WriteEvent(ERRORADMINADDITION + 18, message);
		}

		/// <summary>
		/// Admin Warning for Entity Framework Inaccessible  
		/// </summary>
		/// <param name="message">Full Message to be logged</param>
		[EventAttribute(WARNINGADMINADDITION + 18,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void EntityFrameworkInaccessibleWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 18, message);
		}
		#endregion

		#region Account Expired
		/// <summary>
		/// Topic index 19: ids 19, 20019, 10019 and 30019.
		/// </summary>
		[EventAttribute(ERRORADDITION + 19,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void AccountExpired(string message)
		{
			WriteEvent(ERRORADDITION + 19, message);
		}
		[EventAttribute(WARNINGADDITION + 19,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void AccountExpiredWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 19, message);
		}
		[EventAttribute(ERRORADMINADDITION + 19,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void AccountExpiredErrorAdmin(string message)
		{
			WriteEvent(ERRORADMINADDITION + 19, message);
		}
		[EventAttribute(WARNINGADMINADDITION + 19,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Admin)]
		public void AccountExpiredWarningAdmin(string message)
		{
			WriteEvent(WARNINGADMINADDITION + 19, message);
		}
		#endregion

		#region Account Expired But Save Draft
		/// <summary>
		/// Topic index 20: this group declares three events, ids 20, 20020 and 10020.
		/// </summary>
		[EventAttribute(ERRORADDITION + 20,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Operational)]
		public void AccountExpiredButSaveDraft(string message)
		{
			WriteEvent(ERRORADDITION + 20, message);
		}
		[EventAttribute(WARNINGADDITION + 20,
						Message = "{0}",
						Level = EventLevel.Warning,
						Channel = EventChannel.Operational)]
		public void AccountExpiredButSaveDraftWarning(string message)
		{
			WriteEvent(WARNINGADDITION + 20, message);
		}
		[EventAttribute(ERRORADMINADDITION + 20,
						Message = "{0}",
						Level = EventLevel.Error,
						Channel = EventChannel.Admin)]
		public void AccountExpiredButSaveDraftErrorAdmin(string message)
		{
			// 10020 is the last id declared; a next topic would take index 21, giving 21, 20021,
			// 10021 and 30021.
			WriteEvent(ERRORADMINADDITION + 20, message);
		}
		#endregion
		#endregion
	}
}
