/*
 * Combines several toolkit Controllers into one group-level enabled state. AddController records
 * each controller and subscribes to its Changed event. The group counts as enabled when any
 * registered controller is enabled, and a child's EnabledChanged is re-raised as the group's own
 * Enabled change only when that combined value differs from the last one reported. DisabledMessage
 * reads and writes through one chosen controller when one is set, otherwise through the base. Each
 * subclass takes its controllers from a VrsImageManager and its description from Resources; all
 * but BrightContStateWatcher also pick the message source.
 */
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.InteractiveViewer.Properties;


namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    class GroupEnableStateWatcher : ControllerGroupManager
    {
        protected Controller m_oGroupDisabledMessageSrc;
        List<Controller> m_oControllers = new List<Controller>();

        /// <summary>
        /// Stays null until the first report, so the first EnabledChanged from any controller is
        /// always forwarded.
        /// </summary>
        bool? m_bPrevEnabled;
        protected void RaiseEnableChanged(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged)
            {
                // Example: with two controllers, one of them enabled, disabling the other leaves
                // the combined value true. If true was the last value reported, nothing is raised.
                if (!m_bPrevEnabled.HasValue || (m_bPrevEnabled.HasValue && m_bPrevEnabled.Value != this.Enabled))
                {
                    // m_Changes is set before RaiseChanged so that listeners see only the Enabled
                    // flag.
                    m_Changes = new Changes(ChangeFlags.Enabled);
                    base.RaiseChanged();
                    m_bPrevEnabled = this.Enabled;
                }
            }
        }
        public override bool Enabled
        {
            get
            {
                // Starts at false, so a watcher with no controllers reports itself disabled.
                bool bIsEnabled = false;
                foreach (Controller item in m_oControllers)
                {
                    bIsEnabled |= item.Enabled;
                }
                return bIsEnabled;
            }
        }

        public void AddController(Controller ctrl)
        {
            m_oControllers.Add(ctrl);
            ctrl.Changed += RaiseEnableChanged;
        }

        public override string DisabledMessage
        {
            get
            {
                if (m_oGroupDisabledMessageSrc != null)
                {
                    return m_oGroupDisabledMessageSrc.DisabledMessage;
                }
                else
                {
                    return base.DisabledMessage;
                }
            }
            set
            {
                if (m_oGroupDisabledMessageSrc != null)
                {
                    m_oGroupDisabledMessageSrc.DisabledMessage = value;
                }
                else
                {
                    base.DisabledMessage = value;
                }
            }
        }
    }
    class BlankSettingsStateWatcher : GroupEnableStateWatcher
    {
        public BlankSettingsStateWatcher(VrsImageManager vim)
            : base()
        {
            m_oGroupDisabledMessageSrc = vim.BlankPageContentSensitivity;
            m_Description = Resources.BlankPageSettingsGroup_ToolTip;

            AddController(vim.BlankPageIgnoreHoles);
            AddController(vim.BlankPageContentSensitivity);
        }
    }
    /// <summary>
    /// No message source is set here, so DisabledMessage falls back to the base value.
    /// </summary>
    class BrightContStateWatcher : GroupEnableStateWatcher
    {
        public BrightContStateWatcher(VrsImageManager vim)
            : base()
        {
            AddController(vim.BrightnessOutput);
            AddController(vim.ContrastOutput);
            AddController(vim.GammaRaw);
            m_Description = Resources.BrightnessContrastGroup_ToolTip;
        }
    }
    class LineWeightStateWatcher : GroupEnableStateWatcher
    {
        public LineWeightStateWatcher(VrsImageManager vim)
            : base()
        {
            m_oGroupDisabledMessageSrc = vim.LineWeight;
            m_Description = Resources.LineWeightGroup_ToolTip;
            AddController(vim.LineWeight);
        }
    }
    class SpeckleFilterStateWatcher : GroupEnableStateWatcher
    {
        public SpeckleFilterStateWatcher(VrsImageManager vim)
            : base()
        {
            m_oGroupDisabledMessageSrc = vim.DespeckleSize;
            m_Description = Resources.SpeckleFilterGroup_ToolTip;
            AddController(vim.DespeckleSize);
        }
    }
    class StraightenStateWatcher : GroupEnableStateWatcher
    {
        public StraightenStateWatcher(VrsImageManager vim)
            : base()
        {
            m_Description = Resources.StraightenGroup_ToolTip;
            m_oGroupDisabledMessageSrc = vim.RelativeRotateAngle;
            AddController(vim.RelativeRotateAngle);
        }
    }

}
