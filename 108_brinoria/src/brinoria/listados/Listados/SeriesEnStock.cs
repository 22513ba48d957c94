/*
 * Builds a stock report of serial-numbered purchase lines from the compras table at one of three
 * detail levels: family cost totals, per-article unit counts with average cost, or one row per
 * serial. Each level can optionally be grouped by supplier. _DataTable reads the options
 * nFamiliaArticuloSe and lAgruparporproveedo, assembles a SELECT list with a matching GROUP BY,
 * appends the user filters, runs the query through DB.SQLExec and, when grouping by supplier,
 * reshapes the rows with ExtensionesListados.__Agrupar. _ReportColumns, _ReportFile and
 * _SetColumnCaptions read the same two options, so the column list, report layout and captions
 * follow the query. _NavigateButtons and _Navigate let a row open the article or serial screen,
 * and the _lTorbetro flag hides the supplier parts.
 */
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
	/// <summary>Series en stock.</summary>
	public class SeriesEnStock: brinoria.listados.Clases.Listados
	{
		/// <summary>Obtiene un DataTable con los datos de los registros a presentar en el listado.</summary>
		public override System.Data.DataTable _DataTable()
		{
			System.Data.DataTable loTabla = new System.Data.DataTable();
			string tcSQL = string.Empty;
			string tcTemp = string.Empty;
			string tcFiltro = string.Empty;
			eTipoFuncionamiento eTipo = eTipoFuncionamiento.Familia;
			/* Parámetros Opciones listado */
			object toOpcion =null;
			// When the key is absent, TryGetValue leaves toOpcion null and eTipo stays Familia. A
			// present value may be a number or a name, and it is formatted to trimmed lowercase
			// text: 1 or "Articulo" gives Articulo, and any unrecognised text such as "5" falls
			// through to Serie.
			_Opciones.TryGetValue("nFamiliaArticuloSe",out toOpcion);
			if (toOpcion != null)
			{ 
				String tcFamiliaArticuloSerie = string.Format ("{0}",toOpcion).ToLower().Trim();
				toOpcion=null;
				switch (tcFamiliaArticuloSerie.Trim().ToLower())
				{ 
					case"0":
					case"familia":
						eTipo=eTipoFuncionamiento.Familia;
						break;
					case "1":
					case "articulo":
						eTipo=eTipoFuncionamiento.Articulo;
						break;
					case "2":
					case "serie":
					default:
						eTipo=eTipoFuncionamiento.Serie;
						break;
				}
			}
			Boolean tbAgruparPorProveedor=false;
			// Only the text "true" (trimmed, any case) turns grouping on; a boxed bool true
			// formats as "True" and matches, while "1" or any other value leaves it false.
			_Opciones.TryGetValue("lAgruparporproveedo",out toOpcion);
			if (toOpcion != null)
			{ 
				String tljAgruparPorProveedor = string.Format ("{0}",toOpcion).ToLower().Trim();
				toOpcion=null;
				switch (tljAgruparPorProveedor.Trim().ToLower())
				{ 
					case"true":
						tbAgruparPorProveedor=true;
						break;
					case "false":
					default:
						break;
				}
			}
			
			/* Selección de campos a obtener */
			Boolean lprove=false;
			// lprove records whether proveed is joined as alias p. It decides which column the
			// supplier filter tests and whether the FROM clause gets the extra parenthesis and the
			// LEFT JOIN.
			switch (eTipo)
			{ 
				case eTipoFuncionamiento.Familia:
					if (tbAgruparPorProveedor)
					{ 
						lprove=true;
						// Family level with supplier sums cost per supplier and family, so a
						// family supplied by two suppliers yields two rows.
						tcSQL="SELECT c.familia,f.nombre as nomfam, c.proveedor,p.nombre as nomprov, SUM(c.coste) as coste ";
						tcTemp=" GROUP BY c.PROVEEDOR, c.Familia, f.nombre,p.NOMBRE";
					}
					else
					{
						// lprove stays false here, so proveed is not joined and no p column may
						// appear in this list.
						tcSQL="SELECT c.familia,f.nombre as nomfam, SUM(c.coste) as coste ";
						tcTemp=" GROUP BY c.Familia,f.nombre ";
					}
					break;
				case eTipoFuncionamiento.Articulo:
					if (tbAgruparPorProveedor)
					{ 
						lprove=true;
						// Article level counts serials as units, cast to decimal, and averages
						// their cost. The subfamily columns come from the SubFam LEFT JOIN and can
						// be null for articles without a subfamily.
						tcSQL="SELECT c.articulo,a.nombre as nombre_articulo,CAST(COUNT(c.serie) AS decimal) as unidades,AVG(c.coste) as coste,c.familia,f.nombre as nomfam, c.proveedor, p.nombre as nomprov, s.Codigo As subfam,s.Nombre As NomSubFam ";
						tcTemp=" GROUP BY c.PROVEEDOR, c.articulo, a.NOMBRE, c.FAMILIA, f.NOMBRE,p.nombre,s.codigo,s.nombre ";
					}
					else
					{
						// This variant takes the family from a.familia, while the supplier variant
						// takes it from c.familia; each GROUP BY matches its own SELECT.
						tcSQL="SELECT c.articulo,a.nombre as nombre_articulo,CAST(COUNT(c.serie) AS decimal) as unidades,AVG(c.coste) as coste,a.familia,f.nombre as nomfam, s.Codigo As subfam,s.Nombre As NomSubFam ";
						tcTemp=" GROUP BY c.articulo, a.NOMBRE, a.FAMILIA, f.NOMBRE,s.codigo,s.nombre ";
					}
					break;
				case eTipoFuncionamiento.Serie:
				default:
					lprove=true;
					if (tbAgruparPorProveedor)
					{ 
						tcSQL="SELECT c.serie,c.fecha,c.articulo,a.nombre as nombre_articulo,c.coste,c.albaran,c.familia,f.nombre as nomfam,s.Codigo As subfam, s.Nombre As NomSubFam,c.proveedor, p.nombre as nomprov ";
						// The GROUP BY names every selected column, so it only merges rows that
						// are identical in all of them.
						tcTemp=" GROUP BY c.proveedor,p.nombre,c.articulo,a.nombre,c.serie,c.fecha,c.coste,c.albaran,c.familia,f.nombre,s.Codigo,s.Nombre ";
					}
					else
					{
						tcSQL="SELECT c.serie,c.fecha,c.articulo,a.nombre as nombre_articulo,c.coste,c.albaran,c.familia,f.nombre as nomfam,s.Codigo As subfam, s.Nombre As NomSubFam ";
						// Without grouping by supplier the serial query still joins proveed
						// (lprove is always true for Serie), so supplier columns are only added
						// when the installation is not Torbetro; the Torbetro layout has no supplier
						// columns.
						if (!this._lTorbetro)
						{
							tcSQL += ",c.proveedor, p.nombre as nomprov";
						}						
					}
					break;
			}
			/* Aplicar Filtros del usuario */
			if (lprove)
			{
				// With proveed joined, the supplier range is tested against p.codigo; otherwise it
				// is tested against the purchase line's own proveedor column.
				tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "p", "codigo", _Operador_Condicional.And, false);
			}
			else
			{
				tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);
			}
			// Each fragment is joined with And because it is appended after the fixed WHERE
			// condition built below.
			tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
			tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "c", "familia", _Operador_Condicional.And, false);
			tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, false);
			tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, false);
			tcFiltro = tcFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And, false);
			
			tcSQL+=" FROM ";
			if (lprove)
			{
				// Opening and closing parentheses must balance: three opens close after the
				// articulo, familias and SubFam joins, and the extra open added when lprove is set
				// closes after the proveed join.
				tcSQL = tcSQL + "(";
			}
			tcSQL=tcSQL+"(((" + DB.SQLDatabase("COMUNES","compras") + " c " +
						 " INNER JOIN " + DB.SQLDatabase("GESTION","articulo") + " a ON c.articulo=a.codigo) " +
						  " INNER JOIN " + DB.SQLDatabase("GESTION","familias") + " f ON a.familia=f.codigo) ";
			if( lprove )
			{
				tcSQL = tcSQL + " LEFT JOIN " + DB.SQLDatabase("GESTION","proveed") + " p ON c.proveedor=p.codigo) ";
			}
			
			// The WHERE clause starts with a fixed condition so that every filter fragment can be
			// appended with a leading And.
			tcSQL+=" LEFT JOIN "+
					DB.SQLDatabase("GESTION","SubFam")+ " s"+
					" On a.Subfamilia=s.Codigo) "+
					" WHERE "+
					" c.baja='' ";
			
			// The filters must come before the GROUP BY; tcTemp starts with a space so it does not
			// run into the last condition.
			tcSQL=tcSQL+tcFiltro+tcTemp;
			
			/* Obtener Tabla de datos */
			if( DB.SQLExec(tcSQL, ref loTabla) && loTabla.Rows.Count>0 )
			{
				// Reshaping only runs when the query succeeded and returned rows; otherwise the
				// table is returned as it is, possibly empty.
				if (tbAgruparPorProveedor)
				{ 
					switch (eTipo)
					{
						case eTipoFuncionamiento.Familia:
							{ List<String> liAgrupar=new List<String>(){"coste"};
							// Familia and Articulo make the same __Agrupar call with proveedor and
							// nomprov as a list and cost as the column passed in liAgrupar; Serie
							// uses a different overload with separate column names and other
							// flags.
							loTabla=brinoria.listados.Clases.ExtensionesListados.__Agrupar(loTabla,new List<string>(){"proveedor","nomprov"},"",liAgrupar,false,true,1);
							}
							break;
						case eTipoFuncionamiento.Articulo:
							{ List<String> liAgrupar=new List<String>(){"coste"};
							loTabla=brinoria.listados.Clases.ExtensionesListados.__Agrupar(loTabla,new List<string>(){"proveedor","nomprov"},"",liAgrupar,false,true,1);
							}
							break;
						case eTipoFuncionamiento.Serie:
						default:
							{ List<String> liAgrupar=new List<String>(){"coste"};
							loTabla=brinoria.listados.Clases.ExtensionesListados.__Agrupar(loTabla,"proveedor","nomprov",liAgrupar,true,true,false);
							}
							break;
					}
				}
			}
			return loTabla;
		}

		/// <summary>Traduce el título de las columnas del listado.</summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			// An absent option reads as 0 (Familia). A value outside 0–2 matches no case, so
			// tldTranslate stays as the caller passed it, even though _DataTable treats such a
			// value as Serie.
			Int32 lnValor=_Opcion_Entero("nFamiliaArticuloSe",0);
			switch(lnValor)
			{
				case 0:
					if (!_Opcion_Logico("lAgruparporproveedo",false))
					{ 
						tldTranslate = new Dictionary<string, string>()
						{
							{"nomfam", "Nombre Familia"}
						};
					}
					else
					{
						// The titulo and titulo1 keys match the first two columns that
						// _ReportColumns lists when grouping by supplier.
						tldTranslate = new Dictionary<string, string>()
						{
							{"titulo", "Proveedor"},
							{"titulo1", "Nombre Proveedor"},
							{"nomfam", "Nombre Familia"}
						};
					}
					break;
				case 1:
					if (!_Opcion_Logico("lAgruparporproveedo",false))
					{ 
						tldTranslate = new Dictionary<string, string>()
						{
							{"nomfam", "Nombre Familia"},
	                        {"subfam", "Subfamilia"},
	                        {"nomsubfam","Nombre Subfamilia"}
						};
					}
					else
					{
						tldTranslate = new Dictionary<string, string>()
						{
							{"titulo", "Proveedor"},
							{"titulo1", "Nombre Proveedor"},
							{"nomfam", "Nombre Familia"},
	                        {"subfam", "Subfamilia"},
	                        {"nomsubfam","Nombre subfamilia"}
						};
					}
					break;
				case 2:
					if (!_Opcion_Logico("lAgruparporproveedo",false))
					{ 
						tldTranslate = new Dictionary<string, string>()
						{
							{"nomfam", "Nombre Familia"},
	                        {"subfam", "Subfamilia"},
	                        {"nomsubfam","Nombre Subfamilia"},
	                        {"nomprov","Nombre Proveedor"},
	                        {"albaran","Albarán"}
						};
					}
					else
					{
						tldTranslate = new Dictionary<string, string>()
						{
							{"nomfam", "Nombre Familia"},
	                        {"subfam", "Subfamilia"},
	                        {"nomsubfam","Nombre Subfamilia"},
	                        {"nomprov","Nombre Proveedor"}
						};
					}
					break;
			}
			// Supplier filter captions are added at every level and before the _lTorbetro override
			// below, so the later blank values take their place.
			this._AddFilterReport("TituloProveedor","Proveedor",brinoria.reports.FilterReportBase.TypeFilter.Especial);
			this._AddFilterReport("TituloProveedorNombre","Nom. prov.",brinoria.reports.FilterReportBase.TypeFilter.Especial);
			// On Torbetro installations the supplier filter captions are re-added empty so no supplier
			// title shows on the report.
			if (this._lTorbetro)
			{
				this._AddFilterReport("TituloProveedor", "", brinoria.reports.FilterReportBase.TypeFilter.Especial);
				this._AddFilterReport("TituloProveedorNombre", "", brinoria.reports.FilterReportBase.TypeFilter.Especial);
			}
			// The base class gets the dictionary built here, or the caller's own dictionary when
			// no level matched.
			base._SetColumnCaptions(tldTranslate);
		}

		/// <summary>Obtiene la lista de nombres de campo del sql que se mostrarán en el listado.</summary>
		public override List<string> _ReportColumns
		{
			get 
			{
				// The dictionary is rebuilt on every read, so repeated reads do not add duplicate
				// keys, which would make Add throw.
				_dicDefEntidades=new Dictionary<string, IDefEntidad>();
				if (_Opcion_Logico("lAgruparporproveedo",false))
				{ 
					switch (_Opcion_Entero("nFamiliaArticuloSe",0))
					{
						case 0:
							_dicDefEntidades.Add("titulo",new DefEntidad(){_DB="GESTION",_Tabla="PROVEED",_Campo="CODIGO",_Relacion="",_Empresa=false});
							_dicDefEntidades.Add("familia",new DefEntidad(){_DB="GESTION",_Tabla="FAMILIAS",_Campo="CODIGO",_Relacion="",_Empresa=false});
							// These names must exist in the table returned by _DataTable after
							// __Agrupar, for example titulo and titulo1 at family level.
							return new List<string>(){"titulo","titulo1","familia","nomfam","coste"};
						case 1:
							_dicDefEntidades.Add("titulo",new DefEntidad(){_DB="GESTION",_Tabla="PROVEED",_Campo="CODIGO",_Relacion="",_Empresa=false});
							_dicDefEntidades.Add("familia",new DefEntidad(){_DB="GESTION",_Tabla="FAMILIAS",_Campo="CODIGO",_Relacion="",_Empresa=false});
							// Subfamilia
							_dicDefEntidades.Add("subfam",new DefEntidad(){_DB="GESTION",_Tabla="SUBFAM",_Campo="CODIGO",_Relacion="",_Empresa=false});
							return new List<string>(){"titulo","titulo1","articulo","nombre_articulo","familia","nomfam","subfam","nomsubfam","unidades","coste"};
						case 2:
							// Articulo
							_dicDefEntidades.Add("articulo",new DefEntidad(){_DB="GESTION",_Tabla="ARTICULO",_Campo="CODIGO",_Relacion="",_Empresa=false});
							// Familia
							_dicDefEntidades.Add("familia",new DefEntidad(){_DB="GESTION",_Tabla="FAMILIAS",_Campo="CODIGO",_Relacion="",_Empresa=false});
							// Subfamilia
							_dicDefEntidades.Add("subfam",new DefEntidad(){_DB="GESTION",_Tabla="SUBFAM",_Campo="CODIGO",_Relacion="",_Empresa=false});
							// At serial level with supplier grouping, the supplier name leads the
							// row and no titulo columns or PROVEED entity are defined.
							return new List<string>(){"nomprov","serie","fecha","articulo","nombre_articulo","familia","nomfam","subfam","nomsubfam","coste"};
					}
				}
				// Without supplier grouping, or at an unknown level, the base columns are used and
				// _dicDefEntidades stays empty.
				return base._ReportColumns;
			}
		}

       /// <summary>Obtiene el nombre del archivo del listado, p.ej. gen_comunica.opc3.Report.</summary>
        public override string _ReportFile
        {
            get {
				if (_Opcion_Logico("lAgruparporproveedo",false))
				{ 
					switch (_Opcion_Entero("nFamiliaArticuloSe",0))
					{
						case 0:
							// Files opc1–opc3 serve levels 0–2 with supplier grouping, and
							// opc4–opc6 serve the same levels without it.
							return "series_en_stock.opc1.report";
						case 1:
							return "series_en_stock.opc2.report";
						case 2:
							return "series_en_stock.opc3.report";
						default:
							break;
					}
				}
				else
				{ 
					switch (_Opcion_Entero("nFamiliaArticuloSe",0))
					{
						case 0:
							return "series_en_stock.opc4.report";
						case 1:
							return "series_en_stock.opc5.report";
						case 2:
							return "series_en_stock.opc6.report";
						default:
							break;
					}
				}
                // A level outside 0–2 yields an empty file name.
                return "";
            }
        }

		/// <summary>Establece valores por defecto de los filtros (form FrmOptions).</summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros=null, Dictionary<string, object> toControlsOpciones=null)
		{
			// The base runs first so that the removals below act on dictionaries it has already
			// filled.
			base._SetDefaultValues(toControlsFiltros,toControlsOpciones);
			// On Torbetro the supplier range filter and the group-by-supplier check are removed from
			// the options form, which keeps lAgruparporproveedo false there.
			if (this._lTorbetro)
			{
				// Eliminar el campo txtProveedDesdeHasta de las opciones del listado si la instalación es Torbetro 		
				if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
				{
					toControlsFiltros.Remove("txtProveedDesdeHasta");
				}
				// Eliminar de las opciones del listado el check sobre la Agrupación del Informe por Proveedor
				if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chAgruparporproveedo"))
				{
					toControlsOpciones.Remove("chAgruparporproveedo");
				}	
			}
		}

		/// <summary>Diccionario de botones que permite navegar del listado a otra pantalla de la aplicación</summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get 
			{
				// The option integer is compared with the enum values cast to int: 1 offers the
				// article button and 2 the serial button, while 0 or anything else uses the base
				// buttons.
				switch (this._Opcion_Entero("nFamiliaArticuloSe" , 0))
				{
					case (int)eTipoFuncionamiento.Articulo:
						return new Dictionary<string, string>()
						{
							{ "Articulo","&Ver artículo" }
						};
					case (int)eTipoFuncionamiento.Serie:
						return new Dictionary<string, string>()
						{
							{ "Serie","&Ver serie" }
						};
					default:
						return base._NavigateButtons;
				}
			}
			set 
			{
				// The setter stores through the base, but the getter ignores that stored value for
				// levels 1 and 2.
				base._NavigateButtons = value;
			}
		}
		
		/// <summary>Activa el código a ejecutar desde el sistema de navegación de la clase Listados, según el botón seleccionado</summary>
		/// <param name="tcKeyNavigate">Clave del botón seleccionado</param>
		/// <param name="trRow">Datarow con la fila del DataTable que se está mostrando actualmente</param>
		public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow)
		{
			// The keys tested below are the ones offered by _NavigateButtons, and each one reads
			// the column that exists at its level.
			if(trRow==null) return;
			if (tcKeyNavigate == "Serie")
			{
				// Convert.ToString turns a DBNull cell into an empty string rather than throwing.
				string tcSerie=Convert.ToString(trRow["serie"]);
				_Navegar(Pantalla.Serie, new List<string>(){tcSerie});
			}
			if (tcKeyNavigate == "Articulo")
			{
				string tcArticulo=Convert.ToString(trRow["articulo"]);
				_Navegar(Pantalla.Articulo, new List<string>(){tcArticulo});
			}
		}

	    /// <summary>
	    /// Read once when the instance is constructed, so a later change to the global variable is
	    /// not seen by this listing.
	    /// </summary>
	    private bool _lTorbetro = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));

		/// <summary>
		/// The numeric values must stay equal to the nFamiliaArticuloSe integers that
		/// _ReportColumns, _ReportFile, _SetColumnCaptions and _NavigateButtons switch on.
		/// </summary>
		private enum eTipoFuncionamiento : int
		{
			Familia = 0,
			Articulo = 1,
			Serie = 2
		}
	
	}
}
