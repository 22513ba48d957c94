/*
 * Configures a code-and-name field for promissory note types. It fills the inherited settings with
 * the lookup table, key and name columns, a two-character code length, and the columns and titles
 * of the search list, and leaves validation and display to the inherited control. All values are
 * set in one override, after the base defaults are loaded.
 */
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de seleccion del carácter de Tipos de pagaré
    /// </summary>
    public class txtTipoPagare : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtTipoPagare()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults are loaded first, so the assignments below take precedence over them.
            base._Cargar_Propiedades();
            _Tactil = false;

            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "TIPOPAG";
            _Nombre = "NOMBRE";

            _Mante = "TIPOPAG";
            _Mensaje_No_Existe = "El tipo no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TIPOPAG";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de tipos de tipos de pagaré ";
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
