/*
 * Declares the callback signature for the AddedPages event on group views.
 */
namespace WelraNia.UI.Common.BatchViewer
{
    public delegate void AddedPagesEventHandler(object sender, AddedPagesEventArgs args);
}
