/*
 * Loads a sales document from the database into this generic class, checks whether the user may
 * see the document's customer, and checks whether a date change still leaves enough stock for each
 * stock-controlled line. _Load drives the flow: it calls _Consulta_Load, gets rows through
 * _InformacionDocumento (which reuses _dtLoadDocumento when it has rows, or else queries with the
 * text from _Consulta_Documento), filters by _CheckVisibilidadCliente, then fills _Cabecera,
 * _Lineas, _Pie and the shipping charges. The read-only optimisation is switched on during the
 * load and off at its end, and _bCarregantDocGuardat is set while the document is being read. The
 * weight, litre, transfer and visibility helpers are small rules that the rest of the class can
 * reuse.
 */
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.SqlTypes;


using System.Data.Common;

#region Created 06/02/2018 18:29

namespace brinoria.docsven
{
    #region Docsven ----------------------------------------------------------------
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> :
            IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region Heredats de IDocVenta
            /// <summary>
            /// es pot calcular d'aquesta forma pero té prioritat el que esta informatad a la base de dades
            /// </summary>
            /// <param name="toLinea"></param>
            /// <returns></returns>
            public decimal _Calcular_Peso(_TipoDocLin toLinea)
            {
                // A line weight of 0 falls back to the article's weight, e.g. a line weight of 0
                // with an article weight of 2.5 gives 2.5.
                decimal lnRet = 0.0M;
                lnRet = (toLinea._Peso == 0 ? toLinea._oArticulo._Peso : toLinea._Peso);
                // The weight is scaled by units only when _llPeso is false and _llMCampos2 is
                // true, e.g. 2.5 with 4 units gives 10; in every other case the single weight is
                // returned as is.
                if (!_llPeso && _llMCampos2)
                {
                    lnRet = lnRet * toLinea._Unidades;
                }
                return lnRet;
            }

            /// <summary>
            /// Litres are always the article's litres times the line's units, e.g. 1.5 and 6 units
            /// give 9; no value stored on the line is read.
            /// </summary>
            public decimal _Calcular_Litros(_TipoDocLin toLinea)
            {
                return (toLinea._oArticulo._Litros * toLinea._Unidades);
            }
            #endregion
            #region Funcions Heredats de IDocVenta

            /// <summary>
            /// S'ha de sobrecarregar pel disseny del formulari de cada document
            /// </summary>
            public virtual void _Otros_Procesos_Load_Clases_Derivadas(string tcEmpresa, string tcNumero, string tcLetra)
            {
            }

            /// <summary>
            /// The default returns the value it is given unchanged, so a transfer is neither
            /// blocked nor forced unless a derived class overrides this.
            /// </summary>
            public virtual bool _Validar_Traspasar_Central(bool tlValor)
            {
                return tlValor;
            }

            /// <summary>
            /// By default no document is treated as a transfer to central.
            /// </summary>
            public virtual bool _Es_Traspasar_Central()
            {
                return false;
            }

