/*
 * Fills a page of titled sections, each with a caption line and small icons that open help pages
 * or related tools. The constructor runs the designer layout first and then sets the icon images
 * and disables the caption links. Last, it trims the page when the accounting-only condition
 * holds. Icon clicks either open a help address picked by the control's name or launch a users,
 * migration or import screen. The checkbox state is copied into a public field.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    public partial class EmpresaAsistenteFinalizar : UserControl
    {
        #region Constructor

        public EmpresaAsistenteFinalizar()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it sets images on the designer's controls
            // and moves them relative to their designer positions.
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // A null variable converts to 0, which leaves the condition to the solution check
            // alone; a non-numeric value would make Convert.ToInt32 throw here.
            Int32 wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            _lSoloContabilidad = ((EW_GLOBAL._Solucion == 1) || (wn_AsesorContable > 0)); // edition 1: accounting only

            imgInfoCentro.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgCentroUsuarios.Image = brinoria.images.Properties.Resources.mant_edit_16;
            imgInfoOffice.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgInfoEscritorio.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgInfoDocumentos.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgInfoListados.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgInfoMigrar.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgMigrar.Image = brinoria.images.Properties.Resources.mant_edit_16;
            imgInfoExcel.Image = brinoria.images.Properties.Resources.WizardInfo;
            imgExcel.Image = brinoria.images.Properties.Resources.mant_edit_16;

            // A zero-length LinkArea leaves no clickable text, so each caption shows as plain text
            // and only the icons beside it react to clicks.
            linkLabelOffice365.LinkArea = new LinkArea(0, 0);
            linkLabelImportacion.LinkArea = new LinkArea(0, 0);
            linkLabelEscritorio.LinkArea = new LinkArea(0, 0);
            linkLabelUsuarios.LinkArea = new LinkArea(0, 0);
            linkLabelImpresion.LinkArea = new LinkArea(0, 0);
            linkLabelListados.LinkArea = new LinkArea(0, 0);
            linkLabelMigracion.LinkArea = new LinkArea(0, 0);

            RevisarOpcionesSoloConta();
        }

        /// <summary>
        /// Hides the connect and customise sections along with every info icon, leaving the users
        /// edit icon and the migrate and import edit icons. It then lifts the lower block by a
        /// fixed amount.
        /// </summary>
        private void RevisarOpcionesSoloConta()
        {
            if (!_lSoloContabilidad)
            {
                return;
            }

            ewPanelTituloConecta.Visible = false;
            linkLabelOffice365.Visible = false;
            imgInfoOffice.Visible = false;

            ewPanelTituloPersonaliza.Visible = false;
            linkLabelEscritorio.Visible = false;
            linkLabelImpresion.Visible = false;
            linkLabelListados.Visible = false;
            imgInfoEscritorio.Visible = false;
            imgInfoDocumentos.Visible = false;
            imgInfoListados.Visible = false;
            imgInfoCentro.Visible = false;
            imgInfoExcel.Visible = false;
            imgInfoMigrar.Visible = false;
            
            // Lifts the lower block into the space freed by the hidden sections. For example, the
            // migrate title moves from Top 251 to 51 and the import caption from 310 to 110. The
            // offset is applied once, so calling this method again would shift the block further.
            Int32 nAltura = 200;
           

            ewPanelTituloMigrar.Top -= nAltura;
            linkLabelMigracion.Top -= nAltura;
            linkLabelImportacion.Top -= nAltura;
            imgMigrar.Top -= nAltura;
            imgExcel.Top -= nAltura;
           
        }
        #endregion

        #region Eventos

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens whatever string the clicked link carries through the shell.
            Process.Start(e.Link.LinkData.ToString());
        }

        private void chkConfigAvanzado_CheckedChanged(object sender, EventArgs e)
        {
            // Stays false until the box is ticked and follows every later toggle.
            this._ConfiguracionAvanzada = this.chkConfigAvanzado.Checked;
        }

        private void imgInfo_Click(object sender, EventArgs e)
        {
            String sURL = "";
            // Senders of any other type are ignored.
            if (sender is ewpicturebox)
            {
                // Dispatch depends on the designer Name strings. A renamed control falls through,
                // leaves sURL empty, and nothing is opened.
                switch (((ewpicturebox)sender).Name.Trim())
                {
                    case "imgInfoCentro":
                        sURL = "https://ayuda.example/Content/CONFIGURACION/mantenimiento-usuario.htm?cshid=USUARIOS";
                        break;
                    case "imgInfoOffice":
                        sURL = "https://ayuda.example/Content/OFFICE-365/office-365.htm";
                        break;
                    case "imgInfoComunidad":
                        sURL = "https://ayuda.example/Content/CONFIGURACION/empresas-social-media.htm";
                        break;
                    case "imgInfoMigrar":
                        sURL = "https://ayuda.example/Content/HERRAMIENTAS/Migraciones/DTS.htm";
                        break;
                    case "imgInfoEscritorio":
                        sURL = "https://ayuda.example/Content/CONFIGURACION/escritorio.htm";
                        break;
                    case "imgInfoDocumentos":
                        sURL = "https://ayuda.example/Content/CONFIGURACION/reports.htm";
                        break;
                    case "imgInfoListados":
                        sURL = "https://ayuda.example/Content/USABILIDAD/listados-personalizacion.htm";
                        break;
                    case "imgInfoExcel":
                        sURL = "https://ayuda.example/Content/HERRAMIENTAS/Importaciones/importaciones.htm";
                        break;
                }
                if (!String.IsNullOrWhiteSpace(sURL))
                {
                    Process.Start(sURL);
                }
            }
        }

        private void imgCentroUsuarios_Click(object sender, EventArgs e)
        {
            Usuario._This._Show_Usuarios();
        }

        private void imgMigrar_Click(object sender, EventArgs e)
        {
            brinoria.functions.FUNCTIONS.PlusToSage50();
        }

        private void imgExcel_Click(object sender, EventArgs e)
        {
            // Builds the button in code and runs its click path, so the screen named PLINTER_C
            // opens without an on-screen button. _ShowDialog is set before PerformClick.
            var Boton = new botones.Clases.btMantes();
            Boton._NombreMante = "PLINTER_C";
            Boton._ShowDialog = true;
            Boton.PerformClick();
        }
        #endregion

        #region Propiedades

        public bool _ConfiguracionAvanzada = false;


        #endregion

        private bool _lSoloContabilidad = false;
    }
}
