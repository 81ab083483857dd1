/*
 * Runs a directory search in one of two ways, chosen by the runtime type of SearchRoot. For
 * container, trustee, device and unknown-path roots, FindOne and FindAll fill a
 * DirectorySearchParameters and send it to the license manager service through QueryDirectory,
 * using the root object's database session token. Any other root, or no root, falls back to a
 * System.DirectoryServices.DirectorySearcher that SetDirectorySearcherParameters configures from
 * this object's properties. Either way the results come back wrapped in LFSearchResult or
 * LFSearchResultCollection, so callers see one shape. The properties are plain settings with no
 * checks. They are read only when a Find method runs, so they may be set in any order before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Net.Mail;
using System.DirectoryServices;
using Obnevio.LicenseManager.LMO.LicenseManagerService;

namespace Obnevio.LicenseManager.LMO.DirectoryServices
{
	/// <summary>
	/// Holds search settings and carries them out when FindOne or FindAll is called. The object
	/// keeps no connection or result state between calls.
	/// </summary>
	public class LFDirectorySearcher
	{
		/// <summary>
		/// Every other constructor chains here, so each instance starts with External referral
		/// chasing and Subtree scope. Other settings keep type defaults: PageSize 0, zero time
		/// limits, and null Filter, PropertiesToLoad, SearchRoot and Sort.
		/// </summary>
		public LFDirectorySearcher()
		{
			ReferralChasing = System.DirectoryServices.ReferralChasingOption.External;
			SearchScope = System.DirectoryServices.SearchScope.Subtree;
		}

		public LFDirectorySearcher(LFDirectoryEntry searchRoot)
			: this()
		{
			this.SearchRoot = searchRoot;
		}

		public LFDirectorySearcher(string filter)
			: this()
		{
			this.Filter = filter;
		}

		public LFDirectorySearcher(LFDirectoryEntry searchRoot, string filter)
			: this()
		{
			this.SearchRoot = searchRoot;
			this.Filter = filter;
		}

		public LFDirectorySearcher(string filter, string[] propertiesToLoad)
			: this()
		{
			this.Filter = filter;
			// The array is copied into a new list, so later changes to the caller's array do not
			// affect the search. A null array makes the List constructor throw
			// ArgumentNullException.
			this.PropertiesToLoad = new System.Collections.Generic.List<string>(propertiesToLoad);
		}

		public LFDirectorySearcher(LFDirectoryEntry searchRoot, string filter, string[] propertiesToLoad)
			: this()
		{
			this.SearchRoot = searchRoot;
			this.Filter = filter;
			this.PropertiesToLoad = new System.Collections.Generic.List<string>(propertiesToLoad);
		}

		public LFDirectorySearcher(
			string filter, string[] propertiesToLoad,
			System.DirectoryServices.SearchScope scope)
			: this()
		{
			this.Filter = filter;
			this.PropertiesToLoad = new System.Collections.Generic.List<string>(propertiesToLoad);
			this.SearchScope = scope;
		}

		public LFDirectorySearcher(
			LFDirectoryEntry searchRoot, string filter,
			string[] propertiesToLoad, System.DirectoryServices.SearchScope scope)
			: this()
		{
			this.SearchRoot = searchRoot;
			this.Filter = filter;
			this.PropertiesToLoad = new System.Collections.Generic.List<string>(propertiesToLoad);
			this.SearchScope = scope;
		}

		/// <summary>
		/// Only the DirectorySearcher fallback reads this, and only when it is non-empty.
		/// </summary>
		public string AttributeScopeQuery
		{
			get;
			set;
		}

		public string Filter
		{
			get;
			set;
		}

		/// <summary>
		/// Only the DirectorySearcher fallback uses this, and only when it is greater than zero.
		/// The service path ignores it.
		/// </summary>
		public int PageSize
		{
			get;
			set;
		}

		/// <summary>
		/// Sent to the service as an array, or given to the DirectorySearcher. When null, neither
		/// path asks for a specific property list.
		/// </summary>
		public System.Collections.Generic.List<string> PropertiesToLoad
		{
			get;
			set;
		}

		/// <summary>
		/// Only the DirectorySearcher fallback reads this. It defaults to External from the
		/// parameterless constructor.
		/// </summary>
		public System.DirectoryServices.ReferralChasingOption ReferralChasing
		{
			get;
			set;
		}

		/// <summary>
		/// Its runtime type decides the search path and which scopes are allowed. Only the fallback
		/// path casts its Object to a DirectoryEntry.
		/// </summary>
		public LFDirectoryEntry SearchRoot
		{
			get;
			set;
		}

		/// <summary>
		/// Passed to the service as the enum's integer value. Container roots reject Base, and
		/// trustee and device roots require Base.
		/// </summary>
		public System.DirectoryServices.SearchScope SearchScope
		{
			get;
			set;
		}

		public TimeSpan ServerPageTimeLimit
		{
			get;
			set;
		}

		public TimeSpan ServerTimeLimit
		{
			get;
			set;
		}

		public int SizeLimit
		{
			get;
			set;
		}

		public System.DirectoryServices.SortOption Sort
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the first match, or null when the service returns a null or empty array or the
		/// DirectorySearcher finds nothing. The container, trustee, device and unknown-path
		/// branches build the same parameters and differ only in how the root is identified and
		/// which scopes are allowed.
		/// </summary>
		public LFSearchResult FindOne()
		{
			if (this.SearchRoot != null)
			{
				if (this.SearchRoot is LFContainerDirectoryEntryWrapper)
				{
					// A container root looks below the container, so Base scope, which would only
					// examine the root itself, is rejected with InvalidOperationException.
					if (this.SearchScope == System.DirectoryServices.SearchScope.Base)
					{
						throw new System.InvalidOperationException();
					}

					Container c = (Container)this.SearchRoot.Object;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectID = c.ID;
					// RootObjectType tells the service how to read RootObjectID: as a container,
					// trustee or device identifier.
					dsp.RootObjectType = (int)(DirectorySearchRootObjectType.kContainer);
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					// SearchForFirstItem asks the service for a single match. FindAll sends
					// SearchForAllItems instead.
					dsp.SearchType = (int)(DirectorySearchType.SearchForFirstItem);
					LFSearchResult ldse;
					// The service client is disposed when the using block ends. The result is
					// therefore fully wrapped inside the block, and only the local result is
					// returned after it.
					using (LicenseManagerClientWrapper lmc = c.Database.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(c.Database.GetSessionToken(), c.Database.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							return null;
						}
						// Only the first element is used, even if the service returns more than
						// one.
						ldse = LFSearchResult.Create(dsrs[0]);
					}

					return ldse;
				}
				else if (this.SearchRoot is LFTrusteeDirectoryEntryWrapper)
				{
					// Trustee and device roots can only be read as themselves, so any scope other
					// than Base throws InvalidOperationException.
					if (this.SearchScope != System.DirectoryServices.SearchScope.Base)
					{
						throw new System.InvalidOperationException();
					}

					LMO.ITrustee trustee = (LMO.ITrustee)this.SearchRoot.Object;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectID = trustee.ID;
					dsp.RootObjectType = (int)(DirectorySearchRootObjectType.kTrustee);
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					dsp.SearchType = (int)(DirectorySearchType.SearchForFirstItem);
					LFSearchResult ldse;
					using (LicenseManagerClientWrapper lmc = trustee.Database.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(trustee.Database.GetSessionToken(), trustee.Database.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							return null;
						}
						ldse = LFSearchResult.Create(dsrs[0]);
					}

					return ldse;
				}
				else if (this.SearchRoot is LFDeviceDirectoryEntryWrapper)
				{
					if (this.SearchScope != System.DirectoryServices.SearchScope.Base)
					{
						throw new System.InvalidOperationException();
					}

					Device device = (Device)this.SearchRoot.Object;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectID = device.ID;
					dsp.RootObjectType = (int)(DirectorySearchRootObjectType.kDevice);
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					dsp.SearchType = (int)(DirectorySearchType.SearchForFirstItem);
					LFSearchResult ldse;
					using (LicenseManagerClientWrapper lmc = device.Database.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(device.Database.GetSessionToken(), device.Database.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							return null;
						}
						ldse = LFSearchResult.Create(dsrs[0]);
					}

					return ldse;
				}
				else if (this.SearchRoot is LFUnknownDirectoryEntryWrapper)
				{
					// An unknown-path root has no object ID. It is sent by Path instead, with no
					// RootObjectType, and its scope is not checked.
					Database db = ((LFUnknownDirectoryEntryWrapper)(this.SearchRoot)).Database;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectPath = this.SearchRoot.Path;
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					dsp.SearchType = (int)(DirectorySearchType.SearchForFirstItem);
					LFSearchResult ldse;
					using (LicenseManagerClientWrapper lmc = db.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(db.GetSessionToken(), db.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							return null;
						}
						ldse = LFSearchResult.Create(dsrs[0]);
					}

					return ldse;
				}
			}

			// Used when SearchRoot is null or is not one of the four wrapper types.
			// LFSearchResult.Create passes through the null that DirectorySearcher.FindOne returns
			// when nothing matches.
			using (System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher())
			{
				SetDirectorySearcherParameters(ds);
				return LFSearchResult.Create(ds.FindOne());
			}
		}

		/// <summary>
		/// Returns every match as an LFSearchResultCollection. Trustee and device roots throw
		/// InvalidOperationException, because only container and unknown-path roots support
		/// multi-item searches here.
		/// </summary>
		public Obnevio.LicenseManager.LMO.DirectoryServices.LFSearchResultCollection FindAll()
		{
			if (this.SearchRoot != null)
			{
				if (this.SearchRoot is LFContainerDirectoryEntryWrapper)
				{
					if (this.SearchScope == System.DirectoryServices.SearchScope.Base)
					{
						throw new System.InvalidOperationException();
					}

					Container c = (Container)this.SearchRoot.Object;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectID = c.ID;
					dsp.RootObjectType = (int)(DirectorySearchRootObjectType.kContainer);
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					dsp.SearchType = (int)(DirectorySearchType.SearchForAllItems);
					LFSearchResultCollection lc;
					using (LicenseManagerClientWrapper lmc = c.Database.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(c.Database.GetSessionToken(), c.Database.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							// An empty service answer yields an empty collection, never null, so
							// callers can always read Count. The result still carries the
							// requested property names.
							return LFSearchResultCollection.Create(new DirectorySearchResult[0], this.PropertiesToLoad);
						}
						// The requested property list is passed along so the collection can report
						// it through PropertiesLoaded.
						lc = LFSearchResultCollection.Create(dsrs, this.PropertiesToLoad);
					}

					return lc;
				}
				else if (this.SearchRoot is LFUnknownDirectoryEntryWrapper)
				{
					Database db = ((LFUnknownDirectoryEntryWrapper)(this.SearchRoot)).Database;
					Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters dsp;
					dsp = new Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchParameters();
					dsp.PropertiesToLoad = (this.PropertiesToLoad == null ? null : this.PropertiesToLoad.ToArray());
					dsp.RootObjectPath = this.SearchRoot.Path;
					dsp.SearchFilter = this.Filter;
					dsp.SearchScope = (int)(this.SearchScope);
					dsp.SearchType = (int)(DirectorySearchType.SearchForAllItems);
					LFSearchResultCollection lc;
					using (LicenseManagerClientWrapper lmc = db.Server.GetServiceInterface())
					{
						Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] dsrs;
						dsrs = lmc.Client.QueryDirectory(db.GetSessionToken(), db.LicenseDatabase, dsp);
						if (dsrs == null || dsrs.Length == 0)
						{
							return LFSearchResultCollection.Create(new DirectorySearchResult[0], this.PropertiesToLoad);
						}
						lc = LFSearchResultCollection.Create(dsrs, this.PropertiesToLoad);
					}

					return lc;
				}
				else if (this.SearchRoot is LFTrusteeDirectoryEntryWrapper || this.SearchRoot is LFDeviceDirectoryEntryWrapper)
				{
					throw new System.InvalidOperationException();
				}
			}

			// Same fallback as FindOne, for null or non-wrapper roots.
			using (System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher())
			{
				SetDirectorySearcherParameters(ds);
				return LFSearchResultCollection.Create(ds.FindAll());
			}
		}

		/// <summary>
		/// Copies settings onto a DirectorySearcher. Empty strings, a PageSize of zero or less, and
		/// null lists, roots or sorts leave the searcher's own defaults in place. The time limits,
		/// referral chasing and scope are always copied.
		/// </summary>
		private void SetDirectorySearcherParameters(System.DirectoryServices.DirectorySearcher s)
		{
			if (!string.IsNullOrEmpty(this.AttributeScopeQuery))
			{
				s.AttributeScopeQuery = this.AttributeScopeQuery;
			}
			if (!string.IsNullOrEmpty(this.Filter))
			{
				s.Filter = this.Filter;
			}
			if (this.PageSize > 0)
			{
				s.PageSize = this.PageSize;
			}
			if (this.PropertiesToLoad != null)
			{
				// The properties are appended to the searcher's existing PropertiesToLoad
				// collection rather than replacing it.
				s.PropertiesToLoad.AddRange(this.PropertiesToLoad.ToArray());
			}
			if (this.SearchRoot != null)
			{
				// The cast throws InvalidCastException if the root's Object is not a
				// DirectoryEntry.
				s.SearchRoot = (System.DirectoryServices.DirectoryEntry)this.SearchRoot.Object;
			}
			s.ServerPageTimeLimit = this.ServerPageTimeLimit;
			s.ServerTimeLimit = this.ServerTimeLimit;
			s.ReferralChasing = this.ReferralChasing;
			s.SearchScope = this.SearchScope;
			if (this.Sort != null)
			{
				s.Sort = this.Sort;
			}
		}
	}
}
