using System;
using System.Diagnostics;

namespace Sage.Trace
{
	/// <summary>
	/// Application Config Class for FileRoller TraceListener configuration.
	/// </summary>
	public class FileRollerTraceConfig
	{
		/// <summary>
		/// The Trace Mode activation. You may use a .config file instead. 
		/// </summary>
		public string TraceConfigFile { get; set; }

		/// <summary>
		/// Source and Switch Levels: Off, Critical, Error, Warning, Information or Verbose.
		/// You may use the default keyword to indicate that the source trace level should be determined by its parent.
		/// </summary>
		public string TraceMode { get; set; }

		/// <summary>
		/// The output file path used by FileRoller TraceListener.
		/// </summary>
		public string TraceFile { get; set; }

		/// <summary>
		/// The maximum size, in kilobytes (KB) of opened files before the file is archived and a new file is created.
		/// </summary>
		public long TraceRollSizeKB { get; set; }

		/// <summary>
		/// The maximum number of archived files to keep.
		/// Use zero (0) for no files to keep.
		/// </summary>
		public int TraceMaxArchivedFiles { get; set; }

		/// <summary>
		/// Change DateTime pattern in <see cref="Sage.Trace.FileRollerTrace.AddAdditionalInfo">AddAdditionalInfo</see> method.
		/// </summary>
		public string TracePatternDateTime { get; set; }

		/// <summary>
		/// Additional header informations added at each LogWriteLine call.
		/// </summary>
		public string TraceAdditionalInfo { get; set; }

		/// <summary>
		/// Split the message header to the body by the separator. Default is "|".
		/// </summary>
		public string TraceHeaderSeparator { get; set; }
	}
}
