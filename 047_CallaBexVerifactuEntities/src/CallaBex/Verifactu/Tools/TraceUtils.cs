/*
 * Sets up the shared rolling-file trace source from an IConfig and writes information and error
 * messages to it. InitializeTraceSource copies the trace settings into a FileRollerTraceConfig and
 * converts the two numeric ones from strings. It reports failure through its return value and
 * MsgError instead of throwing. TraceInfo and TraceError then forward formatted messages with the
 * matching severity.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using CallaBex.Verifactu.Interfaces.Entities;
using Sage.Trace;

namespace CallaBex.Verifactu.Tools
{
    [ExcludeFromCodeCoverage]
	public static class TraceUtils
    {
        #region propiedades

        private static string _msgError;
        public static string MsgError => _msgError;

        #endregion

        #region methods

        /// <summary>
        /// MsgError is reset on each call, so after a true return it is null. Any exception from
        /// building the config or initializing the trace source gives false.
        /// </summary>
        public static bool InitializeTraceSource( IConfig config )
        {
            bool lbOK = false;
            FileRollerTraceConfig oConfigTrace = null;
            _msgError = null;

            try
            {
                oConfigTrace = new FileRollerTraceConfig
                {
                    TraceAdditionalInfo = config.TraceAdditionalInfo,
                    TraceConfigFile = config.TraceConfigFile,
                    TraceFile = config.TraceFile,
                    TraceHeaderSeparator = config.TraceHeaderSeparator,
                    TraceMaxArchivedFiles = ConvertInt32( config.TraceMaxArchivedFiles ),
                    TraceMode = config.TraceMode,
                    TracePatternDateTime = config.TracePatternDateTime,
                    TraceRollSizeKB = ConvertInt32( config.TraceRollSizeKB )
                };

                FileRollerTrace.InitializeTraceSource( oConfigTrace );
                lbOK = true;
            }
            catch ( Exception ex )
            {
                lbOK = false;
                _msgError = "Exception: " + ex.Message;

            }
            finally
            {
                if ( oConfigTrace != null )
                {
                    oConfigTrace = null;
                }
            }

            return lbOK;
        }

        /// <summary>
        /// Turns a setting string into an int, falling back to 0. For example, "12" gives 12, while
        /// null, "", "abc" and an out-of-range "99999999999" all give 0, because the conversion
        /// exception is swallowed.
        /// </summary>
        private static int ConvertInt32( string value )
        {
            int iProgressBarStep = 0;

            try
            {
                if ( value != null && value.Length > 0 )
                {
                    iProgressBarStep = Convert.ToInt32( value );
                }
            }
            catch ( Exception )
            {
            }

            return iProgressBarStep;
        }


        public static void TraceInfo( string message, params object[] args )
        {
            FileRollerTrace.TraceMessage( System.Diagnostics.TraceEventType.Information, message, args );
        }

        public static void TraceError( string message, params object[] args )
        {
            FileRollerTrace.TraceMessage( System.Diagnostics.TraceEventType.Error, message, args );
        }

        #endregion



    }
}
