/*
 * xUnit tests that set the process-wide SPDBUSBM_DEVICES variable, open the main form and drive it
 * the way a user would, by finding controls by name, setting values and clicking buttons. They
 * then check the channel list, the status text, the text files that Get Data And Save writes, and
 * the Graph window's chart series and reading thread. Each test changes that variable and shows
 * real windows, which is why parallel runs are turned off for the assembly. WhileModal lets a test
 * act inside a dialog while the click that opened it is still blocked in ShowDialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SM_Series_SDK.Tests
{
    /// <summary>
    /// Works the main window through its controls, with the driver stand-in playing the devices
    /// named in SPDBUSBM_DEVICES.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// The variable is set before the form is built because the channel list is checked as soon
        /// as this returns. DoEvents handles queued messages before the test looks at any control.
        /// </summary>
        static SDK_USBm Open(string devices)
        {
            Environment.SetEnvironmentVariable("SPDBUSBM_DEVICES", devices);
            SDK_USBm form = new SDK_USBm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws when no control or more than one control has the name, and the cast
            // throws when the control has another type, so a renamed control fails the test here.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        static void Choose(Form form, int channel)
        {
            // Setting SelectedIndex raises the same change event that a user's choice would. The
            // index equals the channel number because the items are listed as Ch#0, Ch#1 and so
            // on.
            Find<ComboBox>(form, "cbSelChannel").SelectedIndex = channel;
        }

        // Clicks Get Data And Save and returns the file's rows after the header, split at tabs.
        static string[][] Save(SDK_USBm form, string name)
        {
            Find<TextBox>(form, "SaveFileName").Text = name;
            Click(form, "GetDataAll");
            // The file is read from the program's base directory, which is where the form is
            // expected to have written name.txt.
            string[] lines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + name + ".txt");
            Assert.Equal("Index\tWavelength(nm)\t\tIntensity", lines[0]);
            return lines.Skip(1).Select(l => l.Split('\t')).ToArray();
        }

        static int[] Intensities(string[][] rows)
        {
            // Intensity is in the fourth cell because the header has an empty column.
            // "Index\tWavelength(nm)\t\tIntensity" splits into Index, Wavelength(nm), "" and
            // Intensity. An empty intensity cell counts as 0.
            return rows.Select(r => r[3] == "" ? 0 : int.Parse(r[3])).ToArray();
        }

        // Runs action while a modal window that clicking button opens is open, then closes it.
        // What the action throws is thrown here, not inside the window's message loop.
        static Form WhileModal(Form form, string button, Action<Form> action)
        {
            Form modal = null;
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // PerformClick does not return while a dialog runs its own message loop. This Windows
            // Forms timer ticks inside that loop, takes the first open form other than the main
            // one as the dialog, and stops itself so the action runs only once. It then closes the
            // dialog, which lets ShowDialog and the click return.
            timer.Tick += (s, e) =>
            {
                modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (modal == null)
                    return;
                timer.Stop();
                try { action(modal); }
                catch (Exception error) { failure = error; }
                finally { modal.Close(); }
            };
            timer.Start();
            Click(form, button);
            timer.Dispose();
            // The failure is held until the dialog is closed so that it surfaces in the test, not
            // in the dialog's loop. If no dialog opened, the method returns null.
            if (failure != null)
                throw failure;
            return modal;
        }

        [Fact]
        public void StartListsTheChannelsAndCheckConnectionsListsThemAgain()
        {
            // Each entry gives a model and a serial, and an optional third part marks the device
            // as old. Each listed device becomes one "Ch#n : model-serial" item.
            using (SDK_USBm form = Open("SM304:1001,SM242:1002:old"))
            {
                ComboBox channels = Find<ComboBox>(form, "cbSelChannel");
                Assert.Equal(new[] { "Ch#0 : SM304-1001", "Ch#1 : SM242-1002" }, channels.Items.Cast<string>());
                Assert.Equal("Testing the USB borad... OK!  Dev Num : 2", Find<TextBox>(form, "CheckConText").Text);
                Assert.Equal(0, channels.SelectedIndex);

                Click(form, "CheckConnections");
                Assert.Equal(2, channels.Items.Count);
            }
            // With no devices, the form shows the failure text and disables saving. Checking
            // connections again after a device appears fills the list and enables saving.
            using (SDK_USBm form = Open(""))
            {
                Assert.Equal("The USB board does not work correctly.", Find<TextBox>(form, "CheckConText").Text);
                Assert.Empty(Find<ComboBox>(form, "cbSelChannel").Items);
                Assert.False(Find<Button>(form, "GetDataAll").Enabled);

                Environment.SetEnvironmentVariable("SPDBUSBM_DEVICES", "SM304:1001");
                Click(form, "CheckConnections");
                Assert.Single(Find<ComboBox>(form, "cbSelChannel").Items);
                Assert.True(Find<Button>(form, "GetDataAll").Enabled);
            }
        }

        [Fact]
        public void ChoosingAChannelBringsBackItsIntegrationTime()
        {
            using (SDK_USBm form = Open("SM304:1001,SM242:1002"))
            {
                NumericUpDown intTime = Find<NumericUpDown>(form, "nIntTime");
                // Every channel keeps its own integration time. Channel 1 shows its starting 30,
                // and going back to channel 0 restores 75, which is also stored in pDeviceInfo[0].
                intTime.Value = 75;
                Choose(form, 1);
                Assert.Equal(30, intTime.Value);
                Choose(form, 0);
                Assert.Equal(75, intTime.Value);
                Assert.Equal(75, form.pDeviceInfo[0].lIntTime);
            }
        }

        [Fact]
        public void LongerIntegrationTimeGivesHigherIntensities()
        {
            using (SDK_USBm form = Open("SM304:1001"))
            {
                Find<NumericUpDown>(form, "nIntTime").Value = 5;
                int shortPeak = Intensities(Save(form, "short")).Max();
                Find<NumericUpDown>(form, "nIntTime").Value = 50;
                int longPeak = Intensities(Save(form, "long")).Max();
                // Going from 5 to 50 must raise the peak by more than a factor of two.
                Assert.True(longPeak > 2 * shortPeak, shortPeak + " then " + longPeak);
            }
        }

        [Fact]
        public void SaveWritesOneRowPerRealPixelAtTheFactoryWavelengths()
        {
            using (SDK_USBm form = Open("SM242:1002"))
            {
                string[][] rows = Save(form, "factory");
                double[] table = new double[2048];
                // The test reads the driver's table directly so it can compare the saved column
                // with the same "####.####" formatting.
                SPdbUSBm.spGetWLTable(table, 0);

                Assert.Equal(2048, rows.Length);
                Assert.Equal(Enumerable.Range(1, 2048).Select(i => i.ToString()), rows.Select(r => r[0]));
                Assert.Equal(table.Select(w => w.ToString("####.####")), rows.Select(r => r[1]));
                Assert.All(Intensities(rows), v => Assert.InRange(v, 1000, 65535));
            }
        }

        [Fact]
        public void UserCalibrationGivesTheFittedWavelengthsAndFactoryBringsBackTheTable()
        {
            using (SDK_USBm form = Open("SM242:1002"))
            {
                Find<RadioButton>(form, "rb_UserData").Checked = true;
                string[][] rows = Save(form, "user");
                // Row numbers are pixel indexes counted from 0, so rows 347 and 1569 must come
                // within 0.5 of the given wavelengths once the user fit is used.
                Assert.InRange(double.Parse(rows[347][1]), 253.7 - 0.5, 253.7 + 0.5);
                Assert.InRange(double.Parse(rows[1569][1]), 912.3 - 0.5, 912.3 + 0.5);

                Find<RadioButton>(form, "rb_FactoryData").Checked = true;
                double[] table = new double[2048];
                SPdbUSBm.spGetWLTable(table, 0);
                Assert.Equal(table[347].ToString("####.####"), Save(form, "factoryAgain")[347][1]);
            }
        }

        [Fact]
        public void ExternalEdgeOnANewDeviceWaitsForTheTrigger()
        {
            using (SDK_USBm form = Open("SM304:1001"))
            {
                Find<RadioButton>(form, "rbExternalTrgRising").Checked = true;
                Click(form, "btnTriggerMode");
                // After the rising edge is set on a device without the old mark, a save must still
                // return real counts, every one above 1000.
                Assert.All(Intensities(Save(form, "edge")), v => Assert.True(v > 1000));
            }
        }

        [Fact]
        public void FreeRunNextOnAnOlderDeviceIsRefused()
        {
            using (SDK_USBm form = Open("SM242:1002:old"))
            {
                // The old device starts in free-run-previous mode. Asking for free-run-next must
                // open a message box, which the empty action simply closes.
                Assert.True(Find<RadioButton>(form, "rbFreeRunPrev").Checked);
                Find<RadioButton>(form, "rbFreeRunNext").Checked = true;
                Form message = WhileModal(form, "btnTriggerMode", m => { });
                Assert.NotNull(message);
                Assert.Contains("MessageBox", message.GetType().Name);
            }
        }

        [Fact]
        public void TimeAverageSavesTheMeanOfThatManyFramesAndStaysWithItsChannel()
        {
            using (SDK_USBm form = Open("SM242:1002,SM304:1001"))
            {
                NumericUpDown timeAvg = Find<NumericUpDown>(form, "nTimeAvg");
                timeAvg.Value = 3;
                // The first four hundred pixels lie well before the first peak: in one frame they
                // spread by the noise, in the mean of three less.
                double[] dark = Intensities(Save(form, "average")).Take(400).Select(v => (double)v).ToArray();
                double mean = dark.Average();
                double spread = Math.Sqrt(dark.Sum(v => (v - mean) * (v - mean)) / dark.Length);
                // This is the population standard deviation of the 400 values, and it must fall
                // between 0.5 and 2.0 with three frames averaged.
                Assert.InRange(spread, 0.5, 2.0);

                Choose(form, 1);
                Assert.Equal(1, timeAvg.Value);
                Choose(form, 0);
                Assert.Equal(3, timeAvg.Value);
            }
        }

        [Fact]
        public void BaselineAndOffsetCorrectionsLowerTheIntensities()
        {
            using (SDK_USBm form = Open("SM242:1002,SM304:1001"))
            {
                Button readDark = Find<Button>(form, "btnReadDark");
                // Reading dark is disabled for channel 0, the SM242, and enabled for channel 1,
                // the SM304, which has 512 pixels.
                Assert.False(readDark.Enabled);
                Choose(form, 1);
                Assert.True(readDark.Enabled);
                int before = Intensities(Save(form, "plain")).Sum();
                CheckBox baseline = Find<CheckBox>(form, "chkBaselineCorrection");
                baseline.Checked = true;
                int[] floored = Intensities(Save(form, "baseline"));
                Assert.Equal(0, floored.Min());
                // 512 * 1000 means the baseline must remove more than 1000 counts per pixel on
                // average across the 512 pixels.
                Assert.True(floored.Sum() < before - 512 * 1000, before + " then " + floored.Sum());
                // Baseline is turned off again so the next save shows the offset correction alone.
                baseline.Checked = false;

                Click(form, "btnReadDark");
                Find<CheckBox>(form, "chkOffsetCorrection").Checked = true;
                int after = Intensities(Save(form, "offset")).Sum();
                Assert.True(after < before - 512 * 1000, before + " then " + after);

                Choose(form, 0);
                Assert.False(readDark.Enabled);
            }
        }

        [Fact]
        public void GraphPlotsTheChannelUntilStoppedAndStartsAgain()
        {
            using (SDK_USBm form = Open("SM304:1001"))
            {
                double[] table = new double[512];
                SPdbUSBm.spGetWLTable(table, 0);
                double[] plotted = null;
                bool stopped = false, restarted = false;

                Graph graph = (Graph)WhileModal(form, "Graph", window =>
                {
                    Graph g = (Graph)window;
                    DataPointCollection points = Find<Chart>(g, "chart1").Series.Single(s => s.Name == "Intensity").Points;
                    // The loop waits at most 100 × 50 ms, about five seconds, for all 512 points.
                    // It runs inside a timer tick, so DoEvents lets the window handle its messages
                    // between waits.
                    for (int i = 0; i < 100 && points.Count < 512; i++)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    plotted = points.Select(p => p.XValue).ToArray();

                    Thread reading = g.DataThread;
                    Click(g, "chart_bViewStop");
                    stopped = reading.Join(5000);
                    Click(g, "chart_bReStart");
                    // Restart must start a new thread, not reuse the one that was stopped.
                    restarted = g.DataThread != reading && g.DataThread.IsAlive;
                });

                Assert.Equal(table, plotted);
                Assert.True(stopped);
                Assert.True(restarted);
                // After WhileModal has closed the window, its last reading thread must end within
                // five seconds.
                Assert.True(graph.DataThread.Join(5000));
            }
        }
    }
}
