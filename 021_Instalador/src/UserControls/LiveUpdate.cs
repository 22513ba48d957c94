/*
 * Lets the user choose automatic or manual updates and the times for checking, downloading and
 * installing them, reading and writing those settings through Params. _Cargar must run first: it
 * fills the mode list and the times from Params and attaches the time-change handlers. _CheckTime
 * copies the current mode and times back to Params. Changing the check time sets the download time
 * to what _GetNexHour returns for it, and changing the download time sets the install time the
 * same way.
 */
using System;
using Instalador.Clases;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class LiveUpdate : UserControl
    {
        private string _cModo = "";
        /// <summary>
        /// The time labels and boxes are enabled only when the mode is exactly "Automatic"; any
        /// other value, including empty, disables them.
        /// </summary>
        public string _Modo
        {
            set
            {
                _cModo = value;
                RevisarControles(_cModo == "Automatic");

            }
            get { return _cModo; }
        }
        public LiveUpdate()
        {
            InitializeComponent();
            ewLblTitulo.Text = "Configuración actualizaciones de " + Params._NombreProducto;
        }

        public void _Cargar()
        {
            // SortedDictionary orders by key, so "Automatic" is listed before "Manual".
            SortedDictionary<string, string> oDcc = new SortedDictionary<string, string>();
            oDcc.Add("Automatic", "Automático");
            oDcc.Add("Manual", "Manual");

            cmbTipoActua.DataSource = new BindingSource(oDcc, null);

            cmbTipoActua.DisplayMember = "Value";
            cmbTipoActua.ValueMember = "Key";
            // Setting SelectedValue raises SelectedValueChanged, which sets _Modo from the combo;
            // the next line then replaces it with the stored value unchanged.
            cmbTipoActua.SelectedValue = Params._UpdateModo == "Automatic" ? "Automatic" : "Manual";
            _Modo = Params._UpdateModo;

            txtHoraComproba._Hora = Params._UpdateCheckTime;
            txtHorasDescarga._Hora = Params._UpdateDownloadTime;
            txtHoraInstala._Hora = Params._UpdateInstallTime;

            // The handlers are attached after the initial times are assigned, so those assignments
            // reach no handler here.
            txtHoraComproba._Hora_Changed_Async += txtHoraComproba_Hora_Changed_Async;
            txtHorasDescarga._Hora_Changed_Async += txtHorasDescarga_Hora_Changed_Async;
        }

        public void _CheckTime()
        {
            // The single mode is written to all three mode settings.
            Params._UpdateModo = _Modo;
            Params._UpdateModoDownload = _Modo;
            Params._UpdateModoInstall = _Modo;
            Params._UpdateCheckTime = txtHoraComproba._Hora;
            Params._UpdateDownloadTime = txtHorasDescarga._Hora;
            Params._UpdateInstallTime = txtHoraInstala._Hora;
        }

        /// <summary>
        /// Reads the first two characters as the hour, e.g. "07:30" gives 7; shorter or non-numeric
        /// input throws.
        /// </summary>
        private int ObtenerHora(string tcHora)
        {
            tcHora = tcHora.Substring(0, 2);
            return Convert.ToInt16(tcHora);
        }

        private void RevisarControles(bool tlAuto)
        {
            lblComproba.Enabled = tlAuto;
            lblDescarga.Enabled = tlAuto;
            lblInstala.Enabled = tlAuto;
            txtHoraComproba.Enabled = tlAuto;
            txtHorasDescarga.Enabled = tlAuto;
            txtHoraInstala.Enabled = tlAuto;
        }
        private void txtHoraComproba_Hora_Changed_Async(string tcHora)
        {
            try
            {
                // Any exception here is caught and ignored, leaving the download time as it was.
                string lcHora = txtHoraComproba._GetNexHour(tcHora);
                if (!string.IsNullOrWhiteSpace(lcHora))
                {
                    txtHorasDescarga._Hora = lcHora;
                }
            }
            catch (Exception)
            {

            }
        }

        private void txtHorasDescarga_Hora_Changed_Async(string tcHora)
        {
            try
            {
                string lcHora = txtHorasDescarga._GetNexHour(tcHora);
                if (!string.IsNullOrWhiteSpace(lcHora))
                {
                    txtHoraInstala._Hora = lcHora;
                }
            }
            catch (Exception)
            {

            }
        }

        private void cmbTipoActua_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedItem is the dictionary entry bound through the BindingSource, so its Key is
            // "Automatic" or "Manual".
            _Modo = ((KeyValuePair<string, string>)cmbTipoActua.SelectedItem).Key;
        }
    }

}
