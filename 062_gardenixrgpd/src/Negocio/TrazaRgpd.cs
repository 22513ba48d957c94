/*
 * Read-only holder for one trace definition row: the constructor copies id, nombre, propiedad and
 * grupo from a DataRow into read-only properties.
 */
using System;
using System.Data;

namespace gardenix.rgpd.Negocio
{
    internal class TrazaRgpd
    {
        private int _nId = 0;
        public int _Id { get { return _nId; } }
        private string _cNombre = string.Empty;
        public string _Nombre { get { return _cNombre; } }
        private string _cPropiedad = string.Empty;
        public string _Propiedad { get { return _cPropiedad; } }
        private string _cGrupo = string.Empty;
        public string _Grupo { get { return _cGrupo; } }
        public TrazaRgpd(DataRow tdInfTraza)
        {
            // The row must carry all four columns. A DBNull id makes Convert.ToInt32 throw, while
            // DBNull in the text columns becomes an empty string.
            this._nId = Convert.ToInt32(tdInfTraza["id"]);
            this._cNombre  = tdInfTraza["nombre"].ToString();
            this._cPropiedad = tdInfTraza["propiedad"].ToString();
            this._cGrupo = tdInfTraza["grupo"].ToString();
        }
    }
}
