namespace Galtarix.SAL.Server.Constants
{
	public enum SALicErrorCodes
	{
		//
		// These values are defined in the header file autoLicErrorCodes.h.
		// In order for both text tables to be in synch, all text values must 
		// be re-defined in the header.
		//
		// NOTE: 
		// When making changes to this file, one must also make the same changes to
		// autoLicErrorCodes.h. The values of the enumerated type must match the same 
		// number as defined in the header files.
		//

		// Note 8000 and higher values, which are the ones used by the SAL LIC server are now 
		// string resource id's - see SALicenseResources.rc

		// Galtarix Activation Utility errors
		MinLicUtilityErr = 5000,
		MaxLicUtilityErr = 5999,

		UtilActivateAPIFailure = 5000,
		UtilBadActivationCode = 5001,
		UtilWebServerGeneralErr = 5002,
		UtilWebOkActivationFailed = 5003,
		UtilRefreshError			= 5004,
		UtilFlushError				= 5005,	
		UtilNoDongleError           = 5006,
		UtilNoSerialNumberError     = 5007, 
		UtilNoProductCodeError      = 5008,   
		UtilNoMachineIDError		= 5009, 

		// Activation Errors
		MinActivationError = 6000,

		ActivationComErr = 6000,
		ActivationUnknown = 6001,
		ActivationInvalidProductCode = 6002,
		ActivationAlreadyActivated = 6003,
		ActivationSoftwareLicensingFailed = 6004,
		ActivationInvalidACVersion = 6005,
		ActivationInvalidMachineID = 6006,
		ActivationInvalidSerialNumber = 6007,
		AdditiveActivationsUnmatchedSerialNumbersAndProductCodes = 6012,
		AdditiveActivationFailed = 6013,
		ActivationCanceledByUser = 6014,

		MaxActivationError = 6999,

		// Client Errors
		MinClientError = 7000,
		MaxClientError = 7999,

		ClientComErr = 7000,
		ClientUnknown = 7001,
		ClientBadOp = 7002,
		ClientBadDate = 7003,
		ClientNoServer = 7004,
		ClientAsmNotFound = 7005,
		ClientOneServerAtRemote = 7006,
		ClientNoExplicitServer = 7007,
		ClientMultiInstancesNoEnterprise = 7008,
		ClientRemoteBackupNoEnterprise = 7009,
		ClientProtocolNotSupported = 7010,
		ClientNoServerConfig = 7011,

		// Server Errors
		MinServerError = 8000,
		MaxServerError = 9999,

		/*** V 8.00 error codes changed to string table id, see SALicenseResources.rc ***/
		NoFeatures = 8001,
		NoVolume = 8002,
		Expired = 8003,
		BadPeriod = 8004,
		Unknown = 8005,
		System = 8006,
		NullPtr = 8007,
		NotInit = 8008,
		BadID = 8009,
		NoLicense = 8010,
		BadIndex = 8011,
		Shutdown = 8012,
		BadLicLine = 8013,
		LowFeature = 8014,
		LowVolume = 8015,
		NoRemoteLic = 8016,
		DupLicLine = 8017,
		ClientChallenge = 8018,
		RemoteOnCentral = 8019,
		CentralOnRemote = 8020,
		BadSerialNumber = 8021,
		WrongSerialNumber = 8022,
		NoHeader = 8023,
		NoEvalUsage = 8024,
		FeatureVolume = 8025,
		NoVolumeAct = 8026,
		BadEval = 8027,
		NotVolumeLic = 8028,
		NoVolumeSync = 8029,
		VolumeSyncPeriod = 8030,
		VolumeInLic = 8031,
		LicInVolume = 8032,
		NoCheckOut = 8033,
		LicNotFound = 8034,
		NoRoomToAdd = 8035,
		DongleRead = 8036,
		DongleWrite = 8037,
		DongleFindFirstUnit = 8038,
		FindNextUnit = 8039,
		DongleInit = 8040,
		BadName = 8041,
		NoLicensesAllowed = 8042,
		NotStandAlone = 8043,
		NotFeatureLic = 8044,
		Registry = 8045,
		RegistryType = 8046,
		CryptAcquireContext = 8047,
		CryptEncrypt = 8048,
		CryptDecrypt = 8049,
		CryptCreateHash = 8050,
		CryptHashData = 8051,
		CryptDeriveKey = 8052,
		BadSignature = 8053,
		NoGuidSpaces = 8054,
		BadRemoteSite = 8055,
		BadTempLic = 8056,
		NoLicExpire = 8057,
		InvalidVolumeLic = 8058,
		NoEvalTemp = 8059,
		ExpiredCode = 8060,
		ReadFile = 8061,
		WriteFile = 8062,
		ExpireToFar = 8063,
		DateRollback = 8064,
		VolumeMissing = 8065,
		BadUnlockCode = 8066,
		ExpireSoon = 8067,
		BadDate = 8068,
		ExceedTotalVolume = 8069,
		ExpireSoonRemote = 8070,
		ExpiredRemote = 8071,
		BadRemoteLic = 8072,
		NoActOnRemote = 8073,
		BadLocalFeatureCount = 8074,
		NoFeaturesACIS = 8075,
		NoVolumeACIS = 8076,
		LowFeatureACIS = 8077,
		SiteSwitchNoLicense = 8078,
		SiteSwitchNoVolume = 8079,
		BadVersionActivation = 8080,
		NoVersionLicense = 8081,
		NoGuidColons = 8083,
		CryptGetHashParam = 8085,
		SyncVolume = 8086,
		MissingMachineID = 8087,
		MismatchedMachineID = 8088,
		AlreadyActivated = 8089,
		VolumeSyncLimitExceeded = 8090,   
		BadVolumeDate = 8091,
		RemoteResetNotSupported = 8092,
		AdditiveActivationDoesNotSupportHardware = 8093,
		AdditiveActivationDupSerialNumber = 8094,
		AdditiveActivationDupVersion = 8095,
		AdditiveActivationDupVolumeLicenses = 8096,
		ServerStarted = 8400,

