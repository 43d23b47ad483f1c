/*
 * Declares asynchronous session calls for sign-in variants, sign-out, queued sign-out, session
 * information, permissions, connected users, locks, authentication tokens and credential checks.
 * Five calls return SignInResponseDto, each with its own credentials DTO: log-in, plain sign-in,
 * authentication token, negotiate and user tag.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ISessionManagementServerClient
	{
		/// <summary>
		/// Is keyed by an ApplicationKeyDto and returns EffectivePermissionsDto, whereas the next
		/// call takes a string key and returns one SessionPermissionDto.
		/// </summary>
		System.Threading.Tasks.Task<EffectivePermissionsDto> GetApplicationPermissionsByApplicationKeyAsync(ApplicationKeyDto applicationKey, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SessionPermissionDto> GetPermissionsByPermissionKeyAsync(string permissionKey, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns an AuthenticationTokenResponseDto; signing in with an
		/// AuthenticationTokenSignInDto is a separate call, PostSignInAuthenticationTokenAsync.
		/// </summary>
		System.Threading.Tasks.Task<AuthenticationTokenResponseDto> PostAuthenticationTokenAsync(AuthenticationTokenRequestDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Works with GetIsSignOutQueuedAsync and PutQueueSignOutAsync on a queued sign-out: the
		/// put takes UserSignOutSettingsDto, the get returns QueuedSignOutJobReadDto, and this
		/// delete takes nothing.
		/// </summary>
		System.Threading.Tasks.Task DeleteCancelSignOutAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ConnectedUserDto[]> GetConnectedUsersAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<QueuedSignOutJobReadDto> GetIsSignOutQueuedAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SignInResponseDto> PostLogInAsync(LogInCredentialsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutQueueSignOutAsync(UserSignOutSettingsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SessionUserReadDto> GetSessionInformationAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutSessionInformationAsync(SessionUserUpdateDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SignInResponseDto> PostSignInAsync(SignInCredentialsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SignInResponseDto> PostSignInAuthenticationTokenAsync(AuthenticationTokenSignInDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SignInResponseDto> PostSignInNegotiateAsync(WindowsSignInCredentialsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SignInResponseDto> PostSignInUserTagAsync(UserTagSignInCredentialsDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Takes no user, whereas DeleteUsersLockByUserIdentifierAsync targets a single user
		/// identifier.
		/// </summary>
		System.Threading.Tasks.Task DeleteSignInLockAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostSignOutAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutSignOutUserByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SqlServerConnectionDto> GetSqlServerConnectionAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteUsersLockByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns a CredentialsValidationResponseDto, not a SignInResponseDto like the sign-in
		/// calls.
		/// </summary>
		System.Threading.Tasks.Task<CredentialsValidationResponseDto> PostValidateCredentialsAsync(ValidationCredentialsDto body, System.Threading.CancellationToken cancellationToken);
    }
}
