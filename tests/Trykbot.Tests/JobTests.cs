using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Trykbot.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Idle means that search and press are enabled, cancel is disabled and the stopping label
        /// is hidden; tests use it to wait for a search to end.
        /// </summary>
        private static bool Idle(Form form)
        {
            return Forms.Find(form, "buttonSearch").Enabled && Forms.Find(form, "buttonPress").Enabled
                && !Forms.Find(form, "buttonCancelSearch").Enabled && !Forms.Find(form, "labelSearchStopping").Visible;
        }

        /// <summary>
        /// The device list and the paired id are set before the form is constructed.
        /// </summary>
        private static TrykBotForm FormWith(string paired, params string[] devices)
        {
            Nearby.Devices(devices);
            Config.MySwitchBot = paired;
            return new TrykBotForm();
        }

        [Fact]
        public void SearchListsOnlyTheSwitchBots()
        {
            TrykBotForm form = FormWith("", Nearby.Bot(Nearby.A), Nearby.Other);
            CheckedListBox list = Forms.List(form);
            Forms.Run(form, () => Forms.Click(form, "buttonSearch"), () => Idle(form));

            Assert.Equal(new[] { Nearby.A }, Forms.Listed(list));
        }

        [Fact]
        public void ThePairedBotIsListedFirstTickedAndOnce()
        {
            // The paired id is given in lower case. The expected list shows it exactly as given,
            // first and ticked, with A after it and B not repeated.
            TrykBotForm form = FormWith(Nearby.B.ToLower(), Nearby.Bot(Nearby.A), Nearby.Bot(Nearby.B));
            CheckedListBox list = Forms.List(form);
            Forms.Run(form, () => Forms.Click(form, "buttonSearch"), () => Idle(form));

            Assert.Equal(new[] { Nearby.B.ToLower(), Nearby.A }, Forms.Listed(list));
            Assert.Equal(new[] { 0 }, list.CheckedIndices.Cast<int>());
        }

        [Fact]
        public void CancelEndsTheSearchAndTakesNoMoreBots()
        {
            TrykBotForm form = FormWith("", Nearby.Bot(Nearby.A), Nearby.Bot(Nearby.B), Nearby.Bot(Nearby.C));
            bool cancelled = false, stoppingShown = false, idleAfter = false;
            CheckedListBox list = Forms.List(form);
            Forms.Run(form, () => Forms.Click(form, "buttonSearch"), () =>
            {
                // Cancel is clicked as soon as the first bot appears, and the stopping state is
                // read right after the click, before the search has wound down.
                if (!cancelled && list.Items.Count == 1)
                {
                    Forms.Click(form, "buttonCancelSearch");
                    cancelled = true;
                    stoppingShown = Forms.Find(form, "labelSearchStopping").Visible && !Forms.Find(form, "buttonSearch").Enabled;
                }
                idleAfter = cancelled && Idle(form);
                return idleAfter;
            });

            Assert.True(stoppingShown);
            Assert.True(idleAfter);
            Assert.Equal(new[] { Nearby.A }, Forms.Listed(list));
        }

        [Fact]
        public void TickingABotPairsItAndUntickingClearsIt()
        {
            TrykBotForm form = FormWith("", Nearby.Bot(Nearby.A), Nearby.Bot(Nearby.B));
            string first = null, second = null, shownPaired = null;
            bool firstUnticked = false;
            Forms.Run(form, () => Forms.Click(form, "buttonSearch"), () =>
            {
                // The clicks wait until the search has finished, so that both bots are listed.
                if (!Idle(form))
                {
                    return false;
                }
                CheckedListBox list = Forms.List(form);
                // Ticking A pairs it, ticking B moves the pairing and the tick to B, and ticking B
                // again leaves Config.MySwitchBot empty.
                Forms.ClickItem(list, 0);
                first = Config.MySwitchBot;
                Forms.ClickItem(list, 1);
                second = Config.MySwitchBot;
                shownPaired = Forms.Find(form, "labelPairedWith").Text;
                firstUnticked = !list.GetItemChecked(0) && list.GetItemChecked(1);
                Forms.ClickItem(list, 1);
                return true;
            });

            Assert.Equal(Nearby.A, first);
            Assert.Equal(Nearby.B, second);
            Assert.Equal(Nearby.B, shownPaired);
            Assert.True(firstUnticked);
            Assert.Equal("", Config.MySwitchBot);
        }

        [Fact]
        public void TrykPressesThePairedBot()
        {
            TrykBotForm form = FormWith(Nearby.A, Nearby.Bot(Nearby.A));
            var output = Nearby.CaptureOutput();
            // The check is polled every 50 ms after the click, and the form closes once the press
            // button is enabled.
            Forms.Run(form, () => Forms.Click(form, "buttonPress"), () => Forms.Find(form, "buttonPress").Enabled);

            Assert.Contains(Nearby.A + " <- 57-01", output.ToString());
        }

        [Fact]
        public void AboutShowsTheTextItIsGiven()
        {
            TrykBotForm form = FormWith("");
            string shown = null;
            // BeginInvoke posts the menu click, so the shown action returns and the timer starts
            // before the about form opens; the check can then find that form in
            // Application.OpenForms.
            Forms.Run(form, () => form.BeginInvoke(new Action(() =>
                ((MenuStrip)Forms.Find(form, "menuStrip1")).Items.Cast<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                    .Single(item => item.Name == "aboutToolStripMenuItem").PerformClick())), () =>
            {
                AboutTrykIDForm about = Application.OpenForms.OfType<AboutTrykIDForm>().FirstOrDefault();
                if (about != null)
                {
                    shown = Forms.Find(about, "labelAbout").Text;
                    Forms.Click(about, "buttonClose");
                }
                // The check is true only once the about form has closed after its text was read.
                return about == null && shown != null;
            });

            Assert.Equal("TrykID v1.0.0 fra Solrelor Soft", shown);
        }

        [Fact]
        public void TheAutoPressWindowPressesTheSavedBotAndSavesItsCheckbox()
        {
            Nearby.Devices(Nearby.Bot(Nearby.A));
            Config.MySwitchBot = Nearby.A;
            // CloseAutomatically starts true and the checkbox is unchecked when the form is shown.
            // Done never says true, so the form must close by itself or at the 30-second cap.
            Config.CloseAutomatically = true;
            var output = Nearby.CaptureOutput();
            TrykAutoForm form = new TrykAutoForm();
            Forms.Run(form, () => ((CheckBox)Forms.Find(form, "checkBoxAutoClose")).Checked = false, () => false);

            Assert.True(form.TrykDoneWithSuccess);
            Assert.False(Config.CloseAutomatically);
            Assert.Contains(Nearby.A + " <- 57-01", output.ToString());
        }
    }
}
