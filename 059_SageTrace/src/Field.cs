using System.Diagnostics;

namespace Sage.Trace
{
	/// <summary>
	/// Simple data structure for FileRoller TraceData method.
	/// </summary>
	public sealed class Field
	{
		public string Name;
		public object Value;

		/// <summary>
		/// Name is matched against the listener's fields ignoring case.
		/// </summary>
		public Field( string name, object value )
		{
			Name = name;
			Value = value;
		}
	}
}
