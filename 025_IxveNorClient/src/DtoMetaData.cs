/*
 * Nested static classes record string length bounds for the fields of many transfer objects,
 * reached as DtoMetaData.<object>.<field>.MinLength and .MaxLength. No code runs here. Every
 * member is a const int, so the compiler copies each value into whatever code reads it, and
 * another assembly sees a changed value only after it is rebuilt. Most fields carry the range 0 to
 * int.MaxValue, which every string length already satisfies, so only the tighter pairs can reject
 * anything. A few fields define MaxLength alone, and reading MinLength on them does not compile.
 */
namespace IxveNor.Client;

using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Web;


/// <summary>
/// Being static, this class and its nested classes cannot be instantiated and hold no mutable
/// state. Each second-level class is named after a transfer object, and each class inside it names
/// one field and always defines MaxLength.
/// </summary>
public static class DtoMetaData
{
	/// <summary>
	/// All five fields use the open range, so a length check built from these constants accepts any
	/// string for them, the empty string included. The constants carry no rule about null, which
	/// has no length to compare.
	/// </summary>
	public static class ActionLockItemDto
	{
		public static class ActionName
		{
			/// <summary>
			/// A MinLength of 0 rejects nothing, since String.Length is never negative. For this
			/// field only MaxLength could narrow the accepted lengths.
			/// </summary>
			public const int MinLength = 0;
			/// <summary>
			/// String.Length is an int, so int.MaxValue is the greatest length a string can report,
			/// and this upper bound is never exceeded. Arithmetic on it needs care: an expression
			/// such as MaxLength + 1 wraps to int.MinValue in C#'s default unchecked context and
			/// throws OverflowException in a checked one.
			/// </summary>
			public const int MaxLength = int.MaxValue;
					}
		public static class ComputerName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PublicSessionId
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserDisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The request carries only ActionName. Its 0..int.MaxValue range matches ActionName in
	/// ActionLockItemDto and ActionLockResponseDto, so a name that passes one of the three passes
	/// all of them.
	/// </summary>
	public static class ActionLockRequestDto
	{
		public static class ActionName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class ActionLockResponseDto
	{
		public static class ActionName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Only UserName is narrowed here. Treating the bounds as inclusive, a 128-character name
	/// passes and a 129-character one fails, while Password accepts any length.
	/// </summary>
	public static class AdminUserCreateDto
	{
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			/// <summary>
			/// The same 128 limit appears on UserName in LdapEditUserDto, LdapEntityDto,
			/// UserOverviewReadDto, UserReadDto and UserWriteDto, so a name within it here stays
			/// within it there. UserWriteDto also demands at least one character.
			/// </summary>
			public const int MaxLength = 128;
					}
			}
	public static class AuthenticationTokenSignInDto
	{
		public static class AuthenticationToken
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Password is the only bounded field of this object and is open; the read and update forms
	/// below bound the name fields instead.
	/// </summary>
	public static class AutoBackupSettingsDto
	{
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The read form bounds Id as a string length, a field the update form does not carry.
	/// DatabaseName and Name have identical open ranges in both forms, so moving a value from read
	/// to update never changes whether its length passes.
	/// </summary>
	public static class AutoBackupSettingsReadDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Id
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class AutoBackupSettingsUpdateDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Password and RepeatedPassword carry identical bounds, so a length check alone never tells
	/// them apart. These constants express nothing about the two values being equal.
	/// </summary>
	public static class BackupCreateDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class RepeatedPassword
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// All nine fields are open, so nothing in this object limits length beyond what a string
	/// itself can hold.
	/// </summary>
	public static class BackupReadDto
	{
		public static class ErrorMessage
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Identifier
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class OriginalTenant
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class OriginalTenantNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ProgramVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class RestoredDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class SqlServerVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class BackupUploadResponseDto
	{
		public static class Identifier
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The open Password range here matches BackupCreateDto.Password and
	/// AutoBackupSettingsDto.Password.
	/// </summary>
	public static class BackupWriteDto
	{
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Neither password field is narrowed here, unlike UserWriteDto.Password with its 8..64 range.
	/// A 5-character NewPassword passes these bounds but would fail
	/// UserWriteDto.Password.MinLength.
	/// </summary>
	public static class ChangePasswordDto
	{
		public static class NewPassword
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class OldPassword
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Two real limits sit in this object. With inclusive bounds, a 256-character Comment passes
	/// and 257 fails, and a 15-character HostName passes and 16 fails.
	/// StandardLoggingConfigurationDto.Comment uses the same 256, while LogFileCreatedDto.HostName
	/// is open, so a host name valid there can be too long here.
	/// </summary>
	public static class ClientLoggingConfigurationDto
	{
		public static class Comment
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class HostName
		{
			public const int MinLength = 0;
			public const int MaxLength = 15;
					}
			}
	/// <summary>
	/// Only MfaCode is narrowed in this object; the e-mail and password fields are open.
	/// </summary>
	public static class CloudServiceConfirmLoginDto
	{
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class MfaCode
		{
			/// <summary>
			/// Equal MinLength and MaxLength pin the length to one value, and they show the bounds
			/// must be read as inclusive, or nothing could pass. A 6-character code passes, 5 fails
			/// the minimum, and 7 fails the maximum. The bound counts characters only and says
			/// nothing about which characters they are.
			/// </summary>
			public const int MinLength = 6;
			public const int MaxLength = 6;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CloudServiceCreateCompanyDto
	{
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		/// <summary>
		/// This fixed length of 6 matches the MfaCode fields in CloudServiceConfirmLoginDto and
		/// CloudServiceRegistrationDto. Changing one without the others lets a code fit one object
		/// but not another.
		/// </summary>
		public static class MfaCode
		{
			public const int MinLength = 6;
			public const int MaxLength = 6;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		/// <summary>
		/// UserBearer is open; the same holds for UserBearerToken in CreateAndSaveAccessKeyDto.
		/// </summary>
		public static class UserBearer
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CloudServiceCredentialsDto
	{
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CloudServiceForgotPasswordDto
	{
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Registration combines the fixed-length MfaCode with open Company, Email, Password and
	/// TotpSecret fields.
	/// </summary>
	public static class CloudServiceRegistrationDto
	{
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class MfaCode
		{
			public const int MinLength = 6;
			public const int MaxLength = 6;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TotpSecret
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CloudServiceSalaryFileInfoDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		/// <summary>
		/// FileContent is open, so any content size that fits in a string passes. The bound applies
		/// to the string as held, whatever produced it.
		/// </summary>
		public static class FileContent
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FileName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// UserName is open here, unlike the 128 limit on UserName in the user and LDAP objects, so a
	/// name taken from here can exceed that limit.
	/// </summary>
	public static class ConnectedUserDto
	{
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class ConnectedUserProgramDto
	{
		/// <summary>
		/// ComputerName is open here but capped at 256 in SignInCredentialsDto,
		/// UserTagSignInCredentialsDto and WindowsSignInCredentialsDto.
		/// </summary>
		public static class ComputerName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			/// <summary>
			/// The 14 limit is shared by TenantDatabaseName in DefaultDatabasesReadDto and
			/// DefaultDatabasesWriteDto and by TenantCreateRequestDto.SourceTenantDatabaseName. The
			/// TenantDatabaseName fields of the permission, session, tenant-creation and year
			/// objects are open. A 20-character name therefore passes SessionUserUpdateDto yet
			/// fails here, six characters over.
			/// </summary>
			public const int MaxLength = 14;
					}
			}
	public static class CreateAndSaveAccessKeyDto
	{
		public static class UserBearerToken
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CreateCloudServiceEmployeeDto
	{
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Number
		{
			public const int MinLength = 0;
			/// <summary>
			/// Number is the only narrowed field of this object: with inclusive bounds, 8
			/// characters pass and 9 fail. Name, Surname and Email are open.
			/// </summary>
			public const int MaxLength = 8;
					}
		public static class Surname
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class CreateDocumentDefinitionDto
	{
		public static class DocumentDefinitionIdentifier
		{
			public const int MinLength = 0;
			/// <summary>
			/// The range 0..1 admits only the empty string or a single character, so a
			/// two-character identifier fails.
			/// </summary>
			public const int MaxLength = 1;
					}
			}
	public static class CreateExtradialogDto
	{
		public static class ExtradialogIdentifier
		{
			public const int MinLength = 0;
			/// <summary>
			/// The same 0..2 range bounds the identifiers in LayoutSettingCopyDto, RoleCopyDto,
			/// UserCopyDto, the role and user read objects and ToolboxUnlockCodeRequestDto. Empty,
			/// one-character and two-character values pass, and three characters fail.
			/// </summary>
			public const int MaxLength = 2;
					}
			}
	public static class CreateNewLdapUserDto
	{
		public static class Uuid
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The read form and the write form below carry identical limits, so a value read from one
	/// passes the other unchanged.
	/// </summary>
	public static class DefaultDatabasesReadDto
	{
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = 14;
					}
		public static class YearDatabaseName
		{
			public const int MinLength = 0;
			/// <summary>
			/// With inclusive bounds, a 19-character YearDatabaseName passes and 20 fails, five
			/// characters more than TenantDatabaseName allows. YearDatabaseName in
			/// SessionUserReadDto and SessionUserUpdateDto is open.
			/// </summary>
			public const int MaxLength = 19;
					}
			}
	public static class DefaultDatabasesWriteDto
	{
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = 14;
					}
		public static class YearDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = 19;
					}
			}
	public static class DefaultTenantDto
	{
		public static class DefaultDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// BaseDistinguishedName is open here, as it is in every LDAP settings object below.
	/// </summary>
	public static class DetectBaseDistinguishedNameDto
	{
		public static class BaseDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// EffectiveAccessLevel is bounded as a string and left open; the same holds in
	/// SessionUserReadDto.
	/// </summary>
	public static class EffectivePermissionsDto
	{
		public static class EffectiveAccessLevel
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LanguageInfoDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Identifier
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LayoutSettingCopyDto
	{
		/// <summary>
		/// SourceIdentifier follows the 0..2 identifier range, while SettingsValue in
		/// LayoutSettingsDto is open.
		/// </summary>
		public static class SourceIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class LayoutSettingsDto
	{
		public static class SettingsValue
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The edit form matches LdapEntityDto field for field in its bounds and adds UserIdentifier
	/// with the 0..2 range. An entity's DistinguishedName, Fullname, Mail, UserName and Uuid
	/// lengths therefore carry over unchanged.
	/// </summary>
	public static class LdapEditUserDto
	{
		public static class DistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Fullname
		{
			public const int MinLength = 0;
			/// <summary>
			/// The 256 limit on Fullname equals the DisplayName limit in the user and role objects,
			/// so a full name copied into a display name fits.
			/// </summary>
			public const int MaxLength = 256;
					}
		public static class Mail
		{
			public const int MinLength = 0;
			/// <summary>
			/// The 320 limit on Mail equals MailAddress in UserOverviewReadDto, UserReadDto and
			/// UserWriteDto. With inclusive bounds, 320 characters pass and 321 fail.
			/// </summary>
			public const int MaxLength = 320;
					}
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = 128;
					}
		public static class Uuid
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LdapEntityDto
	{
		public static class DistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Fullname
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class Mail
		{
			public const int MinLength = 0;
			public const int MaxLength = 320;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = 128;
					}
		public static class Uuid
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The connection form bounds four of the fields of LdapSettingsDto, all of them open.
	/// </summary>
	public static class LdapSettingsConnectionDto
	{
		public static class BaseDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Host
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// LdapSettingsDto and LdapSettingsForGroupsAndAttributesDto bound the same ten fields with the
	/// same open range, so nothing here tells them apart by length.
	/// </summary>
	public static class LdapSettingsDto
	{
		public static class BaseDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CustomFilter
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FullNameAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Host
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class MailAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ObjektFilter
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserNameAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UuidAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LdapSettingsForGroupsAndAttributesDto
	{
		public static class BaseDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CustomFilter
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FullNameAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Host
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class MailAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ObjektFilter
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserDistinguishedName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserNameAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UuidAttribute
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LdapSyncDto
	{
		/// <summary>
		/// SyncAt is bounded as a string length and is open, like most fields in this class.
		/// </summary>
		public static class SyncAt
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// LicenceAddressDto and LicenceHolderDto share City, Name and ZipCode, all of them open.
	/// </summary>
	public static class LicenceAddressDto
	{
		public static class City
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ZipCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LicenceHolderDto
	{
		public static class City
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ZipCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LicencePositionDto
	{
		public static class Level
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// ComputerName, DisplayName and UserName are open here. The user objects cap DisplayName at
	/// 256 and UserName at 128, so values from here may not fit there.
	/// </summary>
	public static class LicencePositionUserInformationDto
	{
		public static class ComputerName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LicenceSchemaCategoryDto
	{
		public static class Caption
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LicenceSchemaModuleDto
	{
		public static class Caption
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Color
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DisplayTextForCount
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Content and Key are open, and LicensePostedDto.Key has the same range.
	/// </summary>
	public static class LicenceWriteDto
	{
		public static class Content
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Key
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LicensePostedDto
	{
		public static class Key
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LogFileCreatedDto
	{
		public static class HostName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Unlike SignInCredentialsDto, this object leaves every field open, has no ComputerName and
	/// adds AppKey.
	/// </summary>
	public static class LogInCredentialsDto
	{
		public static class AppKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class User
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LoggingDatabaseDto
	{
		public static class LoggingDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Every database and table name in the logging objects is open, so a length check never
	/// rejects a name here.
	/// </summary>
	public static class LoggingDatabaseTableIdentifierDto
	{
		public static class LoggingDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LoggingTableName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class SourceDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class SourceTableName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class LoggingTriggerIdentifierDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TableName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class MasterDataUpdateScriptDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		/// <summary>
		/// Description is open here, while role descriptions stop at 2000 characters.
		/// </summary>
		public static class Description
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Identifier
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// MergedAccessLevel is bounded as a string and is open.
	/// </summary>
	public static class MergedRolesPermissionsDto
	{
		public static class MergedAccessLevel
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class PermissionSchemaApplicationDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The four fields here are open. PermissionKey, PropertyKey and TenantDatabaseName recur open
	/// in PermissionSchemaPropertyReferenceDto, RolePermissionDto and UserPermissionDto, so keys
	/// move among them without a change in limits.
	/// </summary>
	public static class PermissionSchemaDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PermissionKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class SubjectInfo
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class PermissionSchemaGroupDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class PermissionSchemaPropertyDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PropertyKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class PermissionSchemaPropertyReferenceDto
	{
		public static class PermissionKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PropertyKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// UserIdentifier with the 0..2 range sits beside an open Uuid, the same pair LdapEditUserDto
	/// carries.
	/// </summary>
	public static class ReAssignLdapUserDto
	{
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
		public static class Uuid
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class ReorganisationPostedDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// All thirteen fields are open, and ReorganizableDatabaseReadDto repeats three of them with
	/// the same range.
	/// </summary>
	public static class ReorganizableDatabaseDetailReadDto
	{
		public static class City
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CountryCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FirstName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class HouseNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LastName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PostalCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ProductVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Salutation
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Street
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class ReorganizableDatabaseReadDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// All four restore fields are open, so no name, password or identifier length is rejected
	/// here.
	/// </summary>
	public static class RestoreConfigurationDto
	{
		public static class ArchiveId
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TargetDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class RoleConversionDto
	{
		public static class RoleIdentifier
		{
			/// <summary>
			/// Only MaxLength exists for this RoleIdentifier, so
			/// DtoMetaData.RoleConversionDto.RoleIdentifier.MinLength does not compile. Code that
			/// reads both constants for every field cannot treat this one the same way. The same
			/// shape recurs in RoleCreatedDto, SessionUserReadDto, ToolboxUnlockCodeInformationDto,
			/// UserConversionDto and UserWithProgramDto.
			/// </summary>
			public const int MaxLength = 2;
					}
			}
	public static class RoleCopyDto
	{
		public static class SourceIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class RoleCreatedDto
	{
		public static class RoleIdentifier
		{
			public const int MaxLength = 2;
					}
			}
	/// <summary>
	/// The overview, read and write forms share Description 2000 and DisplayName 256. With
	/// inclusive bounds, a 2000-character description passes and 2001 fails. The write form has no
	/// RoleIdentifier, and only the read and write forms bound AccessLevel.
	/// </summary>
	public static class RoleOverviewDto
	{
		public static class Description
		{
			public const int MinLength = 0;
			public const int MaxLength = 2000;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class RoleIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class RolePermissionDto
	{
		public static class PermissionKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PropertyKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class RoleReadDto
	{
		public static class AccessLevel
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Description
		{
			public const int MinLength = 0;
			public const int MaxLength = 2000;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class RoleIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class RoleWriteDto
	{
		public static class AccessLevel
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Description
		{
			public const int MinLength = 0;
			public const int MaxLength = 2000;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
			}
	/// <summary>
	/// All nine server information fields are open, paths included, so any reported length passes.
	/// </summary>
	public static class ServerInformationDto
	{
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Copyright
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FilePath
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FileVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LogFilePath
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Name
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ProductVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserDomain
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SessionLicenceStateReadDto
	{
		public static class LicenceModulDisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LicenceModulName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SessionUserReadDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class EffectiveAccessLevel
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		/// <summary>
		/// Among the session user fields, only UserIdentifier is narrowed, and it defines no
		/// MinLength.
		/// </summary>
		public static class UserIdentifier
		{
			public const int MaxLength = 2;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class YearDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SessionUserUpdateDto
	{
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class YearDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SetupInfoDto
	{
		public static class FileName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Version
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SignInCredentialsDto
	{
		public static class ComputerName
		{
			public const int MinLength = 0;
			/// <summary>
			/// The 256 limit on ComputerName matches UserTagSignInCredentialsDto and
			/// WindowsSignInCredentialsDto, while User and Password are open. With inclusive
			/// bounds, 256 characters pass and 257 fail.
			/// </summary>
			public const int MaxLength = 256;
					}
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class User
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SignInResponseDto
	{
		public static class SessionId
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SpecialistDealerDataDto
	{
		public static class DealerName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// Each field is open, so the limits measure the stored string whatever form its content takes.
	/// </summary>
	public static class SqlServerConnectionDto
	{
		public static class EncryptedDataPath
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class EncryptedSqlServerAddress
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class EncryptedSqlServerPassword
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class EncryptedSqlServerUserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class SqlServerInformationDto
	{
		public static class Language
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ServerName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ServiceName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class SqlServerVersionHumanReadable
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class StandardLoggingConfigurationDto
	{
		public static class Comment
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
			}
	public static class TenantCreateRequestDto
	{
		public static class SourceTenantDatabaseName
		{
			public const int MinLength = 0;
			/// <summary>
			/// The source name is capped at 14, but the new TenantDatabaseName is open. A
			/// 15-character source fails by one, while a 15-character new name passes.
			/// </summary>
			public const int MaxLength = 14;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class TenantCreatedResponseDto
	{
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// The read form bounds DatabaseName, DisplayName, ProductVersion and TenantNumber, which the
	/// write form lacks, and the write form adds CountryCurrency. Every field the two forms share
	/// has the same open range in both.
	/// </summary>
	public static class TenantInformationReadDto
	{
		public static class City
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CountryCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Currency
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Extra
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Fax
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FirstName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Homepage
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class HouseNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LastName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Phone1
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PostalCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class ProductVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Salutation
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Street
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class TenantInformationWriteDto
	{
		public static class City
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Company
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CountryCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class CountryCurrency
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Currency
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Email
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Extra
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Fax
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class FirstName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Homepage
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class HouseNumber
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class LastName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Phone1
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PostalCode
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Salutation
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class Street
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class ToolboxUnlockCodeInformationDto
	{
		public static class UserIdentifier
		{
			/// <summary>
			/// UserIdentifier here has only MaxLength 2, whereas
			/// ToolboxUnlockCodeRequestDto.UserIdentifier also defines MinLength 0. Both reject
			/// three or more characters.
			/// </summary>
			public const int MaxLength = 2;
					}
			}
	public static class ToolboxUnlockCodeRequestDto
	{
		public static class Code
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class UserAccessLevelDto
	{
		public static class UserAccessLevelValue
		{
			/// <summary>
			/// UserAccessLevelValue is bounded as a string and is open.
			/// </summary>
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class UserConversionDto
	{
		public static class UserIdentifier
		{
			public const int MaxLength = 2;
					}
			}
	public static class UserCopyDto
	{
		public static class SourceIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	public static class UserCreatedDto
	{
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
			}
	/// <summary>
	/// UserOverviewReadDto and UserReadDto carry the same four fields with the same bounds, so a
	/// value from one fits the other.
	/// </summary>
	public static class UserOverviewReadDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class MailAddress
		{
			public const int MinLength = 0;
			public const int MaxLength = 320;
					}
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = 128;
					}
			}
	public static class UserPermissionDto
	{
		public static class PermissionKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class PropertyKey
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class UserReadDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class MailAddress
		{
			public const int MinLength = 0;
			public const int MaxLength = 320;
					}
		public static class UserIdentifier
		{
			public const int MinLength = 0;
			public const int MaxLength = 2;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = 128;
					}
			}
	public static class UserTagDto
	{
		public static class Value
		{
			public const int MinLength = 0;
			/// <summary>
			/// Value is capped at 128, but UserTagSignInCredentialsDto.UserTag is open, so a
			/// 200-character tag passes that bound and fails this one.
			/// </summary>
			public const int MaxLength = 128;
					}
			}
	public static class UserTagSignInCredentialsDto
	{
		public static class ComputerName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class UserTag
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class UserWithProgramDto
	{
		public static class UserIdentifier
		{
			public const int MaxLength = 2;
					}
			}
	/// <summary>
	/// Besides the fixed-length MfaCode fields, only this object sets a MinLength above 0, so
	/// writing a user is stricter than reading one.
	/// </summary>
	public static class UserWriteDto
	{
		public static class DisplayName
		{
			public const int MinLength = 0;
			public const int MaxLength = 256;
					}
		public static class MailAddress
		{
			public const int MinLength = 0;
			public const int MaxLength = 320;
					}
		public static class Password
		{
			/// <summary>
			/// With inclusive bounds, a 7-character password fails, 8 and 64 pass, and 65 fails.
			/// </summary>
			public const int MinLength = 8;
			public const int MaxLength = 64;
					}
		public static class UserName
		{
			/// <summary>
			/// MinLength 1 rejects the empty string, which every read object's UserName allows with
			/// MinLength 0. A read value of length 0 therefore cannot be written back unchanged.
			/// </summary>
			public const int MinLength = 1;
			public const int MaxLength = 128;
					}
			}
	/// <summary>
	/// Both validation credentials are open, unlike the bounded UserName and Password of
	/// UserWriteDto.
	/// </summary>
	public static class ValidationCredentialsDto
	{
		public static class Password
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class UserName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	/// <summary>
	/// AvailableVersion and DownloadUrl are open, so any version text or address length passes.
	/// </summary>
	public static class WebUpdateDto
	{
		public static class AvailableVersion
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class DownloadUrl
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class WindowsSignInCredentialsDto
	{
		public static class ComputerName
		{
			public const int MinLength = 0;
			/// <summary>
			/// The 256 limit on ComputerName matches the other two sign-in objects.
			/// </summary>
			public const int MaxLength = 256;
					}
			}
	public static class YearCreateRequestDto
	{
		/// <summary>
		/// YearMonth is open in both the request and the response, and YearTenantDto.DatabaseName
		/// is open as well.
		/// </summary>
		public static class YearMonth
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class YearCreatedResponseDto
	{
		public static class TenantDatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
		public static class YearMonth
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
	public static class YearTenantDto
	{
		public static class DatabaseName
		{
			public const int MinLength = 0;
			public const int MaxLength = int.MaxValue;
					}
			}
    }
