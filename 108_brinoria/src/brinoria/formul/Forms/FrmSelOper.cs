/*
 * Shows a modal picker where a TPV operator is chosen from the OPERARIO table in the COMUNES
 * database and confirmed with their key. The operator can be preset through the constructor, or it
 * comes from the global "wc_OperarioTPV" on load, or from CajaVenta when the form is shown. The
 * key can be typed, entered on the touch keypad (which writes into a hidden textbox and is then
 * appended to txtClave), or read from a card reader as "@code#key". The reader path is checked in
 * txtClave_Validating and sets _lFichajeOk, which makes the Accept handler skip its own check. On
 * accept or cancel the result is left in _Operario and, when _Predeterminar is true, in the global
 * "wc_operariotpv".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.@global;
using brinoria.db;
using brinoria.tpv;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Clase para Seleccionar el Operario
    /// </summary>
    public class frmSelOper : FormSatelite
    {
        #region miembros

        /// <summary>
        /// Predeterminar Operario
        /// </summary>
        private bool _bPredeterminar = true;
        /// <summary>
        /// When true, both Accept and Cancel copy their result (the chosen code, or "" on cancel)
        /// into the global "wc_operariotpv".
        /// </summary>
        public bool _Predeterminar
        {
            get
            {
                return _bPredeterminar;
            }
            set
            {
                _bPredeterminar = value;
            }
        }

        /// <summary>
        /// Marca que el texto se ha cambiado
        /// </summary>
        private bool lChange;

        /// <summary>
        /// Operario seleccionado
        /// </summary>
        private string _cOperario = "";

        /// <summary>
        /// Works both ways: a value set before showing preselects that operator, and after the
        /// dialog closes it holds the confirmed code, or "" after Cancel.
        /// </summary>
        public string _Operario
        {
            get
            {
                return _cOperario;
            }
            set
            {
                _cOperario = value;
            }
        }

        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private ewlabel lblOperario;
        private ewlabel lblClave;
        private ewtextbox txtClave;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles;
        /// <summary>
        /// Hidden textbox at the same position as txtClave; in touch mode the keypad writes here
        /// and ewtxtBotonera_TextChanged moves the digits into txtClave.
        /// </summary>
        private ewtextbox ewtxtBotonera;

        #endregion miembros

        /// <summary>
        /// Sobreescribe el método ProcessCmdKey, llamado cuando se pulsa una tecla
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only hands the key on to the base form; no keys are intercepted here.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Constructor
        /// Crea las props. Iniciales
        /// </summary>
        public frmSelOper()
        {
            InitializeComponent();
            // The DesignMode guard keeps the designer from setting the runtime screen identifiers
            // and shortcut options.
            if (!DesignMode)
            {
                _Pantalla = "SEL_EMPLE";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
        }

        /// <summary>
        /// Ponemos el foco en el control clave
        /// </summary>
        private void txtOperario__Codigo_Cambiado()
        {
            // Runs every time the operator code changes, so picking an operator moves straight to
            // key entry; frmSelOper_Shown detaches it while resetting the code.
            txtClave.Focus();
        }

        /// <summary>
        /// Constructor con el código del operario a seleccionar
        /// </summary>
        /// <param name="tcOperario">Codigo del operario a seleccionar</param>
        public frmSelOper(string tcOperario)
        {
            // Same setup as the parameterless constructor, but _Operario is preset here, so
            // frmSelOper_Load does not overwrite it with the global default.
            InitializeComponent();
            if (!DesignMode)
            {
                _Pantalla = "SEL_EMPLE";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            _Operario = tcOperario;
        }

        /// <summary>
        /// En el evento LOAD rellenamos la estructura del control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSelOper_Load(object sender, EventArgs e)
        {
            //Nos aseguramos que al arrancar el campo Codigo del txtOperario esté vacío
            txtOperario._Codigo = "";
            // Limits what fits in the box, including the full "@code#key" string from a card
            // reader.
            txtClave.MaxLength = 12;
            if (string.IsNullOrWhiteSpace(_Operario))
            {
                // Falls back to the terminal's default operator only when none was passed to the
                // constructor.
                _Operario = EW_GLOBAL._GetVariable("wc_OperarioTPV").ToString();
            }
            // Subscribed only after _Codigo was cleared above, so that reset does not steal focus.
            txtOperario._Codigo_Cambiado += txtOperario__Codigo_Cambiado;
            // The global "wl_tactil" flag chooses between the touch layout and the keyboard layout
            // before _Definir_Estilo_Visual runs.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_tactil")))
            {
                //Formulario estilo táctil
                _TipoFormulario = _TiposFormulario.Tactil;
            }
            else
            {
                _TipoFormulario = _TiposFormulario.Normal;
            }
            //Definimos el estilo del formulario
            _Definir_Estilo_Visual();
            //En el primer refresh es cuando se rellenan los datos
            //hacemos que al entrar los datos se muestren desde el inicio del grid
            //y no desde el último
            txtOperario._PrimeraVez = true;
            // _PrimeraVez is set before this refresh so the grid shows its first rows rather than
            // the last ones.
            txtOperario._Refresh();

        }

        /// <summary>
        /// Definimos el estilo visual de los distintos controles/tipo formulario
        /// </summary>
        private void _Definir_Estilo_Visual()
        {
            // Computed once because it is also used for the final form height. Example: touch
            // gives 255 + 110 = 365, while normal gives 30 + 125 = 155.
            var isFormTactil = (_TipoFormulario == _TiposFormulario.Tactil);
            //Si el formulario del operario es tactil, lo ponemos minimalista.
            //Esto es, la lista de operarios y el nº del teclado
            //Si trabajamos en modo Nromal (no tactil) hay que ajustar los controles visuales
            if (isFormTactil)
            {
                lblOperario.Visible = false;
                //Estilo visual tactil
                txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
                // Touch mode hides the "Operario:" label and moves the grid into its place, so the
                // list starts at the left edge.
                txtOperario.Left = lblOperario.Left;// el grid lo ponemos al mismo nivel del label oculto
                txtOperario.Height = 255;
                lblClave.Top = lblOperario.Top + 7;
                //Fuente visual tactil
                txtClave.Font = new System.Drawing.Font("Arial", 18, FontStyle.Bold);
                btNumerosTactiles.Visible = true;
                // Connects the keypad to the hidden ewtxtBotonera, not to txtClave, so that keypad
                // input passes through ewtxtBotonera_TextChanged.
                btNumerosTactiles._otxtBox = ewtxtBotonera;
            }
            else
            {
                lblOperario.Visible = true;
                //Estilo visual normal
                txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
                // Normal mode shows the label and puts the single-line code box just right of it,
                // 5 px apart.
                txtOperario.Left = lblOperario.Left + lblOperario.Width + 5;// el grid lo ponemos al mismo nivel del label oculto + 5px de separación
                txtOperario.Height = 30;
                txtOperario._Esconder_Label = true;
                lblClave.Top = lblOperario.Top;
                //Fuente visual normal
                txtClave.Font = new System.Drawing.Font("Arial", 9, FontStyle.Bold);
                btNumerosTactiles.Visible = false;
            }
            //Ajustamos el formulario
            Height = txtOperario.Height + (isFormTactil ? 110 : 125);
        }

        /// <summary>
        /// Evento mostrado
        /// Buscamos en el operario el que viene por defecto, si no hay buscamos en la caja
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSelOper_Shown(object sender, EventArgs e)
        {
            // Last fallback when neither the constructor nor the global supplied an operator: the
            // cash register is asked with an empty argument.
            if (string.IsNullOrWhiteSpace(_Operario))
            {
                _Operario = CajaVenta._GetOperario("");
            }
            // Both key fields are cleared on every show, so a reused instance never keeps an old
            // key.
            txtOperario._Codigo = _Operario;
            ewtxtBotonera.Text = "";
            txtClave.Text = "";
            //Si en el txtOperario ya hay un valor, el foco lo llevamos a la clave
            if (!string.IsNullOrWhiteSpace(txtOperario._Codigo))
            {
                // An operator is already chosen, so only the key is left to enter.
                txtClave.Focus();
                return;
            }
            txtOperario.Focus();
            // The change handler is detached while the grid selection is cleared and the (empty)
            // code is reassigned. Otherwise the handler would move focus to txtClave even though
            // no operator was picked. It is reattached afterwards.
            txtOperario._Codigo_Cambiado -= txtOperario__Codigo_Cambiado;
            txtOperario._Quitar_Seleccion_Grid();
            txtOperario._Codigo = _Operario;
            txtOperario._Codigo_Cambiado += txtOperario__Codigo_Cambiado;
        }

        /// <summary>
        /// Comprobamos si pulsa letras en la caja de la clave
        /// No nos da sentido pues es numérica sólo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClave_KeyPress(object sender, KeyPressEventArgs e)
        {
            //No dejamos pulsar letras en la caja de la clave
            e.Handled = (e.KeyChar > (char)31 && e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != '@' && e.KeyChar != '#' ? true : false;
        }

        /// <summary>
        /// Marca si se ha realizado un fichaje en vez de clave
        /// </summary>
        private bool _lFichajeOk;

        /// <summary>
        /// Cuando pulsemos aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            //Si se ha hecho un fichaje de entrada no comprobamos ni la clave ni nada, porque siempre sería erronea
            if (_lFichajeOk)
            {
                // A successful card read in txtClave_Validating has already set the operator and
                // DialogResult.OK, so no further check is made.
                return;
            }
            //Comprobamos que hay un operario seleccionado
            if (!string.IsNullOrWhiteSpace(txtOperario._Codigo))
            {
                // The stored key and the typed key are both trimmed and compared exactly
                // (case-sensitive). An operator whose stored key is empty is accepted with an
                // empty entry.
                var lcClave = DB.SQLValor("OPERARIO", "CODIGO", txtOperario._Codigo, "CLAVE", "COMUNES").ToString().Trim();
                var lcClaveIntr = txtClave.Text.Trim();
                if (lcClave != lcClaveIntr)
                {
                    //Si son distintos mostramos un mensaje
                    _MessageBox($"Clave incorrecta para el operario {txtOperario._Codigo}.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    //Limpiamos la clave
                    btNumerosTactiles._Clear();
                    txtClave.Text = "";
                    txtClave.Focus();
                    // Setting DialogResult to None keeps the modal form open so the key can be
                    // retyped.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                else
                {
                    //El operario es el correspondiente al código del control
                    _Operario = txtOperario._Codigo;
                    if (_Predeterminar)
                    {
                        EW_GLOBAL._SetVariable("wc_operariotpv", _Operario);
                    }
                }
            }
            else
            {
                _MessageBox("Debe Seleccionar un operario", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // With no operator chosen the form stays open as well.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Evento cancelar, limpiamos el operario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel always empties the result; the global default is cleared as well only when
            // _Predeterminar is true.
            _Operario = "";
            if (_Predeterminar)
            {
                EW_GLOBAL._SetVariable("wc_operariotpv", "");
            }
        }

        /// <summary>
        /// Validamos la clave para permitir fichar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClave_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Handles card-reader input of the form "@code#key". The code is the text between '@'
            // and the first '#'. The whole entry must equal "@" + code + "#" + that operator's
            // stored key. Example: "@12#345" gives IndexOf("#") = 3 and a length of 2, so the code
            // is "12". If the stored key is "345" the read is accepted. A missing '#' (-1 - 1 =
            // -2) or "@#..." (1 - 1 = 0) skips the check.
            string lcOperario = txtClave.Text.Trim();
            if (lcOperario.StartsWith("@"))
            {
                int liPosicionAlmohadilla = lcOperario.IndexOf("#") - 1;
                //Lo primero comprobamos que hay almohadilla y por lo tanto se estan leyendo los datos de un lector de cartera
                //y además el formato cumple
                if (liPosicionAlmohadilla > 0)
                {
                    string lcCodigoOperario = lcOperario.Substring(1, liPosicionAlmohadilla);
                    //Obtenemos del operario, la clave en la tabla
                    string lcClaveOperario = DB.SQLValor("OPERARIO", "CODIGO", lcCodigoOperario, "CLAVE", "COMUNES").ToString().Trim();
                    //Formato que debería venir de una pistola lectora de cartera
                    string lcEntradaTest = "@" + lcCodigoOperario + "#" + lcClaveOperario;
                    //La entrada en el control de la clave contiene la secuencia requerida
                    if (txtClave.Text.Trim() == lcEntradaTest)
                    {
                        // Unlike the Accept path, this path always writes the global default,
                        // whatever _Predeterminar is.
                        _lFichajeOk = true;
                        txtOperario._Codigo = lcCodigoOperario;
                        _Operario = lcCodigoOperario;
                        EW_GLOBAL._SetVariable("wc_operariotpv", lcCodigoOperario);
                        // Closing with OK here is why btDocAceptar1_Click returns early once
                        // _lFichajeOk is set.
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Cuando cambiamos los numeros en la botonera los ponemos en los campos adecuados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtxtBotonera_TextChanged(object sender, EventArgs e)
        {
            // lChange guards against re-entry, so a TextChanged raised while the keypad is cleared
            // does not append again.
            if (!lChange)
            {
                lChange = true;
                txtClave.Text += ewtxtBotonera.Text;
                // The keypad is emptied after each transfer, so each change adds only the newly
                // typed digits to txtClave.
                btNumerosTactiles._Clear();
                lChange = false;
                //Situamos el cursor al final de la clave
                txtClave.SelectionStart = txtClave.SelectionLength = txtClave.Text.Length;
            }
        }

        /// <summary>
        /// Cuando pulsamos clear, borramos la clave
        /// </summary>
        /// <param name="tlOk"></param>
        private void btNumerosTactiles__Clear_After_Handler(ref bool tlOk)
        {
            // Raised by the keypad's clear (CE) key; the whole key is wiped, not only the keypad
            // buffer.
            txtClave.Text = "";
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Liberar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">TRUE si los recursos administrados se deben desechar; en caso contrario, FALSE.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelOper));
            this.lblOperario = new brinoria.objetos.ewlabel();
            this.lblClave = new brinoria.objetos.ewlabel();
            this.txtClave = new brinoria.objetos.ewtextbox();
            this.btNumerosTactiles = new brinoria.botones.UserControls.btNumerosTactiles();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.ewtxtBotonera = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // btDocCancelar1
            //
            this.btDocCancelar1.Location = new System.Drawing.Point(449, 295);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            //
            // btSalir1
            //
            this.btSalir1.Location = new System.Drawing.Point(142, 363);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            //
            // btDocAceptar1
            //
            this.btDocAceptar1.Location = new System.Drawing.Point(324, 295);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            //
            // lblOperario
            //
            this.lblOperario.AutoSize = true;
            this.lblOperario.Font = new System.Drawing.Font("Arial", 14F);
            this.lblOperario.Location = new System.Drawing.Point(19, 22);
            this.lblOperario.Name = "lblOperario";
            this.lblOperario.Size = new System.Drawing.Size(89, 22);
            this.lblOperario.TabIndex = 0;
            this.lblOperario.Text = "Operario:";
            this.lblOperario.Visible = false;
            //
            // lblClave
            //
            this.lblClave.AutoSize = true;
            this.lblClave.Font = new System.Drawing.Font("Arial", 14F);
            this.lblClave.Location = new System.Drawing.Point(365, 28);
            this.lblClave.Name = "lblClave";
            this.lblClave.Size = new System.Drawing.Size(63, 22);
            this.lblClave.TabIndex = 2;
            this.lblClave.Text = "Clave:";
            //
            // txtClave
            //
            this.txtClave._CanChangeStyle = false;
            this.txtClave._NoMostrarTecladoTactil = false;
            this.txtClave._PasswordChar = '●';
            this.txtClave._SoloNumeros = false;
            this.txtClave._Tactil_Teclat_Numeric = false;
            this.txtClave.Font = new System.Drawing.Font("Arial", 14F);
            this.txtClave.Location = new System.Drawing.Point(430, 25);
            this.txtClave.Name = "txtClave";
            this.txtClave.PasswordChar = '●';
            this.txtClave.Size = new System.Drawing.Size(135, 29);
            this.txtClave.TabIndex = 3;
            this.txtClave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClave_KeyPress);
            this.txtClave.Validating += new System.ComponentModel.CancelEventHandler(this.txtClave_Validating);
            //
            // btNumerosTactiles
            //
            this.btNumerosTactiles._BotoIntro = false;
            this.btNumerosTactiles._BotonsNumeric = false;
            this.btNumerosTactiles._Decimals = 0;
            this.btNumerosTactiles._MaxLenght = 10;
            this.btNumerosTactiles._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles._otxtBox = null;
            this.btNumerosTactiles._SelectOnEntry = true;
            this.btNumerosTactiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btNumerosTactiles.Location = new System.Drawing.Point(369, 79);
            this.btNumerosTactiles.Name = "btNumerosTactiles";
            this.btNumerosTactiles.Size = new System.Drawing.Size(200, 200);
            this.btNumerosTactiles.TabIndex = 4;
            this.btNumerosTactiles._CE_After_Handler += new brinoria.botones.UserControls.btNumerosTactiles.CE_After_Handler(this.btNumerosTactiles__Clear_After_Handler);
            //
            // txtOperario
            //
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 229;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario._Browser_Clave = "CODIGO";
            this.txtOperario._Browser_Database = "COMUNES";
            this.txtOperario._Browser_Tabla = "OPERARIO";
            this.txtOperario._Browser_Titulo = "Listado de operarios";
            this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Clave = "CODIGO";
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._Database = "COMUNES";
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._Len = 2;
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mante = "OPERARIOS";
            this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Nombre = "NOMBRE";
            this.txtOperario._Relleno = '0';
            this.txtOperario._Tabla = "OPERARIO";
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtOperario._Valor_Vacio = true;
            this.txtOperario.AutoScroll = true;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(16, 19);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(330, 260);
            this.txtOperario.TabIndex = 1;
            //
            // ewtxtBotonera
            //
            this.ewtxtBotonera._CanChangeStyle = false;
            this.ewtxtBotonera._NoMostrarTecladoTactil = false;
            this.ewtxtBotonera._PasswordChar = '\0';
            this.ewtxtBotonera._SoloNumeros = false;
            this.ewtxtBotonera._Tactil_Teclat_Numeric = false;
            this.ewtxtBotonera.Font = new System.Drawing.Font("Arial", 14F);
            this.ewtxtBotonera.Location = new System.Drawing.Point(430, 25);
            this.ewtxtBotonera.Name = "ewtxtBotonera";
            this.ewtxtBotonera.Size = new System.Drawing.Size(135, 29);
            this.ewtxtBotonera.TabIndex = 5;
            this.ewtxtBotonera.Visible = false;
            this.ewtxtBotonera.TextChanged += new System.EventHandler(this.ewtxtBotonera_TextChanged);
            //
            // frmSelOper
            //
            this._TipoFormulario = _TiposFormulario.Tactil;
            this.ClientSize = new System.Drawing.Size(582, 347);
            this.Controls.Add(this.btNumerosTactiles);
            this.Controls.Add(this.txtClave);
            this.Controls.Add(this.lblOperario);
            this.Controls.Add(this.lblClave);
            this.Controls.Add(this.txtOperario);
            this.Controls.Add(this.ewtxtBotonera);
            this.Name = "frmSelOper";
            this.Text = "Selección de Operario";
            this.Load += new System.EventHandler(this.frmSelOper_Load);
            this.Shown += new System.EventHandler(this.frmSelOper_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtxtBotonera, 0);
            this.Controls.SetChildIndex(this.txtOperario, 0);
            this.Controls.SetChildIndex(this.lblClave, 0);
            this.Controls.SetChildIndex(this.lblOperario, 0);
            this.Controls.SetChildIndex(this.txtClave, 0);
            this.Controls.SetChildIndex(this.btNumerosTactiles, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
