/*
 * Stand-in for the Limilabs Mail library's IMAP client (not served): the members the server calls, handing on to
 * MailKit's ImapClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;

namespace Limilabs.Client
{
    /// <summary>The mail server refused a command or could not be reached.</summary>
    public class ServerException : Exception
    {
        public ServerException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class ServerCertificateValidateEventArgs : EventArgs
    {
        public X509Certificate Certificate { get; internal set; }
        public X509Chain Chain { get; internal set; }
        public SslPolicyErrors SslPolicyErrors { get; internal set; }
        public bool IsValid { get; set; }
    }
}

namespace Limilabs.Client.IMAP
{
    public class Imap : IDisposable
    {
        private const int SslPort = 993;
        private readonly ImapClient _Client = new ImapClient();
        private IMailFolder _Folder;

        /// <summary>Decides whether the server's certificate is accepted; without a handler, MailKit's check decides.</summary>
        public event EventHandler<ServerCertificateValidateEventArgs> ServerCertificateValidate;

        public Imap()
        {
            _Client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                var handler = ServerCertificateValidate;
                if (handler == null)
                {
                    return errors == SslPolicyErrors.None;
                }
                var args = new ServerCertificateValidateEventArgs { Certificate = certificate, Chain = chain, SslPolicyErrors = errors };
                handler(this, args);
                return args.IsValid;
            };
        }

        public void Connect(string host, int port, bool useSsl)
        {
            Run(() => _Client.Connect(host, port, useSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None));
        }

        public void ConnectSSL(string host)
        {
            Run(() => _Client.Connect(host, SslPort, SecureSocketOptions.SslOnConnect));
        }

        /// <summary>Signs in as userToAuthenticate to the mailbox of userToLogin (a shared mailbox).</summary>
        public void LoginPLAIN(string userToLogin, string userToAuthenticate, string password)
        {
            Run(() => _Client.Authenticate(new SaslMechanismPlain(userToAuthenticate, password) { AuthorizationId = userToLogin }));
        }

        public void UseBestLogin(string user, string password)
        {
            Run(() => _Client.Authenticate(user, password));
        }

        public void LoginOAUTH2(string user, string accessToken)
        {
            Run(() => _Client.Authenticate(new SaslMechanismOAuth2(user, accessToken)));
        }

        public void SelectInbox()
        {
            Run(() => Open(_Client.Inbox));
        }

        public void Select(string folder)
        {
            Run(() => Open(_Client.GetFolder(folder)));
        }

        public List<long> SearchUnseen()
        {
            return Run(() => _Folder.Search(SearchQuery.NotSeen).Select(uid => (long)uid.Id).ToList());
        }

        public List<long> SearchHeader(string header, string value)
        {
            return Run(() => _Folder.Search(SearchQuery.HeaderContains(header, value)).Select(uid => (long)uid.Id).ToList());
        }

        /// <summary>The message as it is stored (EML).</summary>
        public byte[] GetMessageByUID(long uid)
        {
            return Run(() =>
            {
                using (var stream = new MemoryStream())
                {
                    _Folder.GetMessage(new UniqueId((uint)uid)).WriteTo(stream);
                    return stream.ToArray();
                }
            });
        }

        public void MarkMessageSeenByUID(long uid)
        {
            Run(() => _Folder.AddFlags(new UniqueId((uint)uid), MessageFlags.Seen, true));
        }

        /// <summary>Signs out; with expunge, the messages marked deleted in the selected folder are removed first.</summary>
        public void Close(bool expunge)
        {
            Run(() =>
            {
                if (expunge && _Folder != null && _Folder.IsOpen)
                {
                    _Folder.Expunge();
                }
                _Client.Disconnect(true);
            });
        }

        public void Dispose()
        {
            _Client.Dispose();
        }

        private void Open(IMailFolder folder)
        {
            folder.Open(FolderAccess.ReadWrite);
            _Folder = folder;
        }

        private static void Run(Action command)
        {
            Run(() => { command(); return true; });
        }

        private static T Run<T>(Func<T> command)
        {
            try
            {
                return command();
            }
            catch (Exception ex) when (ex is CommandException || ex is ProtocolException || ex is AuthenticationException || ex is IOException || ex is System.Net.Sockets.SocketException)
            {
                throw new Limilabs.Client.ServerException(ex.Message, ex);
            }
        }
    }
}
