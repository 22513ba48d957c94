/*
 * A toolbar button for supplier delivery notes in purchase documents. The constructor sets its
 * caption and builds a context menu offering the delivery note history and automatic transfer from
 * proposals, orders and, when the wl_depositos global variable is true, deposits. Every menu
 * action opens a supplier-filtered form loaded with the current document's supplier code and
 * currency. The action shows the form through _ShowDialog and then passes it to
 * GestionFormularioRetorno. The transfer actions also switch the form into capture mode, give it
 * the document type to pick from, and pass the current document as _DocumentoOrigen.
 */
using brinoria.docscompra.Forms;
using brinoria.docsven;
using brinoria.global;
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Clase para Compras.
    /// </summary>
    public class btAlbaranesProveedor : btDocCompra
    {
        /*
         Botón gestion albaranes proveedor.
         */

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor, establece propiedades base del botón
        /// </summary>
        public btAlbaranesProveedor()
            : base()
        {
            // Caption and menu are set after the designer setup; CrearMenuContextual is an
            // override, so the menu built here is this class's version.
            InitializeComponent();
            this.Text = "Albaranes del proveedor";
            CrearMenuContextual();
        }


        /// <summary>
        /// Abre el Formulario padre de la clase
        /// </summary>
        /// <returns></returns>
        public override docscompra.Forms.frmDocumentosPorProveedor _Open_Net()
        {
            docscompra.Forms.frmDocumentosAlbaranesPorProveedor f = new docscompra.Forms.frmDocumentosAlbaranesPorProveedor();
            // Requires _Documento with a header and a supplier set; otherwise this chain of
            // dereferences throws NullReferenceException.
            f._Proveedor = (string)(this._Documento._Cabecera._oProveedor._Codigo);
            f._Divisa = this._Documento._Cabecera._Divisa;
            f._ShowDialog();
            // The form is returned after _ShowDialog so EjecutarNormal can hand it to
            // GestionFormularioRetorno.
            return f;
        }

        /// <summary>
        /// Genera el menu contextual con las opciones cuya acción ejecutada dependa de esta clase
        /// </summary>
        public override void CrearMenuContextual()
        {
            // A new menu is built on every call and replaces the button's ContextMenuStrip at the
            // end of the method.
            ContextMenuStrip oContextMenu = new ContextMenuStrip();

            //Histórico de albaranes
            ToolStripMenuItem oDocsProv = new ToolStripMenuItem();
            oDocsProv.Name = "Historico";
            oDocsProv.Text = "Histórico de albaranes";
            oDocsProv.Tag = "Historico";
            oDocsProv.Click += (sender, e) =>
            {
                EjecutarNormal();
            };

            //Menu contextual para capturar desde propuestas
            ToolStripMenuItem itemTransformacionDesdePropuestas = new ToolStripMenuItem();
            itemTransformacionDesdePropuestas.Name = "CapturaPropuestas";
            itemTransformacionDesdePropuestas.Text = "Traspaso automático desde propuestas";
            itemTransformacionDesdePropuestas.Tag = "CapturaPropuestas";
            itemTransformacionDesdePropuestas.Click += (sender, e) =>
            {
                EjecutarCapturaPropuestas();
            };

            //Menu contextual para capturar desde pedidos
            ToolStripMenuItem itemTransformacionDesdePedidos = new ToolStripMenuItem();
            itemTransformacionDesdePedidos.Name = "CapturaPedidios";
            itemTransformacionDesdePedidos.Text = "Traspaso automático desde pedidos";
            itemTransformacionDesdePedidos.Tag = "CapturaPedidios";
            itemTransformacionDesdePedidos.Click += (sender, e) =>
            {
                EjecutarCapturaPedidos();
            };

            //Se añaden las opciones comunes en la parte superior
            oContextMenu.Items.Add(oDocsProv);
            // The separator divides the history option from the transfer options below it.
            oContextMenu.Items.Add(new ToolStripSeparator());
            oContextMenu.Items.Add(itemTransformacionDesdePropuestas);
            oContextMenu.Items.Add(itemTransformacionDesdePedidos);

            //Menu contextual para capturar desde depósitos
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
            {
                ToolStripMenuItem itemTransformacionDesdeDepositos = new ToolStripMenuItem();
                itemTransformacionDesdeDepositos.Name = "CapturaDepositos";
                itemTransformacionDesdeDepositos.Text = "Traspaso automático desde depósitos";
                itemTransformacionDesdeDepositos.Tag = "CapturaDepositos";
                itemTransformacionDesdeDepositos.Click += (sender, e) =>
                {
                    EjecutarCapturaDepositos();
                };
                // Appended last, so when present the deposits option always sits below the orders
                // option.
                oContextMenu.Items.Add(itemTransformacionDesdeDepositos);
            }

            this.ContextMenuStrip = oContextMenu;
        }

        private void EjecutarNormal()
        {
            // Only a loaded document with a non-blank number is saved before the history form
            // opens, so a document without a number is not saved here.
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._Save();
            }

            // _Open_Net reads _Documento without the null check above, so that check guards only
            // the save.
            frmDocumentosPorProveedor f = _Open_Net();
            GestionFormularioRetorno(f);
        }

        private void EjecutarCapturaPedidos()
        {
            docscompra.Forms.frmDocumentosPedidosPorProveedor f = new docscompra.Forms.frmDocumentosPedidosPorProveedor();
            f._Proveedor = (string)(this._Documento._Cabecera._oProveedor._Codigo);
            f._Divisa = this._Documento._Cabecera._Divisa;
            // ModoCapturaParaTraspaso and TipoDeDocumentoCapturable put the orders form into
            // capture mode for PedidoCompra, and the current document goes in as _DocumentoOrigen.
            f.ModoCapturaParaTraspaso = true;
            f.TipoDeDocumentoCapturable = eTipoDocumento.PedidoCompra;
            f._DocumentoOrigen = _Documento;
            f._ShowDialog();
            GestionFormularioRetorno(f);
        }
        private void EjecutarCapturaPropuestas()
        {
            docscompra.Forms.frmDocumentosPropuestasPorProveedor f = new docscompra.Forms.frmDocumentosPropuestasPorProveedor();
            f._Proveedor = (string)(this._Documento._Cabecera._oProveedor._Codigo);
            f._Divisa = this._Documento._Cabecera._Divisa;
            f.ModoCapturaParaTraspaso = true;
            // Same sequence as EjecutarCapturaPedidos, differing only in the form class and the
            // PropuestaCompra document type.
            f.TipoDeDocumentoCapturable = eTipoDocumento.PropuestaCompra;
            f._DocumentoOrigen = _Documento;
            f._ShowDialog();
            GestionFormularioRetorno(f);
        }
        private void EjecutarCapturaDepositos()
        {
            docscompra.Forms.frmDocumentosDepositosPorProveedor f = new docscompra.Forms.frmDocumentosDepositosPorProveedor();
            f._Proveedor = (string)(this._Documento._Cabecera._oProveedor._Codigo);
            f._Divisa = this._Documento._Cabecera._Divisa;
            f.ModoCapturaParaTraspaso = true;
            // Same sequence again with DepositoCompra; reachable only through the menu item added
            // when wl_depositos is true.
            f.TipoDeDocumentoCapturable = eTipoDocumento.DepositoCompra;
            f._DocumentoOrigen = _Documento;
            f._ShowDialog();
            GestionFormularioRetorno(f);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, while the base class
            // is always given the call.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
