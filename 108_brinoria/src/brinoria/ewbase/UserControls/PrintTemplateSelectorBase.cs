/*
 * Pairs a language picker with a report template picker. Subclasses supply the template list
 * through the two _GetReportTemplates overloads, and the language-less overload is used when no
 * language is set. On load, the template selector is filled for the current company, and selector
 * changes are wired both to _CodigoCambiado and to OnConfigUserValueChanged. Language changes
 * reload the templates and also raise OnConfigUserValueChanged. _SetDefaultValues sets both
 * pickers while _bNoLanzarEventos holds back the control's own change events, and the user-option
 * methods save and restore the pair as "language|template".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.formul;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.ewbase.UserControls
{
    public abstract partial class PrintTemplateSelectorBase : UserControl, IConfigUserOption
    {
        private const int WM_NCPAINT = 0x0085;
        public delegate void Delegar_Codigo_Cambiado();
        public delegate void Delegar_CodigoIdioma_Cambiado();
        public event Delegar_Codigo_Cambiado _CodigoCambiado;
        public event Delegar_CodigoIdioma_Cambiado _CodigoIdiomaCambiado;

        public abstract ReportTemplatesBase _GetReportTemplates(String tcCodigoEmpresa);
        public abstract ReportTemplatesBase _GetReportTemplates(String tcCodigoEmpresa, String tcCodigoIdioma);

        private String _cTooltip = "";
        /// <summary>
        /// True only inside _SetDefaultValues, so that programmatic changes raise neither
        /// _CodigoCambiado nor _CodigoIdiomaCambiado; OnConfigUserValueChanged is not gated by it.
        /// </summary>
        private Boolean _bNoLanzarEventos = false;
        private Boolean _bPermitirConfigUser = true;
        private String _cDescripcionError = "";
        private Boolean _bEditMode = false;

        [System.ComponentModel.Browsable(false)]
        public String _Codigo
        {
            get
            {
                // "0" is the code _SetDefaultValues gives the empty choice when _ValorVacio is on,
                // so it is reported here as an empty string.
                if (txtReportSelector1._Codigo == "0") return string.Empty;
                return txtReportSelector1._Codigo;
            }
        }

        public String _CodigoIdioma
        {
            get
            {
                return txtIdioma._Codigo;
            }
            set
            {
                txtIdioma._Codigo = value;
            }
        }

        public Boolean _ValorVacio
        {
            get
            {
                return txtReportSelector1._ValorVacio;
            }
            set
            {
                txtReportSelector1._ValorVacio = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Int32 _TiposReport
        {
            get
            {
                return txtReportSelector1._TipoReport;
            }
            set
            {
                // The selector is refreshed only when the type really changes, so assigning the
                // same type again does not reload it.
                if (txtReportSelector1._TipoReport != value)
                {
                    txtReportSelector1._TipoReport = value;
                    txtReportSelector1._Refresh(false);
                }
            }
        }

        public string _ToolTip
        {
            get { return _cTooltip; }
            set
            {
                _cTooltip = value;
                // A null or empty value is stored but applies nothing, so tooltips set earlier
                // stay in place. A non-empty value goes to every child and both inner combo boxes,
                // so hovering anywhere shows it.
                if (!string.IsNullOrEmpty(_cTooltip))
                {
                    ewToolTip1.SetToolTip(this, value);
                    ewToolTip1.SetToolTip(txtReportSelector1, value);
                    ewToolTip1.SetToolTip(ewlabel1, value);
                    ewToolTip1.SetToolTip(ewlabel2, value);
                    ewToolTip1.SetToolTip(txtIdioma, value);
                    ewToolTip1.SetToolTip(txtIdioma._GetComboBox(), value);
                    ewToolTip1.SetToolTip(txtReportSelector1._GetComboBox(), value);
                }
            }
        }

        public Boolean _EsOpcionalConfigUser { get; set; }

        public Boolean _UsuarioPermiteConfigUser { get; set; }

        public Boolean _PermitirConfigUser
        {
            get { return _bPermitirConfigUser; }
            set { _bPermitirConfigUser = value; }
        }

        public string _DescripcionError
        {
            get { return _cDescripcionError; }
            set { _cDescripcionError = value; }
        }

        public string _DescripcionOpcional { get; set; } = "";

        public bool _EditMode
        {
            get
            {
                return _bEditMode;
            }
            set
            {
                _bEditMode = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paints first; then, on each non-client paint while _EditMode is true, edit
            // mode is pushed to both inner combo boxes. Setting _EditMode back to false does not
            // reset them here.
            base.WndProc(ref m);

            // If the Non-Client Area is being painted...
            if (m.Msg == WM_NCPAINT && _EditMode)
            {
                txtIdioma._GetComboBox()._EditMode = true;
                txtReportSelector1._GetComboBox()._EditMode = true;
            }
        }

        public void _SetDefaultValues(String tcCodigoIdioma, Int32 tnCodigoTemplate)
        {
            // Si estamos en formato ticket, se usan las plantillas de ticket
            Form loForm = FindForm();
            // When the host FormBase has a checked control named "chFormatoTicket", ticket
            // templates are selected before the template code is checked, because _ExistTemplate
            // checks against _TiposReport.
            if (loForm != null && loForm is FormBase)
            {
                Control loCheckTicket = ((FormBase)loForm)._FindControl("chFormatoTicket");
                if (loCheckTicket != null && ((ewcheckbox)loCheckTicket).Checked)
                {
                    _TiposReport = (Int32)brinoria.enumerations.TiposReport.Ticket;
                }
            }

            // Setting the language first lets its change handler reload the template list before
            // the template code below is checked against it. The flag keeps that change from
            // raising _CodigoIdiomaCambiado.
            _bNoLanzarEventos = true;
            txtIdioma._Codigo = tcCodigoIdioma;
            // With _ValorVacio true and template 0, "0" (the empty choice) is selected. A template
            // 5 that exists for the current type selects "5". Template 0 without _ValorVacio, or
            // an unknown number, leaves the current selection as it is.
            if (this._ValorVacio && tnCodigoTemplate == 0)
            {
                txtReportSelector1._Codigo = "0";
            }
            else
            {
                if (tnCodigoTemplate > 0 && txtReportSelector1._ReportTemplates._ExistTemplate(this._TiposReport, tnCodigoTemplate))
                {
                    txtReportSelector1._Codigo = Convert.ToString(tnCodigoTemplate);
                }
            }
            _bNoLanzarEventos = false;
        }

        public PrintTemplateSelectorBase()
        {
            InitializeComponent();
        }

        public void HideIdioma()
        {
            txtIdioma.Visible = ewlabel1.Visible = false;
        }

        protected void txtIdioma__Codigo_Cambiado()
        {
            // An empty language loads templates for the company alone. The load handler instead
            // takes the company from the "wc_empresa" variable.
            if (string.IsNullOrEmpty(txtIdioma._Codigo))
            {
                txtReportSelector1._ReportTemplates = _GetReportTemplates(EW_GLOBAL._Empresa._Codigo);
            }
            else
            {
                txtReportSelector1._ReportTemplates = _GetReportTemplates(EW_GLOBAL._Empresa._Codigo, txtIdioma._Codigo);
            }
            if (_CodigoIdiomaCambiado != null && !_bNoLanzarEventos)
            {
                _CodigoIdiomaCambiado();
            }
        }

        private void _Refresh()
        {
            txtReportSelector1._Refresh(true);
        }

        protected void PrintTemplateSelector_Load(Object sender, EventArgs e)
        {
            // txtIdioma already has txtIdioma__Codigo_Cambiado from the designer; this adds a
            // handler that also raises OnConfigUserValueChanged. The selector gets two handlers:
            // one forwards _CodigoCambiado (gated by the flag) and the other raises
            // OnConfigUserValueChanged (not gated).
            txtIdioma._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(PrintTemplate__CodigoCambiado);
            this.txtReportSelector1._ReportTemplates = this._GetReportTemplates(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            this.txtReportSelector1._CodigoCambiado += new txtReportSelector.Delegar_Codigo_Cambiado(this.txtReportSelector1__CodigoCambiado);
            this.txtReportSelector1._CodigoCambiado += new txtReportSelector.Delegar_Codigo_Cambiado(this.PrintTemplate__CodigoCambiado);
            this.txtReportSelector1._ActualizarPredet = false;
        }

        private void PrintTemplate__CodigoCambiado()
        {
            OnConfigUserValueChanged?.Invoke(this, new EventArgs());
        }

        public String _GetReportFileName()
        {
            // Gives the FICHERO column of the selected template row, or an empty string when no
            // row is selected.
            DataRow loRow = this.txtReportSelector1._GetSelectedRow();

            if (loRow != null)
            {
                return Convert.ToString(loRow["FICHERO"]);
            }
            else
            {
                return string.Empty;
            }
        }

        private void txtReportSelector1__CodigoCambiado()
        {
            if (_CodigoCambiado != null && !_bNoLanzarEventos)
            {
                _CodigoCambiado();
            }
        }

        public object _GetValueUserOption()
        {
            // Example: language "es" with template 3 gives "es|3"; with the empty choice (code
            // "0") it gives "es|".
            return $"{_CodigoIdioma}|{_Codigo}";
        }

        public void _SetValueUserOption(object toValor)
        {
            if (toValor is string)
            {

                int lnReportTemplate = 0;
                string lcCulture;
                // Example: "es|3" splits into ["es","3"] and applies language es with template 3.
                // "es|" or "es|x" gives template 0. A string without '|' leaves the control
                // unchanged, and so does a value that is not a string.
                string[] lcValors = Convert.ToString(toValor).Split('|');
                if (lcValors.Length > 1)
                {
                    lcCulture = lcValors[0];
                    lnReportTemplate = int.TryParse(lcValors[1], out lnReportTemplate) ? lnReportTemplate : 0;
                    _SetDefaultValues(lcCulture, lnReportTemplate);
                }
            }
        }

        public event EventHandler OnConfigUserValueChanged;
    }
}
