/*
 * Configures a code entry control against the DES_ASI table of GESTION. The key is CODIGO, 3
 * characters long and padded with '0', and the name is read from NOMBRE. The browse list shows
 * CODIGO and NOMBRE, with NOMBRE as its default field.
 */
namespace brinoria.txtbox.UserControls {

	public class txtConceptoAsiento : ewtxtcodlabel {

		private System.ComponentModel.IContainer components;

		public txtConceptoAsiento() {
		}

		protected override void _Cargar_Propiedades() {

			// The base setup is called first, so the values assigned here take precedence over
			// whatever it leaves.
			base._Cargar_Propiedades();

			_Tactil = false;
			_Codigo = "";
			_Relleno = '0';

			_Clave = "CODIGO";
			_Len = 3;
			_Expandir = false;
			_Database = "GESTION";
			_Tabla = "DES_ASI";
			_Nombre = "NOMBRE";
			_Mante = "DES_ASI";
			_Mensaje_No_Existe = "El código del concepto no existe";

			/* Browse */
			_Browser_Clave = "CODIGO";
			_Browser_Database = "GESTION";
			_Browser_Campo_Predet = "NOMBRE";
			_Browser_Campos = "CODIGO, NOMBRE";
			_Browser_Condicion = "";
			_Browser_Tabla = "DES_ASI";
			_Browser_Titulos_Campos = "Código, Nombre";
			_Browser_Titulo = "Listado de conceptos de asientos ";
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
	}
}
