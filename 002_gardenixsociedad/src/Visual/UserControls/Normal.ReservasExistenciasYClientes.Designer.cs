#pragma warning disable
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.sociedad.Visual.UserControls
{
    public partial class Normal : System.Windows.Forms.UserControl
    {
        private void InitializeComponentPart2()
        {
this.txtImp00704N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00704N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00704._CanChangeStyle = false;
this.txt00704._DescripcionError = "";
this.txt00704._DescripcionOpcional = null;
this.txt00704._EditMode = false;
this.txt00704._ErrorValidation = false;
this.txt00704._EsOpcionalConfigUser = false;
this.txt00704._NoMostrarTecladoTactil = false;
this.txt00704._PasswordChar = '\0';
this.txt00704._PermitirConfigUser = true;
this.txt00704._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00704._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00704._SoloNumeros = false;
this.txt00704._Tactil_Teclat_Numeric = false;
this.txt00704._Tooltip = "";
this.txt00704._UsuarioPermiteConfigUser = false;
this.txt00704.Enabled = false;
this.txt00704.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00704.Location = new System.Drawing.Point(870, 404);
this.txt00704.Name = "txt00704";
this.txt00704.ReadOnly = true;
this.txt00704.Size = new System.Drawing.Size(57, 24);
this.txt00704.TabIndex = 583;
this.txt00704.Text = "00704";
this.txtImp00193N._DescripcionError = "";
this.txtImp00193N._DescripcionOpcional = null;
this.txtImp00193N._EditMode = false;
this.txtImp00193N._ErrorValidation = false;
this.txtImp00193N._EsOpcionalConfigUser = false;
this.txtImp00193N._PermitirConfigUser = true;
this.txtImp00193N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00193N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00193N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00193N._ReadOnly = false;
this.txtImp00193N._SelectOnEntry = false;
this.txtImp00193N._Tooltip = "";
this.txtImp00193N._UsuarioPermiteConfigUser = false;
this.txtImp00193N.DecimalPlaces = 2;
this.txtImp00193N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00193N.Location = new System.Drawing.Point(335, 401);
this.txtImp00193N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00193N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00193N.Name = "txtImp00193N";
this.txtImp00193N.Size = new System.Drawing.Size(118, 24);
this.txtImp00193N.TabIndex = 55;
this.txtImp00193N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00193N.ThousandsSeparator = true;
this.txtImp00193N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00193N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.ewtextbox6._CanChangeStyle = false;
this.ewtextbox6._DescripcionError = "";
this.ewtextbox6._DescripcionOpcional = null;
this.ewtextbox6._EditMode = false;
this.ewtextbox6._ErrorValidation = false;
this.ewtextbox6._EsOpcionalConfigUser = false;
this.ewtextbox6._NoMostrarTecladoTactil = false;
this.ewtextbox6._PasswordChar = '\0';
this.ewtextbox6._PermitirConfigUser = true;
this.ewtextbox6._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.ewtextbox6._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.ewtextbox6._SoloNumeros = false;
this.ewtextbox6._Tactil_Teclat_Numeric = false;
this.ewtextbox6._Tooltip = "";
this.ewtextbox6._UsuarioPermiteConfigUser = false;
this.ewtextbox6.Enabled = false;
this.ewtextbox6.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewtextbox6.Location = new System.Drawing.Point(265, 401);
this.ewtextbox6.Name = "ewtextbox6";
this.ewtextbox6.ReadOnly = true;
this.ewtextbox6.Size = new System.Drawing.Size(57, 24);
this.ewtextbox6.TabIndex = 557;
this.ewtextbox6.Text = "00193";
this.ewlabel29._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel29.AutoSize = true;
this.ewlabel29.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel29.Location = new System.Drawing.Point(34, 407);
this.ewlabel29.Name = "ewlabel29";
this.ewlabel29.Size = new System.Drawing.Size(96, 17);
this.ewlabel29.TabIndex = 598;
this.ewlabel29.Text = "Otras reservas:";
this.ewlabel34._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel34.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel34.Location = new System.Drawing.Point(493, 371);
this.ewlabel34.Name = "ewlabel34";
this.ewlabel34.Size = new System.Drawing.Size(361, 36);
this.ewlabel34.TabIndex = 615;
this.ewlabel34.Text = "Provisiones por derechos de emisión de gases de efecto invernadero:";
this.txtImp00703N._DescripcionError = "";
this.txtImp00703N._DescripcionOpcional = null;
this.txtImp00703N._EditMode = false;
this.txtImp00703N._ErrorValidation = false;
this.txtImp00703N._EsOpcionalConfigUser = false;
this.txtImp00703N._PermitirConfigUser = true;
this.txtImp00703N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00703N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00703N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00703N._ReadOnly = false;
this.txtImp00703N._SelectOnEntry = false;
this.txtImp00703N._Tooltip = "";
this.txtImp00703N._UsuarioPermiteConfigUser = false;
this.txtImp00703N.DecimalPlaces = 2;
this.txtImp00703N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00703N.Location = new System.Drawing.Point(941, 368);
this.txtImp00703N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00703N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00703N.Name = "txtImp00703N";
this.txtImp00703N.Size = new System.Drawing.Size(118, 24);
this.txtImp00703N.TabIndex = 75;
this.txtImp00703N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00703N.ThousandsSeparator = true;
this.txtImp00703N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00703N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00703._CanChangeStyle = false;
this.txt00703._DescripcionError = "";
this.txt00703._DescripcionOpcional = null;
this.txt00703._EditMode = false;
this.txt00703._ErrorValidation = false;
this.txt00703._EsOpcionalConfigUser = false;
this.txt00703._NoMostrarTecladoTactil = false;
this.txt00703._PasswordChar = '\0';
this.txt00703._PermitirConfigUser = true;
this.txt00703._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00703._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00703._SoloNumeros = false;
this.txt00703._Tactil_Teclat_Numeric = false;
this.txt00703._Tooltip = "";
this.txt00703._UsuarioPermiteConfigUser = false;
this.txt00703.Enabled = false;
this.txt00703.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00703.Location = new System.Drawing.Point(870, 368);
this.txt00703.Name = "txt00703";
this.txt00703.ReadOnly = true;
this.txt00703.Size = new System.Drawing.Size(57, 24);
this.txt00703.TabIndex = 581;
this.txt00703.Text = "00703";
this.txtImp00192N._DescripcionError = "";
this.txtImp00192N._DescripcionOpcional = null;
this.txtImp00192N._EditMode = false;
this.txtImp00192N._ErrorValidation = false;
this.txtImp00192N._EsOpcionalConfigUser = false;
this.txtImp00192N._PermitirConfigUser = true;
this.txtImp00192N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00192N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00192N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00192N._ReadOnly = false;
this.txtImp00192N._SelectOnEntry = false;
this.txtImp00192N._Tooltip = "";
this.txtImp00192N._UsuarioPermiteConfigUser = false;
this.txtImp00192N.DecimalPlaces = 2;
this.txtImp00192N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00192N.Location = new System.Drawing.Point(335, 371);
this.txtImp00192N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00192N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00192N.Name = "txtImp00192N";
this.txtImp00192N.Size = new System.Drawing.Size(118, 24);
this.txtImp00192N.TabIndex = 50;
this.txtImp00192N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00192N.ThousandsSeparator = true;
this.txtImp00192N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00192N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00192._CanChangeStyle = false;
this.txt00192._DescripcionError = "";
this.txt00192._DescripcionOpcional = null;
this.txt00192._EditMode = false;
this.txt00192._ErrorValidation = false;
this.txt00192._EsOpcionalConfigUser = false;
this.txt00192._NoMostrarTecladoTactil = false;
this.txt00192._PasswordChar = '\0';
this.txt00192._PermitirConfigUser = true;
this.txt00192._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00192._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00192._SoloNumeros = false;
this.txt00192._Tactil_Teclat_Numeric = false;
this.txt00192._Tooltip = "";
this.txt00192._UsuarioPermiteConfigUser = false;
this.txt00192.Enabled = false;
this.txt00192.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00192.Location = new System.Drawing.Point(265, 371);
this.txt00192.Name = "txt00192";
this.txt00192.ReadOnly = true;
this.txt00192.Size = new System.Drawing.Size(57, 24);
this.txt00192.TabIndex = 555;
this.txt00192.Text = "00192";
this.ewlabel37._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel37.AutoSize = true;
this.ewlabel37.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel37.Location = new System.Drawing.Point(34, 377);
this.ewlabel37.Name = "ewlabel37";
this.ewlabel37.Size = new System.Drawing.Size(123, 17);
this.ewlabel37.TabIndex = 597;
this.ewlabel37.Text = "Legal y estatutarias:";
this.ewlabel5N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel5N.AutoSize = true;
this.ewlabel5N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel5N.ForeColor = System.Drawing.SystemColors.ControlDark;
this.ewlabel5N.Location = new System.Drawing.Point(472, 344);
this.ewlabel5N.Name = "ewlabel5N";
this.ewlabel5N.Size = new System.Drawing.Size(156, 17);
this.ewlabel5N.TabIndex = 612;
this.ewlabel5N.Text = "Provisiones a corto plazo";
this.ewlabel43._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel43.AutoSize = true;
this.ewlabel43.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel43.Location = new System.Drawing.Point(955, 316);
this.ewlabel43.Name = "ewlabel43";
this.ewlabel43.Size = new System.Drawing.Size(54, 17);
this.ewlabel43.TabIndex = 614;
this.ewlabel43.Text = "Importe";
this.ewlabel44._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel44.AutoSize = true;
this.ewlabel44.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel44.Location = new System.Drawing.Point(871, 316);
this.ewlabel44.Name = "ewlabel44";
this.ewlabel44.Size = new System.Drawing.Size(59, 17);
this.ewlabel44.TabIndex = 613;
this.ewlabel44.Text = "Casilla IS";
this.ewlabel46._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel46.AutoSize = true;
this.ewlabel46.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel46.Location = new System.Drawing.Point(347, 316);
this.ewlabel46.Name = "ewlabel46";
this.ewlabel46.Size = new System.Drawing.Size(54, 17);
this.ewlabel46.TabIndex = 602;
this.ewlabel46.Text = "Importe";
this.ewlabel47._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel47.AutoSize = true;
this.ewlabel47.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel47.Location = new System.Drawing.Point(263, 316);
this.ewlabel47.Name = "ewlabel47";
this.ewlabel47.Size = new System.Drawing.Size(59, 17);
this.ewlabel47.TabIndex = 595;
this.ewlabel47.Text = "Casilla IS";
this.txtImp00146N._DescripcionError = "";
this.txtImp00146N._DescripcionOpcional = null;
this.txtImp00146N._EditMode = false;
this.txtImp00146N._ErrorValidation = false;
this.txtImp00146N._EsOpcionalConfigUser = false;
this.txtImp00146N._PermitirConfigUser = true;
this.txtImp00146N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00146N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00146N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00146N._ReadOnly = false;
this.txtImp00146N._SelectOnEntry = false;
this.txtImp00146N._Tooltip = "";
this.txtImp00146N._UsuarioPermiteConfigUser = false;
this.txtImp00146N.DecimalPlaces = 2;
this.txtImp00146N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00146N.Location = new System.Drawing.Point(337, 232);
this.txtImp00146N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00146N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00146N.Name = "txtImp00146N";
this.txtImp00146N.Size = new System.Drawing.Size(118, 24);
this.txtImp00146N.TabIndex = 25;
this.txtImp00146N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00146N.ThousandsSeparator = true;
this.txtImp00146N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00146N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00146._CanChangeStyle = false;
this.txt00146._DescripcionError = "";
this.txt00146._DescripcionOpcional = null;
this.txt00146._EditMode = false;
this.txt00146._ErrorValidation = false;
this.txt00146._EsOpcionalConfigUser = false;
this.txt00146._NoMostrarTecladoTactil = false;
this.txt00146._PasswordChar = '\0';
this.txt00146._PermitirConfigUser = true;
this.txt00146._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00146._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00146._SoloNumeros = false;
this.txt00146._Tactil_Teclat_Numeric = false;
this.txt00146._Tooltip = "";
this.txt00146._UsuarioPermiteConfigUser = false;
this.txt00146.Enabled = false;
this.txt00146.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00146.Location = new System.Drawing.Point(266, 232);
this.txt00146.Name = "txt00146";
this.txt00146.ReadOnly = true;
this.txt00146.Size = new System.Drawing.Size(57, 24);
this.txt00146.TabIndex = 545;
this.txt00146.Text = "00146";
this.txtImp00191N._DescripcionError = "";
this.txtImp00191N._DescripcionOpcional = null;
this.txtImp00191N._EditMode = false;
this.txtImp00191N._ErrorValidation = false;
this.txtImp00191N._EsOpcionalConfigUser = false;
this.txtImp00191N._PermitirConfigUser = true;
this.txtImp00191N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00191N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00191N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00191N._ReadOnly = false;
this.txtImp00191N._SelectOnEntry = false;
this.txtImp00191N._Tooltip = "";
this.txtImp00191N._UsuarioPermiteConfigUser = false;
this.txtImp00191N.DecimalPlaces = 2;
this.txtImp00191N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00191N.Location = new System.Drawing.Point(335, 341);
this.txtImp00191N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00191N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00191N.Name = "txtImp00191N";
this.txtImp00191N.Size = new System.Drawing.Size(118, 24);
this.txtImp00191N.TabIndex = 45;
this.txtImp00191N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00191N.ThousandsSeparator = true;
this.txtImp00191N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00191N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.ewlabel49._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel49.AutoSize = true;
this.ewlabel49.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel49.Location = new System.Drawing.Point(34, 235);
this.ewlabel49.Name = "ewlabel49";
this.ewlabel49.Size = new System.Drawing.Size(181, 17);
this.ewlabel49.TabIndex = 590;
this.ewlabel49.Text = "De ciclo corto de producción:";
this.ewtextbox7._CanChangeStyle = false;
this.ewtextbox7._DescripcionError = "";
this.ewtextbox7._DescripcionOpcional = null;
this.ewtextbox7._EditMode = false;
this.ewtextbox7._ErrorValidation = false;
this.ewtextbox7._EsOpcionalConfigUser = false;
this.ewtextbox7._NoMostrarTecladoTactil = false;
this.ewtextbox7._PasswordChar = '\0';
this.ewtextbox7._PermitirConfigUser = true;
this.ewtextbox7._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.ewtextbox7._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.ewtextbox7._SoloNumeros = false;
this.ewtextbox7._Tactil_Teclat_Numeric = false;
this.ewtextbox7._Tooltip = "";
this.ewtextbox7._UsuarioPermiteConfigUser = false;
this.ewtextbox7.Enabled = false;
this.ewtextbox7.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewtextbox7.Location = new System.Drawing.Point(265, 341);
this.ewtextbox7.Name = "ewtextbox7";
this.ewtextbox7.ReadOnly = true;
this.ewtextbox7.Size = new System.Drawing.Size(57, 24);
this.ewtextbox7.TabIndex = 553;
this.ewtextbox7.Text = "00191";
this.ewlabel3N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel3N.AutoSize = true;
this.ewlabel3N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel3N.ForeColor = System.Drawing.SystemColors.ControlDark;
this.ewlabel3N.Location = new System.Drawing.Point(24, 344);
this.ewlabel3N.Name = "ewlabel3N";
this.ewlabel3N.Size = new System.Drawing.Size(60, 17);
this.ewlabel3N.TabIndex = 596;
this.ewlabel3N.Text = "Reservas";
this.txtImp00145N._DescripcionError = "";
this.txtImp00145N._DescripcionOpcional = null;
this.txtImp00145N._EditMode = false;
this.txtImp00145N._ErrorValidation = false;
this.txtImp00145N._EsOpcionalConfigUser = false;
this.txtImp00145N._PermitirConfigUser = true;
this.txtImp00145N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00145N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00145N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00145N._ReadOnly = false;
this.txtImp00145N._SelectOnEntry = false;
this.txtImp00145N._Tooltip = "";
this.txtImp00145N._UsuarioPermiteConfigUser = false;
this.txtImp00145N.DecimalPlaces = 2;
this.txtImp00145N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00145N.Location = new System.Drawing.Point(337, 202);
this.txtImp00145N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00145N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00145N.Name = "txtImp00145N";
this.txtImp00145N.Size = new System.Drawing.Size(118, 24);
this.txtImp00145N.TabIndex = 20;
this.txtImp00145N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00145N.ThousandsSeparator = true;
this.txtImp00145N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00145N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00145._CanChangeStyle = false;
this.txt00145._DescripcionError = "";
this.txt00145._DescripcionOpcional = null;
this.txt00145._EditMode = false;
this.txt00145._ErrorValidation = false;
this.txt00145._EsOpcionalConfigUser = false;
this.txt00145._NoMostrarTecladoTactil = false;
this.txt00145._PasswordChar = '\0';
this.txt00145._PermitirConfigUser = true;
this.txt00145._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00145._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00145._SoloNumeros = false;
this.txt00145._Tactil_Teclat_Numeric = false;
this.txt00145._Tooltip = "";
this.txt00145._UsuarioPermiteConfigUser = false;
this.txt00145.Enabled = false;
this.txt00145.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00145.Location = new System.Drawing.Point(266, 202);
this.txt00145.Name = "txt00145";
this.txt00145.ReadOnly = true;
this.txt00145.Size = new System.Drawing.Size(57, 24);
this.txt00145.TabIndex = 543;
this.txt00145.Text = "00145";
this.ewlabel61._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel61.AutoSize = true;
this.ewlabel61.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel61.Location = new System.Drawing.Point(34, 205);
this.ewlabel61.Name = "ewlabel61";
this.ewlabel61.Size = new System.Drawing.Size(181, 17);
this.ewlabel61.TabIndex = 589;
this.ewlabel61.Text = "De ciclo largo de producción:";
this.txtImp00144N._DescripcionError = "";
this.txtImp00144N._DescripcionOpcional = null;
this.txtImp00144N._EditMode = false;
this.txtImp00144N._ErrorValidation = false;
this.txtImp00144N._EsOpcionalConfigUser = false;
this.txtImp00144N._PermitirConfigUser = true;
this.txtImp00144N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00144N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00144N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00144N._ReadOnly = false;
this.txtImp00144N._SelectOnEntry = false;
this.txtImp00144N._Tooltip = "";
this.txtImp00144N._UsuarioPermiteConfigUser = false;
this.txtImp00144N.DecimalPlaces = 2;
this.txtImp00144N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00144N.Location = new System.Drawing.Point(337, 172);
this.txtImp00144N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00144N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00144N.Name = "txtImp00144N";
this.txtImp00144N.Size = new System.Drawing.Size(118, 24);
this.txtImp00144N.TabIndex = 15;
this.txtImp00144N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00144N.ThousandsSeparator = true;
this.txtImp00144N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00144N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00144._CanChangeStyle = false;
this.txt00144._DescripcionError = "";
this.txt00144._DescripcionOpcional = null;
this.txt00144._EditMode = false;
this.txt00144._ErrorValidation = false;
this.txt00144._EsOpcionalConfigUser = false;
this.txt00144._NoMostrarTecladoTactil = false;
this.txt00144._PasswordChar = '\0';
this.txt00144._PermitirConfigUser = true;
this.txt00144._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00144._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00144._SoloNumeros = false;
this.txt00144._Tactil_Teclat_Numeric = false;
this.txt00144._Tooltip = "";
this.txt00144._UsuarioPermiteConfigUser = false;
this.txt00144.Enabled = false;
this.txt00144.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00144.Location = new System.Drawing.Point(266, 172);
this.txt00144.Name = "txt00144";
this.txt00144.ReadOnly = true;
this.txt00144.Size = new System.Drawing.Size(57, 24);
this.txt00144.TabIndex = 541;
this.txt00144.Text = "00144";
this.ewlabel2N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel2N.AutoSize = true;
this.ewlabel2N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel2N.ForeColor = System.Drawing.SystemColors.ControlDark;
this.ewlabel2N.Location = new System.Drawing.Point(25, 175);
this.ewlabel2N.Name = "ewlabel2N";
this.ewlabel2N.Size = new System.Drawing.Size(155, 17);
this.ewlabel2N.TabIndex = 588;
this.ewlabel2N.Text = "Productos en terminados";
this.ewlabel67._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel67.AutoSize = true;
this.ewlabel67.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel67.Location = new System.Drawing.Point(488, 145);
this.ewlabel67.Name = "ewlabel67";
this.ewlabel67.Size = new System.Drawing.Size(359, 17);
this.ewlabel67.TabIndex = 605;
this.ewlabel67.Text = "Clientes por ventas y prestaciones de servicio a corto plazo:";
this.txtImp00152N._DescripcionError = "";
this.txtImp00152N._DescripcionOpcional = null;
this.txtImp00152N._EditMode = false;
this.txtImp00152N._ErrorValidation = false;
this.txtImp00152N._EsOpcionalConfigUser = false;
this.txtImp00152N._PermitirConfigUser = true;
this.txtImp00152N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00152N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00152N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00152N._ReadOnly = false;
this.txtImp00152N._SelectOnEntry = false;
this.txtImp00152N._Tooltip = "";
this.txtImp00152N._UsuarioPermiteConfigUser = false;
this.txtImp00152N.DecimalPlaces = 2;
this.txtImp00152N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00152N.Location = new System.Drawing.Point(941, 145);
this.txtImp00152N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00152N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00152N.Name = "txtImp00152N";
this.txtImp00152N.Size = new System.Drawing.Size(118, 24);
this.txtImp00152N.TabIndex = 40;
this.txtImp00152N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00152N.ThousandsSeparator = true;
this.txtImp00152N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00152N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.ewtextbox8._CanChangeStyle = false;
this.ewtextbox8._DescripcionError = "";
this.ewtextbox8._DescripcionOpcional = null;
this.ewtextbox8._EditMode = false;
this.ewtextbox8._ErrorValidation = false;
this.ewtextbox8._EsOpcionalConfigUser = false;
this.ewtextbox8._NoMostrarTecladoTactil = false;
this.ewtextbox8._PasswordChar = '\0';
this.ewtextbox8._PermitirConfigUser = true;
this.ewtextbox8._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.ewtextbox8._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.ewtextbox8._SoloNumeros = false;
this.ewtextbox8._Tactil_Teclat_Numeric = false;
this.ewtextbox8._Tooltip = "";
this.ewtextbox8._UsuarioPermiteConfigUser = false;
this.ewtextbox8.Enabled = false;
this.ewtextbox8.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewtextbox8.Location = new System.Drawing.Point(870, 145);
this.ewtextbox8.Name = "ewtextbox8";
this.ewtextbox8.ReadOnly = true;
this.ewtextbox8.Size = new System.Drawing.Size(57, 24);
this.ewtextbox8.TabIndex = 565;
this.ewtextbox8.Text = "00152";
this.txtImp00143N._DescripcionError = "";
this.txtImp00143N._DescripcionOpcional = null;
this.txtImp00143N._EditMode = false;
this.txtImp00143N._ErrorValidation = false;
this.txtImp00143N._EsOpcionalConfigUser = false;
this.txtImp00143N._PermitirConfigUser = true;
this.txtImp00143N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00143N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00143N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00143N._ReadOnly = false;
this.txtImp00143N._SelectOnEntry = false;
this.txtImp00143N._Tooltip = "";
this.txtImp00143N._UsuarioPermiteConfigUser = false;
this.txtImp00143N.DecimalPlaces = 2;
this.txtImp00143N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00143N.Location = new System.Drawing.Point(336, 142);
this.txtImp00143N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00143N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00143N.Name = "txtImp00143N";
this.txtImp00143N.Size = new System.Drawing.Size(118, 24);
this.txtImp00143N.TabIndex = 10;
this.txtImp00143N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00143N.ThousandsSeparator = true;
this.txtImp00143N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00143N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00143._CanChangeStyle = false;
this.txt00143._DescripcionError = "";
this.txt00143._DescripcionOpcional = null;
this.txt00143._EditMode = false;
this.txt00143._ErrorValidation = false;
this.txt00143._EsOpcionalConfigUser = false;
this.txt00143._NoMostrarTecladoTactil = false;
this.txt00143._PasswordChar = '\0';
this.txt00143._PermitirConfigUser = true;
this.txt00143._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00143._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00143._SoloNumeros = false;
this.txt00143._Tactil_Teclat_Numeric = false;
this.txt00143._Tooltip = "";
this.txt00143._UsuarioPermiteConfigUser = false;
this.txt00143.Enabled = false;
this.txt00143.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00143.Location = new System.Drawing.Point(265, 142);
this.txt00143.Name = "txt00143";
this.txt00143.ReadOnly = true;
this.txt00143.Size = new System.Drawing.Size(57, 24);
this.txt00143.TabIndex = 537;
this.txt00143.Text = "00143";
this.ewlabel73._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel73.AutoSize = true;
this.ewlabel73.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel73.Location = new System.Drawing.Point(34, 145);
this.ewlabel73.Name = "ewlabel73";
this.ewlabel73.Size = new System.Drawing.Size(181, 17);
this.ewlabel73.TabIndex = 587;
this.ewlabel73.Text = "De ciclo corto de producción:";
this.ewlabel76._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel76.AutoSize = true;
this.ewlabel76.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel76.Location = new System.Drawing.Point(488, 115);
this.ewlabel76.Name = "ewlabel76";
this.ewlabel76.Size = new System.Drawing.Size(365, 17);
this.ewlabel76.TabIndex = 604;
this.ewlabel76.Text = "Clientes por ventas y prestaciones de servicios a largo plazo:";
this.txtImp00151N._DescripcionError = "";
this.txtImp00151N._DescripcionOpcional = null;
this.txtImp00151N._EditMode = false;
this.txtImp00151N._ErrorValidation = false;
this.txtImp00151N._EsOpcionalConfigUser = false;
this.txtImp00151N._PermitirConfigUser = true;
this.txtImp00151N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00151N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00151N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00151N._ReadOnly = false;
this.txtImp00151N._SelectOnEntry = false;
this.txtImp00151N._Tooltip = "";
this.txtImp00151N._UsuarioPermiteConfigUser = false;
this.txtImp00151N.DecimalPlaces = 2;
this.txtImp00151N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00151N.Location = new System.Drawing.Point(941, 115);
this.txtImp00151N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00151N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00151N.Name = "txtImp00151N";
this.txtImp00151N.Size = new System.Drawing.Size(118, 24);
this.txtImp00151N.TabIndex = 35;
this.txtImp00151N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00151N.ThousandsSeparator = true;
this.txtImp00151N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00151N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.ewtextbox9._CanChangeStyle = false;
this.ewtextbox9._DescripcionError = "";
this.ewtextbox9._DescripcionOpcional = null;
this.ewtextbox9._EditMode = false;
this.ewtextbox9._ErrorValidation = false;
this.ewtextbox9._EsOpcionalConfigUser = false;
this.ewtextbox9._NoMostrarTecladoTactil = false;
this.ewtextbox9._PasswordChar = '\0';
this.ewtextbox9._PermitirConfigUser = true;
this.ewtextbox9._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.ewtextbox9._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.ewtextbox9._SoloNumeros = false;
this.ewtextbox9._Tactil_Teclat_Numeric = false;
this.ewtextbox9._Tooltip = "";
this.ewtextbox9._UsuarioPermiteConfigUser = false;
this.ewtextbox9.Enabled = false;
this.ewtextbox9.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewtextbox9.Location = new System.Drawing.Point(870, 115);
this.ewtextbox9.Name = "ewtextbox9";
this.ewtextbox9.ReadOnly = true;
this.ewtextbox9.Size = new System.Drawing.Size(57, 24);
this.ewtextbox9.TabIndex = 563;
this.ewtextbox9.Text = "00151";
this.txtImp00142N._DescripcionError = "";
this.txtImp00142N._DescripcionOpcional = null;
this.txtImp00142N._EditMode = false;
this.txtImp00142N._ErrorValidation = false;
this.txtImp00142N._EsOpcionalConfigUser = false;
this.txtImp00142N._PermitirConfigUser = true;
this.txtImp00142N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00142N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00142N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00142N._ReadOnly = false;
this.txtImp00142N._SelectOnEntry = false;
this.txtImp00142N._Tooltip = "";
this.txtImp00142N._UsuarioPermiteConfigUser = false;
this.txtImp00142N.DecimalPlaces = 2;
this.txtImp00142N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00142N.Location = new System.Drawing.Point(336, 112);
this.txtImp00142N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00142N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00142N.Name = "txtImp00142N";
this.txtImp00142N.Size = new System.Drawing.Size(118, 24);
this.txtImp00142N.TabIndex = 5;
this.txtImp00142N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00142N.ThousandsSeparator = true;
this.txtImp00142N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00142N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00142._CanChangeStyle = false;
this.txt00142._DescripcionError = "";
this.txt00142._DescripcionOpcional = null;
this.txt00142._EditMode = false;
this.txt00142._ErrorValidation = false;
this.txt00142._EsOpcionalConfigUser = false;
this.txt00142._NoMostrarTecladoTactil = false;
this.txt00142._PasswordChar = '\0';
this.txt00142._PermitirConfigUser = true;
this.txt00142._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00142._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00142._SoloNumeros = false;
this.txt00142._Tactil_Teclat_Numeric = false;
this.txt00142._Tooltip = "";
this.txt00142._UsuarioPermiteConfigUser = false;
this.txt00142.Enabled = false;
this.txt00142.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txt00142.Location = new System.Drawing.Point(265, 112);
this.txt00142.Name = "txt00142";
this.txt00142.ReadOnly = true;
this.txt00142.Size = new System.Drawing.Size(57, 24);
this.txt00142.TabIndex = 535;
this.txt00142.Text = "00142";
this.ewlabel77._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel77.AutoSize = true;
this.ewlabel77.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel77.Location = new System.Drawing.Point(34, 115);
this.ewlabel77.Name = "ewlabel77";
this.ewlabel77.Size = new System.Drawing.Size(181, 17);
this.ewlabel77.TabIndex = 586;
this.ewlabel77.Text = "De ciclo largo de producción:";
this.ewlabel4N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel4N.AutoSize = true;
this.ewlabel4N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel4N.ForeColor = System.Drawing.SystemColors.ControlDark;
this.ewlabel4N.Location = new System.Drawing.Point(472, 85);
this.ewlabel4N.Name = "ewlabel4N";
this.ewlabel4N.Size = new System.Drawing.Size(274, 17);
this.ewlabel4N.TabIndex = 603;
this.ewlabel4N.Text = "Clientes por ventas y prestaciones de servicio";
this.ewlabel87._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel87.AutoSize = true;
this.ewlabel87.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel87.Location = new System.Drawing.Point(955, 57);
this.ewlabel87.Name = "ewlabel87";
this.ewlabel87.Size = new System.Drawing.Size(54, 17);
this.ewlabel87.TabIndex = 540;
this.ewlabel87.Text = "Importe";
this.ewlabel88._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel88.AutoSize = true;
this.ewlabel88.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel88.Location = new System.Drawing.Point(871, 57);
this.ewlabel88.Name = "ewlabel88";
this.ewlabel88.Size = new System.Drawing.Size(59, 17);
this.ewlabel88.TabIndex = 538;
this.ewlabel88.Text = "Casilla IS";
this.ewlabel89._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel89.AutoSize = true;
this.ewlabel89.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel89.Location = new System.Drawing.Point(347, 57);
this.ewlabel89.Name = "ewlabel89";
this.ewlabel89.Size = new System.Drawing.Size(54, 17);
this.ewlabel89.TabIndex = 601;
this.ewlabel89.Text = "Importe";
this.ewlabel94._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
this.ewlabel94.AutoSize = true;
this.ewlabel94.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewlabel94.Location = new System.Drawing.Point(263, 57);
this.ewlabel94.Name = "ewlabel94";
this.ewlabel94.Size = new System.Drawing.Size(59, 17);
this.ewlabel94.TabIndex = 600;
this.ewlabel94.Text = "Casilla IS";
this.txtImp00150N._DescripcionError = "";
this.txtImp00150N._DescripcionOpcional = null;
this.txtImp00150N._EditMode = false;
this.txtImp00150N._ErrorValidation = false;
this.txtImp00150N._EsOpcionalConfigUser = false;
this.txtImp00150N._PermitirConfigUser = true;
this.txtImp00150N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00150N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00150N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00150N._ReadOnly = false;
this.txtImp00150N._SelectOnEntry = false;
this.txtImp00150N._Tooltip = "";
this.txtImp00150N._UsuarioPermiteConfigUser = false;
this.txtImp00150N.DecimalPlaces = 2;
this.txtImp00150N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00150N.Location = new System.Drawing.Point(941, 85);
this.txtImp00150N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00150N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00150N.Name = "txtImp00150N";
this.txtImp00150N.Size = new System.Drawing.Size(118, 24);
this.txtImp00150N.TabIndex = 30;
this.txtImp00150N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00150N.ThousandsSeparator = true;
this.txtImp00150N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00150N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.ewtextbox10._CanChangeStyle = false;
this.ewtextbox10._DescripcionError = "";
this.ewtextbox10._DescripcionOpcional = null;
this.ewtextbox10._EditMode = false;
this.ewtextbox10._ErrorValidation = false;
this.ewtextbox10._EsOpcionalConfigUser = false;
this.ewtextbox10._NoMostrarTecladoTactil = false;
this.ewtextbox10._PasswordChar = '\0';
this.ewtextbox10._PermitirConfigUser = true;
this.ewtextbox10._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.ewtextbox10._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.ewtextbox10._SoloNumeros = false;
this.ewtextbox10._Tactil_Teclat_Numeric = false;
this.ewtextbox10._Tooltip = "";
this.ewtextbox10._UsuarioPermiteConfigUser = false;
this.ewtextbox10.Enabled = false;
this.ewtextbox10.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.ewtextbox10.Location = new System.Drawing.Point(870, 85);
this.ewtextbox10.Name = "ewtextbox10";
this.ewtextbox10.ReadOnly = true;
this.ewtextbox10.Size = new System.Drawing.Size(57, 24);
this.ewtextbox10.TabIndex = 561;
this.ewtextbox10.Text = "00150";
this.txtImp00141N._DescripcionError = "";
this.txtImp00141N._DescripcionOpcional = null;
this.txtImp00141N._EditMode = false;
this.txtImp00141N._ErrorValidation = false;
this.txtImp00141N._EsOpcionalConfigUser = false;
this.txtImp00141N._PermitirConfigUser = true;
this.txtImp00141N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
this.txtImp00141N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtImp00141N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
this.txtImp00141N._ReadOnly = false;
this.txtImp00141N._SelectOnEntry = false;
this.txtImp00141N._Tooltip = "";
this.txtImp00141N._UsuarioPermiteConfigUser = false;
this.txtImp00141N.DecimalPlaces = 2;
this.txtImp00141N.Font = new System.Drawing.Font("Segoe UI", 9.5f);
this.txtImp00141N.Location = new System.Drawing.Point(336, 82);
this.txtImp00141N.Maximum = new decimal(new int[] {
999999999,
0,
0,
0});
this.txtImp00141N.Minimum = new decimal(new int[] {
999999999,
0,
0,
-2147483648});
this.txtImp00141N.Name = "txtImp00141N";
this.txtImp00141N.Size = new System.Drawing.Size(118, 24);
this.txtImp00141N.TabIndex = 1;
this.txtImp00141N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
this.txtImp00141N.ThousandsSeparator = true;
this.txtImp00141N.Value = new decimal(new int[] {
0,
0,
0,
0});
this.txtImp00141N.Enter += new System.EventHandler(this.numericupdown_Enter);
this.txt00141._CanChangeStyle = false;
this.txt00141._DescripcionError = "";
this.txt00141._DescripcionOpcional = null;
this.txt00141._EditMode = false;
this.txt00141._ErrorValidation = false;
this.txt00141._EsOpcionalConfigUser = false;
this.txt00141._NoMostrarTecladoTactil = false;
this.txt00141._PasswordChar = '\0';
this.txt00141._PermitirConfigUser = true;
this.txt00141._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txt00141._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txt00141._SoloNumeros = false;
        }
    }
}
