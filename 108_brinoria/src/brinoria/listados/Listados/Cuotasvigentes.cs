using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using brinoria.interficies;
using EW = brinoria.@global;
using brinoria.db;

namespace brinoria.listados.Listados
{
    public class CuotasVigentes : brinoria.listados.Clases.Listados
    {
        private int _nOrden;
        private bool _lMostrarDatos;
        private string _cFiltros = string.Empty;
        bool asesorcontable = EW.EW_GLOBAL.SaboresCallevan.AsesorContable == EW.EW_GLOBAL._SaborCallevan;

        /// <summary>
        /// Sobreescribimos el evento Navigation
        /// : Cambiar la propiedad _NavigateButtons
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Cliente", "Ver &cliente" },
                    { "Albaven", "&Ver documento" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Sobreescribimos la función _Navigate, que nos indica que función a realizar cuando estemos con la pantalla del listado abierta y pulsemos en el botón de navegación, por ejemplo el doble clic, que llamaria a la tabla lisnavegacion para indicarnos que pantalla abriremos.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            string cuenta = "";
            switch (tcKeyNavigate)
            {
                case "Cliente":
                    {
                        // The "cliente" column comes from the mapped table built in
                        // _Preparar_Listado. "codigo" cannot be used here because, depending on
                        // the grouping, it holds the fee instead of the client.
                        cuenta = trRow["cliente"].ToString();
                        if (!string.IsNullOrWhiteSpace(cuenta))
                        {
                            _Navegar(Pantalla.Clientes, new List<string>() { cuenta }, null);
                        }
                    }
                    break;
                case "Albaven":
                    {
                        string cEmpresa = Convert.ToString(EW.EW_GLOBAL._GetVariable("wc_empresa"));
                        string documento = trRow["documento"].ToString();
                        string serie = trRow["serie"].ToString();
                        if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(documento))
                        {
                            if (!string.IsNullOrWhiteSpace(serie))
                            {
                                _Navegar(Pantalla.AlbaVen, new List<string>() { cEmpresa, documento, serie }, null);
                            }
                            else  // Sin albarán nos vamos a la previsión de cobro
                            {
                                // ejercicio is the year of the latest delivery note, and it is 0
                                // when the fee has none.
                                string ejercicio = trRow["ejercicio"].ToString();
                                string lNoRelativo = "1";
                                string nOrden = "0";
                                string nPrevision = "0";
                                _Navegar(Pantalla.PrevisionCobro, new List<string>() { cEmpresa, ejercicio, documento, lNoRelativo, nOrden, nPrevision }, null);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Con esto establecemos los títulos de las columnas
        /// : Recordar qué títulos tenemos y si nuestro módulo requiere traducciones
        /// CUIDADO con agrupar_tabla y el dt.Columns.Add, se descarga las columnas, resultando en un rebuildear.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Captions swap along with _nOrden. With 0 the group heading is the client and the
            // detail code is the fee; with 1 it is the other way round.
            var toCaptions = new Dictionary<string, string>
            {
                { "titulo", _nOrden == 0 ? "Cliente" : "Cuota" },
                { "codigo", _nOrden == 0 ? "Cuota":"Cliente" },
                { "nombre", _nOrden == 0 ? "Concepto" : "Nombre" },
                { "descripcio", "Descripción" },
                { "fecha_ini", "Fecha inicial" },
                { "fecha_fin", "Fecha final" },
                { "tipocuota","Tipo" },
                { "csb","SEPA" },
                { "serie","SERIE" },
                { "ctabanco","Cuenta Banco" },
            };

            base._SetColumnCaptions(toCaptions);
        }
        /// <summary>
        /// Con esto establecemos el ancho de las columnas
        /// : Recordar que no hay que sumarse los 16 del cuadrado del puntero. *Sale muy estrecho porque se cogen del informe.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var toForWidth = new Dictionary<string, int>
            {
                { "titulo", _nOrden == 0 ? 100 : 80 },
                { "codigo", _nOrden == 0 ? 30 : 60 },
                { "nombre", _nOrden == 0 ? 60 : 60 },
                { "fecha_ini", 80 },
                { "fecha_fin", 80 },
                { "csb",35 },
                { "tipocuota",50 },
            };

            base._SetColumnWidth(toForWidth);

        }
        /// <summary>
        /// Reporte a utilizar
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // opc1 is the layout that includes the bank columns, and opc2 is the one without
                // them.
                return _lMostrarDatos ? "list_cuotasvigentes.opc1.report" : "list_cuotasvigentes.opc2.report";
            }
        }

