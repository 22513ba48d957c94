/*
 * Builds the account balance listing. The level chosen in the report options decides whether
 * balances are shown per full account or summed under the code prefix of one of four levels.
 * _DataTable reads that option, _ConstruirQuery turns it and the user filters into one SQL
 * statement, and the result fills the three-column table created by the constructor.
 * _ReportColumns reads the same option to point the Cuenta column at the matching level table. The
 * digit count for each level and the company code are read from global variables when the instance
 * is created.
 */
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad
{
    public class CuentasContables : Listados
    {
        /// <summary>
        /// Values 0 to 4 must follow the order of the options in the level combo, because the
        /// integer option is cast straight to this enum. Cuentas (4) is the detail level and also
        /// the combo's default index.
        /// </summary>
        protected enum eNivelCuenta
        {
            Nivel1 = 0,
            Nivel2 = 1,
            Nivel3 = 2,
            Nivel4 = 3,
            Cuentas = 4
        }

        /// <summary>
        /// Number of leading code digits that make up each level. Each is formatted straight into
        /// LEFT(A.CODIGO, n) in the SQL, so with a value of 3 the account 4300001 rolls up under
        /// 430.
        /// </summary>
        protected Object numDigitosNivel1 = EW_GLOBAL._GetVariable("wn_digito1");
        protected Object numDigitosNivel2 = EW_GLOBAL._GetVariable("wn_digito2");
        protected Object numDigitosNivel3 = EW_GLOBAL._GetVariable("wn_digito3");
        protected Object numDigitosNivel4 = EW_GLOBAL._GetVariable("wn_digito4");

        protected String codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        protected DataTable dtListadoCuentasContables;
        protected eNivelCuenta leNivelCuentaSeleccionado = eNivelCuenta.Cuentas;

        /// <summary>
        /// Declares cuenta, nombre and saldo (as double) so the table has a typed schema before any
        /// query fills it.
        /// </summary>
        public CuentasContables()
        {
            this.dtListadoCuentasContables = new DataTable();
            this.dtListadoCuentasContables.Columns.Add("cuenta", typeof(string));
            this.dtListadoCuentasContables.Columns.Add("nombre", typeof(string));
            this.dtListadoCuentasContables.Columns.Add("saldo", typeof(double));
        }


        public override string _ReportFile
        {
            get
            {
                return "cuentascontables.report";
            }
        }

        /// <summary>
        /// Rebuilds the entity definitions on every read, keyed by report column, so they follow
        /// the level chosen now. The returned column list is the same for every level.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                Int32 currentFormat = this._Opcion_Entero("nNivel1Nivel2Nivel");
                List<string> lstColumns = new List<string>();

                // A fresh dictionary drops any definitions left from an earlier level. An option
                // value outside 0 to 4 leaves it empty.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();

                switch (currentFormat)
                {
                    case 0:
                        this._dicDefEntidades.Add("Cuenta", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL1",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });

                        break;
                    case 1:
                        this._dicDefEntidades.Add("Cuenta", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL2",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;
                    case 2:
                        this._dicDefEntidades.Add("Cuenta", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL3",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;
                    case 3:
                        this._dicDefEntidades.Add("Cuenta", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL4",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;
                    // At detail level the query also returns the code as CuentaP and CuentaC, and
                    // these entries point those columns at the supplier and customer tables by the
                    // same code.
                    case 4:
                        this._dicDefEntidades.Add("Cuenta", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "CUENTAS",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });

                        this._dicDefEntidades.Add("CuentaP", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "PROVEED",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });

                        this._dicDefEntidades.Add("CuentaC", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "CLIENTES",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;
                }

                lstColumns.Add("Cuenta");
                lstColumns.Add("Nombre");
                lstColumns.Add("Saldo");

                return lstColumns;
            }
        }

        /// <summary>
        /// Widths are fixed: Nombre takes 800 of the 1100 units, Cuenta 100 and Saldo 200.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> tldColumnWidth = new Dictionary<string, int>();

            tldColumnWidth.Add("Cuenta", 100);
            tldColumnWidth.Add("Nombre", 800);
            tldColumnWidth.Add("Saldo", 200);

            base._SetColumnWidth(tldColumnWidth);
        }

        public override void _SetColumnMasks()
        {
            // With no results there is no Saldo column to mark, so the mask step is skipped.
            if (this._Resultados == null)
            {
                return;
            }

            this._Resultados.Columns["Saldo"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("cmbNivel1Nivel2Nivel"))
            {
                ewcombobox oNivel1Nivel2NivelCombo = (ewcombobox)toControlsOpciones["cmbNivel1Nivel2Nivel"];
                // Index 4 is Cuentas, so by default the listing shows one row per full account.
                oNivel1Nivel2NivelCombo.SelectedIndex = 4;
                oNivel1Nivel2NivelCombo.Width = 160;
            }
        }

        /// <summary>
        /// Reads the level option, builds the query and fills the shared table. If the query comes
        /// back blank, the table is returned unchanged.
        /// </summary>
        public override DataTable _DataTable()
        {
            string query = string.Empty;

            // Any value above 4 falls to the default branch of _ConstruirQuery and gives the
            // detail query.
            leNivelCuentaSeleccionado = (eNivelCuenta)this._Opcion_Entero("nNivel1Nivel2Nivel");

            query = this._ConstruirQuery(this.leNivelCuentaSeleccionado);

            if (!string.IsNullOrWhiteSpace(query))
            {
                brinoria.db.DB.SQLExec(query, ref dtListadoCuentasContables);
            }

            return this.dtListadoCuentasContables;
        }

        /// <summary>
        /// Assembles the select list, joins, filters, grouping and ordering into one SQL string.
        /// The level filters compare the code prefix of that level's length, while the account
        /// filter compares the full code.
        /// </summary>
        protected string _ConstruirQuery(eNivelCuenta nivelSeleccionado)
        {
            string qSelect = string.Empty;
            string qWhere = string.Empty;
            string qJoin = string.Empty;
            string qGroupBy = string.Empty;

            qWhere += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel1, string.Empty, string.Format("LEFT(A.CODIGO, {0})", numDigitosNivel1), _Operador_Condicional.And);
            qWhere += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel2, string.Empty, string.Format("LEFT(A.CODIGO, {0})", numDigitosNivel2), _Operador_Condicional.And);
            qWhere += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel3, string.Empty, string.Format("LEFT(A.CODIGO, {0})", numDigitosNivel3), _Operador_Condicional.And);
            qWhere += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Nivel4, string.Empty, string.Format("LEFT(A.CODIGO, {0})", numDigitosNivel4), _Operador_Condicional.And);
            qWhere += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "A", "CODIGO", _Operador_Condicional.And);

            // Each level selects and groups by the code prefix and joins the level table on that
            // prefix. A prefix with no row in the level table is dropped by the inner join.
            switch (nivelSeleccionado)
            {
                case eNivelCuenta.Nivel1:
                    qSelect = string.Format("SELECT LEFT(A.CODIGO, {0}) AS Cuenta,", numDigitosNivel1);
                    qJoin = string.Format("INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel1") + " C on C.codigo = LEFT(A.codigo,{0}) ", numDigitosNivel1);
                    qGroupBy = string.Format(" GROUP BY LEFT(A.CODIGO, {0})", numDigitosNivel1);
                    break;
                case eNivelCuenta.Nivel2:
                    qSelect = string.Format("SELECT LEFT(A.CODIGO, {0}) AS Cuenta,", numDigitosNivel2);
                    qJoin = string.Format("INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel2") + " C on C.codigo = LEFT(A.codigo,{0}) ", numDigitosNivel2);
                    qGroupBy = string.Format(" GROUP BY LEFT(A.CODIGO, {0})", numDigitosNivel2);
                    break;
                case eNivelCuenta.Nivel3:
                    qSelect = string.Format("SELECT LEFT(A.CODIGO, {0}) AS Cuenta,", numDigitosNivel3);
                    qJoin = string.Format("INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel3") + " C on C.codigo = LEFT(A.codigo,{0}) ", numDigitosNivel3);
                    qGroupBy = string.Format(" GROUP BY LEFT(A.CODIGO, {0})", numDigitosNivel3);
                    break;
                case eNivelCuenta.Nivel4:
                    qSelect = string.Format("SELECT LEFT(A.CODIGO, {0}) AS Cuenta,", numDigitosNivel4);
                    qJoin = string.Format("INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " C on C.codigo = LEFT(A.codigo,{0}) ", numDigitosNivel4);
                    qGroupBy = string.Format(" GROUP BY LEFT(A.CODIGO, {0})", numDigitosNivel4);
                    break;
                // The detail level groups by the full code and takes the name from the accounts
                // table.
                case eNivelCuenta.Cuentas:
                default:
                    qSelect = "SELECT A.CODIGO as Cuenta,";
                    qSelect += "       A.CODIGO as CuentaP,";
                    qSelect += "       A.CODIGO as CuentaC,";
                    qJoin += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = A.codigo ";
                    qGroupBy = " GROUP BY A.CODIGO";
                    break;
            }
            // MAX only picks the one name each group shares. COALESCE turns a sum over no journal
            // lines into 0.0, so an account that was never posted shows Saldo 0 rather than null.
            qSelect += " MAX(C.NOMBRE) AS Nombre, COALESCE(SUM(B.DEBE-B.HABER),0.0) AS Saldo ";
            qSelect += " FROM " + brinoria.db.DB.SQLDatabase("Gestion", "Cuentas") + " A ";
            qSelect += qJoin;
            // The left join keeps accounts that have no entries. The company test sits in the ON
            // clause, because in WHERE it would remove those unmatched rows again.
            qSelect += " LEFT OUTER JOIN " + brinoria.db.DB.SQLDatabase("Gestion", "Asientos") + " B ON A.CODIGO=B.CUENTA ";
            // Single quotes in the company code are doubled so the code stays inside the SQL
            // literal.
            qSelect += " AND B.EMPRESA = '" + (this.codigoEmpresa ?? string.Empty).Replace("'", "''") + "' ";
            // This condition is always true, so the filter fragments can be appended after it.
            qSelect += " WHERE 1=1 ";
            qSelect += qWhere;

            if (!string.IsNullOrWhiteSpace(qGroupBy))
                qSelect += qGroupBy;

            // Option 0 sorts by code and any other value sorts by name. Both sort by the output
            // alias.
            if (this._Opcion_Entero("nCuentaNombrecombo") == 0)
                qSelect += " ORDER BY Cuenta ";
            else
                qSelect += " ORDER BY Nombre ";

            return qSelect;
        }
    }
}
