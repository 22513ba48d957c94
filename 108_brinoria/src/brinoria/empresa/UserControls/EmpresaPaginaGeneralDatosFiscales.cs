/*
 * Edits a company's fiscal data. It binds the identification, activity, legal form, corporate
 * purpose, model output folder, large-company and "not obliged" fields to the maintained company
 * object, and it hands that same company to the nested presenter, Canary Islands presenter and
 * representative controls. The expected order is: the constructor sets _ewMante and subscribes
 * events, then _Binding connects controls, then _BloquearControles switches editing on or off.
 * IBAN change events copy the parts of a bank account into the company. OnNext moves focus to a
 * field on request. The tab handler refuses the representative tab until a CIF is entered.
 */
using brinoria.articulo;
using static brinoria.contabilidad.DepositoCuentas;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;
using FUNCTIONS = brinoria.functions.FUNCTIONS;
using TipoImpuesto = brinoria.articulo.TipoIVA.TipoImpuesto;
using TipoIVA = brinoria.articulo.TipoIVA;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaGeneralDatosFiscales : brinoria.formul.UserControls.PaginaManteBase, ITabMante, IObserver<Forms.RealizarAccionEnPagina>
    {
        /// <summary>
        /// The _Ancho_Cif setter keeps this value in step with ewTxtIdentCIF.MaxLength, so read and
        /// change it only through that property.
        /// </summary>
        private int _nAncho_Cif = 10;   // Ancho Cif sobreescribible asignable por el gestor de eventos de la empresa.
        /// <summary>
        /// The year is read once, when the control is built. _Binding parses it with
        /// Convert.ToInt32, so a value that is not numeric throws there.
        /// </summary>
        private string _cAny = EW_GLOBAL._GetVariable("wc_any").ToString();
        /// <summary>
        /// Set to true only while _Binding runs. The IBAN handlers check it and return early, so
        /// values pushed during binding are not copied back into the company.
        /// </summary>
        private bool _bIsBinding; 
        /// <summary>
        /// Holds the last value passed to _BloquearControles. Later handlers read it so that
        /// checking a box or changing the legal form never unlocks a page that is read-only.
        /// </summary>
        private bool _lReadOnly;
        /// <summary>
        /// Index of the last tab the user was allowed to open. It starts at 0, and the tab handler
        /// returns to it when the representative tab is refused.
        /// </summary>
        private int _nIndicePagina;        

        #region Constructores

        /// <summary>
        /// Constructor sólo de diseño
        /// </summary>
        public EmpresaPaginaGeneralDatosFiscales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only on "PonerFocoEnControl" actions whose _Valores is a string naming a company
        /// property. Four names are mapped to controls, and any other name is ignored.
        /// </summary>
        public void OnNext(Forms.RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            Empresa loEmpresa = _ewMante as Empresa;
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl")
            {
                string lcNombreControl = (string)toRealizarAccionEnPagina._Valores;
                if (lcNombreControl == "_RutaGeneracionModelos")
                {
                    FocusOnControl(loEmpresa, txtSelDirectorio1);
                }
                if (lcNombreControl == "_CifTC")
                {
                    FocusOnControl(loEmpresa, ewTxtIdentCIF);
                }
                if (lcNombreControl == "_NombreTC")
                {
                    FocusOnControl(loEmpresa, ewtxtIdentNombre);
                }
                if (lcNombreControl == "_ApellidosTC")
                {
                    FocusOnControl(loEmpresa, ewtxtIdentApellidos);
                }
            }
        }

        /// <summary>
        /// Stores the tab and sub-page on the company before calling frmEmpresa.SeleccionarPagina,
        /// which lets the form bring this page forward. All four target controls sit on
        /// tpIdentificacionActividad, so that tab is selected before Focus. The hard cast requires
        /// the control to be hosted in a frmEmpresa.
        /// </summary>
        private void FocusOnControl(Empresa loEmpresa, Control loControl)
        {
            loEmpresa._TabSeleccionado = "tpGeneral";
            loEmpresa._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
            ewtabcontrol1.SelectedTab = tpIdentificacionActividad;
            ((Forms.frmEmpresa)FindForm()).SeleccionarPagina();
            loControl.Focus();
        }

        /// <summary>
        /// Completion and error notifications from the observed source are ignored.
        /// </summary>
        public void OnCompleted()
        {

        }

        public void OnError(Exception error)
        {

        }

        /// <summary>
        /// Constructor al que se le pasa la empresa
        /// </summary>
        /// <param name="toEmpresa"></param>
        public EmpresaPaginaGeneralDatosFiscales(brinoria.ewbase.ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
            : base()
        {
            // InitializeComponent must run first, because everything below touches
            // designer-created controls.
            InitializeComponent();
            if (!DesignMode)
            {
                // In the invoicing-only mode, three tabs are removed and every section except
                // identification and the anti-fraud block is hidden. The Contains checks keep
                // Remove from acting on a page that is already gone.
                if (_lSoloFactu)
                {
                    tpIdentificacionActividad.Text = "Identificación";
                    if (ewtabcontrol1.Contains(tpDireccionPresentador))
                    {
                        ewtabcontrol1.TabPages.Remove(tpDireccionPresentador);
                    }
                    if (ewtabcontrol1.Contains(tpDireccionPresentadorTerritorioCA))
                    {
                        ewtabcontrol1.TabPages.Remove(tpDireccionPresentadorTerritorioCA);
                    }
                    if (ewtabcontrol1.Contains(tpRepresentanteCA))
                    {
                        ewtabcontrol1.TabPages.Remove(tpRepresentanteCA);
                    }
                    panelTituloActividad.Visible = false;
                    ewpanelActividad.Visible = false;
                    panelTituloObjetoSocial.Visible = false;
                    ewpanelObjetoSocial.Visible = false;
                    panelTituloGeneracionModelos.Visible = false;
                    ewPanelRutaGeneracionModelos.Visible = false;
                    ewpanelTipEmpresa.Visible = false;
                    ewpanelTipoEmpresa.Visible = false;
                }
                eventosControles();
                // _ewMante must be assigned before _oEmpresa is used on the next line, because
                // _oEmpresa is a cast of it.
                _ewMante = toEmpresa;
                _oEmpresa._GetMaxLength("_Cif");
                _oForm = loForm;
                // The main presenter works with IVA, while the representative control works with
                // IGIC.
                PresentadorUC._TipoImpuesto = TipoIVA.TipoImpuesto.IVA;
                EmpresaDatosFiscalesRepresentantesModelos._TipoImpuesto = TipoIVA.TipoImpuesto.IGIC;
                SubscripcionEventos();

            }
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Hidden from designer serialization. Values of 0 or below are ignored and the previous
        /// width is kept.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(10)]
        public int _Ancho_Cif
        {
            get { return _nAncho_Cif; }
            set
            {
                if (value > 0)
                {
                    _nAncho_Cif = value;

                    ewTxtIdentCIF.MaxLength = value;
                }
            }
        }
        #endregion

        #region Métodos

        #region Binding
        /// <summary>
        /// La empresa debe de tener un Binding a Lupa para poder usarlo
        /// </summary>
        public override void _Binding()
        {
            // Raising this flag stops the IBAN handlers from writing to the company while the
            // controls are connected.
            _bIsBinding = true;

            bindearControlPropiedadMante(ewTxtIdentCIF, _ewMante, "Text", "_CifTC");
            bindearControlPropiedadMante(ewtxtIdentApellidos, _ewMante, "Text", "_ApellidosTC");
            bindearControlPropiedadMante(ewtxtIdentNombre, _ewMante, "Text", "_NombreTC");

            bindearControlPropiedadMante(txtCNAE, _ewMante, "_Codigo", "_CNAE");
            bindearControlPropiedadMante(ewtextboxOtras, _ewMante, "Text", "_FjuridicaOtros");
            bindearControlPropiedadMante(ewcbxFormaJuridica, _ewMante, "SelectedIndex", "_Tipo_FjuridicaEx");
            bindearControlPropiedadMante(ewtxtObjetoSocial, _ewMante, "Text", "_Objsocia");
            bindearControlPropiedadMante(txtSelDirectorio1, _ewMante, "_Text", "_RutaGeneracionModelos");

            // A company is assigned to each child control only when it has none. Calling _Binding
            // again therefore keeps any company already set, and each child then binds itself.
            if (PresentadorUC._oEmpresa == null)
            {
                PresentadorUC._oEmpresa = _oEmpresa;
            }
            PresentadorUC._Binding();

            if (PresentadorCanariasUC._oEmpresa == null)
            {
                PresentadorCanariasUC._oEmpresa = _oEmpresa;
            }
            PresentadorCanariasUC._Binding();

            if (EmpresaDatosFiscalesRepresentantesModelos._oEmpresa == null)
            {
                EmpresaDatosFiscalesRepresentantesModelos._oEmpresa = _oEmpresa;
            }

            bindearControlPropiedadMante(ewcheckboxTipoDeEmpresa, _ewMante, "Checked", "_GranEmpresa");

            bindearControlPropiedadMante(chkNoObligada, _ewMante, "Checked", "_NoObligada");
            bindearControlPropiedadMante(txtMotivoNoFu, _ewMante, "Text", "_MotivoNoObligada");

            EmpresaDatosFiscalesRepresentantesModelos._Binding();


            // Chooses the CNAE catalogue from the working year. For example, "2025" gives 2025 >=
            // 2025, so the browser filters on TIPOCNAE '2025'. "2024" falls to the else branch and
            // uses the '2009' catalogue with its own label, tooltip and title.
            if (Convert.ToInt32(_cAny) >= 2025)
            {
                lblCNAE.Text = "CNAE 2025/Actividad:";
                txtCNAE._Browser_Condicion = " TIPOCNAE = '2025' ";
                txtCNAE._btBrowser._Tooltip = "Consultar CNAE 2025/Actividad (Pulse F4 o tecla \"+\" para mostrar el cuadro de dialogo para buscar entre los registros)";
                txtCNAE._Browser_Titulo = "Listado de CNAE 2025/Actividad";
            }
            else
            {
                lblCNAE.Text = "CNAE 2009/Actividad:";
                txtCNAE._Browser_Condicion = " TIPOCNAE = '2009' ";
                txtCNAE._btBrowser._Tooltip = "Consultar CNAE 2009/Actividad (Pulse F4 o tecla \"+\" para mostrar el cuadro de dialogo para buscar entre los registros)";
                txtCNAE._Browser_Titulo = "Listado de CNAE 2009/Actividad";
            }

            // The flag is cleared only at the very end, after the children have bound. An
            // exception earlier in this method would leave it set.
            _bIsBinding = false;
        }
        #endregion

        /// <summary>
        /// Applies read-only state to every editable control and to the nested controls, and
        /// remembers it in _lReadOnly.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {

            _lReadOnly = tlReadOnly;
            ewTxtIdentCIF.ReadOnly = tlReadOnly;
            ewtxtIdentApellidos.ReadOnly = tlReadOnly;
            ewtxtIdentNombre.ReadOnly = tlReadOnly;

            txtCNAE._ReadOnly = tlReadOnly;

            ewcbxFormaJuridica.Enabled = !tlReadOnly;

            // The "other legal form" text stays editable only when the combo shows Otros and the
            // page is not read-only.
            ewtextboxOtras.ReadOnly = (ewcbxFormaJuridica.Text != TipoFjuridica.Otros.ToString() || tlReadOnly);
            // When the company has no code and is not being entered as new, any leftover "other
            // legal form" text is cleared.
            if (string.IsNullOrEmpty(_ewMante._Codigo) && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                ewtextboxOtras.Text = "";
            }

            ewtxtObjetoSocial.ReadOnly = tlReadOnly;
            txtSelDirectorio1._ReadOnly = tlReadOnly;

            PresentadorUC._ReadOnly = tlReadOnly;
            PresentadorCanariasUC._ReadOnly = tlReadOnly;

            ewcheckboxTipoDeEmpresa.Enabled = !tlReadOnly;

            chkNoObligada.Enabled = !tlReadOnly;
            // The reason box follows the page's read-only state only while "Empresa no obligada"
            // is checked. Otherwise it stays locked.
            if (chkNoObligada.Checked)
            {
                txtMotivoNoFu.ReadOnly = tlReadOnly;
            }
            else
            {
                txtMotivoNoFu.ReadOnly = true;
            }

            EmpresaDatosFiscalesRepresentantesModelos._ReadOnly = tlReadOnly;
        }
        #region Subscripcion de eventos
        /// <summary>
        /// Metodo para eventos de la interface IUSserControl.
        /// </summary>
        private void SubscripcionEventos()
        {
            // The control subscribes to its own events. Raising _Cambio_IBAN or _Cambio_IBANCA
            // therefore updates this control's company fields as well as reaching any outside
            // subscriber.
            if (!DesignMode)
            {
                _Cambio_IBAN += Presentador__Cambio_IBAN;
                _Cambio_IBANCA += Presentador__Cambio_IBANCA;
            }
        }

        /// <summary>
        /// Nothing is raised while the page is read-only, so the company account cannot change
        /// through the IBAN button.
        /// </summary>
        private void TxtCuentaBancariaCA__btIban_Click_After(object sender)
        {
            if (_lReadOnly)
            {
                return;
            }

            _Cambio_IBANCA?.Invoke(sender);
        }

        private void TxtCuentaBancaria__btIban_Click_After(object sender)
        {
            if (_lReadOnly)
            {
                return;
            }

            _Cambio_IBAN?.Invoke(sender);
        }

        private void Presentador__Cambio_IBAN(object sender)
        {
            if (_bIsBinding)
            {
                return;
            }

            // Splits _CuentaIban into 4 bank digits, 4 branch digits, 2 control digits and 10
            // account digits, so the value must hold at least 20 characters or Substring throws.
            // For example, "21000418450200051332" gives "2100", "0418", "45" and "0200051332". A
            // blank _TipoCta is stored as "IBAN".
            if (sender is txtCuentaBancariaEmpresa loCuentaBancariaEmpresa)
            {
                _oEmpresa._TipoCtaTC = string.IsNullOrWhiteSpace(loCuentaBancariaEmpresa._TipoCta) ? "IBAN" : loCuentaBancariaEmpresa._TipoCta;
                _oEmpresa._Iban = loCuentaBancariaEmpresa._Iban;
                _oEmpresa._CtaBancoTC = loCuentaBancariaEmpresa._CuentaIban.Substring(0, 4);
                _oEmpresa._CtaSucurTC = loCuentaBancariaEmpresa._CuentaIban.Substring(4, 4);
                _oEmpresa._DigConTC = loCuentaBancariaEmpresa._CuentaIban.Substring(8, 2);
                _oEmpresa._CtaCuentaTC = loCuentaBancariaEmpresa._CuentaIban.Substring(10, 10);
                _oEmpresa._CuentaIban = loCuentaBancariaEmpresa._CuentaIban;
                _oEmpresa._Swift = loCuentaBancariaEmpresa._Swift;
            }
        }

        private void Presentador__Cambio_IBANCA(object sender)
        {
            if (_bIsBinding)
            {
                return;
            }

            // Uses the same 4/4/2/10 split as the general handler, but writes into the Canarias
            // set of company fields.
            if (sender is txtCuentaBancariaEmpresa loCuentaBancariaEmpresa)
            {
                _oEmpresa._TipoCtaCanarias = string.IsNullOrWhiteSpace(loCuentaBancariaEmpresa._TipoCta) ? "IBAN" : loCuentaBancariaEmpresa._TipoCta;
                _oEmpresa._IbanCanarias = loCuentaBancariaEmpresa._Iban;
                _oEmpresa._CtaBancoCanarias = loCuentaBancariaEmpresa._CuentaIban.Substring(0, 4);
                _oEmpresa._CtaSucurCanarias = loCuentaBancariaEmpresa._CuentaIban.Substring(4, 4);
                _oEmpresa._DigConCanarias = loCuentaBancariaEmpresa._CuentaIban.Substring(8, 2);
                _oEmpresa._CtaCuentaCanarias = loCuentaBancariaEmpresa._CuentaIban.Substring(10, 10);
                _oEmpresa._CuentaIbanCanarias = loCuentaBancariaEmpresa._CuentaIban;
                _oEmpresa._SwiftCanarias = loCuentaBancariaEmpresa._Swift;
            }
        }

        private void Presentador_Canarias__Cambio_IBAN(object sender)
        {
            if (_bIsBinding)
            {
                return;
            }

            // Writes into the general TC fields, not the Canarias ones, exactly as
            // Presentador__Cambio_IBAN does.
            if (sender is txtCuentaBancariaEmpresa loCuentaBancariaEmpresa)
            {
                _oEmpresa._TipoCtaTC = string.IsNullOrWhiteSpace(loCuentaBancariaEmpresa._TipoCta) ? "IBAN" : loCuentaBancariaEmpresa._TipoCta;
                _oEmpresa._Iban = loCuentaBancariaEmpresa._Iban;
                _oEmpresa._CtaBancoTC = loCuentaBancariaEmpresa._CuentaIban.Substring(0, 4);
                _oEmpresa._CtaSucurTC = loCuentaBancariaEmpresa._CuentaIban.Substring(4, 4);
                _oEmpresa._DigConTC = loCuentaBancariaEmpresa._CuentaIban.Substring(8, 2);
                _oEmpresa._CtaCuentaTC = loCuentaBancariaEmpresa._CuentaIban.Substring(10, 10);
                _oEmpresa._CuentaIban = loCuentaBancariaEmpresa._CuentaIban;
                _oEmpresa._Swift = loCuentaBancariaEmpresa._Swift;

            }
        }

        #endregion



        private void GetPoblAndProv(string codpos, ref string poblacion, ref string provincia)
        {
            // The postal code is right-padded with spaces to 10 characters before it is compared
            // with the codigo column.
            codpos = codpos.PadRight(10, ' ');
            DataTable dtCodpos = new DataTable();
            DB.SQLExec("select poblacion, provincia from " + DB.SQLDatabase("gestion", "codpos") + " where codigo=" + DB.SQLString(codpos), ref dtCodpos);
            // Only the first matching row is read. When no row matches, the ref arguments keep the
            // values the caller passed in.
            if (dtCodpos.Rows.Count > 0)
            {
                poblacion = dtCodpos.Rows[0]["poblacion"].ToString();
                provincia = dtCodpos.Rows[0]["provincia"].ToString();
            }
        }

        #endregion

        #region Variables y constantes

        // Eventos
        // <summary>
        // Para propagar el evento de que ha cambiado la cuenta bancaria de la ccc en 
        // el payment instruction cuando se utiliza el control de presentador.
        // </summary>
        public delegate void _Cambio_IBAN_Handler(object sender);
        /// <summary>
        /// Both events share one handler signature. The sender is expected to be a
        /// txtCuentaBancariaEmpresa, and the handlers ignore any other type.
        /// </summary>
        public event _Cambio_IBAN_Handler _Cambio_IBAN;
        public event _Cambio_IBAN_Handler _Cambio_IBANCA;
        #endregion
        #region "Eventos declarados en la clase"
        /// <summary>
        /// Places the caret at the start of the text when the box gains focus.
        /// </summary>
        private void EwtextboxOtras_Enter(object sender, EventArgs e)
        {
            ewtextboxOtras.SelectionStart = 0;
        }
        #endregion

        #region Gestión de controles estándar
        /// <summary>
        /// A hard cast of _ewMante, which throws InvalidCastException if the maintained object is
        /// not an Empresa.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        #endregion

        private void Ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detaching the handler stops the SelectTab call below from re-entering it. It is
            // attached again at the end.
            ewtabcontrol1.SelectedIndexChanged -= Ewtabcontrol1_SelectedIndexChanged;
            ewtabcontrol ewTabControl = (ewtabcontrol)sender;
            bool lEsRepresentanteCA = ewTabControl.SelectedTab == tpRepresentanteCA;
            // Opening the representative tab needs a CIF on the identification tab. Without one,
            // the tab control goes back to the last accepted index and a message is shown.
            if (lEsRepresentanteCA && string.IsNullOrWhiteSpace(_oEmpresa._CifTC))
            {
                ewTabControl.SelectTab(_nIndicePagina);
                FUNCTIONS._MessageBox("No se ha especificado el NIF de la pestaña de identificación.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
            else
			{
                // Only an accepted tab updates _nIndicePagina. The representatives list is
                // reloaded each time its tab is opened, so it reflects the current company data.
                _nIndicePagina = ewTabControl.SelectedIndex;
                if (lEsRepresentanteCA)
                {
                    EmpresaDatosFiscalesRepresentantesModelos._Refresh();
                }
            }
            ewtabcontrol1.SelectedIndexChanged += Ewtabcontrol1_SelectedIndexChanged;

        }

        private void EwcbxFormaJuridica_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The combo text is parsed as a TipoFjuridica, and the "other" box is editable only
            // for Otros on a page that is not read-only.
            Enum.TryParse(ewcbxFormaJuridica.Text, out TipoFjuridica loTipoFjuridica);
            ewtextboxOtras.ReadOnly = (_lReadOnly || loTipoFjuridica != TipoFjuridica.Otros);
            // Only when editing an existing record does choosing a form other than Otros clear the
            // "other" text in both the company and the box, and remove its error icon.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && loTipoFjuridica != TipoFjuridica.Otros)
            {
                // si hemos seleccionado un tipo distinto de Otros, hay que borrar el texto del campo cuando estemos editando un registro.
                _oEmpresa._FjuridicaOtros = "";
                ewtextboxOtras.Text = "";
                _oForm._ControlError(ewtextboxOtras, "", ErrorIconAlignment.MiddleLeft);
            }
        }

        /// <summary>
        /// Checking the box unlocks the reason field unless the page is read-only. Unchecking locks
        /// it and clears the reason in the company, in the box and in the error icon.
        /// </summary>
        private void chkNoObligada_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNoObligada.Checked)
            {
                txtMotivoNoFu.ReadOnly = _lReadOnly;
            }
            else
            {
                txtMotivoNoFu.ReadOnly = true;
                _oEmpresa._MotivoNoObligada = "";
                txtMotivoNoFu.Text = "";
                _oForm._ControlError(txtMotivoNoFu, "", ErrorIconAlignment.MiddleLeft);
            }
        }
    }

}
