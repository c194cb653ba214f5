namespace EltaRia
{
    /// <summary>
    /// Tells the end of a transfer.
    /// </summary>
    internal static class XML
    {
        /// <summary>
        /// Raised on the transfer's own thread.
        /// </summary>
        public static event EngineFinishedEventHandler Finished;

        public static void OnFinished(bool failed)
        {
            EngineFinishedEventHandler handler = Finished;
            if (handler != null)
            {
                handler(null, new EngineFinishedEventArgs(failed));
            }
        }
    }
}
