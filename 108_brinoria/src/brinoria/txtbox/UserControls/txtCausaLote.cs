/*
 * Sets up a code-and-name lookup box for lot causes, using the CAUSANTES table in the LOTES
 * database for the code check, the browser list and the maintenance form. Both the key and the
 * browser's default field are CODIGO, and both the key and the name come from upper-case columns.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace brinoria.txtbox.UserControls
{
    public class txtCausaLote : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        public txtCausaLote()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Must stay first, because every assignment below overrides a base default.
            base._Cargar_Propiedades();

            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Len = 2;
            this._Clave = "CODIGO";
            this._Expandir = false;
            this._Database = "LOTES";
            this._Tabla = "CAUSANTES";
            this._Nombre = "NOMBRE";
            // Text of the message for a code that is not found in CAUSANTES.
            this._Mensaje_No_Existe = "El código de causa no existe";
            this._Mante = "CAUSANTES";
            this._Browser_Database = "LOTES";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Clave = "CODIGO";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Tabla = "CAUSANTES";
            this._Browser_Titulos_Campos = "Código, Nombre";
            this._Browser_Titulo = "Listado de causas";
            this._TooltipBrowser = "Consultar causas";
            this._TooltipMante = "Mantenimiento de causas";
        }

        protected override void Dispose(bool disposing)
        {
            // components is assigned only in InitializeComponent, so it can be null here.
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
