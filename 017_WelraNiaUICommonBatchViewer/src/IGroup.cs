/*
 * Declares a browsable group exposing its id, brief name, item count and item lookup by position.
 */
using System;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IGroup : IBrowserObject
    {
        // Methods
        IItem GetItemAt(Int32 position);

        // Properties
        String BriefName { get; }
        GroupId Id { get; }
        Int32 ItemCount { get; }
    }
}
