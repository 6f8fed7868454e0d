/*
 * Keeps a PerformanceUI control's item list in step with a performance info object, and re-applies
 * visibility overrides chosen by the caller when the control's advanced mode changes. Assigning
 * Info or calling Reset rebuilds the control's items from the info's enumeration.
 * SetPersistVisibility records overrides by item Id. The mode-change handler pushes the new mode
 * into Info, restores the overrides and then rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelraNia.Common.Data;
using WelraNia.Common.UI;

namespace WelraNia.Common
{
    public class PerformancePanelManager
    {
        private PerformanceUI Control { get; set; }
        private readonly Dictionary<string, bool> _itemsPersistVisibility;

        private DorvolinPerformanceInfo _info;

        public DorvolinPerformanceInfo Info
        {
            get => _info;
            set 
            {
                _info = value;
                Reset();
            }
        }

        /// <summary>
        /// Control is assigned before Info because the Info setter calls Reset, which reads
        /// Control.Items.
        /// </summary>
        public PerformancePanelManager(PerformanceUI control)
        {
            Control = control;
            Info = new DorvolinPerformanceInfo();
            _itemsPersistVisibility = new Dictionary<string, bool>();

            Control.AdvancedModeChanged += Control_AdvancedModeChanged;
        }

        public void Reset()
        {
            Control.Items.Clear();

            foreach (PropItem item in Info)
            {
                Control.Items.Add(item);
            }
        }

        /// <summary>
        /// Sets Visible on each item immediately and records it by Id; a later call for the same Id
        /// replaces the stored value.
        /// </summary>
        public void SetPersistVisibility(bool visibility, params PropItem[] items)
        {
            foreach (var item in items)
            {
                item.Visible = visibility;
                if (!_itemsPersistVisibility.ContainsKey(item.Id))
                {
                    _itemsPersistVisibility.Add(item.Id, visibility);
                }
                else
                {
                    _itemsPersistVisibility[item.Id] = visibility;
                }
            }
        }

        private void Control_AdvancedModeChanged(object sender, EventArgs e)
        {
            Info.AdvancedMode = Control.AdvancedMode;

            // Overrides are applied after AdvancedMode is set on Info, so they take precedence
            // over whatever visibility the mode change leaves. Ids that are no longer found in
            // Info are skipped.
            foreach (var kvp in _itemsPersistVisibility)
            {
                var item = GetItemById(kvp.Key);
                if (item != null)
                {
                    item.Visible = kvp.Value;
                }
            }

            Reset();
        }

        private PropItem GetItemById(string id)
        {
            return Info.GetAllItems().FirstOrDefault(item => item.Id == id);
        }
    }
}
