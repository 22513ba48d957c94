/*
 * Carries six public fields that describe one file to process. The empty constructor lets a
 * deserializer create an instance and set the fields afterwards, while the other constructor fills
 * all six at once.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Instalador.Clases
{
    /// <summary>
    /// Obtener los datos del fichero json
    /// </summary>
    public class ProcesFileInfo
    {
        public string _Archivo;

        public string _RutaDestino;

        public string _Origen;

        public List<string> _Destino;

        public string _CheckSum;

        public string _Addon;

        public ProcesFileInfo()
        {
        }

        public ProcesFileInfo(string tcArchivo,
                              string tcRutaDestino,
                              string tcOrigen,
                              List<string> tcDestino,
                              string tcChecksum,
                              string tcAddon)
        {
            this._Archivo = tcArchivo;
            this._RutaDestino = tcRutaDestino;
            this._Origen = tcOrigen;
            // Stores the caller's list reference rather than a copy, so later changes to that list
            // show up in _Destino.
            this._Destino = tcDestino;
            this._CheckSum = tcChecksum;
            this._Addon = tcAddon;
        }
    }
}
