/*
 * Makes a button that, when clicked, opens the line-level view for the row selected in the
 * "gridArtDocCompra" grid on the assigned document's form. The click handler checks the document,
 * saves it, finds the grid through Buscar_Grid_Documento, and passes the matching _Lineas entry to
 * _Show_Documento_Linea. Nothing happens until _Documento is assigned.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class btVerDocumentoCompraLinea : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Held as dynamic, so every member used on it is bound at run time and a missing member
        /// throws only when reached.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Documento principal
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btVerDocumentoCompraLinea()
        {
            InitializeComponent();
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }


        private void btVerDocumentoCompraLinea_Click(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                return;
            }

            // A blank or whitespace-only number shows a message and stops before validation or
            // saving.
            if (_Documento._Numero.Trim() == "")
            {
                _Documento._MessageBox("Debe seleccionar un documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (!_Documento._Es_Valido())
            {
                return;
            }

            // Saving happens before the grid lookup, so the document is saved even when no grid is
            // found or it has no lines.
            _Documento._Save();

            dynamic oGridDoc = Buscar_Grid_Documento();

            if (oGridDoc != null && _Documento._Lineas.Count > 0)
            {
                int iIndiceFilaSeleccionada = 0;

                string lcEmpresa = _Documento._Empresa;
                string lcNumero = _Documento._Numero;
                string lcProveedor = _Documento._Cabecera._Proveedor;

                //Recuperamos la fila seleccionada
                if (oGridDoc._Grid.CurrentRow != null && oGridDoc._Grid.CurrentRow.Index >= 0 && oGridDoc._Grid.CurrentRow.Index < oGridDoc._Grid.Rows.Count)
                {
                    iIndiceFilaSeleccionada = oGridDoc._Grid.CurrentRow.Index;
                }

                // If the grid has no current row or its index falls outside its row count, line 0
                // is shown; this assumes grid rows and _Lineas share the same order. A document
                // with no lines shows nothing.
                _Documento._Show_Documento_Linea(_Documento._Lineas[iIndiceFilaSeleccionada], brinoria.docsven.eTipoDocumento.Indeterminado);
            }
        }

        private object Buscar_Grid_Documento()
        {
            object oGridDoc = null;

            // The true argument searches nested child controls too; only the first match is kept,
            // and null is returned when none exists.
            foreach (Control item in ((Control[])_Documento._oForm.Controls.Find("gridArtDocCompra", true)))
            {
                oGridDoc = item;
                break;
            }

            return oGridDoc;
        }
    }
}
