/*
 * Binds the `_AlbaranesCompraFactura` entries of the current `_Documento` to a grid, and lets the
 * user remove or look up the selected entry by its number. The base class calls these overrides.
 * Delete and search both read the selected number through `_ReturnNumeroSel` and do nothing when
 * it is blank. Both reach the hosting `frmDocCompraFactura` through `FindForm`, so the control
 * must sit on that form for the cast to succeed.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using System.ComponentModel;

namespace brinoria.docscompra
{
    public class gridDocsFacturaCompra : brinoria.objetos.gridDocsFacturaBase, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public gridDocsFacturaCompra()
        {
            InitializeComponent();
        }

        protected override void _DataSource(brinoria.objetos.ewgrid toGridDocumentos)
        {
            if (_Documento == null)
            {
                // With no document, an empty list is bound, so the grid shows no rows instead of
                // keeping old ones.
                toGridDocumentos.DataSource = new BindingList<AlbaranCompraFactura>();
                return;
            }
            // Assumes the document is an `ewDocCompraFACTURA`; `ToList` takes a snapshot, so later
            // changes appear only after `_DataSource` runs again.
            toGridDocumentos.DataSource = new BindingList<AlbaranCompraFactura>(((ewDocCompraFACTURA)_Documento)._AlbaranesCompraFactura.ToList());
        }

        protected override void _DeleteDocumento()
        {
            string strNumero = _ReturnNumeroSel();

            if (!String.IsNullOrWhiteSpace(strNumero))
            {
                _Documento._RemoveCompra(strNumero);
                // After the last line is removed, focus is handed to the form through
                // `_Pasar_Foco_Numero`.
                if (_Documento._Lineas.Count == 0)
                    ((brinoria.docscompra.Forms.frmDocCompraFactura)FindForm())._Pasar_Foco_Numero();
                
            }
        }

        protected override void _SearcDocumentoFocus()
        {
            string strNumero = _ReturnNumeroSel();
            if (!String.IsNullOrWhiteSpace(strNumero))
            {
                ((brinoria.docscompra.Forms.frmDocCompraFactura)FindForm())._SearcDocumentoFocus( strNumero);
            }
        }

        protected override bool _EnabledDelete()
        {
            // Unlike `_DataSource`, this assumes `_Documento` is set; delete needs a supplier, a
            // number and at least one entry.
            return !String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) && !String.IsNullOrWhiteSpace(_Documento._Numero) && _Documento._AlbaranesCompraFactura.Count > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// gridDocsFacturaCompra
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "gridDocsFacturaCompra";
			this.ResumeLayout(false);
		}
		#endregion Designer generated code

    }
}
