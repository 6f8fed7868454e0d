using System;
using DevExpress.XtraTreeList.Nodes;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Represents a property of an object
    /// </summary>
    public class PropItem
    {
        private string _description;
        private string _value;
        private bool _visible;

        public event EventHandler InfoChanged;
        internal virtual void OnInfoChanged()
        {
            if (InfoChanged != null) {
                InfoChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;
        private void OnVisibleChanged()
        {
            if (VisibleChanged != null) {
                VisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Define the name of a property
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    //fire the event
                    OnInfoChanged();
                }
            }
        }

        /// <summary>
        /// Define the value of a property
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    //fire the event
                    OnInfoChanged();
                }
            }
        }

        /// <summary>
        /// Gets the id of the property
        /// </summary>
        public string Id
        {
            get; set;
        }

        /// <summary>
        /// Gets the node linked to the property
        /// </summary>
        internal TreeListNode Node
        {
            get; set;
        }

        /// <summary>
        /// Defines if the property can be displayed into a propertygrid.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnVisibleChanged();
            }
        }

        public virtual object Tag
        {
            get; set;
        }

        public PropItem()
            : this(string.Empty, string.Empty, Guid.NewGuid().ToString())
        {
        }

        public PropItem(string description, string value)
            : this(description, value, Guid.NewGuid().ToString())
        {
        }

        public PropItem(string description, string value, string id)
        {
            Description = description;
            Value = value;
            Id = id;
            Visible = true;
        }
    }
}
