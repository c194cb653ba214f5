using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using AccsDatabase;
using Printing;
using Xunit;

namespace RALNONO_Integrator.Tests
{
    public class PrintTemplateTests
    {
        /// <summary>
        /// Runs the engine's own page loop onto 100 dpi letter pages, as a print controller does;
        /// Mono's PreviewPrintController refuses to start when no printer is installed.
        /// </summary>
        sealed class PagedEngine : PrintEngine
        {
            public List<Bitmap> PrintPages()
            {
                var pages = new List<Bitmap>();
                PrintPageEventArgs e;
                OnBeginPrint(new PrintEventArgs());
                do
                {
                    var page = new Bitmap(850, 1100);
                    page.SetResolution(100, 100);
                    Graphics graphics = Graphics.FromImage(page);
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    OnPrintPage(e);
                    pages.Add(page);
                } while (e.HasMorePages);
                return pages;
            }
        }

        static PagedEngine Build(AccsCircuitDatabase db)
        {
            var engine = new PagedEngine();
            engine.FileName = "Sample.xml";
            // The header's logo is read from the application folder, which under the test host
            // is the SDK's, so the pages are printed without the header.
            engine.Header = new PrintElement();
            PrintTemplate.BuildPrintDocument(db, engine);
            return engine;
        }

        static ArrayList Script(PrintEngine engine)
        {
            return (ArrayList)typeof(PrintEngine).GetField("_printScript", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
        }

        [Fact]
        public void ReportPrintsMorePagesForMoreCircuits()
        {
            AccsCircuitDatabase db = XmlIOTests.SampleDatabase();
            PagedEngine engine = Build(db);
            int pages = engine.PrintPages().Count;
            Assert.True(pages > 1);

            XmlIOTests.Find(db, 1, 4).ControlMode = ControlModes.FuelOil;
            PrintTemplate.BuildPrintDocument(db, engine);
            Assert.True(engine.PrintPages().Count > pages);
        }

        /// <summary>
        /// Mono's preview control wraps its controller in a PrintControllerWithStatusDialog on the
        /// document and keeps any such controller it finds there; the print dialog wraps the one it
        /// finds. A rebuilt report must not carry the earlier run's controller into the next one.
        /// </summary>
        [Fact]
        public void RebuiltReportDropsTheControllerOfAnEarlierPreview()
        {
            AccsCircuitDatabase db = XmlIOTests.SampleDatabase();
            PagedEngine engine = Build(db);
            engine.PrintController = new System.Windows.Forms.PrintControllerWithStatusDialog(new PreviewPrintController());
            PrintTemplate.BuildPrintDocument(db, engine);
            Assert.IsType<StandardPrintController>(engine.PrintController);
        }

        [Fact]
        public void PagesKeepTheTitleOnOneLineAndTheBodyAboveTheFooter()
        {
            // Margins of 1.5 inch at the sides, as Page Setup may give.
            var titleBounds = new Rectangle(150, 100, 550, 900);
            var title = new Bitmap(850, 300);
            title.SetResolution(100, 100);
            Graphics graphics = Graphics.FromImage(title);
            graphics.Clear(Color.White);
            var heading = new PrintPrimitiveBriderexHeading();
            heading.Draw(new PagedEngine(), titleBounds.Top, graphics, titleBounds);
            for (int y = titleBounds.Top + (int)heading.CalculateHeight(new PagedEngine(), graphics, titleBounds) + 1; y < title.Height; y++)
                for (int x = 0; x < title.Width; x++)
                    Assert.Equal(Color.White.ToArgb(), title.GetPixel(x, y).ToArgb());

            var margins = new Rectangle(100, 100, 650, 900);
            AccsCircuitDatabase db = XmlIOTests.SampleDatabase();
            for (int address = 3; address <= 60; address++)
                if (address != 33)
                    db.Circuits.Add(new Device(address, DeviceTypes.PCM));
            PagedEngine engine = Build(db);
            List<Bitmap> pages = engine.PrintPages();
            Assert.Equal(pages.Count, (int)typeof(PrintEngine).GetField("_numPages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine));

            // Below the body only the footer is drawn, as on a page with no body.
            engine.Clear();
            Bitmap footerOnly = engine.PrintPages()[0];
            int footerTop = margins.Bottom - (int)engine.Footer.CalculateHeight(engine, Graphics.FromImage(footerOnly), margins);
            foreach (Bitmap page in pages)
                for (int y = footerTop; y < page.Height; y++)
                    for (int x = 0; x < page.Width; x++)
                        Assert.Equal(footerOnly.GetPixel(x, y).ToArgb(), page.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void OnlyAssignedCircuitsGetSettings()
        {
            AccsCircuitDatabase db = XmlIOTests.SampleDatabase();
            int sections = 0;
            foreach (object primitive in Script(Build(db)))
            {
                if (primitive is PrintPrimitiveData data && data.Caption == "Control Mode: ")
                    sections++;
            }
            Assert.Equal(db.Circuits.Count - db.UnassignedCircuits.Count, sections);
        }

        [Fact]
        public void VariableScheduleCircuitPrintsSevenDays()
        {
            int days = 0;
            foreach (object primitive in Script(Build(XmlIOTests.SampleDatabase())))
            {
                if (primitive is PrintPrimitiveSchedule)
                    days++;
            }
            Assert.Equal(7, days);
        }
    }
}
