/*
 * Sends each active user a scheduled HTML email that lists their pending tasks. ServiceStart
 * starts a control thread that loads settings, sets a one-shot timer for the next trigger time,
 * and creates a fresh blocking queue with a producer thread and a consumer thread. Each time the
 * timer fires it resets itself for another 24 hours, and it wakes the producer only when the
 * feature is enabled and today, in the server time zone, is a selected weekday. The producer pages
 * through activated users, builds one message for each user with ready or new tasks, and queues
 * it; the consumer delivers each message synchronously. ServiceStop wakes the control thread,
 * which stops the producer, disposes the timer, completes the queue and waits for the consumer. A
 * shared interlocked counter of undelivered messages keeps a new producer pass from starting while
 * earlier messages are still pending.
 */
using FormsModel.SharedContracts.Base;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using WebCommonCtrls;

namespace Obnevio.Forms.Routing
{
	public class AggregatedEmailNotificationService : ISelfManagedService
	{
		/// <summary>
		/// Settings for one producer pass, filled by TryToGetSettingInfoAndSpawnSMTPClients and
		/// passed to every email built in that pass.
		/// </summary>
		protected class EmailNotificationParam
		{
			public string DefaultDateTimeFormat { get; set; }
			public int totalRecords { get; set; }
			/// <summary>
			/// Equals totalRecords / BATCH_SIZE using integer division, so 3200 users give 2 and
			/// the producer runs pages 0, 1 and 2.
			/// </summary>
			public int batchNum { get; set; }
			public string formsHost { get; set; }
			/// <summary>
			/// Indexed directly by a task's priority value in ConstructEmailBody, so it holds four
			/// labels for the values 0 to 3.
			/// </summary>
			public string[] priorityArray { get; set; }
			/// <summary>
			/// Template message that ConstructEmailObj deep-clones for each recipient, so the
			/// per-user fields never touch this shared copy.
			/// </summary>
			public EmailMessage emailMessage { get; set; }
		}

		/// <summary>
		/// Page size for the activated-user query, and also the divisor for batchNum.
		/// </summary>
		private const int BATCH_SIZE = 1500;

		/// <summary>
		/// Equals 86,400,000 ms. It is the delay that resets the timer after each firing, and it
		/// moves a trigger time that has already passed today to the same time tomorrow.
		/// </summary>
		private const int TRIGGERED_INTERVAL_UNIT = 24 * 3600 * 1000; // 24 hours to triggered time per day

		private const string FORMS_SERVER_DEFAULT_TIMEZONE = "Pacific Standard Time";

		/// <summary>
		/// Lazily created single instance, returned by Current.
		/// </summary>
		private static Lazy<AggregatedEmailNotificationService> Instance = new Lazy<AggregatedEmailNotificationService>(() =>
		{
			return new AggregatedEmailNotificationService();
		});

		private Thread CRAThread;

		private Thread ConsumerThread;

		private Timer _timer;

		/// <summary>
		/// Released by ServiceStart and ServiceStop. After each wake, CRAStart decides whether the
		/// control thread runs its start branch or its stop branch.
		/// </summary>
		private AutoResetEvent CRAEvent = new AutoResetEvent(false);

		/// <summary>
		/// Set by the timer callback to request a producer pass, and by the stop branch with
		/// autoProducerStart false to make the producer exit.
		/// </summary>
		private AutoResetEvent autoProducerEvent = new AutoResetEvent(false);

		private bool CRAStart = true;

		private bool autoProducerStart;

		/// <summary>
		/// Incremented for each queued message and decremented once for each message the consumer
		/// takes. The producer runs a pass only when it is zero.
		/// </summary>
		private int undeliveredEmailsCounter;

		private bool _isEnabled;

		/// <summary>
		/// Used until LoadConfig replaces it. GetInitialTimeElapsed appends it to today's date and
		/// passes the result to DateTime.Parse.
		/// </summary>
		private string _triggerTimeEveryDay = "09:30 AM";
		/// <summary>
		/// Indexed by DayOfWeek, so index 0 is Sunday, matching the order LoadConfig fills.
		/// </summary>
		private readonly bool[] _needTrigger = new bool[7];
		private string _emailSubject = "_emailSubject";
		private string _emailBody = "_emailBody";

		/// <summary>
		/// Replaced at each start. Because the stop branch calls CompleteAdding, an old queue
		/// cannot accept new items.
		/// </summary>
		protected BlockingCollection<EmailMessage> emailNotificationItems;

		public static AggregatedEmailNotificationService Current
		{
			get
			{
				return Instance.Value;
			}
		}

