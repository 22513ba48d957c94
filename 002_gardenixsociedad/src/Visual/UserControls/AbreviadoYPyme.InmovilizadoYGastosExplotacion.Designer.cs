namespace gardenix.sociedad.Visual.UserControls
{
	public partial class AbreviadoYPyme : global::System.Windows.Forms.UserControl
	{
		private void InitializeComponentPart3()
		{
			// 
			// ewlabel8
			// 
			this.ewlabel8.TabIndex = 604;
			this.ewlabel8.Text = "Fondo de comercio:";
			// 
			// txtImp00106
			// 
			this.txtImp00106._DescripcionError = "";
			this.txtImp00106._DescripcionOpcional = null;
			this.txtImp00106._EditMode = false;
			this.txtImp00106._ErrorValidation = false;
			this.txtImp00106._EsOpcionalConfigUser = false;
			this.txtImp00106._PermitirConfigUser = true;
			this.txtImp00106._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00106._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00106._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00106._ReadOnly = false;
			this.txtImp00106._SelectOnEntry = false;
			this.txtImp00106._Tooltip = "";
			this.txtImp00106._UsuarioPermiteConfigUser = false;
			this.txtImp00106.DecimalPlaces = 2;
			this.txtImp00106.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00106.Location = new global::System.Drawing.Point(936, 115);
			this.txtImp00106.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00106.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00106.Name = "txtImp00106";
			this.txtImp00106.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00106.TabIndex = 11;
			this.txtImp00106.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00106.ThousandsSeparator = true;
			this.txtImp00106.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			this.txtImp00106.Enter += new global::System.EventHandler(this.numericupdown_Enter);
			// 
			// txt00106
			// 
			this.txt00106._CanChangeStyle = false;
			this.txt00106._DescripcionError = "";
			this.txt00106._DescripcionOpcional = null;
			this.txt00106._EditMode = false;
			this.txt00106._ErrorValidation = false;
			this.txt00106._EsOpcionalConfigUser = false;
			this.txt00106._NoMostrarTecladoTactil = false;
			this.txt00106._PasswordChar = '\0';
			this.txt00106._PermitirConfigUser = true;
			this.txt00106._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00106._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00106._SoloNumeros = false;
			this.txt00106._Tactil_Teclat_Numeric = false;
			this.txt00106._Tooltip = "";
			this.txt00106._UsuarioPermiteConfigUser = false;
			this.txt00106.Enabled = false;
			this.txt00106.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00106.Location = new global::System.Drawing.Point(870, 115);
			this.txt00106.Name = "txt00106";
			this.txt00106.ReadOnly = true;
			this.txt00106.Size = new global::System.Drawing.Size(57, 24);
			this.txt00106.TabIndex = 563;
			this.txt00106.Text = "00106";
			// 
			// txtImp00119
			// 
			this.txtImp00119._DescripcionError = "";
			this.txtImp00119._DescripcionOpcional = null;
			this.txtImp00119._EditMode = false;
			this.txtImp00119._ErrorValidation = false;
			this.txtImp00119._EsOpcionalConfigUser = false;
			this.txtImp00119._PermitirConfigUser = true;
			this.txtImp00119._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00119._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00119._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00119._ReadOnly = false;
			this.txtImp00119._SelectOnEntry = false;
			this.txtImp00119._Tooltip = "";
			this.txtImp00119._UsuarioPermiteConfigUser = false;
			this.txtImp00119.DecimalPlaces = 2;
			this.txtImp00119.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00119.Location = new global::System.Drawing.Point(485, 112);
			this.txtImp00119.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00119.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00119.Name = "txtImp00119";
			this.txtImp00119.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00119.TabIndex = 2;
			this.txtImp00119.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00119.ThousandsSeparator = true;
			this.txtImp00119.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			this.txtImp00119.Enter += new global::System.EventHandler(this.numericupdown_Enter);
			// 
			// txt00119
			// 
			this.txt00119._CanChangeStyle = false;
			this.txt00119._DescripcionError = "";
			this.txt00119._DescripcionOpcional = null;
			this.txt00119._EditMode = false;
			this.txt00119._ErrorValidation = false;
			this.txt00119._EsOpcionalConfigUser = false;
			this.txt00119._NoMostrarTecladoTactil = false;
			this.txt00119._PasswordChar = '\0';
			this.txt00119._PermitirConfigUser = true;
			this.txt00119._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00119._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00119._SoloNumeros = false;
			this.txt00119._Tactil_Teclat_Numeric = false;
			this.txt00119._Tooltip = "";
			this.txt00119._UsuarioPermiteConfigUser = false;
			this.txt00119.Enabled = false;
			this.txt00119.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00119.Location = new global::System.Drawing.Point(419, 112);
			this.txt00119.Name = "txt00119";
			this.txt00119.ReadOnly = true;
			this.txt00119.Size = new global::System.Drawing.Size(57, 24);
			this.txt00119.TabIndex = 535;
			this.txt00119.Text = "00119";
			// 
			// ewlabel9
			// 
			this.ewlabel9._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel9.AutoSize = true;
			this.ewlabel9.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel9.Location = new global::System.Drawing.Point(49, 115);
			this.ewlabel9.Name = "ewlabel9";
			this.ewlabel9.Size = new global::System.Drawing.Size(173, 17);
			this.ewlabel9.TabIndex = 586;
			this.ewlabel9.Text = "Instrumentos de patrimonio:";
			// 
			// ewParent5
			// 
			this.ewParent5._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewParent5.AutoSize = true;
			this.ewParent5.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewParent5.ForeColor = global::System.Drawing.SystemColors.ControlDark;
			this.ewParent5.Location = new global::System.Drawing.Point(612, 85);
			this.ewParent5.Name = "ewParent5";
			this.ewParent5.Size = new global::System.Drawing.Size(142, 17);
			this.ewParent5.TabIndex = 603;
			this.ewParent5.Text = "Inmovilizado intangible";
			// 
			// ewlabel4
			// 
			this.ewlabel4._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel4.AutoSize = true;
			this.ewlabel4.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel4.Location = new global::System.Drawing.Point(955, 57);
			this.ewlabel4.Name = "ewlabel4";
			this.ewlabel4.Size = new global::System.Drawing.Size(54, 17);
			this.ewlabel4.TabIndex = 540;
			this.ewlabel4.Text = "Importe";
			// 
			// ewlabel5
			// 
			this.ewlabel5._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel5.AutoSize = true;
			this.ewlabel5.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel5.Location = new global::System.Drawing.Point(871, 57);
			this.ewlabel5.Name = "ewlabel5";
			this.ewlabel5.Size = new global::System.Drawing.Size(59, 17);
			this.ewlabel5.TabIndex = 538;
			this.ewlabel5.Text = "Casilla IS";
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.Location = new global::System.Drawing.Point(501, 57);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new global::System.Drawing.Size(54, 17);
			this.ewlabel3.TabIndex = 601;
			this.ewlabel3.Text = "Importe";
			// 
			// ewlabel2
			// 
			this.ewlabel2._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel2.Location = new global::System.Drawing.Point(417, 57);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Size = new global::System.Drawing.Size(59, 17);
			this.ewlabel2.TabIndex = 600;
			this.ewlabel2.Text = "Casilla IS";
			// 
			// txtImp00102
			// 
			this.txtImp00102._DescripcionError = "";
			this.txtImp00102._DescripcionOpcional = null;
			this.txtImp00102._EditMode = false;
			this.txtImp00102._ErrorValidation = false;
			this.txtImp00102._EsOpcionalConfigUser = false;
			this.txtImp00102._PermitirConfigUser = true;
			this.txtImp00102._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00102._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00102._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00102._ReadOnly = false;
			this.txtImp00102._SelectOnEntry = false;
			this.txtImp00102._Tooltip = "";
			this.txtImp00102._UsuarioPermiteConfigUser = false;
			this.txtImp00102.DecimalPlaces = 2;
			this.txtImp00102.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00102.Location = new global::System.Drawing.Point(937, 85);
			this.txtImp00102.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00102.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00102.Name = "txtImp00102";
			this.txtImp00102.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00102.TabIndex = 10;
			this.txtImp00102.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00102.ThousandsSeparator = true;
			this.txtImp00102.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			this.txtImp00102.Enter += new global::System.EventHandler(this.numericupdown_Enter);
			// 
			// txt00102
			// 
			this.txt00102._CanChangeStyle = false;
			this.txt00102._DescripcionError = "";
			this.txt00102._DescripcionOpcional = null;
			this.txt00102._EditMode = false;
			this.txt00102._ErrorValidation = false;
			this.txt00102._EsOpcionalConfigUser = false;
			this.txt00102._NoMostrarTecladoTactil = false;
			this.txt00102._PasswordChar = '\0';
			this.txt00102._PermitirConfigUser = true;
			this.txt00102._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00102._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00102._SoloNumeros = false;
			this.txt00102._Tactil_Teclat_Numeric = false;
			this.txt00102._Tooltip = "";
			this.txt00102._UsuarioPermiteConfigUser = false;
			this.txt00102.Enabled = false;
			this.txt00102.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00102.Location = new global::System.Drawing.Point(870, 85);
			this.txt00102.Name = "txt00102";
			this.txt00102.ReadOnly = true;
			this.txt00102.Size = new global::System.Drawing.Size(57, 24);
			this.txt00102.TabIndex = 561;
			this.txt00102.Text = "00102";
			// 
			// txtImp00118
			// 
			this.txtImp00118._DescripcionError = "";
			this.txtImp00118._DescripcionOpcional = null;
			this.txtImp00118._EditMode = false;
			this.txtImp00118._ErrorValidation = false;
			this.txtImp00118._EsOpcionalConfigUser = false;
			this.txtImp00118._PermitirConfigUser = true;
			this.txtImp00118._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00118._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00118._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00118._ReadOnly = false;
			this.txtImp00118._SelectOnEntry = false;
			this.txtImp00118._Tooltip = "";
			this.txtImp00118._UsuarioPermiteConfigUser = false;
			this.txtImp00118.DecimalPlaces = 2;
			this.txtImp00118.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00118.Location = new global::System.Drawing.Point(485, 82);
			this.txtImp00118.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00118.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00118.Name = "txtImp00118";
			this.txtImp00118.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00118.TabIndex = 1;
			this.txtImp00118.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00118.ThousandsSeparator = true;
			this.txtImp00118.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			this.txtImp00118.Enter += new global::System.EventHandler(this.numericupdown_Enter);
			// 
			// txt00118
			// 
			this.txt00118._CanChangeStyle = false;
			this.txt00118._DescripcionError = "";
			this.txt00118._DescripcionOpcional = null;
			this.txt00118._EditMode = false;
			this.txt00118._ErrorValidation = false;
			this.txt00118._EsOpcionalConfigUser = false;
			this.txt00118._NoMostrarTecladoTactil = false;
			this.txt00118._PasswordChar = '\0';
			this.txt00118._PermitirConfigUser = true;
			this.txt00118._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00118._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00118._SoloNumeros = false;
			this.txt00118._Tactil_Teclat_Numeric = false;
			this.txt00118._Tooltip = "";
			this.txt00118._UsuarioPermiteConfigUser = false;
			this.txt00118.Enabled = false;
			this.txt00118.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00118.Location = new global::System.Drawing.Point(419, 82);
			this.txt00118.Name = "txt00118";
			this.txt00118.ReadOnly = true;
			this.txt00118.Size = new global::System.Drawing.Size(57, 24);
			this.txt00118.TabIndex = 2;
			this.txt00118.Text = "00118";
			// 
			// ewParent1
			// 
			this.ewParent1._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewParent1.AutoSize = true;
			this.ewParent1.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewParent1.ForeColor = global::System.Drawing.SystemColors.ControlDark;
			this.ewParent1.Location = new global::System.Drawing.Point(24, 85);
			this.ewParent1.Name = "ewParent1";
			this.ewParent1.Size = new global::System.Drawing.Size(372, 17);
			this.ewParent1.TabIndex = 600;
			this.ewParent1.Text = "Inversiones en empresas del grupo  y asociadas a largo plazo";
			// 
			// ewPanelTitulo1
			// 
			// 
			// ewPanelTitulo1._Panel
			// 
			this.ewPanelTitulo1._Panel.Location = new global::System.Drawing.Point(0, 0);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new global::System.Drawing.Size(200, 100);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Activo";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.BackColor = global::System.Drawing.SystemColors.Control;
			this.ewPanelTitulo1.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.ewPanelTitulo1.Location = new global::System.Drawing.Point(16, 15);
			this.ewPanelTitulo1.Margin = new global::System.Windows.Forms.Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new global::System.Drawing.Size(1062, 25);
			this.ewPanelTitulo1.TabIndex = 617;
			// 
			// tpPerdidasYGanancias1
			// 
			this.tpPerdidasYGanancias1.BackColor = global::System.Drawing.SystemColors.Control;
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel18);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00709);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00709);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel13);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00283);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00283);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel12);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00282);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00282);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel29);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00281);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00281);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent279);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00279);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00279);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel1);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00254);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00254);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel6);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00253);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00253);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent280);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00280);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00280);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00269);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00269);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent15);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00268);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00268);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel39);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00267);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00267);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel41);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00266);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00266);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent14);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00265);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00265);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel45);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00264);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00264);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent13);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel48);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00278);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00278);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00263);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00263);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent12);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel50);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00277);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00277);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00763);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00763);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel51);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel52);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00276);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00276);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00762);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00762);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel53);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel54);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00275);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00275);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00262);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00262);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent11);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel56);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00274);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00274);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00761);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00761);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel57);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel58);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00273);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00273);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00760);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00760);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel59);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel60);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00271);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00271);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00261);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00261);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent10);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent16);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel63);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel64);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel65);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewlabel66);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00270);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00270);
			this.tpPerdidasYGanancias1.Controls.Add(this.txtImp00260);
			this.tpPerdidasYGanancias1.Controls.Add(this.txt00260);
			this.tpPerdidasYGanancias1.Controls.Add(this.ewParent9);
			this.tpPerdidasYGanancias1.Location = new global::System.Drawing.Point(4, 25);
			this.tpPerdidasYGanancias1.Name = "tpPerdidasYGanancias1";
			this.tpPerdidasYGanancias1.Padding = new global::System.Windows.Forms.Padding(3);
			this.tpPerdidasYGanancias1.Size = new global::System.Drawing.Size(1145, 569);
			this.tpPerdidasYGanancias1.TabIndex = 1;
			this.tpPerdidasYGanancias1.Text = "Pérdidas y ganancias (I)";
			// 
			// ewlabel18
			// 
			this.ewlabel18._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel18.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel18.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.ewlabel18.Location = new global::System.Drawing.Point(588, 514);
			this.ewlabel18.Name = "ewlabel18";
			this.ewlabel18.Size = new global::System.Drawing.Size(264, 17);
			this.ewlabel18.TabIndex = 290;
			this.ewlabel18.Text = "Gastos emisión gases efecto invernadero";
			this.ewlabel18.UseWaitCursor = true;
			// 
			// txtImp00709
			// 
			this.txtImp00709._DescripcionError = "";
			this.txtImp00709._DescripcionOpcional = null;
			this.txtImp00709._EditMode = false;
			this.txtImp00709._ErrorValidation = false;
			this.txtImp00709._EsOpcionalConfigUser = false;
			this.txtImp00709._PermitirConfigUser = true;
			this.txtImp00709._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00709._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00709._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00709._ReadOnly = false;
			this.txtImp00709._SelectOnEntry = false;
			this.txtImp00709._Tooltip = "";
			this.txtImp00709._UsuarioPermiteConfigUser = false;
			this.txtImp00709.DecimalPlaces = 2;
			this.txtImp00709.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00709.Location = new global::System.Drawing.Point(1012, 511);
			this.txtImp00709.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00709.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00709.Name = "txtImp00709";
			this.txtImp00709.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00709.TabIndex = 55;
			this.txtImp00709.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00709.ThousandsSeparator = true;
			this.txtImp00709.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00709
			// 
			this.txt00709._CanChangeStyle = false;
			this.txt00709._DescripcionError = "";
			this.txt00709._DescripcionOpcional = null;
			this.txt00709._EditMode = false;
			this.txt00709._ErrorValidation = false;
			this.txt00709._EsOpcionalConfigUser = false;
			this.txt00709._NoMostrarTecladoTactil = false;
			this.txt00709._PasswordChar = '\0';
			this.txt00709._PermitirConfigUser = true;
			this.txt00709._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00709._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00709._SoloNumeros = false;
			this.txt00709._Tactil_Teclat_Numeric = false;
			this.txt00709._Tooltip = "";
			this.txt00709._UsuarioPermiteConfigUser = false;
			this.txt00709.Enabled = false;
			this.txt00709.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00709.Location = new global::System.Drawing.Point(947, 511);
			this.txt00709.Name = "txt00709";
			this.txt00709.ReadOnly = true;
			this.txt00709.Size = new global::System.Drawing.Size(57, 24);
			this.txt00709.TabIndex = 289;
			this.txt00709.Text = "00709";
			// 
			// ewlabel13
			// 
			this.ewlabel13._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel13.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel13.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.ewlabel13.Location = new global::System.Drawing.Point(588, 484);
			this.ewlabel13.Name = "ewlabel13";
			this.ewlabel13.Size = new global::System.Drawing.Size(211, 17);
			this.ewlabel13.TabIndex = 287;
			this.ewlabel13.Text = "Otros gastos de gestión corriente";
			this.ewlabel13.UseWaitCursor = true;
			// 
			// txtImp00283
			// 
			this.txtImp00283._DescripcionError = "";
			this.txtImp00283._DescripcionOpcional = null;
			this.txtImp00283._EditMode = false;
			this.txtImp00283._ErrorValidation = false;
			this.txtImp00283._EsOpcionalConfigUser = false;
			this.txtImp00283._PermitirConfigUser = true;
			this.txtImp00283._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00283._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00283._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00283._ReadOnly = false;
			this.txtImp00283._SelectOnEntry = false;
			this.txtImp00283._Tooltip = "";
			this.txtImp00283._UsuarioPermiteConfigUser = false;
			this.txtImp00283.DecimalPlaces = 2;
			this.txtImp00283.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00283.Location = new global::System.Drawing.Point(1012, 481);
			this.txtImp00283.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00283.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00283.Name = "txtImp00283";
			this.txtImp00283.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00283.TabIndex = 54;
			this.txtImp00283.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00283.ThousandsSeparator = true;
			this.txtImp00283.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00283
			// 
			this.txt00283._CanChangeStyle = false;
			this.txt00283._DescripcionError = "";
			this.txt00283._DescripcionOpcional = null;
			this.txt00283._EditMode = false;
			this.txt00283._ErrorValidation = false;
			this.txt00283._EsOpcionalConfigUser = false;
			this.txt00283._NoMostrarTecladoTactil = false;
			this.txt00283._PasswordChar = '\0';
			this.txt00283._PermitirConfigUser = true;
			this.txt00283._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00283._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00283._SoloNumeros = false;
			this.txt00283._Tactil_Teclat_Numeric = false;
			this.txt00283._Tooltip = "";
			this.txt00283._UsuarioPermiteConfigUser = false;
			this.txt00283.Enabled = false;
			this.txt00283.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00283.Location = new global::System.Drawing.Point(947, 481);
			this.txt00283.Name = "txt00283";
			this.txt00283.ReadOnly = true;
			this.txt00283.Size = new global::System.Drawing.Size(57, 24);
			this.txt00283.TabIndex = 286;
			this.txt00283.Text = "00283";
			// 
			// ewlabel12
			// 
			this.ewlabel12._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel12.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel12.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.ewlabel12.Location = new global::System.Drawing.Point(588, 454);
			this.ewlabel12.Name = "ewlabel12";
			this.ewlabel12.Size = new global::System.Drawing.Size(284, 17);
			this.ewlabel12.TabIndex = 284;
			this.ewlabel12.Text = "Pérdidas, deterioro operaciones comerciales";
			this.ewlabel12.UseWaitCursor = true;
			// 
			// txtImp00282
			// 
			this.txtImp00282._DescripcionError = "";
			this.txtImp00282._DescripcionOpcional = null;
			this.txtImp00282._EditMode = false;
			this.txtImp00282._ErrorValidation = false;
			this.txtImp00282._EsOpcionalConfigUser = false;
			this.txtImp00282._PermitirConfigUser = true;
			this.txtImp00282._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00282._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00282._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00282._ReadOnly = false;
			this.txtImp00282._SelectOnEntry = false;
			this.txtImp00282._Tooltip = "";
			this.txtImp00282._UsuarioPermiteConfigUser = false;
			this.txtImp00282.DecimalPlaces = 2;
			this.txtImp00282.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00282.Location = new global::System.Drawing.Point(1012, 451);
			this.txtImp00282.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00282.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00282.Name = "txtImp00282";
			this.txtImp00282.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00282.TabIndex = 53;
			this.txtImp00282.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00282.ThousandsSeparator = true;
			this.txtImp00282.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00282
			// 
			this.txt00282._CanChangeStyle = false;
			this.txt00282._DescripcionError = "";
			this.txt00282._DescripcionOpcional = null;
			this.txt00282._EditMode = false;
			this.txt00282._ErrorValidation = false;
			this.txt00282._EsOpcionalConfigUser = false;
			this.txt00282._NoMostrarTecladoTactil = false;
			this.txt00282._PasswordChar = '\0';
			this.txt00282._PermitirConfigUser = true;
			this.txt00282._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00282._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00282._SoloNumeros = false;
			this.txt00282._Tactil_Teclat_Numeric = false;
			this.txt00282._Tooltip = "";
			this.txt00282._UsuarioPermiteConfigUser = false;
			this.txt00282.Enabled = false;
			this.txt00282.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00282.Location = new global::System.Drawing.Point(947, 451);
			this.txt00282.Name = "txt00282";
			this.txt00282.ReadOnly = true;
			this.txt00282.Size = new global::System.Drawing.Size(57, 24);
			this.txt00282.TabIndex = 283;
			this.txt00282.Text = "00282";
			// 
			// ewlabel29
			// 
			this.ewlabel29._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel29.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel29.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.ewlabel29.Location = new global::System.Drawing.Point(588, 424);
			this.ewlabel29.Name = "ewlabel29";
			this.ewlabel29.Size = new global::System.Drawing.Size(142, 17);
			this.ewlabel29.TabIndex = 281;
			this.ewlabel29.Text = "Tributos";
			this.ewlabel29.UseWaitCursor = true;
			// 
			// txtImp00281
			// 
			this.txtImp00281._DescripcionError = "";
			this.txtImp00281._DescripcionOpcional = null;
			this.txtImp00281._EditMode = false;
			this.txtImp00281._ErrorValidation = false;
			this.txtImp00281._EsOpcionalConfigUser = false;
			this.txtImp00281._PermitirConfigUser = true;
			this.txtImp00281._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00281._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00281._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00281._ReadOnly = false;
			this.txtImp00281._SelectOnEntry = false;
			this.txtImp00281._Tooltip = "";
			this.txtImp00281._UsuarioPermiteConfigUser = false;
			this.txtImp00281.DecimalPlaces = 2;
			this.txtImp00281.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00281.Location = new global::System.Drawing.Point(1012, 421);
			this.txtImp00281.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00281.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00281.Name = "txtImp00281";
			this.txtImp00281.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00281.TabIndex = 52;
			this.txtImp00281.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00281.ThousandsSeparator = true;
			this.txtImp00281.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00281
			// 
			this.txt00281._CanChangeStyle = false;
			this.txt00281._DescripcionError = "";
			this.txt00281._DescripcionOpcional = null;
			this.txt00281._EditMode = false;
			this.txt00281._ErrorValidation = false;
			this.txt00281._EsOpcionalConfigUser = false;
			this.txt00281._NoMostrarTecladoTactil = false;
			this.txt00281._PasswordChar = '\0';
			this.txt00281._PermitirConfigUser = true;
			this.txt00281._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00281._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00281._SoloNumeros = false;
			this.txt00281._Tactil_Teclat_Numeric = false;
			this.txt00281._Tooltip = "";
			this.txt00281._UsuarioPermiteConfigUser = false;
			this.txt00281.Enabled = false;
			this.txt00281.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00281.Location = new global::System.Drawing.Point(947, 421);
			this.txt00281.Name = "txt00281";
			this.txt00281.ReadOnly = true;
			this.txt00281.Size = new global::System.Drawing.Size(57, 24);
			this.txt00281.TabIndex = 280;
			this.txt00281.Text = "00281";
			// 
			// ewParent279
			// 
			this.ewParent279._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewParent279.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewParent279.ForeColor = global::System.Drawing.SystemColors.ControlDark;
			this.ewParent279.Location = new global::System.Drawing.Point(561, 304);
			this.ewParent279.Name = "ewParent279";
			this.ewParent279.Size = new global::System.Drawing.Size(309, 17);
			this.ewParent279.TabIndex = 278;
			this.ewParent279.Text = "Otros gastos de explotación";
			this.ewParent279.UseWaitCursor = true;
			// 
			// txtImp00279
			// 
			this.txtImp00279._DescripcionError = "";
			this.txtImp00279._DescripcionOpcional = null;
			this.txtImp00279._EditMode = false;
			this.txtImp00279._ErrorValidation = false;
			this.txtImp00279._EsOpcionalConfigUser = false;
			this.txtImp00279._PermitirConfigUser = true;
			this.txtImp00279._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00279._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00279._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00279._ReadOnly = false;
			this.txtImp00279._SelectOnEntry = false;
			this.txtImp00279._Tooltip = "";
			this.txtImp00279._UsuarioPermiteConfigUser = false;
			this.txtImp00279.DecimalPlaces = 2;
			this.txtImp00279.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00279.Location = new global::System.Drawing.Point(1012, 301);
			this.txtImp00279.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00279.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00279.Name = "txtImp00279";
			this.txtImp00279.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00279.TabIndex = 48;
			this.txtImp00279.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00279.ThousandsSeparator = true;
			this.txtImp00279.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00279
			// 
			this.txt00279._CanChangeStyle = false;
			this.txt00279._DescripcionError = "";
			this.txt00279._DescripcionOpcional = null;
			this.txt00279._EditMode = false;
			this.txt00279._ErrorValidation = false;
			this.txt00279._EsOpcionalConfigUser = false;
			this.txt00279._NoMostrarTecladoTactil = false;
			this.txt00279._PasswordChar = '\0';
			this.txt00279._PermitirConfigUser = true;
			this.txt00279._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00279._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00279._SoloNumeros = false;
			this.txt00279._Tactil_Teclat_Numeric = false;
			this.txt00279._Tooltip = "";
			this.txt00279._UsuarioPermiteConfigUser = false;
			this.txt00279.Enabled = false;
			this.txt00279.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00279.Location = new global::System.Drawing.Point(947, 301);
			this.txt00279.Name = "txt00279";
			this.txt00279.ReadOnly = true;
			this.txt00279.Size = new global::System.Drawing.Size(57, 24);
			this.txt00279.TabIndex = 277;
			this.txt00279.Text = "00279";
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel1.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new global::System.Drawing.Point(615, 396);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new global::System.Drawing.Size(115, 17);
			this.ewlabel1.TabIndex = 251;
			this.ewlabel1.Text = "Resto";
			// 
			// txtImp00254
			// 
			this.txtImp00254._DescripcionError = "";
			this.txtImp00254._DescripcionOpcional = null;
			this.txtImp00254._EditMode = false;
			this.txtImp00254._ErrorValidation = false;
			this.txtImp00254._EsOpcionalConfigUser = false;
			this.txtImp00254._PermitirConfigUser = true;
			this.txtImp00254._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00254._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00254._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00254._ReadOnly = false;
			this.txtImp00254._SelectOnEntry = false;
			this.txtImp00254._Tooltip = "";
			this.txtImp00254._UsuarioPermiteConfigUser = false;
			this.txtImp00254.DecimalPlaces = 2;
			this.txtImp00254.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00254.Location = new global::System.Drawing.Point(1012, 392);
			this.txtImp00254.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00254.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00254.Name = "txtImp00254";
			this.txtImp00254.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00254.TabIndex = 51;
			this.txtImp00254.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00254.ThousandsSeparator = true;
			this.txtImp00254.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00254
			// 
			this.txt00254._CanChangeStyle = false;
			this.txt00254._DescripcionError = "";
			this.txt00254._DescripcionOpcional = null;
			this.txt00254._EditMode = false;
			this.txt00254._ErrorValidation = false;
			this.txt00254._EsOpcionalConfigUser = false;
			this.txt00254._NoMostrarTecladoTactil = false;
			this.txt00254._PasswordChar = '\0';
			this.txt00254._PermitirConfigUser = true;
			this.txt00254._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00254._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00254._SoloNumeros = false;
			this.txt00254._Tactil_Teclat_Numeric = false;
			this.txt00254._Tooltip = "";
			this.txt00254._UsuarioPermiteConfigUser = false;
			this.txt00254.Enabled = false;
			this.txt00254.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00254.Location = new global::System.Drawing.Point(947, 392);
			this.txt00254.Name = "txt00254";
			this.txt00254.ReadOnly = true;
			this.txt00254.Size = new global::System.Drawing.Size(57, 24);
			this.txt00254.TabIndex = 248;
			this.txt00254.Text = "00254";
			// 
			// ewlabel6
			// 
			this.ewlabel6._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewlabel6.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel6.Location = new global::System.Drawing.Point(615, 366);
			this.ewlabel6.Name = "ewlabel6";
			this.ewlabel6.Size = new global::System.Drawing.Size(257, 17);
			this.ewlabel6.TabIndex = 250;
			this.ewlabel6.Text = "Servicios profesionales independientes";
			// 
			// txtImp00253
			// 
			this.txtImp00253._DescripcionError = "";
			this.txtImp00253._DescripcionOpcional = null;
			this.txtImp00253._EditMode = false;
			this.txtImp00253._ErrorValidation = false;
			this.txtImp00253._EsOpcionalConfigUser = false;
			this.txtImp00253._PermitirConfigUser = true;
			this.txtImp00253._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00253._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00253._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00253._ReadOnly = false;
			this.txtImp00253._SelectOnEntry = false;
			this.txtImp00253._Tooltip = "";
			this.txtImp00253._UsuarioPermiteConfigUser = false;
			this.txtImp00253.DecimalPlaces = 2;
			this.txtImp00253.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00253.Location = new global::System.Drawing.Point(1012, 362);
			this.txtImp00253.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00253.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00253.Name = "txtImp00253";
			this.txtImp00253.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00253.TabIndex = 50;
			this.txtImp00253.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00253.ThousandsSeparator = true;
			this.txtImp00253.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00253
			// 
			this.txt00253._CanChangeStyle = false;
			this.txt00253._DescripcionError = "";
			this.txt00253._DescripcionOpcional = null;
			this.txt00253._EditMode = false;
			this.txt00253._ErrorValidation = false;
			this.txt00253._EsOpcionalConfigUser = false;
			this.txt00253._NoMostrarTecladoTactil = false;
			this.txt00253._PasswordChar = '\0';
			this.txt00253._PermitirConfigUser = true;
			this.txt00253._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00253._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00253._SoloNumeros = false;
			this.txt00253._Tactil_Teclat_Numeric = false;
			this.txt00253._Tooltip = "";
			this.txt00253._UsuarioPermiteConfigUser = false;
			this.txt00253.Enabled = false;
			this.txt00253.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00253.Location = new global::System.Drawing.Point(947, 362);
			this.txt00253.Name = "txt00253";
			this.txt00253.ReadOnly = true;
			this.txt00253.Size = new global::System.Drawing.Size(57, 24);
			this.txt00253.TabIndex = 247;
			this.txt00253.Text = "00253";
			// 
			// ewParent280
			// 
			this.ewParent280._Localizacion = (global::brinoria.interficies.LocalizacionOpcion)1;
			this.ewParent280.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.ewParent280.ForeColor = global::System.Drawing.SystemColors.ControlDark;
			this.ewParent280.Location = new global::System.Drawing.Point(588, 336);
			this.ewParent280.Name = "ewParent280";
			this.ewParent280.Size = new global::System.Drawing.Size(142, 17);
			this.ewParent280.TabIndex = 249;
			this.ewParent280.Text = "Servicios exteriores";
			this.ewParent280.UseWaitCursor = true;
			// 
			// txtImp00280
			// 
			this.txtImp00280._DescripcionError = "";
			this.txtImp00280._DescripcionOpcional = null;
			this.txtImp00280._EditMode = false;
			this.txtImp00280._ErrorValidation = false;
			this.txtImp00280._EsOpcionalConfigUser = false;
			this.txtImp00280._PermitirConfigUser = true;
			this.txtImp00280._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00280._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00280._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00280._ReadOnly = false;
			this.txtImp00280._SelectOnEntry = false;
			this.txtImp00280._Tooltip = "";
			this.txtImp00280._UsuarioPermiteConfigUser = false;
			this.txtImp00280.DecimalPlaces = 2;
			this.txtImp00280.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txtImp00280.Location = new global::System.Drawing.Point(1012, 332);
			this.txtImp00280.Maximum = new global::System.Decimal(new int[] { 999999999, 0, 0, 0 });
			this.txtImp00280.Minimum = new global::System.Decimal(new int[] { 999999999, 0, 0, -2147483648 });
			this.txtImp00280.Name = "txtImp00280";
			this.txtImp00280.Size = new global::System.Drawing.Size(118, 24);
			this.txtImp00280.TabIndex = 49;
			this.txtImp00280.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.txtImp00280.ThousandsSeparator = true;
			this.txtImp00280.Value = new global::System.Decimal(new int[] { 0, 0, 0, 0 });
			// 
			// txt00280
			// 
			this.txt00280._CanChangeStyle = false;
			this.txt00280._DescripcionError = "";
			this.txt00280._DescripcionOpcional = null;
			this.txt00280._EditMode = false;
			this.txt00280._ErrorValidation = false;
			this.txt00280._EsOpcionalConfigUser = false;
			this.txt00280._NoMostrarTecladoTactil = false;
			this.txt00280._PasswordChar = '\0';
			this.txt00280._PermitirConfigUser = true;
			this.txt00280._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txt00280._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(0, 130, 0);
			this.txt00280._SoloNumeros = false;
			this.txt00280._Tactil_Teclat_Numeric = false;
			this.txt00280._Tooltip = "";
			this.txt00280._UsuarioPermiteConfigUser = false;
			this.txt00280.Enabled = false;
			this.txt00280.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
			this.txt00280.Location = new global::System.Drawing.Point(947, 332);
			this.txt00280.Name = "txt00280";
			this.txt00280.ReadOnly = true;
			this.txt00280.Size = new global::System.Drawing.Size(57, 24);
			this.txt00280.TabIndex = 246;
			this.txt00280.Text = "00280";
			// 
			// txtImp00269
			// 
			this.txtImp00269._DescripcionError = "";
			this.txtImp00269._DescripcionOpcional = null;
			this.txtImp00269._EditMode = false;
			this.txtImp00269._ErrorValidation = false;
			this.txtImp00269._EsOpcionalConfigUser = false;
			this.txtImp00269._PermitirConfigUser = true;
			this.txtImp00269._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00269._PropiedadesDeEstilos._ColorBorderError = global::System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtImp00269._PropiedadesDeEstilos._ColorBorderFocus = global::System.Drawing.Color.FromArgb(255, 181, 0);
			this.txtImp00269._ReadOnly = false;
			this.txtImp00269._SelectOnEntry = false;
			this.txtImp00269._Tooltip = "";
		}
	}
}
