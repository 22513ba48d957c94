/*
 * Shows a document's send and synchronization status through the icon and tooltip of a document
 * button, and leaves the click action to subclasses. The host assigns _Documento and calls
 * _Refresh. _Refresh does nothing without a document; otherwise refreshImage picks the icon and
 * refreshText resets the label. refreshImage checks, in order, that the document is not empty and
 * that the current company is connected, then asks two virtual hooks for the sent flag and the
 * sync state. The base hooks report not sent and not synchronized, so subclasses supply the real
 * answers.
 */
using System;
using System.ComponentModel;
using System.Drawing;



using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

using CallaBex.S50.SageNetwork.DataAccess;


using CallaBex.S50.SageNetwork.Negocio;




namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public class btEnviarSageNetwork : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh, 
        brinoria.interficies.IBotonMenuDoc
    {
        /// <summary>
        /// Typed dynamic, so members such as _Documento_Vacio are resolved only at run time, and a
        /// missing member fails only when it is called.
        /// </summary>
        protected dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public Object _txtNumero;
        public Object _GridArt;

        private System.ComponentModel.IContainer components;

        #region _TituloMenu
        /// <summary>
        /// The menu title comes from textoBoton(true), which returns the same label whatever the
        /// flag is.
        /// </summary>
        public string _TituloMenu
        {
            get { return textoBoton(true); }
        }
        #endregion

        #region _TooltipMenu
        public string _TooltipMenu
        {
            get { return ""; }
        }
        #endregion

        protected brinoria.objetos.ewcontextmenustrip _oMenuContextual = new brinoria.objetos.ewcontextmenustrip();


        /// <summary>
        /// Read once, when the button is constructed. Convert.ToBoolean throws if the global holds
        /// a string other than a boolean literal.
        /// </summary>
        protected bool _lSageNetwork = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_einvoice"));



        public btEnviarSageNetwork() 
        {
            InitializeComponent();

            Text = "Aut. Cobros";
            
            // The icon, the alignment and the click handler are set only when not in design mode.
            if (!DesignMode)
            {
                Image = brinoria.images.Properties.Resources.SageNetwork_32x32;
                ImageAlign = ContentAlignment.TopCenter;
                TextAlign = ContentAlignment.BottomCenter;
                // Click goes to the virtual handler, so a subclass override runs; the base handler
                // does nothing.
                this.Click += btEnviarSageNetwork_Click;
            }
        }



        protected string textoBoton(bool tlOpcion = false)
        {
            return "Aut. Cobros";
        }

        protected void refreshText()
        {
            Text = textoBoton();
        }

        /// <summary>
        /// comprueba si el cliente ha informado su cif y usuario de sage network
        /// </summary>        
        private bool EsEmpresaConectada()
        {
            bool _conectado = false;

            // A new data access object is created and disposed on every call, which means on every
            // refresh that gets past the empty-document check.
            using (SageNetworkEmpresaDA _da = new SageNetworkEmpresaDA())
            {                
                // The company code comes from the global variable wc_empresa; the result stays
                // false unless the data access reports a connection.
                _conectado = _da.EmpresaConectada(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            return _conectado;
        }


        protected virtual void refreshImage()
        {
            TipoEstadoSincronizacion _estado;

            // desactivado si el documento no esta guardado
            if (_Documento == null || (_Documento != null && _Documento._Documento_Vacio()))
            {
                Image = brinoria.images.Properties.Resources.SageNetwork_32x32;
                return;
            }

            // conectado a la cuenta sage network empresa
            if (EsEmpresaConectada() == false)
            {
                Image = brinoria.images.Properties.Resources.SageNetwork_32x32;
                return;
            }

            // el documento esta enviado
            if (documentoEnviadoSageNetwork() == true)
            {
                Image = brinoria.images.Properties.Resources.SageNetworkConnected_32x32;
            }
            else
            {
                Image = brinoria.images.Properties.Resources.SageNetwork_32x32;
            }


            // anñadir iconos en base a estado sincronizacion
            _estado = documentoEstadoSageNetwork();

            switch (_estado)
            {
                case TipoEstadoSincronizacion.No_Sincronizado:
                    _Tooltip = "Esperando sincronización automática de la factura";
                    Image = brinoria.images.Properties.Resources.SageNetworkWaiting_32x32;
                    break;
                case TipoEstadoSincronizacion.Sincronizando:
                    _Tooltip = "Sincronizando la factura";
                    Image = brinoria.images.Properties.Resources.SageNetworkSync_32x32;
                    break;
                case TipoEstadoSincronizacion.Sincronizado:
                    _Tooltip = "Factura sincronizada";
                    Image = brinoria.images.Properties.Resources.SageNetworkConnected_32x32;
                    break;
                case TipoEstadoSincronizacion.Error_Sincronizando:
                    _Tooltip = "Incidencias al sincronizar la factura";
                    Image = brinoria.images.Properties.Resources.SageNetworkError_32x32;
                    break;
            }


        }



        /// <summary>
        /// indica si el documento se envio a sage network
        /// </summary>
        /// <returns></returns>
        protected virtual bool documentoEnviadoSageNetwork()
        {
            // The base version always reports not sent; subclasses override it.
            return false;
        }

        /// <summary>
        /// estado del documento
        /// </summary>
        /// <returns></returns>
        protected virtual TipoEstadoSincronizacion documentoEstadoSageNetwork()
        {
            // en base a la especializacion del control
            return TipoEstadoSincronizacion.No_Sincronizado;
        }


        protected virtual void btEnviarSageNetwork_Click(object sender, EventArgs e)
        {
        }
        #region _Refresh


        /// <summary>
        /// Nothing changes until a document is assigned. The image is refreshed before the text.
        /// </summary>
        public void _Refresh()
        {
            if (_oDocumento == null)
            {
                return;
            }


            refreshImage();
            refreshText();
        }
        #endregion






        #region GENERAL
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // btEnviarSageNetwork
            // 
            Name = "btEnviarSageNetwork";
            Size = new System.Drawing.Size(164, 150);
            ResumeLayout(false);
        }
        #endregion
    }
}
