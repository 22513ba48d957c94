/*
 * Specializes the shared form for payments on account so that it works with sales delivery notes.
 * It passes an EntregaAlbaran to the inherited AddEntrega and prints with the "ALBARÁN" label, and
 * frmEntregasDoc handles everything else.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.docsven.Forms
{
    public class frmEntregasAlbaran : brinoria.formul.Forms.frmEntregasDoc
    {

        private System.ComponentModel.IContainer components = null;

        public frmEntregasAlbaran() : base()
        {


            //Llamada necesaria para el Diseñador.
            InitializeComponent();

            // The screen key "ENTREGAS" is assigned after InitializeComponent and only when
            // DesignMode is false.
            if (!DesignMode)
            {
                _Pantalla = "ENTREGAS";
            }


        }

        public override void _AddEntrega()
        {

            // Each call creates a fresh EntregaAlbaran, so the inherited AddEntrega gets a new
            // object every time.
            brinoria.docventatpv.EntregaAlbaran entregaDoc = new brinoria.docventatpv.EntregaAlbaran();

            AddEntrega(entregaDoc);
        }

        public override void _ImprimirEntrega(Object[] toParametres)
        {
            // The only difference from the order form's override is the fixed label "ALBARÁN"
            // passed to the inherited two-argument overload.
            _ImprimirEntrega(toParametres, "ALBARÁN");
        }

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {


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
            this.btDocCancelar1.Location = new System.Drawing.Point(494, 349);
            //
            //btSalir1
            //
            this.btSalir1.Location = new System.Drawing.Point(516, 356);
            //
            //btDocAceptar1
            //
            this.btDocAceptar1.Location = new System.Drawing.Point(369, 349);
            //
            //frmEntregasAlbaran
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 409);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmEntregasAlbaran";
            this.Text = "Entregas a cuenta de albaranes de venta";
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
