/*
 * Serializable holder for an auth type, user name, password, Server and Repos.
 */
using System;

namespace WebCommonCtrls
{
    [Serializable]
    public class Authentication
    {
        public FormsAuthType AuthType;
        public string UserName;
        public string Password;
        public string Server;
        public string Repos;
    }
}
