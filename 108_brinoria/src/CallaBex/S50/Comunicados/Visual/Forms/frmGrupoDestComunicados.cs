/*
 * Maintains recipient groups on top of FormMante, treating the inherited _ewMante as a
 * GrupoDestComunicados. The constructor sets the screen key and access options and hooks the code
 * box's Enter key. OnLoad subscribes to the entity's line-error event, builds the General tab
 * around GridDestinatariosBase, and enlarges and centres the window. OnClosed removes both
 * subscriptions. Pressing Enter on an empty code box generates an unused code, provided the user
 * has full access.
 */
using CallaBex.S50.Comunicados.Visual.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public partial class frmGrupoDestComunicados : FormMante
    {
        #region Propiedades
        /// <summary>
        /// The cast runs on every access, so an _ewMante of another type throws
        /// InvalidCastException on the first use.
        /// </summary>
        private GrupoDestComunicados _oGrupoDest
        {
            get { return (GrupoDestComunicados)_ewMante; }
        }
        #endregion

        #region Constructor
        public frmGrupoDestComunicados()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                constructorVarios();

                eventosControles();
            }
        }

        private void constructorVarios()
        {
            this.MaximizeBox = true;
            this._Pantalla = "GRUPODESTCOM";
            this._Relleno = '0';
            this._Pregunta_Borrar = "¿Está seguro de querer eliminar el grupo de destinatarios?";
            this._MostrarAccesoFavoritos = true;
            this._MostrarCrearAccesoDirecto = true;
            this._MostrarGestionAccesos = true;
        }

        private void eventosControles()
        {
            this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A refresh happens only when a code is already set, so a new, blank record is left as
            // it is.
            if (!string.IsNullOrWhiteSpace(this._ewMante._Codigo))
                this._Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.DesignMode)
            {
                return;
            }

            // This subscription is paired with the removal in OnClosed.
            this._oGrupoDest._Error_Message_LineaDestinatario_After += grupoDest_Error_Message_LineaDestinatario_After;

            this.SuspendLayout();
            // The page is built inside a suspended layout, so its controls are arranged once when
            // layout resumes.
            this.crearPagina(this.tpGeneral, typeof(GridDestinatariosBase), true);
            this.ResumeLayout();

            #region Ajuste del tamaño a la pantalla
            // The window grows by a third of the free screen space and is then centred. With a
            // 1920x1080 screen and a 1024x768 form, 896/3 = 298 and 312/3 = 104 give 1322x872, at
            // X = 960-661 = 299 and Y = 540-436 = 104. The height term can be negative on a short
            // screen.
            if (Screen.PrimaryScreen.Bounds.Width > this.Size.Width)
            {
                int ampladaExtra = Screen.PrimaryScreen.Bounds.Width - this.Size.Width;
                int alcadaExtra = Screen.PrimaryScreen.Bounds.Height - this.Size.Height;

                this.Size = new Size(this.Size.Width + Convert.ToInt32(ampladaExtra / 3),
                                             this.Size.Height + Convert.ToInt32(alcadaExtra / 3));

                int posicioX = Screen.PrimaryScreen.Bounds.Width / 2 - this.Size.Width / 2;
                int posicioY = Screen.PrimaryScreen.Bounds.Height / 2 - this.Size.Height / 2;

                this.Location = new System.Drawing.Point(posicioX, posicioY);
            }
            #endregion
        }

        protected override void OnClosed(EventArgs e)
        {
            this.ewtextboxCodigo.KeyPress -= new KeyPressEventHandler(ewtextboxCodigo_KeyPress);
            this._oGrupoDest._Error_Message_LineaDestinatario_After -= grupoDest_Error_Message_LineaDestinatario_After;

            base.OnClosed(e);
        }
        #endregion

        #region Métodos privados
        protected override void _Cancelar()
        {
            // The flag is raised only for the duration of the base cancel, so the entity can tell
            // cancellation apart from other changes.
            _oGrupoDest._Cancelando = true;
            base._Cancelar();
            _oGrupoDest._Cancelando = false;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // This reads the Name box's ReadOnly state after the base class has locked controls,
            // so the General page follows the same lock state.
            var bModificar = ewtextboxNombre.ReadOnly;
            this.bloquearControlesPagina(this.tpGeneral, bModificar);
        }

        protected override void _Binding()
        {
            base._Binding();

            // Only the currently selected tab is bound.
            this.bindingPagina(this.ewtcPaginas.SelectedTab);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Blank messages are ignored. While the entity is loading, the message is neither shown
        /// nor cleared. Otherwise it is shown and then cleared so it is not repeated.
        /// </summary>
        private void grupoDest_Error_Message_LineaDestinatario_After(string tcMissatge)
        {
            if (string.IsNullOrWhiteSpace(tcMissatge))
                return;

            if (!_oGrupoDest._IsLoading)
            {
                FUNCTIONS._MessageBox(tcMissatge,
                                      "Grupos destinatarios",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      (FormBase)null);

                _oGrupoDest._Error_Message_LineaDestinatario = "";
            }
        }

        /// <summary>
        /// Only Enter on an empty box does anything here; other keys, and Enter on a filled box,
        /// pass through untouched.
        /// </summary>
        private void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox ewtbox = (ewtextbox)sender;

            if (e.KeyChar == (char)Keys.Enter)
            {
                if (string.IsNullOrWhiteSpace(ewtbox.Text))
                {
                    // Without full access no new code is generated, and the box stays empty.
                    if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
                    {
                        this._MessageBox("Acceso de sólo lectura al formulario de grupos de destinatarios. Imposible crear grupos de destinatarios nuevas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        return;
                    }

                    string cCodigo;
                    int iVoltes = 0;
                    // A candidate is accepted only when it is non-blank and not already in use.
                    // The loop allows up to 301 attempts, and if every attempt fails, iVoltes ends
                    // at 301.
                    do
                    {
                        cCodigo = this._oGrupoDest._ObtenerCodigoNuevo();
                        if (!string.IsNullOrWhiteSpace(cCodigo) && !this._oGrupoDest._ExisteCodigo(cCodigo))
                        {
                            ewtbox.Text = cCodigo;
                            break;
                        }
                        iVoltes++;
                    } while (iVoltes <= 300);

                    // After the attempts run out, the error is shown and the box is cleared.
                    if (iVoltes >= 300)
                    {
                        this._MessageBox("No ha sido posible asignar un nuevo código de grupo de destinatarios.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        ewtbox.Text = "";
                    }
                }
            }
        }
        #endregion
    }
}
