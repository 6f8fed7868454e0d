/*
 * Holds a name and a value; ToString returns only Name, so a list control that shows objects
 * through ToString shows the name and not the value.
 */
using System;
using System.Windows.Forms;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    class NamedValuePair
    {
        public string Name;
        public string Value;

        public NamedValuePair(string strName, string strValue)
        {
            Name = strName;
            Value = strValue;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
