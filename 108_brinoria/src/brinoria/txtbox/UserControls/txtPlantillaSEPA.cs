/*
 * Configures a code-and-name text box for SEPA templates stored in COMUNES table PLSEPA_C, with
 * maintenance PLSEPA and a browser listing CODIGO and NOMBRE. _Cargar_Propiedades sets the fixed
 * lookup settings. The _TipoSEPA setter then rebuilds the browser condition so the list shows only
 * templates of the current company whose basep is false, narrowed by template type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using brinoria.contabilidad;

namespace brinoria.txtbox.UserControls
{
	public class txtPlantillaSEPA : ewtxtcodlabel
	{
		#region Variables locales

		/// <summary>
		/// Backing field for _TipoSEPA; it is written only by that setter, which also rebuilds the
		/// browser condition.
		/// </summary>
		private TipoPlantillaSEPA _lTipoSEPA;

		#endregion
		#region Propiedades

		public TipoPlantillaSEPA _TipoSEPA
		{
			get { return this._lTipoSEPA; }
			set
			{
				this._lTipoSEPA = value;
				// The condition is rebuilt from scratch on every assignment, so setting the type
				// twice never stacks filters. _Cargar_Propiedades resets _Browser_Condicion to
				// empty, so the type must be assigned after properties are loaded or the filter is
				// lost. Values other than SDD and SCT keep only the company and basep filter.
				this._Browser_Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND basep = " + DB.SQLFalse();
				if (this._lTipoSEPA == TipoPlantillaSEPA.SDD)
				{
					this._Browser_Condicion = this._Browser_Condicion + " AND tipoplant = '" + DB.SQLString((int)TipoPlantillaSEPA.SDD) + "'";
				}
				else if (this._lTipoSEPA == TipoPlantillaSEPA.SCT)
				{
					this._Browser_Condicion = this._Browser_Condicion + " AND (tipoplant = " + DB.SQLString((int)TipoPlantillaSEPA.NORMAL) + " OR tipoplant = '" + DB.SQLString((int)TipoPlantillaSEPA.SCT) + "' OR tipoplant = '" + DB.SQLString((int)TipoPlantillaSEPA.SEPA) + "' OR tipoplant = '" + DB.SQLString((int)TipoPlantillaSEPA.INMEDIATO) + "' )";
				}
			}
		}
		#endregion

		private System.ComponentModel.IContainer components;

		public txtPlantillaSEPA()
		{
		}

		protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();

			#region Propiedades generales
			_Valor_Vacio = true;
			_Tactil = false;
			_Codigo = "";
			_Clave = "CODIGO";
			_Len = 10;
			_Expandir = false;
			#endregion

			#region Propiedades de la tabla de datos
			_Database = "COMUNES";
			_Tabla = "PLSEPA_C";
			_Nombre = "NOMBRE";
			#endregion

			#region Propiedades del mantenimiento
			_Mante = "PLSEPA";
			_Mensaje_No_Existe = "El código de plantilla SEPA no existe";
			_Mostrar_Mante = true;
			_CrearManteSiCodigoNoExiste = false;
			#endregion
			#region Propiedades del browser
			_Browser_Clave = "CODIGO";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "NOMBRE";
			_Browser_Campos = "CODIGO,NOMBRE";
			_Browser_Condicion = "";
			_Browser_Tabla = "PLSEPA_C";
			_Browser_Titulos_Campos = "Código,Nombre";
			this._Browser_Titulo = "Listado de plantillas SEPA ";
			#endregion
			#region Tool Tips
			this._TooltipBrowser = "Consultar plantilla SEPA ";
			this._TooltipMante = "Mantenimiento de plantilla SEPA";
			#endregion
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
