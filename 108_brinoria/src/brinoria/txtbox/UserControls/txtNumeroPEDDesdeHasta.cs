/*
 * Filters orders by a range of order numbers. Two order-number boxes, one for "from" and one for
 * "to", sit inside the inherited frame captioned "Número de pedido". They are handed to the base
 * filter as the two ends of its range, and the filter's title and variable are both "Pedido".
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    public class txtNumeroPEDDesdeHasta : txtFiltroPedidoDoc
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private brinoria.docsven.UserControls.txtPedidoDoc FiltroHasta;
        private brinoria.docsven.UserControls.txtPedidoDoc FiltroDesde;

        #endregion

        public txtNumeroPEDDesdeHasta() : base()
        {
            _Init();
        }

        public txtNumeroPEDDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates FiltroDesde and FiltroHasta. Only
        /// then can they be copied into the base range fields, and _Parametrizacion_Demorada runs
        /// last, after both ends are assigned.
        /// </summary>
        public void _Init()
        {
            InitializeComponent();
            
            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;

            _Parametrizacion_Demorada();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FiltroDesde = new brinoria.docsven.UserControls.txtPedidoDoc();
            this.FiltroHasta = new brinoria.docsven.UserControls.txtPedidoDoc();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Text = "Número de pedido";
            this.ewRecuadro1.Controls.SetChildIndex(this.FiltroDesde, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.FiltroHasta, 0);
            // 
            // FiltroDesde
            // 
            this.FiltroDesde._Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FiltroDesde._Numero = "";
            this.FiltroDesde._ReadOnly = false;
            this.FiltroDesde.Location = new System.Drawing.Point(186, 12);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new System.Drawing.Size(164, 31);
            this.FiltroDesde.TabIndex = 5;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta._Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FiltroHasta._Numero = "";
            this.FiltroHasta._ReadOnly = false;
            this.FiltroHasta.Location = new System.Drawing.Point(461, 12);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new System.Drawing.Size(151, 31);
            this.FiltroHasta.TabIndex = 6;
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Pedido";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Pedido";
            // 
            // txtNumerPEDDesdeHasta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtNumerPEDDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
