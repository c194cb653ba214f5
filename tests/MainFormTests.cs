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
                typeof(MainForm).GetMethod("OpenFile", Private).Invoke(form, new object[] { path });
                test(form, Get<AccsCircuitDatabase>(form, "_CircuitDatabase"));
                form.FormClosing -= (FormClosingEventHandler)Delegate.CreateDelegate(typeof(FormClosingEventHandler), form, "MainForm_FormClosing");
                form.Close();
            }
            File.Delete(path);
        }

        private static void Select(MainForm form, string address)
        {
            foreach (ListViewItem item in Get<ListView>(form, "lstCircuitList").Items)
                item.Selected = item.Text == address;
        }

        [Fact]
        public void OpenedFileFillsTheListInItsSortOrder()
        {
            WithOpenedSample((form, db) =>
            {
                ListView list = Get<ListView>(form, "lstCircuitList");
                Assert.Equal(new[] { "1-1", "1-2", "1-3", "1-4", "1-5", "2-1", "TM-A", "TM-B", "TM-C", "TM-D", "TM-E" },
                             list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Kitchen HWAT", list.Items[0].SubItems[1].Text);
                Assert.False(Get<TabControl>(form, "tabControl").Enabled);
            });
        }

        [Fact]
        public void SelectedCircuitFillsTheEditorByItsModeAndTakesEdits()
        {
            WithOpenedSample((form, db) =>
            {
                Circuit hwat = XmlIOTests.Find(db, 1, 1);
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
                Assert.Equal("ID 1-3", XmlIOTests.Find(db, 1, 3).ID);

                Get<TextBox>(form, "txtID").Text = "Boiler";
                Assert.Equal("Boiler", hwat.ID);
                Assert.Equal("Boiler", Get<ListViewItem>(form, "_CurrentListViewItem").SubItems[1].Text);
            });
        }

        [Fact]
        public void CelsiusShowsConvertedValuesAndStoresFahrenheit()
        {
            WithOpenedSample((form, db) =>
            {
                Select(form, "1-1");
                typeof(MainForm).GetMethod("tspTemperatureUnits_Click", Private).Invoke(form, new object[] { Get<ToolStripMenuItem>(form, "tspCelsius"), EventArgs.Empty });
                TextBox maintain = Get<TextBox>(form, "txtMaintain");
                Assert.Equal("49", maintain.Text);

                // Mono writes a binding back only once its box has been shown.
                Get<TabControl>(form, "tabControl").SelectedTab = Get<TabPage>(form, "tpgTempValues");

                maintain.Text = "50";
                maintain.DataBindings[0].WriteValue();
                Assert.Equal(122, XmlIOTests.Find(db, 1, 1).MaintainTemperature);
            });
        }
    }
}
