namespace brinoria.txtbox.UserControls
{
    public class txtFormula : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public txtFormula()
        {

        }


        #region Component Designer generated code
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Clave = "ARTICULO";
            this._Len = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            this._Expandir = false;

            this._Database = "LOTES";
            this._Tabla = "C_FORMUL";
            this._Nombre = "NOMBRE";

            this._Mante = "M_FORM";

            this._Mensaje_No_Existe = "La fórmula no existe";

            this._Browser_Clave = "EMPRESA,ARTICULO";
            this._Browser_Database = "LOTES";
            this._Browser_Campo_Predet = "NOMBRE"; // lo que aparecera en estado predeterminado
            this._Browser_Campos = "ARTICULO,NOMBRE";
            this._Browser_Condicion = "EMPRESA = \x27" + brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim().Replace("'", "''") + "\x27";
            this._Browser_Tabla = "C_FORMUL";
            this._Browser_Titulos_Campos = "Artículo,Nombre";
            this._Browser_Titulo = "Listado de fórmulas";

            this._TooltipBrowser = "Consultar fórmulas";
            this._TooltipMante = "Mantenimiento de fórmulas";
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;

        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
