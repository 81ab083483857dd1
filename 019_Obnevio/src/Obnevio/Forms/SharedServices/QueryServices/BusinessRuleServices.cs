/*
 * Serves business-rule queries and edits for the web API. It lists preconfigured and team rules as
 * data contracts, creates, updates and deletes rules through the rule repository, and test-runs a
 * rule script against a team. Repositories are built in the constructor from the application
 * context held in _WebApiContext. Rules with a team_id belong to a team, and rules without one are
 * the preconfigured set whose labels are looked up in the resource manager. The function names
 * offered for the team object are parsed once from TeamMethods.js and cached in static state
 * shared by every instance.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.EntityViewModel;
using Obnevio.Forms.EntityModels.Repositories;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices
{
	public class BusinessRuleServices : ApiQueryServices
	{
		private IBusinessRuleRepository _RuleRepository;
		private ITeamRepository _TeamRepository;

		private static readonly Object locker = new Object();
		/// <summary>
		/// Filled lazily by TeamFunctions and then reused for the life of the process, so edits to
		/// TeamMethods.js are not picked up afterwards.
		/// </summary>
		private static List<string> _TeamFunctions { get; set; } = null;
		public static List<string> TeamFunctions
		{
			get
			{
				if (_TeamFunctions == null)
				{
					// Double-checked lock: the second null test stops two threads that both passed
					// the first test from parsing the file twice.
					lock (locker)
					{
						if (_TeamFunctions == null) _TeamFunctions = _ParseTeamFunctions();
					}
				}
				return _TeamFunctions;
			}
		}
		/// <summary>
		/// Functions defined in TeamMethods.js but left out of the list returned to callers.
		/// </summary>
		private static HashSet<string> _HiddenFunctions = new HashSet<string>() { "getAllMembers" };

		public BusinessRuleServices(IWebApiContext webApiContext)
		{
			_WebApiContext = webApiContext;
			_RuleRepository = new BusinessRuleRepository(webApiContext.AppContext);
			_TeamRepository = new TeamRepository(webApiContext.AppContext);
		}

		public BusinessRuleDCListResponse GetPreconfiguredRules()
		{
			var resp = new BusinessRuleDCListResponse();
			resp.BusinessRuleDCList = new BusinessRuleDCList();

			var preconfiguredList = _RuleRepository.FindPreconfiguredRules();
			foreach (var rule in preconfiguredList)
			{
				resp.BusinessRuleDCList.Add(this.ConvertToDataContract(rule));
			}
			return resp;
		}

		public BusinessRuleDCListResponse GetTeamRules(int teamId)
		{
			var resp = new BusinessRuleDCListResponse();
			resp.BusinessRuleDCList = new BusinessRuleDCList();

			var teamRules = _RuleRepository.FindTeamRules(teamId);
			foreach (var rule in teamRules)
			{
				resp.BusinessRuleDCList.Add(this.ConvertToDataContract(rule));
			}
			return resp;
		}

		/// <summary>
		/// Checks in order: non-blank label, non-blank script, existing team, then a label not yet
		/// used within that team. Only after all four pass is the rule inserted, and the new entity
		/// is returned.
		/// </summary>
		public business_rule CreateRule(BusinessRuleDC ruleDC)
		{
			if (string.IsNullOrWhiteSpace(ruleDC.Label))
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidBusinessRuleLabel);
			if (string.IsNullOrWhiteSpace(ruleDC.Script))
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidBusinessRuleScript);

			var team = this._TeamRepository.Find(ruleDC.TeamId);
			if (team == null)
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.CanNotFindTeamById, ruleDC.TeamId);
			int teamId = ruleDC.TeamId.GetValueOrDefault();
			// Label uniqueness is per team, so two teams may each have a rule with the same label.
			var ruleByLabel = this._RuleRepository.GetRulesByFilter(r => r.label == ruleDC.Label && r.team.id == teamId).FirstOrDefault();
			if (ruleByLabel != null)
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleLabelInUse, ruleDC.Label);

			var br = new business_rule
			{
				label = ruleDC.Label,
				script = ruleDC.Script,
				team = team
			};
			this._RuleRepository.InsertOrUpdate(br);
			return br;
		}

		public void DeleteRule(int ruleId)
		{
			this._RuleRepository.Delete(ruleId);
		}

		public BusinessRuleDC ConvertToDataContract(business_rule rule)
		{
			BusinessRuleDC businessRuleDC = new BusinessRuleDC();
			if (rule != null)
			{
				businessRuleDC.Id = rule.id;
				// Preconfigured rules store a resource key as their label and show the localized
				// text, falling back to the raw key when no resource matches.
				if (!rule.team_id.HasValue) businessRuleDC.Label = FormsResource.Properties.Resources.ResourceManager.GetString(rule.label) ?? rule.label;
				else businessRuleDC.Label = rule.label;
				businessRuleDC.Script = rule.script;
				businessRuleDC.TeamId = rule.team_id;
			}

			return businessRuleDC;
		}

		public void Update(BusinessRuleDC ruleDC)
		{
			// Validate parameter first
			if (string.IsNullOrWhiteSpace(ruleDC.Label))
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidBusinessRuleLabel);
			if (string.IsNullOrWhiteSpace(ruleDC.Script))
				throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InvalidBusinessRuleScript);

			// Find rule by id
			var ruleById = this._RuleRepository.Find(ruleDC.Id);
			// Find rule by the label
			var ruleByLabel = this._RuleRepository.GetRulesByFilter(r => r.id != ruleDC.Id && r.label == ruleDC.Label && r.team.id == ruleDC.TeamId).FirstOrDefault();
			// The lookup above skips the rule's own id, so saving a rule under its current label
			// is not treated as a clash.
			if (ruleByLabel != null)
				throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BusinessRuleLabelInUse, ruleDC.Label);

			// A preconfigured rule (null team_id), or an id that matches no rule, passes
			// validation but is left unchanged.
			if (ruleById != null)
			{
				// Only Team-level rules can be edited
				if (ruleById.team_id != null)
				{
					ruleById.label = ruleDC.Label;
					ruleById.script = ruleDC.Script;
				}
			}
		}

		/// <summary>
		/// Test-runs a script without storing it. Errors are returned in Error rather than thrown,
		/// together with any output the script wrote before it failed.
		/// </summary>
		public BusinessRuleScriptResults GetFilterResult(BusinessRuleDC ruleDC, int? processId = null)
		{ 
			ITeamRepository teamRepository = new TeamRepository(this._WebApiContext.AppContext);
			IBusinessProcessRepository busiProcessRepository = new BusinessProcessRepository(this._WebApiContext.AppContext);

			business_rule tempBusiRule = new business_rule
			{
				script = ruleDC.Script
			};
			var team = teamRepository.Find(ruleDC.TeamId.Value);

			if (team == null)
				throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.CanNotFindTeamById, ruleDC.TeamId) ;
			List<TeamUserDC> filteredUser = new List<TeamUserDC>();
			string testOutput = "";
			try
			{
				cf_bp_processes busiProcess = null;
				if (processId.HasValue)
				{
					busiProcess = busiProcessRepository.GetProcessById(processId.Value);
				}
				
				System.Xml.XmlDocument xmlData = null;
				if (!string.IsNullOrEmpty(ruleDC.jsonData))
				{
					// The optional JSON sample is turned into XML under a root element named
					// "dataset" before it reaches the script runner.
					xmlData = JsonConvert.DeserializeXmlNode(ruleDC.jsonData, "dataset");
				}
				// testOutput is passed by ref, so text written before an exception is still in it
				// when the catch block builds its result.
				filteredUser = RuleExecutionService.Current.ExecuteTeamScriptFilter(this._WebApiContext.AppContext, team,
					tempBusiRule, busiInstance: null, busiProcess: busiProcess, xmlData, ref testOutput);
			}
			catch(Exception e)
			{
				// Jint parse and runtime errors are matched by type name and wrapped as a script
				// evaluation error. Any other exception is reported with its own message.
				if (e.GetType().FullName == RuleExecutionService.JintParserError || e.GetType().FullName == RuleExecutionService.JintRuntimeJSError)
				{
					e = CymeTixExceptionFactory.Current.NewException(FormsErrorCode.TeamFiltererScriptEvaluationError, e.Message);
				}
				return new BusinessRuleScriptResults()
				{
					Error = e.Message,
					TestOutput = testOutput
				};
			}
			return new BusinessRuleScriptResults()
			{
				TotalCount = filteredUser.Count,
				Members = filteredUser.Select(s => s.Name).ToArray(),
				TestOutput = testOutput
			};
		}

		/// <summary>
		/// Only "team" has functions; any other object name gets an empty list, not null.
		/// </summary>
		public BusinessRuleFunctionList GetFunctions(string objectName)
		{
			var businessRuleFunctionList = new BusinessRuleFunctionList();

			if (objectName == "team")
			{
				businessRuleFunctionList.FunctionNameList = TeamFunctions;
			}
			else
			{
				businessRuleFunctionList.FunctionNameList = new List<string>();
			}

			return businessRuleFunctionList;
		}

		/// <summary>
		/// Gather all function names starting with team.[name] = function(... from the TeamMethods document
		/// </summary>
		/// <returns>all function names that can be used</returns>
		private static List<string> _ParseTeamFunctions() 
		{
			var functionList = new List<string>();
			// The file is read from the base method directory for user-input rules.
			using (var sr = new StreamReader(RuleExecutionService.BaseMethodDirectory(RuleExecutionService.BaseMethodTypes.UserInputRule) + "TeamMethods.js"))
			{
				// Files over 100000 bytes are refused before any line is read.
				if(sr.BaseStream.Length > 100000)
				{
					throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FilteringRuleTooLong, 100000);
				}
				while (!sr.EndOfStream)
				{
					// A line such as "team.getLeaders = function(" yields "getLeaders"; NextMatch
					// picks up further definitions on the same line.
					Match m = Regex.Match(sr.ReadLine(), @"team\.(\w+)\s*=\s*function");
					while (m.Success)
					{
						if (!_HiddenFunctions.Contains(m.Groups[1].Value))
						{
							functionList.Add(m.Groups[1].Value);
						}
						m = m.NextMatch();
					}
				}
			}
			return functionList;
		}

	}
}
