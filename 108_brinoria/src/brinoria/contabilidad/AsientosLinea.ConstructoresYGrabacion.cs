/*
 * Creates, saves, deletes and copies one line of an accounting entry, stored in the ASIENTOS table
 * of the GESTION database. Both constructors set up the same field wrappers and read global
 * settings. The second one also attaches the parent Asientos and either loads a DataRow or fills
 * in defaults from the parent. Most members then work through that parent (_oAsiento): its
 * currency cache, error message, in-use and read-only flags, line collections and addon hooks. So
 * apart from the parameterless constructor and the _Save null checks, the code expects a parent to
 * be attached. _Delete also removes the line's dependent rows and sub-records, and _AddSecundaria
 * keeps the per-plan lists of analytic sub-lines.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;

#endregion

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// Keeps the parent's cached currency object in step with this line's currency code.
        /// Example: the parent uses a distinct currency, its cached code is "EUR" and this line's
        /// _Divisa is "USD". The parent's currency field becomes "USD", and because the trimmed
        /// global code differs, a Divisa built from "USD" is cloned into the cache. With no parent
        /// the global currency object itself is returned, and the setter does nothing.
        /// </summary>
        public Divisa _oDivisa
        {
            get
            {
                if (_oAsiento != null)
                {
                    if (_oAsiento._ConDistintaDivisa && _oAsiento._loDivisa._Codigo != _Divisa)
                    {
                        _oAsiento._ewCampoDivisa._OldVal = _oAsiento._ewCampoDivisa._NewVal = _Divisa;
                        if (EW_GLOBAL._Moneda._Codigo.Trim() != _Divisa)
                        {
                            // The temporary Divisa is disposed at the end of this block, so the
                            // parent keeps only the object returned by _Clonar.
                            using (Divisa _oReg = new Divisa())
                            {
                                _oReg._Codigo = _Divisa;
                                _oAsiento._loDivisa = _oReg._Clonar();
                            }
                        }
                        else
                        {
                            _oAsiento._loDivisa = EW_GLOBAL._Moneda._Clonar();
                        }
                    }
                    return _oAsiento._loDivisa;
                }
                return EW_GLOBAL._Moneda;
            }
            set
            {
                if (_oAsiento != null)
                {
                    _oAsiento._loDivisa = value;
                }
            }
        }

        /// <summary>
        /// Delegates entirely to the parent entry, so it needs _oAsiento to be set.
        /// </summary>
        public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
        {
            return _oAsiento._PermitirCambioValor(sender, tcValorCandidato, out tcMensaje);
        }

        #region Variables privadas

        #region Entrada datos
        /// <summary>
        /// Both constructors reset this to an empty string.
        /// </summary>
        private string _cGuid_Id;

        #endregion

        #endregion

        /// <summary>
        /// Builds a line with no parent entry. The setting values read from EW_GLOBAL here are
        /// fixed for the life of the instance, so later changes to those variables are not seen by
        /// it.
        /// </summary>
        public AsientosLinea()
        {
            //Variables locales
            _ewCampoCuenta = new ewCampo();
            _ewCampoDefinicion = new ewCampo();
            _nDebe = new ewCampo();
            _nHaber = new ewCampo();
            _cAsi = string.Empty;
            // A line number of -1 marks a line that has not been stored; _Delete only runs its SQL
            // when _nLinea is 0 or more.
            _nLinea = -1;
            _nDebeDiv = new ewCampo();
            _nHaberDiv = new ewCampo();
            // The exchange rate starts at 1 until a parent or a loaded row supplies another one.
            _nCambio = 1;
            _lPunteo = new ewCampo();
            _cFacturaLinea = string.Empty;
            _cProveedor = string.Empty;
            _cContrapartidaAsiento = new ewCampo();
            _cConceptoConciliacion = string.Empty;
            _cObservacion = new ewCampo();
            _ewCampoReferencia = new ewCampo();
            _ewCampoDivisa = new ewCampo();
            _eTipoLinea = eTipoCuenta.Defecto;
            _lContrapartidaAsientoAutomatica = true;
            _ewCampoPlanContable1 = new ewCampo();
            _cFactura = string.Empty;
            _cCif = string.Empty;
            _cNombre = string.Empty;
            _ewCampoPlanContable2 = new ewCampo();
            _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
            _cMensajeBloqueoMultifactura = string.Empty;
            _llTrabajaSuplidos = EW_GLOBAL._Empresa._TrabajaSuplidos;

            //Variables locales que heredan de ewContGral
            _DataBase = "GESTION";
            _Tabla = "ASIENTOS";
            _cFormAcceso = string.Empty;

            _cIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            _cIvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            // Both lengths are converted with Convert.ToInt32, so a setting value that is not
            // numeric throws here and the constructor fails.
            _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)); //digitos de numero de factura de compra

            _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            _cAlmacen = "";

            //representantes con secundaria
            _lSecRepPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

            _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

            //Devuelve true si hay divisas. False si no hay divisas.
            llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));

            _lManual = true;
            _LineaAsientos = new PatronEntradaLineaAsientoBase();

            _lCambioAutomaticoConcepto = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CMBACONMASI"));
            _lCambioAutomaticoReferencia = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CMBAREFMASI"));

            _cGuid_Id = "";

            //Inicialiazar las variables...
            InicializarAsientoLinea();
        }

        /// <summary>
        /// Same field set-up as the parameterless constructor, but the parent is assigned only
        /// after InicializarAsientoLinea has run. With a row, the stored values are loaded. Without
        /// one, the line takes its currency or exchange rate and possibly its invoice from the
        /// parent.
        /// </summary>
        public AsientosLinea(Asientos toAsiento, DataRow tdrRow = null)
        {
            //Variables locales
            _ewCampoCuenta = new ewCampo();
            _ewCampoDefinicion = new ewCampo();
            _nDebe = new ewCampo();
            _nHaber = new ewCampo();
            _cAsi = string.Empty;
            _nLinea = -1;
            _nDebeDiv = new ewCampo();
            _nHaberDiv = new ewCampo();
            _nCambio = 1;
            _lPunteo = new ewCampo();
            _cFacturaLinea = string.Empty;
            _cProveedor = string.Empty;
            _cContrapartidaAsiento = new ewCampo();
            _cConceptoConciliacion = string.Empty;
            _cObservacion = new ewCampo();
            _ewCampoReferencia = new ewCampo();
            _ewCampoDivisa = new ewCampo();
            _eTipoLinea = eTipoCuenta.Defecto;
            _lContrapartidaAsientoAutomatica = true;
            _ewCampoPlanContable1 = new ewCampo();
            _cFactura = string.Empty;
            _cCif = string.Empty;
            _cNombre = string.Empty;
            _ewCampoPlanContable2 = new ewCampo();
            _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
            _cMensajeBloqueoMultifactura = string.Empty;
            _llTrabajaSuplidos = EW_GLOBAL._Empresa._TrabajaSuplidos;

            //Variables locales que heredan de ewContGral
            _DataBase = "GESTION";
            _Tabla = "ASIENTOS";
            _cFormAcceso = string.Empty;

            _cIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            _cIvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)); //digitos de numero de factura de compra

            _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            _cAlmacen = "";

            //representantes con secundaria
            _lSecRepPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

            _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

            //Devuelve true si hay divisas. False si no hay divisas.
            llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));

            _lManual = true;
            _LineaAsientos = new PatronEntradaLineaAsientoBase();

            _lCambioAutomaticoConcepto = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CMBACONMASI"));
            _lCambioAutomaticoReferencia = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_CMBAREFMASI"));

            _cGuid_Id = "";

            //Inicialiazar las variables...
            InicializarAsientoLinea();

            // When tdrRow is null, toAsiento must not be null, because the branch below reads its
            // properties.
            _oAsiento = toAsiento;

            if (tdrRow != null)
            {
                Load_Linea(tdrRow);
            }
            else
            {
                // With a distinct currency, a new line starts in the default currency code from
                // wc_moneda. Otherwise it takes the parent's exchange rate instead.
                if (_oAsiento._ConDistintaDivisa == true)
                {
                    _Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                }
                else
                {
                    _Cambio = toAsiento._Cambio;
                }

                if (string.IsNullOrWhiteSpace(_cFactura))
                {
                    // The parent's invoice is adopted only when exactly one exists. With zero or
                    // several, _cFactura is left as it is. Name and CIF are cleared so they do not
                    // contradict the adopted invoice.
                    if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() == 1)
                    {
                        _cFactura = _oAsiento._Facturas[0]._Factura;
                        _cNombre = "";
                        _cCif = "";
                    }
                }
            }
        }

        /// <summary>
        /// Refuses to mark the line while the parent is in use, reporting this through the parent's
        /// error message. Old and new values are set to the same value before Save is called.
        /// </summary>
        public bool _Puntear(bool tlPunteo)
        {
            if (_oAsiento._EnUso == true)
            {
                _oAsiento._Mensaje_Error = "El asiento esta en uso";
                return false;
            }
            _lPunteo._OldVal = _lPunteo._NewVal = tlPunteo;
            return Save();
        }

        public bool _Save()
        {
            // The entry's error message is cleared only when the line has an owning entry.
            if (_oAsiento != null) _oAsiento._Mensaje_Error = "";
            // The read-only block applies only when a form is attached to the parent. It logs the
            // message and returns true, so callers treat it as success even though Save is not
            // called.
            if (_oAsiento != null && _oAsiento._oForm != null && _oAsiento._Solo_Lectura == true)
            {
                _oAsiento._Mensaje_Error = "El asiento es de solo lectura";

                DB.Escribir_En_Log_Analisis(_oAsiento._Mensaje_Error);

                return true;
            }

            return Save();
        }

        /// <summary>
        /// InsertUpdateLinea sets _eInsertUpdate. When it stays Nothing, all SQL here is skipped,
        /// but the secondary data is still saved.
        /// </summary>
        public bool _SaveSII()
        {
            bool llOk = true;

            InsertUpdateLinea();

            if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing)
            {
                // Writes only these columns (plus MODIFIED set to the current time) to the row
                // identified by company, entry number and line number. Other columns of the line
                // are not touched by this path.
                llOk = DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + "  SET " +
                                  " TIPO = "        + DB.SQLString(_Tipo           ) + ", " +
                                  " TIPO_MOV = "    + DB.SQLString(_oAsiento._Tipo_mov) + ", " +
                                  " REFERENCIA = "  + DB.SQLString(_Referencia     ) + ", " +
                                  " ARCHIVO = "     + DB.SQLString(_Archivo        ) + ", " +
                                  " ISV = "         + DB.SQLString(_ISV            ) + ", " +
                                  " MODIFIED = "    + DB.SQLString(DateTime.Now    ) +
                                  " WHERE EMPRESA = " + DB.SQLString(_oAsiento._Empresa) +
                                  " AND NUMERO = "   + DB.SQLString(_oAsiento._Numero) +
                                  " AND LINEA = "   + DB.SQLString(_Linea) + " ");

                if (llOk == true)
                {
                    // lnTotOb receives the number of OBSERASI rows updated. It stays 0 unless the
                    // line is an update, so for an insert the observation can only be inserted
                    // below.
                    int lnTotOb = 0;
                    if (_eInsertUpdate == eTipoActualizacionAsiento.Update)
                    {
                        llOk = DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, "OBSERASI") + "  SET OBSERVACIO = " + DB.SQLString(_Observacion) + "," +
                                          "MODIFIED = " + DB.SQLString(DateTime.Now) +
                                          " WHERE ASI = " + DB.SQLString(_Asi), out lnTotOb);
                    }

                    // Inserts when there is text and no row was updated, and deletes when the text
                    // is blank and a row was updated. Example: an update with an empty observation
                    // and one existing row first sets OBSERVACIO to blank (lnTotOb = 1), then
                    // deletes that row.
                    if (!string.IsNullOrWhiteSpace(_Observacion))
                    {
                        if (llOk == true && lnTotOb == 0)
                        {
                            llOk = DB.SQLExec("Insert Into " + DB.SQLDatabase(_DataBase, "OBSERASI") +
                                   "(ASI," +
                                   "OBSERVACIO)" +
                                   " Values(" +
                                   DB.SQLString(_Asi) + ", " +
                                   DB.SQLString(_Observacion) + ")");
                        }
                    }
                    else
                    {
                        if (lnTotOb != 0)
                        {
                            llOk = DB.SQLExec("DELETE " + DB.SQLDatabase(_DataBase, "OBSERASI") + "  WHERE ASI = " +
                                              DB.SQLString(_Asi));
                        }
                    }
                }
            }

            // Secondary data is saved only if every earlier statement succeeded, and a failure
            // there becomes the method's result.
            if (llOk == true)
            {
                llOk = SaveSecundarias();
            }

            return llOk;
        }

        /// <summary>
        /// tlDesdeBorrarAsiento is true when the whole entry is being deleted. It adds the ASIMEM
        /// delete, is passed on to the sub-record deletes, and skips the removal from _dicLineas at
        /// the end.
        /// </summary>
        public bool _Delete(bool tlDesdeBorrarAsiento = false)
        {
            bool llOk = true;

            // Lines never stored (_nLinea below 0) skip every database step. They are only removed
            // from _dicLineas when the entry itself is not being deleted.
            if (_nLinea >= 0)
            {
                if (!ValidacionesBeforeDelete(tlDesdeBorrarAsiento))
                {
                    return false;
                }

                // Runs before the rows are deleted.
                TratamientoProrrata();

                // The ASIMEM delete is added only when the whole entry is being deleted.
                string lcWhere = tlDesdeBorrarAsiento
                    ? "Delete from " + DB.SQLDatabase("gestion", "ASIMEM") + " Where asi = " + DB.SQLString(_Asi) + ";"
                    : "";

                // One batch of semicolon-separated statements. The ASIENTOS delete filters by the
                // parent's company and number plus asi. OBSERASI filters by asi alone. mod347m and
                // ASIGENE filter by this line's _Empresa and asi.
                llOk = DB.SQLExec("Delete from " + DB.SQLDatabase(_DataBase, _Tabla) +
                                  " Where empresa   = " + DB.SQLString(_oAsiento._Empresa) +
                                  "  and numero    = " + DB.SQLString(_oAsiento._Numero) +
                                  "  and asi   = " + DB.SQLString(_Asi) + "; " +
                                  "Delete from " + DB.SQLDatabase(_DataBase, "OBSERASI") + " Where asi   = " + DB.SQLString(_Asi) + "; " +
                                  "Delete from " + DB.SQLDatabase("gestion", "mod347m") + " Where empresa = " + DB.SQLString(_Empresa) + " And asi = " + DB.SQLString(_Asi) + "; " +
                                  lcWhere +
                                  "Delete from " + DB.SQLDatabase("gestion", "ASIGENE") + " Where empresa = " + DB.SQLString(_Empresa) + " And asi = " + DB.SQLString(_Asi));

                if (llOk == true)
                {
                    BorrarDocumentosRelacionados();

                    // Keeps the identifier in a local, so CambiarAsiMem and the parent's
                    // related-document delete receive the value as it was before the sub-record
                    // deletes below.
                    string lcAsi = _Asi;

                    if (_EsIva)
                    {
                        _DatosIva._Delete(true, tlDesdeBorrarAsiento);
                    }

                    _PlanContable1 = "";
                    _PlanContable2 = "";

                    if (_EsRetencion)
                    {
                        _DatosRetencion._Delete(true, tlDesdeBorrarAsiento);
                    }

                    if (_EsIvaExento)
                    {
                        _DatosIvaExento._Delete(true, tlDesdeBorrarAsiento);
                    }
                    
                    CambiarAsiMem(tlDesdeBorrarAsiento, lcAsi);

                    // A count of 1 before removal means this is the entry's last line. The Before
                    // hook fires while the line is still listed, and the After hook once the list
                    // is empty.
                    if (_oAsiento._Lineas.Count == 1)
                    {
                        _oAsiento._Addons_Delete(TipoExecute.Before);
                    }

                    _oAsiento._Lineas.Remove(this);

                    if (_oAsiento._Lineas.Count == 0)
                    {
                        _oAsiento._Addons_Delete(TipoExecute.After);

                        _oAsiento._DeleteDocumentosRelacionados(lcAsi, tlDesdeBorrarAsiento);
                    }
                    else
                    {
                        // When other lines remain, the parent rechecks its invoice numbers instead
                        // of deleting its related documents.
                        _oAsiento._RevisarNumerosFacturas();
                    }
                }
            }

            // This removal, keyed by _Linea, runs even when the SQL failed or the line was never
            // stored.
            if (!tlDesdeBorrarAsiento)
            {
                _oAsiento._dicLineas.Remove(_Linea);
            }

            return llOk;
        }

        /// <summary>
        /// Copies every value from another line, setting old and new values alike so that the
        /// copied fields do not look modified. Sub-records are rebuilt as new objects owned by this
        /// line rather than shared.
        /// </summary>
        public void _Clonar(IAsientosLinea toAsientosLinea)
        {
            _eTipoLinea = toAsientosLinea._TipoLinea;
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = toAsientosLinea._Cuenta;
            _ewCampoDefinicion._OldVal = _ewCampoDefinicion._NewVal = toAsientosLinea._Definicion;
            _nDebe._OldVal = _nDebe._NewVal = toAsientosLinea._Debe;
            _nHaber._OldVal = _nHaber._NewVal = toAsientosLinea._Haber;
            _nLinea = toAsientosLinea._Linea;
            _nDebeDiv._OldVal = _nDebeDiv._NewVal = toAsientosLinea._DebeDiv;
            _nHaberDiv._OldVal = _nHaberDiv._NewVal = toAsientosLinea._HaberDiv;
            _nCambio = toAsientosLinea._Cambio;
            _lPunteo._OldVal = _lPunteo._NewVal = toAsientosLinea._Punteo;
            _cObservacion._OldVal = _cObservacion._NewVal = toAsientosLinea._Observacion;
            _cConceptoConciliacion = toAsientosLinea._ConceptoConciliacion;
            _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal = toAsientosLinea._Divisa;
            _llEsRetencion = toAsientosLinea._EsRetencion;
            _llEsIva = toAsientosLinea._EsIva;
            _llEsIvaRECC = toAsientosLinea._EsIvaRECC;
            _llEsIvaExento = toAsientosLinea._EsIvaExento;
            _lSuplido = toAsientosLinea._Suplido;
            _lManual = toAsientosLinea._Manual;
            _lEntradaMan = toAsientosLinea._EntradaMan;
            _ewCampoReferencia._OldVal = _ewCampoReferencia._NewVal = toAsientosLinea._Referencia;
            
            ClonarAsi(toAsientosLinea._Asi);

            // IVA data is created only for the Defecto and IVASoportado line types, and it is read
            // from the source's _DatosIva.
            if (toAsientosLinea._TipoLinea == eTipoCuenta.Defecto || toAsientosLinea._TipoLinea == eTipoCuenta.IVASoportado)
            {
                _oDatosIVA = new AsientosDatosIva(this);
                _oDatosIVA._Clonar(toAsientosLinea._DatosIva);

            }

            if ((toAsientosLinea._TipoLinea == eTipoCuenta.RetencionRepercutida || toAsientosLinea._TipoLinea == eTipoCuenta.RetencionSoportada))
            {
                _oDatosRetencion = new AsientosDatosRetencion(this);
                _oDatosRetencion._Clonar(toAsientosLinea._DatosRetencion);
            }

            // RECC and exempt-IVA data are chosen by the source's flags, not by the line type.
            if (toAsientosLinea._EsIvaRECC == true)
            {
                _oDatosIvaRECC = new AsientosDatosIvaRECC(this);
                _oDatosIvaRECC._Clonar(toAsientosLinea._DatosIvaRECC);
            }

            if (toAsientosLinea._EsIvaExento == true)
            {
                _oDatosIvaExento = new AsientosDatosIvaExento(this);
                _oDatosIvaExento._Clonar(toAsientosLinea._DatosIvaExento);
            }

            _cFactura = toAsientosLinea._Factura;
            _cNombre = toAsientosLinea._Nombre;
            _cCif = toAsientosLinea._Cif;
            _cProveedor = toAsientosLinea._Proveedor;
            _cContrapartidaAsiento._OldVal = _cContrapartidaAsiento._NewVal = toAsientosLinea._ContrapartidaAsiento;
        }

        /// <summary>
        /// With tnLinea at -1, makes sure a list exists for the plan, then reuses the last item if
        /// its first analytic account is blank or appends a new one. In both paths the method
        /// returns null when the entry has no analytic level for the plan.
        /// </summary>
        public IAsientosDatosSecundarias _AddSecundaria(string tcPlan, int tnLinea = -1)
        {
            IAsientosDatosSecundarias loItem = null;

            if (tnLinea == -1)
            {
                if (!_DatosNivelesAnaliticos.ContainsKey(tcPlan))
                {
                    _DatosNivelesAnaliticos.Add(tcPlan, new BindingList<IAsientosDatosSecundarias>());
                }

                if (_ExisteNivelAnaliticoAsiento(tcPlan))
                {
                    int lnPos = _DatosNivelesAnaliticos[tcPlan].Count - 1;

                    if (lnPos >= 0 && string.IsNullOrWhiteSpace(_DatosNivelesAnaliticos[tcPlan][lnPos]._CuentaNA1))
                    {
                        loItem = _DatosNivelesAnaliticos[tcPlan][lnPos];
                    }
                    else
                    {
                        // Only this append path sets _PlanContable on the new item. The insert
                        // path passes tcPlan to the constructor alone.
                        loItem = new AsientosDatosSecundarias(this, tcPlan);

                        loItem._PlanContable = tcPlan;

                        _DatosNivelesAnaliticos[tcPlan].Add(loItem);
                    }
                }
            }
            else
            {
                // The insert path does not create the list, so the plan must already have one.
                // Example: with 3 items and tnLinea = 1, the new item goes to index 2 and then
                // gets its first analytic level assigned.
                if (_ExisteNivelAnaliticoAsiento(tcPlan))
                {
                    loItem = new AsientosDatosSecundarias(this, tcPlan);

                    _DatosNivelesAnaliticos[tcPlan].Insert(tnLinea + 1, loItem);

                    ((AsientosDatosSecundarias)_DatosNivelesAnaliticos[tcPlan][tnLinea + 1])._AsignarNivelAnalitico1();
                }
            }

            return loItem;
        }

    }
}
