using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Sage.Trace
{
	/// <summary>
	/// File Roller implementation of <see cref="TraceListener">TraceListener</see>.
	/// </summary>
	public sealed class FileRollerTraceListener :
		TraceListener
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		public FileRollerTraceListener() :
			base("FileRollerTraceWriter")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="stream">A stream to produce the trace output into.</param>
		public FileRollerTraceListener(Stream stream) :
			this(stream, "FileRollerTraceWriter")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="writer">The writer to produce the trace output into.</param>
		public FileRollerTraceListener(TextWriter writer) :
			this(writer, "FileRollerTraceWriter")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		public FileRollerTraceListener(string fileName) :
			this(fileName, "FileRollerTraceWriter")
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="stream">A stream to produce the trace output into.</param>
		/// <param name="name">The trace listener name.</param>
		public FileRollerTraceListener(Stream stream, string name) :
			base(name)
		{
			this._stream = stream;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="writer">The writer to produce the trace output into.</param>
		/// <param name="name">The trace listener name.</param>
		public FileRollerTraceListener(TextWriter writer, string name) :
			base(name)
		{
			this._writer = writer;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileRollerTraceListener"/> class.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		/// <param name="name">The trace listener name.</param>
		public FileRollerTraceListener(string fileName, string name) :
			base(name)
		{
			this._fileName = fileName;
		}

		/// <summary>
		/// When overridden in a derived class, releases all resources used by the <see cref="T:FileRollerTraceListener"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="TextWriter">TextWriter</see>.
		/// </summary>
		public TextWriter Writer
		{
			get
			{
				return _writer;
			}
			set
			{
				_writer = value;
			}
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		public string FileName
		{
			get
			{
				return _fileName;
			}
		}

		/// <summary>
		/// Gets or sets the maximum size, in kilobytes (KB) of opened files before the file is archived and a new file is created.
		/// </summary>
		public long RollSizeKB
		{
			get
			{
				// -1 marks "not read yet"; the attribute is parsed once, and a missing or bad
				// value gives 0, which disables rolling.
				if (_rollSizeKB < 0)
				{
					_rollSizeKB = 0;
					string value = Attributes["rollSizeKB"];
					long.TryParse(value, out _rollSizeKB);
					if (_rollSizeKB < 0)
					{
						_rollSizeKB = 0;
					}
				}
				return _rollSizeKB;
			}
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "Value must be positive.");
				_rollSizeKB = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of archived files to keep.
		/// Use zero (0) for no files to keep.
		/// </summary>
		public int MaxArchivedFiles
		{
			get
			{
				// -1 marks "not read yet"; a missing or bad attribute gives 0, which keeps all
				// archives.
				if (_maxArchivedFiles < 0)
				{
					_maxArchivedFiles = 0;
					string value = Attributes["maxArchivedFiles"];
					int.TryParse(value, out _maxArchivedFiles);
					if (_maxArchivedFiles < 0)
					{
						_maxArchivedFiles = 0;
					}
				}
				return _maxArchivedFiles;
			}
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("value", "Value must be positive.");
				_maxArchivedFiles = value;
			}
		}

		/// <summary>
		/// Gets or sets the DateTime pattern in AddAdditionalInfo method.
		/// </summary>
		/// <returns>The DateTime pattern used to trace  with LogWriteLineEx method. Default is "yyyy/MM/dd HH:mm:ss".</returns>
		public string PatternDateTime
		{
			get
			{
				if (_patternDateTime == null)
				{
					// An empty pattern is passed on as is rather than replaced by a default.
					_patternDateTime = Attributes["patternDateTime"] ?? "";
				}
				return _patternDateTime;
			}
			set
			{
				_patternDateTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the additional informations to be logged at each LogWriteLine calls.
		/// </summary>
		/// <returns>Values are added to the header with the specified separator. Default is machine and user name added.</returns>
		public string AdditionalInfo
		{
			get
			{
				if (_additionalInfo == null)
				{
					_additionalInfo = Attributes["additionalInfo"] ?? "";
				}
				return _additionalInfo;
			}
			set
			{
				_additionalInfo = value;
			}
		}

		/// <summary>
		/// Split the message header to the body by the separator. Default is "|".
		/// </summary>
		public string HeaderSeparator
		{
			get
			{
				if (_headerSeparator == null)
				{
					_headerSeparator = Attributes["headerSeparator"] ?? "";
					if (string.IsNullOrEmpty(_headerSeparator))
					{
						// An empty separator in the config falls back to "|", but the setter can
						// still store an empty one.
						_headerSeparator = "|";
					}
				}
				return _headerSeparator;
			}
			set
			{
				_headerSeparator = value;
			}
		}

		private void CreateWriter()
		{
			// It's the first time we need the writer?
			if ( _writer == null && !_exceptionDone )
			{
				// A file name wins over a stream when both are set.
				if ( !string.IsNullOrEmpty( _fileName ) )
				{
					// Create the writer with a filename.
					CreateWriterFromFileName();
				}
				else if ( _stream != null )
				{
					// Create the writer with a stream.
					CreateWriterFromStream();
				}
			}
		}

		private void CreateWriterFromFileName()
		{
			if (_writer != null) return;
			if (_exceptionDone) return;

			if (string.IsNullOrEmpty(_fileName))
			{
				return;
			}

			try
			{
				// Appends with shared read/write so other processes can read the log while it is
				// open.
				var newStream = File.Open(FileRollerTrace.ResolveOrCreateRollingFile(_fileName), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
				_writer = new StreamWriter(newStream);
			}
			catch (Exception e)
			{
				// We ensure that we don't go in a loop.
				_exceptionDone = true;
				Tools.TraceException(e, this);
			}
		}

		private void CreateWriterFromStream()
		{
			if (_writer != null) return;
			if (_exceptionDone) return;

			if (_stream == null)
			{
				return;
			}

			try
			{
				_writer = new StreamWriter(_stream);
			}
			catch (Exception e)
			{
				// We ensure that we don't go in a loop.
				_exceptionDone = true;
				Tools.TraceException(e, this);
			}
		}

		/// <summary>
		/// Closes the <see cref="TextWriter">TextWriter</see> so that it no longer receives tracing output.
		/// </summary>
		public override void Close()
		{
			if (_writer != null)
			{
				_writer.Close();
				_writer = null;
			}
		}

		/// <summary>
		/// Flushes the output buffer.
		/// </summary>
		public override void Flush()
		{
			CreateWriter();
			if (_writer != null)
			{
				_writer.Flush();

				if (RollSizeKB > 0)
				{
					try
					{
						bool rolled = false;
						// Rolling assumes a StreamWriter over a FileStream; any other writer
						// throws and rolling is skipped silently.
						var fs = ((StreamWriter)_writer).BaseStream as FileStream;

						// Size is compared in whole KB; with RollSizeKB 100 a 102,400-byte file
						// (100 KB) does not roll, 103,424 does.
						long streamSize = fs.Length / 1024;
						if (streamSize > RollSizeKB)
						{
							// The timestamp only has seconds, so two rolls in the same second
							// overwrite one backup.
							string backupFile = Path.Combine(Path.GetDirectoryName(fs.Name), Path.GetFileNameWithoutExtension(fs.Name) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_backup" + Path.GetExtension(fs.Name));
							File.Copy(fs.Name, backupFile, true);
							_writer.Close();
							_writer = null;
							// The file is emptied and reopened; the new writer no longer uses the
							// shared-access mode.
							File.WriteAllText(fs.Name, "");
							_writer = new StreamWriter(fs.Name);
							rolled = true;
						}

						if (rolled && MaxArchivedFiles > 0)
						{
							var files = new List<string>();
							files.AddRange(Directory.GetFiles(Path.GetDirectoryName(fs.Name), "*_backup" + Path.GetExtension(fs.Name), SearchOption.TopDirectoryOnly));

							// Sort by Creation date.
							files.Sort((string f1, string f2) =>
							{
								var t1 = new FileInfo(f1).CreationTime;
								var t2 = new FileInfo(f2).CreationTime;
								// Newest first, so the kept range is the most recent archives.
								return t2.CompareTo(t1);
							});

							if (files.Count > MaxArchivedFiles)
							{
								// Drops the first MaxArchivedFiles (newest) from the list, leaving
								// only older files to delete.
								files.RemoveRange(0, MaxArchivedFiles);
								foreach (var file in files)
								{
									File.Delete(file);
								}
							}
						}
					}
						// ReSharper disable EmptyGeneralCatchClause
					catch { }
					// ReSharper restore EmptyGeneralCatchClause
				}
			}
		}

		/// <summary>
		/// Writes the specified message to the trace listener.
		/// </summary>
		/// <param name="message">A string to be written.</param>
		public override void Write(string message)
		{
			CreateWriter();
			if (_writer != null)
			{
				if (NeedIndent)
				{
					WriteIndent();
				}
				// Add space at the begin and at the end of separator in order to avoid to change : in time...
				if (string.IsNullOrEmpty(HeaderSeparator))
				{
					_writer.Write(message);
				}
				else
				{
					// Only " : " with spaces is replaced, so colons inside times stay unchanged.
					_writer.Write(message.Replace(" : ", " " + HeaderSeparator + " "));
				}
			}
		}

		/// <summary>
		/// Writes a message to this instance's Listeners collection, followed by a line terminator. The default line terminator is a carriage return followed by a line feed (\r\n).
		/// </summary>
		/// <param name="message">The message to write.</param>
		public override void WriteLine(string message)
		{
			CreateWriter();
			if (_writer != null)
			{
				if (NeedIndent)
				{
					WriteIndent();
				}

				_writer.WriteLine(FileRollerTrace.AddAdditionalInfo(message, PatternDateTime, AdditionalInfo));
			}
		}

		/// <summary>
		/// Gets the custom attributes supported by the trace listener.
		/// </summary>
		/// <returns>A string array naming the custom attributes supported by the trace listener, or null if there are no custom attributes.</returns>
		protected override string[] GetSupportedAttributes()
		{
			return new string[] {
				"rollSizeKB",
				"maxArchivedFiles",
				"patternDateTime",
				"additionalInfo",
				"headerSeparator" };
		}

		#region Private Declarations

		private TextWriter _writer;
		private string _patternDateTime;
		private string _additionalInfo;
		private string _headerSeparator;
		private string _fileName;
		private Stream _stream;
		private bool _exceptionDone;
		private long _rollSizeKB = -1;
		private int _maxArchivedFiles = -1;

		#endregion
	}
}