		// Server has terminated
		ServerStopped = 8401,

		// Dongle errors
		FirstDongleErr = SP_SUCCESS,

		SP_SUCCESS					= 8500,

		SP_INVALID_FUNCTION_CODE    = 8501,

		SP_INVALID_PACKET           = 8502,

		SP_UNIT_NOT_FOUND           = 8503,

		SP_ACCESS_DENIED            = 8504,
   
		SP_INVALID_MEMORY_ADDRESS   = 8505,
                    
		//access code is incorrect
		SP_INVALID_ACCESS_CODE      = 8506,
                    
		//port is already allocated
		SP_PORT_IS_BUSY             = 8507,

		//write operation not possible now, try later
		SP_WRITE_NOT_READY          = 8508, 
                    
		//can't initialize any port
		SP_NO_PORT_FOUND            = 8509,

		//re-zeroize not possible 
		SP_ALREADY_ZERO             = 8510,

		//resource cannot be acquired
		SP_DRIVER_OPEN_ERROR        = 8511,  

		//driver is not installed correctly
		SP_DRIVER_NOT_INSTALLED     = 8512,  
   
		SP_IO_COMMUNICATIONS_ERRO   = 8513, 

		SP_PACKET_TOO_SMALL          = 8515,

		SP_INVALID_PARAMETER         = 8516,

		SP_MEM_ACCESS_ERROR          = 8517,

		SP_VERSION_NOT_SUPPORTED     = 8518,

		SP_OS_NOT_SUPPORTED          = 8519,

  		SP_QUERY_TOO_LONG            = 8520,

		SP_INVALID_COMMAND           = 8521,

		SP_MEM_ALIGNMENT_ERROR       = 8529,

		SP_DRIVER_IS_BUSY            = 8530,

		SP_PORT_ALLOCATION_FAILURE   = 8531,

		SP_PORT_RELEASE_FAILURE      = 8532,

		SP_ACQUIRE_PORT_TIMEOUT       = 8539,
   
		SP_SIGNAL_NOT_SUPPORTED      = 8542,

		SP_UNKNOWN_MACHINE           = 8544,

		SP_SYS_API_ERROR             = 8545,

		SP_UNIT_IS_BUSY              = 8546,

		SP_INVALID_PORT_TYPE         = 8547,

		SP_INVALID_MACH_TYPE         = 8548,

		SP_INVALID_IRQ_MASK          = 8549,

		SP_INVALID_CONT_METHOD       = 8550,

		SP_INVALID_PORT_FLAGS        = 8551,

		SP_INVALID_LOG_PORT_CFG      = 8552,

		SP_INVALID_OS_TYPE           = 8553,

		SP_INVALID_LOG_PORT_NUM      = 8554,

		SP_INVALID_ROUTER_FLGS       = 8556,

		SP_INIT_NOT_CALLED           = 8557,

		SP_DRVR_TYPE_NOT_SUPPORTED   = 8558,

		SP_FAIL_ON_DRIVER_COMM       = 8559,

		SP_SERVER_PROBABLY_NOT_UP    = 8560,

		SP_UNKNOWN_HOST              = 8561,

