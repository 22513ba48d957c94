/*
 * Lists the components consumed by transformation notes. It joins each C_TRANS header to its
 * D_TRANS lines, with ARTICULO joined once for the finished article and once for the component.
 * _DataTable builds one SQL statement from SqlQuery, Filters and Sort, then passes the result to
 * Agrupaciones. Agrupaciones groups the rows through ExtensionesListados.__Agrupar and fills the
 * titulo3 display column. Three global flags read when the instance is created decide which
 * optional columns _ReportColumns offers.
 */
using System;
using System.Collections.Generic;
using brinoria.listados.Clases;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class ComponentesTransformacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Each flag is read once per instance from global variables, so later changes to them are
        /// not seen by an existing listing.
        /// </summary>
        private readonly bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private readonly bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        private readonly bool _lUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        /// <summary>
        /// Values 0, 1 and 2, compared against the nPendientesAcabado option in Filters.
        /// </summary>
        enum TipoEstado { Pendientes, Acabados, Todos }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> cols = new List<string>();
                // titulo is mapped to the header number and is the only company-scoped entry. The
                // titulo columns do not come from the SQL; Agrupaciones reads titulo and writes
                // titulo3 on the table returned by __Agrupar.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "titulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_TRANS", _Campo = "NUMERO", _Relacion = "", _Empresa = true } },
                    { "documento", new DefEntidad { _DB = "GESTION", _Tabla = "D_TRANS", _Campo = "NUMERO", _Relacion = "", _Empresa = false } },
                    { "articulocomponente", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "almacend", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                };
                cols.Add("titulo");
                cols.Add("titulo1");
                cols.Add("titulo2");
                cols.Add("titulo3");
                // Size/colour columns appear only with wl_color, planned units only with
                // wl_uni_previs, and weight only with wl_peso.
                if (_lColor)
                {
                    cols.Add("tallad");
                    cols.Add("colord");
                }
                cols.Add("almacend");
                if (_lUtilizarPrevistas)
                {
                    cols.Add("unidadesprevistas");
                }
                cols.Add("unidades");

                if (_lPeso)
                {
                    cols.Add("pesod");
                }
                cols.Add("coste");
                cols.Add("total");
                return cols;
            }
        }

        public override string _ReportFile => "componentestransformacion.report";

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                var btnNavigation = new Dictionary<string, string>();
                btnNavigation.Add("Documento", "Ver albarán de transformación");
                return btnNavigation;
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// tcKeyNavigate is not checked, so any key opens the transformation screen for the row's
        /// titulo. An empty titulo does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            string tcCodigo = Convert.ToString(trRow["titulo"]);
            if (!String.IsNullOrEmpty(tcCodigo))
            {
                _Navegar(Pantalla.Transformacion, new List<string> { tcCodigo }, null);
            }
        }

        public override void _SetColumnMasks()
        {
            // Returns early when there are no results. Otherwise each trimmed column name that
            // matches a case gets a Mascara extended property before the base method runs.
            if (_Resultados == null || _Resultados.Rows.Count == 0) return;
            foreach (DataColumn tcColumn in _Resultados.Columns)
            {
                switch (tcColumn.ColumnName.ToString().Trim())
                {
                    case "coste":
                    case "total":
                        tcColumn.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "prevision":
                    case "entrada":
                        tcColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "peso":
                        tcColumn.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;
                }

            }
            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming dictionary is replaced, so callers cannot add captions of their own.
            tldTranslate = new Dictionary<string, string>
            {
                { "titulo", "Documento" },
                { "titulo1", "Fecha" },
                { "titulo2", "Artículo a transformar" },
                { "titulo3", "Componente" },
                { "articulocomponente", "Artículo componente" },
                { "nombrecomponente", "Nombre componente" },
                { "tallad", "Talla" },
                { "colord", "Color" },
                { "almacend", "Almacén" },
                { "unidadesprevistas", "U. previstas" },
                { "unidades", "Unidades" },
                { "pesod", "Peso" },
                { "coste", "Coste" },
                { "total", "Total" }
            };

            base._SetColumnCaptions(tldTranslate);
        }

        public override DataTable _DataTable()
        {
            DataTable dtbReturn = new DataTable();
            string lcSql = String.Empty;
            // The order matters: the query ends with the consolidation condition, Filters appends
            // AND clauses to it, and ORDER BY must come last.
            DB.SQLExec(SqlQuery() + Filters() + Sort(), ref dtbReturn);
            Agrupaciones(ref dtbReturn);
            return dtbReturn;
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtReferenciaFabDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtReferenciaFabDesdeHasta)toControlsFiltros["txtReferenciaFabDesdeHasta"])._EsProduccion = false;
            }
        }

        private string SqlQuery()
        {
            // total uses entrada when peso is 0 and peso otherwise, multiplied by pc with null
            // treated as 0. For example, peso 0, entrada 5, pc 2 gives 10, and peso 3, pc 2 gives
            // 6. The inner joins drop lines whose finished or component article is missing from
            // ARTICULO. nombre is a constant blank column used by Agrupaciones.
            return
            @"SELECT ctrans.numero AS documento,  RTrim(ctrans.articulo) + ' - ' + articuloc.nombre AS articulofinal, " +
            DB.SQLIif("dtrans.peso = 0 ", "dtrans.entrada", "dtrans.peso") + @" * " +
            DB.SQLNvl("dtrans.pc", 0) + @" AS total, articuloc.nombre AS nombrefinal, dtrans.articulo AS articulocomponente, dtrans.nombre AS nombrecomponente,dtrans.talla AS tallad,dtrans.color AS colord,dtrans.almacen AS almacend,dtrans.prevision AS unidadesprevistas,dtrans.entrada AS unidades,dtrans.peso AS pesod,dtrans.pc AS coste,  ctrans.fecha AS fechac,  dtrans.fecha AS fechad,  ' ' AS nombre  FROM " +
            DB.SQLDatabase(@"GESTION", @"C_TRANS") + @" AS ctrans  INNER JOIN " +
            DB.SQLDatabase(@"GESTION", @"D_TRANS") + @" AS dtrans ON ctrans.numero = dtrans.numero  INNER JOIN " +
            DB.SQLDatabase(@"GESTION", @"ARTICULO") + @" AS articuloc ON ctrans.articulo = articuloc.codigo  INNER JOIN " +
            DB.SQLDatabase(@"GESTION", @"ARTICULO") + @" AS articulod ON dtrans.articulo = articulod.codigo  WHERE " +
            EW_GLOBAL._Consolida("ctrans.Empresa", false, false, "");
        }

        private string Filters()
        {
            string lcFiltro = string.Empty;
            // The date range applies to the header date. The marca, familia, subfamilia, articulo,
            // talla and colour filters apply to the component line and its article.
            lcFiltro = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "ctrans", "fecha", _Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AlbaranTransformacion, "ctrans", "numero", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "dtrans", "almacen", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "ctrans", "obra", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "articulod", "marca", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "articulod", "familia", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "articulod", "subfamilia", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "dtrans", "articulo", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "dtrans", "talla", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "dtrans", "color", _Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Referencia, "ctrans", "referencia", _Operador_Condicional.And, true);

            if (_Opcion_Entero("nPendientesAcabado", (int)TipoEstado.Pendientes) == (int)TipoEstado.Pendientes)
            {
                lcFiltro += @" AND (ctrans.acabado = " + DB.SQLFalse() + " OR ctrans.acabado IS NULL)";
            }
            else if (_Opcion_Entero("nPendientesAcabado", (int)TipoEstado.Pendientes) == (int)TipoEstado.Acabados)
            {
                lcFiltro += @" AND ctrans.acabado = " + DB.SQLTrue();
            }
            return lcFiltro;
        }

        private string Sort()
        {
            string lcOrder = string.Empty;
            // Only the header number is sorted on, so the order of lines within one note is not
            // fixed by the query.
            lcOrder = " ORDER BY ctrans.numero";
            return lcOrder;
        }

        private void Agrupaciones(ref DataTable componentes)
        {
            // Groups by document, header date, finished article and the blank nombre column, and
            // produces rows carrying bold, titulo and titulo3.
            componentes = brinoria.listados.Clases.ExtensionesListados.__Agrupar(componentes, new List<string> { "documento", "fechac", "articulofinal", "nombre" }, "nombre", new List<string> { "total" }, true, true, 3);

            // The loop treats bold rows in pairs. The first bold row stores its titulo, and the
            // next bold row gets "TOTAL COSTE " plus that value. For example, after a bold row
            // with titulo "T1", the next bold row shows "TOTAL COSTE T1".
            bool primero = false;
            string tctitulo = "";
            foreach (DataRow r in componentes.Rows)
            {
                if (!DBNull.Value.Equals(r["bold"]) && Convert.ToBoolean(r["bold"]))
                {
                    if (!primero)
                    {
                        primero = true;
                        tctitulo = Convert.ToString(r["titulo"]);
                    }
                    else
                    {
                        r["titulo3"] = "TOTAL COSTE " + tctitulo;
                        primero = false;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(r["articulocomponente"].ToString()))
                {
                    // Ordinary rows with a component show "code - name" with the code's trailing
                    // spaces trimmed. Rows without a component get a single space.
                    r["titulo3"] = r["articulocomponente"].ToString().TrimEnd() + " - " + r["nombrecomponente"]?.ToString();
                }
                else
                {
                    r["titulo3"] = " ";
                }
            }
        }
    }
}
