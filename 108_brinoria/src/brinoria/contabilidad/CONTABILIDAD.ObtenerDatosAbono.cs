/*
 * Determines the date and series for a credit note before it is created. For a sales invoice or
 * TPV document it reads the customer's default rectifying series and the document letter. When the
 * global series variable is on, it also checks the company and cash-register defaults and the
 * user's permission, and it reads the list of rectifying series. It then returns null with an
 * error text, returns a ready FECHA/SERIE dictionary, or passes the gathered values to
 * ObtenerDatosAbonoVisual.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.global;
using brinoria.usuario;

namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        /// <summary>
        /// tcError is set to an empty string first and gets a message only on the two paths that
        /// return null.
        /// </summary>
        private static Dictionary<string, object> ObtenerDatosAbono(dynamic toDocumento, out string tcError, DateTime? tdFecha = default(DateTime?),
            bool tlFactura = false, bool? tlVisual = default(bool?))
        {

            tcError = "";
            string lcSerie = "", lcSerieDDefecto = "", lcSerieTDefecto = "", lcSerieCaja = "", lcCliente = "",
                lcSerieTransaccion = "", lcLetraRectificativa = "";
            DateTime ldFechaActual = DateTime.Now.Date;
            bool llSerieFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            // Without one of the two document types, only tlVisual sets visual mode, and null
            // means non-visual.
            bool llVisual = tlVisual != null && Convert.ToBoolean(tlVisual);

            if (toDocumento != null && (toDocumento is brinoria.docsven.obveVanFRA ||
                                        toDocumento is brinoria.docventatpv.obveVanTPV))
            {
                // For these documents an explicit tlVisual still wins; otherwise the document's
                // _LinkForm decides.
                llVisual = tlVisual != null ? Convert.ToBoolean(tlVisual) : toDocumento._LinkForm;
                // A loaded customer object with a code is preferred; otherwise letdefrect is read
                // from clientes by the header's customer code.
                if (toDocumento._Cabecera._oCliente != null &&
                    !string.IsNullOrWhiteSpace(toDocumento._Cabecera._oCliente._Codigo))
                {
                    lcSerieDDefecto = toDocumento._Cabecera._oCliente._SerieRectificativaDefecto;
                }
                else if (!string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente))
                {
                    lcSerieDDefecto = brinoria.db.DB.SQLValor("clientes", "codigo",
                        toDocumento._Cabecera._Cliente, "letdefrect").ToString();
                }

                lcLetraRectificativa = toDocumento._Letra;
                lcCliente = toDocumento._Cabecera._Cliente;
            }

            if (llSerieFactura)
            {
                lcSerieTDefecto = EW_GLOBAL._Empresa._LetraRect;

                if (!string.IsNullOrWhiteSpace(lcSerieTDefecto))
                {
                    // Pads to two characters, so a one-letter series "R" becomes "R ".
                    lcSerieTDefecto = lcSerieTDefecto.PadRight(2);
                }

                string tvSerieCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                lcSerieCaja = FUNCTIONS._SerieRectificativaCaja();

                // Blocks the user only when the 0031 check is true and neither the company nor the
                // cash register gives a series.
                if (Usuario._This._Opcesp("0031") && string.IsNullOrWhiteSpace(lcSerieTDefecto) && string.IsNullOrWhiteSpace(lcSerieCaja))
                {
                    tcError = "El usuario no puede crear abonos, contacte con el administrador de usuarios de Orbis Gestión. Para poder generar abonos hay que definir serie rectificativa por defecto en el mantenimiento de empresa" + (string.IsNullOrWhiteSpace(tvSerieCaja) == false ? " o en la caja de venta." : ".");
                    return null;
                }

                // Only entries whose value is true count as rectifying series.
                var loSeriesRectificativas = _SeriesRectificativas().Where(kvp => kvp.Value);
                if (loSeriesRectificativas == null || loSeriesRectificativas != null && loSeriesRectificativas.Count() <= 0)
                {
                    tcError = "Para poder crear un abono, necesita tener una serie de documento marcada como rectificativa para el SII y/o modelos fiscales.";
                    return null;
                }

                // With exactly one series, non-visual mode and no invoice flag, today's date and
                // that series are returned at once and the default-series steps below are skipped.
                if (!llVisual && loSeriesRectificativas != null && loSeriesRectificativas.Count() == 1 && !tlFactura)
                {
                    // si solo tiene definida 1 serie rectificativa, entonces la cogemos directamente
                    return new Dictionary<string, object>()
                    {
                        { "FECHA", ldFechaActual },
                        { "SERIE", loSeriesRectificativas.First().Key },
                    };
                }
                else
                {
                    // mostrar menu para indicar la serie que se desea y cancelar
                    lcSerieTransaccion = loSeriesRectificativas.Where(kvp => !string.IsNullOrWhiteSpace(kvp.Key)).First().Key;
                    // The first series with a non-blank key becomes the transaction series.
                    loSeriesRectificativas = null;
                }

                // Later assignments override earlier ones, so the cash register beats the customer
                // and the customer beats the company. For example, company "R ", customer "" and
                // cash register "C" give "C".
                if (!string.IsNullOrWhiteSpace(lcSerieTDefecto)) lcSerie = lcSerieTDefecto;
                if (!string.IsNullOrWhiteSpace(lcSerieDDefecto)) lcSerie = lcSerieDDefecto;
                if (!string.IsNullOrWhiteSpace(lcSerieCaja)) lcSerie = lcSerieCaja;
            }

            // When the global series variable is off, lcSerie and lcSerieTransaccion reach this
            // call empty.
            return ObtenerDatosAbonoVisual(toDocumento, llVisual, tdFecha, tlFactura, lcSerieTransaccion, lcSerie,
                ldFechaActual, lcLetraRectificativa, lcCliente);
        }
    }
}