		SP_SENDTO_FAILED             = 8562,

		SP_SOCKET_CREATION_FAILED    = 8563,

		SP_NORESOURCES               = 8564,

		SP_BROADCAST_NOT_SUPPORTED   = 8565,

		SP_BAD_SERVER_MESSAGE        = 8566,

		SP_NO_SERVER_RUNNING         = 8567,

		SP_NO_NETWORK                = 8568,

		SP_NO_SERVER_RESPONSE        = 8569,

		SP_NO_LICENSE_AVAILABLE      = 8570,

		SP_INVALID_LICENSE           = 8571,

		SP_INVALID_OPERATION         = 8572,

		SP_BUFFER_TOO_SMALL          = 8573,

		SP_INTERNAL_ERROR            = 8574,

		SP_PACKET_ALREADY_INITIALIZED = 8575,

		SP_PROTOCOL_NOT_INSTALLED    = 8576,            

		SP_DLL_NOT_FOUND			 = 8577,

		LastDongleErr = 8599,

		// FATAL ERRORS IN FUNCTIONS INSIDE SERVER

		ServerComErr = 9000,
		ServerUnknown = 9001,
		ServerACLicImp = 9002,
		ServerStandaloneRemoteNotAllowed = 9003,
		ServerInvalidConnection = 9004,
		ServerFirstConnection = 9005,
		ServerCitrixNoEnterprise = 9006
	}

	public enum SALicenseIds 
		{
		StringResourceBase = 10000,
		//
		// These values are defined in the header file autoLicenses.h, and in 
		// File Set 2 in SALicenseConstants.cs.  In order for all 
		// three files to be in synch, all text values must be re-defined in the header.
		//
		// NOTE: 
		// When making changes to this file, one must also make the same changes to
		// autoLicenses.h and sal_license_constants.h in File Set 2.
		// The values of the enumerated type must match the same number as defined
		// in the header files.
		//

