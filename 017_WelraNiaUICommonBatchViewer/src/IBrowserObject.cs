/*
 * Declares the read-only bounds, name, description and selection state that both groups and items
 * inherit.
 */
using System;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IBrowserObject
    {
        // Properties
        Rectangle Bounds { get; }
        String Description { get; }
        String Name { get; }
        Boolean Selected { get; }
    }
}
