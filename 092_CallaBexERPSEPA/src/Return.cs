/*
 * Loads a direct debit return file from a path by handing it to ReturnVersion7 and returning the
 * header that its Process call builds. Load always uses version 7. Each failure is logged as an
 * error and then rethrown unchanged.
 */
using System;
using CallaBex.ERP.SEPA;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{	
	//
	// IReturn7:		Return (version 7)
	//

	/// <summary>
	/// Summary description for Return.
	/// </summary>
	[ComVisible(false)]
	class Return
	{
		/// <summary>
		/// Path given to the constructor and passed unchanged to ReturnVersion7.
		/// </summary>
		string _UriXML;
		/// <summary>
		/// This method initilizes the class with given data
		/// </summary>	
		public Return(string _UriXML)
		{
			Logging.Info("Setting values DirectDebit","DirectDebitReturn");
			Logging.Info("UriXML: " + _UriXML,"DirectDebitReturn");

			this._UriXML = _UriXML;
		}

		public IReturnHeader Load()
		{
			try
			{
				Logging.Info("Entering Load","DirectDebitReturn");
				return LoadV7();
			}
			catch (Exception _Exception)
			{
				// LoadV7 has already logged the same message under its own module, so one failure
				// produces two error entries. Error entries are kept even when Debug is off, but
				// the trace must have been initialized.
				Logging.Error(_Exception.Message, "Load");
				throw;
			}
			finally
			{
				Logging.Info("Exit Load","DirectDebitReturn");
			}
		}

		// VERSION 7
		private IReturnHeader LoadV7()
		{
			ReturnVersion7 _Return = null;
			try
			{
				Logging.Info("Entering Load","DirectDebitReturn");
				// A new reader is created for each Load call, so nothing is cached between loads.
				_Return = new ReturnVersion7(_UriXML);
				if (_Return != null)
				{
					return _Return.Process();
				}
				return null;
			}
			catch (Exception _Exception)
			{
				Logging.Error(_Exception.Message, "DirectDebitReturn");
				throw;
			}
			finally
			{
				_Return = null;
				// Runs before the caller's finally, so a successful trace ends with "Exit LoadV7"
				// followed by "Exit Load".
				Logging.Info("Exit LoadV7","DirectDebitReturn");
			}
		}

	}
}
