/*
 * Shows a help page in an embedded web view, with buttons to start linking the user's account, to
 * postpone that step, or to exit. The caller sets the public properties before the form is shown.
 * OnLoad reads them once to choose the title, the URL, which buttons are visible and the
 * days-remaining label. btnCuentaSage opens the unification assistant and closes this form only
 * when the account ends up linked. btnSalir either just closes the form or, in the mandatory flow,
 * confirms and then shuts the whole application down.
 */
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmAyudaUnificacion : FormBase
    {
        /// <summary>
        /// Win32 CS_NOCLOSE class style, OR-ed into ClassStyle in CreateParams to disable the
        /// window's close box, so the user leaves through the form's own buttons.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Both default to empty, so OnLoad skips navigation and keeps the designer title when the
        /// caller sets nothing.
        /// </summary>
        public string URL { get; set; } = "";
        public string Titulo { get; set; } = "";

        public bool EmpezarCuentaSageVisible { get; set; }

        public bool EmpezarCuentaSageDespuesVisible { get; set; }

        /// <summary>
        /// Used only when EmpezarCuentaSageDespuesVisible is true; for example, 5 produces "faltan
        /// 5 días" in the label.
        /// </summary>
        public int DiasRestantesCuentaSage { get; set; }

        public string BtnCuentaSageText
        {
            get
            {
                return btnCuentaSage.Text;
            }
            set
            {
                btnCuentaSage.Text = value;
            }
        }

        /// <summary>
        /// When true, btnCuentaSage_Click runs the user's desunificación process before opening the
        /// assistant.
        /// </summary>
        public bool DesunificarUsuario { get; set; }

        public string BtnSalirText
        {
            get
            {
                return btnSalir.Text;
            }

            set 
            {
                btnSalir.Text = value;
            }
        }

        /// <summary>
        /// Even when this is false, OnLoad still shows btnSalir if EmpezarCuentaSageVisible is set,
        /// unless the postpone branch hides it afterwards.
        /// </summary>
        public bool SalirVisible { get; set; } = true;

        /// <summary>
        /// Configura la ventana de ayuda de unificación
        /// </summary>
        public frmAyudaUnificacion()
        {
            InitializeComponent();

            // Estilos para los botones de acciones
            btnSalir.BackColor = System.Drawing.Color.White; ;
            btnSalir.ForeColor = System.Drawing.Color.FromArgb(0, 126, 69);
            
            // The chained assignments give btnSalir and btnCuentaSage the same flat style, border
            // colour and border width; btnCuentaSage is then filled green with white text.
            btnSalir.FlatStyle = btnCuentaSage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;


            btnSalir.FlatAppearance.BorderColor = btnCuentaSage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 126, 69);
            btnSalir.FlatAppearance.BorderSize = btnCuentaSage.FlatAppearance.BorderSize = 1;
            btnCuentaSage.BackColor = System.Drawing.Color.FromArgb(0, 126, 69);
            btnCuentaSage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);

            btnCuentaSageDespues.BackColor = System.Drawing.Color.White;
            btnCuentaSageDespues.ForeColor = System.Drawing.Color.FromArgb(0, 126, 69);

            btnCuentaSageDespues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            btnCuentaSageDespues.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 126, 69);
            btnCuentaSageDespues.FlatAppearance.BorderSize = 1;

        }


        /// <summary>
        /// Carga la ayuda
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // For example, SalirVisible false with EmpezarCuentaSageVisible true still shows
            // btnSalir, because in that mode it is the exit-the-application button.
            btnSalir.Visible = this.SalirVisible || this.EmpezarCuentaSageVisible;
            btnCuentaSage.Visible = this.EmpezarCuentaSageVisible;

            if (!string.IsNullOrWhiteSpace(Titulo))
                this.Text = Titulo;

            if (!string.IsNullOrWhiteSpace(URL))
                this.webViewAyuda.Navigate(URL);

            btnCuentaSageDespues.Visible = EmpezarCuentaSageDespuesVisible;

            if (!EmpezarCuentaSageDespuesVisible)
            {
                //posición que se usa para ambos botones
                //da igual si uno es visible o los dos, solo se está mostrando uno
                btnCuentaSage.Location = new System.Drawing.Point(273, 677);
                lblConfigurarCuentaSage.Visible = false;

                return;
            }


            // When postponing is allowed, show the countdown and hide btnSalir even if the earlier
            // line made it visible, leaving only the start and postpone buttons.
            lblConfigurarCuentaSage.Visible = true;
            lblConfigurarCuentaSage.Text = $"Debes configurar tu cuenta Sage, faltan {DiasRestantesCuentaSage.ToString()} días para que sea obligatoria";
            btnSalir.Visible = false;
        }


        /// <summary>
        /// Cierra la aplicación o el formulario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            // In the mandatory flow, answering No leaves this form open; only Yes shuts the
            // application down.
            if (this.EmpezarCuentaSageVisible)
            {
                if (FUNCTIONS._MessageBox("Si continúas con el proceso cerrarás Sage 50. Recuerda que es obligatorio crear una Cuenta Sage y asociarla a tu usuario ¿Estás seguro de que quieres cerrar Sage 50?", "Cerrar aplicación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FUNCTIONS._CerrarAplicacion();
                    return;
                }
            }
            else
            {
                this.Close();
            }
        }

        private void btnCuentaSage_Click(object sender, EventArgs e)
        {
            if (DesunificarUsuario)
                Usuario._This.ProcesoDesunificacionUsuario();
            
            // The assistant is shown modally, so _Vinculada is read after it finishes; if it is
            // false, this form stays open for another attempt or an exit.
            var frmAsistenteUnificacion = new frmAsistenteUnificacionUsuarios(Usuario._This._Codigo, GrupoEmpresa._CodigoGrupoActual(), eTipoAsistenteUnificacion.AltaCuentaSageFromLogin);
            frmAsistenteUnificacion._ShowDialog();

            if(frmAsistenteUnificacion._Vinculada)
                this.Close();

        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams creation = base.CreateParams;
                creation.ClassStyle |= CP_NOCLOSE_BUTTON;
                return creation;
            }
        }

        private void btnCuentaSageDespues_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passing !IsDisposed makes disposing false when the form was already disposed, so
        /// components is not disposed a second time.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            //Cuando se cierra se debe destruir la vista, o de lo contrario
            //phantom va a mantener procesos activos que no terminan de morir en el perfil 
            //del usuario de los procesos, y esto a la larga ocasiona problemas
            //(por ejemplo, no poder cargar el RTE por problemas de propiedades de frames)
            this.Dispose(!this.IsDisposed);
        }

        /// <summary>
        /// Se elimina el formulario
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing is true, then always lets the
            // base Dispose run.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
