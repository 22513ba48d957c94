/*
 * Lets the user edit a company's pro-rata settings: whether the rule applies, its start date,
 * whether and when it is withdrawn, the regime type and the percentage. The constructor wires the
 * click handlers, stores the company being maintained and fills the regime combo; `_Binding` then
 * clears and rebinds every input to the company's `_Prorrata_*` properties, and
 * `_BloquearControles` sets which inputs are editable. The two checkbox handlers write the
 * company's properties directly and rebind the affected controls so they show the new values.
 * `_lReadOnly`, set by `_BloquearControles`, makes both handlers ignore clicks. `OnNext` lets
 * another component move focus to the withdrawal date.
 */
using brinoria.ewbase;
using brinoria.empresa.Forms;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContabilidadProrrata : PaginaManteBase, brinoria.interficies.ITabMante, IObserver<RealizarAccionEnPagina>
    {
        /// <summary>
        /// Written only by `_BloquearControles`. While true, both checkbox click handlers return at
        /// once, so a click cannot change the company.
        /// </summary>
        private bool _lReadOnly;

        /// <summary>
        /// Acts only on the "PonerFocoEnControl" action, and only when its value is the name of the
        /// withdrawal date control. Every other action or control name is ignored.
        /// </summary>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            switch (toRealizarAccionEnPagina._TipoAccion)
            {
                case "PonerFocoEnControl":
                    if ((string)toRealizarAccionEnPagina._Valores == "ewdateFechaBajaProrrata") ewdateFechaBajaProrrata.Focus();
                    break;

                default:
                    break;
            }
        }
        public void OnCompleted() { }
        public void OnError(Exception error)
        {
        }
        /// <summary>
        /// Casts the generic maintained object, so this page assumes `_ewMante` is an `Empresa`.
        /// `_ewMante` stays unset until the parameterised constructor runs.
        /// </summary>
        public brinoria.empresa.Empresa _oEmpresa { get { return (brinoria.empresa.Empresa)_ewMante; } }
        public string _Empresa { get { return _ewMante._Codigo; } }

        public EmpresaPaginaContabilidadProrrata()
        {
            InitializeComponent();
        }
        public EmpresaPaginaContabilidadProrrata(ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
        {
            this.InitializeComponent();
            // In the designer, only the layout is built: no handlers, company or combo data.
            if (!DesignMode)     //No se muestre en modo diseño
            {
                // Handlers are attached before `_ewMante` is assigned. They only read `_oEmpresa`
                // when a click fires, so the order is harmless.
                this.eventosControles();
                this._ewMante = toEmpresa;
                this._oForm = loForm;
                // The combo must have items before `_Binding` binds its `SelectedValue` or sets
                // `SelectedIndex` to 0.
                this.constructorVarios();
            }
        }

        private void constructorVarios()
        {
            preparaTipoRegimen();
        }

        protected override void eventosControles()
        {            
            this.ewchProrrataAplicar.Click += new System.EventHandler(ewchProrrataAplicar_Click);
            this.ewchProrrataBaja.Click += new System.EventHandler(ewchProrrataBaja_Click);
            this.ewbtnHistorico.Click += new System.EventHandler(ewbtnHistorico_Click);
        }

        private void ewbtnHistorico_Click(object sender, EventArgs e)
        {
            frmHistoPrcProrrata _frmConsultaProrrata = new frmHistoPrcProrrata(_oEmpresa);
            _frmConsultaProrrata._ShowDialog();
        }

        /// <summary>
        /// Shows each enum member's name and stores the member itself as the value. `ToList` yields
        /// `KeyValuePair` items, which is why the display and value members are "Key" and "Value".
        /// So `SelectedValue` holds a `ProrrataTipoRegimen` that binds straight to
        /// `_Prorrata_TipoRegimen`.
        /// </summary>
        private void preparaTipoRegimen()
        {
            Dictionary<string, brinoria.empresa.Empresa.ProrrataTipoRegimen> datosRegimen = new Dictionary<string, brinoria.empresa.Empresa.ProrrataTipoRegimen>();

            foreach (brinoria.empresa.Empresa.ProrrataTipoRegimen item in Enum.GetValues(typeof(brinoria.empresa.Empresa.ProrrataTipoRegimen)))
                datosRegimen.Add(Convert.ToString(item), item);

            this.ewcomboTipoRegimen.DisplayMember = "Key";
            this.ewcomboTipoRegimen.ValueMember = "Value";
            this.ewcomboTipoRegimen.DataSource = datosRegimen.ToList();
        }

        /// <summary>
        /// Checking starts the rule today and clears any withdrawal. Unchecking resets every
        /// pro-rata field, including the percentage to 0, and locks the dependent inputs. Each date
        /// control is rebound after its property changes, so the picker shows the value just
        /// written instead of its old one.
        /// </summary>
        private void ewchProrrataAplicar_Click(System.Object sender, System.EventArgs e)
        {
            if (_lReadOnly) return;

            ewcheckbox lewchProrrataAplicar = (ewcheckbox)sender;
            ewnumProrrataPrc._ReadOnly = !lewchProrrataAplicar.Checked;
            ewcomboTipoRegimen.Enabled = lewchProrrataAplicar.Checked;
            if (lewchProrrataAplicar.Checked)
            {
                _oEmpresa._Prorrata_Aplicar = true;
                _oEmpresa._Prorrata_Fini = DateTime.Today;
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaIniApliProrrata, _oEmpresa, "Value", "_Prorrata_Fini");
                this.ewdateFechaIniApliProrrata.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                // Once a start date exists, the start picker is not allowed to fall back to the
                // empty display format.
                this.ewdateFechaIniApliProrrata.AllowsFormatEmpty = false;
                _oEmpresa._Prorrata_Baja = false;
                _oEmpresa._Prorrata_Ffin = null;
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaBajaProrrata, _oEmpresa, "Value", "_Prorrata_Ffin");
                this.ewdateFechaBajaProrrata.SetCustomFormatEmpty();
                ewdateFechaIniApliProrrata.Enabled = true;
                ewchProrrataBaja.Enabled = true;
                ewnumProrrataPrc._ReadOnly = false;
                ewcomboTipoRegimen.Enabled = true;
            }
            else
            {
                _oEmpresa._Prorrata_Aplicar = false;
                _oEmpresa._Prorrata_Fini = null;
                _oEmpresa._Prorrata_Baja = false;
                _oEmpresa._Prorrata_Ffin = null;
                _oEmpresa._Prorrata_Prc = 0.0M;
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaIniApliProrrata, _oEmpresa, "Value", "_Prorrata_Fini");
                // Unchecking changes all four dependent properties, so all four controls are
                // rebound, not only the dates.
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewchProrrataBaja, _oEmpresa, "Checked", "_Prorrata_Baja");
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaBajaProrrata, _oEmpresa, "Value", "_Prorrata_Ffin");
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewnumProrrataPrc, _oEmpresa, "Value", "_Prorrata_Prc");
                this.ewdateFechaIniApliProrrata.SetCustomFormatEmpty();
                this.ewdateFechaBajaProrrata.SetCustomFormatEmpty();
                ewdateFechaIniApliProrrata.Enabled = false;
                ewchProrrataBaja.Enabled = false;
                ewdateFechaBajaProrrata.Enabled = false;
                ewnumProrrataPrc._ReadOnly = true;
                ewcomboTipoRegimen.Enabled = false;
            }
        }

        /// <summary>
        /// Checking sets the withdrawal date to today and enables the picker. Unchecking nulls the
        /// date, shows the picker empty and disables it.
        /// </summary>
        private void ewchProrrataBaja_Click(System.Object sender, System.EventArgs e)
        {
            if (_lReadOnly) return;

            ewcheckbox lewchProrrataBaja = (ewcheckbox)sender;
            ewdateFechaBajaProrrata.Enabled = lewchProrrataBaja.Checked;
            if (lewchProrrataBaja.Checked)
            {
                _oEmpresa._Prorrata_Baja = true;
                _oEmpresa._Prorrata_Ffin = DateTime.Today;
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaBajaProrrata, _oEmpresa, "Value", "_Prorrata_Ffin");
                this.ewdateFechaBajaProrrata.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);                
                ewdateFechaBajaProrrata.Enabled = true;
            }
            else
            {
                _oEmpresa._Prorrata_Baja = false;
                _oEmpresa._Prorrata_Ffin = null;
                this.bindearControlPropiedadMante((System.Windows.Forms.Control)this.ewdateFechaBajaProrrata, _oEmpresa, "Value", "_Prorrata_Ffin");
                this.ewdateFechaBajaProrrata.SetCustomFormatEmpty();
                ewdateFechaBajaProrrata.Enabled = false;
            }
        }

        /// <summary>
        /// A company whose `_Tipo` is "Consolidada" is always read-only, whatever the caller
        /// passes. When editable, each input's state follows the company. For example, with
        /// `_Prorrata_Aplicar` true, `_Prorrata_Fini` null and `_Prorrata_Baja` true, the start
        /// date is enabled, but the withdrawal checkbox and withdrawal date are both disabled.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            if (this._oEmpresa._Tipo == "Consolidada") llReadOnlyPaginas = true;
            this._lReadOnly = llReadOnlyPaginas;
            if (llReadOnlyPaginas)
            {
                this.ewchProrrataAplicar.Enabled = !llReadOnlyPaginas;
                this.ewdateFechaIniApliProrrata.Enabled = !llReadOnlyPaginas;
                this.ewchProrrataBaja.Enabled = !llReadOnlyPaginas;
                this.ewdateFechaBajaProrrata.Enabled = !llReadOnlyPaginas;
                this.ewcomboTipoRegimen.Enabled = !llReadOnlyPaginas;
                this.ewnumProrrataPrc._ReadOnly = llReadOnlyPaginas;
            }
            else
            {
                this.ewchProrrataAplicar.Enabled = true;
                this.ewdateFechaIniApliProrrata.Enabled = _oEmpresa._Prorrata_Aplicar;
                this.ewchProrrataBaja.Enabled = _oEmpresa._Prorrata_Aplicar && _oEmpresa._Prorrata_Fini.HasValue;
                this.ewdateFechaBajaProrrata.Enabled = _oEmpresa._Prorrata_Aplicar && _oEmpresa._Prorrata_Fini.HasValue ? _oEmpresa._Prorrata_Baja : false;
                this.ewcomboTipoRegimen.Enabled = _oEmpresa._Prorrata_Aplicar ? true : false;
                this.ewnumProrrataPrc._ReadOnly = !_oEmpresa._Prorrata_Aplicar ? true : false;
            }
        }

        public override void _Binding()
        {
            // Borrar los bindings de todos los controles de la página
            ewchProrrataAplicar.DataBindings.Clear();            
            ewdateFechaIniApliProrrata.DataBindings.Clear();
            ewchProrrataBaja.DataBindings.Clear();
            ewdateFechaBajaProrrata.DataBindings.Clear();
            ewcomboTipoRegimen.DataBindings.Clear();
            ewnumProrrataPrc.DataBindings.Clear();

            // A company with a blank code gets fixed default values and no bindings at all.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The display format is chosen before binding, so a null date shows as empty
                // rather than as a default date.
                if (_oEmpresa._Prorrata_Fini != null) ewdateFechaIniApliProrrata.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                else ewdateFechaIniApliProrrata.SetCustomFormatEmpty();
                if (_oEmpresa._Prorrata_Ffin != null) ewdateFechaBajaProrrata.SetCustomFormat(ewdatetimebase.TypeFormat.DATE); 
                else ewdateFechaBajaProrrata.SetCustomFormatEmpty();

                // The final true enables formatting, which the nullable dates and the enum-typed
                // combo value rely on for conversion.
                this.ewchProrrataAplicar.DataBindings.Add("Checked", _oEmpresa, "_Prorrata_Aplicar", true);
                this.ewdateFechaIniApliProrrata.DataBindings.Add("Value", _oEmpresa, "_Prorrata_Fini", true);
                if (_oEmpresa._Prorrata_Fini != null) this.ewdateFechaIniApliProrrata.AllowsFormatEmpty = false;
                this.ewchProrrataBaja.DataBindings.Add("Checked", _oEmpresa, "_Prorrata_Baja", true);
                this.ewdateFechaBajaProrrata.DataBindings.Add("Value", _oEmpresa, "_Prorrata_Ffin", true);
                // Bound through `_ewMante`, which is the same object as `_oEmpresa`.
                this.ewcomboTipoRegimen.DataBindings.Add("SelectedValue", _ewMante, "_Prorrata_TipoRegimen", true);
                // The decimal places come from the company's percentage mask. They are set before
                // the value is bound, so the bound value is shown with that precision.
                ewMascara loMask = new ewMascara(_oEmpresa._PicPorcent);
                this.ewnumProrrataPrc.DecimalPlaces = loMask._Num_Decimales;
                this.ewnumProrrataPrc.DataBindings.Add("Value", _oEmpresa, "_Prorrata_Prc", true);                
            }
            else
            {
                this.ewchProrrataAplicar.Checked = false;
                this.ewdateFechaIniApliProrrata.SetCustomFormatEmpty();
                this.ewchProrrataBaja.Checked = false;
                this.ewdateFechaBajaProrrata.SetCustomFormatEmpty();
                // Selects the first enum member. This relies on `preparaTipoRegimen` having filled
                // the combo already.
                this.ewcomboTipoRegimen.SelectedIndex = 0;                
                this.ewnumProrrataPrc.DecimalPlaces = 2;
                this.ewnumProrrataPrc.Value = 0.0M;
            }
        }

        /// <summary>
        /// Returns null for every data name, including "NmbreDatoConsultar".
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            if (tcNombreDato == "NmbreDatoConsultar") { }
            return null;
        }
    }
}
