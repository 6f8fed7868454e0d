/*
 * Event data for viewer setting changes, in one of two shapes fixed at construction. The single
 * shape carries one ControlID and its ControlValue. The list shape carries ControlIds in insertion
 * order plus a Values dictionary keyed by the same IDs. Add fills the list shape and does nothing
 * otherwise.
 */
using System;
using System.Collections.Generic;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    /// <summary>
    /// This class is for setting control with data/value property (such as
    /// checkbox, radiogroup, combobox) with list .
    /// </summary>
    class VRSControlValueChangedEventArgs : EventArgs
    {
        public VRSControlValueChangedEventArgs(VRSControlID controlID, object value)
        {
            this.ControlID = controlID;
            this.ControlValue = value;
            this.IsControlList = false;
        }

        /// <summary>
        /// With false, ControlIds and Values stay null and ControlID and ControlValue keep their
        /// defaults; only true creates the collections.
        /// </summary>
        public VRSControlValueChangedEventArgs(bool isControlList)
        {
            this.IsControlList = isControlList;
            if (this.IsControlList)
            {
                this.ControlIds = new List<VRSControlID>();
                this.Values = new Dictionary<VRSControlID, object>();
            }
        }

        /// <summary>
        /// Gets or sets the control ID.
        /// </summary>
        /// <value>The control ID.</value>
        public VRSControlID ControlID { get; set; }

        /// <summary>
        /// Gets or sets the control value.
        /// </summary>
        /// <value>The control value.</value>
        public object ControlValue { get; set; }

        public Dictionary<VRSControlID, object> Values { get; private set; }

        /// <summary>
        /// Keeps the order in which IDs were added, while Values gives lookup by ID.
        /// </summary>
        public List<VRSControlID> ControlIds { get; private set; }

        public bool IsControlList { get; private set; }

        /// <summary>
        /// The ID goes into the list before the dictionary. A duplicate ID therefore makes
        /// Dictionary.Add throw after the list already holds the extra entry.
        /// </summary>
        public void Add(VRSControlID controlId, object value)
        {
            if(!this.IsControlList)
            {
                return;
            }
            
            this.ControlIds.Add(controlId);
            this.Values.Add(controlId, value);
        }
    }
}
