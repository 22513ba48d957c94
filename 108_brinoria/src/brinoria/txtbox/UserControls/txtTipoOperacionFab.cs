/*
 * Code-and-label box for manufacturing operation types, read from the tipooperac table in the
 * GESTION database and maintained through the TIPO_OPERA screen; all its settings are fixed in
 * _Cargar_Propiedades.
 */
namespace brinoria.txtbox.UserControls
{
    using System.ComponentModel;

    public class txtTipoOperacionFab : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        public txtTipoOperacionFab()
        {
            // This constructor runs InitializeComponent, so the components container exists for
            // Dispose.
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults come first; the values below replace them.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = string.Empty;
            this._Clave = "CODIGO";
            // Codes take up to 3 characters, and _Relleno below is a space, unlike the '0' used
            // for VAT types.
            this._Len = 3;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "tipooperac";
            this._Nombre = "NOMBRE";
            this._Mante = "TIPO_OPERA";
            this._Mensaje_No_Existe = "El tipo de operación no existe";
            this._Relleno = ' ';
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            // The browser opens on CODIGO and shows two columns, whose titles below match CODIGO
            // and NOMBRE in order.
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE";
            this._Browser_Condicion = string.Empty;
            this._Browser_Tabla = "tipooperac";
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de tipos de operaciones";
            this._TooltipBrowser = "Consultar tipos de operaciones";
            this._TooltipMante = "Mantenimiento de tipos de operaciones";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
