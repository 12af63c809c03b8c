/*
 * Main window for picking and pressing a bot. Search starts a WorkerSearchBots, and each progress
 * report copies its found bots into m_foundBots and rebuilds the checked list. In that list the
 * saved bot id comes first and is checked. Checking an item saves its text as the bot id, and
 * unchecking the saved one clears it. Press awaits SBHandler.PushBot with the saved id, with
 * Search and Press disabled meanwhile. The Start/StopShowing methods keep the buttons, labels and
 * bar in one of three states: busy, stopping and idle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Trykbot.TorsanoControls;
using Trykbot.SB;
using Trykbot.Workers;

namespace Trykbot
{
    public partial class TrykBotForm : Form
    {
        /// <summary>
        /// Set to null by StopWorkerSearch right after cancelling. Progress reports from the
        /// cancelled worker are then ignored, and its completion cannot unhook handlers.
        /// </summary>
        private WorkerSearchBots m_workerSearch;
        /// <summary>
        /// Starts empty, so the constructor's RefreshListBots lists only the saved bot.
        /// </summary>
        private List<SBHandler> m_foundBots = new List<SBHandler>();

        public TrykBotForm()
        {
            InitializeComponent();

            // false puts the controls in the idle state: Search and Press enabled, Cancel
            // disabled, bar hidden.
            StopShowingProgressSearchBar(false);
            RefreshListBots();
        }

        #region Control Events

        /// <summary>
        /// The saved id is read at click time, so a choice just made in the list is used.
        /// </summary>
        private async void buttonPress_Click(object sender, EventArgs e)
        {
            string myBotId = Config.MySwitchBot;
            if (string.IsNullOrEmpty(myBotId))
            {
                MessageBox.Show("Ingen SwitchBot er valgt", "Ingen Switchbot", MessageBoxButtons.OK);
            }
            else
            {
                using (new WaitCursor(true))
                {
                    // disable buttons until button press is received
                    buttonSearch.Enabled = false;
                    buttonPress.Enabled = false;
                    // The finally re-enables both buttons whether PushBot returns a result or
                    // throws.
                    try
                    {
                        SBHandler.SBOperationResult pushResult = await SBHandler.PushBot(myBotId, null); // use the confird saved
                        if (!pushResult.IsOk)
                        {
                            // show message, but keep the status of the two bots
                            string theErrorString = pushResult?.GetErrorString();
                            MessageBox.Show(theErrorString ?? "(ingen info)", "Tryk havde problemer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        // enable buttons again
                        buttonSearch.Enabled = true;
                        buttonPress.Enabled = true;
                    }
                }
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            StartWorkerSearch();
        }

        private void buttonCancelSearch_Click(object sender, EventArgs e)
        {
            StopWorkerSearch();
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so CheckedItems still holds the old
        /// check. When checking, the single previously checked item is unchecked, and the detached
        /// handler keeps that from re-entering. The item used is SelectedItem, compared to the
        /// saved id ignoring case. For example, with "AA" saved, checking "BB" unchecks "AA" and
        /// saves "BB", while unchecking "aa" clears the saved id. When nothing is selected, the id
        /// is left alone.
        /// </summary>
        private void checkedListBoxFound_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // NOTE, this destroys everything if the event is called recursively, that is why we remove the delegate during event and add it again at the end
                checkedListBoxFound.ItemCheck -= new ItemCheckEventHandler(this.checkedListBoxFound_ItemCheck);

                // Allow only one selection, uncheck others when checking
                if (e.NewValue == CheckState.Checked && checkedListBoxFound.CheckedItems.Count > 0)
                {
                    checkedListBoxFound.SetItemChecked(checkedListBoxFound.CheckedIndices[0], false);
                }

                if (sender is CheckedListBox && (sender as CheckedListBox).SelectedItem != null)
                {
                    string cr = (sender as CheckedListBox).SelectedItem.ToString();

                    if (cr.ToLower() == Config.MySwitchBot.ToLower())
                    {
                        // clear if it was checked, and is now unchecked
                        if (e.NewValue != CheckState.Checked)
                        {
                            Config.MySwitchBot = string.Empty;
                        }
                    }
                    else
                    {
                        // persist the change, if it was checked and not unchecked
                        if (e.NewValue == CheckState.Checked)
                        {
                            Config.MySwitchBot = cr;
                        }
                    }
                }

                // update the paired bot to show in the form
                RefreshTextOfPairedBot();
            }
            finally
            {
                // re-add the delegate
                checkedListBoxFound.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxFound_ItemCheck);
            }

        }

        #endregion

        #region Worker and Progress

        /// <summary>
        /// A fresh worker is made for every search, with both handlers attached before
        /// RunWorkerAsync. If creating or starting it throws, the form closes.
        /// </summary>
        private void StartWorkerSearch()
        {
            StartShowingProgressSearchBar();

            // start searching for bots
            try
            {
                // make the worker
                m_workerSearch = new WorkerSearchBots();
                m_workerSearch.RunWorkerCompleted += WorkerSearch_RunWorkerCompleted;
                m_workerSearch.ProgressChanged += WorkerSearch_ProgressChanged;

                // and start it up
                m_workerSearch.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                HandleErrorException(ex);
                StopShowingProgressSearchBar(false);
            }
        }

        /// <summary>
        /// Cancellation is requested at most once per worker, and the reference is dropped straight
        /// away. The controls go to the stopping state, with all three buttons disabled, even when
        /// there was no worker. Only the cancelled worker's completion event returns them to idle.
        /// </summary>
        private void StopWorkerSearch()
        {
            if (m_workerSearch != null && !m_workerSearch.CancellationPending && !m_workerSearch.WasCancelled)
            {
                // if not cancelled yet, do so
                m_workerSearch.CancelAsync();
                m_workerSearch = null;
            }

            StopShowingProgressSearchBar(true);
        }

        /// <summary>
        /// Busy state: only the Cancel button is enabled.
        /// </summary>
        private void StartShowingProgressSearchBar()
        {
            labelSearchInProgress.Visible = true;
            labelSearchStopping.Visible = false;
            buttonCancelSearch.Enabled = true;
            buttonSearch.Enabled = false;
            buttonPress.Enabled = false;
            progressBarSearch.Style = ProgressBarStyle.Marquee;
            progressBarSearch.MarqueeAnimationSpeed = 50;
            progressBarSearch.Visible = true;
        }

        /// <summary>
        /// true means cancellation was requested but the worker has not finished: every button is
        /// disabled and the bar keeps running. false means idle.
        /// </summary>
        private void StopShowingProgressSearchBar(bool stopSearchInProgressNotYetDone)
        {
            if (stopSearchInProgressNotYetDone)
            {
                // test if we are stopping the search, but it has not finished yet!
                labelSearchInProgress.Visible = false;
                labelSearchStopping.Visible = true;
                buttonCancelSearch.Enabled = false;
                buttonSearch.Enabled = false;
                buttonPress.Enabled = false;
                return;
            }

            // all the way stopping the worker
            labelSearchInProgress.Visible = false;
            labelSearchStopping.Visible = false;
            buttonCancelSearch.Enabled = false;
            buttonSearch.Enabled = true;
            buttonPress.Enabled = true;
            progressBarSearch.Style = ProgressBarStyle.Continuous;
            progressBarSearch.MarqueeAnimationSpeed = 0;
            progressBarSearch.Visible = false;
        }

        #endregion

        #region WorkerSearch

        /// <summary>
        /// Each report replaces m_foundBots with a new copy and rebuilds the whole list, so the
        /// worker can keep adding while the UI enumerates.
        /// </summary>
        private void WorkerSearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (m_workerSearch != null)
            {
                // gets new bots as a copy of the list
                m_foundBots = m_workerSearch.GetBotsFound();

                RefreshListBots();
            }
        }

        /// <summary>
        /// A worker exception is wrapped as a SYSTEM_ERROR result carrying the base exception's
        /// message for display. The finally always returns the controls to idle, including after a
        /// cancel.
        /// </summary>
        private void WorkerSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    SBHandler.SBOperationResult searchResult = new SBHandler.SBOperationResult() { errorCode = SBHandler.SBHandler_ErrorCode.SYSTEM_ERROR, errorextras = new List<string>() { e.Error.GetBaseException().Message } };
                    MessageBox.Show(this, searchResult.GetErrorString(), "Søgning havde problemer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (m_workerSearch != null)
                {
                    m_workerSearch.RunWorkerCompleted -= WorkerSearch_RunWorkerCompleted;
                    m_workerSearch.ProgressChanged -= WorkerSearch_ProgressChanged;
                }
            }
            catch { }
            finally
            {
                StopShowingProgressSearchBar(false);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Closing the main form from here ends the session shown by this window.
        /// </summary>
        private void HandleErrorException(Exception ex)
        {
            MessageBox.Show("Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Close();
        }

        #endregion

        /// <summary>
        /// An id that is null, empty or whitespace shows the placeholder text.
        /// </summary>
        private void RefreshTextOfPairedBot()
        {
            string mySwitchBot = Config.MySwitchBot;
            if (string.IsNullOrWhiteSpace(mySwitchBot))
            {
                labelPairedWith.Text = "(Ingen SwitchBot)";
            }
            else
            {
                labelPairedWith.Text = mySwitchBot;
            }
        }

        /// <summary>
        /// Clears and refills the list. A found bot is added only when the saved id is non-null and
        /// differs from the bot's ToString ignoring case. For example, saved "AB" with found "ab"
        /// and "CD" gives "AB" (checked) then "CD".
        /// </summary>
        private void RefreshListBots()
        {
            // update the shown bot
            RefreshTextOfPairedBot();

            string mySwitchBotConfig = Config.MySwitchBot;
            checkedListBoxFound.Items.Clear();

            // add the already paired one at first, and check it
            if (!string.IsNullOrWhiteSpace(mySwitchBotConfig))
            {
                labelPairedWith.Text = mySwitchBotConfig;
                checkedListBoxFound.Items.Add(mySwitchBotConfig, true);
            }

            // add the newly found bots, excluding the paired one
            if (m_foundBots != null)
            {
                foreach (SBHandler bot in m_foundBots)
                {
                    if (mySwitchBotConfig != null && mySwitchBotConfig.ToLower() != bot.ToString().ToLower())
                    {
                        checkedListBoxFound.Items.Add(bot.ToString());
                    }
                }
            }
        }

        private void checkedListBoxFound_SelectedIndexChanged(object sender, EventArgs e)
        {
            // for some reason, we get selected index here, which hilights the item. This is not what we want, so we clear it.
            checkedListBoxFound.ClearSelected();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog receives this form's title and is disposed once ShowDialog returns.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutTrykIDForm form = new AboutTrykIDForm(this.Text))
            {
                form.ShowDialog();
            }
        }
    }
}
