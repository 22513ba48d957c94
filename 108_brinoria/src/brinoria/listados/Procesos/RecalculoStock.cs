/*
 * Runs the stock recalculation, the cost update, or both, of Recalculo_Stocks over the articles
 * and warehouses chosen in the process filters. Before the SQL condition is built, the Familia,
 * Subfamilia, Marca and Articulo filters are widened to also cover components listed in the
 * ESCANDAL table under the selected articles. RecalcularFiltro queries the matching values at
 * every component level, and RecodificarFiltros rewrites the entries in the shared _Filtros
 * dictionary. The widened filters are then turned into one condition using the alias_articulo and
 * alias_cabezera aliases, which is handed to Recalculo_Stocks before either operation runs. The
 * process is refused when wl_normal is false.
 */
using brinoria.db;
using brinoria.listados.Clases;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public class RecalculoStock : brinoria.listados.Clases.Procesos
    {
        [ExcludeFromCodeCoverage]
        public RecalculoStock() :
            base()
        {
            this.InformesConfigurables = true;
        }

        public override bool _Process()
        {
            if (!Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "Operación no válida para empresas consolidadas.";
                return false;
            }
            Recalculo_Stocks oRecalcularStock = new Recalculo_Stocks();

            // Must run before cFiltro is built, because the _Filtro_String calls below read
            // _Filtros, and the widened entries replace the user's selection there.
            _Filtros = AmpliacionDeFiltrosParaEscandallos(_Filtros);

            string cFiltro = string.Empty;
            cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "alias_articulo", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "alias_articulo", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "alias_articulo", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "alias_articulo", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "alias_cabezera", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            // The condition names the aliases alias_articulo and alias_cabezera, so any SQL it is
            // appended to has to define them.
            oRecalcularStock._Condicion_Configurada = cFiltro;

            // The two options are independent: both, either or neither operation may run, and with
            // neither the process still reports success.
            if (_Opcion_Logico("lRecalcularstock", false))
            {
                oRecalcularStock._Recalcular_Stocks();
            }
            if (_Opcion_Logico("lActualizarcostes", false))
            {
                oRecalcularStock._Actualizar_Costes();
            }

            _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";

            return true;
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // When wl_Torbetro is set the cost-update option is hidden; the option key must exist in
            // toControlsOpciones or the lookup throws.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Torbetro")))
            {
                ((Control)toControlsOpciones["chActualizarcostes"]).Visible = false;
            }
        }

        /// <summary>
        /// Recalcula los filtros incluyendo los que deben registrarse en sus componentes
        /// </summary>
        private List<string> RecalcularFiltro(string filtroOriginal, brinoria.listados.Clases.Listados._Tipo_Filtro_String eCampo)
        {
            // Returns every value of the chosen field for the articles that match filtroOriginal
            // plus all their components at any depth; null means the query failed. filtroOriginal
            // must use the ORIGEN alias, which names the matching article in both halves of the
            // UNION.
            var dtDatos = new DataTable();
            var cCampo = eCampo.ToString();
            // Articles are matched by their CODIGO column; for the other kinds the enum name
            // itself is the column name (Familia selects the Familia column), and it is always
            // used as the result column alias.
            var campoSeleccionado = eCampo.Equals(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo) ? "CODIGO" : cCampo;
            // The recursive CTE starts from each direct ARTICULO to COMPONENTE pair and keeps
            // joining components of components, carrying the top article along as ORIGEN. The
            // leading semicolon ends any earlier statement, which SQL Server requires before WITH.
            // Example: article X in family A has component Y in family B, and Y has component Z in
            // family C, so filtering on family A yields A, B and C. UNION removes duplicate
            // values.
            var sql = $"; WITH escandallo AS({Environment.NewLine}" +
                $"    SELECT ARTICULO AS ORIGEN, COMPONENTE AS ARTICULO, TALLA, COLOR {Environment.NewLine}" +
                $"      FROM {DB.SQLDatabase("GESTION", "ESCANDAL")} escandal {Environment.NewLine}" +
                $"    UNION ALL {Environment.NewLine}" +
                $"    SELECT PARENT.ORIGEN, CHILD.COMPONENTE, CHILD.TALLA, CHILD.COLOR {Environment.NewLine}" +
                $"      FROM {DB.SQLDatabase("GESTION", "ESCANDAL")} CHILD {Environment.NewLine}" +
                $"      INNER JOIN escandallo as PARENT ON PARENT.ARTICULO = CHILD.ARTICULO ) {Environment.NewLine}" +
                $"SELECT {campoSeleccionado} as {cCampo} FROM {DB.SQLDatabase("GESTION", "ARTICULO")} ORIGEN {Environment.NewLine}" +
                $"WHERE 1=1 {filtroOriginal} {Environment.NewLine}" +
                $"UNION {Environment.NewLine}" +
                $"SELECT alias_articulo.{campoSeleccionado} as {cCampo} FROM escandallo {Environment.NewLine}" +
                $"INNER JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} alias_articulo on alias_articulo.CODIGO = escandallo.{"ARTICULO"} {Environment.NewLine}" +
                $"INNER JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} ORIGEN on ORIGEN.CODIGO = escandallo.{"ORIGEN"} {Environment.NewLine}" +
                $"WHERE 1=1 {filtroOriginal} ";

            if (DB.SQLExec(sql, ref dtDatos))
            {
                var filtrosNuevos = new List<string>();
                foreach (DataRow row in dtDatos.Rows)
                {
                    // Trailing spaces from the column are removed before the value is stored as a
                    // filter value.
                    var valorFiltro = $"{Convert.ToString(row[cCampo]).TrimEnd()}";
                    filtrosNuevos.Add(valorFiltro);

                }
                return filtrosNuevos;
            }

            return null;
        }

        /// <summary>
        /// Actualiza los filtros incluyendo los que deben registrarse en sus componentes
        /// </summary>
        private Dictionary<string, object> RecodificarFiltros(Dictionary<string, object> toFiltros, string nombreFiltro, List<string> nuevosFiltros)
        {
            // Rewrites the entries whose key starts with nombreFiltro, such as FamiliaDesde and
            // FamiliaHasta, in place and returns the same dictionary. Callers invoke it only when
            // at least one such key exists, which First below relies on.
            var keyFiltros = toFiltros.Where(k => k.Key.StartsWith(nombreFiltro)).ToList();

            // Several keys form a range, and they become one range from the smallest to the
            // largest found value in default string order. For example, Desde A and Hasta C with
            // found values A, B and K give Desde A and Hasta K, which also covers every value in
            // between.
            if (keyFiltros.Count > 1)
            {
                keyFiltros.ForEach(f => toFiltros.Remove(f.Key));
                toFiltros.Add(nombreFiltro + "Desde", nuevosFiltros.Min());
                toFiltros.Add(nombreFiltro + "Hasta", nuevosFiltros.Max());
            }
            else
            {
                var filtroCambiar = keyFiltros.First();
                // A single Unico entry is replaced by a Lista only when the expansion found more
                // than one value; with one value the original entry stays.
                if (filtroCambiar.Key.EndsWith("Unico"))
                {
                    if (nuevosFiltros.Count > 1)
                    {
                        keyFiltros.ForEach(f => toFiltros.Remove(f.Key));
                        toFiltros.Add(nombreFiltro + "Lista", nuevosFiltros);
                    }
                }
                else if (filtroCambiar.Key.EndsWith("Hasta"))
                {
                    // An upper bound alone is raised to the largest found value, and no lower
                    // bound is added.
                    keyFiltros.ForEach(f => toFiltros.Remove(f.Key));
                    toFiltros.Add(nombreFiltro + "Hasta", nuevosFiltros.Max());
                }
                else
                {
                    // Any other single key, such as a Desde or an existing Lista, becomes a Lista
                    // holding a copy of the found values.
                    keyFiltros.ForEach(f => toFiltros.Remove(f.Key));
                    toFiltros.Add(nombreFiltro + "Lista", new List<string>(nuevosFiltros));
                }
            }
            return toFiltros;
        }

        /// <summary>
        /// Recalcula los filtros que se hayan seleccionado de Familia, Subfamilia, Marca y Articulo y los modifica para incluir en los registros también los componentes.
        /// </summary>
        private Dictionary<string, object> AmpliacionDeFiltrosParaEscandallos(Dictionary<string, object> toFiltros)
        {
            // Each of the four kinds is handled the same way, and only when some key starts with
            // its name; StartsWith is case-sensitive, so Subfamilia keys are not caught by the
            // Familia check. A null result from a failed query leaves that filter unchanged, and
            // the conditions use the ORIGEN alias to fit RecalcularFiltro's query.
            if (toFiltros.Keys.Any(k => k.StartsWith(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia.ToString())))
            {
                var cFiltro = brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia.ToString();
                var filtroOriginal = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "ORIGEN", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
                var filtrosNuevos = RecalcularFiltro(filtroOriginal, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia);

                if (filtrosNuevos != null)
                {
                    toFiltros = RecodificarFiltros(toFiltros, cFiltro, filtrosNuevos);
                }
            }
            if (toFiltros.Keys.Any(k => k.StartsWith(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia.ToString())))
            {
                var cFiltro = brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia.ToString();
                var filtroOriginal = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "ORIGEN", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
                var filtrosNuevos = RecalcularFiltro(filtroOriginal, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia);

                if (filtrosNuevos != null)
                {
                    toFiltros = RecodificarFiltros(toFiltros, cFiltro, filtrosNuevos);
                }
            }
            if (toFiltros.Keys.Any(k => k.StartsWith(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca.ToString())))
            {
                var cFiltro = brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca.ToString();
                var filtroOriginal = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "ORIGEN", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
                var filtrosNuevos = RecalcularFiltro(filtroOriginal, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca);

                if (filtrosNuevos != null)
                {
                    toFiltros = RecodificarFiltros(toFiltros, cFiltro, filtrosNuevos);
                }
            }
            if (toFiltros.Keys.Any(k => k.StartsWith(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo.ToString())))
            {
                var cFiltro = brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo.ToString();
                var filtroOriginal = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "ORIGEN", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
                var filtrosNuevos = RecalcularFiltro(filtroOriginal, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo);

                if (filtrosNuevos != null)
                {
                    toFiltros = RecodificarFiltros(toFiltros, cFiltro, filtrosNuevos);
                }
            }
            return toFiltros;
        }
    }
}
