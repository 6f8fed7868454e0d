using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.UI.InteractiveViewer
{
    /// <summary>
    /// Manages application settings within an .AppProfile file.
    /// </summary>
    public class VivApplicationSettings : BaseApplicationSettings
    {
      
        // m_bMessageBarVisible
        bool m_bMessageBarVisible;

        // m_ImageQualityControl1Size
        System.Drawing.Size m_ImageQualityControl1Size;

        // m_ImageQualityControl1Location
        System.Drawing.Point m_ImageQualityControl1Location;

        // m_ImageQualityControl2Size
        System.Drawing.Size m_ImageQualityControl2Size;

        // m_ImageQualityControl2Expanded
        bool m_ImageQualityControl2Expanded;

        // m_ImageQualityControl2Location
        System.Drawing.Point m_ImageQualityControl2Location;

        // m_bDisplayColorSwitchingWarning
        bool m_bDisplayColorSwitchingWarning;

        // m_oVRSControlGroupInfoList
        List<VRSControlGroupInfo> m_oVRSControlGroupInfoList;

        /// <summary>
        /// Accesses the MessageBarVisible value.
        /// </summary>
        /// <value>The current MessageBarVisible value.</value>
        public virtual bool MessageBarVisible
        {
            get { return m_bMessageBarVisible; }
            set { m_bMessageBarVisible = value; }
        }

        /// <summary>
        /// Accesses the ImageQualityControl1Size value.
        /// </summary>
        /// <value>The current ImageQualityControl1Size value.</value>
        public virtual System.Drawing.Size ImageQualityControl1Size
        {
            get { return m_ImageQualityControl1Size; }
            set { m_ImageQualityControl1Size = value; }
        }

        /// <summary>
        /// Accesses the ImageQualityControl1Location value.
        /// </summary>
        /// <value>The current ImageQualityControl1Location value.</value>
        public virtual System.Drawing.Point ImageQualityControl1Location
        {
            get { return m_ImageQualityControl1Location; }
            set { m_ImageQualityControl1Location = value; }
        }

        /// <summary>
        /// Accesses the ImageQualityControl2Size value.
        /// </summary>
        /// <value>The current ImageQualityControl2Size value.</value>
        public virtual System.Drawing.Size ImageQualityControl2Size
        {
            get { return m_ImageQualityControl2Size; }
            set { m_ImageQualityControl2Size = value; }
        }

        /// <summary>
        /// Accesses the ImageQualityControl2Expanded value.
        /// </summary>
        /// <value>The current ImageQualityControl2Expanded value.</value>
        public virtual bool ImageQualityControl2Expanded
        {
            get { return m_ImageQualityControl2Expanded; }
            set { m_ImageQualityControl2Expanded = value; }
        }

        /// <summary>
        /// Accesses the ImageQualityControl2Location value.
        /// </summary>
        /// <value>The current ImageQualityControl2Location value.</value>
        public virtual System.Drawing.Point ImageQualityControl2Location
        {
            get { return m_ImageQualityControl2Location; }
            set { m_ImageQualityControl2Location = value; }
        }

        /// <summary>
        /// Accesses the DisplayColorSwitchingWarning value.
        /// </summary>
        /// <value>The current DisplayColorSwitchingWarning value.</value>
        public virtual bool DisplayColorSwitchingWarning
        {
            get { return m_bDisplayColorSwitchingWarning; }
            set { m_bDisplayColorSwitchingWarning = value; }
        }

        /// <summary>
        /// Accesses the VRSControlGroupInfoList value.
        /// </summary>
        /// <value>The current VRSControlGroupInfoList value.</value>
        public List<VRSControlGroupInfo> VRSControlGroupInfoList
        {
            get { return m_oVRSControlGroupInfoList; }
            set { m_oVRSControlGroupInfoList = value; }
        }

        /// <summary>
        /// VivApplicationSettings constructor.  Sets up initial settings for 
        /// database objects classes.
        /// </summary>
        public VivApplicationSettings()
        {
            m_strApplicationDataPath = Path.Combine(m_strCommonAppData, "VIV");
            m_strApplicationImagesPath = Path.Combine(m_strApplicationDataPath, @"Toolkit\Images");
            m_strAppProfile = Path.Combine(m_strApplicationDataPath, "App.AppProfile");
            m_oVRSControlGroupInfoList = new List<VRSControlGroupInfo>();
            IsDefaultSettings = true;
            m_bDisplayColorSwitchingWarning = true;


            CreateDirectory(m_strApplicationDataPath);
            CreateDirectory(m_strApplicationImagesPath);
        }

        /// <summary>
        /// Loads settings from a profile file and populates the properties with those values.
        /// </summary>
        public override void LoadSettings()
        {
            string strFile = AppProfile;

            if (File.Exists(strFile))
            {
                try
                {
                    // Deserialize the .AppProfile file. If there are version changes in the
                    //  Deserialize function, then an exception is thrown and the catch block
                    //  displays the message.
                    VivApplicationSettings oAppSettings = TextDeserializer.ReadFile<VivApplicationSettings>(strFile, "AppSettings");
                    CopyFields(oAppSettings);

                    // Turn IsDefaultSettings flag off
                    IsDefaultSettings = false;
                }
                catch (Exception exc)
                {
                    // Display the message to let the user know that default values will
                    // have to be loaded.
                    ToolkitMessageBox.Show(exc.Message);
                }
            }
        }

        /// <summary>
        /// Saves settings to a profile file.
        /// </summary>
        public override void SaveSettings()
        {
            string strFile = AppProfile;

            TextSerializer.WriteFile(strFile, "AppSettings", this);

            // Then Reload to validate the settings
            LoadSettings();
        }

        /// <summary>
        /// Returns the version number of the class.
        /// </summary>
        /// <value>The version number of the class.</value>
        public override int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Serializes each of the properties in the object.
        /// </summary>
        /// <param name="serializer">The serizliation object.</param>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);

         
            serializer.Write("MessageBarVisible", MessageBarVisible);
            serializer.Write("ImageQualityControl1Size", ImageQualityControl1Size);
            serializer.Write("ImageQualityControl1Location", ImageQualityControl1Location);
            serializer.Write("ImageQualityControl2Size", ImageQualityControl2Size);
            serializer.Write("ImageQualityControl2Location", ImageQualityControl2Location);
            serializer.Write("ImageQualityControl2Expanded", ImageQualityControl2Expanded);
            serializer.Write("DisplayColorSwitchingWarning", DisplayColorSwitchingWarning);
            serializer.WriteList<VRSControlGroupInfo>("VRSControlGroupInfoList", VRSControlGroupInfoList);
        }

        /// <summary>
        /// Deserializes each of the properties in the object.
        /// </summary>
        /// <param name="deserializer">The serizliation object.</param>
        /// <param name="classVersion">The current version of the object for serialization.</param>
        public override void Deserialize(Deserializer deserializer, int classVersion)
        {
            base.Deserialize(deserializer, classVersion);


            MessageBarVisible = deserializer.Read<bool>("MessageBarVisible");
            ImageQualityControl1Size = deserializer.Read<System.Drawing.Size>("ImageQualityControl1Size");
            ImageQualityControl1Location = deserializer.Read<System.Drawing.Point>("ImageQualityControl1Location");
            ImageQualityControl2Size = deserializer.Read<System.Drawing.Size>("ImageQualityControl2Size");
            ImageQualityControl2Location = deserializer.Read<System.Drawing.Point>("ImageQualityControl2Location");
            ImageQualityControl2Expanded = deserializer.Read<bool>("ImageQualityControl2Expanded");
            DisplayColorSwitchingWarning = deserializer.Read<bool>("DisplayColorSwitchingWarning");
            VRSControlGroupInfoList = deserializer.ReadList<VRSControlGroupInfo>("VRSControlGroupInfoList");
        }

        /// <summary>
        /// Copies the property values from the passed class to the current class.
        /// </summary>
        /// <param name="oAppSettings">The class to take the properties from.</param>
        protected override void CopyFields(BaseApplicationSettings oAppSettings)
        {
            base.CopyFields(oAppSettings);
            if (oAppSettings is VivApplicationSettings)
            {
                VivApplicationSettings oUseAppSettings = oAppSettings as VivApplicationSettings;

                MessageBarVisible = oUseAppSettings.MessageBarVisible;
                ImageQualityControl1Size = oUseAppSettings.ImageQualityControl1Size;
                ImageQualityControl1Location = oUseAppSettings.ImageQualityControl1Location;
                ImageQualityControl2Size = oUseAppSettings.ImageQualityControl2Size;
                ImageQualityControl2Location = oUseAppSettings.ImageQualityControl2Location;
                ImageQualityControl2Expanded = oUseAppSettings.ImageQualityControl2Expanded;
                DisplayColorSwitchingWarning = oUseAppSettings.DisplayColorSwitchingWarning;
                VRSControlGroupInfoList = oUseAppSettings.VRSControlGroupInfoList;
            }
        }

        private static VivApplicationSettings m_oInstance;


        public static VivApplicationSettings GetInstance()
        {
            if (m_oInstance == null)
            {
                m_oInstance = new VivApplicationSettings();
            }

            return m_oInstance;
        }



    }
}
