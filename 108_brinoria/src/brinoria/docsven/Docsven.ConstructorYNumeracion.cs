/*
 * Sets up a sales document's shared state, fills its header defaults from the linked form, builds
 * the line-level SQL select, and hands out or rolls back document numbers. The number counter
 * lives in one of three places. When _llFactSer is set it is the per-series counter in SERIES,
 * keyed by company, series letter and document type. Otherwise it is the CONFTICK column when
 * _cCampoNumero is "tickets", and the EMPRESA column named by _cCampoNumero in every other case.
 * _Suma_Numero raises the counter and retries while _Comprovar_Existeix_Numero finds the number
 * already used. _Resta_Numero and _Es_Ultimo_Numero compare the stored counter with _Numero, so
 * only the latest document can roll it back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime;
using Sage.DriveManagement.Interfaces;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding;
using CallaBex.SII.Interfaces;
using CallaBex.S50.ValidationsAttribute;
using System.Security.Cryptography;
using Sage.ConnectedServicesHub.Control.Common;

namespace brinoria.docsven {
    /// <summary>
    /// Gestion de documentos de venta
    /// </summary>
    public partial class Docsven {
        /// <summary>
        /// Documento de venta
        /// </summary>
        /// <typeparam name="_TipoDocCab">Cabecera documento</typeparam>
        /// <typeparam name="_TipoDocLin">Detalle documento</typeparam>
        /// <typeparam name="_TipoDocPie">Pie Documento</typeparam>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : brinoria.docsven.Docsven.IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> where _TipoDocCab : brinoria.docsven.Docsven.IDocVentaCab where _TipoDocLin : brinoria.docsven.Docsven.IDocVentaLin where _TipoDocPie : brinoria.docsven.Docsven.IDocVentaPie {
            #region "Constructores"
            /// <summary>
            /// Meant to run from the constructors: it makes sure the global currency exists, tags
            /// the document as a sales document and builds the validator that receives this
            /// instance.
            /// </summary>
            protected virtual void Inicializar_Constructor_obveVan() {
                // The currency object is global and shared, so only the first document to get here
                // creates it and reads its code from the "wc_moneda" variable; later documents
                // reuse that object unchanged.
                if (brinoria.@global.EW_GLOBAL._Moneda == null) {
                    brinoria.@global.EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
                    brinoria.@global.EW_GLOBAL._Moneda._Codigo = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
                }
                _TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
                _Botones = new brinoria.formul.Clases.Validar(this);
            }
            #endregion

            #region "Eventos internos del constructor"

            /// <summary>
            /// Cálculos especiales, solo se recalcula el precio verde
            /// </summary>
            protected virtual void _Totales_Especiales_Documento(_TipoDocLin tolinea) {

            }

            /// <summary> 
            /// Carga los valores por defecto en cabecera 
            /// </summary>
            protected virtual void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true) {
                // Defaults come from _oForm, so nothing happens unless the document is linked to a
                // form; the header keeps its current values otherwise.
                if (_LinkForm) {
                    object lcObject = null;
                    // A blank client as wide as the account length, so a missing form default
                    // still gives a code of the expected size, e.g. _nLongCuenta 8 gives eight
                    // spaces.
                    string lcCliente = new string(' ', _nLongCuenta);
                    // Two spaces stand for "no operator"; being whitespace, this value also
                    // triggers the company fallback below.
                    string lcOperario = "  ";
                    // The header currency always takes the global currency code, which
                    // Inicializar_Constructor_obveVan has created if it was missing.
                    _Cabecera._Divisa = Convert.ToString(brinoria.@global.EW_GLOBAL._Moneda._Codigo);
                    // si no es ticket el cliente por defecto
                    if (_TipoDoc != 1) {
                        // With _TipoDoc 1 this block is skipped and the header client is left as
                        // it was.
                        lcObject = _oForm._Obtener_Valor_Defecto_CampoCap("_Cliente");
                        if (lcObject != null)
                            lcCliente = Convert.ToString(lcObject);
                        _Cabecera._Cliente = lcCliente;
                    }

                    // el valor del escalado es el primero que hay en los defectos users
                    _Escalado_Vendedor_Defecto();
                    // The operator comes from the form default first. If that is null or blank and
                    // the "wl_operari" variable is true, the company's default operator is used
                    // instead. Example: the form gives null, lcOperario stays "  ", wl_operari is
                    // true, so the company default is assigned.
                    lcObject = _oForm._Obtener_Valor_Defecto_CampoCap("_Operario");
                    if (lcObject != null)
                        lcOperario = Convert.ToString(lcObject);
                    if (string.IsNullOrWhiteSpace(lcOperario) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_operari")))
                        lcOperario = Convert.ToString(brinoria.@global.EW_GLOBAL._Empresa._CodigoOperarioDefecto);
                    _Cabecera._Operario = lcOperario;
                    // solo al dar el primer alta busco la tarifa, no tiene que ser en cada cargar defectos, sino solo al dar alta
                    _Cabecera._Cargar_Tarifa_Documento();

                    // refrescar el form
                    if (tlRefrescar)
                        _Refrescar_Form();
                }
            }

            /// <summary>
            /// 01 -> M -> Inicializa la consulta que se utilizara para cargar la agrupacion
            /// </summary>
            protected virtual void _Consulta_Load() {
                // mirar longitudes
                int lnLenFamilia = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_familia));
                // Each length pads the space-filled defaults in the coalesce calls below, so rows
                // without line data still return text columns of the normal field width.
                int lnLenArticulo = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
                int lnLenTalla = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
                int lnLenColor = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color));
                int lnLenCuenta = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                int lnLenDefinicion = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));
                #region "Construcción sentencia sql" 
                // Only stores the column list in _cSql; the query is not run here. Header columns
                // that share a name with line columns are aliased (pesocab, importecab,
                // guid_idcab, createdcab, modifiedcab). Every line column is wrapped in coalesce
                // with a zero, blank, false or current-date default. The haylineas flag is true
                // only when d.linia is not null, which tells a header row with lines apart from
                // one without.
                this._cSql = "Select " +
                    "c.cliente,c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, '' AS tarifa, c.iva_inc, " +
                    " c.finan, c.peso as pesocab, c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta, " +
                    " c.stock_coef, c.factura, c.importe as importecab, c.exportar, c.clienteerp, " +
                    " c.codpost, c.canal, c.impreso, c.traspasado as traspejer, c.calculo, c.tarifa, " +
                    " c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.porcen_ret, " +
                    " coalesce(d.linia,0) as linia, coalesce(d.articulo, '" + new string(' ', lnLenArticulo) + "') as articulo, " +
                    " coalesce(d.cuenta, '" + new string(' ', lnLenCuenta) + "') as cuenta, " +

                    " coalesce(d.definicion, '" + new string(' ', lnLenDefinicion) + "') as definicion, " +
                    " coalesce(d.familia, '" + new string(' ', lnLenFamilia) + "') as familia, " +
                    " coalesce(d.cajas, 0.00) as cajas, coalesce(d.unidades, 0.000000) as unidades, " +
                    " coalesce(d.peso, 0.0000) as peso, " +
                    " coalesce(d.talla, '" + new string(' ', lnLenTalla) + "') as talla, " +
                    " coalesce(d.color, '" + new string(' ', lnLenColor) + "') as color, " +
                    " coalesce(d.precio, 0.000000) as precio, coalesce(d.precioiva, 0.000000) as precioiva, " +
                    " coalesce(d.preciodiv, 0.000000) as preciodiv, coalesce(d.prediviva, 0.000000) as prediviva, " +
                    " coalesce(d.tipo_iva,space(2)) as tipo_iva, coalesce(d.coste, 0.000000) as coste, coalesce(d.dto1, 0.00) as dto1, coalesce(d.dto2, 0.00) as dto2," +
                    " coalesce(d.importe, 0.000000) as importe, coalesce(d.importeiva, 0.000000) as importeiva," +
                    " coalesce(d.importediv, 0.000000) as importediv, coalesce(d.impdiviva, 0.000000) as impdiviva, " +
                    " coalesce(d.comision, 0.000000) as comision, " +
                    " coalesce(d.imp_com, 0.000000) as imp_com, coalesce(d.pverde, 0.0000) as pverde, c.keycopy, " +
                    " coalesce(d.escandal, space(30)) as escandal, coalesce(d.tipoprec,0) as tipoprec, coalesce(d.doc,0) as doc,  " +
                    " coalesce(d.doc_lin, 0) as doc_lin, coalesce(d.doc_num, space(12)) as doc_num, coalesce(d.doc_unid, 0.000000) as doc_unid, coalesce(d.doc_caja, 0.00) as doc_caja, coalesce(d.codagrup, space(10)) as codagrup, " +
                    " coalesce(d.uniagrup, 0.0000) as uniagrup, coalesce(d.lote," + brinoria.db.DB.SQLFalse() + ") as lote, " +
                    " coalesce(d.tipo_ivav,space(2)) as tipo_ivav, coalesce(d.suplido, " + brinoria.db.DB.SQLFalse() + ") as suplido, " +
                    " coalesce(d.guid_id, space(50)) as guid_iddet, coalesce(d.created, getdate()) as createddet, " +
                    " coalesce(d.modified, getdate()) as modifieddet, " + brinoria.db.DB.SQLIif("d.linia is not null", brinoria.db.DB.SQLTrue(), brinoria.db.DB.SQLFalse()) + " as haylineas ";
                #endregion
            }
            #endregion

            #region "Eventos en servicios"
            /// <summary>Suma Un unidad al número de documento (sobre la tabla correspondiente)</summary>
            /// <returns>Número de documento</returns>
            protected virtual string _Suma_Numero() {
                // llOk ends the retry loop. It becomes true when a usable number is found or when
                // a statement fails.
                bool llOk = false;
                bool llUpdate = false;
                bool llSelect = false;
                System.Data.DataTable ldatos = new DataTable();
                string lcNumero = string.Empty;
                int nCont = 0;
                // At most 51 attempts: nCont goes from 0 to 51 and the loop stops once it passes
                // 50 without success.
                do {
                    // incrementar el número del documento en la tabla y numero de serie para luego leer el numero 
                    brinoria.db.DB.SQLBegin();
                    // The counter source matches _Resta_Numero and _Es_Ultimo_Numero exactly, so
                    // all three read and write the same counter.
                    if (!_llFactSer) {
                        // The "tickets" check ignores case and surrounding spaces, so " Tickets "
                        // also selects the CONFTICK counter.
                        if (_cCampoNumero.ToLower().Trim() != "tickets") {
                            llUpdate = brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") +
                                                             " SET " + _cCampoNumero + " = " + _cCampoNumero + " + 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                                             " WHERE codigo = " + brinoria.db.DB.SQLString(_Empresa) + " ");
                            llSelect = brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") +
                                                             " WHERE codigo=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                        } else {
                            llUpdate = brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("TPV", "CONFTICK") +
                                                             " SET " + _cCampoNumero + " = " + _cCampoNumero + " + 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                                             " WHERE EMPRESA=" + brinoria.db.DB.SQLString(_Empresa) + " ");
                            llSelect = brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "CONFTICK") +
                                                             " WHERE EMPRESA=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                        };
                    } else {
                        // A series counter is identified by company, series letter formatted to
                        // two characters, and document type.
                        llUpdate = brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "SERIES") +
                                                         " SET contador = contador + 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                                         " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " AND serie = " + brinoria.db.DB.SQLString(_Letra, 2) + " and tipodoc = " + brinoria.db.DB.SQLString(_nTipoDoc) + " ");

                        // Aliasing contador to _cCampoNumero lets the read below use one column
                        // name whatever the counter source.
                        llSelect = brinoria.db.DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "SERIES") +
                                                         " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " AND serie = " + brinoria.db.DB.SQLString(_Letra, 2) + " and tipodoc = " + brinoria.db.DB.SQLString(_nTipoDoc) + " ", ref ldatos);
                    }
                    brinoria.db.DB.SQLCommit();
                    // If the update or the select fails, or no counter row exists, the loop stops
                    // at once with an empty number. _Mensaje_Error is not set on this path.
                    if (!llUpdate || !llSelect || ldatos.Rows.Count == 0) {
                        lcNumero = string.Empty;
                        llOk = true;
                    } else {
                        lcNumero = Convert.ToString(ldatos.Rows[0][_cCampoNumero]);
                        // A number already present in the header or data tables keeps llOk false,
                        // so the next pass raises the counter again and skips used numbers.
                        // Example: the counter becomes 42, 42 exists, the next pass gives 43,
                        // which is free, so "43" is returned.
                        llOk = !_Comprovar_Existeix_Numero(_Empresa, lcNumero, _Letra, "GESTION");
                    }
                    // Each attempt reads into a fresh table, so the check on the next pass never
                    // looks at rows from an earlier select.
                    ldatos = new DataTable();
                    nCont++;
                } while (llOk == false && nCont <= 50);
                // All 51 attempts hit numbers already in use. The caller gets an empty string and
                // the message in _Mensaje_Error, so an empty return must be treated as failure.
                if (llOk == false && nCont > 50) {
                    lcNumero = string.Empty;
                    _Mensaje_Error = "No se ha podido dar un número.";
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldatos);
                return lcNumero;
            }

            /// <summary>Resta Un unidad al número de documento (sobre la tabla correspondiente)</summary>
            /// <returns>logico (true/false)</returns>
            protected virtual Boolean _Resta_Numero() {
                bool llResultado = false;
                System.Data.DataTable ldatos = new DataTable();
                string lcInstruccionSql = string.Empty;

                // Reads the current counter and prepares the matching decrement statement. The
                // same three sources are used as in _Suma_Numero.
                if (!_llFactSer) {
                    if (_cCampoNumero.ToLower().Trim() != "tickets") {
                        llResultado = brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") +
                                                            " WHERE codigo=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                        // The decrement runs only if the select succeeded, found a row, and the
                        // counter trimmed and left-padded to ten characters equals _Numero.
                        // Example: counter 43 becomes "        43", which must match _Numero
                        // exactly. Any other document leaves the counter alone, so numbers below
                        // the latest one are never reused.
                        lcInstruccionSql = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") +
                                           " SET " + _cCampoNumero + "= " + _cCampoNumero + " - 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                           " WHERE codigo= " + brinoria.db.DB.SQLString(_Empresa) + " ";
                    } else {
                        llResultado = brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "CONFTICK") +
                                                            " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                        lcInstruccionSql = "UPDATE " + brinoria.db.DB.SQLDatabase("TPV", "CONFTICK") +
                                           " SET " + _cCampoNumero + "= " + _cCampoNumero + " - 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                           " WHERE empresa= " + brinoria.db.DB.SQLString(_Empresa) + " ";
                    }
                } else {
                    // The series branch aliases contador to _cCampoNumero so the shared comparison
                    // can read the value by that name.
                    llResultado = brinoria.db.DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "SERIES") +
                                                        " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " AND serie = " + brinoria.db.DB.SQLString(_Letra, 2) + " and tipodoc = " + brinoria.db.DB.SQLString(_nTipoDoc) + " ", ref ldatos);
                    lcInstruccionSql = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "SERIES") +
                                       " SET  contador = contador - 1, modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
                                       " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " AND serie = " + brinoria.db.DB.SQLString(_Letra, 2) + " and tipodoc = " + brinoria.db.DB.SQLString(_nTipoDoc) + " ";
                }

                // el número del documento en la tabla necesitamos saber si el doc actual es el ultimo
                if (llResultado == true && ldatos.Rows.Count > 0 && Convert.ToString(ldatos.Rows[0][_cCampoNumero]).Trim().PadLeft(10) == _Numero)
                    llResultado = brinoria.db.DB.SQLExec(lcInstruccionSql);

                // Return value: false if the select failed. When it succeeded, this is the
                // decrement's result, or true if no decrement was needed because the document is
                // not the latest.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldatos);
                return llResultado;
            }

            /// <summary>Mira si el doc es el último</summary>
            /// <returns>logico (true/false)</returns>
            public virtual Boolean _Es_Ultimo_Numero() {
                // True only when the stored counter, padded the same way as in _Resta_Numero,
                // equals _Numero; the document is then the last one numbered.
                bool llResultado = false;
                System.Data.DataTable ldatos = new DataTable();
                // With no counter field configured there is no counter to compare, so every
                // document counts as the last one and no query runs.
                if (string.IsNullOrWhiteSpace(_cCampoNumero))
                    return true;
                // The select's success flag is ignored here. A failed query or a missing row just
                // leaves llResultado false, because the comparison below also checks for null and
                // for an empty table.
                if (!_llFactSer) {
                    if (_cCampoNumero.ToLower().Trim() != "tickets") {
                        brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") +
                                              " WHERE codigo=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                    } else {
                        brinoria.db.DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("TPV", "CONFTICK") +
                                              " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " ", ref ldatos);
                    }
                } else {
                    brinoria.db.DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "SERIES") +
                                          " WHERE empresa=" + brinoria.db.DB.SQLString(_Empresa) + " AND serie = " + brinoria.db.DB.SQLString(_Letra, 2) + " and tipodoc = " + brinoria.db.DB.SQLString(_nTipoDoc) + " ", ref ldatos);
                }

                // el número del documento en la tabla necesitamos saber si el doc actual es el ultimo
                if (ldatos != null && ldatos.Rows.Count > 0 && Convert.ToString(ldatos.Rows[0][_cCampoNumero]).Trim().PadLeft(10) == _Numero)
                    llResultado = true;
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldatos);
                return llResultado;
            }

            /// <summary>Comprueba que no existan ese numero de doc </summary>
            /// <param name="tcEmpresa">codigo empresa</param>
            /// <param name="tcNumero">numero de documento</param>
            /// <param name="tcLetra">letra</param>
            /// <param name="tcEjercicio">ejercicio</param>
            /// <returns>si existe retorna true</returns>
            protected virtual Boolean _Comprovar_Existeix_Numero(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION") {
                // True means the number is taken. _Suma_Numero treats that as "try the next
                // counter value".
                bool llResultado = false;
                System.Data.DataTable ldatos = new DataTable();
                // The first lookup is in the header table of the tcEjercicio database. The number
                // is formatted to ten characters with space fill and the letter to two characters,
                // so they match the stored fixed-width keys.
                brinoria.db.DB.SQLExec("SELECT numero FROM " + brinoria.db.DB.SQLDatabase(tcEjercicio, _cTablaCab) +
                                      " WHERE empresa= " + brinoria.db.DB.SQLString(tcEmpresa) + " AND letra= " + brinoria.db.DB.SQLString(tcLetra, 2) + "  AND numero= " + brinoria.db.DB.SQLString(tcNumero, 10, ' ', true) + " ", ref ldatos);
                // comprovar si existe en la cabecera de los docs
                if (ldatos.Rows.Count != 0) {
                    llResultado = true;
                } else {
                    // The _cTablaDatos table is searched only when the header table had no match,
                    // so a number counts as free only if neither table holds it for this company
                    // and letter.
                    brinoria.db.DB.SQLExec("SELECT numero FROM " + brinoria.db.DB.SQLDatabase(tcEjercicio, _cTablaDatos) +
                                          " WHERE empresa= " + brinoria.db.DB.SQLString(tcEmpresa) + " AND letra= " + brinoria.db.DB.SQLString(tcLetra, 2) + " AND numero= " + brinoria.db.DB.SQLString(tcNumero, 10, ' ', true) + " ", ref ldatos);
                    if (ldatos.Rows.Count != 0) {
                        llResultado = true;
                    } else {
                        // si no existe en la cabecera ni en las tablas le paso un false y asi puedo usar el numero de documento
                        llResultado = false;
                    }
                }
                // The same table object served both lookups and is released once before returning.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldatos);
                return llResultado;
            }
            #endregion
        }
    }
}
