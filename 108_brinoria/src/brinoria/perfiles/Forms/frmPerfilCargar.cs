/*
 * Shows a dialog for choosing the profile to load for one of three document kinds: albaran, pedido
 * or factura. The constructor copies the document kind, profile kind and codes from the shared
 * PROFILES object. On Shown, the radio button that matches the profile kind is checked, and
 * Refrescar_Perfiles then reloads the profile combo for the selected kind and updates the
 * visual-style label. The radio buttons' CheckedChanged handlers all go through
 * Revisar_Controles_Checked, which turns off its own handlers while it sets Checked itself.
 * Aceptar writes the chosen kind and the combo's code back to PROFILES; both buttons only hide the
 * form, so the caller reads _Aceptar afterwards.
 */
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public class frmPerfilCargar : brinoria.formul.Forms.FormDialog
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Kind of the document being edited. Refrescar_Perfiles compares it with _nTipodoc_Perfil
        /// to decide whether the document code is passed when loading profiles.
        /// </summary>
        private int _nTipodoc = 1;
        private int _nTipodoc_Perfil = 1;
        private int _nCodigo_Perfil = 0;
        private int _nCodigo = 0;
        /// <summary>
        /// Backing store for _Aceptar. It stays false unless Aceptar is clicked, because Cancel
        /// never sets it.
        /// </summary>
        public bool _lAceptar = false;
        /// <summary>
        /// While false, the three CheckedChanged handlers return at once. Revisar_Controles_Checked
        /// sets it to false while it changes Checked values itself.
        /// </summary>
        private bool _bControlar_Checked_Changed = true;

        //Funcion para devolver o establecer el valor boleano de si el usuario ha
        // pulsado el boton de aceptar
        public bool _Aceptar
        {
            get
            {
                return this._lAceptar;
            }
            set
            {
                this._lAceptar = value;
            }
        }

        //Gestionamos todos los valores necesarios para el objeto al que accederemos 
        //(a traves de la tabla de sistema correspondiente a dicho objeto) del
        //tipodoc a tratar del mantenimiento (Documento Venta - Documento Compra)
        public int _Tipodoc
        {
            get
            {
                return _nTipodoc;
            }
            set
            {
                _nTipodoc = value;
            }
        }

        public int _Tipodoc_Perfil
        {
            get
            {
                return _nTipodoc_Perfil;
            }
            set
            {
                _nTipodoc_Perfil = value;
            }
        }

        public int _Codigo_Perfil
        {
            get
            {
                return _nCodigo_Perfil;
            }
            set
            {
                _nCodigo_Perfil = value;
            }
        }

        public int _Codigo
        {
            get
            {
                return _nCodigo;
            }
            set
            {
                _nCodigo = value;
            }
        }

        private ewComboboxPerfil cmbPerfil;
        private brinoria.objetos.ewlabel lblPerfilBase;
        private brinoria.objetos.ewRecuadro ewRecuadroPerfil;
        private brinoria.objetos.ewradiobutton ewRdbFactura;
        private brinoria.objetos.ewlabel ewlblTipoFormulario;
        private brinoria.objetos.ewlabel lblEstilo;
        private brinoria.objetos.ewlabel lblPerfil;
        private brinoria.objetos.ewradiobutton ewRdbAlbaran;
        private brinoria.objetos.ewradiobutton ewRdbPedido;


        // Creación de la instancia al Constructor
        public frmPerfilCargar()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;

            //Adquirimos los valores de la variable formulario de tipo
            // REGISTRO que sera compartida por todas las ventanas del mantenimiento

            _Tipodoc = PROFILES._Tipodoc;
            _Tipodoc_Perfil = PROFILES._Tipodoc_Perfil;
            _Codigo = PROFILES._Codigo;
            _Codigo_Perfil = PROFILES._Codigo_Perfil;
        }

        /// <summary>
        /// Reads the profile kind from the radios, testing factura first, then albaran. When
        /// neither of those is checked it falls to Pedido, so a form with no radio checked loads
        /// pedido profiles.
        /// </summary>
        private void Refrescar_Perfiles()
        {
            if (ewRdbFactura.Checked)
            {
                _Tipodoc_Perfil = (int)Devolver_TipoDoc.Factura;
            }
            else
            {
                if (ewRdbAlbaran.Checked)
                {
                    _Tipodoc_Perfil = (int)Devolver_TipoDoc.Albaran;
                }
                else
                {
                    _Tipodoc_Perfil = (int)Devolver_TipoDoc.Pedido;
                }
            }


            // Set before the reload so the combo lists profiles of the selected kind.
            cmbPerfil._Tipodoc = _Tipodoc_Perfil;

            // Only when the profile kind matches the edited document's kind is _Codigo passed as
            // an extra argument. For example, an albaran document with the pedido radio selected
            // takes the shorter call.
            if (_Tipodoc == _Tipodoc_Perfil)
            {
                //Busco los perfiles del documento que estoy editando
                cmbPerfil._Refrescar_Perfiles("frmCargarPerfil.Refrescar_Perfiles", _Codigo_Perfil, false, _Codigo);
            }
            else
            {
                cmbPerfil._Refrescar_Perfiles("frmCargarPerfil.Refrescar_Perfiles", _Codigo_Perfil, false);
            }

            //Tipo de formulario
            Refrescar_TipoVisual();
        }

        private void Refrescar_TipoVisual()
        {
            ewGestion_Perfiles oEwPerfil = new ewGestion_Perfiles();

            // Only the exact value "Tactil" shows "Táctil"; any other value returned shows
            // "Normal".
            if (oEwPerfil._TipoFormulario_Perfil(cmbPerfil.Text, _Tipodoc_Perfil, 0) == "Tactil")
            {
                this.ewlblTipoFormulario.Text = "Táctil";
            }
            else
            {
                this.ewlblTipoFormulario.Text = "Normal";
            }
        }

        private void ewRdbAlbaran_CheckedChanged(object sender, EventArgs e)
        {
            // Returns while Revisar_Controles_Checked is setting Checked values by hand, so those
            // changes do not re-enter it.
            if (_bControlar_Checked_Changed == false) return;

            Revisar_Controles_Checked("albaran");
        }

        private void ewRdbPedido_CheckedChanged(object sender, EventArgs e)
        {
            if (_bControlar_Checked_Changed == false) return;

            Revisar_Controles_Checked("pedido");
        }

        private void ewRdbFactura_CheckedChanged(object sender, EventArgs e)
        {
            if (_bControlar_Checked_Changed == false) return;

            Revisar_Controles_Checked("factura");
        }

        /// <summary>
        /// Turns one radio event into flags, then applies them in order albaran, pedido, factura,
        /// so a later true flag overwrites _Tipodoc_Perfil. Events also fire when a radio is
        /// unchecked: tcTipo "albaran" with ewRdbAlbaran.Checked false gives lPedido true, so the
        /// kind becomes Pedido.
        /// </summary>
        private void Revisar_Controles_Checked(string tcTipo)
        {
            bool lPedido = false;
            bool lAlbaran = false;
            bool lFactura = false;

            //Para evitar que salten los eventos de checked changed cada vez q modificamos el valor a mano
            _bControlar_Checked_Changed = false;

            if (tcTipo == "albaran")
            {
                lAlbaran = ewRdbAlbaran.Checked;
                lPedido = !lAlbaran;
                if (lAlbaran) lFactura = false;
            }

            if (tcTipo == "pedido")
            {
                lPedido = ewRdbPedido.Checked;
                lAlbaran = !lPedido;
                if (lPedido) lFactura = false;
            }

            if (tcTipo == "factura")
            {
                // A factura click counts as factura when that button is checked, and also when
                // neither albaran nor pedido is checked.
                lAlbaran = ewRdbAlbaran.Checked;
                lPedido = ewRdbPedido.Checked;
                if (ewRdbFactura.Checked || (lPedido == false && lAlbaran == false))
                {
                    lFactura = true;
                }
            }

            // With factura visible, a factura result clears the other two flags, and an all-false
            // result falls back to Pedido.
            if (tcTipo == "factura" && ewRdbFactura.Visible)
            {
                if (lFactura)
                {
                    lPedido = false;
                    lAlbaran = false;
                }
                if (lFactura == false && lPedido == false && lAlbaran == false)
                {
                    lPedido = true;
                }
            }

            if (lAlbaran)
            {
                _Tipodoc_Perfil = (int)Devolver_TipoDoc.Albaran;
                if (ewRdbPedido.Checked) ewRdbPedido.Checked = false;
            }

            if (lPedido)
            {
                _Tipodoc_Perfil = (int)Devolver_TipoDoc.Pedido;
                if (ewRdbAlbaran.Checked) ewRdbAlbaran.Checked = false;
            }

            if (lFactura)
            {
                _Tipodoc_Perfil = (int)Devolver_TipoDoc.Factura;
                if (ewRdbFactura.Checked == false) ewRdbFactura.Checked = true;
            }

            //Se aplica uno de nuevo, por si acaso se ha realizado un click sobre uno que ya estaba seleccionado que cancelaría la opción
            if (ewRdbAlbaran.Checked && _Tipodoc_Perfil != (int)Devolver_TipoDoc.Albaran)
            {
                ewRdbAlbaran.Checked = false;
            }
            if (ewRdbPedido.Checked && _Tipodoc_Perfil != (int)Devolver_TipoDoc.Pedido)
            {
                ewRdbPedido.Checked = false;
            }
            if (ewRdbFactura.Checked && _Tipodoc_Perfil != (int)Devolver_TipoDoc.Factura)
            {
                ewRdbFactura.Checked = false;
            }

            //Volvemos a permitir que salten los eventos de checked changed
            _bControlar_Checked_Changed = true;

            // Runs after the flag is restored; it reads the radios again, so it sees the final
            // state set above.
            Refrescar_Perfiles();
        }

        /// <summary>
        /// Checking a radio here fires its handler, which already refreshes. The final call still
        /// refreshes when the stored kind matches none of the three radios.
        /// </summary>
        private void frmPerfilCargar_Shown(object sender, EventArgs e)
        {
            if (_Tipodoc_Perfil == (int)Devolver_TipoDoc.Albaran)
            {
                ewRdbAlbaran.Checked = true;
            }

            if (_Tipodoc_Perfil == (int)Devolver_TipoDoc.Pedido)
            {
                ewRdbPedido.Checked = true;
            }

            if (_Tipodoc_Perfil == (int)Devolver_TipoDoc.Factura)
            {
                ewRdbFactura.Checked = true;
            }

            // Same positions and sizes as set in InitializeComponent, applied again once the form
            // is shown.
            btDocAceptar1.Location = new Point(333, 144);
            btDocAceptar1.Size = new Size(75, 23);
            btDocCancelar1.Location = new Point(414, 144);
            btDocCancelar1.Size = new Size(75, 23);

            //Si este formulario se invoca desde frmTickets se vuelven a recargar los perfiles para ajustarse a lo que se 
            //ha seleccionado (Albarán / Ticket o Factura)
            Refrescar_Perfiles();
        }

        /// <summary>
        /// Stores the combo's current _Codigo, not the _Codigo_Perfil received at construction.
        /// Hide rather than Close keeps the instance so the caller can read _Aceptar.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Devolvemos true
            // y cerramos el formulario
            _Aceptar = true;

            PROFILES._Tipodoc_Perfil = _Tipodoc_Perfil;
            PROFILES._Codigo_Perfil = cmbPerfil._Codigo;

            this.Hide();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Leaves PROFILES and _Aceptar unchanged.
            this.Hide();
        }

        private void cmbPerfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected profile only updates the visual-style label; the list is not
            // reloaded.
            Refrescar_TipoVisual();
        }

        #region Código generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Click, CheckedChanged, SelectedIndexChanged and Shown
        /// handlers that drive the logic above.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPerfilBase = new brinoria.objetos.ewlabel();
            this.cmbPerfil = new ewComboboxPerfil();
            this.ewRecuadroPerfil = new brinoria.objetos.ewRecuadro();
            this.ewRdbFactura = new brinoria.objetos.ewradiobutton();
            this.ewlblTipoFormulario = new brinoria.objetos.ewlabel();
            this.ewRdbAlbaran = new brinoria.objetos.ewradiobutton();
            this.ewRdbPedido = new brinoria.objetos.ewradiobutton();
            this.lblEstilo = new brinoria.objetos.ewlabel();
            this.lblPerfil = new brinoria.objetos.ewlabel();
            this.ewRecuadroPerfil.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            //
            this.btDocAceptar1._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(333, 144);
            this.btDocAceptar1.Size = new System.Drawing.Size(75, 23);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            //
            this.btDocCancelar1._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(414, 144);
            this.btDocCancelar1.Size = new System.Drawing.Size(75, 23);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // lblPerfilBase
            //
            this.lblPerfilBase.AutoSize = true;
            this.lblPerfilBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPerfilBase.Location = new System.Drawing.Point(5, 63);
            this.lblPerfilBase.Name = "lblPerfilBase";
            this.lblPerfilBase.Size = new System.Drawing.Size(47, 13);
            this.lblPerfilBase.TabIndex = 48;
            this.lblPerfilBase.Text = "Nombre:";
            // 
            // cmbPerfil
            //
            this.cmbPerfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbPerfil.FormattingEnabled = true;
            this.cmbPerfil.Location = new System.Drawing.Point(80, 59);
            this.cmbPerfil.Name = "cmbPerfil";
            this.cmbPerfil.Size = new System.Drawing.Size(394, 21);
            this.cmbPerfil.TabIndex = 43;
            this.cmbPerfil.SelectedIndexChanged += new System.EventHandler(this.cmbPerfil_SelectedIndexChanged);
            // 
            // ewRecuadroPerfil
            //
            this.ewRecuadroPerfil.Controls.Add(this.ewRdbFactura);
            this.ewRecuadroPerfil.Controls.Add(this.ewlblTipoFormulario);
            this.ewRecuadroPerfil.Controls.Add(this.cmbPerfil);
            this.ewRecuadroPerfil.Controls.Add(this.ewRdbAlbaran);
            this.ewRecuadroPerfil.Controls.Add(this.ewRdbPedido);
            this.ewRecuadroPerfil.Controls.Add(this.lblPerfilBase);
            this.ewRecuadroPerfil.Controls.Add(this.lblEstilo);
            this.ewRecuadroPerfil.Controls.Add(this.lblPerfil);
            this.ewRecuadroPerfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadroPerfil.Location = new System.Drawing.Point(7, 9);
            this.ewRecuadroPerfil.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadroPerfil.Name = "ewRecuadroPerfil";
            this.ewRecuadroPerfil.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadroPerfil.Size = new System.Drawing.Size(482, 127);
            this.ewRecuadroPerfil.TabIndex = 0;
            this.ewRecuadroPerfil.TabStop = false;
            this.ewRecuadroPerfil.Text = "Perfil";
            // 
            // ewRdbFactura
            //
            this.ewRdbFactura.AutoSize = true;
            this.ewRdbFactura.Font = new System.Drawing.Font("Arial", 8.0F);
            this.ewRdbFactura.Location = new System.Drawing.Point(250, 25);
            this.ewRdbFactura.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbFactura.Name = "ewRdbFactura";
            this.ewRdbFactura.Size = new System.Drawing.Size(62, 18);
            this.ewRdbFactura.TabIndex = 50;
            this.ewRdbFactura.TabStop = true;
            this.ewRdbFactura.Text = "Factura";
            this.ewRdbFactura.UseVisualStyleBackColor = true;
            this.ewRdbFactura.CheckedChanged += new System.EventHandler(this.ewRdbFactura_CheckedChanged);
            // 
            // ewlblTipoFormulario
            //
            this.ewlblTipoFormulario.AutoSize = true;
            this.ewlblTipoFormulario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ewlblTipoFormulario.Location = new System.Drawing.Point(80, 98);
            this.ewlblTipoFormulario.Name = "ewlblTipoFormulario";
            this.ewlblTipoFormulario.Size = new System.Drawing.Size(40, 13);
            this.ewlblTipoFormulario.TabIndex = 49;
            this.ewlblTipoFormulario.Text = "Normal";
            // 
            // ewRdbAlbaran
            //
            this.ewRdbAlbaran.AutoSize = true;
            this.ewRdbAlbaran.Font = new System.Drawing.Font("Arial", 8.0F);
            this.ewRdbAlbaran.Location = new System.Drawing.Point(80, 25);
            this.ewRdbAlbaran.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbAlbaran.Name = "ewRdbAlbaran";
            this.ewRdbAlbaran.Size = new System.Drawing.Size(100, 18);
            this.ewRdbAlbaran.TabIndex = 45;
            this.ewRdbAlbaran.TabStop = true;
            this.ewRdbAlbaran.Text = "Albarán / Ticket";
            this.ewRdbAlbaran.UseVisualStyleBackColor = true;
            this.ewRdbAlbaran.CheckedChanged += new System.EventHandler(this.ewRdbAlbaran_CheckedChanged);
            // 
            // ewRdbPedido
            //
            this.ewRdbPedido.AutoSize = true;
            this.ewRdbPedido.Font = new System.Drawing.Font("Arial", 8.0F);
            this.ewRdbPedido.Location = new System.Drawing.Point(189, 25);
            this.ewRdbPedido.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbPedido.Name = "ewRdbPedido";
            this.ewRdbPedido.Size = new System.Drawing.Size(57, 18);
            this.ewRdbPedido.TabIndex = 46;
            this.ewRdbPedido.TabStop = true;
            this.ewRdbPedido.Text = "Pedido";
            this.ewRdbPedido.UseVisualStyleBackColor = true;
            this.ewRdbPedido.CheckedChanged += new System.EventHandler(this.ewRdbPedido_CheckedChanged);
            // 
            // lblEstilo
            //
            this.lblEstilo.AutoSize = true;
            this.lblEstilo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEstilo.Location = new System.Drawing.Point(5, 28);
            this.lblEstilo.Name = "lblEstilo";
            this.lblEstilo.Size = new System.Drawing.Size(65, 13);
            this.lblEstilo.TabIndex = 45;
            this.lblEstilo.Text = "Documento:";
            // 
            // lblPerfil
            //
            this.lblPerfil.AutoSize = true;
            this.lblPerfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPerfil.Location = new System.Drawing.Point(5, 98);
            this.lblPerfil.Name = "lblPerfil";
            this.lblPerfil.Size = new System.Drawing.Size(65, 13);
            this.lblPerfil.TabIndex = 47;
            this.lblPerfil.Text = "Estilo visual:";
            // 
            // frmPerfilCargar
            //
            this._AplicarEstilos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 172);
            this.Controls.Add(this.ewRecuadroPerfil);
            this.Name = "frmPerfilCargar";
            this.Text = "Seleccionar perfil";
            this.Shown += new System.EventHandler(this.frmPerfilCargar_Shown);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadroPerfil, 0);
            this.ewRecuadroPerfil.ResumeLayout(false);
            this.ewRecuadroPerfil.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
