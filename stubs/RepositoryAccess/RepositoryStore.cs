/*
 * Stand-in for the document repository server behind the repository client SDK (not served): a plain store on disk.
 * Its folder is the appSetting RepositoryStandInPath (relative to the program's folder;
 * default <temp>/ObnevioRepositoryStandIn). repositories.xml there
 * lists the servers, their repositories, accounts, volumes, fields, templates and link types:
 *   <repositories><server name="localhost"><repository name="Forms" version="1000"><account name="u" password="p"/>
 *     <volume id="1" name="DEFAULT"/><field id="1" name="Amount" type="String" multiValue="false" required="false"/>
 *     <template id="1" name="Invoice"><field name="Amount"/></template><linkType id="1" source="a" target="b"/>
 *   </repository></server></repositories>
 * Each entry (folder or document) is <server>/<repository>/entries/<id>.xml, a document's file <id>.dat beside it.
 * Sign-ins and saved entries are written to System.Diagnostics.Trace, category "Obnevio.RepositoryAccess".
 * version is the server version a session reports (default 1000). A repository's settings are its other attributes:
 * retainFileExtension="true" keeps a saved document's file extension in its name; imageConversionExtensions="xml,txt"
 * lists the extensions whose files the repository turns into the document's text pages.
 * A document's text pages are <id>.txt beside its entry. No licence is validated here: the store holds none.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Obnevio.RepositoryAccess
{
    internal static class RepositoryStore
    {
        internal const int RootFolderId = 1;

        internal static string RootPath
        {
            get
            {
                var path = ConfigurationManager.AppSettings["RepositoryStandInPath"];
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "ObnevioRepositoryStandIn") : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
        }

        internal static XElement Configuration
        {
            get
            {
                var file = Path.Combine(RootPath, "repositories.xml");
                return File.Exists(file) ? XElement.Load(file) : new XElement("repositories");
            }
        }

        internal static IEnumerable<XElement> Servers => Configuration.Elements("server");

        internal static XElement FindRepository(string serverName, string repositoryName)
        {
            return Servers.Where(s => string.Equals((string)s.Attribute("name"), serverName, StringComparison.OrdinalIgnoreCase))
                .Elements("repository")
                .FirstOrDefault(r => string.Equals((string)r.Attribute("name"), repositoryName, StringComparison.OrdinalIgnoreCase));
        }

        internal static string EntriesFolder(Session session)
        {
            var folder = Path.Combine(RootPath, session.Repository.ServerName, session.Repository.Name, "entries");
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static string EntryFile(Session session, int id) => Path.Combine(EntriesFolder(session), id + ".xml");

        internal static string ContentFile(Session session, int id) => Path.Combine(EntriesFolder(session), id + ".dat");

        internal static string TextFile(Session session, int id) => Path.Combine(EntriesFolder(session), id + ".txt");

        internal static XElement LoadEntry(Session session, int id)
        {
            var file = EntryFile(session, id);
            if (File.Exists(file))
            {
                return XElement.Load(file);
            }
            if (id == RootFolderId)
            {
                return new XElement("entry", new XAttribute("id", RootFolderId), new XAttribute("parent", 0), new XAttribute("name", ""),
                    new XAttribute("type", (int)EntryType.Folder));
            }
            throw new ObnevioRepositoryException(9001, "Entry " + id + " not found.");
        }

        internal static IEnumerable<XElement> LoadChildren(Session session, int parentId)
        {
            return Directory.GetFiles(EntriesFolder(session), "*.xml").Select(XElement.Load).Where(e => (int)e.Attribute("parent") == parentId);
        }

        internal static int NextId(Session session)
        {
            lock (typeof(RepositoryStore))
            {
                var counter = Path.Combine(EntriesFolder(session), "..", "lastid");
                int last = File.Exists(counter) ? int.Parse(File.ReadAllText(counter)) : RootFolderId;
                File.WriteAllText(counter, (last + 1).ToString());
                return last + 1;
            }
        }
    }
}
