namespace brinoria.txtbox.UserControls
{
    public class txtMemoria : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtMemoria()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "MEM_NPC";
            _Nombre = "NOMBRE";
            _Mante = "MEM_NPC";
            _Mensaje_No_Existe = "El código de memoria no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "MEM_NPC";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de memoria";
            _TooltipBrowser = "Consultar memoria";
            _TooltipMante = "Mantenimiento de memoria";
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
