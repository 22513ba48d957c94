/*
 * Holds the data for one file in an install or update step: name, destination path, origin,
 * destination list, checksum and addon, set together by the full constructor or one by one after
 * the empty one.
 */
using System.Collections.Generic;

namespace Instalador.Clases
{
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

        public ProcesFileInfo(string tcArchivo, string tcRutaDestino, string tcOrigen, List<string> tcDestino, string tcChecksum, 
            string tcAddon)
        {
            _Archivo = tcArchivo;
            _RutaDestino = tcRutaDestino;
            _Origen = tcOrigen;
            _Destino = tcDestino;
            _CheckSum = tcChecksum;
            _Addon = tcAddon;
        }
    }
}
