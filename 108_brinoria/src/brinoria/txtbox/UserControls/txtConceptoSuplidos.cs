/*
 * Configures a code entry control against the SUPLIDOS table of the COMUNES database. The key is a
 * 2-character CODIGO, the name comes from NOMBRE, and the browse list shows CODIGO and NOMBRE with
 * NOMBRE as its default field. _Valor_Vacio is set and no _Relleno is given.
 */
namespace brinoria.txtbox.UserControls {

	public class txtConceptoSuplidos : ewtxtcodlabel {

		private System.ComponentModel.IContainer components;

		public txtConceptoSuplidos() {
		}

		protected override void _Cargar_Propiedades() {

			// Called first, so the values below replace whatever the base setup assigned.
			base._Cargar_Propiedades();

			_Valor_Vacio = true;
			_Tactil = false;
			_Codigo = "";

			_Clave = "CODIGO";
			_Len = 2;
			_Expandir = false;
			_Database = "COMUNES";
			_Tabla = "SUPLIDOS";
			_Nombre = "NOMBRE";
			_Mante = "SUPLIDOS";
			_Mensaje_No_Existe = "El concepto no existe";

			/* Browse */
			_Browser_Clave = "CODIGO";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "NOMBRE";
			_Browser_Campos = "CODIGO,NOMBRE";
			_Browser_Condicion = "";
			_Browser_Tabla = "SUPLIDOS";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de conceptos de suplidos ";
			_TooltipBrowser = "Consultarconceptos de suplidos ";
			_TooltipMante = "Mantenimiento de conceptos de suplidos";
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