            public virtual bool _Validar_Traspaso_A(eTipoDocumento teTipoDocumento)
            {
                // Only the two labels used in the message depend on the document types; a type
                // outside the four cases leaves its label empty.
                bool Resultado = true;
                string cTextoDestino = "";
                string cTextoOrigen = "";
                switch (this._TipoDocumento)
                {
                    case eTipoDocumento.AlbaranVenta:
                        cTextoOrigen = " albarán de venta ";
                        break;
                    case eTipoDocumento.PedidoVenta:
                        cTextoOrigen = " pedido de venta ";
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        cTextoOrigen = " presupuesto de venta ";
                        break;
                    case eTipoDocumento.DepositoVenta:
                        cTextoOrigen = " depósito de venta ";
                        break;
                }
                switch (teTipoDocumento)
                {
                    case eTipoDocumento.AlbaranVenta:
                        cTextoDestino = " albarán de venta ";
                        break;
                    case eTipoDocumento.PedidoVenta:
                        cTextoDestino = " pedido de venta ";
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        cTextoDestino = " presupuesto de venta ";
                        break;
                    case eTipoDocumento.DepositoVenta:
                        cTextoDestino = " depósito de venta ";
                        break;
                }

                // Any payment on account blocks the transfer, whatever the destination type: the
                // user is warned to delete them first and false is returned.
                if ((_Entregas.Count() > 0))
                {
                    _MessageBox("El " + cTextoOrigen + " no puede traspasarse a " + cTextoDestino + " ya que tiene entregas a cuenta." + Environment.NewLine + Environment.NewLine +
                                "Si desea traspasarlo antes deberá borrarlas.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    Resultado = false;
                }

                return Resultado;
            }

            /// <summary>
            /// Fills tdDatos with the document rows and returns whether any row was obtained.
            /// </summary>
            protected virtual bool _InformacionDocumento(string tcEmpresa, string tcNumero, string tcLetra, string tcEjercicio, out DataTable tdDatos)
            {
                bool lcRet = false;
                DataTable dtDatos = new DataTable();

                // Rows already held in _dtLoadDocumento are reused without a query; otherwise the
                // optimisation tag is set to NoRebuildCache before querying.
                if ((_dtLoadDocumento != null) && (_dtLoadDocumento.Rows.Count > 0))
                {
                    dtDatos = _dtLoadDocumento;
                }
                else
                {
                    DB._TagExecutaOptimitzada = TagExecutaOptimitzada.NoRebuildCache;
                }

                // When the cached table gave no rows, the query built by _Consulta_Documento for
                // the chosen year is passed to SQLExec, and its result becomes the return value.
                lcRet = dtDatos.Rows.Count > 0;
                if (!lcRet)
                {
                    lcRet = DB.SQLExec(_Consulta_Documento(tcEmpresa, tcNumero, tcLetra, tcEjercicio), ref dtDatos, 0, false);
                }

                // The tag is set back to RebuildCache whichever branch ran.
                DB._TagExecutaOptimitzada = TagExecutaOptimitzada.RebuildCache;
                tdDatos = dtDatos;

                return lcRet;
            }

            protected virtual string _Consulta_Documento(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
            {
                // Prefixes the column list in _cSql and left-joins the header table to the lines
                // table on empresa, numero and letra, so a header with no lines still yields one
                // row; rows come ordered by linia, which is the order lines are later added.
                return _cSql +
                   "From " + DB.SQLDatabase(tcEjercicio, _cTablaCab) + " c " +
                   " left Join " + DB.SQLDatabase(tcEjercicio, _cTablaDatos) + " d " +
                    "On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra " +
                 " Where c.empresa = " + DB.SQLString(tcEmpresa) +
                " and   c.numero = " + DB.SQLString(tcNumero, 10, ' ', true) +
                " and c.letra = " + DB.SQLString(tcLetra, 2) +
                " Order by c.empresa,c.numero,c.letra,d.linia ";
            }

            /// <summary>
            /// posa en cache la informacio de les dades del document perque les rutines de 
            /// calculs sempre agafin la informacio corresponent a l'hora de carregar la informacio 
            /// </summary>
            protected internal void ActivaOptimizacionSoloLectura(bool tlActiva)
            {
                // Switching off also sets _llSoloLectura to null; switching on leaves any existing
                // value in place.
                _llOptimizaSoloLectura = tlActiva;

                if (!tlActiva)
                    _llSoloLectura = null;
            }

            #endregion

            internal bool ValidacionesDeStockPorFechaCorrectas(DateTime tdNuevaFecha)
            {
                // Moving the date forward always passes. Otherwise the check runs only when
                // wl_stock forbids selling without stock and the document updates stock and has a
                // number; then every stock-controlled line must have enough stock at tdNuevaFecha,
                // and in all other cases true is returned.
                bool Resultado = true;
                
                // The header is reached through dynamic, so a header type without _ewCampoFecha
                // fails only at run time, not at compile time.
                if (((dynamic)_Cabecera)._ewCampoFecha._NewVal > ((dynamic)_Cabecera)._ewCampoFecha._OldVal)
                { return true; }
                else
                {
                    if (noSePermiteVenderSiNoHayStock() && documentoAptoParaControlDeStockPorFecha())
                    {
                        // Only lines with a _TipoIva value, an article code and an article not
                        // flagged _NoTenerEnCuentaStock are checked; if none qualify the result
                        // stays true.
                        List<IDocVentaLin> lineasConControlDeStock = _Lineas.Cast<IDocVentaLin>().Where(loLinea => esUnArticuloConControlDeStock(loLinea)).ToList();
                        if (lineasConControlDeStock.Any())
                        {
                            return todasTienenStockParaLaFecha(lineasConControlDeStock, tdNuevaFecha);
                        }
                    }
                };
                
                return Resultado;
            }

            private void OfflineCom_Estado()
            {
                // Runs only for an Update when the OFFLINE module is active and the header table
                // has a COM_ESTADO column; the WHERE clause limits the change to the header row
                // with com_estado 1, moving it to 2 and stamping com_fecha and modified with the
                // current time.
                if ((_eInsertUpdateCabecera == eTipoActualizacionDocumento.Update) && EW_GLOBAL._ModuloActivo("OFFLINE") && DB.SQLExisteCampo("GESTION", _cTablaCab, "COM_ESTADO"))
                {
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", _cTablaCab) +
                              " SET " +
                              " com_estado = 2 " +
                              ",  com_fecha = " + DB.SQLString(DateTime.Now) +
                              ", modified = " + DB.SQLString(DateTime.Now) +
                              "  WHERE " +
                              " empresa = " + DB.SQLString(this._Empresa) +
                              " AND numero = " + DB.SQLString(this._Numero) +
                              " AND letra = " + DB.SQLString(this._Letra) +
                              " AND com_estado = 1 "
                              ); //vuol dir que ha modificat una informació
                }
            }

            private bool documentoAptoParaControlDeStockPorFecha()
            {
                bool Resultado = false;
                // True only when _lActualizaStock is set and the number is not blank, so a
                // document without a number is never stock-checked by date.
                if (_lActualizaStock && !string.IsNullOrWhiteSpace(_Numero))
                { Resultado = true; };
                return Resultado;
            }

            /// <summary>
            /// WStock
            /// </summary>
            private bool noSePermiteVenderSiNoHayStock()
            {
                // Reads the wl_stock global variable; a null value counts as false.
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            }

            private bool esUnArticuloConControlDeStock(IDocVentaLin toLinea)
            {
                return !string.IsNullOrWhiteSpace(toLinea._TipoIva) &&
                !string.IsNullOrWhiteSpace(toLinea._Articulo) &&
                !toLinea._oArticulo._NoTenerEnCuentaStock;
            }

            private bool todasTienenStockParaLaFecha(IEnumerable<IDocVentaLin> toLineas, DateTime tdFecha)
            {
                // Returns false at the first line whose total stock at tdFecha, for its warehouse,
                // article, size and colour, is below its units, e.g. 3 in stock against 5 units;
                // equal stock passes.
                foreach (IDocVentaLin toLinea in toLineas)
                {
                    // A fresh StockArt is built and _GetStock called for each line before
                    // _Total_Existencias is read.
                    StockArt loStock = new StockArt(tdFecha, toLinea._Almacen, toLinea._Articulo, toLinea._Talla, toLinea._Color);

                    loStock._GetStock();

                    if (loStock._Total_Existencias < toLinea._Unidades) { return false; }
                };

                return true;
            }

            /// <summary>
            /// virtual
            /// </summary>
            public virtual bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
            {
                // Returns true only when rows were found and the customer is visible. Apart from
                // the early exit when the Before addon refuses, the After addon, the
                // finished-method event and switching off the read-only optimisation run on
                // failure as well.
                bool lcRet = false;

                //--- 20161005 - comprobem la evaluacio sempre i no feim comprovancions en funcio dels menús, etc
                this._llEvaluacionBloqueada = _Es_Version_Evaluacion();

                // A Before addon returning false ends the load before any field of the document is
                // changed.
                if (!this._Addons_Load(TipoExecute.Before, tcEmpresa, tcNumero, tcLetra))
                    return false;

                _bCarregantDocGuardat = true;
                this._Consulta_Load();

                //si el ejercici es buit agafam el ejercici actual
                var lcEjercicio = tcEjercicio;
                // A blank year, or one equal to _lcAny, becomes GESTION; any other value marks the
                // document as from another year and is stored in _cEjercicioDB.
                if (string.IsNullOrWhiteSpace(lcEjercicio) || lcEjercicio.Trim() == _lcAny.Trim()) { lcEjercicio = "GESTION"; }

                this._llDocumentoEjercicioAnterior = lcEjercicio.Trim() != "GESTION";
                if (_llDocumentoEjercicioAnterior) { this._cEjercicioDB = lcEjercicio; }

                DataTable dtDocumento;
                this.ActivaOptimizacionSoloLectura(true);

                if (this._InformacionDocumento(tcEmpresa, tcNumero, tcLetra, lcEjercicio, out dtDocumento))
                {
                    var lnCount = dtDocumento.Rows.Count;

                    if (lnCount != 0)
                    {
                        // haylineas is read from the first row; when it is false no line objects
                        // are created even though a row came back.
                        bool llTeLiniesDocDB = Convert.ToBoolean(dtDocumento.Rows[0]["haylineas"]);

                        //true : es visible - el document es pot carregar
                        //false: no es visible el document i per tan no procedeix es carregal
                        if (_CheckVisibilidadCliente(dtDocumento.Rows[0]["cliente"].ToString().Trim()))
                        {
                            // The key fields come from the arguments, not from the row.
                            this._Empresa = tcEmpresa;
                            this._Numero = tcNumero;
                            this._Letra = tcLetra;

                            this._Cabecera._Load(dtDocumento.Rows[0]);

                            //---- 20170130 - La clau ha d'estar empres+numero+letra abans de Bloquejar Document. -
                            this._Comprovar_KeyCopy(this._Empresa, this._Numero, this._Letra);

                            // The lock is taken only when the document is not already in use.
                            if (!this._EnUso)
                            {
                                this._Bloquear_Documento(true);
                            }
                            //-----------------------------------------------------------------
                            this.ActivaOptimizacionSoloLectura(true);

                            if (llTeLiniesDocDB)
                            {
                                for (int i = 0; i < lnCount; i++)
                                {
                                    // Each row becomes a line through Activator with this document
                                    // as the constructor argument, so _TipoDocLin needs a public
                                    // constructor taking this class.
                                    var elemento = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                                    elemento._Load(dtDocumento.Rows[i]);

                                    this._Lineas.Add(elemento);
                                };
                            };

                            // The footer is loaded from the first row, as the header is.
                            this._Pie._Load(dtDocumento.Rows[0]);
                            var dr = dtDocumento.Select("", "linia DESC");

                            //PreCarga Dels Portes
                            if (dr.Count() != 0) { this._nLinMax = Convert.ToInt32(dr[0]["linia"]); }

                            this._Pie._Portes._Empresa = tcEmpresa;
                            // The charges get the number trimmed and left-padded with spaces to 10
                            // characters, e.g. 123 becomes seven spaces followed by 123.
                            this._Pie._Portes._Numero = tcNumero.Trim().PadLeft(10, ' ');
                            this._Pie._Portes._Letra = tcLetra;
                            this._Pie._Portes._Load();
                            //Añado estas variables para despues en el addons poder cargar los datos del documento
                            this._Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcLetra);

                            // Totals are calculated only after header, lines, footer and charges
                            // are all in place.
                            this._Totalizar(false);

                            dr = null;

                            //BR216112 Se vuelve a recalcular el array con las líneas cargadas, esto es un arreglo provisional, el original
                            //está en el constructor y solo se carga una vez
                            this._oEntregas = null;

                            lcRet = true;
                        }
                        else
                        {
                            // When the customer is hidden during toolbar navigation, First is
                            // turned into Next and Last into Previous, so the navigator steps
                            // onward from the hidden document, and this load reports false.
                            if (btNavegacion._LastUserAction.HasValue)
                            {
                                if (btNavegacion._LastUserAction == EW_GLOBAL._AccionsBotonera.Primero)
                                {
                                    btNavegacion._LastUserAction = EW_GLOBAL._AccionsBotonera.Siguiente;
                                }
                                else if (btNavegacion._LastUserAction == EW_GLOBAL._AccionsBotonera.Ultimo)
                                {
                                    btNavegacion._LastUserAction = EW_GLOBAL._AccionsBotonera.Anterior;
                                }

                                this._Navegacion._GoTo(btNavegacion._LastUserAction);
                                lcRet = false;
                            }

                            // lcRet is never set to true in this branch, so this always runs: the
                            // document is tagged _NoVisible, an error message is set, and both
                            // _Numero and tcNumero are blanked before the form is refreshed.
                            if (!lcRet)
                            {
                                this._Tag = "_NoVisible";
                                this._Mensaje_Error = "No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el cliente del mismo.";
                                this._Numero = tcNumero = ""; //es posa buit perque no ha carregat res de la bd ni per exemple el numero
                                this._Refrescar_Form();

                                lcRet = false;
                            }
                        };
                    }
                    else
                    {
                        lcRet = false;
                    }

                    if (!string.IsNullOrWhiteSpace(this._oNavegacion._Clave))
                    {
                        //---- 20170208 - la navegació bonotera s'ha de refrescar amb els valors correctes. 
                        //---- Si el numero ve amb espais, com a codi que és la clau del diccionari falla al comprovar la posició
                        Dictionary<string, object> _dicWhere_KeyPrimaria = new Dictionary<string, object>();
                        // The comma-separated key names are mapped in order to empresa, letra and
                        // numero, so _Clave must name at least three fields in that order; numero
                        // is padded to 10 characters to match the stored key.
                        var clave = this._oNavegacion._Clave.Split(',');

                        _dicWhere_KeyPrimaria.Add(clave[0], this._Empresa);
                        _dicWhere_KeyPrimaria.Add(clave[1], this._Letra);
                        _dicWhere_KeyPrimaria.Add(clave[2], tcNumero.PadLeft(10, ' '));

                        //---- La clau només s'ha de buscar a la bd si fa una navegació Abans o Seguent sinó ja no fa falta.
                        this._oNavegacion._GoTo(_dicWhere_KeyPrimaria, true, false);
                    };
                }
                else
                {
                    lcRet = false;
                };

                // The After addon receives the document's current fields rather than the
                // arguments.
                this._Addons_Load(TipoExecute.After, _Empresa, _Numero, _Letra);

                //refresca les consulta i altres indicadors que tinguin clau
                if (lcRet)
                {
                    this._Refrescar_Form();
                };

                _bCarregantDocGuardat = false;
                this._Dispara_Event_Metode(MetodoFinalizado._Load, null);

                // The last toolbar action is cleared only after a successful load, so a failed
                // load keeps it.
                if (lcRet) { btNavegacion._LastUserAction = null; };

                this.ActivaOptimizacionSoloLectura(false);

                //Cargamos Parámetro Portes al cargar el documento. Los cálculos se hacen de forma externa al procesar portes, 
                //y eso asigna al pie el resultado, aunque el parámetro se haya cambiado
                if (lcRet)
                {
                    // The snapshot from _GetPropiedades is taken only after a successful load, so
                    // it reflects the values just read.
                    _dicGetPropiedadesInicio = _GetPropiedades();
                }

                return lcRet;
            }

