/*
 * Range filter of cost types in which both the from and to boxes are txtTipoCostFab controls. It
 * names the filter and the report description TipoCostFab, sets _VariableFiltro to TipoCost, and
 * disables creating maintenance records for codes that do not exist.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de usuario para la selección de un rango de tipos de coste.
    /// </summary>
    public class txtTipoCostFabDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtTipoCostFabDesdeHasta
        /// </summary>
        public txtTipoCostFabDesdeHasta()
        {
            this._Init();
        }
        /// <summary>
        /// txtTipoCostFabDesdeHasta
        /// </summary>
        /// <param name="editando"></param>
        public txtTipoCostFabDesdeHasta(bool editando = false)
            : base(editando)
        {

        }

        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // InitializeComponent writes to _oFiltroDesde and _oFiltroHasta, so it runs after
            // base._Init. _Parametrizacion_Demorada follows once the titles and the variable are
            // set.
            this.InitializeComponent();
            this._Parametrizacion_Demorada();
        }
        #endregion
        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtTipoCostFab();
            // Both ends look up GESTION.TIPO_COST through txtTipoCostFab, so the from and to codes
            // share the same four-character length.
            this._oFiltroHasta = new txtTipoCostFab();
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
            this.ewRecuadro1.Text = "TipoCostFab";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // _DescripcionFiltroReport
            // 
            this._DescripcionFiltroReport = "TipoCostFab";
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "TipoCostFab";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "TipoCost";
            // 
            // txtTipoCostFabDesdeHasta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoCostFabDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
