/*
 * Keeps the IVA data of one accounting entry line in step with its entry and with the database. It
 * looks up tipo_iva rows by account, recalculates the surcharge, and loads the fields from a
 * stored row or resets them to empty values. It also builds the invoice number used for output
 * IVA. For purchase invoice entries it propagates the intra-community flag and order numbers
 * between input (soportado) and output (repercutido) IVA lines of the same invoice, and keeps the
 * fracee record current. _FacturaCompraComunitaria changes other lines and sets
 * _llSaveLineasAfectadas; ActualizarOtrasLineasAsiento must then run to save those lines and clear
 * the flag.
 */
using brinoria.articulo;
using brinoria.ewbase;
using System;
using System.Collections;
using System.Collections.Generic;
using brinoria.empresa;
using brinoria.docscompra;
using System.Data;
using brinoria.db;
using System.Linq;
using brinoria.functions;
using brinoria.cliente;
using brinoria.global;
using System.Diagnostics.CodeAnalysis;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class AsientosDatosIva: IAsientosDatosIva
    {
        #region "Funciones privadas" 
        /// <summary>
        /// Returns the tipo_iva rows whose IVA accounts match tcCuenta. When toTipoCuenta is
        /// Defecto, the type is first resolved from the account and written back through the ref
        /// argument, so the caller also receives the resolved type.
        /// </summary>
        protected internal DataTable _CuentaIva(string tcCuenta, ref eTipoCuenta toTipoCuenta)
        {
            DataTable ldtbIva = new DataTable();

            if (toTipoCuenta == eTipoCuenta.Defecto)
            {
                toTipoCuenta = CONTABILIDAD._Tipo_Cuenta(tcCuenta);
            }

            string lcConsultaIva = "Select codigo, nombre, iva, recarg, prtivsopnd, prtivsndpd, cta_iv_sop, cta_iv_rep, cta_re_sop, cta_re_rep, pendevrep, pendedsop, recsopcdev, recrepcdev " +
                " FROM " + DB.SQLDatabase(DataBase(), "tipo_iva") +
                                   " WHERE ";

            // Output IVA matches the output account or the pending-accrual account. Input IVA
            // matches four columns, including the two prorrata accounts.
            if (toTipoCuenta == eTipoCuenta.IVARepercutido)
            {
                /* Se añade pendevrep porque al hacer el cierre del ejercicio se va a generar IVA pendiente de devengar y esa
                 * cuenta no se encuentra en tipo_iva*/

                lcConsultaIva = lcConsultaIva + " CTA_IV_REP = " + DB.SQLString(tcCuenta) + " OR PENDEVREP = " + DB.SQLString(tcCuenta);

            }
            else if (toTipoCuenta == eTipoCuenta.IVASoportado)
            {
                lcConsultaIva = lcConsultaIva + " CTA_IV_SOP = " + DB.SQLString(tcCuenta) + " OR PENDEDSOP = " + DB.SQLString(tcCuenta) +
                                                " OR PRTIVSOPND = " + DB.SQLString(tcCuenta) + " OR PRTIVSNDPD= " + DB.SQLString(tcCuenta);
            }
            else
            {
                // Any other account type gets a condition comparing the SQL true literal with the
                // false literal, so no tipo_iva row is selected.
                lcConsultaIva = lcConsultaIva + DB.SQLTrue() + " = " + DB.SQLFalse();
            }
            DB.SQLExec(lcConsultaIva, ref ldtbIva);

            return ldtbIva;
        }

        /// <summary>
        /// Selects the database that holds tipo_iva. A missing line or entry, or an entry not
        /// flagged as a previous-year document, uses GESTION; otherwise the entry's own document
        /// database is used.
        /// </summary>
        private string DataBase()
        {
            if (_oAsientoLinea == null || _oAsientoLinea._oAsiento== null || !_oAsientoLinea._oAsiento._llDocumentoEjercicioAnterior)
            {
                return "GESTION";
            }
            else
            {
                return _oAsientoLinea._oAsiento._DatabaseDocumento;
            }
            
        }

        /// <summary>
        /// Recomputes _Recargo and _RecargoDiv from the taxable base and _PorcenRec. Example: a
        /// base of 200.00 at 5.2% gives 10.40, rounded to the system decimals.
        /// </summary>
        private void CalcularRecargo()
        {
            if (_PorcenRec > 0)
            {
                int lnDecimalesSistema = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                int lnDecimalesDivisa = _oAsientoLinea._oAsiento._oDivisa._Decimales;

                decimal lnRecargo = 0;
                decimal lnRecargoDiv = 0;

                // Without multicurrency and conversion, both amounts take the same value, computed
                // from the local base.
                if (!(_oAsientoLinea._oAsiento._Multidivisa && _llConversion))
                {
                    lnRecargoDiv = lnRecargo = FUNCTIONS._Round(((_Bimpo * _PorcenRec) / 100), lnDecimalesSistema);
                }
                else
                {
                    // With conversion, the surcharge is computed on the currency base and rounded
                    // to the currency's decimals, then converted to the local currency using
                    // _Divisa and _Cambio, so the local figure follows the currency figure.
                    lnRecargoDiv = FUNCTIONS._Round(((_BimpoDiv * _PorcenRec) / 100), lnDecimalesDivisa);

                    lnRecargo = FUNCTIONS._Convertir_Importe_Moneda(typeof(Divisa), lnRecargoDiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);

                }

                _Recargo = lnRecargo;
                _RecargoDiv = lnRecargoDiv;
            }
            else
            {
                // A zero or negative percentage resets both amounts, but only when _Recargo is
                // positive.
                if (_Recargo > 0)
                {
                    _Recargo = 0;
                    _RecargoDiv = 0;
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private void Load(DataRow tdrIva)
        {
            _ewCampoCuenta._OldVal =  _ewCampoCuenta._NewVal = Convert.ToString(tdrIva["cuenta"]);        
            _dFecha = Convert.ToDateTime(tdrIva["fecha"]);
            _nBimpo = Convert.ToDecimal(tdrIva["bimpo"]);
            _ewCampoTipoIva._OldVal = _ewCampoTipoIva._NewVal = Convert.ToString(tdrIva["tipo_iva"]);
            _nPorcenIVA = Convert.ToDecimal(tdrIva["porcen_iva"]);
            _nIVA = Convert.ToDecimal(tdrIva["iva"]);
            _nPorcenRec = Convert.ToDecimal(tdrIva["porcen_rec"]);
            _nRecargo = Convert.ToDecimal(tdrIva["recargo"]);
            _nLiquidacion = Convert.ToInt32(tdrIva["liquidacio"]);
            _lComunitari = Convert.ToBoolean(tdrIva["comunitari"]);
            _nBimpoDiv = Convert.ToDecimal(tdrIva["bimpodiv"]);
            _nIVADiv = Convert.ToDecimal(tdrIva["ivadiv"]);
            _nRecargoDiv = Convert.ToDecimal(tdrIva["recdiv"]);
            _nEjercicioLiquidacion = Convert.ToInt32(tdrIva["ejer_liq"]);

            // The type check skips DBNull, on which Convert.ToDateTime would throw; the field then
            // keeps whatever value it already had.
            if (tdrIva["fechaoper"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dFechaOper = Convert.ToDateTime(tdrIva["fechaoper"]);
            }

            _nRegTrans = Convert.ToInt32(tdrIva["regtrans"]);
            _lVencim = Convert.ToBoolean(tdrIva["vencim"]);
            _lCritCaja = Convert.ToBoolean(tdrIva["critcaja"]);
            _nLiqOp = Convert.ToInt32(tdrIva["liq_op"]);
            _nEjerliqOp = Convert.ToInt32(tdrIva["ejerliq_op"]);
            _lTotCob = Convert.ToBoolean(tdrIva["totcob"]);

            if (tdrIva["fecmax"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dFechaMax = Convert.ToDateTime(tdrIva["fecmax"]);
            }

            _nLiquido = Convert.ToDecimal(tdrIva["liquido"]);
            _nFinan = Convert.ToDecimal(tdrIva["finan"]);
            _nFinandi = Convert.ToDecimal(tdrIva["finandi"]);
            _nTipo = Convert.ToInt32(tdrIva["tipo"]);
            _ewCampoOrden._NewVal = _ewCampoOrden._OldVal = Convert.ToInt32(tdrIva["orden"]);
            _nCambio = Convert.ToDecimal(tdrIva["cambio"]);
            _cSerieContador = Convert.ToString(tdrIva["SerieContador"]);
            _lProrrataAplicar = Convert.ToBoolean(tdrIva["proaplicar"]);
            _lProrrataNoDeducible = Convert.ToBoolean(tdrIva["pronodeduc"]);

            if (tdrIva["fecharegis"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dFechaRegistro = Convert.ToDateTime(tdrIva["fecharegis"]);
            }

            _cSIIFraMod = Convert.ToString(tdrIva["siiframod"]).Trim();
            _cConceptoFacturaCEE = Convert.ToString(tdrIva["conceptofracee"]).Trim();
            _cGuid_Id = Convert.ToString(tdrIva["guid_id"]).Trim();

            _lTrasEjAnt = Convert.ToBoolean(tdrIva["trasejant"]);
            _lAsiEjePost = Convert.ToBoolean(tdrIva["asiejepost"]);

            // SII data is read from the row when not yet loaded, and again on every load of an
            // input IVA line.
            if (_DatosSII != null && (!_DatosSII._SIICargado || (_DatosSII._SIICargado &&  _eTipoIVA == eTipoCuenta.IVASoportado)))
            {
                _DatosSII._Load(tdrIva);
            }
            // Once SII data is loaded, the line's own SII object is created with the entry's type
            // if needed, filled from the entry's SII data and snapshotted.
            if (_DatosSII._SIICargado)
            {
                if (_oDatosSII == null)
                {
                    _oDatosSII = new AsientosSII(this._oAsientoLinea._oAsiento._eTipoAsiento);
                }
                _oDatosSII._Clonar(this._oAsientoLinea._oAsiento._DatosSII);
                ((AsientosSII)_oDatosSII)._CopiaLinea();
            }
            // A freshly loaded line has no pending changes on other lines to save.
            _llSaveLineasAfectadas = false;
        }

        /// <summary>
        /// For output IVA, the entry's IVA order replaces the invoice number when nonzero, and the
        /// result is right-aligned to 10 characters. For example, order 57 becomes eight spaces
        /// followed by "57". Input IVA returns the line's invoice unchanged.
        /// </summary>
        private string FacturaIva()
        {
            string factura = _oAsientoLinea._Factura;
            if (_eTipoIVA == eTipoCuenta.IVARepercutido)
            {
                int nOrden = _oAsientoLinea._oAsiento._Orden_IVA(_eTipoIVA, _oAsientoLinea._Linea, _TipoIva, _Comunitari, factura);
                if (nOrden != 0)
                {
                    factura = Convert.ToString(nOrden);
                }
                factura = factura.Trim().PadLeft(10);
            }
            return factura;
        }

        [ExcludeFromCodeCoverage]
        private void DescargarDatos(bool tlBorrarLinea = false)
        {
            _ewCampoCuenta._OldVal =  _ewCampoCuenta._NewVal = String.Empty;
            _dFecha = System.DateTime.Today;
            _nBimpo = 0;
            _ewCampoTipoIva._OldVal = _ewCampoTipoIva._NewVal = string.Empty;
            _nPorcenIVA = 0;
            _nIVA = 0;
            _nPorcenRec = 0;
            _nRecargo = 0;
            _nLiquidacion = 0;
            _lComunitari = false;
            _nBimpoDiv = 0;
            _nIVADiv = 0;
            _nRecargoDiv = 0;
            _nEjercicioLiquidacion = 0;

            _dFechaOper = null;

            _nRegTrans = 0;
            _lVencim = false;
            _lCritCaja = false;
            _nLiqOp = 0;
            _nEjerliqOp = 0;
            _lTotCob = false;
            _dFechaMax = null;
            _nLiquido = 0;
            _nFinan = 0;
            _nFinandi = 0;
            _nTipo = 1;
            _ewCampoOrden._OldVal = _ewCampoOrden._NewVal = 0;
            _nCambio = 0;
            _oTIva = null;
            _oCli = null;
            _oProv = null;
            _nFacturaCEE = 0;
            _cConceptoFacturaCEE = "";
            _llSaveLineasAfectadas = false;
            _lProrrataAplicar = false;
            _lProrrataNoDeducible = false;

            _dFechaRegistro = System.DateTime.Today;
            _cSIIFraMod = null;
            if (_oAsientoLinea != null)
            {
                _oAsientoLinea._cFactura = string.Empty;
            }

            _cGuid_Id = string.Empty;
            _dicLineaCopia = null;
            _oDatosSII = null;
            lValidarExisteLineaAsiento = false;
            _lTrasEjAnt = false;
            _lAsiEjePost = false;

            if (!tlBorrarLinea)
            {
                CargarDatosIva();
            }
        }

        /// <summary>
        /// Finds the order-counter series configured for the company and this IVA type by joining
        /// ord_sop, ord_sopm and ord_sopt, and takes the first row's serie. A failed query or no
        /// rows leaves an empty string, and the table is disposed in both cases.
        /// </summary>
        private void SerieContadorOrdenSoportado()
        {
            DataTable ldbDatos = new DataTable();

            if (DB.SQLExec("select t.tipo_iva, t.serie from " + DB.SQLDatabase("gestion", "ord_sop") + " s inner join " + DB.SQLDatabase("gestion", "ord_sopm") +
                            " m ON s.empresa = " + DB.SQLString(_Empresa) + " AND s.serie = m.codigo inner join " + DB.SQLDatabase("gestion", "ord_sopt") +
                            " t ON s.serie = t.serie where s.empresa = " + DB.SQLString(_Empresa) + " and t.tipo_iva = " + DB.SQLString(_TipoIva) + " ", ref ldbDatos) &&
                ldbDatos.Rows.Count > 0)
            {

                _cSerieContador = Convert.ToString(ldbDatos.Rows[0]["serie"]);
            }
            else
            {
                _cSerieContador = "";
            }

            FUNCTIONS._DisposeDatatable(ref ldbDatos);
        }

        /// <summary>
        /// Only purchase invoice entries with a nonzero order are handled. The fracee record is
        /// written first, then this line's CEE concept is copied to every other input IVA line with
        /// the same invoice and order.
        /// </summary>
        private void ActualizarOrdenFacturaCompra()
        {
            if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Orden != 0)
            {
                _ActualizarFraCEE();
                _oAsientoLinea._oAsiento._LineasIVA.Where(lin => lin._eTipoIVA == eTipoCuenta.IVASoportado && ((AsientosDatosIva)lin)._oAsientoLinea._Linea != _oAsientoLinea._Linea && ((AsientosDatosIva)lin)._oAsientoLinea._DatosIva._Factura == _oAsientoLinea._DatosIva._Factura && ((AsientosDatosIva)lin)._oAsientoLinea._DatosIva._Orden == _oAsientoLinea._DatosIva._Orden).ToList().ForEach(lin => lin._ConceptoFacturaCEE = _ConceptoFacturaCEE);
            }
        }

        /// <summary>
        /// Saves every other line of the entry when _FacturaCompraComunitaria has marked them
        /// changed. The flag is cleared either way, so a second call saves nothing.
        /// </summary>
        private void ActualizarOtrasLineasAsiento()
        {
            if (_llSaveLineasAfectadas)
            {
                _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._Linea != _oAsientoLinea._Linea).ToList().ForEach(lin => lin._Save());
            }
            _llSaveLineasAfectadas = false;
        }

        /// <summary>
        /// Keeps one fracee row per company, supplier and invoice for intra-community purchase
        /// lines. tcFacturaAnterior identifies the row and defaults to the current invoice, so a
        /// renamed invoice passes its old number here and the update writes the new one.
        /// </summary>
        protected internal void _ActualizarFraCEE(string tcFacturaAnterior = "")
        {
            if (string.IsNullOrWhiteSpace(tcFacturaAnterior))
            {
                tcFacturaAnterior = _Factura;
            }
            if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Comunitari)
            {
                DataTable ldbFracee = new DataTable();
                // When the select fails, nothing is written; an existing row is updated, and
                // otherwise a row is inserted.
                if (DB.SQLExec("select * from " + DB.SQLDatabase("Gestion", "fracee") + "  Where empresa = " +
                            DB.SQLString(_Empresa) + " and proveedor = " + DB.SQLString(_Cuenta) + " and factura = " +
                            DB.SQLString(tcFacturaAnterior), ref ldbFracee))
                {
                    if (ldbFracee.Rows.Count > 0)
                    {
                        // numfra stores the order right-aligned to 10 characters, the same width
                        // FacturaIva uses.
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("Gestion", "fracee") + "  SET numfra = " + DB.SQLString(Convert.ToString(_Orden).PadLeft(10)) + ", proveedor = " + DB.SQLString(_Cuenta) + ", factura = " + DB.SQLString(_Factura) + ", concepto = " + DB.SQLString(_ConceptoFacturaCEE) + " , MODIFIED = " + DB.SQLString(DateTime.Now) + "  Where empresa = " + DB.SQLString(_Empresa) + " and proveedor = " + DB.SQLString(_Cuenta) + " and factura = " + DB.SQLString(tcFacturaAnterior));
                    }
                    else
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("Gestion", "fracee") + " (EMPRESA, PROVEEDOR, NUMFRA, CONCEPTO, FACTURA) VALUES (" + DB.SQLString(_Empresa) + "," +
                            DB.SQLString(_Cuenta) + "," + DB.SQLString(Convert.ToString(_Orden).PadLeft(10)) + "," + DB.SQLString(_ConceptoFacturaCEE) + "," + DB.SQLString(tcFacturaAnterior) + ")");
                    }
                }
                FUNCTIONS._DisposeDatatable(ref ldbFracee);
            }

        }

        /// <summary>
        /// Snapshots the line's values and its SII data so later comparisons have a baseline.
        /// </summary>
        protected internal void _CopiaLinea()
        {
            _dicLineaCopia = this.DiccionarioLinea();
            ((AsientosSII)this._DatosSII)._CopiaLinea();
        }

        /// <summary>
        /// Propagates the intra-community flag and order to opposite-type IVA lines of the same
        /// invoice in a purchase invoice entry. It does nothing for an empty document, missing IVA
        /// lines or a blank invoice number.
        /// </summary>
        protected internal void _FacturaCompraComunitaria(bool tlComunitari, int tnOrden = -1, bool tlRestarNumero = false)
        {
            if (!_oAsientoLinea._oAsiento._Documento_Vacio() && _oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _oAsientoLinea._oAsiento._LineasIVA != null)
            {

                string lcFactura = _Factura;
                if (string.IsNullOrWhiteSpace(lcFactura))
                {
                    return;
                }

                decimal lnIVA = _IVA;
                decimal lnNoDeducible = 0.0M;

                // Input IVA lines with the same type and invoice that are posted to a
                // non-deductible prorrata account; their IVA is the non-deductible share. The
                // query is lazy and captures lcFactura, so it uses whatever value lcFactura holds
                // when Count or Sum runs.
                IEnumerable<IAsientosLinea> Lineasivaelemn = _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado &&
                                   lin._DatosIva._TipoIva == this._TipoIva && lin._DatosIva._Factura == lcFactura && (lin._Cuenta == this._oTipoIva._Cta_IVA_Sop_Nodeduc || lin._Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsopnd"))
                                   || lin._Cuenta == Convert.ToString(this._oTipoIva._Campo("prtivsndpd")) || lin._Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"))));

                if (this._eTipoIVA == eTipoCuenta.IVASoportado)
                {

                    // Matching output lines have IVA equal to this line's IVA plus the
                    // non-deductible total, or equal to that total alone. For example, deductible
                    // 80 and non-deductible 20 match output IVA of 100 or 20.
                    if (Lineasivaelemn != null && Lineasivaelemn.Count() > 0)
                    {
                        lnNoDeducible = Lineasivaelemn.Sum(l => l._DatosIva._IVA);
                        lnIVA = lnIVA + lnNoDeducible;
                    }

                    // Output invoice numbers are 10-wide and right-aligned, as FacturaIva builds
                    // them, so the number is padded before comparing.
                    lcFactura = lcFactura.Trim().PadLeft(10);
                    _oAsientoLinea._oAsiento._Lineas.Where(lin =>
                    lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && lin._DatosIva._TipoIva == _TipoIva && (lin._DatosIva._IVA == lnIVA || (lnNoDeducible != 0 && lin._DatosIva._IVA == lnNoDeducible)) && lin._DatosIva._Factura == lcFactura)
                    .ToList().ForEach(lin => ((AsientosDatosIva)lin._DatosIva)._ActualizarComunitarioOrden(tlComunitario: tlComunitari, tnOrden: tnOrden));
                    // Marks the other lines as changed so that ActualizarOtrasLineasAsiento saves
                    // them.
                    _llSaveLineasAfectadas = true;
                }
                else if (_eTipoIVA == eTipoCuenta.IVARepercutido)
                {
                    // En algunos casos (regularizaciones por ejemplo) se puede dar el caso de anticipo de iva repercutido que en el número de factura lo llevan sin formatear a 10 digitos
                    if (tlRestarNumero && !lcFactura.__IsNumeric())
                    {
                        //Cuando la factura no es numerica en tipo de iva repercutido no hace falta lanzar la revision porque no se podra encontrar IVA soportado con el mismo numero.
                        return;
                    }

                    // The number is padded before Lineasivaelemn is evaluated, so in this branch
                    // the non-deductible lookup compares padded invoice numbers.
                    lcFactura = lcFactura.Trim().PadLeft(_nLongFactCompra);
                    // The non-deductible total is subtracted here. For example, output IVA 100
                    // with non-deductible 20 matches input lines with IVA 80 or 20.
                    if (Lineasivaelemn != null && Lineasivaelemn.Count() > 0)
                    {
                        lnNoDeducible = Lineasivaelemn.Sum(l => l._DatosIva._IVA);
                        lnIVA = lnIVA - lnNoDeducible;
                    }
                    // When tlRestarNumero is true, input lines are matched by order equal to the
                    // numeric invoice instead of by invoice number. This is why non-numeric
                    // invoices return early above: Convert.ToInt32 would throw on them.
                    _oAsientoLinea._oAsiento._Lineas.Where(lin =>
                    lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && lin._DatosIva._TipoIva == _TipoIva && (lin._DatosIva._IVA == lnIVA || (lnNoDeducible != 0 && lin._DatosIva._IVA == lnNoDeducible))
                    && (!tlRestarNumero ? lin._DatosIva._Factura == lcFactura : lin._DatosIva._Orden == Convert.ToInt32(lcFactura))).ToList().ForEach(lin => ((AsientosDatosIva)lin._DatosIva)._ActualizarComunitarioOrden(tlComunitario: tlComunitari, tnOrden: tnOrden));
                    _llSaveLineasAfectadas = true;
                }
            }
        }

        /// <summary>
        /// Input lines take the flag, and with tnOrden -1 obtain a new order from _OrdenSoportado;
        /// otherwise they take the given order. Output lines only accept a true flag, and a false
        /// value leaves them unchanged.
        /// </summary>
        protected internal void _ActualizarComunitarioOrden(bool tlComunitario, int tnOrden = -1)
        {
            if (_eTipoIVA == eTipoCuenta.IVASoportado)
            {
                _Comunitari = tlComunitario;
                if (tnOrden == -1)
                {
                    _OrdenSoportado(false, false, true, true);
                }
                else
                {
                    _Orden = tnOrden;
                }
            }
            else if (_eTipoIVA == eTipoCuenta.IVARepercutido & tlComunitario) // SOLO EN EL CASO DE CAMBIAR DE N A S
            {
                _Comunitari = tlComunitario;
            }
        }

        /// <summary>
        /// Walks every IVA line of a purchase invoice entry and re-derives the intra-community flag
        /// for lines linked to this one, including this line itself. Same-type lines must share the
        /// invoice, and for input lines also the order when both orders are nonzero. Across types,
        /// the output line's numeric invoice is linked to the input line's order.
        /// </summary>
        protected internal void _RevisionOrdenFacturaCompra(bool tlOrden)
        {
            if (_oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                // When this line is intra-community, the flag applies to every linked line;
                // otherwise each line is evaluated through _EquivalenteComunitario.
                bool llSiiFraComunitaria = _oAsientoLinea._Comunitario();
                bool llEsComunitario = llSiiFraComunitaria;
                foreach (AsientosDatosIva lin in _oAsientoLinea._oAsiento._LineasIVA)
                {
                    if ((this._eTipoIVA == eTipoCuenta.IVARepercutido && this._eTipoIVA == lin._eTipoIVA && (this._Factura != lin._Factura)))
                    {
                        continue;
                    }
                    // Input lines with order 0 are not skipped here, so they can still receive an
                    // order below.
                    if ((this._eTipoIVA == eTipoCuenta.IVARepercutido && this._eTipoIVA != lin._eTipoIVA && brinoria.functions.ExtensionesFUNCTIONS.__IsNumeric(this._Factura) && Convert.ToInt32(this._Factura) != lin._Orden && lin._Orden != 0))
                    {
                        continue;
                    }
                    if ((this._eTipoIVA == eTipoCuenta.IVASoportado && this._eTipoIVA == lin._eTipoIVA && (this._Factura != lin._Factura || (this._Orden != lin._Orden && this._Orden != 0 && lin._Orden != 0))))
                    {
                        continue;
                    }
                    if ((this._eTipoIVA == eTipoCuenta.IVASoportado && this._eTipoIVA != lin._eTipoIVA && brinoria.functions.ExtensionesFUNCTIONS.__IsNumeric(lin._Factura) && this._Orden != Convert.ToInt32(lin._Factura)))
                    {
                        continue;
                    }
                    if (!llSiiFraComunitaria)
                    {
                        llEsComunitario = lin._oAsientoLinea._EquivalenteComunitario(lin._eTipoIVA, lin._TipoIva, lin._IVA);
                    }
                    if (lin._eTipoIVA == eTipoCuenta.IVASoportado)
                    {
                        // An input line with no order, or whose flag changed, takes the flag and
                        // gets a new order; tlOrden is passed through to _OrdenSoportado.
                        if (lin._Orden == 0 || llEsComunitario != lin._Comunitari)
                        {
                            lin._Comunitari = llEsComunitario;
                            lin._OrdenSoportado(tlOrden, false, true, true);
                        }
                    }
                    else if (lin._eTipoIVA == eTipoCuenta.IVARepercutido)
                    {
                        if (llEsComunitario != lin._Comunitari)
                        {
                            lin._Comunitari = llEsComunitario;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Applies only to input IVA lines not yet intra-community. An order with as many digits as
        /// the company's fracee counter, more than three, and the same first three digits marks the
        /// line intra-community. Example: counter 1000123 and order 1000456 have 7 digits and share
        /// "100", so the flag is set; order 999 differs in length and changes nothing.
        /// </summary>
        private void CambioOrdenComunitario(int tnOrden)
        {
            if (_oAsientoLinea._TipoLinea != eTipoCuenta.IVASoportado || _Comunitari)
            {
                return;
            }

            string lcOrden = Convert.ToString(EW_GLOBAL._Empresa._ContadorFracee).Trim();
            string lcTexto = Convert.ToString(tnOrden).Trim();

            if (lcOrden.Length == lcTexto.Length && lcOrden.Length > 3 && lcOrden.Substring(0, 3) == lcTexto.Substring(0, 3))
            {
                _Comunitari = true;
            }
        }
        #endregion        
    }
}
