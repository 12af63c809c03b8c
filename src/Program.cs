using System;
using System.Windows.Forms;
using Trykbot;

namespace Trykbot
{
    /// <summary>
    /// With a saved bot, pushes it in TrykAutoForm first; the main window opens after that unless
    /// the push succeeded and CloseAutomatically is true.
    /// </summary>
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!string.IsNullOrEmpty(Config.MySwitchBot))
            {
                // we have an automatic Bot, push it and close - unless error happened
                TrykAutoForm formAuto = new TrykAutoForm();
                Application.Run(formAuto);

                // close application if successfull
                if (!(formAuto.TrykDoneWithSuccess && Config.CloseAutomatically))
                {
                    // show this or error form if error happened
                    Application.Run(new TrykBotForm());
                }
            }
            else
            {
                Application.Run(new TrykBotForm());
            }
        }
    }
}
