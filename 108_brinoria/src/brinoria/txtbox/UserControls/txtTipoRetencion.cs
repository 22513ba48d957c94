/*
 * Code field for withholding types, configured by overriding _Cargar_Propiedades. Two-character
 * codes with '0' as the fill character are looked up in the TIPO_RET table of the GESTION
 * database. The search list shows the code, the name and the withholding percentage column.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoRetencion : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtTipoRetencion()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first, so the assignments below take precedence over them.
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "TIPO_RET";
            _Nombre = "NOMBRE";
            _Mante = "TIPO_RET";

            _Mensaje_No_Existe = "El código del tipo de retención no existe ";

            _Relleno = '0';

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE, RETENCION";
            _Browser_Condicion = "";
            _Browser_Tabla = "TIPO_RET";
            _Browser_Titulos_Campos = "Código, Nombre, % Retención ";
            _Browser_Titulo = "Listado de tipos de retención";

            // Texts for the tooltips of the field's search and maintenance buttons.
            _TooltipBrowser = "Consultar tipos de retención";
            _TooltipMante = "Mantenimiento de tipos de retención";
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
