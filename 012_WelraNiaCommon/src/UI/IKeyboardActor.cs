/*
 * Contract for named objects that accept a KeyboardAction and report whether they handled it.
 */
using System.Windows.Forms;

namespace WelraNia.Common.UI
{
    public interface IKeyboardActor
    {
        string GetActorName();

        bool HandleKeyboardAction(KeyboardAction action);
    }
}
