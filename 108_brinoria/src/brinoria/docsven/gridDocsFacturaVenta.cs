using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.docsven {
    public class gridDocsFacturaVenta : brinoria.objetos.gridDocsFacturaBase, interficies.IObjetoDocumento, interficies.IObjetoRefresh {

        #region Crear Class

        public gridDocsFacturaVenta() {
            InitializeComponent();

            // The designer has no invoice to work with, so this runtime flag is only set outside
            // design mode.
            if (!this.DesignMode) {
                _DeleteDocs = false;
            }
        }

        #endregion

        #region Override gridDocsBase

        protected override void _DataSource(brinoria.objetos.ewgrid toGridDocumentos) {
            // With no document attached the grid still gets an empty typed list, so binding code
            // never sees a null source.
            if (_Documento == null) { toGridDocumentos.DataSource = new System.ComponentModel.BindingList<AlbaranVentaFactura>(); }
            else { toGridDocumentos.DataSource = new System.ComponentModel.BindingList<AlbaranVentaFactura>(((obveVanFRA)_Documento)._AlbaranesVentaFactura.ToList()); }

            // This runs after the data source is set, on every rebind. The base class clears
            // the columns before calling _DataSource, so the Serie column is added only once.
            AdditionalAddColumn(toGridDocumentos);
        }

        protected override bool _EnabledDelete() {
            // Deleting needs all three: a customer on the header, an invoice number, and at least
            // one linked delivery note. A blank or whitespace customer or number disables it.
            return (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && !string.IsNullOrWhiteSpace(_Documento._Numero) && _Documento._AlbaranesVentaFactura.Count > 0);
        }

        /// <summary>
        /// Añade la columna de serie en caso de que la variable global wl_Factser esté activa.
        /// </summary>
        /// <param name="toGridDocumentos">Grid donde se añade el campo.</param>
        private void AdditionalAddColumn(brinoria.objetos.ewgrid toGridDocumentos) {
            // Nothing is added unless the global wl_Factser converts to true, so with the setting
            // off the grid keeps only the columns the base class defines.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"))) { return; }

            System.Windows.Forms.DataGridViewColumn myColumnImage_Letra = new System.Windows.Forms.DataGridViewColumn();
            System.Windows.Forms.DataGridViewCell textBoxCell = new System.Windows.Forms.DataGridViewTextBoxCell();

            myColumnImage_Letra = new System.Windows.Forms.DataGridViewColumn();
            // The column binds to the _Letra property of each AlbaranVentaFactura row.
            myColumnImage_Letra.DataPropertyName = "_Letra";
            myColumnImage_Letra.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            myColumnImage_Letra.HeaderText = "Serie";
            myColumnImage_Letra.CellTemplate = textBoxCell;
            toGridDocumentos.Columns.Add(myColumnImage_Letra);
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private System.ComponentModel.IContainer components;

        // NOTA: el Diseñador de componentes necesita este método
        // Puede modificarse utilizando el Diseñador de componentes.
        // No lo modifique con el editor de código.
        private void InitializeComponent() {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "gridDocsFacturaVenta";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
