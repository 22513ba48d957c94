/*
 * A WinForms tab page for a maintenance screen, where the user ticks which documents go into an
 * accounts deposit. Each tick is kept in step with a DepositoCuentas_InsP object taken from the
 * DepositoCuentas passed to the constructor. The constructor wires events, stores the maintenance
 * object and form, sets first enabled states and fills three combo boxes from enum descriptions.
 * _Binding pairs every control with a model property while _IsBinding is raised, so the
 * CheckedChanged rules stay quiet during loading. _BloquearControles sets enabled and visible
 * state from the read-only flag, the record state, the year, global settings and the report type.
 * The handlers re-tick mandatory boxes with an error message, keep linked pairs of boxes
 * consistent and clear dependent values when a parent box is unticked.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static brinoria.contabilidad.DepositoCuentas_InsP;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasInstanciaPresentacion : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        /// <summary>
        /// The presentation model taken from the DepositoCuentas in the constructor. Every binding
        /// and most handlers read or write this instance.
        /// </summary>
        DepositoCuentas_InsP _oDepositoCuentas_InsP;
        /// <summary>
        /// Assigned in _Binding from the maintenance object. ewchDocServic_CheckedChanged reads and
        /// clears its _PrestSev flag.
        /// </summary>
        DepositoCuentas_ServTerceros _oDepositoCuentas_Servicios;
        /// <summary>
        /// Assigned in _Binding from the maintenance object, alongside the services object.
        /// </summary>
        DepositoCuentas_COVID _oDepositoCuentas_COVID;
        /// <summary>
        /// True only while _Binding runs. Most CheckedChanged handlers return at once while it is
        /// set, so values loaded from the model raise no messages and start no cascades. The EFE,
        /// ECPN and DocServic handlers do not test it.
        /// </summary>
        public bool _IsBinding { get; private set; }
        /// <summary>
        /// Set by _Cancelar before it rebinds, so a restored untick of ewchDocServic does not
        /// prompt. It is cleared again at the end of _BloquearControles and at the end of the
        /// DocServic handler.
        /// </summary>
        bool lCancel = false;

        /// <summary>
        /// Builds only the control layout. No maintenance object, model or form is stored here.
        /// </summary>
        public DepositoCuentasInstanciaPresentacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// toDepositoCuentas is cast to DepositoCuentas, so any other ewMante subtype throws
        /// InvalidCastException. loForm may be left null.
        /// </summary>
        public DepositoCuentasInstanciaPresentacion(ewbase.ewMante toDepositoCuentas, formul.FormBase loForm = null)
        {
            InitializeComponent();

            // In the designer only the layout is built, with no event wiring, model lookup or
            // initial state.
            if (!this.DesignMode)
            {
                eventosControles();
                this._ewMante = toDepositoCuentas;
                this._oDepositoCuentas_InsP = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_InsP;
                this._oForm = loForm;
                // Runs before any binding, so the checkbox states it reads are whatever the
                // controls hold at this moment.
                constructorVarios();
            }
        }

        /// <summary>
        /// Applies the page lock. When llReadOnlyPaginas is true every checkbox is disabled, and
        /// the text boxes, the auditor combo and the audit date stay locked. The only exceptions
        /// are the EFE and ECPN boxes, which depend on the record state alone.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.ewchBalSitu.Enabled = !llReadOnlyPaginas;
            this.ewchBalPyG.Enabled = !llReadOnlyPaginas;

            this.ewchMemoria.Enabled = !llReadOnlyPaginas;
            this.ewchCertiAcuerdo.Enabled = !llReadOnlyPaginas;
            this.ewchInfoGestion.Enabled = !llReadOnlyPaginas;

            this.ewchHojaIdentifi.Enabled = !llReadOnlyPaginas;
            this.ewchModeloAuto.Enabled = !llReadOnlyPaginas;
            this.ewchCertiSICAV.Enabled = !llReadOnlyPaginas;

            this.ewchInforautor.Enabled = !llReadOnlyPaginas;
            // The auditor opinion combo and audit date start disabled. Only the block below, which
            // checks ewchInforautor, can enable them again.
            this.ewcmbInforautor.Enabled = false;
            this.ewdateFechaInforautor.Enabled = false;

            this.ewchOtrosDocu.Enabled = !llReadOnlyPaginas;
            this.ewchIncInforme.Enabled = !llReadOnlyPaginas;
            this.ewchEstadoSeparado.Enabled = !llReadOnlyPaginas;
            this.ewchRetencion.Enabled = !llReadOnlyPaginas;
            this.ewchDeclaMedio.Enabled = !llReadOnlyPaginas;
            this.ewcmbDeclaMedio.Enabled = !llReadOnlyPaginas;
            this.ewchAnunciosConv.Enabled = !llReadOnlyPaginas;
            this.ewchDeclaIdentifi.Enabled = !llReadOnlyPaginas;
            this.ewchDeclaIdentifiS.Enabled = !llReadOnlyPaginas;
            this.ewchDocServic.Enabled = !llReadOnlyPaginas;
            this.ewchCOVID19.Enabled = !llReadOnlyPaginas;
            // The three text inputs are locked first, and then opened selectively further down.
            this.ewtxtNumero.ReadOnly = true;
            this.ewtxtCodigoROAC.ReadOnly = true;
            this.ewtxtCodigoROAC2.ReadOnly = true;

            // The update-type combo, the change date and their labels are usable only on an
            // editable page with ewchDeclaIdentifi ticked.
            this.ewdateFechaCambio.Enabled = !llReadOnlyPaginas && this.ewchDeclaIdentifi.Checked;
            this.ewcmbTipoAct.Enabled = !llReadOnlyPaginas && this.ewchDeclaIdentifi.Checked;
            this.lblFechaCambioDatos.Enabled = !llReadOnlyPaginas && this.ewchDeclaIdentifi.Checked;
            this.lblTipoActualiza.Enabled = !llReadOnlyPaginas && this.ewchDeclaIdentifi.Checked;
            this.ewchISinfoPaises.Enabled = !llReadOnlyPaginas;

            // While a record is being edited, the number is editable only when "Otros documentos"
            // is ticked. In any other state it keeps the read-only setting from above.
            if (((DepositoCuentas)this._ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                this.ewtxtNumero.ReadOnly = !this.ewchOtrosDocu.Checked;
            }

            // Example: page editable and audit report ticked. The opinion combo, both ROAC boxes
            // and the audit date are all unlocked.
            if (this.ewchInforautor.Checked && !llReadOnlyPaginas)
            {
                this.ewcmbInforautor.Enabled = !llReadOnlyPaginas;
                this.ewtxtCodigoROAC.ReadOnly = llReadOnlyPaginas;
                this.ewtxtCodigoROAC2.ReadOnly = llReadOnlyPaginas;
                this.ewdateFechaInforautor.Enabled = !llReadOnlyPaginas;
            }

            // _lcAny is converted to an int year. A year from 2020 on hides only the COVID box. An
            // earlier year, such as 2019, hides the opinion combo, the second ROAC box, the audit
            // date and its label, and the COVID box. So the COVID box ends hidden in both
            // branches.
            if (Convert.ToInt32(((DepositoCuentas)this._ewMante)._lcAny) >= 2020)
            {
                this.ewchCOVID19.Visible = false;
            }
            else
            {
                this.ewcmbInforautor.Visible = false;
                this.ewtxtCodigoROAC2.Visible = false;
                this.ewlblFechaInformeAuditoria.Visible = false;
                this.ewdateFechaInforautor.Visible = false;
                this.ewchCOVID19.Visible = false;
            }

            // Both values come from global variables as objects and are converted, so a value that
            // cannot be converted throws here.
            short nTipoProd = Convert.ToInt16(global.EW_GLOBAL._GetVariable("wn_TipoProd"));
            int nAsesor = Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_AsesorContable"));

            // EFE and ECPN are shown only when the product type is 2 or an accounting advisor is
            // set, and the report type is 1. Example: nTipoProd 1 with nAsesor 0 hides them
            // whatever the report type.
            if (nTipoProd == 2 || nAsesor > 0)
            {
                if (((DepositoCuentas)this._ewMante)._Tipo_Informe == 1)
                {
                    this.ewchEFE.Visible = true;
                    this.ewchECPN.Visible = true;
                }
                else
                {
                    this.ewchEFE.Visible = false;
                    this.ewchECPN.Visible = false;
                }
            }
            else
            {
                this.ewchEFE.Visible = false;
                this.ewchECPN.Visible = false;
            }

            // The per-country tax information box is visible only for report type 1.
            this.ewchISinfoPaises.Visible = ((DepositoCuentas)this._ewMante)._Tipo_Informe == 1;

            // EFE and ECPN are enabled only while editing a record, whatever llReadOnlyPaginas
            // says.
            this.ewchEFE.Enabled = false;
            this.ewchECPN.Enabled = false;

            if (((DepositoCuentas)this._ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                this.ewchEFE.Enabled = true;
                this.ewchECPN.Enabled = true;
            }

            // Clearing the cancel flag here makes later unticks of ewchDocServic prompt again.
            this.lCancel = false;
        }

        /// <summary>
        /// Loads the services and COVID sub-objects first, then pairs each control property with
        /// the matching model property by name. Checkboxes use "Checked", combos use
        /// "SelectedValue", and text boxes and dates use "Text".
        /// </summary>
        public override void _Binding()
        {
            _IsBinding = true;
            _oDepositoCuentas_Servicios = ((DepositoCuentas)_ewMante)._DepositoCuentas_ServTerceros;
            _oDepositoCuentas_COVID = ((DepositoCuentas)_ewMante)._DepositoCuentas_COVID;

            bindearControlPropiedadMante(ewchBalSitu, _oDepositoCuentas_InsP, "Checked", "_BalanceS");
            bindearControlPropiedadMante(ewchBalPyG, _oDepositoCuentas_InsP, "Checked", "_PyG");
            bindearControlPropiedadMante(ewchECPN, _oDepositoCuentas_InsP, "Checked", "_ECPN");
            bindearControlPropiedadMante(ewchEFE, _oDepositoCuentas_InsP, "Checked", "_EFE");

            bindearControlPropiedadMante(ewchMemoria, _oDepositoCuentas_InsP, "Checked", "_Memoria");
            bindearControlPropiedadMante(ewchCertiAcuerdo, _oDepositoCuentas_InsP, "Checked", "_Certacuerd");
            bindearControlPropiedadMante(ewchInfoGestion, _oDepositoCuentas_InsP, "Checked", "_Infgestion");

            bindearControlPropiedadMante(ewchHojaIdentifi, _oDepositoCuentas_InsP, "Checked", "_Hojaident");
            bindearControlPropiedadMante(ewchModeloAuto, _oDepositoCuentas_InsP, "Checked", "_Modautoc");
            bindearControlPropiedadMante(ewchCertiSICAV, _oDepositoCuentas_InsP, "Checked", "_CertSICAV");

            bindearControlPropiedadMante(ewchInforautor, _oDepositoCuentas_InsP, "Checked", "_Infauditor");
            // The combo's SelectedValue is an enum value, because _PreparaTipoInforme binds the
            // combos to enum members.
            bindearControlPropiedadMante(ewcmbInforautor, _oDepositoCuentas_InsP, "SelectedValue", "_VoluntObli");
            bindearControlPropiedadMante(ewtxtCodigoROAC, _oDepositoCuentas_InsP, "Text", "_ROAC");
            bindearControlPropiedadMante(ewtxtCodigoROAC2, _oDepositoCuentas_InsP, "Text", "_ROAC2");
            bindearControlPropiedadMante(ewdateFechaInforautor, _oDepositoCuentas_InsP, "Text", "_FechaAuditoria");

            bindearControlPropiedadMante(ewchOtrosDocu, _oDepositoCuentas_InsP, "Checked", "_Otrosdoc");
            bindearControlPropiedadMante(ewtxtNumero, _oDepositoCuentas_InsP, "Text", "_Numero");
            bindearControlPropiedadMante(ewchIncInforme, _oDepositoCuentas_InsP, "Checked", "_Ingestion");
            bindearControlPropiedadMante(ewchEstadoSeparado, _oDepositoCuentas_InsP, "Checked", "_Infsepara");
            bindearControlPropiedadMante(ewchRetencion, _oDepositoCuentas_InsP, "Checked", "_Retencion");
            bindearControlPropiedadMante(ewchDeclaMedio, _oDepositoCuentas_InsP, "Checked", "_Declambi");
            bindearControlPropiedadMante(ewcmbDeclaMedio, _oDepositoCuentas_InsP, "SelectedValue", "_DeclambiS");
            bindearControlPropiedadMante(ewchAnunciosConv, _oDepositoCuentas_InsP, "Checked", "_Anconvoc");
            bindearControlPropiedadMante(ewchDeclaIdentifi, _oDepositoCuentas_InsP, "Checked", "_Decltitul");
            bindearControlPropiedadMante(ewchDeclaIdentifiS, _oDepositoCuentas_InsP, "Checked", "_DecltitulS");
            bindearControlPropiedadMante(ewchDocServic, _oDepositoCuentas_InsP, "Checked", "_Docservic");
            bindearControlPropiedadMante(ewchCOVID19, _oDepositoCuentas_InsP, "Checked", "_COVID");

            bindearControlPropiedadMante(ewcmbTipoAct, _oDepositoCuentas_InsP, "SelectedValue", "_TipoAct");
            bindearControlPropiedadMante(ewdateFechaCambio, _oDepositoCuentas_InsP, "Text", "_FechaCambioDatos");

            bindearControlPropiedadMante(ewchISinfoPaises, _oDepositoCuentas_InsP, "Checked", "_ISPXP");

            // The combos are redrawn after binding so they show the newly bound selection.
            this.ewcmbInforautor.Refresh();
            this.ewcmbDeclaMedio.Refresh();
            this.ewcmbTipoAct.Refresh();
            // The rule handlers become active again only after all controls hold model values.
            _IsBinding = false;
        }

        /// <summary>
        /// Reverts the model through _Cancel and reloads the controls. lCancel is raised first
        /// because the DocServic handler does not test _IsBinding. Without the flag, restoring an
        /// untick there would ask the user again and could clear _PrestSev.
        /// </summary>
        public void _Cancelar()
        {
            this.lCancel = true;
            _oDepositoCuentas_InsP._Cancel();
            this._Binding();
        }

        #region métodos propios

        /// <summary>
        /// Each property is first set to a locked value and then overwritten from the current
        /// checkbox state, so only the second assignment has effect. ewtxtNumero.ReadOnly ends up
        /// equal to ewchOtrosDocu.Checked, while the auditor controls follow ewchInforautor.
        /// </summary>
        private void constructorVarios()
        {
            this.ewtxtNumero.ReadOnly = true;
            this.ewtxtNumero.ReadOnly = this.ewchOtrosDocu.Checked;

            this.ewcmbInforautor.Enabled = false;
            this.ewcmbInforautor.Enabled = this.ewchInforautor.Checked;

            this.ewtxtCodigoROAC.ReadOnly = true;
            this.ewtxtCodigoROAC.ReadOnly = !this.ewchInforautor.Checked;

            this.ewtxtCodigoROAC2.ReadOnly = true;
            this.ewtxtCodigoROAC2.ReadOnly = !this.ewchInforautor.Checked;

            this.ewdateFechaInforautor.Enabled = false;
            this.ewdateFechaInforautor.Enabled = this.ewchInforautor.Checked;

            // The combos are filled here, before _Binding assigns their SelectedValue.
            _PreparaTipoInforme();
        }

        /// <summary>
        /// For each of the DeclambiS, VoluntObli and TipoAct enums, it maps the __GetDescription
        /// text to the enum member. Each map is then bound as a list of key/value pairs. Key is
        /// shown to the user and Value becomes SelectedValue, which must match the type of the
        /// bound model property. Dictionary.Add throws ArgumentException if two members share a
        /// description.
        /// </summary>
        private void _PreparaTipoInforme()
        {
            var declaracmedi = new Dictionary<string, DeclambiS>();

            foreach (DeclambiS tipo in Enum.GetValues(typeof(DeclambiS)))
            {
                declaracmedi.Add(tipo.__GetDescription(), tipo);
            }

            // DisplayMember and ValueMember are set before DataSource, so the first data load
            // already uses them.
            this.ewcmbDeclaMedio.DisplayMember = "Key";
            this.ewcmbDeclaMedio.ValueMember = "Value";
            this.ewcmbDeclaMedio.DataSource = declaracmedi.ToList();

            var tipoOpinionAuto = new Dictionary<string, VoluntObli>();

            foreach (VoluntObli tipo in Enum.GetValues(typeof(VoluntObli)))
            {
                tipoOpinionAuto.Add(tipo.__GetDescription(), tipo);
            }

            this.ewcmbInforautor.DisplayMember = "Key";
            this.ewcmbInforautor.ValueMember = "Value";
            this.ewcmbInforautor.DataSource = tipoOpinionAuto.ToList();

            var tipoActualizacion = new Dictionary<string, TipoAct>();

            foreach (TipoAct tipo in Enum.GetValues(typeof(TipoAct)))
            {
                tipoActualizacion.Add(tipo.__GetDescription(), tipo);
            }

            this.ewcmbTipoAct.DisplayMember = "Key";
            this.ewcmbTipoAct.ValueMember = "Value";
            this.ewcmbTipoAct.DataSource = tipoActualizacion.ToList();
        }

        #endregion


        #region eventos
        /// <summary>
        /// Mandatory box pattern. Unticking it outside binding shows an error and ticks it again.
        /// The re-tick raises CheckedChanged again, but with Checked true nothing happens, so it
        /// does not loop.
        /// </summary>
        private void ewchBalPyG_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchBalPyG.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del balance de pérdidas y ganancias en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchBalPyG.Checked = true;
            }

        }

        /// <summary>
        /// Same mandatory rule, applied to the situation balance.
        /// </summary>
        private void ewchBalSitu_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchBalSitu.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del balance de situación en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchBalSitu.Checked = true;
            }
        }

        private void ewchMemoria_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchMemoria.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación de la memoria en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchMemoria.Checked = true;
            }
        }

        /// <summary>
        /// Same mandatory rule, applied to the agreement certificate.
        /// </summary>
        private void ewchCertiAcuerdo_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchCertiAcuerdo.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del certificado de acuerdo en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchCertiAcuerdo.Checked = true;
            }
        }

        /// <summary>
        /// Acts only while editing a record. Unticking the management report also unticks "included
        /// in management report", on the control and in the model. For report type 1 it then shows
        /// an error and re-ticks the management report. The included box stays cleared in that
        /// case.
        /// </summary>
        private void ewchInfoGestion_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (!this.ewchInfoGestion.Checked)
                {
                    this.ewchIncInforme.Checked = this.ewchInfoGestion.Checked;
                    this._oDepositoCuentas_InsP._Ingestion = this.ewchInfoGestion.Checked;
                }

                if (!this.ewchInfoGestion.Checked && ((DepositoCuentas)_ewMante)._Tipo_Informe == 1)
                {
                    functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del informe de gestión en el depósito de cuentas.",
                                                    "Depósito de cuentas",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error,
                                                     MessageBoxDefaultButton.Button1,
                                                     null);
                    this.ewchInfoGestion.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same mandatory rule, applied to the identification sheet.
        /// </summary>
        private void ewchHojaIdentifi_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;   

            if (!this.ewchHojaIdentifi.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación de la hoja identificativa de la sociedad en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchHojaIdentifi.Checked = true;
            }
        }

        /// <summary>
        /// Same mandatory rule, applied to the treasury stock model.
        /// </summary>
        private void ewchModeloAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchModeloAuto.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del modelo de autocartera en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchModeloAuto.Checked = true;
            }
        }

        /// <summary>
        /// Acts only while editing a record. It first enables or locks the opinion combo, both ROAC
        /// boxes and the audit date to match the checkbox.
        /// </summary>
        private void ewchInforautor_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                this.ewcmbInforautor.Enabled = this.ewchInforautor.Checked;
                this.ewtxtCodigoROAC.ReadOnly = !this.ewchInforautor.Checked;
                this.ewtxtCodigoROAC2.ReadOnly = !this.ewchInforautor.Checked;
                this.ewdateFechaInforautor.Enabled = this.ewchInforautor.Checked;

                // On untick, the model is reset to Obligatorio, empty ROAC codes and a null audit
                // date. The four controls are then bound again so they show these values, and the
                // date picker is switched to an empty display.
                if (!this.ewchInforautor.Checked)
                {
                    this._oDepositoCuentas_InsP._VoluntObli = DepositoCuentas_InsP.VoluntObli.Obligatorio;
                    this._oDepositoCuentas_InsP._ROAC = "";
                    this._oDepositoCuentas_InsP._ROAC2 = "";
                    this._oDepositoCuentas_InsP._FechaAuditoria = null;

                    bindearControlPropiedadMante(ewcmbInforautor, _oDepositoCuentas_InsP, "SelectedValue", "_VoluntObli");
                    bindearControlPropiedadMante(ewtxtCodigoROAC, _oDepositoCuentas_InsP, "Text", "_ROAC");
                    bindearControlPropiedadMante(ewtxtCodigoROAC2, _oDepositoCuentas_InsP, "Text", "_ROAC2");
                    bindearControlPropiedadMante(ewdateFechaInforautor, _oDepositoCuentas_InsP, "Text", "_FechaAuditoria");
                    ewdateFechaInforautor.SetCustomFormatEmpty();

                    this.ewcmbInforautor.Refresh();
                    this.ewtxtCodigoROAC.Refresh();
                    this.ewtxtCodigoROAC2.Refresh();
                    this.ewdateFechaInforautor.Refresh();
                }
                else
                {
                    // On tick, the audit date is proposed as the _Fecha_Fin of the maintenance
                    // object, and shown in date format.
                    this._oDepositoCuentas_InsP._FechaAuditoria = ((DepositoCuentas)_ewMante)._Fecha_Fin;
                    bindearControlPropiedadMante(ewdateFechaInforautor, _oDepositoCuentas_InsP, "Text", "_FechaAuditoria");
                    ewdateFechaInforautor.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                    this.ewdateFechaInforautor.Refresh();
                }
            }


        }

        /// <summary>
        /// The number box is unlocked or locked only while editing. Unticking clears the number to
        /// 0 in the model and the control in every state.
        /// </summary>
        private void ewchOtrosDocu_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                this.ewtxtNumero.ReadOnly = !this.ewchOtrosDocu.Checked;
            }

            if (!this.ewchOtrosDocu.Checked)
            {
                this._oDepositoCuentas_InsP._Numero = 0;
                this.ewtxtNumero.Text = "0";
            }
        }

        /// <summary>
        /// Acts only while editing. "Included in management report" requires the management report
        /// box, so ticking it without that box shows an error and unticks it again.
        /// </summary>
        private void ewchIncInforme_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (this.ewchIncInforme.Checked && !this.ewchInfoGestion.Checked)
                {
                    functions.FUNCTIONS._MessageBox("Si desea seleccionar este campo ha de seleccionar previamente el campo: Informe de gestión.",
                                                    "Depósito de cuentas",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error,
                                                     MessageBoxDefaultButton.Button1,
                                                     null);

                    this.ewchIncInforme.Checked = false;
                }

                // Included and separate document are exclusive. Ticking this box clears "Documento
                // aparte" in the control and the model. That box's handler acts only on a tick, so
                // the change does not bounce back.
                if (this.ewchIncInforme.Checked)
                {
                    this.ewchEstadoSeparado.Checked = !this.ewchIncInforme.Checked;
                    this._oDepositoCuentas_InsP._Infsepara = !this.ewchIncInforme.Checked;
                }
            }
        }

        /// <summary>
        /// The reverse of the rule above, with no record-state check. Ticking "Documento aparte"
        /// clears the included box. Its handler ignores unticks, so the two handlers never undo
        /// each other.
        /// </summary>
        private void ewchEstadoSeparado_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;   

            if (this.ewchEstadoSeparado.Checked)
            {
                this.ewchIncInforme.Checked = !this.ewchEstadoSeparado.Checked;
                this._oDepositoCuentas_InsP._Ingestion = !this.ewchEstadoSeparado.Checked;
            }
        }

        /// <summary>
        /// Same mandatory rule, applied to the environmental declaration.
        /// </summary>
        private void ewchDeclaMedio_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsBinding) return;

            if (!this.ewchDeclaMedio.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación de la declaración medioambiental en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchDeclaMedio.Checked = true;
            }
        }

        /// <summary>
        /// Copies every text change straight into the model, during binding as well, because this
        /// handler does not test _IsBinding.
        /// </summary>
        private void ewtxtCodigoROAC_TextChanged(object sender, EventArgs e)
        {
            this._oDepositoCuentas_InsP._ROAC = this.ewtxtCodigoROAC.Text;
        }

        private void ewtxtCodigoROAC2_TextChanged(object sender, EventArgs e)
        {
            this._oDepositoCuentas_InsP._ROAC2 = this.ewtxtCodigoROAC2.Text;
        }

        /// <summary>
        /// Acts only while editing, with no binding guard. For report type 1 the EFE must stay
        /// ticked. For report type 3, ticking it shows a message and unticks it. Example: type 3,
        /// user ticks the box, message shown, Checked returns to false.
        /// </summary>
        private void ewchEFE_CheckedChanged(object sender, EventArgs e)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (!this.ewchEFE.Checked && ((DepositoCuentas)_ewMante)._Tipo_Informe == 1)
                {
                    functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del EFE en el depósito de cuentas.",
                                                    "Depósito de cuentas",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error,
                                                     MessageBoxDefaultButton.Button1,
                                                     null);
                    this.ewchEFE.Checked = true;
                }

                if (this.ewchEFE.Checked && ((DepositoCuentas)_ewMante)._Tipo_Informe == 3)
                {
                    functions.FUNCTIONS._MessageBox("No es necesario su presentación en depósito de cuentas para aquellas entidades con balances PYMES.",
                                                    "Depósito de cuentas",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error,
                                                     MessageBoxDefaultButton.Button1,
                                                     null);
                    this.ewchEFE.Checked = false;
                }
            }
        }

        /// <summary>
        /// ECPN is mandatory only for report type 1 while editing. Other report types accept any
        /// state.
        /// </summary>
        private void ewchECPN_CheckedChanged(object sender, EventArgs e)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !this.ewchECPN.Checked && ((DepositoCuentas)_ewMante)._Tipo_Informe == 1)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación del ECPN en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchECPN.Checked = true;
            }
        }

        /// <summary>
        /// Writes only a tick into the model. An untick reaches the model only through the binding.
        /// </summary>
        private void ewchISinfoPaises_CheckedChanged(object sender, EventArgs e)
        {
            if (this._IsBinding) return;

            if (this.ewchISinfoPaises.Checked)
            {
                this._oDepositoCuentas_InsP._ISPXP = this.ewchISinfoPaises.Checked;
            }
        }

        /// <summary>
        /// When the box is unticked outside a cancel, while the services tab has _PrestSev set, it
        /// asks Yes/No. No ticks the box again and returns. The nested handler run for that re-tick
        /// clears lCancel. Yes clears _PrestSev.
        /// </summary>
        private void ewchDocServic_CheckedChanged(object sender, EventArgs e)
        {
            string sMensaje = "Está seleccionado el campo: Realización, durante el ejercicio, de operaciones de prestación de servicios a terceros, en la pestaña de Servicios, si continua se desmarcará y vaciarán la información relativa a servicios de esta pestaña. ¿Desea continuar con la modificación?";

            if (!this.lCancel && !this.ewchDocServic.Checked && this._oDepositoCuentas_Servicios._PrestSev)
            {
                if (functions.FUNCTIONS._MessageBox(sMensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) == DialogResult.No)
                {
                    this.ewchDocServic.Checked = true;
                    return;
                }

                this._oDepositoCuentas_Servicios._PrestSev = false;
            }

            // Any pass that does not return early resets lCancel, so the suppression from
            // _Cancelar covers only one change.
            this.lCancel = false;
        }

        /// <summary>
        /// Same mandatory rule, applied to the COVID-19 sheet.
        /// </summary>
        private void ewchCOVID19_CheckedChanged(object sender, EventArgs e)
        {
            if (this._IsBinding) return;

            if (!this.ewchCOVID19.Checked)
            {
                functions.FUNCTIONS._MessageBox("Es obligatoria la presentación de la Hoja COVID-19 en el depósito de cuentas.",
                                                "Depósito de cuentas",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1,
                                                 null);
                this.ewchCOVID19.Checked = true;
            }
        }
        /// <summary>
        /// Being obliged to identify the beneficial owner implies presenting the declaration.
        /// Ticking this box ticks ewchDeclaIdentifi in the control and the model, and that box's
        /// handler then fills in its dependent fields.
        /// </summary>
        private void ewchDeclaIdentifiS_CheckedChanged(object sender, EventArgs e)
        {
            if (this._IsBinding) return;

            if (this.ewchDeclaIdentifiS.Checked)
            {
                this.ewchDeclaIdentifi.Checked = this.ewchDeclaIdentifiS.Checked;
                this._oDepositoCuentas_InsP._Decltitul = this.ewchDeclaIdentifiS.Checked;
            }
        }

        /// <summary>
        /// Controls the update type and change date that hang off the declaration box. An untick is
        /// handled in any record state. A tick is handled only when the record is not being
        /// displayed.
        /// </summary>
        private void ewchDeclaIdentifi_CheckedChanged(object sender, EventArgs e)
        {
            if (this._IsBinding)
                return;

            if (!this.ewchDeclaIdentifi.Checked)
            {
                // Unticking the declaration also unticks the "obliged" box. That box's handler
                // ignores unticks, so no cycle starts.
                this.ewchDeclaIdentifiS.Checked = this.ewchDeclaIdentifi.Checked;
                this._oDepositoCuentas_InsP._DecltitulS = this.ewchDeclaIdentifi.Checked;

                lblTipoActualiza.Enabled = false;
                // The combo moves to its second entry, and the model is set to ACTUALIZACION
                // directly rather than through the binding.
                ewcmbTipoAct.SelectedIndex = 1;
                this._oDepositoCuentas_InsP._TipoAct = DepositoCuentas_InsP.TipoAct.ACTUALIZACION;
                ewcmbTipoAct.Enabled = false;

                lblFechaCambioDatos.Enabled = false;
                ewdateFechaCambio.Value = DateTime.Today;
                ewdateFechaCambio.SetCustomFormatEmpty();
                // The change date is cleared in the model, and the picker shows an empty format.
                _oDepositoCuentas_InsP._FechaCambioDatos = null;
                ewdateFechaCambio.Enabled = false;

                ewdateFechaCambio.Refresh();

            }
            else if (!this._IsBinding && this._ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro && this.ewchDeclaIdentifi.Checked)
            {
                DateTime fechaCambio;
                // Proposes the change date as six months after _Fecha_Fin, which must have a
                // value. Example: 31/12 becomes 30/06 of the next year, because AddMonths clamps
                // the day to the month's length.
                fechaCambio = ((DepositoCuentas)_ewMante)._Fecha_Fin.Value.AddMonths(6);

                lblTipoActualiza.Enabled = true;
                ewcmbTipoAct.Enabled = true;
                lblFechaCambioDatos.Enabled = true;
                ewdateFechaCambio.Enabled = true;
                ewdateFechaCambio.Value = fechaCambio;
                ewdateFechaCambio.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                _oDepositoCuentas_InsP._FechaCambioDatos = fechaCambio;
                ewdateFechaCambio.Refresh();
            }
        }

        #endregion

        #region Windows Forms

        /// <summary>
        /// Disposes the designer components container if one exists, then lets the base class
        /// dispose.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private objetos.UserControls.ewPanelTitulo ewPanelEstadosFinancieros;
        private objetos.ewcheckbox ewchEFE;
        private objetos.ewcheckbox ewchECPN;
        private objetos.ewcheckbox ewchBalPyG;
        private objetos.ewcheckbox ewchBalSitu;
        private objetos.UserControls.ewPanelTitulo ewPanelOtrosDocum;
        private objetos.ewcheckbox ewchHojaIdentifi;
        private objetos.ewcheckbox ewchInfoGestion;
        private objetos.ewcheckbox ewchCertiAcuerdo;
        private objetos.ewcheckbox ewchMemoria;
        private objetos.ewcheckbox ewchModeloAuto;
        private objetos.ewcheckbox ewchCertiSICAV;
        private objetos.ewcheckbox ewchInforautor;
        private objetos.ewcheckbox ewchRetencion;
        private objetos.ewcheckbox ewchDeclaIdentifi;
        private objetos.ewcheckbox ewchDeclaMedio;
        private objetos.ewcheckbox ewchAnunciosConv;
        private objetos.ewcheckbox ewchIncInforme;
        private objetos.ewcheckbox ewchEstadoSeparado;
        private objetos.ewlabel ewlblEstadoInfo;
        private objetos.ewlabel ewlblNumero;
        private objetos.ewcheckbox ewchOtrosDocu;
        private objetos.ewlabel ewlblCodROAC;
        private objetos.ewcombobox ewcmbDeclaMedio;
        private objetos.ewtextbox ewtxtCodigoROAC;
        private objetos.ewcheckbox ewchDeclaIdentifiS;
        private objetos.ewlabel ewlabel1;
        /// <summary>
        /// A numeric up-down despite its prefix. The designer sets Maximum to 99 and Value to 0.
        /// </summary>
        private objetos.ewnumericupdown ewtxtNumero;
        private objetos.ewcheckbox ewchDocServic;
        private objetos.ewcheckbox ewchCOVID19;
        private objetos.ewlabel ewlblFechaInformeAuditoria;
        private objetos.ewcombobox ewcmbInforautor;
        private objetos.ewtextbox ewtxtCodigoROAC2;
        private objetos.ewdate ewdateFechaInforautor;
        private objetos.ewlabel lblFechaCambioDatos;
        private objetos.ewlabel lblTipoActualiza;
        private objetos.ewcombobox ewcmbTipoAct;
        private objetos.ewdate ewdateFechaCambio;
        private objetos.ewcheckbox ewchISinfoPaises;

        /// <summary>
        /// Builds the two titled panels: financial statements at the top and other documents below.
        /// It sets control sizes and positions, and limits both ROAC boxes to 5 characters. Every
        /// checkbox gets its CheckedChanged handler here except Retencion, AnunciosConv and
        /// CertiSICAV, and the two ROAC boxes get TextChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelEstadosFinancieros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewchEFE = new brinoria.objetos.ewcheckbox();
            this.ewchECPN = new brinoria.objetos.ewcheckbox();
            this.ewchBalPyG = new brinoria.objetos.ewcheckbox();
            this.ewchBalSitu = new brinoria.objetos.ewcheckbox();
            this.ewPanelOtrosDocum = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewchISinfoPaises = new brinoria.objetos.ewcheckbox();
            this.ewdateFechaCambio = new brinoria.objetos.ewdate();
            this.ewcmbTipoAct = new brinoria.objetos.ewcombobox();
            this.lblFechaCambioDatos = new brinoria.objetos.ewlabel();
            this.lblTipoActualiza = new brinoria.objetos.ewlabel();
            this.ewdateFechaInforautor = new brinoria.objetos.ewdate();
            this.ewchCOVID19 = new brinoria.objetos.ewcheckbox();
            this.ewlblFechaInformeAuditoria = new brinoria.objetos.ewlabel();
            this.ewcmbInforautor = new brinoria.objetos.ewcombobox();
            this.ewtxtCodigoROAC2 = new brinoria.objetos.ewtextbox();
            this.ewchDocServic = new brinoria.objetos.ewcheckbox();
            this.ewtxtNumero = new brinoria.objetos.ewnumericupdown();
            this.ewchDeclaIdentifiS = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtxtCodigoROAC = new brinoria.objetos.ewtextbox();
            this.ewcmbDeclaMedio = new brinoria.objetos.ewcombobox();
            this.ewchRetencion = new brinoria.objetos.ewcheckbox();
            this.ewchDeclaIdentifi = new brinoria.objetos.ewcheckbox();
            this.ewchDeclaMedio = new brinoria.objetos.ewcheckbox();
            this.ewchAnunciosConv = new brinoria.objetos.ewcheckbox();
            this.ewlblNumero = new brinoria.objetos.ewlabel();
            this.ewchOtrosDocu = new brinoria.objetos.ewcheckbox();
            this.ewlblCodROAC = new brinoria.objetos.ewlabel();
            this.ewchModeloAuto = new brinoria.objetos.ewcheckbox();
            this.ewchCertiSICAV = new brinoria.objetos.ewcheckbox();
            this.ewchInforautor = new brinoria.objetos.ewcheckbox();
            this.ewchMemoria = new brinoria.objetos.ewcheckbox();
            this.ewchHojaIdentifi = new brinoria.objetos.ewcheckbox();
            this.ewchCertiAcuerdo = new brinoria.objetos.ewcheckbox();
            this.ewchInfoGestion = new brinoria.objetos.ewcheckbox();
            this.ewchIncInforme = new brinoria.objetos.ewcheckbox();
            this.ewchEstadoSeparado = new brinoria.objetos.ewcheckbox();
            this.ewlblEstadoInfo = new brinoria.objetos.ewlabel();
            this.ewPanelEstadosFinancieros._Panel.SuspendLayout();
            this.ewPanelEstadosFinancieros.SuspendLayout();
            this.ewPanelOtrosDocum._Panel.SuspendLayout();
            this.ewPanelOtrosDocum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtNumero)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelEstadosFinancieros
            // 
            // 
            // _Panel
            // 
            this.ewPanelEstadosFinancieros._Panel.Controls.Add(this.ewchEFE);
            this.ewPanelEstadosFinancieros._Panel.Controls.Add(this.ewchECPN);
            this.ewPanelEstadosFinancieros._Panel.Controls.Add(this.ewchBalPyG);
            this.ewPanelEstadosFinancieros._Panel.Controls.Add(this.ewchBalSitu);
            this.ewPanelEstadosFinancieros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEstadosFinancieros._Panel.Name = "_Panel";
            this.ewPanelEstadosFinancieros._Panel.Size = new System.Drawing.Size(1019, 51);
            this.ewPanelEstadosFinancieros._Panel.TabIndex = 1;
            this.ewPanelEstadosFinancieros._Titulo = "Relación de estados financieros para generar la firma digital";
            this.ewPanelEstadosFinancieros.AllowDrop = true;
            this.ewPanelEstadosFinancieros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelEstadosFinancieros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEstadosFinancieros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEstadosFinancieros.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEstadosFinancieros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEstadosFinancieros.Name = "ewPanelEstadosFinancieros";
            this.ewPanelEstadosFinancieros.Size = new System.Drawing.Size(1022, 51);
            this.ewPanelEstadosFinancieros.TabIndex = 0;
            // 
            // ewchEFE
            // 
            this.ewchEFE._DescripcionError = "";
            this.ewchEFE._DescripcionOpcional = null;
            this.ewchEFE._EditMode = false;
            this.ewchEFE._EsOpcionalConfigUser = false;
            this.ewchEFE._GuardarEnSettings = false;
            this.ewchEFE._OpcionConfiguracion = "";
            this.ewchEFE._PermitirConfigUser = true;
            this.ewchEFE._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchEFE._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchEFE._UsuarioPermiteConfigUser = false;
            this.ewchEFE.AutoSize = true;
            this.ewchEFE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchEFE.Location = new System.Drawing.Point(557, 32);
            this.ewchEFE.Name = "ewchEFE";
            this.ewchEFE.Size = new System.Drawing.Size(47, 21);
            this.ewchEFE.TabIndex = 3;
            this.ewchEFE.Text = "EFE";
            this.ewchEFE.UseVisualStyleBackColor = true;
            this.ewchEFE.CheckedChanged += new System.EventHandler(this.ewchEFE_CheckedChanged);
            // 
            // ewchECPN
            // 
            this.ewchECPN._DescripcionError = "";
            this.ewchECPN._DescripcionOpcional = null;
            this.ewchECPN._EditMode = false;
            this.ewchECPN._EsOpcionalConfigUser = false;
            this.ewchECPN._GuardarEnSettings = false;
            this.ewchECPN._OpcionConfiguracion = "";
            this.ewchECPN._PermitirConfigUser = true;
            this.ewchECPN._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchECPN._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchECPN._UsuarioPermiteConfigUser = false;
            this.ewchECPN.AutoSize = true;
            this.ewchECPN.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchECPN.Location = new System.Drawing.Point(429, 32);
            this.ewchECPN.Name = "ewchECPN";
            this.ewchECPN.Size = new System.Drawing.Size(59, 21);
            this.ewchECPN.TabIndex = 2;
            this.ewchECPN.Text = "ECPN";
            this.ewchECPN.UseVisualStyleBackColor = true;
            this.ewchECPN.CheckedChanged += new System.EventHandler(this.ewchECPN_CheckedChanged);
            // 
            // ewchBalPyG
            // 
            this.ewchBalPyG._DescripcionError = "";
            this.ewchBalPyG._DescripcionOpcional = null;
            this.ewchBalPyG._EditMode = false;
            this.ewchBalPyG._EsOpcionalConfigUser = false;
            this.ewchBalPyG._GuardarEnSettings = false;
            this.ewchBalPyG._OpcionConfiguracion = "";
            this.ewchBalPyG._PermitirConfigUser = true;
            this.ewchBalPyG._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBalPyG._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBalPyG._UsuarioPermiteConfigUser = false;
            this.ewchBalPyG.AutoSize = true;
            this.ewchBalPyG.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBalPyG.Location = new System.Drawing.Point(220, 32);
            this.ewchBalPyG.Name = "ewchBalPyG";
            this.ewchBalPyG.Size = new System.Drawing.Size(150, 21);
            this.ewchBalPyG.TabIndex = 1;
            this.ewchBalPyG.Text = "Pérdidas y ganancias";
            this.ewchBalPyG.UseVisualStyleBackColor = true;
            this.ewchBalPyG.CheckedChanged += new System.EventHandler(this.ewchBalPyG_CheckedChanged);
            // 
            // ewchBalSitu
            // 
            this.ewchBalSitu._DescripcionError = "";
            this.ewchBalSitu._DescripcionOpcional = null;
            this.ewchBalSitu._EditMode = false;
            this.ewchBalSitu._EsOpcionalConfigUser = false;
            this.ewchBalSitu._GuardarEnSettings = false;
            this.ewchBalSitu._OpcionConfiguracion = "";
            this.ewchBalSitu._PermitirConfigUser = true;
            this.ewchBalSitu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBalSitu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBalSitu._UsuarioPermiteConfigUser = false;
            this.ewchBalSitu.AutoSize = true;
            this.ewchBalSitu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBalSitu.Location = new System.Drawing.Point(28, 32);
            this.ewchBalSitu.Name = "ewchBalSitu";
            this.ewchBalSitu.Size = new System.Drawing.Size(145, 21);
            this.ewchBalSitu.TabIndex = 0;
            this.ewchBalSitu.Text = "Balance de situación";
            this.ewchBalSitu.UseVisualStyleBackColor = true;
            this.ewchBalSitu.CheckedChanged += new System.EventHandler(this.ewchBalSitu_CheckedChanged);
            // 
            // ewPanelOtrosDocum
            // 
            // 
            // _Panel
            // 
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchISinfoPaises);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewdateFechaCambio);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewcmbTipoAct);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.lblFechaCambioDatos);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.lblTipoActualiza);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewdateFechaInforautor);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchCOVID19);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewlblFechaInformeAuditoria);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewcmbInforautor);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewtxtCodigoROAC2);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchDocServic);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewtxtNumero);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchDeclaIdentifiS);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewtxtCodigoROAC);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewcmbDeclaMedio);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchRetencion);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchDeclaIdentifi);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchDeclaMedio);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchAnunciosConv);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewlblNumero);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchOtrosDocu);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewlblCodROAC);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchModeloAuto);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchCertiSICAV);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchInforautor);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchMemoria);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchHojaIdentifi);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchCertiAcuerdo);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchInfoGestion);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchIncInforme);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewchEstadoSeparado);
            this.ewPanelOtrosDocum._Panel.Controls.Add(this.ewlblEstadoInfo);
            this.ewPanelOtrosDocum._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOtrosDocum._Panel.Name = "_Panel";
            this.ewPanelOtrosDocum._Panel.Size = new System.Drawing.Size(1022, 389);
            this.ewPanelOtrosDocum._Panel.TabIndex = 1;
            this.ewPanelOtrosDocum._Titulo = "Otros documentos";
            this.ewPanelOtrosDocum.AllowDrop = true;
            this.ewPanelOtrosDocum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelOtrosDocum.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOtrosDocum.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOtrosDocum.Location = new System.Drawing.Point(0, 51);
            this.ewPanelOtrosDocum.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOtrosDocum.Name = "ewPanelOtrosDocum";
            this.ewPanelOtrosDocum.Size = new System.Drawing.Size(1022, 392);
            this.ewPanelOtrosDocum.TabIndex = 1;
            // 
            // ewchISinfoPaises
            // 
            this.ewchISinfoPaises._DescripcionError = "";
            this.ewchISinfoPaises._DescripcionOpcional = null;
            this.ewchISinfoPaises._EditMode = false;
            this.ewchISinfoPaises._EsOpcionalConfigUser = false;
            this.ewchISinfoPaises._GuardarEnSettings = false;
            this.ewchISinfoPaises._OpcionConfiguracion = "";
            this.ewchISinfoPaises._PermitirConfigUser = true;
            this.ewchISinfoPaises._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchISinfoPaises._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchISinfoPaises._UsuarioPermiteConfigUser = false;
            this.ewchISinfoPaises.AutoSize = true;
            this.ewchISinfoPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchISinfoPaises.Location = new System.Drawing.Point(28, 300);
            this.ewchISinfoPaises.Name = "ewchISinfoPaises";
            this.ewchISinfoPaises.Size = new System.Drawing.Size(176, 21);
            this.ewchISinfoPaises.TabIndex = 14;
            this.ewchISinfoPaises.Text = "IS información por países";
            this.ewchISinfoPaises.UseVisualStyleBackColor = true;
            this.ewchISinfoPaises.CheckedChanged += new System.EventHandler(this.ewchISinfoPaises_CheckedChanged);
            // 
            // ewdateFechaCambio
            // 
            this.ewdateFechaCambio._ErrorValidation = false;
            this.ewdateFechaCambio._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaCambio._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaCambio._Intervalo_Ejercicio = false;
            this.ewdateFechaCambio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaCambio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaCambio.Location = new System.Drawing.Point(792, 315);
            this.ewdateFechaCambio.Name = "ewdateFechaCambio";
            this.ewdateFechaCambio.Size = new System.Drawing.Size(135, 24);
            this.ewdateFechaCambio.TabIndex = 31;
            // 
            // ewcmbTipoAct
            // 
            this.ewcmbTipoAct._DescripcionError = "";
            this.ewcmbTipoAct._DescripcionOpcional = null;
            this.ewcmbTipoAct._EditMode = false;
            this.ewcmbTipoAct._ErrorValidation = false;
            this.ewcmbTipoAct._EsOpcionalConfigUser = false;
            this.ewcmbTipoAct._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbTipoAct._PermitirConfigUser = true;
            this.ewcmbTipoAct._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoAct._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoAct._UsuarioPermiteConfigUser = false;
            this.ewcmbTipoAct.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoAct.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoAct.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoAct.FormattingEnabled = true;
            this.ewcmbTipoAct.Location = new System.Drawing.Point(792, 285);
            this.ewcmbTipoAct.Name = "ewcmbTipoAct";
            this.ewcmbTipoAct.Size = new System.Drawing.Size(135, 24);
            this.ewcmbTipoAct.TabIndex = 29;
            // 
            // lblFechaCambioDatos
            // 
            this.lblFechaCambioDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaCambioDatos.AutoSize = true;
            this.lblFechaCambioDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaCambioDatos.Location = new System.Drawing.Point(596, 318);
            this.lblFechaCambioDatos.Name = "lblFechaCambioDatos";
            this.lblFechaCambioDatos.Size = new System.Drawing.Size(166, 17);
            this.lblFechaCambioDatos.TabIndex = 30;
            this.lblFechaCambioDatos.Text = "Fecha de cambio de datos:";
            // 
            // lblTipoActualiza
            // 
            this.lblTipoActualiza._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoActualiza.AutoSize = true;
            this.lblTipoActualiza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoActualiza.Location = new System.Drawing.Point(596, 286);
            this.lblTipoActualiza.Name = "lblTipoActualiza";
            this.lblTipoActualiza.Size = new System.Drawing.Size(190, 17);
            this.lblTipoActualiza.TabIndex = 28;
            this.lblTipoActualiza.Text = "Tipo de actualización de datos:";
            // 
            // ewdateFechaInforautor
            // 
            this.ewdateFechaInforautor._ErrorValidation = false;
            this.ewdateFechaInforautor._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaInforautor._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaInforautor._Intervalo_Ejercicio = false;
            this.ewdateFechaInforautor.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaInforautor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaInforautor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaInforautor.Location = new System.Drawing.Point(331, 246);
            this.ewdateFechaInforautor.Name = "ewdateFechaInforautor";
            this.ewdateFechaInforautor.Size = new System.Drawing.Size(160, 24);
            this.ewdateFechaInforautor.TabIndex = 12;
            // 
            // ewchCOVID19
            // 
            this.ewchCOVID19._DescripcionError = "";
            this.ewchCOVID19._DescripcionOpcional = null;
            this.ewchCOVID19._EditMode = false;
            this.ewchCOVID19._EsOpcionalConfigUser = false;
            this.ewchCOVID19._GuardarEnSettings = false;
            this.ewchCOVID19._OpcionConfiguracion = "";
            this.ewchCOVID19._PermitirConfigUser = true;
            this.ewchCOVID19._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCOVID19._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCOVID19._UsuarioPermiteConfigUser = false;
            this.ewchCOVID19.AutoSize = true;
            this.ewchCOVID19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCOVID19.Location = new System.Drawing.Point(414, 297);
            this.ewchCOVID19.Name = "ewchCOVID19";
            this.ewchCOVID19.Size = new System.Drawing.Size(115, 21);
            this.ewchCOVID19.TabIndex = 32;
            this.ewchCOVID19.Text = "Hoja COVID-19";
            this.ewchCOVID19.UseVisualStyleBackColor = true;
            this.ewchCOVID19.CheckedChanged += new System.EventHandler(this.ewchCOVID19_CheckedChanged);
            // 
            // ewlblFechaInformeAuditoria
            // 
            this.ewlblFechaInformeAuditoria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaInformeAuditoria.AutoSize = true;
            this.ewlblFechaInformeAuditoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaInformeAuditoria.Location = new System.Drawing.Point(45, 247);
            this.ewlblFechaInformeAuditoria.Name = "ewlblFechaInformeAuditoria";
            this.ewlblFechaInformeAuditoria.Size = new System.Drawing.Size(258, 17);
            this.ewlblFechaInformeAuditoria.TabIndex = 11;
            this.ewlblFechaInformeAuditoria.Text = "Fecha de emisión del informe de auditoria:";
            // 
            // ewcmbInforautor
            // 
            this.ewcmbInforautor._DescripcionError = "";
            this.ewcmbInforautor._DescripcionOpcional = null;
            this.ewcmbInforautor._EditMode = false;
            this.ewcmbInforautor._ErrorValidation = false;
            this.ewcmbInforautor._EsOpcionalConfigUser = false;
            this.ewcmbInforautor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbInforautor._PermitirConfigUser = true;
            this.ewcmbInforautor._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbInforautor._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbInforautor._UsuarioPermiteConfigUser = false;
            this.ewcmbInforautor.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbInforautor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbInforautor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbInforautor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbInforautor.FormattingEnabled = true;
            this.ewcmbInforautor.Location = new System.Drawing.Point(196, 190);
            this.ewcmbInforautor.Name = "ewcmbInforautor";
            this.ewcmbInforautor.Size = new System.Drawing.Size(135, 24);
            this.ewcmbInforautor.TabIndex = 7;
            // 
            // ewtxtCodigoROAC2
            // 
            this.ewtxtCodigoROAC2._CanChangeStyle = false;
            this.ewtxtCodigoROAC2._DescripcionError = "";
            this.ewtxtCodigoROAC2._DescripcionOpcional = null;
            this.ewtxtCodigoROAC2._EditMode = false;
            this.ewtxtCodigoROAC2._ErrorValidation = false;
            this.ewtxtCodigoROAC2._EsOpcionalConfigUser = false;
            this.ewtxtCodigoROAC2._NoMostrarTecladoTactil = false;
            this.ewtxtCodigoROAC2._PasswordChar = ((char)(0));
            this.ewtxtCodigoROAC2._PermitirConfigUser = true;
            this.ewtxtCodigoROAC2._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtxtCodigoROAC2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCodigoROAC2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodigoROAC2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtCodigoROAC2._SoloNumeros = false;
            this.ewtxtCodigoROAC2._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigoROAC2._Tooltip = "";
            this.ewtxtCodigoROAC2._UsuarioPermiteConfigUser = false;
            this.ewtxtCodigoROAC2.CausesValidation = false;
            this.ewtxtCodigoROAC2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCodigoROAC2.Location = new System.Drawing.Point(414, 218);
            this.ewtxtCodigoROAC2.MaxLength = 5;
            this.ewtxtCodigoROAC2.Name = "ewtxtCodigoROAC2";
            this.ewtxtCodigoROAC2.Size = new System.Drawing.Size(77, 24);
            this.ewtxtCodigoROAC2.TabIndex = 10;
            this.ewtxtCodigoROAC2.TextChanged += new System.EventHandler(this.ewtxtCodigoROAC2_TextChanged);
            // 
            // ewchDocServic
            // 
            this.ewchDocServic._DescripcionError = "";
            this.ewchDocServic._DescripcionOpcional = null;
            this.ewchDocServic._EditMode = false;
            this.ewchDocServic._EsOpcionalConfigUser = false;
            this.ewchDocServic._GuardarEnSettings = false;
            this.ewchDocServic._OpcionConfiguracion = "";
            this.ewchDocServic._PermitirConfigUser = true;
            this.ewchDocServic._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchDocServic._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchDocServic._UsuarioPermiteConfigUser = false;
            this.ewchDocServic.AutoSize = true;
            this.ewchDocServic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchDocServic.Location = new System.Drawing.Point(28, 273);
            this.ewchDocServic.Name = "ewchDocServic";
            this.ewchDocServic.Size = new System.Drawing.Size(255, 21);
            this.ewchDocServic.TabIndex = 13;
            this.ewchDocServic.Text = "Documentos sobre servicios a terceros";
            this.ewchDocServic.UseVisualStyleBackColor = true;
            this.ewchDocServic.CheckedChanged += new System.EventHandler(this.ewchDocServic_CheckedChanged);
            // 
            // ewtxtNumero
            // 
            this.ewtxtNumero._DescripcionError = "";
            this.ewtxtNumero._DescripcionOpcional = null;
            this.ewtxtNumero._EditMode = false;
            this.ewtxtNumero._ErrorValidation = false;
            this.ewtxtNumero._EsOpcionalConfigUser = false;
            this.ewtxtNumero._PermitirConfigUser = true;
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumero._ReadOnly = false;
            this.ewtxtNumero._SelectOnEntry = false;
            this.ewtxtNumero._Tooltip = "";
            this.ewtxtNumero._UsuarioPermiteConfigUser = false;
            this.ewtxtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNumero.Location = new System.Drawing.Point(869, 27);
            this.ewtxtNumero.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewtxtNumero.Name = "ewtxtNumero";
            this.ewtxtNumero.Size = new System.Drawing.Size(77, 24);
            this.ewtxtNumero.TabIndex = 17;
            this.ewtxtNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtxtNumero.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewchDeclaIdentifiS
            // 
            this.ewchDeclaIdentifiS._DescripcionError = "";
            this.ewchDeclaIdentifiS._DescripcionOpcional = null;
            this.ewchDeclaIdentifiS._EditMode = false;
            this.ewchDeclaIdentifiS._EsOpcionalConfigUser = false;
            this.ewchDeclaIdentifiS._GuardarEnSettings = false;
            this.ewchDeclaIdentifiS._OpcionConfiguracion = "";
            this.ewchDeclaIdentifiS._PermitirConfigUser = true;
            this.ewchDeclaIdentifiS._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchDeclaIdentifiS._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchDeclaIdentifiS._UsuarioPermiteConfigUser = false;
            this.ewchDeclaIdentifiS.AutoSize = true;
            this.ewchDeclaIdentifiS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchDeclaIdentifiS.Location = new System.Drawing.Point(599, 239);
            this.ewchDeclaIdentifiS.Name = "ewchDeclaIdentifiS";
            this.ewchDeclaIdentifiS.Size = new System.Drawing.Size(231, 21);
            this.ewchDeclaIdentifiS.TabIndex = 26;
            this.ewchDeclaIdentifiS.Text = "Obligado a identificar al titular real";
            this.ewchDeclaIdentifiS.UseVisualStyleBackColor = true;
            this.ewchDeclaIdentifiS.CheckedChanged += new System.EventHandler(this.ewchDeclaIdentifiS_CheckedChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(554, 216);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(245, 17);
            this.ewlabel1.TabIndex = 25;
            this.ewlabel1.Text = "Declaración identificación del titular real ";
            // 
            // ewtxtCodigoROAC
            // 
            this.ewtxtCodigoROAC._CanChangeStyle = false;
            this.ewtxtCodigoROAC._DescripcionError = "";
            this.ewtxtCodigoROAC._DescripcionOpcional = null;
            this.ewtxtCodigoROAC._EditMode = false;
            this.ewtxtCodigoROAC._ErrorValidation = false;
            this.ewtxtCodigoROAC._EsOpcionalConfigUser = false;
            this.ewtxtCodigoROAC._NoMostrarTecladoTactil = false;
            this.ewtxtCodigoROAC._PasswordChar = ((char)(0));
            this.ewtxtCodigoROAC._PermitirConfigUser = true;
            this.ewtxtCodigoROAC._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtxtCodigoROAC._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCodigoROAC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodigoROAC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtCodigoROAC._SoloNumeros = false;
            this.ewtxtCodigoROAC._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigoROAC._Tooltip = "";
            this.ewtxtCodigoROAC._UsuarioPermiteConfigUser = false;
            this.ewtxtCodigoROAC.CausesValidation = false;
            this.ewtxtCodigoROAC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCodigoROAC.Location = new System.Drawing.Point(331, 218);
            this.ewtxtCodigoROAC.MaxLength = 5;
            this.ewtxtCodigoROAC.Name = "ewtxtCodigoROAC";
            this.ewtxtCodigoROAC.Size = new System.Drawing.Size(77, 24);
            this.ewtxtCodigoROAC.TabIndex = 9;
            this.ewtxtCodigoROAC.TextChanged += new System.EventHandler(this.ewtxtCodigoROAC_TextChanged);
            // 
            // ewcmbDeclaMedio
            // 
            this.ewcmbDeclaMedio._DescripcionError = "";
            this.ewcmbDeclaMedio._DescripcionOpcional = null;
            this.ewcmbDeclaMedio._EditMode = false;
            this.ewcmbDeclaMedio._ErrorValidation = false;
            this.ewcmbDeclaMedio._EsOpcionalConfigUser = false;
            this.ewcmbDeclaMedio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbDeclaMedio._PermitirConfigUser = true;
            this.ewcmbDeclaMedio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbDeclaMedio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbDeclaMedio._UsuarioPermiteConfigUser = false;
            this.ewcmbDeclaMedio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbDeclaMedio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbDeclaMedio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbDeclaMedio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbDeclaMedio.FormattingEnabled = true;
            this.ewcmbDeclaMedio.Location = new System.Drawing.Point(859, 162);
            this.ewcmbDeclaMedio.Name = "ewcmbDeclaMedio";
            this.ewcmbDeclaMedio.Size = new System.Drawing.Size(87, 24);
            this.ewcmbDeclaMedio.TabIndex = 23;
            // 
            // ewchRetencion
            // 
            this.ewchRetencion._DescripcionError = "";
            this.ewchRetencion._DescripcionOpcional = null;
            this.ewchRetencion._EditMode = false;
            this.ewchRetencion._EsOpcionalConfigUser = false;
            this.ewchRetencion._GuardarEnSettings = false;
            this.ewchRetencion._OpcionConfiguracion = "";
            this.ewchRetencion._PermitirConfigUser = true;
            this.ewchRetencion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRetencion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRetencion._UsuarioPermiteConfigUser = false;
            this.ewchRetencion.AutoSize = true;
            this.ewchRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRetencion.Location = new System.Drawing.Point(557, 138);
            this.ewchRetencion.Name = "ewchRetencion";
            this.ewchRetencion.Size = new System.Drawing.Size(84, 21);
            this.ewchRetencion.TabIndex = 21;
            this.ewchRetencion.Text = "Retención";
            this.ewchRetencion.UseVisualStyleBackColor = true;
            // 
            // ewchDeclaIdentifi
            // 
            this.ewchDeclaIdentifi._DescripcionError = "";
            this.ewchDeclaIdentifi._DescripcionOpcional = null;
            this.ewchDeclaIdentifi._EditMode = false;
            this.ewchDeclaIdentifi._EsOpcionalConfigUser = false;
            this.ewchDeclaIdentifi._GuardarEnSettings = false;
            this.ewchDeclaIdentifi._OpcionConfiguracion = "";
            this.ewchDeclaIdentifi._PermitirConfigUser = true;
            this.ewchDeclaIdentifi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchDeclaIdentifi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchDeclaIdentifi._UsuarioPermiteConfigUser = false;
            this.ewchDeclaIdentifi.AutoSize = true;
            this.ewchDeclaIdentifi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchDeclaIdentifi.Location = new System.Drawing.Point(599, 262);
            this.ewchDeclaIdentifi.Name = "ewchDeclaIdentifi";
            this.ewchDeclaIdentifi.Size = new System.Drawing.Size(363, 21);
            this.ewchDeclaIdentifi.TabIndex = 27;
            this.ewchDeclaIdentifi.Text = "Presentar por primera vez o actualiza/ratifica información";
            this.ewchDeclaIdentifi.UseVisualStyleBackColor = true;
            this.ewchDeclaIdentifi.CheckedChanged += new System.EventHandler(this.ewchDeclaIdentifi_CheckedChanged);
            // 
            // ewchDeclaMedio
            // 
            this.ewchDeclaMedio._DescripcionError = "";
            this.ewchDeclaMedio._DescripcionOpcional = null;
            this.ewchDeclaMedio._EditMode = false;
            this.ewchDeclaMedio._EsOpcionalConfigUser = false;
            this.ewchDeclaMedio._GuardarEnSettings = false;
            this.ewchDeclaMedio._OpcionConfiguracion = "";
            this.ewchDeclaMedio._PermitirConfigUser = true;
            this.ewchDeclaMedio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchDeclaMedio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchDeclaMedio._UsuarioPermiteConfigUser = false;
            this.ewchDeclaMedio.AutoSize = true;
            this.ewchDeclaMedio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchDeclaMedio.Location = new System.Drawing.Point(557, 165);
            this.ewchDeclaMedio.Name = "ewchDeclaMedio";
            this.ewchDeclaMedio.Size = new System.Drawing.Size(197, 21);
            this.ewchDeclaMedio.TabIndex = 22;
            this.ewchDeclaMedio.Text = "Declaración medio ambiental";
            this.ewchDeclaMedio.UseVisualStyleBackColor = true;
            this.ewchDeclaMedio.CheckedChanged += new System.EventHandler(this.ewchDeclaMedio_CheckedChanged);
            // 
            // ewchAnunciosConv
            // 
            this.ewchAnunciosConv._DescripcionError = "";
            this.ewchAnunciosConv._DescripcionOpcional = null;
            this.ewchAnunciosConv._EditMode = false;
            this.ewchAnunciosConv._EsOpcionalConfigUser = false;
            this.ewchAnunciosConv._GuardarEnSettings = false;
            this.ewchAnunciosConv._OpcionConfiguracion = "";
            this.ewchAnunciosConv._PermitirConfigUser = true;
            this.ewchAnunciosConv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchAnunciosConv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchAnunciosConv._UsuarioPermiteConfigUser = false;
            this.ewchAnunciosConv.AutoSize = true;
            this.ewchAnunciosConv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchAnunciosConv.Location = new System.Drawing.Point(557, 192);
            this.ewchAnunciosConv.Name = "ewchAnunciosConv";
            this.ewchAnunciosConv.Size = new System.Drawing.Size(177, 21);
            this.ewchAnunciosConv.TabIndex = 24;
            this.ewchAnunciosConv.Text = "Anuncios de convocatoria";
            this.ewchAnunciosConv.UseVisualStyleBackColor = true;
            // 
            // ewlblNumero
            // 
            this.ewlblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumero.AutoSize = true;
            this.ewlblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNumero.Location = new System.Drawing.Point(804, 30);
            this.ewlblNumero.Name = "ewlblNumero";
            this.ewlblNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlblNumero.TabIndex = 16;
            this.ewlblNumero.Text = "Número:";
            // 
            // ewchOtrosDocu
            // 
            this.ewchOtrosDocu._DescripcionError = "";
            this.ewchOtrosDocu._DescripcionOpcional = null;
            this.ewchOtrosDocu._EditMode = false;
            this.ewchOtrosDocu._EsOpcionalConfigUser = false;
            this.ewchOtrosDocu._GuardarEnSettings = false;
            this.ewchOtrosDocu._OpcionConfiguracion = "";
            this.ewchOtrosDocu._PermitirConfigUser = true;
            this.ewchOtrosDocu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchOtrosDocu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchOtrosDocu._UsuarioPermiteConfigUser = false;
            this.ewchOtrosDocu.AutoSize = true;
            this.ewchOtrosDocu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchOtrosDocu.Location = new System.Drawing.Point(557, 30);
            this.ewchOtrosDocu.Name = "ewchOtrosDocu";
            this.ewchOtrosDocu.Size = new System.Drawing.Size(136, 21);
            this.ewchOtrosDocu.TabIndex = 15;
            this.ewchOtrosDocu.Text = "Otros documentos";
            this.ewchOtrosDocu.UseVisualStyleBackColor = true;
            this.ewchOtrosDocu.CheckedChanged += new System.EventHandler(this.ewchOtrosDocu_CheckedChanged);
            // 
            // ewlblCodROAC
            // 
            this.ewlblCodROAC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodROAC.AutoSize = true;
            this.ewlblCodROAC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodROAC.Location = new System.Drawing.Point(45, 221);
            this.ewlblCodROAC.Name = "ewlblCodROAC";
            this.ewlblCodROAC.Size = new System.Drawing.Size(213, 17);
            this.ewlblCodROAC.TabIndex = 8;
            this.ewlblCodROAC.Text = "Código ROAC del Auditor firmante:";
            // 
            // ewchModeloAuto
            // 
            this.ewchModeloAuto._DescripcionError = "";
            this.ewchModeloAuto._DescripcionOpcional = null;
            this.ewchModeloAuto._EditMode = false;
            this.ewchModeloAuto._EsOpcionalConfigUser = false;
            this.ewchModeloAuto._GuardarEnSettings = false;
            this.ewchModeloAuto._OpcionConfiguracion = "";
            this.ewchModeloAuto._PermitirConfigUser = true;
            this.ewchModeloAuto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchModeloAuto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchModeloAuto._UsuarioPermiteConfigUser = false;
            this.ewchModeloAuto.AutoSize = true;
            this.ewchModeloAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchModeloAuto.Location = new System.Drawing.Point(28, 138);
            this.ewchModeloAuto.Name = "ewchModeloAuto";
            this.ewchModeloAuto.Size = new System.Drawing.Size(144, 21);
            this.ewchModeloAuto.TabIndex = 4;
            this.ewchModeloAuto.Text = "Modelo autocartera";
            this.ewchModeloAuto.UseVisualStyleBackColor = true;
            this.ewchModeloAuto.CheckedChanged += new System.EventHandler(this.ewchModeloAuto_CheckedChanged);
            // 
            // ewchCertiSICAV
            // 
            this.ewchCertiSICAV._DescripcionError = "";
            this.ewchCertiSICAV._DescripcionOpcional = null;
            this.ewchCertiSICAV._EditMode = false;
            this.ewchCertiSICAV._EsOpcionalConfigUser = false;
            this.ewchCertiSICAV._GuardarEnSettings = false;
            this.ewchCertiSICAV._OpcionConfiguracion = "";
            this.ewchCertiSICAV._PermitirConfigUser = true;
            this.ewchCertiSICAV._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCertiSICAV._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCertiSICAV._UsuarioPermiteConfigUser = false;
            this.ewchCertiSICAV.AutoSize = true;
            this.ewchCertiSICAV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCertiSICAV.Location = new System.Drawing.Point(28, 165);
            this.ewchCertiSICAV.Name = "ewchCertiSICAV";
            this.ewchCertiSICAV.Size = new System.Drawing.Size(127, 21);
            this.ewchCertiSICAV.TabIndex = 5;
            this.ewchCertiSICAV.Text = "Certificado SICAV";
            this.ewchCertiSICAV.UseVisualStyleBackColor = true;
            // 
            // ewchInforautor
            // 
            this.ewchInforautor._DescripcionError = "";
            this.ewchInforautor._DescripcionOpcional = null;
            this.ewchInforautor._EditMode = false;
            this.ewchInforautor._EsOpcionalConfigUser = false;
            this.ewchInforautor._GuardarEnSettings = false;
            this.ewchInforautor._OpcionConfiguracion = "";
            this.ewchInforautor._PermitirConfigUser = true;
            this.ewchInforautor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchInforautor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchInforautor._UsuarioPermiteConfigUser = false;
            this.ewchInforautor.AutoSize = true;
            this.ewchInforautor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchInforautor.Location = new System.Drawing.Point(28, 192);
            this.ewchInforautor.Name = "ewchInforautor";
            this.ewchInforautor.Size = new System.Drawing.Size(147, 21);
            this.ewchInforautor.TabIndex = 6;
            this.ewchInforautor.Text = "Informe de auditoría";
            this.ewchInforautor.UseVisualStyleBackColor = true;
            this.ewchInforautor.CheckedChanged += new System.EventHandler(this.ewchInforautor_CheckedChanged);
            // 
            // ewchMemoria
            // 
            this.ewchMemoria._DescripcionError = "";
            this.ewchMemoria._DescripcionOpcional = null;
            this.ewchMemoria._EditMode = false;
            this.ewchMemoria._EsOpcionalConfigUser = false;
            this.ewchMemoria._GuardarEnSettings = false;
            this.ewchMemoria._OpcionConfiguracion = "";
            this.ewchMemoria._PermitirConfigUser = true;
            this.ewchMemoria._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchMemoria._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchMemoria._UsuarioPermiteConfigUser = false;
            this.ewchMemoria.AutoSize = true;
            this.ewchMemoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchMemoria.Location = new System.Drawing.Point(28, 30);
            this.ewchMemoria.Name = "ewchMemoria";
            this.ewchMemoria.Size = new System.Drawing.Size(80, 21);
            this.ewchMemoria.TabIndex = 0;
            this.ewchMemoria.Text = "Memoria";
            this.ewchMemoria.UseVisualStyleBackColor = true;
            this.ewchMemoria.CheckedChanged += new System.EventHandler(this.ewchMemoria_CheckedChanged);
            // 
            // ewchHojaIdentifi
            // 
            this.ewchHojaIdentifi._DescripcionError = "";
            this.ewchHojaIdentifi._DescripcionOpcional = null;
            this.ewchHojaIdentifi._EditMode = false;
            this.ewchHojaIdentifi._EsOpcionalConfigUser = false;
            this.ewchHojaIdentifi._GuardarEnSettings = false;
            this.ewchHojaIdentifi._OpcionConfiguracion = "";
            this.ewchHojaIdentifi._PermitirConfigUser = true;
            this.ewchHojaIdentifi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchHojaIdentifi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchHojaIdentifi._UsuarioPermiteConfigUser = false;
            this.ewchHojaIdentifi.AutoSize = true;
            this.ewchHojaIdentifi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchHojaIdentifi.Location = new System.Drawing.Point(28, 111);
            this.ewchHojaIdentifi.Name = "ewchHojaIdentifi";
            this.ewchHojaIdentifi.Size = new System.Drawing.Size(130, 21);
            this.ewchHojaIdentifi.TabIndex = 3;
            this.ewchHojaIdentifi.Text = "Hoja identificativa";
            this.ewchHojaIdentifi.UseVisualStyleBackColor = true;
            this.ewchHojaIdentifi.CheckedChanged += new System.EventHandler(this.ewchHojaIdentifi_CheckedChanged);
            // 
            // ewchCertiAcuerdo
            // 
            this.ewchCertiAcuerdo._DescripcionError = "";
            this.ewchCertiAcuerdo._DescripcionOpcional = null;
            this.ewchCertiAcuerdo._EditMode = false;
            this.ewchCertiAcuerdo._EsOpcionalConfigUser = false;
            this.ewchCertiAcuerdo._GuardarEnSettings = false;
            this.ewchCertiAcuerdo._OpcionConfiguracion = "";
            this.ewchCertiAcuerdo._PermitirConfigUser = true;
            this.ewchCertiAcuerdo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCertiAcuerdo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCertiAcuerdo._UsuarioPermiteConfigUser = false;
            this.ewchCertiAcuerdo.AutoSize = true;
            this.ewchCertiAcuerdo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCertiAcuerdo.Location = new System.Drawing.Point(28, 57);
            this.ewchCertiAcuerdo.Name = "ewchCertiAcuerdo";
            this.ewchCertiAcuerdo.Size = new System.Drawing.Size(150, 21);
            this.ewchCertiAcuerdo.TabIndex = 1;
            this.ewchCertiAcuerdo.Text = "Certificación acuerdo";
            this.ewchCertiAcuerdo.UseVisualStyleBackColor = true;
            this.ewchCertiAcuerdo.CheckedChanged += new System.EventHandler(this.ewchCertiAcuerdo_CheckedChanged);
            // 
            // ewchInfoGestion
            // 
            this.ewchInfoGestion._DescripcionError = "";
            this.ewchInfoGestion._DescripcionOpcional = null;
            this.ewchInfoGestion._EditMode = false;
            this.ewchInfoGestion._EsOpcionalConfigUser = false;
            this.ewchInfoGestion._GuardarEnSettings = false;
            this.ewchInfoGestion._OpcionConfiguracion = "";
            this.ewchInfoGestion._PermitirConfigUser = true;
            this.ewchInfoGestion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchInfoGestion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchInfoGestion._UsuarioPermiteConfigUser = false;
            this.ewchInfoGestion.AutoSize = true;
            this.ewchInfoGestion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchInfoGestion.Location = new System.Drawing.Point(28, 84);
            this.ewchInfoGestion.Name = "ewchInfoGestion";
            this.ewchInfoGestion.Size = new System.Drawing.Size(138, 21);
            this.ewchInfoGestion.TabIndex = 2;
            this.ewchInfoGestion.Text = "Informe de gestión";
            this.ewchInfoGestion.UseVisualStyleBackColor = true;
            this.ewchInfoGestion.CheckedChanged += new System.EventHandler(this.ewchInfoGestion_CheckedChanged);
            // 
            // ewchIncInforme
            // 
            this.ewchIncInforme._DescripcionError = "";
            this.ewchIncInforme._DescripcionOpcional = null;
            this.ewchIncInforme._EditMode = false;
            this.ewchIncInforme._EsOpcionalConfigUser = false;
            this.ewchIncInforme._GuardarEnSettings = false;
            this.ewchIncInforme._OpcionConfiguracion = "";
            this.ewchIncInforme._PermitirConfigUser = true;
            this.ewchIncInforme._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchIncInforme._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchIncInforme._UsuarioPermiteConfigUser = false;
            this.ewchIncInforme.AutoSize = true;
            this.ewchIncInforme.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchIncInforme.Location = new System.Drawing.Point(599, 111);
            this.ewchIncInforme.Name = "ewchIncInforme";
            this.ewchIncInforme.Size = new System.Drawing.Size(205, 21);
            this.ewchIncInforme.TabIndex = 20;
            this.ewchIncInforme.Text = "Incluido en informe de gestión";
            this.ewchIncInforme.UseVisualStyleBackColor = true;
            this.ewchIncInforme.CheckedChanged += new System.EventHandler(this.ewchIncInforme_CheckedChanged);
            // 
            // ewchEstadoSeparado
            // 
            this.ewchEstadoSeparado._DescripcionError = "";
            this.ewchEstadoSeparado._DescripcionOpcional = null;
            this.ewchEstadoSeparado._EditMode = false;
            this.ewchEstadoSeparado._EsOpcionalConfigUser = false;
            this.ewchEstadoSeparado._GuardarEnSettings = false;
            this.ewchEstadoSeparado._OpcionConfiguracion = "";
            this.ewchEstadoSeparado._PermitirConfigUser = true;
            this.ewchEstadoSeparado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchEstadoSeparado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchEstadoSeparado._UsuarioPermiteConfigUser = false;
            this.ewchEstadoSeparado.AutoSize = true;
            this.ewchEstadoSeparado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchEstadoSeparado.Location = new System.Drawing.Point(599, 84);
            this.ewchEstadoSeparado.Name = "ewchEstadoSeparado";
            this.ewchEstadoSeparado.Size = new System.Drawing.Size(136, 21);
            this.ewchEstadoSeparado.TabIndex = 19;
            this.ewchEstadoSeparado.Text = "Documento aparte";
            this.ewchEstadoSeparado.UseVisualStyleBackColor = true;
            this.ewchEstadoSeparado.CheckedChanged += new System.EventHandler(this.ewchEstadoSeparado_CheckedChanged);
            // 
            // ewlblEstadoInfo
            // 
            this.ewlblEstadoInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEstadoInfo.AutoSize = true;
            this.ewlblEstadoInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEstadoInfo.Location = new System.Drawing.Point(554, 57);
            this.ewlblEstadoInfo.Name = "ewlblEstadoInfo";
            this.ewlblEstadoInfo.Size = new System.Drawing.Size(238, 17);
            this.ewlblEstadoInfo.TabIndex = 18;
            this.ewlblEstadoInfo.Text = "Estado sobre información no financiera";
            // 
            // DepositoCuentasInstanciaPresentacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelEstadosFinancieros);
            this.Controls.Add(this.ewPanelOtrosDocum);
            this.Name = "DepositoCuentasInstanciaPresentacion";
            this.Size = new System.Drawing.Size(1022, 443);
            this.ewPanelEstadosFinancieros._Panel.ResumeLayout(false);
            this.ewPanelEstadosFinancieros._Panel.PerformLayout();
            this.ewPanelEstadosFinancieros.ResumeLayout(false);
            this.ewPanelOtrosDocum._Panel.ResumeLayout(false);
            this.ewPanelOtrosDocum._Panel.PerformLayout();
            this.ewPanelOtrosDocum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtNumero)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
