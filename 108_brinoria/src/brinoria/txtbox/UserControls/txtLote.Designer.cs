namespace brinoria.txtbox.UserControls
{
    public class txtLote : ewtxtcodlabel, brinoria.interficies.IObjetoDocumento
    {
        private dynamic _oDocumento;
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtLote()
        {
            
        }
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }

            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                {
                    return;
                }

                DataBindings.Clear();                
                DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Vendedor");
                _Refresh();
            }
        }
        
        protected override void _Cargar_Propiedades()
        { 
            base._Cargar_Propiedades();
            brinoria.global.LotesConfig oLotesConfig = (brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
            _Tactil = false;
            _Codigo = "";
            _Clave = "codigo";
            _Len = oLotesConfig._wn_Lote;
            _Expandir = false;
            _Database = "gestion";
            _Tabla = "lotes";            
            _Nombre = "nombre";                       
            _Mensaje_No_Existe = "El código de " + oLotesConfig._Definicion.ToLower() + " no existe";
            _Browser_Clave = "codigo";
            _Browser_Database = "gestion";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "lotes";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de " + oLotesConfig._Definicion.ToLower();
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion
        #endregion
    }
}
