/*
 * Handles the purchase document's navigation, locking, event raising and header saving.
 * _Condicion_Consulta builds _cCondicionConsulta from company and number. _Bloquear_Documento and
 * the update branch of _Save_Capsalera use that string as their WHERE clause, so it has to be
 * rebuilt whenever the number changes. When the navigator moves, the before handler saves or
 * cancels the move, and the after handler either reloads the document or returns to the current
 * one. The _Dispara_* methods raise change events and keep each field in a per-kind list while its
 * handlers run. That list stops a handler that changes the same field from raising the event again
 * inside itself.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

#endregion

namespace brinoria.docscompra
{
    using brinoria.ewbase;
    using brinoria.@global;

    public partial class DocsCompra
	{
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : brinoria.interficies.IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>,
                                                                                            brinoria.interficies.IDocumentoTipado,
                                                                                            brinoria.interficies.IDocumentoImprimible,
                                                                                            brinoria.interficies.ISageReportsFilterProvider,
                                                                                            brinoria.interficies.ISageReportsDataProvider,
                                                                                            brinoria.interficies.ISageReportsEditDataProvider,
                                                                                            brinoria.interficies.IDocumentoImprimibleVFP,
                                                                                            System.IDisposable,
                                                                                            brinoria.interficies.IDivisaOperableTipoCambio,
                                                                                            brinoria.interficies.IDivisaOperable,
                                                                                            brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>,
                                                                                            System.ComponentModel.INotifyPropertyChanged,
                                                                                            brinoria.interficies.IGestionDocumental,
                                                                                            brinoria.interficies.IMarcaImpreso,
                                                                                            brinoria.interficies.IAddons,
                                                                                            brinoria.interficies.IGetPropiedades
                                                                                            where _TipoDocCompraCab : brinoria.interficies.IDocCompraCab
                                                                                            where _TipoDocCompraLin : brinoria.interficies.IDocCompraLin
                                                                                            where _TipoDocCompraPie : brinoria.interficies.IDocCompraPie
        {
            #region Acciones
            // Sets _cCondicionConsulta from _Empresa and at most the last 10 characters of
            // _Numero. A blank number leaves the condition empty, and the header update then
            // refuses to run.
            protected internal virtual void _Condicion_Consulta()
            {
                string lcNumero = _Numero;

                // Numbers longer than 10 characters keep only the rightmost 10, the same width
                // used when padding numbers in this class. For example, "ABC12345678901" (14
                // characters) becomes Substring(4, 10), which is "2345678901".
                if (lcNumero.Length > 10)
                {
                    lcNumero = lcNumero.Substring(lcNumero.Length - 10, 10);
                }

                if (string.IsNullOrWhiteSpace(lcNumero))
                {
                    _cCondicionConsulta = "";
                }
                else
                {
                    // Each value goes through DB.SQLString to become an SQL literal. The number is
                    // used as trimmed here, not padded to 10.
                    _cCondicionConsulta = " empresa = " + brinoria.db.DB.SQLString(this._Empresa) + " and " +
                                             " numero = " + brinoria.db.DB.SQLString(lcNumero) + " ";
                }
            }

            // Creates the global main-currency object only the first time, taking its code from
            // the "wc_moneda" variable. Later documents reuse that object. It also marks the
            // document as a purchase and binds a Validar helper to this instance.
            protected virtual void Inicializar_Constructor_ewDocCompra()
            {
                if (brinoria.@global.EW_GLOBAL._Moneda == null)
                {
                    brinoria.@global.EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa(); // Cargamos los atributos de la moneda principal
                    brinoria.@global.EW_GLOBAL._Moneda._Codigo = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
                }

                _TipoDocumentoGeneral = eTipoDocumentoGeneral.Compras;

                _Botones = new brinoria.formul.Clases.Validar(this);
            }

            // Runs before the navigator moves. An empty document lets the move go ahead untouched.
            // A document that passes _Es_Valid(false) is saved first. Otherwise tlOk is set to
            // false so the caller cancels the move.
            protected void _Navegacion__ValorActual_Change_Before(ref bool tlOk)
            {
                if (_Documento_Vacio())
                {
                    return;
                }

                if (_Es_Valido(false))
                {
                    _Save();
                }
                else
                {
                    tlOk = false;
                }
            }

            // Runs after the navigator has moved. It reads the target company and number through
            // the navigator's comma-separated key. For example, a key of "empresa,numero" looks up
            // teClave["empresa"] and teClave["numero"]. The key needs at least two names, and both
            // must exist in teClave.
            protected virtual void _Navegacion__ValorActual_Change_After(System.Collections.Generic.Dictionary<string, object> teClave)
            {
                string lcEmpresa = "";
                string lcNumero = "";

                string[] laClave = _oNavegacion._Clave.Split(',');

                lcEmpresa = teClave[laClave[0]].ToString();
                lcNumero = teClave[laClave[1]].ToString();

                // The abandon check only runs when a document number is loaded. With no number,
                // the target is loaded at once.
                if (!string.IsNullOrWhiteSpace(_Numero) && !_Abandonar_Documento(true, false))
                {
                    // El usuario se niega abandonar el documento
                    // Volvemos a posicionar el documento actual
                    Dictionary<string, object> loClave = new Dictionary<string, object>();
                    string[] laCampos = _oNavegacion._Clave.Split(',');

                    // Rebuilds a key from the current company and number under the same field
                    // names. The navigator goes back to this document, so the screen and the
                    // navigator position stay in step.
                    loClave.Add(laCampos[0], this._Empresa);
                    loClave.Add(laCampos[1], this._Numero);

                    _oNavegacion._GoTo(loClave, true, false);
                }
                else
                {
                    // para que aprovechar la lectura en el navegador
                    _Load(lcEmpresa, lcNumero, "", "GESTION");
                }
            }

            // Returns true unless every blocking condition holds: _llDivisa is set, the document
            // is not empty, the header already has a currency, and that currency differs from
            // tcNewDivisa. Only then does it return false with the message. For example, header
            // "EUR" and new "USD" on a non-empty document is rejected. A blank header currency is
            // accepted.
            protected internal virtual bool _CambioDivisa(string tcNewDivisa, out string lcMensaje)
            {
                bool llRetorno = true;
                lcMensaje = "";

                if (_llDivisa)
                {
                    if (!_Documento_Vacio())
                    {
                        if (!string.IsNullOrWhiteSpace(_Cabecera._Divisa))
                        {
                            // The comparison is an exact, case-sensitive string comparison. "eur"
                            // versus "EUR" therefore counts as a change.
                            if (System.Convert.ToString(_Cabecera._Divisa) != tcNewDivisa)
                            {
                                lcMensaje = "Hay líneas en el documento." + Environment.NewLine + "No es posible cambiar la divisa.";
                                return false;
                            }
                        }
                    }
                }
                return llRetorno;
            }

            // Raises the refresh event with null event data, and does nothing when no handler is
            // subscribed.
            protected internal void _Dispara_Event_Refrescar_Form()
            {
                if (_Event_Refrescar_Form != null)
                {
                    _Event_Refrescar_Form(this, null);
                }
            }

            // Raises the method-finished notification through the re-entry guard on
            // _LlistaMetodes. While the handlers run, the method stays in the list. A nested call
            // for the same method returns without raising, but a different method can still be
            // raised.
            protected internal void _Dispara_Event_Metode(MetodoFinalizado teMetodo, brinoria.ewbase.ewCampo toewCampo = null)
            {
                if (_Event_Metode_Finalitzat != null)
                {
                    // This check is what stops recursion when a handler finishes the same method
                    // again. If a handler throws, the Remove below is not reached. The method then
                    // stays in the list, and later calls for it return silently.
                    if (_LlistaMetodes.Contains(teMetodo)) return;
                    _LlistaMetodes.Add(teMetodo); // Anade camp a la llista de congelats

                    _Event_Metode_Finalitzat(teMetodo, toewCampo);

                    _LlistaMetodes.Remove(teMetodo); // Descongela camp
                }
            }

            // Raises a general field-change event, guarded per column through _LlistaCamps in the
            // same way as the method notification.
            protected internal void _Dispara_Event(CampsDocCompra teColumna, brinoria.ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Change != null)
                {
                    if (_LlistaCamps.Contains(teColumna)) return;
                    _LlistaCamps.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Change(teColumna, toewCampo);

                    _LlistaCamps.Remove(teColumna); // Descongela camp
                }
            }

            // Raises the header field-change event. _LlistaCampsCab is also used by the Before and
            // After header dispatchers. So while any one of the three runs for a column, the other
            // two return without raising for that same column.
            protected internal void _Dispara_Event_Cab(CampsDocCompraCab teColumna, brinoria.ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Cab_Change != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) return;
                    _LlistaCampsCab.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Cab_Change(teColumna, toewCampo);

                    _LlistaCampsCab.Remove(teColumna); // Descongela camp
                }
            }

            // Lets handlers veto a header field change by setting tlIsValido to false. It returns
            // true when there are no handlers, or when the column is already being dispatched, so
            // a nested call never vetoes.
            protected internal bool _Dispara_Event_Cab_Before(CampsDocCompraCab teColumna, brinoria.ewbase.ewCampo toewCampo)
            {
                bool tlIsValido = true;
                if (_Event_Camps_Cab_Change_Before != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) return tlIsValido;
                    _LlistaCampsCab.Add(teColumna); // Anade camp a la llista de congelats

                    // Every handler in the delegate receives the same ref variable. A later
                    // handler can overwrite what an earlier one wrote, and only the final value is
                    // returned.
                    _Event_Camps_Cab_Change_Before(teColumna, toewCampo, ref tlIsValido);

                    _LlistaCampsCab.Remove(teColumna); // Descongela camp
                }
                return tlIsValido;
            }

            // Raises the header after-change event, guarded by the shared header list.
            protected internal void _Dispara_Event_Cab_After(CampsDocCompraCab teColumna, brinoria.ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Cab_Change_After != null)
                {
                    if (_LlistaCampsCab.Contains(teColumna)) return;
                    _LlistaCampsCab.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Cab_Change_After(teColumna, toewCampo);

                    _LlistaCampsCab.Remove(teColumna); // Descongela camp
                }
            }

            // Raises a line field-change event, passing the line as a dynamic object. The guard is
            // per column through _LlistaCampsLin, not per line, so two lines cannot be dispatched
            // for the same column at once.
            protected internal void _Dispara_Event_Lin(CampsDocCompraLin teColumna, dynamic toLinia, brinoria.ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Lin_Change != null)
                {
                    if (_LlistaCampsLin.Contains(teColumna)) return;
                    _LlistaCampsLin.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Lin_Change(teColumna, toLinia, toewCampo);

                    _LlistaCampsLin.Remove(teColumna); // Descongela camp
                }
            }

            protected internal void _Dispara_Event_Pie(CampsDocCompraPie teColumna, brinoria.ewbase.ewCampo toewCampo)
            {
                if (_Event_Camps_Pie_Change != null)
                {
                    if (_LlistaCampsPie.Contains(teColumna)) return;
                    _LlistaCampsPie.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Pie_Change(teColumna, toewCampo);

                    _LlistaCampsPie.Remove(teColumna); // Descongela camp
                }
            }

            // Evento al cambiar de linea
            protected internal void _Dispara_Event_Lin_Focus(CampsDocCompraLin teColumna, dynamic toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
            {
                // Raises the line focus-change event with the previous and current line numbers.
                // It shares _LlistaCampsLin with _Dispara_Event_Lin. A focus event for a column
                // whose change event is still running is therefore skipped.
                if (_Event_Camps_Lin_Focus_Change != null)
                {
                    if (_LlistaCampsLin.Contains(teColumna)) return;
                    _LlistaCampsLin.Add(teColumna); // Anade camp a la llista de congelats

                    _Event_Camps_Lin_Focus_Change(teColumna, toLinia, tnNumLinAnterior, tnNumLinActual, tlSituar);

                    _LlistaCampsLin.Remove(teColumna); // Descongela camp
                }
            }
            #endregion

            #region Funciones rápidas
            // Builds the in-use key and stores the key copy from _GetKeyCopy in _cKeyCopy. The key
            // is the trimmed _lcAny, then company, then the trimmed number left-padded to 10, then
            // the supplier. For example, company "01" and number "57" give "01" followed by eight
            // spaces and "57". The supplier defaults to empty.
            protected virtual void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "")
            {
                _loEnUso._Clave = this._lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcProveedor;
                _loEnUso._Tipo = _cTablaCab;
                _cKeyCopy = _loEnUso._GetKeyCopy();
            }

            // Locks or unlocks the header record. It acts only for linked forms, and only when
            // company, number and header supplier are all set. It builds the same key format as
            // _Comprovar_KeyCopy and switches the lock through _loEnUso with _lcKeyCopy.
            public virtual void _Bloquear_Documento(bool tlBloqueo)
            {
                if (!(this._LinkForm)) return;
                if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero)) return;
                if (string.IsNullOrWhiteSpace(_Cabecera._Proveedor)) return; // Traspaso de Cs1. Era necesario por si se acceden al facturas de proveedor desde la gestion de compras

                _loEnUso._Clave = this._lcAny.Trim() + this._Empresa + this._Numero.Trim().PadLeft(10) + _Cabecera._Proveedor;
                _loEnUso._Tipo = this._cTablaCab;
                this._loEnUso._CambiarBloqueo(tlBloqueo, false, this._lcKeyCopy);

                // The keycopy column gets _lcKeyCopy when locking and an empty string when
                // unlocking. Setting modified to itself leaves that column's value as it was.
                string lcKeyCopy = tlBloqueo ? this._lcKeyCopy : "";
                // The WHERE clause is _cCondicionConsulta as it stands, so _Condicion_Consulta
                // must have run for this document first.
                brinoria.db.DB.SQLExec("Update " + brinoria.db.DB.SQLDatabase("GESTION", this._cTablaCab) + " Set keycopy = " + brinoria.db.DB.SQLString(lcKeyCopy) + ", modified = modified " +
                                        " Where " + this._cCondicionConsulta);
            }

            #endregion

            #region Funciones y procedimientos
            // Builds only the SELECT column list into _cSql. It uses the aliases c for the header,
            // d for the detail rows, and cli when _llLineasCliente is set. Whatever FROM part is
            // later appended to _cSql must define those aliases.
            protected virtual void _Consulta_Load()
            {
                _cSql = "Select c.fecha, c.proveedor, c.pronto, c.almacen, c.observacio, c.divisa, c.impdivisa, c.cambio, c.traspasado, c.comms, c.obra, "
                       + "c.impreso, c.traspejer, c.porcen_ret, "
                       + "d.articulo, d.definicion, d.unidades, d.precio, d.dto1, d.dto2, d.importe, d.tipo_iva, d.coste, d.cuenta, d.linia, "

                       // Se aniaden estos campos para mejorar el tiempo de respuesta en la funcion _CalculoFechaVencimientos
                       + " c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab,"
                       + " d.cajas, d.preciodiv, d.importediv, d.peso, d.color, d.talla, d.asi, d.dto4, d.dto5, d.dto6, d.dto7, d.tipoprec,"
                       + "d.escandal, d.cliente, d.guid_id as guid_iddet, d.created as createddet, d.modified as modifieddet ";

                // A nombrecliente column is always produced. With line clients it comes from
                // cli.nombre, with SQLNvl turning a missing name into an empty string. Without
                // line clients it is a constant '', so code reading the result never has to check
                // whether the column exists.
                if (this._llLineasCliente)
                {
                    _cSql = _cSql + "," + brinoria.db.DB.SQLNvl("cli.nombre", brinoria.db.DB.SQLString("")) + "  as nombrecliente ";
                }
                else
                {
                    _cSql = _cSql + ",'' as nombrecliente ";
                }
            }

            // @@Salvar
            protected internal virtual bool _Save_Capsalera(bool tlForzar = false)
            {
                // A - Variables locales
                string
                    lcSql = string.Empty;

                // B - Validamos
                if (string.IsNullOrWhiteSpace(_Numero))
                {
                    // A blank number logs the failure at extended analysis level and returns
                    // false. Nothing is written and _Cabecera._Save is not called.
                    brinoria.db.DB.Escribir_En_Log_Analisis("Save capsalera compra: Número vacio", brinoria.db.DB.Modo_Analisis.Extendido);
                    return false;
                }

                // A read-only document reports success without writing anything, unless tlForzar
                // is true.
                if (_Solo_Lectura && !tlForzar)
                {
                    return true;
                }

                // Decides between insert, update or nothing. The result is read from
                // _eInsertUpdateCabecera in the next step.
                _InsertUpdateCabecera();

                // C - Si hemos hecho cambios en la cabecera, la guardamos
                if (_eInsertUpdateCabecera != brinoria.enumerations.eTipoActualizacionDocumento.Nothing)
                {
                    string cCampoValidCheck = "";
                    string cValorValidCheck = "";
                    // Fills the extra validation column name and value for this header. The insert
                    // column list and the update SET clause both append cCampoValidCheck exactly
                    // as returned, so its format must fit both places.
                    _CalcularValidCheckCabecera(ref cCampoValidCheck, ref cValorValidCheck);

                    if (_eInsertUpdateCabecera == brinoria.enumerations.eTipoActualizacionDocumento.Insert)
                    {
                        // The number is written through the SQLString overload with width 10 and a
                        // space pad. PRONTO takes the footer's prompt-payment discount, and the
                        // totals and retention come from _Pie.
                        lcSql = "" +
                        "Insert Into " + brinoria.db.DB.SQLDatabase("GESTION", this._cTablaCab) + "(USUARIO,EMPRESA,NUMERO,FECHA,PROVEEDOR,PRONTO,TRASPASADO,OBSERVACIO,CAMBIO,DIVISA,IMPDIVISA,ALMACEN," +
                        "COMMS,TOTALDOC,OBRA,TOTALDIV, GUID_ID, CREATED, MODIFIED, PORCEN_RET" + cCampoValidCheck + ")" +
                        " Values("

                        + brinoria.db.DB.SQLString(_lcUsuario) + ", "
                        + brinoria.db.DB.SQLString(_Empresa) + ", "
                        + brinoria.db.DB.SQLString(_Numero, 10, ' ', true) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Fecha) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Proveedor) + ", "
                        + brinoria.db.DB.SQLString(_Pie._DtoPP) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Traspasado) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Observacio) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Cambio) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Divisa) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._ImpDivisa) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Almacen) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Comms) + ", "
                        + brinoria.db.DB.SQLString(_Pie._TotalImporte) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Obra) + ", "
                        + brinoria.db.DB.SQLString(_Pie._TotalImporteDivisa) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Guid_Id) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Created) + ", "
                        + brinoria.db.DB.SQLString(_Cabecera._Modified) + ", "
                        + brinoria.db.DB.SQLString(_Pie._RetencionPorcen) + ""
                        // Campo validcheck 2 B.Tablas
                                        + (!string.IsNullOrWhiteSpace(cValorValidCheck) ? ", " + cValorValidCheck : "")
                        + ")";
                    }
                    else
                    {
                        // An update with an empty condition returns false without running, instead
                        // of issuing an UPDATE whose WHERE clause is blank.
                        if (string.IsNullOrWhiteSpace(_cCondicionConsulta))
                        {
                            return false;
                        }

                        lcSql = "" +
                        "Update " + brinoria.db.DB.SQLDatabase("GESTION", this._cTablaCab)
                        + " Set FECHA = " + brinoria.db.DB.SQLString(_Cabecera._Fecha)
                        + ",  PROVEEDOR = " + brinoria.db.DB.SQLString(_Cabecera._Proveedor)
                        + ",  PRONTO = " + brinoria.db.DB.SQLString(_Pie._DtoPP)
                        + ",  TRASPASADO = " + brinoria.db.DB.SQLString(_Cabecera._Traspasado)
                        + ",  OBSERVACIO = " + brinoria.db.DB.SQLString(_Cabecera._Observacio)
                        + ",  CAMBIO = " + brinoria.db.DB.SQLString(_Cabecera._Cambio)
                        + ",  DIVISA = " + brinoria.db.DB.SQLString(_Cabecera._Divisa)
                        + ",  IMPDIVISA = " + brinoria.db.DB.SQLString(_Cabecera._ImpDivisa)
                        + ",  ALMACEN = " + brinoria.db.DB.SQLString(_Cabecera._Almacen)
                        + ",  COMMS = " + brinoria.db.DB.SQLString(_Cabecera._Comms)
                        + ",  OBRA = " + brinoria.db.DB.SQLString(_Cabecera._Obra)
                        + ",  TOTALDOC = " + brinoria.db.DB.SQLString(_Pie._TotalImporte)
                        + ",  TOTALDIV = " + brinoria.db.DB.SQLString(_Pie._TotalImporteDivisa)
                        + ",  modified = " + brinoria.db.DB.SQLString(_Cabecera._Modified)
                        + ",  porcen_ret = " + brinoria.db.DB.SQLString(_Pie._RetencionPorcen) + " "

                        // Campo validcheck 2 B.Tablas
                                        + (!string.IsNullOrWhiteSpace(cCampoValidCheck) ? cCampoValidCheck + " = " + cValorValidCheck : "")

                                        + " " +
                        " Where " + _cCondicionConsulta;
                    }

                    // When the SQL statement fails, the method returns false before
                    // _Cabecera._Save runs.
                    if (!brinoria.db.DB.SQLExec(lcSql))
                    {
                        return false;
                    }
                }

                // Runs after a successful write, and also when no header change was detected.
                _Cabecera._Save();

                return true;
            }

            // Funcion para generar el campo y valor del campo de validacion en B.Tablas
            protected internal virtual void _CalcularValidCheckCabecera(ref string tcCampoValidCheck, ref string tcValorValidCheck)
            {
                // Builds the key fields for the validation column in this order: EMPRESA, then
                // PROVEEDOR (only for table C_ALBCOM, compared after upper-casing and trimming),
                // then NUMERO. It passes them to FUNCTIONS._GetCampoValorInsertValidCheck, which
                // fills both ref strings.
                var laCamposValores = new List<Tuple<string, object>>();

                laCamposValores.Add(new Tuple<string, object>("EMPRESA", this._Empresa));
                if (this._cTablaCab.ToUpper().Trim() == "C_ALBCOM")
                {
                    laCamposValores.Add(new Tuple<string, object>("PROVEEDOR", this._Cabecera._Proveedor));
                }
                laCamposValores.Add(new Tuple<string, object>("NUMERO", this._Numero));

                brinoria.functions.FUNCTIONS._GetCampoValorInsertValidCheck("GESTION", _cTablaCab, laCamposValores, ref tcCampoValidCheck, ref tcValorValidCheck);
            }

            protected internal bool _Puedo_Insertar_Linea_Final(int tnLinea)
            {
                bool tlRetorno = true;
                if (!_Documento_Vacio())
                {
                    int lnUltimaLinia = 0;
                    lnUltimaLinia = _Maximo_Numero_Linea(true);

                    if (tnLinea >= lnUltimaLinia)
                    {
                        tlRetorno = true;
                    }
                    else
                    {
                        tlRetorno = false;
                    }
                }

                return tlRetorno;
            }

            // Returns 0 for an empty document. With tlSinLineasEnBlanco, a line counts only if its
            // article or definition is non-empty after trimming, and the highest _Linea among
            // those is returned, or -1 when none qualify. Without the filter, the maximum is taken
            // over every line.
            protected internal int _Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
            {
                int lnRetorno = -1;

                if (_Documento_Vacio())
                {
                    return 0;
                }
                if (tlSinLineasEnBlanco)
                {
                    // Works on a ToList copy of _Lineas, so the query does not read the live
                    // collection while it is evaluated.
                    var llLineas = from lcConsulta in _Lineas.ToList()
                                   where (!string.IsNullOrEmpty(lcConsulta._Articulo.Trim()) || !string.IsNullOrEmpty(lcConsulta._Definicion.Trim()))
                                   select lcConsulta;
                    if (llLineas.Any())
                    {
                        lnRetorno = (from lcConsulta in llLineas
                                     select lcConsulta._Linea).Max();
                    }
                }
                else
                {
                    lnRetorno = (from lcConsulta in _Lineas.ToList()
                                 select lcConsulta._Linea).Max();
                }

                return lnRetorno;
            }
            #endregion
        }
    }
}
