namespace brinoria.txtbox.UserControls
{
    public class txtMedidas : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtMedidas()
        {
            
        }
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "MEDIDAS";
            _Nombre = "NOMBRE";
            _Mante = "MEDIDAS";
            _Mensaje_No_Existe = "El código de medidas no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "MEDIDAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de medidas";
            _TooltipBrowser = "Consultar medidas";
            _TooltipMante = "Mantenimiento de medidas";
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
