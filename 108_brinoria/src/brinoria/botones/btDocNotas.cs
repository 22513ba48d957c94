/*
 * A toolbar button that lets the user add free-text note lines to the document bound to it. The
 * click handler runs a chain of checks against that document and stops, usually with a message, at
 * the first one that fails. If every check passes, it opens the notes dialog and appends one line
 * per entered note. It then refreshes the grid in _GridArt and raises the after event. _Documento
 * and _GridArt must be assigned before a click; with no document the click does nothing.
 */
using brinoria.docsven;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btDocNotas : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        public string _Text;
        /// <summary>
        /// Backing field for _Documento. It is dynamic, so a missing member only fails when the
        /// click handler reaches it at runtime.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _GridArt;

        /// <summary>
        /// Built in Inicializar from the injected data access, and used only to tell whether a
        /// purchase invoice is a self-invoice.
        /// </summary>
        private brinoria.docscompra.DocsCompraUtils _documentosCompraUtils;
        private brinoria.docscompra.DataAccess.IDocsCompraDA _docsCompraDA;

        /// <summary>
        /// A subscriber can set tlOk to false to cancel the click after document validation but
        /// before the other checks.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref Boolean tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(Boolean tlAceptar);

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btDocNotas()
        {
            // Uses the concrete data access; the other constructor accepts any IDocsCompraDA
            // implementation.
            Inicializar(new brinoria.docscompra.DataAccess.DocsCompraDA());
        }

		public btDocNotas(brinoria.docscompra.DataAccess.IDocsCompraDA docsCompraDA)
        {
            Inicializar(docsCompraDA);
        }

		private void Inicializar(brinoria.docscompra.DataAccess.IDocsCompraDA docsCompraDA)
        {
            // Rejecting null here means the utilities object created next always has a data
            // access.
            this._docsCompraDA = docsCompraDA ?? throw new ArgumentNullException("docsCompraDA");

            this._documentosCompraUtils = new brinoria.docscompra.DocsCompraUtils(this._docsCompraDA);
            this.Image = brinoria.images.Properties.Resources.Docs_Notas_32x32;
            this.Text = "";
            this.Click += new System.EventHandler(btDocNotas_Click);
        }

        public void btDocNotas_Click(System.Object sender, EventArgs e)
        {
            Boolean tlAceptar = true;
            Boolean tlValidarCabe = false;

            if (_Documento == null)
                return;

            // The document shows its own message and returns false when there is nothing to act
            // on.
            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
                return;

            if (_Click_Before != null)
                _Click_Before(ref tlAceptar);

            if (tlAceptar)
            {
                // FindForm returns null when the button is not on a form. The direct cast throws
                // if the containing form is not a FormBase.
                var lofrmPadre = (FormBase)this.FindForm();

                if (lofrmPadre != null && lofrmPadre._ReadOnly)
                {
                    _Documento._MessageBox("El usuario activo tiene el acceso a esta pantalla restringido a solo lectura." + Environment.NewLine + "Imposible añadir notas al documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                // The transferred flag is only checked for the six sales and purchase order,
                // delivery-note and invoice types.
                if (esUnDocumentoTraspasable())
                {
                    if (_Documento._Cabecera._Traspasado)
                    {
                        _Documento._MessageBox("No se pueden introducir líneas." + Environment.NewLine + "El documento está traspasado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                }

                if (_Documento._EnUso)
                {
                    _Documento._MessageBox("No se pueden introducir líneas." + Environment.NewLine + "El documento está en uso.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                // For tickets, sales delivery notes and invoices, a non-blank _Factura means the
                // document is already invoiced. A ticket is then always blocked. The other types
                // are blocked only when the document is read-only and the client reports collected
                // or remitted forecasts for that invoice.
                if (_Documento._TipoDocumento == eTipoDocumento.Ticket || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Factura)
                {
                    if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                    {
                        if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
                        {
                            _Documento._MessageBox("No se pueden introducir líneas." + Environment.NewLine + "El tiquet está cobrado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;
                        }

                        if (_Documento._Solo_Lectura && _oDocumento._Cabecera._oCliente._Previsiones_Cobradas(_Documento._Cabecera._Factura))
                        {
                            _Documento._MessageBox("No se pueden introducir líneas." + Environment.NewLine + "Hay previsiones cobradas o en remesas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;
                        }
                    }
                }

                // Purchase self-invoices are exempt from the read-only block, so notes can still
                // be added to them.
                if (_Documento._Solo_Lectura && !EsFacturaCompraAutoFactura())
                {
                    _Documento._MessageBox("No se pueden introducir líneas." + Environment.NewLine + "El documento es de solo lectura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                var loArray = default(dynamic);
                var loReg = new frmNotas(_Documento);
                loReg._ShowDialog();

                if (loReg.DialogResult == DialogResult.OK)
                {
                    if (loReg._ArrayNotas != null)
                    {
                        foreach (string lcCadena in loReg._ArrayNotas)
                        {
                            // Each note string becomes its own new line whose description is the
                            // note and whose units are zero. For example, three strings add three
                            // lines.
                            loArray = _Documento._AddLinea();
                            loArray._Definicion = lcCadena;
                            loArray._Unidades = 0;
                            loArray = null;
                        }

                        // The grid is refreshed only when the dialog returned a notes array.
                        _GridArt.Refresh();
                    }
                }

                // Raised whether the dialog was accepted or cancelled, always with false.
                if (_Click_After != null)
                    _Click_After(tlValidarCabe);
            }
        }

        private bool EsFacturaCompraAutoFactura()
        {
            return _documentosCompraUtils.EsFacturaCompraAutoFactura(_Documento);
        }

        private Boolean esUnDocumentoTraspasable()
        {
            var loTipoDoc = _Documento._TipoDocumento;
            // The pattern match returns false when _TipoDocumento is not an eTipoDocumento value,
            // instead of throwing on the comparison.
            return (loTipoDoc is eTipoDocumento loTipo && (loTipo == eTipoDocumento.AlbaranVenta || loTipo == eTipoDocumento.Factura || loTipo == eTipoDocumento.PedidoVenta || loTipo == eTipoDocumento.AlbaranCompra || loTipo == eTipoDocumento.FacturaCompra || loTipo == eTipoDocumento.PedidoCompra));
        }
    }
}
