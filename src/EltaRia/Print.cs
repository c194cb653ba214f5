namespace EltaRia
{
    /// <summary>
    /// Carries the progress messages of a transfer to whoever shows them.
    /// </summary>
    internal static class Print
    {
        /// <summary>
        /// Raised on the transfer's own thread; a form must marshal it to its own.
        /// </summary>
        public static event TextChangedEventHandler TextChanged;

        public static void OutputMsg(string text)
        {
            TextChangedEventHandler handler = TextChanged;
            if (handler != null)
            {
                handler(null, new TextChangedEventArgs(text));
            }
        }
    }
}