		/// <summary>
		/// Static entry points for ParameterizedThreadStart, which receive the service instance as
		/// their argument.
		/// </summary>
		private static void CRA(object parameter)
		{
			((AggregatedEmailNotificationService)parameter).CRAInternal();
		}

		private static void AutoProducer(object parameter)
		{
			((AggregatedEmailNotificationService)parameter).AutoProducerInternal();
		}

		private static void Consumer(object parameter)
		{
			((AggregatedEmailNotificationService)parameter).ConsumerInternal();
		}

		/// <summary>
		/// Control loop. It loads configuration and sets the timer once, then handles one start
		/// signal and later one stop signal, after which the thread ends.
		/// </summary>
		private void CRAInternal()
		{
			LoadConfig();
			// The period of -1 disables automatic repeats, so SignalProducer must reset the timer
			// itself. The event passed as state is cast back there.
			_timer = new Timer(SignalProducer, autoProducerEvent, GetInitialTimeElapsed(), -1);

			// Set the service registry
			global::FormsModel.SharedContracts.WCFServiceRegistry.AggregatedEmailNotification = global::FormsModel.SharedContracts.WCFServiceStatus.SettingsChanged;

			while (true)
			{
				try
				{
					// ServiceStart sets the event before it starts this thread, so the first wait
					// returns immediately into the start branch.
					CRAEvent.WaitOne();

					if (CRAStart)
					{
						ConsumerThread = null;

						// Always new one
						emailNotificationItems = new BlockingCollection<EmailMessage>(new ConcurrentQueue<EmailMessage>());

						// Reset to zero every time new job start
						undeliveredEmailsCounter = 0;

						// Always spawn a producer
						try
						{
							// Set before the producer starts so that its first wake is treated as
							// a pass request and not as a stop.
							autoProducerStart = true;
							var autoProducerThread = new Thread(AutoProducer)
							{
								IsBackground = true,
								Name = "AggregatedEmailNotificationServiceProducer"
							};
							autoProducerThread.Start(this);
						}
						catch (Exception e)
						{
							using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
							using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
							{
								// Probably OOM
								// Write to the event log directly
								FormsLoggingService.Current.HandleError(appContext, e);
							}
						}

						// Always spawn a consumer
						try
						{
							// The consumer immediately blocks on the new queue until the producer
							// adds items.
							ConsumerThread = new Thread(Consumer)
							{
								IsBackground = true,
								Name = "AggregatedEmailNotificationServiceConsumer"
							};
							ConsumerThread.Start(this);
						}
						catch (Exception e)
						{
							using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
							using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
							{
								// Probably OOM
								// Write to the event log directly
								FormsLoggingService.Current.HandleError(appContext, e);

								// Make the consumer thread nonexistent.
								// When the service comes back online, we need a new consumer thread.
								ConsumerThread = null;
							}
						}
					}
					else
					{
						try
						{
							try
							{
								// Clean up all notifications
								autoProducerStart = false;
								// The producer reads the cleared flag on its next wake and leaves
								// its loop. A pass already running finishes before it returns to
								// WaitOne.
								autoProducerEvent.Set();
							}
							catch (Exception e)
							{
								using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
								using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
								{
									// Probably OOM
									// Write to the event log directly
									FormsLoggingService.Current.HandleError(appContext, e);
								}
							}
						}
						finally
						{
						}

						try
						{
							// Stops further timer callbacks. Later timer changes from UpdateConfig
							// then throw, and that method ignores the exception.
							_timer.Dispose();
						}
						catch (Exception e)
						{
							using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
							using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
							{
								// Probably OOM
								// Write to the event log directly
								FormsLoggingService.Current.HandleError(appContext, e);
							}
						}

						// Now terminate the job by cleaning up the queue
						emailNotificationItems.CompleteAdding();

						try
						{
							try
							{
								// Wait for the processing operation to finish before finishing the CRA itself
								// Kick it if overtime by generating an exception to kill it immediately
								if (ConsumerThread != null && !ConsumerThread.Join(3 * 1000))
								{
									// The consumer did not finish within 3 seconds, so Abort
									// raises a ThreadAbortException on it.
									ConsumerThread.Abort();
								}
							}
							catch (Exception e)
							{
								using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
								using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
								{
									// Probably OOM
									// Write to the event log directly
									FormsLoggingService.Current.HandleError(appContext, e);
								}
							}
							finally
							{
								// Enforce it whatever it is.
								// When the service comes back online, we need a new consumer thread.
								if (ConsumerThread != null)
								{
									ConsumerThread = null;
								}
							}
						}
						finally
						{
						}

						// At the end, break the loop
						break;
					}
				}
				catch (Exception e)
				{
					// Logs any failure in one round and returns to WaitOne, so the control thread
					// keeps running.
					using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
					using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
					{
						FormsLoggingService.Current.HandleError(appContext, e);
					}
				}
			}
		}

