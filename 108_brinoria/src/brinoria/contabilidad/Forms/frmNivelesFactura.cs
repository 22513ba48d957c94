/*
 * Shows and edits the analytic plans assigned to a sales or purchase invoice by handing the
 * document to a gridPlanesAnaliticos that works on its _FacturaPlanes. The constructor checks the
 * document's runtime type to choose sale or purchase, which sets the screen key, the title and
 * which typed accessor returns the document. OnLoad reads company options to show or hide the
 * warehouse-analytics button, initializes the grid, and makes it read-only when the document has
 * an _Asi value, is flagged read-only, or screen access is read-only. Accept validates percentage
 * totals and saves the plans, while Cancel reloads them.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;

using brinoria.contabilidad.UserControls;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.@global;





namespace brinoria.contabilidad.Forms
{
    public partial class frmNivelesFactura : FormDialog

    {
        private bool _lEsFacturaVenta;
        /// <summary>
        /// Declared dynamic, so _Asi, _Solo_Lectura, _FacturaPlanes and _Cabecera are resolved at
        /// run time when OnLoad or a handler first touches them.
        /// </summary>
        private dynamic _oDocumento;

        bool _llAnaliticasPorAlmacenVentas;
        bool _llAnaliticasPorAlmacenCompras;


        /// <summary>
        /// Null for a purchase invoice or a missing document; otherwise the object the constructor
        /// already classified as obveVanFRA.
        /// </summary>
        obveVanFRA _oFacturaVenta {
            get { return (!_lEsFacturaVenta || _oDocumento == null) ? null : _oDocumento as obveVanFRA; }
        }

        ewDocCompraFACTURA _oFacturaCompra{
            get { return (_lEsFacturaVenta || _oDocumento == null) ? null : _oDocumento as ewDocCompraFACTURA; }
        }

        /// <summary>
        /// Read once when the form is built; the Accept handler reads the same variable again
        /// instead of using this field.
        /// </summary>
        private bool _llDistSec = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        
        public frmNivelesFactura (object toDocumento) {
            InitializeComponent();

            // Any object that is not obveVanFRA is treated as a purchase invoice.
            if (toDocumento is obveVanFRA)
            {
                _lEsFacturaVenta = true;
                _Pantalla = "NIVELESANFRAVENTA";
                this.Text = "Asignación analítica en factura de venta";
            }else{
                _lEsFacturaVenta = false;
                _Pantalla = "NIVELESANFRACOMPRA";
                this.Text = "Asignación analítica en factura de compra";
            }
            
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = true;
            _MostrarCrearTareaProgramada = false;

            _oDocumento = toDocumento;

            // Handlers are wired only at run time, so the designer surface never runs them.
            if (!DesignMode)
            {
                ewbtVerAnaliticaAlmacen.Click += new System.EventHandler(ewbtVerAnaliticaAlmacen_Click);
                btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_Click);
                btDocCancelar1.Click += new System.EventHandler(btDocCancelar1_Click);
            }
        }



        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _llAnaliticasPorAlmacenVentas = EW_GLOBAL._Empresa._GetOpcEmp("30007", _cEmpresa);
            _llAnaliticasPorAlmacenCompras = EW_GLOBAL._Empresa._GetOpcEmp("30008", _cEmpresa);


            // Hiding the button frees its row in the top-down flow panel, and the grid grows by 30
            // pixels to take up that space.
            if (_lEsFacturaVenta && !_llAnaliticasPorAlmacenVentas)
            {
                ewbtVerAnaliticaAlmacen.Visible = false;
                gridPlanesAnaliticos.Height+= 30;
            }

            if (!_lEsFacturaVenta && !_llAnaliticasPorAlmacenCompras)
            {
                ewbtVerAnaliticaAlmacen.Visible = false;
                gridPlanesAnaliticos.Height += 30;
            }

            gridPlanesAnaliticos.InicializarControl(_oDocumento);
            if (_llDistSec)
            {
                // Line percentage totals are computed only when wl_distsec is set, matching the
                // check made on Accept.
                gridPlanesAnaliticos.TotalizarPorcentajesLinea();
            }

            gridPlanesAnaliticos._ReadOnly = !string.IsNullOrWhiteSpace(_oDocumento._Asi) || _oDocumento._Solo_Lectura || _NivelAcceso == _TiposAccesosPantalla.SoloLectura;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // OK is set first, so a null document or a read-only grid closes the dialog as
            // accepted; a failed check later resets it to None to keep the dialog open.
            DialogResult = DialogResult.OK;

            if (_oDocumento==null) return;


            if (!gridPlanesAnaliticos._ReadOnly)
            {
                bool Correcto = true;
                string cPlan;


                // Checked only when at least one plan exists; _TotalPorcentajes returns in cPlan
                // the plan whose percentages do not add up to 100.
                if (_oDocumento._FacturaPlanes._Items.Count > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    if (!_oDocumento._FacturaPlanes._TotalPorcentajes(out cPlan))
                    {
                        FUNCTIONS._MessageBox("La suma del porcentaje del plan analítico "+ cPlan + " debe ser 100.", "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        Correcto=false;
                    }
                }

                if (Correcto)
                {
                    _oDocumento._FacturaPlanes._Save();
                }else{
                    DialogResult = DialogResult.None;
                }
            }
            
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_oDocumento == null) return;

            if (!gridPlanesAnaliticos._ReadOnly)
            {
                // Reloading the plans discards edits made in the grid; a read-only grid has none
                // to discard.
                _oDocumento._FacturaPlanes._Load();
            }
        }

        private void ewbtVerAnaliticaAlmacen_Click(object sender, EventArgs e)
        {
            // Opens the warehouse screen for the invoice header's warehouse, already on its
            // secondary tab.
            new articulo.Almacen(getAlmacenFactura()){_TabSeleccionado = "tpSecundarias", _SubPaginaSeleccion = ""}._Show();
        }

        private string getAlmacenFactura()
        {
            string _almacen= "";

            if(_lEsFacturaVenta)
            {
                _almacen = _oFacturaVenta._Cabecera._Almacen;
            }else{
                _almacen = _oFacturaCompra._Cabecera._Almacen;
            }
            

            return _almacen;
        }
        
    }
}
