/*
 * Implements the banking client's logging interface by forwarding each level to a host-supplied
 * logger, or writing to the console with a level prefix when none was given.
 */
using Sage.BankingCloud.Client.Interfaces;
using System;

// Dynamic Object to allow calls without having a product APPLogger class object
// We should pass an APPLogger object, if not available, it will logg to Console.
namespace CallaBex.BankingCloud
{
    public class BcEsLogger : ILogger
    {
        /// <summary>
        /// Held as dynamic so any object with Debug, Error, Info and Warning methods taking a
        /// string works; a missing method fails only at call time with a runtime binder exception.
        /// </summary>
        dynamic objLoggerProductApp;

        public BcEsLogger()
        {
            objLoggerProductApp = null;
        }

        public BcEsLogger(Object objLogProductApp)
        {
            objLoggerProductApp = objLogProductApp;
        }

        public void Debug(string msg)
        {
            if (objLoggerProductApp != null)
            {
                objLoggerProductApp.Debug(msg);
            }
            else
            {
                // No space follows the prefix, so msg "x" prints as [DEBUG]x.
                Console.WriteLine("[DEBUG]" + msg);
            }
        }

        public void Error(string msg)
        {
            if (objLoggerProductApp != null)
            {
                objLoggerProductApp.Error(msg);
            }
            else
            {
                Console.WriteLine("[ERROR]" + msg);
            }
        }

        public void Info(string msg)
        {
            if (objLoggerProductApp != null)
            {
                objLoggerProductApp.Info(msg);
            }
            else
            {
                Console.WriteLine("[INFO]" + msg);
            }
        }

        public void Warning(string msg)
        {
            if (objLoggerProductApp != null)
            {
                objLoggerProductApp.Warning(msg);
            }
            else
            {
                Console.WriteLine("[WARNING]" + msg);
            }
        }
    }
}
