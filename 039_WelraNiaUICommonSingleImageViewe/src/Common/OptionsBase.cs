using System.ComponentModel;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// Base of the viewer's option groups: the defaults are set by InitialSettings when the
    /// options are made, and every change is reported through PropertyChanged.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class OptionsBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected OptionsBase()
        {
            InitialSettings();
        }

        protected virtual void InitialSettings()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
