/*
 * Defines a dialog that generates periodic plannings from a template: the user picks a start and
 * end date inside the active fiscal period and a daily, weekly or monthly recurrence. OnShown
 * builds the month, day, position and weekday checkbox grids, then resets them. The accept
 * button's OnClickInvalidate hook serializes the choices to an XML Config element, stores it in
 * the shared loTarea, and cancels acceptance when loTarea._CheckTarea fails. The Click handler
 * does not rebuild that configuration; it hands loTarea, with only its dates refreshed, to
 * PlanificacionPlantillasGenerador and keeps the generated dates in _lstFechas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;

using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Procesos.Planificaciones;

namespace brinoria.docsven
{
    /// <summary>
    /// Uses hidden-header tab pages whose visible page is driven by the ewradiobuttonGroupCuando
    /// radio buttons.
    /// </summary>
    public class frmPlantillasGenerarPlanificaciones : FormDialog
    {
        /// <summary>
        /// Business object created in _Init outside design mode; it runs the generation on accept.
        /// </summary>
        private PlanificacionPlantillasGenerador _Negocio;
        private IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelPrincipal;
        private ewPanelTitulo ewPanelTituloProgramacion;
        private ewtablelayoutpanel ewtablelayoutpanelSuperior;
        private ewradiobuttonGroup ewradiobuttonGroupCuando;
    
        private ewradiobutton ewrbMensualmente;
        private ewradiobutton ewrbSemanalmente;
        private ewradiobutton ewrbDiariamente;
        private ewtablelayoutpanel ewtablelayoutpanelProgramacion;
        private ewpanel ewpanelProgramacion;
        private ewdate ewdateFin;
        private ewlabel ewlabelFin;
        private ewdate ewdateInicio;
        private ewlabel ewlabelInicio;
        private ewtabcontrol ewtabcontrolProgramacion;
        private TabPage tabPageDiariamente;
        private TabPage tabPageSemanalmente;
        private TabPage tabPageMensualmente;
        private ewlabel ewlabelDiariamente1;
        private ewnumericupdown ewnupDias;
        private ewlabel ewlabelDiariamente0;
        private ewlabel ewlabelSem1;
        private ewnumericupdown ewnupSemanas;
        private ewlabel ewlabelSem0;
        private ewcombobox ewcombobox2;
        private ewcombobox ewcombobox3;
        private ewcombobox ewcombobox4;
        private ewradiobutton ewradiobutton5;
        private ewradiobutton ewradiobutton6;
        private ewFlowLayoutPanel ewrbMeses;
        private ewtabcontrol ewtabcontrolMensualmente;
        private TabPage tabPageMDias;
        private TabPage tabPageMEl;
        private ewFlowLayoutPanel ewrbDias;
        private ewFlowLayoutPanel ewrbEl1;
        private ewFlowLayoutPanel ewrbEl2;
        private ewpanel ewpanel2;
        private ewcheckbox ewcheckbox2;
        private ewFlowLayoutPanel ewradiobuttonGroupSemanalmente;
        private ewtablelayoutpanel ewtablelayoutpanelMensualmente;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewdate ewdateExpiracion;
        /// <summary>
        /// Lower and upper bounds of the active period, read from global variables when the form is
        /// constructed; every date check and reset in this form uses them.
        /// </summary>
        private DateTime _PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _PeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private string _Codigo = "";
        /// <summary>
        /// Holds the generated dates after a successful accept; callers read it from this field,
        /// since reassigning it does not alter the list passed to the constructor.
        /// </summary>
        public List<DateTime> _lstFechas = new List<DateTime>();
        /// <summary>
        /// Shared between validation and accept: CheckPlanificacion writes _Configuracion into it
        /// and BtDocAceptar1_Click passes the same instance to the generator.
        /// </summary>
        public PlanificacionPlantillasTarea loTarea = new PlanificacionPlantillasTarea();

        private bool _lIgnoreEvent = true;

        public frmPlantillasGenerarPlanificaciones()
        {
            _Pantalla = "PROGPLANI";
            _Init();
        }

        /// <summary>
        /// lstFechas is only stored in _lstFechas here; the ref modifier is not used again after
        /// construction.
        /// </summary>
        public frmPlantillasGenerarPlanificaciones(string tcCodigo, ref List<DateTime> lstFechas)
        {
            _Pantalla = "PROGPLANI";
            _Codigo = tcCodigo;
            _lstFechas = lstFechas;
            _Init();
        }

        private void _Init()
        {
            // Must run before the event wiring below, because the date pickers and buttons are
            // created inside InitializeComponent.
            InitializeComponent();

            ewdateInicio.ValueChanged += this.ewdateInicio_ValueChanged;
            ewdateFin.ValueChanged += this.ewdateFin_ValueChanged;

            if (btDocAceptar1 != null)
            {
                // Lets validation veto acceptance through the ref tlCancel flag.
                btDocAceptar1.OnClickInvalidate += _btAceptar_OnClickInvalidate;
            }

            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;

                ewtablelayoutpanel1.Dock = DockStyle.Fill;
                ewtablelayoutpanelMensualmente.Dock = DockStyle.Fill;

                this._Negocio = new PlanificacionPlantillasGenerador();
                var x = new PlanificacionPlantillasTarea();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Populating here rather than in the constructor means the dynamic checkboxes exist only
        /// once the form is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode)
            {
                this.ewdateInicio.Focus();
                // Fixed size, flat buttons and a one-pixel item height hide the tab headers, so
                // pages change only through the radio buttons.
                this.ewtabcontrolProgramacion.SizeMode = TabSizeMode.Fixed;
                this.ewtabcontrolProgramacion.Appearance = TabAppearance.FlatButtons;
                this.ewtabcontrolProgramacion.ItemSize = new Size(0, 1);

                _PopulateControls();
                _InitControls();
            }
        }

        private void _PopulateControls()
        {
            int i;

            // x runs 0 to 12: 0 becomes the select-all box and 1 to 12 become capitalized Spanish
            // month names.
            for (int x = 0; x <= 12; x++)
                this.ewrbMeses.Controls.Add(ComboBox_Add(x, "ewcheckMes", new Size(95, 19), "", ewrbMeses));

            for (int x = 1; x <= 31; x++)
                this.ewrbDias.Controls.Add(ComboBox_Add(x, "ewcheckDia", new Size(50, 19), "", ewrbDias));

            // Day 99 is added without a container, so it gets no CheckedChanged wiring and shows
            // the text "Último".
            ewrbDias.Controls.Add(ComboBox_Add(99, "ewcheckDia", null, ""));

            List<String> listString = new List<string>();
            listString.Add("Primer");
            listString.Add("Segundo");
            listString.Add("Tercer");
            listString.Add("Cuarto");
            listString.Add("Último");
            i = 1;
            foreach (String loItem in listString)
            {
                // No container is passed and numbering starts at 1, so this group has no
                // select-all box.
                ewrbEl1.Controls.Add(ComboBox_Add(i, "ewcheckPosicionDia", new Size(90, 19), loItem));
                i++;
            }

            // x 0 to 7: 0 is select-all, 1 to 6 map to DayNames[1..6] and 7 wraps to DayNames[0].
            for (int x = 0; x <= 7; x++)
                this.ewrbEl2.Controls.Add(ComboBox_Add(x, "ewcheckDiaSemana", new Size(90, 19), "", ewrbEl2));


            string nombreDiaSemana = "";
            for (int x = 0; x <= 7; x++)
            {
                nombreDiaSemana = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(x < 7 ? x : 0)];
                nombreDiaSemana = nombreDiaSemana.First().ToString().ToUpper() + nombreDiaSemana.Substring(1);
                this.ewradiobuttonGroupSemanalmente.Controls.Add(ComboBox_Add(x, "ewcheckDiaSemanalmente", new Size(90, 19), nombreDiaSemana, ewradiobuttonGroupSemanalmente));
            }
        }
        /// <summary>
        /// Setting the date pickers raises ValueChanged, so these assignments go through
        /// CanAcceptChange like user edits.
        /// </summary>
        private void _InitControls()
        {
            ewdateInicio.Value = _PeriodoIni;
            ewdateFin.Value = _PeriodoFin;

            ewnupDias.Value = 1;
            ewnupSemanas.Value = 1;

            // All with a lambda that always returns true is used only to visit every checkbox;
            // unchecking a select-all box also fires its handler, which unchecks its siblings.
            ewradiobuttonGroupSemanalmente.Controls.OfType<ewcheckbox>().All(x => { x.Checked = false; return true; });
            // Leaves Mensualmente as the selected periodicity; _GetXmlConfiguracion depends on
            // some radio being checked.
            ewrbMensualmente.Checked = true;

            ewrbEl1.Controls.OfType<ewcheckbox>().All(x => { x.Checked = false; return true; });
            ewrbEl2.Controls.OfType<ewcheckbox>().All(x => { x.Checked = false; return true; });
            ewrbMeses.Controls.OfType<ewcheckbox>().All(x => { x.Checked = false; return true; });
            ewrbDias.Controls.OfType<ewcheckbox>().All(x => { x.Checked = false; return true; });
        }

        /// <summary>
        /// Builds one dynamic checkbox whose text depends on tcName and tnNumero and whose Tag is
        /// tnNumero.
        /// </summary>
        private Control ComboBox_Add(int tnNumero, string tcName = "ewCheck", Size? toSize = null, string lcText = "", ewFlowLayoutPanel toContenedor = null)
        {
            if (tnNumero < 0)
            {
                return null;
            }

            string lcNumero = "";

            // Month text comes from a date in the current year with month tnNumero, formatted
            // "MMMM" in Spanish; tnNumero above 12 would throw here.
            if (tnNumero > 0 && tcName == "ewcheckMes")
            {
                var date = DateTime.Now;
                date = new DateTime(date.Year, tnNumero, 1);
                lcNumero = date.ToString("MMMM", System.Globalization.CultureInfo.GetCultureInfo("es"));
            }
            else if (tnNumero > 0 && tcName == "ewcheckDiaSemana")
            {
                // Same wrap as the weekly group: 7 maps to DayNames[0].
                lcNumero = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[(tnNumero < 7 ? tnNumero : 0)];
            } else
            {
                lcNumero = tnNumero.ToString();
            }

            ewcheckbox loCheck = new ewcheckbox()
            {
                _GuardarEnSettings = false,
                _OpcionConfiguracion = ""
            };

            if (toSize != null) loCheck.Size = toSize.Value;
            loCheck.Font = new Font("Arial", 9.5f);

            loCheck.UseVisualStyleBackColor = true;
            loCheck.Name = tcName + tnNumero.ToString();

            // Positive numbers get a label: 99 gets "Último", otherwise explicit lcText wins, else
            // the generated name with its first letter upper-cased.
            if (tnNumero > 0)
            {
                if (tnNumero == 99)
                {
                    loCheck.AutoSize = true;
                    loCheck.Text = "Último";
                }
                else if (string.IsNullOrWhiteSpace(lcText) && !string.IsNullOrWhiteSpace(lcNumero))
                {
                    loCheck.Text = lcNumero.First().ToString().ToUpper() + lcNumero.Substring(1);
                }
                else
                {
                    loCheck.Text = lcText;
                }
            } else
            {
                // Zero is the select-all box, twice the normal width plus padding and margin; this
                // branch reads toSize.Value, so a size must be passed for number 0.
                loCheck.Size = new Size((toSize.Value.Width + loCheck.Padding.All + loCheck.Margin.All) * 2, toSize.Value.Height);
                loCheck.Text = "Seleccionar todos";
            }

            loCheck.Tag = tnNumero;

            //Comportamiento "Seleccionar todos" 
            if (toContenedor != null)
            {
                // The lambda captures loCheck and toContenedor so the handler knows which panel's
                // checkboxes to toggle.
                loCheck.CheckedChanged += (object a,EventArgs b) => { LoCheck_CheckedChanged(loCheck, toContenedor); };
            }

            return loCheck;
        }

        /// <summary>
        /// Acts only for the Tag 0 box, copying its state to every sibling with a non-zero Tag;
        /// checking or unchecking a sibling never changes the select-all box.
        /// </summary>
        private void LoCheck_CheckedChanged(object sender, ewFlowLayoutPanel toPanel)
        {
            ewcheckbox loCheck = (ewcheckbox)sender;
            bool llChecked    = loCheck.Checked;

            //Comportamiento "Seleccionar todos"
            if (loCheck != null && loCheck.Tag != null && (int)loCheck.Tag == 0)
            {
                toPanel.Controls.OfType<ewcheckbox>().Where(r => r.Tag != null && (int)r.Tag != 0).All(x => { x.Checked = llChecked; return true; });
            }
        }

        /// <summary>
        /// Switches on the sender's Name without looking at Checked, so it also runs for the radio
        /// being unchecked; unknown names fall back to the daily page.
        /// </summary>
        private void EwtabcontrolProgramacion_CheckedChanged(object sender, EventArgs e)
        {
            switch (((ewradiobutton)sender).Name)
            {
                case "ewrbSemanalmente":
                    ewtabcontrolProgramacion.SelectedTab = tabPageSemanalmente;
                    break;
                case "ewrbMensualmente":
                    ewtabcontrolProgramacion.SelectedTab = tabPageMensualmente;
                    break;
                case "ewrbDiariamente":
                default:
                    ewtabcontrolProgramacion.SelectedTab = tabPageDiariamente;
                    break;
            }
        }
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
          this.Close();
        }

        /// <summary>
        /// Closes the dialog whether or not generation succeeds; _lstFechas changes only when
        /// _ProcesarPlanificacionesAutomaticas returns true.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            if(loTarea == null)
            {
                loTarea = new PlanificacionPlantillasTarea();
            }

            // Only the date part is kept; the configuration already in loTarea is reused as last
            // written by CheckPlanificacion.
            loTarea._FechaIni = ewdateInicio.Value.Date;
            loTarea._FechaFin = ewdateFin.Value.Date;

            _Negocio.loTarea = loTarea;
            if (_Negocio._ProcesarPlanificacionesAutomaticas())
            {
                _lstFechas = loTarea._PlanificacionesGeneradas;
            }

            this.Close();
        }

        /// <summary>
        /// Sets tlCancel when the configuration fails validation, so the accept does not go ahead.
        /// </summary>
        private void _btAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (loTarea == null)
            {
                loTarea = new PlanificacionPlantillasTarea();
            }

            loTarea._FechaIni = ewdateInicio.Value.Date;
            loTarea._FechaFin = ewdateFin.Value.Date;
            if (!CheckPlanificacion(loTarea))
            {
                tlCancel = true;
            }
        }

        /// <summary>
        /// Rebuilds the XML from the current controls, stores it in the task, and shows the task's
        /// own error message when _CheckTarea rejects it.
        /// </summary>
        private bool CheckPlanificacion(PlanificacionPlantillasTarea loTarea)
        {
            XElement loConfig = _GetXmlConfiguracion();
            loTarea._Configuracion = loConfig.ToString();

            if (!loTarea._CheckTarea())
            {
                _MessageBox(loTarea._Error_Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Produces Config containing Periodicidad (one element per setting) and an empty Variables
        /// element.
        /// </summary>
        private XElement _GetXmlConfiguracion()
        {
            List<ewcheckbox> lstCheck;

            // FirstOrDefault returns null if no radio is checked, and the Name access below would
            // then throw.
            var loTipo = ewradiobuttonGroupCuando.Controls.OfType<ewradiobutton>().FirstOrDefault(r => r.Checked);
            List<XElement> lstVariable = new List<XElement>
                {
                    new XElement("fechainicio", ewdateInicio.Value.ToString()),
                    new XElement("fechafin", ewdateFin.Value.ToString()),
                    new XElement("tipoperiodicidad", loTipo.Name),
                    new XElement("diariamente_repetir", ewnupDias.Value.ToString()),
                    new XElement("semanalmente_repetir", ewnupSemanas.Value.ToString())
                };

            lstCheck = ewradiobuttonGroupSemanalmente.Controls.OfType<ewcheckbox>().Where(r => r.Checked).ToList();
            lstVariable.Add(new XElement("semanalmente_dias", _GetStringCheckBox(lstCheck)));

            lstCheck = ewrbMeses.Controls.OfType<ewcheckbox>().Where(r => r.Checked).ToList();
            lstVariable.Add(new XElement("mensualmente_meses", _GetStringCheckBox(lstCheck)));

            // The monthly mode is identified by the selected inner tab's Text, "Dias" or "El".
            lstVariable.Add(new XElement("mensualmente_tab", ewtabcontrolMensualmente.SelectedTab.Text));

            // Only the active monthly mode is filled; the other mode's elements are still written
            // empty so every key is always present.
            if (ewtabcontrolMensualmente.SelectedTab.Text == TipoPeriodicidadMensual.Dias.ToString())
            {
                lstCheck = ewrbDias.Controls.OfType<ewcheckbox>().Where(r => r.Checked).ToList();
                lstVariable.Add(new XElement("mensualmente_dias", _GetStringCheckBox(lstCheck)));
                lstVariable.Add(new XElement("mensualmente_el1", ""));
                lstVariable.Add(new XElement("mensualmente_el2", ""));
            }
            else
            {
                lstCheck = ewrbEl1.Controls.OfType<ewcheckbox>().Where(r => r.Checked).ToList();
                lstVariable.Add(new XElement("mensualmente_el1", _GetStringCheckBox(lstCheck)));

                lstCheck = ewrbEl2.Controls.OfType<ewcheckbox>().Where(r => r.Checked).ToList();
                lstVariable.Add(new XElement("mensualmente_el2", _GetStringCheckBox(lstCheck)));
                lstVariable.Add(new XElement("mensualmente_dias", ""));
            }


            List<XElement> lstDatosAdicionales = new List<XElement>() { };

            XElement loPeriodicidad = new XElement("Periodicidad", lstVariable);
            XElement loDatosAdicionales = new XElement("Variables", lstDatosAdicionales);

            return new XElement("Config", new object[] { loPeriodicidad, loDatosAdicionales });
        }

        private string _GetStringCheckBox(List<ewcheckbox> toList)
        {
            string lcResult = "";

            foreach (ewcheckbox item in toList)
            {
                if (item.Tag != null && (int)item.Tag != 0)
                {
                    if (!string.IsNullOrWhiteSpace(lcResult)) lcResult += ","; 
                    lcResult += item.Text;
                }
            }

            return lcResult;
        }

        /// <summary>
        /// On a rejected value the picker is reset to the period start, which raises ValueChanged
        /// again and is checked once more.
        /// </summary>
        private void ewdateInicio_ValueChanged(object sender, EventArgs e)
        {
          if (CanAcceptChange())
            return;
          // The period start is always inside the period, so this reset passes the first check
          // unless the end date lies before it.
          this.ewdateInicio.Value = this._PeriodoIni;
        }

        private void ewdateFin_ValueChanged(object sender, EventArgs e)
        {
          if (CanAcceptChange(2))
            return;
          this.ewdateFin.Value = this._PeriodoFin;
        }

        /// <summary>
        /// fecha 1 checks the start picker, any other value checks the end picker; each must lie
        /// within the period and keep start not after end. With a period of 01/01 to 31/12 and an
        /// end of 10/02, setting the start to 15/02 fails the second check and the start resets to
        /// 01/01.
        /// </summary>
        private bool CanAcceptChange(int fecha = 1)
        {
          if (fecha == 1)
          {
            // DateTime.Compare uses the full values, so time parts on the pickers take part in
            // these comparisons.
            if (DateTime.Compare(ewdateInicio.Value, this._PeriodoIni) < 0 || DateTime.Compare(ewdateInicio.Value, this._PeriodoFin) > 0)
            {
              FUNCTIONS._MessageBox("El rango de fechas ha de pertenecer al ejercicio activo. Modifique dicho rango.", "Atención");
              return false;
            }
            if (DateTime.Compare(this.ewdateInicio.Value, this.ewdateFin.Value) > 0)
            {
              FUNCTIONS._MessageBox("La fecha inicial no puede ser superior a la final. Modifique dicho rango.", "Atención");
              return false;
            }
          }
          else
          {
            if (DateTime.Compare(this.ewdateFin.Value, this._PeriodoFin) > 0 || DateTime.Compare(this.ewdateFin.Value, this._PeriodoIni) < 0)
            {
              FUNCTIONS._MessageBox("El rango de fechas ha de pertenecer al ejercicio activo. Modifique dicho rango.", "Atención");
              return false;
            }
            if (DateTime.Compare(ewdateFin.Value, ewdateInicio.Value) < 0)
            {
              FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la inicial. Modifique dicho rango.", "Atención");
              return false;
            }
          }
          return true;
        }

        /// <summary>
        /// Returns whether a picker's value lies in the active period, showing an exclamation
        /// message when it does not.
        /// </summary>
        private bool _ValidarFecha(ewdate txtFecha)
        {
            if (txtFecha.Value < _PeriodoIni || txtFecha.Value > _PeriodoFin)
            {
              this._MessageBox("El rango de fechas ha de pertenecer al ejercicio activo. Modifique dicho rango.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return false;
            }

            return true;
        }

        private void ewtablelayoutpanelPrincipal_Paint(object sender, PaintEventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the date pickers above, the periodicity radios on the left and the programming
        /// tab control on the right; the monthly page splits 40/60 between the months panel and the
        /// "Dias"/"El" tab control, and both repeat spinners range from 1 to 365 with 1 as default.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPlantillasGenerarPlanificaciones));
            this.ewtablelayoutpanelPrincipal = new ewtablelayoutpanel();
            this.ewPanelTituloProgramacion = new ewPanelTitulo();
            this.ewtablelayoutpanelSuperior = new ewtablelayoutpanel();
            this.ewpanelProgramacion = new ewpanel();
            this.ewdateFin = new ewdate();
            this.ewlabelFin = new ewlabel();
            this.ewdateInicio = new ewdate();
            this.ewlabelInicio = new ewlabel();
            this.ewradiobuttonGroupCuando = new ewradiobuttonGroup();
            this.ewrbDiariamente = new ewradiobutton();
            this.ewrbSemanalmente = new ewradiobutton();
            this.ewrbMensualmente = new ewradiobutton();
        
            this.ewtablelayoutpanelProgramacion = new ewtablelayoutpanel();
            this.ewtabcontrolProgramacion = new ewtabcontrol();
            this.tabPageDiariamente = new TabPage();
            this.ewlabelDiariamente1 = new ewlabel();
            this.ewnupDias = new ewnumericupdown();
            this.ewlabelDiariamente0 = new ewlabel();
            this.tabPageSemanalmente = new TabPage();
            this.ewradiobuttonGroupSemanalmente = new ewFlowLayoutPanel();

            this.ewlabelSem1 = new ewlabel();
            this.ewnupSemanas = new ewnumericupdown();
            this.ewlabelSem0 = new ewlabel();
            this.tabPageMensualmente = new TabPage();
            this.ewtablelayoutpanelMensualmente = new ewtablelayoutpanel();
            
            this.ewrbMeses = new ewFlowLayoutPanel();
            this.ewtabcontrolMensualmente = new ewtabcontrol();
            this.tabPageMDias = new TabPage();
            this.ewrbDias = new ewFlowLayoutPanel();
            this.tabPageMEl = new TabPage();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewpanel2 = new ewpanel();
            this.ewrbEl1 = new ewFlowLayoutPanel();
            this.ewrbEl2 = new ewFlowLayoutPanel();
            this.ewcombobox2 = new ewcombobox();
            this.ewcombobox3 = new ewcombobox();
            this.ewcombobox4 = new ewcombobox();
            this.ewradiobutton5 = new ewradiobutton();
            this.ewradiobutton6 = new ewradiobutton();
            this.ewcheckbox2 = new ewcheckbox();
            this.ewdateExpiracion = new ewdate();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelPrincipal.SuspendLayout();
            this.ewPanelTituloProgramacion._Panel.SuspendLayout();
            this.ewPanelTituloProgramacion.SuspendLayout();
            this.ewtablelayoutpanelSuperior.SuspendLayout();
            this.ewpanelProgramacion.SuspendLayout();
            this.ewradiobuttonGroupCuando.SuspendLayout();
            this.ewtablelayoutpanelProgramacion.SuspendLayout();
            this.ewtabcontrolProgramacion.SuspendLayout();
            this.tabPageDiariamente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupDias)).BeginInit();
            this.tabPageSemanalmente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupSemanas)).BeginInit();
            this.tabPageMensualmente.SuspendLayout();
            this.ewtablelayoutpanelMensualmente.SuspendLayout();
            this.ewtabcontrolMensualmente.SuspendLayout();
            this.tabPageMDias.SuspendLayout();
            this.tabPageMEl.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(729, 395);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(750, 400);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(604, 395);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewtablelayoutpanelPrincipal
            // 
            this.ewtablelayoutpanelPrincipal.ColumnCount = 1;
            this.ewtablelayoutpanelPrincipal.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPrincipal.Controls.Add(this.ewPanelTituloProgramacion, 0, 0);
            this.ewtablelayoutpanelPrincipal.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelPrincipal.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanelPrincipal.Location = new Point(6, 12);
            this.ewtablelayoutpanelPrincipal.Name = "ewtablelayoutpanelPrincipal";
            this.ewtablelayoutpanelPrincipal.Padding = new Padding(6, 0, 6, 0);
            this.ewtablelayoutpanelPrincipal.RowCount = 3;
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 97.97914F));
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 2.020855F));
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtablelayoutpanelPrincipal.Size = new Size(852, 441);
            this.ewtablelayoutpanelPrincipal.TabIndex = 1;

            // 
            // ewPanelTituloProgramacion
            // 
            // 
            // ewPanelTituloProgramacion._Panel
            // 
            this.ewPanelTituloProgramacion._Panel.AllowDrop = true;
            this.ewPanelTituloProgramacion._Panel.Controls.Add(this.ewtablelayoutpanelSuperior);
            this.ewPanelTituloProgramacion._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloProgramacion._Panel.Font = new Font("Arial", 9.5f);
            this.ewPanelTituloProgramacion._Panel.Location = new Point(0, 0);
            this.ewPanelTituloProgramacion._Panel.Margin = new Padding(0);
            this.ewPanelTituloProgramacion._Panel.Name = "_Panel";
            this.ewPanelTituloProgramacion._Panel.Size = new Size(840, 363);
            this.ewPanelTituloProgramacion._Panel.TabIndex = 1;
            this.ewPanelTituloProgramacion._Titulo = "Generar planificaciones periódicas";
            this.ewPanelTituloProgramacion.AllowDrop = true;
            this.ewPanelTituloProgramacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloProgramacion.Dock = DockStyle.Fill;
            this.ewPanelTituloProgramacion.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloProgramacion.Location = new Point(6, 0);
            this.ewPanelTituloProgramacion.Margin = new Padding(0);
            this.ewPanelTituloProgramacion.Name = "ewPanelTituloProgramacion";
            this.ewPanelTituloProgramacion.Size = new Size(840, 363);
            this.ewPanelTituloProgramacion.TabIndex = 0;
            // 
            // ewtablelayoutpanelSuperior
            // 
            this.ewtablelayoutpanelSuperior.ColumnCount = 2;
            this.ewtablelayoutpanelSuperior.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.ewtablelayoutpanelSuperior.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewpanelProgramacion, 0, 0);
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewradiobuttonGroupCuando, 1, 0);
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewtablelayoutpanelProgramacion, 1, 1);
            this.ewtablelayoutpanelSuperior.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelSuperior.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanelSuperior.Location = new Point(0, 0);
            this.ewtablelayoutpanelSuperior.Name = "ewtablelayoutpanelSuperior";
            this.ewtablelayoutpanelSuperior.RowCount = 2;
            this.ewtablelayoutpanelSuperior.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.ewtablelayoutpanelSuperior.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSuperior.Size = new Size(840, 363);
            this.ewtablelayoutpanelSuperior.TabIndex = 0;
            // 
            // ewpanelProgramacion
            // 
            this.ewtablelayoutpanelSuperior.SetColumnSpan(this.ewpanelProgramacion, 2);
            this.ewpanelProgramacion.Controls.Add(this.ewdateFin);
            this.ewpanelProgramacion.Controls.Add(this.ewlabelFin);
            this.ewpanelProgramacion.Controls.Add(this.ewdateInicio);
            this.ewpanelProgramacion.Controls.Add(this.ewlabelInicio);
            this.ewpanelProgramacion.Dock = DockStyle.Fill;
            this.ewpanelProgramacion.Font = new Font("Arial", 9.5f);
            this.ewpanelProgramacion.Location = new Point(3, 3);
            this.ewpanelProgramacion.Name = "ewpanelProgramacion";
            this.ewpanelProgramacion.Size = new Size(834, 52);
            this.ewpanelProgramacion.TabIndex = 2;
            // 
            // ewdateFin
            // 
            this.ewdateFin._ErrorValidation = false;
            this.ewdateFin._FechaFinIntervalo = new DateTime(0L);
            this.ewdateFin._FechaIniIntervalo = new DateTime(0L);
            this.ewdateFin._Intervalo_Ejercicio = false;
            this.ewdateFin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.ewdateFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFin.Font = new Font("Arial", 9.5f);
            this.ewdateFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFin.Location = new System.Drawing.Point(357, 27);
            this.ewdateFin.Name = "ewdateFin";
            this.ewdateFin.Size = new System.Drawing.Size(115, 22);
            this.ewdateFin.TabIndex = 6;
            // 
            // ewlabelFin
            // 
            this.ewlabelFin._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelFin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.ewlabelFin.AutoSize = true;
            this.ewlabelFin.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelFin.Location = new System.Drawing.Point(287, 30);
            this.ewlabelFin.Name = "ewlabelFin";
            this.ewlabelFin.Size = new System.Drawing.Size(62, 17);
            this.ewlabelFin.TabIndex = 5;
            this.ewlabelFin.Text = "Fecha fin:";
            // 
            // ewdateInicio
            // 
            this.ewdateInicio._ErrorValidation = false;
            this.ewdateInicio._FechaFinIntervalo = new DateTime(0L);
            this.ewdateInicio._FechaIniIntervalo = new DateTime(0L);
            this.ewdateInicio._Intervalo_Ejercicio = false;
            this.ewdateInicio.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.ewdateInicio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateInicio.Font = new Font("Arial", 9.4f);
            this.ewdateInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateInicio.Location = new System.Drawing.Point(91, 27);
            this.ewdateInicio.Name = "ewdateInicio";
            this.ewdateInicio.Size = new System.Drawing.Size(115, 22);
            this.ewdateInicio.TabIndex = 4;
            // 
            // ewlabelInicio
            // 
            this.ewlabelInicio._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelInicio.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.ewlabelInicio.AutoSize = true;
            this.ewlabelInicio.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelInicio.Location = new System.Drawing.Point(7, 30);
            this.ewlabelInicio.Name = "ewlabelInicio";
            this.ewlabelInicio.Size = new System.Drawing.Size(78, 17);
            this.ewlabelInicio.TabIndex = 3;
            this.ewlabelInicio.Text = "Fecha inicio:";
            // 
            // ewradiobuttonGroupCuando
            // 
            this.ewradiobuttonGroupCuando._DescripcionError = "";
            this.ewradiobuttonGroupCuando._DescripcionOpcional = null;
            this.ewradiobuttonGroupCuando._EditMode = false;
            this.ewradiobuttonGroupCuando._EsOpcionalConfigUser = false;
            this.ewradiobuttonGroupCuando._PermitirConfigUser = true;
            this.ewradiobuttonGroupCuando._Tooltip = "";
            this.ewradiobuttonGroupCuando._UsuarioPermiteConfigUser = false;
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbDiariamente);
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbSemanalmente);
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbMensualmente);
            this.ewradiobuttonGroupCuando.Dock = DockStyle.Fill;
            this.ewradiobuttonGroupCuando.Font = new Font("Arial", 9.5f);
            this.ewradiobuttonGroupCuando.Location = new System.Drawing.Point(3, 61);
            this.ewradiobuttonGroupCuando.Name = "ewradiobuttonGroupCuando";
            this.ewradiobuttonGroupCuando.Size = new System.Drawing.Size(169, 299);
            this.ewradiobuttonGroupCuando.TabIndex = 0;
            // 
            // ewrbDiariamente
            // 
            this.ewrbDiariamente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbDiariamente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbDiariamente.AutoSize = true;
            this.ewrbDiariamente.Checked = true;
            this.ewrbDiariamente.Font = new Font("Arial", 9.5f);
            this.ewrbDiariamente.Location = new System.Drawing.Point(28, 28);
            this.ewrbDiariamente.Name = "ewrbDiariamente";
            this.ewrbDiariamente.Size = new System.Drawing.Size(94, 20);
            this.ewrbDiariamente.TabIndex = 0;
            this.ewrbDiariamente.TabStop = true;
            this.ewrbDiariamente.Text = "Diariamente";
            this.ewrbDiariamente.UseVisualStyleBackColor = true;
            this.ewrbDiariamente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewrbSemanalmente
            // 
            this.ewrbSemanalmente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbSemanalmente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbSemanalmente.AutoSize = true;
            this.ewrbSemanalmente.Font = new Font("Arial", 9.5f);
            this.ewrbSemanalmente.Location = new System.Drawing.Point(28, 74);
            this.ewrbSemanalmente.Name = "ewrbSemanalmente";
            this.ewrbSemanalmente.Size = new System.Drawing.Size(112, 20);
            this.ewrbSemanalmente.TabIndex = 1;
            this.ewrbSemanalmente.Text = "Semanalmente";
            this.ewrbSemanalmente.UseVisualStyleBackColor = true;
            this.ewrbSemanalmente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewrbMensualmente
            // 
            this.ewrbMensualmente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrbMensualmente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrbMensualmente.AutoSize = true;
            this.ewrbMensualmente.Font = new Font("Arial", 9.5f);
            this.ewrbMensualmente.Location = new System.Drawing.Point(28, 120);
            this.ewrbMensualmente.Name = "ewrbMensualmente";
            this.ewrbMensualmente.Size = new System.Drawing.Size(110, 20);
            this.ewrbMensualmente.TabIndex = 2;
            this.ewrbMensualmente.Text = "Mensualmente";
            this.ewrbMensualmente.UseVisualStyleBackColor = true;
            this.ewrbMensualmente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewtablelayoutpanelProgramacion
            // 
            this.ewtablelayoutpanelProgramacion.ColumnCount = 1;
            this.ewtablelayoutpanelProgramacion.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelProgramacion.Controls.Add(this.ewtabcontrolProgramacion, 0, 0);
            this.ewtablelayoutpanelProgramacion.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelProgramacion.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanelProgramacion.Location = new Point(178, 61);
            this.ewtablelayoutpanelProgramacion.Name = "ewtablelayoutpanelProgramacion";
            this.ewtablelayoutpanelProgramacion.RowCount = 1;
            this.ewtablelayoutpanelProgramacion.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelProgramacion.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 299F));
            this.ewtablelayoutpanelProgramacion.Size = new Size(659, 299);
            this.ewtablelayoutpanelProgramacion.TabIndex = 1;
            // 
            // ewtabcontrolProgramacion
            // 
            this.ewtabcontrolProgramacion._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolProgramacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolProgramacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageDiariamente);
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageSemanalmente);
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageMensualmente);
            this.ewtabcontrolProgramacion.Dock = DockStyle.Fill;
            this.ewtabcontrolProgramacion.Font = new Font("Arial", 9.5f);
            this.ewtabcontrolProgramacion.Location = new Point(3, 3);
            this.ewtabcontrolProgramacion.Name = "ewtabcontrolProgramacion";
            this.ewtabcontrolProgramacion.SelectedIndex = 0;
            this.ewtabcontrolProgramacion.Size = new Size(653, 293);
            this.ewtabcontrolProgramacion.TabIndex = 0;
            this.ewtabcontrolProgramacion.TabStop = false;
            // 
            // tabPageDiariamente
            // 
            this.tabPageDiariamente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDiariamente.Controls.Add(this.ewlabelDiariamente1);
            this.tabPageDiariamente.Controls.Add(this.ewnupDias);
            this.tabPageDiariamente.Controls.Add(this.ewlabelDiariamente0);
            this.tabPageDiariamente.Location = new Point(4, 25);
            this.tabPageDiariamente.Name = "tabPageDiariamente";
            this.tabPageDiariamente.Padding = new Padding(3);
            this.tabPageDiariamente.Size = new Size(645, 264);
            this.tabPageDiariamente.TabIndex = 1;
            this.tabPageDiariamente.Text = "Diariamente";
            // 
            // ewlabelDiariamente1
            // 
            this.ewlabelDiariamente1._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelDiariamente1.AutoSize = true;
            this.ewlabelDiariamente1.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelDiariamente1.Location = new System.Drawing.Point(172, 21);
            this.ewlabelDiariamente1.Name = "ewlabelDiariamente1";
            this.ewlabelDiariamente1.Size = new System.Drawing.Size(32, 17);
            this.ewlabelDiariamente1.TabIndex = 2;
            this.ewlabelDiariamente1.Text = "días";
            // 
            // ewnupDias
            // 
            this.ewnupDias._DescripcionError = "";
            this.ewnupDias._DescripcionOpcional = null;
            this.ewnupDias._EditMode = false;
            this.ewnupDias._ErrorValidation = false;
            this.ewnupDias._EsOpcionalConfigUser = false;
            this.ewnupDias._PermitirConfigUser = true;
            this.ewnupDias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnupDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnupDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnupDias._ReadOnly = false;
            this.ewnupDias._SelectOnEntry = false;
            this.ewnupDias._Tooltip = "";
            this.ewnupDias._UsuarioPermiteConfigUser = false;
            this.ewnupDias.Font = new Font("Arial", 9.5f);
            this.ewnupDias.Location = new System.Drawing.Point(109, 18);
            this.ewnupDias.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ewnupDias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnupDias.Name = "ewnupDias";
            this.ewnupDias.Size = new System.Drawing.Size(57, 22);
            this.ewnupDias.TabIndex = 1;
            this.ewnupDias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabelDiariamente0
            // 
            this.ewlabelDiariamente0._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelDiariamente0.AutoSize = true;
            this.ewlabelDiariamente0.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelDiariamente0.Location = new System.Drawing.Point(17, 21);
            this.ewlabelDiariamente0.Name = "ewlabelDiariamente0";
            this.ewlabelDiariamente0.Size = new System.Drawing.Size(85, 17);
            this.ewlabelDiariamente0.TabIndex = 0;
            this.ewlabelDiariamente0.Text = "Repetir cada:";
            // 
            // tabPageSemanalmente
            // 
            this.tabPageSemanalmente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSemanalmente.Controls.Add(this.ewradiobuttonGroupSemanalmente);
            this.tabPageSemanalmente.Controls.Add(this.ewlabelSem1);
            this.tabPageSemanalmente.Controls.Add(this.ewnupSemanas);
            this.tabPageSemanalmente.Controls.Add(this.ewlabelSem0);
            this.tabPageSemanalmente.Location = new Point(4, 25);
            this.tabPageSemanalmente.Name = "tabPageSemanalmente";
            this.tabPageSemanalmente.Padding = new Padding(3);
            this.tabPageSemanalmente.Size = new Size(645, 264);
            this.tabPageSemanalmente.TabIndex = 2;
            this.tabPageSemanalmente.Text = "Semanalmente";
            // 
            // ewradiobuttonGroupSemanalmente
            // 
            this.ewradiobuttonGroupSemanalmente.AutoScroll = true;
            this.ewradiobuttonGroupSemanalmente.Location = new Point(20, 47);
            this.ewradiobuttonGroupSemanalmente.Name = "ewradiobuttonGroupSemanalmente";
            this.ewradiobuttonGroupSemanalmente.Size = new System.Drawing.Size(535, 98);
            this.ewradiobuttonGroupSemanalmente.TabIndex = 8;
            // 
            // ewlabelSem1
            // 
            this.ewlabelSem1._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelSem1.AutoSize = true;
            this.ewlabelSem1.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelSem1.Location = new System.Drawing.Point(172, 21);
            this.ewlabelSem1.Name = "ewlabelSem1";
            this.ewlabelSem1.Size = new System.Drawing.Size(80, 17);
            this.ewlabelSem1.TabIndex = 5;
            this.ewlabelSem1.Text = "semanas en:";
            // 
            // ewnupSemanas
            // 
            this.ewnupSemanas._DescripcionError = "";
            this.ewnupSemanas._DescripcionOpcional = null;
            this.ewnupSemanas._EditMode = false;
            this.ewnupSemanas._ErrorValidation = false;
            this.ewnupSemanas._EsOpcionalConfigUser = false;
            this.ewnupSemanas._PermitirConfigUser = true;
            this.ewnupSemanas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnupSemanas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnupSemanas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnupSemanas._ReadOnly = false;
            this.ewnupSemanas._SelectOnEntry = false;
            this.ewnupSemanas._Tooltip = "";
            this.ewnupSemanas._UsuarioPermiteConfigUser = false;
            this.ewnupSemanas.Font = new Font("Arial", 9.5f);
            this.ewnupSemanas.Location = new System.Drawing.Point(109, 18);
            this.ewnupSemanas.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ewnupSemanas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnupSemanas.Name = "ewnupSemanas";
            this.ewnupSemanas.Size = new System.Drawing.Size(57, 22);
            this.ewnupSemanas.TabIndex = 7;
            this.ewnupSemanas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabelSem0
            // 
            this.ewlabelSem0._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlabelSem0.AutoSize = true;
            this.ewlabelSem0.Font = new Font("Segoe UI", 9.5f);
            this.ewlabelSem0.Location = new System.Drawing.Point(17, 21);
            this.ewlabelSem0.Name = "ewlabelSem0";
            this.ewlabelSem0.Size = new System.Drawing.Size(85, 17);
            this.ewlabelSem0.TabIndex = 3;
            this.ewlabelSem0.Text = "Repetir cada:";
            // 
            // tabPageMensualmente
            // 
            this.tabPageMensualmente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMensualmente.Controls.Add(this.ewtablelayoutpanelMensualmente);
            this.tabPageMensualmente.Location = new Point(4, 25);
            this.tabPageMensualmente.Name = "tabPageMensualmente";
            this.tabPageMensualmente.Padding = new Padding(3);
            this.tabPageMensualmente.Size = new Size(645, 264);
            this.tabPageMensualmente.TabIndex = 3;
            this.tabPageMensualmente.Text = "Mensualmente";
            // 
            // ewtablelayoutpanelMensualmente
            // 
            this.ewtablelayoutpanelMensualmente.ColumnCount = 2;
            this.ewtablelayoutpanelMensualmente.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanelMensualmente.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));

            this.ewtablelayoutpanelMensualmente.Controls.Add(this.ewrbMeses, 0, 0);
            this.ewtablelayoutpanelMensualmente.Controls.Add(this.ewtabcontrolMensualmente, 1, 0);
            this.ewtablelayoutpanelMensualmente.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanelMensualmente.Location = new Point(6, 20);
            this.ewtablelayoutpanelMensualmente.Name = "ewtablelayoutpanelMensualmente";
            this.ewtablelayoutpanelMensualmente.RowCount = 1;
            this.ewtablelayoutpanelMensualmente.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMensualmente.Size = new Size(629, 173);
            this.ewtablelayoutpanelMensualmente.TabIndex = 3;
            // 
            // ewrbMeses
            // 
            this.ewrbMeses.AutoScroll = true;
            this.ewrbMeses.Dock = DockStyle.Fill;
            this.ewrbMeses.Location = new System.Drawing.Point(3, 3);
            this.ewrbMeses.Name = "ewrbMeses";
            this.ewrbMeses.Size = new System.Drawing.Size(245, 167);
            this.ewrbMeses.TabIndex = 1;
            // 
            // ewtabcontrolMensualmente
            // 
            this.ewtabcontrolMensualmente._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolMensualmente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolMensualmente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolMensualmente.Controls.Add(this.tabPageMDias);
            this.ewtabcontrolMensualmente.Controls.Add(this.tabPageMEl);
            this.ewtabcontrolMensualmente.Dock = DockStyle.Fill;
            this.ewtabcontrolMensualmente.Font = new Font("Arial", 9.5f);
            this.ewtabcontrolMensualmente.Location = new Point(254, 3);
            this.ewtabcontrolMensualmente.Name = "ewtabcontrolMensualmente";
            this.ewtabcontrolMensualmente.SelectedIndex = 0;
            this.ewtabcontrolMensualmente.Size = new Size(372, 167);
            this.ewtabcontrolMensualmente.TabIndex = 2;
            // 
            // tabPageMDias
            // 
            this.tabPageMDias.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMDias.Controls.Add(this.ewrbDias);
            this.tabPageMDias.Location = new Point(4, 25);
            this.tabPageMDias.Name = "tabPageMDias";
            this.tabPageMDias.Padding = new Padding(3);
            this.tabPageMDias.Size = new Size(364, 138);
            this.tabPageMDias.TabIndex = 0;
            this.tabPageMDias.Text = "Dias";
            // 
            // ewrbDias
            // 
            this.ewrbDias.AutoScroll = true;
            this.ewrbDias.Dock = DockStyle.Fill;
            this.ewrbDias.Location = new System.Drawing.Point(3, 3);
            this.ewrbDias.Name = "ewrbDias";
            this.ewrbDias.Size = new System.Drawing.Size(358, 132);
            this.ewrbDias.TabIndex = 0;
            // 
            // tabPageMEl
            // 
            this.tabPageMEl.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMEl.Controls.Add(this.ewtablelayoutpanel1);
            this.tabPageMEl.Location = new Point(4, 25);
            this.tabPageMEl.Name = "tabPageMEl";
            this.tabPageMEl.Padding = new Padding(3);
            this.tabPageMEl.Size = new Size(364, 138);
            this.tabPageMEl.TabIndex = 1;
            this.tabPageMEl.Text = "El";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewrbEl1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewrbEl2, 0, 2);
            this.ewtablelayoutpanel1.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanel1.Location = new Point(3, 15);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ewtablelayoutpanel1.Size = new Size(358, 127);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewpanel2
            // 
            this.ewpanel2.BackColor = System.Drawing.Color.Gray;
            this.ewpanel2.Dock = DockStyle.Fill;
            this.ewpanel2.Font = new Font("Arial", 9.5f);
            this.ewpanel2.Location = new Point(3, 53);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new Size(352, 1);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewrbEl1
            // 
            this.ewrbEl1.AutoScroll = true;
            this.ewrbEl1.Dock = DockStyle.Fill;
            this.ewrbEl1.Location = new System.Drawing.Point(3, 3);
            this.ewrbEl1.Name = "ewrbEl1";
            this.ewrbEl1.Size = new System.Drawing.Size(352, 44);
            this.ewrbEl1.TabIndex = 2;
            // 
            // ewrbEl2
            // 
            this.ewrbEl2.AutoScroll = true;
            this.ewrbEl2.Dock = DockStyle.Fill;
            this.ewrbEl2.Location = new System.Drawing.Point(3, 54);
            this.ewrbEl2.Name = "ewrbEl2";
            this.ewrbEl2.Size = new System.Drawing.Size(352, 70);
            this.ewrbEl2.TabIndex = 3;
            // 
            // ewcombobox2
            // 
            this.ewcombobox2._DescripcionError = "";
            this.ewcombobox2._DescripcionOpcional = null;
            this.ewcombobox2._EditMode = false;
            this.ewcombobox2._ErrorValidation = false;
            this.ewcombobox2._EsOpcionalConfigUser = false;
            this.ewcombobox2._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewcombobox2._PermitirConfigUser = true;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2._UsuarioPermiteConfigUser = false;
            this.ewcombobox2.Font = new Font("Arial", 9.5f);
            this.ewcombobox2.FormattingEnabled = true;
            this.ewcombobox2.Location = new System.Drawing.Point(73, 51);
            this.ewcombobox2.Name = "ewcombobox2";
            this.ewcombobox2.Size = new System.Drawing.Size(471, 24);
            this.ewcombobox2.TabIndex = 17;
            // 
            // ewcombobox3
            // 
            this.ewcombobox3._DescripcionError = "";
            this.ewcombobox3._DescripcionOpcional = null;
            this.ewcombobox3._EditMode = false;
            this.ewcombobox3._ErrorValidation = false;
            this.ewcombobox3._EsOpcionalConfigUser = false;
            this.ewcombobox3._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewcombobox3._PermitirConfigUser = true;
            this.ewcombobox3._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox3._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox3._UsuarioPermiteConfigUser = false;
            this.ewcombobox3.Font = new Font("Arial", 9.5f);
            this.ewcombobox3.FormattingEnabled = true;
            this.ewcombobox3.Location = new System.Drawing.Point(73, 84);
            this.ewcombobox3.Name = "ewcombobox3";
            this.ewcombobox3.Size = new System.Drawing.Size(229, 24);
            this.ewcombobox3.TabIndex = 19;
            // 
            // ewcombobox4
            // 
            this.ewcombobox4._DescripcionError = "";
            this.ewcombobox4._DescripcionOpcional = null;
            this.ewcombobox4._EditMode = false;
            this.ewcombobox4._ErrorValidation = false;
            this.ewcombobox4._EsOpcionalConfigUser = false;
            this.ewcombobox4._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewcombobox4._PermitirConfigUser = true;
            this.ewcombobox4._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox4._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox4._UsuarioPermiteConfigUser = false;
            this.ewcombobox4.Font = new Font("Arial", 9.5f);
            this.ewcombobox4.FormattingEnabled = true;
            this.ewcombobox4.Location = new System.Drawing.Point(315, 84);
            this.ewcombobox4.Name = "ewcombobox4";
            this.ewcombobox4.Size = new System.Drawing.Size(229, 24);
            this.ewcombobox4.TabIndex = 20;
            // 
            // ewradiobutton5
            // 
            this.ewradiobutton5._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton5._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton5.AutoSize = true;
            this.ewradiobutton5.Font = new Font("Arial", 9.5f);
            this.ewradiobutton5.Location = new System.Drawing.Point(20, 53);
            this.ewradiobutton5.Name = "ewradiobutton5";
            this.ewradiobutton5.Size = new System.Drawing.Size(56, 20);
            this.ewradiobutton5.TabIndex = 16;
            this.ewradiobutton5.TabStop = true;
            this.ewradiobutton5.Text = "Dias:";
            this.ewradiobutton5.UseVisualStyleBackColor = true;
            // 
            // ewradiobutton6
            // 
            this.ewradiobutton6._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton6._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton6.AutoSize = true;
            this.ewradiobutton6.Font = new Font("Arial", 9.5f);
            this.ewradiobutton6.Location = new System.Drawing.Point(20, 88);
            this.ewradiobutton6.Name = "ewradiobutton6";
            this.ewradiobutton6.Size = new System.Drawing.Size(42, 20);
            this.ewradiobutton6.TabIndex = 18;
            this.ewradiobutton6.TabStop = true;
            this.ewradiobutton6.Text = "El:";
            this.ewradiobutton6.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox2
            // 
            this.ewcheckbox2._DescripcionError = "";
            this.ewcheckbox2._DescripcionOpcional = null;
            this.ewcheckbox2._EditMode = false;
            this.ewcheckbox2._EsOpcionalConfigUser = false;
            this.ewcheckbox2._GuardarEnSettings = false;
            this.ewcheckbox2._OpcionConfiguracion = "";
            this.ewcheckbox2._PermitirConfigUser = true;
            this.ewcheckbox2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcheckbox2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcheckbox2._UsuarioPermiteConfigUser = false;
            this.ewcheckbox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ewcheckbox2.AutoSize = true;
            this.ewcheckbox2.Checked = true;
            this.ewcheckbox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckbox2.Font = new Font("Arial", 9.5f);
            this.ewcheckbox2.Location = new System.Drawing.Point(701, 3);
            this.ewcheckbox2.Name = "ewcheckbox2";
            this.ewcheckbox2.Size = new System.Drawing.Size(84, 20);
            this.ewcheckbox2.TabIndex = 5;
            this.ewcheckbox2.Text = "Habilitado";
            this.ewcheckbox2.UseVisualStyleBackColor = true;
            // 
            // ewdateExpiracion
            // 
            this.ewdateExpiracion._ErrorValidation = false;
            this.ewdateExpiracion._FechaFinIntervalo = new DateTime(0L);
            this.ewdateExpiracion._FechaIniIntervalo = new DateTime(0L);
            this.ewdateExpiracion._Intervalo_Ejercicio = false;
            this.ewdateExpiracion.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.ewdateExpiracion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateExpiracion.Font = new Font("Arial", 9.5f);
            this.ewdateExpiracion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateExpiracion.Location = new System.Drawing.Point(357, 27);
            this.ewdateExpiracion.Name = "ewdateExpiracion";
            this.ewdateExpiracion.Size = new System.Drawing.Size(115, 22);
            this.ewdateExpiracion.TabIndex = 6;
            // 
            // frmPlantillasGenerarPlanificaciones
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(864, 459);
            this.Controls.Add(this.ewtablelayoutpanelPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPlantillasGenerarPlanificaciones";
            this.Padding = new Padding(6, 12, 6, 6);
            this.Text = "Generar planificaciones";
            this.Controls.SetChildIndex(this.ewtablelayoutpanelPrincipal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelPrincipal.ResumeLayout(false);
            this.ewPanelTituloProgramacion._Panel.ResumeLayout(false);
            this.ewPanelTituloProgramacion.ResumeLayout(false);
            this.ewtablelayoutpanelSuperior.ResumeLayout(false);
            this.ewpanelProgramacion.ResumeLayout(false);
            this.ewpanelProgramacion.PerformLayout();
            this.ewradiobuttonGroupCuando.ResumeLayout(false);
            this.ewradiobuttonGroupCuando.PerformLayout();
            this.ewtablelayoutpanelProgramacion.ResumeLayout(false);
            this.ewtabcontrolProgramacion.ResumeLayout(false);
            this.tabPageDiariamente.ResumeLayout(false);
            this.tabPageDiariamente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupDias)).EndInit();
            this.tabPageSemanalmente.ResumeLayout(false);
            this.tabPageSemanalmente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupSemanas)).EndInit();
            this.tabPageMensualmente.ResumeLayout(false);
            this.ewtablelayoutpanelMensualmente.ResumeLayout(false);
            this.ewtabcontrolMensualmente.ResumeLayout(false);
            this.tabPageMDias.ResumeLayout(false);
            this.tabPageMEl.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
