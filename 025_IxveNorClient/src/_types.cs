namespace IxveNor.Client
{
    #pragma warning disable // Disable all warnings

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum IntervalTypeDto
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum KaufWhitelistStateDto
	{
		Missing = 0,
		Invalid = 1,
		Outdated = 2,
		Ok = 3,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LdapSyncStatusDto
	{
		Success = 0,
		FailedWithConflicts = 1,
		ConnectionFailed = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LdapUserStateDto
	{
		New = 0,
		HasChanges = 1,
		HasNoChanges = 2,
		Deactivated = 3,
		Conflict = 4,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LicencePositionTypeDto
	{
		NormalLicence = 0,
		SpecialistDealerLicence = 1,
		TrainingLicence = 2,
		RentalLicence = 3,
		ReadOnlyLicence = 4,
		TestLicence = 5,
		InternalLicence = 6,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LicenceReservationStateDto
	{
		PermissionNotAllowed = 0,
		NoReservation = 1,
		Allowed = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LicenceStateDto
	{
		Failed = 0,
		Warning = 1,
		Ok = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LogLevelDto
	{
		Trace = 0,
		Debug = 1,
		Information = 2,
		Warning = 3,
		Error = 4,
		Critical = 5,
		None = 6,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum LogTypeDto
	{
		Client = 0,
		Reorganisation = 1,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum MonthlyDayNameDto
	{
		Tag = 0,
		Arbeitstag = 1,
		Wochenendtag = 2,
		Sonntag = 3,
		Montag = 4,
		Dienstag = 5,
		Mittwoch = 6,
		Donnerstag = 7,
		Freitag = 8,
		Samstag = 9,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum MonthlyDayNumberDto
	{
		Letzten = 0,
		Ersten = 1,
		Zweiten = 2,
		Dritten = 3,
		Vierten = 4,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum PermissionCategoryDto
	{
		Undefined = 0,
		Application = 1,
		Tenant = 2,
		Module = 3,
		Data = 4,
		Function = 5,
		Analysis = 6,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum PermissionGroupDto
	{
		None = 0,
		Tenant = 1,
		MasterData = 2,
		Server = 3,
		Assets = 4,
		ItemManager = 5,
		Evaluations = 6,
		Documents = 7,
		OutboundDocuments = 8,
		InboundDocuments = 9,
		InternalDocuments = 10,
		Posting = 11,
		Crm = 12,
		Intrastat = 13,
		Journal = 14,
		CostAccounting = 15,
		StorageManagement = 16,
		OpenLineItems = 17,
		PcCashDesk = 18,
		Production = 19,
		Rma = 20,
		Item = 21,
		ProspectiveCustomer = 22,
		Constants = 23,
		AccountGroups = 24,
		Customer = 25,
		Supplier = 26,
		Employee = 27,
		Insurance = 28,
		Internal = 29,
		Erp = 30,
		Accounting = 31,
		Wages = 32,
		CashJournal = 33,
		Mobile = 34,
		Shopware = 35,
		Shopify = 36,
		Api = 37,
		Mde = 38,
		Bde = 39,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum ProgressErrorCodeDto
	{
		UnknownError = 0,
		CreateArchiveFailed = 1,
		ArchiveNotFound = 2,
		InvalidArchive = 3,
		RestoreArchiveFailed = 4,
		InvalidPassword = 5,
		SqlServerVersionIncompatible = 6,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum ReorganisationStatusCodeDto
	{
		NoReorganisationPlanned = 0,
		ReorganisationNeccessary = 1,
		BackupRunning = 2,
		BackupFailed = 3,
		ReorganisationRunning = 4,
		ReorganisationFailed = 5,
		MasterDataUpdateRunning = 6,
		PostProcessing = 7,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum RolePermissionStateDto
	{
		Allowed = 0,
		Forbidden = 1,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum ServerStateDto
	{
		Starting = 0,
		Ready = 1,
		SqlServerValidation = 2,
		DataDirectoryValidation = 3,
		StandardXmlValidation = 4,
		CommonDataReorganisation = 5,
		CommonDataMasterDataUpdate = 6,
		DatabaseAvailabilityStartup = 7,
		SchedulerStartup = 8,
		ExplicitServiceMode = 9,
		InternalErrorAccounting = 10,
		ErrorSqlServerValidation = 11,
		ErrorDataDirectoryConfigurationMissing = 12,
		ErrorStandardXmlNotFound = 13,
		ErrorCommonDataReorganisation = 14,
		ErrorDatabaseAvailabilityStartup = 15,
		ErrorSchedulerStartup = 16,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum SignOutModeDto
	{
		AllUsers = 0,
		AllUsersExceptMyself = 1,
		UserList = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum SignOutUserChoiceDto
	{
		Requested = 0,
		Confirmed = 1,
		Rejected = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum SourceTypeDto
	{
		Role = 0,
		User = 1,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum TenantCountryDto
	{
		Switzerland = 0,
		Germany = 1,
		Austria = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum TenantDatabaseTypeDto
	{
		Unknown = 0,
		StandardTenant = 1,
		ItemManagerTenant = 2,
		SalaryTenant = 3,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum TenantKindDto
	{
		Backup = 0,
		Production = 1,
		Test = 2,
		Template = 3,
		Consolitation = 4,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum UserPermissionStateDto
	{
		Default = 0,
		Allowed = 1,
		Forbidden = 2,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum UserStatusDto
	{
		Active = 0,
		Inactive = 1,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.14.6.0 (NJsonSchema v10.5.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public enum WeeklyDaysDto
	{
		Montag = 0,
		Dienstag = 1,
		Mittwoch = 2,
		Donnerstag = 3,
		Freitag = 4,
		Samstag = 5,
		Sonntag = 6,
	}

    #pragma warning restore  // Enable all warnings
}
