/*
 * Shows a dialog that activates, switches or deactivates a TPV cash register through an
 * ActivarCaja object, which is either passed in or created empty. When the control is created,
 * _PrepararPantalla sets the title, the accept button text and the visibility of the deactivate
 * button from that object's state, then preloads the register picker with the active register. The
 * accept handler validates the picker's code against the global "wc_cajatpv" variable before
 * calling _Activar. The deactivate handler calls _Desactivar, and both actions end the dialog with
 * OK.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.txtbox.UserControls;

namespace brinoria.tpv.Forms
{
    /// <summary>
    /// Clase de formulario de dialogo para activar o desactivar una caja TPV.
    /// </summary>
    public class frmActivarCaja : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Holds the state and the actions shared by every handler; each constructor assigns it
        /// before the form is shown.
        /// </summary>
        private ActivarCaja _ActivarCaja;

        /// <summary>
        /// Constructor del formulario.
        /// </summary>
        public frmActivarCaja()
        {
            InitializeComponent();
            _Pantalla = "ACTIV_TPV";
            _ActivarCaja = new ActivarCaja();
        }

        /// <summary>
        /// Constructor del formulario con parámetros
        /// </summary>
        /// <param name="tcActivarCaja">Clase con parámetros para la gestión de cajas</param>
        public frmActivarCaja( ActivarCaja tcActivarCaja )
        {
            InitializeComponent();
            _Pantalla = "ACTIV_TPV";
            _ActivarCaja = tcActivarCaja;
        }

        /// <summary>
        /// Se ejecuta cuando se crea el control.
        /// </summary>
        protected override void OnCreateControl()
        {
            // Runs before base.OnCreateControl, so the texts and the picker value are set before
            // the base class finishes creating the control.
            _PrepararPantalla();
            base.OnCreateControl();
        }

        /// <summary>
        /// Método que prepara la pantalla según la 
        /// Configuración recibida en la variable _ActivarCaja
        /// </summary>
        private void _PrepararPantalla()
        {
            // Leaves the designer defaults untouched when EW_GLOBAL._EsEjecutable is false or no
            // ActivarCaja was supplied.
            if ( !EW_GLOBAL._EsEjecutable )
                return;

            if ( _ActivarCaja == null )
                return;

            // A state other than these two leaves the title and button texts at the designer
            // values, "Activar Caja" and the base button text.
            switch ( _ActivarCaja._Estado )
            {
                case ActivarCaja.Estados.Activada:
                    this.btDocAceptar1.Text = "Cambiar";
                    this.Text = "Cambiar de caja";
                    this.btDesactivar.Visible = _ActivarCaja._PermitirDesactivar;
                    break;
                case ActivarCaja.Estados.Desactivada:
                    this.btDocAceptar1.Text = "Activar";
                    this.Text = "Activar caja";
                    this.btDesactivar.Visible = false;
                    break;
            }

            // Turns off _Valor_Vacio on the picker, then selects the currently active register so
            // the user starts from it.
            this.txtCaja._Valor_Vacio = false;
            this.txtCaja._Codigo = _ActivarCaja._CajaActiva;
        }

        private void btDocAceptar1_Click( object sender, EventArgs e )
        {
            if ( String.IsNullOrWhiteSpace( this.txtCaja._Codigo ) )
            {
                _MessageBox( "No ha seleccionado ninguna caja.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );

                // Resetting DialogResult to None keeps the modal dialog open so the user can pick
                // again.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Compares against the global "wc_cajatpv" value rather than _CajaActiva, so
            // re-selecting the register already in use is rejected.
            if ( Convert.ToString( EW_GLOBAL._GetVariable( "wc_cajatpv" ) ) == this.txtCaja._Codigo )
            {
                _MessageBox( "La caja seleccionada es la misma que la caja activa.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );

                this.DialogResult = DialogResult.None;
                return;
            }

            _ActivarCaja._Activar( this.txtCaja._Codigo );

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btDesactivar_Click( object sender, EventArgs e )
        {
            _ActivarCaja._Desactivar();

            // Returns OK just like a successful activation, so the caller must inspect ActivarCaja
            // to tell the two outcomes apart.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btDocCancelar1_Click( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing">Parámetro</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Implementación de componentes

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewbutton btDesactivar;
        /// <summary>
        /// A combo-style picker over table CAJAS in database TPV, keyed by CODIGO with a length of
        /// 4.
        /// </summary>
        private brinoria.txtbox.UserControls.txtCajasTpv txtCaja;

        /// <summary>
        /// Implementa el código generado por el diseñador
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmActivarCaja ) );
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.txtCaja = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.btDesactivar = new brinoria.objetos.ewbutton();
            ( (System.ComponentModel.ISupportInitialize)( this._oErrorProvider ) ).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point( 289, 80 );
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler( this.btDocCancelar1_Click );
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point( 310, 80 );
            this.btSalir1.Size = new System.Drawing.Size( 99, 44 );
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point( 164, 80 );
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler( this.btDocAceptar1_Click );
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add( this.txtCaja );
            this.ewRecuadro1.Font = new System.Drawing.Font( "Arial", 9.5F );
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point( 12, 12 );
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size( 396, 59 );
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Seleccionar caja";
            // 
            // txtCaja
            // 
            this.txtCaja._Alto_Despleg_Combo = 106;
            this.txtCaja._Ancho_Despleg_Combo = 197;
            this.txtCaja._Autoload_Mante_FirstValue = false;
            this.txtCaja._Browser_Campo_Predet = "NOMBRE";
            this.txtCaja._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCaja._Browser_Clave = "CODIGO";
            this.txtCaja._Browser_Database = "TPV";
            this.txtCaja._Browser_Tabla = "CAJAS";
            this.txtCaja._Browser_Titulo = "Listado de cajas";
            this.txtCaja._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCaja._Clave = "CODIGO";
            this.txtCaja._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCaja._Database = "TPV";
            this.txtCaja._Expandir = false;
            this.txtCaja._Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.txtCaja._Len = 4;
            this.txtCaja._ListaTodosCodigos = ( (System.Collections.Generic.List<string>)( resources.GetObject( "txtCaja._ListaTodosCodigos" ) ) );
            this.txtCaja._Mante = "CAJAS_TPV";
            this.txtCaja._Mensaje_No_Existe = "El código de la caja no existe";
            this.txtCaja._Mostrar_Mante = false;
            this.txtCaja._Mostrar_Mensaje = true;
            this.txtCaja._MultiCampos = "codigo,nombre";
            this.txtCaja._Nombre = "NOMBRE";
            this.txtCaja._Relleno = '0';
            this.txtCaja._Tabla = "CAJAS";
            this.txtCaja._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtCaja.Location = new System.Drawing.Point( 9, 24 );
            this.txtCaja.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtCaja.Name = "txtCaja";
            this.txtCaja.Size = new System.Drawing.Size( 378, 25 );
            this.txtCaja.TabIndex = 0;
            // 
            // btDesactivar
            // 
            this.btDesactivar._Tooltip = "";
            this.btDesactivar.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.btDesactivar.Font = new System.Drawing.Font( "Arial", 9.5F );
            this.btDesactivar.Location = new System.Drawing.Point( 13, 80 );
            this.btDesactivar.Name = "btDesactivar";
            this.btDesactivar.Size = new System.Drawing.Size( 120, 44 );
            this.btDesactivar.TabIndex = 1;
            this.btDesactivar.Text = "&Desactivar";
            this.btDesactivar.UseVisualStyleBackColor = true;
            this.btDesactivar.Click += new System.EventHandler( this.btDesactivar_Click );
            // 
            // frmActivarCaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 418, 133 );
            this.Controls.Add( this.btDesactivar );
            this.Controls.Add( this.ewRecuadro1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmActivarCaja";
            this.Text = "Activar Caja";
            this.Controls.SetChildIndex( this.btSalir1, 0 );
            this.Controls.SetChildIndex( this.btDocCancelar1, 0 );
            this.Controls.SetChildIndex( this.btDocAceptar1, 0 );
            this.Controls.SetChildIndex( this.ewRecuadro1, 0 );
            this.Controls.SetChildIndex( this.btDesactivar, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this._oErrorProvider ) ).EndInit();
            this.ewRecuadro1.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion
    }
}
