/*
 * Adds sales invoice behaviour on top of the generic sales document base. It sets the invoice
 * tables and document type, checks currency changes, builds the in-use lock key and loads
 * documents when navigation moves. Much of the code passes events to registered add-ons: the
 * invoice generator's add-ons at the start, abnormal exit and end of invoicing, and the document's
 * own add-ons for posting, unposting, amended-invoice VAT data and number decrement. When both
 * _ll_FactSer and _ll_SerFact are set, numbering changes from a ten-character number to a
 * two-character series plus an eight-character number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.ewbase;
using static brinoria.ewbase.Clases.EnUso;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.FaceB2B;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.@global;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase principal de la funcionalidad del documento de Facturas de venta 
    /// </summary>
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>,
        IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP,
        IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region Metodos de instancia
        /// <summary>
        /// Returns false without building any business object when _lSageNetwork is off. Otherwise
        /// it asks, by the global company's code and Guid, whether that company is connected and
        /// synchronised.
        /// </summary>
        protected internal bool empresaConectadaSincronizadaSageNetwork()
        {
            if (!_lSageNetwork)
                return false;
            SageNetworkEmpresaBU sageNetworkEmpresa = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
            return sageNetworkEmpresa.EmpresaConectadaSincronizada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id);
        }

        /// <summary>
        /// The base check runs first, and these extra checks apply only if the base accepts the
        /// change. Switching to the company currency (EW_GLOBAL._Moneda._Codigo) always passes
        /// them. Any other currency is refused when Recc is ticked or a mandate is assigned.
        /// </summary>
        protected internal override bool _CambioDivisa(string tcNewDivisa, out string lcMensaje)
        {

            bool llRetorno = base._CambioDivisa(tcNewDivisa, out lcMensaje);


            if (llRetorno && _Cabecera._Recc && tcNewDivisa != EW_GLOBAL._Moneda._Codigo)
            {
                lcMensaje = "No se puede modificar la divisa ya que el documento tiene marcada la casilla de criterio de caja (Recc).";
                llRetorno = false;
            }

            // If the Recc check has already failed, llRetorno is false and this check is skipped,
            // so the Recc message is the one returned.
            if (llRetorno && !String.IsNullOrWhiteSpace(_Cabecera._Mandato) && tcNewDivisa != EW_GLOBAL._Moneda._Codigo)
            {
                lcMensaje = "No se puede modificar la divisa porque tiene mandatos asignados, para poder asignar una divisa diferente a la de la empresa en el documento se debe desasignar el mandato previamente.";
                llRetorno = false;
            }

            return llRetorno;
        }

        /// <summary>
        /// Each generator add-on is cast directly, so an add-on of another type throws. The
        /// exception is caught, reported under its key, and the loop goes on to the next add-on.
        /// </summary>
        protected void _Addons_Acciones_InicioFactura()
        {
            if (_oGeneradorFactura._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> lcAddon in _oGeneradorFactura._Addons)
                {
                    try
                    {
                        brinoria.contabilidad._ExtensionAsientosFacturasVenta loAddon = (brinoria.contabilidad._ExtensionAsientosFacturasVenta)lcAddon.Value;
                        loAddon._eBeforeAfter = TipoExecute.Before;
                        loAddon._Inicio_Factura();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(lcAddon.Key, "Acciones_InicioFactura", ex.Message);
                    }
                }
            }
        }


#pragma warning disable 618
        /// <summary>
        /// Works on a copy of the caller's base, VAT and surcharge amounts. The caller's values are
        /// replaced only when the document has a number, has add-ons, and no document add-on
        /// rejects the certified amendment. Because the flag starts true, the recalculated values
        /// are also written back when none of the add-ons is a document add-on.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected void DatosRectificativaAbono(ref decimal lnBaseIva, ref decimal lnIva, ref decimal lnRecargo, DataTable dtDatos)
        {
            DatosIvaRectificativa stDatos = new DatosIvaRectificativa() { BaseIva = lnBaseIva, Iva = lnIva, Recargo = lnRecargo };

            if (!string.IsNullOrWhiteSpace(this._Numero) && this._Addons.Count > 0)
            {
                bool lEsRectificadaCertificada = true;
                // The recalculation runs before the add-ons are asked, so its result is ready but
                // is kept only if the flag survives the loop.
                this.CalculoDatosRectificativaAbono(ref stDatos, dtDatos, this._Empresa);
                foreach (KeyValuePair<string, object> loAddon in this._Addons)
                {
                    try
                    {
                        if (loAddon.Value is _ExtensionDocVentaDocumento)
                        {
                            _ExtensionDocVentaDocumento loAddonFact = (_ExtensionDocVentaDocumento)loAddon.Value;
                            loAddonFact._eBeforeAfter = TipoExecute.Before;
                            // The flag stays false once any document add-on rejects the
                            // amendment. An add-on that throws leaves the previous value in place.
                            lEsRectificadaCertificada &= ((_ExtensionDocVentaDocumento)loAddon.Value).EsDocumentoARectificarCertificado();
                        }

                    }
                    catch (System.Exception ex)
                    {
                        this._Addons_Messagebox(loAddon.Key, "DatosRectificativaAbono", ex.Message);
                    }
                }
                if (lEsRectificadaCertificada)
                {
                    lnBaseIva = stDatos.BaseIva;
                    lnIva = stDatos.Iva;
                    lnRecargo = stDatos.Recargo;
                }
            }
        }

        /// <summary>
        /// Casts _oDatosAdicionalesFactura to DatosAdicionalesFactura with no check. Any other
        /// runtime type throws here, with no catch in this method.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void CalculoDatosRectificativaAbono(ref DatosIvaRectificativa stDatos, DataTable dtDatos, string cEmpresa)
        {
            DatosAdicionalesFactura loDatosAdicionalesFactura = (DatosAdicionalesFactura)this._oDatosAdicionalesFactura;
            loDatosAdicionalesFactura._CalculoDatosRectificativaAbono(ref stDatos, dtDatos, cEmpresa);
        }
#pragma warning restore 618




        /// <summary>
        /// Returns true when there is no number or no add-ons. Each invoice-document add-on gets
        /// the given phase, then posts or unposts depending on toAccion. The first add-on returning
        /// false ends the method with false, and later add-ons are not called. An add-on that
        /// throws is only reported and does not veto.
        /// </summary>
        protected internal bool _AddonsContabilizarDescontabilizar(TipoExecute teBeforeAfter, AccionesContabilizacionAddons toAccion)
        {
            _ExtensionDocVentaDocumentoFactura loAddon = null;

            if (!string.IsNullOrWhiteSpace(this._Numero) && this._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> loAddonEntry in this._Addons)
                {
                    try
                    {
                        if (loAddonEntry.Value is _ExtensionDocVentaDocumentoFactura)
                        {
                            loAddon = (_ExtensionDocVentaDocumentoFactura)loAddonEntry.Value;
                            loAddon._eBeforeAfter = teBeforeAfter;
                            if (toAccion == AccionesContabilizacionAddons.Contabilizar)
                            {
                                if (!loAddon._Contabilizar())
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (!loAddon._Descontabilizar())
                                {
                                    return false;
                                }
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                        this._Addons_Messagebox(loAddonEntry.Key, "_AddonsContabilizarDescontabilizar", ex.Message);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same direct cast as the invoice start hook, so an add-on of another type is
        /// reported through the message box.
        /// </summary>
        protected void _Addons_Facturacion_Salida_Anormal()
        {
            if (_oGeneradorFactura._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> lcAddon in _oGeneradorFactura._Addons)
                {
                    try
                    {
                        brinoria.contabilidad._ExtensionAsientosFacturasVenta loAddon = (brinoria.contabilidad._ExtensionAsientosFacturasVenta)lcAddon.Value;
                        loAddon._eBeforeAfter = TipoExecute.Before;
                        loAddon._Facturacion_Salida_Anormal();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(lcAddon.Key, "FacturacionSalidaAnormal", ex.Message);
                    }
                }
            }
        }


        /// <summary>
        /// Uses an "as" cast, so an add-on of another type is skipped silently rather than
        /// reported. The phase is set to Before even though this runs at the end of invoicing.
        /// </summary>
        protected void _Addons_Acciones_FinalFactura()
        {
            brinoria.contabilidad._ExtensionAsientosFacturasVenta loAddon = null;
            if (_oGeneradorFactura._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> lcAddon in _oGeneradorFactura._Addons)
                {
                    try
                    {
                        loAddon = lcAddon.Value as brinoria.contabilidad._ExtensionAsientosFacturasVenta;
                        if (loAddon != null)
                        {
                            loAddon._eBeforeAfter = TipoExecute.Before;
                            loAddon._Final_Factura();
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(lcAddon.Key, "AccionesFinalFactura", ex.Message);
                    }
                }
            }
        }



        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        protected void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true)
        {
            base._Cargar_Valores_Por_Defecto_Cabecera(tlRefrescar);
        }

        protected string _Suma_Numero()
        {
            return base._Suma_Numero();
        }
        /// <summary>
        /// Key layout is year, company, number, letter. By default the letter is trimmed, so the
        /// default "  " becomes empty, and the number is right-aligned to 10. With series
        /// numbering, company "01", number "15" and letter "A" give "01" + "      15" + "A ".
        /// PadLeft never shortens, so longer numbers keep their full length.
        /// </summary>
        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcLetra = "  ")
        {
            tcLetra = tcLetra.Trim();
            tcNumero = tcNumero.Trim().PadLeft(10);

            if (_ll_FactSer && _ll_SerFact)
            {
                tcLetra = tcLetra.Trim().PadRight(2);
                tcNumero = tcNumero.Trim().PadLeft(8);
            }

            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero + tcLetra;
            _loEnUso._Tipo = TiposEnUso.FACTUVEN.ToString();
        }
        /// <summary>
        /// Navigation keys are comma-separated field names. The first field holds the year. In
        /// series mode the third field holds the series plus number, otherwise the second field
        /// holds the number.
        /// </summary>
        protected override void _Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
        {
            string lcAny = "", lcNumero = "", lcSerie = "";
            string[] tcArray;
            tcArray = _oNavegacion._Clave.Split(',');
            lcAny = teClave[tcArray[0]].ToString();
            if (_ll_FactSer && _ll_SerFact)
                lcNumero = teClave[tcArray[2]].ToString().Trim().PadLeft(10);
            else
                lcNumero = teClave[tcArray[1]].ToString().Trim().PadLeft(10);

            // A document is open and abandoning it returned false, so navigation is sent back to
            // the current document's key and nothing new is loaded.
            if (!string.IsNullOrWhiteSpace(_Numero) && !_Abandonar_Documento(true, false))
            {
                Dictionary<string, object> oClave = new Dictionary<string, object>();
                tcArray = _oNavegacion._Clave.Split(',');
                oClave.Add(tcArray[0], _Empresa);
                if (_ll_FactSer && _ll_SerFact)
                {
                    oClave.Add(tcArray[1], _Letra);
                    // In series mode the third key field combines letter and number, matching how
                    // lcNumero was read above.
                    oClave.Add(tcArray[2], _Letra + _Numero);
                }
                else
                    oClave.Add(tcArray[1], _Letra + _Numero);

                _oNavegacion._GoTo(oClave, true, false);
                return;
            }
            else
            {
                // After PadLeft(10) the length is at least 10. Only an exact 10 is split, for
                // example "AB      15" into series "AB" and number "      15". Longer values go on
                // unsplit with an empty series.
                if (_ll_FactSer && _ll_SerFact && lcNumero.Length == 10)
                {
                    lcSerie = lcNumero.Substring(0, 2);
                    lcNumero = lcNumero.Substring(2, 8);
                }
            }
            if (_LinkForm)
            {
                string lcExpediente = string.Empty;
                // This test uses _llFactSer, not the _ll_FactSer/_ll_SerFact pair that decided the
                // split.
                if (_llFactSer)
                {
                    lcExpediente = lcSerie + lcNumero;
                }
                else
                {
                    lcExpediente = lcNumero;
                }

                bool llResult;
                FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(
                        TiposEnUso.FACTUVEN.ToString(), lcExpediente, out llResult);
                // When the header-without-lines control reports true, loading stops and the
                // current state is kept.
                if (llResult)
                {
                    return;
                }
            }
            _Load(lcAny, lcNumero, lcSerie, "GESTION");
        }

        /// <summary>
        /// Add-ons can veto before the decrement. The After hooks run only if the decrement
        /// succeeded, because &amp;&amp; short-circuits.
        /// </summary>
        protected override bool _Resta_Numero()
        {
            bool llRetorno = true;
            if (!_Addons_RestaNumero(TipoExecute.Before))
                return false;

            // Type 7 is the value set in Inicializar_Constructor_obveVan. It sends the decrement
            // to the accounting routine, keyed by company and letter plus number.
            if (_nTipoDoc == 7)
                llRetorno = CONTABILIDAD._Resta_Numero_Factura_Venta(_Empresa, _Letra + _Numero);
            else
                llRetorno = base._Resta_Numero();


            llRetorno = llRetorno && _Addons_RestaNumero(TipoExecute.After);

            return llRetorno;
        }


        /// <summary>
        /// The base runs first, so these invoice-specific assignments take effect over any values
        /// the base gives the same fields.
        /// </summary>
        protected override void Inicializar_Constructor_obveVan()
        {
            base.Inicializar_Constructor_obveVan();
            _cTablaCab = "C_ALBVEN";
            _cTablaDatos = "D_ALBVEN";
            _nTipoDoc = 7;
            _cCampoNumero = "ALBAVEN";
            _lActualizaStock = true;
            _llSinControlStockClonar = true;

        }
        #endregion

    }
}
