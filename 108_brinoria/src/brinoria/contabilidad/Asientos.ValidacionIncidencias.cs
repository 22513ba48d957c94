/*
 * Checks an accounting entry and sorts its problems into three lists held by Asientos: blocking
 * incidences (_lstIncidBloq), blocking warnings (_lstIncidBloqAdvert) and non-blocking incidences
 * (_lstIncidNoBloq). ValidarIncidenciasBloqueantes runs the balance, account, concept, operation,
 * multicurrency and fiscal-year checks. Several of these checks hand their text back through
 * _Mensaje_Error, which is then copied into the blocking list. ValidarIncidenciasNoBloqueantes
 * depends on running afterwards, since it moves whatever the blocking pass left in _lstIncidBloq.
 * Both methods return true when something was found, not when the entry is valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase Asientos que manipula todas las clases asociadas a un asiento contable
    /// </summary>
    public partial class Asientos : IAsientos
    {

        /// <summary>
        /// Returns true if any blocking incidence or warning was recorded. When tlMensajeError is
        /// true, read-only entries and entries dated in a closed month skip every check, so the
        /// lists stay empty and the result is false.
        /// </summary>
        private bool ValidarIncidenciasBloqueantes(bool tlMensajeError = false)
        {
            string lsMensaje = string.Empty;
            // Without message mode the checks always run, even for read-only entries or closed
            // months.
            bool llValidar = tlMensajeError ? !_Solo_Lectura && !FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha) : true;

            _lstIncidBloq.Clear();
            _lstIncidBloqAdvert.Clear();

            if (llValidar)
            {
                _lstIncidBloq = new BindingList<string>();

                if (_Asiento_Descuadrado())
                {
                    // The text is whatever _Asiento_Descuadrado left in _Mensaje_Error; in message
                    // mode the field is overwritten rather than appended, so any earlier text in
                    // it is replaced.
                    lsMensaje = _Mensaje_Error;
                    if (tlMensajeError)
                        _Mensaje_Error = lsMensaje.Trim() + "." + Environment.NewLine;
                    _lstIncidBloq.Add(lsMensaje);
                }

                if (ExistenLineasSinCuentaContable())
                {
                    lsMensaje = _Mensaje_Error;
                    if (tlMensajeError)
                        _Mensaje_Error = lsMensaje.Trim() + "." + Environment.NewLine;
                    _lstIncidBloq.Add(lsMensaje);
                }

                int lnLineasConCuenta = _Lineas.AsEnumerable().Count(lin => lin._Cuenta != null && !string.IsNullOrWhiteSpace(lin._Cuenta));
                // Fires only when exactly one line has an account: one such line gives the
                // message, while zero lines (an empty entry) or two or more do not.
                if (lnLineasConCuenta > 0 && lnLineasConCuenta < 2)
                {
                    lsMensaje = "Un asiento contable debe estar compuesto al menos por dos cuentas contables";
                    if (tlMensajeError)
                        _Mensaje_Error = _Mensaje_Error + lsMensaje.Trim() + "." + Environment.NewLine;
                    _lstIncidBloq.Add(lsMensaje);
                }

                // Only lines that already have an account are tested, and only for a blank
                // _Definicion.
                IEnumerable<IAsientosLinea> loLineasSinConcepto = _Lineas.Where(retencion => retencion._Cuenta != null && !string.IsNullOrWhiteSpace(retencion._Cuenta) && string.IsNullOrWhiteSpace(retencion._Definicion));
                if (loLineasSinConcepto != null && loLineasSinConcepto.Count() > 0)
                {
                    lsMensaje = "Existen cuentas contables que no tienen informado el concepto en el asiento";
                    if (tlMensajeError)
                        _Mensaje_Error = _Mensaje_Error + lsMensaje.Trim() + "." + Environment.NewLine;
                    _lstIncidBloq.Add(lsMensaje);
                }

                // For _Tipo "0" the secondary-amount reviews run with true here, and with false
                // again in the non-blocking pass.
                if (_Tipo == "0")
                {
                    RevisarImporteSecundarias(true);
                    if (_Multidivisa)
                        RevisarImporteSecundariasDivisa(true);
                }

                // Operation failures are written to _Mensaje_Error and also added to _lstIncidBloq,
                // so they block saving through the return value as well.
                if (!ValidarOperaciones(tlMensajeError))
                    _lstIncidBloq.Add("El asiento no cumple las validaciones de la operación");

                // On failure the message comes from _Mensaje_Error, which
                // ValidarImportesAsientoMultidivisa sets just before returning false.
                if (!ValidarImportesAsientoMultidivisa())
                {
                    lsMensaje = _Mensaje_Error;
                    if (tlMensajeError)
                        _Mensaje_Error = lsMensaje.Trim() + "." + Environment.NewLine;
                    _lstIncidBloq.Add(lsMensaje);
                }

                ValidarEsFacturaVentaFechaFueraEjercicio(tlMensajeError);
            }

            // A warning alone, such as a sales invoice outside the fiscal year, also makes the
            // result true.
            return _lstIncidBloq.Count > 0 || _lstIncidBloqAdvert.Count > 0;
        }

        private bool ValidarOperaciones(bool tlMensajeError)
        {
            // An operation code of 0 means there is nothing to validate.
            if (_Operacion == 0)
                return true;

            if (_oAsientosValidacionesOperaciones == null)
                _oAsientosValidacionesOperaciones = new AsientosValidacionesOperaciones();

            // Enum.Parse accepts the numeric text, so for example a stored 3 becomes the member
            // whose value is 3.
            eOperacionesAsientos loOperacion = (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), Convert.ToString(_Operacion));
            _oAsientosValidacionesOperaciones._Documento = this;
            _oAsientosValidacionesOperaciones._Operacion = loOperacion;

            bool llValido = _oAsientosValidacionesOperaciones._Valid();
            if (!llValido && tlMensajeError)
            {
                // Each incidence gets a " - " prefix and a trailing newline and is then joined
                // with another newline, so "A" and "B" append " - A", two newlines, " - B" and one
                // newline.
                _Mensaje_Error = _Mensaje_Error + (_oAsientosValidacionesOperaciones._Incidencias != null && _oAsientosValidacionesOperaciones._Incidencias.Any()
                    ? string.Join(Environment.NewLine, _oAsientosValidacionesOperaciones._Incidencias.Select(incidencia => " - " + incidencia.Trim() + Environment.NewLine))
                    : "");
            }

            return llValido;
        }
        
        public void ValidarEsFacturaVentaFechaFueraEjercicio(bool tlMensajeError)
        {
            if (_TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                string lsMensajeFueraEjercicio;
                // On a hit the message goes to the warning list, not the blocking list, and in
                // message mode it replaces _Mensaje_Error.
                if (FUNCTIONS._Fecha_FueraEjercicio(this._Fecha, false, false, 2, out lsMensajeFueraEjercicio))
                {
                    if (tlMensajeError)
                        _Mensaje_Error = lsMensajeFueraEjercicio.Trim() + "." + Environment.NewLine;
                    _lstIncidBloqAdvert.Add(lsMensajeFueraEjercicio);
                }
            }
        }

        private bool ValidarImportesAsientoMultidivisa()
        {
            bool llOk = true;

            if (_Multidivisa)
            {
                // Example: base totals of 0 and 0 with currency totals of 100 and 100 take this
                // branch. If all four totals are zero, neither branch matches and the check
                // passes.
                if (_TotalDebeDiv == _TotalHaberDiv && _TotalDebeDiv != 0 && _TotalDebe == _TotalHaber && _TotalDebe == 0)
                {
                    _Mensaje_Error = "El asiento actual tiene seleccionada la moneda " + _oDivisa._Nombre + " pero no se ha entrado ningún importe en " + EW_GLOBAL._Moneda._Nombre + " en las columnas DEBE o HABER";
                    llOk = false;
                }
                else if (_TotalDebe == _TotalHaber && _TotalDebe != 0 && _TotalDebeDiv == _TotalHaberDiv && _TotalDebeDiv == 0)
                {
                    _Mensaje_Error = "El asiento actual tiene seleccionada la moneda " + _oDivisa._Nombre + " pero no se ha entrado ningún importe en la columnas DEBE o HABER en la divisa (" + _oDivisa._ObtenerSimboloDivisa() + ") ";
                    llOk = false;
                }
            }

            return llOk;
        }

        private bool ValidarIncidenciasNoBloqueantes()
        {
            _lstIncidNoBloq.Clear();

            if (_Tipo == "0")
            {
                // Read-only entries and closed months are demoted here: their blocking incidences
                // become non-blocking and the warnings are dropped, so they no longer prevent
                // anything.
                if (_Solo_Lectura || FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha))
                {
                    _lstIncidBloq.ToList().ForEach(incid => _lstIncidNoBloq.Add(incid));
                    _lstIncidBloq.Clear();
                    _lstIncidBloqAdvert.Clear();
                }

                RevisarImporteSecundarias(false);
                if (_Multidivisa)
                    RevisarImporteSecundariasDivisa(false);

                RevisarAsientoIva();
                RevisarAsientoRetenciones();
                RevisarAsientoIvaDescuadres();
                RevisarAsientoRetencionesDescuadres();
                RevisarAsientoContadorIvaSoportado();
            }

            return _lstIncidNoBloq.Count > 0;
        }

        private void RevisarAsientoIva()
        {
            string lsNombreIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            // These movement and entry types are excluded from the VAT-register review.
            if (_Tipo_mov == 7 || _Tipo_mov == 8 || _Tipo_mov == 9 || _Tipo_mov == 10 || _Tipo == "6" || _Tipo == "7" ||
                _Tipo_mov == 18 || _Tipo_mov == 19 || _Tipo_mov == 29 || _Tipo_mov == 32)
                return;

            // A line whose account type is output VAT but which is not flagged _EsIva yields one
            // message per line.
            IEnumerable<IAsientosLinea> loIvaRepercutido = _Lineas.Where(iva => iva._TipoLinea == eTipoCuenta.IVARepercutido && !iva._EsIva);
            if (loIvaRepercutido != null && loIvaRepercutido.Count() > 0)
            {
                foreach (IAsientosLinea loLinea in loIvaRepercutido)
                    _lstIncidNoBloq.Add("Cuenta de " + lsNombreIva + " " + loLinea._Cuenta + ", no anotada en el libro registro de " + lsNombreIva + " repercutido");
            }

            IEnumerable<IAsientosLinea> loIvaSoportado = _Lineas.Where(iva => iva._TipoLinea == eTipoCuenta.IVASoportado && !iva._EsIva);
            if (loIvaSoportado != null && loIvaSoportado.Count() > 0)
            {
                foreach (IAsientosLinea loLinea in loIvaSoportado)
                    _lstIncidNoBloq.Add("Cuenta de " + lsNombreIva + " " + loLinea._Cuenta + ", no anotada en el libro registro de " + lsNombreIva + " soportado");
            }
        }
    }
}
