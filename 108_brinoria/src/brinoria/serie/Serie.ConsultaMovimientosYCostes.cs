using System;
using System.Linq;
using brinoria.db;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Returns the serials tied to one sales delivery line, matched on company, document
        /// number, letter and line. Unlike the overload that takes a line object, this one applies
        /// no MODELO filter.
        /// </summary>
        public virtual bool _ConsultarVenser(String tcEmpresa, String tcNumero, String tcLetra, Int32 tnLinea, ref System.Data.DataTable toVenser)
        {
            string lcNombreCampos = string.Empty;

            return DB.SQLExec
            (
                           "SELECT EMPRESA, ALBARAN, ARTICULO, LINEA, SERIE, NUMERO, MODELO, LETRA, UBICA, LOTE, FECHALOG " +
                           " FROM " +
                           DB.SQLDatabase("GESTION", "VENSER") +
                           " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) +
                           " AND ALBARAN  = " + DB.SQLString(tcNumero) +
                           " AND LETRA   = " + DB.SQLString(tcLetra) +
                           " AND LINEA   = " + DB.SQLString(tnLinea),
                           ref toVenser
           );
        }

        /// <summary>
        /// Moves the serials of a line to a new line number so they stay attached after lines are
        /// renumbered. It must run while _LineaReal still holds the old number, because the WHERE
        /// clause finds the rows by that value.
        /// </summary>
        public virtual bool _Actualizar_Numero_Linia(brinoria.interficies.IDocumentLinea toDocVentaLin, int tnNewLinia)
        {
            var Instruccion_Sql = string.Empty;

            // The deposit subtype is tested inside the general sale or purchase branch, so a
            // deposit line is written to DEPSER or DEPCSER instead of VENSER or COMSER. If the
            // line is neither a sale nor a purchase, no statement is built.
            if (toDocVentaLin is brinoria.docsven.Docsven.obveVanLin)
            {
                //LA OPERACION ES UNAS VENTA
                if (toDocVentaLin is brinoria.docsven.obveVanLinDEPOSITO)
                {
                    //LA OPERACION ES UN ALBARAN DE DEPOSITO
                    Instruccion_Sql = " Update " + DB.SQLDatabase("GESTION", "DEPSER") +
                        " Set LINEA = " + DB.SQLString(tnNewLinia) +
                        " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                        " AND DEPOSITO = " + DB.SQLString(toDocVentaLin._Numero) +
                        " AND LETRA = " + DB.SQLString(toDocVentaLin._Letra) +
                        " AND LINEA = " + DB.SQLString(toDocVentaLin._LineaReal);
                }
                else
                {
                    //LA OPERACION ES UN ALBARAN
                    Instruccion_Sql = " Update " + DB.SQLDatabase("GESTION", "VENSER") +
                        " Set LINEA = " + DB.SQLString(tnNewLinia) +
                        " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                        " AND ALBARAN = " + DB.SQLString(toDocVentaLin._Numero) +
                        " AND LETRA = " + DB.SQLString(toDocVentaLin._Letra) +
                        " AND LINEA = " + DB.SQLString(toDocVentaLin._LineaReal);
                }
            }
            else if (toDocVentaLin is brinoria.docscompra.DocsCompra.ewDocCompraLin)
            {
                //LA OPERACION ES UNAS COMPRA

                if (toDocVentaLin is brinoria.docscompra.ewDocCompraLinDEPOSITO)
                {
                    //LA OPERACION ES UN ALBARAN DE DEPOSITO
                    Instruccion_Sql = " Update " + DB.SQLDatabase("GESTION", "DEPCSER") +
                        " Set LINEA = " + DB.SQLString(tnNewLinia) +
                        " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                        " AND ALBARAN = " + DB.SQLString(toDocVentaLin._Numero) +
                        " AND LINEA = " + DB.SQLString(toDocVentaLin._LineaReal);
                }
                else
                {
                    //LA OPERACION ES UN ALBARAN
                    Instruccion_Sql = " Update " + DB.SQLDatabase("GESTION", "COMSER") +
                        " Set LINEA = " + DB.SQLString(tnNewLinia) +
                        " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                        " AND ALBARAN = " + DB.SQLString(toDocVentaLin._Numero) +
                        " AND LINEA = " + DB.SQLString(toDocVentaLin._LineaReal);
                }
            }
            return DB.SQLExec(Instruccion_Sql);
        }

        /// <summary>
        /// Returns the VENSER serials of a line. A null line returns false and leaves the table
        /// untouched.
        /// </summary>
        public virtual bool _ConsultarVenser(brinoria.interficies.IDocumentoLineaExtensiones toLinea, ref System.Data.DataTable toVenser, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            var tcSQL = string.Empty;
            var Resultado = false;

            if (toLinea == null)
            {
                return Resultado;
            }

            //CALCULA EL VALOR DE LA MATRIZ DE LOS ALBARANES
            var _MatrizOperacion = (toLinea._oArticulo != null && !string.IsNullOrWhiteSpace(toLinea._oArticulo._Codigo)) ? toLinea._oArticulo._EsMontaje : this._Modelo;

            //CREA LA SENTENCIA SQL PARA RECUPERAR LOS DATOS DE LA TABLA
            tcSQL = $@"SELECT EMPRESA, ALBARAN, ARTICULO, LINEA, SERIE, NUMERO, MODELO, LETRA, UBICA, LOTE, FECHALOG FROM {DB.SQLDatabase("GESTION", "VENSER")} WHERE EMPRESA = {DB.SQLString(toLinea._Empresa)} AND ALBARAN  = {DB.SQLString(toLinea._Numero)} AND LETRA   = {DB.SQLString(toLinea._Letra)} AND MODELO = {(_MatrizOperacion == true ? DB.SQLTrue() : DB.SQLFalse())}";

            //SI SE QUIEREN FILTRAR LAS LINEAS ENTONCES...
            if (tlFiltrarLineas)
            {
                // With tlFiltrarLineas set to false, every matching serial in the document is
                // returned, whatever its line.
                tcSQL += $@" AND LINEA   = {DB.SQLString(toLinea._LineaReal)}";
            }

            // Si hay un filtro por numero de serie entonces
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                tcSQL += $@" AND SERIE   = {DB.SQLString(tcSerie)}";
            }

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            Resultado = DB.SQLExec(tcSQL, ref toVenser);

            //DEVUELVE EL RESULTADO DE LA OPERACION
            return Resultado;
        }

        /// <summary>
        /// Works like _ConsultarVenser but reads deposit serials from DEPSER, which also returns
        /// the TRASPASO column.
        /// </summary>
        public bool _ConsultarDepser(brinoria.interficies.IDocumentoLineaExtensiones toLinea, ref System.Data.DataTable tdtDepser, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string tcSQL = string.Empty;
            bool Resultado = false;

            if ((toLinea == null))
            {
                return Resultado;
            }

            //CALCULA EL VALOR DE LA MATRIZ DE LOS ALBARANES
            var _MatrizOperacion = (toLinea._oArticulo != null && !string.IsNullOrWhiteSpace(toLinea._oArticulo._Codigo)) ? toLinea._oArticulo._EsMontaje : this._Modelo;

            //CREA LA SENTENCIA SQL PARA RECUPERAR LOS DATOS DE LA TABLA
            tcSQL = $@" SELECT ARTICULO, DEPOSITO, EMPRESA, LETRA, LINEA, MODELO, NUMERO, SERIE, TRASPASO, UBICA, LOTE, FECHALOG "
                            + $@" FROM {DB.SQLDatabase("GESTION", "DEPSER")} "
                            + $@" WHERE EMPRESA = { DB.SQLString(toLinea._Empresa)} "
                            + $@" AND DEPOSITO  = { DB.SQLString(toLinea._Numero)} "
                            + $@" AND LETRA   = { DB.SQLString(toLinea._Letra)} "
                            + $@" AND MODELO = { (_MatrizOperacion == true ? DB.SQLTrue() : DB.SQLFalse()) } ";

            //SI SE QUIEREN FILTRAR LAS LINEAS ENTONCES...
            if ((tlFiltrarLineas == true))
            {
                tcSQL += $@" AND LINEA   = { DB.SQLString(toLinea._LineaReal)} ";
            }

            // Si hay un filtro por numero de serie entonces
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                tcSQL += $@" AND SERIE   = { DB.SQLString(tcSerie)} ";
            }

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            Resultado = DB.SQLExec(tcSQL, ref tdtDepser);

            //DEVUELVE EL RESULTADO DE LA OPERACION
            return Resultado;
        }

        /// <summary>
        /// The supplier filter is added only when the current _Lineas is a purchase line, because
        /// only then is a supplier available. Without it, any supplier's serials with the same
        /// document and line can be returned.
        /// </summary>
        public bool _ConsultarComser(string tcEmpresa, string tcNumero,
                                             string tcLetra, int tnLinea, ref System.Data.DataTable tdtTabla)
        {
            string lcNombreCampos = string.Empty;
            var llFiltrarProveedor = this._Lineas != null && this._Lineas is brinoria.interficies.IDocCompraLin;

            lcNombreCampos = "SELECT cs.EMPRESA, cs.ALBARAN, cs.PROVEEDOR, cs.SERIE, cs.ARTICULO, cs.LINEA, cs.NUMERO, cs.MODELO, cs.COMPRA, ca.GARANTIA "
                                    + $@" FROM {DB.SQLDatabase("GESTION", "COMSER")} cs LEFT JOIN {DB.SQLDatabase("COMUNES", "COMPRAS")} ca ON cs.SERIE = ca.SERIE AND cs.EMPRESA = ca.CODEMPCOM AND cs.ALBARAN = ca.ALBARAN AND cs.PROVEEDOR = ca.PROVEEDOR "
                                    + " WHERE cs.EMPRESA = " + DB.SQLString(tcEmpresa)
                                    + " AND cs.ALBARAN  = " + DB.SQLString(tcNumero)
                                    + " AND cs.LINEA   = " + DB.SQLString(tnLinea);

            if (llFiltrarProveedor)
                lcNombreCampos += " AND cs.PROVEEDOR = " + DB.SQLString(((brinoria.interficies.IDocCompraLin)this._Lineas)._Proveedor);

            return DB.SQLExec(lcNombreCampos, ref tdtTabla);
        }

        /// <summary>
        /// An empty tcProveedor falls back to the line's own supplier, so the query always filters
        /// by one supplier.
        /// </summary>
        public bool _ConsultarComser(brinoria.interficies.IDocCompraLin toLinea, ref System.Data.DataTable tdtComser, bool tlFiltrarLineas = true, string tcSerie = "", string tcProveedor = "")
        {
            string tcSQL = string.Empty;
            bool Resultado = false;

            if ((toLinea == null))
            {
                return Resultado;
            }

            //DETERMINAR EL PROVEEDOR
            if (string.IsNullOrWhiteSpace(tcProveedor))
            {
                tcProveedor = toLinea._Proveedor;
            }

            //CREA LA SENTENCIA SQL PARA RECUPERAR LOS DATOS DE LA TABLA
            tcSQL = $@"SELECT cs.EMPRESA, cs.ALBARAN, cs.PROVEEDOR, cs.SERIE, cs.ARTICULO, cs.LINEA, cs.NUMERO, cs.MODELO, cs.COMPRA, ca.GARANTIA " +
                    $@" FROM {DB.SQLDatabase("GESTION", "COMSER")} cs LEFT JOIN {DB.SQLDatabase("COMUNES", "COMPRAS")} ca ON cs.SERIE = ca.SERIE AND cs.EMPRESA = ca.CODEMPCOM AND cs.ALBARAN = ca.ALBARAN " +
                    $@" WHERE cs.EMPRESA = {DB.SQLString(toLinea._Empresa)} " +
                    $@" AND cs.ALBARAN  = {DB.SQLString(toLinea._Numero)} " +
                    $@" AND cs.PROVEEDOR   = {DB.SQLString(tcProveedor)} ";


            //SI SE QUIEREN FILTRAR LAS LINEAS ENTONCES...
            if ((tlFiltrarLineas == true))
            {
                tcSQL += $@" AND cs.LINEA   = { DB.SQLString(toLinea._LineaReal)} ";
            }

            // Si hay un filtro por numero de serie entonces
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                tcSQL += $@" AND  cs.SERIE   = { DB.SQLString(tcSerie)} ";
            }

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            Resultado = DB.SQLExec(tcSQL, ref tdtComser);

            //DEVUELVE EL RESULTADO DE LA OPERACION
            return Resultado;
        }

        /// <summary>
        /// Reads the purchase deposit serials of a document from COMPRAS, using DEPOSITO = 'D'.
        /// tcLetra and tnLinea do not take part in the filter.
        /// </summary>
        public bool _ConsultarDepcser(string tcEmpresa, string tcNumero,
                                              string tcLetra, int tnLinea, ref System.Data.DataTable tdtTabla)
        {
            string lcNombreCampos = string.Empty;

            lcNombreCampos = "SELECT EMPRESA, ALBARAN, PROVEEDOR, SERIE, ARTICULO, LINEA, ALMACEN, CODEMPCOM, LINORD, TRASPASO FROM " +
                                DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) +
                                " AND ALBARAN  = " + DB.SQLString(tcNumero) + " AND DEPOSITO = " + "'D' ";

            return DB.SQLExec(lcNombreCampos, ref tdtTabla);
        }

        /// <summary>
        /// Deposit purchase serials are also filtered by the line's article, so serials of other
        /// articles in the same document are left out.
        /// </summary>
        public bool _ConsultarDepcser(brinoria.interficies.IDocCompraLin toLinea, ref System.Data.DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string tcSQL = string.Empty;
            bool Resultado = false;

            if ((toLinea == null))
            {
                return Resultado;
            }

            //CREA LA SENTENCIA SQL PARA RECUPERAR LOS DATOS DE LA TABLA
            tcSQL = $@"SELECT EMPRESA, ALBARAN, SERIE, ARTICULO, LINEA, NUMERO, MODELO, COMPRA, TRASPASO " + Environment.NewLine +
                    $@" FROM {DB.SQLDatabase("GESTION", "DEPCSER")} " + Environment.NewLine +
                    $@" WHERE EMPRESA = {DB.SQLString(toLinea._Empresa)} " + Environment.NewLine +
                    $@" AND ALBARAN  = {DB.SQLString(toLinea._Numero)} " + Environment.NewLine +
                    $@" AND ARTICULO = {DB.SQLString(toLinea._Articulo)}";


            //SI SE QUIEREN FILTRAR LAS LINEAS ENTONCES...
            if ((tlFiltrarLineas == true))
            {
                tcSQL += $@" AND LINEA   = { DB.SQLString(toLinea._LineaReal)} ";
            }

            // Si hay un filtro por numero de serie entonces
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                tcSQL += $@" AND SERIE   = {DB.SQLString(tcSerie)}";
            }

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            Resultado = DB.SQLExec(tcSQL, ref tdtDatos);

            //DEVUELVE EL RESULTADO DE LA OPERACION
            return Resultado;
        }

        /// <summary>
        /// The GARANTIA column comes from COMPRAS through a join on SERIE only. It is null when the
        /// serial has no purchase record.
        /// </summary>
        public bool _ConsultarProduserc(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtResultados)
        {
            var tcSQL = string.Empty;

            tcSQL = "SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, DOCUMENTO.ARTICULO, DOCUMENTO.LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, COMPRAS.GARANTIA " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "PRODUSERC") + " DOCUMENTO " + Environment.NewLine +
                        "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                        "WHERE DOCUMENTO.EMPRESA = " + DB.SQLString(toLinea._Empresa) + Environment.NewLine +
                        " AND DOCUMENTO.ALBARAN  = " + DB.SQLString(toLinea._Numero) + Environment.NewLine +
                        " AND DOCUMENTO.ARTICULO = " + DB.SQLString(toLinea._Articulo) + Environment.NewLine +
                        " AND DOCUMENTO.LINEA    = " + DB.SQLString(toLinea._LineaReal);

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            return DB.SQLExec(tcSQL, ref tdtResultados);
        }

        //RECUPERA LAS SERIES DE UNA LINEA EN UNA ENTRADA DE ARTICULO
        //UTILIZANDO LA TABLA TRANSSER Y COOGIENDO LA GARANTIA DE LA TABLA COMPRAS
        public bool _ConsultarTransser(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtResultados)
        {
            var tcSQL = string.Empty;

            // TRANSSER has no line filter and LINEA is returned as 0, so every serial of the
            // article in the document comes back, whatever the line.
            tcSQL = "SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, DOCUMENTO.ARTICULO, 0 AS LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, COMPRAS.GARANTIA " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + " DOCUMENTO " + Environment.NewLine +
                        "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                        "WHERE DOCUMENTO.EMPRESA = " + DB.SQLString(toLinea._Empresa) + Environment.NewLine +
                        " AND DOCUMENTO.ALBARAN  = " + DB.SQLString(toLinea._Numero) + Environment.NewLine +
                        " AND DOCUMENTO.ARTICULO = " + DB.SQLString(toLinea._Articulo) + Environment.NewLine;

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            return DB.SQLExec(tcSQL, ref tdtResultados);
        }

        //RECUPERA LAS SERIES DE UNA LINEA EN UNA ENTRADA DE ARTICULO
        //UTILIZANDO LA TABLA TRANSER Y COOGIENDO LA GARANTIA DE LA TABLA COMPRAS
        public bool _ConsultarTranser(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtResultados)
        {
            var tcSQL = string.Empty;

            tcSQL = "SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, DOCUMENTO.ARTICULO, DOCUMENTO.LINEA, DOCUMENTO.SERIE, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, COMPRAS.GARANTIA " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "TRANSER") + " DOCUMENTO " + Environment.NewLine +
                        "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                        "WHERE DOCUMENTO.EMPRESA = " + DB.SQLString(toLinea._Empresa) + Environment.NewLine +
                        " AND DOCUMENTO.ALBARAN  = " + DB.SQLString(toLinea._Numero) + Environment.NewLine +
                        " AND DOCUMENTO.ARTICULO = " + DB.SQLString(toLinea._Articulo) + Environment.NewLine +
                        " AND DOCUMENTO.LINEA    = " + DB.SQLString(toLinea._LineaReal);

            //EJECUTA LA INSTRUCCION SQL CONTRA LA BASE DE DATOS
            return DB.SQLExec(tcSQL, ref tdtResultados);
        }

        //RECUPERA EL HISTORICO DE MOVIMIENTOS DE LA SERIE SELECCIONADA
        public virtual bool _ConsultarHisserie(ref System.Data.DataTable tdtHisserie,
                                                       bool tlIncluirModificaciones = false, bool obedecerIgnorar = false)
        {
            // Returns false without querying when _Serie is blank.
            var _TablaHisserie = new System.Data.DataTable();
            var _Consulta_SQL = string.Empty;
            var _tcResultado = default(bool);

            //SI LA SERIE NO ESTA RELLENA SALIR
            if (string.IsNullOrWhiteSpace(this._Serie))
            {
                return _tcResultado;
            }

            //PREPARACION DE LA SENTENCIA
            _Consulta_SQL = "SELECT SERIE,CAST(FECHA as DATE) as FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,MODELO, VISTA,EMPRESA,UBICA,LOTE,COALESCE(FECHADOC,FECHA) AS FECHADOC " +
                                        " FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " ";

            //APLICAR EL FILTRO DE LA SERIE O DEL MODELO
            if (this._Modelo == false)
            {
                //ADICIONAR EL NUMERO DE SERIE
                _Consulta_SQL += "WHERE SERIE = " + DB.SQLString(this._Serie) + " ";
            }
            else
            {
                //ADICIONAR EL NUMERO DE MODELO
                _Consulta_SQL += "WHERE MODELO= " + DB.SQLString(this._Serie) + " ";
            }

            // Si se deben incluir las operaciones de modificacion de las series entonces
            if (tlIncluirModificaciones == true)
            {
                //MOVIMIENTO = ALTA OR MOVIMIENTO = BAJA OR MOVIMIENTO = MODIFICACION
                _Consulta_SQL += "AND MOVIMIENTO IN ('A','B','M') ";
            }
            else
            {
                //MOVIMIENTO = ALTA OR MOVIMIENTO = BAJA
                _Consulta_SQL += "AND MOVIMIENTO IN ('A','B') ";
            }

            //SI HAY QUE IGNORAR FILAS DEL HISTORICO POR UN APUNTE MANUAL
            if ((obedecerIgnorar == true))
            {
                // Rows marked IGNORAR by a manual entry are dropped only when the caller asks for
                // it.
                _Consulta_SQL += " AND IGNORAR = 0 ";
            }

            //EJECUTAR LA INSTRUCCION SQL
            _tcResultado = DB.SQLExec(_Consulta_SQL, ref _TablaHisserie);

            // Si el resultado de la consulta es valido y hay lineas de historico para la serie entonces
            if (_tcResultado && _TablaHisserie.Rows.Count > 0)
            {
                // tdtHisserie is assigned only when there are rows. On no rows or a failed query,
                // the caller's table is kept as passed.
                var _DataView = new System.Data.DataView();
                // Clone copies only the schema, so HORA can be retyped to DateTime before the rows
                // are imported. The sort on HORA then orders by time instead of by text.
                var dtClonada = _TablaHisserie.Clone();
                dtClonada.Columns["HORA"].DataType = typeof(System.DateTime);
                foreach (System.Data.DataRow dr in _TablaHisserie.Rows)
                {
                    dtClonada.ImportRow(dr);
                }
                _DataView = dtClonada.DefaultView;
                // The newest document date comes first, then the latest time. OBSERVA breaks any
                // remaining ties.
                _DataView.Sort = "FECHADOC DESC, HORA DESC, OBSERVA DESC";
                tdtHisserie = _DataView.ToTable();
            }

            //RETORNAR EL RESULTADO DE LA OPERACION
            return _tcResultado;
        }

        /// <summary>
        /// Reverses the serial movements of a point-of-sale line when the line is cancelled. If
        /// either line is null, nothing happens.
        /// </summary>
        public void _Anular_Linea(brinoria.docventatpv.obveVanLinTPV toLineaOrigen, brinoria.docventatpv.obveVanLinTPV toLineaAnulacion)
        {
            var tcValor_SQL = string.Empty;

            //SI NO HAY LINEA DE ORIGEN O DE ANULACION SALIR
            if (toLineaOrigen == null)
            {
                return;
            }
            if (toLineaAnulacion == null)
            {
                return;
            }

            //DETERMINA SI LA LINEA DE ORIGEN ES UNA DEVOLUCION
            var tnDevolucion = System.Convert.ToInt32(toLineaOrigen._Unidades) < 0;

            //EJECUTA VARIAS PASADAS POR CADA MOVIMIENTO A NIVEL DE SERIE PARA DEVOLVER LAS SERIES
            var dtVenser = new System.Data.DataTable();

            //INTENTAR RECUPERAR SERIES PARA LA LINEA
            var _ResultadoVenser = this._ConsultarVenser(toLineaOrigen, ref dtVenser);

            //SI LA CONSULTA DE LAS SERIES ES CORRECTA Y HAY REGISTROS ENTONCES
            if (_ResultadoVenser == true && dtVenser.Rows.Count > 0)
            {
                // When the origin was a return, cancelling it sells its serials again. A normal
                // sale is instead reversed by crediting each serial back.
                if (tnDevolucion == true)
                {
                    // Rellenamos la propiedad del numero de serie
                    for (var oRow_GESTION_VENSER = 0; oRow_GESTION_VENSER < dtVenser.Rows.Count; oRow_GESTION_VENSER++)
                    {
                        // _Serie is overwritten for each row, so after the loop the object holds
                        // the last serial processed.
                        this._Serie = dtVenser.Rows[oRow_GESTION_VENSER]["serie"].ToString().Trim();
                        this._Vender_Serie(toLineaAnulacion);
                    }
                }
                else
                {
                    // Rellenamos la propiedad del numero de serie
                    foreach (System.Data.DataRow dataRow_GESTION_DEPSER in dtVenser.Rows)
                    {
                        this._Serie = dataRow_GESTION_DEPSER["serie"].ToString().Trim();
                        this._Abonar_Serie(toLineaAnulacion);
                    }
                }
            }

            // Modificamos la linea de anulacion para que tenga las unidades con el signo contrario
            toLineaAnulacion._Unidades = System.Convert.ToInt32(-1) * toLineaAnulacion._Unidades;
        }

        /// <summary>
        /// Returns false and fills toMensajeError when the serials subscription has lapsed.
        /// Otherwise it returns true and leaves the message unchanged.
        /// </summary>
        public bool _Suscripcion_Valida(ref string toMensajeError)
        {
            //SI EL USUARIO ACTUAL HA SUPERADO SU FECHA DE SUSCRIPCION...
            //SALIR DEVOLVIENDO EL ERROR
            if (brinoria.ewbase.LICENCIAS._BajaSuscripcion("wl_series"))
            {
                toMensajeError = "El periodo de suscripción para el trabajo con series ha finalizado. Contacte con su comercial habitual o distribuidor autorizado.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when there is no serial, either passed in or on the object, or when COMPRAS
        /// has no row for it. Returns false when the first BAJA group returned is "S", and true
        /// otherwise.
        /// </summary>
        public virtual bool? _Disponible(string tcSerie = "")
        {
            var _lcComando = string.Empty;
            bool? _lcResultado = null;

            //SI LA SERIE NO ESTA RELLENA SALIR
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                //SI LA SERIE DE LA CLASE ESTA INFORMADA ENTONCES LA UTILIZA
                if (string.IsNullOrWhiteSpace(this._Serie)) { return _lcResultado; }
                tcSerie = this._Serie;
            }

            var dtBaja_Serie = new System.Data.DataTable();
            // The query result is discarded, so a failed query reads as zero rows and gives null.
            _ = DB.SQLExec(
                    "SELECT BAJA, COUNT(*) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                    " WHERE SERIE = " + DB.SQLString(tcSerie) + " GROUP BY BAJA",
                    ref dtBaja_Serie);

            //SI EXISTE ALGUN REGISTRO ENTONCES
            if (dtBaja_Serie.Rows.Count > 0)
            {
                //EN FUNCION DEL VALOR RETORNAR UN VALOR
                if (dtBaja_Serie.Rows[0].ItemArray.GetValue(0).ToString() == "S")
                {
                    _lcResultado = false;
                }
                else
                {
                    _lcResultado = true;
                }
            }

            //RETORNAR EL RESULTADO DE LA OPERACION
            return _lcResultado;
        }

        // Función que obtiene los costes de las series indicadas
        private bool ObtenerCostesEspecificos(System.Collections.Generic.IEnumerable<string> tlisSeries, out decimal costeEspecifico)
        {
            costeEspecifico = default;

            // Lógica para aplicar la media de los costes específicos ya implementada
            if (tlisSeries == null || tlisSeries.Count() == 0)
            {
                return false;
            }

            var listadoSeries = tlisSeries.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
            if (listadoSeries.Any())
            {
                foreach (var serie in tlisSeries)
                {
                    // Each serial is loaded with no document line, only so its own cost can be
                    // read.
                    using (var oSerie = new Serie(serie, null))
                    {
                        costeEspecifico += oSerie._Coste();
                    }
                }
                // The average is divided by the number of non-blank serials. For example, costs of
                // 10 and 20 give 15.
                costeEspecifico = costeEspecifico / listadoSeries.Count;
            }

            return listadoSeries.Any();
        }

        // Función aplica los costes a la linea actualizandola o restableciendo coste medio
        // UsarEwCampo: se usa en algunos sitios con ewCampo y en otros no
        protected void AplicarCostesEspecificosLinea(brinoria.interficies.IDocumentLinea toLinea, System.Collections.Generic.IEnumerable<string> listaSeries, string campo = "_nCoste", bool restablecerSiNoHaySeries = true, bool usarEwCampo = true)
        {
            decimal costeLineaSeries = default;

            // Actualizamos el coste si hay series y obtenemos el coste correctamente
            if (listaSeries is not null && listaSeries.Count() > 0)
            {
                // If serials are given but no cost can be obtained, the line is left unchanged and
                // the average stock cost is not restored.
                if (ObtenerCostesEspecificos(listaSeries, out costeLineaSeries))
                {
                    var dictionaryUpdate = new System.Collections.Generic.Dictionary<string, object>();

                    // Caso ewCampo
                    if (usarEwCampo)
                    {
                        var newNCostCampo = new ewbase.ewCampo();
                        // The old and new values are both set to the same cost.
                        newNCostCampo._OldVal = newNCostCampo._NewVal = costeLineaSeries;
                        dictionaryUpdate.Add(campo, newNCostCampo);
                    }
                    else // no ewCampo
                    {
                        dictionaryUpdate.Add(campo, costeLineaSeries);
                    }

                    // _UpdateSilent writes the field given by campo, which is _nCoste by default.
                    toLinea._UpdateSilent(dictionaryUpdate);
                }
            }
            else if (restablecerSiNoHaySeries && toLinea is brinoria.interficies.IDocumentoLineaExtensiones)
            {
                // The restored cost is the article's average stock cost for the line's warehouse
                // and date.
                decimal costeArticulo = ((brinoria.interficies.IDocumentoLineaExtensiones)toLinea)._oArticulo._Coste_Medio_stock(toLinea._Almacen, toLinea._Fecha);

                var dictionaryUpdate = new System.Collections.Generic.Dictionary<string, object>();

                // Caso ewCampo
                if (usarEwCampo)
                {
                    var newNCostCampo = new ewbase.ewCampo();

                    newNCostCampo._OldVal = newNCostCampo._NewVal = costeArticulo;
                    dictionaryUpdate.Add(campo, newNCostCampo);
                }
                else // no ewCampo
                {
                    dictionaryUpdate.Add(campo, costeArticulo);
                }

                toLinea._UpdateSilent(dictionaryUpdate);
            }
        }
    }
}
