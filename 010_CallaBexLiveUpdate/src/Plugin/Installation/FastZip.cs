/*
 * Wraps SharpZipLib's FastZip class behind three static calls that share one cached instance,
 * which is created by reflection from a DLL under an ERP folder. Initialize must be called before
 * ExtractZip, and Dispose clears the instance so the next Initialize creates a new one.
 */
using System;
using System.IO;
using Reflection = CallaBex.Repository.EventHandler.Helpers.ReflectionHelper;


namespace CallaBex.LiveUpdate.Plugin.Installation
{
    static class FastZip
    {
        static private Object _object = null;

        /// <summary>
        /// Creates the instance only when none is cached, so repeated calls reuse it. The DLL path
        /// handed to the reflection helper is the relative path ERP\ICSharpCode.SharpZipLib.dll.
        /// </summary>
        public static void Initialize()
        {
            if (_object == null)
            {
                string lcRuta = Path.Combine("ERP", "ICSharpCode.SharpZipLib.dll");
                _object = Reflection.CreateObject(lcRuta, "ICSharpCode.SharpZipLib.Zip.FastZip");    
            }
        }

        public static void ExtractZip(string zipFileName, string targetDirectory, string fileFilter)
        {
            try
            {
                // Enforces the call order: calling ExtractZip before Initialize, or after Dispose,
                // throws instead of invoking on null.
                if (_object == null) 
                    throw new Exception("No se ha inicializado la clase.");
                
                // The explicit three-string signature selects the ExtractZip overload that takes
                // the zip file, target directory and file filter.
                Reflection.InvokeMethod(_object, "ExtractZip", new Type[3] {
                                                                             typeof(string),
                                                                             typeof(string),
                                                                             typeof(string)
                                                                            }, new object[3] {
                                                                                                zipFileName,
                                                                                                targetDirectory,
                                                                                                fileFilter
                                                                                                }
                                                    );
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Dispose()
        {
            try
            {
                // Only releases the reference; nothing is called on the reflected object.
                if (_object != null)
                {
                    _object = null;
                }
            }
            catch
            { }        
        }
       
    }
}
