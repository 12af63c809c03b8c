/*
 * BackgroundWorker that blocks on SBHandler.PushBot for one bot id on its worker thread. It
 * exposes ErrorString and WasCancelled for the completion handler to read.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using static Trykbot.SB.SBHandler;

namespace Trykbot.Workers
{
    public class WorkerPushAutoBot : BackgroundWorker
    {
        public bool WasCancelled { get; set; }

        public string ErrorString { get; private set; }

        #region Setup

        string botId = null;

        public WorkerPushAutoBot(string theBotId)
        {
            this.botId = theBotId;
            WasCancelled = false;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        #endregion

        /// <summary>
        /// ErrorString is null when the result is null. WasCancelled is set only if cancellation
        /// was requested by the time the push finished.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // make pushing task syncronous...
            Task<SBOperationResult> task = SB.SBHandler.PushBot(botId, this);
            task.Wait();
            SBOperationResult pushResult = task.Result;

            // was cancelled?
            if (this.CancellationPending)
            {
                WasCancelled = true;
            }

            ErrorString = pushResult?.GetErrorString();
        }
    }
}