            public virtual bool _HaveDocAccess(string tcEmpresa, string tcNumero, string tcLetra = "")
            {
                DataTable dtDocumento = new DataTable();

                bool llHasDocAccess = true;
                // When _llTorbetro is false, access is always granted without reading the document.
                if (_llTorbetro)
                {
                    this._Consulta_Load();

                    // The visibility check runs only when the query succeeds and returns a row; a
                    // missing document still yields access.
                    if (DB.SQLExec(_Consulta_Documento(tcEmpresa, tcNumero, tcLetra), ref dtDocumento) && dtDocumento.Rows.Count != 0)
                    {
                        if (!_CheckVisibilidadCliente(dtDocumento.Rows[0]["cliente"].ToString().Trim()))
                        {
                            llHasDocAccess = false;
                        }
                    }
                }

                FUNCTIONS._DisposeDatatable(ref dtDocumento);
                return llHasDocAccess;
            }
            public bool _CheckVisibilidadCliente(string tcCliente)
            {
                bool llResultatOk = true;

                if (_llTorbetro)
                {
                    // wc_delegcli holds a condition appended verbatim after AND to the customer
                    // query; an empty value makes every customer visible.
                    var tcWhere = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_delegcli"));

                    if (!string.IsNullOrEmpty(tcWhere))
                    {
                        string tcSQL = " select * from " + DB.SQLDatabase("GESTION", "clientes") + " where codigo = " + DB.SQLString(tcCliente) + " AND " + tcWhere;
                        DataTable dtDatos = new DataTable();

                        DB.SQLExec(tcSQL, ref dtDatos);

                        // The customer is hidden only when the filtered query returns no rows; a
                        // null table leaves it visible.
                        if (dtDatos != null && dtDatos.Rows.Count <= 0) { llResultatOk = false; };

                        FUNCTIONS._DisposeDatatable(ref dtDatos);
                    }
                }

                return llResultatOk;
            }

            /// <summary>
            /// This overload passes true to _Totalizar(bool), whereas _Load passes false.
            /// </summary>
            public virtual void _Totalizar()
            {
                _Totalizar(true);
            }
        }
    }
    #endregion
}
#endregion
