// Written from its callers: Asientos.ValidarOperaciones (sets _Documento to the entry and
// _Operacion, calls _Valid() and joins _Incidencias into the error) and the invoice posting pages
// of DatosFacturaContabilizacion (same, with _Valid(datos) passing the series and the issue and
// operation dates shown on screen), which dispose it with the entry or the page. The rules tied to
// an operation type are the entry's own (Asientos._ValidacionTipoOperacion), or the invoice's
// additional data's (DatosAdicionalesFactura._ValidacionTipoOperacion) when the page's document is
// an invoice; each rejection is an incidence.
using System;
using System.Collections.Generic;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class AsientosValidacionesOperaciones : IAsientosValidacionesOperaciones, IDisposable
    {
        private readonly List<string> _lstIncidencias = new List<string>();

        /// <summary>Asiento (o documento) cuya operación se valida.</summary>
        public object _Documento { get; set; }

        /// <summary>Operación especial del asiento.</summary>
        public eOperacionesAsientos _Operacion { get; set; }

        /// <summary>Incidencias de la última validación.</summary>
        public List<string> _Incidencias
        {
            get { return _lstIncidencias; }
        }

        public bool _Valid()
        {
            return _Valid(new Dictionary<string, object>());
        }

        /// <summary>
        /// Valida la operación con los datos del documento que muestra la pantalla ("serie",
        /// "fechaEmision", "fechaOperacion").
        /// </summary>
        public bool _Valid(Dictionary<string, object> toDatosDocumento)
        {
            _lstIncidencias.Clear();
            ValidarOperacion(toDatosDocumento ?? new Dictionary<string, object>());
            return _lstIncidencias.Count == 0;
        }

        private void ValidarOperacion(Dictionary<string, object> toDatosDocumento)
        {
            Asientos loAsiento = _Documento as Asientos;
            string lcMensaje;
            if (loAsiento != null && !loAsiento._ValidacionTipoOperacion((int)_Operacion, out lcMensaje))
            {
                _lstIncidencias.Add(string.IsNullOrWhiteSpace(lcMensaje) ? "El tipo de operación no es válido para el asiento." : lcMensaje);
            }
            // On the invoice pages the document is the invoice: its additional data check the
            // operation, as the invoice's own check does (_ValidacionTipoOperacionFactura).
            else if (loAsiento == null && (_Documento is brinoria.docsven.obveVanFRA || _Documento is brinoria.docventatpv.obveVanTPV))
            {
                DatosAdicionalesFactura loDatos = (DatosAdicionalesFactura)((dynamic)_Documento)._DatosAdicionalesFactura;
                if (loDatos != null && !loDatos._ValidacionTipoOperacion((int)_Operacion, loDatos._DatosReferenciasCatastrales, out lcMensaje))
                    _lstIncidencias.Add(string.IsNullOrWhiteSpace(lcMensaje) ? "El tipo de operación no es válido para la factura." : lcMensaje);
            }
        }

        public void Dispose()
        {
            _lstIncidencias.Clear();
            _Documento = null;
        }
    }
}
