/*
 * Builds a report of the investment items whose account matches the user's filter, or starts with
 * 2 when no filter is set. One SQL query joins each item to its amortization plan and account
 * name. The other overrides describe how the report shows that table: formats for the two
 * percentage columns, captions, widths and the report's column list. A navigation button on the
 * account column opens the accounts screen for the chosen row.
 */
namespace gardenix.amortiza.Negocio.Listados
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.listados.Clases;

    // Class: gardenix.amortiza.Negocio.Listados.CuentasAmortizacion
    public class CuentasAmortizacion : brinoria.listados.Clases.Listados
    {
        public override string _ReportFile
        {
            get { return "cuentasamortizacion.report"; }
        }

        public override System.Data.DataTable _DataTable()
        {
            DataTable dtbExternal = new System.Data.DataTable();
            dtbExternal.Columns.Add("Cuenta", typeof(String));
            dtbExternal.Columns.Add("Descripcion", typeof(String));
            dtbExternal.Columns.Add("Referencia", typeof(String));
            dtbExternal.Columns.Add("Perdida", typeof(String));
            dtbExternal.Columns.Add("Gastos", typeof(String));
            dtbExternal.Columns.Add("Acumulada", typeof(String));
            dtbExternal.Columns.Add("tipoamor", typeof(String));
            dtbExternal.Columns.Add("porcont", typeof(Decimal));
            dtbExternal.Columns.Add("porfisc", typeof(Decimal));
            // The account filter turns into a LIKE condition on p.cuenta. The cast needs _Filtros
            // to hold a Dictionary<string, object>, or it throws. When no condition comes back,
            // only accounts whose code starts with '2' are listed.
            string cWhereEspecial = this._Filtro_String((Dictionary<string, object>)this._Filtros, "LIKE", "p", "cuenta");
            if (string.IsNullOrEmpty(cWhereEspecial))            
               cWhereEspecial = " AND p.cuenta like '2%' ";
            
            // perdida, gastos and acumulada each take the item's own value and fall back to the
            // plan's when it is null. For example, a null p.gastos with pl.gastos = 'L' gives 'L'.
            // The plan join matches empresa and cuenta joined into one string on both sides.
            // Because the joins are LEFT, items with no plan or no account name still appear, with
            // nulls in those columns. cWhereEspecial starts with " AND", so the _Consolida text
            // must be a complete condition on its own.
            string SQLQuery = "SELECT p.Cuenta as cuenta, cu.nombre as descripcion, p.referencia, "
            + DB.SQLIif("p.perdida is null", "pl.perdida", "p.perdida") + " as perdida, "
            + DB.SQLIif("p.gastos is null", "pl.gastos", "p.gastos") + " as gastos, "
            + DB.SQLIif("p.acumulada is null", "pl.acumulada", "p.Acumulada") + " as acumulada, pl.tipoamor, p.porcont, p.porfis as porfisc "
            + " FROM " + DB.SQLDatabase("AMORTIZA", "partinve") + " p "
            + " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PlanAmor") + " pl on p.empresa + p.cuenta=pl.empresa+pl.cuenta "
            + " LEFT JOIN " + DB.SQLDatabase("GESTION", "Cuentas") + " cu on p.cuenta=cu.codigo "
            + " WHERE " + EW_GLOBAL._Consolida("p.Empresa") + cWhereEspecial
            + " ORDER BY p.Cuenta,p.referencia ";

            DB.SQLExec(SQLQuery, ref dtbExternal);
            return dtbExternal;
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            // Every read returns a new one-entry dictionary, so a value passed to the setter never
            // shows up here.
            get { return new Dictionary<string, string>() { { "Cuenta", "Cuentas de amortización" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            if (tcKeyNavigate == "Cuenta")
            {
                // The column is declared as "Cuenta", but DataTable column lookup ignores case, so
                // "cuenta" finds it. TrimEnd removes padding, and a blank account does not
                // navigate.
                string tccta = Convert.ToString(trRow["cuenta"]).TrimEnd();
                if (!string.IsNullOrWhiteSpace(tccta))
                    this._Navegar(Listados.Pantalla.Cuentas, new List<string> { tccta });
            }
        }

        public override void _SetColumnMasks()
        {
            if (this._Resultados == null) return;

            var ewMask = new ewMascara();

            foreach (DataColumn column in this._Resultados.Columns)
            {
                string cName = column.ColumnName.ToString().Trim();
                // Para detectar las columnas que hay que aplicar el formato o mascara
                switch (cName)
                {

                    // Only the two percentage columns get the percentage mask, and the other
                    // columns are left to the base class. ExtendedProperties.Add throws if
                    // "Mascara" is already set, so a second call on the same _Resultados table
                    // fails.
                    case "porcont":
                    case "porfisc":
                        column.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Reading this property also resets _dicDefEntidades, linking "cuenta" to CODIGO
                // in the accounts table without a company filter.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>
                                        {
                                          {"cuenta", new DefEntidad{_DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false}}
                                        };
                return new List<string>
                               {
                                 "cuenta", "descripcion", "referencia", "perdida", "gastos", "acumulada", "tipoamor", 
                                 "porcont", "porfisc"
                               };
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The keys are the lower-case aliases from the query, so they must stay in step with
            // the SELECT list and _ReportColumns.
            var tlcCaps = new Dictionary<string, string>
                              {
                                {"cuenta", "Cuenta"},
                                {"descripcion", "Descripción"},
                                {"referencia", "Referencia"},
                                {"perdida", "Perdida"},
                                {"gastos", "Gastos"},
                                {"acumulada", "Acumulada"},
                                {"tipoamor", "Tipo"},
                                {"porcont", "PorCont"},
                                {"porfisc", "PorFiscal"}
                              };
            base._SetColumnCaptions(tlcCaps);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // One width for each report column, keyed by the same aliases as the captions.
            var tldAnchos = new Dictionary<string, int>
                              {
                                {"cuenta", 60},
                                {"descripcion", 150},
                                {"referencia", 80},
                                {"perdida", 60},
                                {"gastos", 60},
                                {"acumulada", 80},
                                {"tipoamor", 30},
                                {"porcont", 60},
                                {"porfisc", 60}
                              };
            base._SetColumnWidth(tldAnchos);
        }
    }
}
