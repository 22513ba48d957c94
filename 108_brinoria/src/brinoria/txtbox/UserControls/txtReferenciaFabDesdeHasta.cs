/*
 * Range filter over two txtReferenciaFab boxes that share one _EsProduccion setting, so both ends
 * of the range search the same table. _Init runs the base setup, then InitializeComponent, then
 * _Parametrizacion_Demorada.
 */
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
    public class txtReferenciaFabDesdeHasta : txtFiltroBase
    {
        #region Variables locales

        private bool lEsProduccion = true;

        #endregion
        #region Propiedades

        public bool _EsProduccion
        {
            get { return this.lEsProduccion; }
            set
            {
                // Forwards only on a real change. Each box reloads all its properties when its
                // flag is set, so skipping equal values avoids resetting them.
                if (this.lEsProduccion != value)
                {
                    this.lEsProduccion = value;
                    ((txtReferenciaFab)this._oFiltroDesde)._EsProduccion = this.lEsProduccion;
                    ((txtReferenciaFab)this._oFiltroHasta)._EsProduccion = this.lEsProduccion;
                }
            }
        }

        #endregion

        private System.ComponentModel.IContainer components;

        public txtReferenciaFabDesdeHasta()
        {
            _Init();
        }

        public txtReferenciaFabDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            InitializeComponent();

            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtReferenciaFab();
            this._oFiltroHasta = new txtReferenciaFab();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this._oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            this._oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            this.ewRecuadro1.Text = "Referencia";
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DescripcionFiltroReport = "Referencia";
            this._TituloFiltro = "Referencia";
            this._VariableFiltro = "Referencia";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtReferenciaFabDesdeHasta";

            this.ResumeLayout(false);
        }
        #endregion
    }
}
