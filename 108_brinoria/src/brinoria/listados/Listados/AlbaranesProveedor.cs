/*
 * Defines the supplier delivery-note listing: a fixed report file plus a column list that adds
 * multiejercicio when more than one year is selected and drops tipo_iva. Each read of that list
 * also rebuilds _dicDefEntidades, which maps report columns to the tables and fields they
 * identify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace brinoria.listados.Listados
{
	public class AlbaranesProveedor : ComprasDetalle
	{	
		public override string _ReportFile
		{
			get
			{
				return "list_documentos_compra_albaranes.report";
			}
		}

		public override List<string> _ReportColumns
		{
			get
			{
				List<string> lisReportColumns = new List<string>();
				// multiejercicio is added before the base columns, so for multi-year selections it
				// comes first.
				if (_Ejercicios.Length > 1)
				{
					lisReportColumns.Add("multiejercicio");
				}
				lisReportColumns.AddRange(base._ReportColumns);
				// Each read replaces the map. documento maps to the delivery-note number with
				// company scope, and proveedor resolves through the note's supplier field to the
				// supplier table. When show-lines is on, articulo, talla and color are mapped as
				// well.
				_dicDefEntidades = new Dictionary<string, IDefEntidad>();
				if (_Opcion_Logico("lMostrarlineas"))
				{
				    _dicDefEntidades = new Dictionary<string, IDefEntidad>
				    {
				        {"documento", new DefEntidad {_DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true}},
				        { "proveedor", new DefEntidad
				        {
				            _lisEntidades = new List<IDefEntidad>
				            {
				                new DefEntidad { _DB="GESTION", _Tabla="C_ALBCOM", _Campo="PROVEEDOR", _Relacion="documento", _Empresa=true},
				                new DefEntidad { _DB="GESTION", _Tabla="PROVEED", _Campo="CODIGO", _Relacion="", _Empresa=false}
				            }
				        }
				    }
				        
				    };
					_dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				}
				else
				{
				    _dicDefEntidades = new Dictionary<string, IDefEntidad>
				    {
				        {"documento", new DefEntidad {_DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true}},
				        { "proveedor", new DefEntidad
				        {
				            _lisEntidades = new List<IDefEntidad>
				            {
				                new DefEntidad { _DB="GESTION", _Tabla="C_ALBCOM", _Campo="PROVEEDOR", _Relacion="documento", _Empresa=true},
				                new DefEntidad { _DB="GESTION", _Tabla="PROVEED", _Campo="CODIGO", _Relacion="", _Empresa=false}
				            }
				        }
				    }
				    };
				}
				if (lisReportColumns.Contains("tipo_iva"))
				{
					lisReportColumns.Remove("tipo_iva");
				}

				return lisReportColumns;
			}
		}
	}
}
