/*
 * Code-and-name text box for accounting budgets in GESTION table CONTAPRE1, with maintenance
 * CONTAPRE; all lookup, browser and tooltip settings live in _Cargar_Propiedades.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
	public class txtPresupuestoContable : ewtxtcodlabel
	{
		private System.ComponentModel.IContainer components;

		public txtPresupuestoContable()
		{
		}

		protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();

			#region Propiedades generales
			_Valor_Vacio = true;
			_Tactil = false;
			_Codigo = "";
			// '0' is the fill character for the two-character code set a few lines below.
			_Relleno = '0';
			_Clave = "CODIGO";
			_Len = 2;
			_Expandir = false;
			#endregion

			#region Propiedades de la tabla de datos
			_Database = "GESTION";
			_Tabla = "CONTAPRE1";
			_Nombre = "NOMBRE";
			#endregion

			#region Propiedades del mantenimiento
			_Mante = "CONTAPRE";
			_Mensaje_No_Existe = "El código de presupuesto contable no existe";
			#endregion

			#region Propiedades del browser
			_Browser_Clave = "CODIGO";
			_Browser_Database = "GESTION";
			_Browser_Campo_Predet = "NOMBRE";
			_Browser_Campos = "CODIGO,NOMBRE";
			// The condition string comes from EW_GLOBAL._Consolida for the Empresa field and is
			// built when properties load, so it reflects the global state at that moment.
			_Browser_Condicion = EW_GLOBAL._Consolida("Empresa", false, false, "");
			_Browser_Tabla = "CONTAPRE1";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de presupuestos contables";
			#endregion
			#region Tool Tips
			_TooltipBrowser = "Consultar presupuestos contables";
			_TooltipMante = "Mantenimiento de presupuestos contables";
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
