#pragma warning disable CS1591


namespace brinoria.txtbox.UserControls
{
    public class txtFuturoCliente : ewtxtcodlabel, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        public txtFuturoCliente()
        {
            ewtextboxfc = _GetTextBox();
            ewtextboxfc._SoloNumeros = true;
            _Codigo_Cambiado += txtFuturoCliente__Codigo_Cambiado;
            _Codigo_Cambiado_Before += txtFuturoCliente__Codigo_Cambiado_Before;
        }

        //Control overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        private string lcClienteOld = string.Empty;
        private global::brinoria.objetos.ewtextbox ewtextboxfc;
        private System.ComponentModel.IContainer components;

        public dynamic _Documento
        {
            get { return _oDocumento; }

            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                    return;

                if (ewtextboxfc != null)
                {
                    ewtextboxfc._SoloNumeros = false;
                }

                DoDataBindings();
                _Refresh();
            }
        }

        private dynamic _oDocumento;



        /// -----------------------------------------------------------------------------------------------
        /// <summary>
        /// Cambio la codificación de la p
        /// </summary>
        /// <revisionHistory>
        /// <revision date="12/09/2018"> 
        /// Cambio la codificación de las propiedades del objeto a partir de S50_Clase._Propiedad<br></br>
        /// </revision>
        /// </revisionHistory>
        /// -----------------------------------------------------------------------------------------------
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Clave = "codigo";
            _Len = 10;
            _Expandir = false;
            _Database = "gestion";
            _Tabla = "prclient";

            _Nombre = "nombre";

            _Mante = "AGENDA";
            _Mensaje_No_Existe = "El código de cliente potencial no existe";

            // Browser
            _Browser_Clave = "codigo";
            _Browser_Database = "gestion";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "prclient";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de clientes potenciales";
            _TooltipBrowser = "Consultar clientes potenciales";
            _TooltipMante = "Mantenimiento de clientes potenciales";
            _Mostrar_Mante = true;
        }





        /// -----------------------------------------------------------------------------------------------
        /// <revisionHistory>
        /// <revision date="02/01/2019"> 
        /// Añadido campo de futuro cliente<br></br>
        /// </revision>
        /// </revisionHistory>
        /// -----------------------------------------------------------------------------------------------
        private void DoDataBindings()
        {
            if (_oDocumento._TipoDocumento == docsven.eTipoDocumento.PresupuestoVenta && !_oDocumento._Cabecera._Futuro)
                return;

            DataBindings.Clear();
            DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Futuro_Cliente");
        }



        private void txtFuturoCliente__Codigo_Cambiado()
        {
            string lcCliente = null;

            if (_oDocumento != null && !string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_Codigo))
            {
                lcCliente = _Codigo.ToString().Trim();
                if (lcCliente != _oDocumento._Cabecera._Futuro_Cliente)
                {
                    _oDocumento._Cabecera._Futuro_Cliente = lcCliente;
                    if (lcCliente != _oDocumento._Cabecera._Futuro_Cliente)
                        _Codigo = _oDocumento._Cabecera._Futuro_Cliente;
                }
            }
        }


        private void txtFuturoCliente__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_oDocumento != null && _Tipo_Visual == _Tipos_Visuales.Estandar)
            {
                // Si por la pistola o el teclado introduce un codigo de cliente, siempre y cuando exista documento
                // debe tener el número de documento entrado
                if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
                {
                    _Documento._MessageBox("Para poder entrar el código de cliente debe haber entrado el número de documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    tlOk = false;
                }
            }

            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                lcClienteOld = "";
            }
            else
            {
                lcClienteOld = _Codigo.ToString().Trim();
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            bool ltOk = true;
            if (_Delegar_ProcessCmdKey != null)
                _Delegar_ProcessCmdKey(ref ltOk, keyData);

            if (ltOk)
                ltOk = base.ProcessCmdKey(ref msg, keyData);

            return ltOk;
        }

        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            int tlNumero = -1;
            if (int.TryParse(tcCodigo, out tlNumero))
            {                
                    tcCodigo = System.Convert.ToString(tlNumero);                
            }
            else { tcCodigo = ""; }

            return base._Existe_Codigo(ref tcCodigo, tlValidar);
        }

        public void _Nuevo()
        {
            brinoria.cliente.FuturoCliente loFrmClienteNuevo = new brinoria.cliente.FuturoCliente();
            loFrmClienteNuevo._Obtener_Numero("");
            loFrmClienteNuevo._Show(ParentForm);
            _Codigo = loFrmClienteNuevo._Codigo;
        }

        #region Private methods



        public delegate void Delegar_ProcessCmdKey(ref bool tlOk, System.Windows.Forms.Keys keyData);
        public event Delegar_ProcessCmdKey _Delegar_ProcessCmdKey;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
#pragma warning restore CS1591
