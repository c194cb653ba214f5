using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;

namespace Printing
{
    /// <summary>
    /// This class allows users to print formatted text for rule reports and the summary report.
    /// </summary>
    public class PrintEngine : PrintDocument
    {
        /// <summary>
        /// Used only in the header text; set it through the FileName property so the header is
        /// rebuilt with it.
        /// </summary>
        string _FileName;
        string _LastModifiedDate;

        /// <summary>
        /// The report body is an ordered list of IPrintPrimitive objects, replayed from the start
        /// on each print run.
        /// </summary>
        ArrayList _printScript = new ArrayList();
        ArrayList _headerScript = new ArrayList();
        ArrayList _footerScript = new ArrayList();

        int _pageNum;
        int _numPages;

        /// <summary>
        /// Index of the last primitive already consumed; OnPrintPage resumes after it, so each page
        /// continues where the previous one stopped.
        /// </summary>
        int _primitiveIndex = -1;

        public Font PrintFont = new Font("Arial", 10);
        public Font BoldFont = new Font("Arial", 10, FontStyle.Bold);
        public Brush PrintBrush = Brushes.Black;

        /// <summary>
        /// This default constructor creates an Engine for printing.
        /// </summary>
        public PrintEngine()
            : base()
        {
        }

        /// <summary>
        /// Null until FileName or LastModifiedDate is set; OnPrintPage dereferences both Header and
        /// Footer, so one of those setters must run before printing.
        /// </summary>
        public PrintElement Header;
        public PrintElement Footer;
        /// <summary>
        /// This method displays the Print Preview Dialog.
        /// </summary>
        public void ShowPreview()
        {
            using (PrintPreviewDialog printPreview = new PrintPreviewDialog())
            {
                printPreview.Height = 600;
                printPreview.Width = 800;
                printPreview.UseAntiAlias = true;
                printPreview.Document = this;
                printPreview.ShowDialog();
            }
        }

        /// <summary>
        /// This method displays the Print Dialog.
        /// </summary>
        public void ShowPrintDialog()
        {
            PrintDialog printDialog = new PrintDialog();
            // Seeds the dialog with the current settings so earlier choices are kept if the user
            // only confirms.
            printDialog.PrinterSettings = PrinterSettings;
            printDialog.Document = this;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                PrinterSettings = printDialog.PrinterSettings;
                Print();
            }
        }