		/// <summary>
		/// Each wake from autoProducerEvent runs at most one pass, and a cleared autoProducerStart
		/// ends the thread.
		/// </summary>
		private void AutoProducerInternal()
		{
			while (true)
			{
				autoProducerEvent.WaitOne();

				if (!autoProducerStart)
				{
					// Break down the while loop. Get out of here to free up the resource.
					break;
				}

				// Start to detect
				// Don't let too many tasks stacking up the recurring email queue.
				if (undeliveredEmailsCounter == 0)
				{
					// Always use a new CymeTixEntities entity
					using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
					using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
					{
						// A pass starts only when the undelivered counter is zero. A signal that
						// arrives while messages are still pending is consumed and dropped until
						// the next timer firing.
						EmailNotificationParam emailNotificationParam = new EmailNotificationParam();
						// Try to load the setting table section from the database.
						if (!TryToGetSettingInfoAndSpawnSMTPClients(cymeTixEntities, appContext, emailNotificationParam))
						{
							// Settings still failed after their internal retries, so this pass is
							// skipped and the producer waits for the next signal.
							continue;
						} // End if (!TryToGetSettingInfoAndSpawnSMTPClients)

						//Logic to implement batch
						for (int batchNumer = 0; batchNumer <= emailNotificationParam.batchNum; ++batchNumer)
						{
							// Generate the participant list for the process instance.
							var users = cymeTixEntities.cf_users
										.Where(u => u.is_activated == 1)
										.OrderBy(b => b.username)
										.Skip(batchNumer * BATCH_SIZE)
										.Take(BATCH_SIZE).ToList();

							// batchNum counts every row in cf_users, while the page query keeps
							// only activated users, so the last pages can be empty. Ordering by
							// username gives Skip/Take a fixed order for paging.
							appContext.DebugLog("Batch users count: " + users.Count, nameof(AutoProducerInternal));
							appContext.DebugLog(
								"Batch users ids: " +
								string.Join(", ", users.Select(v => v.user_id.ToString())),
								nameof(AutoProducerInternal)
							);

							foreach (cf_users user in users)
							{
								// The empty check runs first because the MailAddress constructor
								// rejects null or empty input with argument exceptions, which
								// IsValidEmailFormat does not catch.
								var isValidEmail = !string.IsNullOrEmpty(user.email) && IsValidEmailFormat(user.email);

								// Populate the email item from the user list.
								if (isValidEmail)
								{
									try
									{
										// Insert the email item into the recipient queue.
										// Every Delivery has its dedicated DB entity.
										using (CymeTixEntities entity = new CymeTixEntities())
										using (RoutingEngineAppContext context = new RoutingEngineAppContext(entity))
										{
											// Each user gets a separate entities instance for the
											// impersonated task queries, and it is disposed before
											// the next user.
											ProduceEmail(context, user, emailNotificationParam);
										}
										GC.Collect();
									}
									catch (Exception exception)
									{
										// A failure for one user, including a
										// GetCurrentLogonUserById error or an Add after
										// CompleteAdding, is logged and the loop moves on to the
										// next user.
										FormsLoggingService.Current.HandleError(appContext, exception);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Queries as the given user twice: tasks with status Ready owned by the user, and tasks
		/// with status New and no owner. An email is queued if either total is above zero; for
		/// example, 0 ready and 2 new still sends.
		/// </summary>
		protected void ProduceEmail(IEntityContext routingContextInternal, cf_users curUser, EmailNotificationParam emailNotificationParam)
		{
			WebApiContext webApiContext = new WebApiContext(routingContextInternal)
			{
				CurrentLogonUserStub = GetCurrentLogonUserById(routingContextInternal, curUser.user_id)
			};
			WorkerResumeDCListResponse response = GetWorkerResumeDCListResponse(webApiContext, "Ready", "self");
			WorkerResumeDCListResponse responseForAvailableTasks = GetWorkerResumeDCListResponse(webApiContext, "New", "none");
			if (!((response.TotalCount + responseForAvailableTasks.TotalCount) == 0))
			{
				var emailObj = ConstructEmailObj(
					curUser,
					response, responseForAvailableTasks,
					emailNotificationParam
				);
				{
					// Queue the email item for the EmailDeliverFactory
					emailNotificationItems.Add(emailObj);
					// The counter is incremented only after a successful Add, which pairs with the
					// consumer's single decrement per taken message.
					routingContextInternal.DebugLog($"Generate recurring email notification task for  user {curUser.user_id} and send to AggregatedEmailNotification delivery queue.", nameof(ProduceEmail));
					// Increment the undelivered amount...
					Interlocked.Increment(ref undeliveredEmailsCounter);
				}
			}
		}
		/// <summary>
		/// TryTake with -1 waits without a timeout and returns false only after CompleteAdding once
		/// the queue is empty. Every taken message, whether delivered, failed or without
		/// recipients, decrements the counter once.
		/// </summary>
		private void ConsumerInternal()
		{
			// This is going to be cut off by the blocking collection even completed.
			while (emailNotificationItems.TryTake(out EmailMessage emailObj, -1))
			{
				// Always use a new CymeTixEntities entity
				using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
				using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
				{
					if (emailObj.EmailRecipients.Count() > 0)
					{
						// Send the mail to the EmailDeliverFactory.
						try
						{
							// Runs synchronously, so one slow delivery delays every message behind
							// it.
							EmailDeliverFactory.Current.DeliverEmailSync(appContext, emailObj);
							appContext.InfoLog($"Sent recurring email notification for user id: {emailObj.AggregatedEmailUserId} to EmailDeliverFactory.");
						}
						catch (Exception exception)
						{
							// Evaluate whether it is a HostNotReachableException, 2010, which requires back into the queue...
							if (exception is CymeTixException cymeTixException)
							{
								// For an unreachable host, the message is queued again and the
								// counter incremented, so with the decrement below the message
								// stays counted: 1 becomes 2, then 1. The 60-second sleep then
								// delays the next take.
								if (cymeTixException.GetErrorCode() == FormsErrorCode.rsHostNotReachable)
								{
									emailNotificationItems.Add(emailObj);
									// Keep the countdown load
									Interlocked.Increment(ref undeliveredEmailsCounter);
									// Feed the RE some cool down time period from rapid retries based on failure
									Thread.Sleep(60000);
								}
								else
								{
									FormsLoggingService.Current.HandleError(appContext, exception);
								}
							}
							else
							{
								FormsLoggingService.Current.HandleError(appContext, exception);
							}
						}
					}

					// For every completion, we decrement...
					Interlocked.Decrement(ref undeliveredEmailsCounter);
				}
			}
		}

		/// <summary>
		/// The flag and event are set before the thread starts so that its first wait enters the
		/// start branch. Each call creates a new control thread.
		/// </summary>
		public void ServiceStart(object[] args)
		{
			try
			{
				CRAStart = true;
				CRAEvent.Set();
				CRAThread = new Thread(CRA)
				{
					IsBackground = true,
					Name = "AggregatedEmailNotificationServiceCRA"
				};
				CRAThread.Start(this);

				FormsLoggingService.Current.LogInfo("Aggregated email notification thread started successfully.", "Routing engine onStart evt");
			}
			catch (Exception e)
			{
				using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
				using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
				{
					FormsLoggingService.Current.HandleError(appContext, e);
					// A thread that failed to start is cleared, so ServiceStop does not try to
					// join it.
					CRAThread = null;
				}
			}
		}

		/// <summary>
		/// Clears the flag, then wakes the control thread and waits up to 10 seconds for it to
		/// finish. The reference is cleared even if the join times out.
		/// </summary>
		public void ServiceStop()
		{
			try
			{
				CRAStart = false;
				CRAEvent.Set();
				if (CRAThread != null)
				{
					CRAThread.Join(10 * 1000);
				}
			}
			catch (Exception e)
			{
				using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
				using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
				{
					FormsLoggingService.Current.HandleError(appContext, e);
				}
			}
			finally
			{
				CRAThread = null;
			}
		}

		/// <summary>
		/// Timer callback. It first resets the timer 24 hours ahead so the daily schedule continues
		/// even if the rest fails. It then takes the current time in the configured server time
		/// zone, with Pacific Standard Time as the default.
		/// </summary>
		private void SignalProducer(object stateInfo)
		{
			CommonUtility.IgnoreExceptions(() =>
			{
				// Set back for this timer to the default trigger time of each day to trigger the first call
				_timer.Change(TRIGGERED_INTERVAL_UNIT, -1);
				using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
				using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
				using (OptionRepository optionRepository = new OptionRepository(appContext))
				{
					var timeZoneId = optionRepository.GetFormsServerTimeZone(FORMS_SERVER_DEFAULT_TIMEZONE);
					var timeForTimeZoneId = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "UTC", timeZoneId);
					// The state is the autoProducerEvent passed when the timer was created, and
					// this local hides the field of the same name. DayOfWeek numbering starts at
					// Sunday = 0, matching _needTrigger.
					AutoResetEvent autoProducerEvent = (AutoResetEvent)stateInfo;
					// convert to week days
					int dayOfWeekIndex = (int)timeForTimeZoneId.DayOfWeek;
					// Only run when enabled and the day is configured to trigger this startup
					if (_isEnabled && _needTrigger[dayOfWeekIndex])
					{
						autoProducerEvent.Set();
					}
				}
			});
		}

		/// <summary>
		/// Reloads settings and moves the next firing to the new trigger time. A null timer before
		/// the control thread creates it, or a disposed timer after stop, makes Change throw, and
		/// that exception is ignored.
		/// </summary>
		public void UpdateConfig()
		{
			LoadConfig();
			try
			{
				_timer.Change(GetInitialTimeElapsed(), -1);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// If any read fails, the error is logged and the fields keep the values they already had.
		/// Values assigned before the failure stay updated.
		/// </summary>
		private void LoadConfig()
		{
			using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
			using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
			using (IOptionRepository optionRepository = new OptionRepository(appContext))
			{
				try
				{
					var aggregateEmailProperties = optionRepository.GetAggregateNotificationSettings();
					var aggregateEmailTemplate = cymeTixEntities.cf_templates
						.FirstOrDefault(t => t.templates_type == (int)EmailTemplateType.AggregateNotification);

					_isEnabled = aggregateEmailProperties.IsEnabled;
					_triggerTimeEveryDay = aggregateEmailProperties.TriggerTime;

					_needTrigger[0] = aggregateEmailProperties.Sunday;
					_needTrigger[1] = aggregateEmailProperties.Monday;
					_needTrigger[2] = aggregateEmailProperties.Tuesday;
					_needTrigger[3] = aggregateEmailProperties.Wednesday;
					_needTrigger[4] = aggregateEmailProperties.Thursday;
					_needTrigger[5] = aggregateEmailProperties.Friday;
					_needTrigger[6] = aggregateEmailProperties.Saturday;

					if (aggregateEmailTemplate != null)
					{
						_emailSubject = aggregateEmailTemplate.subject;
						// "\r\n" is replaced first so that each line break becomes one space
						// instead of two. The body is inserted after the greeting without HTML
						// encoding.
						_emailBody = aggregateEmailTemplate.body.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
					}
				}
				catch (Exception e)
				{
					FormsLoggingService.Current.HandleError(appContext, e);
				}
			}
		}

		/// <summary>
		/// Returns the milliseconds until the next trigger time in the server time zone, with a
		/// default of one hour. For example, at 10:00 with a 09:30 trigger, -1,800,000 becomes
		/// 84,600,000 (23.5 h); at 08:00 it is 5,400,000. A difference of exactly zero, or a parse
		/// failure, keeps the one-hour default.
		/// </summary>
		private int GetInitialTimeElapsed()
		{
			int initialTimeElapsed = 3600000;
			using (CymeTixEntities cymeTixEntities = new CymeTixEntities())
			using (RoutingEngineAppContext appContext = new RoutingEngineAppContext(cymeTixEntities))
			using (OptionRepository optionRepository = new OptionRepository(appContext))
			{
				try
				{
					var timeZoneId = optionRepository.GetFormsServerTimeZone(FORMS_SERVER_DEFAULT_TIMEZONE);
					var timeForTimeZoneId = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "UTC", timeZoneId);
					TimeSpan interval = DateTime.Parse(timeForTimeZoneId.ToString("yyyy-MM-dd") + " " + _triggerTimeEveryDay) - timeForTimeZoneId;
					int intervalTimeElapsed = (int)interval.TotalMilliseconds;
					if (intervalTimeElapsed < 0)
					{
						initialTimeElapsed = intervalTimeElapsed + TRIGGERED_INTERVAL_UNIT;
					}
					else if (intervalTimeElapsed > 0)
					{
						initialTimeElapsed = intervalTimeElapsed;
					}
				}
				catch (Exception e)
				{
					FormsLoggingService.Current.HandleError(appContext, e);
				}
			}
			// If any problem with the time elapsed...
			if (initialTimeElapsed < 0 || int.MaxValue < initialTimeElapsed)
			{
				// A negative result falls back to one hour.
				initialTimeElapsed = 3600000;
			}
			return initialTimeElapsed;
		}
		/// <summary>
		/// Builds a user stub from the database row, taking the tenant from the first tenant
		/// mapping. With no mapping, First throws, and ProduceEmail's caller logs that error.
		/// </summary>
		private CymeTixUser GetCurrentLogonUserById(IEntityContext appContext, int userId)
		{
			if (userId == 0) { throw new WebCommonCtrls.Internal.NoAuthenException(""); }
			//retrieve sid and tenantID matching user id.
			using (UserRepository userRepository = new UserRepository(appContext))
			{
				cf_users user = userRepository.GetSingleUserById(userId);
				return (new CymeTixUser(appContext) { SID = user.sid, TenantId = user.cf_tenant_user_mapping.First().tenant_id, FullUserName = user.username, UserId = userId });
			}
		}
		/// <summary>
		/// Validity means MailAddress can parse the string. Only FormatException is mapped to
		/// false.
		/// </summary>
		private bool IsValidEmailFormat(string emailaddress)
		{
			try
			{
				MailAddress m = new MailAddress(emailaddress);

				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		/// <summary>
		/// Virtual query over running instances with fixed fields and sort order. Only the worker
		/// status and the task-owner filter change between the two calls in ProduceEmail.
		/// </summary>
		protected virtual WorkerResumeDCListResponse GetWorkerResumeDCListResponse(WebApiContext webApiContext, string workerStatus, string filterByTaskOwner)
		{
			string formsProcess = "all";
			string resumeResponseFields = "approvers,instance,resumeId,status,stepName,taskOwner,workerInstance,team,dueDate,draftId,dateCreated,priority,assignDate";
			string queryType = "all";
			string instanceResponseFields = "status,instanceId, updateDate";
			string recordFetchType = "quick";
			string processResponseFields = "id,bpName,processId,initiator,startDate,endDate,status,title,bpId";
			string instanceStatus = "Running";
			int top = -1;
			int skip = 0;
			string sortByCreateDate = "duedate_asc";
			string sortByPriority = "priority_des";
			string filterByApprover = "self";
			string querySearchString = "";
			string querySearchColumn = "";
			string searchFields = "";
			string searchOptions = "";
			string parameters = "";
			string searchValues = "";
			string searchLocales = "";
			bool parseDates = true;
			string filterOnUntil = "";
			string formsVersion = "";
			string idTypeFilter = "all";
			WorkerResumeServices workerResumeServices = new WorkerResumeServices(webApiContext, formsProcess, resumeResponseFields
				, filterByApprover, queryType, instanceResponseFields, recordFetchType, processResponseFields, instanceStatus
				, workerStatus, filterByTaskOwner, idTypeFilter);
			return workerResumeServices.Get(webApiContext, top, skip, sortByCreateDate, sortByPriority, querySearchString
				, querySearchColumn, searchFields, searchOptions, parameters, searchValues, searchLocales, filterOnUntil, parseDates, formsVersion, true);
		}

		/// <summary>
		/// Builds the HTML body: an inline style block, a greeting with the display name or else
		/// the username (HTML-encoded), the template text, then one table for each non-empty task
		/// list.
		/// </summary>
		private string ConstructEmailBody(cf_users curUser, WorkerResumeDCListResponse response, WorkerResumeDCListResponse responseForAvailableTasks, EmailNotificationParam emailNotificationParam)
		{
			StringBuilder emailBody = new StringBuilder();
			emailBody.Append("<style>");
			emailBody.Append("table {border-collapse: collapse;width: 100%;}");
			emailBody.Append("td, th {border: 1px solid #dddddd;text-align: left;padding: 8px;}");
			emailBody.Append("</style>");
			emailBody.Append($"<br>{WebUtility.HtmlEncode(!string.IsNullOrEmpty(curUser.displayname) ? curUser.displayname : curUser.username)},<br>{_emailBody}");
			if (response.TotalCount > 0)
			{
				// Sorted in memory by due date ascending with missing dates last, then priority
				// descending, then assign date with missing dates last. The heading count uses the
				// list length, not TotalCount.
				var sortedWorkerResumeDCList = response.WorkerResumeDCList.OrderBy(x => x.DueDate ?? DateTime.MaxValue).ThenByDescending(x => x.Priority).ThenBy(x => x.AssignDate ?? DateTime.MaxValue).ToList();
				emailBody.Append($"<br>{FormsResource.Properties.Resources.STR_TASKS_ASSIGNED_TO_YOU}: { response.WorkerResumeDCList.Count()} <br>");
				emailBody.Append($"<table><tr><td>{FormsResource.Properties.Resources.STR_PROCESS}</td><td>{FormsResource.Properties.Resources.STR_INBOX_HEADER_TASK_NAME}</td><td>{FormsResource.Properties.Resources.STR_INSTANCE}</td><td>{FormsResource.Properties.Resources.STR_DUE_DATE}</td><td>{FormsResource.Properties.Resources.STR_PRIORITY}</td><td>{FormsResource.Properties.Resources.STR_DATE_ASSIGNED}</td><td>{FormsResource.Properties.Resources.STR_RE_HYPERLINK}</td></tr>");

				foreach (var resume in sortedWorkerResumeDCList)
				{
					// Priority must be non-null and between 0 and 3 to index priorityArray. Dates
					// use the culture that TryToGetSettingInfoAndSpawnSMTPClients set on the
					// producer thread, which is also the thread running this code.
					emailBody.Append($"<tr><td>{WebUtility.HtmlEncode(resume.instance.BPName)}</td><td>{WebUtility.HtmlEncode(resume.StepName)}</td><td>{WebUtility.HtmlEncode(resume.instance.Title)}</td><td>{(resume.DueDate.HasValue ? resume.DueDate.Value.ToString(emailNotificationParam.DefaultDateTimeFormat, CultureInfo.GetCultureInfoByIetfLanguageTag(System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag)) : string.Empty)}</td><td>{emailNotificationParam.priorityArray[resume.Priority.Value]}</td><td>{(resume.AssignDate.HasValue ? resume.AssignDate.Value.ToString(emailNotificationParam.DefaultDateTimeFormat, CultureInfo.GetCultureInfoByIetfLanguageTag(System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag)) : string.Empty)}</td>");
					// Trailing slashes on the host are trimmed so the path is joined with exactly
					// one slash.
					string hyperlink = emailNotificationParam.formsHost.TrimEnd('/') + "/form/approval/" + $"{resume.ResumeId}";
					emailBody.Append($"<td><a href=\"{hyperlink}\">{hyperlink}</a></td></tr>");
				}
				emailBody.Append("</table>");
			}
			// Same table layout as above, for new tasks that have no owner.
			if (responseForAvailableTasks.TotalCount > 0)
			{
				var sortedWorkerResumeDCList = responseForAvailableTasks.WorkerResumeDCList.OrderBy(x => x.DueDate ?? DateTime.MaxValue).ThenByDescending(x => x.Priority).ThenBy(x => x.AssignDate ?? DateTime.MaxValue).ToList();
				emailBody.Append($"<br>{FormsResource.Properties.Resources.STR_AVAILABLE_TASKS}: { responseForAvailableTasks.WorkerResumeDCList.Count()} <br>");
				emailBody.Append($"<table><tr><td>{FormsResource.Properties.Resources.STR_PROCESS}</td><td>{FormsResource.Properties.Resources.STR_INBOX_HEADER_TASK_NAME}</td><td>{FormsResource.Properties.Resources.STR_INSTANCE}</td><td>{FormsResource.Properties.Resources.STR_DUE_DATE}</td><td>{FormsResource.Properties.Resources.STR_PRIORITY}</td><td>{FormsResource.Properties.Resources.STR_DATE_ASSIGNED}</td><td>{FormsResource.Properties.Resources.STR_RE_HYPERLINK}</td></tr>");

				foreach (var resume in sortedWorkerResumeDCList)
				{
					emailBody.Append($"<tr><td>{WebUtility.HtmlEncode(resume.instance.BPName)}</td><td>{WebUtility.HtmlEncode(resume.StepName)}</td><td>{WebUtility.HtmlEncode(resume.instance.Title)}</td><td>{(resume.DueDate.HasValue ? resume.DueDate.Value.ToString(emailNotificationParam.DefaultDateTimeFormat, CultureInfo.GetCultureInfoByIetfLanguageTag(System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag)) : string.Empty)}</td><td>{emailNotificationParam.priorityArray[resume.Priority.Value]}</td><td>{(resume.AssignDate.HasValue ? resume.AssignDate.Value.ToString(emailNotificationParam.DefaultDateTimeFormat, CultureInfo.GetCultureInfoByIetfLanguageTag(System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag)) : string.Empty)}</td>");
					string hyperlink = emailNotificationParam.formsHost.TrimEnd('/') + "/form/approval/" + $"{resume.ResumeId}";
					emailBody.Append($"<td><a href=\"{hyperlink}\">{hyperlink}</a></td></tr>");
				}
				emailBody.Append("</table>");
			}
			return emailBody.ToString();
		}

		/// <summary>
		/// Deep-clones the shared template message so each user gets their own title, single
		/// recipient, content and user id. The consumer logs that id.
		/// </summary>
		private EmailMessage ConstructEmailObj(cf_users curUser, WorkerResumeDCListResponse response, WorkerResumeDCListResponse responseForAvailableTasks, EmailNotificationParam emailNotificationParam)
		{
			var emailObj = emailNotificationParam.emailMessage.DeepClone();
			emailObj.EmailTitle = _emailSubject;
			emailObj.EmailRecipients = new string[] { curUser.email };
			emailObj.AggregatedEmailUserId = curUser.user_id;
			emailObj.EmailContent = ConstructEmailBody(curUser, response, responseForAvailableTasks, emailNotificationParam);
			emailObj.ConstructAlternateViews = true;
			return emailObj;
		}

		/// <summary>
		/// Fills the pass settings and sets the current thread's culture from DefaultLanguage,
		/// ignoring invalid codes. Database reads are tried up to three times with 3-second pauses,
		/// and the method returns false after three failures.
		/// </summary>
		protected bool TryToGetSettingInfoAndSpawnSMTPClients(IFormsEntities entity, IEntityContext routingContext, EmailNotificationParam emailNotificationParam)
		{
			cf_settings theSetting = null;
			int counter = default;
			emailNotificationParam.DefaultDateTimeFormat = FormsResource.Properties.Localization.RetrieveCurrentDateTimeFormat(ConfigurationManager.AppSettings);
			var currentLanguageCode = ConfigurationManager.AppSettings["DefaultLanguage"];
			if (currentLanguageCode != null)
			{
				try
				{
					System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(currentLanguageCode);
					System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(currentLanguageCode);
				}
				catch { }
			}
			emailNotificationParam.priorityArray = new string[] { FormsResource.Properties.Resources.STR_NO_PRIORITY, FormsResource.Properties.Resources.STR_PRIORITY_MEDIUM
				, FormsResource.Properties.Resources.STR_PRIORITY_HIGH, FormsResource.Properties.Resources.STR_PRIORITY_URGENT };
			while (counter < 3)
			{
				// Try at most three times.
				try
				{
					// Counts every user row, not only activated ones. The producer's paging
					// depends on this value.
					emailNotificationParam.totalRecords = entity.cf_users.Count();
					emailNotificationParam.batchNum = emailNotificationParam.totalRecords / BATCH_SIZE;
					// Reads the settings row with id 0. If it is missing, the null access throws
					// and that attempt counts as a failure.
					theSetting = entity.cf_settings.FirstOrDefault(r => r.id == 0);
					emailNotificationParam.emailMessage = EmailParam.GetEmailMessage(theSetting.setting);
					using (OptionRepository optionRepository = new OptionRepository(routingContext))
					{
						// Defaults to "200". A non-numeric value makes int.Parse throw, which also
						// counts as a failed attempt.
						var timeoutString = optionRepository.GetFormsOptions(Obnevio.Forms.EntityModels.OptionKeys.EmailNotificationSMTPTimeout, true, "200");
						var SMTPClientTimeout = int.Parse(timeoutString);
						emailNotificationParam.emailMessage.SMTPClientTimeout = SMTPClientTimeout;
						var formsHost = optionRepository.GetFormsOptions(Obnevio.Forms.EntityModels.OptionKeys.FormsHost);
						var formsHostOverride = optionRepository.GetFormsHostEmailOverride();	// this will return null if the AllowFormsHostOverride option is off.
						if (!String.IsNullOrEmpty(formsHostOverride))
						{
							formsHost = formsHostOverride;
						}
						emailNotificationParam.formsHost = formsHost;
					}
				}
				catch (Exception e)
				{
					// Increment the counter.
					++counter;
					FormsLoggingService.Current.HandleInfoError(routingContext, CymeTixExceptionFactory.Current.NewExceptionToLog(e, FormsErrorCode.rsRecurringTasksNotificationRoutingFailure));
					Thread.Sleep(3000);
					continue;
				}
				// All tasks done...
				break;
			}
			// The counter reaches 3 only after three failed attempts, since a successful attempt
			// leaves the loop by break.
			if (counter >= 3)
			{
				return false;
			}
			return true;
		}
	}
}
