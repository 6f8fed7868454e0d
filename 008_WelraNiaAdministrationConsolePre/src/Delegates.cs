/*
 * Declares two delegate types for callbacks that take no arguments and return nothing.
 */
using System;

namespace WelraNia.Administration.Console.Preferences
{
    public delegate void UpdateNow();
    public delegate void SetPanelAccess();
}
