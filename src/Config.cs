/*
 * Keeps two user settings in the application's settings store, the chosen SwitchBot and whether to
 * close automatically.
 */
using System;

namespace Trykbot
{
    internal class Config
    {
        public static String MySwitchBot
        {
            get { return Properties.Settings.Default.MySwitchBot; }
            set
            {
                // Each setter saves immediately, so a change persists with no separate save call.
                Properties.Settings.Default.MySwitchBot = value;
                Properties.Settings.Default.Save();
            }
        }

        internal static bool CloseAutomatically
        {
            get { return Properties.Settings.Default.CloseAutomatically; }
            set
            {
                Properties.Settings.Default.CloseAutomatically = value;
                Properties.Settings.Default.Save();
            }
        }
    }
}
