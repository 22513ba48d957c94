/*
 * Provides a toolbar button that saves the current sales document and then opens customer-filtered
 * document lists for the document's customer. A click saves the document. It then shows a context
 * menu built in the constructor, or it opens the list form directly if that menu is null. Each
 * menu entry opens a modal form in capture mode with the current document as its origin. After
 * every form closes, GestionFormularioRetorno reloads the document the form points to and raises
 * _Click_After. _Click_Before lets subscribers cancel the direct path through a ref flag.
 */
using brinoria.@global;
using brinoria.objetos;
using brinoria.docventatpv.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btVentasCli : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// The context menu is built here, so a click normally takes the menu path rather than
        /// EjecucionDirecta.
        /// </summary>
        public btVentasCli() : base()
        {
            Text = "Agrupar";
            CrearMenuContextual();
            Image = brinoria.images.Properties.Resources.VentasCli_32x32;
            Click += this.btVentasCli_Click;
            _ControlTerminalSeguridad = true;
        }

        private object _oDocumento;

        public string _Cliente;
        public string _Divisa;
        /// <summary>
        /// Being dynamic, every member used on the document below is bound at run time, and a
        /// missing member throws only when the call is reached.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// Nothing happens when no document is set. A document with a blank _Numero is not saved
        /// before the list opens.
        /// </summary>
        public void btVentasCli_Click(object sender, System.EventArgs e)
        {
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
                _Documento._SaveData();

            if (_Documento != null)
            {
                if (this.ContextMenuStrip == null)
                {
                    EjecucionDirecta();
                    return;
                }

                EjecucionPorMenuContextual();
            }
        }

        private void EjecucionPorMenuContextual()
        {
            // Opens the menu 20 pixels right of and below the button's top-left corner.
            this.ContextMenuStrip.Show(this, new Point(20, 20));
        }

        private void EjecucionDirecta()
        {
            if (_Documento != null)
            {
                if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                    _Documento._Save();

                // A null result, from a refusal in _Open_Net, still goes through
                // GestionFormularioRetorno, which then only raises _Click_After.
                frmDocumentosPorCliente toForm = _Open_Net();
                GestionFormularioRetorno(toForm);
            }
        }

        /// <summary>
        /// Subscribers to _Click_Before get the access flag by reference and can set it to false,
        /// which makes this return null without opening the form.
        /// </summary>
        public frmDocumentosAlbaranesPorCliente _Open_Net()
        {
            bool _acceso = true;

            var eventHandler = _Click_Before;
            if (eventHandler != null) { eventHandler(ref _acceso); }

            // The terminal check runs after _Click_Before, so subscribers are notified even when
            // the terminal then refuses.
            if (!_PermitirEnTerminalIndependiente( _Documento))
                return null;
            else
            {
                if (_acceso)
                {
                    string lsdivisa = string.Empty;
                    string lscliente=string.Empty;

                    // The code chosen here goes only into locals; the form below always receives
                    // _oCliente._Codigo.
                    if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._Codigo))
                    {
                        if (_Documento._Cabecera._oCliente._Torbetro)
                            lscliente = _Documento._Cabecera._oCliente._ClienteERP;
                        else
                            lscliente = _Documento._Cabecera._oCliente._Codigo;

                        string lsnombre = _Documento._Cabecera._oCliente._Campo("nombre");
                    }

                    // Only documents that have a number and are not empty are saved before the
                    // modal form opens.
                    if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !_Documento._Documento_Vacio())
                        _Documento._Save();

                    frmDocumentosAlbaranesPorCliente ofrmDocsPorCliente = new frmDocumentosAlbaranesPorCliente();
                    ofrmDocsPorCliente._Cliente = _Documento._Cabecera._oCliente._Codigo;
                    ofrmDocsPorCliente._Divisa = _Documento._Cabecera._Divisa;

                    ofrmDocsPorCliente._ShowDialog();
                    // The form is returned after the modal dialog closes, so the caller can read
                    // the user's selection from it.
                    return ofrmDocsPorCliente;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Reads the picked company, number and series from the closed form. For example, _Empresa
        /// "" with _Numero "123" loads number 123 under the global "wc_empresa" company. A blank
        /// number loads nothing.
        /// </summary>
        protected void GestionFormularioRetorno(frmDocumentosPorCliente toForm)
        {
            if (toForm != null)
            {
                System.String lscliente = toForm._Empresa;
                System.String lsdocument = toForm._Numero;
                System.String lsserie = toForm._Letra;
                if (string.IsNullOrWhiteSpace(lscliente))
                    lscliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                if (!string.IsNullOrWhiteSpace(lscliente) && !string.IsNullOrWhiteSpace(lsdocument))
                {
                    // An empty current document has its header removed before another one replaces
                    // it.
                    if (_Documento._Documento_Vacio())
                        _Documento._Borrar_Capsalera();

                    // Current data is discarded before the selected document is loaded into the
                    // same object.
                    _Documento._DescargarDatos();
                    _Documento._Load(lscliente, lsdocument, lsserie);
                }

            }
            // Raised in every case, including a null form or nothing loaded.
            var eventHandler = _Click_After;
            if (eventHandler != null)
            { eventHandler(); }
        }

        /// <summary>
        /// Two entries are always added, and a third only when the "wl_depositos" global is true.
        /// Each item's Tag matches its Name.
        /// </summary>
        public void CrearMenuContextual()
        {
            ContextMenuStrip oContextualMenu = new ContextMenuStrip();

            var _with1 = new ToolStripMenuItem();
            _with1.Name = "CapturaPropuestas";
            _with1.Text = "Traspaso automático desde presupuestos";
            _with1.Tag = "CapturaPropuestas";
            _with1.Click += (object a, System.EventArgs b) =>
            {
                EjecutarCapturaPropuestas();
            };

            var _with2 = new ToolStripMenuItem();
            _with2.Name = "CapturaPedidios";
            _with2.Text = "Traspaso automático desde pedidos";
            _with2.Tag = "CapturaPedidios";
            _with2.Click += (object a, System.EventArgs b) =>
            {
                EjecutarCapturaPedidos();
            };

            oContextualMenu.Items.Add(_with1);
            oContextualMenu.Items.Add(_with2);

            // Convert.ToBoolean returns false for null and throws for a string that is not a
            // boolean.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
            {
                var _with3 = new ToolStripMenuItem();
                _with3.Name = "CapturaDepositos";
                _with3.Text = "Traspaso automático desde depósitos";
                _with3.Tag = "CapturaDepositos";
                _with3.Click += (object a, System.EventArgs b) =>
                {
                    EjecutarCapturaDepositos();
                };
                oContextualMenu.Items.Add(_with3);
            }

            ContextMenuStrip = oContextualMenu;
        }

        private void EjecutarNormal()
        {
            if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                _Documento._Save();

            frmDocumentosAlbaranesPorCliente toForm = _Open_Net();
            GestionFormularioRetorno(toForm);
        }

        private void EjecutarCapturaPedidos()
        {
            // Capture mode plus _DocumentoOrigen hands the current document to the form, and
            // TipoDeDocumentoCapturable limits which kind it captures from.
            frmDocumentosPedidosPorCliente toForm = new frmDocumentosPedidosPorCliente();
            toForm._Cliente = _Documento._Cabecera._oCliente._Codigo;
            toForm._Divisa = _Documento._Cabecera._Divisa;
            toForm.ModoCapturaParaTraspaso = true;
            toForm.TipoDeDocumentoCapturable = brinoria.docsven.eTipoDocumento.PedidoVenta;
            toForm._DocumentoOrigen = _Documento;

            toForm._ShowDialog();
            GestionFormularioRetorno(toForm);
        }

        private void EjecutarCapturaPropuestas()
        {
            frmDocumentosPresupuestosPorCliente toForm = new frmDocumentosPresupuestosPorCliente();
            // Unlike the other capture forms, this one takes the customer from _Cabecera._Cliente
            // and _ClienteERP instead of _oCliente._Codigo.
            toForm._EsFuturoCliente = false;
            toForm._Codigo = _Documento._Cabecera._Cliente;
            toForm._ClienteERP = _Documento._Cabecera._ClienteERP;
            toForm._Divisa = _Documento._Cabecera._Divisa;
            toForm.ModoCapturaParaTraspaso = true;
            toForm.TipoDeDocumentoCapturable = brinoria.docsven.eTipoDocumento.PresupuestoVenta;
            toForm._DocumentoOrigen = _Documento;
            toForm._ShowDialog();
            GestionFormularioRetorno(toForm);
        }

        private void EjecutarCapturaDepositos()
        {
            frmDocumentosDepositosPorCliente toForm = new frmDocumentosDepositosPorCliente();
            toForm._Cliente = _Documento._Cabecera._oCliente._Codigo;
            toForm._Divisa = _Documento._Cabecera._Divisa;
            toForm.ModoCapturaParaTraspaso = true;
            toForm.TipoDeDocumentoCapturable = brinoria.docsven.eTipoDocumento.DepositoVenta;
            toForm._DocumentoOrigen = _Documento;

            toForm._ShowDialog();
            GestionFormularioRetorno(toForm);
        }

        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Handlers get the flag by reference; leaving it true lets _Open_Net continue.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

    }
}
