// Stand-in for the Microsoft Graph v4 client (Microsoft.Graph package): GraphServiceClient, DelegateAuthenticationProvider
// and the Users[..].MailFolders / Messages request builders callers use. Every request is first handed to the
// authentication provider and refused without a bearer token, then served by Mailbox from local .eml files.
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    public interface IAuthenticationProvider
    {
        Task AuthenticateRequestAsync(HttpRequestMessage request);
    }

    public class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        private readonly Func<HttpRequestMessage, Task> _authenticateRequestAsync;

        public DelegateAuthenticationProvider(Func<HttpRequestMessage, Task> authenticateRequestAsync)
        {
            _authenticateRequestAsync = authenticateRequestAsync;
        }

        public Task AuthenticateRequestAsync(HttpRequestMessage request)
        {
            return _authenticateRequestAsync(request);
        }
    }

    public class GraphServiceClient
    {
        private readonly IAuthenticationProvider _authenticationProvider;

        public GraphServiceClient(IAuthenticationProvider authenticationProvider)
        {
            _authenticationProvider = authenticationProvider;
        }

        public UsersRequestBuilder Users => new UsersRequestBuilder(this);

        internal async Task AuthenticateAsync(HttpMethod method, string path)
        {
            var request = new HttpRequestMessage(method, new Uri(path, UriKind.Relative));
            await _authenticationProvider.AuthenticateRequestAsync(request);
            var authorization = request.Headers.Authorization;
            // Only the header the provider set is checked here. The library sends the request, and
            // the service answers a missing or bad token with a ServiceException, not an
            // UnauthorizedAccessException.
            if (authorization == null || authorization.Scheme != "Bearer" || string.IsNullOrEmpty(authorization.Parameter))
                throw new UnauthorizedAccessException("401 InvalidAuthenticationToken: " + path);
        }
    }

    public class UsersRequestBuilder
    {
        private readonly GraphServiceClient _client;

        internal UsersRequestBuilder(GraphServiceClient client) { _client = client; }

        public UserRequestBuilder this[string userId] => new UserRequestBuilder(_client, userId);
    }

    public class UserRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;

        internal UserRequestBuilder(GraphServiceClient client, string userId) { _client = client; _userId = userId; }

        public UserMailFoldersRequestBuilder MailFolders => new UserMailFoldersRequestBuilder(_client, _userId);

        public UserMessagesRequestBuilder Messages => new UserMessagesRequestBuilder(_client, _userId);
    }

    public class UserMailFoldersRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;

        internal UserMailFoldersRequestBuilder(GraphServiceClient client, string userId) { _client = client; _userId = userId; }

        public MailFolderRequestBuilder this[string folderId] => new MailFolderRequestBuilder(_client, _userId, folderId);

        public UserMailFoldersRequest Request() => new UserMailFoldersRequest(_client, _userId);
    }

    public class UserMailFoldersRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private string _displayName;

        internal UserMailFoldersRequest(GraphServiceClient client, string userId) { _client = client; _userId = userId; }

        /// <summary>Takes the one filter form "DisplayName eq '...'" (quotes inside doubled).</summary>
        public UserMailFoldersRequest Filter(string filter)
        {
            // Any other filter throws here, before authentication. The library passes the filter
            // to the service, which refuses what it cannot parse with a ServiceException.
            var match = Regex.Match(filter, @"^\s*DisplayName\s+eq\s+'((?:[^']|'')*)'\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new NotSupportedException("400 BadRequest: filter " + filter);
            _displayName = match.Groups[1].Value.Replace("''", "'");
            return this;
        }

        public async Task<CollectionPage<MailFolder>> GetAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Get, "users/" + _userId + "/mailFolders");
            return new CollectionPage<MailFolder>(Mailbox.Folders(_userId)
                .Where(f => _displayName == null || string.Equals(f.DisplayName, _displayName, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class MailFolderRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _folderId;

        internal MailFolderRequestBuilder(GraphServiceClient client, string userId, string folderId) { _client = client; _userId = userId; _folderId = folderId; }

        public MailFolderRequest Request() => new MailFolderRequest(_client, _userId, _folderId);

        public MailFolderMessagesRequestBuilder Messages => new MailFolderMessagesRequestBuilder(_client, _userId, _folderId);
    }

    public class MailFolderRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _folderId;

        internal MailFolderRequest(GraphServiceClient client, string userId, string folderId) { _client = client; _userId = userId; _folderId = folderId; }

        /// <summary>
        /// The expression is ignored, so every property stays filled; the library asks the service
        /// for the selected properties only.
        /// </summary>
        public MailFolderRequest Select(Expression<Func<MailFolder, object>> selectExpression) => this;

        public async Task<MailFolder> GetAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Get, "users/" + _userId + "/mailFolders/" + _folderId);
            return Mailbox.Folder(_userId, _folderId);
        }
    }

    public class MailFolderMessagesRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _folderId;

        internal MailFolderMessagesRequestBuilder(GraphServiceClient client, string userId, string folderId) { _client = client; _userId = userId; _folderId = folderId; }

        public MailFolderMessagesRequest Request() => new MailFolderMessagesRequest(_client, _userId, _folderId);
    }

    public class MailFolderMessagesRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _folderId;
        private int _top = 10;
        private bool? _newestFirst;

        internal MailFolderMessagesRequest(GraphServiceClient client, string userId, string folderId) { _client = client; _userId = userId; _folderId = folderId; }

        public MailFolderMessagesRequest Select(Expression<Func<Message, object>> selectExpression) => this;

        /// <summary>The page size; the service's default page holds 10 messages.</summary>
        public MailFolderMessagesRequest Top(int value)
        {
            _top = value;
            return this;
        }

        /// <summary>Takes "ReceivedDateTime" with an optional ASC or DESC.</summary>
        public MailFolderMessagesRequest OrderBy(string value)
        {
            var match = Regex.Match(value, @"^\s*ReceivedDateTime(?:\s+(ASC|DESC))?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new NotSupportedException("400 BadRequest: orderby " + value);
            _newestFirst = match.Groups[1].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase);
            return this;
        }

        public async Task<CollectionPage<Message>> GetAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Get, "users/" + _userId + "/mailFolders/" + _folderId + "/messages");
            var messages = Mailbox.Messages(_userId, _folderId);
            if (_newestFirst == true)
                messages = messages.OrderByDescending(m => m.ReceivedDateTime);
            else if (_newestFirst == false)
                messages = messages.OrderBy(m => m.ReceivedDateTime);
            // Messages past the page size are dropped here, while the library's page can request
            // the next page from the service.
            return new CollectionPage<Message>(messages.Take(_top));
        }
    }

    public class UserMessagesRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;

        internal UserMessagesRequestBuilder(GraphServiceClient client, string userId) { _client = client; _userId = userId; }

        public MessageRequestBuilder this[string messageId] => new MessageRequestBuilder(_client, _userId, messageId);
    }

    public class MessageRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageRequestBuilder(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        public MessageRequest Request() => new MessageRequest(_client, _userId, _messageId);

        public MessageContentRequestBuilder Content => new MessageContentRequestBuilder(_client, _userId, _messageId);

        public MessageAttachmentsRequestBuilder Attachments => new MessageAttachmentsRequestBuilder(_client, _userId, _messageId);
    }

    public class MessageRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageRequest(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        public async Task DeleteAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Delete, "users/" + _userId + "/messages/" + _messageId);
            File.Delete(Mailbox.MessageFile(_userId, _messageId));
        }
    }

    public class MessageContentRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageContentRequestBuilder(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        public MessageContentRequest Request() => new MessageContentRequest(_client, _userId, _messageId);
    }

    public class MessageContentRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageContentRequest(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        /// <summary>The message's MIME text.</summary>
        public async Task<Stream> GetAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Get, "users/" + _userId + "/messages/" + _messageId + "/$value");
            return new MemoryStream(File.ReadAllBytes(Mailbox.MessageFile(_userId, _messageId)));
        }
    }

    public class MessageAttachmentsRequestBuilder
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageAttachmentsRequestBuilder(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        public MessageAttachmentsRequest Request() => new MessageAttachmentsRequest(_client, _userId, _messageId);
    }

    public class MessageAttachmentsRequest
    {
        private readonly GraphServiceClient _client;
        private readonly string _userId;
        private readonly string _messageId;

        internal MessageAttachmentsRequest(GraphServiceClient client, string userId, string messageId) { _client = client; _userId = userId; _messageId = messageId; }

        public async Task<CollectionPage<Attachment>> GetAsync()
        {
            await _client.AuthenticateAsync(HttpMethod.Get, "users/" + _userId + "/messages/" + _messageId + "/attachments");
            return new CollectionPage<Attachment>(Mailbox.Attachments(_userId, _messageId));
        }
    }
}
