/*
 * Repository connection settings: server, repository, data source, SSL setting, root folder and
 * the account used for saving to the repository.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_lfdb
    {
        public int id { get; set; }
        public string lf_datasource { get; set; }
        public string lf_repo { get; set; }
        public string lf_server { get; set; }
        public int? lf_ssl { get; set; }
        public string root_folder { get; set; }
        public string savetolf_account { get; set; }
        public string savetolf_password { get; set; }
    }
}
