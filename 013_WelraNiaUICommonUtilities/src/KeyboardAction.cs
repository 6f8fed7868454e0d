/*
 * Defines a fixed catalogue of keyboard commands, each a static instance with an Id string made
 * from a GUID and a display description. Every instance built through the private Guid constructor
 * during static initialization adds itself to a shared static list. The catalogue returned by
 * GetAllPredefinedActions therefore follows the order the fields are declared in and leaves out
 * the Empty placeholder. Equality goes by Id alone, through IEquatable, Equals(object) and the ==
 * and != operators, so an action rebuilt from XML matches the predefined field with the same Id.
 * The parameterless constructor and public setters are what XmlSerializer needs to rebuild an
 * action from its Description and Id elements.
 */
namespace WelraNia.UI.Common.Utilities
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Provides all predefined keyboard actions.
	/// </summary>
	public class KeyboardAction : IEquatable<KeyboardAction>
	{
		#region Fields ...
		/// <summary>
		/// Must stay the first static field. Static field initializers run in textual order, and
		/// every later field's constructor adds to this list. A list declared further down would
		/// still be null for the earlier fields, and the type initializer would fail.
		/// </summary>
		private static readonly List<KeyboardAction> PredefinedActions = new List<KeyboardAction>();

		/// <summary>
		/// Provides the empty action; dummy action for "don't use this keycombination" .
		/// </summary>
		public static readonly KeyboardAction Empty = new KeyboardAction(new Guid("{C1FAB292-C638-417d-BB0C-FCBEF4480A07}"), string.Empty);

		// Settings commands
		public static readonly KeyboardAction Settings_ColorMode_BW = new KeyboardAction(new Guid("{2B751732-C19A-4b13-9C98-39A664214C88}"), "Settings:ColorMode:B&W");
		/// <summary>
		/// Each field here is built through the private Guid constructor, so it joins
		/// PredefinedActions at the moment its initializer runs.
		/// </summary>
		public static readonly KeyboardAction Settings_ColorMode_Color = new KeyboardAction(new Guid("{87178E6F-CE79-41e0-9757-F2EFABDFE33C}"), "Settings:ColorMode:Color");
		public static readonly KeyboardAction Settings_ColorMode_GrayScale = new KeyboardAction(new Guid("{745710B7-45DF-4b37-9FAE-5152A48FB191}"), "Settings:ColorMode:GrayScale");
		public static readonly KeyboardAction Settings_Feeder_Flatbed = new KeyboardAction(new Guid("{A730DFB9-8455-47c3-9DF8-945129B895A1}"), "Settings:Feeder:Flatbed");
		public static readonly KeyboardAction Settings_Feeder_ADF = new KeyboardAction(new Guid("{1A8CD05C-CF4A-45b6-A530-DFDB49730FB2}"), "Settings:Feeder:ADF");
		public static readonly KeyboardAction Settings_Sides_OneSide = new KeyboardAction(new Guid("{264A1E67-4196-4e88-B8A1-C57DBAF84D8A}"), "Settings:Sides:OneSide");
		public static readonly KeyboardAction Settings_Sides_BothSides = new KeyboardAction(new Guid("{506E2AF7-6843-463d-9901-0877DA719431}"), "Settings:Sides:BothSides");
		public static readonly KeyboardAction Settings_Paper_LongPaper = new KeyboardAction(new Guid("{5CC1C5FE-755D-4fe0-9808-5A12CA2B89A1}"), "Settings:Paper:LongPaper");
		public static readonly KeyboardAction Settings_ImprintingAnnotation_Imprinter = new KeyboardAction(new Guid("{33FE8C3A-A681-4235-B414-15ED125BA736}"), "Settings:Imprinting&Annotation:Imprinter");
		public static readonly KeyboardAction Settings_ImprintingAnnotation_Annotation = new KeyboardAction(new Guid("{561995F9-E2DF-4741-B4EB-F838605AD1B7}"), "Settings:Imprinting&Annotation:Annotation");
		public static readonly KeyboardAction Settings_BarCode_Types = new KeyboardAction(new Guid("{112E86B6-77F6-4b55-B955-65CF04E647AD}"), "Settings:BarCode:Types");
		public static readonly KeyboardAction Settings_PatchCode_Types = new KeyboardAction(new Guid("{8A728E86-65A9-4995-BACF-CFEEB8991570}"), "Settings:PatchCode:Types");
		/// <summary>
		/// Listed with the settings commands, though their descriptions use the Resources and Menu
		/// prefixes.
		/// </summary>
		public static readonly KeyboardAction Resources_Support_Help = new KeyboardAction(new Guid("{D84C46C5-D856-477b-B834-AF580F830989}"), "Resources:Support:Help");
		public static readonly KeyboardAction Menu_Exit = new KeyboardAction(new Guid("{F977419B-F2EB-425a-93AE-34F0AEA6D1BE}"), "Menu:Exit");
		// Profile selection commands
		public static readonly KeyboardAction Profiles_Select_01 = new KeyboardAction(new Guid("{4AD5AE31-DDD7-4703-B49F-384F68BC3A47}"), "Profiles:Select Profile 01");
		/// <summary>
		/// Each Id comes from its own GUID. Because equality compares only Id, two fields sharing a
		/// GUID would count as the same command wherever actions are compared.
		/// </summary>
		public static readonly KeyboardAction Profiles_Select_02 = new KeyboardAction(new Guid("{F3F8F99A-73A1-4375-BD0C-4389F009920A}"), "Profiles:Select Profile 02");
		public static readonly KeyboardAction Profiles_Select_03 = new KeyboardAction(new Guid("{E4C5DDDA-297B-4ee6-87D2-7C6B4DC21CDC}"), "Profiles:Select Profile 03");
		public static readonly KeyboardAction Profiles_Select_04 = new KeyboardAction(new Guid("{34439D63-00ED-4061-9F76-28C16D34BFC9}"), "Profiles:Select Profile 04");
		public static readonly KeyboardAction Profiles_Select_05 = new KeyboardAction(new Guid("{4E4139C8-A302-49f3-9C61-9AA1CE449715}"), "Profiles:Select Profile 05");
		// Image editing commands
		public static readonly KeyboardAction RotateRight = new KeyboardAction(new Guid("{504AD7CF-89BE-430a-A785-A347AB2D34EA}"), "Rotate Right");
		public static readonly KeyboardAction RotateLeft = new KeyboardAction(new Guid("{B9653C84-39D3-4999-866A-044F81668924}"), "Rotate Left");
		public static readonly KeyboardAction Rotate180 = new KeyboardAction(new Guid("{4ED7EBAE-701C-4cb4-A2B9-9E5C9114EF0A}"), "Rotate 180");
		public static readonly KeyboardAction SwitchToColor = new KeyboardAction(new Guid("{495A16E0-BC42-4b33-977D-159D1645218C}"), "Switch To Color");
		public static readonly KeyboardAction SwitchToGrayscale = new KeyboardAction(new Guid("{EDE5B94C-CAE9-440f-9025-0E4F4202D0F6}"), "Switch To Grayscale");
		public static readonly KeyboardAction SwitchToBW = new KeyboardAction(new Guid("{D402CBB0-26A2-4e43-8BEA-68E02C35E472}"), "Switch To BW");
		public static readonly KeyboardAction Swap = new KeyboardAction(new Guid("{615824C6-CF26-4a6d-A742-D5BC8EC58EF5}"), "Swap Front And Back Side of a Sheet");
		public static readonly KeyboardAction Delete = new KeyboardAction(new Guid("{3944A895-D97B-49ff-917A-5B24472212CE}"), "Delete");
		public static readonly KeyboardAction Cut = new KeyboardAction(new Guid("{CB7745B7-6D68-4d65-B280-70619AC8928A}"), "Cut");
		public static readonly KeyboardAction Copy = new KeyboardAction(new Guid("{B3E6F60D-7CF8-4339-8C9A-833DBA335051}"), "Copy");
		public static readonly KeyboardAction Paste = new KeyboardAction(new Guid("{415B7991-3023-4e3e-AA7E-CF57D790D4F9}"), "Paste");
		public static readonly KeyboardAction EscapeCommand = new KeyboardAction(new Guid("{D060AEF0-78CD-43ab-9F09-CDCAE8779D5C}"), "Escape");
		public static readonly KeyboardAction Print = new KeyboardAction(new Guid("{B73DE2A7-D3C0-4de9-883F-3ED62B187832}"), "Print");
		public static readonly KeyboardAction Undo = new KeyboardAction(new Guid("{76A65890-4F01-443b-950E-818D31924614}"), "Undo");
		public static readonly KeyboardAction Redo = new KeyboardAction(new Guid("{A7178495-3646-4e78-8D2E-3891232F30B2}"), "Redo");
		// KXP commands
		public static readonly KeyboardAction KxpShowOptionsDialog = new KeyboardAction(new Guid("{C3F05CB4-E6CC-4282-8D32-E879E89DBBE2}"), "KXP Show Options Dialog");
		/// <summary>
		/// Changing a GUID changes the Id that mappings written to XML hold, so such a mapping read
		/// back would no longer compare equal to this field.
		/// </summary>
		public static readonly KeyboardAction KxpShowKeyFromImage = new KeyboardAction(new Guid("{3E7A59A4-1648-4ba3-BA41-37B9F3C96A1B}"), "KXP Show KFI Panel");
		public static readonly KeyboardAction KxpReleaseBatch = new KeyboardAction(new Guid("{939D73B5-61EF-44a9-803A-6F2E0C254845}"), "KXP Release Batch");
		public static readonly KeyboardAction KxpNewBatch = new KeyboardAction(new Guid("{B3A17914-D775-4651-A8B3-B0D58B36A0CC}"), "KXP New Batch");
		public static readonly KeyboardAction KxpNewDocument = new KeyboardAction(new Guid("{F907765C-A98B-46e9-A589-0001632DA4AA}"), "KXP New Document");
		public static readonly KeyboardAction KxpSplitDocument = new KeyboardAction(new Guid("{D7371B9A-1D54-4350-962C-10C8A74D24A4}"), "KXP Split Document");
		public static readonly KeyboardAction KxpNewJob = new KeyboardAction(new Guid("{6AB57704-4245-4d72-A4C9-38DC49CFCAA9}"), "KXP New Job");
		public static readonly KeyboardAction KxpOpenJob = new KeyboardAction(new Guid("{CF71235F-4710-4250-B362-D4D15B37B1DB}"), "KXP Open Job");
		public static readonly KeyboardAction KxpCloseJob = new KeyboardAction(new Guid("{E766BBC8-E09C-4bdb-84F5-39961BF966E2}"), "KXP Close Job");
		public static readonly KeyboardAction KxpSaveJobAs = new KeyboardAction(new Guid("{D970D86D-3722-4802-9D53-38960D098C96}"), "KXP Save Job As");
		public static readonly KeyboardAction KxpSaveJobAsTemplate = new KeyboardAction(new Guid("{743FB2E2-6A1A-483f-A82F-C54B876A1E0D}"), "Save Job As Template");
		// Scan commands
		public static readonly KeyboardAction ScanOne = new KeyboardAction(new Guid("{6FEB3F7B-6EF6-4075-8DD9-AE6121761C17}"), "Scan Single Page");
		public static readonly KeyboardAction ScanAll = new KeyboardAction(new Guid("{56DDC36F-7F29-4b2d-A2D4-3F6084E32ABC}"), "Scan Batch");
		public static readonly KeyboardAction Stop = new KeyboardAction(new Guid("{210A84EA-5E30-496b-9442-A73CA606AFF9}"), "Stop Scanning");
		// Home commands
		public static readonly KeyboardAction Home_File_Import = new KeyboardAction(new Guid("{CCC44158-6912-4277-A693-8DE5444FF163}"), "Home:File:Import");
		/// <summary>
		/// Editing a description here changes what ToString returns but not which actions are
		/// equal, since equality compares Id only.
		/// </summary>
		public static readonly KeyboardAction Home_File_SaveAll = new KeyboardAction(new Guid("{73F89A25-7B2D-4b4e-9EF7-E703AB09CB06}"), "Home:File:SaveAll");
		public static readonly KeyboardAction Home_File_Type = new KeyboardAction(new Guid("{0F2FA545-E497-4e25-AAD9-C434DD0D13E5}"), "Home:File:Type");
		public static readonly KeyboardAction Home_File_Compression = new KeyboardAction(new Guid("{7A036601-D8C2-4cfc-AAED-E6414499D9BE}"), "Home:File:Compression");
		public static readonly KeyboardAction Home_File_Multipage = new KeyboardAction(new Guid("{A4196C9F-3DF5-43b5-86F2-4B592D3E5018}"), "Home:File:Multipage");
		public static readonly KeyboardAction Home_ImageQuality_VRSProcessing = new KeyboardAction(new Guid("{D9B7A867-CA21-41a0-9FC0-9EA7780C71F3}"), "Home:ImageQuality:VRSProcessing");
		public static readonly KeyboardAction Home_ImageQuality_VRSSettings = new KeyboardAction(new Guid("{9EE01836-706E-455a-ACBE-3AF061EFFBC9}"), "Home:ImageQuality:VRSSettings");
		public static readonly KeyboardAction Home_Scanner_Select = new KeyboardAction(new Guid("{B3BB3F15-0ECC-44e2-9F71-8CE2B8CCFE92}"), "Home:Scanner:Select");

		// Rescan a document
		public static readonly KeyboardAction Rescan = new KeyboardAction(new Guid("{86460306-C4A8-460d-9751-35F544F73445}"), "Rescan");
		public static readonly KeyboardAction RescanMultifeed = new KeyboardAction(new Guid("{BA50198F-77AB-46c0-8767-66A75CACFC87}"), "Rescan Multifeed");
		public static readonly KeyboardAction RescanInsert = new KeyboardAction(new Guid("{6AB0EDE3-371A-45a7-8CFF-60BB8B0F417A}"), "Rescan Insert");
		// Zoom commands
		public static readonly KeyboardAction PageFit = new KeyboardAction(new Guid("{D8BF36A9-07AE-400d-B968-59CCC4653B30}"), "Page Fit");
		public static readonly KeyboardAction HorizontalFit = new KeyboardAction(new Guid("{5E233803-BDB8-49a9-95BC-74E0CB5308D7}"), "Horizontal Fit");
		public static readonly KeyboardAction VerticalFit = new KeyboardAction(new Guid("{E0B37B4E-6FF1-428e-8F27-FC63A382CFF8}"), "Vertical Fit");
		public static readonly KeyboardAction FulSize = new KeyboardAction(new Guid("{1A6A2CA8-AC0E-46b8-8C32-755270183A77}"), "Full Size");
		public static readonly KeyboardAction ZoomOnRectangle = new KeyboardAction(new Guid("{BC91BAE5-AC07-4e32-A1C2-BA3C4353A75F}"), "Zoom On Rectangle");
		public static readonly KeyboardAction Pan = new KeyboardAction(new Guid("{ECBD3CCE-F544-4ddf-8556-AE400037ED99}"), "Pan");
		// Image View commands
		public static readonly KeyboardAction ThumbnailView = new KeyboardAction(new Guid("{82E7F97B-03E5-4563-AAA3-2C9C0F27B96C}"), "Thumbnail View");
		public static readonly KeyboardAction CompactView = new KeyboardAction(new Guid("{90C9134B-0B4F-4a4b-A05A-001B11BC712C}"), "Compact View");
		public static readonly KeyboardAction SingleImageView = new KeyboardAction(new Guid("{DC20EE5F-4439-4f63-AB40-135A52C67619}"), "Single Image View");
		// Navigation commands
		public static readonly KeyboardAction ZoomIn = new KeyboardAction(new Guid("{5A879E49-84E5-400b-A34D-E5063500264B}"), "Zoom In");
		public static readonly KeyboardAction ZoomOut = new KeyboardAction(new Guid("{0914756E-99FF-426e-801E-BDFF107114DF}"), "Zoom Out");
		public static readonly KeyboardAction ScrollLeft = new KeyboardAction(new Guid("{E3AABE14-ED53-44d5-B69D-CBC70BBF96F7}"), "Scroll Left");
		public static readonly KeyboardAction ScrollRight = new KeyboardAction(new Guid("{43718671-9C4A-42e4-B612-504B596BEB68}"), "Scroll Right");
		public static readonly KeyboardAction ScrollUp = new KeyboardAction(new Guid("{9D3672B9-5233-4fc1-B29C-33B582C4F130}"), "Scroll Up");
		public static readonly KeyboardAction ScrollDown = new KeyboardAction(new Guid("{AC0F4F7C-3DA3-4dd4-A681-D7935F4CB896}"), "Scroll Down");
		public static readonly KeyboardAction ScrollToTop = new KeyboardAction(new Guid("{8EC1B86E-AAFD-47a2-9556-25A7659EDFA4}"), "Scroll To Top");
		public static readonly KeyboardAction ScrollToBottom = new KeyboardAction(new Guid("{2784CEE0-68C1-4406-8C1D-7510BB074754}"), "Scroll To Bottom");
		public static readonly KeyboardAction ScrollToLeftEdge = new KeyboardAction(new Guid("{5CCB7011-2DAA-49a1-AD2F-F314E214CEA8}"), "Scroll To Left Edge");
		public static readonly KeyboardAction ScrollToRightEdge = new KeyboardAction(new Guid("{CEB51FF6-6A83-4bc5-9935-3FB1E5AC4A4A}"), "Scroll To Right Edge");
		public static readonly KeyboardAction Crop = new KeyboardAction(new Guid("{AB536434-E73E-447b-9E88-74FA2607C55D}"), "Crop");

		/// <summary>
		/// Provides the different goto actions .
		/// </summary>
		public static readonly KeyboardAction GotoTopOfBatch = new KeyboardAction(new Guid("{611413C9-41EC-479b-B9AA-558A1A6C1DF5}"), "Goto Top of Batch");
		/// <summary>
		/// The goto, tree view and key-from-image entries are registered like all the others, each
		/// as its initializer runs and in the order written.
		/// </summary>
		public static readonly KeyboardAction GotoBottomOfBatch = new KeyboardAction(new Guid("{70463A59-1229-4059-9DEF-9B85869B0939}"), "Goto Bottom of Batch");
		public static readonly KeyboardAction GotoBeginOfDocument = new KeyboardAction(new Guid("{18086B12-4DE5-46c2-AC5A-7B9BBACCAD1D}"), "Goto Begin of Document");
		public static readonly KeyboardAction GotoEndOfDocument = new KeyboardAction(new Guid("{C3C62E8F-6CDD-4f5c-945A-D477D1E8AD9B}"), "Goto End of Document");
		public static readonly KeyboardAction GotoNextDocument = new KeyboardAction(new Guid("{9A109B5B-3447-410e-81C9-D465AB48E4BA}"), "Goto Next Document");
		public static readonly KeyboardAction GotoPreviousDocument = new KeyboardAction(new Guid("{0F5D02FA-E5E2-4b16-BBCB-D44A7880533A}"), "Goto Previous Document");
		public static readonly KeyboardAction GotoDocument = new KeyboardAction(new Guid("{8B250443-D30C-402e-A43C-01E7F4434235}"), "Goto Document");
		public static readonly KeyboardAction GotoNextPage = new KeyboardAction(new Guid("{52C26D99-737B-425a-A0FE-24D768BB8065}"), "Goto Next Page");
		public static readonly KeyboardAction GotoPreviousPage = new KeyboardAction(new Guid("{00F1C396-FF65-4aae-A324-C8EEC5DCCC53}"), "Goto Previous Page");
		/// <summary>
		/// Provides the different tree view commands .
		/// </summary>
		public static readonly KeyboardAction OneWindowUp = new KeyboardAction(new Guid("{D45DB8A7-4422-4151-8955-853F18C7F598}"), "One Window Up");
		public static readonly KeyboardAction OneWindowDown = new KeyboardAction(new Guid("{2E39025B-98EA-42c0-89A8-5E1D4664D4CA}"), "One Window Down");
		public static readonly KeyboardAction NextRow = new KeyboardAction(new Guid("{65B08CAF-0DF7-4037-AD40-3E99349BE5D8}"), "Next Row");
		public static readonly KeyboardAction PrevRow = new KeyboardAction(new Guid("{AA8F7751-DDFC-4c46-A929-50F4D6F87B0E}"), "Previous Row");

		// Rename command
		public static readonly KeyboardAction Rename = new KeyboardAction(new Guid("{6F755DB6-600C-4d0d-AE7E-DE798AF50D79}"), "Rename");

		/// <summary>
		/// Provides the different key from image actions .
		/// </summary>
		public static readonly KeyboardAction KFINextField = new KeyboardAction(new Guid("{79938055-3B7B-4e90-A0AA-E1C1754B1129}"), "KFI Next Index Feld");
		public static readonly KeyboardAction KFIPreviousField = new KeyboardAction(new Guid("{68202293-B6A0-493f-B51C-2F085A585DCA}"), "KFI Previous Index Field");
		public static readonly KeyboardAction KFINextInvalidINdexField = new KeyboardAction(new Guid("{AB435D84-5931-4f5d-B8EE-F60B0CECE9BC}"), "KFI Next Invalid Index Field");

		// Select all command
		public static readonly KeyboardAction SelectAll = new KeyboardAction(new Guid("{5D6085D0-5632-4438-BF7F-6C66935C4BAB}"), "Select All");
		public static readonly KeyboardAction RefreshViewer = new KeyboardAction(new Guid("{36433B1C-3B83-4f68-8F40-56BB9CE53F20}"), "Refresh Viewer");
		public static readonly KeyboardAction ToggleLeftPanel = new KeyboardAction(new Guid("{1A9776FF-84DF-48a5-B8C2-B6631170535B}"), "Toggle Left Panel");
		// Save and New buttons is VRS Scan Profile
		public static readonly KeyboardAction SaveScanProfile = new KeyboardAction(new Guid("{85807CBC-870F-4366-AB22-952F2B53AF76}"), "Save Scan Profile");
		public static readonly KeyboardAction NewScanProfile = new KeyboardAction(new Guid("{B5F8780A-0716-4d09-9A25-D2410404DB24}"), "New Scan Profile");
		public static readonly KeyboardAction ResetToOriginal = new KeyboardAction(new Guid("{6E42274F-61F6-40b9-8A5A-69386489A17D}"), "Reset To Original");
		/// <summary>
		/// This is the last registered entry, so it ends the list that GetAllPredefinedActions
		/// returns.
		/// </summary>
		public static readonly KeyboardAction VIV_ShowHideMessageBar = new KeyboardAction(new Guid("{1F222178-F90F-4c5b-A6B5-4DC096D25D59}"), "VIV - Show/Hide MessageBar");
		#endregion

		#region Properties ...
		/// <summary>
		/// Gets or sets the description of the action.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the unique id of the action.
		/// </summary>
		public string Id { get; set; }
		#endregion

		#region Constructor ...
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyboardAction"/> class.
		/// </summary>
		public KeyboardAction()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyboardAction"/> class.
		/// </summary>
		/// <param name="id">The unique id.</param>
		/// <param name="desc">The description of the action.</param>
		public KeyboardAction(string id, string desc)
		{
			// Unlike the Guid overload, this constructor never adds to PredefinedActions, so
			// actions built here, or by XmlSerializer through the parameterless constructor, stay
			// outside the catalogue. The id is stored as given, so it must match a predefined Id's
			// text, including case, to compare equal.
			Id = id;
			Description = desc;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyboardAction"/> class.
		/// </summary>
		/// <param name="id">The unique id.</param>
		/// <param name="desc">The description of the action .</param>
		private KeyboardAction(Guid id, string desc)
		{
			// Guid.ToString() yields the hyphenated lowercase form without braces, so the braced,
			// mixed-case literals above never appear as such in Id.
			Id = id.ToString();
			Description = desc;
			// Empty passes string.Empty, so it is the one predefined field left out of the
			// catalogue, while it stays usable as a value.
			if (!string.IsNullOrEmpty(desc))
			{
				// Registration happens inside the static initializer, once per field and in
				// declaration order; this class itself never removes entries.
				PredefinedActions.Add(this);
			}
		}
		#endregion

		#region Public Methods ...
		/// <summary>
		/// Gets a list of all predefined actions.
		/// </summary>
		/// <returns>Retunrs all predefined keyboard actions.</returns>
		public static List<KeyboardAction> GetAllPredefinedActions()
		{
			// Returns the shared static list itself rather than a copy. Adding, removing or
			// reordering entries through the result changes the catalogue for every later caller.
			return PredefinedActions;
		}

		#region IEquatable ...
		/// <summary>
		/// Indicates if the current KeyboardAction is equal to another KeyboardAction.
		/// </summary>
		/// <param name="other">The KeyboardAction to compare</param>
		/// <returns>True if the actions are the same.</returns>
		public bool Equals(KeyboardAction other)
		{
			// A null argument is never equal. The operators below handle nulls themselves, so this
			// branch serves direct Equals calls.
			if (other is null) return false;

			// This is a shortcut for the common case where both sides are the same static field.
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Compares only Id through string.CompareTo, a culture-sensitive, case-sensitive
			// comparison in which zero means equal. Description plays no part, so an action read
			// back from XML with the same Id equals the predefined field even if its description
			// differs.
			return Id != null && Id.CompareTo(other.Id) == 0;
		}
		#endregion

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
		/// </returns>        
		public override bool Equals(object obj)
		{
			if (obj is null) return false;

			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			// This is an exact type test, so an instance of a type derived from KeyboardAction
			// never equals a KeyboardAction through this overload, even with the same Id.
			if (obj.GetType() != typeof(KeyboardAction))
			{
				return false;
			}

			return Equals((KeyboardAction)obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// Uses the Id hash alone, matching Equals, which ignores Description. A null Id
				// hashes to 0.
				return (Id != null ? Id.GetHashCode() : 0);
			}
		}

		#region Operators ...
		/// <summary>
		/// Determines whether two KeyboardAction instances have the same value.
		/// </summary>
		/// <param name="action1">The first KeyboardAction.</param>
		/// <param name="action2">The second KeyboardAction.</param>
		/// <returns>True if both instances are equal.</returns>
		public static bool operator ==(KeyboardAction action1, KeyboardAction action2)
		{
			// Catches both the same instance and two null references. It uses ReferenceEquals and
			// is null rather than == so that the check does not call this operator again and
			// recurse.
			if (ReferenceEquals(action1, action2))
			{
				return true;
			}
			// Exactly one side is null at this point, which never counts as equal.
			if (action1 is null || action2 is null)
			{
				return false;
			}

			// Example: for an action deserialized with Delete's Id, action ==
			// KeyboardAction.Delete is true, since neither side is null and Equals compares only
			// the Ids.
			return action1.Equals(action2);
		}

		/// <summary>
		/// Determines whether two KeyboardAction instances have the same value.
		/// </summary>
		/// <param name="action1">The first KeyboardAction.</param>
		/// <param name="action2">The second KeyboardAction.</param>
		/// <returns>True if the two instances are not the same.</returns>
		public static bool operator !=(KeyboardAction action1, KeyboardAction action2)
		{
			// Defined as the negation of ==, so the two operators always agree, including for null
			// operands.
			return (!(action1 == action2));
		}
		#endregion

		/// <summary>
		/// Returns the description of the action .
		/// </summary>
		/// <returns>Returns the description of the action .</returns>
		public override string ToString()
		{
			// Returns Description unchanged, so Empty prints as an empty string and a
			// default-constructed action returns null.
			return Description;
		}
		#endregion
	}
}
