using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.cliente;
using brinoria.docventatpv;
using brinoria.ewbase.DataAccess.Interfaz;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : obveVanCabTPV
    {
        protected override string _SerieCliente()
        {
            // A series is chosen only when both flags are set; otherwise no series is returned.
            if (_oDocVentaRef._ll_FactSer && _oDocVentaRef._ll_SerFact)
            {
                // A reference letter that is a corrective sales series selects the customer's
                // corrective series.
                if (!ContabilidadDA._EsSerieFacturaVentaRectificativa(_oDocVentaRef._Letra))
                {
                    return base._SerieCliente();
                }
                else
                {
                    return base._SerieClienteRectificativa();
                }
            }

            return "";
        }
        // 53372: Detectar cuando se debe incluir las observaciones en la factura
        private string ObservacionesFactura()
        {
            // An empty set of delivery notes gives empty remarks. Only the first note's header is
            // checked here, so the loop below assumes every other note also has a header.
            if (_oDocVentaRef._dicAlbaranes.Count == 0 || ((obveVanFRA)_oDocVentaRef)._dicAlbaranes.First().Value._Cabecera == null)
                return "";

            var _ll_FacturaDirecta = this._FacturaDirecta;
            // For a direct invoice or a single note, the remarks are returned as stored, RTF
            // included, with no heading or conversion.
            if (_ll_FacturaDirecta || _oDocVentaRef._dicAlbaranes.Count == 1)
                return ((obveVanFRA)_oDocVentaRef)._dicAlbaranes.First().Value._Cabecera._Observacio;

            var _oObservaciones = "";
            string _lc_Albaranes;
            // Notes whose remarks are blank are skipped, and they get no heading either.
            foreach (var _Alb in ((obveVanFRA)_oDocVentaRef)._dicAlbaranes.Values.Where(alb => !string.IsNullOrWhiteSpace(alb._Cabecera._Observacio)))
            {
                _lc_Albaranes = $"ALBARÁN {_Alb._Letra}{_Alb._Numero}";
                // The RichTextBox converts RTF remarks to plain text through its Text property.
                // Plain remarks pass through unchanged, so the joined result is always plain text.
                var _oRTBObservaciones = new RichTextBox();
                if (_Alb._Cabecera._Observacio.Contains(@"\rtf"))
                {
                    _oRTBObservaciones.Rtf = _Alb._Cabecera._Observacio;
                }
                else
                {
                    _oRTBObservaciones.Text = _Alb._Cabecera._Observacio;
                }

                // Monto los textos de la observaciones de cada albarán
                _oObservaciones = _oObservaciones.Trim() + (string.IsNullOrWhiteSpace(_oObservaciones) ? "" : Environment.NewLine + Environment.NewLine)
                                + _lc_Albaranes + (string.IsNullOrWhiteSpace(_lc_Albaranes) ? "" : Environment.NewLine)
                                + _oRTBObservaciones.Text;
            }


            return _oObservaciones.Trim();
        }

        /// <summary>
        /// Procesos a realizar por el documento al producirse un cambio de cliente
        /// No hay que confundirla con ClienteRefrescarProceso!
        /// Privado (ha de ser invocada siempre por la llamada pública _ClienteActualizar!
        /// </summary>
        /// <param name="toClienteAnterior"></param>
        /// <param name="toClienteNuevo"></param>
        /// <param name="tlRiesgo"></param>
        /// <param name="tnRecalcularPrecios">Si es mayor que 0 venía de la llamada al método estático Clientes.CambioRiesgosDocsPendientes </param>
        /// <returns></returns>
        internal protected bool _ProcesosCambioClienteBefore(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            return base._ProcesosCambioClienteBefore(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios);
        }
    }
}
