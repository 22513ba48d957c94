/*
 * Builds the purchase-proposal listing and lets the user jump from a report row to the proposal or
 * the supplier. PropuestasProveedor.\_DocumentosDesglosadoLineas assembles one SQL query over
 * proposal headers and lines, with article, supplier and currency joins. It appends the date, code
 * and article filters plus the option-driven conditions, runs it over the selected fiscal years
 * and post-filters the comment rows. PropuestasCompra first turns its integer combo options into
 * the boolean "lTraspasados"/"lCancelados" entries and the prompt-payment flag that the query
 * reads, so they must be set before the base \_DataTable runs. The "lMostrarlineas" option
 * switches the report file, the entity map in \_ReportColumns and the row columns \_Navigate
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado de propuestas de compra a un proveedor
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PropuestasCompra : PropuestasProveedor
    {
        /// <summary>
        /// Fichero del informe a usar en función de las opciones
        /// </summary>
        public override string _ReportFile
        {
            // With "lMostrarlineas" checked the opc2 layout is used, which exposes the proposal
            // number as "titulo" and the supplier as "titulo2". Otherwise opc1 is used, with
            // "documento" and "proveedor" columns.
            get { return _Opcion_Logico("lMostrarlineas", false)
                ? "list_propuestas_compra.opc2.report"
                : "list_propuestas_compra.opc1.report";
            }
        }

        /// <summary>
        /// Función para controlar la navegación a otros listados o a la introducción de datos.
        /// </summary>
        /// <param name="tcKeyNavigate">Clave de la tabla a lanza</param>
        /// <param name="trRow">Fila con los datos del documento sobre el que estamos en el listado.</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {

            // Nothing to navigate to when no row is selected.
            if (trRow == null) return;

            // The proposal number lives in a different column depending on the layout chosen in
            // \_ReportFile, matching the keys registered in \_ReportColumns.
            string lcNumero = !_Opcion_Logico("lMostrarlineas", false)
                ? Convert.ToString(trRow["documento"])
                : Convert.ToString(trRow["titulo"]);

            // The keys handled here are the same ones offered by \_NavigateButtons; any other key
            // does nothing.
            switch (tcKeyNavigate)
            {
                case "Propuesta":
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    string lcDocumento = string.Empty;
                    // The number is right-aligned to width 10 before being passed on. For example
                    // "123" becomes seven spaces followed by "123"; values of 10 or more
                    // characters are left unchanged. An empty company or number leaves lcDocumento
                    // empty and shows the warning instead.
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        lcDocumento = lcNumero.Trim().PadLeft(10);
                    if (!string.IsNullOrWhiteSpace(lcDocumento))
                    {
                        // The Propuestas screen receives the active company first and the padded
                        // proposal number second.
                        List<string> laParametros = new List<string>
                        {
                            _cEmpresa, 
                            lcDocumento
                        };
                        _Navegar(Pantalla.Propuestas, laParametros);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.",
                                              "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                case "Proveedor":
                    // The supplier code is read from "proveedor" in summary mode or "titulo2" in
                    // line mode, mirroring how the number is chosen above.
                    string lcProveedor = string.Empty;
                    if (!_Opcion_Logico("lMostrarlineas", false))
                    {
                        lcProveedor = Convert.ToString(trRow["proveedor"]);
                    }
                    else
                    {
                        lcProveedor = Convert.ToString(trRow["titulo2"]);
                    }
                    // Besides company and supplier, a non-empty document number is also required
                    // before opening the supplier screen.
                    if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcProveedor)
                        && !string.IsNullOrWhiteSpace(lcNumero))
                    {
                        _Navegar(Pantalla.Proveedores, new List<string> { lcProveedor });
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de proveedor.",
                                              "Ver proveedor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
            }
        }

        /// <summary>
        /// Habilita la navegación a documentos o al proveedor
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // Returns a new dictionary on every read; its keys are the tcKeyNavigate values
            // \_Navigate switches on, and the values are the button captions.
            get
            {
                return new Dictionary<string, string>
                {
                    {"Propuesta", "Ver documento"},
                    {"Proveedor", "Ver proveedor"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Empresa activa
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        #region Constructores
        public PropuestasCompra()
        {
        }
        #endregion

        [ExcludeFromCodeCoverage]
        //Devuelve los datos para el informe
        public override DataTable _DataTable()
        {
            //Sólo pendientes de traspasar
            switch (_Opcion_Entero("nTodosPendientesTr", 0))
            {
                case 1:
                    _Opciones.Add("lTraspasados", false);
                    break;
                case 2:
                    _Opciones.Add("lTraspasados", true);
                    break;
            }
            //Incluir cancelados
            switch (_Opcion_Entero("nTodosNocancelados", 0))
            {
                case 1:
                    _Opciones.Add("lCancelados", false);
                    break;
                case 2:
                    _Opciones.Add("lCancelados", true);
                    break;
            }
            // Must be set before base.\_DataTable, because \_DocumentosDesglosadoLineas reads this
            // flag to choose the amount expressions.
            _lIncluirDescuentoProntoPago = _Opcion_Logico("lIncluirdescuentopr", false);
            return base._DataTable();
        }

        /// <summary>
        /// Metodo heredado para asignar valores por defecto
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //Eventos
            if (toControlsOpciones.ContainsKey("chMostrarlineas"))
            {
                ewcheckbox loCheckNotas = (ewcheckbox) toControlsOpciones["chMostrarlineas"];
                loCheckNotas.CheckedChanged -= LoCheckNotas_CheckedChanged;
                loCheckNotas.CheckedChanged += LoCheckNotas_CheckedChanged;
            }
        }

        /// <summary>
        /// Evento para controlar la falta de opción 'Mostrar líneas' con 'Mostrar notas'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
        {
            // Only unchecking matters: "Mostrar notas" is cleared whenever "Mostrar líneas" is
            // turned off, matching the rule enforced in \_Valid.
            if (!((ewcheckbox)sender).Checked)
            {
                if (diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
                    ((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
            }
        }

        /// <summary>
        /// Método heredado para validar parámetros
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            // Checks run in order and the first failure sets \_Error\_Message and returns false.
            // Only when both pass is the base validation consulted.
            var mostrarLineas = _Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas", false);
            var incluirDescuento = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr", false);
            if (mostrarLineas && incluirDescuento)
            {
                _Error_Message = "No es posible aplicar el descuento por pronto pago en listados " +
                                 "con desglose por líneas." + Environment.NewLine + Environment.NewLine +
                                 "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
                return false;
            }

            // Notes are accepted only together with line detail; the checkbox handler above
            // normally prevents this state in the form.
            if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas", false) && !mostrarLineas)
            {
                _Error_Message = "Las opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
                return false;
            }
            return base._Valid();
        }
    }

    /// <summary>
    /// Listado de propuestas de compra de un proveedor
    /// </summary>
    public class PropuestasProveedor : DocumentosProveedor
    {
        /// <summary>
        /// Devuelve el informe a utilizar según la opción
        /// </summary>
        public override string _ReportFile
        {
            // Fixed report for this class; PropuestasCompra overrides it with the option-dependent
            // pair.
            get { return "list_documentos_compra_propuestas.report"; }
        }

        //Datos
        public override DataTable _DataTable()
        {
            // The table is filled by \_DocumentosDesglosadoLineas, which receives and returns it.
            DataTable ldtResult = new DataTable();
            ldtResult = _DocumentosDesglosadoLineas(ldtResult);

            //Si es PropuestasProveedor eliminar las columnas de descuento
            //que no están configuradas
            if (typeof(PropuestasProveedor).Name == this.GetType().Name
                || typeof(PropuestasCompra).Name == this.GetType().Name)
            {
                // Starting set of columns kept in the result. The list is passed by reference to
                // ColumnasDeDescuentoSegunConfiguracion and then handed with the table to
                // \_FilterDataTable.
                string lcColumnasASoportar = "empresa,documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,escandal,linia,precio,dto1,dto2,importe,tipo_iva,divisa_precio,divisa_importe,divisa";
                ColumnasDeDescuentoSegunConfiguracion(ref lcColumnasASoportar);
                _FilterDataTable(ref ldtResult, lcColumnasASoportar);
            }

            return ldtResult;
        }

        /// <summary>
        /// Devuelve la definiciòn de las entidades asociadas a cada campo del informe
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // Starts from the base column list and removes tipo\_iva, escandal and linia from
                // it below.
                List<string> laResult = base._ReportColumns;

                // Rebuilt on every read, so the entity map always reflects the current
                // "lMostrarlineas" value. In line mode the keys are "titulo", "titulo2", article,
                // size and colour; otherwise "documento" and "proveedor". Only the proposal number
                // is marked as company-dependent.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                if (_Opcion_Logico("lMostrarlineas", false))
                {
                    _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRECOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("titulo2", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }
                else
                {
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_PRECOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("proveedor", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                if (laResult.Contains("tipo_iva"))
                    laResult.Remove("tipo_iva");

                if (laResult.Contains("escandal"))
                    laResult.Remove("escandal");

                if (laResult.Contains("linia"))
                    laResult.Remove("linia");


                return laResult;
            }
        }

        #region Constructores

        public PropuestasProveedor()
        {
            // Marks the document type as purchase proposal for the inherited base behaviour.
            _TipoDocPrefix = eTipoDocumento.PropuestaCompra;
        }
        #endregion

        #region "Variables de la clase"
        /// <summary>
        /// Indica si el informe incluirá el descuento por pronto pago
        /// </summary>
        protected bool _lIncluirDescuentoProntoPago;

        /// <summary>
        /// Field lengths read from global variables when the object is created. They size the blank
        /// strings used as NVL defaults for family, subfamily and brand when an article has no
        /// match.
        /// </summary>
        private readonly int lnLenFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia"));
        private readonly int lnLenSubFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia"));
        private readonly int lnLenMarca = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas"));
        private readonly int lnDecimalesEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        #endregion

        #region metodos privados
        [ExcludeFromCodeCoverage]
        //Documentos desglosados por líneas
        //Empresas-Documentos Ven-Cli-Artículo-Talla-Color-Lineas
        //Table c_precom
        protected DataTable _DocumentosDesglosadoLineas(DataTable ldtResult)
        {
            var loSql = string.Empty;
            object loTipo = null;

            // Defaults to 1 (pending lines only) when the "nTipo" option is absent. When present
            // its integer value decides; 0 lists everything and allows ordering by article.
            int Todos = 1;
            if (_Opciones.ContainsKey("nTipo"))
                Todos = _Opcion_Entero("nTipo", 0);

            string lcPrecio = "D.PRECIO";

            string lcImporte = string.Empty;

            string lcImportedivisa = string.Empty;

            // Without prompt payment the stored line amounts are used as is.
            if (!_lIncluirDescuentoProntoPago)
            {
                lcImporte = @"D.IMPORTE";
                lcImportedivisa = @"D.IMPORTEDIV";
            }
            else
            {
                // The prompt-payment percentage C.PRONTO is subtracted and rounded to the company
                // decimals. For example IMPORTE 100.00, PRONTO 2 and 2 decimals gives ROUND(100 -
                // ROUND(2.00, 2), 2) = 98.00.
                lcImporte = @"ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + EW_GLOBAL._GetVariable("wn_decimales") + @"), " + EW_GLOBAL._GetVariable("wn_decimales") + @")";
                // The currency amount uses the currency's own decimals, falling back to 4 when the
                // currency row has none.
                lcImportedivisa = @"ROUND(D.IMPORTEDIV"
                                  + @"- ROUND(D.IMPORTEDIV*C.PRONTO/100,"
                                  + DB.SQLNvl("M.DECIMALES", "4")
                                  + @"), " + DB.SQLNvl("M.DECIMALES", "4") + @")";
            }

            // Price type 3 is a price per thousand units: a PRECIO of 50 becomes 0.05 per unit.
            var lcUnitari = DB.SQLIif("d.TipoPrec=3", lcPrecio + "/1000", lcPrecio);
            string lcPendi;
            if (_lPeso)
            {
                // Pending quantity is boxes for price type 1, units otherwise. When weight applies
                // it is multiplied by weight per unit; 10 units weighing 20 with 4 served gives
                // (10-4)\*(20/10) = 12. A zero unit or weight count falls back to factor 1.
                lcPendi = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ",
                                             "d.Unidades-d.Servidas") + "*"
                          +
                          DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
            }
            else
            {
                lcPendi = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ",
                                             "d.Unidades-d.Servidas");
            }
            string lcLlop;

            // Pending amount is pending quantity × unit price × both discounts, rounded to company
            // decimals. For example 6 × 5 × 0.9 × 1.0 = 27 for dto1 10 and dto2 0.
            lcLlop = DB.SQLRound(@"(" + lcPendi + @"*" + lcUnitari + @"*(1-(d.dto1/100))*(1-(d.dto2/100)))", lnDecimalesEmpresa) + @" ";

            string loTablaC = "c_precom";
            string loTablaD = "d_precom";

            // Headers join lines on company and number. Article, supplier and currency are left
            // joins, so lines without a matching row still appear with NVL defaults. The WHERE
            // starts with the company consolidation condition, so every filter below can start
            // with "And".
            loSql = @"SELECT c.empresa as empresa, c.numero as documento, d.linia, c.fecha as fecha, c.obra as obra, c.traspasado as traspasado, c.cancelado as cancelado, c.empresa, cli.codigo as proveedor, cli.nombre as nombre_proveedor, d.articulo, d.definicion, " + DB.SQLNvl("d.definicion", "'" + new String(' ', 50) + "'") + " as nombre_articulo, d.talla, d.color, d.tipo_iva, d.cajas, d.unidades, d.peso, d.servidas, d.cajaserv, d.preciodiv AS divisa_precio, d.dto1, d.dto2, d.dto4 as dto3, dto5 as dto4, dto6 as dto5, dto7 as dto6, " + lcImportedivisa + " AS divisa_importe, d.escandal, " + DB.SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000") + " as pesopendi, (d.cajas - d.cajaserv) as cajaspendi, (d.unidades - d.servidas) as unidpendi, " + lcPrecio + " AS precio, " + lcImporte + " AS importe, " + lcLlop + " As importepte, "
                   + DB.SQLNvl("art.familia","'"+new String(' ', lnLenFamilia)+"'")+" as familia, "
                   + DB.SQLNvl("art.subfamilia","'"+new String(' ', lnLenSubFamilia)+"'")+" as subfamilia, "
                   + DB.SQLNvl("art.marca","'"+new String(' ', lnLenMarca)+"'")+" as marca, "+Divisa._ObtenerSqlDivisa("m", "divisa") +@", m.abrev, " + DB.SQLNvl("m.preuventa", "'" + new string(' ',15)+ "'") + @" as preuventa, " 
                                    + DB.SQLNvl("m.grantotal","'"+new string(' ', 15)+"'")+" as grantotal " + @"from "
                   + DB.SQLDatabase("", loTablaC) + @" c inner join " + DB.SQLDatabase("", loTablaD) + @" d on c.empresa = d.empresa and c.numero=d.numero "
                   + "left join "+DB.SQLDatabase("", "articulo")+" art on d.articulo = art.codigo "
                   + "left join "+DB.SQLDatabase("", "proveed")+" cli on c.proveedor = cli.codigo "
                   + "left join "+DB.SQLDatabase("","moneda")+" m on c.divisa = m.codigo where "
                   + EW_GLOBAL._Consolida("c.empresa");

            loSql += this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            loSql += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "numero");
            loSql += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor");
            loSql += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "c", "codoper");
            // The work-order filter is added only when \_lObra is set.
            if (_lObra) loSql += this._Filtro_String(_Filtros,
                _Tipo_Filtro_String.Obra, "c", "obra");
            loSql += this._Filtro_String(_Filtros,_Tipo_Filtro_String.Vendedor,"c","vendedor");
            loSql += this._Filtro_String(_Filtros,_Tipo_Filtro_String.Ruta,"c","ruta");
            loSql += this._Filtro_String(_Filtros,_Tipo_Filtro_String.Almacen,"c","almacen");

            // Article-level filters are collected separately rather than appended here; the string
            // is passed to \_MostrarComentarios below.
            string lcFiltrosTextuales =
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Familia,"art","familia");
            lcFiltrosTextuales +=
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Subfamilia,"art","subfamilia");
            lcFiltrosTextuales +=
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Marca,"art","marca");
            lcFiltrosTextuales +=
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Articulo,"d","articulo");
            lcFiltrosTextuales +=
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Talla,"d","talla");
            lcFiltrosTextuales +=
            this._Filtro_String(_Filtros,_Tipo_Filtro_String.Color,"d","color");

            // In pending mode only lines with more units than served, in absolute value, and a
            // non-blank VAT type are kept.
            if (Todos == 1)
                loSql += " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' ";

            // The entry exists only when PropuestasCompra added it; an absent key adds no
            // cancellation condition. loTipo is reset so the next TryGetValue starts from null.
            _Opciones.TryGetValue("lCancelados", out loTipo);
            if (loTipo != null)
            {
                bool lnCancelado = Convert.ToBoolean(loTipo);
                loTipo = null;
                if (lnCancelado)
                    loSql += " And c.Cancelado=" + DB.SQLTrue() + " ";
                else
                    loSql += " And c.Cancelado=" + DB.SQLFalse()
                        + " ";
            }
            // Same three-way handling for the transferred flag.
            _Opciones.TryGetValue("lTraspasados", out loTipo);
            if (loTipo != null)
            {
                bool lnTraspasado = Convert.ToBoolean(loTipo);
                loTipo = null;
                if (lnTraspasado)
                    loSql += " And c.Traspasado=" + DB.SQLTrue() +
                             " ";
                else
                    loSql += " And c.Traspasado="
                             + DB.SQLFalse() + " ";
            }
            // Adds the clause built from the article-level filters, then the currency filter on
            // the header's divisa column.
            loSql += _MostrarComentarios(lcFiltrosTextuales);
            loSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            var lbOrdenarPorArticulo = _Opciones.ContainsKey("lOrdenarporarticulo")
                                       && _Opcion_Logico("lOrdenarporarticulo", false);

            // Always ordered by proposal number. The second key is the article only when nTipo is
            // 0 and "lOrdenarporarticulo" is on; otherwise it is the line number.
            loSql += @" ORDER BY c.numero " +
                     (Todos == 0
                         ? (lbOrdenarPorArticulo
                             ? @", d.articulo "
                             : @", d.linia ")
                         : @", d.linia ");

            // Runs the query over the selected fiscal years into ldtResult, then passes the filled
            // table through \_FiltrarComentarios before returning it.
            DB.SQLExecEjer(loSql, ref ldtResult, _Ejercicios);
            ldtResult = _FiltrarComentarios(ldtResult);
            return ldtResult;
        }
        #endregion
    }
}