		// The values for license ID's are divided into ranges.  Values below 100 indicate the
		// license entry for the product and revealed features.  These ID's will find the license
		// information for the following feature licenses and their aliases.
		//
		Invalid					= -1,
		Evaluation				= 0,
		ScanImport				= 10,
		Workstation				= 11,
		CustomModule			= 12,
		WVSBatchServer			= 13,
		RicochetServer			= 14,
		Enterprise				= 15,
		ACIServer				= 16,
		StandAlone				= 17,
		Temp					= 18,
		PDFImageText			= 19,
		RicochetServerStation	= 20,
		ScanImportLimited		= 21,
		QC						= 22,
		QCCompute				= 23,
		ScanApp					= 24,
		CollectionServer		= 25,
		CollectionConnections	= 26,
		VRS4PlusDesktop			= 27,
		VRS4PlusWorkgroupDepartmental = 28,
		VRS4PlusProduction		= 29,
		Enhanced_Bar_Code       = 30,
		ACIServerRemoteSite		= 31,
		RemoteStation			= 32,
		ScanQC					= 33,
		ScanCompute				= 34,
		Validation				= 35,
		Interactive				= 36,
		Concurrent				= 37,

#region Feature licenses for Document Services 
		DOKuStarValidationStation               = 50,
		KPSGDocumentSplitterStation             = 51,
		KPSGDocumentMergeStation                = 52,
		KPSGCharRepairStation                   = 53,
		KPSGInContextValidationStation          = 54,
		KPSGBatchExportStation                  = 55,
		KPSGMohoClassifyStation                 = 56,
		KPSGMohoClassifyReviewStation           = 57,
		KPSGReportingModuleStation              = 58,
		KPSGAutoImportStation                   = 59,
		KPSGDocSeparatorStation                 = 60,
		INDICIUSDocReviewStation                = 61,
		INDICIUSCorrectionStation               = 62,
		INDICIUSCompletionStation               = 63,
		INDICIUSVerificationStation             = 64,
		INDICIUSAddressValidationStation        = 65,
		INDICIUSBankDetailValidationStation     = 66,
		INDICIUSStatsReporterStation            = 67,
		AdboeFPStation                          = 68,
		AdboeFIUStation                         = 69,
		AR4ERPStation                           = 70,
		KCIC1FaxServStation                     = 71,
		KCIC2FaxServStation                     = 72,
		KCIC3FaxServStation                     = 73,
		KCIC4FaxServStation                     = 74,
		KCIC5FaxServStation                     = 75,
		KCIC6FaxServStation                     = 76,
		KCIC8FaxServStation                     = 78,
		KFSDevice                               = 79,
		KFSWebClient                            = 80,
		MarkViewConcurrentUser                  = 81,
		AdvisorConcurrentUser                   = 82,
		KFSDeviceCanon							= 83,
		KMKCSChannelLink						= 84,
		RemoteSiteExpirationDays				= 85,
		KCIC_EDocsEmailIntegration				= 86,
		KCIC_EDocsFaxServerIntegration          = 87,
		KCIC_EDocsFoIPIntegration				= 88,
		KCIC_EDocsFileInterface					= 89,
		KCIC_EDocsWebServiceInterface			= 90,
		KCIC_EDocsVRS							= 91,
		KFSMobileDevice							= 92,
		KFSMobileDevice_Concurrent				= 93,
		KFSMobileAppPublishing					= 94,
		GaltarixWebCaptureNetSdk					= 95,
		GaltarixWebCaptureNetServer				= 96,
		GaltarixWebCaptureJavaSdk					= 97,
		GaltarixWebCaptureJavaServer				= 98,
		MinVolumeLic			= 100,
		ScanImportVolume		= 100,
		RicochetVolume			= 101,
		WVSVolume               = 102,
		ACISVolume				= 103,
		PDFImageTextVolume      = 104,
		EDocVolume              = 105,
#endregion		

#region Volume licenses for Horizon Systems products
		HorizonVolume					= 150,
		DOKuStarClassifyVolume			= 151,
		DOKuStar1FieldVolume			= 152,
		DOKuStar3FieldVolume			= 153,
		DOKuStar6FieldVolume			= 154,
		DOKuStar10FieldVolume			= 155,
		DOKuStarUnlimitedIndexFieldsVolume = 156,
		DOKuStarTablesVolume			= 157,
		DOKuStarFuzzyDBVolume			= 158,
		DOKuStarHandprintVolume			= 159,
		DOKuStarAddressVolume			= 160,
		DOKuStarInvoiceDataVolume		= 161,
		DOKuStarInvoiceLineItemsVolume	= 162,
#endregion

#region KPSG
		KPSGStandardReportingVolume = 163,
		KPSGAdvancedReportingVolume = 164,
		KPSGWebReportingVolume      = 165,
#endregion

#region Adobe
		Adobe2DBarcodeVolume = 166,
#endregion

#region INDICIUS
		INDICIUSFixFormProcessVolume    = 167,
		INDICIUSFreeFormClassVolume     = 168,
		INDICIUSAdvancedClassVolume     = 169,
		INDICIUSStandardDocSepVolume    = 170,
		INDICIUSAdvancedDocSepVolume    = 171,
		INDICIUSFreeFormProcessVolume   = 172,
		INDICIUSAddVotingStdVolume      = 173,
		INDICIUSAddVotingProVolume      = 174,
		INDICIUSFullPageOCRVolume       = 175,
		INDICIUSPostalAddrValidVolume   = 176,
		INDICIUSBankDetailValidVolume   = 177,
		INDICIUSCheckReadingVolume      = 178,
		INDICIUSCursiveRecogVolume      = 179,
		INDICIUSScriptedExportVolume    = 180,
#endregion

#region AscentRecruit
		AXPPageCount = 181,
#endregion

#region AR4ERP
		AR4ERPLight				= 182,
		AR4ERPQueue				= 183,
		AR4ERPFull				= 184,
#endregion

#region KTM
		KTMFreeFormExtraction	= 185,
		KTMProfessional			= 186,
#endregion

#region Feature Licenses
		IRISArabicOCR			= 187,
		IRISChineseOCR = 188,
		MediaDriveOCR = 189,
		GloryOCR = 190,
		AdditionalOCR = 191,
#endregion

		BISVolume = 192,

#region Additional Volume Licenses
		ETransactionsVolume				= 193,
		InvoiceExtractionSolutionVolume	= 194,
		KTMDocumentReviewVolume			= 195,
		KTMVerificationVolume			= 196,
		A2iAFieldReader					= 197,
		PDFCompressionVolume			= 198,
		A2iACheckReader                 = 199,
		A2iADocumentReader              = 200,
		KTMArabicOCR					= 201,
		KTMInvoiceAddOn					= 202,
		KTMPOTableMatching				= 203,
		KTMFreeformExtractionExcInvoice = 204,
		ERPConnectorSAPCompatible		= 205,
		ERPConnectorInvoiceCenterSAPCompatible = 206,
		KTMMedicalClaims				= 207,
		KTTPageCount                    = 208,
		KTM5FieldsExtractionVolume      = 209,
        KIC_AdvEmailFaxMsgCnt           = 211,
		KMCaptureScanImport				= 212,
		KTMMortgageAddOnVolume			= 213,
#endregion

#region DES
		DESConcurrentUser = 401,
		DESInput = 402,
		DESDestination = 403,
		MaxVolumeLic = 499,
#endregion

#region System License Provided Features
		MinSystemLic = 500,

