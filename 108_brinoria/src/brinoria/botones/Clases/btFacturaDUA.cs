/*
 * Handles a purchase-document button that opens a transit DUA form for the current document. A
 * click first raises _Click_Before, and any subscriber can cancel it. It then reads the supplier
 * through dynamic access on _Documento and rejects any supplier that is not extra-community with a
 * message. Otherwise it copies the supplier and the document number into the new form's document
 * and shows it, then raises _Click_After.
 */
using brinoria.docscompra.Forms;
using System;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.botones.Clases
{
    public class btFacturaDUA : brinoria.objetos.ewbutton
    {
       
        /// <summary>
        /// Must be set before a click; it needs _Cabecera._oProveedor, _Cabecera._Proveedor and
        /// _Numero, or the dynamic calls fail at run time.
        /// </summary>
        private object _oDocumento;
        public object _Documento
        {
            set
            {
                _oDocumento = value;
            }
            get
            {
                return _oDocumento;
            }
        }

        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// The flag is passed by reference so a subscriber can set it false to cancel the click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);

        public btFacturaDUA()
        {
            this.Text = "Factura DUA";

            if (!this.DesignMode)
            {
                this.Click += btFacturaDUA_Click;
            }
        }
        
        public void btFacturaDUA_Click(System.Object sender, System.EventArgs e)
        {
            bool llOk = true;
            // With no subscribers, llOk stays true and the click goes ahead.
            _Click_Before?.Invoke(ref llOk);
            if (!llOk)
            {
                 return;
            }

            // No permito si no es proveedor extracomunitario
            brinoria.docscompra.Proveedor Prov = ((dynamic)_Documento)._Cabecera._oProveedor;
            // This early return skips both the form and _Click_After.
            if (Prov._TipoProveedor != brinoria.docscompra.Proveedor.TipoProveedor.Extracomunitario)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Opción Transitario-DUA solo válida para uso con proveedores extracomunitarios." +
                                                        System.Environment.NewLine + System.Environment.NewLine +
                                                        "El proveedor " + ((dynamic)_Documento)._Cabecera._Proveedor + " es " +
                                                        Prov._TipoProveedor.ToString().Trim().ToLower() + ".",
                                                        "Factura de compra",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Hand,
                                                        MessageBoxDefaultButton.Button1);
                return;
            }

            frmTransitoDUA frm = new frmTransitoDUA();
            ((dynamic)frm._Documento)._Proveedor = ((dynamic)_Documento)._Cabecera._Proveedor;
            ((dynamic)frm._Documento)._Numero = ((dynamic)_Documento)._Numero;

            frm._ShowDialog();

            // llOk is always true here, since every false path returned earlier.
            if (_Click_After != null) { _Click_After(llOk); }
        }

    }
}
