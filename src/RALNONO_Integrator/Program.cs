namespace RALNONO_Integrator
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Main Program for RALNONO-30 Integrator
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread] 
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();

            // Any argument, option or path, takes the command-line route; with no arguments the
            // form is shown normally through Application.Run.
            Boolean hasArguments = (args.Length != 0);
            if (hasArguments)
            {
                // special options first
                bool quickExit = false;
                bool backfill = false;
                bool redundancy = false;
                // Options are scanned in a first pass so their position among the arguments does
                // not matter.
                foreach (String one in args) 
                {
                    if (one == "-quickexit") quickExit = true;
                    else if (one == "-backfill") backfill = true;
                    else if (one == "-redundancy") redundancy = true;
                }
                // Application.Exit only posts a quit to message loops, and none is running yet, so
                // execution still falls through to the import below.
                if (quickExit) Application.Exit();

                // Every argument not starting with "-" is taken as the file path; with several,
                // the last one wins.
                foreach (String one in args) 
                {
                    if (!one.StartsWith("-")) mainForm._CurrentFilePath = one;
                }
                // The import and the optional passes run before the window is shown; with
                // -quickexit it is never shown, and Main returns when they finish.
                // A file that did not load is left as it was.
                bool loaded = mainForm.ImportFile();
                if (backfill && loaded) mainForm.BackfillBuses();
                if (redundancy && loaded) mainForm.RecalculatePrimaries();
                mainForm.Activated += new EventHandler(MainForm_Activated);
                if (!quickExit) Application.Run(mainForm);
            }
            else
            {
                mainForm.Activated += new EventHandler(MainForm_Activated);
                Application.Run(mainForm);
            }
        }

        /// <summary>
        /// Brings the main window to the front once it has been activated
        /// </summary>
        static void MainForm_Activated(object sender, EventArgs e)
        {
            // Blocks the UI thread for one second on every activation before bringing the window
            // to the front.
            System.Threading.Thread.Sleep(1000);
            ((MainForm)sender).Activate();
        }
    }
}
