namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : brinoria.formul.Forms.FormMante
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasContables));

            this.ewchRetencionFiscal._EsOpcionalConfigUser = false;
            this.ewchRetencionFiscal._GuardarEnSettings = false;
            this.ewchRetencionFiscal._OpcionConfiguracion = "";
            this.ewchRetencionFiscal._PermitirConfigUser = true;
            this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRetencionFiscal._UsuarioPermiteConfigUser = false;
            this.ewchRetencionFiscal.AutoSize = true;
            this.ewchRetencionFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRetencionFiscal.Location = new System.Drawing.Point(9, 10);
            this.ewchRetencionFiscal.Name = "ewchRetencionFiscal";
            this.ewchRetencionFiscal.Size = new System.Drawing.Size(117, 21);
            this.ewchRetencionFiscal.TabIndex = 0;
            this.ewchRetencionFiscal.Text = "Retención fiscal";
            this.ewchRetencionFiscal.UseVisualStyleBackColor = true;
            this.ewchRetencionFiscal.CheckedChanged += new System.EventHandler(this.EwchRetencionFiscal_CheckedChanged);
            // 
            // ewcomboRetFiscalBaseFactura
            // 
            this.ewcomboRetFiscalBaseFactura._DescripcionError = "";
            this.ewcomboRetFiscalBaseFactura._DescripcionOpcional = null;
            this.ewcomboRetFiscalBaseFactura._EditMode = false;
            this.ewcomboRetFiscalBaseFactura._ErrorValidation = false;
            this.ewcomboRetFiscalBaseFactura._EsOpcionalConfigUser = false;
            this.ewcomboRetFiscalBaseFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboRetFiscalBaseFactura._PermitirConfigUser = true;
            this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetFiscalBaseFactura._UsuarioPermiteConfigUser = false;
            this.ewcomboRetFiscalBaseFactura.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboRetFiscalBaseFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboRetFiscalBaseFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboRetFiscalBaseFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetFiscalBaseFactura.Location = new System.Drawing.Point(152, 8);
            this.ewcomboRetFiscalBaseFactura.Name = "ewcomboRetFiscalBaseFactura";
            this.ewcomboRetFiscalBaseFactura.Size = new System.Drawing.Size(172, 24);
            this.ewcomboRetFiscalBaseFactura.TabIndex = 1;
            // 
            // ewlblTipoRetFiscal
            // 
            this.ewlblTipoRetFiscal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoRetFiscal.AutoSize = true;
            this.ewlblTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoRetFiscal.Location = new System.Drawing.Point(349, 12);
            this.ewlblTipoRetFiscal.Name = "ewlblTipoRetFiscal";
            this.ewlblTipoRetFiscal.Size = new System.Drawing.Size(95, 17);
            this.ewlblTipoRetFiscal.TabIndex = 2;
            this.ewlblTipoRetFiscal.Text = "Tipo retención:";
            // 
            // txtTipoRetFiscal
            // 
            this.txtTipoRetFiscal._Alto_Despleg_Combo = 106;
            this.txtTipoRetFiscal._Ancho_Despleg_Combo = 197;
            this.txtTipoRetFiscal._AnchoCombo = 0;
            this.txtTipoRetFiscal._Autoload_Mante_FirstValue = false;
            this.txtTipoRetFiscal._CaracterAncho = ' ';
            this.txtTipoRetFiscal._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoRetFiscal._ColumnasMultiLine")));
            this.txtTipoRetFiscal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRetFiscal._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRetFiscal._DesactivarRespuestasAutomaticas = false;
            this.txtTipoRetFiscal._DescripcionError = "";
            this.txtTipoRetFiscal._DescripcionOpcional = null;
            this.txtTipoRetFiscal._EditMode = false;
            this.txtTipoRetFiscal._EsOpcionalConfigUser = false;
            this.txtTipoRetFiscal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoRetFiscal._ListaTodosCodigos")));
            this.txtTipoRetFiscal._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRetFiscal._Mostrar_Mensaje = true;
            this.txtTipoRetFiscal._PermitirConfigUser = true;
            this.txtTipoRetFiscal._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRetFiscal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRetFiscal._UsuarioPermiteConfigUser = false;
            this.txtTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscal.Location = new System.Drawing.Point(444, 8);
            this.txtTipoRetFiscal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTipoRetFiscal.Name = "txtTipoRetFiscal";
            this.txtTipoRetFiscal.Size = new System.Drawing.Size(363, 25);
            this.txtTipoRetFiscal.TabIndex = 3;
            // 
            // ewpanelRetNofiscal
            // 
            this.ewpanelRetNofiscal.Controls.Add(this.ewchRetencionNoFiscal);
            this.ewpanelRetNofiscal.Controls.Add(this.ewcomboRetNoFiscalBaseFactura);
            this.ewpanelRetNofiscal.Controls.Add(this.ewlblRetNoFiscalPrc);
            this.ewpanelRetNofiscal.Controls.Add(this.ewnuRetNoFiscalPrc);
            this.ewpanelRetNofiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetNofiscal.Location = new System.Drawing.Point(0, 78);
            this.ewpanelRetNofiscal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetNofiscal.Name = "ewpanelRetNofiscal";
            this.ewpanelRetNofiscal.Size = new System.Drawing.Size(884, 38);
            this.ewpanelRetNofiscal.TabIndex = 2;
            // 
            // ewchRetencionNoFiscal
            // 
            this.ewchRetencionNoFiscal._DescripcionError = "";
            this.ewchRetencionNoFiscal._DescripcionOpcional = null;
            this.ewchRetencionNoFiscal._EditMode = false;
            this.ewchRetencionNoFiscal._EsOpcionalConfigUser = false;
            this.ewchRetencionNoFiscal._GuardarEnSettings = false;
            this.ewchRetencionNoFiscal._OpcionConfiguracion = "";
            this.ewchRetencionNoFiscal._PermitirConfigUser = true;
            this.ewchRetencionNoFiscal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRetencionNoFiscal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRetencionNoFiscal._UsuarioPermiteConfigUser = false;
            this.ewchRetencionNoFiscal.AutoSize = true;
            this.ewchRetencionNoFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRetencionNoFiscal.Location = new System.Drawing.Point(9, 10);
            this.ewchRetencionNoFiscal.Name = "ewchRetencionNoFiscal";
            this.ewchRetencionNoFiscal.Size = new System.Drawing.Size(136, 21);
            this.ewchRetencionNoFiscal.TabIndex = 0;
            this.ewchRetencionNoFiscal.Text = "Retención no fiscal";
            this.ewchRetencionNoFiscal.UseVisualStyleBackColor = true;
            this.ewchRetencionNoFiscal.CheckedChanged += new System.EventHandler(this.EwchRetencionNoFiscal_CheckedChanged);
            // 
            // ewcomboRetNoFiscalBaseFactura
            // 
            this.ewcomboRetNoFiscalBaseFactura._DescripcionError = "";
            this.ewcomboRetNoFiscalBaseFactura._DescripcionOpcional = null;
            this.ewcomboRetNoFiscalBaseFactura._EditMode = false;
            this.ewcomboRetNoFiscalBaseFactura._ErrorValidation = false;
            this.ewcomboRetNoFiscalBaseFactura._EsOpcionalConfigUser = false;
            this.ewcomboRetNoFiscalBaseFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboRetNoFiscalBaseFactura._PermitirConfigUser = true;
            this.ewcomboRetNoFiscalBaseFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboRetNoFiscalBaseFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetNoFiscalBaseFactura._UsuarioPermiteConfigUser = false;
            this.ewcomboRetNoFiscalBaseFactura.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboRetNoFiscalBaseFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboRetNoFiscalBaseFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboRetNoFiscalBaseFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetNoFiscalBaseFactura.FormatString = "#############################";
            this.ewcomboRetNoFiscalBaseFactura.Location = new System.Drawing.Point(152, 8);
            this.ewcomboRetNoFiscalBaseFactura.Name = "ewcomboRetNoFiscalBaseFactura";
            this.ewcomboRetNoFiscalBaseFactura.Size = new System.Drawing.Size(172, 24);
            this.ewcomboRetNoFiscalBaseFactura.TabIndex = 1;
            // 
            // ewlblRetNoFiscalPrc
            // 
            this.ewlblRetNoFiscalPrc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRetNoFiscalPrc.AutoSize = true;
            this.ewlblRetNoFiscalPrc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRetNoFiscalPrc.Location = new System.Drawing.Point(349, 12);
            this.ewlblRetNoFiscalPrc.Name = "ewlblRetNoFiscalPrc";
            this.ewlblRetNoFiscalPrc.Size = new System.Drawing.Size(83, 17);
            this.ewlblRetNoFiscalPrc.TabIndex = 2;
            this.ewlblRetNoFiscalPrc.Text = "% Retención:";
            // 
            // ewnuRetNoFiscalPrc
            // 
            this.ewnuRetNoFiscalPrc._DescripcionError = "";
            this.ewnuRetNoFiscalPrc._DescripcionOpcional = null;
            this.ewnuRetNoFiscalPrc._EditMode = false;
            this.ewnuRetNoFiscalPrc._ErrorValidation = false;
            this.ewnuRetNoFiscalPrc._EsOpcionalConfigUser = false;
            this.ewnuRetNoFiscalPrc._PermitirConfigUser = true;
            this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuRetNoFiscalPrc._ReadOnly = false;
            this.ewnuRetNoFiscalPrc._SelectOnEntry = false;
            this.ewnuRetNoFiscalPrc._Tooltip = "";
            this.ewnuRetNoFiscalPrc._UsuarioPermiteConfigUser = false;
            this.ewnuRetNoFiscalPrc.DecimalPlaces = ((byte)(2));
            this.ewnuRetNoFiscalPrc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuRetNoFiscalPrc.Location = new System.Drawing.Point(444, 8);
            this.ewnuRetNoFiscalPrc.Maximum = new decimal(new int[] { 99, 0, 0, 0});
            this.ewnuRetNoFiscalPrc.Name = "ewnuRetNoFiscalPrc";
            this.ewnuRetNoFiscalPrc.Size = new System.Drawing.Size(82, 24);
            this.ewnuRetNoFiscalPrc.TabIndex = 3;
            this.ewnuRetNoFiscalPrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuRetNoFiscalPrc.Value = new decimal(new int[] { 0, 0, 0, 0});
            // 
            // ewpanelRetencionTrabajador
            // 
            this.ewpanelRetencionTrabajador.Controls.Add(this.ewlblPorcenRetTrabajador);
            this.ewpanelRetencionTrabajador.Controls.Add(this.ewnumericupPorcenRetTrabajador);
            this.ewpanelRetencionTrabajador.Controls.Add(this.ewchRetencionFiscalTrabajador);
            this.ewpanelRetencionTrabajador.Controls.Add(this.ewlblTipoRetFiscalTrabajador);
            this.ewpanelRetencionTrabajador.Controls.Add(this.txtTipoRetFiscalTrabajador);
            this.ewpanelRetencionTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetencionTrabajador.Location = new System.Drawing.Point(0, 116);
            this.ewpanelRetencionTrabajador.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetencionTrabajador.Name = "ewpanelRetencionTrabajador";
            this.ewpanelRetencionTrabajador.Size = new System.Drawing.Size(884, 38);
            this.ewpanelRetencionTrabajador.TabIndex = 3;
            this.ewpanelRetencionTrabajador.Visible = false;
            // 
            // ewlblPorcenRetTrabajador
            // 
            this.ewlblPorcenRetTrabajador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPorcenRetTrabajador.AutoSize = true;
            this.ewlblPorcenRetTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPorcenRetTrabajador.Location = new System.Drawing.Point(542, 11);
            this.ewlblPorcenRetTrabajador.Name = "ewlblPorcenRetTrabajador";
            this.ewlblPorcenRetTrabajador.Size = new System.Drawing.Size(83, 17);
            this.ewlblPorcenRetTrabajador.TabIndex = 4;
            this.ewlblPorcenRetTrabajador.Text = "% Retención:";
            this.ewlblPorcenRetTrabajador.Visible = false;
            // 
            // ewnumericupPorcenRetTrabajador
            // 
            this.ewnumericupPorcenRetTrabajador._DescripcionError = "";
            this.ewnumericupPorcenRetTrabajador._DescripcionOpcional = null;
            this.ewnumericupPorcenRetTrabajador._EditMode = false;
            this.ewnumericupPorcenRetTrabajador._ErrorValidation = false;
            this.ewnumericupPorcenRetTrabajador._EsOpcionalConfigUser = false;
            this.ewnumericupPorcenRetTrabajador._PermitirConfigUser = true;
            this.ewnumericupPorcenRetTrabajador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupPorcenRetTrabajador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupPorcenRetTrabajador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupPorcenRetTrabajador._ReadOnly = false;
            this.ewnumericupPorcenRetTrabajador._SelectOnEntry = false;
            this.ewnumericupPorcenRetTrabajador._Tooltip = "";
            this.ewnumericupPorcenRetTrabajador._UsuarioPermiteConfigUser = false;
            this.ewnumericupPorcenRetTrabajador.DecimalPlaces = ((byte)(2));
            this.ewnumericupPorcenRetTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupPorcenRetTrabajador.Location = new System.Drawing.Point(637, 7);
            this.ewnumericupPorcenRetTrabajador.Name = "ewnumericupPorcenRetTrabajador";
            this.ewnumericupPorcenRetTrabajador.Size = new System.Drawing.Size(82, 24);
            this.ewnumericupPorcenRetTrabajador.TabIndex = 5;
            this.ewnumericupPorcenRetTrabajador.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupPorcenRetTrabajador.Value = new decimal(new int[] { 0, 0, 0, 0});
            this.ewnumericupPorcenRetTrabajador.Visible = false;
            // 
            // ewchRetencionFiscalTrabajador
            // 
            this.ewchRetencionFiscalTrabajador._DescripcionError = "";
            this.ewchRetencionFiscalTrabajador._DescripcionOpcional = null;
            this.ewchRetencionFiscalTrabajador._EditMode = false;
            this.ewchRetencionFiscalTrabajador._EsOpcionalConfigUser = false;
            this.ewchRetencionFiscalTrabajador._GuardarEnSettings = false;
            this.ewchRetencionFiscalTrabajador._OpcionConfiguracion = "";
            this.ewchRetencionFiscalTrabajador._PermitirConfigUser = true;
            this.ewchRetencionFiscalTrabajador._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRetencionFiscalTrabajador._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRetencionFiscalTrabajador._UsuarioPermiteConfigUser = false;
            this.ewchRetencionFiscalTrabajador.AutoSize = true;
            this.ewchRetencionFiscalTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRetencionFiscalTrabajador.Location = new System.Drawing.Point(9, 10);
            this.ewchRetencionFiscalTrabajador.Name = "ewchRetencionFiscalTrabajador";
            this.ewchRetencionFiscalTrabajador.Size = new System.Drawing.Size(117, 21);
            this.ewchRetencionFiscalTrabajador.TabIndex = 0;
            this.ewchRetencionFiscalTrabajador.Text = "Retención fiscal";
            this.ewchRetencionFiscalTrabajador.UseVisualStyleBackColor = true;
            this.ewchRetencionFiscalTrabajador.Visible = false;
            // 
            // ewlblTipoRetFiscalTrabajador
            // 
            this.ewlblTipoRetFiscalTrabajador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoRetFiscalTrabajador.AutoSize = true;
            this.ewlblTipoRetFiscalTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoRetFiscalTrabajador.Location = new System.Drawing.Point(154, 10);
            this.ewlblTipoRetFiscalTrabajador.Name = "ewlblTipoRetFiscalTrabajador";
            this.ewlblTipoRetFiscalTrabajador.Size = new System.Drawing.Size(95, 17);
            this.ewlblTipoRetFiscalTrabajador.TabIndex = 2;
            this.ewlblTipoRetFiscalTrabajador.Text = "Tipo retención:";
            // 
            // txtTipoRetFiscalTrabajador
            // 
            this.txtTipoRetFiscalTrabajador._Alto_Despleg_Combo = 106;
            this.txtTipoRetFiscalTrabajador._Ancho_Despleg_Combo = 197;
            this.txtTipoRetFiscalTrabajador._AnchoCombo = 0;
            this.txtTipoRetFiscalTrabajador._Autoload_Mante_FirstValue = false;
            this.txtTipoRetFiscalTrabajador._CaracterAncho = ' ';
            this.txtTipoRetFiscalTrabajador._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoRetFiscalTrabajador._ColumnasMultiLine")));
            this.txtTipoRetFiscalTrabajador._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRetFiscalTrabajador._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRetFiscalTrabajador._DesactivarRespuestasAutomaticas = false;
            this.txtTipoRetFiscalTrabajador._DescripcionError = "";
            this.txtTipoRetFiscalTrabajador._DescripcionOpcional = null;
            this.txtTipoRetFiscalTrabajador._EditMode = false;
            this.txtTipoRetFiscalTrabajador._EsOpcionalConfigUser = false;
            this.txtTipoRetFiscalTrabajador._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscalTrabajador._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoRetFiscalTrabajador._ListaTodosCodigos")));
            this.txtTipoRetFiscalTrabajador._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRetFiscalTrabajador._Mostrar_Mensaje = true;
            this.txtTipoRetFiscalTrabajador._PermitirConfigUser = true;
            this.txtTipoRetFiscalTrabajador._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRetFiscalTrabajador._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRetFiscalTrabajador._UsuarioPermiteConfigUser = false;
            this.txtTipoRetFiscalTrabajador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscalTrabajador.Location = new System.Drawing.Point(249, 7);
            this.txtTipoRetFiscalTrabajador.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTipoRetFiscalTrabajador.Name = "txtTipoRetFiscalTrabajador";
            this.txtTipoRetFiscalTrabajador.Size = new System.Drawing.Size(277, 25);
            this.txtTipoRetFiscalTrabajador.TabIndex = 3;
            this.txtTipoRetFiscalTrabajador.Visible = false;
            // 
            // ewpanelRecc
            // 
            this.ewpanelRecc.Controls.Add(this.ewchIncluir349);
            this.ewpanelRecc.Controls.Add(this.ewchRecc);
            this.ewpanelRecc.Controls.Add(this.ewchRecargo);
            this.ewpanelRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecc.Location = new System.Drawing.Point(0, 154);
            this.ewpanelRecc.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecc.Name = "ewpanelRecc";
            this.ewpanelRecc.Size = new System.Drawing.Size(884, 38);
            this.ewpanelRecc.TabIndex = 6;
            // 
            // ewchIncluir349
            // 
            this.ewchIncluir349._DescripcionError = "";
            this.ewchIncluir349._DescripcionOpcional = null;
            this.ewchIncluir349._EditMode = false;
            this.ewchIncluir349._EsOpcionalConfigUser = false;
            this.ewchIncluir349._GuardarEnSettings = false;
            this.ewchIncluir349._OpcionConfiguracion = "";
            this.ewchIncluir349._PermitirConfigUser = true;
            this.ewchIncluir349._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchIncluir349._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchIncluir349._UsuarioPermiteConfigUser = false;
            this.ewchIncluir349.AutoSize = true;
            this.ewchIncluir349.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchIncluir349.Location = new System.Drawing.Point(276, 7);
            this.ewchIncluir349.Name = "ewchIncluir349";
            this.ewchIncluir349.Size = new System.Drawing.Size(138, 21);
            this.ewchIncluir349.TabIndex = 4;
            this.ewchIncluir349.Text = "Excluir modelo 349";
            this.ewchIncluir349.UseVisualStyleBackColor = true;
            // 
            // ewchRecc
            // 
            this.ewchRecc._DescripcionError = "";
            this.ewchRecc._DescripcionOpcional = null;
            this.ewchRecc._EditMode = false;
            this.ewchRecc._EsOpcionalConfigUser = false;
            this.ewchRecc._GuardarEnSettings = false;
            this.ewchRecc._OpcionConfiguracion = "";
            this.ewchRecc._PermitirConfigUser = true;
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRecc._UsuarioPermiteConfigUser = false;
            this.ewchRecc.AutoSize = true;
            this.ewchRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRecc.Location = new System.Drawing.Point(9, 7);
            this.ewchRecc.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.ewchRecc.Name = "ewchRecc";
            this.ewchRecc.Size = new System.Drawing.Size(58, 21);
            this.ewchRecc.TabIndex = 2;
            this.ewchRecc.Text = "RECC";
            this.ewchRecc.UseVisualStyleBackColor = true;
            this.ewchRecc.CheckedChanged += new System.EventHandler(this.EwchRecc_CheckedChanged);
            // 
            // ewchRecargo
            // 
            this.ewchRecargo._DescripcionError = "";
            this.ewchRecargo._DescripcionOpcional = null;
            this.ewchRecargo._EditMode = false;
            this.ewchRecargo._EsOpcionalConfigUser = false;
            this.ewchRecargo._GuardarEnSettings = false;
            this.ewchRecargo._OpcionConfiguracion = "";
            this.ewchRecargo._PermitirConfigUser = true;
            this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRecargo._UsuarioPermiteConfigUser = false;
            this.ewchRecargo.AutoSize = true;
            this.ewchRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRecargo.Location = new System.Drawing.Point(90, 7);
            this.ewchRecargo.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.ewchRecargo.Name = "ewchRecargo";
            this.ewchRecargo.Size = new System.Drawing.Size(170, 21);
            this.ewchRecargo.TabIndex = 3;
            this.ewchRecargo.Text = "Recargo de equivalencia";
            this.ewchRecargo.UseVisualStyleBackColor = true;
            // 
            // ewTabCondicionesFormasPago
            // 
            this.ewTabCondicionesFormasPago.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabCondicionesFormasPago.Controls.Add(this.ewtablelayoutpanel3);
            this.ewTabCondicionesFormasPago.Location = new System.Drawing.Point(4, 25);
            this.ewTabCondicionesFormasPago.Name = "ewTabCondicionesFormasPago";
            this.ewTabCondicionesFormasPago.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabCondicionesFormasPago.Size = new System.Drawing.Size(621, 168);
            this.ewTabCondicionesFormasPago.TabIndex = 3;
            this.ewTabCondicionesFormasPago.Text = "Formas de pago";
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel4, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTitulo18, 0, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel32, 0, 2);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 3;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(615, 162);
            this.ewtablelayoutpanel3.TabIndex = 3;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewtablelayoutpanel13);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(615, 49);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewtablelayoutpanel13
            // 
            this.ewtablelayoutpanel13.ColumnCount = 1;
            this.ewtablelayoutpanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.ewtablelayoutpanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.ewtablelayoutpanel13.Controls.Add(this.ewtablelayoutpanel15, 0, 0);
            this.ewtablelayoutpanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel13.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel13.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel13.Name = "ewtablelayoutpanel13";
            this.ewtablelayoutpanel13.RowCount = 1;
            this.ewtablelayoutpanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel13.Size = new System.Drawing.Size(615, 49);
            this.ewtablelayoutpanel13.TabIndex = 37;
            // 
            // ewtablelayoutpanel15
            // 
            this.ewtablelayoutpanel15.ColumnCount = 1;
            this.ewtablelayoutpanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel15.Controls.Add(this.ewPanelTitulo17, 0, 0);
            this.ewtablelayoutpanel15.Controls.Add(this.ewpanel8, 0, 1);
            this.ewtablelayoutpanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel15.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel15.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel15.Name = "ewtablelayoutpanel15";
            this.ewtablelayoutpanel15.RowCount = 2;
            this.ewtablelayoutpanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel15.Size = new System.Drawing.Size(609, 43);
            this.ewtablelayoutpanel15.TabIndex = 38;
            // 
            // ewPanelTitulo17
            // 
            this.ewPanelTitulo17._Panel.AllowDrop = true;
            this.ewPanelTitulo17._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo17._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo17._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo17._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo17._Panel.Name = "_Panel";
            this.ewPanelTitulo17._Panel.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo17._Panel.TabIndex = 1;
            this.ewPanelTitulo17._Titulo = "Generales";
            this.ewPanelTitulo17.AllowDrop = true;
            this.ewPanelTitulo17.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo17.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo17.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo17.Name = "ewPanelTitulo17";
            this.ewPanelTitulo17.Size = new System.Drawing.Size(609, 28);
            this.ewPanelTitulo17.TabIndex = 0;
            this.ewPanelTitulo17.TabStop = false;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewFlowLayoutPanel4);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(3, 31);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(603, 9);
            this.ewpanel8.TabIndex = 1;
            // 
            // ewFlowLayoutPanel4
            // 
            this.ewFlowLayoutPanel4.Controls.Add(this.ewpanelFpag);
            this.ewFlowLayoutPanel4.Controls.Add(this.ewpanelDiasPago);
            this.ewFlowLayoutPanel4.Controls.Add(this.ewpanel28);
            this.ewFlowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel4.Name = "ewFlowLayoutPanel4";
            this.ewFlowLayoutPanel4.Size = new System.Drawing.Size(603, 9);
            this.ewFlowLayoutPanel4.TabIndex = 1;
            // 
            // ewpanelFpag
            // 
            this.ewpanelFpag.Controls.Add(this.txtBancoPrevisto);
            this.ewpanelFpag.Controls.Add(this.ewlblBancoPrevisto);
            this.ewpanelFpag.Controls.Add(this.txtFormaPago);
            this.ewpanelFpag.Controls.Add(this.ewlblFormaPago);
            this.ewpanelFpag.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFpag.Location = new System.Drawing.Point(0, 0);
            this.ewpanelFpag.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFpag.Name = "ewpanelFpag";
            this.ewpanelFpag.Size = new System.Drawing.Size(837, 40);
            this.ewpanelFpag.TabIndex = 1;
            // 
            // txtBancoPrevisto
            // 
            this.txtBancoPrevisto._Alto_Despleg_Combo = 106;
            this.txtBancoPrevisto._Ancho_Despleg_Combo = 197;
            this.txtBancoPrevisto._AnchoCombo = 0;
            this.txtBancoPrevisto._Autoload_Mante_FirstValue = false;
            this.txtBancoPrevisto._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtBancoPrevisto._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtBancoPrevisto._CaracterAncho = ' ';
            this.txtBancoPrevisto._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoPrevisto._ColumnasMultiLine")));
            this.txtBancoPrevisto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoPrevisto._CrearManteSiCodigoNoExiste = true;
            this.txtBancoPrevisto._DesactivarRespuestasAutomaticas = false;
            this.txtBancoPrevisto._DescripcionError = "";
            this.txtBancoPrevisto._DescripcionOpcional = null;
            this.txtBancoPrevisto._EditMode = false;
            this.txtBancoPrevisto._EsOpcionalConfigUser = false;
            this.txtBancoPrevisto._Expandir = true;
            this.txtBancoPrevisto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevisto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoPrevisto._ListaTodosCodigos")));
            this.txtBancoPrevisto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoPrevisto._Mostrar_Mensaje = true;
            this.txtBancoPrevisto._MostrarCif = false;
            this.txtBancoPrevisto._PermitirConfigUser = true;
            this.txtBancoPrevisto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoPrevisto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoPrevisto._UsuarioPermiteConfigUser = false;
            this.txtBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoPrevisto.Location = new System.Drawing.Point(495, 8);
            this.txtBancoPrevisto.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoPrevisto.Name = "txtBancoPrevisto";
            this.txtBancoPrevisto.Size = new System.Drawing.Size(284, 25);
            this.txtBancoPrevisto.TabIndex = 2;
            // 
            // ewlblBancoPrevisto
            // 
            this.ewlblBancoPrevisto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoPrevisto.AutoSize = true;
            this.ewlblBancoPrevisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoPrevisto.Location = new System.Drawing.Point(391, 12);
            this.ewlblBancoPrevisto.Name = "ewlblBancoPrevisto";
            this.ewlblBancoPrevisto.Size = new System.Drawing.Size(46, 17);
            this.ewlblBancoPrevisto.TabIndex = 4;
            this.ewlblBancoPrevisto.Text = "Banco:";
            // 
            // txtFormaPago
            // 
            this.txtFormaPago._Alto_Despleg_Combo = 106;
            this.txtFormaPago._Ancho_Despleg_Combo = 197;
            this.txtFormaPago._AnchoCombo = 0;
            this.txtFormaPago._Autoload_Mante_FirstValue = false;
            this.txtFormaPago._CaracterAncho = ' ';
            this.txtFormaPago._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaPago._ColumnasMultiLine")));
            this.txtFormaPago._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPago._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPago._DesactivarRespuestasAutomaticas = false;
            this.txtFormaPago._DescripcionError = "";
            this.txtFormaPago._DescripcionOpcional = null;
            this.txtFormaPago._Documento = null;
            this.txtFormaPago._EditMode = false;
            this.txtFormaPago._EsOpcionalConfigUser = false;
            this.txtFormaPago._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago._ListaTodosCodigos")));
            this.txtFormaPago._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPago._Mostrar_Mensaje = true;
            this.txtFormaPago._PermitirConfigUser = true;
            this.txtFormaPago._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPago._UsuarioPermiteConfigUser = false;
            this.txtFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago.Location = new System.Drawing.Point(112, 8);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(196, 25);
            this.txtFormaPago.TabIndex = 1;
            // 
            // ewlblFormaPago
            // 
            this.ewlblFormaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFormaPago.AutoSize = true;
            this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormaPago.Location = new System.Drawing.Point(8, 12);
            this.ewlblFormaPago.Name = "ewlblFormaPago";
            this.ewlblFormaPago.Size = new System.Drawing.Size(102, 17);
            this.ewlblFormaPago.TabIndex = 2;
            this.ewlblFormaPago.Text = "Forma de pago:";
            // 
            // ewpanelDiasPago
            // 
            this.ewpanelDiasPago.Controls.Add(this.ewchSepa);
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago2);
            this.ewpanelDiasPago.Controls.Add(this.ewnuDiapago1);
            this.ewpanelDiasPago.Controls.Add(this.ewlbdiaspago2);
            this.ewpanelDiasPago.Controls.Add(this.ewlblDiasPago1);
            this.ewpanelDiasPago.Controls.Add(this.ewchCSB);
            this.ewpanelDiasPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDiasPago.Location = new System.Drawing.Point(0, 40);
            this.ewpanelDiasPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDiasPago.Name = "ewpanelDiasPago";
            this.ewpanelDiasPago.Size = new System.Drawing.Size(837, 40);
            this.ewpanelDiasPago.TabIndex = 2;
            // 
            // ewchSepa
            // 
            this.ewchSepa._DescripcionError = "";
            this.ewchSepa._DescripcionOpcional = null;
            this.ewchSepa._EditMode = false;
            this.ewchSepa._EsOpcionalConfigUser = false;
            this.ewchSepa._GuardarEnSettings = false;
            this.ewchSepa._OpcionConfiguracion = "";
            this.ewchSepa._PermitirConfigUser = true;
            this.ewchSepa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchSepa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchSepa._UsuarioPermiteConfigUser = false;
            this.ewchSepa.AutoSize = true;
            this.ewchSepa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchSepa.Location = new System.Drawing.Point(712, 10);
            this.ewchSepa.Name = "ewchSepa";
            this.ewchSepa.Size = new System.Drawing.Size(122, 21);
            this.ewchSepa.TabIndex = 4;
            this.ewchSepa.Text = "Gestión de SEPA";
            this.ewchSepa.UseVisualStyleBackColor = true;
            // 
            // ewnuDiapago2
            // 
            this.ewnuDiapago2._DescripcionError = "";
            this.ewnuDiapago2._DescripcionOpcional = null;
            this.ewnuDiapago2._EditMode = false;
            this.ewnuDiapago2._ErrorValidation = false;
            this.ewnuDiapago2._EsOpcionalConfigUser = false;
            this.ewnuDiapago2._PermitirConfigUser = true;
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuDiapago2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuDiapago2._ReadOnly = false;
            this.ewnuDiapago2._SelectOnEntry = true;
            this.ewnuDiapago2._Tooltip = "";
            this.ewnuDiapago2._UsuarioPermiteConfigUser = false;
            this.ewnuDiapago2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDiapago2.Location = new System.Drawing.Point(192, 6);
            this.ewnuDiapago2.Maximum = new decimal(new int[] { 30, 0, 0, 0});
            this.ewnuDiapago2.Name = "ewnuDiapago2";
            this.ewnuDiapago2.Size = new System.Drawing.Size(51, 24);
            this.ewnuDiapago2.TabIndex = 2;
            this.ewnuDiapago2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiapago2.Value = new decimal(new int[] { 0, 0, 0, 0});
            // 
            // ewnuDiapago1
            // 
            this.ewnuDiapago1._DescripcionError = "";
            this.ewnuDiapago1._DescripcionOpcional = null;
            this.ewnuDiapago1._EditMode = false;
            this.ewnuDiapago1._ErrorValidation = false;
            this.ewnuDiapago1._EsOpcionalConfigUser = false;
            this.ewnuDiapago1._PermitirConfigUser = true;
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuDiapago1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuDiapago1._ReadOnly = false;
            this.ewnuDiapago1._SelectOnEntry = true;
            this.ewnuDiapago1._Tooltip = "";
            this.ewnuDiapago1._UsuarioPermiteConfigUser = false;
            this.ewnuDiapago1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDiapago1.Location = new System.Drawing.Point(112, 6);
            this.ewnuDiapago1.Maximum = new decimal(new int[] { 30, 0, 0, 0});
            this.ewnuDiapago1.Name = "ewnuDiapago1";
            this.ewnuDiapago1.Size = new System.Drawing.Size(51, 24);
            this.ewnuDiapago1.TabIndex = 1;
            this.ewnuDiapago1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiapago1.Value = new decimal(new int[] { 0, 0, 0, 0});
            // 
            // ewlbdiaspago2
            // 
            this.ewlbdiaspago2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbdiaspago2.AutoSize = true;
            this.ewlbdiaspago2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbdiaspago2.Location = new System.Drawing.Point(172, 10);
            this.ewlbdiaspago2.Name = "ewlbdiaspago2";
            this.ewlbdiaspago2.Size = new System.Drawing.Size(14, 17);
            this.ewlbdiaspago2.TabIndex = 37;
            this.ewlbdiaspago2.Text = "y";
            // 
            // ewlblDiasPago1
            // 
            this.ewlblDiasPago1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDiasPago1.AutoSize = true;
            this.ewlblDiasPago1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDiasPago1.Location = new System.Drawing.Point(8, 10);
            this.ewlblDiasPago1.Name = "ewlblDiasPago1";
            this.ewlblDiasPago1.Size = new System.Drawing.Size(90, 17);
            this.ewlblDiasPago1.TabIndex = 34;
            this.ewlblDiasPago1.Text = "Días de pago:";
            // 
            // ewchCSB
            // 
            this.ewchCSB._DescripcionError = "";
            this.ewchCSB._DescripcionOpcional = null;
            this.ewchCSB._EditMode = false;
            this.ewchCSB._EsOpcionalConfigUser = false;
            this.ewchCSB._GuardarEnSettings = false;
            this.ewchCSB._OpcionConfiguracion = "";
            this.ewchCSB._PermitirConfigUser = true;
            this.ewchCSB._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCSB._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCSB._UsuarioPermiteConfigUser = false;
            this.ewchCSB.AutoSize = true;
            this.ewchCSB.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCSB.Location = new System.Drawing.Point(393, 7);
            this.ewchCSB.Name = "ewchCSB";
            this.ewchCSB.Size = new System.Drawing.Size(126, 21);
            this.ewchCSB.TabIndex = 3;
            this.ewchCSB.Text = "Gestión de SEPA ";
            this.ewchCSB.UseVisualStyleBackColor = true;
            // 
            // ewpanel28
            // 
            this.ewpanel28.Controls.Add(this.ewlblRecargoFinan);
            this.ewpanel28.Controls.Add(this.ewnuRecargoFinan);
            this.ewpanel28.Controls.Add(this.ewchRefundido);
            this.ewpanel28.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel28.Location = new System.Drawing.Point(0, 80);
            this.ewpanel28.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel28.Name = "ewpanel28";
            this.ewpanel28.Size = new System.Drawing.Size(837, 40);
            this.ewpanel28.TabIndex = 3;
            // 
            // ewlblRecargoFinan
            // 
            this.ewlblRecargoFinan._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRecargoFinan.AutoSize = true;
            this.ewlblRecargoFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRecargoFinan.Location = new System.Drawing.Point(390, 8);
            this.ewlblRecargoFinan.Margin = new System.Windows.Forms.Padding(13, 5, 3, 3);
            this.ewlblRecargoFinan.Name = "ewlblRecargoFinan";
            this.ewlblRecargoFinan.Size = new System.Drawing.Size(136, 17);
            this.ewlblRecargoFinan.TabIndex = 7;
            this.ewlblRecargoFinan.Text = "% Recargo financiero:";
            // 
            // ewnuRecargoFinan
            // 
            this.ewnuRecargoFinan._DescripcionError = "";
            this.ewnuRecargoFinan._DescripcionOpcional = null;
            this.ewnuRecargoFinan._EditMode = false;
            this.ewnuRecargoFinan._ErrorValidation = false;
            this.ewnuRecargoFinan._EsOpcionalConfigUser = false;
            this.ewnuRecargoFinan._PermitirConfigUser = true;
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuRecargoFinan._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuRecargoFinan._ReadOnly = false;
            this.ewnuRecargoFinan._SelectOnEntry = false;
            this.ewnuRecargoFinan._Tooltip = "";
            this.ewnuRecargoFinan._UsuarioPermiteConfigUser = false;
            this.ewnuRecargoFinan.DecimalPlaces = ((byte)(2));
            this.ewnuRecargoFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuRecargoFinan.Location = new System.Drawing.Point(532, 6);
            this.ewnuRecargoFinan.Maximum = new decimal(new int[] { 99999, 0, 0, 131072});
            this.ewnuRecargoFinan.Minimum = new decimal(new int[] { 99999, 0, 0, -2147352576});
            this.ewnuRecargoFinan.Name = "ewnuRecargoFinan";
            this.ewnuRecargoFinan.Size = new System.Drawing.Size(75, 24);
            this.ewnuRecargoFinan.TabIndex = 6;
            this.ewnuRecargoFinan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuRecargoFinan.Value = new decimal(new int[] { 0, 0, 0, 0});
            // 
            // ewchRefundido
            // 
            this.ewchRefundido._DescripcionError = "";
            this.ewchRefundido._DescripcionOpcional = null;
            this.ewchRefundido._EditMode = false;
            this.ewchRefundido._EsOpcionalConfigUser = false;
            this.ewchRefundido._GuardarEnSettings = false;
            this.ewchRefundido._OpcionConfiguracion = "";
            this.ewchRefundido._PermitirConfigUser = true;
            this.ewchRefundido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRefundido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRefundido._UsuarioPermiteConfigUser = false;
            this.ewchRefundido.AutoSize = true;
            this.ewchRefundido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRefundido.Location = new System.Drawing.Point(11, 8);
            this.ewchRefundido.Name = "ewchRefundido";
            this.ewchRefundido.Size = new System.Drawing.Size(251, 21);
            this.ewchRefundido.TabIndex = 1;
            this.ewchRefundido.Text = "Agrupación automática de previsiones";
            this.ewchRefundido.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo18
            // 
            // 
            // ewPanelTitulo18.Panel
            // 
            this.ewPanelTitulo18._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo18._Panel.Name = "_Panel";
            this.ewPanelTitulo18._Panel.Size = new System.Drawing.Size(894, 1756);
            this.ewPanelTitulo18._Panel.TabIndex = 1;
            this.ewPanelTitulo18._Titulo = "Días de giros";
            this.ewPanelTitulo18.AllowDrop = true;
            this.ewPanelTitulo18.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo18.Location = new System.Drawing.Point(2, 49);
            this.ewPanelTitulo18.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ewPanelTitulo18.Name = "ewPanelTitulo18";
            this.ewPanelTitulo18.Size = new System.Drawing.Size(613, 28);
            this.ewPanelTitulo18.TabIndex = 0;
            this.ewPanelTitulo18.TabStop = false;
            // 
            // ewpanel32
            // 
            this.ewpanel32.Controls.Add(this.ewpanel7);
            this.ewpanel32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel32.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel32.Location = new System.Drawing.Point(0, 77);
            this.ewpanel32.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel32.Name = "ewpanel32";
            this.ewpanel32.Size = new System.Drawing.Size(615, 85);
            this.ewpanel32.TabIndex = 2;
            this.ewpanel32.TabStop = true;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewpanel19);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel7.Size = new System.Drawing.Size(615, 85);
            this.ewpanel7.TabIndex = 1;
            this.ewpanel7.TabStop = true;
            // 
            // ewpanel19
            // 
            this.ewpanel19.Controls.Add(this.girosMante);
            this.ewpanel19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel19.Location = new System.Drawing.Point(6, 0);
            this.ewpanel19.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel19.Name = "ewpanel19";
            this.ewpanel19.Size = new System.Drawing.Size(458, 252);
            this.ewpanel19.TabIndex = 1;
            this.ewpanel19.TabStop = true;
            // 
            // girosMante
            // 
            this.girosMante.Location = new System.Drawing.Point(12, 3);
            this.girosMante.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.girosMante.Name = "girosMante";
            this.girosMante.Size = new System.Drawing.Size(434, 247);
            this.girosMante.TabIndex = 1;
            // 
            // ewTabCondicionesCaracteristicas
            // 
            this.ewTabCondicionesCaracteristicas.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabCondicionesCaracteristicas.Controls.Add(this.ewtablelayoutpanel12);
            this.ewTabCondicionesCaracteristicas.Location = new System.Drawing.Point(4, 25);
            this.ewTabCondicionesCaracteristicas.Name = "ewTabCondicionesCaracteristicas";
            this.ewTabCondicionesCaracteristicas.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabCondicionesCaracteristicas.Size = new System.Drawing.Size(621, 168);
            this.ewTabCondicionesCaracteristicas.TabIndex = 1;
            this.ewTabCondicionesCaracteristicas.Text = "Características";
            // 
            // ewtablelayoutpanel12
            // 
            this.ewtablelayoutpanel12.ColumnCount = 1;
            this.ewtablelayoutpanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel12.Controls.Add(this.ewFlowPanelArrendLocales, 0, 0);
            this.ewtablelayoutpanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel12.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel12.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel12.Name = "ewtablelayoutpanel12";
            this.ewtablelayoutpanel12.RowCount = 1;
            this.ewtablelayoutpanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 519F));
            this.ewtablelayoutpanel12.Size = new System.Drawing.Size(615, 162);
            this.ewtablelayoutpanel12.TabIndex = 13;
            // 
            // ewFlowPanelArrendLocales
            // 
            this.ewFlowPanelArrendLocales.AutoSize = true;
            this.ewFlowPanelArrendLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewPanelTituloArrendamLocales);
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewpanelArrendamLocales);
            this.ewFlowPanelArrendLocales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelArrendLocales.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelArrendLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewFlowPanelArrendLocales.Name = "ewFlowPanelArrendLocales";
            this.ewFlowPanelArrendLocales.Size = new System.Drawing.Size(615, 63);
            this.ewFlowPanelArrendLocales.TabIndex = 1;
            // 
            // ewPanelTituloArrendamLocales
            // 
            // 
            // ewPanelTituloArrendamLocales.Panel
            // 
            this.ewPanelTituloArrendamLocales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales._Panel.Name = "_Panel";
            this.ewPanelTituloArrendamLocales._Panel.Size = new System.Drawing.Size(200, 46410);
            this.ewPanelTituloArrendamLocales._Panel.TabIndex = 1;
            this.ewPanelTituloArrendamLocales._Titulo = "Arrendamiento locales de negocio";
            this.ewPanelTituloArrendamLocales.AllowDrop = true;
            this.ewPanelTituloArrendamLocales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloArrendamLocales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelTituloArrendamLocales.Name = "ewPanelTituloArrendamLocales";
            this.ewPanelTituloArrendamLocales.Size = new System.Drawing.Size(897, 25);
            this.ewPanelTituloArrendamLocales.TabIndex = 19;
            this.ewPanelTituloArrendamLocales.TabStop = false;
            // 
            // ewpanelArrendamLocales
            // 
            this.ewpanelArrendamLocales.AutoSize = true;
            this.ewpanelArrendamLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelArrendamLocales.Controls.Add(this.ewlblRefereCatastral);
            this.ewpanelArrendamLocales.Controls.Add(this.txtReferCatastral);
            this.ewpanelArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelArrendamLocales.Location = new System.Drawing.Point(3, 30);
            this.ewpanelArrendamLocales.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelArrendamLocales.Name = "ewpanelArrendamLocales";
            this.ewpanelArrendamLocales.Size = new System.Drawing.Size(659, 30);
            this.ewpanelArrendamLocales.TabIndex = 1;
            // 
            // ewlblRefereCatastral
            // 
            this.ewlblRefereCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRefereCatastral.AutoSize = true;
            this.ewlblRefereCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRefereCatastral.Location = new System.Drawing.Point(8, 6);
            this.ewlblRefereCatastral.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblRefereCatastral.Name = "ewlblRefereCatastral";
            this.ewlblRefereCatastral.Size = new System.Drawing.Size(125, 17);
            this.ewlblRefereCatastral.TabIndex = 3;
            this.ewlblRefereCatastral.Text = "Referencia catastral:";
            // 
            // txtReferCatastral
            // 
            this.txtReferCatastral._Alto_Despleg_Combo = 106;
            this.txtReferCatastral._Ancho_Despleg_Combo = 197;
            this.txtReferCatastral._AnchoCombo = 0;
            this.txtReferCatastral._Autoload_Mante_FirstValue = false;
            this.txtReferCatastral._CaracterAncho = 'X';
            this.txtReferCatastral._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtReferCatastral._ColumnasMultiLine")));
            this.txtReferCatastral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferCatastral._CrearManteSiCodigoNoExiste = true;
            this.txtReferCatastral._DesactivarRespuestasAutomaticas = false;
            this.txtReferCatastral._DescripcionError = "";
            this.txtReferCatastral._DescripcionOpcional = null;
            this.txtReferCatastral._EditMode = false;
            this.txtReferCatastral._EsOpcionalConfigUser = false;
            this.txtReferCatastral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferCatastral._ListaTodosCodigos")));
            this.txtReferCatastral._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferCatastral._Mostrar_Mensaje = true;
            this.txtReferCatastral._PermitirConfigUser = true;
            this.txtReferCatastral._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferCatastral._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferCatastral._UsuarioPermiteConfigUser = false;
            this.txtReferCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral.Location = new System.Drawing.Point(137, 3);
            this.txtReferCatastral.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferCatastral.Name = "txtReferCatastral";
            this.txtReferCatastral.Size = new System.Drawing.Size(520, 25);
            this.txtReferCatastral.TabIndex = 4;
            // 
            // ewTabCondicionesOrdenante
            // 
            this.ewTabCondicionesOrdenante.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabCondicionesOrdenante.Controls.Add(this.ewtablelayoutpanel11);
            this.ewTabCondicionesOrdenante.Location = new System.Drawing.Point(4, 25);
            this.ewTabCondicionesOrdenante.Name = "ewTabCondicionesOrdenante";
            this.ewTabCondicionesOrdenante.Size = new System.Drawing.Size(621, 168);
            this.ewTabCondicionesOrdenante.TabIndex = 2;
            this.ewTabCondicionesOrdenante.Text = "Ordenante";
            // 
            // ewtablelayoutpanel11
            // 
            this.ewtablelayoutpanel11.ColumnCount = 1;
            this.ewtablelayoutpanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel11.Controls.Add(this.ewpanel18, 0, 1);
            this.ewtablelayoutpanel11.Controls.Add(this.ewPanelTitulo12, 0, 0);
            this.ewtablelayoutpanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel11.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel11.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel11.Name = "ewtablelayoutpanel11";
            this.ewtablelayoutpanel11.RowCount = 2;
            this.ewtablelayoutpanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel11.Size = new System.Drawing.Size(621, 168);
            this.ewtablelayoutpanel11.TabIndex = 13;
            // 
            // ewpanel18
            // 
            this.ewpanel18.Controls.Add(this.ewFlowLayoutPanel6);
            this.ewpanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel18.Location = new System.Drawing.Point(0, 28);
            this.ewpanel18.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel18.Name = "ewpanel18";
            this.ewpanel18.Size = new System.Drawing.Size(621, 140);
            this.ewpanel18.TabIndex = 11;
            // 
            // ewFlowLayoutPanel6
            // 
            this.ewFlowLayoutPanel6.Controls.Add(this.ewpanel22);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewpanel23);
            this.ewFlowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel6.Location = new System.Drawing.Point(10, 10);
            this.ewFlowLayoutPanel6.Name = "ewFlowLayoutPanel6";
            this.ewFlowLayoutPanel6.Size = new System.Drawing.Size(395, 186);
            this.ewFlowLayoutPanel6.TabIndex = 14;
            // 
            // ewpanel22
            // 
            this.ewpanel22.Controls.Add(this.ewTxtCIF19);
            this.ewpanel22.Controls.Add(this.ewlabel8);
            this.ewpanel22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        }
    }
}
