using System;

using WelraNia.Common;

using System.Drawing;
using Galtarix.Eclipse.Toolkit;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// A serializable class that stores information about the ControlGroups.
    /// </summary>
    [Serializable]
    public class VRSControlGroupInfo : ISerialize
    {
        #region Member Variables

        /// <summary>
        /// Stores the type of the VRSControlGroupInfo.
        /// </summary>
        private WelraNia.Common.ControlGroupType m_GroupType;

        /// <summary>
        /// Stores the DockPanelState type of the VRSControlGroupInfo.
        /// </summary>
        private DockPanelState m_State;
        private ParentType m_ParentType;

        /// <summary>
        /// Stores the point of the VRSControlGroupInfo.
        /// </summary>
        private Point m_GroupLocation;

        /// <summary>
        /// Stores the toggling of the GridLines flag.
        /// </summary>
        private bool m_GridLines;

        /// <summary>
        /// Stores if the View Options panel is minimized.
        /// </summary>
        private bool m_Minimize;
        #endregion  Member Variables
        public bool Minimize
        {
            get { return m_Minimize; }
            set { m_Minimize = value; }
        }

        public ParentType ParentType
        {
            get { return m_ParentType; }
            set { m_ParentType = value; }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the GroupType of the VRSControlGroupInfo.
        /// </summary>
        public WelraNia.Common.ControlGroupType GroupType
        {
            get
            {
                return m_GroupType;
            }

            set
            {
                m_GroupType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Point of the VRSControlGroupInfo.
        /// </summary>
        public Point GroupLocation
        {
            get
            {
                return m_GroupLocation;
            }

            set
            {
                m_GroupLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the DockPanelState of the VRSControlGroupInfo.
        /// </summary>
        public DockPanelState State
        {
            get
            {
                return m_State;
            }

            set
            {
                m_State = value;
            }
        }

        /// <summary>
        /// Gets or sets the GridLines flag in the VRSControlGroupInfo.
        /// </summary>
        public bool GridLines
        {
            get
            {
                return m_GridLines;
            }

            set
            {
                m_GridLines = value;
            }
        }
        public int ClassVersion
        {
            get
            {
                int nVersion = 1;

                return nVersion;
            }
        }
        #endregion  Properties

        #region Public Methods

        /// <summary>
        /// Implementation of ISerilize deserialize
        /// </summary>
        /// <param name="deserializer">Deserializer for serialization.</param>
        /// <param name="classVersion">Version to deserialize.</param>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            GroupType = deserializer.Read<ControlGroupType>("GroupType");
            State = deserializer.Read<DockPanelState>("State");
            ParentType = deserializer.Read<ParentType>("ParentType");
            GroupLocation = deserializer.Read<Point>("GroupLocation");
            GridLines = deserializer.Read<bool>("GridLines");
            Minimize = deserializer.Read<bool>("Minimize");
        }

        /// <summary>
        /// Implementation of ISerilize Serialize
        /// </summary>
        /// <param name="serializer">Serializer for serialization.</param>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("GroupType", GroupType);
            serializer.Write("State", State);
            serializer.Write("ParentType", ParentType);
            serializer.Write("GroupLocation", GroupLocation);
            serializer.Write("GridLines", GridLines);
            serializer.Write("Minimize", Minimize);
        }
        #endregion  Public Methods
    }
}
