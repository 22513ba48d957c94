// Designer part of frmPago, laid out as frmCobros's.
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
 
namespace brinoria.formul.Forms
{
    partial class frmPago
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFecha = new brinoria.objetos.ewdate();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloPetiDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.ewOperario = new brinoria.objetos.ewlabel();
            this.txtFormaCobro1 = new brinoria.txtbox.UserControls.txtFormaCobro();
            this.ewfCobro = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewBanco = new brinoria.objetos.ewlabel();
            this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
            this.divisaDocumentos1 = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.chkFechaVencim = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPetiDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Location = new System.Drawing.Point(498, 197);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Location = new System.Drawing.Point(344, 312);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Location = new System.Drawing.Point(373, 197);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtFecha
            // 
            this.txtFecha._ErrorValidation = false;
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(136, 41);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(122, 25);
            this.txtFecha.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.ForeColor = System.Drawing.Color.Black;
            this.ewlabel1.Location = new System.Drawing.Point(19, 43);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Size = new System.Drawing.Size(102, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Fecha de pago:";
            // 
            // ewPanelTituloPetiDatos
            // 
            // 
            // ewPanelTituloPetiDatos._Panel
            // 
            this.ewPanelTituloPetiDatos._Panel.AllowDrop = true;
            this.ewPanelTituloPetiDatos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPetiDatos._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloPetiDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPetiDatos._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPetiDatos._Panel.Name = "_Panel";
            this.ewPanelTituloPetiDatos._Panel.Size = new System.Drawing.Size(638, 30);
            this.ewPanelTituloPetiDatos._Panel.TabIndex = 1;
            this.ewPanelTituloPetiDatos._Titulo = "Datos de contabilización";
            this.ewPanelTituloPetiDatos.AllowDrop = true;
            this.ewPanelTituloPetiDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPetiDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPetiDatos.Location = new System.Drawing.Point(2, 1);
            this.ewPanelTituloPetiDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPetiDatos.Name = "ewPanelTituloPetiDatos";
            this.ewPanelTituloPetiDatos.Size = new System.Drawing.Size(638, 30);
            this.ewPanelTituloPetiDatos.TabIndex = 8;
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._AnchoCombo = 0;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._CrearManteSiCodigoNoExiste = true;
            this.txtOperario1._DescripcionError = "";
            this.txtOperario1._DescripcionOpcional = null;
            this.txtOperario1._Documento = null;
            this.txtOperario1._EditMode = false;
            this.txtOperario1._EsOpcionalConfigUser = false;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._PermitirConfigUser = true;
            this.txtOperario1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._UsuarioPermiteConfigUser = false;
            this.txtOperario1._ValidarClaveOperario = false;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1.Location = new System.Drawing.Point(136, 141);
            this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(482, 25);
            this.txtOperario1.TabIndex = 9;
            // 
            // ewOperario
            // 
            this.ewOperario.AutoSize = true;
            this.ewOperario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewOperario.Location = new System.Drawing.Point(19, 144);
            this.ewOperario.Name = "ewOperario";
            this.ewOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewOperario.Size = new System.Drawing.Size(64, 17);
            this.ewOperario.TabIndex = 10;
            this.ewOperario.Text = "Operario:";
            // 
            // txtFormaCobro1
            // 
            this.txtFormaCobro1._Alto_Despleg_Combo = 106;
            this.txtFormaCobro1._Ancho_Despleg_Combo = 197;
            this.txtFormaCobro1._AnchoCombo = 0;
            this.txtFormaCobro1._Autoload_Mante_FirstValue = false;
            this.txtFormaCobro1._CaracterAncho = ' ';
            this.txtFormaCobro1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaCobro1._CrearManteSiCodigoNoExiste = true;
            this.txtFormaCobro1._DescripcionError = "";
            this.txtFormaCobro1._DescripcionOpcional = null;
            this.txtFormaCobro1._EditMode = false;
            this.txtFormaCobro1._EsOpcionalConfigUser = false;
            this.txtFormaCobro1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaCobro1._Mostrar_Mensaje = true;
            this.txtFormaCobro1._PermitirConfigUser = true;
            this.txtFormaCobro1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaCobro1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaCobro1._UsuarioPermiteConfigUser = false;
            this.txtFormaCobro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1.Location = new System.Drawing.Point(136, 174);
            this.txtFormaCobro1.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaCobro1.Name = "txtFormaCobro1";
            this.txtFormaCobro1.Size = new System.Drawing.Size(482, 25);
            this.txtFormaCobro1.TabIndex = 11;
            // 
            // ewfCobro
            // 
            this.ewfCobro.AutoSize = true;
            this.ewfCobro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewfCobro.Location = new System.Drawing.Point(21, 177);
            this.ewfCobro.Name = "ewfCobro";
            this.ewfCobro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewfCobro.Size = new System.Drawing.Size(74, 17);
            this.ewfCobro.TabIndex = 12;
            this.ewfCobro.Text = "F. de pago:";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.ForeColor = System.Drawing.Color.Black;
            this.ewlabel4.Location = new System.Drawing.Point(19, 76);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Size = new System.Drawing.Size(45, 17);
            this.ewlabel4.TabIndex = 13;
            this.ewlabel4.Text = "Divisa:";
            // 
            // ewBanco
            // 
            this.ewBanco.AutoSize = true;
            this.ewBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewBanco.Location = new System.Drawing.Point(19, 110);
            this.ewBanco.Name = "ewBanco";
            this.ewBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBanco.Size = new System.Drawing.Size(46, 17);
            this.ewBanco.TabIndex = 17;
            this.ewBanco.Text = "Banco:";
            // 
            // txtBanco
            // 
            this.txtBanco._Alto_Despleg_Combo = 106;
            this.txtBanco._Ancho_Despleg_Combo = 197;
            this.txtBanco._AnchoCombo = 0;
            this.txtBanco._Autoload_Mante_FirstValue = false;
            this.txtBanco._CaracterAncho = ' ';
            this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco._CrearManteSiCodigoNoExiste = true;
            this.txtBanco._DescripcionError = "";
            this.txtBanco._DescripcionOpcional = null;
            this.txtBanco._EditMode = false;
            this.txtBanco._EsOpcionalConfigUser = false;
            this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBanco._Mostrar_Mensaje = true;
            this.txtBanco._PermitirConfigUser = true;
            this.txtBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco._UsuarioPermiteConfigUser = false;
            this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco.Location = new System.Drawing.Point(136, 108);
            this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(482, 25);
            this.txtBanco.TabIndex = 18;
            // 
            // divisaDocumentos1
            // 
            this.divisaDocumentos1._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.divisaDocumentos1._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.divisaDocumentos1._Browser_Condicion = "";
            this.divisaDocumentos1._Cambio = 0.0M;
            this.divisaDocumentos1._CotizacionAComparar = 0.0M;
            this.divisaDocumentos1._DescripcionError = null;
            this.divisaDocumentos1._DescripcionOpcional = "";
            this.divisaDocumentos1._Divisa = "";
            this.divisaDocumentos1._Documento = null;
            this.divisaDocumentos1._EditMode = false;
            this.divisaDocumentos1._EsOpcionalConfigUser = false;
            this.divisaDocumentos1._Fecha = new System.DateTime(2023, 7, 4, 0, 0, 0, 0);
            this.divisaDocumentos1._Mensaje_Info_Cambio = "";
            this.divisaDocumentos1._PermitirConfigUser = false;
            this.divisaDocumentos1._ReadOnly = false;
            this.divisaDocumentos1._ReadOnlybtCotiza = false;
            this.divisaDocumentos1._ReadOnlyoCmbDivisa = false;
            this.divisaDocumentos1._ReadOnlyoNudCotiza = false;
            this.divisaDocumentos1._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.divisaDocumentos1._TooltipCambio = "";
            this.divisaDocumentos1._UsuarioPermiteConfigUser = false;
            this.divisaDocumentos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisaDocumentos1.Location = new System.Drawing.Point(70, 72);
            this.divisaDocumentos1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.divisaDocumentos1.Name = "divisaDocumentos1";
            this.divisaDocumentos1.oNudCotizaValue = 0M;
            this.divisaDocumentos1.Size = new System.Drawing.Size(298, 31);
            this.divisaDocumentos1.TabIndex = 24;
            // 
            // chkFechaVencim
            // 
            this.chkFechaVencim._DescripcionError = "";
            this.chkFechaVencim._DescripcionOpcional = null;
            this.chkFechaVencim._EditMode = false;
            this.chkFechaVencim._EsOpcionalConfigUser = false;
            this.chkFechaVencim._GuardarEnSettings = false;
            this.chkFechaVencim._OpcionConfiguracion = "";
            this.chkFechaVencim._PermitirConfigUser = true;
            this.chkFechaVencim._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkFechaVencim._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkFechaVencim._UsuarioPermiteConfigUser = false;
            this.chkFechaVencim.AutoSize = true;
            this.chkFechaVencim.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkFechaVencim.Location = new System.Drawing.Point(285, 45);
            this.chkFechaVencim.Name = "chkFechaVencim";
            this.chkFechaVencim.Size = new System.Drawing.Size(206, 21);
            this.chkFechaVencim.TabIndex = 26;
            this.chkFechaVencim.Text = "Pagar a fecha de vencimiento";
            this.chkFechaVencim.UseVisualStyleBackColor = true;
            this.chkFechaVencim.Click += new System.EventHandler(this.chkFechaVencim_Click);
            // 
            // frmPago
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 250);
            this.Controls.Add(this.chkFechaVencim);
            this.Controls.Add(this.divisaDocumentos1);
            this.Controls.Add(this.txtBanco);
            this.Controls.Add(this.ewBanco);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.ewfCobro);
            this.Controls.Add(this.txtFormaCobro1);
            this.Controls.Add(this.ewOperario);
            this.Controls.Add(this.txtOperario1);
            this.Controls.Add(this.ewPanelTituloPetiDatos);
            this.Controls.Add(this.txtFecha);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPago";
            this.Text = "Petición de datos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.txtFecha, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloPetiDatos, 0);
            this.Controls.SetChildIndex(this.txtOperario1, 0);
            this.Controls.SetChildIndex(this.ewOperario, 0);
            this.Controls.SetChildIndex(this.txtFormaCobro1, 0);
            this.Controls.SetChildIndex(this.ewfCobro, 0);
            this.Controls.SetChildIndex(this.ewlabel4, 0);
            this.Controls.SetChildIndex(this.ewBanco, 0);
            this.Controls.SetChildIndex(this.txtBanco, 0);
            this.Controls.SetChildIndex(this.divisaDocumentos1, 0);
            this.Controls.SetChildIndex(this.chkFechaVencim, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPetiDatos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewdate txtFecha;
        private ewlabel ewlabel1;
        private ewPanelTitulo ewPanelTituloPetiDatos;
        private txtOperario txtOperario1;
        private ewlabel ewOperario;
        private txtFormaCobro txtFormaCobro1;
        private ewlabel ewfCobro;
        private ewlabel ewlabel4;
        private ewlabel ewBanco;
        private txtBanco txtBanco;
        private DivisaDocumentos divisaDocumentos1;
        private ewcheckbox chkFechaVencim;
    }
}