        /// <summary>
        /// Columnas a implementar en el informe, las que tenga el datatable, arriba en el Datatable creado en _DataTable, hay que hecerle un DefaultView.ToTable
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> toColumns = new List<string>();

                // The entity definitions are rebuilt on every read, so they always follow the
                // current _nOrden. codtitulo and codigo swap between client and fee depending on
                // how the rows are grouped.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });


                if (_nOrden == 0)
                {
                    _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codigo", new DefEntidad { _DB = "COMUNES", _Tabla = "CONCEP", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }
                else
                {
                    _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "COMUNES", _Tabla = "CONCEP", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codigo", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                // These lists must only name columns that _Preparar_Listado produces. ctabanco and
                // csb are added only when bank details are shown.
                if (_lMostrarDatos)
                {
                    toColumns = new List<string>
                    {
                        "titulo","codigo","nombre","descripcio","fecha_ini","fecha_fin","importe","tipocuota","fecha",
                        "serie","documento","csb","ctabanco"
                    };
                }
                else
                {
                    toColumns = new List<string>
                    {
                        "titulo","codigo","nombre","descripcio","fecha_ini","fecha_fin","importe","tipocuota","fecha",
                        "serie","documento"
                    };
                }

                return toColumns;
            }
        }
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            foreach (DataColumn dc in _Resultados.Columns)
            {
                if (dc.ColumnName.ToString().Trim() == "importe") { dc.ExtendedProperties.Add("Mascara", _Mascara_Importe); }
            }

            base._SetColumnMasks();
        }
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Establecemos los valores de los controles
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // toControlsFiltros is used without a null check, even though its parameter defaults
            // to null.
            if (asesorcontable)
            {
                // Estos campos no los utiliza así que se ocutlan para que no se vean
                if (toControlsFiltros.ContainsKey("txtRutaDesdeHasta")) (toControlsFiltros["txtRutaDesdeHasta"] as Control).Visible = false;
                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta")) (toControlsFiltros["txtVendedorDesdeHasta"] as Control).Visible = false;
            }

