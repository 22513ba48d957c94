/*
 * Adapts the generic mass printing of documents to purchase documents. The type combo sets
 * _TipoDocumento, and that value then picks the report file, the column list with its entity
 * links, and the SQL built by _GetSQLPorTipoDocumento, so those members reflect the last type set.
 * The query yields one row per document, or, for invoices, one row per invoice number summing its
 * delivery notes, and only documents that have lines appear. Rows are filtered by printed state
 * plus either the screen filters or the explicit key list in _Documentos.
 */
using brinoria.docsven;
using brinoria.objetos;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Collections.Generic;

namespace brinoria.listados.Listados
{
    public class ImpresionMasivaCompra : ImpresionMasivaDocumentos
    {
        /// <summary>
        /// Returned to the base class as the name of the document-type combo.
        /// </summary>
        public override string _NombreComboTipoDocumento
        {
            get
            {
                return "cmbPropuestaDeposito";    
            }
        }

        /// <summary>
        /// Takes the number-range control from the first of three dictionaries that holds it, sets
        /// the control's document type from the combo text, and copies that type into
        /// _TipoDocumento. When no control is found, _TipoDocumento is left unchanged.
        /// </summary>
        protected override void _TipoDocumentoChanged(ewcombobox toCombo, Dictionary<string, object> toControlsFiltros = null)
        {
            brinoria.txtbox.UserControls.txtNumeroDocDesdeHasta oCtrlNumeroDocumento = null;

            if (diccionarioControlesFiltros.ContainsKey("txtNumeroDocDesdeHasta"))
                oCtrlNumeroDocumento = (brinoria.txtbox.UserControls.txtNumeroDocDesdeHasta)diccionarioControlesFiltros["txtNumeroDocDesdeHasta"];
            else if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtNumeroDocDesdeHasta"))//Este caso solo se da si venimos de continuar impresion, porque se ha perdido diccionarioControlsFiltros
                oCtrlNumeroDocumento = (brinoria.txtbox.UserControls.txtNumeroDocDesdeHasta)toControlsFiltros["txtNumeroDocDesdeHasta"];
            else if (_oControlsFiltrosTmp != null && _oControlsFiltrosTmp.ContainsKey("txtNumeroDocDesdeHasta"))//Este caso solo se da si venimos de continuar impresion, porque se ha perdido diccionarioControlsFiltros
                oCtrlNumeroDocumento = (brinoria.txtbox.UserControls.txtNumeroDocDesdeHasta)_oControlsFiltrosTmp["txtNumeroDocDesdeHasta"];

            if (oCtrlNumeroDocumento != null)
            {
                // Matching uses the exact display text, accents included; text matching no case
                // leaves the control's previous type, and that type is what gets copied below.
                switch (toCombo.Items[toCombo.SelectedIndex].ToString())
                {
                    case "Propuesta":
                        oCtrlNumeroDocumento._TipoDocumento = eTipoDocumento.PropuestaCompra;
                        break;
                    case "Depósito":
                        oCtrlNumeroDocumento._TipoDocumento = eTipoDocumento.DepositoCompra;
                        break;
                    case "Pedido":
                        oCtrlNumeroDocumento._TipoDocumento = eTipoDocumento.PedidoCompra;
                        break;
                    case "Albarán":
                        oCtrlNumeroDocumento._TipoDocumento = eTipoDocumento.AlbaranCompra;
                        break;
                    case "Factura":
                        oCtrlNumeroDocumento._TipoDocumento = eTipoDocumento.FacturaCompra;
                        break;

                }

                _TipoDocumento = oCtrlNumeroDocumento._TipoDocumento;
            }
        }
        
		#region Listado
        /// <summary>
        /// AlbaranCompra and any unlisted type fall to the delivery-note report.
        /// </summary>
        public override string _ReportFile    
        {
            get
            {
                switch (_TipoDocumento)
                {
                    case eTipoDocumento.PropuestaCompra:
                        return "impresion_masiva_compra_propuesta.report";
                    case eTipoDocumento.DepositoCompra:
                        return "impresion_masiva_compra_deposito.report";
                    case eTipoDocumento.PedidoCompra:
                        return "impresion_masiva_compra_pedido.report";
                    case eTipoDocumento.FacturaCompra:
                        return "impresion_masiva_compra_factura.report";
                    default:
                        return "impresion_masiva_compra_albaran.report";
                }
            } 
        }
        
