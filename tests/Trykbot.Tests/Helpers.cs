using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Trykbot.Tests
{
    /// <summary>
    /// Writes the device list that the Bluetooth LE stand-in reads, and catches what it prints.
    /// </summary>
    internal static class Nearby
    {
        internal const string A = "C1:22:33:44:55:66";
        internal const string B = "D2:77:88:99:AA:BB";
        internal const string C = "A3:10:20:30:40:50";
        internal const string Service = "cba20d00-224d-11e6-9fb8-0002a5d5c51b";
        /// <summary>
        /// A device whose only UUID differs from Service, so a search is expected to leave it out.
        /// </summary>
        internal const string Other = "E3:01:02:03:04:05 0000180f-0000-1000-8000-00805f9b34fb";

        internal static string Bot(string id)
        {
            return id + " " + Service + " cba20002-224d-11e6-9fb8-0002a5d5c51b cba20003-224d-11e6-9fb8-0002a5d5c51b";
        }

        internal static void Devices(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "trykbot-devices.txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("BLE_STANDIN_DEVICES", path);
        }

        internal static StringWriter CaptureOutput()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            return output;
        }
    }

    internal static class Forms
    {
        /// <summary>
        /// Runs the form's message loop; done is asked every 50 ms and the form closes when it says
        /// true, or after 30 seconds.
        /// </summary>
        internal static void Run(Form form, Action shown, Func<bool> done)
        {
            // A Windows Forms timer ticks on the form's own thread, so done may read and click
            // controls directly.
            Timer timer = new Timer { Interval = 50 };
            DateTime start = DateTime.UtcNow;
            timer.Tick += (s, e) =>
            {
                // The 30-second cap ends a stuck test by closing the form, so it fails on its
                // asserts instead of hanging.
                if (done() || (DateTime.UtcNow - start).TotalSeconds > 30)
                {
                    timer.Stop();
                    form.Close();
                }
            };
            // The timer starts only after shown has run, so the first check comes about 50 ms
            // after the shown action.
            form.Shown += (s, e) => { shown?.Invoke(); timer.Start(); };
            Application.Run(form);
        }

        internal static Control Find(Form form, string name)
        {
            // Single throws unless exactly one control in the whole tree has this name.
            return form.Controls.Find(name, true).Single();
        }

        internal static void Click(Form form, string buttonName)
        {
            ((Button)Find(form, buttonName)).PerformClick();
        }

        internal static CheckedListBox List(Form form)
        {
            return (CheckedListBox)Find(form, "checkedListBoxFound");
        }

        internal static string[] Listed(CheckedListBox list)
        {
            return list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// A left click on the item, given to the list as the mouse would give it.
        /// </summary>
        internal static void ClickItem(CheckedListBox list, int index)
        {
            System.Drawing.Rectangle bounds = list.GetItemRectangle(index);
            // The click lands 5 pixels right of and below the item's top-left corner.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + 5, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
            {
                // These protected handlers are invoked through reflection, so the list's own mouse
                // handling runs as it would for a real click.
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { click });
            }
        }
    }
}
