using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.LicenseManager.LMO;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The groups of the directory server (016's client), read with the service account of LfdsServiceAccountInfo
    /// from the database the options name.
    /// </summary>
    public class LfdsHelper
    {
        public static LfdsHelper Current { get; } = new LfdsHelper();

        public IOptionRepository optionRepo;

        private IEntityContext _AppContext;

        /// <summary>
        /// Whether the directory server is reached through its alternative services (appSetting LfdsInDmz, which
        /// the endpoint utility writes).
        /// </summary>
        public bool lfdsInDmz
        {
            get { return bool.TryParse(ConfigurationManager.AppSettings["LfdsInDmz"], out bool inDmz) && inDmz; }
        }

        public void Initialize(IEntityContext appContext)
        {
            _AppContext = appContext;
            optionRepo = new OptionRepository(appContext);
        }

        /// <summary>
        /// Every group of the configured database.
        /// </summary>
        public List<LfdsGroup> GetAllGroups()
        {
            return GetAllViewableGroups(false, optionRepo.GetLFDSDb());
        }

        /// <summary>
        /// The groups of the database that the service account sees; only those of the group whitelist when
        /// onlyWhitelisted.
        /// </summary>
        public List<LfdsGroup> GetAllViewableGroups(bool onlyWhitelisted, string database)
        {
            List<LfdsGroup> groups;
            using (Server server = _Connect())
            {
                groups = _Login(server, database).GetAllGroups()
                    .Select(g => new LfdsGroup { Sid = g.SIDString, GroupName = g.Name }).ToList();
            }
            if (onlyWhitelisted)
            {
                var sids = new HashSet<string>(cf_group_whitelist.GetAllWhitelistedGroups(_AppContext).Select(g => g.sid), StringComparer.OrdinalIgnoreCase);
                groups = groups.Where(g => sids.Contains(g.Sid)).ToList();
            }
            return groups;
        }

        /// <summary>
        /// Every user of the configured database (the users the user sync brings into Forms), each with the value of
        /// its attribute of that name (null where it has none).
        /// </summary>
        public List<KeyValuePair<User, string>> GetAllUsers(string attributeName)
        {
            using (Server server = _Connect())
            {
                return _Login(server, optionRepo.GetLFDSDb()).GetAllUsers().Select(u => new KeyValuePair<User, string>(u,
                    u.GetTrusteeAttributes().Attributes.TryGetValue(attributeName ?? string.Empty, out AttributeValue value) ? value.Value?.ToString() : null)).ToList();
            }
        }

        /// <summary>
        /// Signs in to the configured database; empty when it works, else the error's message.
        /// </summary>
        public string TestLFDSConnection()
        {
            try
            {
                using (Server server = _Connect())
                {
                    _Login(server, optionRepo.GetLFDSDb());
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return string.Empty;
        }

        private Server _Connect()
        {
            return Server.Connect(new LfdsServiceAccountInfo(optionRepo).LicenseServer, false, lfdsInDmz);
        }

        private Database _Login(Server server, string database)
        {
            var accountInfo = new LfdsServiceAccountInfo(optionRepo);
            Database db = server.GetDatabaseByRealmName(database);
            db.LoginObnevio(accountInfo.Organization, accountInfo.Username, accountInfo.Password);
            return db;
        }
    }
}
