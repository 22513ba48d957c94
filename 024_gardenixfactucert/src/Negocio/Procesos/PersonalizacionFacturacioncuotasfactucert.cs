/*
 * Configures the quota invoicing options around a FacturacionCuota listing. When the options are
 * accepted, it checks that certified invoices can be issued on the chosen series and date. It also
 * supplies the message shown when the document date is earlier than the certified invoicing start
 * date held in configuration.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Procesos
{
    public class PersonalizacionFacturacionCuotasFactuCert : PersonalizacionFacturacionBase
    {
        public PersonalizacionFacturacionCuotasFactuCert()
        {
            _Listado = new FacturacionCuota();
        }

        /// <summary>
        /// Formats the configured _Fec_Alta as a short date in the current culture.
        /// </summary>
        protected override string MensajeErrorFacturaPosterior => $"La fecha documento indicada para generar facturas es anterior a la fecha de alta de la facturación certificada: {FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString()}.";

        #region Operaciones de ewProcessOption

        [ExcludeFromCodeCoverage]
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            List<string> loMsgErrores = new List<string>();
            DateTime ldFecha = DateTime.MinValue;
            string lcSerie = string.Empty;
            TipoDocCrearFactura tpCrearFactura = new TipoDocCrearFactura();


            if (this._GetTipoDocCrearFactura("ewtipofacturacrear", toOpcionesVisuals, ref tpCrearFactura))
            {
                // Certified, posted invoices check the series first, when its text can be read: an
                // expired deregistration, then a finished trial, the second only while no error
                // exists.
                if (tpCrearFactura == TipoDocCrearFactura.Certificada && this._GetValueCheck("chFacturacontabiliza", toOpcionesVisuals))
                {
                    if (this._GetValueText("txtSerie", toOpcionesVisuals, ref lcSerie))
                    {
                        string msg = "";
                        if (FACTUCERT._SerieCertificadaConBajaCaducada(lcSerie, out msg, false))
                            loMsgErrores.Add(msg);
                        if (loMsgErrores.Count == 0)
                        {
                            if (FACTUCERT._SerieCertificadaTryBuyFinalizado(lcSerie))
                            {
                                FACTUCERT._MensajeAddonTryBuyFinalizado(out string mensajeAddonTryBuyFinalizado);
                                loMsgErrores.Add(mensajeAddonTryBuyFinalizado);
                            }
                        }
                    }

                    // The certification date check runs only after the system date check passes,
                    // and its failure returns false at once.
                    if (loMsgErrores.Count == 0 && this._GetValueDate("ewdate", toOpcionesVisuals, ref ldFecha) && this._ValidarFechaCertificacionSistema(ldFecha, ref loMsgErrores))
                    {
                        if (!this._ValidarFechaCertificacion(ldFecha, ref loMsgErrores, false, true))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // For certified invoices that are not posted, the system date check runs
                    // unless albarán is ticked without factura. Example: albarán alone skips it,
                    // while albarán with factura runs it. Its return value is ignored; only
                    // messages it adds through the ref list affect the result below.
                    if (tpCrearFactura == TipoDocCrearFactura.Certificada && this._GetValueDate("ewdate", toOpcionesVisuals, ref ldFecha))
                    {
                        if ((!this._GetValueCheck("chAlbaran", toOpcionesVisuals) || this._GetValueCheck("chFactura", toOpcionesVisuals) || this._GetValueCheck("chFacturacontabiliza", toOpcionesVisuals)))
                            this._ValidarFechaCertificacionSistema(ldFecha, ref loMsgErrores);
                    }
                }
            }

            // Acceptance succeeds only when no message was collected.
            _cErrorMessage = _GetErrors(loMsgErrores);
            return string.IsNullOrEmpty(_cErrorMessage);
        }
        #endregion
    }
}
