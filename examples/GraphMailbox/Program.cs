using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using cyravik.Tools.GraphHelper.Logic;
using cyravik.Tools.GraphHelper.Models;

namespace GraphMailbox
{
    // Lists a mail folder, downloads its newest mail as .eml with its attachments, then deletes that mail.
    // The mailbox is served by the Graph stand-in from the folder named by GRAPH_STANDIN_MAILBOX.
    internal static class Program
    {
        private static async Task<int> Main(string[] args)
        {
            // Exit code 2 means wrong usage.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: GraphMailbox <user id> <mail folder> <output folder>");
                return 2;
            }
            string userId = args[0], mailFolder = args[1], outputFolder = args[2];
            // The output folder is created if missing. mail.eml in it is overwritten on each run.
            Directory.CreateDirectory(outputFolder);

            var helper = new GraphClientHelper(new GraphApplicationConnectionInfo
            {
                ApplicationClientId = "graphmailbox-example",
                ClientSecret = "example-secret",
                AzureTenantId = "example-tenant"
            });
            helper.InitializeGraphClient();

            var folder = await helper.FetchMailFolderContents(userId, mailFolder, 10, false);
            Console.WriteLine($"{mailFolder}: {folder.TotalItemCount} mail(s)");
            foreach (var mail in folder.Elements)
                Console.WriteLine($"  {mail.ReceivedDateTime:yyyy-MM-dd HH:mm}  {mail.From}  {mail.Subject}{(mail.HasAttachments ? "  [attachments]" : "")}");
            // The first listed mail is taken as the newest.
            var newest = folder.Elements.FirstOrDefault();
            // An empty folder ends here: nothing is downloaded or deleted.
            if (newest == null)
                return 0;

            var emlFile = Path.Combine(outputFolder, "mail.eml");
            await helper.DownloadMailToEmlFile(userId, newest.Id, emlFile);
            Console.WriteLine($"saved {emlFile} ({new FileInfo(emlFile).Length} bytes)");
            foreach (var attachment in await helper.DownloadAttachmentsToFiles(userId, newest.Id, outputFolder, null, false))
                Console.WriteLine($"saved attachment {attachment.FullDownloadFileName} ({attachment.ContentType}, {attachment.Size} bytes)");

            // The mail is deleted only after the .eml and the attachments were saved. A failure
            // before this point leaves it on the server.
            await helper.DeleteMailOnServer(userId, newest.Id);
            Console.WriteLine($"deleted {newest.Id}; {(await helper.FetchMailFolderContents(userId, mailFolder, 10, true)).TotalItemCount} mail(s) left");
            return 0;
        }
    }
}
