/*
 * Sets position, range and style for each amount field, its read-only code box and its labels,
 * then fills one tab page with its controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.sociedad.Visual.UserControls
{
	public partial class AbreviadoYPyme : UserControl
	{
		/// <summary>
		/// Amount fields accept ±999999999 with two decimals; the 003xx fields get no Enter
		/// handler.
		/// </summary>
		private void InitializeComponentPart5()
		{
			((NumericUpDown)this.txtImp00761).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00761).Name = "txtImp00761";
			((Control)this.txtImp00761).Size = new Size(118, 24);
			((Control)this.txtImp00761).TabIndex = 29;
			((UpDownBase)this.txtImp00761).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00761).ThousandsSeparator = true;
			this.txtImp00761.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00761).Enter += this.numericupdown_Enter;
			this.txt00761._CanChangeStyle = false;
			this.txt00761._DescripcionError = "";
			this.txt00761._DescripcionOpcional = null;
			this.txt00761._EditMode = false;
			this.txt00761._ErrorValidation = false;
			this.txt00761._EsOpcionalConfigUser = false;
			this.txt00761._NoMostrarTecladoTactil = false;
			this.txt00761._PasswordChar = '\0';
			this.txt00761._PermitirConfigUser = true;
			this.txt00761._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00761._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00761._SoloNumeros = false;
			this.txt00761._Tactil_Teclat_Numeric = false;
			this.txt00761._Tooltip = "";
			this.txt00761._UsuarioPermiteConfigUser = false;
			((Control)this.txt00761).Enabled = false;
			((Control)this.txt00761).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00761).Location = new Point(363, 127);
			((Control)this.txt00761).Name = "txt00761";
			((TextBoxBase)this.txt00761).ReadOnly = true;
			((Control)this.txt00761).Size = new Size(57, 24);
			((Control)this.txt00761).TabIndex = 158;
			((Control)this.txt00761).Text = "00761";
			this.ewlabel57._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel57).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel57).Location = new Point(71, 132);
			((Control)this.ewlabel57).Name = "ewlabel57";
			((Control)this.ewlabel57).Size = new Size(221, 17);
			((Control)this.ewlabel57).TabIndex = 222;
			((Control)this.ewlabel57).Text = "Variación de existencias:";
			this.ewlabel58._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel58).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel58).Location = new Point(588, 100);
			((Control)this.ewlabel58).Name = "ewlabel58";
			((Control)this.ewlabel58).Size = new Size(115, 17);
			((Control)this.ewlabel58).TabIndex = 221;
			((Control)this.ewlabel58).Text = "Indemnizaciones:";
			this.txtImp00273._DescripcionError = "";
			this.txtImp00273._DescripcionOpcional = null;
			this.txtImp00273._EditMode = false;
			this.txtImp00273._ErrorValidation = false;
			this.txtImp00273._EsOpcionalConfigUser = false;
			this.txtImp00273._PermitirConfigUser = true;
			this.txtImp00273._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00273._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00273._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00273._ReadOnly = false;
			this.txtImp00273._SelectOnEntry = false;
			this.txtImp00273._Tooltip = "";
			this.txtImp00273._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00273).DecimalPlaces = 2;
			((Control)this.txtImp00273).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00273).Location = new Point(1012, 97);
			((NumericUpDown)this.txtImp00273).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00273).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00273).Name = "txtImp00273";
			((Control)this.txtImp00273).Size = new Size(118, 24);
			((Control)this.txtImp00273).TabIndex = 42;
			((UpDownBase)this.txtImp00273).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00273).ThousandsSeparator = true;
			this.txtImp00273.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00273).Enter += this.numericupdown_Enter;
			this.txt00273._CanChangeStyle = false;
			this.txt00273._DescripcionError = "";
			this.txt00273._DescripcionOpcional = null;
			this.txt00273._EditMode = false;
			this.txt00273._ErrorValidation = false;
			this.txt00273._EsOpcionalConfigUser = false;
			this.txt00273._NoMostrarTecladoTactil = false;
			this.txt00273._PasswordChar = '\0';
			this.txt00273._PermitirConfigUser = true;
			this.txt00273._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00273._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00273._SoloNumeros = false;
			this.txt00273._Tactil_Teclat_Numeric = false;
			this.txt00273._Tooltip = "";
			this.txt00273._UsuarioPermiteConfigUser = false;
			((Control)this.txt00273).Enabled = false;
			((Control)this.txt00273).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00273).Location = new Point(947, 97);
			((Control)this.txt00273).Name = "txt00273";
			((TextBoxBase)this.txt00273).ReadOnly = true;
			((Control)this.txt00273).Size = new Size(57, 24);
			((Control)this.txt00273).TabIndex = 184;
			((Control)this.txt00273).Text = "00273";
			this.txtImp00760._DescripcionError = "";
			this.txtImp00760._DescripcionOpcional = null;
			this.txtImp00760._EditMode = false;
			this.txtImp00760._ErrorValidation = false;
			this.txtImp00760._EsOpcionalConfigUser = false;
			this.txtImp00760._PermitirConfigUser = true;
			this.txtImp00760._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00760._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00760._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00760._ReadOnly = false;
			this.txtImp00760._SelectOnEntry = false;
			this.txtImp00760._Tooltip = "";
			this.txtImp00760._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00760).DecimalPlaces = 2;
			((Control)this.txtImp00760).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00760).Location = new Point(428, 97);
			((NumericUpDown)this.txtImp00760).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00760).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00760).Name = "txtImp00760";
			((Control)this.txtImp00760).Size = new Size(118, 24);
			((Control)this.txtImp00760).TabIndex = 28;
			((UpDownBase)this.txtImp00760).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00760).ThousandsSeparator = true;
			this.txtImp00760.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00760).Enter += this.numericupdown_Enter;
			this.txt00760._CanChangeStyle = false;
			this.txt00760._DescripcionError = "";
			this.txt00760._DescripcionOpcional = null;
			this.txt00760._EditMode = false;
			this.txt00760._ErrorValidation = false;
			this.txt00760._EsOpcionalConfigUser = false;
			this.txt00760._NoMostrarTecladoTactil = false;
			this.txt00760._PasswordChar = '\0';
			this.txt00760._PermitirConfigUser = true;
			this.txt00760._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00760._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00760._SoloNumeros = false;
			this.txt00760._Tactil_Teclat_Numeric = false;
			this.txt00760._Tooltip = "";
			this.txt00760._UsuarioPermiteConfigUser = false;
			((Control)this.txt00760).Enabled = false;
			((Control)this.txt00760).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00760).Location = new Point(363, 97);
			((Control)this.txt00760).Name = "txt00760";
			((TextBoxBase)this.txt00760).ReadOnly = true;
			((Control)this.txt00760).Size = new Size(57, 24);
			((Control)this.txt00760).TabIndex = 156;
			((Control)this.txt00760).Text = "00760";
			this.ewlabel59._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel59).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel59).Location = new Point(71, 99);
			((Control)this.ewlabel59).Name = "ewlabel59";
			((Control)this.ewlabel59).Size = new Size(157, 17);
			((Control)this.ewlabel59).TabIndex = 220;
			((Control)this.ewlabel59).Text = "Compra de mercaderías:";
			this.ewlabel60._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel60).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel60).Location = new Point(588, 70);
			((Control)this.ewlabel60).Name = "ewlabel60";
			((Control)this.ewlabel60).Size = new Size(211, 17);
			((Control)this.ewlabel60).TabIndex = 219;
			((Control)this.ewlabel60).Text = "Sueldos, salarios y acumulados:";
			this.txtImp00271._DescripcionError = "";
			this.txtImp00271._DescripcionOpcional = null;
			this.txtImp00271._EditMode = false;
			this.txtImp00271._ErrorValidation = false;
			this.txtImp00271._EsOpcionalConfigUser = false;
			this.txtImp00271._PermitirConfigUser = true;
			this.txtImp00271._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00271._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00271._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00271._ReadOnly = false;
			this.txtImp00271._SelectOnEntry = false;
			this.txtImp00271._Tooltip = "";
			this.txtImp00271._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00271).DecimalPlaces = 2;
			((Control)this.txtImp00271).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00271).Location = new Point(1012, 67);
			((NumericUpDown)this.txtImp00271).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00271).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00271).Name = "txtImp00271";
			((Control)this.txtImp00271).Size = new Size(118, 24);
			((Control)this.txtImp00271).TabIndex = 41;
			((UpDownBase)this.txtImp00271).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00271).ThousandsSeparator = true;
			this.txtImp00271.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00271).Enter += this.numericupdown_Enter;
			this.txt00271._CanChangeStyle = false;
			this.txt00271._DescripcionError = "";
			this.txt00271._DescripcionOpcional = null;
			this.txt00271._EditMode = false;
			this.txt00271._ErrorValidation = false;
			this.txt00271._EsOpcionalConfigUser = false;
			this.txt00271._NoMostrarTecladoTactil = false;
			this.txt00271._PasswordChar = '\0';
			this.txt00271._PermitirConfigUser = true;
			this.txt00271._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00271._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00271._SoloNumeros = false;
			this.txt00271._Tactil_Teclat_Numeric = false;
			this.txt00271._Tooltip = "";
			this.txt00271._UsuarioPermiteConfigUser = false;
			((Control)this.txt00271).Enabled = false;
			((Control)this.txt00271).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00271).Location = new Point(947, 67);
			((Control)this.txt00271).Name = "txt00271";
			((TextBoxBase)this.txt00271).ReadOnly = true;
			((Control)this.txt00271).Size = new Size(57, 24);
			((Control)this.txt00271).TabIndex = 182;
			((Control)this.txt00271).Text = "00271";
			this.txtImp00261._DescripcionError = "";
			this.txtImp00261._DescripcionOpcional = null;
			this.txtImp00261._EditMode = false;
			this.txtImp00261._ErrorValidation = false;
			this.txtImp00261._EsOpcionalConfigUser = false;
			this.txtImp00261._PermitirConfigUser = true;
			this.txtImp00261._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00261._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00261._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00261._ReadOnly = false;
			this.txtImp00261._SelectOnEntry = false;
			this.txtImp00261._Tooltip = "";
			this.txtImp00261._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00261).DecimalPlaces = 2;
			((Control)this.txtImp00261).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00261).Location = new Point(428, 67);
			((NumericUpDown)this.txtImp00261).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00261).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00261).Name = "txtImp00261";
			((Control)this.txtImp00261).Size = new Size(118, 24);
			((Control)this.txtImp00261).TabIndex = 27;
			((UpDownBase)this.txtImp00261).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00261).ThousandsSeparator = true;
			this.txtImp00261.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00261).Enter += this.numericupdown_Enter;
			this.txt00261._CanChangeStyle = false;
			this.txt00261._DescripcionError = "";
			this.txt00261._DescripcionOpcional = null;
			this.txt00261._EditMode = false;
			this.txt00261._ErrorValidation = false;
			this.txt00261._EsOpcionalConfigUser = false;
			this.txt00261._NoMostrarTecladoTactil = false;
			this.txt00261._PasswordChar = '\0';
			this.txt00261._PermitirConfigUser = true;
			this.txt00261._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00261._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00261._SoloNumeros = false;
			this.txt00261._Tactil_Teclat_Numeric = false;
			this.txt00261._Tooltip = "";
			this.txt00261._UsuarioPermiteConfigUser = false;
			((Control)this.txt00261).Enabled = false;
			((Control)this.txt00261).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00261).Location = new Point(363, 67);
			((Control)this.txt00261).Name = "txt00261";
			((TextBoxBase)this.txt00261).ReadOnly = true;
			((Control)this.txt00261).Size = new Size(57, 24);
			((Control)this.txt00261).TabIndex = 154;
			((Control)this.txt00261).Text = "00261";
			this.ewParent10._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent10).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent10).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent10).Location = new Point(48, 69);
			((Control)this.ewParent10).Name = "ewParent10";
			((Control)this.ewParent10).Size = new Size(173, 17);
			((Control)this.ewParent10).TabIndex = 218;
			((Control)this.ewParent10).Text = "Consumo de mercancias";
			this.ewParent16._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent16).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent16).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent16).Location = new Point(561, 40);
			((Control)this.ewParent16).Name = "ewParent16";
			((Control)this.ewParent16).Size = new Size(142, 17);
			((Control)this.ewParent16).TabIndex = 217;
			((Control)this.ewParent16).Text = "Gastos de personal";
			((Control)this.ewParent16).UseWaitCursor = true;
			this.ewlabel63._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel63).AutoSize = true;
			((Control)this.ewlabel63).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel63).Location = new Point(1034, 16);
			((Control)this.ewlabel63).Name = "ewlabel63";
			((Control)this.ewlabel63).Size = new Size(54, 17);
			((Control)this.ewlabel63).TabIndex = 216;
			((Control)this.ewlabel63).Text = "Importe";
			this.ewlabel64._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel64).AutoSize = true;
			((Control)this.ewlabel64).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel64).Location = new Point(950, 16);
			((Control)this.ewlabel64).Name = "ewlabel64";
			((Control)this.ewlabel64).Size = new Size(59, 17);
			((Control)this.ewlabel64).TabIndex = 215;
			((Control)this.ewlabel64).Text = "Casilla IS";
			this.ewlabel65._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel65).AutoSize = true;
			((Control)this.ewlabel65).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel65).Location = new Point(444, 12);
			((Control)this.ewlabel65).Name = "ewlabel65";
			((Control)this.ewlabel65).Size = new Size(54, 17);
			((Control)this.ewlabel65).TabIndex = 214;
			((Control)this.ewlabel65).Text = "Importe";
			this.ewlabel66._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel66).AutoSize = true;
			((Control)this.ewlabel66).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel66).Location = new Point(360, 12);
			((Control)this.ewlabel66).Name = "ewlabel66";
			((Control)this.ewlabel66).Size = new Size(59, 17);
			((Control)this.ewlabel66).TabIndex = 213;
			((Control)this.ewlabel66).Text = "Casilla IS";
			this.txtImp00270._DescripcionError = "";
			this.txtImp00270._DescripcionOpcional = null;
			this.txtImp00270._EditMode = false;
			this.txtImp00270._ErrorValidation = false;
			this.txtImp00270._EsOpcionalConfigUser = false;
			this.txtImp00270._PermitirConfigUser = true;
			this.txtImp00270._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00270._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00270._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00270._ReadOnly = false;
			this.txtImp00270._SelectOnEntry = false;
			this.txtImp00270._Tooltip = "";
			this.txtImp00270._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00270).DecimalPlaces = 2;
			((Control)this.txtImp00270).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00270).Location = new Point(1012, 37);
			((NumericUpDown)this.txtImp00270).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00270).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00270).Name = "txtImp00270";
			((Control)this.txtImp00270).Size = new Size(118, 24);
			((Control)this.txtImp00270).TabIndex = 40;
			((UpDownBase)this.txtImp00270).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00270).ThousandsSeparator = true;
			this.txtImp00270.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00270).Enter += this.numericupdown_Enter;
			this.txt00270._CanChangeStyle = false;
			this.txt00270._DescripcionError = "";
			this.txt00270._DescripcionOpcional = null;
			this.txt00270._EditMode = false;
			this.txt00270._ErrorValidation = false;
			this.txt00270._EsOpcionalConfigUser = false;
			this.txt00270._NoMostrarTecladoTactil = false;
			this.txt00270._PasswordChar = '\0';
			this.txt00270._PermitirConfigUser = true;
			this.txt00270._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00270._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00270._SoloNumeros = false;
			this.txt00270._Tactil_Teclat_Numeric = false;
			this.txt00270._Tooltip = "";
			this.txt00270._UsuarioPermiteConfigUser = false;
			((Control)this.txt00270).Enabled = false;
			((Control)this.txt00270).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00270).Location = new Point(947, 37);
			((Control)this.txt00270).Name = "txt00270";
			((TextBoxBase)this.txt00270).ReadOnly = true;
			((Control)this.txt00270).Size = new Size(57, 24);
			((Control)this.txt00270).TabIndex = 180;
			((Control)this.txt00270).Text = "00270";
			this.txtImp00260._DescripcionError = "";
			this.txtImp00260._DescripcionOpcional = null;
			this.txtImp00260._EditMode = false;
			this.txtImp00260._ErrorValidation = false;
			this.txtImp00260._EsOpcionalConfigUser = false;
			this.txtImp00260._PermitirConfigUser = true;
			this.txtImp00260._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00260._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00260._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00260._ReadOnly = false;
			this.txtImp00260._SelectOnEntry = false;
			this.txtImp00260._Tooltip = "";
			this.txtImp00260._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00260).DecimalPlaces = 2;
			((Control)this.txtImp00260).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00260).Location = new Point(428, 37);
			((NumericUpDown)this.txtImp00260).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00260).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00260).Name = "txtImp00260";
			((Control)this.txtImp00260).Size = new Size(118, 24);
			((Control)this.txtImp00260).TabIndex = 26;
			((UpDownBase)this.txtImp00260).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00260).ThousandsSeparator = true;
			this.txtImp00260.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			((Control)this.txtImp00260).Enter += this.numericupdown_Enter;
			this.txt00260._CanChangeStyle = false;
			this.txt00260._DescripcionError = "";
			this.txt00260._DescripcionOpcional = null;
			this.txt00260._EditMode = false;
			this.txt00260._ErrorValidation = false;
			this.txt00260._EsOpcionalConfigUser = false;
			this.txt00260._NoMostrarTecladoTactil = false;
			this.txt00260._PasswordChar = '\0';
			this.txt00260._PermitirConfigUser = true;
			this.txt00260._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00260._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00260._SoloNumeros = false;
			this.txt00260._Tactil_Teclat_Numeric = false;
			this.txt00260._Tooltip = "";
			this.txt00260._UsuarioPermiteConfigUser = false;
			((Control)this.txt00260).Enabled = false;
			((Control)this.txt00260).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00260).Location = new Point(363, 37);
			((Control)this.txt00260).Name = "txt00260";
			((TextBoxBase)this.txt00260).ReadOnly = true;
			((Control)this.txt00260).Size = new Size(57, 24);
			((Control)this.txt00260).TabIndex = 152;
			((Control)this.txt00260).Text = "00260";
			this.ewParent9._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent9).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent9).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent9).Location = new Point(23, 39);
			((Control)this.ewParent9).Name = "ewParent9";
			((Control)this.ewParent9).Size = new Size(372, 17);
			((Control)this.ewParent9).TabIndex = 209;
			((Control)this.ewParent9).Text = "Aprovisionamientos";
			this.tpPerdidasYGananciasII.BackColor = SystemColors.Control;
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel68);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel70);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00323);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00323);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel72);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00322);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00322);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel74);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00321);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00321);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent28);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00320);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00320);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel78);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00319);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00319);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel80);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00318);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00318);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00317);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00317);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel83);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00316);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00316);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel85);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00315);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00315);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent27);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00314);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00314);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent26);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00313);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00313);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00308);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00308);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel69);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00307);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00307);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel71);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00306);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00306);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent25);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00305);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00305);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel75);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00304);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00304);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent24);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00303);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00303);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel79);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00302);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00302);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel81);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00301);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00301);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent23);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00300);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00300);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel84);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00299);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00299);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel86);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00298);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00298);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent22);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00297);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00297);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent21);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent20);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00710);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00710);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel35);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00293);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00293);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel36);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00292);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00292);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent19);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00291);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00291);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel40);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00290);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00290);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel42);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00289);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00289);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent18);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00288);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00288);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewParent17);
			this.tpPerdidasYGananciasII.Controls.Add(this.txtImp00287);
			this.tpPerdidasYGananciasII.Controls.Add(this.txt00287);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel90);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel91);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel92);
			this.tpPerdidasYGananciasII.Controls.Add(this.ewlabel93);
			this.tpPerdidasYGananciasII.Location = new Point(4, 25);
			this.tpPerdidasYGananciasII.Name = "tpPerdidasYGananciasII";
			this.tpPerdidasYGananciasII.Size = new Size(1145, 569);
			this.tpPerdidasYGananciasII.TabIndex = 2;
			this.tpPerdidasYGananciasII.Text = "Pérdidas y ganancias (II)";
			this.ewlabel68._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel68).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel68).Location = new Point(655, 504);
			((Control)this.ewlabel68).Name = "ewlabel68";
			((Control)this.ewlabel68).Size = new Size(221, 17);
			((Control)this.ewlabel68).TabIndex = 420;
			((Control)this.ewlabel68).Text = "Pérdias de otras empresas:";
			this.ewlabel70._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel70).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel70).Location = new Point(655, 465);
			((Control)this.ewlabel70).Name = "ewlabel70";
			((Control)this.ewlabel70).Size = new Size(233, 36);
			((Control)this.ewlabel70).TabIndex = 419;
			((Control)this.ewlabel70).Text = "Pérdidas de empresas del grupo y asociadas a largo plazo:";
			this.txtImp00323._DescripcionError = "";
			this.txtImp00323._DescripcionOpcional = null;
			this.txtImp00323._EditMode = false;
			this.txtImp00323._ErrorValidation = false;
			this.txtImp00323._EsOpcionalConfigUser = false;
			this.txtImp00323._PermitirConfigUser = true;
			this.txtImp00323._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00323._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00323._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00323._ReadOnly = false;
			this.txtImp00323._SelectOnEntry = false;
			this.txtImp00323._Tooltip = "";
			this.txtImp00323._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00323).DecimalPlaces = 2;
			((Control)this.txtImp00323).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00323).Location = new Point(1018, 499);
			((NumericUpDown)this.txtImp00323).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00323).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00323).Name = "txtImp00323";
			((Control)this.txtImp00323).Size = new Size(118, 24);
			((Control)this.txtImp00323).TabIndex = 300;
			((UpDownBase)this.txtImp00323).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00323).ThousandsSeparator = true;
			this.txtImp00323.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.txt00323._CanChangeStyle = false;
			this.txt00323._DescripcionError = "";
			this.txt00323._DescripcionOpcional = null;
			this.txt00323._EditMode = false;
			this.txt00323._ErrorValidation = false;
			this.txt00323._EsOpcionalConfigUser = false;
			this.txt00323._NoMostrarTecladoTactil = false;
			this.txt00323._PasswordChar = '\0';
			this.txt00323._PermitirConfigUser = true;
			this.txt00323._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00323._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00323._SoloNumeros = false;
			this.txt00323._Tactil_Teclat_Numeric = false;
			this.txt00323._Tooltip = "";
			this.txt00323._UsuarioPermiteConfigUser = false;
			((Control)this.txt00323).Enabled = false;
			((Control)this.txt00323).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00323).Location = new Point(952, 499);
			((Control)this.txt00323).Name = "txt00323";
			((TextBoxBase)this.txt00323).ReadOnly = true;
			((Control)this.txt00323).Size = new Size(57, 24);
			((Control)this.txt00323).TabIndex = 409;
			((Control)this.txt00323).Text = "00323";
			this.ewlabel72._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel72).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel72).ForeColor = SystemColors.ControlText;
			((Control)this.ewlabel72).Location = new Point(655, 440);
			((Control)this.ewlabel72).Name = "ewlabel72";
			((Control)this.ewlabel72).Size = new Size(200, 17);
			((Control)this.ewlabel72).TabIndex = 418;
			((Control)this.ewlabel72).Text = "Beneficios de otras empresas:";
			this.txtImp00322._DescripcionError = "";
			this.txtImp00322._DescripcionOpcional = null;
			this.txtImp00322._EditMode = false;
			this.txtImp00322._ErrorValidation = false;
			this.txtImp00322._EsOpcionalConfigUser = false;
			this.txtImp00322._PermitirConfigUser = true;
			this.txtImp00322._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00322._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00322._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00322._ReadOnly = false;
			this.txtImp00322._SelectOnEntry = false;
			this.txtImp00322._Tooltip = "";
			this.txtImp00322._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00322).DecimalPlaces = 2;
			((Control)this.txtImp00322).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00322).Location = new Point(1018, 469);
			((NumericUpDown)this.txtImp00322).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00322).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00322).Name = "txtImp00322";
			((Control)this.txtImp00322).Size = new Size(118, 24);
			((Control)this.txtImp00322).TabIndex = 299;
			((UpDownBase)this.txtImp00322).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00322).ThousandsSeparator = true;
			this.txtImp00322.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.txt00322._CanChangeStyle = false;
			this.txt00322._DescripcionError = "";
			this.txt00322._DescripcionOpcional = null;
			this.txt00322._EditMode = false;
			this.txt00322._ErrorValidation = false;
			this.txt00322._EsOpcionalConfigUser = false;
			this.txt00322._NoMostrarTecladoTactil = false;
			this.txt00322._PasswordChar = '\0';
			this.txt00322._PermitirConfigUser = true;
			this.txt00322._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00322._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00322._SoloNumeros = false;
			this.txt00322._Tactil_Teclat_Numeric = false;
			this.txt00322._Tooltip = "";
			this.txt00322._UsuarioPermiteConfigUser = false;
			((Control)this.txt00322).Enabled = false;
			((Control)this.txt00322).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00322).Location = new Point(952, 469);
			((Control)this.txt00322).Name = "txt00322";
			((TextBoxBase)this.txt00322).ReadOnly = true;
			((Control)this.txt00322).Size = new Size(57, 24);
			((Control)this.txt00322).TabIndex = 408;
			((Control)this.txt00322).Text = "00322";
			this.ewlabel74._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel74).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel74).ForeColor = SystemColors.ControlText;
			((Control)this.ewlabel74).Location = new Point(655, 400);
			((Control)this.ewlabel74).Name = "ewlabel74";
			((Control)this.ewlabel74).Size = new Size(254, 40);
			((Control)this.ewlabel74).TabIndex = 417;
			((Control)this.ewlabel74).Text = "Beneficios de empresa del grupo y asociadas a largo plazo:";
			this.txtImp00321._DescripcionError = "";
			this.txtImp00321._DescripcionOpcional = null;
			this.txtImp00321._EditMode = false;
			this.txtImp00321._ErrorValidation = false;
			this.txtImp00321._EsOpcionalConfigUser = false;
			this.txtImp00321._PermitirConfigUser = true;
			this.txtImp00321._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00321._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00321._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00321._ReadOnly = false;
			this.txtImp00321._SelectOnEntry = false;
			this.txtImp00321._Tooltip = "";
			this.txtImp00321._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00321).DecimalPlaces = 2;
			((Control)this.txtImp00321).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00321).Location = new Point(1018, 438);
			((NumericUpDown)this.txtImp00321).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00321).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00321).Name = "txtImp00321";
			((Control)this.txtImp00321).Size = new Size(118, 24);
			((Control)this.txtImp00321).TabIndex = 298;
			((UpDownBase)this.txtImp00321).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00321).ThousandsSeparator = true;
			this.txtImp00321.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.txt00321._CanChangeStyle = false;
			this.txt00321._DescripcionError = "";
			this.txt00321._DescripcionOpcional = null;
			this.txt00321._EditMode = false;
			this.txt00321._ErrorValidation = false;
			this.txt00321._EsOpcionalConfigUser = false;
			this.txt00321._NoMostrarTecladoTactil = false;
			this.txt00321._PasswordChar = '\0';
			this.txt00321._PermitirConfigUser = true;
			this.txt00321._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00321._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00321._SoloNumeros = false;
			this.txt00321._Tactil_Teclat_Numeric = false;
			this.txt00321._Tooltip = "";
			this.txt00321._UsuarioPermiteConfigUser = false;
			((Control)this.txt00321).Enabled = false;
			((Control)this.txt00321).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00321).Location = new Point(952, 438);
			((Control)this.txt00321).Name = "txt00321";
			((TextBoxBase)this.txt00321).ReadOnly = true;
			((Control)this.txt00321).Size = new Size(57, 24);
			((Control)this.txt00321).TabIndex = 407;
			((Control)this.txt00321).Text = "00321";
			this.ewParent28._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent28).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent28).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent28).Location = new Point(621, 373);
			((Control)this.ewParent28).Name = "ewParent28";
			((Control)this.ewParent28).Size = new Size(256, 17);
			((Control)this.ewParent28).TabIndex = 416;
			((Control)this.ewParent28).Text = "Resultados por enajenaciones y otras";
			this.txtImp00320._DescripcionError = "";
			this.txtImp00320._DescripcionOpcional = null;
			this.txtImp00320._EditMode = false;
			this.txtImp00320._ErrorValidation = false;
			this.txtImp00320._EsOpcionalConfigUser = false;
			this.txtImp00320._PermitirConfigUser = true;
			this.txtImp00320._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00320._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00320._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00320._ReadOnly = false;
			this.txtImp00320._SelectOnEntry = false;
			this.txtImp00320._Tooltip = "";
			this.txtImp00320._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00320).DecimalPlaces = 2;
			((Control)this.txtImp00320).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00320).Location = new Point(1018, 403);
			((NumericUpDown)this.txtImp00320).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00320).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00320).Name = "txtImp00320";
			((Control)this.txtImp00320).Size = new Size(118, 24);
			((Control)this.txtImp00320).TabIndex = 297;
			((UpDownBase)this.txtImp00320).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00320).ThousandsSeparator = true;
			this.txtImp00320.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.txt00320._CanChangeStyle = false;
			this.txt00320._DescripcionError = "";
			this.txt00320._DescripcionOpcional = null;
			this.txt00320._EditMode = false;
			this.txt00320._ErrorValidation = false;
			this.txt00320._EsOpcionalConfigUser = false;
			this.txt00320._NoMostrarTecladoTactil = false;
			this.txt00320._PasswordChar = '\0';
			this.txt00320._PermitirConfigUser = true;
			this.txt00320._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00320._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00320._SoloNumeros = false;
			this.txt00320._Tactil_Teclat_Numeric = false;
			this.txt00320._Tooltip = "";
			this.txt00320._UsuarioPermiteConfigUser = false;
			((Control)this.txt00320).Enabled = false;
			((Control)this.txt00320).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00320).Location = new Point(952, 402);
			((Control)this.txt00320).Name = "txt00320";
			((TextBoxBase)this.txt00320).ReadOnly = true;
			((Control)this.txt00320).Size = new Size(57, 24);
			((Control)this.txt00320).TabIndex = 406;
			((Control)this.txt00320).Text = "00320";
			this.ewlabel78._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel78).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel78).Location = new Point(651, 334);
			((Control)this.ewlabel78).Name = "ewlabel78";
			((Control)this.ewlabel78).Size = new Size(225, 38);
			((Control)this.ewlabel78).TabIndex = 415;
			((Control)this.ewlabel78).Text = "Reversión de deterioros de otras empresas:";
			this.txtImp00319._DescripcionError = "";
			this.txtImp00319._DescripcionOpcional = null;
			this.txtImp00319._EditMode = false;
			this.txtImp00319._ErrorValidation = false;
			this.txtImp00319._EsOpcionalConfigUser = false;
			this.txtImp00319._PermitirConfigUser = true;
			this.txtImp00319._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00319._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00319._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00319._ReadOnly = false;
			this.txtImp00319._SelectOnEntry = false;
			this.txtImp00319._Tooltip = "";
			this.txtImp00319._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00319).DecimalPlaces = 2;
			((Control)this.txtImp00319).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00319).Location = new Point(1018, 371);
			((NumericUpDown)this.txtImp00319).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00319).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00319).Name = "txtImp00319";
			((Control)this.txtImp00319).Size = new Size(118, 24);
			((Control)this.txtImp00319).TabIndex = 296;
			((UpDownBase)this.txtImp00319).TextAlign = HorizontalAlignment.Right;
			((NumericUpDown)this.txtImp00319).ThousandsSeparator = true;
			this.txtImp00319.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.txt00319._CanChangeStyle = false;
			this.txt00319._DescripcionError = "";
			this.txt00319._DescripcionOpcional = null;
			this.txt00319._EditMode = false;
			this.txt00319._ErrorValidation = false;
			this.txt00319._EsOpcionalConfigUser = false;
			this.txt00319._NoMostrarTecladoTactil = false;
			this.txt00319._PasswordChar = '\0';
			this.txt00319._PermitirConfigUser = true;
			this.txt00319._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00319._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00319._SoloNumeros = false;
			this.txt00319._Tactil_Teclat_Numeric = false;
			this.txt00319._Tooltip = "";
			this.txt00319._UsuarioPermiteConfigUser = false;
			((Control)this.txt00319).Enabled = false;
			((Control)this.txt00319).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00319).Location = new Point(952, 371);
			((Control)this.txt00319).Name = "txt00319";
			((TextBoxBase)this.txt00319).ReadOnly = true;
			((Control)this.txt00319).Size = new Size(57, 24);
			((Control)this.txt00319).TabIndex = 405;
			((Control)this.txt00319).Text = "00319";
			this.ewlabel80._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel80).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel80).Location = new Point(651, 289);
			((Control)this.ewlabel80).Name = "ewlabel80";
			((Control)this.ewlabel80).Size = new Size(258, 39);
			((Control)this.ewlabel80).TabIndex = 414;
			((Control)this.ewlabel80).Text = "Reversión de deterioros de empresas del grupo y asociadas a largo plazo:";
			this.txtImp00318._DescripcionError = "";
			this.txtImp00318._DescripcionOpcional = null;
			this.txtImp00318._EditMode = false;
			this.txtImp00318._ErrorValidation = false;
			this.txtImp00318._EsOpcionalConfigUser = false;
			this.txtImp00318._PermitirConfigUser = true;
			this.txtImp00318._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00318._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00318._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00318._ReadOnly = false;
			this.txtImp00318._SelectOnEntry = false;
			this.txtImp00318._Tooltip = "";
			this.txtImp00318._UsuarioPermiteConfigUser = false;
			((NumericUpDown)this.txtImp00318).DecimalPlaces = 2;
			((Control)this.txtImp00318).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00318).Location = new Point(1018, 337);
			((NumericUpDown)this.txtImp00318).Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			((NumericUpDown)this.txtImp00318).Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				-2147483648
			});
			((Control)this.txtImp00318).Name = "txtImp00318";
			((Control)this.txtImp00318).Size = new Size(118, 24);
			((Control)this.txtImp00318).TabIndex = 295;
		}
	}
}
