/*
 * Stops the size and colour units form from opening for an order line tied to purchases. The
 * constructor casts the form, asks the line's add-on extension whether the line is related, and if
 * so flags a forced close, shows a message and closes the form.
 */
using gardenix.gaped;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFrmUnidadesTallasColores_GAPed

    {
        private frmUnidadesTallasColores _formulario;

        private _Extension_Lin_PV _extensionDeLaLinea;

        private obveVanLinPED _lineaPedido;

        #region CONSTRUCTORES INTERCEPTORES GESTABL

        public ExtFrmUnidadesTallasColores_GAPed() { }

        /// <summary>
        /// Closing from the constructor means the form never becomes usable for a related line.
        /// </summary>
        public ExtFrmUnidadesTallasColores_GAPed(FormBase formBase)
        {
            _formulario = (frmUnidadesTallasColores)formBase;

            if (BloquearAperturaFormulario())
            {
                _formulario.EsUnCierreForzado = true;
                var mensaje = $"No es posible modificar la talla o color de líneas relacionadas con pedidos de compra / albaranes de producción. Para modificar estos valores, deshaga la relación previamente";
                _formulario._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // The form is moved off-screen before it is closed.
                _formulario.Location = new System.Drawing.Point(-1000, -1000);
                _formulario.Close();
            }
        }
        #endregion



        /// <summary>
        /// Indica si la línea del documento es una línea de pedido relacionada con compras, en cuyo caso no se permite abrir el formulario.
        /// </summary>
        private bool BloquearAperturaFormulario()
        {
            // A null line or a line that is not an order line returns false, so the form opens
            // normally.
            if (_formulario._LineaDocumento != null && _formulario._LineaDocumento is obveVanLinPED)
            {
                _lineaPedido = _formulario._LineaDocumento as obveVanLinPED;

                //Recuperamos la extensión de la línea del pedido
                _extensionDeLaLinea = (_Extension_Lin_PV)((dynamic)_lineaPedido.DocVenta)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(_lineaPedido);

                return _extensionDeLaLinea.EstaRelacionadoConCompras();
            }
            return false;
        }

    }
}
