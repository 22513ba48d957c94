/*
 * Runs, validates or loads a direct debit file by handing the work to a handler chosen from a
 * version string. Versions "5" and "7" go to DirectDebitVersion7. Versions "9" and "default" go to
 * DirectDebitVersion9. Any other value returns false without touching the file. Each public call
 * builds a new handler from the stored header and file path, so no handler state is kept between
 * Process, Validate and Load. Only Process passes the text flag on; Validate and Load use the
 * handlers' two-argument constructors.
 */
using System;
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{	
	//
	// IDirectDebit7:		DirectDebit (version 7)
	//

	/// <summary>
	/// Summary description for DirectDebit.
	/// </summary>
	[ComVisible(false)]
	class DirectDebit
	{
		/// <summary>
		/// Compared as an exact, case-sensitive string in every switch, so "7" matches but "07" or
		/// " 7" falls to the default branch and yields false.
		/// </summary>
		string _Version;
		IGroupHeader _Header;
		string _UriFile;
		/// <summary>
		/// Set only by the four-argument constructor; the three-argument constructor leaves it
		/// false.
		/// </summary>
		bool _IsTxt;

		/// <summary>
		/// This method initilizes the class with given data
		/// </summary>
		public DirectDebit(string _Version, IGroupHeader _Header, string _UriXML)
		{
			Logging.Info("Setting values DirectDebit","DirectDebit");
			Logging.Info("Version: " + _Version,"DirectDebit");
			// The header may be null; the guard only skips the log line, and a null header is
			// still stored and passed to the handlers as is.
			if (_Header != null) Logging.Info("HeaderId: " + _Header.Identification,"DirectDebit");
			Logging.Info("UriFile: " + _UriXML,"DirectDebit");

			this._Version = _Version;
			this._Header = _Header;
			this._UriFile = _UriXML;
		}

		/// <summary>
		/// Same as the constructor above, but also records the text flag that Process forwards to
		/// the version handler.
		/// </summary>
		public DirectDebit(string _Version, IGroupHeader _Header, string _UriFile, bool _IsTxt)
		{
			Logging.Info("Setting values DirectDebit","DirectDebit");
			Logging.Info("Version: " + _Version,"DirectDebit");
			if (_Header != null) Logging.Info("HeaderId: " + _Header.Identification,"DirectDebit");
			Logging.Info("UriFile: " + _UriFile,"DirectDebit");

			this._Version = _Version;
			this._Header = _Header;
			this._UriFile = _UriFile;
			this._IsTxt = _IsTxt;
		}

		public bool Process()
		{
			try
			{
				Logging.Info("Entering Process","DirectDebit");
				// Example: _Version "5" runs ProcessV7, "9" runs ProcessV9, and "8" logs the exit
				// message and returns false.
				switch(_Version)
				{
					case "5":
					case "7":
						return ProcessV7();
					case "9":
					// This is the literal string "default", not the switch's default branch, so a
					// version text of "default" selects the version 9 handler.
					case "default":
						return ProcessV9();
					default:
						Logging.Info("Exit Process","DirectDebit");
						return false;
				}
			}
			catch 
			{
				throw;
			}
		}

		// VERSION 7
		private bool ProcessV7()
		{
			DirectDebitVersion7 _DirectDebit = null;
			try
			{
				// A new handler is created for each call and given the header, the file path and
				// the text flag.
				_DirectDebit = new DirectDebitVersion7(_Header, _UriFile, _IsTxt);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Process();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}

		// VERSION 9
		private bool ProcessV9()
		{
			DirectDebitVersion9 _DirectDebit = null;
			try
			{
				_DirectDebit = new DirectDebitVersion9(_Header, _UriFile, _IsTxt);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Process();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}

		/// <summary>
		/// Uses the same version mapping as Process, but does not log on entry or on an unknown
		/// version.
		/// </summary>
		public bool Validate()
		{
			try
			{
				switch(_Version)
				{
					case "5":
					case "7":
						return this.ValidateV7();
					case "9":
					case "default":
						return this.ValidateV9();
					default:
						return false;
				}
			}
			catch 
			{
				throw;
			}
		}

		// VERSION 7
		private bool ValidateV7()
		{
			DirectDebitVersion7 _DirectDebit = null;
			try
			{
				// Built without the text flag, so validation runs with whatever the handler's
				// two-argument constructor assumes.
				_DirectDebit = new DirectDebitVersion7(_Header, _UriFile);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Validate();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}

		// VERSION 9
		private bool ValidateV9()
		{
			DirectDebitVersion9 _DirectDebit = null;
			try
			{
				_DirectDebit = new DirectDebitVersion9(_Header, _UriFile);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Validate();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}

		/// <summary>
		/// Uses the same version mapping as Process and Validate; an unknown version returns false.
		/// </summary>
		public bool Load()
		{
			try
			{
				switch(_Version)
				{
					case "5":
					case "7":
						return LoadV7();
					case "9":
					case "default":
						return LoadV9();
					default:
						return false;
				}
			}
			catch 
			{
				throw;
			}
		}

		//VERSION 7
		public bool LoadV7()
		{
			DirectDebitVersion7 _DirectDebit = null;
			try
			{
				_DirectDebit = new DirectDebitVersion7(_Header, _UriFile);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Load();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}

		//VERSION 9
		public bool LoadV9()
		{
			DirectDebitVersion9 _DirectDebit = null;
			try
			{
				_DirectDebit = new DirectDebitVersion9(_Header, _UriFile);
				if (_DirectDebit != null)
				{
					return _DirectDebit.Load();
				}
				return false;
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				_DirectDebit = null;
			}
		}
	}
}
