/*
 * Stand-in for the repository client SDK's session (not served): a session signed in to a repository of the
 * stand-in store, with an account that the store's repositories.xml lists for that repository.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Obnevio.RepositoryAccess
{
    public class Session : IDisposable
    {
        public RepositoryRegistration Repository { get; private set; }
        public int ServerVersionNumber { get; private set; }
        private bool _Closed;

        internal XElement Definition => RepositoryStore.FindRepository(Repository.ServerName, Repository.Name);

        private Session(RepositoryRegistration repository, int serverVersion)
        {
            Repository = repository;
            ServerVersionNumber = serverVersion;
        }

        /// <summary>
        /// Signs in to the repository. An unknown server or repository can't be reached; an account that the
        /// repository doesn't list, or a wrong password, is refused.
        /// </summary>
        public static Session LogIn(RepositoryRegistration repository, string userName, string password)
        {
            var definition = RepositoryStore.FindRepository(repository.ServerName, repository.Name);
            if (definition == null)
            {
                throw new NoConnectionException("No repository " + repository.Name + " on server " + repository.ServerName + ".");
            }
            bool accepted = definition.Elements("account").Any(a =>
                string.Equals((string)a.Attribute("name"), userName, StringComparison.OrdinalIgnoreCase) && (string)a.Attribute("password") == password);
            System.Diagnostics.Trace.WriteLine((accepted ? "Signed in " : "Refused ") + userName + " to " + repository.Name, "Obnevio.RepositoryAccess");
            if (!accepted)
            {
                throw new AccessDeniedException("The repository refuses the account " + userName + ".");
            }
            return new Session(repository, (int?)definition.Attribute("version") ?? 1000);
        }

        /// <summary>
        /// A setting of the repository (an attribute of its element in repositories.xml); null when it has none.
        /// </summary>
        public string GetRepositorySetting(string name)
        {
            EnsureOpen();
            return (string)Definition?.Attribute(name);
        }

        internal void EnsureOpen()
        {
            if (_Closed)
            {
                throw new NoConnectionException("The session is closed.");
            }
        }

        public void Close()
        {
            _Closed = true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
