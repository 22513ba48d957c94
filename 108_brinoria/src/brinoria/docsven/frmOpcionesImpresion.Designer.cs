using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.formul;
using brinoria.objetos;

namespace brinoria.docsven
{
    public class frmOpcionesImpresion : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesImpresion));
            this.printTemplateSelector = new brinoria.ewbase.UserControls.PrintTemplateSelector();
            this.chImprimirCabecera = new brinoria.objetos.ewcheckbox();
            this.chImprimirFactura = new brinoria.objetos.ewcheckbox();
            this.chImprimirAlbaran = new brinoria.objetos.ewcheckbox();
            this.ewpanelOrdenImpresion = new brinoria.objetos.ewpanel();
            this.ewlblOrdenImpresion = new brinoria.objetos.ewlabel();
            this.cmbOrdenImpresionFactura = new brinoria.objetos.ewcombobox();
            this.chImprimirRecibo = new brinoria.objetos.ewcheckbox();
            this.ewPanelImpresora = new brinoria.objetos.ewpanel();
            this.txtImpresora1 = new brinoria.txtbox.UserControls.txtImpresora();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.lblCliente = new brinoria.objetos.ewlabel();
            this.numdActual = new brinoria.objetos.ewnumericupdown();
            this.lblcopia = new brinoria.objetos.ewlabel();
            this.numdEmpresa = new brinoria.objetos.ewnumericupdown();
            this.cmbCopiasImprimir = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelIdioma = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewPanelMail = new brinoria.objetos.ewpanel();
            this.chAutomatico = new brinoria.objetos.ewcheckbox();
            this.chEnviarFacturaEmail = new brinoria.objetos.ewcheckbox();
            this.ewPanelFacturaAgrupada = new brinoria.objetos.ewpanel();
            this.cmbImprimirAgrupado = new brinoria.objetos.ewcombobox();
            this.chImprimirAgrupado = new brinoria.objetos.ewcheckbox();
            this.chImprimirSeriesFac = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewFlowLayoutPanel3 = new brinoria.objetos.ewFlowLayoutPanel();
            this.chImprimirLotes = new brinoria.objetos.ewcheckbox();
            this.chImprimirFormatoTicket = new brinoria.objetos.ewcheckbox();
            this.ewCkImprimirMarcaCopia = new brinoria.objetos.ewcheckbox();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewImpresionMasivaMail = new brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones();
            this.chImprimirCuentaDesencriptada = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelOrdenImpresion.SuspendLayout();
            this.ewPanelImpresora.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numdActual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numdEmpresa)).BeginInit();
            this.ewPanelIdioma.SuspendLayout();
            this.ewPanelMail.SuspendLayout();
            this.ewPanelFacturaAgrupada.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewFlowLayoutPanel3.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((global::System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(539, 548);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((global::System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(560, 548);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((global::System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(414, 548);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // printTemplateSelector
            // 
            this.printTemplateSelector._CodigoIdioma = "";
            this.printTemplateSelector._DescripcionError = "";
            this.printTemplateSelector._DescripcionOpcional = "";
            this.printTemplateSelector._EditMode = false;
            this.printTemplateSelector._EsOpcionalConfigUser = false;
            this.printTemplateSelector._PermitirConfigUser = true;
            this.printTemplateSelector._TiposReport = (int)brinoria.enumerations.TiposReport.SinDefinir;
            this.printTemplateSelector._ToolTip = "";
            this.printTemplateSelector._UsuarioPermiteConfigUser = false;
            this.printTemplateSelector._ValorVacio = false;
            this.printTemplateSelector.AutoSize = true;
            this.printTemplateSelector.Location = new System.Drawing.Point(3, 43);
            this.printTemplateSelector.Name = "printTemplateSelector";
            this.printTemplateSelector.Size = new System.Drawing.Size(293, 109);
            this.printTemplateSelector.TabIndex = 2;
            this.printTemplateSelector._CodigoCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(this.printTemplateSelector__CodigoCambiado);
            this.printTemplateSelector._CodigoIdiomaCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(this.printTemplateSelector__CodigoIdiomaCambiado);
            // 
            // chImprimirCabecera
            // 
            this.chImprimirCabecera._DescripcionError = "";
            this.chImprimirCabecera._DescripcionOpcional = null;
            this.chImprimirCabecera._EditMode = false;
            this.chImprimirCabecera._EsOpcionalConfigUser = false;
            this.chImprimirCabecera._GuardarEnSettings = false;
            this.chImprimirCabecera._OpcionConfiguracion = "";
            this.chImprimirCabecera._PermitirConfigUser = true;
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirCabecera._UsuarioPermiteConfigUser = false;
            this.chImprimirCabecera.AutoSize = true;
            this.chImprimirCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirCabecera.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirCabecera.Location = new System.Drawing.Point(3, 81);
            this.chImprimirCabecera.Name = "chImprimirCabecera";
            this.chImprimirCabecera.Size = new System.Drawing.Size(175, 20);
            this.chImprimirCabecera.TabIndex = 3;
            this.chImprimirCabecera.Text = "Imprimir cabecera albarán";
            this.chImprimirCabecera.UseVisualStyleBackColor = true;
            this.chImprimirCabecera.CheckedChanged += new System.EventHandler(this.chImprimirCabecera_CheckedChanged);
            // 
            // chImprimirFactura
            // 
            this.chImprimirFactura._DescripcionError = "";
            this.chImprimirFactura._DescripcionOpcional = null;
            this.chImprimirFactura._EditMode = false;
            this.chImprimirFactura._EsOpcionalConfigUser = false;
            this.chImprimirFactura._GuardarEnSettings = false;
            this.chImprimirFactura._OpcionConfiguracion = "";
            this.chImprimirFactura._PermitirConfigUser = true;
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirFactura._UsuarioPermiteConfigUser = false;
            this.chImprimirFactura.AutoSize = true;
            this.chImprimirFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirFactura.Location = new System.Drawing.Point(3, 55);
            this.chImprimirFactura.Name = "chImprimirFactura";
            this.chImprimirFactura.Size = new System.Drawing.Size(115, 20);
            this.chImprimirFactura.TabIndex = 2;
            this.chImprimirFactura.Text = "Imprimir factura";
            this.chImprimirFactura.UseVisualStyleBackColor = true;
            // 
            // chImprimirAlbaran
            // 
            this.chImprimirAlbaran._DescripcionError = "";
            this.chImprimirAlbaran._DescripcionOpcional = null;
            this.chImprimirAlbaran._EditMode = false;
            this.chImprimirAlbaran._EsOpcionalConfigUser = false;
            this.chImprimirAlbaran._GuardarEnSettings = false;
            this.chImprimirAlbaran._OpcionConfiguracion = "";
            this.chImprimirAlbaran._PermitirConfigUser = true;
            this.chImprimirAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirAlbaran._UsuarioPermiteConfigUser = false;
            this.chImprimirAlbaran.AutoSize = true;
            this.chImprimirAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirAlbaran.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirAlbaran.Location = new System.Drawing.Point(3, 29);
            this.chImprimirAlbaran.Name = "chImprimirAlbaran";
            this.chImprimirAlbaran.Size = new System.Drawing.Size(118, 20);
            this.chImprimirAlbaran.TabIndex = 1;
            this.chImprimirAlbaran.Text = "Imprimir albarán";
            this.chImprimirAlbaran.UseVisualStyleBackColor = true;
            // 
            // ewpanelOrdenImpresion
            // 
            this.ewpanelOrdenImpresion.Controls.Add(this.ewlblOrdenImpresion);
            this.ewpanelOrdenImpresion.Controls.Add(this.cmbOrdenImpresionFactura);
            this.ewpanelOrdenImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOrdenImpresion.Location = new System.Drawing.Point(0, 268);
            this.ewpanelOrdenImpresion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOrdenImpresion.Name = "ewpanelOrdenImpresion";
            this.ewpanelOrdenImpresion.Size = new System.Drawing.Size(328, 77);
            this.ewpanelOrdenImpresion.TabIndex = 7;
            // 
            // ewlblOrdenImpresion
            // 
            this.ewlblOrdenImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblOrdenImpresion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewlblOrdenImpresion.AutoSize = true;
            this.ewlblOrdenImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.ewlblOrdenImpresion.Location = new System.Drawing.Point(6, 14);
            this.ewlblOrdenImpresion.Name = "ewlblOrdenImpresion";
            this.ewlblOrdenImpresion.Size = new System.Drawing.Size(202, 17);
            this.ewlblOrdenImpresion.TabIndex = 0;
            this.ewlblOrdenImpresion.Text = "Imprimir facturas ordenadas por:";
            // 
            // cmbOrdenImpresionFactura
            // 
            this.cmbOrdenImpresionFactura._DescripcionError = "";
            this.cmbOrdenImpresionFactura._DescripcionOpcional = null;
            this.cmbOrdenImpresionFactura._EditMode = false;
            this.cmbOrdenImpresionFactura._ErrorValidation = false;
            this.cmbOrdenImpresionFactura._EsOpcionalConfigUser = false;
            this.cmbOrdenImpresionFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbOrdenImpresionFactura._PermitirConfigUser = true;
            this.cmbOrdenImpresionFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrdenImpresionFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenImpresionFactura._UsuarioPermiteConfigUser = false;
            this.cmbOrdenImpresionFactura.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbOrdenImpresionFactura.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOrdenImpresionFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdenImpresionFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular);
            this.cmbOrdenImpresionFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenImpresionFactura.FormattingEnabled = true;
            this.cmbOrdenImpresionFactura.Items.AddRange(new object[] {
            "Factura",
            "Asiento",
            "Operación"});
            this.cmbOrdenImpresionFactura.Location = new System.Drawing.Point(6, 41);
            this.cmbOrdenImpresionFactura.Margin = new System.Windows.Forms.Padding(0);
            this.cmbOrdenImpresionFactura.Name = "cmbOrdenImpresionFactura";
            this.cmbOrdenImpresionFactura.Size = new System.Drawing.Size(192, 24);
            this.cmbOrdenImpresionFactura.TabIndex = 1;
            // 
            // chImprimirRecibo
            // 
            this.chImprimirRecibo._DescripcionError = "";
            this.chImprimirRecibo._DescripcionOpcional = null;
            this.chImprimirRecibo._EditMode = false;
            this.chImprimirRecibo._EsOpcionalConfigUser = false;
            this.chImprimirRecibo._GuardarEnSettings = false;
            this.chImprimirRecibo._OpcionConfiguracion = "";
            this.chImprimirRecibo._PermitirConfigUser = true;
            this.chImprimirRecibo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirRecibo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirRecibo._UsuarioPermiteConfigUser = false;
            this.chImprimirRecibo.AutoSize = true;
            this.chImprimirRecibo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirRecibo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirRecibo.Location = new System.Drawing.Point(3, 3);
            this.chImprimirRecibo.Name = "chImprimirRecibo";
            this.chImprimirRecibo.Size = new System.Drawing.Size(111, 20);
            this.chImprimirRecibo.TabIndex = 0;
            this.chImprimirRecibo.Text = "Imprimir recibo";
            this.chImprimirRecibo.UseVisualStyleBackColor = true;
            // 
            // ewPanelImpresora
            // 
            this.ewPanelImpresora.Controls.Add(this.txtImpresora1);
            this.ewPanelImpresora.Controls.Add(this.ewlabel3);
            this.ewPanelImpresora.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImpresora.Location = new System.Drawing.Point(1, 253);
            this.ewPanelImpresora.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewPanelImpresora.Name = "ewPanelImpresora";
            this.ewPanelImpresora.Size = new System.Drawing.Size(319, 57);
            this.ewPanelImpresora.TabIndex = 43;
            // 
            // txtImpresora1
            // 
            this.txtImpresora1._Alto_Despleg_Combo = 106;
            this.txtImpresora1._Ancho_Despleg_Combo = 212;
            this.txtImpresora1._AnchoCombo = 0;
            this.txtImpresora1._Autoload_Mante_FirstValue = false;
            this.txtImpresora1._CaracterAncho = ' ';
            this.txtImpresora1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtImpresora1._ColumnasMultiLine")));
            this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresora1._CrearManteSiCodigoNoExiste = true;
            this.txtImpresora1._DesactivarRespuestasAutomaticas = false;
            this.txtImpresora1._DescripcionError = "";
            this.txtImpresora1._DescripcionOpcional = null;
            this.txtImpresora1._EditMode = false;
            this.txtImpresora1._EsOpcionalConfigUser = false;
            this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
            this.txtImpresora1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImpresora1._Mostrar_Mante = false;
            this.txtImpresora1._Mostrar_Mensaje = true;
            this.txtImpresora1._PermitirConfigUser = true;
            this.txtImpresora1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtImpresora1._UsuarioPermiteConfigUser = false;
            this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1.Location = new System.Drawing.Point(5, 29);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Size = new System.Drawing.Size(282, 25);
            this.txtImpresora1.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(5, 2);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(68, 16);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "Impresora:";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.lblCliente);
            this.ewpanel4.Controls.Add(this.numdActual);
            this.ewpanel4.Controls.Add(this.lblcopia);
            this.ewpanel4.Controls.Add(this.numdEmpresa);
            this.ewpanel4.Controls.Add(this.cmbCopiasImprimir);
            this.ewpanel4.Controls.Add(this.ewlabel2);
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(1, 158);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(319, 91);
            this.ewpanel4.TabIndex = 42;
            // 
            // lblCliente
            // 
            this.lblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCliente.Location = new System.Drawing.Point(161, 60);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(71, 16);
            this.lblCliente.TabIndex = 46;
            this.lblCliente.Text = "+ Cliente +";
            this.lblCliente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numdActual
            // 
            this.numdActual._DescripcionError = "";
            this.numdActual._DescripcionOpcional = null;
            this.numdActual._EditMode = false;
            this.numdActual._ErrorValidation = false;
            this.numdActual._EsOpcionalConfigUser = false;
            this.numdActual._PermitirConfigUser = true;
            this.numdActual._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.numdActual._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.numdActual._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.numdActual._ReadOnly = false;
            this.numdActual._SelectOnEntry = false;
            this.numdActual._Tooltip = "";
            this.numdActual._UsuarioPermiteConfigUser = false;
            this.numdActual.BackColor = System.Drawing.SystemColors.Window;
            this.numdActual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.numdActual.Location = new System.Drawing.Point(235, 57);
            this.numdActual.Name = "numdActual";
            this.numdActual.Size = new System.Drawing.Size(52, 22);
            this.numdActual.TabIndex = 45;
            this.numdActual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numdActual.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblcopia
            // 
            this.lblcopia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblcopia.AutoSize = true;
            this.lblcopia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblcopia.Location = new System.Drawing.Point(21, 60);
            this.lblcopia.Name = "lblcopia";
            this.lblcopia.Size = new System.Drawing.Size(83, 16);
            this.lblcopia.TabIndex = 44;
            this.lblcopia.Text = "Copia factura";
            // 
            // numdEmpresa
            // 
            this.numdEmpresa._DescripcionError = "";
            this.numdEmpresa._DescripcionOpcional = null;
            this.numdEmpresa._EditMode = false;
            this.numdEmpresa._ErrorValidation = false;
            this.numdEmpresa._EsOpcionalConfigUser = false;
            this.numdEmpresa._PermitirConfigUser = true;
            this.numdEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.numdEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.numdEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.numdEmpresa._ReadOnly = true;
            this.numdEmpresa._SelectOnEntry = false;
            this.numdEmpresa._Tooltip = "";
            this.numdEmpresa._UsuarioPermiteConfigUser = false;
            this.numdEmpresa.Enabled = false;
            this.numdEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.numdEmpresa.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numdEmpresa.Location = new System.Drawing.Point(107, 57);
            this.numdEmpresa.Name = "numdEmpresa";
            this.numdEmpresa.ReadOnly = true;
            this.numdEmpresa.Size = new System.Drawing.Size(52, 22);
            this.numdEmpresa.TabIndex = 43;
            this.numdEmpresa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numdEmpresa.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // cmbCopiasImprimir
            // 
            this.cmbCopiasImprimir._DescripcionError = "";
            this.cmbCopiasImprimir._DescripcionOpcional = null;
            this.cmbCopiasImprimir._EditMode = false;
            this.cmbCopiasImprimir._ErrorValidation = false;
            this.cmbCopiasImprimir._EsOpcionalConfigUser = false;
            this.cmbCopiasImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbCopiasImprimir._PermitirConfigUser = true;
            this.cmbCopiasImprimir._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbCopiasImprimir._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbCopiasImprimir._UsuarioPermiteConfigUser = false;
            this.cmbCopiasImprimir.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCopiasImprimir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCopiasImprimir.Enabled = false;
            this.cmbCopiasImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbCopiasImprimir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbCopiasImprimir.FormattingEnabled = true;
            this.cmbCopiasImprimir.Location = new System.Drawing.Point(5, 24);
            this.cmbCopiasImprimir.Name = "cmbCopiasImprimir";
            this.cmbCopiasImprimir.Size = new System.Drawing.Size(282, 24);
            this.cmbCopiasImprimir.TabIndex = 42;
            this.cmbCopiasImprimir.SelectedIndexChanged += new System.EventHandler(this.cmbCopiasImprimir_SelectedIndexChanged);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(5, 2);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(146, 16);
            this.ewlabel2.TabIndex = 42;
            this.ewlabel2.Text = "Nº de copias a imprimir:";
            // 
            // ewPanelIdioma
            // 
            this.ewPanelIdioma.Controls.Add(this.ewlabel1);
            this.ewPanelIdioma.Controls.Add(this.txtIdioma);
            this.ewPanelIdioma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdioma.Location = new System.Drawing.Point(1, 3);
            this.ewPanelIdioma.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewPanelIdioma.Name = "ewPanelIdioma";
            this.ewPanelIdioma.Size = new System.Drawing.Size(319, 36);
            this.ewPanelIdioma.TabIndex = 22;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(5, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(49, 16);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Idioma:";
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 275;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "CODIGO";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIdioma._ColumnasMultiLine")));
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._DesactivarRespuestasAutomaticas = false;
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._DescripcionOpcional = null;
            this.txtIdioma._EditMode = false;
            this.txtIdioma._EsOpcionalConfigUser = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma._UsuarioPermiteConfigUser = false;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(61, 6);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(226, 25);
            this.txtIdioma.TabIndex = 0;
            this.txtIdioma._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtIdioma__Codigo_Cambiado);
            // 
            // ewPanelMail
            // 
            this.ewPanelMail.AutoSize = true;
            this.ewPanelMail.Controls.Add(this.chAutomatico);
            this.ewPanelMail.Controls.Add(this.chEnviarFacturaEmail);
            this.ewPanelMail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMail.Location = new System.Drawing.Point(1, 348);
            this.ewPanelMail.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewPanelMail.Name = "ewPanelMail";
            this.ewPanelMail.Size = new System.Drawing.Size(175, 48);
            this.ewPanelMail.TabIndex = 8;
            // 
            // chAutomatico
            // 
            this.chAutomatico._DescripcionError = "";
            this.chAutomatico._DescripcionOpcional = null;
            this.chAutomatico._EditMode = false;
            this.chAutomatico._EsOpcionalConfigUser = false;
            this.chAutomatico._GuardarEnSettings = false;
            this.chAutomatico._OpcionConfiguracion = "";
            this.chAutomatico._PermitirConfigUser = true;
            this.chAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAutomatico._UsuarioPermiteConfigUser = false;
            this.chAutomatico.AutoSize = true;
            this.chAutomatico.Enabled = false;
            this.chAutomatico.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chAutomatico.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chAutomatico.Location = new System.Drawing.Point(21, 25);
            this.chAutomatico.Name = "chAutomatico";
            this.chAutomatico.Size = new System.Drawing.Size(92, 20);
            this.chAutomatico.TabIndex = 1;
            this.chAutomatico.Text = "Automático";
            this.chAutomatico.UseVisualStyleBackColor = true;
            // 
            // chEnviarFacturaEmail
            // 
            this.chEnviarFacturaEmail._DescripcionError = "";
            this.chEnviarFacturaEmail._DescripcionOpcional = null;
            this.chEnviarFacturaEmail._EditMode = false;
            this.chEnviarFacturaEmail._EsOpcionalConfigUser = false;
            this.chEnviarFacturaEmail._GuardarEnSettings = false;
            this.chEnviarFacturaEmail._OpcionConfiguracion = "";
            this.chEnviarFacturaEmail._PermitirConfigUser = true;
            this.chEnviarFacturaEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chEnviarFacturaEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chEnviarFacturaEmail._UsuarioPermiteConfigUser = false;
            this.chEnviarFacturaEmail.AutoSize = true;
            this.chEnviarFacturaEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chEnviarFacturaEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chEnviarFacturaEmail.Location = new System.Drawing.Point(2, 3);
            this.chEnviarFacturaEmail.Name = "chEnviarFacturaEmail";
            this.chEnviarFacturaEmail.Size = new System.Drawing.Size(170, 20);
            this.chEnviarFacturaEmail.TabIndex = 0;
            this.chEnviarFacturaEmail.Text = "Enviar facturas por Email";
            this.chEnviarFacturaEmail.UseVisualStyleBackColor = true;
            this.chEnviarFacturaEmail.CheckedChanged += new System.EventHandler(this.chEnviarFacturaEmail_CheckedChanged);
            // 
            // ewPanelFacturaAgrupada
            // 
            this.ewPanelFacturaAgrupada.Controls.Add(this.cmbImprimirAgrupado);
            this.ewPanelFacturaAgrupada.Controls.Add(this.chImprimirAgrupado);
            this.ewPanelFacturaAgrupada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFacturaAgrupada.Location = new System.Drawing.Point(1, 107);
            this.ewPanelFacturaAgrupada.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewPanelFacturaAgrupada.Name = "ewPanelFacturaAgrupada";
            this.ewPanelFacturaAgrupada.Size = new System.Drawing.Size(327, 56);
            this.ewPanelFacturaAgrupada.TabIndex = 3;
            // 
            // cmbImprimirAgrupado
            // 
            this.cmbImprimirAgrupado._DescripcionError = "";
            this.cmbImprimirAgrupado._DescripcionOpcional = null;
            this.cmbImprimirAgrupado._EditMode = false;
            this.cmbImprimirAgrupado._ErrorValidation = false;
            this.cmbImprimirAgrupado._EsOpcionalConfigUser = false;
            this.cmbImprimirAgrupado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbImprimirAgrupado._PermitirConfigUser = true;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado._UsuarioPermiteConfigUser = false;
            this.cmbImprimirAgrupado.BackColor = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimirAgrupado.Enabled = false;
            this.cmbImprimirAgrupado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbImprimirAgrupado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado.FormattingEnabled = true;
            this.cmbImprimirAgrupado.Location = new System.Drawing.Point(21, 26);
            this.cmbImprimirAgrupado.Name = "cmbImprimirAgrupado";
            this.cmbImprimirAgrupado.Size = new System.Drawing.Size(101, 24);
            this.cmbImprimirAgrupado.TabIndex = 1;
            this.cmbImprimirAgrupado.SelectedIndexChanged += new System.EventHandler(this.cmbImprimirAgrupado_SelectedIndexChanged);
            // 
            // chImprimirAgrupado
            // 
            this.chImprimirAgrupado._DescripcionError = "";
            this.chImprimirAgrupado._DescripcionOpcional = null;
            this.chImprimirAgrupado._EditMode = false;
            this.chImprimirAgrupado._EsOpcionalConfigUser = false;
            this.chImprimirAgrupado._GuardarEnSettings = false;
            this.chImprimirAgrupado._OpcionConfiguracion = "";
            this.chImprimirAgrupado._PermitirConfigUser = true;
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirAgrupado._UsuarioPermiteConfigUser = false;
            this.chImprimirAgrupado.AutoSize = true;
            this.chImprimirAgrupado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirAgrupado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirAgrupado.Location = new System.Drawing.Point(2, 0);
            this.chImprimirAgrupado.Name = "chImprimirAgrupado";
            this.chImprimirAgrupado.Size = new System.Drawing.Size(194, 20);
            this.chImprimirAgrupado.TabIndex = 0;
            this.chImprimirAgrupado.Text = "Imprimir factura agrupada por";
            this.chImprimirAgrupado.UseVisualStyleBackColor = true;
            this.chImprimirAgrupado.CheckedChanged += new System.EventHandler(this.chImprimirAgrupado_CheckedChanged);
            // 
            // chImprimirSeriesFac
            // 
            this.chImprimirSeriesFac._DescripcionError = "";
            this.chImprimirSeriesFac._DescripcionOpcional = null;
            this.chImprimirSeriesFac._EditMode = false;
            this.chImprimirSeriesFac._EsOpcionalConfigUser = false;
            this.chImprimirSeriesFac._GuardarEnSettings = false;
            this.chImprimirSeriesFac._OpcionConfiguracion = "";
            this.chImprimirSeriesFac._PermitirConfigUser = true;
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirSeriesFac._UsuarioPermiteConfigUser = false;
            this.chImprimirSeriesFac.AutoSize = true;
            this.chImprimirSeriesFac.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirSeriesFac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirSeriesFac.Location = new System.Drawing.Point(3, 167);
            this.chImprimirSeriesFac.Name = "chImprimirSeriesFac";
            this.chImprimirSeriesFac.Size = new System.Drawing.Size(182, 20);
            this.chImprimirSeriesFac.TabIndex = 4;
            this.chImprimirSeriesFac.Text = "Imprimir conjunto de series";
            this.chImprimirSeriesFac.UseVisualStyleBackColor = true;
            this.chImprimirSeriesFac.CheckedChanged += new System.EventHandler(this.chImprimirSeriesFac_CheckedChanged);
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(302, 28);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(342, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(302, 28);
            this.ewPanelTituloOpciones.TabIndex = 11;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtablelayoutpanel1.ColumnCount = 3;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.59515F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.40485F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel3, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel2, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloOpciones, 2, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel1, 2, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(12, 12);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(644, 530);
            this.ewtablelayoutpanel1.TabIndex = 12;
            // 
            // ewFlowLayoutPanel3
            // 
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirRecibo);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirAlbaran);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirFactura);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirCabecera);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewPanelFacturaAgrupada);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirSeriesFac);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirLotes);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirCuentaDesencriptada);
            this.ewFlowLayoutPanel3.Controls.Add(this.chImprimirFormatoTicket);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewpanelOrdenImpresion);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewPanelMail);
            this.ewFlowLayoutPanel3.Controls.Add(this.ewCkImprimirMarcaCopia);
            this.ewFlowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel3.Location = new System.Drawing.Point(0, 28);
            this.ewFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel3.Name = "ewFlowLayoutPanel3";
            this.ewFlowLayoutPanel3.Size = new System.Drawing.Size(334, 502);
            this.ewFlowLayoutPanel3.TabIndex = 0;
            // 
            // chImprimirLotes
            // 
            this.chImprimirLotes._DescripcionError = "";
            this.chImprimirLotes._DescripcionOpcional = null;
            this.chImprimirLotes._EditMode = false;
            this.chImprimirLotes._EsOpcionalConfigUser = false;
            this.chImprimirLotes._GuardarEnSettings = false;
            this.chImprimirLotes._OpcionConfiguracion = "";
            this.chImprimirLotes._PermitirConfigUser = true;
            this.chImprimirLotes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirLotes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirLotes._UsuarioPermiteConfigUser = false;
            this.chImprimirLotes.AutoSize = true;
            this.chImprimirLotes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirLotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirLotes.Location = new System.Drawing.Point(3, 193);
            this.chImprimirLotes.Name = "chImprimirLotes";
            this.chImprimirLotes.Size = new System.Drawing.Size(175, 20);
            this.chImprimirLotes.TabIndex = 5;
            this.chImprimirLotes.Text = "Imprimir conjunto de lotes";
            this.chImprimirLotes.UseVisualStyleBackColor = true;
            // 
            // chImprimirFormatoTicket
            // 
            this.chImprimirFormatoTicket._DescripcionError = "";
            this.chImprimirFormatoTicket._DescripcionOpcional = null;
            this.chImprimirFormatoTicket._EditMode = false;
            this.chImprimirFormatoTicket._EsOpcionalConfigUser = false;
            this.chImprimirFormatoTicket._GuardarEnSettings = false;
            this.chImprimirFormatoTicket._OpcionConfiguracion = "";
            this.chImprimirFormatoTicket._PermitirConfigUser = true;
            this.chImprimirFormatoTicket._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirFormatoTicket._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirFormatoTicket._UsuarioPermiteConfigUser = false;
            this.chImprimirFormatoTicket.AutoSize = true;
            this.chImprimirFormatoTicket.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirFormatoTicket.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirFormatoTicket.Location = new System.Drawing.Point(3, 245);
            this.chImprimirFormatoTicket.Name = "chImprimirFormatoTicket";
            this.chImprimirFormatoTicket.Size = new System.Drawing.Size(155, 20);
            this.chImprimirFormatoTicket.TabIndex = 6;
            this.chImprimirFormatoTicket.Text = "Imprimir formato ticket";
            this.chImprimirFormatoTicket.UseVisualStyleBackColor = true;
            this.chImprimirFormatoTicket.CheckedChanged += new System.EventHandler(this.chImprimirFormatoTicket_CheckedChanged);
            // 
            // ewCkImprimirMarcaCopia
            // 
            this.ewCkImprimirMarcaCopia._DescripcionError = "";
            this.ewCkImprimirMarcaCopia._DescripcionOpcional = null;
            this.ewCkImprimirMarcaCopia._EditMode = false;
            this.ewCkImprimirMarcaCopia._EsOpcionalConfigUser = false;
            this.ewCkImprimirMarcaCopia._GuardarEnSettings = false;
            this.ewCkImprimirMarcaCopia._OpcionConfiguracion = "";
            this.ewCkImprimirMarcaCopia._PermitirConfigUser = true;
            this.ewCkImprimirMarcaCopia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkImprimirMarcaCopia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkImprimirMarcaCopia._UsuarioPermiteConfigUser = false;
            this.ewCkImprimirMarcaCopia.AutoSize = true;
            this.ewCkImprimirMarcaCopia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCkImprimirMarcaCopia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCkImprimirMarcaCopia.Location = new System.Drawing.Point(3, 400);
            this.ewCkImprimirMarcaCopia.Name = "ewCkImprimirMarcaCopia";
            this.ewCkImprimirMarcaCopia.Size = new System.Drawing.Size(185, 20);
            this.ewCkImprimirMarcaCopia.TabIndex = 0;
            this.ewCkImprimirMarcaCopia.Text = "No imprimir marca de copia";
            this.ewCkImprimirMarcaCopia.UseVisualStyleBackColor = true;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(337, 3);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(2, 22);
            this.ewFlowLayoutPanel2.TabIndex = 14;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(334, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Tipo impresión";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(334, 28);
            this.ewPanelTitulo1.TabIndex = 12;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIdioma);
            this.ewFlowLayoutPanel1.Controls.Add(this.printTemplateSelector);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImpresora);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewImpresionMasivaMail);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(342, 28);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(302, 502);
            this.ewFlowLayoutPanel1.TabIndex = 13;
            // 
            // ewImpresionMasivaMail
            // 
            this.ewImpresionMasivaMail._Accion = 0;
            this.ewImpresionMasivaMail._Automatico = false;
            this.ewImpresionMasivaMail._MarcarImpreso = false;
            this.ewImpresionMasivaMail._MostrarMarcarImpreso = true;
            this.ewImpresionMasivaMail._TipoExportacion = brinoria.objetos.ewTiposExportacion.PDF;
            this.ewImpresionMasivaMail._UnMailCliente = false;
            this.ewImpresionMasivaMail.AutoSize = true;
            this.ewImpresionMasivaMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImpresionMasivaMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImpresionMasivaMail.Location = new System.Drawing.Point(3, 315);
            this.ewImpresionMasivaMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewImpresionMasivaMail.Name = "ewImpresionMasivaMail";
            this.ewImpresionMasivaMail.Size = new System.Drawing.Size(343, 62);
            this.ewImpresionMasivaMail.TabIndex = 44;
            // 
            // chImprimirCuentaDesencriptada
            // 
            this.chImprimirCuentaDesencriptada._DescripcionError = "";
            this.chImprimirCuentaDesencriptada._DescripcionOpcional = null;
            this.chImprimirCuentaDesencriptada._EditMode = false;
            this.chImprimirCuentaDesencriptada._EsOpcionalConfigUser = false;
            this.chImprimirCuentaDesencriptada._GuardarEnSettings = false;
            this.chImprimirCuentaDesencriptada._OpcionConfiguracion = "";
            this.chImprimirCuentaDesencriptada._PermitirConfigUser = true;
            this.chImprimirCuentaDesencriptada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirCuentaDesencriptada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirCuentaDesencriptada._UsuarioPermiteConfigUser = false;
            this.chImprimirCuentaDesencriptada.AutoSize = true;
            this.chImprimirCuentaDesencriptada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirCuentaDesencriptada.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirCuentaDesencriptada.Location = new System.Drawing.Point(3, 219);
            this.chImprimirCuentaDesencriptada.Name = "chImprimirCuentaDesencriptada";
            this.chImprimirCuentaDesencriptada.Size = new System.Drawing.Size(237, 20);
            this.chImprimirCuentaDesencriptada.TabIndex = 9;
            this.chImprimirCuentaDesencriptada.Text = "Desencriptar cuenta bancaria cliente";
            this.chImprimirCuentaDesencriptada.UseVisualStyleBackColor = true;
            // 
            // frmOpcionesImpresion
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 601);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmOpcionesImpresion";
            this.Text = "Personalización de la impresión";
            this.Load += new System.EventHandler(this.frmOpcionesImpresion_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelOrdenImpresion.ResumeLayout(false);
            this.ewpanelOrdenImpresion.PerformLayout();
            this.ewPanelImpresora.ResumeLayout(false);
            this.ewPanelImpresora.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numdActual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numdEmpresa)).EndInit();
            this.ewPanelIdioma.ResumeLayout(false);
            this.ewPanelIdioma.PerformLayout();
            this.ewPanelMail.ResumeLayout(false);
            this.ewPanelMail.PerformLayout();
            this.ewPanelFacturaAgrupada.ResumeLayout(false);
            this.ewPanelFacturaAgrupada.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel3.ResumeLayout(false);
            this.ewFlowLayoutPanel3.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public ewDocPrintFraProcesos _PrintFra;
        private bool _lLoading;
        private bool llPrintFraMantenerConfig;
        private string llPrintFraIdioma = "";
        private string llPrintFraTemplate = "";
        private int _nAltoFormulario;
        private string _cRuta_Fichero;
        private bool _lSage50 = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"));
        private bool _lTorbetro = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
        private bool _lSeries = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
        private bool _lLotes = ((brinoria.global.LotesConfig)(brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig")))._ModuloLotes;
        private bool _lEnvioDirecto = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_dirmail"));
        private bool _lUnSoloEmail = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_envmailcl"));
        private bool asesorcontable = brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable;

        private TipoOpcionesImpresion _nTipoImpresion;
        public TipoOpcionesImpresion _TipoImpresion
        {
            get { return _nTipoImpresion; }
            set { _nTipoImpresion = value; }
        }

        public bool _MostrarMarcarImpreso
        {
            set
            {
                ewImpresionMasivaMail._MostrarMarcarImpreso = value;
            }
        }

        private bool _CajaActiva
        {
            get
            {
                string cValorSerie = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
                return !String.IsNullOrEmpty(cValorSerie) && cValorSerie != "NO";
            }
        }
        #region declaración de controles
        private brinoria.objetos.ewpanel ewPanelIdioma;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private brinoria.objetos.ewpanel ewPanelMail;
        private brinoria.objetos.ewcheckbox chAutomatico;
        private brinoria.objetos.ewcheckbox chEnviarFacturaEmail;
        private brinoria.objetos.ewpanel ewPanelFacturaAgrupada;
        private brinoria.objetos.ewcombobox cmbImprimirAgrupado;
        private brinoria.objetos.ewcheckbox chImprimirAgrupado;
        private brinoria.objetos.ewcheckbox chImprimirSeriesFac;
        private brinoria.objetos.ewcheckbox chImprimirCabecera;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewcombobox cmbCopiasImprimir;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewnumericupdown numdEmpresa;
        private brinoria.objetos.ewlabel lblcopia;
        private brinoria.objetos.ewlabel lblCliente;
        private brinoria.objetos.ewnumericupdown numdActual;

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewpanel ewPanelImpresora;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.txtbox.UserControls.txtImpresora txtImpresora1;

        private brinoria.objetos.ewcheckbox chImprimirFactura;
        private brinoria.objetos.ewcheckbox chImprimirAlbaran;
        private brinoria.objetos.ewcheckbox chImprimirRecibo;
        private brinoria.ewbase.UserControls.PrintTemplateSelector printTemplateSelector;
        private brinoria.objetos.ewpanel ewpanelOrdenImpresion;
        private brinoria.objetos.ewlabel ewlblOrdenImpresion;
        private brinoria.objetos.ewcombobox cmbOrdenImpresionFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel3;
        private brinoria.objetos.ewcheckbox chImprimirLotes;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones ewImpresionMasivaMail;
        private brinoria.objetos.ewcheckbox chImprimirFormatoTicket;
        private brinoria.objetos.ewcheckbox ewCkImprimirMarcaCopia;
        private brinoria.objetos.ewcheckbox chImprimirCuentaDesencriptada;
        #endregion



        public frmOpcionesImpresion()
        {
            InitializeComponent();
            _AfterConstructor();
        }

        public frmOpcionesImpresion(ewDocPrintFraProcesos toPrintFra)
        {
            InitializeComponent();
            _AfterConstructor();
            _PrintFra = toPrintFra;
        }

        private void _AfterConstructor()
        {
            _nAltoFormulario = Height;

            _ConfigUserOptionsAllowed = true;
        }
        public override string _Pantalla
        {
            get
            {
                return "OPCIMP" + (_TipoImpresion == TipoOpcionesImpresion.Factura ? "" : Convert.ToInt32(_TipoImpresion).ToString());
            }
        }

        protected override FormBase Clone()
        {
            frmOpcionesImpresion toNew = (_PrintFra == null) ? (new frmOpcionesImpresion()) : new frmOpcionesImpresion(_PrintFra);
            toNew._TipoImpresion = _TipoImpresion;
            return toNew;
        }


        private void frmOpcionesImpresion_Load(object sender, EventArgs e)
        {
            _Configurar_Formulario();
        }


        private void _Configurar_Formulario()
        {
            numdEmpresa._EsOpcionalConfigUser = true;
            numdEmpresa._DescripcionOpcional = "El número de copias es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";


            numdActual._EsOpcionalConfigUser = true;
            numdActual._DescripcionOpcional = "El número de copias es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";

            printTemplateSelector._EsOpcionalConfigUser = true;
            printTemplateSelector._DescripcionOpcional = "La selección de plantilla es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";


            txtImpresora1._EsOpcionalConfigUser = true;
            txtImpresora1._DescripcionOpcional = "La selección de impresora es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";



            _Cargar_Combos();

            _Ajuste_Visual();

            _Opciones_Defecto();

            _ControlCuentaDesencriptada();
            if (!_PrintFra._MantenerConfig)
            {
                _LoadLastUserAction(true);
            }

            _ConfiguraTipoImpresion();

            OcultarOpcionesAsesorContable();
        }


        private void _ConfiguraTipoImpresion()
        {
            ewDocPrintFraProcesos toPrintFra = _PrintFra;
            ewCkImprimirMarcaCopia.Visible = _TipoImpresion == TipoOpcionesImpresion.Factura;
            if (toPrintFra._ImpresionNormalMultiple == brinoria.enumerations.ImpresionNormalMultiple.Multiple)
            {
                ewImpresionMasivaMail.Visible = true;
                ewImpresionMasivaMail._RutaExportacion = _cRuta_Fichero;
            }
            else if (_TipoImpresion == TipoOpcionesImpresion.EntregaCliente
                     || _TipoImpresion == TipoOpcionesImpresion.EntregaProveedor)
            {
                ewImpresionMasivaMail.Visible = true;
                ewImpresionMasivaMail._RutaExportacion = toPrintFra._Ruta_Fichero;
            }
            else
            {
                Height -= ewImpresionMasivaMail.Height;
                ewImpresionMasivaMail.Visible = false;
            }
            ewPanelMail.Visible = !ewImpresionMasivaMail.Visible;
        }

        private void OcultarOpcionesAsesorContable()
        {
            if (asesorcontable == true)
            {
                chImprimirCabecera.Visible = false;
                ewPanelFacturaAgrupada.Visible = false;
                chImprimirFormatoTicket.Visible = false;
                chImprimirAlbaran.Visible = false;
                cmbCopiasImprimir.SelectedValue = 1;
                cmbCopiasImprimir.Enabled = false;
            }
        }

        private void _Cargar_Combos()
        {
            DataTable dtImprimirAgrupado = new DataTable();
            dtImprimirAgrupado.Columns.Add("id", typeof(int));
            dtImprimirAgrupado.Columns.Add("tipo", typeof(string));
            dtImprimirAgrupado.Rows.Add(0, "Artículo");
            if (!_lTorbetro)
            {
                dtImprimirAgrupado.Rows.Add(1, "Familia");
            }
            dtImprimirAgrupado.Rows.Add(2, "Albarán");
            cmbImprimirAgrupado.DataSource = dtImprimirAgrupado;
            cmbImprimirAgrupado.ValueMember = "id";
            cmbImprimirAgrupado.DisplayMember = "tipo";


            DataTable dtCopiasImprimir = new DataTable();
            dtCopiasImprimir.Columns.Add("id", typeof(int));
            dtCopiasImprimir.Columns.Add("tipo", typeof(string));
            if (_TipoImpresion != TipoOpcionesImpresion.EntregaProveedor)
            {
                dtCopiasImprimir.Rows.Add(0, "Copias según empresa + clientes + valor actual");
                dtCopiasImprimir.Rows.Add(1, "Copias según empresa");
                dtCopiasImprimir.Rows.Add(2, "Copias según clientes");
                dtCopiasImprimir.Rows.Add(3, "Copias según valor actual");
            }
            else
            {
                dtCopiasImprimir.Rows.Add(0, "Copias según empresa + valor actual");
                dtCopiasImprimir.Rows.Add(1, "Copias según empresa");
                dtCopiasImprimir.Rows.Add(3, "Copias según valor actual");
            }
            cmbCopiasImprimir.DataSource = dtCopiasImprimir;
            cmbCopiasImprimir.ValueMember = "id";
            cmbCopiasImprimir.DisplayMember = "tipo";

            var tipos = new Dictionary<string, brinoria.empresa.Empresa.TipoOrdenImpresionFactura>();
            foreach (brinoria.empresa.Empresa.TipoOrdenImpresionFactura temp in System.Enum.GetValues(typeof(brinoria.empresa.Empresa.TipoOrdenImpresionFactura)))
            {
                tipos.Add(temp.__GetDescription(), temp);
            }

            cmbOrdenImpresionFactura.DisplayMember = "Key";
            cmbOrdenImpresionFactura.ValueMember = "Value";
            cmbOrdenImpresionFactura.DataSource = tipos.ToList();
            cmbOrdenImpresionFactura.DropDownStyle = ComboBoxStyle.DropDownList;
        }


        private void _Opciones_Defecto()
        {
            _lLoading = true;
            llPrintFraMantenerConfig = _PrintFra._MantenerConfig;
            llPrintFraIdioma = _PrintFra._Idioma;
            llPrintFraTemplate = _PrintFra._Template;
            String cImpresora = _PrintFra._Printer;

            chImprimirCabecera.Checked = _PrintFra._Imprimir_Cabecera;

            if (!_PrintFra._FacturaPorAlbaran)
            {
                chImprimirAgrupado.Checked = (_PrintFra._Imprimir_Agrupado || _PrintFra._Tipo_Agrupacion == 1);
            }
            else
            {
                chImprimirAgrupado.Enabled = false;
            }

            cmbImprimirAgrupado.SelectedValue = _PrintFra._Tipo_Agrupacion;
            cmbImprimirAgrupado.Enabled = _PrintFra._Imprimir_Agrupado;
            cmbOrdenImpresionFactura.SelectedValue = _PrintFra._OrdenImpresionFactura;
            if ((!chImprimirAgrupado.Checked || _PrintFra._Tipo_Agrupacion != 2))
            {
                chImprimirSeriesFac.Enabled = true;
            }

            txtIdioma._Codigo = _PrintFra._Idioma;
            chAutomatico.Checked = _PrintFra._EmailAut;
            chEnviarFacturaEmail.Checked = _PrintFra._EnviarFacturasEmail;

            if (asesorcontable == true)
            {
                cmbCopiasImprimir.Enabled = false;
                cmbCopiasImprimir.SelectedIndex = 1;
            }
            else
            {
                cmbCopiasImprimir.Enabled = true;
                cmbCopiasImprimir.SelectedValue = _PrintFra._CopiasImprimir;
            }

            numdActual.Value = _PrintFra._NumeroCopiasActual;
            numdEmpresa.Value = _PrintFra._NumeroCopiasEmpresa;

            #region Impresión ficheros
            printTemplateSelector._ValorVacio = _TipoImpresion != TipoOpcionesImpresion.EntregaProveedor
                                                && _TipoImpresion != TipoOpcionesImpresion.EntregaCliente;
            printTemplateSelector._ToolTip = string.Format("Si no se selecciona idioma ni plantilla, se utilizará la plantilla correspondiente al idioma del cliente {0}" +
                                                           "y si no tiene definido un idioma se utilizará la plantilla predeterminada en la empresa", Environment.NewLine);
            if (_TipoImpresion == TipoOpcionesImpresion.FacturacionCuotas
                && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
            {
                ewDocPrintFraProcesosFacturacionCuotas toPrintFra = (ewDocPrintFraProcesosFacturacionCuotas)_PrintFra;
                if ((toPrintFra._FacturaAutomatica && toPrintFra._GenerarAlbaran) || (!toPrintFra._FacturaAutomatica && !toPrintFra._GenerarAlbaran))
                {
                    chImprimirRecibo.Checked = toPrintFra._ImprimirRecibo;
                }
                chImprimirAlbaran.Checked = toPrintFra._ImprimirAlbaran;
                if (toPrintFra._FacturaAutomatica)
                {
                    chImprimirFactura.Checked = toPrintFra._ImprimirFactura;
                }
                _ActivarImpresionFactura();
                OpcionesImpresion();
                printTemplateSelector._TiposReport = toPrintFra._FacturaAutomatica
                    ? (int)brinoria.enumerations.TiposReport.Factuven
                    : (int)brinoria.enumerations.TiposReport.Albaven;
            }
            else if (_TipoImpresion == TipoOpcionesImpresion.Factura)
            {
                printTemplateSelector._TiposReport = (int)brinoria.enumerations.TiposReport.Factuven;
            }
            else if (_TipoImpresion == TipoOpcionesImpresion.EntregaCliente)
            {
                printTemplateSelector._TiposReport = (int)brinoria.enumerations.TiposReport.Factuven;
            }
            else if (_TipoImpresion == TipoOpcionesImpresion.EntregaProveedor)
            {
                printTemplateSelector._TiposReport = (int)brinoria.enumerations.TiposReport.Factucom;
            }

            if (!string.IsNullOrEmpty(_PrintFra._Printer))
            {
                txtImpresora1._Codigo = _PrintFra._Printer;
            }
            if (_PrintFra._MantenerConfig)
            {
                printTemplateSelector._SetDefaultValues(_PrintFra._Idioma,
                                                        string.IsNullOrEmpty(_PrintFra._Template) ? 0 : Convert.ToInt32(_PrintFra._Template));
                if (!string.IsNullOrEmpty(cImpresora))
                {
                    txtImpresora1._Codigo = cImpresora;
                }
            }
            #endregion
            _lLoading = false;
        }

        private void _Ajuste_Visual()
        {
            if (_TipoImpresion == TipoOpcionesImpresion.Factura)
            {
                chImprimirSeriesFac.Visible = _lSeries;
                chImprimirLotes.Visible = _lLotes;
                chImprimirFormatoTicket.Visible = true;
                chImprimirRecibo.Visible = false;
                chImprimirAlbaran.Visible = false;
                chImprimirFactura.Visible = false;
                if (!_lEnvioDirecto)
                {
                    chAutomatico.Visible = false;
                }
                lblCliente.Text = "+ Cliente +";
                txtImpresora1.Enabled = true;
                txtImpresora1._ReadOnly = false;
                btDocAceptar1.Visible = true;
                btDocAceptar1.Enabled = true;
                btDocCancelar1.Visible = true;
                btDocCancelar1.Enabled = true;
            }
            else
            {
                chImprimirFormatoTicket.Visible = false;
                chImprimirLotes.Visible = false;
                if (_TipoImpresion != TipoOpcionesImpresion.FacturacionCuotas)
                {
                    ewPanelMail.Visible = false;
                    chImprimirSeriesFac.Visible = false;
                    ewPanelFacturaAgrupada.Visible = false;
                    chImprimirCabecera.Visible = false;
                    chImprimirRecibo.Visible = false;
                    chImprimirAlbaran.Visible = false;
                    chImprimirFactura.Visible = false;
                    if (_TipoImpresion == TipoOpcionesImpresion.EntregaProveedor)
                    {
                        lblCliente.Text = "      +    ";
                    }
                }
                else
                {
                    lblcopia.Text = "Copia";
                    chImprimirSeriesFac.Visible = false;
                    ewPanelFacturaAgrupada.Visible = false;
                    ewpanelOrdenImpresion.Visible = false;

                    chImprimirRecibo.CheckedChanged += new System.EventHandler(chImprimirRecibo_CheckedChanged);
                    chImprimirAlbaran.CheckedChanged += new System.EventHandler(chImprimirAlbaran_CheckedChanged);
                    chImprimirFactura.CheckedChanged += new System.EventHandler(chImprimirFactura_CheckedChanged);
                    chEnviarFacturaEmail.Location = new System.Drawing.Point(30, 1);
                    chAutomatico.Location = new System.Drawing.Point(48, 21);
                    chImprimirCabecera.Location = new System.Drawing.Point(27, 0);
                    if (!_lEnvioDirecto)
                    {
                        chAutomatico.Visible = false;
                    }
                }
            }

            if (_lSage50)
            {
                printTemplateSelector.Visible = true;
                ewPanelIdioma.Visible = false;
            }
            else
            {
                printTemplateSelector.Visible = false;
                ewPanelIdioma.Visible = true;
            }
            txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;

            _nAltoFormulario = Height;
        }

        private void _ControlCuentaDesencriptada()
        {
            ewDocPrintFraProcesosFacturacionCuotas toData;
            bool mostrarCuentaDesencriptada = false;
            if (!_lLoading && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
            {
                toData = (ewDocPrintFraProcesosFacturacionCuotas)_PrintFra;
                mostrarCuentaDesencriptada = !toData._FacturaAutomatica
                    && toData._GenerarAlbaran;
            }

            chImprimirCuentaDesencriptada.Visible = (string)brinoria.global.EW_GLOBAL._GetVariable("wc_usuario") == "SUPERVISOR";

            if (mostrarCuentaDesencriptada)
            {
                chImprimirCuentaDesencriptada.Checked = (string)brinoria.global.EW_GLOBAL._GetVariable("wc_usuario") == "SUPERVISOR";
            }
        }
        private void _Ajustar_Alto_Formulario(int tnAlto)
        {
            Height -= tnAlto;
        }

        private void chImprimirAgrupado_CheckedChanged(object sender, EventArgs e)
        {
            cmbImprimirAgrupado.Enabled = chImprimirAgrupado.Checked;
            if (chImprimirAgrupado.Checked)
            {
                chImprimirCabecera.Checked = false;
                cmbImprimirAgrupado_SelectedIndexChanged(sender, e);
            }
            else
            {
                chImprimirSeriesFac.Enabled = true;
            }
        }

        private void chImprimirCabecera_CheckedChanged(object sender, EventArgs e)
        {
            if (chImprimirCabecera.Checked)
            {
                chImprimirAgrupado.Checked = false;
            }
            else
            {
                chImprimirSeriesFac.Enabled = true;
            }
        }

        private void cmbImprimirAgrupado_SelectedIndexChanged(object sender, EventArgs e)
        {
            var toDataRow = (DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex];
            int nAgrupacion = Convert.ToInt32(toDataRow[0]);
            switch (nAgrupacion)
            {
                case 0:
                    chImprimirSeriesFac.Enabled = true;
                    break;
                case 1:
                    chImprimirSeriesFac.Enabled = true;
                    chImprimirCabecera.Checked = false;
                    break;
                case 2:
                    chImprimirSeriesFac.Enabled = false;
                    chImprimirSeriesFac.Checked = false;
                    break;
                default:
                    break;
            }
        }

        private void chImprimirSeriesFac_CheckedChanged(object sender, EventArgs e)
        {
            var toDataRow = (DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex];
            int nSelectedValue = Convert.ToInt32(toDataRow[0]);
            if (chImprimirAgrupado.Checked && nSelectedValue == 2)
            {
                chImprimirAgrupado.Checked = false;
            }
        }

        private void chEnviarFacturaEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chEnviarFacturaEmail.Checked)
            {
                chAutomatico.Enabled = true;
            }
            else
            {
                chAutomatico.Enabled = false;
                chAutomatico.Checked = false;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            btDocAceptar1_Click();
        }

        public void btDocAceptar1_Click()
        {
            var lValido = true;
            _PrintFra._MantenerConfig = true;

            if (_PrintFra._ImpresionNormalMultiple == brinoria.enumerations.ImpresionNormalMultiple.Multiple)
            {
                if (_PrintFra._UserControlAdicional is brinoria.formul.UserControls.OpcionesAdicionalesImpresion)
                {
                    lValido = ((brinoria.formul.UserControls.OpcionesAdicionalesImpresion)_PrintFra._UserControlAdicional)._Valida();
                }
                lValido &= ewImpresionMasivaMail._Valida();
            }

            if (lValido)
            {
                int nAgrupacion = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);
                _PrintFra._Imprimir_Cabecera = chImprimirCabecera.Checked;
                _PrintFra._Imprimir_Agrupado = chImprimirAgrupado.Checked;
                _PrintFra._Tipo_Agrupacion = nAgrupacion;
                _PrintFra._EmailAut = chAutomatico.Checked;
                _PrintFra._EnviarFacturasEmail = chEnviarFacturaEmail.Checked;
                _PrintFra._Imprimir_Series = chImprimirSeriesFac.Checked;
                _PrintFra._CopiasImprimir = _CopiasImprimirSeleccionadas();
                _PrintFra._NumeroCopiasActual = Convert.ToInt32(numdActual.Value);
                _PrintFra._NumeroCopiasEmpresa = Convert.ToInt32(numdEmpresa.Value);
                _PrintFra._Ruta_Fichero = _cRuta_Fichero;
                _PrintFra._Idioma = _lSage50 ? printTemplateSelector._CodigoIdioma : txtIdioma._Codigo;
                _PrintFra._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                _PrintFra._Printer = txtImpresora1._Codigo;
                _PrintFra._Imprimir_Lotes = chImprimirLotes.Checked;
                _PrintFra._Imprimir_Cuenta_Bancaria_Desencriptada = chImprimirCuentaDesencriptada.Checked;
                _PrintFra._FormatoTiket = chImprimirFormatoTicket.Checked;
                _PrintFra._ImprimirMarcaCopia = !ewCkImprimirMarcaCopia.Visible || !ewCkImprimirMarcaCopia.Checked;
                _PrintFra._OrdenImpresionFactura = (Empresa.TipoOrdenImpresionFactura)cmbOrdenImpresionFactura.SelectedValue;
                if (_TipoImpresion == TipoOpcionesImpresion.FacturacionCuotas
                    && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
                {
                    _PrintFra._Imprimir_Agrupado = false;
                    ((ewDocPrintFraProcesosFacturacionCuotas)_PrintFra)._ImprimirRecibo = chImprimirRecibo.Checked;
                    ((ewDocPrintFraProcesosFacturacionCuotas)_PrintFra)._ImprimirAlbaran = chImprimirAlbaran.Checked;
                    ((ewDocPrintFraProcesosFacturacionCuotas)_PrintFra)._ImprimirFactura = chImprimirFactura.Checked;
                }

                if ((_TipoImpresion == TipoOpcionesImpresion.Factura
                     && _PrintFra._ImpresionNormalMultiple == brinoria.enumerations.ImpresionNormalMultiple.Multiple)
                    || _TipoImpresion == TipoOpcionesImpresion.EntregaCliente
                    || _TipoImpresion == TipoOpcionesImpresion.EntregaProveedor)
                {
                    _PrintFra._Exportar = ewImpresionMasivaMail._Accion == 2; // 2 -> exportar
                    _PrintFra._Email = ewImpresionMasivaMail._Accion == 1; // 1 -> email
                    _PrintFra._EmailAut = ewImpresionMasivaMail._Automatico;
                    _PrintFra._Formato_exportacion = _PrintFra._Obtener_formato_exportacion(ewImpresionMasivaMail._TipoExportacion);
                    _PrintFra._Ruta_Fichero = ewImpresionMasivaMail._RutaExportacion;
                    _PrintFra._MarcarImpreso = ewImpresionMasivaMail._MarcarImpreso;
                    _PrintFra._ObtenerConfigurarionOpcionesImpresionMultiple();
                }
                if (!_PrintFra._ValidatePrinting())
                {
                    DialogResult = DialogResult.None;
                    if (!String.IsNullOrEmpty(_PrintFra._ErrorMessage))
                    {
                        _MessageBox((_PrintFra._ErrorMessage),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning,
                                                        MessageBoxDefaultButton.Button1,
                                                        DialogResult.OK);
                    }

                    return;
                }
                _PrintFra._Idioma = _lSage50 ? printTemplateSelector._CodigoIdioma : txtIdioma._Codigo;
                _PrintFra._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                _PrintFra._Printer = txtImpresora1._Codigo;
                return;
            }
            DialogResult = DialogResult.None;
        }



        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {

            _PrintFra._MantenerConfig = llPrintFraMantenerConfig;
            _PrintFra._Idioma = llPrintFraIdioma;
            _PrintFra._Template = llPrintFraTemplate;
        }

        private int _CopiasImprimirSeleccionadas()
        {
            return cmbCopiasImprimir.SelectedIndex < 0
                ? -1
                : Convert.ToInt32(((DataRowView)cmbCopiasImprimir.Items[cmbCopiasImprimir.SelectedIndex])[0]);
        }

        private void cmbCopiasImprimir_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewpanel4.Height = 86;
            switch (_CopiasImprimirSeleccionadas())
            {
                case 0:
                    lblcopia.Visible = true;
                    numdActual.Visible = true;
                    numdEmpresa.Visible = true;
                    lblCliente.Visible = true;
                    numdActual.Left = 235;
                    break;
                case 1:
                    lblcopia.Visible = true;
                    numdEmpresa.Visible = true;
                    numdActual.Visible = false;
                    numdActual.Value = 0;
                    lblCliente.Visible = false;
                    break;
                case 2:
                    lblcopia.Visible = false;
                    numdActual.Visible = false;
                    numdActual.Value = 0;
                    numdEmpresa.Visible = false;
                    lblCliente.Visible = false;
                    ewpanel4.Height = 58;
                    break;
                case 3:
                    lblcopia.Visible = true;
                    numdEmpresa.Visible = false;
                    numdActual.Visible = true;
                    numdActual.Left = numdEmpresa.Left;
                    lblCliente.Visible = false;
                    break;
            }
        }


        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false)
        {
            short nTReport = 0;
            string cCarpeta = string.Empty;
            string cTemplateIdioma = string.Empty;
            string cReport;
            string cImpresora = string.Empty;
            int nTemplateCodigo = 0;
            if (IsConfigUserOptionsLoadedValues() && !_ConfigUserOptionsEditing)
            {
                string cImpresoraActual = _PrintFra._Printer;
                _PrintFra._Printer = "";
                _PrintFra._Idioma = txtIdioma._Codigo;
                cReport = _PrintFra._GetReportFileName();
                _PrintFra._Printer = cImpresoraActual;
                if (!String.IsNullOrWhiteSpace(cReport)
                    && txtImpresora1._DataTable.Rows.Count > 0)
                {
                    if (_lSage50)
                    {
                        if (!tbIncluirCodigoTemplate
                            || (tbIncluirCodigoTemplate && !string.IsNullOrEmpty(printTemplateSelector._Codigo)))
                        {
                            cTemplateIdioma = printTemplateSelector._CodigoIdioma;
                            if (tbIncluirCodigoTemplate)
                            {
                                nTemplateCodigo = Convert.ToInt32(printTemplateSelector._Codigo);
                            }
                            brinoria.usuario.Usuario._This.SageReportLoadByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport),
                                ref nTReport,
                                ref cCarpeta,
                                ref cImpresora,
                                ref cTemplateIdioma,
                                ref nTemplateCodigo,
                                tbCargaInicial);
                            if (nTemplateCodigo > 0)
                            {
                                printTemplateSelector._SetDefaultValues(cTemplateIdioma,
                                                                        nTemplateCodigo);
                            }
                        }
                    }
                    else
                    {
                        brinoria.usuario.Usuario._This.SageReportLoad(cReport,
                                                                     ref nTReport,
                                                                     ref cCarpeta,
                                                                     ref cImpresora);
                    }
                }
                _cRuta_Fichero = cCarpeta;
                ewImpresionMasivaMail._RutaExportacion = _cRuta_Fichero;

                if (!String.IsNullOrEmpty(cImpresora) && !_CajaActiva)
                {
                    txtImpresora1._Codigo = cImpresora;
                }
                else if (!String.IsNullOrEmpty(_PrintFra._Printer))
                {
                    txtImpresora1._Codigo = _PrintFra._Printer;
                }
                else if (!String.IsNullOrEmpty(_PrintFra._DefaultSystemPrinter))
                {
                    txtImpresora1._Codigo = _PrintFra._DefaultSystemPrinter;
                }
                else
                {
                    if (txtImpresora1._DataTable.Rows.Count > 0)
                    {
                        txtImpresora1._Codigo = Convert.ToString(txtImpresora1._DataTable.Rows[0][txtImpresora1._Clave]);
                    }
                }
            }
        }

        private void txtIdioma__Codigo_Cambiado()
        {
            _LoadLastUserAction();
        }

        private void OpcionesImpresion()
        {
            bool facturaActivada = false;
            bool albaranActivado = false;
            numdActual.Value = 0;

            if (chImprimirFactura.Checked)
            {
                facturaActivada = true;
                albaranActivado = true;
            }
            else if (chImprimirAlbaran.Checked)
            {
                facturaActivada = false;
                cmbCopiasImprimir.SelectedIndex = 3;
                albaranActivado = true;
                numdActual.Value = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("Wn_copiasalb"));
            }

            cmbCopiasImprimir.Enabled = facturaActivada;
            numdActual.Enabled = albaranActivado;
        }

        private void chImprimirFactura_CheckedChanged(object sender, EventArgs e)
        {
            ewDocPrintFraProcesosFacturacionCuotas toPrintFra;
            string cMessage;
            if (!_lLoading && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
            {
                toPrintFra = (ewDocPrintFraProcesosFacturacionCuotas)_PrintFra;
                if (chImprimirFactura.Checked && !toPrintFra._FacturaAutomatica)
                {
                    cMessage = ((!toPrintFra._FacturaAutomatica && toPrintFra._GenerarAlbaran)
                                    ? "Tiene seleccionada la opción de generar albarán, no se puede imprimir la "
                                       + " factura"
                                    : "No tiene seleccionada ni la opción de factura automática ni la opción de"
                                       + " generar albaranes, no se puede imprimir las facturas");
                    _MessageBox((cMessage),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                    chImprimirFactura.Checked = false;
                }
                else
                {
                    _ActivarImpresionFactura();
                }
            }
            OpcionesImpresion();
        }

        private void chImprimirAlbaran_CheckedChanged(object sender, EventArgs e)
        {
            ewDocPrintFraProcesosFacturacionCuotas toPrintFra;
            string cMessage;
            if (!_lLoading && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
            {
                toPrintFra = (ewDocPrintFraProcesosFacturacionCuotas)_PrintFra;
                if (chImprimirAlbaran.Checked)
                {
                    if ((toPrintFra._FacturaAutomatica && toPrintFra._GenerarAlbaran)
                        || (!toPrintFra._FacturaAutomatica && !toPrintFra._GenerarAlbaran))
                    {
                        cMessage = (toPrintFra._FacturaAutomatica && toPrintFra._GenerarAlbaran
                                        ? "Tiene seleccionada la opción de generar factura y la opción de generar albarán,"
                                           + " no se puede imprimir el albarán."
                                        : toPrintFra._FacturaAutomatica && !toPrintFra._GenerarAlbaran
                                            ? "Tiene seleccionada la opción de generar factura,"
                                               + " no se puede imprimir el albarán."
                                            : "No tiene seleccionada ni la opción de generar factura"
                                               + " ni la opción de generar albarán," + " no se puede imprimir el albarán.");
                        _MessageBox((cMessage),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                        chImprimirAlbaran.Checked = false;
                    }
                }
            }
            OpcionesImpresion();
        }

        private void chImprimirRecibo_CheckedChanged(object sender, EventArgs e)
        {
            if (!_lLoading && _PrintFra is ewDocPrintFraProcesosFacturacionCuotas)
            {
                ewDocPrintFraProcesosFacturacionCuotas toPrintFra = (ewDocPrintFraProcesosFacturacionCuotas)_PrintFra;
                if (chImprimirRecibo.Checked && toPrintFra._GenerarAlbaran && !toPrintFra._FacturaAutomatica)
                {
                    _MessageBox((
                                    "Tiene seleccionada la opción de generar albaranes, no se puede imprimir"
                                    + " los recibos"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                    chImprimirRecibo.Checked = false;
                }
            }
            OpcionesImpresion();
        }

        private void _ActivarImpresionFactura()
        {
            bool checkActivado = chImprimirFactura.Checked;
            chImprimirCabecera.Enabled = chAutomatico.Enabled = chEnviarFacturaEmail.Enabled = checkActivado;
            if (checkActivado)
            {
                chEnviarFacturaEmail.Checked = _PrintFra._EnviarFacturasEmail;
                if (chEnviarFacturaEmail.Checked)
                {
                    chAutomatico.Checked = _PrintFra._EmailAut;
                }
                else
                {
                    chAutomatico.Enabled = checkActivado = false;
                    chAutomatico.Checked = checkActivado;
                }
                chImprimirCabecera.Checked = _PrintFra._Imprimir_Cabecera;
            }
            else
            {
                chImprimirCabecera.Checked = chAutomatico.Checked = chEnviarFacturaEmail.Checked = checkActivado;
            }
        }

        private void printTemplateSelector__CodigoCambiado()
        {
            _LoadLastUserAction(false, true);
        }

        private void printTemplateSelector__CodigoIdiomaCambiado()
        {
            _LoadLastUserAction();
        }

        private void chImprimirFormatoTicket_CheckedChanged(object sender, EventArgs e)
        {
            printTemplateSelector._TiposReport = chImprimirFormatoTicket.Checked
                ? (int)brinoria.enumerations.TiposReport.Ticket
                : (int)brinoria.enumerations.TiposReport.Factuven;
            _LoadLastUserAction();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_TipoImpresion == TipoOpcionesImpresion.FacturacionCuotas
                && _ConfigUserOptionsAllowed
                && !chImprimirCabecera.Enabled
                && chImprimirCabecera.Checked)
            {
                chImprimirCabecera.Checked = false;
            }
        }


    }
}
