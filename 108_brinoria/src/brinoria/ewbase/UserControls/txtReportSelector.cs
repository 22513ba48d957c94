// Written from its callers (PrintTemplateSelector, the languages screen and the document
// screens that place it): no file of the first commit held this control.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Combo of the print templates (REPLAN) of one report type, read from the
    /// <see cref="ReportTemplatesBase"/> it is given. Its code is the template ID; "0" is the empty
    /// entry that _ValorVacio adds. With _ActualizarPredet the chosen template becomes the default
    /// one of its type in _ReportTemplates (saved by their owner).
    /// </summary>
    public class txtReportSelector : UserControl
    {
        public delegate void Delegar_Codigo_Cambiado();
        public event Delegar_Codigo_Cambiado _CodigoCambiado;

        private ewcombobox ewcombobox;
        private btMante btMante;
        private ReportTemplatesBase _oReportTemplates;
        private int _nTipoReport;
        private bool _lValorVacio;
        private bool _lRefrescando;
        private string _cCodigoTmp = "";

        public bool _ActualizarPredet { get; set; } = true;

        [System.ComponentModel.Browsable(false)]
        public ReportTemplatesBase _ReportTemplates
        {
            get { return _oReportTemplates; }
            set
            {
                _oReportTemplates = value;
                _Refresh(false);
            }
        }

        public int _TipoReport
        {
            get { return _nTipoReport; }
            set { _nTipoReport = value; }
        }

        public bool _ValorVacio
        {
            get { return _lValorVacio; }
            set { _lValorVacio = value; }
        }

        public bool _MostrarMante
        {
            get { return btMante.Visible; }
            set
            {
                btMante.Visible = value;
                ewcombobox.Width = this.ClientSize.Width - (value ? btMante.Width : 0);
            }
        }

        public string _Codigo
        {
            get
            {
                if (ewcombobox.SelectedValue == null)
                    return _cCodigoTmp;
                return Convert.ToString(ewcombobox.SelectedValue);
            }
            set
            {
                // Kept until the list is loaded, so a code set before _ReportTemplates is not lost.
                _cCodigoTmp = value ?? "";
                if (ewcombobox.DataSource != null)
                    ewcombobox.SelectedValue = _cCodigoTmp;
            }
        }

        public txtReportSelector()
        {
            ewcombobox = new ewcombobox();
            btMante = new btMante();
            this.SuspendLayout();
            ewcombobox.DropDownStyle = ComboBoxStyle.DropDownList;
            ewcombobox.Location = new Point(0, 0);
            ewcombobox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewcombobox.Width = 200;
            ewcombobox.SelectedIndexChanged += ewcombobox_SelectedIndexChanged;
            btMante.Size = new Size(25, 25);
            btMante.Location = new Point(ewcombobox.Width, 0);
            btMante.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btMante.Image = brinoria.images.Properties.Resources.maintenance_16;
            btMante._ShowDialog = true;
            btMante._Click_Before += btMante__Click_Before;
            btMante._Click_After += btMante__Click_After;
            this.Controls.Add(ewcombobox);
            this.Controls.Add(btMante);
            this.Size = new Size(ewcombobox.Width + btMante.Width, 26);
            this.ResumeLayout(false);
        }

        public ewcombobox _GetComboBox()
        {
            return ewcombobox;
        }

        /// <summary>
        /// The REPLAN row of the chosen template, or null.
        /// </summary>
        public DataRow _GetSelectedRow()
        {
            if (_oReportTemplates == null)
                return null;
            return _oReportTemplates._GetTemplate(_Codigo);
        }

        /// <summary>
        /// Reloads the templates of _TipoReport. With tlMantenerSeleccion the current template
        /// stays chosen while it is still listed; otherwise the type's default one is chosen
        /// (the stored default, or the user's last template when defaults are not being edited).
        /// </summary>
        public void _Refresh(bool tlMantenerSeleccion)
        {
            if (_oReportTemplates == null)
            {
                ewcombobox.DataSource = null;
                return;
            }

            string lcCodigo = _Codigo;
            DataTable ldtTemplates = _oReportTemplates._Templates(_nTipoReport);
            DataTable ldtLista = new DataTable();
            ldtLista.Columns.Add("ID", typeof(string));
            ldtLista.Columns.Add("NOMBRE", typeof(string));
            if (_lValorVacio)
                ldtLista.Rows.Add("0", "");
            foreach (DataRow loRow in ldtTemplates.Rows)
                ldtLista.Rows.Add(Convert.ToString(loRow["ID"]), Convert.ToString(loRow["NOMBRE"]).Trim());

            if (!tlMantenerSeleccion || ldtLista.Select("ID = '" + lcCodigo.Replace("'", "''") + "'").Length == 0)
                lcCodigo = _ActualizarPredet ? _oReportTemplates._GetPredet(_nTipoReport) : _oReportTemplates._GetTemplate(_nTipoReport);
            if (string.IsNullOrEmpty(lcCodigo) && _lValorVacio)
                lcCodigo = "0";

            _lRefrescando = true;
            ewcombobox.DataSource = null;
            ewcombobox.DisplayMember = "NOMBRE";
            ewcombobox.ValueMember = "ID";
            ewcombobox.DataSource = ldtLista;
            _lRefrescando = false;
            _Codigo = lcCodigo;
        }

        private void ewcombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lRefrescando)
                return;

            if (_ActualizarPredet && _oReportTemplates != null && _Codigo != "0")
                _oReportTemplates._SetPredet(_nTipoReport, _Codigo);

            _CodigoCambiado?.Invoke();
        }

        private void btMante__Click_Before(ref bool tlOk)
        {
            btMante._Form = "REPLAN";
            btMante._Codigo = _Codigo;
        }

        private void btMante__Click_After()
        {
            // The templates may have been created, changed or deleted.
            if (_oReportTemplates == null)
                return;
            _oReportTemplates._Refresh();
            _Refresh(true);
        }
    }
}