		SQLServerDeployment = 500,

		ACIRemoteSite = 501,

		Rel_Documentum =			502,
		Rel_FileNetImageServices =	503,
		Rel_FileNetContentServices =504,
		Rel_Hummingbird =			505,
		Rel_ContentManager =		506,
		Rel_SharePoint =			507,
		Rel_OpenTextLiveLink =		508,
		AscentRecruit =				509,
		Rel_ContentManagerISeries =	510,
		Rel_FileNetContentManager =	511,
		DatalogicsAdobe =			512,
		KPSGReportsViewer =			513,
		INDICIUSEvaluation =		514,
		SoftwareBasedLicensing =	515,
		AdobeLiveCycle =			516,
		StandardEdition =			517,
		StandardEditionUpgrade =	518,
		BackupLicense =				531,

#region AXP Products
		AXPGeneralBase =			520,
		AXPInvoiceBase =			521,
		AXPUnlimitedFields =		522,
		AXPGeneralExtraction =		523,
		AXPInvoiceExtraction =		524,
		AXPTableExtraction =		525,
		AXPValidationModule =		526,
		AXPAdditionalOCR =			527,
		AXPCJKOCR =					528,
		AscentFax =                 529,
		AscentConfirmation =        530,

		KTMFormsBase =              532,

		Monitor =                   533,

		KTMCorrection =             534,
		KTMWebServer =              535,
		RecoStarOCR =				536,
		KTM_BPA_Base =				537,
		FullBackup = 538,

		KFSSystem = 539,
		KFSEnterprise = 540,

		KTTSystemLicense = 541,

		// From old license product code - since these are of the indexed value type
		// they should be the same number as the licenses of the same function
		MarkViewServer = 542,
		MarkViewAP = 543,
		MarkViewExpenseManagement = 544,
		MarkViewDocumentLibrary = 545,
		MarkViewHierarchyTool = 546,
		MarkViewProcurement = 547,
		MarkViewAccountsReceivable = 548,
		MarkViewGeneralLedger = 549,
		MarkViewAsstManagement = 550,
		MarkViewProjectReBilling = 551,
		MarkViewSelfServiceInvoice = 552,
		MarkViewAPAdvisor = 553,

		KETModule = 554,

		KMKTMConsole = 555,
		KMKCSConsole = 556,
		KMVRSEliteConsole = 557,

        GaltarixReporting = 558,
        GaltarixExportConnectorForPegaRulesProcessCommander = 559,

		KTMForForms = 561,
		KTMMortgageAddOn = 562,
		KMFrontOfficeServerConsole = 563,

		GaltarixMedicalClaimsAddOn = 564,

		GaltarixMobileServices = 565,

		GaltarixWebCaptureEnterpriseJava = 566,
		GaltarixWebCaptureEnterpriseNet = 567,


#endregion

#region vXX System Provided Features
		// This starts at 570, leaving room for eight old version system features.  So as
		// long as we don't release more than 8 versions of the product side-by-side we
		// will be ok with our range of compatibility.  We feel sure that by the time we
		// get that many versions out this question will be moot.

		MinOldVerSysLic = 570,


		MaxOldVerSysLic = 599,

		BaseVersionSysLic = 1000,
		MinVersionSystemLic = 1070,
		Capture7 = 1070,
		Capture8 = 1080,
		Capture9 = 1090,
		MaxLegacyVersionSystemLic = 1099,
		BaseVersionSysLicPost10 = 1300,
		MinVersionSystemLicPost10 = 1300,
		MaxVersionSystemLicPost10 = 1499,
		Capture10 = 1300,
		Capture11 = 1310,
		Capture12 = 1320,
		CurrVersionSystemLic = 1300,
		MaxVersionSystemLic = 1499,
#endregion

		MaxSystemLic = 2000,
#endregion

		MinFeatureLicAddOn = 3000,
		KPSGVRSServerStation = 3000,

		DES = 7001,

		MaxFeatureLicAddOn = 7999,

		// Equivalence ID's are IDs of licenses which when proper equivalencies
		// are met, can be used interchangably
		MaxEquivalentLic = 7999,

		MinVolumeLicAddOn = 8000,

		MaxVolumeLicAddOn = 12999,

		MinSystemLicAddOn = 13000,

		KPSGAutoImportPro = 13000,

		MaxSystemLicAddOn = 17999,
		}
}
