/*
 * Lists the RGPD change log for the entity chosen in the filters, scoped to the current company.
 * The entity's own table is found through EntidadInfo, so each logged value can show that record's
 * name. The date, entity and value filters are added to the conditions, along with the action
 * group and movement type options. Rows are then grouped by logged value. If no entity resolves,
 * an empty table is returned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.@global;
using gardenix.rgpd.Negocio.Clases;

namespace gardenix.rgpd.Negocio
{
	public class RegistroActividad : RGPDListadoBase
    {
		public override string _ReportFile
		{
			get
			{
				return "registroactividad.report";
			}
		}

		public override DataTable _DataTable()
        {
			DataTable ldtResultado = new DataTable();			
			string lcWhere=string.Empty, lcGroupBy = string.Empty;

			ewtxtcodlabel loCodLabelManteEntidad = null;

			EntidadInfo loEntidad = EntidadInfo.ObtenerEntidad(_Entidad);
			
			// If no entity resolves, no query runs: the result is an empty table and
			// _dicDefEntidades keeps its previous value.
			if (loEntidad != null)
			{
				loCodLabelManteEntidad = loEntidad.InstanciarFiltro();
                
				lcWhere += base._Filtro_Fecha(this._Filtros, "_Desde", "l", "fecha");
				lcWhere += base._Filtro_String(this._Filtros, "entidad_c", "l", "entidad");
				lcWhere += base._Filtro_String(this._Filtros, "entidadvalor", "ent", "codigo");

				// Log values are joined trimmed of trailing spaces against the entity table's
				// codigo. When no record matches, the trimmed log value is shown instead. A
				// tipomov of 1 is labelled Alta and every other value Modificación. The ORDER BY
				// keeps each value's rows together and in date order.
				DB.SQLExec(@"Select l.empresa, l.entidad, coalesce(e.nombre,'') as nombreentidad, coalesce(ent.codigo,RTRIM(l.entidadval)) as entidadval, coalesce(ent.nombre,'') as nombreentidadval, l.fecha, l.usuario, l.valorant, l.valoract, " +
					DB.SQLIif("l.tipomov = 1", "'Alta'", "'Modificación'") + "as tipomovimiento, r.nombre, r.grupo, l.idtrazrgpd, l.tipomov " +
					" FROM " + DB.SQLDatabase("rgpd", "trazalog") + " as l " +
					" Inner Join " + DB.SQLDatabase("rgpd", "trazargpd") + " as r On r.id = l.idtrazrgpd " +
					" Left Join " + DB.SQLDatabase("rgpd", "entidad_c") + " as e On e.codigo = l.entidad " +
					" Left Join " + DB.SQLDatabase( loCodLabelManteEntidad._Database, loCodLabelManteEntidad._Tabla) + " ent On ent.codigo = RTRIM(l.entidadval) " +
					" Where l.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false) + lcWhere + TipoAccion() + TipoMovimiento() + lcGroupBy +
					" ORDER BY entidad, entidadval, fecha ", ref ldtResultado);

				// The rows are grouped per logged value, labelled with that record's name.
				ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, "entidadval", "nombreentidadval", "");

				// CODIGO is mapped to the database and table of the selected entity, so it follows
				// whichever entity was filtered.
				_dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "CODIGO",
                        new DefEntidad()
                        {
                            _DB = loCodLabelManteEntidad._Database, _Tabla = loCodLabelManteEntidad._Tabla
                        }
                    }
                };
            }
			return ldtResultado; 
		}

		public override List<string> _ReportColumns
		{
            get
            {
                List<string> laReturn = new List<string>() { "titulo", "fecha", "nombre", "grupo", "usuario", "tipomovimiento", "valorant", "valoract" };
                return laReturn;
            }
		}

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldiccolumns = new Dictionary<string, string>()
            {
                { "titulo", "Código" },
                { "fecha", "Fecha" },
                { "nombre", "Descripción" }, 
                { "grupo", "Acción" }, 
                { "usuario", "Usuario" }, 
                { "tipomovimiento", "Tipo de movimiento" },
                { "valorant", "Valor anterior" },
                { "valoract", "Valor actual" }
            };
            base._SetColumnCaptions(ldiccolumns);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldiccolumns = new Dictionary<string, int>() 
            {
                { "titulo", 150 },
                { "fecha", 75 },
                { "nombre", 210 }, 
                { "grupo", 90 }, 
                { "usuario", 70 }, 
                { "tipomovimiento", 75 },
                { "valorant", 115 },
                { "valoract", 115 }
            };
            base._SetColumnWidth(ldiccolumns);
        }

        private string TipoAccion()
        {
            // Option 0 and any value outside 1 to 4 add no condition.
            int lnTipo = this._Opcion_Entero("nTodasGeneralConse", 0);
            string lcRetorno = "";
            switch (lnTipo)
            {
                case 0:
                default:
                    lcRetorno = string.Empty;
                    break;
                case 1:
                    lcRetorno = " And r.grupo= 'General' ";
                    break;
                case 2:
                    lcRetorno = " And r.grupo= 'Consentimiento' ";
                    break;
                case 3:
                    // The parentheses keep the OR inside this one condition. Without them, the
                    // second alternative would match rows outside the company and the other
                    // filters.
                    lcRetorno = " And (r.grupo= 'Derecho a supresión' or r.grupo = 'Bloqueo') ";
                    break;
                case 4:
                    lcRetorno = " And (r.grupo= 'Derecho a la portabilidad' or r.grupo = 'Derecho al acceso') ";
                    break;
            }
            return lcRetorno;
        }

        private string TipoMovimiento()
        {
            // A value of 0 means all movements. Any other value keeps only rows with that tipomov;
            // for example, 1 keeps the rows labelled Alta.
            int lnTipo = this._Opcion_Entero("nTodosAltaModifica", 0);
            string lcRetorno = string.Empty;
            if (lnTipo != 0)
            {
                lcRetorno = " And l.tipomov = " + DB.SQLString(lnTipo);
            }
            return lcRetorno;
        }        
    }
}
