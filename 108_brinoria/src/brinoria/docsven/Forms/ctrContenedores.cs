using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docsven.Forms {
    internal class btDocPedIntObserva : brinoria.objetos.ewbutton { public btDocPedIntObserva() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.doc_comments_white); } }

    /// <summary>
    /// Boto per anadir una nova linea al Pedido Interno
    /// </summary>
    internal class btDocPedIntNuevo : brinoria.objetos.ewbutton { public btDocPedIntNuevo() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.doc_new); } }

    /// <summary>
    /// Boto per Imprimir Pedido Interno
    /// </summary>
    internal class btDocPedIntImprimir : brinoria.objetos.btImprimir { public btDocPedIntImprimir() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.doc_print); } }

    /// <summary>
    /// Boton para borrar la linea seleccionada del pedido interno
    /// </summary>
    internal class btDocPedIntBorrar : brinoria.objetos.ewbutton { public btDocPedIntBorrar() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.doc_delete); } }

    /// <summary>
    /// Boto per anadir productes pel codi de barres
    /// </summary>
    internal class ewbuttonCaptura : brinoria.objetos.ewbutton { public ewbuttonCaptura() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.import_products); } }

    /// <summary>
    /// Boto per confirmar una solicitud
    /// </summary>
    internal class ewbtConfirmarSolicitud : brinoria.objetos.ewbutton { public ewbtConfirmarSolicitud() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.confirm_request); } }
    
    /// <summary>
    /// Boto per confirmar una recoccio de material
    /// </summary>
    internal class ewbtConfirmarRecepcion : brinoria.objetos.ewbutton { public ewbtConfirmarRecepcion() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.confirm_receipt); } }
    
    /// <summary>
    /// Boto per treure l'albara amb la diferencia de la regularitzacio
    /// </summary>
    internal class ewbuttonAlbRegu : brinoria.objetos.ewbutton { public ewbuttonAlbRegu() { this.Size = new System.Drawing.Size(40, 40); this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.doc_transfer); } }
    
    /// <summary>
    /// Boto per afeigr tots els productes de la surtida minim/ou de la referencia
    /// </summary>
    internal class btDocPedIntAnadir : brinoria.objetos.ewbutton {
        /// <summary>
        /// Set by the owning form; while it is null, clicking only shows the "document must be
        /// empty" warning.
        /// </summary>
        private DocPedInt _oDocPedInt;
        public DocPedInt _DocPedInt { get { return _oDocPedInt; } set { _oDocPedInt = value; } }
        public btDocPedIntAnadir() { 
            this.Size = new System.Drawing.Size(40, 40); 
            this.Image = (System.Drawing.Image)(brinoria.images.Properties.Resources.products);
            // The click handler is wired in the constructor, so every instance carries this
            // behaviour without setup by the form.
            this.Click += new EventHandler(btDocPedIntAnadir_Click);
        }
        private void btDocPedIntAnadir_Click(object sender, EventArgs e) {
            String sMens = String.Empty;
            // The cast assumes this button sits on a frmDocPedInt; on any other form _frm is null,
            // and the refresh or warning below would throw.
            Forms.frmDocPedInt _frm = (Forms.frmDocPedInt)this.FindForm();
            // The empty check runs first, so a missing document reports "must be empty" rather
            // than the warehouse message; the destination warehouse is checked only once the
            // document exists and is empty.
            if (_oDocPedInt == null || !_oDocPedInt._Documento_Vacio())
                sMens = "El documento debe estar vacío";
            else if (_oDocPedInt != null && string.IsNullOrEmpty(_oDocPedInt._AlmaDest))
                sMens = "Debe seleccionar el almacén de destino";

            // The min/max report only runs when no warning was set, so it can fill the document
            // only while it is empty and has a destination warehouse.
            if (string.IsNullOrEmpty(sMens)) {
                // The "MATMINMAX" listing's _Listado is cast to SolicitudMaterialMinMax below, so
                // this key and that type must stay paired or the cast throws.
                brinoria.formul.Forms.FormListado frm = new brinoria.formul.Forms.FormListado("MATMINMAX") {
                    _MostrarAviso = false,
                    _MostrarAccesoFavoritos = false,
                    _MostrarCrearAccesoDirecto = false
                };
                ((brinoria.listados.Procesos.SolicitudMaterialMinMax)frm._Listado)._DocPedInt = _oDocPedInt;
                // The report form stays hidden and runs modally, so control returns here only
                // after the listing has finished writing to the document.
                frm._InvisibleForm = true;
                frm._ShowDialog();
                // The grid is refreshed after the dialog closes so the lines the report added
                // appear on the form.
                _frm._Refresca_Grid();
            } else {
                _frm._MessageBox(sMens, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }
    }
}
