#region Imports

using CallaBex.S50.ValidationsAttribute;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using System.Reflection.Emit;

#endregion Imports
namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
	public class AlbaranesProduccion : brinoria.listados.Clases.Listados
	{

		#region Propiedades
		private int _nAcabadosPendientes = 0;
		private int _nAproduciragrupado = 0;
		// ''' <summary>
		// ''' Para la navegación a entidades del listado, vendrá la clave de navegación técnica (varchar) y el
		// ''' texto rotulado delexplorador en su idioma.
		// ''' El usuario puede deshabilitar cualquier tipo de entidad ocultando las línes de código de abajo
		// ''' de la entidad correspondiente
		// ''' </summary>
		// ''' <returns></returns>
		// ''' <remarks></remarks>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				var loReturn = new Dictionary<string, string>();
				loReturn.Add(Pantalla.Produccion.ToString(), "&Ver albarán de producción");
				loReturn.Add(Pantalla.Articulo.ToString(), "Ver artículo");
				return loReturn;

			}
		}
		// """' <summary>
		// ''' Nombre del reporte a mostrar. Está relacionada con la opción. Si el nombre del reporte depende 
		// ''' de alguna selección de una opción, se puede hacer forzando el valor dentro de ésta propiedad,
		// ''' haciendo referencia a la clase de la opción o directamente obteniendo el valor del argumento
		// ''' mediante la función _Feature_Value o _Opcion_Value (obsoleta).
		// ''' </summary>
		// ''' <returns>Nombre del reporte de EW a mostrar.</returns>
		public override string _ReportFile
		{
			get
			{
				_nAproduciragrupado = _Opcion_Entero("nAproduciragrupado", 0);
				switch (_nAproduciragrupado)
				{

					case 0:
					case 1:
						{
							// Values 0 and 1 share the same report; any value outside 0 to 2 also
							// falls back to it.
							return "list_albaranesproduccion.opc1.report";
						}

					case 2:
						{
							return "list_albaranesproduccion.opc2.report";
						}
				}
				return "list_albaranesproduccion.opc1.report";
			}
		}

		
		// ''' <summary>
		// ''' Lista de nombres de columnas a mostrar del report.
		// ''' Para cada columna del Informe se le puede poner un alias en idioma pasándolo en el diccionario
		// '''
		// ''' Si se desea traducir todos los campos del informe el bucle se ha de realizar del siguiente modo
		// ''' que retornará un text robusto por si no hubiera columna en el Informe:
		// '''
		// ''' For Each loColumn As String In _ReportColumns
		// '''   toColumnsCaption.Add(_Column_Report(loColumn), loColumn)
		// ''' Next
		// '''
		// ''' </summary>
		// ''' <returns>Lista de campos/columnas a mostrar en el report</returns>
		// 
		public override List<string> _ReportColumns
		{
			set
			{
				base._ReportColumns = value;
			}

			get
			{
				List<string> loReturn;
				_dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();               // Definición de los origenes de datos
				_dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_PROD", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
				_dicDefEntidades.Add("almacen", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion= "", _Empresa = false });
				// Totals by article show the grouped title in place of documento-level article
				// columns, and articulo is not registered as a navigable entity in that layout.
				if (_nAproduciragrupado == 2)
				{
					loReturn = new List<string>() { "titulo", "documento", "fecha", "almacen", "unidades", "peso" };
				}
				else
				{
					_dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					loReturn = new List<string>() { "documento", "fecha" };
					// The finish date column is hidden only when listing pending documents, since
					// those have none.
					if (_nAcabadosPendientes != 1)
					{

						loReturn.Add("f_acabado");
					}
					loReturn.Add("articulo");
					loReturn.Add("nombre_articulo");
					loReturn.Add("almacen");
					loReturn.Add("unidades");
					loReturn.Add("peso");

				}
				return loReturn;
			}

		}

		// ''' <summary>
		// ''' Traduce las columnas del informe y las agrupaciones.
		// ''' Override opcional, no es necesario, si no se define, cojerá una serie de traducciones @Defecto
		// ''' </summary>
		// ''' <param name="toColumnTranslate">Diccionario con el texto original y el traducido</param>
		// ''' <remarks></remarks>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{

			// Any dictionary passed in is replaced, so only these two captions are overridden and
			// the rest fall back to the base defaults.
			tldTranslate = new Dictionary<string, string>()
			{
				{ "f_acabado", "Fecha acabado" },
				{ "titulo", "Artículo" }
			};

			base._SetColumnCaptions(tldTranslate);


		}



		// ''' <summary>
		// ''' Establece Valores por defecto de la opción y filtro en el momento de pasar al reporte.
		// ''' </summary>
		// ''' <param name="toControlsFiltros">Lista de los controles habilitados de la pantalla de filtros</param>
		// ''' <param name="toControlsOpciones">Lista de los controles habilitados de la pantalla de opciones</param>
		// ''' <remarks></remarks>        
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
												Dictionary<string, object> toControlsOpciones = null)
		{
			// toControlsOpciones must not be null here; index 1 of the combo is selected as the
			// starting value.
			if (toControlsOpciones.ContainsKey("cmbAcabadosPendiente"))
			{
				((ewcombobox)toControlsOpciones["cmbAcabadosPendiente"]).SelectedIndex = 1;
			}
		}


		// ''' <summary>
		// ''' Conjunto de Datos Sql. El proyecto de módulo ya contempla los datos del usuario y saberes del sistema _Opcion_Valor
		// ''' </summary>
		// ''' <returns>la tabla Datos filtrados y manipulados </returns>
		public override DataTable _DataTable()
		{
			DataTable loDatos = new DataTable();
			// The grouping and acabado options are read here, not in the getters, and
			// _ReportColumns and establecerFiltros depend on these fields; _ReportFile reloads the
			// grouping but _ReportColumns uses whatever value was last stored, so this must run
			// before the column list is built.
			_nAcabadosPendientes = _Opcion_Entero("nAcabadosPendiente", 0);
			_nAproduciragrupado = _Opcion_Entero("nAproduciragrupado", 0);

			establecerFiltros();
			switch (_nAproduciragrupado)
			{
				case 0:
				default:
					// Un registro por albarán
					{
						loDatos = datosCabecera();
						// Each document comes back as a single header row, so grouping by empresa
						// and documento mostly collapses duplicates across consolidated rows; Max
						// keeps one value per field, and f_acabado is read as nullable because
						// pending documents have no finish date.
						loDatos = ExtensionesListados.__CopyToDataTable(loDatos.AsEnumerable()
							.GroupBy(detalle => new { empresa = detalle.Field<string>("empresa"), documento = detalle.Field<string>("documento") })
							.Select(g => new
							{
								empresa = g.Key.empresa,
								documento = g.Key.documento,
								fecha = g.Max(max => max.Field<DateTime>("fecha")),
								f_acabado = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("f_acabado")),
								articulo = g.Max(max => max.Field<string>("articulo")),
								nombre_articulo = g.Max(max => max.Field<string>("nombre_articulo")),
								almacen = g.Max(max => max.Field<string>("almacen")),
								unidades = g.Max(max => max.Field<decimal>("unidades")),
								peso = g.Max(max => max.Field<decimal>("peso"))
							})
							.OrderBy(c => c.empresa)
							.ThenBy(d => d.documento)
							.ThenBy(e => e.fecha));
						break;
					}
				case 1:
					// Albaranes y detalles
					{
						// En el caso de "Producción de la que participa", obtenemos la cabecera de aquellos albaranes también están en las líneas.
						// pero estaan incluidos en el filtro
						loDatos = datosCabecera();
						// Header rows carry tipo 'C' and bold 1, line rows tipo 'L' and bold 0, so
						// after the union the sort on tipo puts each header before its lines
						// within the same fecha, empresa and documento.
						DataTable loLineas = datosDetalle() ;
						DBfunctions.SQLUnionDatatable(ref loDatos, loLineas);

						// The sort goes through DefaultView and ToTable because the union result
						// keeps its insertion order; ToTable gives a new table in the sorted
						// order.
						loDatos.DefaultView.Sort = " fecha ASC, empresa ASC, documento ASC, tipo ASC ";
						loDatos = loDatos.DefaultView.ToTable();

						break;
					}
					// Por artículos
				case 2:
					{
						// Totals by article use only line rows, so unidades and peso are summed
						// from d.salida and d.peso per d.articulo.
						loDatos = datosDetalle();
						loDatos = ExtensionesListados.__Agrupar(loDatos, "articulo", "articulo", new List<string>() { "unidades", "peso" }, false, true, true);
						break;
					}
			}

			return loDatos;

		}
		string _cFiltro = string.Empty;
		private void establecerFiltros()
		{
			string filtroFechaCabecera = string.Empty;
			string linea = string.Empty;
			_cFiltro = string.Empty;
			// 0 means finished only and filters on the finish date, 1 means pending only and
			// filters on the creation date, and any other value combines both branches with OR.
			switch (_nAcabadosPendientes)
			{
				case 0:
					{
						_cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "f_acabado", _Operador_Condicional.And);
						_cFiltro += " AND c.acabado = 1 ";
						break;
					}
				case 1:
					{
						_cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
						_cFiltro += " AND c.acabado = 0 ";
						break;
					}
				default:
					{
						// Se ha seleccionado ambos.
						filtroFechaCabecera = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "f_acabado", _Operador_Condicional.And);
						// The OR is only added when the first branch produced a date condition;
						// with no date filters _cFiltro stays empty and both finished and pending
						// documents pass.
						if (!string.IsNullOrWhiteSpace(filtroFechaCabecera))
						{
							// _Filtro_Fecha returns text starting with AND, so it is appended
							// right after the acabado test inside the parentheses.
							_cFiltro = _cFiltro + " ( c.acabado = 1 " + filtroFechaCabecera + " ) ";
							linea = " OR ";
						}
						filtroFechaCabecera = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
						if (!string.IsNullOrWhiteSpace(filtroFechaCabecera))
						{
							_cFiltro = _cFiltro + linea + " ( c.acabado = 0 " + filtroFechaCabecera + " ) ";

						}
						if (!string.IsNullOrWhiteSpace(_cFiltro))
						{
							// La hemos metido y la encapsulamos
							_cFiltro = " AND ( " + _cFiltro + " ) ";
						}
						break;
					}
			}

			// Totals by article filter warehouse, article, size and colour on the line alias d,
			// while the other layouts filter on the header alias c; the same _cFiltro is used by
			// both queries.
			switch (_nAproduciragrupado)
			{

				case 0:
				case 1:
					{
						// Cabecera y detalle:
						// ALMACEN
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And);
						// ARTICULOS
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "c", "talla");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "color");
						break;
					}

				case 2:
					{
						// Detalle:
						// ALMACEN
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And);
						// ARTICULOS
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color");
						break;
					}

				default:
					{
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And);
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "c", "talla");
						_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "color");
						break;
					}
			}
			// Family, subfamily and brand use alias a, which datosCabecera joins on c.articulo and
			// datosDetalle joins on d.articulo only when grouped by article, so these filters
			// follow the header article otherwise.
			_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
			_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
			_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
			// Otros filtros
			// ARTICULOS
			_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Referencia, "c", "referencia", _Operador_Condicional.And, true);
			_cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra");
		}

		private DataTable datosDetalle()
		{    // Recogemos lineas
			DataTable loDatos = new DataTable();		
			string filtro = string.Empty;
			DB.SQLExec(@"SELECT 'L' AS tipo, d.acabado" +
				",c.empresa as empresa, c.numero as documento" +
				", c.fecha, c.f_acabado, d.articulo, COALESCE(b.nombre,'') AS nombre_articulo " +
				",  d.almacen, d.salida as unidades, d.peso, cast(0 as bit) as bold " +
				" FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " as c " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + $" as d ON c.numero = d.numero AND c.EMPRESA = d.EMPRESA LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " as a ON " +
				(_nAproduciragrupado == 2 ? " d.articulo = a.codigo " : " c.articulo = a.codigo ") +
				" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " as b ON d.articulo = b.codigo " +
				"WHERE " + EW_GLOBAL._Consolida("c.empresa") + _cFiltro + " ORDER BY d.articulo, c.numero ", ref loDatos, 0);
			return loDatos;
		}
		private DataTable datosCabecera()
		{
			string lcfiltroCabecera = string.Empty;
			DataTable loDatos = new DataTable(); 
			DB.SQLExec(@"SELECT 'C' AS tipo, c.acabado" +
			", c.empresa as empresa, c.numero as documento" +
			", c.fecha, c.f_acabado, c.articulo, COALESCE(a.nombre,'') AS nombre_articulo " +
			",  c.almacen, c.entrada as unidades, c.peso, cast(1 as bit) as bold " +
			" FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " as c LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " as a ON c.articulo = a.codigo " +
			"WHERE " + EW_GLOBAL._Consolida("c.empresa") + _cFiltro + "ORDER BY c.fecha, c.numero", ref loDatos, 0);
			return loDatos;
		}


		public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
		{
			// Navigation needs a selected row; each target is opened only when its column exists
			// and holds a non-blank value, so a totals row without documento cannot open a
			// document.
			if (trRowList == null) return;

			string cArticulo = string.Empty;
			string cNumero = string.Empty;
			if (tcKeyNavigate == Pantalla.Produccion.ToString())
			{
				if (trRowList.Table.Columns.Contains("documento"))
				{
					cNumero = Convert.ToString(trRowList["documento"]);
				}

				if (!String.IsNullOrWhiteSpace(cNumero))
				{
					_Navegar(Pantalla.Produccion, new List<string>() { cNumero });
				}
			}

			if (tcKeyNavigate == Pantalla.Articulo.ToString())
			{
				if (trRowList.Table.Columns.Contains("articulo"))
				{
					cArticulo = Convert.ToString(trRowList["articulo"]);
				}

				if (!String.IsNullOrWhiteSpace(cArticulo))
				{
					_Navegar(Pantalla.Articulo, new List<string>() { cArticulo });
				}
			}
		}

		#endregion Metodos Publicos
	}

}
