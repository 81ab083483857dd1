namespace Obnevio.LicenseManager.LMO {
	/// <summary>
	/// Describes a credential of the database management system (DBMS) for a license database
	/// </summary>
	public class DBMSCredential {

		/// <summary>
		/// The username of the DBMS credential.
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// The encrypted password of a DBMS credential.
		/// </summary>
		public string Password { get; set; }
	}
}