        /// <summary>
        /// This method displays a dialog allowing page setup. 
        /// </summary>
        public void ShowPageSettings()
        {
            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            // The dialog edits this same PageSettings object, so changes can reach the document
            // even before the OK check below.
            pageSetupDialog.PageSettings = DefaultPageSettings;
            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                DefaultPageSettings = pageSetupDialog.PageSettings;
            }
        }

        /// <summary>
        /// This method clears the currently prepared report.
        /// </summary>
        public void Clear()
        {
            // Only the body is cleared; the header, footer, file name and date stay as set.
            _printScript.Clear();
        }

        /// <summary>
        /// This method adds text to the document.
        /// Default font is Arial 10.
        /// </summary>
        /// <param name="text">The text to add to the report.</param>
        public void AddText(string text)
        {
            AddPrimitive(new PrintPrimitiveText(text));
        }

        /// <summary>
        /// This method adds a piece of formatted text to the document.
        /// </summary>
        /// <param name="text">The text to add to the report.</param>
        /// <param name="font">The font to add the text in.</param>
        public void AddText(string text, Font font)
        {
            AddPrimitive(new PrintPrimitiveText(text, font));
        }

        /// <summary>
        /// This method adds a caption and piece of data to the document.
        /// </summary>
        /// <param name="dataName">The caption to display in the report</param>
        /// <param name="dataValue">The data to add to the report.</param>
        public void AddData(string dataName, string dataValue)
        {
            AddPrimitive(new PrintPrimitiveData(dataName, dataValue));
        }

        /// <summary>
        /// This method adds a heading to the document (Arial 14 Bold).
        /// </summary>
        /// <param name="text">The heading to add to the report.</param>
        public void AddHeading(string text)
        {
            AddPrimitive(new PrintPrimitiveText(text, new Font("Arial", 14, FontStyle.Bold)));
        }

        /// <summary>
        /// This method adds a subheading to the document (Arial 10 Bold Underline).
        /// </summary>
        /// <param name="text">The subheading to add to the report.</param>
        public void AddSubHeading(string text)
        {
            AddPrimitive(new PrintPrimitiveText(text, new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline)));
        }

        /// <summary>
        /// This method adds a rule to the document.
        /// </summary>
        public void AddHorizontalRule()
        {
            AddPrimitive(new PrintPrimitiveRule());
        }

        /// <summary>
        /// This method adds the capacity to print page breaks in the document.
        /// </summary>
        public void AddPageBreak()
        {
            AddPrimitive(new PrintPrimitivePageBreak());
        }

        /// <summary>
        /// This method adds the capacity to print blank lines in the document.
        /// </summary>
        public void AddBlankLine()
        {
            AddPrimitive(new PrintPrimitiveBlankLine());
        }

        /// <summary>
        /// Not the page header: this adds a 16 point bold title and a rule into the report body.
        /// </summary>
        public void AddHeader(string text)
        {
            AddText(text, new Font("Arial", 16, FontStyle.Bold));
            AddHorizontalRule();
        }

        /// <summary>
        /// This method adds a schedule to the document.
        /// </summary>
        /// <param name="schedule">An array of ScheduleModes</param>
        public void AddSchedule(AccsDatabase.ScheduleModes[] schedule)
        {
            AddPrimitive(new PrintPrimitiveSchedule(schedule));
        }

        /// <summary>
        /// This method adds a summary list item to the document.
        /// </summary>
        /// <param name="addressRelay">The address/relay in the form NNN.RRR.</param>
        /// <param name="id">The ID of the zone.</param>
        /// <param name="controlMode">The control mode of the zone.</param>
        /// <param name="rtds">A string of the RTD channels.</param>
        public void AddSummaryListLine(string addressRelay, string id, string controlMode, string rtds)
        {
            AddPrimitive(new PrintPrimitiveSummaryListItem(addressRelay, id, controlMode, rtds));
        }

        /// <summary>
        /// This method adds a device list item to the document.
        /// </summary>
        /// <param name="deviceAddress">The address of the device.</param>
        /// <param name="deviceType">The device type of the device.</param>
        /// <param name="relaysUsed">The relays used by the device.</param>
        /// <param name="rtdsUsed">The RTDs used by the device.</param>
        public void AddDeviceListLine(string deviceAddress, string deviceType, string relaysUsed, string rtdsUsed)
        {
            AddPrimitive(new PrintPrimitiveDeviceListItem(deviceAddress, deviceType, relaysUsed, rtdsUsed));
        }

        /// <summary>
        /// This method adds a device list heading to the document.
        /// </summary>
        public void AddDeviceListHeadingLine()
        {
            // Same column layout as the data rows, printed in bold so it lines up as a table
            // heading.
            AddPrimitive(new PrintPrimitiveDeviceListItem("Address", "Device Type", "Relays Used", "RTDs/EXTs Used", BoldFont));
        }

        /// <summary>
        /// This method adds a summary list heading to the document.
        /// </summary>
        public void AddSummaryHeadingLine()
        {
            AddPrimitive(new PrintPrimitiveSummaryListItem("Circuit", "ID", "Control Mode", "Assigned RTDs/EXTs", BoldFont));
        }

        /// <summary>
        /// This method sets the printing to column one for any subsequent calls.
        /// It nested, so a subsequent call to another column function will change the output.
        /// </summary>
        public void SetColumnOne()
        {
            AddPrimitive(new PrintPrimitiveColumnOne());
        }

        /// <summary>
        /// This method sets the printing to column two for any subsequent calls.
        /// It nested, so a subsequent call to another column function will change the output.
        /// </summary>
        public void SetColumnTwo()
        {
            AddPrimitive(new PrintPrimitiveColumnTwo());
        }

        /// <summary>
        /// This method sets the printing to one full column for any subsequent calls.
        /// It nested, so a subsequent call to another column function will change the output.
        /// </summary>
        public void SetColumnNone()
        {
            AddPrimitive(new PrintPrimitiveNoColumns());
        }

        /// <summary>
        /// Primitives are kept in call order, and that order is the print order.
        /// </summary>
        private void AddPrimitive(IPrintPrimitive printPrimitive)
        {
            _printScript.Add(printPrimitive);
        }

        /// <summary>
        /// Rebuilds both elements from scratch, so it runs again each time the file name or date
        /// changes.
        /// </summary>
        private void ConfigureHeaderFooter()
        {
            Header = new PrintElement();
            Header.AddPrimitive(new PrintPrimitiveLogo());
            Header.AddPrimitive(new PrintPrimitiveBlankLine());
            Header.AddPrimitive(new PrintPrimitiveBriderexHeading());
            Header.AddPrimitive(new PrintPrimitiveRule());
            // The tokens stay literal here and are swapped by ReplaceTokens at draw time, so one
            // element serves every page.
            Header.AddPrimitive(new PrintPrimitiveText(_FileName + " - Page [pagenum] of [numpages]"));
            Header.AddPrimitive(new PrintPrimitiveRule());
            // An empty text line gives a spacer of one measured line under the header rule.
            Header.AddPrimitive(new PrintPrimitiveText(""));

            Footer = new PrintElement();
            // The printed date is captured when the footer is built, not when the page is printed.
            string lastModifiedString = string.Format("Last Modified {0} | Printed {1}", _LastModifiedDate, DateTime.Today.ToShortDateString());
            // Only the major and minor numbers are shown, for example 3.2 for assembly version
            // 3.2.1.0.
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
            string versionString = string.Format("Software Version {0}", version);
            Footer.AddPrimitive(new PrintPrimitiveRule());
            Footer.AddPrimitive(new PrintPrimitiveText(lastModifiedString + " | " + versionString));
        }

        /// <summary>
        /// A null text gives an empty string, so primitives can pass unset text straight through.
        /// </summary>
        public string ReplaceTokens(string text)
        {
            if (text != null)
            {
                // For example, "Plan.ralnono - Page [pagenum] of [numpages]" on the second of five
                // pages becomes "Plan.ralnono - Page 2 of 5".
                text = text.Replace("[pagenum]", _pageNum.ToString());
                text = text.Replace("[numpages]", _numPages.ToString());
                return text;
            }
            else
                return string.Empty;
        }

        public string FileName
        {
            set
            {
                _FileName = value;
                ConfigureHeaderFooter();
            }
        }

        public string LastModifiedDate
        {
            set
            {
                _LastModifiedDate = value;
                ConfigureHeaderFooter();
            }
        }

        /// <summary>
        /// DevListCols is never assigned here and falls to the default case if reached.
        /// </summary>
        enum ColumnState { NoColumn, ColumnOne, ColumnTwo, DevListCols }

        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // A reset per print run is needed because preview and print reuse the same document;
            // without it a second run would start past the end of the script.
            _pageNum = 0;
            _numPages = 0;
            _primitiveIndex = -1;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            //calculate the number of pages
            if (_numPages == 0)
            {
                CalculateNumPages(e);
            }

            _pageNum = _pageNum + 1;

            //calculate how much space the header/footer take
            float headerHeight = Header.CalculateHeight(this, e.Graphics, e.MarginBounds);
            // The header is drawn first, at the top margin, and the body starts below its measured
            // height.
            Header.Draw(this, e.MarginBounds.Top, e.Graphics, e.MarginBounds);

            float footerHeight = Footer.CalculateHeight(this, e.Graphics, e.MarginBounds);
            // The footer is anchored so its last line ends at the bottom margin.
            Footer.Draw(this, e.MarginBounds.Bottom - footerHeight, e.Graphics, e.MarginBounds);

            //render the rest of the page
            Rectangle mainPageBounds = new Rectangle(e.MarginBounds.Left, (int)(e.MarginBounds.Top + headerHeight), e.MarginBounds.Width, (int)(e.MarginBounds.Height - footerHeight - headerHeight));
            // Both columns are half the margin width; column two starts at the horizontal
            // midpoint. For example, margins from 100 to 750 give a width of 325 each, with column
            // two starting at 425.
            Rectangle columnBounds = new Rectangle(e.MarginBounds.Left, mainPageBounds.Top, (e.MarginBounds.Width) / 2, mainPageBounds.Height);
            Rectangle column2Bounds = new Rectangle(((e.MarginBounds.Right - e.MarginBounds.Left) / 2) + e.MarginBounds.Left, mainPageBounds.Top, (e.MarginBounds.Width) / 2, mainPageBounds.Height);
            float yPos = mainPageBounds.Top;
            float columnYPos = mainPageBounds.Top;
            float column2YPos = mainPageBounds.Top;
            // The column state always restarts with full width on each page, even if the previous
            // page ended inside a column.
            ColumnState columnState = ColumnState.NoColumn;

            bool stopPrinting = false;
            // The pre-increment moves past the primitive that ended the previous page. A page
            // break is therefore consumed and not printed again; an element that would cross the
            // bottom of the body is handed back and starts the next page.
            while (++_primitiveIndex < _printScript.Count)
            {
                IPrintPrimitive nextPrimitive = (IPrintPrimitive)_printScript[_primitiveIndex];
                float calculatedElementHeight = 0;

                // A page break ends the page even when it is the last primitive, so a trailing
                // break yields an extra empty page.
                if (nextPrimitive is PrintPrimitivePageBreak)
                {
                    stopPrinting = true;
                    break;
                }
                else if (nextPrimitive is PrintPrimitiveColumnOne)
                {
                    columnState = ColumnState.ColumnOne;
                }
                else if (nextPrimitive is PrintPrimitiveColumnTwo)
                {
                    columnState = ColumnState.ColumnTwo;
                }
                else if (nextPrimitive is PrintPrimitiveNoColumns)
                {
                    columnState = ColumnState.NoColumn;
                }

                // An element that would cross the bottom of the body is left for the next page,
                // unless it is the first on this page and taller than the whole body.
                float elementTop = columnState == ColumnState.ColumnOne ? columnYPos : columnState == ColumnState.ColumnTwo ? column2YPos : yPos;
                if (elementTop > mainPageBounds.Top && elementTop + nextPrimitive.CalculateHeight(this, e.Graphics, columnState == ColumnState.NoColumn ? mainPageBounds : columnBounds) > mainPageBounds.Bottom)
                {
                    --_primitiveIndex;
                    stopPrinting = true;
                    break;
                }

                // Marker primitives fall through to this switch and measure 0, so they draw
                // nothing and move nothing.
                switch (columnState)
                {
                    case ColumnState.NoColumn:
                        nextPrimitive.Draw(this, yPos, e.Graphics, mainPageBounds);
                        calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, mainPageBounds);
                        yPos += calculatedElementHeight;
                        // Full-width content pulls both column cursors down to the same line, so
                        // the next columns start below it.
                        columnYPos = yPos;
                        column2YPos = yPos;
                        break;
                    case ColumnState.ColumnOne:
                        nextPrimitive.Draw(this, columnYPos, e.Graphics, columnBounds);
                        // The height is measured against the other column's bounds; both halves
                        // are the same width, so the result is the same.
                        calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, column2Bounds);
                        columnYPos += calculatedElementHeight;
                        // yPos tracks the lower of the two columns, so full-width content that
                        // follows clears both.
                        if (yPos < columnYPos)
                            yPos = columnYPos;
                        break;
                    case ColumnState.ColumnTwo:
                        nextPrimitive.Draw(this, column2YPos, e.Graphics, column2Bounds);
                        calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, columnBounds);
                        column2YPos += calculatedElementHeight;
                        if (yPos < column2YPos)
                            yPos = column2YPos;
                        break;
                    default:
                        break;
                }

                // Only an element taller than the whole body gets here past its bottom.
                if (yPos > mainPageBounds.Bottom)
                {
                    stopPrinting = true;
                    break;
                }
            }

            e.HasMorePages = stopPrinting;
        }

        /// <summary>
        /// This is a dry run of OnPrintPage's layout without drawing. It must stay in step with
        /// that loop, or [numpages] will disagree with the pages actually printed.
        /// </summary>
        private void CalculateNumPages(PrintPageEventArgs e)
        {
            bool stopPrinting = false;
            //this resets the primitive index so we can calulate the number of pages
            int primitiveIndex = -1;
            do
            {
                stopPrinting = false;
                _numPages++;

                //calculate how much space the header/footer take
                float headerHeight = Header.CalculateHeight(this, e.Graphics, e.MarginBounds);
                float footerHeight = Footer.CalculateHeight(this, e.Graphics, e.MarginBounds);

                //render the rest of the page
                Rectangle mainPageBounds = new Rectangle(e.MarginBounds.Left, (int)(e.MarginBounds.Top + headerHeight), e.MarginBounds.Width, (int)(e.MarginBounds.Height - footerHeight - headerHeight));
                Rectangle columnBounds = new Rectangle(e.MarginBounds.Left, mainPageBounds.Top, (e.MarginBounds.Width) / 2, mainPageBounds.Height);
                Rectangle column2Bounds = new Rectangle(((e.MarginBounds.Right - e.MarginBounds.Left) / 2) + e.MarginBounds.Left, mainPageBounds.Top, (e.MarginBounds.Width) / 2, mainPageBounds.Height);
                float yPos = mainPageBounds.Top;
                float columnYPos = mainPageBounds.Top;
                float column2YPos = mainPageBounds.Top;
                ColumnState columnState = ColumnState.NoColumn;

                while (++primitiveIndex < _printScript.Count)
                {
                    IPrintPrimitive nextPrimitive = (IPrintPrimitive)_printScript[primitiveIndex];
                    float calculatedElementHeight = 0;

                    if (nextPrimitive is PrintPrimitivePageBreak)
                    {
                        stopPrinting = true;
                        break;
                    }
                    else if (nextPrimitive is PrintPrimitiveColumnOne)
                    {
                        columnState = ColumnState.ColumnOne;
                    }
                    else if (nextPrimitive is PrintPrimitiveColumnTwo)
                    {
                        columnState = ColumnState.ColumnTwo;
                    }
                    else if (nextPrimitive is PrintPrimitiveNoColumns)
                    {
                        columnState = ColumnState.NoColumn;
                    }

                    float elementTop = columnState == ColumnState.ColumnOne ? columnYPos : columnState == ColumnState.ColumnTwo ? column2YPos : yPos;
                    if (elementTop > mainPageBounds.Top && elementTop + nextPrimitive.CalculateHeight(this, e.Graphics, columnState == ColumnState.NoColumn ? mainPageBounds : columnBounds) > mainPageBounds.Bottom)
                    {
                        --primitiveIndex;
                        stopPrinting = true;
                        break;
                    }

                    switch (columnState)
                    {
                        case ColumnState.NoColumn:
                            calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, mainPageBounds);
                            yPos += calculatedElementHeight;
                            columnYPos = yPos;
                            column2YPos = yPos;
                            break;
                        case ColumnState.ColumnOne:
                            calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, column2Bounds);
                            columnYPos += calculatedElementHeight;
                            if (yPos < columnYPos)
                                yPos = columnYPos;
                            break;
                        case ColumnState.ColumnTwo:
                            calculatedElementHeight = nextPrimitive.CalculateHeight(this, e.Graphics, columnBounds);
                            column2YPos += calculatedElementHeight;
                            if (yPos < column2YPos)
                                yPos = column2YPos;
                            break;
                        default:
                            break;
                    }

                    if (yPos > mainPageBounds.Bottom)
                    {
                        stopPrinting = true;
                        break;
                    }
                }
            } while (stopPrinting); //stop printing = true means we need more pages to accomodate the space we tried to ouput
        }
    }
}
