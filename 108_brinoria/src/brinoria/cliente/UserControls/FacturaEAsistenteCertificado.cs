/*
 * Shows up to two panels, chosen by the constructor flags: a certificate picker that is filled
 * when the control loads, and a template code field. _SaveCertificado writes the chosen
 * certificate name and issuer to the company settings, but only when they differ from the stored
 * ones. _Plantilla follows the template code as the user changes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using System.Security.Cryptography.X509Certificates;
using brinoria.docsven;

namespace brinoria.cliente.UserControls
{
    public partial class FacturaEAsistenteCertificado : UserControl
    {
        private bool _oMostrarPlantilla;
        private bool _oMostrarCertificado;
        public string _Plantilla { get; private set; } = "";

        /// <summary>
        /// The flags are only stored here; OnLoad reads them to fill the combo and show or hide the
        /// panels.
        /// </summary>
        public FacturaEAsistenteCertificado(bool tbMostrarCertificado,
           bool tbMostrarPlantilla)
        {
            InitializeComponent();

            _oMostrarPlantilla = tbMostrarPlantilla;
            _oMostrarCertificado = tbMostrarCertificado;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_oMostrarCertificado)
            {
                X509Store lsStoreCerts = new X509Store();
                var lListaCertificados = FUNCTIONS._GetCertificatesList(lsStoreCerts);
                DataTable dt = FirmaElectronica._GetCertificatesTable(lListaCertificados);
                // The combo shows the "nombre_emi" column, but its value is the "nombre" column.
                this.cmbCertificados.ValueMember = "nombre";
                this.cmbCertificados.DisplayMember = "nombre_emi";

                this.cmbCertificados.DataSource = dt;
                // DropDownList blocks typed text, so SelectedItem is either a row of the table or
                // null.
                this.cmbCertificados.DropDownStyle = ComboBoxStyle.DropDownList;
            }
  
            ewPanelCertificado.Visible = _oMostrarCertificado;
            ewPanelPlantilla.Visible = _oMostrarPlantilla;
        }

        public bool _SaveCertificado()
        {
            // Stays true when no row is selected or the row matches the company's stored
            // certificate; only a failed save can make it false.
            bool lbSeguirEmision = true;
            if (cmbCertificados.SelectedItem is DataRowView selectedRow)
            {
                DataRow fila = selectedRow.Row;
                string nombreSeleccionado = Convert.ToString(fila["nombre"]);
                string emisorSeleccionado = Convert.ToString(fila["emisorcer"]);

                dynamic lNombreCertificadoFacturae = EW_GLOBAL._Empresa._NomCertFacturae;
                // Si el certificado seleccionado no coincide con el guardado en la empresa, se guarda el nuevo
                if (lNombreCertificadoFacturae != nombreSeleccionado || EW_GLOBAL._Empresa._NomEmisFacturae != emisorSeleccionado)
                {
                    EW_GLOBAL._Empresa._NomCertFacturae = nombreSeleccionado;
                    EW_GLOBAL._Empresa._NomEmisFacturae = emisorSeleccionado;
                    lbSeguirEmision = EW_GLOBAL._Empresa._SaveCertificado();
                }
            }

            return lbSeguirEmision;

        }

        private void ewtxtcodlabelFactElePlantilla__Codigo_Cambiado()
        {
            // _Plantilla stays "" until this event fires.
            this._Plantilla = ewtxtcodlabelFactElePlantilla._Codigo;
        }
    }
}