            // Date filtering is turned off in both date controls. fecha_ini and fecha_fin are
            // filtered by this class itself in _DataTable.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta")) (toControlsFiltros["txtFechaDesdeHasta"] as txtFechaDesdeHasta)._Desactivar_Filtrado();
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1")) (toControlsFiltros["txtFechaDesdeHasta1"] as txtFechaDesdeHasta)._Desactivar_Filtrado();

        }
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps
        {
            get
            {
                // The map button is offered only when the global variable wl_googlemaps is true.
                if (Convert.ToBoolean(EW.EW_GLOBAL._GetVariable("wl_googlemaps")))
                    return new Dictionary<string, string> { { "Cuotas", "Google Maps" } };
                else
                    return base._NavigateButtonsGoogleMaps;
            }
        }
        /// <summary>
        /// Esta función es opcional.
        /// Permite transformar los datos de un datatable antes de su explotación en GoogleMaps
        /// </summary>
        /// <param name="tdtDatosAuxi">Datos del datatable del listado, los campos serán los de _ReportColumns</param>
        /// <param name="tcCPEmpresa">Código postal de la empresa, este dato se puede utilizar para informar los campos vacíos</param>
        /// <param name="tcPOEmpresa">Población de la empresa, este dato se puede utilizar para informar los campos vacíos</param>
        public override DataTable _GoogleMaps_TransformarDatos(DataTable tdtDatosAuxi, string tcCPEmpresa, string tcPOEmpresa)
        {
            DataTable ldtDatosAuxi = tdtDatosAuxi;
            // Eliminamos si vinieran las filas que no tienen ningún código.
            // Se mantendrán solo las filas que tienen un código para ser procesadas. 
            if (ldtDatosAuxi.Rows.Count > 0)
            {
                // Rows with an empty or whitespace "codigo" are dropped before the postal-code
                // totals. The count check is there because CopyToDataTable throws when no row
                // passes the filter, so an empty input table is left as it is.
                ldtDatosAuxi = ldtDatosAuxi.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("codigo"))).CopyToDataTable();
            }

            // A blank postal code or town falls back to the company's own, so those fees are still
            // plotted. For example, a client with codpos "" and town "" is counted under the
            // company's postal code and town.
            ldtDatosAuxi = ldtDatosAuxi.AsEnumerable().AsParallel().Select(c => new
            {
                importe = c.Field<decimal>("importe"),
                codpos = (c.Field<string>("codpos") ?? "").Trim() != "" ? c.Field<string>("codpos") : tcCPEmpresa,
                poblacion = (c.Field<string>("poblacion") ?? "").Trim() != "" ? c.Field<string>("poblacion") : tcPOEmpresa,
            })
            .__CopyToDataTable();

            // Rows whose postal code is still blank after the fallback are left out. The rest are
            // summed per postal code and town pair. For example, two rows 28001/Madrid with
            // importe 30 and 45 become one row with importe 75.
            ldtDatosAuxi = ldtDatosAuxi.AsEnumerable().AsParallel().Where(c => c.Field<string>("codpos").Trim() != "")
                .GroupBy(
                    c => new
                    {
                        codpos = c.Field<string>("codpos"),
                        poblacion = c.Field<string>("poblacion")
                    }
                )
                .Select(g => new
                {
                    codpos = g.Key.codpos,
                    poblacion = g.Key.poblacion,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                })
                .OrderBy(c => c.codpos)
                .ThenBy(c => c.poblacion)
                .__CopyToDataTable();

            return ldtDatosAuxi;
        }
        /// <summary>
        /// Esta función es opcional.
        /// Permite obtener la coordenada gps de un código postal y devuelve un DataTable transformado
        /// </summary>
        /// <param name="tdtCodPos">Datos de las coordenadas gps por código postal</param>
        /// <param name="tdtResultadosAuxi">Datos del datatable del listado, los campos serán los de _ReportColumns</param>
        public override DataTable _GoogleMaps_ObtenerCoordenadasGPS(DataTable tdtCodPos, DataTable tdtResultadosAuxi)
        {
            // This is a left join on the trimmed postal code. A postal code with no match in
            // tdtCodPos is kept, with empty latitude and longitude, instead of being dropped. The
            // "total" column read here must already be in tdtResultadosAuxi. The method that
            // builds the data above produces "importe", not "total".
            return tdtResultadosAuxi.AsEnumerable().AsParallel()
                .GroupJoin(tdtCodPos.AsEnumerable().AsParallel(),
                v => new { codpostal = v.Field<string>("codpos").Trim() },
                cp => new { codpostal = cp.Field<string>("codigo").Trim() },
                (v, cpostales) => new { v, cpostales })
                .SelectMany(a => a.cpostales.DefaultIfEmpty(),
                (a, itemcpostal) => new
                {
                    codpos = a.v.Field<string>("codpos"),
                    poblacion = a.v.Field<string>("poblacion"),
                    total = a.v.Field<decimal>("total"),
                    latitud = itemcpostal != null ? itemcpostal.Field<string>("lati") : "",
                    longitud = itemcpostal != null ? itemcpostal.Field<string>("longi") : "",
                })
                .OrderBy(c => c.codpos).ThenBy(c => c.poblacion).__CopyToDataTable();
        }
        /// <summary>
        /// Esta función es opcional.
        /// Permite realizar los cálculos sobre el punto de marcador en el mapa
        /// </summary>
        /// <param name="toPoint">Punto a personalizar con los datos del valor</param>
        /// <param name="tnTotal">Valor total a incluir en la etiqueta del punto</param>
        public override void _GoogleMaps_PersonalizarPunto(brinoria.listados.Clases.GoogleMaps.Point toPoint, decimal tnTotal)
        {
            // The label and the colour both come from _Valor, not from tnTotal. The bands are 0–20
            // red, over 20 up to 50 orange, over 50 up to 100 yellow, and over 100 green. Each
            // limit value falls in the lower band, so 20 is red and 50 is orange. The legend
            // returned by _GoogleMaps_Leyenda shows these same four bands, so the two need to
            // change together.
            toPoint._Etiqueta = string.Format("Clientes: {0}", toPoint._Valor);
            if (toPoint._Valor <= 20)
            {
                toPoint._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Red;
            }
            else if (toPoint._Valor > 20 && toPoint._Valor <= 50)
            {
                toPoint._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Orange;
            }
            else if (toPoint._Valor > 50 && toPoint._Valor <= 100)
            {
                toPoint._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Yellow;
            }
            else if (toPoint._Valor > 100)
            {
                toPoint._ColorMarcador = brinoria.listados.Clases.GoogleMaps.ColorMarcador.Green;
            }
        }
        /// <summary>
        /// Esta función es opcional.
        /// Permite informar la leyenda que aparece en el mapa. Su ventaja es que es independiente de la página que se cargue,
        /// podríamos tener una página solo para  mostrar la leyenda dinámicamente.
        /// </summary>
        /// <returns>Un string con el código html de la página de la leyenda</returns>
        public override string _GoogleMaps_Leyenda()
        {
            string lcLeyenda = string.Empty;
            return
                @"<html>" +
                @"	</body>" +
                @"		<style>" +
                @"			.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }" +
                @"			.Recuadro { float:left; width: 15px; height: 15px; }" +
                @"		</style>" +
                @"		<div style='font-family: Arial; font-size: 14px; text-align: center;'>" +
                @"			<div class='FloatPadding'>Importe cuotas:&nbsp;&nbsp;&nbsp;</div>" +
                @"			<div style='float: left;'>" +
                @"				<div class='Recuadro' style='background-color: red;'></div>" +
                @"				<div class='FloatPadding'>de 0 a 20&nbsp;&nbsp;&nbsp;</div>" +
                @"			</div>    " +
                @"			<div style='float: left;'>" +
                @"				<div class='Recuadro' style='background-color: orange;'></div>" +
                @"				<div class='FloatPadding'>de 20 a 50&nbsp;&nbsp;&nbsp;</div>" +
                @"			</div>" +
                @"			<div style='float: left;'>" +
                @"				<div class='Recuadro' style='background-color: yellow;'></div>" +
                @"				<div class='FloatPadding'>de 50 a 100&nbsp;&nbsp;&nbsp;</div>" +
                @"			</div>" +
                @"			<div style='float: left;'>" +
                @"				<div class='Recuadro' style='background-color: Green;'></div>" +
                @"				<div class='FloatPadding'>m&aacute;s de 100&nbsp;&nbsp;&nbsp;</div>" +
                @"			</div>" +
                @"		</div>" +
            @"	</body>" +
                @"</html>";
        }
        /// <summary>
        /// Consulta SQL o DATOS del listado
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtDatatable = new DataTable();
            string lcSQL = string.Empty;

            // These two options have to be read before the filters and queries are built.
            // _ReportFile, _ReportColumns and the column captions and widths all depend on them
            // too.
            _lMostrarDatos = _Opcion_Logico("lMostrardatosbancar");
            _nOrden = _Opcion_Entero("nClienteConceptoco");

            _cFiltros = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo");
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "cli", "vendedor", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "cli", "ruta", _Operador_Condicional.And, false);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.ConceptoCuota, "cuo", "concepto");
            _cFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "cuo", "fecha_ini");
            // The "1" suffix points to the second date range control, which filters fecha_fin. The
            // first control filters fecha_ini.
            _cFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha.ToString() + "1", "cuo", "fecha_fin");

            // Condiciones adicionales de filtrado
            _Condiciones_Filtros();

            // Datos de la consulta
            if (_lMostrarDatos)
            {
                ldtDatatable = _Con_Datos_Bancarios();
            }
            else
            {
                ldtDatatable = _Sin_Datos_Bancarios();
            }

            // When there are no rows, the delivery-note query and the grouping are skipped.
            if (ldtDatatable.Rows.Count == 0) return ldtDatatable;

            //Transformación de datos y orden
            ldtDatatable = _Preparar_Listado(ldtDatatable);
            
            return ldtDatatable;
        }
        private void _Condiciones_Filtros()
        {
            // Option 0 keeps fees that are current today: they started on or before today and
            // their end date is today or later, or empty. Option 1 keeps the exact opposite. Any
            // other value adds no date condition.
            switch (_Opcion_Entero("nVigentesNovigente"))
            {
                case 0:
                    _cFiltros += "AND ((Cuo.Fecha_Fin >= [master].dbo.date() OR (cuo.fecha_fin) is null) AND Cuo.Fecha_Ini <= [master].dbo.date()) ";
                    break;
                case 1:
                    _cFiltros += "AND NOT ((Cuo.Fecha_Fin >= [master].dbo.date() OR (cuo.fecha_fin) is null) AND Cuo.Fecha_Ini <= [master].dbo.date()) ";
                    break;
                default:
                    break;
            }
        }
        private DataTable _Preparar_Listado(DataTable ldtDatatable)
        {
            // The fee rows are left-joined to their latest delivery note on client, fee code and
            // line. A fee with no delivery note keeps its row, with a null fecha, empty serie and
            // documento, and ejercicio 0. _Navigate uses an empty serie to open the payment
            // forecast instead of the delivery note.
            DataTable ldtAlbaranes = _Albaranes_Cuotas();
            // Añadimos la última fecha del albarán mediante una unión por la izquierda
            var ldtMapped = (from a in ldtDatatable.AsEnumerable()
                         join b in ldtAlbaranes.AsEnumerable() on new { codigo = a.Field<string>("codigo"), cuota = a.Field<string>("cuota"), linea = a.Field<int>("linea") }
                         equals new { codigo = b.Field<string>("cliente"), cuota = b.Field<string>("cuota"), linea = b.Field<int>("linea") } into leftJoin
                         from b in leftJoin.DefaultIfEmpty()
                         select new
                         {
                             // "codigo" and "nombre" start out empty and are filled in the loop
                             // below, depending on the grouping. With _nOrden 0 they hold the fee;
                             // with 1 they hold the client. With any other value they stay empty.
                             codigo = "",
                             nombre = "",
                             cliente = a.Field<string>("codigo"),
                             nombre_cliente = a.Field<string>("nombre"),
                             cuota = a.Field<string>("cuota"),
                             nombre_cuota = a.Field<string>("concepto"),
                             descripcio = a.Field<string>("descripcio"),
                             linea = a.Field<int>("linea"),
                             fecha_ini = a.Field<DateTime?>("fecha_ini"),
                             fecha_fin = a.Field<DateTime?>("fecha_fin"),
                             importe = a.Field<decimal>("importe"),
                             tipo = a.Field<int>("tipo"),
                             tipocuota = a.Field<string>("tipocuota"),
                             csb = a.Field<bool>("csb"),
                             tipocta = a.Field<string>("tipocta"),
                             iban = a.Field<string>("iban"),
                             cuentaiban = a.Field<string>("cuentaiban"),
                             ctabanco = a.Field<string>("ctabanco"),
                             txt_codpos = a.Field<string>("codpos"),
                             txt_poblacion = a.Field<string>("poblacion"),
                             fecha = b == null ? (DateTime?)null : b.Field<DateTime>("fecha"),
                             serie = b == null ? string.Empty : b.Field<string>("serie"),
                             documento = b == null ? string.Empty : b.Field<string>("documento"),
                             ejercicio = b == null ? 0 : b.Field<int>("ejercicio")
                         }).__CopyToDataTable();

            foreach (DataRow dr in ldtMapped.Rows)
            {
                // The numeric type is turned into its text label only here, because both queries
                // return tipocuota as ''.
                dr["tipocuota"] = _Obtener_Tipo(Convert.ToInt32(dr["tipo"]));
                // The account is formatted only when bank details are shown. Otherwise ctabanco
                // stays as the '' returned by _Sin_Datos_Bancarios.
                if (_lMostrarDatos)
                    dr["ctabanco"] = brinoria.functions.FUNCTIONS._Formatear_Cuenta_Bancaria(Convert.ToString(dr["tipocta"]), Convert.ToString(dr["iban"]), Convert.ToString(dr["cuentaiban"]));
                switch (_nOrden)
                {
                    case 0:
                        dr["codigo"] = Convert.ToString(dr["cuota"]);
                        dr["nombre"] = Convert.ToString(dr["nombre_cuota"]);
                        break;
                    case 1:
                        dr["codigo"] = Convert.ToString(dr["cliente"]);
                        dr["nombre"] = Convert.ToString(dr["nombre_cliente"]);
                        break;
                    default:
                        break;
                }
            }
            // Only "importe" is totalled in each group.
            List<string> lcSummary = new List<string> { "importe" };
            List<string> lcClave;
            List<string> lcdescripcion;
            switch (_nOrden)
            {
                case 0:
                    lcClave = new List<string> { "cliente" };
                    lcdescripcion = new List<string> { "nombre_cliente" };
                    // The sort has to match the grouping key given to __Agrupar. Sorting by client
                    // first and then by fee keeps each client's rows together under a single
                    // heading.
                    ldtMapped.DefaultView.Sort = " cliente ASC, cuota ASC ";
                    break;
                case 1:
                    lcClave = new List<string> { "cuota" };
                    lcdescripcion = new List<string> { "nombre_cuota" };
                    ldtMapped.DefaultView.Sort = " cuota ASC, cliente ASC ";
                    break;
                default:
                    lcClave = new List<string>();
                    lcdescripcion = new List<string>();
                    break;
            }

            // ToTable makes the DefaultView sort order concrete. Without it, __Agrupar would get
            // the rows in their unsorted order.
            ldtMapped = ldtMapped.DefaultView.ToTable();

            //'lcSummary 
            //'    Los campos para realizar la agrupación con sumatorio (nº de decimales del importe de cada campo)
            //'_Agrupar(ByVal _sourceTable As DataTable, ByVal _clave() As String, ByVal _summary() As String, Optional ByVal _FilterCol As Boolean = False, Optional ByVal _FilterColFinal As String = "titulo", Optional ByVal _RowTotals As Boolean = False, Optional ByVal _Titulo_RowTotales As String = "titulo", Optional ByVal _Desglose As String = "")
            //'    _FilterCol Si queremos que si solo aparezcan líneas cuyo campo A+ B+ C... NO este vacio (empty) hay que mandar TRUE 
            //'    _FilterColFinal Indicamos el campo a utilizar para nuestro FilterColFinal
            //'    _RowTotals Si queremos incluir una línea total con todos los sumatorios establecidos
            //'    _Titulo_RowTotales En nuestra fila Totales, indicar en el campo la palabra que tendrá
            //'    _Desglose Si queremos totalizar por una clave diferente a la principal, ejemplo: Tenemos divisiones y Series, queremos que en la línea total aparezca el nombre Serie Total, pero que vuelva a totalizar por Divisiones, etc.
            ldtMapped = Clases.ExtensionesListados.__Agrupar(ldtMapped, lcClave, lcdescripcion, lcSummary, true, "titulo");
            return ldtMapped;
        }
        private DataTable _Con_Datos_Bancarios()
        {
            DataTable ldtDatatable = new DataTable();
            string lcSQL = string.Empty;
            lcSQL =
            "SELECT cli.codigo, cli.nombre, con.codigo as cuota, cuo.linea, con.nombre as concepto, cuo.descripcio," +
            "cuo.fecha_ini, " +
            "cuo.fecha_fin, cuo.importe, cuo.tipo,  '' as tipocuota, cli.codpost as codpos, cli.poblacion, " +
                "cli.csb, b.tipocta, b.iban, b.cuentaiban, '' as ctabanco " +
                " FROM (((" +
                brinoria.db.DB.SQLDatabase("COMUNES", "Cuotas") + " cuo "
                + " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "Clientes") + " cli on cuo.cliente = cli.codigo ) "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "Concep") + " con on cuo.concepto = con.codigo) "
                + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "Banc_cli") + " b ON b.Cliente = cli.Codigo and b.orden = 1 ) "
                + " WHERE " + EW.EW_GLOBAL._Consolida("cuo.Empresa") + this._cFiltros +"";

            brinoria.db.DB.SQLExec(lcSQL, ref ldtDatatable);
            
            return ldtDatatable;
        }
        private DataTable _Sin_Datos_Bancarios()
        {
            DataTable ldtDatatable = new DataTable();
            string lcSQL = string.Empty;
            lcSQL =
            "SELECT cli.codigo, cli.nombre, con.codigo as cuota, cuo.linea, con.nombre as concepto, cuo.descripcio," +
            "cuo.fecha_ini, cuo.fecha_fin, cuo.importe, cuo.tipo, '' as tipocuota, cli.codpost as codpos, cli.poblacion, " +
            "cast(0 as bit) as csb, '' as tipocta, '' as iban, '' as cuentaiban, '' as ctabanco " +
                "FROM ((" +
                brinoria.db.DB.SQLDatabase("COMUNES", "Cuotas") + " cuo " +
                "INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "Clientes") + " cli on cuo.cliente = cli.codigo ) " +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "Concep") + " con on cuo.concepto = con.codigo) " +
                " WHERE " + EW.EW_GLOBAL._Consolida("cuo.Empresa") + this._cFiltros+ "";

            brinoria.db.DB.SQLExec(lcSQL, ref ldtDatatable);
            
            return ldtDatatable;
        }
        private DataTable _Albaranes_Cuotas()
        {
            DataTable ldtDatatable = new DataTable();
            // There is one row per client, fee and line, taken from its latest delivery note, so
            // the serie, documento and fecha come from the same delivery note. The client filter
            // uses the same range as the main query, so the join does not load notes for clients
            // outside that range.
            string lcSQL = @"SELECT x.cliente,x.cuota,x.linea,x.documento,x.serie,x.fecha,x.ejercicio FROM (" +
                           "SELECT cu.cliente,cu.cuota,cu.linea,cu.albaran as documento,cu.letra as serie,cu.fecha as fecha, YEAR(cu.fecha) as ejercicio, " +
                           "ROW_NUMBER() OVER (PARTITION BY cu.cliente,cu.cuota,cu.linea ORDER BY cu.fecha DESC, cu.letra DESC, cu.albaran DESC) as rn " +
                           " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "cuo_alb") + " cu " +
                           " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "c_albven") + " c ON c.empresa = cu.empresa AND c.numero = cu.albaran AND c.letra = cu.letra " +
                           " WHERE " + EW.EW_GLOBAL._Consolida("cu.Empresa")+ _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cu", "cliente")+
                           ") x WHERE x.rn = 1 ";
            brinoria.db.DB.SQLExec(lcSQL, ref ldtDatatable);

            // Returning early avoids running __CopyToDataTable on an empty sequence. The empty
            // table it returns still has the columns from the query.
            if (ldtDatatable.Rows.Count ==0)return ldtDatatable;

            // This regrouping repeats the per-key selection already done in SQL. For each key the result
            // has the same values as the SQL rows.
            var ldtAlbaranes = ldtDatatable.AsEnumerable()
                .GroupBy(item => new
                    {
                        cliente = item.Field<string>("cliente"),
                        cuota = item.Field<string>("cuota"),
                        linea = item.Field<int>("linea")
                    }
                )
                .Select(g => new
                {
                    cliente = g.Key.cliente,
                    cuota= g.Key.cuota,
                    linea=g.Key.linea,
                    serie = g.Max(x =>x.Field<string>("serie")),
                    documento = g.Max(x =>x.Field<string>("documento")),
                    fecha = g.Max(x =>x.Field<DateTime>("fecha")),
                    ejercicio = g.Max(x =>x.Field<int>("ejercicio"))

                }).__CopyToDataTable();
            // Sorting by date descending does not change the join result, because each key appears
            // only once.
            ldtAlbaranes.DefaultView.Sort = " fecha DESC ";
            return ldtAlbaranes.DefaultView.ToTable();
            
        }
        /// <summary>
        /// Type codes 1 to 5 map to their labels. Any other code gives an empty string.
        /// </summary>
        private string _Obtener_Tipo(int tnTipo)
        {
            string lcTipo = string.Empty;
            switch (tnTipo)
            {
                case 1:
                    lcTipo = "Mensual";
                    break;
                case 2:
                    lcTipo = "Bimensual";
                    break;
                case 3:
                    lcTipo = "Trimestral";
                    break;
                case 4:
                    lcTipo = "Semestral";
                    break;
                case 5:
                    lcTipo = "Otros";
                    break;
                default:
                    break;
            }
            return lcTipo;
        }
        public CuotasVigentes() { }

    }
}
