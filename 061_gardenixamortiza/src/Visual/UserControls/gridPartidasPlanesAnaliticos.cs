/*
 * Adapts the analytic-plans grid to Partidas objects. CrearControl stores the maintenance object.
 * Only when it is a Partidas does CrearControl keep it as _PartidasInventario, give its
 * _PartidasInventarioPlanes the secondary grid, and set the mode to Inventario. Every other
 * override acts only in that mode and sends the work to _PartidasInventarioPlanes. For other
 * objects they leave values unchanged, return empty strings, or run just the base behaviour.
 */
using System;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.contabilidad;

namespace gardenix.amortiza.Visual.UserControls
{
    public class gridPartidasPlanesAnaliticos : brinoria.contabilidad.UserControls.gridPlanesAnaliticos
    {
        #region Declaraciones de Variables
        /// <summary>
        /// Set through CrearControl or the public property; it stays null until one of them assigns
        /// it.
        /// </summary>
        private Partidas _oPartidasInventario;
        private System.ComponentModel.IContainer components;
        public Partidas _PartidasInventario
        {
            get { return _oPartidasInventario; }
            set { _oPartidasInventario = value; }
        }
        #endregion

        #region Constructor
        public gridPartidasPlanesAnaliticos()
        {
            InitializeComponent();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// _ewMante is always assigned, but a non-Partidas object leaves _PartidasInventario and
        /// _oTipoMante untouched.
        /// </summary>
        protected override void CrearControl(brinoria.ewbase.ewMante toMante)
        {
            _ewMante = toMante;
            if (toMante is Partidas)
            {
                _PartidasInventario = (Partidas)toMante;
                _PartidasInventario._PartidasInventarioPlanes._Grid = this.mantegridSecundarias;
                this._oTipoMante = brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario;
            }
        }
        /// <summary>
        /// The text refs pass through to the plans object. In Inventario mode it overwrites tpcPlan
        /// and tcNivel1 as out parameters; otherwise both keep the caller's values.
        /// </summary>
        protected override void CrearControlPorcentajesLinea(ref decimal tpcPlan, ref decimal tcNivel1, ref string lcPlan, ref string lcNivel1, ref string lcNivel2)
        {
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                _PartidasInventario._PartidasInventarioPlanes._CalcularTotalPorcentajesLinea(ref lcPlan, ref lcNivel1, ref lcNivel2, out tpcPlan, out tcNivel1);
            }
        }
        /// <summary>
        /// Returns the same text as CrearControlButtonNingunaMensaje, or an empty string outside
        /// Inventario mode.
        /// </summary>
        protected override string CrearControlMensaje()
        {
            String lcMensaje = String.Empty;
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                lcMensaje = "esta partida de inventario";
            }
            return lcMensaje;
        }
        protected override void CrearControlButtonPercent()
        {
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                // The distribution is called with an empty string argument.
                _PartidasInventario._PartidasInventarioPlanes._RepartirPorcentaje("");
            }
        }
        /// <summary>
        /// The plans object inserts all lines first, and only then does the base handler run.
        /// </summary>
        protected override void CrearControlButtonTodas()
        {
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                _PartidasInventario._PartidasInventarioPlanes._InsertarTodas();
            }
            base.CrearControlButtonTodas();
        }
        protected override string CrearControlButtonNingunaMensaje()
        {
            String lcMensaje = String.Empty;
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                lcMensaje = "esta partida de inventario";
            }
            return lcMensaje;
        }
        /// <summary>
        /// As with Todas, the plans-level delete runs before the base handler.
        /// </summary>
        protected override void CrearControlButtonNinguna()
        {
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                _PartidasInventario._PartidasInventarioPlanes._BorrarTodas();
            }
            base.CrearControlButtonNinguna();
        }
        protected override void CrearControlArbolPlan(frmArbolPlanesContables loArbol)
        {
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                // The three fields are joined with + and no separator. For string values "01",
                // "2150" and "A7" this gives "012150A7".
                loArbol._PartidaInventario = _PartidasInventario._Empresa + _PartidasInventario._Cuenta + _PartidasInventario._Referencia;
            }
        }
        /// <summary>
        /// Outside Inventario mode the title is an empty string.
        /// </summary>
        protected override string TituloPlanAnaliticoCompleto()
        {
            String pcPlan = "";
            if (this._oTipoMante == brinoria.contabilidad.UserControls.gridPlanesAnaliticos.TipoMante.Inventario)
            {
                pcPlan = _PartidasInventario._PartidasInventarioPlanes._DefinicionPlanAnalitico(_PlanContable);
            }
            return pcPlan;
        }
        #endregion

        #region Diseñador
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "gridPartidasPlanesAnaliticos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
