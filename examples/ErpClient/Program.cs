// Example of an application using the ERP client library (025): signs in with user and password, prints the session
// information and the user list, creates a user, uploads a backup file and downloads it again (beside it, with
// ".downloaded" added), and signs out.
// Usage: mono ErpClient.exe <server url> <user> <password> [backup file]
using System;
using System.IO;
using System.Linq;
using System.Threading;
using IxveNor.Client;

namespace ErpClient
{
    public static class Program
    {
        /// <summary>
        /// Always returns the same settings; Reset does nothing.
        /// </summary>
        private class Settings : IServerClientSettingsProvider
        {
            public ServerClientSettings Value;
            public ServerClientSettings GetServerClientSettings() => Value;
            public void Reset() { }
        }

        public static void Main(string[] args)
        {
            // args[0] to args[2] must be given. A missing one throws before anything is sent.
            var settings = new Settings { Value = new ServerClientSettings { ServerUrl = new Uri(args[0]) } };
            var sessionStore = new DefaultServerClientSessionStore();
            using var client = new ServerClient(settings, sessionStore, new CertificateValidator(settings));
            ISessionManagementServerClient sessions = client;
            IUserManagementServerClient users = client;
            var none = CancellationToken.None;

            // .Result blocks until the call ends. Failures surface wrapped in an
            // AggregateException.
            var signIn = sessions.PostSignInAsync(new SignInCredentialsDto
            {
                ApplicationKey = ApplicationKeyDto.Erp, ComputerName = Environment.MachineName, User = args[1], Password = args[2]
            }, none).Result;
            // The session id from the sign-in is stored before any further call, and the calls
            // below run after it is set.
            sessionStore.SetSessionId(signIn.SessionId);

            var session = sessions.GetSessionInformationAsync(none).Result;
            Console.WriteLine($"Session {session.PublicSessionId}: {session.UserName} ({session.DisplayName}), user {session.UserIdentifier}, application {session.ApplicationKey}");

            // The user list is printed before and after creating the user, so the new entry shows
            // up.
            PrintUsers(users);
            var created = users.PostUsersAsync(new UserWriteDto
            {
                UserName = "jdoe", DisplayName = "Jane Doe", Password = "changeit", MailAddress = "jdoe@example.invalid",
                Status = UserStatusDto.Active
            }, none).Result;
            Console.WriteLine($"Created user jdoe: {created.UserIdentifier}");
            PrintUsers(users);

            if (args.Length > 3)
            {
                IBackupManagementServerClient backups = client;
                BackupUploadResponseDto uploaded;
                using (var file = File.OpenRead(args[3]))
                    uploaded = backups.PostBackupFileByNameAsync(Path.GetFileNameWithoutExtension(args[3]), file, Path.GetFileName(args[3]), none).Result;
                // Single throws unless exactly one listed backup has the uploaded identifier.
                var backup = backups.GetBackupsAsync(none).Result.Single(x => x.Identifier == uploaded.Identifier);
                Console.WriteLine($"Uploaded backup {backup.Name}: {backup.Identifier}, {backup.Size} bytes");
                using (var download = backups.GetBackupsFileByIdentifierAsync(uploaded.Identifier, none).Result)
                using (var output = File.Create(args[3] + ".downloaded"))
                {
                    download.ReadStreamAsync().Result.CopyTo(output);
                    Console.WriteLine($"Downloaded {download.FileName} ({download.Length} bytes) to {output.Name}");
                }
            }

            // The server session is ended first, then the stored id is cleared.
            sessions.PostSignOutAsync(none).Wait();
            sessionStore.SetSessionId(null);
            Console.WriteLine("Signed out.");
        }

        private static void PrintUsers(IUserManagementServerClient users)
        {
            Console.WriteLine("Users:");
            foreach (var user in users.GetUserOverviewAsync(CancellationToken.None).Result)
            {
                Console.WriteLine($"  {user.UserName,-12} {user.DisplayName,-20} {user.Status} {user.UserIdentifier}");
            }
        }
    }
}
