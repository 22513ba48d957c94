/*
 * A drop-down list of certificates, built only when the program runs as an executable and not in
 * design mode, from FUNCTIONS._GetCertificatesList on a default X509Store. Each item's value is
 * the subject's simple name, and its text is that name followed by the issuer; choosing an item
 * stores the issuer name in _NombreEmisor.
 */
using brinoria.@global;
using brinoria.functions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class ewcomboCertificados : ewcombobox
    {
        /// <summary>
        /// Kept out of designer serialization; it is set only by the selection-changed handler.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _NombreEmisor;
        public ewcomboCertificados()
        {
            InitializeComponent();

            if (!DesignMode)
                BuscarCertificados();
        }

        private void BuscarCertificados()
        {
            // Outside the executable the combo gets no data source and stays empty.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            List<X509Certificate2> loLista = FUNCTIONS._GetCertificatesList(new X509Store());

            DataTable lodtLista = new DataTable();

            lodtLista.Columns.Add("id");
            lodtLista.Columns.Add("nombre");
            lodtLista.Columns.Add("emisor");
            lodtLista.Columns.Add("certificado");

            foreach (X509Certificate2 loCertificado in loLista)
            {
                X509Certificate2 loX509 = new X509Certificate2(loCertificado);

                // GetNameInfo reads the subject when its flag is false and the issuer when it is
                // true. The id and "certificado" columns both hold the subject name, so two
                // certificates with the same subject share one value.
                string lcId = loX509.GetNameInfo(X509NameType.SimpleName, false);
                string lcEmisor = loX509.GetNameInfo(X509NameType.SimpleName, true);
                string lcCertificadoNombre = $"{lcId} (Emisor: {lcEmisor})";

                lodtLista.Rows.Add(new object[] { lcId, lcCertificadoNombre, lcEmisor, lcId});
            }

            // ValueMember and DisplayMember are set before DataSource so the binding uses them.
            ValueMember = "id";
            DisplayMember = "nombre";
            DataSource = lodtLista;
            DropDownStyle = ComboBoxStyle.DropDownList;

            SelectedValueChanged += ewcomboCertificados_SelectedValueChanged;
        }

        private void ewcomboCertificados_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (SelectedItem != null)
            {
                // Each item is a DataRowView because the data source is a DataTable.
                var loDrOri = ((DataRowView)SelectedItem).Row;
                _NombreEmisor = System.Convert.ToString(loDrOri["emisor"]);
            }
        }
    }
}
