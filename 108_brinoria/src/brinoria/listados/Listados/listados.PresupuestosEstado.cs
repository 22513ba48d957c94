/*
 * Builds a listing of sales quotes filtered by status. It runs two grouped SQL queries and merges
 * their rows. One query joins quotes to CLIENTES and the other joins them to prclient. Each query
 * gets its own customer filter, and both share the same conditions string. The
 * "nAceptadosPorentre" option picks the status conditions in _DataTable and the column set in
 * _ReportColumns, so both must agree on the meaning of each value. After merging, the rows are
 * sorted and a total row is appended. Navigation reads the clipot flag to pick which customer
 * screen to open.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    public class PresupuestosEstado : DocumentosVenta
    {
        /// <summary>
        /// Company code, read once when the object is built; _Navigate passes it as the first key
        /// when opening a quote.
        /// </summary>
        string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        public PresupuestosEstado()
        {
            // Points the listing's document prefix at the quotes screen.
            _TipoDocPrefix = brinoria.listados.Clases.Listados.Pantalla.Presupuestos;
        }

        #region _ReportFile

        public override string _ReportFile { get { return "list_presupuestos_estados.report"; } }

        #endregion

        public override DataTable _DataTable()
        {
            DataTable _dtid = new DataTable();
            DataTable ldtfd = new DataTable();

            // Sets the sort order: 0 sorts by fecha, and any other value sorts by cliente.
            int nFechas = _Opcion_Entero("nFechaClientecombo");
            // Status selector for the switch below; the same option key also drives
            // _ReportColumns.
            int lnAceptado = _Opcion_Entero("nAceptadosPorentre");

            string qry = string.Empty;
            string qry_pot = string.Empty;
            string qry_cond = string.Empty;

            // The customer column shown is clienteerp when wl_torbetro is set and the customer code
            // otherwise; navigation to the customer screen uses this value.
            string columnName = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "cli.clienteerp" : "cli.codigo";
            // Quotes for ordinary customers. The GROUP BY on empresa, letra and numero is appended
            // later through qry_cond, so every header column is wrapped in MAX and line amounts
            // use SUM. Bit columns are cast to bit, multiplied by 1 and cast back, because SQL
            // Server's MAX does not accept bit. clipot is fixed false here. Phone and contact come
            // from the contact row with predet true, and are padded with 15 and 30 blanks when
            // there is none. The query ends in the _Consolida condition, so later filters are
            // appended with And.
            qry = "SELECT c.empresa," +
                "c.letra as serie," +
                "c.numero as documento," +
                " MAX(c.fecha) as fecha, MAX(cli.nombre) as nombre_cliente," + DB.SQLFalse() + " as clipot, MAX(c.entrega) as entrega, MAX(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisa, MAX(" + columnName + ") as cliente," +
                "SUM(d.importe) AS importe,SUM(d.importediv) AS divisa_importe," +
                "cast(max(cast(c.produccion as bit)*1) as bit) AS produccion," +
                "MAX(c.servido) AS servido," +
                "cast(max(cast(c.cancelado as bit)*1) as bit) AS cancelado," +
                "cast(max(cast(c.aceptado as bit)*1) as bit) as aceptado," +
                "MAX(c.vendedor) AS vendedor,MAX(ven.nombre) as nombre_vendedor, MAX(c.hora) as hora," +
                "cast(max(cast(d.falta as bit)*1) as bit) AS falta," +
                " MAX("+DB.SQLNvl("e.TELEFONO",DB.SQLString(new String(' ', 15)))+") AS telefono, MAX("+DB.SQLNvl("e.PERSONA", DB.SQLString(new String(' ', 30))) +") AS contacto " +
                "FROM " +
                DB.SQLDatabase("GESTION", "c_presuv") + " c " +
                "INNER JOIN " +
                DB.SQLDatabase("GESTION", "D_presuv") + " d ON c.empresa+c.numero+c.letra=d.empresa+d.numero+d.letra" + " " +
                "INNER JOIN " +
                DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente=cli.codigo" + " " +
                "LEFT JOIN " +
                DB.SQLDatabase("GESTION", "vendedor") + " ven ON c.vendedor=ven.codigo" + " " +
                "LEFT join " + DB.SQLDatabase("GESTION", "moneda") + " m on c.divisa = m.codigo" + " " +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "contlf_cli") + " e " +
                     "ON cli.codigo=e.cliente AND e.predet = " + DB.SQLTrue() + " " +
                     "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " art " +
                     "ON d.ARTICULO = art.CODIGO " +
                     "WHERE " +
                     EW_GLOBAL._Consolida("c.empresa", true, false, "")+ "";

            // Quotes for prclient customers. It must keep the same column names and types as the
            // first query so that Merge lines the rows up. clipot is true here. c.cliente is
            // matched to prclient's numeric code, turned into a trimmed string with STR. Phone and
            // contact come from prclient itself. cliente is always c.cliente, whatever wl_torbetro
            // says.
            qry_pot = "SELECT c.empresa," +
                "c.letra as serie," +
                "c.numero as documento," +
                " MAX(c.fecha) as fecha, MAX(pcli.nombre) as nombre_cliente," + DB.SQLTrue() + " as clipot, MAX(c.entrega) as entrega, MAX(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisa, MAX(c.cliente) as cliente," +
                "SUM(d.importe) AS importe,SUM(d.importediv) AS divisa_importe," +
                "cast(max(cast(c.produccion as bit)*1) as bit) AS produccion," +
                "MAX(c.servido) AS servido," +
                "cast(max(cast(c.cancelado as bit)*1) as bit) AS cancelado," +
                "cast(max(cast(c.aceptado as bit)*1) as bit) as aceptado," +
                "MAX(c.vendedor) AS vendedor,MAX(ven.nombre) as nombre_vendedor, MAX(c.hora) as hora," +
                "cast(max(cast(d.falta as bit)*1) as bit) AS falta," +
                " MAX(pcli.TELEFONO) AS telefono, MAX(pcli.CONTACTO) AS contacto " +
                "FROM " +
                DB.SQLDatabase("GESTION", "c_presuv") + " c " +
                "INNER JOIN " +
                DB.SQLDatabase("GESTION", "D_presuv") + " d ON c.empresa+c.numero+c.letra=d.empresa+d.numero+d.letra" + " " +
                "INNER JOIN " +
                DB.SQLDatabase("GESTION", "prclient") + " pcli ON c.cliente=RTRIM(LTRIM(STR(pcli.codigo)))" + " " +
                "LEFT JOIN " +
                DB.SQLDatabase("GESTION", "vendedor") + " ven ON c.vendedor=ven.codigo" + " " +
                "LEFT join " + DB.SQLDatabase("gestion", "moneda") + " m on c.divisa = m.codigo" + " " +

                     "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " art " +
                     "ON d.ARTICULO = art.CODIGO " +
                     "WHERE " +
                     EW_GLOBAL._Consolida("c.empresa", true, false, "")+ "";

            // The customer filter differs per query (Cliente against FuturoCliente), so it goes
            // straight onto each query instead of into the shared qry_cond.
            qry += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_pot += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FuturoCliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            // These filters are built once in qry_cond and appended to both queries. The marca,
            // familia and subfamilia filters below use the alias art, which both queries join with
            // LEFT JOIN ARTICULO.
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            qry_cond += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            // Restricts c.divisa according to the currency configuration.
            qry_cond += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");


            // Each case adds its own date filter and status conditions and then closes with GROUP
            // BY. A value outside 0 to 4 adds no date filter or status conditions, only the GROUP
            // BY.
            switch (lnAceptado)
            { 
                // Accepted quotes that are not served and not cancelled, filtered on the quote
                // date.
                case 0: //Presupuestos Aceptados
                    qry_cond += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
                    qry_cond += " AND c.aceptado = " + DB.SQLTrue();
                    qry_cond += " AND " + DB._DBIsnull("c.servido");
                    qry_cond += " AND c.cancelado = " + DB.SQLFalse();
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
                case 1: //Próximas entregas
                    // Filters on the delivery date instead of the quote date, and only keeps
                    // quotes that have a delivery date, are not served and are not cancelled.
                    qry_cond += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "entrega");
                    qry_cond += " AND NOT " + DB._DBIsnull("c.entrega");
                    qry_cond += " AND " + DB._DBIsnull("c.servido");
                    qry_cond += " AND c.cancelado = " + DB.SQLFalse();
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
                case 2: //Todos los presupuestos
                    qry_cond += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
                // Also excludes traspasado quotes, so a transferred quote never shows as
                // unaccepted.
                case 3: //Presupuestos Sin Aceptar
                    qry_cond += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
                    qry_cond += " AND c.aceptado = " + DB.SQLFalse();
                    qry_cond += " AND c.cancelado = " + DB.SQLFalse();
                    qry_cond += " AND c.traspasado = " + DB.SQLFalse();
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
                // Only the cancelled flag is checked, so cancelled quotes appear whether accepted
                // or not.
                case 4: //Presupuestos Cancelados
                    qry_cond += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
                    qry_cond += " AND c.cancelado = " + DB.SQLTrue();
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
                default:
                    qry_cond += " GROUP BY c.empresa, c.letra, c.numero ";
                    break;
            }
           

            // qry_cond ends with GROUP BY, so it must be the last text appended. Any condition
            // added after this would land after the GROUP BY.
            qry += qry_cond;
            qry_pot += qry_cond;

            // Each query fills its own table; only the second one is merged into the first.
            DB.SQLExec(qry, ref _dtid);
            DB.SQLExec(qry_pot, ref ldtfd);

            // The merge is skipped when the second query returned no rows. DataTable.Merge matches
            // columns by name.
            if (ldtfd != null && ldtfd.Rows.Count > 0)
            {
                _dtid.Merge(ldtfd);
            }


            // Example: nFechas 0 gives "fecha ASC, serie ASC, documento ASC"; nFechas 1 gives
            // "cliente ASC, serie ASC, documento ASC".
            _dtid.DefaultView.Sort = (nFechas == 0 ? "fecha ASC" : "cliente ASC") + ", serie ASC, documento ASC ";

            // Turns the sorted view into a new table, so the rows themselves are in order before
            // the total row is added.
            _dtid = _dtid.DefaultView.ToTable();

            
            // With _DivisaTodas set, only importe is totalled; otherwise divisa_importe is
            // totalled as well.
            if (_DivisaConfig._DivisaTodas)
            {
                _dtid = _dtid.__Totalizar(new List<string> { "importe" }, 4, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }
            else
            {
                _dtid = _dtid.__Totalizar(new List<string> { "importe", "divisa_importe" }, 4, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }

            return _dtid;
        }


        /// <summary>
        /// Selects the third entry of the status combo when that control is present. It then calls
        /// the base, which receives the same dictionaries.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbAceptadosPorentre"))
            {
                ((ewcombobox)toControlsOpciones["cmbAceptadosPorentre"]).SelectedIndex = 2; 
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        #region  _ReportColumns

        /// <summary>
        /// _dicDefEntidades is rebuilt on every read. It links serie and documento to C_PRESUV,
        /// with documento related to serie, and cliente to CLIENTES. vendedor is registered only
        /// for cases 3 and 7 and the default branch, which are the lists that show vendedor. Values
        /// 5 to 8 have column lists here, while _DataTable sends them to its default branch, which
        /// adds no status conditions.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_PRESUV", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                

                switch (_Opcion_Entero("nAceptadosPorentre"))
                {
                    case 0: //Presupuestos Aceptados
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente","divisa", "importe", "divisa_importe", "entrega", "contacto", "telefono" };
                    case 1: //Próximas entregas
                        return new List<string> { "serie", "documento", "entrega", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "contacto", "telefono" };
                    case 2: //Todos los presupuestos
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "cancelado", "aceptado", "contacto", "telefono" };
                    case 3: //Presupuestos Sin Aceptar
                        _dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "vendedor", "nombre_vendedor", "contacto", "telefono" };
                    case 4: //Presupuestos Cancelados
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe","contacto", "telefono" };
                    case 5: // Presupuestos Servidos Entregados
                        return new List<string> { "serie", "documento", "servido", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "contacto", "telefono" };
                    case 6: // Presupuestos Servidos Pendiente Entrega
                        return new List<string> { "serie", "documento", "fecha", "entrega", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "contacto", "telefono" };
                    case 7: //Presupuestos Sin Aceptar
                        _dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "vendedor", "nombre_vendedor", "contacto", "telefono" };
                    case 8: //Próximas entregas
                        return new List<string> { "serie", "documento", "fecha", "entrega", "servido", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "contacto", "telefono" };
                    default: //Todos los presupuestos
                        _dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "serie", "documento", "fecha", "entrega", "servido", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "vendedor", "nombre_vendedor", "cancelado", "aceptado", "contacto", "telefono" };
                }
            }
        }

        #endregion _ReportColumns

        /// <summary>
        /// The caption dictionary passed in is ignored; only these three captions are sent to the
        /// base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
            {
                {"entrega", "fecha entrega"},
                {"contacto", "Contacto cliente"},
                {"telefono", "Teléfono cliente"}
            };

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Returns early when there are no results. Otherwise it gives entrega a day/month/year
        /// mask and leaves the other masks to the base.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn lcColumn in _Resultados.Columns)
            {
                switch (lcColumn.ColumnName.ToString().Trim())
                {
                    case "entrega":
                        lcColumn.ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                        break;
                }
            }

            base._SetColumnMasks();
        }
        /// <summary>
        /// Presupuestos opens the quote using the company, number and series; it needs the company
        /// and number to be non-blank, while the series may be blank. Clientes uses clipot to
        /// choose between the ClientePotencial and Clientes screens. The cliente value comes from
        /// columnName for ordinary customers, and from c.cliente for prclient rows.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            switch (tcKeyNavigate)
            {
                case "Presupuestos":
                    string lcDocumento = Convert.ToString(trRow["documento"]);
                    string lcSerie = Convert.ToString(trRow["serie"]);

                    if (!string.IsNullOrWhiteSpace(this._lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento) )
                    {
                        _Navegar(Clases.Listados.Pantalla.Presupuestos, new List<string>() { this._lcEmpresa, lcDocumento, lcSerie });
                    }
                    break;

                case "Clientes":
                    string lctrCodigo = Convert.ToString(trRow["cliente"]);
                    if (!string.IsNullOrWhiteSpace(lctrCodigo))
                    {
                        if (Convert.ToBoolean(trRow["clipot"]))
                        {
                            _Navegar(Clases.Listados.Pantalla.ClientePotencial, new List<string>() { lctrCodigo });
                        }
                        else
                        {
                            _Navegar(Clases.Listados.Pantalla.Clientes, new List<string>() { lctrCodigo });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The getter builds a new two-button dictionary on every read, so a value passed to the
        /// setter is forwarded to the base but never returned here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Presupuestos", "&Ver documento"},
                    {"Clientes","&Ver cliente"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

    }
}
