// Written from its callers (the mass-printing dialogs of sales and purchase documents): the
// panel that chooses what to do with the printed documents. _Accion is 0 to print, 1 to send
// them by e-mail and 2 to export them to files of _TipoExportacion in _RutaExportacion, as the
// callers read it into the document print options.
using System;
using System.IO;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.formul.UserControls
{
    public partial class OpcionesImpresionMasivaAcciones : UserControl
    {
        public OpcionesImpresionMasivaAcciones()
        {
            InitializeComponent();
            ewcmbTipoExportacion.DataSource = Enum.GetValues(typeof(ewTiposExportacion));
            _ActualizarEstado();
        }

        #region Propiedades
        public int _Accion
        {
            get { return ewrbEmail.Checked ? 1 : (ewrbExportar.Checked ? 2 : 0); }
            set
            {
                ewrbImprimir.Checked = value != 1 && value != 2;
                ewrbEmail.Checked = value == 1;
                ewrbExportar.Checked = value == 2;
                _ActualizarEstado();
            }
        }

        public bool _Automatico
        {
            get { return ewchkAutomatico.Checked; }
            set { ewchkAutomatico.Checked = value; }
        }

        public bool _UnMailCliente
        {
            get { return ewchkUnMailCliente.Checked; }
            set { ewchkUnMailCliente.Checked = value; }
        }

        public bool _MarcarImpreso
        {
            get { return ewchkMarcarImpreso.Checked; }
            set { ewchkMarcarImpreso.Checked = value; }
        }

        public bool _MostrarMarcarImpreso
        {
            get { return ewchkMarcarImpreso.Visible; }
            set { ewchkMarcarImpreso.Visible = value; }
        }

        public ewTiposExportacion _TipoExportacion
        {
            get { return ewcmbTipoExportacion.SelectedItem == null ? ewTiposExportacion.PDF : (ewTiposExportacion)ewcmbTipoExportacion.SelectedItem; }
            set { ewcmbTipoExportacion.SelectedItem = value; }
        }

        public string _RutaExportacion
        {
            get { return ewtxtRuta.Text.Trim(); }
            set { ewtxtRuta.Text = value ?? ""; }
        }
        #endregion

        /// <summary>
        /// Exporting needs an existing folder to write the files to.
        /// </summary>
        public bool _Valida()
        {
            if (_Accion == 2 && (string.IsNullOrWhiteSpace(_RutaExportacion) || !Directory.Exists(_RutaExportacion)))
            {
                FUNCTIONS._MessageBox("Debe indicar una carpeta existente para exportar los documentos.", "Exportar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void _ActualizarEstado()
        {
            ewchkAutomatico.Enabled = ewchkUnMailCliente.Enabled = ewrbEmail.Checked;
            ewcmbTipoExportacion.Enabled = ewtxtRuta.Enabled = ewbtRuta.Enabled = ewrbExportar.Checked;
        }

        private void ewrbAccion_CheckedChanged(object sender, EventArgs e)
        {
            _ActualizarEstado();
        }

        private void ewbtRuta_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog loDialogo = new FolderBrowserDialog { SelectedPath = _RutaExportacion })
            {
                if (loDialogo.ShowDialog(this) == DialogResult.OK)
                {
                    _RutaExportacion = loDialogo.SelectedPath;
                }
            }
        }
    }
}
