/*
 * Drives four dialogs by hand. Each test shows a form, finds child controls by name, sets their
 * values, clicks buttons with PerformClick and then reads the results the form exposes. Modal
 * dialogs opened by a click are answered from a Windows Forms timer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AccsDatabase;
using AccsScheduler;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class DialogTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls. A name that matches nothing throws
            // IndexOutOfRangeException on [0], and a control of another type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        [Fact]
        public void AddDeviceOffersFreeAddressesOfTheType()
        {
            using (var dlg = new AddDevice(new[] { 1, 33 }))
            {
                dlg.Show();
                ComboBox type = Find<ComboBox>(dlg, "cbxDeviceType");
                ComboBox address = Find<ComboBox>(dlg, "cbxAddress");
                // Range(2, 98) is 2 to 99; with 33 taken, 97 addresses are left.
                Assert.Equal(Enumerable.Range(2, 98).Where(a => a != 33), address.Items.Cast<int>());

                type.SelectedItem = DeviceTypes.RMM2;
                // For RMM2 the list narrows to 32 to 47, since Range(34, 14) ends at 47, and the
                // used 33 is still left out.
                Assert.Equal(new[] { 32 }.Concat(Enumerable.Range(34, 14)), address.Items.Cast<int>());
                address.SelectedItem = 40;
                Click(dlg, "btnOK");

                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(40, dlg.Address);
                Assert.Equal(DeviceTypes.RMM2, dlg.DeviceType);
            }
        }

        [Fact]
        public void DeviceListGivesChangesAndCancelKeepsDevices()
        {
            var db = new AccsCircuitDatabase();
            db.DeviceList.Add(new Device(1, DeviceTypes.PCM));
            db.DeviceList.Add(new Device(2, DeviceTypes.C910));
            db.DeviceList.CommitChanges();
            using (var form = new DeviceListForm(db.DeviceList))
            using (var timer = new Timer { Interval = 50 })
            {
                form.Show();
                // The AddDevice dialog opens modally: the timer takes its first free address.
                timer.Tick += (s, e) =>
                {
                    // A Windows Forms timer ticks on the UI thread, and that thread keeps running
                    // the modal dialog's message loop. The tick therefore fires while the click on
                    // btnAdd is still inside the dialog. Stopping the timer before the click keeps
                    // a later tick from clicking again.
                    AddDevice dlg = Application.OpenForms.OfType<AddDevice>().FirstOrDefault();
                    if (dlg != null)
                    {
                        timer.Stop();
                        Click(dlg, "btnOK");
                    }
                };
                timer.Start();
                Click(form, "btnAdd");
                // Devices 1 and 2 exist, so the added device takes address 3. The first row is
                // taken to be device 1, which is then removed.
                Find<ListView>(form, "lstDevices").Items[0].Selected = true;
                Click(form, "btnRemove");
                Click(form, "btnOK");

                Assert.Equal(new[] { 3 }, form.AdditionList);
                Assert.Equal(new[] { 1 }, form.RemovalList);

                Click(form, "btnCancel");
                form.Close();
            }

            // After Cancel, the database's own list still has devices 1 and 2 and no 3, even
            // though the form reported both edits.
            Assert.Equal(2, db.DeviceList.Count);
            Assert.NotNull(db.DeviceList.Find(1));
            Assert.Null(db.DeviceList.Find(3));
        }

        [Fact]
        public void SchedulerSetsAndCopiesADay()
        {
            var schedule = new ScheduleModes[7, 48];
            using (var form = new Scheduler(schedule, Scheduler.HeaterType.HWAT_R2, "1-1"))
            {
                form.Show();
                Find<ComboBox>(form, "cbxDay").SelectedItem = DayOfWeek.Monday;
                // Slots 14 through 17 inclusive get HeatCycle, and the neighbouring slots 13 and
                // 18 must stay Off. The day index is (int)DayOfWeek, with Sunday as 0.
                Find<ComboBox>(form, "cbxStart").SelectedIndex = 14;
                Find<ComboBox>(form, "cbxEnd").SelectedIndex = 17;
                Find<ComboBox>(form, "cbxMode").SelectedItem = SchedulerWeek.Mode.HeatCycle;
                Click(form, "btnSchedule");
                // Item index (int)DayOfWeek.Wednesday, which is 3, receives Monday's schedule;
                // Tuesday is not ticked and keeps Off.
                Find<CheckedListBox>(form, "clbCopyDays").SetItemChecked((int)DayOfWeek.Wednesday, true);
                Click(form, "btnCopy");
                Click(form, "btnOK");

                ScheduleModes[,] result = form.Schedule;
                foreach (DayOfWeek day in new[] { DayOfWeek.Monday, DayOfWeek.Wednesday })
                {
                    Assert.Equal(ScheduleModes.Off, result[(int)day, 13]);
                    Assert.Equal(ScheduleModes.HeatCycle, result[(int)day, 14]);
                    Assert.Equal(ScheduleModes.HeatCycle, result[(int)day, 17]);
                    Assert.Equal(ScheduleModes.Off, result[(int)day, 18]);
                }
                Assert.Equal(ScheduleModes.Off, result[(int)DayOfWeek.Tuesday, 14]);
            }
        }

        [Fact]
        public void SchedulerCancelKeepsScheduleAndY2HasNoHeatCycle()
        {
            var schedule = new ScheduleModes[7, 48];
            using (var form = new Scheduler(schedule, Scheduler.HeaterType.HWAT_Y2, "1-1"))
            {
                form.Show();
                ComboBox mode = Find<ComboBox>(form, "cbxMode");
                // The mode list for a Y2 cable leaves out HeatCycle, which R2 offered in the test
                // above.
                Assert.DoesNotContain(SchedulerWeek.Mode.HeatCycle, mode.Items.Cast<SchedulerWeek.Mode>());
                mode.SelectedItem = SchedulerWeek.Mode.Economy;
                Click(form, "btnSchedule");
                Click(form, "btnCancel");

                // Cancel gives back the very array passed in, and its Sunday slot 0 is still Off.
                Assert.Same(schedule, form.Schedule);
                Assert.Equal(ScheduleModes.Off, schedule[0, 0]);
            }
        }

        [Fact]
        public void SiteDocFormGivesEditedFields()
        {
            // A new file's site documentation has no date yet.
            var site = new SiteDocumentataion { SiteName = "Plant", LastModified = "01/02/2020" };
            using (var form = new SiteDocForm(site))
            {
                form.Show();
                Find<TextBox>(form, "txtSiteName").Text = "North Plant";
                Find<TextBox>(form, "txtExtension").Text = "12";
                Find<TextBox>(form, "txtNotes").Text = "Roof";
                // OK stamps Date with today, while LastModified keeps the value it was given.
                Click(form, "btnOK");

                SiteDocumentataion result = form.SiteDocumentation;
                Assert.Equal("North Plant", result.SiteName);
                Assert.Equal("12", result.TelephoneExt);
                Assert.Equal("Roof", result.Notes);
                Assert.Equal(DateTime.Today, result.Date);
                Assert.Equal("01/02/2020", result.LastModified);
            }
        }
    }
}
