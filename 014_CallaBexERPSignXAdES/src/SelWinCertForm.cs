using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SBX509;

namespace CallaBex.ERP.SignXAdES
{
    /// <summary>
    /// Lets the user pick a certificate with a private key from a Windows store: "MY" the
    /// user's, "SPC" the machine's, "ROOT" the trusted roots.
    /// </summary>
    public class SelWinCertForm : Form
    {
        private readonly ListBox listCertificates = new ListBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly List<X509Certificate2> _certificates = new List<X509Certificate2>();

        public SelWinCertForm()
        {
            Text = "Seleccionar certificado";
            Width = 480;
            Height = 320;
            StartPosition = FormStartPosition.CenterScreen;

            listCertificates.Dock = DockStyle.Top;
            listCertificates.Height = 230;
            listCertificates.DoubleClick += (sender, e) => buttonOK.PerformClick();

            buttonOK.Text = "Aceptar";
            buttonOK.SetBounds(290, 245, 80, 25);
            buttonOK.Click += ButtonOK_Click;

            buttonCancel.Text = "Cancelar";
            buttonCancel.SetBounds(380, 245, 80, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(listCertificates);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string CertificateStore { get; set; }

        /// <summary>
        /// The chosen certificate, or null until one is accepted.
        /// </summary>
        public TElX509Certificate Certificate { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            X509Store store;
            switch (CertificateStore)
            {
                case "SPC":
                    store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    break;
                case "ROOT":
                    store = new X509Store(StoreName.Root);
                    break;
                default:
                    store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    break;
            }
            try
            {
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (certificate.HasPrivateKey)
                    {
                        _certificates.Add(certificate);
                        listCertificates.Items.Add(string.Format("{0} ({1:dd/MM/yyyy})", certificate.GetNameInfo(X509NameType.SimpleName, false), certificate.NotAfter));
                    }
                }
            }
            finally
            {
                store.Close();
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (listCertificates.SelectedIndex < 0)
                return;

            Certificate = new TElX509Certificate();
            Certificate.FromX509Certificate2(_certificates[listCertificates.SelectedIndex]);
            DialogResult = DialogResult.OK;
        }
    }
}
