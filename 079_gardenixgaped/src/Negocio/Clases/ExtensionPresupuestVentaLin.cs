/*
 * Sales-quote line extension that keeps the line object it was built for, so it can check the
 * line's article when components are inserted; _Save does no work and reports success.
 */
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    public  class ExtensionPresupuestVentaLin : _ExtensionDocVentaDocumentoLinea
    {
        obveVanLinPRESUP _oLiniaDoc;

        public ExtensionPresupuestVentaLin(obveVanLinPRESUP toLiniaDoc)
        {
            this._oLiniaDoc = toLiniaDoc;
        }

        public override bool _Save()
        {
            bool bReturn = true;

            return bReturn;
        }


        /// <summary>
        /// In the After phase, when the component table has rows and the line has an article, it
        /// tells the user that the product's associated products will be updated and sets respuesta
        /// to Yes. It returns true in every case.
        /// </summary>
        public override bool _Insertar_Articulos_Escandallo(DataTable componentes, ref DialogResult respuesta)
        {
            if (this._eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                if (componentes.Rows.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(_oLiniaDoc._Articulo))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("Este producto dispone de desglose en venta." + System.Environment.NewLine + "Se actualizarán los productos asociados.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        respuesta = System.Windows.Forms.DialogResult.Yes;
                    }
                }
            }
            return true;
        }
    }
}
