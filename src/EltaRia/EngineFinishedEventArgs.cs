using System;

namespace EltaRia
{
    /// <summary>
    /// Tells the end of a transfer, and whether it failed.
    /// </summary>
    public class EngineFinishedEventArgs : EventArgs
    {
        private bool _Failed;

        public EngineFinishedEventArgs(bool failed)
        {
            _Failed = failed;
        }

        public bool Failed
        {
            get { return _Failed; }
        }
    }
}
