/*
 * Event data for two application notifications: a change of application state, carried as the
 * state before and after, and a change of theme, carried as the theme's name, caption colours and
 * font, and back colour. Each constructor sets every value, and handlers can only read them.
 */
using System;
using System.Drawing;

namespace WelraNia.Common
{
    /// <summary>
    /// Both states are passed together, so a handler can tell which transition happened and not
    /// only the state it ends in.
    /// </summary>
    public class ApplicationStateChangedEventArgs : EventArgs
    {
        public ApplicationState OldState { get; private set; }
        public ApplicationState NewState { get; private set; }

        public ApplicationStateChangedEventArgs(ApplicationState oldState, ApplicationState newState)
        {
            OldState = oldState;
            NewState = newState;
        }
    }

    /// <summary>
    /// The colours and font of the theme the application switched to.
    /// </summary>
    public class ThemeChangedEventArgs : EventArgs
    {
        public string ThemeName { get; private set; }
        public Color CaptionBackColor { get; private set; }
        public Color CaptionBackColorGradient { get; private set; }
        public Color CaptionTextColor { get; private set; }
        /// <summary>
        /// The Font reference is stored as given, so the handler sees the same Font object that the
        /// raiser passed in.
        /// </summary>
        public Font CaptionFont { get; private set; }
        public Color BackColor { get; private set; }

        public ThemeChangedEventArgs(string themeName, Color captionBackColor, Color captionBackColorGradient,
            Color captionTextColor, Font captionFont, Color backColor)
        {
            ThemeName = themeName;
            CaptionBackColor = captionBackColor;
            CaptionBackColorGradient = captionBackColorGradient;
            CaptionTextColor = captionTextColor;
            CaptionFont = captionFont;
            BackColor = backColor;
        }
    }
}
