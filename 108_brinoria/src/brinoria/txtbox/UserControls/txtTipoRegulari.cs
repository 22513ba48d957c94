/*
 * Code field for regularization types, configured entirely by overriding _Cargar_Propiedades.
 * Codes are two characters with '0' as the fill character, looked up in the tipo_reg table of the
 * comunes database, and listed in a search window by code and name, with nombre as the default
 * search column.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoRegulari : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtTipoRegulari()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults come first, so the settings below replace them.
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo ";
            _Len = 2;
            _Expandir = false;

            _Database = "comunes";
            _Tabla = "tipo_reg";
            _Nombre = "nombre";
            _Mante = "tipo_reg";

            _Mensaje_No_Existe = "El código del tipo de regularización no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";
            _Browser_Campo_Predet = "nombre";

            _Browser_Campos = "codigo, nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tipo_reg";

            _Browser_Titulos_Campos = "Código, Nombre ";

            _Browser_Titulo = "Listado de tipos de regularización";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
