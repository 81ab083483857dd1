/*
 * Puts the different roots a directory search can start from behind one abstract type. The
 * compiler picks a Create overload by the argument's static type, and that overload picks the
 * wrapper. Each wrapper answers Object with what it holds and Path from that object's name or
 * path. Wrappers keep only a reference and read Name or Path on every access.
 */
namespace Obnevio.LicenseManager.LMO.DirectoryServices
{
	/// <summary>
	/// The root of a directory search: a container, trustee or device of a license database, a
	/// path the server resolves, or an entry of the machine's own directory.
	/// </summary>
	public abstract class LFDirectoryEntry
	{
		protected LFDirectoryEntry()
		{
		}

		public static LFDirectoryEntry Create(Obnevio.LicenseManager.LMO.Container container)
		{
			return new LFContainerDirectoryEntryWrapper(container);
		}

		public static LFDirectoryEntry Create(Obnevio.LicenseManager.LMO.ITrustee trustee)
		{
			return new LFTrusteeDirectoryEntryWrapper(trustee);
		}

		public static LFDirectoryEntry Create(Obnevio.LicenseManager.LMO.Device device)
		{
			return new LFDeviceDirectoryEntryWrapper(device);
		}

		/// <summary>
		/// A bare path has no object to hold, so this wrapper keeps the database beside it. Object
		/// is then null, and callers need Database and Path.
		/// </summary>
		public static LFDirectoryEntry Create(Obnevio.LicenseManager.LMO.Database database, string path)
		{
			return new LFUnknownDirectoryEntryWrapper(database, path);
		}

		public static LFDirectoryEntry Create(System.DirectoryServices.DirectoryEntry de)
		{
			return new LFDirectoryEntryWrapper(de);
		}

		/// <summary>
		/// The wrapped object: a Container, ITrustee, Device, DirectoryEntry, or null for a path.
		/// </summary>
		public abstract object Object { get; }

		public abstract string Path { get; }
	}

	public class LFContainerDirectoryEntryWrapper : LFDirectoryEntry
	{
		private Obnevio.LicenseManager.LMO.Container m_Container;

		/// <summary>
		/// The constructors are internal, so outside code builds wrappers only through Create.
		/// </summary>
		internal LFContainerDirectoryEntryWrapper(Obnevio.LicenseManager.LMO.Container container)
		{
			m_Container = container;
		}

		public override object Object { get { return m_Container; } }

		/// <summary>
		/// For containers, trustees and devices, Path is the object's Name, not a directory path.
		/// Only the DirectoryEntry wrapper returns a real path.
		/// </summary>
		public override string Path { get { return m_Container.Name; } }
	}

	public class LFTrusteeDirectoryEntryWrapper : LFDirectoryEntry
	{
		private Obnevio.LicenseManager.LMO.ITrustee m_Trustee;

		internal LFTrusteeDirectoryEntryWrapper(Obnevio.LicenseManager.LMO.ITrustee trustee)
		{
			m_Trustee = trustee;
		}

		public override object Object { get { return m_Trustee; } }

		public override string Path { get { return m_Trustee.Name; } }
	}

	public class LFDeviceDirectoryEntryWrapper : LFDirectoryEntry
	{
		private Obnevio.LicenseManager.LMO.Device m_Device;

		internal LFDeviceDirectoryEntryWrapper(Obnevio.LicenseManager.LMO.Device device)
		{
			m_Device = device;
		}

		public override object Object { get { return m_Device; } }

		public override string Path { get { return m_Device.Name; } }
	}

	public class LFUnknownDirectoryEntryWrapper : LFDirectoryEntry
	{
		private Obnevio.LicenseManager.LMO.Database m_Database;
		private string m_Path;

		internal LFUnknownDirectoryEntryWrapper(Obnevio.LicenseManager.LMO.Database database, string path)
		{
			m_Database = database;
			m_Path = path;
		}

		/// <summary>
		/// Only this wrapper exposes a database, because its Object is null.
		/// </summary>
		public Obnevio.LicenseManager.LMO.Database Database { get { return m_Database; } }

		public override object Object { get { return null; } }

		public override string Path { get { return m_Path; } }
	}

	public class LFDirectoryEntryWrapper : LFDirectoryEntry
	{
		private System.DirectoryServices.DirectoryEntry m_DirectoryEntry;

		internal LFDirectoryEntryWrapper(System.DirectoryServices.DirectoryEntry de)
		{
			m_DirectoryEntry = de;
		}

		public override object Object { get { return m_DirectoryEntry; } }

		/// <summary>
		/// This is read from the wrapped entry each time, so a null entry passed to Create fails
		/// here, not when the wrapper is built.
		/// </summary>
		public override string Path { get { return m_DirectoryEntry.Path; } }
	}
}
