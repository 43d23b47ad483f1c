/*
 * Declares two enums: one of three countries and one of error response identifiers. Every member
 * has an explicit integer value, so the numbers stay fixed if members are reordered. A new member
 * must take an unused number, or it would share a value with an existing one.
 */
namespace IxveNor.Client
{
    using System = global::System;

	/// <summary>
	/// Values run from 0 to 2. Casting any other int to this enum still succeeds in C# and yields
	/// an unnamed value, so Enum.IsDefined tells real members apart.
	/// </summary>
	public enum FunctionCountryDto
	{
		Switzerland = 0,
		Germany = 1,
		Austria = 2,
	}


	/// <summary>
	/// Has seventy members numbered 0 to 69 with no gaps. For example, 45 maps back to
	/// CloudServicesMfaRequired only as long as no other member reuses 45.
	/// </summary>
	public enum ErrorResponseIdentifierDto
	{
		InternalServerError = 0,
		UserNamePolicy = 1,
		PasswordPolicy = 2,
		NotFound = 3,
		AlreadyExists = 4,
		AdminUserAlreadyExists = 5,
		SignInFailed = 6,
		InvalidCredentials = 7,
		SetUserInactiveNotAllowed = 8,
		DeleteSelf = 9,
		DeleteActiveUser = 10,
		DeleteLinkedRole = 11,
		SettingsPolicy = 12,
		LizenzServerConnectionFailed = 13,
		LizenzDownloadLizenzKeyNotFound = 14,
		LizenzDownloadFailed = 15,
		LizenzAlreadyInUse = 16,
		LicenceInsufficient = 17,
		MissingApplicationPermission = 18,
		InvalidTenantIdentifier = 19,
		MissingTenantPermission = 20,
		ReorganisationInProgress = 21,
		DatabaseInUse = 22,
		TenantExtraFieldsNotLicensed = 23,
		ProductionTenantCountNotLicensed = 24,
		ApplicationNotSpecified = 25,
		InvalidDefaultTenantSettings = 26,
		InvalidArchiveFile = 27,
		InvalidSqlServerBackupFile = 28,
		DatabaseRestoring = 29,
		MissingAuthentication = 30,
		PermissionNotGranted = 31,
		SessionInformationTenantMissing = 32,
		SessionInformationYearMissing = 33,
		EditSystemRoleForbidden = 34,
		MultipleSignInForbidden = 35,
		LdapNoSettings = 36,
		UserIsAlreadyConnectedToLdapEntry = 37,
		NoLdapEntryFound = 38,
		NoLdapConnectionInformationsFound = 39,
		LdapConnectionFailed = 40,
		UnknownDatanormIdentifier = 41,
		ApplicationHasNoUserTagException = 42,
		InvalidToolboxEditCode = 43,
		ToolboxEditCodeAlreadyInUse = 44,
		/// <summary>
		/// From 45 on, members carry the CloudServices prefix except ReportingFailed at 63.
		/// Selecting cloud service errors by prefix therefore differs from selecting the range 45
		/// to 69.
		/// </summary>
		CloudServicesMfaRequired = 45,
		CloudServicesInvalidCredentials = 46,
		CloudServicesBannedForFailedAttempts = 47,
		CloudServicesUnknownError = 48,
		CloudServicesMalformedClientInfo = 49,
		CloudServicesPersonNotFound = 50,
		CloudServicesAccountNotActivated = 51,
		CloudServicesCompanyNotRegistered = 52,
		CloudServicesCreationNotAllowedForAccessKey = 53,
		CloudServicesManagementAccountRequired = 54,
		CloudServicesCompanyDoesntExistInOnlinePortal = 55,
		CloudServicesPersonOrDocumentIdRequired = 56,
		CloudServicesUserAlreadyExists = 57,
		CloudServicesTenantNotLoggedIn = 58,
		CloudServicesNoAssignmentsLeft = 59,
		CloudServicesInvalidSignature = 60,
		CloudServicesNotAuthorizedByAccessKey = 61,
		CloudServicesCompanyAlreadyRegistered = 62,
		ReportingFailed = 63,
		CloudServicesFeatureNotSupported = 64,
		CloudServicesLocked = 65,
		CloudServicesNotPermitted = 66,
		CloudServicesAuthorizationExpired = 67,
		CloudServicesFileTooLarge = 68,
		CloudServicesAccessKeyLocked = 69,
	}
}
