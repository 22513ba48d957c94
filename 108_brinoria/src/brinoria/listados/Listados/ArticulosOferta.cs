/*
 * Lists articles that have an offer in OFERTAS, with family, offer dates, price, unit ranges and
 * gifts, optionally grouped by family. _Valid stores the date limits and the exact-dates flag in
 * fields, and AcotacionFecha reads them while _DataTable builds the query. _Valid must therefore
 * run before _DataTable; otherwise the fields keep their defaults and no date clause is added.
 * _DataTable also ensures a bold column, which _PrintPersonalize reads when it turns the CAJAS
 * flag into SI, NO or a blank. _SetColumnMasks formats the numeric columns once results exist.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.@global;
using System.Windows.Forms;

using static brinoria.listados.Clases.Listados;


namespace brinoria.listados.Listados
{
    #region ARTICULOS EN OFERTA
    public class ArticulosOferta : Clases.Listados
    {
        /// <summary>
        /// Set by _Valid from the lFechasexactas option. When true, AcotacionFecha requires the
        /// offer's start and end to equal the two limits.
        /// </summary>
        bool llFechasExactas;
        /// <summary>
        /// When "wl_torbetro" is set, the tarifa, talla and color columns and their entity links are
        /// left out, and the size and color filters are hidden.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Date limits filled by _Valid from FechaDesde and FechaHasta or, when both are empty,
        /// from FechaLista or FechaUnico; null means no limit on that side.
        /// </summary>
        DateTime? ldFechaDesde;
        DateTime? ldFechaHasta;
        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string>() { { "Articulo", "Ver artículo" } }; }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Returns a single indeterminate comunicado that wraps the client and potential-client
        /// comunicados.
        /// </summary>
        protected override List<IListadoComunicado> _GetComunicadosByListado()
        {
            return new List<IListadoComunicado>()
            {
                new ComunicadoIndeterminado(new List<IListadoComunicado>()
                {
                    new ComunicadoClientes(),
                    new ComunicadoClientesPotenciales()
                })
            };
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    // Opens the article screen with the row's ARTICULO value.
                    _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { Convert.ToString(trRowList["ARTICULO"]) });
                    break;
            }
        }
        public override string _ReportFile
        {
            get
            {
                return "list_articulos_oferta.report";
            }
        }

        public override System.Data.DataTable _DataTable()
        {

            DataTable ldtDatos = new DataTable();

            // lAgruparporfamilia changes both the ORDER BY and whether rows are grouped by family
            // after the query.
            bool lllistadoagrupadoporfamilia = _Opcion_Logico("lAgruparporfamilia");         

            string lcSqlDatos = "SELECT a.FAMILIA, f.NOMBRE as 'NOMBRE FAMILIA', ARTICULO, a.NOMBRE as 'NOMBRE ARTICULO'," +
                "TARIFA, o.fecha_in as 'FECHA_INICIO', o.fecha_fin as 'FECHA_FIN', " +
                "TALLA, COLOR, o.REGALO, o.ARTICULORE as 'ARTICULO REGALO', o.DESCUENTO AS 'DESC', ";

            // The currency expression comes from Divisa with m (MONEDA) as its alias. A null CAJAS
            // becomes a false bit, so every row has a value for _PrintPersonalize.
            lcSqlDatos += Divisa._ObtenerSqlDivisa("m", "DIVISA") + ",  o.PVP as PRECIO, o.DESDE, o.HASTA,  coalesce(o.CAJAS, cast(0 as bit)) AS CAJAS ";

            lcSqlDatos += $" FROM {DB.SQLDatabase("GESTION", "ARTICULO")} a ";
            lcSqlDatos += $" LEFT JOIN {DB.SQLDatabase("GESTION", "FAMILIAS")} f ON a.familia = f.codigo ";
            // The offer join is a LEFT JOIN, but the WHERE below requires non-null offer dates.
            // Articles without an offer are therefore dropped, and an article with several offers
            // yields one row per offer.
            lcSqlDatos += $" LEFT JOIN {DB.SQLDatabase("GESTION", "OFERTAS")} o ON a.codigo = o.articulo ";
            lcSqlDatos += $" LEFT JOIN {DB.SQLDatabase("GESTION", "MONEDA")} m ON o.moneda = m.codigo ";
            lcSqlDatos += "WHERE (o.fecha_in is not NULL AND o.fecha_fin is not NULL) ";

            string lcClausulaOrderBy = "", lcClausulaGroup = "", lcSqlFiltros = "";

            //Filtros
            lcSqlFiltros += AcotacionFecha();
            // The date clause is appended first. Size and colour filters act on the offer row (o),
            // while family, subfamily, brand and article filters act on the article (a); the
            // currency filter restricts o.moneda.
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And);
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And);
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And);
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "CODIGO", _Operador_Condicional.And);
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "o", "TALLA", _Operador_Condicional.And);
            lcSqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "o", "COLOR", _Operador_Condicional.And);
            lcSqlFiltros += _DivisaConfig.ObtenerFiltroDivisa("moneda", "o");
            //Ordenación
            if (lllistadoagrupadoporfamilia)
            {
                // Putting family first in the ORDER BY keeps each family's rows together for the
                // grouping below.
                lcClausulaOrderBy += " ORDER BY a.FAMILIA, a.CODIGO, o.TALLA, o.COLOR";
            }
            else
            {
                lcClausulaOrderBy += " ORDER BY a.CODIGO, o.TALLA, o.COLOR";
            }

            lcSqlDatos += $" {lcSqlFiltros} {lcClausulaGroup} {lcClausulaOrderBy} ";


            DB.SQLExec(lcSqlDatos, ref ldtDatos, 0);
            #region AGRUPAR
            // Groups the sorted rows by FAMILIA, with NOMBRE FAMILIA as the header text.
            if (lllistadoagrupadoporfamilia)
            {
                //Agrupamos por páginas
                ldtDatos = ExtensionesListados.__Agrupar(ldtDatos, "FAMILIA", "NOMBRE FAMILIA", new List<string>(), false, true, false, "");
            }
            #endregion
            // _PrintPersonalize reads dr["bold"], so the column is added unless the table already
            // has one. Added with no type, its cells start as DBNull.
            if (!ldtDatos.Columns.Contains("bold"))
            {
                ldtDatos.Columns.Add("bold");
            }            

            return ldtDatos;
        }
        public override bool _Valid()
        {
            // Reads the two limits and the exact-dates option into the fields that AcotacionFecha
            // uses.
            ldFechaDesde = _Filtro_Fecha("FechaDesde", null);
            ldFechaHasta = _Filtro_Fecha("FechaHasta", null);
            llFechasExactas = _Opcion_Logico("lFechasexactas");

            _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "d", "fecha", _Operador_Condicional.And);

            //Se ha informado con lista de fechas
            if (!ldFechaDesde.HasValue && !ldFechaHasta.HasValue)
            {

                // The list and single-date filters are used only when neither FechaDesde nor
                // FechaHasta was given.
                if (_Filtros.ContainsKey("FechaLista"))
                {
                    var arrFechas = ((List<string>)_Filtros["FechaLista"]).ToArray();

                    // With exact dates on, a list with more than two entries is rejected.
                    if (arrFechas.Count() > 2 && llFechasExactas)
                    {
                        _Error_Message = "No se puede definir más de una fecha mediante lista y con la opción de fechas exactas.";
                        return false;
                    }

                    // The first entry sets both limits, and each later entry replaces only the
                    // upper one. For example, ["01/03", "05/03", "09/03"] gives 01/03 to 09/03,
                    // following list order rather than sorted order.
                    foreach (var ldFecha in arrFechas)
                    {
                        if (!ldFechaDesde.HasValue)
                        {
                            ldFechaDesde = Convert.ToDateTime(ldFecha.ToString());
                            ldFechaHasta = Convert.ToDateTime(ldFecha.ToString());
                        }
                        else
                            ldFechaHasta = Convert.ToDateTime(ldFecha.ToString());
                    }
                }
                else if (_Filtros.ContainsKey("FechaUnico"))
                {
                    // A single date given in "FechaUnico" becomes both limits.
                    ldFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                    ldFechaHasta = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                }
            }

            if (llFechasExactas)
            {
                if (!ldFechaDesde.HasValue || !ldFechaHasta.HasValue)
                {
                    // With exact dates, a missing limit is always rejected, since the query
                    // compares against both limits.
                    _Error_Message = "Obligatorio definir las fechas con la opción de fechas exactas.";
                    return false;
                }
            }

            return true; // si return false retornará missatge d'error
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // The getter rebuilds _dicDefEntidades on every read. Familia and articulo are
                // always linked; tarifa, talla and color are linked only outside torbetro mode,
                // with size and colour looked up in COMUNES.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("familia", new DefEntidad() { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                if (_lTorbetro)
                {
                    return new List<string> { "FAMILIA", "NOMBRE FAMILIA", "ARTICULO", "NOMBRE ARTICULO", "FECHA_INICIO", "FECHA_FIN", "DIVISA", "PRECIO",
                        "DESDE", "HASTA", "CAJAS", "REGALO", "ARTICULO REGALO", "DESC"};
                }
                else
                {
                    _dicDefEntidades.Add("tarifa", new DefEntidad() { _DB = "GESTION", _Tabla = "TARIFAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    
                    return new List<string> { "FAMILIA", "NOMBRE FAMILIA", "ARTICULO", "NOMBRE ARTICULO", "TARIFA", "FECHA_INICIO", "FECHA_FIN", "TALLA",
                        "COLOR", "DIVISA", "PRECIO", "DESDE", "HASTA", "CAJAS", "REGALO", "ARTICULO REGALO", "DESC"};
                }
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            //LISTADO-210: ElimIZAR FILTROS DE TALLA Y COLOR
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) == true)
            {
                // When wl_color is set, toControlsFiltros must hold both txtTallaDesdeHasta and
                // txtColorDesdeHasta, since they are cast and looked up before the torbetro check.
                var loTxtTallaDesdeHasta = ((txtTallaDesdeHasta)toControlsFiltros["txtTallaDesdeHasta"]);
                var loTxtColorDesdeHasta = ((txtColorDesdeHasta)toControlsFiltros["txtColorDesdeHasta"]);
                if (_lTorbetro)
                {
                    loTxtTallaDesdeHasta.Visible = false;
                    loTxtColorDesdeHasta.Visible = false;
                }
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {

            // Keys are lower-case forms of the query's column aliases, for example "nombre
            // familia" for NOMBRE FAMILIA.
            var ldicTradu = new Dictionary<string, string>()
                            { { "familia", "Familia" },
                            { "nombre familia", "Nombre Familia" },
                            { "articulo", "Artículo" },
                            { "nombre articulo", "Nombre Artículo" },
                            { "tarifa", "Tarifa" },
                            { "talla", "Talla" },
                            { "color", "Color" },
                            { "cajas", "Cajas" },
                            { "desde", "Desde U" },
                            { "hasta", "Hasta U" },
                            { "divisa", "Divisa" },
                            { "precio", "Precio" },
                            { "regalo", "Regalo U/C" },
                            { "articulo regalo", "Artículo regalo" },
                            { "desc", "% Dto." },
                            { "fecha_inicio", "Fecha inicio" },
                            { "fecha_fin", "Fecha fin" } };

            base._SetColumnCaptions(ldicTradu);

        }

        string AcotacionFecha()
        {
            // Stays empty when no limit is set, which leaves the offer dates unfiltered.
            var sqlAcotacionFecha = "";
            if (llFechasExactas)
            {
                // When _Valid has returned true in exact mode, both limits are set, so each
                // comparison has a value here.
                sqlAcotacionFecha = " AND o.fecha_in=" + DB.SQLString(ldFechaDesde) + " AND o.fecha_fin=" + DB.SQLString(ldFechaHasta);
            }
            else if (ldFechaDesde.HasValue && ldFechaHasta.HasValue)
            {
                // This matches offers that overlap the range: the offer starts inside it, ends
                // inside it, or spans it completely. For example, with the range 10 to 20, an
                // offer from 5 to 25 matches through the third clause. When only one limit is
                // known, the offer must reach that limit.
                sqlAcotacionFecha = @" AND (
			((o.fecha_in >= " + DB.SQLString(ldFechaDesde) + " AND o.fecha_in <= " + DB.SQLString(ldFechaHasta) + @") 
			 OR (o.fecha_fin >= " + DB.SQLString(ldFechaDesde) + " AND o.fecha_fin <= " + DB.SQLString(ldFechaHasta) + @"))
			 OR (o.fecha_in <= " + DB.SQLString(ldFechaDesde) + " AND o.fecha_fin >= " + DB.SQLString(ldFechaHasta) + @") )";
            }
            else if (ldFechaDesde.HasValue)
            {
                sqlAcotacionFecha = " AND o.fecha_fin >= " + DB.SQLString(ldFechaDesde);
            }
            else if (ldFechaHasta.HasValue)
            {
                sqlAcotacionFecha = " AND o.fecha_in <= " + DB.SQLString(ldFechaHasta);
            }
            return sqlAcotacionFecha;
        }

        public override void _SetColumnMasks()
        {
            // Masks are applied only once a result table exists.
            if (_Resultados == null)
            {
                return;
            }

            // The switch below matches trimmed column names exactly, in the upper case used by the
            // query aliases.
            Divisa._obtenerMascarasMaximas(out ewMascara lomascaraMaxima, out ewMascara lomascaraNet, "");
            foreach (DataColumn lcColumna in _Resultados.Columns)
            {
                switch (lcColumna.ColumnName.ToString().Trim())
                {
                    case "DESDE":
                    case "HASTA":
                        lcColumna.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "REGALO":
                        lcColumna.ExtendedProperties.Add("Mascara", "#0");
                        break;
                    case "PRECIO":
                        // PRECIO takes the net mask from the masks returned by
                        // Divisa._obtenerMascarasMaximas above.
                        lcColumna.ExtendedProperties.Add("Mascara", lomascaraNet._Mascara_Net);
                        break;
                    case "DESC":
                        lcColumna.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // DataTable column lookups ignore case when there is no exact match, so "cajas" finds
            // the CAJAS column from the query.
            if (tdtDataTableListado.Columns.Contains("cajas"))
            {
                // The third argument is the column expression; an empty one makes scajas an
                // ordinary column that the loop fills.
                tdtDataTableListado.Columns.Add("scajas", typeof(string), string.Empty);
                //Guardem SI/NO en la columna sde cajas
                foreach (DataRow dr in tdtDataTableListado.Rows)
                {
                    // A true CAJAS gives "SI", even on a bold row. Otherwise, a bold row gets a
                    // blank and every other row gets "NO". A DBNull bold, as added by _DataTable,
                    // leads to "NO".
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["cajas"])) && Convert.ToBoolean(dr["cajas"]) == true) //Si no està en blanc i val 'true'
                    {
                        dr["scajas"] = "SI";
                    }     //Es "art en oferta "
                    else if (!DBNull.Value.Equals(dr["bold"]) && (Convert.ToBoolean(dr["bold"]) == true)) //si val 'true' ponemos en blanco no és Art en oferta
                    {
                        dr["scajas"] = "";
                    }
                    else
                    {
                        dr["scajas"] = "NO";
                    }
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }
    }
    #endregion
}
