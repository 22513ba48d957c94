/*
 * A company settings page that holds one report-file field per document type, grouped into sales,
 * purchases, labels and receipts, with an optional template selector next to most of them. The
 * two-argument constructor stores the company and form, then runs constructorVarios once to set
 * the panel visibility and _EditarNET flags from _lTorbetro, _lSage50 and global variables.
 * _Binding rebinds every field's _Fichero to the matching company property each time it is called,
 * or blanks the fields when the company has no code. _BloquearControles switches the fields
 * between read-only and editable, and OnNext reacts to a "SageReports" change notification.
 * _ewMante must be set before _Binding or the two company properties are read.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaInformesInformes : brinoria.formul.UserControls.PaginaManteBase, ITabMante , IObserver<Forms.CambiosPgAddonTpv>
    {
        /// <summary>
        /// Stores the last value passed to _BloquearControles.
        /// </summary>
        bool _lReadOnly = false;
        /// <summary>
        /// Casts _ewMante to Empresa, so it throws InvalidCastException if the page was built with
        /// any other ewMante subtype, and yields null if none was given.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                return (Empresa)_ewMante;
            }
        }

        /// <summary>
        /// Dereferences _ewMante, so it needs the two-argument constructor to have stored a company
        /// first.
        /// </summary>
        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;

            }
        }

        /// <summary>
        /// Set only on the non-_lTorbetro path of constructorVarios, as true when the solution is 1
        /// or wn_AsesorContable is positive.
        /// </summary>
        bool _lSoloContabilidad;

        /// <summary>
        /// Only the "SageReports" change type does anything, and _Valores must be a boxed bool or
        /// the cast throws. The flag is inverted: a value of true turns _EditarNET off on the sales
        /// order, delivery note and invoice fields only. The other fields keep whatever
        /// constructorVarios or _Binding set.
        /// </summary>
        public void OnNext(Forms.CambiosPgAddonTpv toCambiosPgAddonTpv)
        {
            switch (toCambiosPgAddonTpv._TipoCambio)
            {
                case "SageReports":
                    txtReportPediven._EditarNET =
                        txtReportAlbaven._EditarNET =
                        txtReportFactuven._EditarNET = !((bool)toCambiosPgAddonTpv._Valores);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Completion and error notifications are ignored, so the page keeps its last _EditarNET
        /// state.
        /// </summary>
        public void OnCompleted()
        {
        }
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Builds only the designer controls and leaves _ewMante unset, so _Binding and _Empresa
        /// cannot be used on an instance made this way.
        /// </summary>
        public EmpresaPaginaInformesInformes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skips all wiring in design mode. The order is events, then company and form, then
        /// constructorVarios, which reads only globals and base flags, not the company.
        /// </summary>
        public EmpresaPaginaInformesInformes(brinoria.ewbase.ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
            : this()
        {
            if (!this.DesignMode)
            {

                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// Visibility set here is the starting state, and _Binding later overrides both deposit
        /// panels on every bind.
        /// </summary>
        private void constructorVarios()
        {

            if (_lTorbetro)
            {
                ewPanelReportPresupuestoVenta.Visible = false;
                ewPanelReportDepositoVentas.Visible = false;
                ewPanelTituloRecibos.Visible = false;
                ewPanelTituloCompras.Visible = false;
            }
            else {
                // The chained assignment gives the same value, _lSage50, to all eleven sales and
                // purchase fields; the parentheses do not change the result.
                ewPanelReportEtiContenido.Visible = false; txtReportPediven._EditarNET = 
                txtReportAlbaven._EditarNET =
                 txtReportFactuven._EditarNET = txtReportDepoven._EditarNET = txtReportPresuven._EditarNET = txtReportPrecom._EditarNET =
                 txtReportPedicom._EditarNET = txtReportAlbacom._EditarNET = (txtReportDepocom._EditarNET =
                     (txtReportFactucom._EditarNET = txtReportTicket._EditarNET = _lSage50));
                txtReportEtiquetaEnvio._EditarNET = _lSage50;
                txtReportHojaReparto._EditarNET = _lSage50;
                txtReportReciboNormal._EditarNET = _lSage50;
                txtReportReciboEspecial._EditarNET = _lSage50;
                txtReportReciboCuota._EditarNET = _lSage50;
                // Convert.ToInt32 turns a null variable into 0 but throws on a non-numeric string.
                var i = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

                _lSoloContabilidad = EW_GLOBAL._Solucion == 1 || i > 0;

                // Example: solution 2 with wn_AsesorContable "3" gives true, so sales, purchases
                // and labels are hidden and only the normal receipt stays visible. FlowRecibos
                // itself is left unchanged.
                if (_lSoloContabilidad)
                {
                    ewPanelTituloCompras.Visible = false;
                    FlowCompras.Visible = false;

                    ewPanelTituloVentas.Visible = false;
                    FlowVentas.Visible = false;

                    TituloEtiquetas.Visible = false;
                    FlowEtiquetas.Visible = false;

                    ewPanelTituloRecibos.Visible = true;

                    ewpanel60.Visible = false;
                    ewpanel61.Visible = false;
                }
             
		        // Runs after the block above, so it can show the sales title again.
		        // Convert.ToBoolean of a null variable gives false, which skips the block.
		        if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
				{
				    // Leaves only budget and invoice among the sales panels inside FlowVentas, and
				    // stacks the title's inner flow panel top to bottom.
				    ewPanelTituloVentas.Visible = true;
                    ewPanelReportPresupuestoVenta.Visible = true;
                    ewPanelReportFacturaVenta.Visible = true;
                    ewPanelReportPedidoVenta.Visible = false;
                    ewPanelReportAlbaranVenta.Visible = false;
                    ewPanelReportTicketVenta.Visible = false;
                    ewPanelReportDepositoVentas.Visible = false;
                    ewFlowLayoutPanel3.FlowDirection = FlowDirection.TopDown;
                }
			}
            // Runs on both paths. The shipping and delivery-sheet selectors are not in this list,
            // so they keep their designer visibility.
            txtReportSelectorPresuVen.Visible = _lSage50;
            txtReportSelectorPeviden.Visible = _lSage50;
            txtReportSelectorFactuven.Visible = _lSage50;
            txtReportSelectorDepoven.Visible = _lSage50;
            txtReportSelectorAlbaven.Visible = _lSage50;
            txtReportSelectorTicket.Visible = _lSage50;
            txtReportSelectorPrecom.Visible = _lSage50;
            txtReportSelectorDepocom.Visible = _lSage50;
            txtReportSelectorAlbacom.Visible = _lSage50;
            txtReportSelectorFactucom.Visible = _lSage50;
            txtReportSelectorPedicom.Visible = _lSage50;
        }

        protected override void eventosControles()
        {
        }

        /// <summary>
        /// Each report field takes the flag as _ReadOnly and its selector the opposite as Enabled.
        /// The content label and the three receipt fields have no selector, so only their field
        /// changes.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            txtReportPresuven._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorPresuVen.Enabled = !llReadOnlyPaginas;
            txtReportPediven._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorPeviden.Enabled = !llReadOnlyPaginas;
            txtReportAlbaven._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorAlbaven.Enabled = !llReadOnlyPaginas;
            txtReportFactuven._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorFactuven.Enabled = !llReadOnlyPaginas;
            txtReportDepoven._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorDepoven.Enabled = !llReadOnlyPaginas;
            txtReportTicket._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorTicket.Enabled = !llReadOnlyPaginas;
            txtReportPrecom._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorPrecom.Enabled = !llReadOnlyPaginas;
            txtReportPedicom._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorPedicom.Enabled = !llReadOnlyPaginas;
            txtReportAlbacom._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorAlbacom.Enabled = !llReadOnlyPaginas;
            txtReportFactucom._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorFactucom.Enabled = !llReadOnlyPaginas;
            txtReportDepocom._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorDepocom.Enabled = !llReadOnlyPaginas;
            txtReportEtiContenido._ReadOnly = llReadOnlyPaginas;
            txtReportEtiquetaEnvio._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorEnvio.Enabled = !llReadOnlyPaginas;
            txtReportHojaReparto._ReadOnly = llReadOnlyPaginas;
            txtReportSelectorHojaReparto.Enabled = !llReadOnlyPaginas;
            txtReportReciboNormal._ReadOnly = llReadOnlyPaginas;
            txtReportReciboEspecial._ReadOnly = llReadOnlyPaginas;
            txtReportReciboCuota._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Clearing first lets this run on every record change, because adding a second binding for
        /// "_Fichero" on the same control throws.
        /// </summary>
        public override void _Binding()
        {
            txtReportPresuven.DataBindings.Clear();
            txtReportPediven.DataBindings.Clear();
            txtReportAlbaven.DataBindings.Clear();
            txtReportFactuven.DataBindings.Clear();
            txtReportDepoven.DataBindings.Clear();
            txtReportTicket.DataBindings.Clear();
            txtReportPrecom.DataBindings.Clear();
            txtReportPedicom.DataBindings.Clear();
            txtReportAlbacom.DataBindings.Clear();
            txtReportFactucom.DataBindings.Clear();
            txtReportDepocom.DataBindings.Clear();
            txtReportEtiquetaEnvio.DataBindings.Clear();
            txtReportEtiContenido.DataBindings.Clear();
            txtReportHojaReparto.DataBindings.Clear();
            txtReportReciboNormal.DataBindings.Clear();
            txtReportReciboEspecial.DataBindings.Clear();
            txtReportReciboCuota.DataBindings.Clear();
            // An empty or whitespace company code means there is no record to bind, so the fields
            // are blanked instead.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
			{
			    // On this path the edit flag of five fields follows the company's
			    // _ImprimirSageReports, and it is refreshed on every bind instead of once in the
			    // constructor.
			    if (_lTorbetro)
			    {
			        txtReportPediven._EditarNET =
			    txtReportAlbaven._EditarNET =
			     txtReportFactuven._EditarNET = txtReportTicket._EditarNET = _oEmpresa._ImprimirSageReports;
			        txtReportEtiquetaEnvio._EditarNET = _oEmpresa._ImprimirSageReports;
			        txtReportHojaReparto._EditarNET = _oEmpresa._ImprimirSageReports;
			    }
			    // Each field binds its _Fichero to one company property, with formatting enabled.
			    // The receipt fields map to _Recibo, _Rec_Espe and _Reccuota.
			    txtReportPresuven.DataBindings.Add("_Fichero", _oEmpresa, "_Presuven", true);
                txtReportPediven.DataBindings.Add("_Fichero", _oEmpresa, "_Pediven", true);
                txtReportAlbaven.DataBindings.Add("_Fichero", _oEmpresa, "_Albaven", true);
                txtReportFactuven.DataBindings.Add("_Fichero", _oEmpresa, "_Factuven", true);
                txtReportDepoven.DataBindings.Add("_Fichero", _oEmpresa, "_Depoven", true);
                txtReportTicket.DataBindings.Add("_Fichero", _oEmpresa, "_Ticket", true);
                txtReportPrecom.DataBindings.Add("_Fichero", _oEmpresa, "_Precom", true);
                txtReportPedicom.DataBindings.Add("_Fichero", _oEmpresa, "_Pedicom", true);
                txtReportAlbacom.DataBindings.Add("_Fichero", _oEmpresa, "_Albacom", true);
                txtReportFactucom.DataBindings.Add("_Fichero", _oEmpresa, "_Factucom", true);
                txtReportDepocom.DataBindings.Add("_Fichero", _oEmpresa, "_Depocom", true);
                txtReportEtiquetaEnvio.DataBindings.Add("_Fichero", _oEmpresa, "_Envio", true);
                txtReportEtiContenido.DataBindings.Add("_Fichero", _oEmpresa, "_Envio2", true);
                txtReportHojaReparto.DataBindings.Add("_Fichero", _oEmpresa, "_Reparto", true);
                txtReportReciboNormal.DataBindings.Add("_Fichero", _oEmpresa, "_Recibo", true);
                txtReportReciboEspecial.DataBindings.Add("_Fichero", _oEmpresa, "_Rec_Espe", true);
                txtReportReciboCuota.DataBindings.Add("_Fichero", _oEmpresa, "_Reccuota", true);
                // Every selector receives the same _ReportTemplates object from the company.
                // Without _lSage50 they keep whatever they held before.
                if (_lSage50)
                {
                    txtReportSelectorPresuVen._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorPeviden._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorFactuven._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorDepoven._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorAlbaven._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorTicket._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorPrecom._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorDepocom._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorAlbacom._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorFactucom._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorPedicom._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorEnvio._ReportTemplates = _oEmpresa._ReportTemplates;
                    txtReportSelectorHojaReparto._ReportTemplates = _oEmpresa._ReportTemplates;
                }
            }
			else
			{
			    // The bindings were cleared above, so writing "" here does not touch any company
			    // object.
			    txtReportPresuven._Fichero = "";
			    txtReportPediven._Fichero = "";
			    txtReportAlbaven._Fichero = "";
			    txtReportFactuven._Fichero = "";
			    txtReportDepoven._Fichero = "";
			    txtReportTicket._Fichero = "";
			    txtReportPrecom._Fichero = "";
			    txtReportPedicom._Fichero = "";
			    txtReportAlbacom._Fichero = "";
			    txtReportFactucom._Fichero = "";
			    txtReportDepocom._Fichero = "";
			    txtReportEtiquetaEnvio._Fichero = "";
			    txtReportEtiContenido._Fichero = "";
			    txtReportHojaReparto._Fichero = "";
			    txtReportReciboNormal._Fichero = "";
			    txtReportReciboEspecial._Fichero = "";
			    txtReportReciboCuota._Fichero = "";
				// Dropping the templates keeps a selector from offering templates that belong to a
				// previous company.
				if (_lSage50)
                {
                    txtReportSelectorPresuVen._ReportTemplates = null;
                    txtReportSelectorPeviden._ReportTemplates = null;
                    txtReportSelectorFactuven._ReportTemplates = null;
                    txtReportSelectorDepoven._ReportTemplates = null;
                    txtReportSelectorAlbaven._ReportTemplates = null;
                    txtReportSelectorTicket._ReportTemplates = null;
                    txtReportSelectorPrecom._ReportTemplates = null;
                    txtReportSelectorDepocom._ReportTemplates = null;
                    txtReportSelectorAlbacom._ReportTemplates = null;
                    txtReportSelectorFactucom._ReportTemplates = null;
                    txtReportSelectorPedicom._ReportTemplates = null;
                    txtReportSelectorEnvio._ReportTemplates = null;
                    txtReportSelectorHojaReparto._ReportTemplates = null;
                }
            }
			// This runs on every bind, whether or not a company code is set. It decides the
			// visibility of both deposit panels, so it overrides the constructor hiding the sales
			// deposit panel on the _lTorbetro path.
			var llOptimizado = _oEmpresa._GetOpcEmpMemory(12245);
            ewPanelReportDepositoVentas.Visible = llOptimizado;
            ewPanelReportDepositoCompras.Visible = llOptimizado;
        }

        /// <summary>
        /// Returns null for every name, including "NmbreDatoConsultar", so this page provides no
        /// data to callers.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            if(tcNombreDato == "NmbreDatoConsultar")
            {
                return null;
            }
            return null;
        }
    }
}
