/*
 * Builds a from/to range filter over lot causes from two txtCausaLote boxes. It then turns off
 * maintenance creation for unknown codes on both ends and restyles the browser button and the all
 * checkbox.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    public class txtCausaLoteDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtCausaLoteDesdeHasta()
        {
            this._Init();
        }

        /// <summary>
        /// This overload passes the editing flag to the base and does not call _Init itself.
        /// </summary>
        public txtCausaLoteDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            // InitializeComponent writes to _oFiltroDesde and _oFiltroHasta, so both must already
            // exist when _Init reaches this call.
            this.InitializeComponent();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Two separate instances, one per end of the range.
            this._oFiltroDesde = new txtCausaLote();
            this._oFiltroHasta = new txtCausaLote();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets _DescripcionFiltroReport as well as the title and variable name.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this._oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            this._oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            this.ewRecuadro1.Text = "CategoriaLote";
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DescripcionFiltroReport = "CausaLote";
            this._TituloFiltro = "CausaLote";
            this._VariableFiltro = "CausaLote";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "txtCausaLoteDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
