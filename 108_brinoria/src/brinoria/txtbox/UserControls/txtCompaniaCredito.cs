/*
 * Configures a code entry control against the cia_cred table of the gestion database. The key is
 * codigo, 2 characters long and padded with '0', and the name is read from nombre. The browse list
 * shows codigo and nombre, sorted by default on codigo. All of the setup happens in
 * _Cargar_Propiedades, after the base setup has run.
 */
namespace brinoria.txtbox.UserControls {

	public class txtCompaniaCredito : ewtxtcodlabel {

		private System.ComponentModel.IContainer components;

		public txtCompaniaCredito() {
		}

		protected override void _Cargar_Propiedades() {

			// The base setup runs first, so any value it leaves in these fields is replaced by the
			// assignments below.
			base._Cargar_Propiedades();

			_Tactil = false;
			_Codigo = "";

			_Clave = "codigo";
			_Len = 2;
			_Expandir = false;
			_Database = "gestion";
			_Tabla = "cia_cred";
			_Nombre = "nombre";
			_Mante = "CIA_CRED";
			_Mensaje_No_Existe = "La compañía no existe";
			_Relleno = '0';

			/* Browse */
			_Browser_Clave = "codigo";
			_Browser_Database = "gestion";
			_Browser_Campo_Predet = "codigo";
			_Browser_Campos = "codigo, nombre";
			_Browser_Condicion = "";
			_Browser_Tabla = "cia_cred";
			_Browser_Titulos_Campos = "Código, Nombre ";
			_Browser_Titulo = "Listado de compañías de crédito ";
			_TooltipBrowser = "Consultar compañías de crédito";
			_TooltipMante = "Mantenimiento de compañías de crédito";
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
