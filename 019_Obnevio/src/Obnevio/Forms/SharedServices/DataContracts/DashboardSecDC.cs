using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
	/// <summary>
	/// A data contract for a security entity
	/// </summary>
	[DataContract(Name = "sec", Namespace = "")]
	public class DashboardSecDC
	{
		/// <summary>
		/// Display name of the security entity
		/// </summary>
		[DataMember(Name = "dn")]
		public string DisplayName { get; set; }

		/// <summary>
		/// Type of the security entity. A value of 'group' or 'user'
		/// </summary>
		[DataMember(Name = "tp")]
		public string Type { get; set; }

		/// <summary>
		/// The sid of the security entity
		/// </summary>
		[DataMember(Name = "vl")]
		public string Sid { get; set; }
	}

	/// <summary>
	/// A list of the security entities
	/// </summary>
	[CollectionDataContract(Name = "users", Namespace = "")]
	public class DashboardSecListDC : List<DashboardSecDC> { }

	/// <summary>
	/// A response containing a list of security entities which is to be formatted to JSON
	/// </summary>
	[DataContract(Name = "viewerList", Namespace = "")]
	public class DashboardSecDCListResponse
	{
		/// <summary>
		/// List of security entities
		/// </summary>
		[DataMember(Name = "viewers")]
		public DashboardSecListDC ViewerList { get; set; }
	}
}
