/*
 * Configures a code entry control against the MAND_CONCE table of the COMUNES database. The key is
 * a 2-character CODIGO padded with '0', and the name comes from NOMBRE. The maintenance name is
 * MANDCONCEP, which differs from the table name. The browse list shows CODIGO and NOMBRE.
 */
namespace brinoria.txtbox.UserControls {

	public class txtConceptoMandato : ewtxtcodlabel {

		private System.ComponentModel.IContainer components;

		public txtConceptoMandato() {
		}

		protected override void _Cargar_Propiedades() {

			// The base setup comes first, so these assignments override any value it leaves in the
			// same fields.
			base._Cargar_Propiedades();

			_Valor_Vacio = true;
			_Tactil = false;
			_Codigo = "";

			_Clave = "CODIGO";

			_Len = 2;
			_Expandir = false;
			_Database = "COMUNES";
			_Tabla = "MAND_CONCE";
			_Nombre = "NOMBRE";
			_Mante = "MANDCONCEP";
			_Relleno = '0';
			_Mensaje_No_Existe = "El código del concepto de mandato no existe";

			/* Browse */
			_Browser_Clave = "CODIGO";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "NOMBRE";
			_Browser_Campos = "CODIGO,NOMBRE";
			_Browser_Condicion = "";
			_Browser_Tabla = "MAND_CONCE";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de conceptos de mandatos";
			_TooltipBrowser = "Consultar conceptos de mandatos";
			_TooltipMante = "Mantenimiento de conceptos de mandatos";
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
