using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region mis propiedades

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(7)]
        [Description("Separación vertical entre los controles de texto.")]
        [Localizable(false)]
        [DisplayName("Separación vertical")]
        public int _Separacion {
            get { return _nSeparacion; }
            set {
                _nSeparacion = value;
                // The layout is rearranged on every set, even when the value does not change.
                ReordenarControls(0);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                // A null document is stored, but the child controls and _oCliente keep their
                // previous values.
                if (_oDocumento == null)
                    return;

                // The address button receives every non-null document, whatever its type.
                this.btDirecciones1._Documento = value;

                //Dependediendo del tipo de documento, le pasamos el documento a los controles
                if (EsDocumentoDatosCliente)
                {
                    DocumentoDatosCliente();
                }
                // Quotes skip txtCliente1 and bind txtFuturoCliente1 in DocumentoFuturoCliente
                // instead.
                if (!EsDocumentoPresupuesto)
                {
                    this.txtCliente1._Documento = value;
                }

                //Actualización de la interfaz
                if (EsDocumentoDatosCliente)
                {
                    Refresh("", false);
                } 
                else
                {
                    DocumentoFuturoCliente();
                }

                // This runs last, after the child controls have their document.
                AssingInstanciasClientes();
            }
        }

        /// <summary>
        /// Proceso que se realiza en caso de que el documento sea de datos cliente
        /// </summary>
        void DocumentoDatosCliente()
        {
            // The handlers are attached only while _oCliente is null. AssingInstanciasClientes
            // always leaves it non-null, so setting the document again never subscribes twice.
            if (_oCliente == null)
            {
                _oCliente = new Cliente();
                this.txtCliente1._Browser_Click_After += txtCliente1__Browser_Click_After;
                this.txtCliente1._Codigo_Cambiado += TxtCliente_DocumentoDatosCliente_Codigo_Cambiado;
            }
        }

        void TxtCliente_DocumentoDatosCliente_Codigo_Cambiado()
        {
            Refresh("", false);
        }

        /// <summary>
        /// Propiedad que informa si el documento es de datos cliente
        /// </summary>
        bool EsDocumentoDatosCliente
        {
            get { return (_oDocumento != null && _oDocumento is IDocumentoDatosCliente); }
        }

        /// <summary>
        /// Propiedad que informa si el documento es un presupuesto
        /// </summary>
        bool EsDocumentoPresupuesto
        {
            get { 
                // The datos-cliente check must run before the dynamic read, because those
                // documents are not assumed to expose _TipoDocumento and a missing member fails at
                // run time.
                return (_oDocumento != null 
                    && !EsDocumentoDatosCliente 
                    && ((dynamic)_oDocumento)._TipoDocumento == eTipoDocumento.PresupuestoVenta);
            }
        }

        /// <summary>
        /// Proceso que se realiza en caso de que el documento sea un futuro cliente
        /// </summary>
        void DocumentoFuturoCliente()
        {
            if (EsDocumentoPresupuesto)
                txtFuturoCliente1._Documento = _oDocumento;
        }

        /// <summary>
        /// Proceso que asigna la instancia cliente a la propiedad _oCliente
        /// </summary>
        void AssingInstanciasClientes()
        {
            if(EsDocumentoDatosCliente){
                // Each document assignment wraps _Cliente in a new Cliente, replacing the instance
                // created in DocumentoDatosCliente.
                _oCliente = new Cliente(((dynamic)_oDocumento)._Cliente);                
            } else {
                // Other document types must expose _Cabecera._oCliente, and quotes also
                // _Cabecera._oFuturo_Cliente, or the dynamic read throws.
                _oCliente = ((dynamic)_oDocumento)._Cabecera._oCliente;
                if (EsDocumentoPresupuesto) {
                    _oFuturoCliente = ((dynamic)_oDocumento)._Cabecera._oFuturo_Cliente;
                }
            }
        }

        /// <summary>
        /// Asignamos el color de fondo a la etiqueta Cliente + Ofertas
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Red")]
        [Description("Color de fondo para la etiqueta 'Cliente con oferta'.")]
        [Localizable(false)]
        [DisplayName("Color fondo oferta")]
        public Color _ColorFondoOferta
        {
            get { return _oColorFondoOferta; }
            set { 
                // The chained assignment stores the colour and applies it to the label in one
                // step.
                _oColorFondoOferta = lblOfertas.BackColor = value;
            }
        }

        /// <summary>
        /// Propiedad que mostrará la etiqueta Cliente + Ofertas
        /// </summary>
        public bool _Oferta
        {
            get { return _bOferta; }
            set {
                _bOferta = value;

                //Si hay texto de oferta, o si el cliente no es de tipo asesoria
                if (!String.IsNullOrWhiteSpace(_TextoOferta) 
                    && _TextoOferta.Trim() != "CLIENTE CON OFERTAS")
                {
                    lblOfertas.Visible = true;
                }
                else if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wn_AsesorContable")))
		        {
                    lblOfertas.Visible = _bOferta;
                }
            }
        }

        /// <summary>
        /// Propiedad que asigna el texto a la etiqueta Cliente + Ofertas
        /// </summary>
        public string _TextoOferta
        {
            get { return _cTextoOferta; }
            set
            {
                //Si el valor esta vacio, y el cliente no tipo asesoria contable, se pone el valor por defecto
                if (String.IsNullOrWhiteSpace(value)
                    && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wn_AsesorContable")))
                {
                    // Only non-asesor setups get the default text. With wn_AsesorContable true, a
                    // blank value is stored as given.
                    _cTextoOferta = " CLIENTE CON OFERTAS ";
                }
                else
                {
                    _cTextoOferta = value;
                }

                _ColorTitolOferta(false);

                lblOfertas.Text = _cTextoOferta;
            }
        }

        /// <summary>
        /// Propiedad que asigna el mensaje de ayuda que hay que mostrar cuando el usuario pase el mouse por encima de la etiqueta Cliente + Ofertas
        /// </summary>
        public string _ToolTipOferta
        {
            get { return _cToolTipOferta; }
            set
            {
                _cToolTipOferta = value;
                _ttOferta.SetToolTip(lblOfertas, value);
                // The tooltip is active only when its text is not blank.
                if (!String.IsNullOrWhiteSpace(value))
                    _ttOferta.Active = true;
                else
                    _ttOferta.Active = false;
            }
        }

        /// <summary>
        /// Asignamos el color de fuente a la etiqueta Cliente + Ofertas
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Color de la fuente para la etiqueta 'Cliente con oferta'.")]
        [Localizable(false)]
        [DisplayName("Color fuente oferta")]
        public Color _ColorFuenteOferta
        {
            get { return _oColorFuenteOferta; }
            set
            {
                _oColorFuenteOferta = lblOfertas.ForeColor = value;
            }
        }

        #endregion

        #region sustituimos las funciones de los controles sage

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Color del fondo del control.")]
        [Localizable(false)]
        [DisplayName("Color Fondo")]
        public Color _BackColor
        {
            get { return this.BackColor; }
            set
            {
                this.BackColor = value;
            }
        }

        #endregion

    }
}
