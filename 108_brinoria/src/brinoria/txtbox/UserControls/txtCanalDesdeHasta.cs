/*
 * Builds a from/to filter over channel codes: _InitFiltrosDesdeHasta supplies a txtCanal box for
 * each end of the range, and _Init sets the filter's title and variable name.
 */
using brinoria.txtbox;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtCanalDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A plain new call picks this overload over the bool one, since C# prefers the candidate
        /// with no omitted optional arguments.
        /// </summary>
        public txtCanalDesdeHasta()
        {
            this._Init();
        }

        public txtCanalDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            this.InitializeComponent();

            // Runs last, after the title and variable name are set.
            this._Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtCanal();
            this._oFiltroHasta = new txtCanal();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Canales";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Canal";
            // 
            // txtCanalDesdeHasta
            // 
            this.Name = "txtCanalDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
