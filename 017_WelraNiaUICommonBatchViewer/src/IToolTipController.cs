/*
 * Declares showing a hint from a string and hiding it again.
 */
using System;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IToolTipController
    {
    	// Methods
        void ShowHint(String p);
        void HideHint();
    }
}
