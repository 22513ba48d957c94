/*
 * Builds the data for a corrective invoice that reverses an existing sales invoice, and moves
 * header and footer values between the invoice and the point-of-sale documents. The tax totals for
 * the reversal are read from the invoice's VAT breakdown and written into the corrective invoice's
 * regulatory section. Shipping charges are written with negated amounts against the corrective
 * invoice's delivery note and then reloaded into its footer. Invoice numbering validates access
 * and the series before forming the full series-plus-number code, and the loading helpers fill the
 * document, payment-term and shipping tables that the invoice is later built from.
 */
using System.Linq;
using System;
// Tengo que declarar DocsVen para poder heredar de la clase obveVan.
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using System.Text;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docventatpv;
using CallaBex.ERP.SEPA;
using Newtonsoft.Json;
using CallaBex.S50.WebView;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase para crear, modificar una factura.
    /// </summary>
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region FACTURA RECTIFICATIVA DE CAMBIOS

        /// <summary>
        /// Fills the corrective-invoice block of toFraRecti from this (original) invoice's VAT data
        /// and dates. It returns true unless the form is linked and the user leaves the corrective
        /// dialog.
        /// </summary>
        private bool CrearDatosRectificativaAbono(ref obveVanFRA toFraRecti)
        {
            bool llContinuar = true;
            decimal nIvaTotal = 0;
            decimal nRecTotal = 0;
            decimal nBaseTotal = 0;
            decimal nTotalIva = 0;
            decimal nTotalRec = 0;
            decimal nTotalBase = 0;
            decimal nTotalDeducible = 0;
            decimal nTotalImpRetenido = 0;
            decimal nTotalBaseRetenido = 0;
            decimal nTotalFacturaRetenido = 0;
            TipoRetencionVentas RetFactura = TipoRetencionVentas.Fiscal;
            System.Data.DataTable dtDatosIva = new System.Data.DataTable();

            // When a company currency is set and the invoice uses a different one, the breakdown
            // is recalculated through _Calcular_Iva. Otherwise the footer's stored VAT table is
            // used.
            if (EW_GLOBAL._Moneda != null && _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                dtDatosIva = _Calcular_Iva(ref nTotalIva, ref nTotalRec, ref nTotalBase, ref nTotalImpRetenido, ref nTotalBaseRetenido, ref nTotalFacturaRetenido, ref RetFactura, ref nTotalDeducible, false);
            }
            else
            {
                // A copy is taken because the table is disposed below, and disposing the copy
                // leaves the footer's own _Iva table intact.
                dtDatosIva = _Pie._Iva.Copy();
            }
            if (dtDatosIva != null && dtDatosIva.Rows.Count > 0)
            {
                // nIvaTotal sums the baseiva column and nBaseTotal sums impiva. They are stored as
                // _SIIBase and _SIIIVA respectively, so each regulatory field still receives the
                // matching column.
                nIvaTotal = dtDatosIva.AsEnumerable().Sum(lin => lin.Field<decimal>("baseiva"));
                nBaseTotal = dtDatosIva.AsEnumerable().Sum(lin => lin.Field<decimal>("impiva"));
                nRecTotal = dtDatosIva.AsEnumerable().Sum(lin => lin.Field<decimal>("imprec"));
                // The totals go in by reference, so the values written to the corrective block are
                // whatever DatosRectificativaAbono leaves in them. On an empty or null table all
                // three stay at 0.
                DatosRectificativaAbono(ref nIvaTotal, ref nBaseTotal, ref nRecTotal, dtDatosIva);
            }
            // Runs for both branches, so the recalculated table and the copy are always released
            // here.
            FUNCTIONS._DisposeDatatable(dtDatosIva);
            // The corrective invoice's additional data is numbered with its own invoice code,
            // while _SIIFactura and the two dates point back to the original invoice.
            toFraRecti._DatosAdicionalesFactura._Numero = toFraRecti._Cabecera._Factura;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIITipo = "S";
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIRectificar = 1;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._FEUltFra = false;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIFactura = _Cabecera._Factura;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIFechaRecti = _Cabecera._FechaFac;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIFechaOperRecti = _DatosAdicionalesFactura._DatosGenerales._FechaOperacion;
            // The fiscal year comes from the global variable wc_any, converted to a string, and
            // not from the invoice date.
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIBase = nIvaTotal;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIIVA = nBaseTotal;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIRecargo = nRecTotal;
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._SIIMotivo = "R4";  //indicamos que el motivo es Art. 80. Cuatro de la Ley 37/1992
            toFraRecti._DatosAdicionalesFactura._DatosRectificativa._FEOriRazCo = "01"; //los datos originales considerados incorrectos son causa de emisión de la factura rectificativa.

            // The dialog is shown only when a form is linked. Without one, llContinuar stays true
            // and the data is accepted as filled.
            if (_LinkForm) llContinuar = toFraRecti._DatosAdicionalesFactura._DatosRectificativa._ShowRectificativas(false, true);

            return llContinuar;
        }
        #endregion

        /// <summary>
        /// Función que rellena los datos del abono de portes de una factura rectificativa de cambios
        /// según los datos de portes de la original
        /// </summary>
        /// <param name="toFraRecti">Referncia a la factura rectificativa</param>
        private void CrearPortesAbono(ref obveVanFRA toFraRecti)
        {
            // Writes the original invoice's shipping charges, negated, to the Portes table of the
            // Gestion database for the corrective invoice's delivery note, then reloads them into
            // its footer.
            StringBuilder lcBuilder = new StringBuilder();

            // Nothing is written when there is no shipping object, no VAT type, or a zero amount.
            // The corrective invoice then keeps whatever shipping data it already had.
            if (_Pie._Portes == null || string.IsNullOrWhiteSpace(_Pie._Portes._Tipo_Iva) || _Pie._Portes._Importe == 0)
            {
                //si no tiene dato no hago nada
                return;
            }

            // The Portes row is keyed by company plus the corrective invoice's delivery-note
            // number and letter, not by its invoice number.
            string lc_Empresa = toFraRecti._Empresa;
            string lcNumero = toFraRecti._NumeroAlb;
            string lcLetra = toFraRecti._LetraAlb;

            // Amounts are multiplied by -1 to reverse the charge, so an original importe of 12.50
            // is stored as -12.50. The row is also marked manual.
            lcBuilder.Append(@"
                    Update " + DB.SQLDatabase("Gestion", "Portes") + @"
                    Set                    
                           cliente = " + DB.SQLString(toFraRecti._Cabecera._Cliente) + @",
                           inc_pp = " + DB.SQLString(_Pie._Portes._Incluir_ProntoPago) + @",
                           iva_inc = " + DB.SQLString(_Pie._Portes._Iva_Incluido) + @",
                           importe = " + DB.SQLString(_Pie._Portes._Importe * -1) + @",
                           importediv = " + DB.SQLString(_Pie._Portes._ImporteDivisa * -1) + @",
                           tipo_iva = " + DB.SQLString(_Pie._Portes._Tipo_Iva) + @",
                           agencia = " + DB.SQLString(_Pie._Portes._Agencia) + @",
                           c_ent = " + DB.SQLString(_Pie._Portes._Condiciones_Entrega) + @",
                           inc_fra = " + DB.SQLString(_Pie._Portes._Incluir_EnFactura) + @",
                           tipo_porte = " + DB.SQLString(_Pie._Portes._Tipo_Portes) + @",
                           manual =" + DB.SQLString(true) + @"
                    Where 
                           empresa = " + DB.SQLString(lc_Empresa) + @" and
                           albaran = " + DB.SQLString(lcNumero) + @" and
                           letra = " + DB.SQLString(lcLetra) + @"
                     ");
            // The update runs first and reports the number of affected rows. Zero or fewer means
            // no row existed for that key, so an insert with the same values follows.
            int lnAfectados = 0;
            DB.SQLExec(lcBuilder.ToString(), out lnAfectados);
            if (lnAfectados <= 0)
            {
                // The builder is cleared so the insert text does not get appended to the update
                // already sent.
                lcBuilder.Clear();
                lcBuilder.Append(@"
                    Insert Into " + DB.SQLDatabase("Gestion", "Portes") + @"
                        (empresa,albaran,letra,cliente,inc_pp,iva_inc,importe,importediv,tipo_iva,agencia,c_ent,inc_fra,tipo_porte,manual)
                    values ( 
                           " + DB.SQLString(lc_Empresa) + @",
                           " + DB.SQLString(lcNumero) + @",
                           " + DB.SQLString(lcLetra) + @",
                           " + DB.SQLString(toFraRecti._Cabecera._Cliente) + @",
                           " + DB.SQLString(_Pie._Portes._Incluir_ProntoPago) + @",
                           " + DB.SQLString(_Pie._Portes._Iva_Incluido) + @",
                           " + DB.SQLString(_Pie._Portes._Importe * -1) + @",
                           " + DB.SQLString(_Pie._Portes._ImporteDivisa * -1) + @",
                           " + DB.SQLString(_Pie._Portes._Tipo_Iva) + @",
                           " + DB.SQLString(_Pie._Portes._Agencia) + @",
                           " + DB.SQLString(_Pie._Portes._Condiciones_Entrega) + @",
                           " + DB.SQLString(_Pie._Portes._Incluir_EnFactura) + @",
                           " + DB.SQLString(_Pie._Portes._Tipo_Portes) + @",
                           " + DB.SQLString(true) + @"
                     )");
                DB.SQLExec(lcBuilder.ToString());
            }

            // The footer's shipping object is emptied, re-keyed with the corrective invoice's
            // company, number and letter, and loaded again. This way it reflects the stored row
            // rather than the original invoice's values.
            toFraRecti._Pie._Portes._DescargarDatos();
            toFraRecti._Pie._Portes._Empresa = toFraRecti._Empresa;
            toFraRecti._Pie._Portes._Numero = toFraRecti._Numero;
            toFraRecti._Pie._Portes._Letra = toFraRecti._Letra;

            toFraRecti._Pie._Portes._Load();
        }

        /// <summary>
        /// Asigna la letra y número de documento del primer albaran involucrado en la factura
        /// </summary>
        private void AsignarLetraNumero()
        {
            // The first line's delivery note wins when the document has lines and that line
            // carries a number. Otherwise the entry under the first key the albaran dictionary
            // enumerates is used. If both are absent, cLetraAlb and cNumeroAlb keep their previous
            // values.
            if (!_Documento_Vacio() && !string.IsNullOrWhiteSpace(_Lineas[0]._Numero))
            {
                cLetraAlb = _Lineas[0]._Letra;
                cNumeroAlb = _Lineas[0]._Numero;
            }
            else if (_dicAlbaranes?.Count > 0)
            {
                cLetraAlb = _dicAlbaranes[_dicAlbaranes.Keys.First()]._Letra;
                cNumeroAlb = _dicAlbaranes[_dicAlbaranes.Keys.First()]._Numero;
            }
        }

        /// <summary>
        /// Pushes this invoice's header and footer values into a point-of-sale document. Each field
        /// is copied only when it differs, and several fields are copied only when enabled in
        /// dicCamposCab.
        /// </summary>
        private void ActualizaCamposCabecera(obveVanTPV toDocumento)
        {
            if (toDocumento != null && toDocumento._Cabecera != null)
            {
                // Cash-sale data is cloned only when both sides have it and the point-of-sale
                // document is the same delivery note this invoice points to (_LetraAlb and
                // _NumeroAlb).
                if (_Cabecera._oDatosContado != null && toDocumento._Cabecera._oDatosContado != null
                    && toDocumento._Letra == this._LetraAlb && toDocumento._Numero == this._NumeroAlb)
                {
                    toDocumento._Cabecera._oDatosContado._Clonar(_Cabecera._DatosContado);
                }
                // The comparison uses the document's final customer when one is set, and its
                // customer otherwise. For example, a final customer C2 against invoice customer C1
                // triggers the overwrite, even if the document's own customer is already C1.
                if ((!string.IsNullOrWhiteSpace(toDocumento._Cabecera._CliFinal) && toDocumento._Cabecera._CliFinal != _Cabecera._Cliente)
                    || (string.IsNullOrWhiteSpace(toDocumento._Cabecera._CliFinal) && toDocumento._Cabecera._Cliente != _Cabecera._Cliente))
                {
                    // The new and old values are set together, so the field holds the invoice's
                    // customer with no difference between the two. The customer object is cloned
                    // only when the invoice has one loaded.
                    toDocumento._Cabecera._ewCampoCliente._NewVal = toDocumento._Cabecera._ewCampoCliente._OldVal = _Cabecera._Cliente;
                    if (_Cabecera._oCliente != null)
                    {
                        toDocumento._Cabecera._oCli = _Cabecera._oCliente._Clonar();
                    }                        
                }
                if (toDocumento._Cabecera._ClienteERP != _Cabecera._ClienteERP)
                {
                    toDocumento._Cabecera._ewCampoClienteERP._NewVal = toDocumento._Cabecera._ewCampoClienteERP._OldVal = _Cabecera._ClienteERP;
                }
                if (toDocumento._Cabecera._Factura != _Cabecera._Factura)
                {
                    toDocumento._Cabecera._Factura = _Cabecera._Factura;
                }
                if (toDocumento._Cabecera._Divisa != _Cabecera._Divisa)
                {
                    toDocumento._Cabecera._ewCampoDivisa._NewVal = toDocumento._Cabecera._ewCampoDivisa._OldVal = _Cabecera._Divisa;
                    if (_Cabecera._loDivisa != null)
                    {
                        toDocumento._Cabecera._loDivisa = _Cabecera._loDivisa._Clonar();
                    }
                }
                if (toDocumento._Cabecera._FormaPago != _Cabecera._FormaPago)
                {
                    toDocumento._Cabecera._cFormaPago = _Cabecera._FormaPago;
                }
                if (toDocumento._Cabecera._Mandato != _Cabecera._Mandato)
                {
                    toDocumento._Cabecera._Mandato = _Cabecera._Mandato;
                }
                if (toDocumento._Cabecera._Recc != _Cabecera._Recc)
                {
                    toDocumento._Cabecera._Recc = _Cabecera._Recc;
                }
                // Each optional field is copied only when its key exists in dicCamposCab and is
                // true. A missing key counts as false, so that field is left as it is. The same
                // local flag is reused for every key that follows.
                bool llCampo_UsarAlmacen = dicCamposCab.ContainsKey("almacen") ? dicCamposCab["almacen"] : false;
                // The non-short-circuit & evaluates both sides, but with two plain booleans the
                // outcome is the same as &&.
                if (toDocumento._Cabecera._Almacen != _Cabecera._Almacen & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._ewCampoAlmacen._NewVal = toDocumento._Cabecera._ewCampoAlmacen._OldVal = _Cabecera._Almacen;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("cambio") ? dicCamposCab["cambio"] : false;
                if (toDocumento._Cabecera._Cambio != _Cabecera._Cambio & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._ewCampoCambio._NewVal = toDocumento._Cabecera._ewCampoCambio._OldVal = _Cabecera._Cambio;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("operario") ? dicCamposCab["operario"] : false;
                if (toDocumento._Cabecera._Operario != _Cabecera._Operario & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._ewCampoOperario._NewVal = toDocumento._Cabecera._ewCampoOperario._OldVal = _Cabecera._Operario;
                    if (_Cabecera._oOper != null)
                    {
                        toDocumento._Cabecera._oOper = _Cabecera._oOper._Clonar();
                    }
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("ruta") ? dicCamposCab["ruta"] : false;
                if (toDocumento._Cabecera._Ruta != _Cabecera._Ruta & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._cRuta = _Cabecera._Ruta;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("vendedor") ? dicCamposCab["vendedor"] : false;
                if (toDocumento._Cabecera._Vendedor != _Cabecera._Vendedor & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._ewCampoVendedor._NewVal = toDocumento._Cabecera._ewCampoVendedor._OldVal = _Cabecera._Vendedor;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("canal") ? dicCamposCab["canal"] : false;
                if (toDocumento._Cabecera._Canal != _Cabecera._Canal & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._cCanal = _Cabecera._Canal;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("obra") ? dicCamposCab["obra"] : false;
                if (toDocumento._Cabecera._Obra != _Cabecera._Obra & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._cObra = _Cabecera._Obra;
                }
                llCampo_UsarAlmacen = dicCamposCab.ContainsKey("tarifa") ? dicCamposCab["tarifa"] : false;
                if (toDocumento._Cabecera._Tarifa != _Cabecera._Tarifa & llCampo_UsarAlmacen)
                {
                    toDocumento._Cabecera._cTarifa = _Cabecera._Tarifa;
                }
                if (toDocumento._Cabecera._CalculoDivisaSegunBase != _Cabecera._CalculoDivisaSegunBase)
                {
                    toDocumento._Cabecera._nCalculoDivisaSegunBase = _Cabecera._CalculoDivisaSegunBase;
                }
                // Payment terms are replaced when the counts differ, or when the counts are equal
                // and non-zero but Intersect finds fewer common values. For example, 30,60 against
                // 30,90 gives one common value instead of two, so the list is replaced. Two empty
                // lists are left alone. Because Intersect returns distinct values, a list with
                // repeated entries is replaced even when both lists are identical.
                if ((toDocumento._Giros.Count() != _Cabecera._blGiros.Count())
                    || (toDocumento._Giros.Count() != 0 && toDocumento._Giros.Count() == _Cabecera._blGiros.Count() 
                        && toDocumento._Giros.Intersect(_Cabecera._blGiros).Count() != toDocumento._Giros.Count()))
                {
                    toDocumento._Giros = _Cabecera._blGiros;
                }
                // The same comparison rule as the payment terms, applied to the percentage list.
                if ((toDocumento._GirosPrc.Count() != _Cabecera._blGirosPrc.Count())
                    || (toDocumento._GirosPrc.Count() != 0 && toDocumento._GirosPrc.Count() == _Cabecera._blGirosPrc.Count() 
                        && toDocumento._GirosPrc.Intersect(_Cabecera._blGirosPrc).Count() != toDocumento._GirosPrc.Count()))
                {
                    toDocumento._GirosPrc = _Cabecera._blGirosPrc;
                }
            }
            // The asi value is copied outside the header check, so it is assigned whether or not
            // the document has a header.
            toDocumento._cAsi = _Asi;
            // Footer values are the prompt-payment discount, the financing surcharge, and the
            // retention percentage and mode. The first two set both new and old values, while the
            // retention fields are assigned through their backing members.
            if (toDocumento._Pie != null)
            {
                if (toDocumento._Pie._DtoPP != _Pie._DtoPP)
                {
                    toDocumento._Pie._nDtoPP._NewVal = toDocumento._Pie._nDtoPP._OldVal = _Pie._DtoPP;
                }
                if (toDocumento._Pie._RecFinan != _Pie._RecFinan)
                {
                    toDocumento._Pie._nRecFinan._NewVal = toDocumento._Pie._nRecFinan._OldVal = _Pie._RecFinan;
                }
                if (toDocumento._Pie._RetencionPorcen != _Pie._RetencionPorcen)
                {
                    toDocumento._Pie._nRetencionPorcen = _Pie._RetencionPorcen;
                }
                if(toDocumento._Pie._RetencionModo != _Pie._RetencionModo)
                {
                    toDocumento._Pie._nRetencionModo = _Pie._RetencionModo;
                }
            }
        }

        /// <summary>
        /// Comprueba los permisos de acceso y el número de factura asigandose automaticamente o la introducida por el usuario.
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcSerieFra">Serie de la guía del albarán</param>
        /// <param name="tcNumeroFra">Número de factura(refrencia)</param>
        /// <returns>Si se ha podido obtener el número de factura</returns>
        private bool ObtenerNumeroFactura(string tcEmpresa, string tcSerieFra, ref string tcNumeroFra)
        {
            // Desactivar la optimizacion para poder editar los datos.
            this.ActivaOptimizacionSoloLectura(false);

            // The evaluation-version check comes first and sets a message. Read-only access fails
            // with no message, so callers must not rely on _Mensaje_Error being filled in that
            // case.
            if (this._Es_Version_Evaluacion())
            {
                this._Mensaje_Error = FUNCTIONS._Mensaje_Evaluacion;
                return false;
            }
            else if (this._Solo_Lectura)
            {
                return false;
            }
            // A default letter for direct invoices must be configured before any number is handed
            // out.
            if (string.IsNullOrWhiteSpace(this._lcLetraDefectoFraDirecta))
            {
                this._Mensaje_Error = "Para crear facturas es necesario configurar la serie de albaranes automáticos en el mantenimiento de empresa, dentro del apartado Documentos en la pestaña Ventas y subpestaña Valores por defecto.";
                return false;
            }

            // Asignar la empresa
            this._Empresa = tcEmpresa;

            // Pongo la factura proporcionada por el usuario y con la serie.
            if (!string.IsNullOrEmpty(tcNumeroFra.Trim()))
            {
                // Comprobar si existe en la contabilidad ...
                if (this._Existe(this._Empresa, tcNumeroFra, tcSerieFra, ""))
                {
                    // The existence check runs only for numbers typed by the user. Automatically
                    // generated numbers come from Suma_Numero_Factura and are not rechecked here.
                    this._Mensaje_Error = "La factura " + tcSerieFra.Trim() + tcNumeroFra.Trim() + " ya existe en contabilidad.";
                    return false;
                }
            }
            else
            {
                // Asigna la factura + serie del cliente que deproducen automaticamente.
                tcNumeroFra = this.Suma_Numero_Factura(tcSerieFra);
            }
            // Es de tres letras y letras de la series y albaran diferentes, quita un espacio de la serie
            tcSerieFra = (this._ll_FactSer && this._ll_SerFact ? tcSerieFra.PadRight(2, ' ') : tcSerieFra.Trim());
            // The ref parameter returns the full code, series plus number. With both series flags
            // set, series A becomes "A " (padded to two characters) before the number is appended.
            // Otherwise it becomes "A".
            tcNumeroFra = tcSerieFra + tcNumeroFra;

            // This fails only when the concatenation is blank, meaning both the series and the
            // number ended up empty or whitespace.
            if (string.IsNullOrEmpty(tcNumeroFra.Trim()))
            {
                this._Mensaje_Error = "No se ha podido dar número de documento.";
                return false;
            }
            return true;

        }

        /// <summary>
        /// Prepares the tables used to build the invoice: the supplied document data, the payment
        /// terms of every delivery note linked to tcFactura in the given fiscal year, and their
        /// shipping charges.
        /// </summary>
        private void ConsultarInformacionAdicionalAlbaranes(string tcEjercicio, string tcEmpresa, string tcFactura, System.Data.DataTable tdtDatos)
        {
            // DATOS PRINCIPALES
            this._dtLoadDocumento = new DataTable();
            this._dtLoadDocumento = tdtDatos;

            // GIROS
            this._dtLoadGiros = new DataTable();
            // Selects every alb_fpag row of each c_albven delivery note in tcEmpresa whose factura
            // equals tcFactura, joined on company, number and letter.
            DB.SQLExec("select d.*" +
                                " From " + DB.SQLDatabase(tcEjercicio, "c_albven") + " c " +
                                " Inner Join " + DB.SQLDatabase(tcEjercicio, "alb_fpag") + " d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra  where c.empresa=" + DB.SQLString(tcEmpresa) + " and c.factura=" + DB.SQLString(tcFactura)
                , ref this._dtLoadGiros);

            // PORTES
            this._dtLoadPortes = _PortesFactura(tcEjercicio, tcEmpresa, tcFactura, tdtDatos);
        }

        /// <summary>
        /// Función pública que obtiene los portes de una factura de venta
        /// </summary>
        /// <param name="tcEjercicio">Ejercicio con el que se realiza la consulta</param>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcFactura">Código de la factura</param>
        /// <param name="tdtDatos">Datatable que contiene la información de los albaranes que se van a facturar</param>
        /// <returns>Datatable con los atributos obtenidos de la consulta</returns>
        public virtual DataTable _PortesFactura(string tcEjercicio, string tcEmpresa, string tcFactura, System.Data.DataTable tdtDatos)
        {
            // PORTES
            System.Data.DataTable ldtPortes_Fac = new System.Data.DataTable();
            // The left join returns one row per delivery note of the invoice even when it has no
            // shipping row. The COALESCE defaults are zero amounts, false flags, an empty albaran
            // and shipping type 1. Rows are ordered by company, letter and number.
            DB.SQLExec(@"select c.empresa, c.numero, c.letra, c.factura, c.cliente, " +
                @"COALESCE(p.importe,000000000000000.0000) AS importe, " +
                @"COALESCE(p.importediv,000000000000000.0000) AS importediv, p.tipo_iva, " +
                @"COALESCE(p.inc_fra," + DB.SQLFalse() + @") AS inc_fra, " +
                @"COALESCE(p.albaran," + DB.SQLString("") + @") As albaran, " +
                @"COALESCE(p.inc_pp," + DB.SQLFalse() + @") AS inc_pp, " +
                @"COALESCE(p.iva_inc," + DB.SQLFalse() + @") AS iva_inc, p.agencia, p.c_ent, " +
                @"COALESCE(p.tipo_porte,1) AS tipo_porte , " +
                @"COALESCE(p.manual," + DB.SQLFalse() + @") AS manual, p.gastosnf, p.kmdestino, p.kmfrontera, p.triangular " +
          "from " + DB.SQLDatabase(tcEjercicio, "c_albven") + " c " +
          @"Left Join " + DB.SQLDatabase(tcEjercicio, "portes") + @" p On c.empresa = p.empresa and c.numero=p.albaran and c.letra=p.letra " +
          "Where c.empresa=" + DB.SQLString(tcEmpresa) + " and c.factura=" + DB.SQLString(tcFactura) +
          " Order By c.empresa, c.letra, c.numero"
               , ref ldtPortes_Fac);
            return ldtPortes_Fac;
        }
    }
}
