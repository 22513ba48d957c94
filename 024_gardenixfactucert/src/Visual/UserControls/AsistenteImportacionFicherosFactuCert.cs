/*
 * Builds an import wizard whose steps are tabs of a borderless tab control. The steps are a first
 * step hosting a file-selection control supplied from outside, a certified-documents step, and a
 * sent-documents step that exists only when both FactuCert checks in TicketBaiVizcaya hold. Each
 * step is registered under a page name equal to a tab's Name, and tabs are selected by that
 * string. Before moving forward, the active step's control saves and validates. When a move fails,
 * the visible tab is set back to the wizard's active page.
 */
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class AsistenteImportacionFicherosFactuCert : MultiPagesWizard
    {
        public AsistenteImportacionFicherosFactuCertCertificados _DocCertif;
        /// <summary>
        /// Assigned only in the TicketBaiVizcaya branch of LoadIni, so it stays null otherwise.
        /// </summary>
        public AsistenteImportacionFicherosFactuCertCertificadosEnviados _DocEnviados;

        private System.ComponentModel.IContainer components;
        private ewtabcontrolNoBorder ewtabControlFicheros;
        private TabPage tabCore;
        private TabPage tabFactuCert;
        private TabPage tabFactuCertEnviados;

        public AsistenteImportacionFicherosFactuCert()
        {
            InitializeComponent();
            LoadIni();
        }

        /// <summary>
        /// Late-bound, so the argument must expose MinimumSize, Size, BackColor and Dock, and
        /// tabCore.Controls.Add must accept it; a mismatch fails only at run time.
        /// </summary>
        public void _SetUserControlFicherosCore(dynamic toControlCore)
        {
            toControlCore.MinimumSize = Size;
            toControlCore.Size = Size;
            toControlCore.BackColor = Color.White;
            toControlCore.Dock = DockStyle.Fill;
            tabCore.Controls.Add(toControlCore);
        }

        /// <summary>
        /// Must run after InitializeComponent, since it uses the tab pages created there. Size here
        /// is still the designer value of 604x553.
        /// </summary>
        private void LoadIni()
        {
            _DocCertif = new AsistenteImportacionFicherosFactuCertCertificados();
            _DocCertif.MinimumSize = Size;
            _DocCertif.Size = Size;
            _DocCertif.BackColor = Color.White;
            _DocCertif.Dock = DockStyle.Fill;
            _DocCertif.Padding = new Padding(0, 0, 0, 0);
            tabFactuCert.Controls.Add(_DocCertif);

            tabCore.BackColor = Color.White;
            tabFactuCert.BackColor = Color.White;

            // The order of the _AddPage calls sets the order of the steps.
            PaginaPasoWizard oPaginaPasoCore = new PaginaPasoWizard();
            oPaginaPasoCore._NombrePagina = "tabCore";
            oPaginaPasoCore._DescripcionPaso = "Selección de ficheros a importar";
            base._AddPage(oPaginaPasoCore);

            PaginaPasoWizard oPaginaPasoCert = new PaginaPasoWizard();
            oPaginaPasoCert._NombrePagina = "tabFactuCert";
            // The caption changes to "no enviados" when a separate page for sent documents
            // follows.
            oPaginaPasoCert._DescripcionPaso = !TicketBaiVizcaya() ? "Documentos certificados" : "Documentos certificados no enviados";
            base._AddPage(oPaginaPasoCert);

            // When this is false, tabFactuCertEnviados stays empty and no step names it.
            if (TicketBaiVizcaya())
            {
                _DocEnviados = new AsistenteImportacionFicherosFactuCertCertificadosEnviados();
                _DocEnviados.MinimumSize = Size;
                _DocEnviados.Size = Size;
                _DocEnviados.BackColor = Color.White;
                _DocEnviados.Dock = DockStyle.Fill;
                _DocEnviados.Padding = new Padding(0, 0, 0, 0);
                tabFactuCertEnviados.Controls.Add(_DocEnviados);

                tabFactuCertEnviados.BackColor = Color.White;

                PaginaPasoWizard oPaginaPasoCertEnviados = new PaginaPasoWizard();
                oPaginaPasoCertEnviados._NombrePagina = "tabFactuCertEnviados";
                oPaginaPasoCertEnviados._DescripcionPaso = "Documentos certificados enviados";
                base._AddPage(oPaginaPasoCertEnviados);
            }

            // Brings the tab control in line with the base class's active page once all pages are
            // registered.
            LoadPage(base._ActivePage._NombrePagina);
        }

        private bool TicketBaiVizcaya()
        {
            bool lSalir = false;
            if (Negocio.Clases.FunctionsFactuCert._SistemaTicketBai() && Negocio.Clases.FunctionsFactuCert._CertificacionVizcaya())
            {
                lSalir = true;
            }
            return lSalir;
        }

        private void LoadPage(string tcPagina)
        {
            // Looks the tab up by the Name given in InitializeComponent, which must match
            // _NombrePagina.
            ewtabControlFicheros.SelectedTab = ewtabControlFicheros.TabPages[tcPagina];
        }

        /// <summary>
        /// Steps other than the two document pages pass without validation. A failed save shows a
        /// warning and returns false, which stops the move.
        /// </summary>
        public override bool _BeforeNext()
        {
            bool lSalir = true;
            if (base._ActivePage._NombrePagina == "tabFactuCert")
            {
                lSalir = _DocCertif._Save();
                if (!lSalir)
                {
                    FUNCTIONS._MessageBox(_DocCertif._ErrorMessage, "Validaciones documentos certificados no enviados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else if (base._ActivePage._NombrePagina == "tabFactuCertEnviados")
            {
                // Reached only when the sent page exists, so _DocEnviados is set. It saves against
                // the certified-documents control.
                lSalir = _DocEnviados._Save(_DocCertif);
                if (!lSalir)
                {
                    FUNCTIONS._MessageBox(_DocEnviados._ErrorMessage, "Validaciones documentos certificados enviados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            return lSalir;
        }

        /// <summary>
        /// On failure, reselects the tab of the active page so the display matches the wizard
        /// state.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(base._ActivePage._NombrePagina);
            }
        }

        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(base._ActivePage._NombrePagina);
            }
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
        /// The tab Names here are the keys that LoadPage and the wizard page names rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtabControlFicheros = new ewtabcontrolNoBorder();
            this.tabCore = new TabPage();
            this.tabFactuCert = new TabPage();
            this.tabFactuCertEnviados = new TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewtabControlFicheros.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabControlFicheros);
            this.ewPanelContent.Size = new Size(604, 513);
            // 
            // ewtabControlFicheros
            // 
            this.ewtabControlFicheros._NavegacionTeclasEspeciales = false;
            this.ewtabControlFicheros._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtabControlFicheros._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtabControlFicheros.Controls.Add(this.tabCore);
            this.ewtabControlFicheros.Controls.Add(this.tabFactuCert);
            this.ewtabControlFicheros.Controls.Add(this.tabFactuCertEnviados);
            this.ewtabControlFicheros.Dock = DockStyle.Fill;
            this.ewtabControlFicheros.Font = new Font("Segoe UI", 9.5F);
            this.ewtabControlFicheros.Location = new Point(0, 0);
            this.ewtabControlFicheros.Multiline = true;
            this.ewtabControlFicheros.Name = "ewtabControlFicheros";
            this.ewtabControlFicheros.SelectedIndex = 0;
            this.ewtabControlFicheros.Size = new Size(604, 513);
            this.ewtabControlFicheros.TabIndex = 0;
            // 
            // tabCore
            // 
            this.tabCore.BackColor = SystemColors.Control;
            this.tabCore.Location = new Point(4, 46);
            this.tabCore.Name = "tabCore";
            this.tabCore.Padding = new Padding(3);
            this.tabCore.Size = new Size(596, 463);
            this.tabCore.TabIndex = 0;
            this.tabCore.Text = "Selección de ficheros a importar";
            // 
            // tabFactuCert
            // 
            this.tabFactuCert.BackColor = SystemColors.Control;
            this.tabFactuCert.Location = new Point(4, 25);
            this.tabFactuCert.Name = "tabFactuCert";
            this.tabFactuCert.Padding = new Padding(3);
            this.tabFactuCert.Size = new Size(596, 484);
            this.tabFactuCert.TabIndex = 1;
            this.tabFactuCert.Text = "Documentos certificados";
            // 
            // tabFactuCertEnviados
            // 
            this.tabFactuCertEnviados.BackColor = SystemColors.Control;
            this.tabFactuCertEnviados.Location = new Point(4, 46);
            this.tabFactuCertEnviados.Margin = new Padding(10);
            this.tabFactuCertEnviados.Name = "tabFactuCertEnviados";
            this.tabFactuCertEnviados.Padding = new Padding(3);
            this.tabFactuCertEnviados.Size = new Size(596, 463);
            this.tabFactuCertEnviados.TabIndex = 2;
            this.tabFactuCertEnviados.Text = "Documentos certificados enviados";
            // 
            // AsistenteImportacionFicherosFactuCert
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "AsistenteImportacionFicherosFactuCert";
            this.Size = new Size(604, 553);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabControlFicheros.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
