/*
 * Text box for production or transfer references in GESTION that switches between tables C_PROD
 * and C_TRANS with the _EsProduccion flag. Both the lookup table and the browser columns depend on
 * that flag. The setter reloads all properties, so a change takes effect at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
	public class txtReferenciaFab : ewtxtcodlabel
	{
		#region Variables locales

		private bool lEsProduccion = true;

        #endregion

        #region Propiedades

        public bool _EsProduccion
		{
			get { return this.lEsProduccion; }
			set
			{
				this.lEsProduccion = value;
				// Reloading runs base._Cargar_Propiedades and every assignment below again, so any
				// property changed from outside after load, such as the browser condition, is
				// reset.
				this._Cargar_Propiedades();
			}
		}

		#endregion
		private System.ComponentModel.IContainer components;

		public txtReferenciaFab()
		{
		}

		protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();

			#region Propiedades generales
			_Tactil = false;
			_Codigo = "";
			_Clave = "referencia";
			_Len = 30;
			_Relleno = ' ';
			_Expandir = false;
			#endregion

			#region Propiedades de la tabla de datos
			_Database = "GESTION";
			_Tabla = lEsProduccion ? "C_PROD" : "C_TRANS";
			_Nombre = "referencia";
			_Concepto = "referencia";
			#endregion

			#region Propiedades del mantenimiento
			_Mensaje_No_Existe = "El código de la referencia no existe";
			_Mostrar_Mante = false;
			#endregion

			#region Tool Tips
			_TooltipBrowser = "Consultar referencias";
			#endregion
			#region Propiedades del browser
			_Browser_Clave = "referencia";
			_Browser_Database = "GESTION";
			_Browser_Campo_Predet = "referencia";
			if (lEsProduccion)
			{
				// Each column list has seven entries matching the seven titles below. The sixth
				// entry is ENTRADA or SALIDA and the seventh is PMCOM or COSTEUNIT, shown as
				// Unidades and Coste unitario.
				_Browser_Campos = "NUMERO, REFERENCIA, FECHA, F_ACABADO, ARTICULO, ENTRADA, PMCOM";
				_Browser_Tabla = "C_PROD";
			}
			else
			{
				_Browser_Campos = "NUMERO, REFERENCIA, FECHA, F_ACABADO, ARTICULO, SALIDA, COSTEUNIT";
				_Browser_Tabla = "C_TRANS";
			}
			// Limits the browser to the company held in the global variable wc_empresa.
			_Browser_Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " ";
			_Browser_Titulos_Campos = "Documento, Referencia, Fecha, Fecha acabado, Artículo, Unidades, Coste unitario";
			_Browser_Titulo = "Listado de referencias";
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
