/*
 * Specializes the shared form for payments on account so that it works with sales orders. It
 * passes an EntregaPedido to the inherited AddEntrega, prints under "PEDIDO" and uses the screen
 * key "ENTRE_PV".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.docsven.Forms
{
    public class frmEntregasPedido : brinoria.formul.Forms.frmEntregasDoc
    {

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Unlike frmEntregasAlbaran, this constructor calls the base constructor implicitly.
        /// </summary>
        public frmEntregasPedido()
        {
            //Llamada necesaria para el Diseñador.
            InitializeComponent();

            if (!DesignMode)
            {
                _Pantalla = "ENTRE_PV";
            }


        }

        public override void _AddEntrega()
        {

            // EntregaPedido is named without a namespace prefix, whereas the delivery-note form
            // names brinoria.docventatpv.EntregaAlbaran in full.
            EntregaPedido entregaDoc = new EntregaPedido();

            AddEntrega(entregaDoc);
        }

        public override void _ImprimirEntrega(Object[] toParametres)
        {
            _ImprimirEntrega(toParametres, "PEDIDO");
        }

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {


            // The components container is released only when disposing is true, and base.Dispose
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTA: el Diseñador necesita el siguiente procedimiento
        //Se puede modificar utilizando el Diseñador
        //No lo modifique con el editor de código.
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            this.SuspendLayout();
            //
            //btDocCancelar1
            //
            this.btDocCancelar1.Location = new System.Drawing.Point(494, 348);
            //
            //btSalir1
            //
            this.btSalir1.Location = new System.Drawing.Point(516, 356);
            //
            //btDocAceptar1
            //
            this.btDocAceptar1.Location = new System.Drawing.Point(369, 348);
            //
            //frmEntregasPedido
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 409);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmEntregasPedido";
            this.Text = "Entregas a cuenta de pedidos de venta";
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
