/*
 * Declares asynchronous cloud service operations for login, features, tenants, employees, access
 * keys and user logins. Most tenant calls identify the tenant by a tenantDatabaseName string;
 * GetTenantsAsync lists tenants without one. Several tenant actions come in two forms, one with
 * User in its name: the access key, company, login information and logout calls. The company and
 * login information pairs use different DTO types, so the two forms are not interchangeable.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ICloudServicesServerClient
	{
		/// <summary>
		/// Returns the same LoginResultDto as PostLoginAsync, but takes a
		/// CloudServiceConfirmLoginDto instead of credentials.
		/// </summary>
		System.Threading.Tasks.Task<LoginResultDto> PostConfirmLoginAsync(CloudServiceConfirmLoginDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<GetFeaturesResultDto> GetFeaturesAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostForgotPasswordAsync(CloudServiceForgotPasswordDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LoginResultDto> PostLoginAsync(CloudServiceCredentialsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CloudServiceOnlinePlatformResultDto> GetOnlinePlatformAsync(System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns every tenant as an array; the next call returns a single CloudServiceTenantDto
		/// for one tenant database name.
		/// </summary>
		System.Threading.Tasks.Task<CloudServiceTenantDto[]> GetTenantsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CloudServiceTenantDto> GetTenantsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsAccessKeyByTenantDatabaseNameAsync(string tenantDatabaseName, CreateAndSaveAccessKeyDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsCompanyByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceCreateCompanyDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns one result DTO that wraps the employees, not a bare array.
		/// </summary>
		System.Threading.Tasks.Task<GetCloudServiceEmployeesResultDto> GetTenantsEmployeesByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CreateEmployeeResultDto> PostTenantsEmployeesByTenantDatabaseNameAsync(string tenantDatabaseName, CreateCloudServiceEmployeeDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// employeeId comes before tenantDatabaseName, the reverse of the order in the method name.
		/// Both are strings, so a positional call that swaps them still compiles; named arguments
		/// prevent the mix-up.
		/// </summary>
		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsEmployeesSalaryFilesByTenantDatabaseNameAndEmployeeIdAsync(string employeeId, string tenantDatabaseName, CloudServiceSalaryFileInfoDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// The feature is passed as a CloudServicesFeatureDto parameter rather than in a body, and
		/// the signature carries no separate on/off value.
		/// </summary>
		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsFeaturesEnabledByTenantDatabaseNameAndFeatureAsync(string tenantDatabaseName, CloudServicesFeatureDto feature, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CloudServiceTenantLoginInformationResultDto> GetTenantsLoginInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsLogoutByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CloudServiceIsTenantRegisteredResultDto> GetTenantsRegistrationInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsUserAccessKeyByTenantDatabaseNameAsync(string tenantDatabaseName, CreateAndSaveAccessKeyDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsUserCompanyByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceRegistrationDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsUserLoginEnabledByTenantDatabaseNameAsync(string tenantDatabaseName, CloudServiceFeatureUserLoginEnabledDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<CloudServiceUserTenantLoginInformationResultDto> GetTenantsUserLoginInformationsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<SuccessResultDto> PostTenantsUserLogoutByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Takes no input besides the cancellation token and returns a CloudServiceTotpResultDto.
		/// </summary>
		System.Threading.Tasks.Task<CloudServiceTotpResultDto> PostTotpAsync(System.Threading.CancellationToken cancellationToken);
    }
}
