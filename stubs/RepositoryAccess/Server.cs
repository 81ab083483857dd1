/*
 * Stand-in for the repository client SDK's server and repository registrations (not served): the servers and
 * repositories that the stand-in store's repositories.xml lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Obnevio.RepositoryAccess
{
    public class Server
    {
        public string Name { get; private set; }

        public Server(string name)
        {
            Name = name;
        }

        public static IEnumerable<Server> GetAllServers()
        {
            return RepositoryStore.Servers.Select(s => new Server((string)s.Attribute("name"))).ToList();
        }

        public IEnumerable<RepositoryRegistration> GetRepositories()
        {
            return RepositoryStore.Servers.Where(s => (string)s.Attribute("name") == Name).Elements("repository")
                .Select(r => new RepositoryRegistration(Name, (string)r.Attribute("name"))).ToList();
        }
    }

    public class RepositoryRegistration
    {
        public string ServerName { get; private set; }
        public string Name { get; private set; }

        public RepositoryRegistration(string serverName, string name)
        {
            ServerName = serverName;
            Name = name;
        }
    }
}
