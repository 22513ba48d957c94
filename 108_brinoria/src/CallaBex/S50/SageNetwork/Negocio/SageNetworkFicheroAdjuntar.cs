/*
 * Carries a file path, empty by default, and a flag about deleting after zip build.
 */
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkFicheroAdjuntar
    {
        public String _FilePath { get; set;} = String.Empty;
        public Boolean _DeleteAfterZipBuild { get; set; }
    }
}
