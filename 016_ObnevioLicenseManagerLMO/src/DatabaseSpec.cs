namespace Obnevio.LicenseManager.LMO {
	/// <summary>
	/// Specifies a license database.
	/// </summary>
	public class DatabaseSpec {

		/// <summary>
		/// The License Server.
		/// </summary>
		public Server Server { get; set; }


		/// <summary>
		/// The name of the license database.
		/// </summary>
		public string DatabaseName { get; set; }


		/// <summary>
		/// The Windows Authentication realm of the license database.
		/// </summary>
		public string RealmName { get; set; }


		/// <summary>
		/// The SQL Server instance of the license database.
		/// </summary>
		public string SQLServerName { get; set; }


		/// <summary>
		/// The DBMS credential of the license database, if using SQL-Server authentication.
		/// </summary>
		public DBMSCredential DBMSCredential { get; set; }


		/// <summary>
		/// The DBMS type of the license database.
		/// </summary>
		public DBMSType DBMSType { get; set; }
	}
}
