/*
 * An IncidenciaBase subtype with no fields of its own. Its second constructor sets _Descripcion
 * and _TipoIncidencia from its two arguments.
 */
using System;
using gardenix.imexasi.Negocio.Enums;

namespace gardenix.imexasi.Negocio.Clases
{
    public class IncidenciaImportacion : IncidenciaBase
    {
        public IncidenciaImportacion() : base() { }
        public IncidenciaImportacion(String tcDescripcionIncidencia, TipoValidacion teTipoValidacion)
        {
            this._Descripcion = tcDescripcionIncidencia;
            this._TipoIncidencia = teTipoValidacion;
        }
    }
}
