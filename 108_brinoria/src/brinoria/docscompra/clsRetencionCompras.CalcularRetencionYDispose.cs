using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class clsRetencionCompras : IDisposable
    {
        private void Dispose(bool disposing)
        {
            // Guards against releasing the query caches twice when Dispose is called more than
            // once.
            if (!disposedValue)
            {
                // Caches are released only on an explicit Dispose, never from a finalizer path.
                if (disposing)
                {
                    _ReleaseQueryCaches();
                }
                disposedValue = true;
            }
        }
        public virtual decimal _Calcular_Retencion(dynamic toDocRef, Form toFormPare = null)
        {
            // Form-aware overload; no corrected-invoice conditions are passed.
            return this.calcularRetencion(toDocRef, toFormPare, null);
        }

        /// <summary>
        /// Calcula la retención tanto en línea como en cabecera (depende del tipo de integración)
        /// </summary>
        /// <param name="toDocRef">Documento Origen (factura)</param>
        /// <param name="toImporteRetencion">Importe de la retención calculada</param>
        /// <param name="toPorcentajeRetencion">Porcentaje de la retención</param>
        /// <returns>Si hay condiciones que aplican a la retención</returns>
        public virtual bool _Calcular_Retencion(dynamic toDocRef, out decimal toImporteRetencion, out decimal toPorcentajeRetencion, out string tcTipoRetencion)
        {
            // The out values are read only after calcularRetencion returns, so they reflect the
            // state that call leaves in _nRetencionPorcen, _cRetencionTipo and _lHayRetencion;
            // reading them first would report the previous calculation.
            toImporteRetencion = this.calcularRetencion(toDocRef, null, null);
            toPorcentajeRetencion = _nRetencionPorcen;
            tcTipoRetencion = _cRetencionTipo;
            return _lHayRetencion;
        }


        /// <summary>
        /// Calcula la retención tanto en línea como en cabecera (depende del tipo de integración)
        /// Versión utilizada por overrides personalizados (Cro) y que no dispone del tipo de retención del rectificativo.
        /// </summary>
        /// <param name="toCondicionesRetencion">Diccionario que indica las retenciones aplicadas en el documento rectificado.</param>
        /// <param name="toDocRef">Documento Origen (factura)</param>
        public virtual decimal _Calcular_Retencion(Dictionary<string, dynamic> toCondicionesRetencion, dynamic toDocRef)
        {
            // Passes the rectified invoice's conditions, which the other overloads leave null.
            return this.calcularRetencion(toDocRef, null, toCondicionesRetencion);
        }
    }
}
