/*
 * Range filter of solution codes whose from and to boxes are both txtSolucionLote controls. It
 * labels the filter and the report description as SolucionLote, and turns off creating the
 * maintenance record when a typed code does not exist.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de filtro desde/hasta derivado de txtFiltroBase,
    /// que gestiona el codigo de solucion de lotes. que estan en la tabla SOLUCION de la base de datos de LOTES.
    /// </summary>
    public class txtSolucionLoteDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtSolucionLoteDesdeHasta
        /// </summary>
        public txtSolucionLoteDesdeHasta()
        {
            // A plain call such as new txtSolucionLoteDesdeHasta() binds to this parameterless
            // constructor rather than to the optional-argument one, so only this path runs _Init.
            this._Init();
        }

        /// <summary>
        /// txtSolucionLoteDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtSolucionLoteDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {

        }
        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // InitializeComponent dereferences _oFiltroDesde and _oFiltroHasta, so both must exist
            // by the time _Init reaches this call, after base._Init.
            this.InitializeComponent();
            
        }
        #endregion

        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtSolucionLote();
            this._oFiltroHasta = new txtSolucionLote();
        }

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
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
            this.ewRecuadro1.Text = "CategoriaLote";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // _DescripcionFiltroReport
            // 
            this._DescripcionFiltroReport = "SolucionLote";
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "SolucionLote";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "SolucionLote";
            // 
            // txtSolucionLoteDesdeHasta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "txtSolucionLoteDesdeHasta";
            this.ResumeLayout(false);

        }
    }
}
