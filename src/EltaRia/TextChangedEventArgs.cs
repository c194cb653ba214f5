using System;

namespace EltaRia
{
    /// <summary>
    /// Carries a progress message of a transfer.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        private string _Text;

        public TextChangedEventArgs(string text)
        {
            _Text = text;
        }

        public string Text
        {
            get { return _Text; }
        }
    }
}
