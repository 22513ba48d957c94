// Written from its callers (S50UpdateLibrary, which downloads the list and saves it in the MIDP
// variable, and the about form, which reads it back): the program's list of patched libraries of
// one version, held as JSON.
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace CallaBex.S50.S50Update.Classes
{
    /// <summary>
    /// One patched library: its file name and the patch number added after the version it patches
    /// (version "1.2" and patch 7 give file version "1.2.7").
    /// </summary>
    public class MIDP
    {
        public string Libreria { get; set; }
        public int Version { get; set; }
    }

    /// <summary>
    /// The patched libraries of one program version, as the update server sends them and the MIDP
    /// variable keeps them.
    /// </summary>
    public class MIDPManager
    {
        public string Version { get; set; }
        public List<MIDP> Content { get; set; } = new List<MIDP>();

        /// <summary>
        /// Reads the JSON text; null when the text is not a list of this form.
        /// </summary>
        public static MIDPManager New(string tcJson)
        {
            try
            {
                MIDPManager loManager = new JavaScriptSerializer().Deserialize<MIDPManager>(tcJson);
                if (loManager != null && loManager.Content == null)
                {
                    loManager.Content = new List<MIDP>();
                }
                return loManager;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
