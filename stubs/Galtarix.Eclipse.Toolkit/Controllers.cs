/*
 * Stand-in for the imaging toolkit's controllers: each setting is a Controller that holds its
 * value and what it is capable of, and reports every change to the controls attached to it
 * (AddControl), each with its own handler. A ControllerGroupManager holds controllers; inside its
 * DoInAction or Transaction the reports wait and go out once at the end, merged per controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>The kinds of change a Changes holds, as flags.</summary>
    [Flags]
    public enum ChangeFlags
    {
        None = 0,
        Value = 1,
        Capable = 2,
        Enabled = 4,
        Pushed = 8,
        Message = 16,
    }

    /// <summary>What changed in a controller.</summary>
    public class Changes
    {
        public Changes()
        {
        }

        public Changes(ChangeFlags flags)
        {
            ValueChanged = (flags & ChangeFlags.Value) != 0;
            CapableChanged = (flags & ChangeFlags.Capable) != 0;
            EnabledChanged = (flags & ChangeFlags.Enabled) != 0;
            Pushed = (flags & ChangeFlags.Pushed) != 0;
            MessageChanged = (flags & ChangeFlags.Message) != 0;
        }

        public bool ValueChanged { get; set; }
        public bool CapableChanged { get; set; }
        public bool EnabledChanged { get; set; }
        public bool Pushed { get; set; }

        /// <summary>The description or the disabled message changed.</summary>
        public bool MessageChanged { get; set; }

        public ChangeFlags Flags
        {
            get
            {
                return (ValueChanged ? ChangeFlags.Value : 0) | (CapableChanged ? ChangeFlags.Capable : 0)
                    | (EnabledChanged ? ChangeFlags.Enabled : 0) | (Pushed ? ChangeFlags.Pushed : 0)
                    | (MessageChanged ? ChangeFlags.Message : 0);
            }
        }

        public static Changes All
        {
            get { return new Changes { ValueChanged = true, CapableChanged = true, EnabledChanged = true, MessageChanged = true }; }
        }

        internal void Merge(Changes other)
        {
            ValueChanged |= other.ValueChanged;
            CapableChanged |= other.CapableChanged;
            EnabledChanged |= other.EnabledChanged;
            Pushed |= other.Pushed;
            MessageChanged |= other.MessageChanged;
        }
    }

    /// <summary>What a controller holds (a setting's value), taken and given back by Controller.State, as undo does.</summary>
    public class ControllerState
    {
        internal ControllerState(bool hasValue, object value)
        {
            HasValue = hasValue;
            Value = value;
        }

        internal bool HasValue { get; private set; }

        internal object Value { get; private set; }
    }

    /// <summary>What the background is smoothed to.</summary>
    public enum SmoothingColor
    {
        kWhite,
        kColor,
    }

    public class ChangedEventArgs : EventArgs
    {
        public ChangedEventArgs(Controller controller, object control, Changes changes)
        {
            Controller = controller;
            Control = control;
            Changes = changes;
        }

        public Controller Controller { get; private set; }
        public object Control { get; private set; }
        public Changes Changes { get; private set; }
    }

    public abstract class Controller
    {
        private readonly List<KeyValuePair<object, EventHandler<ChangedEventArgs>>> m_Controls =
            new List<KeyValuePair<object, EventHandler<ChangedEventArgs>>>();
        private bool m_Enabled = true;
        private bool m_Capable = true;
        private string m_DisabledMessage = string.Empty;

        /// <summary>The changes RaiseChanged reports, and the description; set by derived controllers.</summary>
        protected Changes m_Changes;
        protected string m_Description = string.Empty;

        /// <summary>Changes made together (Transaction): reported once, when all are made.</summary>
        public delegate void ControllerAction();

        /// <summary>Raised on every change, after the attached controls heard of it (Control is null here).</summary>
        public event EventHandler<ChangedEventArgs> Changed;

        internal ControllerGroupManager Parent { get; set; }

        public string Name { get; set; }

        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description != value)
                {
                    m_Description = value;
                    OnChanged(new Changes { MessageChanged = true });
                }
            }
        }

        /// <summary>Why the controller is disabled, shown while it is.</summary>
        public virtual string DisabledMessage
        {
            get { return m_DisabledMessage; }
            set
            {
                if (m_DisabledMessage != value)
                {
                    m_DisabledMessage = value;
                    OnChanged(new Changes { MessageChanged = true });
                }
            }
        }

        public string Tooltip { get; set; } = string.Empty;

        /// <summary>Whether the controller applies at all (a control for it is shown); Enabled says whether it can be used now.</summary>
        public bool Capable
        {
            get { return m_Capable; }
            set
            {
                if (m_Capable != value)
                {
                    m_Capable = value;
                    OnChanged(new Changes { CapableChanged = true });
                }
            }
        }

        /// <summary>What the controller holds; setting a state taken before gives it back.</summary>
        public virtual ControllerState State
        {
            get { return new ControllerState(false, null); }
            set { }
        }

        /// <summary>Reports m_Changes (all, when none is set) as a change of this controller.</summary>
        protected void RaiseChanged()
        {
            OnChanged(m_Changes ?? Changes.All);
        }

        public virtual bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    OnChanged(new Changes { EnabledChanged = true });
                }
            }
        }

        /// <summary>Attaches a control; its handler hears every later change of this controller.</summary>
        public void AddControl(object control, EventHandler<ChangedEventArgs> changed)
        {
            m_Controls.Add(new KeyValuePair<object, EventHandler<ChangedEventArgs>>(control, changed));
        }

        /// <summary>Tells every attached control the whole state, so a fresh control shows it.</summary>
        public virtual void Initialize()
        {
            Notify(Changes.All);
        }

        protected void OnChanged(Changes changes)
        {
            for (ControllerGroupManager group = Parent; group != null; group = group.Parent)
            {
                if (group.Defer(this, changes))
                {
                    return;
                }
            }
            Notify(changes);
        }

        internal void Notify(Changes changes)
        {
            foreach (var control in m_Controls.ToArray())
            {
                control.Value(this, new ChangedEventArgs(this, control.Key, changes));
            }
            Changed?.Invoke(this, new ChangedEventArgs(this, null, changes));
        }
    }

    /// <summary>A setting: a controller with a value.</summary>
    public abstract class Setting : Controller
    {
        public abstract object ValueObject { get; set; }

        public abstract Type ValueType { get; }

        public override ControllerState State
        {
            get { return new ControllerState(true, ValueObject); }
            set
            {
                if (value != null && value.HasValue)
                {
                    ValueObject = value.Value;
                }
            }
        }

        /// <summary>Turns a value given as another type (text, a number, an enum) into the setting's type.</summary>
        internal static object Coerce(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is string)
            {
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)value);
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, value);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public class Setting<T> : Setting
    {
        private T m_Value;

        public Setting()
        {
        }

        public Setting(T value)
        {
            m_Value = value;
        }

        public virtual T Value
        {
            get { return m_Value; }
            set
            {
                if (!Accepts(value) || EqualityComparer<T>.Default.Equals(m_Value, value))
                {
                    return;
                }
                m_Value = value;
                OnChanged(new Changes { ValueChanged = true });
            }
        }

        public override object ValueObject
        {
            get { return Value; }
            set { Value = (T)Coerce(value, typeof(T)); }
        }

        public override Type ValueType
        {
            get { return typeof(T); }
        }

        /// <summary>Whether the setting takes the value; a value it can't take leaves it as it was.</summary>
        protected virtual bool Accepts(T value)
        {
            return true;
        }
    }

    /// <summary>A setting whose value is one of a list; an empty capable list takes any value.</summary>
    public class DiscreteSetting<T> : Setting<T>
    {
        private List<T> m_CapableValues = new List<T>();
        private List<T> m_EnabledValues = new List<T>();

        public DiscreteSetting()
        {
        }

        public DiscreteSetting(T value, params T[] capableValues)
            : base(value)
        {
            m_CapableValues = capableValues.ToList();
            m_EnabledValues = capableValues.ToList();
        }

        public List<T> CapableValues
        {
            get { return m_CapableValues; }
            set
            {
                value = value ?? new List<T>();
                if (value.SequenceEqual(m_CapableValues))
                {
                    return;
                }
                m_CapableValues = value;
                OnChanged(new Changes { CapableChanged = true });
            }
        }

        public List<T> EnabledValues
        {
            get { return m_EnabledValues; }
            set
            {
                value = value ?? new List<T>();
                if (value.SequenceEqual(m_EnabledValues))
                {
                    return;
                }
                m_EnabledValues = value;
                OnChanged(new Changes { CapableChanged = true });
            }
        }

        public bool ValueCapable(T value)
        {
            return m_CapableValues.Contains(value);
        }

        private readonly Dictionary<T, string> m_ValueTooltips = new Dictionary<T, string>();

        /// <summary>Whether the value can be chosen now: an empty enabled list allows any value.</summary>
        public bool ValueEnabled(T value)
        {
            return Enabled && (m_EnabledValues.Count == 0 || m_EnabledValues.Contains(value));
        }

        /// <summary>Why the value can't be chosen now, or empty when it can.</summary>
        public string ValueDisabledMessage(T value)
        {
            return ValueEnabled(value) ? string.Empty : DisabledMessage ?? string.Empty;
        }

        /// <summary>The name a value is shown by.</summary>
        public string ValueName(T value)
        {
            var e = value as Enum;
            return e != null ? ToolkitManager.GetEnumString(e) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public void SetValueTooltip(T value, string tooltip)
        {
            m_ValueTooltips[value] = tooltip;
        }

        public string ValueTooltip(T value)
        {
            string tooltip;
            return m_ValueTooltips.TryGetValue(value, out tooltip) ? tooltip : string.Empty;
        }

        protected override bool Accepts(T value)
        {
            return m_CapableValues.Count == 0 || value == null || ValueCapable(value);
        }
    }

    public class ToggleSetting : Setting<bool>
    {
        public ToggleSetting()
        {
        }

        public ToggleSetting(bool value)
            : base(value)
        {
        }
    }

    public class StringSetting : Setting<string>
    {
        public StringSetting(string value)
            : base(value)
        {
        }
    }

    /// <summary>A whole number kept between Minimum and Maximum.</summary>
    public class RangeSetting : Setting<int>
    {
        public RangeSetting(int value, int minimum, int maximum)
            : base(value)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        private int Minimum { get; set; }

        private int Maximum { get; set; }

        public ValueRange Range
        {
            get { return new ValueRange(Minimum, Maximum); }
        }

        protected override bool Accepts(int value)
        {
            return value >= Minimum && value <= Maximum;
        }
    }

    public struct ValueRange
    {
        public ValueRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; }

        public int Max { get; }
    }

    public class FlagsSetting<T> : Setting<T>
    {
        public FlagsSetting(T value)
            : base(value)
        {
        }

        /// <summary>Whether the flag can be set now: any flag while the setting is enabled.</summary>
        public bool ValueEnabled(T value)
        {
            return Enabled;
        }

        public string ValueDisabledMessage(T value)
        {
            return ValueEnabled(value) ? string.Empty : DisabledMessage ?? string.Empty;
        }
    }

    /// <summary>A button: whoever listens to Pushed acts, then the attached controls hear of the push.</summary>
    public class ButtonController : Controller
    {
        public event EventHandler Pushed;

        public void Push()
        {
            if (!Enabled)
            {
                return;
            }
            Pushed?.Invoke(this, EventArgs.Empty);
            OnChanged(new Changes { Pushed = true });
        }
    }

    public class ControllerGroupManager : Controller
    {
        private readonly List<Controller> m_Controllers = new List<Controller>();
        private int m_ActionDepth;
        private List<KeyValuePair<Controller, Changes>> m_Pending;

        /// <summary>Enabling or disabling a group does the same to every controller in it.</summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                DoInAction(() =>
                {
                    base.Enabled = value;
                    m_Controllers.ForEach(c => c.Enabled = value);
                });
            }
        }

        public void AddController(Controller controller, EventHandler<ChangedEventArgs> changed)
        {
            controller.Parent = this;
            m_Controllers.Add(controller);
            controller.AddControl(this, changed);
        }

        public override void Initialize()
        {
            DoInAction(() =>
            {
                m_Controllers.ForEach(c => c.Initialize());
                base.Initialize();
            });
        }

        /// <summary>Runs the action with the change reports held back until it ends.</summary>
        public void DoInAction(Action action)
        {
            if (m_ActionDepth++ == 0)
            {
                m_Pending = new List<KeyValuePair<Controller, Changes>>();
            }
            try
            {
                action();
            }
            finally
            {
                if (--m_ActionDepth == 0)
                {
                    var pending = m_Pending;
                    m_Pending = null;
                    pending.ForEach(p => p.Key.Notify(p.Value));
                }
            }
        }

        /// <summary>Changes made together: reported once, after all are made.</summary>
        public void Transaction(Action action)
        {
            DoInAction(action);
        }

        internal bool Defer(Controller controller, Changes changes)
        {
            if (m_Pending == null)
            {
                return false;
            }
            int at = m_Pending.FindIndex(p => p.Key == controller);
            if (at < 0)
            {
                m_Pending.Add(new KeyValuePair<Controller, Changes>(controller, new Changes()));
                at = m_Pending.Count - 1;
            }
            m_Pending[at].Value.Merge(changes);
            return true;
        }
    }

    /// <summary>The controllers of an owner by id: the id's name is the name of the owner's property.</summary>
    public class ControllerAccessor<TOwner, TId>
    {
        private readonly TOwner m_Owner;

        public ControllerAccessor(TOwner owner)
        {
            m_Owner = owner;
        }

        public Controller this[TId id]
        {
            get
            {
                PropertyInfo property = typeof(TOwner).GetProperty(id.ToString(), BindingFlags.Public | BindingFlags.Instance);
                return property == null ? null : property.GetValue(m_Owner, null) as Controller;
            }
        }

        public ControllerStates<TId> SaveControllerStates(IEnumerable<TId> ids)
        {
            var states = new ControllerStates<TId>();
            foreach (TId id in ids)
            {
                var setting = this[id] as Setting;
                if (setting != null)
                {
                    states.Values[id] = setting.ValueObject;
                }
            }
            return states;
        }

        public void LoadControllerStates(ControllerStates<TId> states)
        {
            foreach (var state in states.Values)
            {
                var setting = this[state.Key] as Setting;
                if (setting != null)
                {
                    setting.ValueObject = Setting.Coerce(state.Value, setting.ValueType);
                }
            }
        }

        public void WriteControllerStates(TextSerializer serializer, string name, ControllerStates<TId> states)
        {
            serializer.Write(name, states);
        }

        public ControllerStates<TId> ReadControllerStates(TextDeserializer deserializer, string name)
        {
            return deserializer.Read<ControllerStates<TId>>(name) ?? new ControllerStates<TId>();
        }
    }

    /// <summary>A snapshot of setting values by id; two are equal when every value reads the same.</summary>
    public class ControllerStates<TId> : ISerialize, IEquatable<ControllerStates<TId>>
    {
        internal readonly Dictionary<TId, object> Values = new Dictionary<TId, object>();

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            foreach (var state in Values)
            {
                serializer.Write(state.Key.ToString(), Text(state.Value));
            }
        }

        /// <summary>Values come back as text; loading them turns each into its setting's type.</summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            foreach (string name in Enum.GetNames(typeof(TId)))
            {
                string value = deserializer.Read<string>(name);
                if (value != null)
                {
                    Values[(TId)Enum.Parse(typeof(TId), name)] = value;
                }
            }
        }

        private static string Text(object value)
        {
            return value == null ? null : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        public bool Equals(ControllerStates<TId> other)
        {
            return other != null && Values.Count == other.Values.Count
                && Values.All(v => other.Values.ContainsKey(v.Key) && Text(v.Value) == Text(other.Values[v.Key]));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ControllerStates<TId>);
        }

        public override int GetHashCode()
        {
            return Values.Count;
        }
    }
}
