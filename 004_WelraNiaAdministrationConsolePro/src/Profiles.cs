/*
 * Keeps the display list of profile names read from the settings component's program ID list, a
 * parallel list of shared flags, and the index of the active profile. InitializeProfiles rebuilds
 * both lists from the component's rows, with column 0 giving the name and column 1 the key. A
 * profile is marked shared when a "<key>.shared" file exists in the profiles folder. Loading a
 * profile makes it the component's edit target and serializes it into the UI. Adding and replacing
 * serialize locally and then call Refresh, which rebuilds the lists and calls the manager's update
 * callback; shown names may carry the " <S>" tag, which lookups strip first.
 */
using CONDORCENTRALLib;
using WelraNia.Administration.Console.ProfileManager.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WelraNia.Administration.Console.ProfileManager {

  /// <summary>
  /// List with file service profile names (aka function keys in Central)
  /// </summary>
  public class Profiles {

    #region Constants

    public const int c_Delete = 0;
    public const int c_MoveUp = 1;
    public const int c_MoveDown = 2;
    public const int c_Add = 3;
    public const int c_Update = 4;

    /// <summary>
    /// separator that splits function key name and the profile description
    /// e.g.: DESKTOPTOOLS - Default settings
    /// </summary>
    private const char c_Dash = '-';
    /// <summary>
    /// Appended to shared names by GetProfile and stripped by RemoveSharedTag, e.g. "Invoices
    /// &lt;S&gt;" becomes "Invoices".
    /// </summary>
    private const string c_Shared = " <S>";
    public const string c_DefaultSettings = "Default settings";

    #endregion

    #region Private members

    /// <summary>
    /// Lists of profile names
    /// </summary>
    private List<string> m_Profiles = new List<string>();

    /// <summary>
    /// Lists of marked if profile is share or not
    /// </summary>
    private List<bool> m_SharedProfile = new List<bool>();

    /// <summary>
    /// Index of the profile in the list that should be active.
    /// </summary>
    private int m_ActiveProfileIndex = 0;
    /// <summary>
    /// Supplies the settings component and the update callback; every read and write in this class
    /// goes through it.
    /// </summary>
    private UserControlProfileManager m_ProfileManager;

    #endregion

    #region Constructors

    /// <summary>
    /// Profile list constructor.
    /// </summary>
    public Profiles(UserControlProfileManager profileManager) {
      m_ProfileManager = profileManager;
    }

    #endregion

    #region Public functions

    /// <summary>
    /// Returns the number of entries in the profile list.
    /// </summary>
    public int ListCount {
      get {
        return m_Profiles.Count;
      }
    }

    /// <summary>
    /// Get and sets the active profile index.
    /// </summary>
    public int ActiveProfileIndex {
      get {
        return m_ActiveProfileIndex;
      }
      set {
        // An in-range index loads that profile, which sets m_ActiveProfileIndex to the first entry
        // with the same name; -1 clears the active profile without loading anything; any other
        // value throws.
        if (value >= 0 && value < this.ListCount) {
          LoadProfile(this.GetProfile(value));
        }
        else if (value == -1) {
          m_ActiveProfileIndex = -1;
        }
        else {
          throw new ArgumentNullException();
        }
      }
    }

    /// <summary>
    /// Get and sets the active profile
    /// This is the profile used when Central was ran.
    /// </summary>
    public string ActiveProfile {
      get {
        // -1, or an index left over after the list shrank, yields an empty string rather than
        // throwing.
        if (m_ActiveProfileIndex < 0 || m_ActiveProfileIndex >= this.ListCount) {
          return string.Empty;
        }
        return m_Profiles[m_ActiveProfileIndex];
      }
      set {
        bool found = false;
        if (value != null) {
          value = RemoveSharedTag(value);
        }
        foreach (var profile in m_Profiles) {
          // Matched ignoring case, but the stored spelling is what gets loaded; a name not in the
          // list throws.
          if (string.Equals(profile, value, StringComparison.CurrentCultureIgnoreCase)) {
            LoadProfile(profile);
            found = true;
            break;
          }
        }
        if (!found) {
          throw new ArgumentNullException();
        }
      }
    }

    /// <summary>
    /// Initialize profile names for the GUI.
    /// </summary>
    public void Initialize() {
      if (m_ProfileManager.CondorSettings != null) {
        // The component reloads all settings first so that InitializeProfiles reads current rows;
        // without a component nothing happens.
        object unserializeToCentral = null;

        // Reload all settings from searchLocation
        m_ProfileManager.CondorSettings.SetSetting(eCondor_SettingID.eCond_UnserializeToCentral, ref unserializeToCentral,
            4, 0);

        // Now initialize m_Profiles
        this.InitializeProfiles();
      }
    }

    /// <summary>
    /// Rebuilds the lists, then lets the manager update its view through the optional callback.
    /// </summary>
    public void Refresh() {
      InitializeProfiles();
      if (m_ProfileManager.SettingsUpdateMethod != null) {
        m_ProfileManager.SettingsUpdateMethod();
      }
    }

    /// <summary>
    /// Given an index from 0 to the number of profile entires retrieves the profile name for that index.
    /// </summary>
    /// <param name="index">Index into the profile list</param>
    /// <returns>A profile name</returns>
    public string GetProfile(int index) {
      if (index >= 0 && index < this.ListCount) {
        string profile = m_Profiles[index];
        // The two lists share indexes, so the flag at the same position decides the tag; an
        // out-of-range index returns null.
        if (m_SharedProfile[index]) {
          profile += Profiles.c_Shared;
        }
        return profile;
      }
      return null;
    }

    public string RemoveSharedTag(string profile) {
      // Removes only the first " <S>" found.
      int index = profile.IndexOf(Profiles.c_Shared);
      if (index >= 0) {
        return profile.Remove(index, c_Shared.Length);
      }
      return profile;
    }

    /// <summary>
    /// Checks if a profile is already defined.
    /// </summary>
    /// <param name="profile">Profile name to check</param>
    /// <returns>True if the profile already exists</returns>
    public bool IsExistingProfile(string profile) {
      int nRows = 0;
      int col = 1;
      // Compared without the shared tag, ignoring case in the current culture.
      profile = RemoveSharedTag(profile);
      while (true) {
        // The row index is post-incremented inside the call, so rows 0, 1, 2 and onward of column
        // 1 are read until the first null or empty value ends the scan.
        object returnValue = m_ProfileManager.CondorSettings.GetSetting(eCondor_SettingID.eCond_PROGRAM_ID_LIST, nRows++, col);
        string programIDName = (string)returnValue;

        if (String.IsNullOrEmpty(programIDName)) {
          break;
        }
        if (!string.Equals(programIDName, profile, StringComparison.CurrentCultureIgnoreCase)) {
          continue;
        }

        return true;
      }

      return false;
    }

    public string GetProfileToPublish(string profile) {
      int nRows = 0;
      int programIDCol = 0;
      int programIDCaptionType = 1;
      string programIDName = string.Empty;

      while (true) {
        programIDName = (string)m_ProfileManager.CondorSettings.GetSetting(
            eCondor_SettingID.eCond_PROGRAM_ID_LIST, nRows, programIDCol);
        if (string.IsNullOrEmpty(programIDName)) {
          break;
        }

        // Exact, case-sensitive match on column 0; the caption from column 1 of that row is
        // returned, or an empty string when no row matches.
        if (programIDName.Equals(this.RemoveSharedTag(profile))) {
          return (string)m_ProfileManager.CondorSettings.GetSetting(eCondor_SettingID.eCond_PROGRAM_ID_LIST, nRows,
              programIDCaptionType);
        }

        nRows++;
      }
      return string.Empty;
    }

    public bool IsDefaultProfile(string profile) {
      profile = RemoveSharedTag(profile);
      // Names may have the form "KEY - Default settings": for "F1 - Default settings" the dash is
      // at 3 and the text from 5 on is compared; a name without a dash is compared whole, ignoring
      // case.
      int index = profile.IndexOf(c_Dash);
      if (index < 0) {
        return string.Equals(profile, c_DefaultSettings, StringComparison.InvariantCultureIgnoreCase);
      }
      return string.Equals(profile.Substring(index + 2), c_DefaultSettings, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Adds profile to the list
    /// </summary>
    /// <param name="profile">Profile name to be added</param>
    public bool AddProfile(string profile) {
      // A name already present is not added, and false is returned.
      if (this.IsExistingProfile(profile)) {
        return false;
      }

      object newName = profile;

      // The new entry is created first, then made the edit target, then saved locally; the Refresh
      // afterwards makes the new row appear in m_Profiles.
      m_ProfileManager.CondorSettings.SetSetting(eCondor_SettingID.eCond_AddSetting, ref newName,
          3, 0);

      m_ProfileManager.CondorSettings.SetSetting(eCondor_SettingID.eCond_ProgIDToEdit, ref newName,
          (int)eCondor_UISettingType.eCondor_SERVERSETTINGS, 0);

      m_ProfileManager.CondorSettings.Serialize(0);  // 0=Local

      this.Refresh();

      return true;
    }

    public bool ReplaceProfile(string profile) {
      // Only an existing name can be replaced; it becomes the edit target, is saved locally, and
      // then the list is rebuilt.
      if (!this.IsExistingProfile(profile)) {
        return false;
      }

      // Replace entry in list
      object newName = profile;

      m_ProfileManager.CondorSettings.SetSetting(eCondor_SettingID.eCond_ProgIDToEdit, ref newName,
          (int)eCondor_UISettingType.eCondor_SERVERSETTINGS, 0);

      m_ProfileManager.CondorSettings.Serialize(0);   // 0=Local

      this.Refresh();

      return true;
    }

    public void LoadProfile(string profileToLoad) {
      // Reset first, so a name not in the list leaves no active profile and loads nothing; with
      // duplicates the first match wins.
      m_ActiveProfileIndex = -1;
      profileToLoad = RemoveSharedTag(profileToLoad);
      // Possible duplicates, select first
      if (m_Profiles.Contains(profileToLoad)) {
        m_ActiveProfileIndex = m_Profiles.IndexOf(profileToLoad);
        this.CommonLoadProfile(profileToLoad);
      }
    }

    public void LoadProfileByKey(string functionKey) {
      // Matches by prefix, e.g. key "F1" becomes "F1 -" and matches "F1 - Default settings"; the
      // first match is loaded and the search stops.
      string keyToLoad = functionKey + " " + c_Dash;
      m_ActiveProfileIndex = -1;
      foreach (var profile in m_Profiles) {
        if (profile.StartsWith(keyToLoad)) {
          m_ActiveProfileIndex = m_Profiles.IndexOf(profile);
          this.CommonLoadProfile(profile);
          break;
        }
      }
    }

    public bool TryToSetProfileToDefault() {
      foreach (var profile in m_Profiles) {
        if (IsDefaultProfile(profile)) {
          // The name comes from m_Profiles, so the ActiveProfile setter always finds it and does
          // not throw.
          ActiveProfile = profile;
          return true;
        }
      }
      return false;
    }

    #endregion

    #region Private functions

    private void CommonLoadProfile(string profile) {
      // The profile becomes the component's edit target before Serialize(1) loads it into the UI;
      // the callback then refreshes the manager's view.
      object sProgIDToEdit = profile;

      // Set it
      m_ProfileManager.CondorSettings.SetSetting(eCondor_SettingID.eCond_ProgIDToEdit, ref sProgIDToEdit,
          (int)eCondor_UISettingType.eCondor_SERVERSETTINGS, 0);

      // Load into UI
      m_ProfileManager.CondorSettings.Serialize(1);   // 1=UI

      if (m_ProfileManager.SettingsUpdateMethod != null) {
        m_ProfileManager.SettingsUpdateMethod();
      }
    }

    /// <summary>
    /// Reloads the profiles and update active
    /// </summary>
    private void InitializeProfiles() {
      if (m_ProfileManager.CondorSettings == null) {
        return;
      }

      // Both lists are cleared and refilled together to keep their indexes aligned.
      this.m_Profiles.Clear();
      this.m_SharedProfile.Clear();

      // The active ID is read from the UI settings and compared with each row's column 1 value
      // below; the index stays -1 if no row matches.
      string ActiveProgID = (string)m_ProfileManager.CondorSettings.GetSetting(
          eCondor_SettingID.eCond_ProgIDToEdit, 0, (int)eCondor_UISettingType.eCondor_UISETTINGS);
      m_ActiveProfileIndex = -1;

      int nRows = 0;
      int col = 0;
      string programIDName = (string)m_ProfileManager.CondorSettings.GetSetting(
          eCondor_SettingID.eCond_PROGRAM_ID_LIST, nRows, col);
      // Rows are read until column 0 is null or empty.
      while (programIDName != null && programIDName.Length != 0) {
        this.m_Profiles.Add(programIDName);
        string functionKeyName = (string)m_ProfileManager.CondorSettings.GetSetting(
            eCondor_SettingID.eCond_PROGRAM_ID_LIST, nRows, 1);
        // The row counts as shared when "<key>.shared" exists in the profiles folder, e.g. key
        // "F1" looks for "F1.shared".
        string sharedName = Path.Combine(Tools.Utilities.ProfilesFolder, functionKeyName +  ".shared");
        this.m_SharedProfile.Add(File.Exists(sharedName));
        if (string.Equals(functionKeyName, ActiveProgID, StringComparison.CurrentCultureIgnoreCase)) {
          m_ActiveProfileIndex = nRows;
        }

        // Get the next row - 1st column
        programIDName = (string)m_ProfileManager.CondorSettings.GetSetting(
            eCondor_SettingID.eCond_PROGRAM_ID_LIST, ++nRows, 0);
      }
    }
    #endregion

  }
}
