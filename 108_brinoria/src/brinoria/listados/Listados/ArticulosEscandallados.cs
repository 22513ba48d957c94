/*
 * Builds a report of articles that have rows in the escandal table, in one of two layouts chosen
 * by the nComponentesNodesg option. With option 0, each component line is listed under its
 * principal article, grouped into a "titulo" header. With option 1, only the distinct principal
 * articles are listed. _DataTable, _ReportColumns, _SetColumnCaptions and _ReportFile all read the
 * same option, so the columns, captions and report file follow the shape of the query. _Navigate
 * opens the article screen for the selected row.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.listados.Listados
{
    public class ArticulosEscandallados : Clases.Listados
    {
        /// <summary>
        /// The key "Articulo" must match the case label in _Navigate; the getter builds a new
        /// one-entry dictionary on each read.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>() { { "Articulo", "Ver artículo" } };
            }
            set => base._NavigateButtons = value;
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            // Convert.ToString turns DBNull into an empty string, so a row with no codigo falls
            // through to codtitulo, and the row must then have a codtitulo column.
            string llArticulo = Convert.ToString(trRowList["codigo"]);
            if (string.IsNullOrWhiteSpace(llArticulo))
            {
                //Art. principal
                llArticulo = Convert.ToString(trRowList["codtitulo"]);
            }
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { Convert.ToString(llArticulo) });
                    break;
            }
        }
        public override System.Data.DataTable _DataTable()
        {
            DataTable ldtDatos = new DataTable();
            string lcFiltros = string.Empty;
            // Family, subfamily, brand and article filters act on alias a, which in both queries
            // is the principal article joined on e.articulo. The second article filter (Articulo +
            // "1") acts on the component code. The fragments follow WHERE 1=1, so the query stays
            // valid when every filter is empty.
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "CODIGO", _Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo + "1", "e", "componente", _Operador_Condicional.And);
            // Values other than 0 and 1 match no case, so no query runs and the empty table
            // created above is returned.
            switch (_Opcion_Entero("nComponentesNodesg"))
            {
                //Incluye Componentes
                case 0:
                    // Joins articulo twice: ac gives the component's name and a gives the
                    // principal's name. Ordering by e.articulo then e.linia keeps each principal's
                    // components together, in line order, before grouping.
                    DB.SQLExec(" SELECT e.articulo, e.componente as codigo, ac.nombre as nombre_componente, a.nombre as nombre_principal, " +
                                  "e.unidades, e.pmanual, e.linia " +
                                  " FROM " + DB.SQLDatabase("GESTION", "escandal") + " AS e " +
                                  " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " ac ON " +
                                  " e.componente = ac.codigo " +
                                  " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " a ON " +
                                  " e.articulo = a.codigo " +
                                  " WHERE 1=1 " + lcFiltros + " ORDER BY e.articulo, e.linia",
                                  ref ldtDatos, 0, false);
                    // Groups rows by articulo and uses nombre_principal for the header text. The
                    // "titulo" argument names the column that _ReportColumns and
                    // _SetColumnCaptions expect.
                    ldtDatos = ExtensionesListados.__Agrupar(ldtDatos, new List<string>() { "articulo" }, new List<string>() { "nombre_principal" }, new List<string>(), false, "titulo", false, "");
                    break;

                //No incluye componentes
                case 1:
                    // GROUP BY collapses the component lines of an escandallo into one row per
                    // principal article, so an article with three components appears once.
                    DB.SQLExec("SELECT e.articulo as codigo, a.nombre " +
                                 " FROM " + DB.SQLDatabase("GESTION", "escandal") + " AS e " +
                                 " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS a " +
                                 " ON e.articulo = a.codigo " +
                                 " WHERE 1=1 " + lcFiltros +
                                 " GROUP BY e.articulo, a.nombre" +
                                 " ORDER BY e.articulo",
                                  ref ldtDatos, 0, false);
                    break;
            }

            return ldtDatos;
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // The getter replaces _dicDefEntidades on every read, so the entity links always
                // match the current option.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                switch (_Opcion_Entero("nComponentesNodesg"))
                {
                    //Incluye componentes
                    case 0:
                    default:
                        _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ESCANDAL", _Campo = "ARTICULO", _Relacion = "", _Empresa = false });
                        // Here codigo holds the component, linked to ESCANDAL.COMPONENTE with
                        // articulo as its relation; option 1 instead maps codigo to the article
                        // code itself.
                        _dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "ESCANDAL", _Campo = "COMPONENTE", _Relacion = "articulo", _Empresa = false });
                        return new List<string> { "titulo", "codigo", "nombre_componente", "unidades" };

                    //No incluye componentes
                    case 1:
                        _dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "codigo", "nombre" };
                }
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions follow the same option as the query: "codigo" reads "Componente" in the
            // grouped layout and "Artículo" in the flat one.
            Dictionary<string, string> ldic_traducir = null;
            switch (_Opcion_Entero("nComponentesNodesg"))
            {
                //Incluye componentes
                case 0:
                default:
                    ldic_traducir = new Dictionary<string, string>() {
                        { "titulo","Artículo principal" },
                        { "codigo","Componente" },
                        { "nombre_componente","Nombre" },
                        { "unidades","Unidades"}};
                    break;
                //No incluye componentes
                case 1:
                    ldic_traducir = new Dictionary<string, string>() {
                        { "codigo","Artículo" },
                        { "nombre","Nombre"}};
                    break;
            }
            base._SetColumnCaptions(ldic_traducir);
        }
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // One width table covers the columns of both layouts, for example nombre from option 1
            // and nombre_componente from option 0.
            Dictionary<string, int> ldic_traducir = new Dictionary<string, int>() 
            { { "titulo", 100 }, { "nombre_componente", 200 }, { "unidades", 80 }, { "codigo", 30 }, { "nombre", 1000 } };         

            base._SetColumnWidth(ldic_traducir);
        }
        public override string _ReportFile
        {
            get
            {
                // As in _ReportColumns, any value other than 1 falls to the grouped layout's
                // report file.
                switch (_Opcion_Entero("nComponentesNodesg"))
                {
                    case 0:
                    default:
                        return "list_articulo_escandallo_opc1.report";
                    case 1:
                        return "list_articulo_escandallo_opc2.report";
                }
            }
        }
    }
}
