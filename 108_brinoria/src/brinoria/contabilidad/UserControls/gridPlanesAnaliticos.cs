// Written from its callers (frmCuentasContables, frmNivelesFactura, articulo's frmAlmacen and
// gardenix.amortiza's gridPartidasPlanesAnaliticos, which overrides the Crear* hooks): the grid
// of analytic plan lines (plan, level 1, level 2, percentage) of an account, a warehouse, a
// budget line or a sales/purchase invoice. The lines belong to the record's plans list
// (Cuenta._CuentaPlanes, Almacen._AlmacenPlanes, ContabilidadPresupuestaria._ContabilidadPresupuestariaPlanes, the
// invoices' _FacturaPlanes); giving that list the grid lets it set up its own columns. The
// buttons spread the percentage, insert every plan, delete every line and show the plan tree;
// the labels total the percentages of the current line's plan and level 1.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public class gridPlanesAnaliticos : UserControl
    {
        /// <summary>
        /// Kind of record whose plan lines the grid shows.
        /// </summary>
        public enum TipoMante { Ninguno, Cuenta, Almacen, Presupuestaria, FacturaVenta, FacturaCompra, Inventario }

        protected TipoMante _oTipoMante = TipoMante.Ninguno;
        protected Mantegrid mantegridSecundarias;
        private ewPanelTitulo ewPanelTituloPlan;
        private ewbutton ewbtPorcentaje;
        private ewbutton ewbtTodas;
        private ewbutton ewbtNinguna;
        private ewbutton ewbtArbol;
        private ewlabel ewlblTotalPlan;
        private ewlabel ewlblTotalNivel1;
        private bool _lReadOnly;
        private string _cPlanContable = string.Empty;

        public gridPlanesAnaliticos()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                ewbtPorcentaje.Click += ewbtPorcentaje_Click;
                ewbtTodas.Click += ewbtTodas_Click;
                ewbtNinguna.Click += ewbtNinguna_Click;
                ewbtArbol.Click += ewbtArbol_Click;
                mantegridSecundarias._Grid.CurrentCellChanged += (sender, e) => TotalizarPorcentajesLinea();
                mantegridSecundarias._Grid.CellEndEdit += (sender, e) => TotalizarPorcentajesLinea();
            }
        }

        #region Propiedades

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ewMante _ewMante { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cuenta _Cuenta { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Almacen _Almacen { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContabilidadPresupuestaria _ContabilidadPresupuestaria { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _DocuFraVenta { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ewDocCompraFACTURA _DocuFraCompra { get; set; }

        /// <summary>
        /// Plan of the current line; the title shows its full definition.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _PlanContable
        {
            get { return _cPlanContable; }
            set { _cPlanContable = value ?? string.Empty; }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                _BloquearControles(!_lReadOnly);
            }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Binds the grid to the plan lines of the record: a maintenance (account, warehouse,
        /// budget, inventory item) or a sales or purchase invoice.
        /// </summary>
        public void InicializarControl(object toRegistro)
        {
            if (toRegistro is ewMante loMante)
            {
                CrearControl(loMante);
            }
            else if (toRegistro is obveVanFRA loFraVenta)
            {
                _DocuFraVenta = loFraVenta;
                _oTipoMante = TipoMante.FacturaVenta;
                loFraVenta._FacturaPlanes._Grid = mantegridSecundarias;
            }
            else if (toRegistro is ewDocCompraFACTURA loFraCompra)
            {
                _DocuFraCompra = loFraCompra;
                _oTipoMante = TipoMante.FacturaCompra;
                loFraCompra._FacturaPlanes._Grid = mantegridSecundarias;
            }
            TotalizarPorcentajesLinea();
        }

        /// <summary>
        /// Shows the totals of the current line's plan and of its level 1.
        /// </summary>
        public void TotalizarPorcentajesLinea()
        {
            decimal lnTpcPlan = 0M;
            decimal lnTpcNivel1 = 0M;
            string lcPlan = string.Empty;
            string lcNivel1 = string.Empty;
            string lcNivel2 = string.Empty;

            DataGridViewRow loRow = mantegridSecundarias._Grid.CurrentRow;
            if (loRow != null && loRow.DataBoundItem != null)
            {
                dynamic loLinea = loRow.DataBoundItem;
                lcPlan = Convert.ToString(loLinea._Plancont);
                lcNivel1 = Convert.ToString(loLinea._Secundaria);
                lcNivel2 = Convert.ToString(loLinea._Secnivel2);
            }

            _PlanContable = lcPlan.Trim();
            CrearControlPorcentajesLinea(ref lnTpcPlan, ref lnTpcNivel1, ref lcPlan, ref lcNivel1, ref lcNivel2);

            ewPanelTituloPlan._Titulo = string.IsNullOrWhiteSpace(_PlanContable) ? "Planes analíticos" : TituloPlanAnaliticoCompleto();
            ewlblTotalPlan.Text = "Total plan " + lcPlan.Trim() + ": " + lnTpcPlan.ToString("0.00") + " %";
            ewlblTotalNivel1.Text = "Total nivel 1 " + lcNivel1.Trim() + ": " + lnTpcNivel1.ToString("0.00") + " %";
        }

        public void _BloquearControles(bool tlActivar)
        {
            mantegridSecundarias._ReadOnly = !tlActivar;
            ewbtPorcentaje.Enabled = tlActivar;
            ewbtTodas.Enabled = tlActivar;
            ewbtNinguna.Enabled = tlActivar;
        }

        #endregion

        #region Puntos de extensión

        /// <summary>
        /// Takes the maintenance whose plan lines are shown and gives its plans list the grid.
        /// </summary>
        protected virtual void CrearControl(ewMante toMante)
        {
            _ewMante = toMante;
            if (toMante is Almacen loAlmacen)
            {
                _Almacen = loAlmacen;
                _oTipoMante = TipoMante.Almacen;
                loAlmacen._AlmacenPlanes._Grid = mantegridSecundarias;
            }
            else if (toMante is ContabilidadPresupuestaria loPresupuestaria)
            {
                _ContabilidadPresupuestaria = loPresupuestaria;
                _oTipoMante = TipoMante.Presupuestaria;
                loPresupuestaria._ContabilidadPresupuestariaPlanes._Grid = mantegridSecundarias;
            }
            else if (toMante is Cuenta loCuenta)
            {
                _Cuenta = loCuenta;
                _oTipoMante = TipoMante.Cuenta;
                loCuenta._CuentaPlanes._Grid = mantegridSecundarias;
            }
        }

        /// <summary>
        /// The plans list of the record, or null when there is none.
        /// </summary>
        private dynamic ObtenerPlanes()
        {
            switch (_oTipoMante)
            {
                case TipoMante.Cuenta: return _Cuenta?._CuentaPlanes;
                case TipoMante.Almacen: return _Almacen?._AlmacenPlanes;
                case TipoMante.Presupuestaria: return _ContabilidadPresupuestaria?._ContabilidadPresupuestariaPlanes;
                case TipoMante.FacturaVenta: return _DocuFraVenta?._FacturaPlanes;
                case TipoMante.FacturaCompra: return _DocuFraCompra?._FacturaPlanes;
                default: return null;
            }
        }

        protected virtual void CrearControlPorcentajesLinea(ref decimal tpcPlan, ref decimal tcNivel1, ref string lcPlan, ref string lcNivel1, ref string lcNivel2)
        {
            dynamic loPlanes = ObtenerPlanes();
            if (loPlanes == null)
                return;

            string lcPlanAux = lcPlan, lcNivel1Aux = lcNivel1, lcNivel2Aux = lcNivel2;
            decimal lnTpcPlan, lnTpcNivel1;
            loPlanes._CalcularTotalPorcentajesLinea(ref lcPlanAux, ref lcNivel1Aux, ref lcNivel2Aux, out lnTpcPlan, out lnTpcNivel1);
            lcPlan = lcPlanAux;
            lcNivel1 = lcNivel1Aux;
            lcNivel2 = lcNivel2Aux;
            tpcPlan = lnTpcPlan;
            tcNivel1 = lnTpcNivel1;
        }

        /// <summary>
        /// Words naming the record in the messages, for example "esta cuenta".
        /// </summary>
        protected virtual string CrearControlMensaje()
        {
            switch (_oTipoMante)
            {
                case TipoMante.Cuenta: return "esta cuenta";
                case TipoMante.Almacen: return "este almacén";
                case TipoMante.Presupuestaria: return "esta línea de presupuesto";
                case TipoMante.FacturaVenta:
                case TipoMante.FacturaCompra: return "esta factura";
                default: return string.Empty;
            }
        }

        protected virtual void CrearControlButtonPercent()
        {
            ObtenerPlanes()?._RepartirPorcentaje();
        }

        protected virtual void CrearControlButtonTodas()
        {
            if (_oTipoMante != TipoMante.Inventario)
                ObtenerPlanes()?._InsertarTodas();
            RefrescarLineas();
        }

        protected virtual string CrearControlButtonNingunaMensaje()
        {
            return CrearControlMensaje();
        }

        protected virtual void CrearControlButtonNinguna()
        {
            if (_oTipoMante != TipoMante.Inventario)
                ObtenerPlanes()?._BorrarTodas();
            RefrescarLineas();
        }

        /// <summary>
        /// Tells the plan tree which record's breakdown to show.
        /// </summary>
        protected virtual void CrearControlArbolPlan(frmArbolPlanesContables loArbol)
        {
            switch (_oTipoMante)
            {
                case TipoMante.Cuenta:
                    loArbol._CuentaContable = _Cuenta._Codigo;
                    break;
                case TipoMante.Almacen:
                    loArbol._Almacen = _Almacen._Codigo;
                    break;
                case TipoMante.Presupuestaria:
                    loArbol._Presupuestaria = _ContabilidadPresupuestaria._Empresa + _ContabilidadPresupuestaria._Cuenta + _ContabilidadPresupuestaria._Mes.ToString().PadLeft(2, '0');
                    break;
                // Keyed as the tree reads C_FACTVANA (company and invoice, 2 + 10) and C_FACTCANA
                // (company, supplier and invoice, 2 + wn_digitos + wn_factcompra).
                case TipoMante.FacturaVenta:
                    loArbol._FacturaVenta = _DocuFraVenta._Empresa + _DocuFraVenta._Cabecera._Factura.PadRight(10);
                    break;
                case TipoMante.FacturaCompra:
                    loArbol._FacturaCompra = _DocuFraCompra._Empresa + _DocuFraCompra._Cabecera._Proveedor.PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos))) +
                                             _DocuFraCompra._Cabecera._Factura.PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra)));
                    break;
                default:
                    loArbol._PlanContable = _PlanContable;
                    break;
            }
        }

        protected virtual string TituloPlanAnaliticoCompleto()
        {
            dynamic loPlanes = ObtenerPlanes();
            return loPlanes == null ? _PlanContable : Convert.ToString(loPlanes._DefinicionPlanAnalitico(_PlanContable));
        }

        #endregion

        #region Eventos

        private void ewbtPorcentaje_Click(object sender, EventArgs e)
        {
            CrearControlButtonPercent();
            RefrescarLineas();
        }

        private void ewbtTodas_Click(object sender, EventArgs e)
        {
            CrearControlButtonTodas();
        }

        private void ewbtNinguna_Click(object sender, EventArgs e)
        {
            // No is the default answer, so Enter keeps the lines.
            if (FUNCTIONS._MessageBox("¿Desea eliminar todas las líneas analíticas de " + CrearControlButtonNingunaMensaje() + "?", "Planes analíticos",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            CrearControlButtonNinguna();
        }

        private void ewbtArbol_Click(object sender, EventArgs e)
        {
            using (frmArbolPlanesContables loArbol = new frmArbolPlanesContables())
            {
                CrearControlArbolPlan(loArbol);
                loArbol._ShowDialog();
            }
        }

        private void RefrescarLineas()
        {
            mantegridSecundarias._Grid.Refresh();
            TotalizarPorcentajesLinea();
        }

        #endregion

        #region Diseñador

        private void InitializeComponent()
        {
            this.ewPanelTituloPlan = new ewPanelTitulo();
            this.mantegridSecundarias = new Mantegrid();
            this.ewbtPorcentaje = new ewbutton();
            this.ewbtTodas = new ewbutton();
            this.ewbtNinguna = new ewbutton();
            this.ewbtArbol = new ewbutton();
            this.ewlblTotalPlan = new ewlabel();
            this.ewlblTotalNivel1 = new ewlabel();
            this.SuspendLayout();
            // 
            // ewPanelTituloPlan
            // 
            this.ewPanelTituloPlan._Titulo = "Planes analíticos";
            this.ewPanelTituloPlan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloPlan.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPlan.Name = "ewPanelTituloPlan";
            this.ewPanelTituloPlan.Size = new System.Drawing.Size(629, 26);
            this.ewPanelTituloPlan.TabIndex = 0;
            this.ewPanelTituloPlan.TabStop = false;
            // 
            // mantegridSecundarias
            // 
            this.mantegridSecundarias.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mantegridSecundarias.Location = new System.Drawing.Point(0, 30);
            this.mantegridSecundarias.Name = "mantegridSecundarias";
            this.mantegridSecundarias.Size = new System.Drawing.Size(629, 110);
            this.mantegridSecundarias.TabIndex = 1;
            // 
            // buttons
            // 
            ConfigurarBoton(this.ewbtPorcentaje, "ewbtPorcentaje", "Repartir %", "Repartir el porcentaje entre las líneas del plan", 0, 2);
            ConfigurarBoton(this.ewbtTodas, "ewbtTodas", "Todas", "Insertar todos los planes", 105, 3);
            ConfigurarBoton(this.ewbtNinguna, "ewbtNinguna", "Ninguna", "Eliminar todas las líneas", 210, 4);
            ConfigurarBoton(this.ewbtArbol, "ewbtArbol", "Árbol", "Ver el árbol de planes", 315, 5);
            // 
            // ewlblTotalPlan
            // 
            this.ewlblTotalPlan.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewlblTotalPlan.AutoSize = true;
            this.ewlblTotalPlan.Location = new System.Drawing.Point(430, 148);
            this.ewlblTotalPlan.Name = "ewlblTotalPlan";
            this.ewlblTotalPlan.TabIndex = 6;
            // 
            // ewlblTotalNivel1
            // 
            this.ewlblTotalNivel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewlblTotalNivel1.AutoSize = true;
            this.ewlblTotalNivel1.Location = new System.Drawing.Point(430, 170);
            this.ewlblTotalNivel1.Name = "ewlblTotalNivel1";
            this.ewlblTotalNivel1.TabIndex = 7;
            // 
            // gridPlanesAnaliticos
            // 
            this.Controls.Add(this.ewlblTotalNivel1);
            this.Controls.Add(this.ewlblTotalPlan);
            this.Controls.Add(this.ewbtArbol);
            this.Controls.Add(this.ewbtNinguna);
            this.Controls.Add(this.ewbtTodas);
            this.Controls.Add(this.ewbtPorcentaje);
            this.Controls.Add(this.mantegridSecundarias);
            this.Controls.Add(this.ewPanelTituloPlan);
            this.Name = "gridPlanesAnaliticos";
            this.Size = new System.Drawing.Size(629, 197);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void ConfigurarBoton(ewbutton toBoton, string tcNombre, string tcTexto, string tcTooltip, int tnX, int tnTab)
        {
            toBoton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            toBoton.Location = new System.Drawing.Point(tnX, 148);
            toBoton.Name = tcNombre;
            toBoton.Size = new System.Drawing.Size(100, 40);
            toBoton.TabIndex = tnTab;
            toBoton.Text = tcTexto;
            toBoton._Tooltip = tcTooltip;
        }

        #endregion
    }
}