        public override List<string> _ReportColumns    
        {
            get
            {
                // Header table used by the entity links built below.
                string baseDB;
                List<string> result = new List<string>();

                // Rebuilt on each read so the links always match the current _TipoDocumento.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                switch (_TipoDocumento)
                {
                    case eTipoDocumento.PropuestaCompra:
                        baseDB = "C_PRECOM";
                        result = new List<string> { 
                                        "CheckSelec", "NUMERO", "FECHA", 
                                        "PROVEEDOR", "NOMBRE", "IDIOMA", "EMAIL",
                                        "IMPRESO", "CANCELADO", "TRASPASADO"
                                    };
                        break;
                    case eTipoDocumento.DepositoCompra:
                        baseDB = "C_DEPCOM";
                        result = new List<string> { 
                                        "CheckSelec", "NUMERO", "FECHA", 
                                        "PROVEEDOR", "NOMBRE", "IDIOMA", "EMAIL",
                                        "IMPRESO", "CANCELADO", "TRASPASADO"
                                    };
                        break;
                    // Only the order list shows LETRA; for this type, as for the others except
                    // invoices, only NUMERO gets an entity link.
                    case eTipoDocumento.PedidoCompra:
                        baseDB = "C_PEDICO";
                        result = new List<string> { 
                                        "CheckSelec", "LETRA", "NUMERO", "FECHA", 
                                        "PROVEEDOR", "NOMBRE", "IDIOMA", "EMAIL",
                                        "IMPRESO", "CANCELADO", "TRASPASADO"
                                    }; 
                        break; 
                    // Invoices are listed from the delivery-note table C_ALBCOM by FACTURA.
                    // FACTURA2 and PROVEEDOR2 carry the same values as FACTURA and PROVEEDOR so
                    // they can be linked to C_FACTUCOM.
                    case eTipoDocumento.FacturaCompra:
                        baseDB = "C_ALBCOM";
                        result = new List<string> { 
                                        "CheckSelec", "FACTURA", "FACTURA2", "FECHA",
                                        "PROVEEDOR", "NOMBRE", "IDIOMA", "EMAIL",
                                        "IMPRESO"
                                    };
                        break;
                    default:
                        baseDB = "C_ALBCOM";
                        result = new List<string> { 
                                        "CheckSelec", "NUMERO", "FECHA", 
                                        "PROVEEDOR", "NOMBRE", "IDIOMA", "EMAIL",
                                        "IMPRESO", "ASI", "FACTURABLE"
                                    };
                        break;
                }

                //Solo es relevante el caso de que sea FACTURA, puesto que la PK tiene otro calificador
                if (_TipoDocumento == eTipoDocumento.FacturaCompra)
                {
                    // FACTURA links to C_ALBCOM and FACTURA2 to C_FACTUCOM; each supplier entry is
                    // tied to its number through _Relacion, matching the query's join on number
                    // and supplier.
                    _dicDefEntidades.Add("FACTURA", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = baseDB, _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("PROVEEDOR", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = baseDB, _Campo = "PROVEEDOR", _Relacion = "FACTURA", _Empresa = true });
                    _dicDefEntidades.Add("FACTURA2", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = "C_FACTUCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("PROVEEDOR2", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = "C_FACTUCOM", _Campo = "PROVEEDOR", _Relacion = "FACTURA2", _Empresa = true });
                }
                else
                {
                    _dicDefEntidades.Add("NUMERO", new DefEntidad { _DB = BD.AliasDB.GESTION.ToString(), _Tabla = baseDB, _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                }

                return result;
            } 
        }

        /// <summary>
        /// Assembles the SELECT from pieces: per-type column and table names, a GROUP BY, the FROM
        /// with joins, a WHERE with printed-state and filter conditions, and a leading CheckSelec
        /// column.
        /// </summary>
        protected override string _GetSQLPorTipoDocumento()
        {
            string concondicion;
            string sqlFrom;
            string sqlWhere;
            string groupBy = "";
            string fechaColumn;

            string sqlColumnas;
            string cColumnas;
            string numVariable;

            string impresoColumn;
            // By default the amounts come straight from each header; the invoice case replaces
            // them with sums.
            string importeColumn = "c.TOTALDOC as importe, c.TOTALDIV as divisa_importe";

            // Printed-state option: 0 keeps printed documents only, 1 keeps unprinted ones only,
            // and 2 (also the default) adds no condition.
            int impresos = this._Opcion_Entero("nSiNoTodoscombo", 2);

            // isnull maps a null flag to 0, so never-marked documents count as unprinted.
            impresoColumn = "isnull(c.IMPRESO  , 0)";

            switch (_TipoDocumento)
            {
                case eTipoDocumento.PropuestaCompra:
                    numVariable = "c.NUMERO";
                    fechaColumn = "FECHA";
                    // concondicion is appended both to the selected columns and to the GROUP BY,
                    // so each non-empty value starts with a comma and names only plain header
                    // columns.
                    concondicion = ", c.TRASPASADO, c.CANCELADO";
                    cColumnas = "C_PRECOM";
                    sqlColumnas = "D_PRECOM";
                    break;

                case eTipoDocumento.DepositoCompra:
                    numVariable = "c.NUMERO";
                    fechaColumn = "FECHA";
                    concondicion = ",c.TRASPASADO, c.CANCELADO";
                    cColumnas = "C_DEPCOM";
                    sqlColumnas = "D_DEPCOM";
                    break;

                case eTipoDocumento.PedidoCompra:
                    numVariable = "c.NUMERO";
                    fechaColumn = "FECHA";
                    concondicion = ", c.TRASPASADO";
                    cColumnas = "C_PEDICO";
                    sqlColumnas = "D_PEDICO";
                    break;

                // Invoices group the delivery notes that share a FACTURA: the date comes from
                // FECHA_FAC, amounts are summed, and the printed flag is read from the C_FACTUCOM
                // alias imp joined further down.
                case eTipoDocumento.FacturaCompra:
                    fechaColumn = "FECHA_FAC";
                    numVariable = "c.FACTURA, c.FACTURA as FACTURA2, c.PROVEEDOR as PROVEEDOR2";
                    concondicion = "";
                    cColumnas = "C_ALBCOM";
                    sqlColumnas = "D_ALBCOM";

                    impresoColumn = " isnull(imp.IMPRESO  , 0)";
                    importeColumn = "SUM(c.TOTALDOC) as importe, SUM(c.TOTALDIV) as divisa_importe";
                    // The GROUP BY repeats impresoColumn because that expression is selected as
                    // IMPRESO and, outside Imprimir, as CheckSelec.
                    groupBy = string.Format("GROUP BY c.EMPRESA, c.FACTURA, c.FECHA_FAC, c.PROVEEDOR, cli.NOMBRE, m.simbolo, m.ABREV, cli.IDIOMA_IMP, cli.EMAIL, {0}", impresoColumn);
                    break;

                default:
                    numVariable = "c.NUMERO";
                    fechaColumn = "FECHA";
                    concondicion = ", c.ASI , c.FACTURABLE";
                    cColumnas = "C_ALBCOM";
                    sqlColumnas = "D_ALBCOM";
                    break;
            }
            if (string.IsNullOrEmpty(groupBy))
                groupBy = string.Format("GROUP BY c.EMPRESA, c.NUMERO, c.PROVEEDOR, c.FECHA, cli.NOMBRE, m.simbolo, m.ABREV, cli.IDIOMA_IMP, cli.EMAIL, isnull(c.IMPRESO  , 0), c.TOTALDOC, c.TOTALDIV {0}", concondicion);

            sqlFrom = string.Format(" FROM {0} c", DB.SQLDatabase("GESTION", cColumnas));
            // The inner join with the line table drops documents without lines, and the line keys
            // are taken once per document so the join makes no duplicates.
            sqlFrom += string.Format(" INNER JOIN (SELECT DISTINCT EMPRESA, NUMERO, PROVEEDOR FROM {0}) d ON c.EMPRESA = d.EMPRESA AND d.NUMERO = c.NUMERO AND d.PROVEEDOR = c.PROVEEDOR ", DB.SQLDatabase("GESTION", sqlColumnas));
            // These inner joins also drop documents whose supplier or currency code has no match
            // in PROVEED or MONEDA.
            sqlFrom += string.Format(" INNER JOIN {0} cli ON c.proveedor = cli.codigo", DB.SQLDatabase("GESTION", BD.Tablas.PROVEED.ToString()));
            sqlFrom += string.Format(" INNER JOIN {0} m ON c.divisa = m.codigo ", DB.SQLDatabase("GESTION", BD.Tablas.MONEDA.ToString()));

            // Placeholders are used out of order: {3} is the currency SQL, {4} the amounts, and
            // {2} (concondicion) goes last, after IDIOMA and EMAIL.
            sqlColumnas = string.Format("{0}, c.{1}, c.EMPRESA, c.PROVEEDOR, cli.NOMBRE, {3}, {4},  cli.IDIOMA_IMP as IDIOMA, cli.EMAIL {2} ",
                numVariable, fechaColumn, concondicion, Divisa._ObtenerSqlDivisa("m", BD.Campos.DIVISA.ToString()), importeColumn);
            

            // Base conditions: company consolidation, currency filter and the obra filter.
            sqlWhere = " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "") + " " + _DivisaConfig.ObtenerFiltroDivisa(BD.Campos.DIVISA.ToString(), "c");
            sqlWhere = sqlWhere
                + _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And, false);

            if (_TipoDocumento == eTipoDocumento.FacturaCompra)
            {
                
                // Left join so invoices without a C_FACTUCOM row are still listed, with their
                // printed flag reading 0 through isnull.
                sqlFrom += string.Format(" LEFT JOIN {0} imp ON c.EMPRESA = imp.EMPRESA AND c.FACTURA = imp.NUMERO AND imp.PROVEEDOR = c.PROVEEDOR", DB.SQLDatabase("GESTION", BD.Tablas.C_FACTUCOM.ToString()));

                // With option 1 this becomes "(imp.IMPRESO = 0 OR imp.IMPRESO is null )", so
                // invoices missing a C_FACTUCOM row count as unprinted; option 0 gives
                // "(imp.IMPRESO = 1 )".
                if (impresos < 2)
                    sqlWhere = sqlWhere + string.Format(
                        " AND (imp.IMPRESO = {0} ) ",
                        impresos == 0 ? "1" : "0 OR imp.IMPRESO is null ");
            }
            else
            {
                if (impresos < 2)
                    sqlWhere = sqlWhere + string.Format(
                        " AND c.IMPRESO = {0} ",
                        impresos == 0 ? "1" : "0");
            }
            sqlColumnas += string.Format(", {0} as IMPRESO ", impresoColumn);

            // Without an explicit document list, the screen filters are added on top of the base
            // conditions.
            if (_Documentos.Count == 0)
            {
                if (_TipoDocumento == eTipoDocumento.FacturaCompra)
                {
                    // Rows with an empty FACTURA are excluded, and the number filter applies to
                    // FACTURA instead of NUMERO.
                    sqlWhere = sqlWhere + " AND c.FACTURA <> ''  ";
                    sqlWhere = sqlWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "FACTURA", _Operador_Condicional.And, false);
                }
                else
                {
                    sqlWhere = sqlWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "NUMERO", _Operador_Condicional.And, false);
                }

                sqlWhere = sqlWhere + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", fechaColumn, _Operador_Condicional.And);
                sqlWhere = sqlWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);
                sqlWhere = sqlWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            }
            else
            {
                // With a document list the whole WHERE is replaced by the key filter, so the
                // consolidation, currency, obra and printed-state conditions built above are not
                // applied.
                sqlWhere = " WHERE " + DocumentKeyCompras._ToSQLFilter(_Documentos, "c");
            }


            // {4} fills CheckSelec: true for every row when the action is Imprimir, otherwise the
            // same printed-flag expression as IMPRESO.
            return string.Format("SELECT {4} as CheckSelec, {0} {1} {2} {3} ", sqlColumnas, sqlFrom, sqlWhere, groupBy,  _Accion == Accion.Imprimir ?  DB.SQLTrue() : impresoColumn);
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // The argument is ignored. ASI, FACTURA2 and PROVEEDOR2 are always hidden; the last
            // two are copies that exist for the C_FACTUCOM entity links.
            base._SetVisibilityColumns(new List<string> { "ASI", "FACTURA2", "PROVEEDOR2" });
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on every read, so a value given to the setter reaches
                // the base but is not returned here.
                return new Dictionary<string, string>()
                {
                    {"documento","&Ver documento"},
                    {"proveedor","&Ver proveedor"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        #endregion

    }
}
