/*
 * BackgroundWorker that runs SBHandler.FindBots on its worker thread and gathers each bot from the
 * callback into a list guarded by m_lockList. Every accepted bot triggers ReportProgress, and the
 * UI then takes a copy through GetBotsFound instead of touching the shared list. A failed search
 * shows a message box directly from the worker thread.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Trykbot.SB;
using static Trykbot.SB.SBHandler;

namespace Trykbot.Workers
{
    public class WorkerSearchBots : BackgroundWorker
    {
        private object m_lockList = new object();
        private List<SBHandler> m_botsFound = new List<SBHandler>();

        /// <summary>
        /// Copies under the lock so the caller can enumerate while the worker keeps adding.
        /// </summary>
        public List<SBHandler> GetBotsFound()
        {
            List<SBHandler> bots = new List<SBHandler>();
            lock (m_lockList)
            {
                bots.AddRange(m_botsFound);
            }

            return bots;
        }

        public bool WasCancelled { get; set; }

        public string ErrorString { get; private set; }

        #region Setup

        public WorkerSearchBots()
        {
            WasCancelled = false;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        #endregion

        /// <summary>
        /// Clears results from earlier runs first. task.Wait then blocks the worker thread until
        /// FindBots completes.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            lock(m_lockList)
            {
                m_botsFound.Clear();
            }

            // make async task syncronous...
            Task<SBOperationResult> task = SB.SBHandler.FindBots(true, this, botFound => AddBotFound(botFound ), null);
            task.Wait();
            SBOperationResult searchResult = task.Result;
            if (!searchResult.IsOk)
            {
                // search failed
                string theErrorString = searchResult?.GetErrorString();
                MessageBox.Show(theErrorString ?? "(ingen info)", "Søgning havde problemer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Once cancellation is requested, later bots are dropped and only WasCancelled is set. The
        /// value 50 is constant and carries no real percentage.
        /// </summary>
        protected void AddBotFound(SBHandler botFound)
        {
            if (!CancellationPending)
            {
                lock (m_lockList)
                {
                    m_botsFound.Add(botFound);
                }
                ReportProgress(50);
            }
            else
            {
                WasCancelled = true;
            }
        }
    }
}
