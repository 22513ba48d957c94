/*
 * From/to range filter for manufacturing operation types, built from two txtTipoOperacionFab boxes
 * that _InitFiltrosDesdeHasta creates.
 */
namespace brinoria.txtbox.UserControls
{
    using System.ComponentModel;

    public class txtTipoOperacionFabDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtTipoOperacionFabDesdeHasta()
        {
            // Only the parameterless constructor runs _Init; the editing overload hands setup to
            // the base constructor.
            this._Init();
        }

        public txtTipoOperacionFabDesdeHasta(bool editando = false) : base(editando)
        {
        }

        public override void _Init()
        {
            base._Init();

            // InitializeComponent dereferences _oFiltroDesde and _oFiltroHasta, so both must exist
            // before this call.
            this.InitializeComponent();

            this._Parametrizacion_Demorada();
        }

        /// <summary>
        /// Funcion que inicializa objetos filtros que corresponda a todos los textbox que compongan el filtro
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtTipoOperacionFab();
            this._oFiltroHasta = new txtTipoOperacionFab();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // _oFiltroDesde
            //
            this._oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            //
            // _oFiltroHasta
            //
            this._oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            //
            // btBrowserLista
            //
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            //
            // ewRecuadro1
            //
            this.ewRecuadro1.Text = "TipoOperacionFab";
            //
            // ewchkboxTodos
            //
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            //
            // txtTipoOperacionFabDesdeHasta
            //
            this._DescripcionFiltroReport = "TipoOperacionFab";
            this._TituloFiltro = "TipoOperacionFab";
            this._VariableFiltro = "TipoOperacion";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoOperacionFabDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
