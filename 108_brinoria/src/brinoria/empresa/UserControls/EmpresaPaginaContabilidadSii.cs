/*
 * Edits the SII settings of one company record: enrolment, withdrawal and start dates, the sending
 * flag, territory, certificate, export folder and authorization codes, plus an optional second
 * territory with its own tab and a RECM panel shown under whichever territory has code 5. _Binding
 * clears and rebuilds every binding against the Empresa held in _ewMante, with handlers detached
 * and _bIsBinding raised so that changes made by code are not taken as user edits. After that, the
 * handlers write defaults or cleared values back to the Empresa and rebind the controls they
 * touched. They then recompute enabled states through estadoControlesSII,
 * estadoControlesSIITerritorio2 and revisarFechaSII, combined with the lock stored by
 * _BloquearControles.
 */
using CallaBex.ERP.SEPA;
using brinoria.ewbase;
using brinoria.ewbase.UserControls;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Page of the company maintenance that reads and writes the Empresa through _ewMante and links
    /// controls to its properties with the inherited bindearControlPropiedadMante.
    /// </summary>
    public class EmpresaPaginaContabilidadSii : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// True while _Binding runs, and while the two-territory checkbox is being reset after a
        /// licence refusal; handlers test it to tell changes made by code from user changes.
        /// </summary>
        private bool _bIsBinding;
        /// <summary>
        /// Last lock value passed to _BloquearControles; _EstablecerTabTerritorio2 combines it with
        /// the new flag, so toggling the second territory never enables its controls on a locked
        /// page.
        /// </summary>
        private bool _lReadOnly;
        /// <summary>
        /// Set by _Binding only when the company had no SII export path; it lets _SetRutas rebuild
        /// that path under the company export folder.
        /// </summary>
        private bool _bModificarRutaExportacion;
        /// <summary>
        /// Same as _bModificarRutaExportacion but for the second territory path, passed to _SetRuta
        /// for txtRutaSIITerritorio2.
        /// </summary>
        private bool _bModificarRutaExportacionT2;

        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;
        private ewpanel ewpanelSii;
        private ewcheckbox ewcheckboxMacrodato;
        /// <summary>
        /// First territory combo; its SelectedValue is bound to _SIITerri, and the handler accepts
        /// a change only when _ValidaTerritorios allows the pair.
        /// </summary>
        private brinoria.objetos.ewComboTerritoriosSII ewComboTerritoriosSII;
        private ewPanelTitulo ewPanelTerritorio;
        private ewcheckbox ewcheckboxFechaRegistroSII;
        private ewPanelTitulo ewPanelTituloCertificado;
        /// <summary>
        /// Authorization codes grid of the first territory; _Binding hands it to the Empresa's code
        /// collection as its _Grid, and its cell events run the default and duplicate checks.
        /// </summary>
        private Mantegrid mtgCodigosAutorizacion;
        private ewcheckbox ewcheckboxEmpresaAcogidaSII;
        private txtSelDirectorio txtRutaSII;
        private ewdate ewdateInicioSII;
        private ewlabel ewlabelInicioSII;
        private ewcomboCertificados ewcomboCertificadosSII;
        private ewlabel ewlabelFechaAltaSII;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewdate ewdateFechaBajaSII;
        private ewPanelTitulo ewPanelTituloRuta;
        private ewcheckbox ewcheckboxEnvioSII;
        private ewlabel ewlabelFechaBajaSII;
        private ewcheckbox ewcheckboxBajaSII;
        private ewdate ewdateFechaAltaSII;
        private ewcheckbox ewcheckboxGestionTerritorios;
        private ewtabcontrol ewTabControlTerritorios;
        /// <summary>
        /// Its title is rewritten by _SetTabTextByTerritorio to show the territory sigla or the
        /// default text.
        /// </summary>
        private TabPage tabPageTerritorio1;
        private ewPanelTitulo ewPanelTituloTerritorioOpciones;
        private ewPanelTitulo ewPanelTituloTerritorios;
        /// <summary>
        /// Added to and removed from ewTabControlTerritorios by _EstablecerTabTerritorio2, which
        /// finds it by the key "tabPageTerritorio2", so the Name given in InitializeComponent must
        /// stay the same.
        /// </summary>
        private TabPage tabPageTerritorio2;
        private ewPanelTitulo ewPanelTitulo1;
        private ewdate ewdateFechaAltaSIITerritorio2;
        private ewcomboCertificados ewcomboCertificadosSIITerritorio2;
        private ewlabel ewlabel1;
        private Mantegrid mtgCodigosAutorizacionTerritorio2;
        private ewdate ewdateFechaBajaSIITerritorio2;
        /// <summary>
        /// Second territory combo, bound to _SIITerriTerritorio2 and validated against the first
        /// territory's code.
        /// </summary>
        private brinoria.objetos.ewComboTerritoriosSII ewComboTerritoriosSIITerritorio2;
        private ewlabel ewlabel2;
        private ewPanelTitulo ewPanelTitulo3;
        private ewlabel ewlabel3;
        private ewdate ewdateInicioSIITerritorio2;
        private ewPanelTitulo ewPanelTitulo4;
        private ewcheckbox ewcheckboxBajaSIITerritorio2;
        private ewcheckbox ewcheckboxEnvioSIITerritorio2;
        private ewPanelTitulo ewPanelTitulo5;
        private txtSelDirectorio txtRutaSIITerritorio2;
        private ewtabcontrol ewTabTerritorio1;
        private TabPage tabPage1;
        /// <summary>
        /// RECM sub-tab of territory 1; _EstablecerRECM keeps it in ewTabTerritorio1 only while
        /// territory 1 has code 5.
        /// </summary>
        private TabPage ewTabPageTerritorio1;
        private ewPanelTitulo ewPanelTitulo6;
        private ewtabcontrol ewTabTerritorio2;
        private TabPage tabPage3;
        /// <summary>
        /// RECM sub-tab of territory 2; it is shown only when two territories are managed and the
        /// second one has code 5.
        /// </summary>
        private TabPage ewTabPageTerritorio2;
        private ewPanelTitulo ewPanelTitulo8;
        /// <summary>
        /// The only RECM control; _EstablecerRECM moves it between the two RECM pages, and the
        /// designer places it first on territory 1's page.
        /// </summary>
        private SiiRECM ewSiiRECM;


        /// <summary>
        /// Typed view of _ewMante; the cast throws InvalidCastException if the page was given a
        /// maintenance object that is not an Empresa.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        /// <summary>
        /// Code of the record being edited; a blank value makes _Binding and _BloquearControles
        /// take their empty-record branches.
        /// </summary>
        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// Builds the controls only, with no record, form or handlers, which is the state the
        /// designer works with.
        /// </summary>
        public EmpresaPaginaContabilidadSii()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor: stores the record and the optional owning form, then prepares the
        /// combos and attaches the handlers.
        /// </summary>
        public EmpresaPaginaContabilidadSii(ewMante toEmpresa, FormBase loForm = null)
            : base()
        {
            InitializeComponent();
            // At design time there is no record, so combos are not initialized and no handlers are
            // attached.
            if (!DesignMode)
            {
                _ewMante = toEmpresa;
                _oForm = loForm;
                // Combos are initialized before eventosControles attaches the handlers, so any
                // selection change made during _Inicializar reaches none of the handlers here.
                constructorVarios();
                eventosControles();
            }
        }

        private void constructorVarios()
        {
            // Each territory combo is a separate instance and needs its own _Inicializar before
            // _Binding sets SelectedValue from the stored codes.
            ewComboTerritoriosSII._Inicializar();
            ewComboTerritoriosSIITerritorio2._Inicializar();
        }

        /// <summary>
        /// Override hook from the base page; here it only attaches the SII handlers.
        /// </summary>
        protected override void eventosControles()
        {
            subscripcionEventosSII(true);
        }

        /// <summary>
        /// Attaches or detaches every handler of the page in one place, so _Binding can switch them
        /// all off and back on; a handler added on one branch must also be removed on the other, or
        /// each rebind would attach it again.
        /// </summary>
        private void subscripcionEventosSII(bool tlSubscribir)
        {
            if (tlSubscribir)
            {
                ewcheckboxEnvioSII.CheckedChanged += new System.EventHandler(this.ewcheckboxEnvioSII_CheckedChanged);
                ewcomboCertificadosSII.SelectedValueChanged += new System.EventHandler(this.ewcomboCertificados_SelectedValueChanged);
                ewComboTerritoriosSII.SelectedValueChanged += new System.EventHandler(this.ewComboTerritoriosSII_SelectedValueChanged);
                ewcheckboxEmpresaAcogidaSII.CheckedChanged += new System.EventHandler(this.ewcheckboxEmpresaAcogidaSII_CheckedChanged);
                ewcheckboxBajaSII.CheckedChanged += new System.EventHandler(this.ewcheckboxBajaSII_CheckedChanged);
                txtRutaSII._Evento_Seleccion_Realizada += new txtSelDirectorio.Delegar_Seleccion_Realizada(txtRutaSII__Evento_Seleccion_Realizada);
                mtgCodigosAutorizacion._Grid.CellClick += new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellClick);
                mtgCodigosAutorizacion._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellValueChanged);
                ewcheckboxGestionTerritorios.CheckedChanged += new System.EventHandler(EwcheckboxGestionTerritorios_CheckedChanged);
                ewcheckboxEnvioSIITerritorio2.CheckedChanged += new System.EventHandler(this.ewcheckboxEnvioSIITerrirorio2_CheckedChanged);
                ewcomboCertificadosSIITerritorio2.SelectedValueChanged += new System.EventHandler(this.ewcomboCertificadosTerritorio2_SelectedValueChanged);
                ewComboTerritoriosSIITerritorio2.SelectedValueChanged += new System.EventHandler(this.ewComboTerritoriosSIITerritorio2_SelectedValueChanged);
                ewcheckboxBajaSIITerritorio2.CheckedChanged += new System.EventHandler(this.ewcheckboxBajaSIITerritorio2_CheckedChanged);
                txtRutaSIITerritorio2._Evento_Seleccion_Realizada += new txtSelDirectorio.Delegar_Seleccion_Realizada(txtRutaSIITerritorio2__Evento_Seleccion_Realizada);
            }
            else
            {
                // Removing with a newly created delegate works because delegates compare equal
                // when they share target and method.
                ewcheckboxEnvioSII.CheckedChanged -= new System.EventHandler(this.ewcheckboxEnvioSII_CheckedChanged);
                ewcomboCertificadosSII.SelectedValueChanged -= new System.EventHandler(this.ewcomboCertificados_SelectedValueChanged);
                ewComboTerritoriosSII.SelectedValueChanged -= new System.EventHandler(this.ewComboTerritoriosSII_SelectedValueChanged);
                ewcheckboxEmpresaAcogidaSII.CheckedChanged -= new System.EventHandler(this.ewcheckboxEmpresaAcogidaSII_CheckedChanged);
                ewcheckboxBajaSII.CheckedChanged -= new System.EventHandler(this.ewcheckboxBajaSII_CheckedChanged);
                txtRutaSII._Evento_Seleccion_Realizada -= new txtSelDirectorio.Delegar_Seleccion_Realizada(txtRutaSII__Evento_Seleccion_Realizada);
                mtgCodigosAutorizacion._Grid.CellClick -= new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellClick);
                mtgCodigosAutorizacion._Grid.CellValueChanged -= new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellValueChanged);
                ewcheckboxGestionTerritorios.CheckedChanged -= new System.EventHandler(EwcheckboxGestionTerritorios_CheckedChanged);
                ewcheckboxEnvioSIITerritorio2.CheckedChanged -= new System.EventHandler(this.ewcheckboxEnvioSIITerrirorio2_CheckedChanged);
                ewcomboCertificadosSIITerritorio2.SelectedValueChanged -= new System.EventHandler(this.ewcomboCertificadosTerritorio2_SelectedValueChanged);
                ewComboTerritoriosSIITerritorio2.SelectedValueChanged -= new System.EventHandler(this.ewComboTerritoriosSIITerritorio2_SelectedValueChanged);
                ewcheckboxBajaSIITerritorio2.CheckedChanged -= new System.EventHandler(this.ewcheckboxBajaSIITerritorio2_CheckedChanged);
                txtRutaSIITerritorio2._Evento_Seleccion_Realizada -= new txtSelDirectorio.Delegar_Seleccion_Realizada(txtRutaSIITerritorio2__Evento_Seleccion_Realizada);
            }
        }

        /// <summary>
        /// Applies the two-territory option when the licence check lets it through; otherwise it
        /// unchecks the box again and shows a message.
        /// </summary>
        private void EwcheckboxGestionTerritorios_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored during binding, so loading a record that already uses two territories skips
            // the licence check and leaves its paths as they are.
            if (!_bIsBinding)
            {
                // When LICENCIAS._BajaSuscripcion returns true for the module code, the option is
                // refused.
                if (!LICENCIAS._BajaSuscripcion("ASF50SIICANAR"))
                {
                    // _EstablecerTabTerritorio2 stores the flag on the Empresa first; _SetRutas
                    // then reads _SIIGestionTerritorios to decide whether to rebuild the paths.
                    _EstablecerTabTerritorio2(ewcheckboxGestionTerritorios.Checked);
                    _SetRutas();
                }
                else
                {
                    // The flag is raised around the reset so that unchecking the box re-enters
                    // this handler and returns at once, without a second licence check.
                    _bIsBinding = true;
                    ewcheckboxGestionTerritorios.Checked = false;
                    FUNCTIONS._MessageBox(

                        string.Format("La opción de '{0}' sólo está disponible activando el módulo SII para Canarias."
                        , ewcheckboxGestionTerritorios.Text),

                        Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);
                    _bIsBinding = false;
                }
            }
        }

        /// <summary>
        /// Shows or hides the second territory tab and keeps the Empresa's second-territory fields
        /// in line with the flag; called from the checkbox handler and at the end of _Binding with
        /// the stored flag.
        /// </summary>
        private void _EstablecerTabTerritorio2(bool tlActivo)
        {
            // Stored first because _ValidaTerritorios and _SetRutas read _SIIGestionTerritorios,
            // and the combo rebinding below can trigger validation.
            _oEmpresa._SIIGestionTerritorios = tlActivo;

            if (tlActivo)
            {
                // A user turning the second territory on seeds it as the complement of the first: if the
                // first territory is 5 (the Canarias code checked in _ValidaTerritorios) the
                // second starts at 0, otherwise it starts at 5, so the pair passes the "exactly
                // one is Canarias" rule from the start.
                if (!_bIsBinding)
                    _oEmpresa._SIITerriTerritorio2 = _oEmpresa._SIITerri == 5 ? 0 : 5;

                // The page is looked up by key, so repeated calls with true never add it twice.
                if (!ewTabControlTerritorios.TabPages.ContainsKey("tabPageTerritorio2"))
                    ewTabControlTerritorios.TabPages.Add(tabPageTerritorio2);

                // Only a user toggle moves the focus to the new tab; binding leaves the selected
                // tab alone.
                if (!_bIsBinding)
                    ewTabControlTerritorios.SelectedTab = tabPageTerritorio2;

                // Rebinding after the seed makes the combo show the new _SIITerriTerritorio2.
                bindearControlPropiedadMante(ewComboTerritoriosSIITerritorio2, _oEmpresa, "SelectedValue", "_SIITerriTerritorio2");
            }
            else if (ewTabControlTerritorios.TabPages.ContainsKey("tabPageTerritorio2"))
                ewTabControlTerritorios.TabPages.RemoveByKey("tabPageTerritorio2");

            // Both dates get the date format and access-based enabling when active, and a blank,
            // disabled display when not.
            revisarFechaSII(ewdateFechaAltaSIITerritorio2, tlActivo);
            revisarFechaSII(ewdateInicioSIITerritorio2, tlActivo);

            if (tlActivo)
            {
                // Existing dates are kept; only missing ones get today's date or the start of the
                // period.
                if (_oEmpresa._SIIFechaAltaTerritorio2 == null)
                    _oEmpresa._SIIFechaAltaTerritorio2 = DateTime.Now.Date;

                if (_oEmpresa._SIIFechaIniEnvioTerritorio2 == null)
                {
                    // When the global "wc_any" is 2017, the start is 1 July of that year
                    // (2017-07-01); any other year takes "wd_periodoini" converted to a date.
                    if (Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) == 2017)
                        _oEmpresa._SIIFechaIniEnvioTerritorio2 = new DateTime(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")), 07, 01);
                    else
                        _oEmpresa._SIIFechaIniEnvioTerritorio2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                }
            }
            else
            {
                // Turning the option off wipes all three second-territory dates and rebinds the
                // withdrawal controls so they show the cleared state.
                _oEmpresa._SIIFechaAltaTerritorio2 = null;
                _oEmpresa._SIIFechaBajaTerritorio2 = null;
                _oEmpresa._SIIFechaIniEnvioTerritorio2 = null;
                revisarFechaSII(ewdateFechaBajaSIITerritorio2, false);

                bindearControlPropiedadMante(ewdateFechaBajaSIITerritorio2, _oEmpresa, "Value", "_SIIFechaBajaTerritorio2");
                bindearControlPropiedadMante(ewcheckboxBajaSIITerritorio2, _oEmpresa, "Checked", "_SIIBajaTerritorio2");

                if (_oEmpresa._SIIEnvio)
                {
                    _oEmpresa._SIIEnvioTerritorio2 = false;
                    bindearControlPropiedadMante(ewcheckboxEnvioSIITerritorio2, _oEmpresa, "Checked", "_SIIEnvioTerritorio2");
                }
                // When the user has just cleared the box this assignment changes nothing and
                // raises no event; when called from _Binding with handlers detached, it forces the
                // box off.
                ewcheckboxGestionTerritorios.Checked = false;
            }

            // Rebound on both branches so the pickers show either the new defaults or the nulls
            // set above.
            bindearControlPropiedadMante(ewdateFechaAltaSIITerritorio2, _oEmpresa, "Value", "_SIIFechaAltaTerritorio2");
            bindearControlPropiedadMante(ewdateInicioSIITerritorio2, _oEmpresa, "Value", "_SIIFechaIniEnvioTerritorio2");

            // Example: unlocked page and option on give true, so the controls are enabled; a
            // locked page gives false whatever the option.
            estadoControlesSIITerritorio2(!_lReadOnly & tlActivo);
        }

        /// <summary>
        /// Reacts to the user enrolling or unenrolling the company: sets or clears the dates and
        /// the dependent options, then updates the enabled states.
        /// </summary>
        private void ewcheckboxEmpresaAcogidaSII_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            bool tlEmpresaSII = ewcheckboxEmpresaAcogidaSII.Checked;

            // Only a change made while this checkbox has focus counts, so setting Checked from
            // code or through binding does not reset dates.
            if (this.ActiveControl != ewcheckboxEmpresaAcogidaSII)
                return;

            // Both dates are formatted and enabled, or blanked and disabled, to match the new
            // state before their values are written.
            revisarFechaSII(ewdateFechaAltaSII, tlEmpresaSII);
            revisarFechaSII(ewdateInicioSII, tlEmpresaSII);

            if (tlEmpresaSII)
            {
                // Al activar el campo de empresa acogida se informa la 'Fecha de alta' con la fecha del sistema
                _oEmpresa._SIIFechaAlta = DateTime.Now.Date;

                // The start date is set only when missing, using the same 2017 and period-start
                // rule as the second territory.
                if (_oEmpresa._SIIFechaIniEnvio == null)
                    if (Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) == 2017)
                        _oEmpresa._SIIFechaIniEnvio = new DateTime(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")), 07, 01);
                    else
                        _oEmpresa._SIIFechaIniEnvio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            }
            else
            {
                // Unenrolling wipes every date and turns off each dependent option, rebinding
                // those that have a control here so it shows false.
                _oEmpresa._SIIFechaAlta = null;
                _oEmpresa._SIIFechaBaja = null;
                _oEmpresa._SIIFechaIniEnvio = null;
                revisarFechaSII(ewdateFechaBajaSII, false);

                bindearControlPropiedadMante(ewdateFechaBajaSII, _oEmpresa, "Value", "_SIIFechaBaja");
                bindearControlPropiedadMante(ewcheckboxBajaSII, _oEmpresa, "Checked", "_SIIBaja");

                if (_oEmpresa._SIIEnvio)
                {
                    _oEmpresa._SIIEnvio = false;
                    bindearControlPropiedadMante(ewcheckboxEnvioSII, _oEmpresa, "Checked", "_SIIEnvio");
                }
                if (_oEmpresa._SIIAvisosVentas)
                {
                    // No control on this page is bound to the sales and purchase warning flags, so
                    // these two are only reset and not rebound.
                    _oEmpresa._SIIAvisosVentas = false;
                }
                if (_oEmpresa._SIIAvisosCompras)
                {
                    _oEmpresa._SIIAvisosCompras = false;
                    
                }
                if (_oEmpresa._SIIRegis)
                {
                    _oEmpresa._SIIRegis = false;
                    bindearControlPropiedadMante(ewcheckboxFechaRegistroSII, _oEmpresa, "Checked", "_SIIRegis");
                }
                if (_oEmpresa._SIIMacro)
                {
                    _oEmpresa._SIIMacro = false;
                    bindearControlPropiedadMante(ewcheckboxMacrodato, _oEmpresa, "Checked", "_SIIMacro");
                }

                // The two-territory flag is cleared as well, so a company outside SII cannot keep
                // a second territory switched on.
                _oEmpresa._SIIGestionTerritorios = false;
                bindearControlPropiedadMante(ewcheckboxGestionTerritorios, _oEmpresa, "Checked", "_SIIGestionTerritorios");
            }

            bindearControlPropiedadMante(ewdateFechaAltaSII, _oEmpresa, "Value", "_SIIFechaAlta");
            bindearControlPropiedadMante(ewdateInicioSII, _oEmpresa, "Value", "_SIIFechaIniEnvio");

            // Only the first-territory controls and the general options are updated here; the
            // second-territory controls keep their state.
            estadoControlesSII(tlEmpresaSII);
        }

        /// <summary>
        /// For any territory other than 0 and 5 sending cannot be switched off: an uncheck is
        /// undone at once. Example: _SIITerri 3 and the user unchecks, so the box is checked again
        /// and _SIIEnvio becomes true; setting Checked to true only re-enters this handler once,
        /// with no further change.
        /// </summary>
        private void ewcheckboxEnvioSII_CheckedChanged(object sender, EventArgs e)
        {
            if (_oEmpresa._SIITerri != 0 && _oEmpresa._SIITerri != 5)
            {
                ewcheckboxEnvioSII.Checked = true;
                _oEmpresa._SIIEnvio = true;
            }
        }

        /// <summary>
        /// Same rule for the second territory, based on _SIITerriTerritorio2.
        /// </summary>
        private void ewcheckboxEnvioSIITerrirorio2_CheckedChanged(object sender, EventArgs e)
        {
            if (_oEmpresa._SIITerriTerritorio2 != 0 && _oEmpresa._SIITerriTerritorio2 != 5)
            {
                ewcheckboxEnvioSIITerritorio2.Checked = true;
                _oEmpresa._SIIEnvioTerritorio2 = true;
            }
        }

        /// <summary>
        /// Withdrawal checkbox of the first territory: a checked box stamps today's date and an
        /// unchecked one clears it, then the date picker is rebound to show the value.
        /// </summary>
        private void ewcheckboxBajaSII_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // As with enrolment, only a change made while the box has focus counts, so binding
            // does not overwrite a stored withdrawal date.
            if (this.ActiveControl != ewcheckboxBajaSII)
                return;

            bool tlBaja = ewcheckboxBajaSII.Checked;

            revisarFechaSII(ewdateFechaBajaSII, tlBaja);

            if (tlBaja)
                _oEmpresa._SIIFechaBaja = DateTime.Now.Date;
            else
                _oEmpresa._SIIFechaBaja = null;

            bindearControlPropiedadMante(ewdateFechaBajaSII, _oEmpresa, "Value", "_SIIFechaBaja");
        }

        /// <summary>
        /// Same as the first territory's withdrawal handler, acting on the second territory's date
        /// and controls.
        /// </summary>
        private void ewcheckboxBajaSIITerritorio2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            if (this.ActiveControl != ewcheckboxBajaSIITerritorio2)
                return;

            bool tlBaja = ewcheckboxBajaSIITerritorio2.Checked;

            revisarFechaSII(ewdateFechaBajaSIITerritorio2, tlBaja);

            if (tlBaja)
                _oEmpresa._SIIFechaBajaTerritorio2 = DateTime.Now.Date;
            else
                _oEmpresa._SIIFechaBajaTerritorio2 = null;

            bindearControlPropiedadMante(ewdateFechaBajaSIITerritorio2, _oEmpresa, "Value", "_SIIFechaBajaTerritorio2");
        }

        /// <summary>
        /// Stores the picked folder and warns only when all of these hold: there was a non-blank
        /// previous path, the new one differs after trimming, it exists, and it already contains at
        /// least one file. Example: old "C:\A" and new "C:\B" holding 3 files gives a stored path
        /// and a warning; an empty "C:\B" is not stored by this handler.
        /// </summary>
        private void txtRutaSII__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (this.DesignMode)
                return;

            // Directory.GetFiles with no options counts only files directly in the folder, so a
            // folder holding only subfolders counts as empty.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._SIIRutaExportacion)
                && _oEmpresa._SIIRutaExportacion.Trim() != tcRuta.Trim()
                && !string.IsNullOrWhiteSpace(tcRuta)
                && Directory.Exists(tcRuta)
                && Directory.GetFiles(tcRuta).Count() > 0)
            {
                _oEmpresa._SIIRutaExportacion = tcRuta;
                FUNCTIONS._MessageBox("Ha cambiado la ruta para la generación de ficheros SII."
                    + Environment.NewLine
                    + "Recuerde que debe mover todo el contenido de la carpeta anterior a la nueva para conservar el historial.",
                    "Ruta para la generación de ficheros SII",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                    );
            }
        }
        /// <summary>
        /// Same rule and message for the second territory's export path.
        /// </summary>
        private void txtRutaSIITerritorio2__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (this.DesignMode)
                return;

            if (!string.IsNullOrWhiteSpace(_oEmpresa._SIIRutaExportacionTerritorio2)
                && _oEmpresa._SIIRutaExportacionTerritorio2.Trim() != tcRuta.Trim()
                && !string.IsNullOrWhiteSpace(tcRuta)
                && Directory.Exists(tcRuta)
                && Directory.GetFiles(tcRuta).Count() > 0)
            {
                _oEmpresa._SIIRutaExportacionTerritorio2 = tcRuta;
                FUNCTIONS._MessageBox("Ha cambiado la ruta para la generación de ficheros SII."
                    + Environment.NewLine
                    + "Recuerde que debe mover todo el contenido de la carpeta anterior a la nueva para conservar el historial.",
                    "Ruta para la generación de ficheros SII",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                    );
            }
        }

        /// <summary>
        /// A click on the _Predet column passes that row's code to _RevisarPredeterminado on the
        /// collection that owns the row.
        /// </summary>
        private void mtgCodigosAutorizacion_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1 and is skipped, as is a null argument.
            if (e == null || (e != null && e.RowIndex == -1))
                return;

            // While the record is only being shown, clicks change nothing.
            if (this._oEmpresa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                return;

            // The column is taken from the grid's CurrentCell rather than from e.ColumnIndex.
            if (((ewgrid)sender).CurrentCell.OwningColumn.Name == "_Predet")
            {
                Empresa.CodigosAutorizacionSII.CodigoAutorizacion loCodAutorizacion = (Empresa.CodigosAutorizacionSII.CodigoAutorizacion)this.mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem;
                ((Empresa.CodigosAutorizacionSII)loCodAutorizacion._Parent)._RevisarPredeterminado(loCodAutorizacion._Codigo);
            }
        }

        /// <summary>
        /// Rejects a duplicated authorization code: when the _Codigo cell changes, the new text is
        /// compared with the text in the cell's Tag, and a value already present in the collection
        /// is refused and set back to the Tag text.
        /// </summary>
        private void mtgCodigosAutorizacion_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || (e != null && e.RowIndex == -1))
                return;

            if (this._oEmpresa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                return;

            DataGridViewCell loCell = ((ewgrid)sender).CurrentCell;

            if (loCell.OwningColumn.Name == "_Codigo")
            {
                string lcCodigoValue = string.Empty;
                string lcCodigoTag = string.Empty;

                // A null Value or Tag is treated as an empty string, so an empty new cell compared
                // with an empty Tag is not checked.
                if (loCell.Value != null)
                    lcCodigoValue = loCell.Value.ToString();
                if (loCell.Tag != null)
                    lcCodigoTag = loCell.Tag.ToString();

                if (lcCodigoValue != lcCodigoTag)
                {
                    Empresa.CodigosAutorizacionSII.CodigoAutorizacion loCodAutorizacion = (Empresa.CodigosAutorizacionSII.CodigoAutorizacion)this.mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem;

                    if (((Empresa.CodigosAutorizacionSII)loCodAutorizacion._Parent)._ExisteCodigoAutorizacion(lcCodigoValue))
                    {
                        FUNCTIONS._MessageBox("El código de autorización se ha entrado previamente.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true,
                            ""
                            );
                        // Example: Tag "A1", the user types "B2" and "B2" already exists, so the
                        // cell returns to "A1"; this raises CellValueChanged again, but then value
                        // and Tag are equal and nothing more happens.
                        loCell.Value = lcCodigoTag;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected certificate's issuer name into _SIICemi, or an empty string when
        /// there is none; the selected value itself is bound to _SIICnom in _Binding.
        /// </summary>
        private void ewcomboCertificados_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            string lcCN = ewcomboCertificadosSII._NombreEmisor != null ? ewcomboCertificadosSII._NombreEmisor : "";
            _oEmpresa._SIICemi = lcCN;
        }

        /// <summary>
        /// Same for the second territory's certificate, writing _SIICemiTerritorio2.
        /// </summary>
        private void ewcomboCertificadosTerritorio2_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            string lcCN = ewcomboCertificadosSIITerritorio2._NombreEmisor != null ? ewcomboCertificadosSIITerritorio2._NombreEmisor : "";
            _oEmpresa._SIICemiTerritorio2 = lcCN;
        }

        /// <summary>
        /// Accepts a first-territory change when the pair passes _ValidaTerritorios; otherwise the
        /// combo is set back to the stored code, which re-enters this handler with that code.
        /// </summary>
        private void ewComboTerritoriosSII_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index -1, which _Binding sets while clearing, means no selection and is ignored.
            if (ewComboTerritoriosSII.SelectedIndex >= 0)
            {
                if (_ValidaTerritorios(ewComboTerritoriosSII._CodigoTerritorio, _oEmpresa._SIITerriTerritorio2))
                {
                    // Stored before _SetRutas and _EstablecerRECM because both read _SIITerri.
                    _oEmpresa._SIITerri = ewComboTerritoriosSII._CodigoTerritorio;
                    _SetTabTextByTerritorio(tabPageTerritorio1, ewComboTerritoriosSII._CodigoSigla, "Opciones territorio");
                    _SetRutas();
                    _EstablecerRECM();
                    // Choosing a territory other than 0 or 5 also switches sending on, matching
                    // the rule in the sending checkbox handler.
                    if (_oEmpresa._SIITerri != 0 && _oEmpresa._SIITerri != 5)
                    {
                        ewcheckboxEnvioSII.Checked = true;
                        _oEmpresa._SIIEnvio = true;
                    }
                }
                else
                    ewComboTerritoriosSII.SelectedValue = _oEmpresa._SIITerri;
            }
        }

        /// <summary>
        /// Applies only when two territories are managed; then exactly one of the codes must be 5.
        /// Examples: (5, 0) returns true; (3, 0) shows a message and returns false; (5, 5) shows
        /// the other message and returns false. With one territory, any pair returns true.
        /// </summary>
        private bool _ValidaTerritorios(int tCodigoTerritorio, int tCodigoTerritorio2)
        {
            if (_oEmpresa._SIIGestionTerritorios)
            {
                if (tCodigoTerritorio != 5 && tCodigoTerritorio2 != 5)
                {

                    FUNCTIONS._MessageBox(

                    string.Format("Si trabaja con la opción '{0}' uno de los territorios debe ser Canarias."
                    , ewcheckboxGestionTerritorios.Text),

                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);

                    return false;
                }
                else if (tCodigoTerritorio == 5 && tCodigoTerritorio2 == 5)
                {
                    FUNCTIONS._MessageBox(

                    string.Format("Si trabaja con la opción '{0}' solo uno de los territorios puede ser Canarias."
                    , ewcheckboxGestionTerritorios.Text),

                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of the first territory's combo handler: the new second code is validated against
        /// the stored first code.
        /// </summary>
        private void ewComboTerritoriosSIITerritorio2_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewComboTerritoriosSIITerritorio2.SelectedIndex >= 0)
            {
                if (_ValidaTerritorios(_oEmpresa._SIITerri, ewComboTerritoriosSIITerritorio2._CodigoTerritorio))
                {
                    // Stored before the paths and the RECM placement are recomputed, since both
                    // read it.
                    _oEmpresa._SIITerriTerritorio2 = ewComboTerritoriosSIITerritorio2._CodigoTerritorio;
                    _SetTabTextByTerritorio(tabPageTerritorio2, ewComboTerritoriosSIITerritorio2._CodigoSigla, "Opciones terrirorio 2");
                    _SetRutas();
                    _EstablecerRECM();
                    if (_oEmpresa._SIITerriTerritorio2 != 0 && _oEmpresa._SIITerriTerritorio2 != 5)
                    {
                        ewcheckboxEnvioSIITerritorio2.Checked = true;
                        _oEmpresa._SIIEnvioTerritorio2 = true;
                    }
                }
                else
                {
                    // Reverting re-enters this handler with the previously stored code.
                    ewComboTerritoriosSIITerritorio2.SelectedValue = _oEmpresa._SIITerriTerritorio2;
                }
            }
        }

        /// <summary>
        /// Rebuilds export paths only when the first path was empty at binding and two territories
        /// are on; the second path changes only if its own flag is also set. The tab titles are
        /// refreshed every time.
        /// </summary>
        private void _SetRutas()
        {
            if (_bModificarRutaExportacion && _oEmpresa._SIIGestionTerritorios)
            {
                _oEmpresa._SIIRutaExportacion = _SetRuta(txtRutaSII, _bModificarRutaExportacion, ewComboTerritoriosSII._GetSigla(_oEmpresa._SIITerri));
                _oEmpresa._SIIRutaExportacionTerritorio2 = _SetRuta(txtRutaSIITerritorio2, _bModificarRutaExportacionT2, ewComboTerritoriosSII._GetSigla(_oEmpresa._SIITerriTerritorio2));
            }

            // Titles come from the stored codes through _GetSigla, not from the combos' current
            // selection.
            _SetTabTextByTerritorio(tabPageTerritorio1, ewComboTerritoriosSII._GetSigla(_oEmpresa._SIITerri), "Opciones territorio");
            _SetTabTextByTerritorio(tabPageTerritorio2, ewComboTerritoriosSIITerritorio2._GetSigla(_oEmpresa._SIITerriTerritorio2), "Opciones territorio 2");
        }

        /// <summary>
        /// When tbModificar is set, puts the company export folder joined with "Territorio" plus
        /// the sigla into the control and creates that folder if missing; the control text is
        /// returned either way. Example: _RutaExp "C:\Exp" and sigla "AB" give
        /// "C:\Exp\TerritorioAB"; an empty sigla gives "C:\Exp\Territorio".
        /// </summary>
        private string _SetRuta(txtSelDirectorio txtRuta, bool tbModificar, string tcCodigoSigla)
        {
            if (tbModificar)
            {
                string lcRuta = txtRuta._Text.ToLower().Trim();
                string lcRutaBase = Path.Combine(_oEmpresa._RutaExp.Trim(), "Territorio");
                txtRuta._Text = string.Format("{0}{1}", lcRutaBase, tcCodigoSigla);

                // Directory.CreateDirectory also creates missing parent folders; file system
                // errors are thrown out of the calling handler.
                if (!Directory.Exists(txtRuta._Text))
                    Directory.CreateDirectory(txtRuta._Text);
            }

            return txtRuta._Text;
        }

        /// <summary>
        /// Uses the default text when it is not empty and the sigla is empty, and otherwise
        /// "Territorio " plus the sigla. Example: ("", "Opciones territorio") gives "Opciones
        /// territorio"; ("AB", ...) gives "Territorio AB".
        /// </summary>
        private void _SetTabTextByTerritorio(TabPage toTab, string tcSigla, string tcDefecto)
        {
            toTab.Text = !string.IsNullOrEmpty(tcDefecto) && string.IsNullOrEmpty(tcSigla) ? tcDefecto : string.Format(string.Format("Territorio {0}", tcSigla));
        }

        /// <summary>
        /// Enables the first-territory controls and the general options when tlSII is true and
        /// there is either no form or a form with full access; the withdrawal date also needs
        /// _SIIBaja.
        /// </summary>
        private void estadoControlesSII(bool tlSII)
        {
            bool lbActivo = false;

            if (_oForm != null)
            {
                lbActivo = tlSII && _oForm._NivelAcceso == _TiposAccesosPantalla.Completo;
            }
            else
            {
                lbActivo = tlSII;
            }
            ewcheckboxGestionTerritorios.Enabled = lbActivo;
            ewcheckboxFechaRegistroSII.Enabled = lbActivo;
            ewcheckboxMacrodato.Enabled = lbActivo;
            ewcheckboxBajaSII.Enabled = lbActivo;
            txtRutaSII._ReadOnly = !lbActivo;
            ewcomboCertificadosSII.Enabled = lbActivo;
            ewComboTerritoriosSII.Enabled = lbActivo;
            ewcheckboxEnvioSII.Enabled = lbActivo;
            ewdateFechaAltaSII.Enabled = lbActivo;
            ewdateFechaBajaSII.Enabled = lbActivo && _oEmpresa._SIIBaja;
            ewdateInicioSII.Enabled = lbActivo;
            mtgCodigosAutorizacion._ReadOnly = !lbActivo;
        }

        /// <summary>
        /// Same rule for the second-territory controls; their withdrawal date also needs
        /// _SIIBajaTerritorio2.
        /// </summary>
        private void estadoControlesSIITerritorio2(bool tlSII)
        {
            bool lbActivo = false;

            if (_oForm != null)
            {
                lbActivo = tlSII && _oForm._NivelAcceso == _TiposAccesosPantalla.Completo;
            }
            else
            {
                lbActivo = tlSII;
            }
            ewcheckboxBajaSIITerritorio2.Enabled = lbActivo;
            txtRutaSIITerritorio2._ReadOnly = !lbActivo;
            ewcomboCertificadosSIITerritorio2.Enabled = lbActivo;
            ewComboTerritoriosSIITerritorio2.Enabled = lbActivo;
            ewcheckboxEnvioSIITerritorio2.Enabled = lbActivo;
            ewdateFechaAltaSIITerritorio2.Enabled = lbActivo;
            ewdateFechaBajaSIITerritorio2.Enabled = lbActivo && _oEmpresa._SIIBajaTerritorio2;
            ewdateInicioSIITerritorio2.Enabled = lbActivo;
            mtgCodigosAutorizacionTerritorio2._ReadOnly = !lbActivo;
        }

        /// <summary>
        /// When editing is allowed, the picker shows a date and is enabled by access level;
        /// otherwise it shows a blank format and is disabled.
        /// </summary>
        private void revisarFechaSII(ewdate toewDate, bool tlEdicion)
        {
            if (tlEdicion)
            {
                toewDate.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                // While the record is only being shown, the format is applied but the enabled
                // state is left as it is.
                if (this._oEmpresa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                    return;

                if (_oForm != null)
                    toewDate.Enabled = _oForm._NivelAcceso == _TiposAccesosPantalla.Completo;
                else
                    toewDate.Enabled = true;
            }
            else
            {
                toewDate.SetCustomFormatEmpty();
                toewDate.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the page lock: the enrolment checkbox follows only the lock, while every other
        /// control also needs a record code and _SII, and the second territory also needs
        /// _SIIGestionTerritorios. Example: a new record with a blank code disables everything
        /// except the enrolment checkbox.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            ewcheckboxEmpresaAcogidaSII.Enabled = !llReadOnlyPaginas;

            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                ewSiiRECM._Enabled = !llReadOnlyPaginas && _oEmpresa._SII;

                estadoControlesSII(!llReadOnlyPaginas && _oEmpresa._SII);
                estadoControlesSIITerritorio2(!llReadOnlyPaginas && _oEmpresa._SII && _oEmpresa._SIIGestionTerritorios);
            }
            else
            {
                ewSiiRECM._Enabled = false;

                estadoControlesSII(false);
                estadoControlesSIITerritorio2(false);
            }
        }

        /// <summary>
        /// Reloads the page from the current Empresa; handlers are off for the whole run and
        /// _bIsBinding is raised, so clearing bindings and writing values triggers no handler
        /// logic.
        /// </summary>
        public override void _Binding()
        {
            _bIsBinding = true;

            subscripcionEventosSII(false);

            ewcheckboxEmpresaAcogidaSII.DataBindings.Clear();
            ewdateFechaAltaSII.DataBindings.Clear();
            ewcheckboxBajaSII.DataBindings.Clear();
            ewdateFechaBajaSII.DataBindings.Clear();
            ewdateInicioSII.DataBindings.Clear();
            txtRutaSII.DataBindings.Clear();
            ewcomboCertificadosSII.DataBindings.Clear();
            // The combo selection is reset to -1 after clearing, which makes the territory
            // handlers ignore it until a new binding sets a value.
            ewComboTerritoriosSII.DataBindings.Clear(); ewComboTerritoriosSII.SelectedIndex = -1;
            ewcheckboxEnvioSII.DataBindings.Clear();
            ewcheckboxFechaRegistroSII.DataBindings.Clear();
            ewcheckboxMacrodato.DataBindings.Clear();
            ewcheckboxGestionTerritorios.DataBindings.Clear();
            ewdateFechaAltaSIITerritorio2.DataBindings.Clear();
            ewcheckboxBajaSIITerritorio2.DataBindings.Clear();
            ewdateFechaBajaSIITerritorio2.DataBindings.Clear();
            ewdateInicioSIITerritorio2.DataBindings.Clear();
            txtRutaSIITerritorio2.DataBindings.Clear();
            ewcomboCertificadosSIITerritorio2.DataBindings.Clear();
            ewComboTerritoriosSIITerritorio2.DataBindings.Clear(); ewComboTerritoriosSIITerritorio2.SelectedIndex = -1;
            ewcheckboxEnvioSIITerritorio2.DataBindings.Clear();

            // A record with a code is normalized and bound; a blank code only resets the controls
            // by hand, without bindings.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // A company that is not enrolled never keeps first-territory dates.
                if (!_oEmpresa._SII)
                {
                    if (_oEmpresa._SIIFechaAlta != null)
                        _oEmpresa._SIIFechaAlta = null;

                    if (_oEmpresa._SIIFechaBaja != null)
                        _oEmpresa._SIIFechaBaja = null;

                    if (_oEmpresa._SIIFechaIniEnvio != null)
                        _oEmpresa._SIIFechaIniEnvio = null;
                }

                // Both flags are reset on every binding; an empty path is filled with the company
                // export folder and marked as one _SetRutas may rebuild.
                _bModificarRutaExportacion = _bModificarRutaExportacionT2 = false;
                if (string.IsNullOrWhiteSpace(_oEmpresa._SIIRutaExportacion))
                {
                    _bModificarRutaExportacion = true;
                    _oEmpresa._SIIRutaExportacion = _oEmpresa._RutaExp;
                }
                if (string.IsNullOrWhiteSpace(_oEmpresa._SIIRutaExportacionTerritorio2))
                {
                    _bModificarRutaExportacionT2 = true;
                    _oEmpresa._SIIRutaExportacionTerritorio2 = _oEmpresa._RutaExp;
                }

                // Each date binding is followed by revisarFechaSII, so format and enabled state
                // match the flag bound just before.
                bindearControlPropiedadMante(ewcheckboxEmpresaAcogidaSII, _oEmpresa, "Checked", "_SII");
                bindearControlPropiedadMante(ewdateFechaAltaSII, _oEmpresa, "Value", "_SIIFechaAlta");
                revisarFechaSII(ewdateFechaAltaSII, _oEmpresa._SII);
                bindearControlPropiedadMante(ewcheckboxBajaSII, _oEmpresa, "Checked", "_SIIBaja");
                bindearControlPropiedadMante(ewdateFechaBajaSII, _oEmpresa, "Value", "_SIIFechaBaja");
                revisarFechaSII(ewdateFechaBajaSII, _oEmpresa._SIIBaja);
                bindearControlPropiedadMante(ewdateInicioSII, _oEmpresa, "Value", "_SIIFechaIniEnvio");
                revisarFechaSII(ewdateInicioSII, _oEmpresa._SII);
                bindearControlPropiedadMante(txtRutaSII, _oEmpresa, "_Text", "_SIIRutaExportacion");
                bindearControlPropiedadMante(ewcomboCertificadosSII, _oEmpresa, "SelectedValue", "_SIICnom");
                bindearControlPropiedadMante(ewComboTerritoriosSII, _oEmpresa, "SelectedValue", "_SIITerri");
                bindearControlPropiedadMante(ewcheckboxEnvioSII, _oEmpresa, "Checked", "_SIIEnvio");
                bindearControlPropiedadMante(ewcheckboxFechaRegistroSII, _oEmpresa, "Checked", "_SIIRegis");
                bindearControlPropiedadMante(ewcheckboxMacrodato, _oEmpresa, "Checked", "_SIIMacro");

                // The code collection is given this page's grid as its _Grid; the second
                // collection gets its grid only when it has none yet.
                Empresa.CodigosAutorizacionSII loCodAuto = _oEmpresa._CodigosAutorizacionSII;
                loCodAuto._Grid = null;
                if (loCodAuto._Grid == null) { loCodAuto._Grid = mtgCodigosAutorizacion; } 
                // Relies on a column named _Codigo being present once the collection has its grid.
                mtgCodigosAutorizacion._Grid.Columns["_Codigo"].HeaderCell.ToolTipText = "Registro acuerdo facturación";

                bindearControlPropiedadMante(ewcheckboxGestionTerritorios, _oEmpresa, "Checked", "_SIIGestionTerritorios");

                // Second-territory dates are kept only when the company is enrolled and uses two
                // territories.
                if (!_oEmpresa._SII || !_oEmpresa._SIIGestionTerritorios)
                {
                    _oEmpresa._SIIFechaAltaTerritorio2 = null;
                    _oEmpresa._SIIFechaBajaTerritorio2 = null;
                    _oEmpresa._SIIFechaIniEnvioTerritorio2 = null;
                }

                bindearControlPropiedadMante(ewdateFechaAltaSIITerritorio2, _oEmpresa, "Value", "_SIIFechaAltaTerritorio2");
                revisarFechaSII(ewdateFechaAltaSIITerritorio2, _oEmpresa._SII && _oEmpresa._SIIGestionTerritorios);

                bindearControlPropiedadMante(ewcheckboxBajaSIITerritorio2, _oEmpresa, "Checked", "_SIIBajaTerritorio2");
                bindearControlPropiedadMante(ewdateFechaBajaSIITerritorio2, _oEmpresa, "Value", "_SIIFechaBajaTerritorio2");
                // The second withdrawal date is editable according to its own flag.
                revisarFechaSII(ewdateFechaBajaSIITerritorio2, _oEmpresa._SIIBajaTerritorio2);

                bindearControlPropiedadMante(txtRutaSIITerritorio2, _oEmpresa, "_Text", "_SIIRutaExportacionTerritorio2");
                bindearControlPropiedadMante(ewcomboCertificadosSIITerritorio2, _oEmpresa, "SelectedValue", "_SIICnomTerritorio2");
                bindearControlPropiedadMante(ewComboTerritoriosSIITerritorio2, _oEmpresa, "SelectedValue", "_SIITerriTerritorio2");
                bindearControlPropiedadMante(ewcheckboxEnvioSIITerritorio2, _oEmpresa, "Checked", "_SIIEnvioTerritorio2");

                Empresa.CodigosAutorizacionSII loCodAutoTerritorio2 = _oEmpresa._CodigosAutorizacionSIITerritorio2;
                if (loCodAutoTerritorio2._Grid == null) { loCodAutoTerritorio2._Grid = mtgCodigosAutorizacionTerritorio2; }

                // Runs last, so it sees the path flags and bound codes set above.
                _SetRutas();
            }
            else
            {
                // For a blank code, each picker is set to its MaxDate, texts and combos to "", and
                // checkboxes to false.
                ewcheckboxEmpresaAcogidaSII.Checked = false;
                ewdateFechaAltaSII.Value = ewdateFechaAltaSII.MaxDate;
                ewcheckboxBajaSII.Checked = false;
                ewdateFechaBajaSII.Value = ewdateFechaBajaSII.MaxDate;
                ewdateInicioSII.Value = ewdateInicioSII.MaxDate;
                txtRutaSII._Text = "";
                ewcomboCertificadosSII.SelectedValue = "";
                ewComboTerritoriosSII.SelectedValue = "";
                ewcheckboxEnvioSII.Checked = false;
                ewcheckboxGestionTerritorios.Checked = false;
                ewdateFechaAltaSIITerritorio2.Value = ewdateFechaAltaSIITerritorio2.MaxDate;
                ewcheckboxBajaSIITerritorio2.Checked = false;
                ewdateFechaBajaSIITerritorio2.Value = ewdateFechaBajaSIITerritorio2.MaxDate;
                ewdateInicioSIITerritorio2.Value = ewdateInicioSIITerritorio2.MaxDate;
                txtRutaSIITerritorio2._Text = "";
                ewcomboCertificadosSIITerritorio2.SelectedValue = "";
                ewComboTerritoriosSIITerritorio2.SelectedValue = "";
                ewcheckboxEnvioSIITerritorio2.Checked = false;
                ewcheckboxFechaRegistroSII.Checked = false;
                ewcheckboxMacrodato.Checked = false;

                _SetTabTextByTerritorio(tabPageTerritorio1, "", "Opciones territorio");
                _SetTabTextByTerritorio(tabPageTerritorio2, "", "Opciones territorio 2");
            }

            // Runs after both branches; because _bIsBinding is still true,
            // _EstablecerTabTerritorio2 neither seeds the second code nor changes the selected
            // tab.
            _EstablecerRECM();
            _EstablecerTabTerritorio2(_oEmpresa._SIIGestionTerritorios);

            // Handlers are reattached before the flag is lowered, so the first user change after
            // binding is handled normally.
            subscripcionEventosSII(true);
            _bIsBinding = false;
        }

        /// <summary>
        /// Places the RECM page under territory 1 when the record has a code, is enrolled and has
        /// first code 5; otherwise under territory 2 when two territories are managed and the
        /// second code is 5; otherwise it removes both RECM pages. Territory 1 is checked first, so
        /// it wins if both codes were 5.
        /// </summary>
        private void _EstablecerRECM()
        {
            // The RECM control always gets the current Empresa, even while none of its pages is
            // shown.
            ewSiiRECM._Empresa = _oEmpresa;

            if (!string.IsNullOrEmpty(_oEmpresa._Codigo) && _oEmpresa._SII && _oEmpresa._SIITerri == 5)
            {
                if (!ewTabTerritorio1.TabPages.Contains(ewTabPageTerritorio1))
                {
                    ewTabTerritorio1.TabPages.Add(ewTabPageTerritorio1);
                }
                if (ewTabTerritorio2.TabPages.Contains(ewTabPageTerritorio2))
                {
                    ewTabTerritorio2.TabPages.Remove(ewTabPageTerritorio2);
                }
                // The control is moved only when it is not already on the target page, after being
                // taken off the other page.
                if (!ewTabPageTerritorio1.Controls.Contains(ewSiiRECM))
                {
                    if (ewTabPageTerritorio2.Controls.Contains(ewSiiRECM))
                    {
                        ewTabPageTerritorio2.Controls.Remove(ewSiiRECM);
                    }
                    ewTabPageTerritorio1.Controls.Add(ewSiiRECM);
                    // With 3 pixels of padding and the 26-pixel title docked at the top, the title
                    // ends at y 29, so y 30 puts the control just below it.
                    ewSiiRECM.Location = new Point(3, 30);
                }
            }
            else if (!string.IsNullOrEmpty(_oEmpresa._Codigo) && _oEmpresa._SII && _oEmpresa._SIIGestionTerritorios && _oEmpresa._SIITerriTerritorio2 == 5)
            {
                if (!ewTabTerritorio2.TabPages.Contains(ewTabPageTerritorio2))
                {
                    ewTabTerritorio2.TabPages.Add(ewTabPageTerritorio2);
                }
                if (ewTabTerritorio1.TabPages.Contains(ewTabPageTerritorio1))
                {
                    ewTabTerritorio1.TabPages.Remove(ewTabPageTerritorio1);
                }
                if (!ewTabPageTerritorio2.Controls.Contains(ewSiiRECM))
                {
                    if (ewTabPageTerritorio1.Controls.Contains(ewSiiRECM))
                    {
                        ewTabPageTerritorio1.Controls.Remove(ewSiiRECM);
                    }
                    ewTabPageTerritorio2.Controls.Add(ewSiiRECM);
                    ewSiiRECM.Location = new Point(3, 30);
                }
            }
            else
            {
                if (ewTabTerritorio1.TabPages.Contains(ewTabPageTerritorio1))
                {
                    ewTabTerritorio1.TabPages.Remove(ewTabPageTerritorio1);
                }
                if (ewTabTerritorio2.TabPages.Contains(ewTabPageTerritorio2))
                {
                    ewTabTerritorio2.TabPages.Remove(ewTabPageTerritorio2);
                }
            }
        }

        /// <summary>
        /// Gives null for any name; this page exposes no data by name.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        /// <summary>
        /// Releases the designer container when disposing and then lets the base class dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: general options on the left, and ewTabControlTerritorios holding the
        /// two territory pages, each with identical controls and a sub-tab control holding a codes
        /// grid page and a RECM page. Names set here ("tabPageTerritorio2") are used as lookup keys
        /// elsewhere, and ewcheckboxMacrodato starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelSii = new ewpanel();
            this.ewPanelTituloTerritorios = new ewPanelTitulo();
            this.ewcheckboxGestionTerritorios = new ewcheckbox();
            this.ewTabControlTerritorios = new ewtabcontrol();
            this.tabPageTerritorio1 = new TabPage();
            this.ewTabTerritorio1 = new ewtabcontrol();
            this.tabPage1 = new TabPage();
            this.mtgCodigosAutorizacion = new Mantegrid();
            this.ewTabPageTerritorio1 = new TabPage();
            this.ewSiiRECM = new SiiRECM();
            this.ewPanelTitulo6 = new ewPanelTitulo();
            this.ewPanelTituloTerritorioOpciones = new ewPanelTitulo();
            this.ewdateFechaAltaSII = new ewdate();
            this.ewcomboCertificadosSII = new ewcomboCertificados();
            this.ewlabelFechaBajaSII = new ewlabel();
            this.ewdateFechaBajaSII = new ewdate();
            this.ewComboTerritoriosSII = new brinoria.objetos.ewComboTerritoriosSII();
            this.ewlabelFechaAltaSII = new ewlabel();
            this.ewPanelTerritorio = new ewPanelTitulo();
            this.ewlabelInicioSII = new ewlabel();
            this.ewdateInicioSII = new ewdate();
            this.ewPanelTituloCertificado = new ewPanelTitulo();
            this.ewcheckboxBajaSII = new ewcheckbox();
            this.ewcheckboxEnvioSII = new ewcheckbox();
            this.ewPanelTituloRuta = new ewPanelTitulo();
            this.txtRutaSII = new txtSelDirectorio();
            this.tabPageTerritorio2 = new TabPage();
            this.ewTabTerritorio2 = new ewtabcontrol();
            this.tabPage3 = new TabPage();
            this.mtgCodigosAutorizacionTerritorio2 = new Mantegrid();
            this.ewTabPageTerritorio2 = new TabPage();
            this.ewPanelTitulo8 = new ewPanelTitulo();
            this.ewPanelTitulo1 = new ewPanelTitulo();
            this.ewdateFechaAltaSIITerritorio2 = new ewdate();
            this.ewcomboCertificadosSIITerritorio2 = new ewcomboCertificados();
            this.ewlabel1 = new ewlabel();
            this.ewdateFechaBajaSIITerritorio2 = new ewdate();
            this.ewComboTerritoriosSIITerritorio2 = new brinoria.objetos.ewComboTerritoriosSII();
            this.ewlabel2 = new ewlabel();
            this.ewPanelTitulo3 = new ewPanelTitulo();
            this.ewlabel3 = new ewlabel();
            this.ewdateInicioSIITerritorio2 = new ewdate();
            this.ewPanelTitulo4 = new ewPanelTitulo();
            this.ewcheckboxBajaSIITerritorio2 = new ewcheckbox();
            this.ewcheckboxEnvioSIITerritorio2 = new ewcheckbox();
            this.ewPanelTitulo5 = new ewPanelTitulo();
            this.txtRutaSIITerritorio2 = new txtSelDirectorio();
            this.ewcheckboxMacrodato = new ewcheckbox();
            this.ewcheckboxFechaRegistroSII = new ewcheckbox();
            this.ewcheckboxEmpresaAcogidaSII = new ewcheckbox();
            this.ewPanelTituloOpciones = new ewPanelTitulo();
            this.ewpanelSii.SuspendLayout();
            this.ewPanelTituloTerritorios.SuspendLayout();
            this.ewTabControlTerritorios.SuspendLayout();
            this.tabPageTerritorio1.SuspendLayout();
            this.ewTabTerritorio1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewTabPageTerritorio1.SuspendLayout();
            this.ewPanelTitulo6.SuspendLayout();
            this.ewPanelTituloTerritorioOpciones.SuspendLayout();
            this.ewPanelTerritorio.SuspendLayout();
            this.ewPanelTituloCertificado.SuspendLayout();
            this.ewPanelTituloRuta.SuspendLayout();
            this.tabPageTerritorio2.SuspendLayout();
            this.ewTabTerritorio2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.ewTabPageTerritorio2.SuspendLayout();
            this.ewPanelTitulo8.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewPanelTitulo4.SuspendLayout();
            this.ewPanelTitulo5.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelSii
            // 
            this.ewpanelSii.Controls.Add(this.ewPanelTituloTerritorios);
            this.ewpanelSii.Controls.Add(this.ewcheckboxGestionTerritorios);
            this.ewpanelSii.Controls.Add(this.ewTabControlTerritorios);
            this.ewpanelSii.Controls.Add(this.ewcheckboxMacrodato);
            this.ewpanelSii.Controls.Add(this.ewcheckboxFechaRegistroSII);
            this.ewpanelSii.Controls.Add(this.ewcheckboxEmpresaAcogidaSII);
            this.ewpanelSii.Controls.Add(this.ewPanelTituloOpciones);
            this.ewpanelSii.Dock = DockStyle.Fill;
            this.ewpanelSii.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelSii.Location = new Point(3, 3);
            this.ewpanelSii.Name = "ewpanelSii";
            this.ewpanelSii.Size = new Size(1116, 428);
            this.ewpanelSii.TabIndex = 0;
            // 
            // ewPanelTituloTerritorios
            // 
            this.ewPanelTituloTerritorios._Panel.Location = new Point(0, 0);
            this.ewPanelTituloTerritorios._Panel.Name = "_Panel";
            this.ewPanelTituloTerritorios._Panel.Size = new Size(798, 26);
            this.ewPanelTituloTerritorios._Panel.TabIndex = 1;
            this.ewPanelTituloTerritorios._Titulo = "Opciones de territorios";
            this.ewPanelTituloTerritorios.AllowDrop = true;
            this.ewPanelTituloTerritorios.BackColor = SystemColors.Control;
            this.ewPanelTituloTerritorios.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTerritorios.Location = new Point(320, 0);
            this.ewPanelTituloTerritorios.Margin = new Padding(0);
            this.ewPanelTituloTerritorios.Name = "ewPanelTituloTerritorios";
            this.ewPanelTituloTerritorios.Size = new Size(798, 26);
            this.ewPanelTituloTerritorios.TabIndex = 73;
            // 
            // ewcheckboxGestionTerritorios
            // 
            this.ewcheckboxGestionTerritorios._GuardarEnSettings = false;
            this.ewcheckboxGestionTerritorios._OpcionConfiguracion = "";
            this.ewcheckboxGestionTerritorios.AutoSize = true;
            this.ewcheckboxGestionTerritorios.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxGestionTerritorios.Location = new Point(12, 57);
            this.ewcheckboxGestionTerritorios.Name = "ewcheckboxGestionTerritorios";
            this.ewcheckboxGestionTerritorios.Size = new Size(309, 21);
            this.ewcheckboxGestionTerritorios.TabIndex = 77;
            this.ewcheckboxGestionTerritorios.Text = "Permitir gestión y envío del SII en dos territorios";
            this.ewcheckboxGestionTerritorios.UseVisualStyleBackColor = true;
            // 
            // ewTabControlTerritorios
            // 
            this.ewTabControlTerritorios._NavegacionTeclasEspeciales = false;
            this.ewTabControlTerritorios.Controls.Add(this.tabPageTerritorio1);
            this.ewTabControlTerritorios.Controls.Add(this.tabPageTerritorio2);
            this.ewTabControlTerritorios.Font = new Font("Segoe UI", 9.5F);
            this.ewTabControlTerritorios.Location = new Point(331, 25);
            this.ewTabControlTerritorios.Name = "ewTabControlTerritorios";
            this.ewTabControlTerritorios.SelectedIndex = 0;
            this.ewTabControlTerritorios.Size = new Size(783, 401);
            this.ewTabControlTerritorios.TabIndex = 76;
            // 
            // tabPageTerritorio1
            // 
            this.tabPageTerritorio1.BackColor = SystemColors.Control;
            this.tabPageTerritorio1.Controls.Add(this.ewTabTerritorio1);
            this.tabPageTerritorio1.Controls.Add(this.ewPanelTituloTerritorioOpciones);
            this.tabPageTerritorio1.Controls.Add(this.ewdateFechaAltaSII);
            this.tabPageTerritorio1.Controls.Add(this.ewcomboCertificadosSII);
            this.tabPageTerritorio1.Controls.Add(this.ewlabelFechaBajaSII);
            this.tabPageTerritorio1.Controls.Add(this.ewdateFechaBajaSII);
            this.tabPageTerritorio1.Controls.Add(this.ewComboTerritoriosSII);
            this.tabPageTerritorio1.Controls.Add(this.ewlabelFechaAltaSII);
            this.tabPageTerritorio1.Controls.Add(this.ewPanelTerritorio);
            this.tabPageTerritorio1.Controls.Add(this.ewlabelInicioSII);
            this.tabPageTerritorio1.Controls.Add(this.ewdateInicioSII);
            this.tabPageTerritorio1.Controls.Add(this.ewPanelTituloCertificado);
            this.tabPageTerritorio1.Controls.Add(this.ewcheckboxBajaSII);
            this.tabPageTerritorio1.Controls.Add(this.ewcheckboxEnvioSII);
            this.tabPageTerritorio1.Controls.Add(this.ewPanelTituloRuta);
            this.tabPageTerritorio1.Controls.Add(this.txtRutaSII);
            this.tabPageTerritorio1.Location = new Point(4, 25);
            this.tabPageTerritorio1.Name = "tabPageTerritorio1";
            this.tabPageTerritorio1.Padding = new Padding(3);
            this.tabPageTerritorio1.Size = new Size(775, 372);
            this.tabPageTerritorio1.TabIndex = 0;
            this.tabPageTerritorio1.Text = "Opciones territorio";
            // 
            // ewTabTerritorio1
            // 
            this.ewTabTerritorio1._NavegacionTeclasEspeciales = false;
            this.ewTabTerritorio1.Controls.Add(this.tabPage1);
            this.ewTabTerritorio1.Controls.Add(this.ewTabPageTerritorio1);
            this.ewTabTerritorio1.Font = new Font("Segoe UI", 9.5F);
            this.ewTabTerritorio1.Location = new Point(360, 0);
            this.ewTabTerritorio1.Name = "ewTabTerritorio1";
            this.ewTabTerritorio1.SelectedIndex = 0;
            this.ewTabTerritorio1.Size = new Size(399, 239);
            this.ewTabTerritorio1.TabIndex = 78;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.mtgCodigosAutorizacion);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(391, 210);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Códigos de autorización";
            // 
            // mtgCodigosAutorizacion
            // 
            this.mtgCodigosAutorizacion._Anadir_Location = new Point(0, 0);
            this.mtgCodigosAutorizacion._Anadir_Text = "Añadir";
            this.mtgCodigosAutorizacion._Anadir_Tooltip = "";
            this.mtgCodigosAutorizacion._Borrar_Location = new Point(82, 221);
            this.mtgCodigosAutorizacion._Borrar_Text = "Borrar";
            this.mtgCodigosAutorizacion._Borrar_Tooltip = "";
            this.mtgCodigosAutorizacion._CurrentCel = null;
            this.mtgCodigosAutorizacion._Insertar_Text = "Insertar";
            this.mtgCodigosAutorizacion._Insertar_Tooltip = "";
            this.mtgCodigosAutorizacion._InsertarConIntro = true;
            this.mtgCodigosAutorizacion._ManteTRel = null;
            this.mtgCodigosAutorizacion._MostrarBrowMante = false;
            this.mtgCodigosAutorizacion._ReadOnly = false;
            this.mtgCodigosAutorizacion._RecuadroVisible = false;
            this.mtgCodigosAutorizacion._Tactil = false;
            this.mtgCodigosAutorizacion._Texto_Borrar_Registro = "";
            this.mtgCodigosAutorizacion.Dock = DockStyle.Fill;
            this.mtgCodigosAutorizacion.Location = new Point(3, 3);
            this.mtgCodigosAutorizacion.Name = "mtgCodigosAutorizacion";
            this.mtgCodigosAutorizacion.Size = new Size(385, 204);
            this.mtgCodigosAutorizacion.TabIndex = 66;
            // 
            // ewTabPageTerritorio1
            // 
            this.ewTabPageTerritorio1.BackColor = SystemColors.Control;
            this.ewTabPageTerritorio1.Controls.Add(this.ewSiiRECM);
            this.ewTabPageTerritorio1.Controls.Add(this.ewPanelTitulo6);
            this.ewTabPageTerritorio1.Location = new Point(4, 25);
            this.ewTabPageTerritorio1.Name = "ewTabPageTerritorio1";
            this.ewTabPageTerritorio1.Padding = new Padding(3);
            this.ewTabPageTerritorio1.Size = new Size(391, 210);
            this.ewTabPageTerritorio1.TabIndex = 1;
            this.ewTabPageTerritorio1.Text = "RECM";
            // 
            // ewSiiRECM
            // 
            this.ewSiiRECM._Empresa = null;
            this.ewSiiRECM._Enabled = false;
            this.ewSiiRECM.AutoSize = true;
            this.ewSiiRECM.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewSiiRECM.Font = new Font("Segoe UI", 9.5F);
            this.ewSiiRECM.Location = new Point(3, 30);
            this.ewSiiRECM.Margin = new Padding(3, 4, 3, 4);
            this.ewSiiRECM.Name = "ewSiiRECM";
            this.ewSiiRECM.Size = new Size(294, 127);
            this.ewSiiRECM.TabIndex = 75;
            // 
            // ewPanelTitulo6
            // 
            this.ewPanelTitulo6._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo6._Panel.Name = "_Panel";
            this.ewPanelTitulo6._Panel.Size = new Size(200, 173);
            this.ewPanelTitulo6._Panel.TabIndex = 1;
            this.ewPanelTitulo6._Titulo = "Empresa acogida al RECM";
            this.ewPanelTitulo6.AllowDrop = true;
            this.ewPanelTitulo6.BackColor = SystemColors.Control;
            this.ewPanelTitulo6.Dock = DockStyle.Top;
            this.ewPanelTitulo6.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo6.Location = new Point(3, 3);
            this.ewPanelTitulo6.Margin = new Padding(0);
            this.ewPanelTitulo6.Name = "ewPanelTitulo6";
            this.ewPanelTitulo6.Size = new Size(385, 26);
            this.ewPanelTitulo6.TabIndex = 74;
            // 
            // ewPanelTituloTerritorioOpciones
            // 
            this.ewPanelTituloTerritorioOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloTerritorioOpciones._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloTerritorioOpciones._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTerritorioOpciones._Panel.Location = new Point(0, 0);
            this.ewPanelTituloTerritorioOpciones._Panel.Margin = new Padding(4);
            this.ewPanelTituloTerritorioOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloTerritorioOpciones._Panel.Size = new Size(348, 27);
            this.ewPanelTituloTerritorioOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloTerritorioOpciones._Titulo = "Opciones";
            this.ewPanelTituloTerritorioOpciones.AllowDrop = true;
            this.ewPanelTituloTerritorioOpciones.BackColor = SystemColors.Control;
            this.ewPanelTituloTerritorioOpciones.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTerritorioOpciones.Location = new Point(9, 1);
            this.ewPanelTituloTerritorioOpciones.Margin = new Padding(0);
            this.ewPanelTituloTerritorioOpciones.Name = "ewPanelTituloTerritorioOpciones";
            this.ewPanelTituloTerritorioOpciones.Size = new Size(348, 27);
            this.ewPanelTituloTerritorioOpciones.TabIndex = 70;
            // 
            // ewdateFechaAltaSII
            // 
            this.ewdateFechaAltaSII._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaAltaSII._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaAltaSII._Intervalo_Ejercicio = false;
            this.ewdateFechaAltaSII.Font = new Font("Segoe UI", 9.349998F);
            this.ewdateFechaAltaSII.Format = DateTimePickerFormat.Short;
            this.ewdateFechaAltaSII.Location = new Point(206, 31);
            this.ewdateFechaAltaSII.Name = "ewdateFechaAltaSII";
            this.ewdateFechaAltaSII.Size = new Size(120, 24);
            this.ewdateFechaAltaSII.TabIndex = 57;
            // 
            // ewcomboCertificadosSII
            // 
            this.ewcomboCertificadosSII._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcomboCertificadosSII._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcomboCertificadosSII.Font = new Font("Arial", 9.5F);
            this.ewcomboCertificadosSII.FormattingEnabled = true;
            this.ewcomboCertificadosSII.Location = new Point(17, 336);
            this.ewcomboCertificadosSII.Name = "ewcomboCertificadosSII";
            this.ewcomboCertificadosSII.Size = new Size(735, 24);
            this.ewcomboCertificadosSII.TabIndex = 65;
            // 
            // ewlabelFechaBajaSII
            // 
            this.ewlabelFechaBajaSII.AutoSize = true;
            this.ewlabelFechaBajaSII.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFechaBajaSII.Location = new Point(13, 91);
            this.ewlabelFechaBajaSII.Name = "ewlabelFechaBajaSII";
            this.ewlabelFechaBajaSII.Size = new Size(92, 17);
            this.ewlabelFechaBajaSII.TabIndex = 68;
            this.ewlabelFechaBajaSII.Text = "Fecha de baja:";
            // 
            // ewdateFechaBajaSII
            // 
            this.ewdateFechaBajaSII._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaBajaSII._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaBajaSII._Intervalo_Ejercicio = false;
            this.ewdateFechaBajaSII.Font = new Font("Segoe UI", 9.65F);
            this.ewdateFechaBajaSII.Format = DateTimePickerFormat.Short;
            this.ewdateFechaBajaSII.Location = new Point(206, 87);
            this.ewdateFechaBajaSII.Name = "ewdateFechaBajaSII";
            this.ewdateFechaBajaSII.Size = new Size(120, 25);
            this.ewdateFechaBajaSII.TabIndex = 59;
            // 
            // ewComboTerritoriosSII
            // 
            this.ewComboTerritoriosSII._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewComboTerritoriosSII._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewComboTerritoriosSII.Font = new Font("Arial", 9.5F);
            this.ewComboTerritoriosSII.FormattingEnabled = true;
            this.ewComboTerritoriosSII.Location = new Point(17, 207);
            this.ewComboTerritoriosSII.Name = "ewComboTerritoriosSII";
            this.ewComboTerritoriosSII.Size = new Size(335, 24);
            this.ewComboTerritoriosSII.TabIndex = 75;
            // 
            // ewlabelFechaAltaSII
            // 
            this.ewlabelFechaAltaSII.AutoSize = true;
            this.ewlabelFechaAltaSII.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFechaAltaSII.Location = new Point(13, 35);
            this.ewlabelFechaAltaSII.Name = "ewlabelFechaAltaSII";
            this.ewlabelFechaAltaSII.Size = new Size(88, 17);
            this.ewlabelFechaAltaSII.TabIndex = 67;
            this.ewlabelFechaAltaSII.Text = "Fecha de alta:";
            // 
            // ewPanelTerritorio
            // 
            this.ewPanelTerritorio._Panel.AllowDrop = true;
            this.ewPanelTerritorio._Panel.Dock = DockStyle.Fill;
            this.ewPanelTerritorio._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTerritorio._Panel.Location = new Point(0, 0);
            this.ewPanelTerritorio._Panel.Margin = new Padding(4);
            this.ewPanelTerritorio._Panel.Name = "_Panel";
            this.ewPanelTerritorio._Panel.Size = new Size(348, 26);
            this.ewPanelTerritorio._Panel.TabIndex = 1;
            this.ewPanelTerritorio._Titulo = "Territorio";
            this.ewPanelTerritorio.AllowDrop = true;
            this.ewPanelTerritorio.BackColor = SystemColors.Control;
            this.ewPanelTerritorio.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTerritorio.Location = new Point(9, 178);
            this.ewPanelTerritorio.Margin = new Padding(0);
            this.ewPanelTerritorio.Name = "ewPanelTerritorio";
            this.ewPanelTerritorio.Size = new Size(348, 26);
            this.ewPanelTerritorio.TabIndex = 74;
            // 
            // ewlabelInicioSII
            // 
            this.ewlabelInicioSII.AutoSize = true;
            this.ewlabelInicioSII.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelInicioSII.Location = new Point(13, 147);
            this.ewlabelInicioSII.Name = "ewlabelInicioSII";
            this.ewlabelInicioSII.Size = new Size(177, 17);
            this.ewlabelInicioSII.TabIndex = 69;
            this.ewlabelInicioSII.Text = "Fecha inicio obtención datos:";
            // 
            // ewdateInicioSII
            // 
            this.ewdateInicioSII._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateInicioSII._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateInicioSII._Intervalo_Ejercicio = false;
            this.ewdateInicioSII.Font = new Font("Segoe UI", 9.65F);
            this.ewdateInicioSII.Format = DateTimePickerFormat.Short;
            this.ewdateInicioSII.Location = new Point(206, 143);
            this.ewdateInicioSII.Name = "ewdateInicioSII";
            this.ewdateInicioSII.Size = new Size(120, 25);
            this.ewdateInicioSII.TabIndex = 61;
            // 
            // ewPanelTituloCertificado
            // 
            this.ewPanelTituloCertificado._Panel.Location = new Point(0, 0);
            this.ewPanelTituloCertificado._Panel.Name = "_Panel";
            this.ewPanelTituloCertificado._Panel.Size = new Size(664, 120);
            this.ewPanelTituloCertificado._Panel.TabIndex = 1;
            this.ewPanelTituloCertificado._Titulo = "Certificado personal para la presentación";
            this.ewPanelTituloCertificado.AllowDrop = true;
            this.ewPanelTituloCertificado.BackColor = SystemColors.Control;
            this.ewPanelTituloCertificado.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCertificado.Location = new Point(9, 307);
            this.ewPanelTituloCertificado.Margin = new Padding(0);
            this.ewPanelTituloCertificado.Name = "ewPanelTituloCertificado";
            this.ewPanelTituloCertificado.Size = new Size(750, 26);
            this.ewPanelTituloCertificado.TabIndex = 70;
            // 
            // ewcheckboxBajaSII
            // 
            this.ewcheckboxBajaSII._GuardarEnSettings = false;
            this.ewcheckboxBajaSII._OpcionConfiguracion = "";
            this.ewcheckboxBajaSII.AutoSize = true;
            this.ewcheckboxBajaSII.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxBajaSII.Location = new Point(16, 61);
            this.ewcheckboxBajaSII.Name = "ewcheckboxBajaSII";
            this.ewcheckboxBajaSII.Size = new Size(90, 21);
            this.ewcheckboxBajaSII.TabIndex = 58;
            this.ewcheckboxBajaSII.Text = "Baja del SII";
            this.ewcheckboxBajaSII.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxEnvioSII
            // 
            this.ewcheckboxEnvioSII._GuardarEnSettings = false;
            this.ewcheckboxEnvioSII._OpcionConfiguracion = "";
            this.ewcheckboxEnvioSII.AutoSize = true;
            this.ewcheckboxEnvioSII.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxEnvioSII.Location = new Point(16, 117);
            this.ewcheckboxEnvioSII.Name = "ewcheckboxEnvioSII";
            this.ewcheckboxEnvioSII.Size = new Size(284, 21);
            this.ewcheckboxEnvioSII.TabIndex = 60;
            this.ewcheckboxEnvioSII.Text = "Envío automático a administración tributaria";
            this.ewcheckboxEnvioSII.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloRuta
            // 
            this.ewPanelTituloRuta._Panel.Location = new Point(0, 0);
            this.ewPanelTituloRuta._Panel.Name = "_Panel";
            this.ewPanelTituloRuta._Panel.Size = new Size(664, 120);
            this.ewPanelTituloRuta._Panel.TabIndex = 1;
            this.ewPanelTituloRuta._Titulo = "Ruta para la generación de ficheros";
            this.ewPanelTituloRuta.AllowDrop = true;
            this.ewPanelTituloRuta.BackColor = SystemColors.Control;
            this.ewPanelTituloRuta.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRuta.Location = new Point(9, 244);
            this.ewPanelTituloRuta.Margin = new Padding(0);
            this.ewPanelTituloRuta.Name = "ewPanelTituloRuta";
            this.ewPanelTituloRuta.Size = new Size(750, 26);
            this.ewPanelTituloRuta.TabIndex = 71;
            // 
            // txtRutaSII
            // 
            this.txtRutaSII._Titulo = "Ruta ficheros SII";
            this.txtRutaSII.AutoSize = true;
            this.txtRutaSII.Location = new Point(14, 270);
            this.txtRutaSII.Margin = new Padding(0);
            this.txtRutaSII.Name = "txtRutaSII";
            this.txtRutaSII.Padding = new Padding(2);
            this.txtRutaSII.Size = new Size(740, 30);
            this.txtRutaSII.TabIndex = 64;
            // 
            // tabPageTerritorio2
            // 
            this.tabPageTerritorio2.BackColor = SystemColors.Control;
            this.tabPageTerritorio2.Controls.Add(this.ewTabTerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewPanelTitulo1);
            this.tabPageTerritorio2.Controls.Add(this.ewdateFechaAltaSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewcomboCertificadosSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewlabel1);
            this.tabPageTerritorio2.Controls.Add(this.ewdateFechaBajaSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewComboTerritoriosSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewlabel2);
            this.tabPageTerritorio2.Controls.Add(this.ewPanelTitulo3);
            this.tabPageTerritorio2.Controls.Add(this.ewlabel3);
            this.tabPageTerritorio2.Controls.Add(this.ewdateInicioSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewPanelTitulo4);
            this.tabPageTerritorio2.Controls.Add(this.ewcheckboxBajaSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewcheckboxEnvioSIITerritorio2);
            this.tabPageTerritorio2.Controls.Add(this.ewPanelTitulo5);
            this.tabPageTerritorio2.Controls.Add(this.txtRutaSIITerritorio2);
            this.tabPageTerritorio2.Location = new Point(4, 25);
            this.tabPageTerritorio2.Name = "tabPageTerritorio2";
            this.tabPageTerritorio2.Padding = new Padding(3);
            this.tabPageTerritorio2.Size = new Size(775, 372);
            this.tabPageTerritorio2.TabIndex = 2;
            this.tabPageTerritorio2.Text = "Opciones territorio 2";
            // 
            // ewTabTerritorio2
            // 
            this.ewTabTerritorio2._NavegacionTeclasEspeciales = false;
            this.ewTabTerritorio2.Controls.Add(this.tabPage3);
            this.ewTabTerritorio2.Controls.Add(this.ewTabPageTerritorio2);
            this.ewTabTerritorio2.Font = new Font("Segoe UI", 9.5F);
            this.ewTabTerritorio2.Location = new Point(360, 0);
            this.ewTabTerritorio2.Name = "ewTabTerritorio2";
            this.ewTabTerritorio2.SelectedIndex = 0;
            this.ewTabTerritorio2.Size = new Size(399, 239);
            this.ewTabTerritorio2.TabIndex = 79;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = SystemColors.Control;
            this.tabPage3.Controls.Add(this.mtgCodigosAutorizacionTerritorio2);
            this.tabPage3.Location = new Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(391, 210);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Códigos Autorización";
            // 
            // mtgCodigosAutorizacionTerritorio2
            // 
            this.mtgCodigosAutorizacionTerritorio2._Anadir_Location = new Point(0, 0);
            this.mtgCodigosAutorizacionTerritorio2._Anadir_Text = "Añadir";
            this.mtgCodigosAutorizacionTerritorio2._Anadir_Tooltip = "";
            this.mtgCodigosAutorizacionTerritorio2._Borrar_Location = new Point(82, 221);
            this.mtgCodigosAutorizacionTerritorio2._Borrar_Text = "Borrar";
            this.mtgCodigosAutorizacionTerritorio2._Borrar_Tooltip = "";
            this.mtgCodigosAutorizacionTerritorio2._CurrentCel = null;
            this.mtgCodigosAutorizacionTerritorio2._Insertar_Text = "Insertar";
            this.mtgCodigosAutorizacionTerritorio2._Insertar_Tooltip = "";
            this.mtgCodigosAutorizacionTerritorio2._InsertarConIntro = true;
            this.mtgCodigosAutorizacionTerritorio2._ManteTRel = null;
            this.mtgCodigosAutorizacionTerritorio2._MostrarBrowMante = false;
            this.mtgCodigosAutorizacionTerritorio2._ReadOnly = false;
            this.mtgCodigosAutorizacionTerritorio2._RecuadroVisible = false;
            this.mtgCodigosAutorizacionTerritorio2._Tactil = false;
            this.mtgCodigosAutorizacionTerritorio2._Texto_Borrar_Registro = "";
            this.mtgCodigosAutorizacionTerritorio2.Dock = DockStyle.Fill;
            this.mtgCodigosAutorizacionTerritorio2.Location = new Point(3, 3);
            this.mtgCodigosAutorizacionTerritorio2.Name = "mtgCodigosAutorizacionTerritorio2";
            this.mtgCodigosAutorizacionTerritorio2.Size = new Size(385, 204);
            this.mtgCodigosAutorizacionTerritorio2.TabIndex = 66;
            // 
            // ewTabPageTerritorio2
            // 
            this.ewTabPageTerritorio2.BackColor = SystemColors.Control;
            this.ewTabPageTerritorio2.Controls.Add(this.ewPanelTitulo8);
            this.ewTabPageTerritorio2.Location = new Point(4, 25);
            this.ewTabPageTerritorio2.Name = "ewTabPageTerritorio2";
            this.ewTabPageTerritorio2.Padding = new Padding(3);
            this.ewTabPageTerritorio2.Size = new Size(391, 210);
            this.ewTabPageTerritorio2.TabIndex = 1;
            this.ewTabPageTerritorio2.Text = "RECM";
            // 
            // ewPanelTitulo8
            // 
            this.ewPanelTitulo8._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo8._Panel.Name = "_Panel";
            this.ewPanelTitulo8._Panel.Size = new Size(200, 184);
            this.ewPanelTitulo8._Panel.TabIndex = 1;
            this.ewPanelTitulo8._Titulo = "Empresa acogida al RECM";
            this.ewPanelTitulo8.AllowDrop = true;
            this.ewPanelTitulo8.BackColor = SystemColors.Control;
            this.ewPanelTitulo8.Dock = DockStyle.Top;
            this.ewPanelTitulo8.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo8.Location = new Point(3, 3);
            this.ewPanelTitulo8.Margin = new Padding(0);
            this.ewPanelTitulo8.Name = "ewPanelTitulo8";
            this.ewPanelTitulo8.Size = new Size(385, 26);
            this.ewPanelTitulo8.TabIndex = 74;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(200, 266);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new Point(9, 1);
            this.ewPanelTitulo1.Margin = new Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(348, 27);
            this.ewPanelTitulo1.TabIndex = 70;
            // 
            // ewdateFechaAltaSIITerritorio2
            // 
            this.ewdateFechaAltaSIITerritorio2._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaAltaSIITerritorio2._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaAltaSIITerritorio2._Intervalo_Ejercicio = false;
            this.ewdateFechaAltaSIITerritorio2.Font = new Font("Segoe UI", 9.249998F);
            this.ewdateFechaAltaSIITerritorio2.Format = DateTimePickerFormat.Short;
            this.ewdateFechaAltaSIITerritorio2.Location = new Point(206, 31);
            this.ewdateFechaAltaSIITerritorio2.Name = "ewdateFechaAltaSIITerritorio2";
            this.ewdateFechaAltaSIITerritorio2.Size = new Size(120, 24);
            this.ewdateFechaAltaSIITerritorio2.TabIndex = 57;
            // 
            // ewcomboCertificadosSIITerritorio2
            // 
            this.ewcomboCertificadosSIITerritorio2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcomboCertificadosSIITerritorio2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcomboCertificadosSIITerritorio2.Font = new Font("Arial", 9.5F);
            this.ewcomboCertificadosSIITerritorio2.FormattingEnabled = true;
            this.ewcomboCertificadosSIITerritorio2.Location = new Point(17, 336);
            this.ewcomboCertificadosSIITerritorio2.Name = "ewcomboCertificadosSIITerritorio2";
            this.ewcomboCertificadosSIITerritorio2.Size = new Size(735, 24);
            this.ewcomboCertificadosSIITerritorio2.TabIndex = 65;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new Point(13, 91);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(92, 17);
            this.ewlabel1.TabIndex = 68;
            this.ewlabel1.Text = "Fecha de baja:";
            // 
            // ewdateFechaBajaSIITerritorio2
            // 
            this.ewdateFechaBajaSIITerritorio2._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaBajaSIITerritorio2._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateFechaBajaSIITerritorio2._Intervalo_Ejercicio = false;
            this.ewdateFechaBajaSIITerritorio2.Font = new Font("Segoe UI", 9.65F);
            this.ewdateFechaBajaSIITerritorio2.Format = DateTimePickerFormat.Short;
            this.ewdateFechaBajaSIITerritorio2.Location = new Point(206, 87);
            this.ewdateFechaBajaSIITerritorio2.Name = "ewdateFechaBajaSIITerritorio2";
            this.ewdateFechaBajaSIITerritorio2.Size = new Size(120, 25);
            this.ewdateFechaBajaSIITerritorio2.TabIndex = 59;
            // 
            // ewComboTerritoriosSIITerritorio2
            // 
            this.ewComboTerritoriosSIITerritorio2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewComboTerritoriosSIITerritorio2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewComboTerritoriosSIITerritorio2.Font = new Font("Arial", 9.5F);
            this.ewComboTerritoriosSIITerritorio2.FormattingEnabled = true;
            this.ewComboTerritoriosSIITerritorio2.Location = new Point(17, 207);
            this.ewComboTerritoriosSIITerritorio2.Name = "ewComboTerritoriosSIITerritorio2";
            this.ewComboTerritoriosSIITerritorio2.Size = new Size(335, 24);
            this.ewComboTerritoriosSIITerritorio2.TabIndex = 75;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new Point(13, 35);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(88, 17);
            this.ewlabel2.TabIndex = 67;
            this.ewlabel2.Text = "Fecha de alta:";
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new Size(348, 26);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Territorio";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = SystemColors.Control;
            this.ewPanelTitulo3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new Point(9, 178);
            this.ewPanelTitulo3.Margin = new Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new Size(348, 26);
            this.ewPanelTitulo3.TabIndex = 74;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.Location = new Point(13, 147);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new Size(177, 17);
            this.ewlabel3.TabIndex = 69;
            this.ewlabel3.Text = "Fecha inicio obtención datos:";
            // 
            // ewdateInicioSIITerritorio2
            // 
            this.ewdateInicioSIITerritorio2._FechaFinIntervalo = new DateTime(((long)(0)));
            this.ewdateInicioSIITerritorio2._FechaIniIntervalo = new DateTime(((long)(0)));
            this.ewdateInicioSIITerritorio2._Intervalo_Ejercicio = false;
            this.ewdateInicioSIITerritorio2.Font = new Font("Segoe UI", 9.65F);
            this.ewdateInicioSIITerritorio2.Format = DateTimePickerFormat.Short;
            this.ewdateInicioSIITerritorio2.Location = new Point(206, 143);
            this.ewdateInicioSIITerritorio2.Name = "ewdateInicioSIITerritorio2";
            this.ewdateInicioSIITerritorio2.Size = new Size(120, 25);
            this.ewdateInicioSIITerritorio2.TabIndex = 61;
            // 
            // ewPanelTitulo4
            // 
            this.ewPanelTitulo4._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo4._Panel.Name = "_Panel";
            this.ewPanelTitulo4._Panel.Size = new Size(664, 128);
            this.ewPanelTitulo4._Panel.TabIndex = 1;
            this.ewPanelTitulo4._Titulo = "Certificado personal para la presentación";
            this.ewPanelTitulo4.AllowDrop = true;
            this.ewPanelTitulo4.BackColor = SystemColors.Control;
            this.ewPanelTitulo4.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo4.Location = new Point(9, 307);
            this.ewPanelTitulo4.Margin = new Padding(0);
            this.ewPanelTitulo4.Name = "ewPanelTitulo4";
            this.ewPanelTitulo4.Size = new Size(750, 26);
            this.ewPanelTitulo4.TabIndex = 70;
            // 
            // ewcheckboxBajaSIITerritorio2
            // 
            this.ewcheckboxBajaSIITerritorio2._GuardarEnSettings = false;
            this.ewcheckboxBajaSIITerritorio2._OpcionConfiguracion = "";
            this.ewcheckboxBajaSIITerritorio2.AutoSize = true;
            this.ewcheckboxBajaSIITerritorio2.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxBajaSIITerritorio2.Location = new Point(16, 61);
            this.ewcheckboxBajaSIITerritorio2.Name = "ewcheckboxBajaSIITerritorio2";
            this.ewcheckboxBajaSIITerritorio2.Size = new Size(90, 21);
            this.ewcheckboxBajaSIITerritorio2.TabIndex = 58;
            this.ewcheckboxBajaSIITerritorio2.Text = "Baja del SII";
            this.ewcheckboxBajaSIITerritorio2.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxEnvioSIITerritorio2
            // 
            this.ewcheckboxEnvioSIITerritorio2._GuardarEnSettings = false;
            this.ewcheckboxEnvioSIITerritorio2._OpcionConfiguracion = "";
            this.ewcheckboxEnvioSIITerritorio2.AutoSize = true;
            this.ewcheckboxEnvioSIITerritorio2.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxEnvioSIITerritorio2.Location = new Point(16, 117);
            this.ewcheckboxEnvioSIITerritorio2.Name = "ewcheckboxEnvioSIITerritorio2";
            this.ewcheckboxEnvioSIITerritorio2.Size = new Size(284, 21);
            this.ewcheckboxEnvioSIITerritorio2.TabIndex = 60;
            this.ewcheckboxEnvioSIITerritorio2.Text = "Envío automático a administración tributaria";
            this.ewcheckboxEnvioSIITerritorio2.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo5
            // 
            this.ewPanelTitulo5._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo5._Panel.Name = "_Panel";
            this.ewPanelTitulo5._Panel.Size = new Size(664, 128);
            this.ewPanelTitulo5._Panel.TabIndex = 1;
            this.ewPanelTitulo5._Titulo = "Ruta para la generación de ficheros";
            this.ewPanelTitulo5.AllowDrop = true;
            this.ewPanelTitulo5.BackColor = SystemColors.Control;
            this.ewPanelTitulo5.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo5.Location = new Point(9, 244);
            this.ewPanelTitulo5.Margin = new Padding(0);
            this.ewPanelTitulo5.Name = "ewPanelTitulo5";
            this.ewPanelTitulo5.Size = new Size(750, 26);
            this.ewPanelTitulo5.TabIndex = 71;
            // 
            // txtRutaSIITerritorio2
            // 
            this.txtRutaSIITerritorio2._Titulo = "Ruta ficheros SII";
            this.txtRutaSIITerritorio2.AutoSize = true;
            this.txtRutaSIITerritorio2.Location = new Point(14, 270);
            this.txtRutaSIITerritorio2.Margin = new Padding(0);
            this.txtRutaSIITerritorio2.Name = "txtRutaSIITerritorio2";
            this.txtRutaSIITerritorio2.Padding = new Padding(2);
            this.txtRutaSIITerritorio2.Size = new Size(740, 30);
            this.txtRutaSIITerritorio2.TabIndex = 64;
            // 
            // ewcheckboxMacrodato
            // 
            this.ewcheckboxMacrodato._GuardarEnSettings = false;
            this.ewcheckboxMacrodato._OpcionConfiguracion = "";
            this.ewcheckboxMacrodato.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxMacrodato.Location = new Point(12, 119);
            this.ewcheckboxMacrodato.Name = "ewcheckboxMacrodato";
            this.ewcheckboxMacrodato.Size = new Size(309, 46);
            this.ewcheckboxMacrodato.TabIndex = 63;
            this.ewcheckboxMacrodato.Text = "Mostrar aviso de control en facturas emitidas y recibidas > 100.000.000 €";
            this.ewcheckboxMacrodato.UseVisualStyleBackColor = true;
            this.ewcheckboxMacrodato.Visible = false;
            // 
            // ewcheckboxFechaRegistroSII
            // 
            this.ewcheckboxFechaRegistroSII._GuardarEnSettings = false;
            this.ewcheckboxFechaRegistroSII._OpcionConfiguracion = "";
            this.ewcheckboxFechaRegistroSII.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxFechaRegistroSII.Location = new Point(12, 84);
            this.ewcheckboxFechaRegistroSII.Name = "ewcheckboxFechaRegistroSII";
            this.ewcheckboxFechaRegistroSII.Size = new Size(309, 38);
            this.ewcheckboxFechaRegistroSII.TabIndex = 62;
            this.ewcheckboxFechaRegistroSII.Text = "Permitir modificar fecha registro contable en el libro de facturas recibidas";
            this.ewcheckboxFechaRegistroSII.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxEmpresaAcogidaSII
            // 
            this.ewcheckboxEmpresaAcogidaSII._GuardarEnSettings = false;
            this.ewcheckboxEmpresaAcogidaSII._OpcionConfiguracion = "";
            this.ewcheckboxEmpresaAcogidaSII.AutoSize = true;
            this.ewcheckboxEmpresaAcogidaSII.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxEmpresaAcogidaSII.Location = new Point(12, 30);
            this.ewcheckboxEmpresaAcogidaSII.Name = "ewcheckboxEmpresaAcogidaSII";
            this.ewcheckboxEmpresaAcogidaSII.Size = new Size(160, 21);
            this.ewcheckboxEmpresaAcogidaSII.TabIndex = 56;
            this.ewcheckboxEmpresaAcogidaSII.Text = "Empresa acogida al SII";
            this.ewcheckboxEmpresaAcogidaSII.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new Size(316, 26);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones generales";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new Point(-1, 0);
            this.ewPanelTituloOpciones.Margin = new Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new Size(316, 26);
            this.ewPanelTituloOpciones.TabIndex = 72;
            // 
            // EmpresaPaginaContabilidadSii
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelSii);
            this.Name = "EmpresaPaginaContabilidadSii";
            this.Padding = new Padding(3);
            this.Size = new Size(1122, 434);
            this.ewpanelSii.ResumeLayout(false);
            this.ewpanelSii.PerformLayout();
            this.ewPanelTituloTerritorios.ResumeLayout(false);
            this.ewTabControlTerritorios.ResumeLayout(false);
            this.tabPageTerritorio1.ResumeLayout(false);
            this.tabPageTerritorio1.PerformLayout();
            this.ewTabTerritorio1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewTabPageTerritorio1.ResumeLayout(false);
            this.ewTabPageTerritorio1.PerformLayout();
            this.ewPanelTitulo6.ResumeLayout(false);
            this.ewPanelTituloTerritorioOpciones.ResumeLayout(false);
            this.ewPanelTerritorio.ResumeLayout(false);
            this.ewPanelTituloCertificado.ResumeLayout(false);
            this.ewPanelTituloRuta.ResumeLayout(false);
            this.tabPageTerritorio2.ResumeLayout(false);
            this.tabPageTerritorio2.PerformLayout();
            this.ewTabTerritorio2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ewTabPageTerritorio2.ResumeLayout(false);
            this.ewPanelTitulo8.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewPanelTitulo4.ResumeLayout(false);
            this.ewPanelTitulo5.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
