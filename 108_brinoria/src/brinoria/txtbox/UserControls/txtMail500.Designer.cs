namespace brinoria.txtbox.UserControls
{
    public class txtMail500 : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtMail500()
        {
            
        }
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "MAIL500";
            _Nombre = "ASUNTO";
            _Mante = "MAIL500";
            _Mensaje_No_Existe = "El formato no existe";
            _Concepto = "ASUNTO";
            _Browser_Titulos_Campos = "Código, Asunto";
            _Browser_Clave = "CODIGO";
            _Browser_Campos = "CODIGO, ASUNTO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Tabla = "MAIL500";
            _Browser_Titulo = "Listado de formatos ";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion
    }
}
