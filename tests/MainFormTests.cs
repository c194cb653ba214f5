/*
 * Tests the main window against a sample database. Each test saves XmlIOTests.SampleDatabase to a
 * temp file, opens it through the form's private OpenFile, selects circuits and sets controls. It
 * then checks both the controls and the circuits of the form's own database. Private fields,
 * properties and handlers are reached by reflection, and handlers are called directly. The sample
 * lists 1-1 to 1-5, 2-1 and TM-A to TM-E, with 1-1 an HWAT circuit at 120 °F.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccsDatabase;
using AccsXmlIO;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class MainFormTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Get<T>(MainForm form, string name)
        {
            // A private instance field is tried first, then a private instance property. A name
            // that is neither makes GetProperty return null, which throws a
            // NullReferenceException.
            FieldInfo field = typeof(MainForm).GetField(name, Private);
            return (T)(field != null ? field.GetValue(form) : typeof(MainForm).GetProperty(name, Private).GetValue(form, null));
        }

        /// <summary>
        /// Shows the main window with the sample file opened as File > Open does, runs the test
        /// and closes the window without its save prompt.
        /// </summary>
        private static void WithOpenedSample(Action<MainForm, AccsCircuitDatabase> test)
        {
            string path = Path.GetTempFileName();
            XmlIO.SaveToXml(path, XmlIOTests.SampleDatabase());
            using (var form = new MainForm())
            {
                form.Show();
                // OpenFile gets the temp path as its only argument, standing in for the file
                // dialog.
                typeof(MainForm).GetMethod("OpenFile", Private).Invoke(form, new object[] { path });
                // The database is read from the form's own field, so the test changes and checks
                // the same circuits the form shows.
                test(form, Get<AccsCircuitDatabase>(form, "_CircuitDatabase"));
                // CreateDelegate builds a delegate for MainForm_FormClosing on this form.
                // Delegates compare equal by target and method, so -= removes the form's own
                // subscription.
                form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "MainForm_FormClosing");
                form.Close();
            }
            File.Delete(path);
        }

        private static void Select(MainForm form, string address)
        {
            // Every item is set, so the matching one ends up the only selection; an address not in
            // the list deselects all.
            foreach (ListViewItem item in Get<ListView>(form, "lstCircuitList").Items)
                item.Selected = item.Text == address;
        }

        [Fact]
        public void OpenedFileFillsTheListInItsSortOrder()
        {
            WithOpenedSample((form, db) =>
            {
                ListView list = Get<ListView>(form, "lstCircuitList");
                // Device 1's relays come first, then device 2's, then the temperature monitor's
                // circuits. The second column holds each circuit's ID.
                Assert.Equal(new[] { "1-1", "1-2", "1-3", "1-4", "1-5", "2-1", "TM-A", "TM-B", "TM-C", "TM-D", "TM-E" },
                             list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Kitchen HWAT", list.Items[0].SubItems[1].Text);
                // With no circuit selected yet, the editor tabs are disabled.
                Assert.False(Get<TabControl>(form, "tabControl").Enabled);
            });
        }

        [Fact]
        public void SelectedCircuitFillsTheEditorByItsModeAndTakesEdits()
        {
            WithOpenedSample((form, db) =>
            {
                Circuit hwat = XmlIOTests.Find(db, 1, 1);
                // Selecting 1-3 shows the RGSM group and removes the Alarms tab from TabPages
                // rather than just hiding it.
                Select(form, "1-3");
                Assert.True(Get<GroupBox>(form, "gbxRgsmControl").Visible);
                Assert.DoesNotContain(Get<TabPage>(form, "tpgAlarms"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());

                Select(form, "1-1");
                Assert.Same(hwat, Get<Circuit>(form, "_CurrentCircuit"));
                Assert.Equal("Kitchen HWAT", Get<TextBox>(form, "txtID").Text);
                Assert.Equal("120", Get<TextBox>(form, "txtMaintain").Text);
                Assert.True(Get<GroupBox>(form, "gbxHWAT").Visible);
                Assert.False(Get<GroupBox>(form, "gbxRgsmControl").Visible);
                Assert.False(Get<GroupBox>(form, "gbxFailSafe").Visible);
                Assert.DoesNotContain(Get<TabPage>(form, "tpgVoltage"), Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
                // Selecting and then leaving 1-3 did not change its ID.
                Assert.Equal("ID 1-3", XmlIOTests.Find(db, 1, 3).ID);

                // A typed ID reaches both the circuit and its list row at once, with no WriteValue
                // call.
                Get<TextBox>(form, "txtID").Text = "Boiler";
                Assert.Equal("Boiler", hwat.ID);
                Assert.Equal("Boiler", Get<ListViewItem>(form, "_CurrentListViewItem").SubItems[1].Text);
            });
        }

        [Fact]
        public void TemperatureMonitorSelectedFirstShowsItsCircuitMode()
        {
            WithOpenedSample((form, db) =>
            {
                Select(form, "TM-A");
                // TM-A is the first circuit selected after opening, so the box must be filled from
                // TM-A itself.
                Assert.Equal(XmlIOTests.Find(db, 100, 1).CircuitMode, Get<ComboBox>(form, "cbxCircuitMode").SelectedValue);
            });
        }

        [Fact]
        public void CelsiusShowsConvertedValuesAndStoresFahrenheit()
        {
            WithOpenedSample((form, db) =>
            {
                Select(form, "1-1");
                // Calls the units handler with the Celsius menu item as sender, as a click on that
                // item would.
                typeof(MainForm).GetMethod("tspTemperatureUnits_Click", Private).Invoke(form, new object[] { Get<ToolStripMenuItem>(form, "tspCelsius"), EventArgs.Empty });
                TextBox maintain = Get<TextBox>(form, "txtMaintain");
                // 120 °F is (120 − 32) × 5 / 9 = 48.89 °C, which is shown rounded as 49.
                Assert.Equal("49", maintain.Text);
                // Limits tied to the 120 °F (48.89 °C) maintain are absolute temperatures.
                ToolTip tips = Get<ToolTip>(form, "toolTip");
                Assert.Equal("4 to 49°C", tips.GetToolTip(Get<TextBox>(form, "txtLowTempAlarm")));
                Assert.StartsWith("52 to ", tips.GetToolTip(Get<TextBox>(form, "txtHighTempAlarm")));

                // Mono writes a binding back only once its box has been shown.
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "tpgTempValues");

                maintain.Text = "50";
                // WriteValue pushes the text into the circuit: 50 °C × 9 / 5 + 32 = 122 °F is
                // stored.
                maintain.DataBindings[0].WriteValue();
                Assert.Equal(122, XmlIOTests.Find(db, 1, 1).MaintainTemperature);

                Select(form, "1-3");
                // After the switch, the RGSM override limits of 1-3 are also given in Celsius.
                Assert.Equal("4 to 32°C", tips.GetToolTip(Get<TextBox>(form, "txtRgsmHighTempOverride")));
            });
        }

        private static void Invoke(MainForm form, string handler)
        {
            // The handler gets a null sender and empty event arguments.
            typeof(MainForm).GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void UnassignedCircuitIsClearedAndHiddenFromTheList()
        {
            // The Delete key asks first (a message box); the Unassign button clears the same way.
            WithOpenedSample((form, db) =>
            {
                Select(form, "1-2");
                // Acts on the selected 1-2: its mode is unassigned but its ID stays.
                Invoke(form, "tspUnassign_Click");
                Circuit pipe = XmlIOTests.Find(db, 1, 2);
                Assert.Equal(ControlModes.Unassigned, pipe.ControlMode);
                Assert.Equal("ID 1-2", pipe.ID);

                // Hiding unassigned circuits drops 1-2 along with 1-4 and 1-5, which the sample
                // leaves unassigned, so 11 rows become 8.
                Get<CheckBox>(form, "chkHideUnassigned").Checked = true;
                Assert.Equal(new[] { "1-1", "1-3", "2-1", "TM-A", "TM-B", "TM-C", "TM-D", "TM-E" },
                             Get<ListView>(form, "lstCircuitList").Items.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void OwnSensorChosenInSlotBMovesToSlotAWithTheModesMode()
        {
            WithOpenedSample((form, db) =>
            {
                Circuit pipe = XmlIOTests.Find(db, 1, 2);
                Select(form, "1-2");
                // Showing the RTD tab first lets the combo box choices below write through their
                // bindings.
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "tpgRtds");
                // Address 1 is the device that circuit 1-2 itself belongs to.
                Get<ComboBox>(form, "cbxRtdAddrB").SelectedValue = 1;
                // Slot B holds another mode than the one slot A takes for PASC.
                pipe.RtdB.TempControlMode = RtdControlModes.LineControl;
                Get<ComboBox>(form, "cbxRtdNumB").SelectedValue = 2;

                // The chosen sensor 2 of address 1 lands in slot A, and slot B ends at address 33,
                // number 7. Slot A takes ambient control although line control was set in slot B.
                Assert.Equal(new[] { 1, 2, 33, 7 }, new[] { pipe.RtdA.Address, pipe.RtdA.Number, pipe.RtdB.Address, pipe.RtdB.Number });
                Assert.Equal(RtdControlModes.AmbientControl, pipe.RtdA.TempControlMode);
            });
        }

        [Fact]
        public void CopyToAndPasteFillOnlyUnassignedRelaysWithTheSettings()
        {
            WithOpenedSample((form, db) =>
            {
                Circuit frost = XmlIOTests.Find(db, 1, 3);
                // Makes 1-3 a frost-heave circuit with a variable setpoint and the Monday schedule
                // of 2-1; the copies below are compared against these settings.
                frost.ControlMode = ControlModes.FrostHeave;
                frost.SetpointMode = SetpointModes.Variable;
                frost.MondaySchedule = XmlIOTests.Find(db, 2, 1).MondaySchedule;
                Select(form, "1-3");
                using (var timer = new Timer { Interval = 50 })
                {
                    // The Copy To dialog opens modally: the timer checks relays 1-4 and 1-5 and moves them.
                    timer.Tick += (s, e) =>
                    {
                        CopyCircuitForm dlg = Application.OpenForms.OfType<CopyCircuitForm>().FirstOrDefault();
                        if (dlg == null)
                            return;
                        timer.Stop();
                        foreach (ListViewItem item in ((ListView)dlg.Controls["lstAvailableRelays"]).Items)
                            item.Checked = true;
                        ((Button)dlg.Controls["btnAdd"]).PerformClick();
                        ((Button)dlg.Controls["btnOK"]).PerformClick();
                    };
                    timer.Start();
                    // The handler stays in the modal Copy To dialog until the timer's OK closes
                    // it.
                    Invoke(form, "btnCopyCircuit_Click");
                }
                // Clearing 1-2 makes it a paste target, while 1-1 keeps HWAT even though it is
                // selected too.
                XmlIOTests.Find(db, 1, 2).Clear();
                // Copies the settings of 1-3, which is still selected.
                Invoke(form, "tspCopy_Click");
                foreach (ListViewItem item in Get<ListView>(form, "lstCircuitList").Items)
                    item.Selected = item.Text == "1-1" || item.Text == "1-2";
                Invoke(form, "tspPaste_Click");

                Assert.Equal(ControlModes.Hwat, XmlIOTests.Find(db, 1, 1).ControlMode);
                foreach (int relay in new[] { 2, 4, 5 })
                {
                    Circuit copy = XmlIOTests.Find(db, 1, relay);
                    Assert.Equal(ControlModes.FrostHeave, copy.ControlMode);
                    Assert.Equal(SetpointModes.Variable, copy.SetpointMode);
                    Assert.Equal(frost.MondaySchedule, copy.MondaySchedule);
                    // Each copy gets the ID "Copy of Circuit 1-3" instead of keeping its own.
                    Assert.Equal("Copy of Circuit 1-3", copy.ID);
                }
            });
        }

        [Fact]
        public void SelectingCircuitsChangesNothing()
        {
            WithOpenedSample((form, db) =>
            {
                Circuit c910 = XmlIOTests.Find(db, 2, 1);
                c910.RtdC.Address = 2;
                c910.RtdC.Number = 3;
                // 2-1 gets sensor 3 of address 2 in slot C, and the change flag is reset
                // afterwards, so any write made by the selections below shows up.
                db.ResetDataChanged();
                // The order passes through circuits of several modes and returns to 2-1, which
                // refills its boxes a second time.
                foreach (string address in new[] { "2-1", "1-3", "1-2", "1-1", "TM-A", "1-4", "2-1" })
                    Select(form, address);
                Assert.False(db.DataChanged);
                Assert.Equal(3, c910.RtdC.Number);
            });
        }

        [Fact]
        public void ChosenSnowMeltingModeIsTakenWithItsOptions()
        {
            WithOpenedSample((form, db) =>
            {
                Select(form, "1-4");
                // Choosing the mode in the box writes it to 1-4 and shows the RGSM group with
                // 1-4's own values.
                Get<ComboBox>(form, "cbxControlMode").SelectedValue = ControlModes.SnowMelting;
                Circuit circuit = XmlIOTests.Find(db, 1, 4);
                Assert.Equal(ControlModes.SnowMelting, circuit.ControlMode);
                Assert.True(Get<GroupBox>(form, "gbxRgsmControl").Visible);
                Assert.Equal(circuit.RgsmControlMode, Get<ComboBox>(form, "cbxRgsmControlMode").SelectedValue);
                Assert.Equal("55", Get<TextBox>(form, "txtRgsmHighTempOverride").Text);
            });
        }

        [Fact]
        public void ChosenModeShowsTheCircuitsValues()
        {
            WithOpenedSample((form, db) =>
            {
                // Selecting 1-1 first fills the boxes with HWAT values, so the check below proves
                // that 1-4's own values replace them.
                Select(form, "1-1");
                Select(form, "1-4");
                Get<ComboBox>(form, "cbxControlMode").SelectedValue = ControlModes.PipeFreeze;
                Circuit pipe = XmlIOTests.Find(db, 1, 4);
                Assert.Equal(pipe.TemperatureControlMode, Get<ComboBox>(form, "cbxTempControlMode").SelectedValue);
                Assert.Equal(pipe.MaintainTemperature.ToString(), Get<TextBox>(form, "txtMaintain").Text);
            });
        }

        [Fact]
        public void ValidatingTheShownBoxesAsCloseDoesChangesNothing()
        {
            WithOpenedSample((form, db) =>
            {
                db.ResetDataChanged();
                Select(form, "1-1");
                // ValidateChildren raises Validating on the child controls. Here it runs on 1-1
                // with no tab chosen, again with the temperature tab shown, and on 1-3, and none
                // of these may set DataChanged.
                form.ValidateChildren();
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "tpgTempValues");
                form.ValidateChildren();
                Select(form, "1-3");
                form.ValidateChildren();
                Assert.False(db.DataChanged);
            });
        }
    }
}
