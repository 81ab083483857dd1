namespace WebCommonCtrls
{
    using System;
    using System.Reflection;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    public class AssemblyHelper
    {
        /// <summary>
        /// Per instance, so each helper keeps the assembly given to its own constructor.
        /// </summary>
        private Assembly m_Assembly;
        public AssemblyHelper(Type type)
        {
            m_Assembly = Assembly.GetAssembly(type);
        }

        public AssemblyHelper(Assembly assembly)
        {
            m_Assembly = assembly;
        }

        /// <summary>
        /// Returns the first attribute of type T declared directly on the assembly, without
        /// searching inherited ones. It throws InvalidOperationException when the attribute is
        /// absent, so each property below throws rather than returning null.
        /// </summary>
        private T CustomAttributes<T>() where T : Attribute
        {
            object[] attributes = m_Assembly.GetCustomAttributes(typeof(T), false);
            if (attributes != null && attributes.Length > 0)
            {
                return (T)attributes[0];
            }
            throw new InvalidOperationException();
        }

        public string Title
        {
            get { return (CustomAttributes<AssemblyTitleAttribute>().Title); }
        }

        public string Description
        {
            get { return (CustomAttributes<AssemblyDescriptionAttribute>().Description); }
        }

        public string Company
        {
            get { return (CustomAttributes<AssemblyCompanyAttribute>().Company); }
        }

        public string Product
        {
            get { return (CustomAttributes<AssemblyProductAttribute>().Product); }
        }

        public string Copyright
        {
            get { return (CustomAttributes<AssemblyCopyrightAttribute>().Copyright); }
        }

        public string Trademark
        {
            get { return (CustomAttributes<AssemblyTrademarkAttribute>().Trademark); }
        }

        public Version AssemblyVersion
        {
            get { return m_Assembly.GetName().Version; }
        }

        public string FileVersion
        {
            get
            {
                // FileVersionInfo reads the version resource of the file on disk at Location, so
                // the assembly must have been loaded from a file.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(m_Assembly.Location);
                return (fileVersionInfo.FileVersion);
            }
        }

        public string Guid
        {
            get { return (CustomAttributes<GuidAttribute>().Value); }
        }

        public string FileName
        {
            get
            {
                // OriginalFilename is the name recorded inside the version resource, which can
                // differ from the file's current name on disk.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(m_Assembly.Location);
                return fileVersionInfo.OriginalFilename;
            }
        }

        public string FilePath
        {
            get
            {
                // FileName here is the full path that was passed to GetVersionInfo, not a name
                // stored in the resource.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(m_Assembly.Location);
                return fileVersionInfo.FileName;
            }
        }
    }
}
