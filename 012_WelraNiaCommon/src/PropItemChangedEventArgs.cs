/*
 * Event data carrying the PropItem whose change is being reported, set once in the constructor.
 */
using WelraNia.Common.Data;
using System;

namespace WelraNia.Common
{
    public class PropItemChangedEventArgs : EventArgs
    {
        public PropItem Item { get; private set; }

        public PropItemChangedEventArgs(PropItem item)
        {
            this.Item = item;
        }
    }
}
