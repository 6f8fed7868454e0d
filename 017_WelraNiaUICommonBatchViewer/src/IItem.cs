/*
 * Declares a browsable item that adds an ItemId to the shared members.
 */
namespace WelraNia.UI.Common.BatchViewer
{
    public interface IItem : IBrowserObject
    {
        // Properties
        ItemId Id { get; }
    }
}
