/*
 * Shows a borderless, topmost progress window that starts a background worker to push the
 * configured SwitchBot as soon as it is constructed. The worker's progress reports drive the bar
 * and the status label, which changes to a scanning message at the scan percentage. When the
 * worker completes, an error string produces a message box and closes the form. Otherwise the form
 * flags success and, unless the worker was cancelled, runs a one-second-step countdown on a
 * background task before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Trykbot.Workers;

namespace Trykbot
{
    public partial class TrykAutoForm : Form
    {
        /// <summary>
        /// Current worker. The completion handler compares the sender to this field, so events from
        /// a worker that has been replaced are ignored.
        /// </summary>
        WorkerPushAutoBot _workerPush = null;
        const int CLOSE_AWAIT_MS = 5000;
        /// <summary>
        /// Matched exactly in ProgressChanged to switch the label to the scanning text.
        /// </summary>
        const int SCAN_PERCENT = (int)SB.SBHandler.ActionProgressPercentages.ScanningAll;
        const int PROGRESS_DOT_COUNT = 3;
        const int WAIT_STEP_MS = 1000;
        /// <summary>
        /// Set to true only when the current worker finishes with an empty or whitespace error
        /// string.
        /// </summary>
        public Boolean TrykDoneWithSuccess { get; protected set; }

        public TrykAutoForm()
        {
            InitializeComponent();

            // Setting Checked fires CheckedChanged, which writes the same value back and saves it.
            checkBoxAutoClose.Checked = Config.CloseAutomatically;
            labelTakesTime.Visible = false;
            RestartPush();
        }

        private void RestartPush()
        {
            // Stopping first keeps the events of only one worker wired to the form.
            StopWorkerPush();
            StartWorkerPush();
        }

        private void checkBoxAutoClose_CheckedChanged(object sender, EventArgs e)
        {
            Config.CloseAutomatically = checkBoxAutoClose.Checked;
        }

        private void StartWorkerPush()
        {
            String switchBotID = Config.MySwitchBot;
            // With no SwitchBot configured, a message is shown, no worker starts and the form
            // stays open.
            if (String.IsNullOrEmpty(switchBotID))
            {
                MessageBox.Show("Ingen SwitchBot er valgt", "Ingen Switchbot", MessageBoxButtons.OK);
                return;
            }
            try
            {
                _workerPush = new WorkerPushAutoBot(switchBotID);
                _workerPush.RunWorkerCompleted += WorkerPush_RunWorkerCompleted;
                _workerPush.ProgressChanged += WorkerPush_ProgressChanged;
                _workerPush.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // Any failure while creating or starting the worker is shown, and the form then
                // closes.
                HandleErrorException(ex);
            }
        }

        private void StopWorkerPush()
        {
            // Only a worker that is not already cancelling is detached. Its handlers are removed
            // before CancelAsync so that its completion never reaches the form.
            if (_workerPush != null &&
                !_workerPush.CancellationPending && !_workerPush.WasCancelled)
            {
                _workerPush.RunWorkerCompleted -= WorkerPush_RunWorkerCompleted;
                _workerPush.ProgressChanged -= WorkerPush_ProgressChanged;
                _workerPush.CancelAsync();
                _workerPush = null;
            }
        }

        private void HandleErrorException(Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        private void WorkerPush_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Assigning Value throws if the percentage falls outside the bar's Minimum–Maximum
            // range.
            progressBarPush.Value = e.ProgressPercentage;
            if (e.ProgressPercentage == SCAN_PERCENT)
            {
                labelPushing.Text = "Skanner";
                labelTakesTime.Visible = true;
            }
            else
            {
                labelTakesTime.Visible = false;
                labelPushing.Text = "Trykker";
            }
            // The dot count follows the current UTC second, so the label appears animated across
            // successive updates.
            labelPushing.Text += GetProgressDotsFromSecs(DateTime.UtcNow.Second);
        }

        private String GetProgressDotsFromSecs(int second)
        {
            // For example, second 14 gives 14 % 3 = 2 dots; the result is always 0 to 2.
            int noDots = second % PROGRESS_DOT_COUNT;
            return new String('.', noDots);
        }
        private void WorkerPush_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TrykDoneWithSuccess = false;
            WorkerPushAutoBot workerPush = sender as WorkerPushAutoBot;
            // Completions from any worker other than the current one are ignored.
            if (workerPush != null && workerPush == _workerPush)
            {
                string errStr = workerPush.ErrorString;
                if (!String.IsNullOrWhiteSpace(errStr))
                {
                    MessageBox.Show(this, errStr, "Problem ved tryk", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Force close
                    Invoke(new Action(() =>
                    {
                        Close();
                    }));
                }
                else
                {
                    TrykDoneWithSuccess = true;
                    if (!workerPush.WasCancelled)
                    {
                        // Runs on a thread-pool task so the UI stays responsive; every UI change
                        // goes through Invoke.
                        System.Threading.Tasks.Task.Run(delegate
                        {
                            // 5000 / 1000 = 5 steps of one second each.
                            int nbWaits = CLOSE_AWAIT_MS / WAIT_STEP_MS;
                            for (int curWaitNb = 0; curWaitNb < nbWaits; curWaitNb++)
                            {
                                System.Threading.Thread.Sleep(WAIT_STEP_MS);
                                // The setting is reread each step, so unchecking the box ends the
                                // loop early; the Close below still runs.
                                if (!Config.CloseAutomatically)
                                    break;
                                Invoke(new Action(() =>
                                {
                                    // For example, after the first second the text reads "Lukker
                                    // om: 1/5".
                                    checkBoxAutoClose.Text = String.Format("Lukker om: {0}/{1}", curWaitNb + 1, nbWaits);
                                }));
                            }
                            // Force close
                            Invoke(new Action(() =>
                            {
                                Close();
                            }));
                        });
                    }
                }
            }
        }
    }
}
