using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Api.DataContract.Repository;
using Newtonsoft.Json;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Information about a Repository Profile
    /// </summary>
    [DataContract( Name = "repoprofile", Namespace = "" )]
    public class RepoProfile: BaseModel
    {
       

        /// <summary>
        /// Profile Id
        /// </summary>
        [DataMember( Order = 0, Name = "id" )]
        public int Id { get; set; }

        /// <summary>
        /// The process Id associated with the profile.
        /// </summary>
        [DataMember( Order = 1, Name = "processid" )]
        public int ProcessId { get; set; }

        /// <summary>
        /// Name of this profile
        /// </summary>
        [DataMember( Order = 2, Name = "name" )]
        public string Name { get; set; }

        /// <summary>
        /// Host name or IP
        /// </summary>
        [DataMember( Order = 3, Name = "server" )]
        public string Server { get; set; }

        /// <summary>
        /// Repository to connect
        /// </summary>
        [DataMember( Order = 4, Name = "repository" )]
        public string Repository { get; set; }

        /// <summary>
        /// Username to log into repository
        /// </summary>
        [DataMember( Order = 5, Name = "username" )]
        public string Username { get; set; }

        /// <summary>
        /// The password for this profile.
        /// </summary>
        [DataMember( Order = 6, Name = "password" )]
        public string Password { get; set; }

        /// <summary>
        /// Is this profile used ssl connection.
        /// </summary>
        [DataMember( Order = 7, Name = "ssl" )]
        public bool Ssl { get; set; }

        /// <summary>
        /// Task names that attached to this profile
        /// </summary>
        [DataMember( Order = 8, Name = "taskNames" )]
        public List<string> TaskNames { get; set; }

        /// <summary>
        /// Determine if this profile has been set to true. This is used when update existing profile.
        /// </summary>
        [DataMember( Order = 9, Name = "hasMatched" )]
        public bool HasMatched { get; set; }

        /// <summary>
        /// Type of profilingk
        /// </summary>
        [DataMember( Order = 10, Name = "profileType" )]
        public LfProfileType ProfileType { get; set; }

        /// <summary>
        /// Determine if this profile can be used by Process.
        /// </summary>
        [DataMember( Order = 11, Name = "processRights" )]
        public bool ProcessRights { get; set; }

        /// <summary>
        /// This is the process profile's new id that will use to update Form Description only when profile type is set to → convert(process)
        /// </summary>
        [DataMember(Order = 12, Name = "newId")]
        public int NewId { get; set; }

        /// <summary>
        /// Type of connected profile you want to connet to this profile
        /// </summary>
        [DataMember(Order = 13, Name = "newProfileType")]
        public LfProfileType NewProfileType { get; set; }

        public void GetDataFromDb( cf_bp_lfrepo_profiles cf_repo, bool hasCredential = false )
        {
            if ( cf_repo == null )
                return;

            Id = cf_repo.id;
            ProcessId = cf_repo.process_id.Value;
            Name = cf_repo.name;
            Server = cf_repo.server;
            this.Repository = cf_repo.repository;
            if ( hasCredential ) 
            { 
                Username = cf_repo.username;
                Password = cf_repo.password;
            }
            Ssl = cf_repo.ssl;
            ProfileType = LfProfileType.Process;
        }

        public void GetDataFromDb( global_lfrepo_profiles cf_repo, int processId )
        {
            if ( cf_repo == null )
                return;

            Id = cf_repo.profile_id;
            ProcessId = processId;
            Name = cf_repo.name;
            Server = cf_repo.server;
            this.Repository = cf_repo.repository;
            Username = cf_repo.username;
            Ssl = cf_repo.ssl;
            ProfileType = LfProfileType.Global;
        }

        /// <summary>
        /// Write repoprofile data to DB
        /// </summary>
        /// <param name="cf_repo">Obnevio repository profile table row</param>
        public void WriteDataToDb( cf_bp_lfrepo_profiles cf_repo, Dictionary<int?, cf_bp_processes> ProcCollection, bool hasCredential = false )
        {
            cf_repo.id = Id;
            cf_repo.cf_bp_processes = ProcCollection[ProcessId];
            cf_repo.process_id = cf_repo.cf_bp_processes.process_id;
            cf_repo.name = Name;
            cf_repo.server = Server;
            cf_repo.repository = this.Repository;
            if ( hasCredential ) 
            {
                cf_repo.username = Username;
                cf_repo.password = Password;
            }
            else
            {
                cf_repo.username = " ";
            }
     
            cf_repo.ssl = Ssl;
        }
    }
}
