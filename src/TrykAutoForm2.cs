/*
 * Pushes the saved bot once the form is first shown. It runs a WorkerPushAutoBot in the background
 * while a marquee bar animates. When the worker completes, the form unhooks its handlers and sets
 * TrykDoneWithSuccess from whether the worker's ErrorString is empty. It then closes on success or
 * restores the window on failure. Exceptions while starting the push or handling completion show a
 * message box and close the form. Every close also writes CloseAutomatically = false to the user
 * settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Trykbot.Workers;

namespace Trykbot
{
    internal partial class TrykAutoForm2 : Form
    {
        /// <summary>
        /// Compact height in pixels that the constructor applies to the form.
        /// </summary>
        private const int notPressedHeight = 200;
        /// <summary>
        /// Used with notPressedHeight to work out how far the compact form is moved down.
        /// </summary>
        private const int pressedHeight = 360;
        /// <summary>
        /// Becomes true only in Worker_RunWorkerCompleted when ErrorString is null or empty. It
        /// stays false if no bot id is saved or starting the push throws.
        /// </summary>
        public bool TrykDoneWithSuccess = false;
        /// <summary>
        /// A new worker is created on each push and stays null until StartPush runs.
        /// </summary>
        private WorkerPushAutoBot m_worker;

        public TrykAutoForm2()
        {
            SetupInitial();
        }

        #region Setup and Close

        private void SetupInitial()
        {
            InitializeComponent();
            // The form starts minimized, and Show at the start of the push does not change that. A
            // failed push is what sets the window back to Normal.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;

            // just small now
            Location = new Point(Location.X, Location.Y + (pressedHeight - notPressedHeight) / 2);
            Height = notPressedHeight;
        }

        private void TrykAutoForm_Shown(object sender, EventArgs e)
        {
            // Start working with the BOT
            string myBotId = Config.MySwitchBot;
            // With no saved id, only the message appears and no worker is created, so
            // TrykDoneWithSuccess stays false.
            if (string.IsNullOrEmpty(myBotId))
            {
                MessageBox.Show("Ingen SwitchBot er valgt", "Ingen Switchbot", MessageBoxButtons.OK);
            }
            else
            {
                StartPush(myBotId);
            }
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // if failed, show form
            if (m_worker != null)
            {
                string pushedError = m_worker.ErrorString;
                if (!string.IsNullOrEmpty(pushedError))
                {
                    Show(); // only show on these occasions
                }
                else
                {
                    // everything OK, just shutdown
                }
            }
        }

        #endregion

        #region Worker and BOT Handling

        /// <summary>
        /// Both handlers are attached before RunWorkerAsync, so the completion event cannot fire
        /// before it is observed. If the constructor or RunWorkerAsync throws, the form is closed
        /// and then the bar is reset.
        /// </summary>
        private void StartPush(string botId)
        {
            StartShowingProgressPushBar();

            // start pushing the bot
            try
            {
                // make the worker
                m_worker = new WorkerPushAutoBot(botId);
                m_worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                m_worker.ProgressChanged += Worker_ProgressChanged;

                // and start it up
                m_worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                HandleErrorException(ex);
                StopShowingProgressPushBar(false);
            }
        }

        private void StartShowingProgressPushBar()
        {
            labelPushInProgress.Visible = true;
            buttonShow.Visible = false;
            progressBarPush.Style = ProgressBarStyle.Marquee;
            progressBarPush.MarqueeAnimationSpeed = 50;
            progressBarPush.Visible = true;
            Show(); // Must show form at this point, before maybe disappearing again
        }

        /// <summary>
        /// With true, only the labels and Show button change and the bar keeps animating. With
        /// false, the bar and label are hidden and the Show button appears. This file passes only
        /// false.
        /// </summary>
        private void StopShowingProgressPushBar(bool stopPushInProgress)
        {
            if (stopPushInProgress)
            {
                // test if we are stopping the tryk, but it has not finished yet!
                labelPushInProgress.Visible = true;
                buttonShow.Visible = false;
                return;
            }

            // all the way stopping the worker
            labelPushInProgress.Visible = false;
            buttonShow.Visible = true;
            progressBarPush.Style = ProgressBarStyle.Continuous;
            progressBarPush.MarqueeAnimationSpeed = 0;
            progressBarPush.Visible = false;
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (m_worker != null)
            {
            }
        }

        /// <summary>
        /// ErrorString is read before the handlers are detached. For example, a null ErrorString
        /// makes TrykDoneWithSuccess true and the form closes, while "timeout" leaves it false and
        /// restores the window so the form stays open.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (m_worker != null)
                {
                    string pushError = m_worker.ErrorString;

                    m_worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
                    m_worker.ProgressChanged -= Worker_ProgressChanged;

                    StopShowingProgressPushBar(false);

                    // exit if OK, else show the form
                    TrykDoneWithSuccess = string.IsNullOrEmpty(pushError);
                    if (TrykDoneWithSuccess)
                    {
                        this.Close();
                    }
                    else
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // done
                }
            }
            catch (Exception ex)
            {
                HandleErrorException(ex);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Closing here also raises FormClosing, so the settings are saved on this path too.
        /// </summary>
        private void HandleErrorException(Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Close();
        }

        #endregion

        /// <summary>
        /// The Show button only becomes visible after StopShowingProgressPushBar(false).
        /// </summary>
        private void buttonShow_Click(object sender, EventArgs e)
        {
            Show();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Activate();

            // exit
            this.Close();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Activate();

            // exit
            this.Close();
        }

        /// <summary>
        /// Runs on every close, whether the push succeeded or not, and persists the user-scoped
        /// setting immediately.
        /// </summary>
        private void TrykAutoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // do not show next time
            Properties.Settings.Default.CloseAutomatically = false;
            Properties.Settings.Default.Save();
        }
    }
}
