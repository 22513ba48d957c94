/*
 * Builds the data for a report that lists each data entity's fields, with their category,
 * treatment and term, grouped by entity. _DataTable reads the active filters, runs one joined
 * query and groups the rows by entity code and name. The _ReportColumns, _SetColumnMasks,
 * _SetColumnCaptions and _SetColumnWidth overrides then describe the result columns by name. Those
 * names must match the aliases in the query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.db;


namespace gardenix.rgpd.Negocio
{
	public class PropositoDatos : Listados 
	{

		public override string _ReportFile
		{
			get
			{
				return "propositodatos.report";
			}
		}
		public override DataTable _DataTable()
		{
			DataTable ldtResultado = new DataTable();			
			string lcWhere=string.Empty;

            // Each call adds a condition for one filter key against the given alias and column.
            // The result is appended after "Where 1=1", which keeps the statement valid when no
            // filter adds anything.
            lcWhere += base._Filtro_String(this._Filtros, "entidad_c", "ec", "codigo");
            lcWhere += base._Filtro_String(this._Filtros, "tratamientos", "t", "codigo");
            lcWhere += base._Filtro_String(this._Filtros, "categorias", "c", "codigo");

            // The inner join keeps only entities that have at least one detail row. The left joins
            // let a field have no treatment or category. In that case coalesce gives an empty name
            // and a term of 0 instead of null.
            DB.SQLExec(@"Select ec.codigo as codigoentidad, ec.nombre as nombreentidad, coalesce(ed.nombre,'') as descripcioncampo, coalesce(c.nombre,'') as nombrecategoria, coalesce(t.nombre,'') as nombretratamiento, 
						ed.bbdd, ed.tabla, ed.campo, coalesce(t.plazo,0) as plazo " +
						" FROM " + DB.SQLDatabase( "rgpd", "entidad_c" ) + " as ec " +
						" Inner Join " + DB.SQLDatabase("rgpd", "entidad_d") + " as ed On ec.codigo = ed.codent " +
                        " Left Join " + DB.SQLDatabase("rgpd", "tratamientos") + " as t On ed.codtrata = t.codigo " +
                        " Left Join " + DB.SQLDatabase("rgpd", "categorias") + " as c On ed.codcateg = c.codigo " +
						" Where 1=1 " + lcWhere, ref ldtResultado);

			// Rows are grouped under their entity, keyed by codigoentidad and labelled with
			// nombreentidad.
			ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, "codigoentidad", "nombreentidad", "");
			return ldtResultado;
		}
		
		public override List<string> _ReportColumns
		{
			get
			{
                // Reading this property also rebuilds _dicDefEntidades. Each of the three filter
                // keys maps to the table and CODIGO field it refers to in the RGPD database.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
				{
                    { "ENTIDAD", 
						new DefEntidad() 
						{  
                            _DB = "RGPD", _Tabla = "ENTIDAD_C", _Campo = "CODIGO", _Relacion = "", _Empresa = false
						} 
					},
                    { "TRATAMIENTOS", 
						new DefEntidad() 
						{  
                            _DB = "RGPD", _Tabla = "TRATAMIENTOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false
						} 
					},
                    { "CATEGORIAS", 
						new DefEntidad() 
						{  
                            _DB = "RGPD", _Tabla = "CATEGORIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false
						} 
					}
                };

				// The list order is the order the columns appear in. "titulo" is not produced by
				// the query above.
				List<string> laReturn = new List<string>() {"titulo", "bbdd", "tabla", "campo", "descripcioncampo", "nombrecategoria", "nombretratamiento", "plazo"};
				return laReturn;
			}
		}

		public override void _SetColumnMasks()
		{
			if (this._Resultados == null)
			{
				return;
			}
			foreach (DataColumn ldcColumn in _Resultados.Columns)
			{
				if (ldcColumn.ColumnName.ToString().Trim() == "plazo")
				{
					// ExtendedProperties.Add requires that "Mascara" is not already set on the
					// column, so the mask is applied once per result table.
					ldcColumn.ExtendedProperties.Add("Mascara", "00");
                }
			}
			base._SetColumnMasks();
		}

		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			Dictionary<string, string> ldiccolumns = new Dictionary<string, string>()
			{
				{ "titulo", "Entidad" }, 
                { "bbdd", "Base de datos" },
                { "tabla", "Tabla" },
                { "campo", "Campo" },
                { "descripcioncampo", "Descripción" },
                { "nombrecategoria", "Categoría" },
                { "nombretratamiento", "Tratamiento" },
                { "plazo", "Plazo" }
			};
            base._SetColumnCaptions(ldiccolumns);
		}

		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			// descripcioncampo has no width entry here, unlike the other report columns.
			Dictionary<string, int> ldiccolumns = new Dictionary<string, int>()
            {
                { "titulo", 60 },
                { "nombrecategoria", 150 },
                { "nombretratamiento", 225 },
                { "bbdd", 75 },
                { "tabla", 70 },
                { "campo", 100 },
                { "plazo", 75 }
            };
            base._SetColumnWidth(ldiccolumns);
		}
	}
}
