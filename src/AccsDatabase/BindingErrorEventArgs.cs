/*
 * Event data that carries an optional text message; the parameterless constructor leaves Message
 * null.
 */
using System;

namespace AccsDatabase
{
	public class BindingErrorEventArgs : EventArgs
	{
		private string _Message;
		public BindingErrorEventArgs() { }
		public BindingErrorEventArgs( string message )
		{
			this._Message = message;
		}

		public string Message
		{
			get { return _Message; }
		}
	}
}
