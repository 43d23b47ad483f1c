/*
 * Declares asynchronous toolbox operations, each taking a CancellationToken last and returning a
 * Task. The column-settings import is the only member that takes a Stream, and several calls are
 * keyed by a database name without any request body.
 */
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;

namespace IxveNor.Client
{
    public interface IToolboxServerClient
    {
        /// <summary>
        /// Alongside the stream and its fileName, this takes databaseName, tenantNumber, an
        /// overrideSettings flag and userIdentifierAssignments as one string, so any list of
        /// assignments must be packed into that single value.
        /// </summary>
        System.Threading.Tasks.Task<ToolboxColumnSettingsImportResponseDto> PutColumnSettingsImportAsync(string databaseName, string tenantNumber, bool overrideSettings, string userIdentifierAssignments, Stream stream, string fileName, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ToolboxUnlockCodeInformationDto> GetEditUnlockCodeAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task PutEditUnlockCodeAsync(ToolboxUnlockCodeRequestDto body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteEditUnlockCodeByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task PostExtradialogsByTenantDatabaseNameAsync(string tenantDatabaseName, CreateExtradialogBatchDto body, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// This and the next call take only a database name, with no body and no result.
        /// </summary>
        System.Threading.Tasks.Task PutExtraFieldsByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task PutTenantImportByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteUserXmlByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);
    }
}
