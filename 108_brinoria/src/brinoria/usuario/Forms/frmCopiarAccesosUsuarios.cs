/*
 * Copies the access rights of one user onto another within a company code. InitializeComponent
 * builds the two user code boxes, then Preparar_Formulario wires their change events and docks the
 * accept, cancel and exit buttons into the main flow panel. Pressing accept validates both codes
 * and marks each failure, either on the error provider or in a message box. Only when both codes
 * pass and differ does it call Usuario._Copiar_Accesos with the destination as receiver. After any
 * failure the dialog result stays None, so the form remains open.
 */
using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.usuario.Forms
{
    public class frmCopiarAccesosUsuarios : FormDialog
    {

        private IContainer components;
        private txtUsuario txtUsrOrigen;
        private txtUsuario txtUsrDestino;
        private ewlabel lblUrsOrigen;
        private ewlabel lblUsrDestino;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewPanelTitulo ewPanelTituloUsuarios;
        private ewpanel oPanelUsuarios;
        /// <summary>
        /// Chooses how validation messages appear: true marks the offending box through
        /// _oErrorProvider, false shows a warning message box instead.
        /// </summary>
        private bool _lUsarErrorProvider = true;
        /// <summary>
        /// Company code passed to the copy. It stays empty with the parameterless constructor and
        /// has its trailing spaces trimmed before use.
        /// </summary>
        private string _cCodigoEmpresa = "";

        public frmCopiarAccesosUsuarios()
        {
            InitializeComponent();
            Preparar_Formulario();
        }

        /// <summary>
        /// Preloads the origin user and the company. The origin is set after Preparar_Formulario,
        /// so its change handler is already attached.
        /// </summary>
        public frmCopiarAccesosUsuarios(String tcCodigoUsuario , string tcCodigoEmpresa)
        {
            // Must run before Preparar_Formulario, which reads the controls created here.
            InitializeComponent();
            Preparar_Formulario();
            this.txtUsrOrigen._Codigo = tcCodigoUsuario;
            this._cCodigoEmpresa = tcCodigoEmpresa;
  
        }

        private void Preparar_Formulario()
        {
            if (!this.DesignMode)
            {
                // Editing either box clears its own error mark, so a stale message disappears as
                // soon as the user changes the code.
                txtUsrOrigen._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(
                                                                () => Evento_Codigo_Cambiado(txtUsrOrigen));

                txtUsrDestino._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(
                                                                () => Evento_Codigo_Cambiado(txtUsrDestino));
            }

            // Right-docked panel that flows right to left, so the first button added sits
            // rightmost: read left to right, the buttons are accept, cancel, exit.
            brinoria.objetos.ewFlowLayoutPanel oPanel = new brinoria.objetos.ewFlowLayoutPanel
            {
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Right,
                Padding = new Padding(0, 10, 0, 0),
                Margin = new Padding(0)
            };

            oPanel.Controls.Add(btSalir1);
            oPanel.Controls.Add(btDocCancelar1);
            oPanel.Controls.Add(btDocAceptar1);
            this._oFlowPpal.Controls.Add(oPanel);

            // The form sizes itself to its contents and has a fixed border with no maximise or
            // minimise box.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;


            // parámetros de la búsqueda
            this.txtUsrOrigen._Mostrar_Mante = false;
            this.txtUsrDestino._Mostrar_Mante = false;
            this._MenuOpcionesBoton = false;

        }

        private void Evento_Codigo_Cambiado(txtUsuario toControl)
        {
            _oErrorProvider.SetError(toControl, "");
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            bool lOk = true;
            string lcMensaje = String.Empty;

            // A whitespace-only code counts as missing, the same as null or empty.
            if (String.IsNullOrWhiteSpace(this.txtUsrOrigen._Codigo))
            {
                
                lcMensaje = "No se ha especificado usuario origen.";
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(txtUsrOrigen, lcMensaje);
                    this._oErrorProvider.SetIconAlignment(txtUsrOrigen, ErrorIconAlignment.MiddleRight);
                }
                else
                {
                    this._MessageBox(lcMensaje, "Copia de accesos", MessageBoxButtons.OK,
                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                lOk = false;
            }
            else
            {
                // A valid origin clears any origin error left from an earlier attempt.
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(txtUsrOrigen, "");
                }

            }

            // The destination checks run even if the origin failed, so both errors can show at
            // once. The SUPERVISOR test trims both ends and is case-sensitive, so "supervisor"
            // passes it.
            if (String.IsNullOrWhiteSpace(this.txtUsrDestino._Codigo))
                {

                    lcMensaje = "No se ha especificado usuario destino.";
                    if (this._lUsarErrorProvider)
                    {
                        this._oErrorProvider.SetError(txtUsrDestino, lcMensaje);
                        this._oErrorProvider.SetIconAlignment(txtUsrDestino, ErrorIconAlignment.MiddleRight);
                    }
                    else
                    {
                        this._MessageBox(lcMensaje, "Copia de accesos", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    lOk = false;

                }

            else if (this.txtUsrDestino._Codigo.Trim() =="SUPERVISOR" )
            {

                lcMensaje = "El usuario destino no puede ser el SUPERVISOR.";
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(txtUsrDestino, lcMensaje);
                    this._oErrorProvider.SetIconAlignment(txtUsrDestino, ErrorIconAlignment.MiddleRight);
                }
                else
                {
                    this._MessageBox(lcMensaje, "Copia de accesos", MessageBoxButtons.OK,
                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                lOk = false;

            }
            else
            {

                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(txtUsrDestino, "");
                }
            }

           // The same-user test needs both codes non-blank, so it waits for lOk. It trims only
           // trailing spaces: "ANA   " equals "ANA", but " ANA" does not.
           if ( lOk == true )
            {
                // si el usuario origen y destino son iguales, no se hace nada
                if (this.txtUsrOrigen._Codigo.TrimEnd() == this.txtUsrDestino._Codigo.TrimEnd() )
                {
                    lcMensaje = "El usuario origen y destino son el mismo.";
                    if (this._lUsarErrorProvider)
                    {
                        this._oErrorProvider.SetError(txtUsrDestino, lcMensaje);
                        this._oErrorProvider.SetIconAlignment(txtUsrDestino, ErrorIconAlignment.MiddleRight);
                    }
                    else
                    {
                        this._MessageBox(lcMensaje, "Copia de accesos", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    lOk = false;
                }
                else     
                {
                    if (this._lUsarErrorProvider)
                    {
                        this._oErrorProvider.SetError(txtUsrDestino, "");
                    }

                    // The destination receives the copy and the origin is the source; both codes
                    // lose their trailing spaces first. The returned flag picks the final message
                    // and the dialog result.
                    Usuario oUsuarioDestino = new Usuario(this.txtUsrDestino._Codigo.TrimEnd());
                    lOk = oUsuarioDestino._Copiar_Accesos(new Usuario(this.txtUsrOrigen._Codigo.TrimEnd()), this._cCodigoEmpresa.TrimEnd());

                    if (lOk == true)
                    {
                        this._MessageBox("Proceso terminado correctamente.", "Copia de accesos", MessageBoxButtons.OK,
                           MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        this._MessageBox("No se han podido copiar los accesos .", "Copia de accesos", MessageBoxButtons.OK,
                                               MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }

                }

            }


            // Reached with lOk false after a validation failure or a failed copy. None keeps a
            // modal dialog open for correction, while OK closes it and reports success to the
            // caller.
            if (lOk == false)
            {
                DialogResult = DialogResult.None;
                return;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// Marks a control with an error and places the icon at its middle right, the same pair of
        /// calls the accept handler makes inline.
        /// </summary>
        private void _SetErrorProvider(Control toControl, String tcMensaje)
        {
            _oErrorProvider.SetError(toControl, tcMensaje);
            _oErrorProvider.SetIconAlignment(toControl, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Closes without running any validation or copy.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Releases the components container only on explicit disposal, then lets the base form
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the title panel, the panel with both labelled user boxes and the main flow panel.
        /// Both boxes browse the usuarios table of the comunes database keyed by codigo, and both
        /// load _ListaTodosCodigos from the form resources. The exit button is placed off screen
        /// with zero size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopiarAccesosUsuarios));
            _oFlowPpal = new ewFlowLayoutPanel();
            this.ewPanelTituloUsuarios = new ewPanelTitulo();
            this.oPanelUsuarios = new ewpanel();

            this.lblUsrDestino = new ewlabel();
            this.lblUrsOrigen = new ewlabel();
            this.txtUsrOrigen = new txtUsuario();
            this.txtUsrDestino = new txtUsuario();

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this.ewPanelTituloUsuarios.SuspendLayout();
            this.oPanelUsuarios.SuspendLayout();
            this.SuspendLayout();

            //
            // btDocCancelar1
            //
            this.btDocCancelar1.Location = new System.Drawing.Point(394, 163);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            //
            // btSalir1
            //
            this.btSalir1.Location = new System.Drawing.Point(-291, -214);
            this.btSalir1.Size = new System.Drawing.Size(0, 0);
            //
            // btDocAceptar1
            //
            this.btDocAceptar1.Location = new System.Drawing.Point(256, 163);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            //
            // _oFlowPpal
            //
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewPanelTituloUsuarios);
            this._oFlowPpal.Controls.Add(this.oPanelUsuarios);
            this._oFlowPpal.FlowDirection = FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Padding = new System.Windows.Forms.Padding(10);
            this._oFlowPpal.Size = new System.Drawing.Size(523, 153);
            this._oFlowPpal.TabIndex = 7;
            //
            // ewPanelTituloUsuarios._Panel
            //
            this.ewPanelTituloUsuarios._Panel.AllowDrop = true;
            this.ewPanelTituloUsuarios._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloUsuarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloUsuarios._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloUsuarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloUsuarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloUsuarios._Panel.Name = "_Panel";
            this.ewPanelTituloUsuarios._Panel.Size = new System.Drawing.Size(503, 22);
            this.ewPanelTituloUsuarios._Panel.TabIndex = 1;
            this.ewPanelTituloUsuarios._Titulo = "Selección usuarios";
            this.ewPanelTituloUsuarios.AllowDrop = true;
            this.ewPanelTituloUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloUsuarios.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloUsuarios.Location = new System.Drawing.Point(10, 10);
            this.ewPanelTituloUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloUsuarios.Name = "ewPanelTituloUsuarios";
            this.ewPanelTituloUsuarios.Size = new System.Drawing.Size(503, 22);
            this.ewPanelTituloUsuarios.TabIndex = 9;
            //
            // oPanelUsuarios
            //
            this.oPanelUsuarios.Controls.Add(this.lblUsrDestino);
            this.oPanelUsuarios.Controls.Add(this.lblUrsOrigen);
            this.oPanelUsuarios.Controls.Add(this.txtUsrOrigen);
            this.oPanelUsuarios.Controls.Add(this.txtUsrDestino);
            this.oPanelUsuarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelUsuarios.Location = new System.Drawing.Point(10, 32);
            this.oPanelUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelUsuarios.Name = "oPanelUsuarios";
            this.oPanelUsuarios.Size = new System.Drawing.Size(503, 111);
            this.oPanelUsuarios.TabIndex = 8;
            //
            // lblUsrDestino
            //
            this.lblUsrDestino.AutoSize = true;
            this.lblUsrDestino.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblUsrDestino.Location = new System.Drawing.Point(4, 59);
            this.lblUsrDestino.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblUsrDestino.Name = "lblUsrDestino";
            this.lblUsrDestino.Size = new System.Drawing.Size(102, 16);
            this.lblUsrDestino.TabIndex = 6;
            this.lblUsrDestino.Text = "Usuario destino:";
            //
            // lblUrsOrigen
            //
            this.lblUrsOrigen.AutoSize = true;
            this.lblUrsOrigen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblUrsOrigen.Location = new System.Drawing.Point(3, 11);
            this.lblUrsOrigen.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblUrsOrigen.Name = "lblUrsOrigen";
            this.lblUrsOrigen.Size = new System.Drawing.Size(95, 16);
            this.lblUrsOrigen.TabIndex = 5;
            this.lblUrsOrigen.Text = "Usuario origen:";
            //
            // txtUsrOrigen
            //
            this.txtUsrOrigen._Alto_Despleg_Combo = 106;
            this.txtUsrOrigen._Ancho_Despleg_Combo = 197;
            this.txtUsrOrigen._Autoload_Mante_FirstValue = false;
            this.txtUsrOrigen._Browser_Campos = "codigo, nombre, Nombremail";
            this.txtUsrOrigen._Browser_Clave = "codigo";
            this.txtUsrOrigen._Browser_Database = "comunes";
            this.txtUsrOrigen._Browser_Tabla = "usuarios";
            this.txtUsrOrigen._Browser_Titulo = "Listado de usuarios ";
            this.txtUsrOrigen._Browser_Titulos_Campos = "Código,Nombre, Nombremail ";
            this.txtUsrOrigen._CaracterAncho = ' ';
            this.txtUsrOrigen._Clave = "codigo";
            this.txtUsrOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsrOrigen._Database = "comunes";
            this.txtUsrOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsrOrigen._Len = 15;
            this.txtUsrOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsrOrigen._ListaTodosCodigos")));
            this.txtUsrOrigen._Mensaje_No_Existe = "El usuario no existe";
            this.txtUsrOrigen._Mostrar_Mensaje = true;
            this.txtUsrOrigen._Nombre = "nombre";
            this.txtUsrOrigen._Tabla = "usuarios";
            this.txtUsrOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtUsrOrigen.AutoSize = true;
            this.txtUsrOrigen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.txtUsrOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsrOrigen.Location = new System.Drawing.Point(6, 29);
            this.txtUsrOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtUsrOrigen.Name = "txtUsrOrigen";
            this.txtUsrOrigen.Size = new System.Drawing.Size(251, 25);
            this.txtUsrOrigen.TabIndex = 3;
            //
            // txtUsrDestino
            //
            this.txtUsrDestino._Alto_Despleg_Combo = 106;
            this.txtUsrDestino._Ancho_Despleg_Combo = 197;
            this.txtUsrDestino._Autoload_Mante_FirstValue = false;
            this.txtUsrDestino._Browser_Campo_Predet = "nombre";
            this.txtUsrDestino._Browser_Campos = "codigo,nombre, nombremail";
            this.txtUsrDestino._Browser_Clave = "codigo";
            this.txtUsrDestino._Browser_Database = "comunes";
            this.txtUsrDestino._Browser_Tabla = "usuarios";
            this.txtUsrDestino._Browser_Titulo = "Listado de usuarios ";
            this.txtUsrDestino._Browser_Titulos_Campos = "Código, Nombre, Nombremail ";
            this.txtUsrDestino._CaracterAncho = ' ';
            this.txtUsrDestino._Clave = "codigo";
            this.txtUsrDestino._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsrDestino._Database = "comunes";
            this.txtUsrDestino._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsrDestino._Len = 15;
            this.txtUsrDestino._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsrDestino._ListaTodosCodigos")));
            this.txtUsrDestino._Mensaje_No_Existe = "El usuario no existe";
            this.txtUsrDestino._Mostrar_Mensaje = true;
            this.txtUsrDestino._Nombre = "nombre";
            this.txtUsrDestino._Tabla = "usuarios";
            this.txtUsrDestino._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtUsrDestino.AutoSize = true;
            this.txtUsrDestino.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.txtUsrDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsrDestino.Location = new System.Drawing.Point(6, 77);
            this.txtUsrDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtUsrDestino.Name = "txtUsrDestino";
            this.txtUsrDestino.Size = new System.Drawing.Size(251, 25);
            this.txtUsrDestino.TabIndex = 4;
            //
            // frmCopiarAccesosUsuarios
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(526, 219);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmCopiarAccesosUsuarios";
            this.Text = "Copiar accesos entre usuarios";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this.ewPanelTituloUsuarios.ResumeLayout(false);
            this.oPanelUsuarios.ResumeLayout(false);
            this.oPanelUsuarios.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
