using brinoria.interficies;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.sociedad.Visual.UserControls
{
	public partial class AbreviadoYPyme : UserControl
	{
		private void InitializeComponentPart4()
		{
			this.txtImp00269._UsuarioPermiteConfigUser = false;
			this.txtImp00269.DecimalPlaces = 2;
			((Control)this.txtImp00269).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00269).Location = new Point(428, 499);
			this.txtImp00269.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00269.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00269).Name = "txtImp00269";
			((Control)this.txtImp00269).Size = new Size(118, 24);
			((Control)this.txtImp00269).TabIndex = 39;
			this.txtImp00269.TextAlign = HorizontalAlignment.Right;
			this.txtImp00269.ThousandsSeparator = true;
			this.txtImp00269.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00269).Enter += this.numericupdown_Enter;
			this.ewParent15._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent15).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent15).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent15).Location = new Point(48, 490);
			((Control)this.ewParent15).Name = "ewParent15";
			((Control)this.ewParent15).Size = new Size(244, 49);
			((Control)this.ewParent15).TabIndex = 242;
			((Control)this.ewParent15).Text = "Subvenciones de explotación incorporadas al resultado del ejercicio:";
			this.txt00269._CanChangeStyle = false;
			this.txt00269._DescripcionError = "";
			this.txt00269._DescripcionOpcional = null;
			this.txt00269._EditMode = false;
			this.txt00269._ErrorValidation = false;
			this.txt00269._EsOpcionalConfigUser = false;
			this.txt00269._NoMostrarTecladoTactil = false;
			this.txt00269._PasswordChar = '\0';
			this.txt00269._PermitirConfigUser = true;
			this.txt00269._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00269._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00269._SoloNumeros = false;
			this.txt00269._Tactil_Teclat_Numeric = false;
			this.txt00269._Tooltip = "";
			this.txt00269._UsuarioPermiteConfigUser = false;
			((Control)this.txt00269).Enabled = false;
			((Control)this.txt00269).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00269).Location = new Point(363, 499);
			((Control)this.txt00269).Name = "txt00269";
			((TextBoxBase)this.txt00269).ReadOnly = true;
			((Control)this.txt00269).Size = new Size(57, 24);
			((Control)this.txt00269).TabIndex = 178;
			((Control)this.txt00269).Text = "00269";
			this.ewlabel39._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel39).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel39).Location = new Point(77, 468);
			((Control)this.ewlabel39).Name = "ewlabel39";
			((Control)this.ewlabel39).Size = new Size(52, 17);
			((Control)this.ewlabel39).TabIndex = 240;
			((Control)this.ewlabel39).Text = "Resto:";
			this.txtImp00268._DescripcionError = "";
			this.txtImp00268._DescripcionOpcional = null;
			this.txtImp00268._EditMode = false;
			this.txtImp00268._ErrorValidation = false;
			this.txtImp00268._EsOpcionalConfigUser = false;
			this.txtImp00268._PermitirConfigUser = true;
			this.txtImp00268._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00268._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00268._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00268._ReadOnly = false;
			this.txtImp00268._SelectOnEntry = false;
			this.txtImp00268._Tooltip = "";
			this.txtImp00268._UsuarioPermiteConfigUser = false;
			this.txtImp00268.DecimalPlaces = 2;
			((Control)this.txtImp00268).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00268).Location = new Point(428, 466);
			this.txtImp00268.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00268.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00268).Name = "txtImp00268";
			((Control)this.txtImp00268).Size = new Size(118, 24);
			((Control)this.txtImp00268).TabIndex = 38;
			this.txtImp00268.TextAlign = HorizontalAlignment.Right;
			this.txtImp00268.ThousandsSeparator = true;
			this.txtImp00268.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00268).Enter += this.numericupdown_Enter;
			this.txt00268._CanChangeStyle = false;
			this.txt00268._DescripcionError = "";
			this.txt00268._DescripcionOpcional = null;
			this.txt00268._EditMode = false;
			this.txt00268._ErrorValidation = false;
			this.txt00268._EsOpcionalConfigUser = false;
			this.txt00268._NoMostrarTecladoTactil = false;
			this.txt00268._PasswordChar = '\0';
			this.txt00268._PermitirConfigUser = true;
			this.txt00268._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00268._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00268._SoloNumeros = false;
			this.txt00268._Tactil_Teclat_Numeric = false;
			this.txt00268._Tooltip = "";
			this.txt00268._UsuarioPermiteConfigUser = false;
			((Control)this.txt00268).Enabled = false;
			((Control)this.txt00268).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00268).Location = new Point(363, 466);
			((Control)this.txt00268).Name = "txt00268";
			((TextBoxBase)this.txt00268).ReadOnly = true;
			((Control)this.txt00268).Size = new Size(57, 24);
			((Control)this.txt00268).TabIndex = 176;
			((Control)this.txt00268).Text = "00268";
			this.ewlabel41._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel41).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel41).Location = new Point(77, 438);
			((Control)this.ewlabel41).Name = "ewlabel41";
			((Control)this.ewlabel41).Size = new Size(280, 17);
			((Control)this.ewlabel41).TabIndex = 238;
			((Control)this.ewlabel41).Text = "Ingresos por arrendamientos:";
			this.txtImp00267._DescripcionError = "";
			this.txtImp00267._DescripcionOpcional = null;
			this.txtImp00267._EditMode = false;
			this.txtImp00267._ErrorValidation = false;
			this.txtImp00267._EsOpcionalConfigUser = false;
			this.txtImp00267._PermitirConfigUser = true;
			this.txtImp00267._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00267._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00267._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00267._ReadOnly = false;
			this.txtImp00267._SelectOnEntry = false;
			this.txtImp00267._Tooltip = "";
			this.txtImp00267._UsuarioPermiteConfigUser = false;
			this.txtImp00267.DecimalPlaces = 2;
			((Control)this.txtImp00267).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00267).Location = new Point(428, 436);
			this.txtImp00267.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00267.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00267).Name = "txtImp00267";
			((Control)this.txtImp00267).Size = new Size(118, 24);
			((Control)this.txtImp00267).TabIndex = 37;
			this.txtImp00267.TextAlign = HorizontalAlignment.Right;
			this.txtImp00267.ThousandsSeparator = true;
			this.txtImp00267.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00267).Enter += this.numericupdown_Enter;
			this.txt00267._CanChangeStyle = false;
			this.txt00267._DescripcionError = "";
			this.txt00267._DescripcionOpcional = null;
			this.txt00267._EditMode = false;
			this.txt00267._ErrorValidation = false;
			this.txt00267._EsOpcionalConfigUser = false;
			this.txt00267._NoMostrarTecladoTactil = false;
			this.txt00267._PasswordChar = '\0';
			this.txt00267._PermitirConfigUser = true;
			this.txt00267._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00267._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00267._SoloNumeros = false;
			this.txt00267._Tactil_Teclat_Numeric = false;
			this.txt00267._Tooltip = "";
			this.txt00267._UsuarioPermiteConfigUser = false;
			((Control)this.txt00267).Enabled = false;
			((Control)this.txt00267).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00267).Location = new Point(363, 436);
			((Control)this.txt00267).Name = "txt00267";
			((TextBoxBase)this.txt00267).ReadOnly = true;
			((Control)this.txt00267).Size = new Size(57, 24);
			((Control)this.txt00267).TabIndex = 174;
			((Control)this.txt00267).Text = "00267";
			this.txtImp00266._DescripcionError = "";
			this.txtImp00266._DescripcionOpcional = null;
			this.txtImp00266._EditMode = false;
			this.txtImp00266._ErrorValidation = false;
			this.txtImp00266._EsOpcionalConfigUser = false;
			this.txtImp00266._PermitirConfigUser = true;
			this.txtImp00266._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00266._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00266._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00266._ReadOnly = false;
			this.txtImp00266._SelectOnEntry = false;
			this.txtImp00266._Tooltip = "";
			this.txtImp00266._UsuarioPermiteConfigUser = false;
			this.txtImp00266.DecimalPlaces = 2;
			((Control)this.txtImp00266).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00266).Location = new Point(428, 394);
			this.txtImp00266.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00266.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00266).Name = "txtImp00266";
			((Control)this.txtImp00266).Size = new Size(118, 24);
			((Control)this.txtImp00266).TabIndex = 36;
			this.txtImp00266.TextAlign = HorizontalAlignment.Right;
			this.txtImp00266.ThousandsSeparator = true;
			this.txtImp00266.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00266).Enter += this.numericupdown_Enter;
			this.txt00266._CanChangeStyle = false;
			this.txt00266._DescripcionError = "";
			this.txt00266._DescripcionOpcional = null;
			this.txt00266._EditMode = false;
			this.txt00266._ErrorValidation = false;
			this.txt00266._EsOpcionalConfigUser = false;
			this.txt00266._NoMostrarTecladoTactil = false;
			this.txt00266._PasswordChar = '\0';
			this.txt00266._PermitirConfigUser = true;
			this.txt00266._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00266._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00266._SoloNumeros = false;
			this.txt00266._Tactil_Teclat_Numeric = false;
			this.txt00266._Tooltip = "";
			this.txt00266._UsuarioPermiteConfigUser = false;
			((Control)this.txt00266).Enabled = false;
			((Control)this.txt00266).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00266).Location = new Point(363, 394);
			((Control)this.txt00266).Name = "txt00266";
			((TextBoxBase)this.txt00266).ReadOnly = true;
			((Control)this.txt00266).Size = new Size(57, 24);
			((Control)this.txt00266).TabIndex = 172;
			((Control)this.txt00266).Text = "00266";
			this.ewParent14._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent14).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent14).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent14).Location = new Point(48, 396);
			((Control)this.ewParent14).Name = "ewParent14";
			((Control)this.ewParent14).Size = new Size(244, 42);
			((Control)this.ewParent14).TabIndex = 236;
			((Control)this.ewParent14).Text = "Ingresos accesorios y otros de gestión corriente:";
			this.txtImp00265._DescripcionError = "";
			this.txtImp00265._DescripcionOpcional = null;
			this.txtImp00265._EditMode = false;
			this.txtImp00265._ErrorValidation = false;
			this.txtImp00265._EsOpcionalConfigUser = false;
			this.txtImp00265._PermitirConfigUser = true;
			this.txtImp00265._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00265._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00265._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00265._ReadOnly = true;
			this.txtImp00265._SelectOnEntry = false;
			this.txtImp00265._Tooltip = "";
			this.txtImp00265._UsuarioPermiteConfigUser = false;
			this.txtImp00265.DecimalPlaces = 2;
			((Control)this.txtImp00265).Font = new Font("Segoe UI", 9.5f);
			this.txtImp00265.Increment = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00265).Location = new Point(428, 364);
			this.txtImp00265.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00265.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00265).Name = "txtImp00265";
			this.txtImp00265.ReadOnly = true;
			((Control)this.txtImp00265).Size = new Size(118, 24);
			((Control)this.txtImp00265).TabIndex = 35;
			this.txtImp00265.TextAlign = HorizontalAlignment.Right;
			this.txtImp00265.ThousandsSeparator = true;
			this.txtImp00265.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00265).Enter += this.numericupdown_Enter;
			this.txt00265._CanChangeStyle = false;
			this.txt00265._DescripcionError = "";
			this.txt00265._DescripcionOpcional = null;
			this.txt00265._EditMode = false;
			this.txt00265._ErrorValidation = false;
			this.txt00265._EsOpcionalConfigUser = false;
			this.txt00265._NoMostrarTecladoTactil = false;
			this.txt00265._PasswordChar = '\0';
			this.txt00265._PermitirConfigUser = true;
			this.txt00265._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00265._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00265._SoloNumeros = false;
			this.txt00265._Tactil_Teclat_Numeric = false;
			this.txt00265._Tooltip = "";
			this.txt00265._UsuarioPermiteConfigUser = false;
			((Control)this.txt00265).Enabled = false;
			((Control)this.txt00265).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00265).Location = new Point(363, 364);
			((Control)this.txt00265).Name = "txt00265";
			((TextBoxBase)this.txt00265).ReadOnly = true;
			((Control)this.txt00265).Size = new Size(57, 24);
			((Control)this.txt00265).TabIndex = 170;
			((Control)this.txt00265).Text = "00265";
			this.ewlabel45._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel45).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel45).ForeColor = SystemColors.ControlDark;
			((Control)this.ewlabel45).Location = new Point(23, 369);
			((Control)this.ewlabel45).Name = "ewlabel45";
			((Control)this.ewlabel45).Size = new Size(229, 17);
			((Control)this.ewlabel45).TabIndex = 234;
			((Control)this.ewlabel45).Text = "Otros ingresos de explotación:";
			this.txtImp00264._DescripcionError = "";
			this.txtImp00264._DescripcionOpcional = null;
			this.txtImp00264._EditMode = false;
			this.txtImp00264._ErrorValidation = false;
			this.txtImp00264._EsOpcionalConfigUser = false;
			this.txtImp00264._PermitirConfigUser = true;
			this.txtImp00264._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00264._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00264._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00264._ReadOnly = false;
			this.txtImp00264._SelectOnEntry = false;
			this.txtImp00264._Tooltip = "";
			this.txtImp00264._UsuarioPermiteConfigUser = false;
			this.txtImp00264.DecimalPlaces = 2;
			((Control)this.txtImp00264).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00264).Location = new Point(428, 322);
			this.txtImp00264.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00264.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00264).Name = "txtImp00264";
			((Control)this.txtImp00264).Size = new Size(118, 24);
			((Control)this.txtImp00264).TabIndex = 34;
			this.txtImp00264.TextAlign = HorizontalAlignment.Right;
			this.txtImp00264.ThousandsSeparator = true;
			this.txtImp00264.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00264).Enter += this.numericupdown_Enter;
			this.txt00264._CanChangeStyle = false;
			this.txt00264._DescripcionError = "";
			this.txt00264._DescripcionOpcional = null;
			this.txt00264._EditMode = false;
			this.txt00264._ErrorValidation = false;
			this.txt00264._EsOpcionalConfigUser = false;
			this.txt00264._NoMostrarTecladoTactil = false;
			this.txt00264._PasswordChar = '\0';
			this.txt00264._PermitirConfigUser = true;
			this.txt00264._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00264._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00264._SoloNumeros = false;
			this.txt00264._Tactil_Teclat_Numeric = false;
			this.txt00264._Tooltip = "";
			this.txt00264._UsuarioPermiteConfigUser = false;
			((Control)this.txt00264).Enabled = false;
			((Control)this.txt00264).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00264).Location = new Point(363, 322);
			((Control)this.txt00264).Name = "txt00264";
			((TextBoxBase)this.txt00264).ReadOnly = true;
			((Control)this.txt00264).Size = new Size(57, 24);
			((Control)this.txt00264).TabIndex = 168;
			((Control)this.txt00264).Text = "00264";
			this.ewParent13._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent13).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent13).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent13).Location = new Point(48, 324);
			((Control)this.ewParent13).Name = "ewParent13";
			((Control)this.ewParent13).Size = new Size(232, 42);
			((Control)this.ewParent13).TabIndex = 232;
			((Control)this.ewParent13).Text = "Deterioro de mercaderías, materias primas y otros aprovisionamientos:";
			this.ewlabel48._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel48).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel48).Location = new Point(588, 260);
			((Control)this.ewlabel48).Name = "ewlabel48";
			((Control)this.ewlabel48).Size = new Size(173, 17);
			((Control)this.ewlabel48).TabIndex = 231;
			((Control)this.ewlabel48).Text = "Provisiones:";
			this.txtImp00278._DescripcionError = "";
			this.txtImp00278._DescripcionOpcional = null;
			this.txtImp00278._EditMode = false;
			this.txtImp00278._ErrorValidation = false;
			this.txtImp00278._EsOpcionalConfigUser = false;
			this.txtImp00278._PermitirConfigUser = true;
			this.txtImp00278._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00278._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00278._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00278._ReadOnly = false;
			this.txtImp00278._SelectOnEntry = false;
			this.txtImp00278._Tooltip = "";
			this.txtImp00278._UsuarioPermiteConfigUser = false;
			this.txtImp00278.DecimalPlaces = 2;
			((Control)this.txtImp00278).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00278).Location = new Point(1012, 260);
			this.txtImp00278.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00278.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00278).Name = "txtImp00278";
			((Control)this.txtImp00278).Size = new Size(118, 24);
			((Control)this.txtImp00278).TabIndex = 47;
			this.txtImp00278.TextAlign = HorizontalAlignment.Right;
			this.txtImp00278.ThousandsSeparator = true;
			this.txtImp00278.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00278).Enter += this.numericupdown_Enter;
			this.txt00278._CanChangeStyle = false;
			this.txt00278._DescripcionError = "";
			this.txt00278._DescripcionOpcional = null;
			this.txt00278._EditMode = false;
			this.txt00278._ErrorValidation = false;
			this.txt00278._EsOpcionalConfigUser = false;
			this.txt00278._NoMostrarTecladoTactil = false;
			this.txt00278._PasswordChar = '\0';
			this.txt00278._PermitirConfigUser = true;
			this.txt00278._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00278._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00278._SoloNumeros = false;
			this.txt00278._Tactil_Teclat_Numeric = false;
			this.txt00278._Tooltip = "";
			this.txt00278._UsuarioPermiteConfigUser = false;
			((Control)this.txt00278).Enabled = false;
			((Control)this.txt00278).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00278).Location = new Point(947, 260);
			((Control)this.txt00278).Name = "txt00278";
			((TextBoxBase)this.txt00278).ReadOnly = true;
			((Control)this.txt00278).Size = new Size(57, 24);
			((Control)this.txt00278).TabIndex = 194;
			((Control)this.txt00278).Text = "00278";
			this.txtImp00263._DescripcionError = "";
			this.txtImp00263._DescripcionOpcional = null;
			this.txtImp00263._EditMode = false;
			this.txtImp00263._ErrorValidation = false;
			this.txtImp00263._EsOpcionalConfigUser = false;
			this.txtImp00263._PermitirConfigUser = true;
			this.txtImp00263._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00263._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00263._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00263._ReadOnly = false;
			this.txtImp00263._SelectOnEntry = false;
			this.txtImp00263._Tooltip = "";
			this.txtImp00263._UsuarioPermiteConfigUser = false;
			this.txtImp00263.DecimalPlaces = 2;
			((Control)this.txtImp00263).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00263).Location = new Point(428, 283);
			this.txtImp00263.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00263.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00263).Name = "txtImp00263";
			((Control)this.txtImp00263).Size = new Size(118, 24);
			((Control)this.txtImp00263).TabIndex = 33;
			this.txtImp00263.TextAlign = HorizontalAlignment.Right;
			this.txtImp00263.ThousandsSeparator = true;
			this.txtImp00263.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00263).Enter += this.numericupdown_Enter;
			this.txt00263._CanChangeStyle = false;
			this.txt00263._DescripcionError = "";
			this.txt00263._DescripcionOpcional = null;
			this.txt00263._EditMode = false;
			this.txt00263._ErrorValidation = false;
			this.txt00263._EsOpcionalConfigUser = false;
			this.txt00263._NoMostrarTecladoTactil = false;
			this.txt00263._PasswordChar = '\0';
			this.txt00263._PermitirConfigUser = true;
			this.txt00263._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00263._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00263._SoloNumeros = false;
			this.txt00263._Tactil_Teclat_Numeric = false;
			this.txt00263._Tooltip = "";
			this.txt00263._UsuarioPermiteConfigUser = false;
			((Control)this.txt00263).Enabled = false;
			((Control)this.txt00263).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00263).Location = new Point(363, 283);
			((Control)this.txt00263).Name = "txt00263";
			((TextBoxBase)this.txt00263).ReadOnly = true;
			((Control)this.txt00263).Size = new Size(57, 24);
			((Control)this.txt00263).TabIndex = 166;
			((Control)this.txt00263).Text = "00263";
			this.ewParent12._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent12).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent12).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent12).Location = new Point(47, 285);
			((Control)this.ewParent12).Name = "ewParent12";
			((Control)this.ewParent12).Size = new Size(216, 39);
			((Control)this.ewParent12).TabIndex = 230;
			((Control)this.ewParent12).Text = "Trabajos realizados por otras empresas:";
			this.ewlabel50._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel50).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel50).Location = new Point(588, 232);
			((Control)this.ewlabel50).Name = "ewlabel50";
			((Control)this.ewlabel50).Size = new Size(221, 17);
			((Control)this.ewlabel50).TabIndex = 229;
			((Control)this.ewlabel50).Text = "Otros gastos sociales";
			this.txtImp00277._DescripcionError = "";
			this.txtImp00277._DescripcionOpcional = null;
			this.txtImp00277._EditMode = false;
			this.txtImp00277._ErrorValidation = false;
			this.txtImp00277._EsOpcionalConfigUser = false;
			this.txtImp00277._PermitirConfigUser = true;
			this.txtImp00277._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00277._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00277._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00277._ReadOnly = false;
			this.txtImp00277._SelectOnEntry = false;
			this.txtImp00277._Tooltip = "";
			this.txtImp00277._UsuarioPermiteConfigUser = false;
			this.txtImp00277.DecimalPlaces = 2;
			((Control)this.txtImp00277).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00277).Location = new Point(1012, 229);
			this.txtImp00277.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00277.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00277).Name = "txtImp00277";
			((Control)this.txtImp00277).Size = new Size(118, 24);
			((Control)this.txtImp00277).TabIndex = 46;
			this.txtImp00277.TextAlign = HorizontalAlignment.Right;
			this.txtImp00277.ThousandsSeparator = true;
			this.txtImp00277.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00277).Enter += this.numericupdown_Enter;
			this.txt00277._CanChangeStyle = false;
			this.txt00277._DescripcionError = "";
			this.txt00277._DescripcionOpcional = null;
			this.txt00277._EditMode = false;
			this.txt00277._ErrorValidation = false;
			this.txt00277._EsOpcionalConfigUser = false;
			this.txt00277._NoMostrarTecladoTactil = false;
			this.txt00277._PasswordChar = '\0';
			this.txt00277._PermitirConfigUser = true;
			this.txt00277._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00277._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00277._SoloNumeros = false;
			this.txt00277._Tactil_Teclat_Numeric = false;
			this.txt00277._Tooltip = "";
			this.txt00277._UsuarioPermiteConfigUser = false;
			((Control)this.txt00277).Enabled = false;
			((Control)this.txt00277).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00277).Location = new Point(947, 229);
			((Control)this.txt00277).Name = "txt00277";
			((TextBoxBase)this.txt00277).ReadOnly = true;
			((Control)this.txt00277).Size = new Size(57, 24);
			((Control)this.txt00277).TabIndex = 192;
			((Control)this.txt00277).Text = "00277";
			this.txtImp00763._DescripcionError = "";
			this.txtImp00763._DescripcionOpcional = null;
			this.txtImp00763._EditMode = false;
			this.txtImp00763._ErrorValidation = false;
			this.txtImp00763._EsOpcionalConfigUser = false;
			this.txtImp00763._PermitirConfigUser = true;
			this.txtImp00763._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00763._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00763._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00763._ReadOnly = false;
			this.txtImp00763._SelectOnEntry = false;
			this.txtImp00763._Tooltip = "";
			this.txtImp00763._UsuarioPermiteConfigUser = false;
			this.txtImp00763.DecimalPlaces = 2;
			((Control)this.txtImp00763).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00763).Location = new Point(428, 241);
			this.txtImp00763.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00763.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00763).Name = "txtImp00763";
			((Control)this.txtImp00763).Size = new Size(118, 24);
			((Control)this.txtImp00763).TabIndex = 32;
			this.txtImp00763.TextAlign = HorizontalAlignment.Right;
			this.txtImp00763.ThousandsSeparator = true;
			this.txtImp00763.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00763).Enter += this.numericupdown_Enter;
			this.txt00763._CanChangeStyle = false;
			this.txt00763._DescripcionError = "";
			this.txt00763._DescripcionOpcional = null;
			this.txt00763._EditMode = false;
			this.txt00763._ErrorValidation = false;
			this.txt00763._EsOpcionalConfigUser = false;
			this.txt00763._NoMostrarTecladoTactil = false;
			this.txt00763._PasswordChar = '\0';
			this.txt00763._PermitirConfigUser = true;
			this.txt00763._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00763._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00763._SoloNumeros = false;
			this.txt00763._Tactil_Teclat_Numeric = false;
			this.txt00763._Tooltip = "";
			this.txt00763._UsuarioPermiteConfigUser = false;
			((Control)this.txt00763).Enabled = false;
			((Control)this.txt00763).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00763).Location = new Point(363, 241);
			((Control)this.txt00763).Name = "txt00763";
			((TextBoxBase)this.txt00763).ReadOnly = true;
			((Control)this.txt00763).Size = new Size(57, 24);
			((Control)this.txt00763).TabIndex = 164;
			((Control)this.txt00763).Text = "00763";
			this.ewlabel51._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel51).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel51).Location = new Point(71, 243);
			((Control)this.ewlabel51).Name = "ewlabel51";
			((Control)this.ewlabel51).Size = new Size(265, 42);
			((Control)this.ewlabel51).TabIndex = 228;
			((Control)this.ewlabel51).Text = "Variación de materias primas y otras materias consumibles";
			this.ewlabel52._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel52).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel52).Location = new Point(588, 203);
			((Control)this.ewlabel52).Name = "ewlabel52";
			((Control)this.ewlabel52).Size = new Size(330, 21);
			((Control)this.ewlabel52).TabIndex = 227;
			((Control)this.ewlabel52).Text = "Retribuciones mediante instrumentos de patrimonio:";
			this.txtImp00276._DescripcionError = "";
			this.txtImp00276._DescripcionOpcional = null;
			this.txtImp00276._EditMode = false;
			this.txtImp00276._ErrorValidation = false;
			this.txtImp00276._EsOpcionalConfigUser = false;
			this.txtImp00276._PermitirConfigUser = true;
			this.txtImp00276._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00276._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00276._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00276._ReadOnly = false;
			this.txtImp00276._SelectOnEntry = false;
			this.txtImp00276._Tooltip = "";
			this.txtImp00276._UsuarioPermiteConfigUser = false;
			this.txtImp00276.DecimalPlaces = 2;
			((Control)this.txtImp00276).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00276).Location = new Point(1012, 200);
			this.txtImp00276.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00276.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00276).Name = "txtImp00276";
			((Control)this.txtImp00276).Size = new Size(118, 24);
			((Control)this.txtImp00276).TabIndex = 45;
			this.txtImp00276.TextAlign = HorizontalAlignment.Right;
			this.txtImp00276.ThousandsSeparator = true;
			this.txtImp00276.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00276).Enter += this.numericupdown_Enter;
			this.txt00276._CanChangeStyle = false;
			this.txt00276._DescripcionError = "";
			this.txt00276._DescripcionOpcional = null;
			this.txt00276._EditMode = false;
			this.txt00276._ErrorValidation = false;
			this.txt00276._EsOpcionalConfigUser = false;
			this.txt00276._NoMostrarTecladoTactil = false;
			this.txt00276._PasswordChar = '\0';
			this.txt00276._PermitirConfigUser = true;
			this.txt00276._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00276._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00276._SoloNumeros = false;
			this.txt00276._Tactil_Teclat_Numeric = false;
			this.txt00276._Tooltip = "";
			this.txt00276._UsuarioPermiteConfigUser = false;
			((Control)this.txt00276).Enabled = false;
			((Control)this.txt00276).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00276).Location = new Point(947, 200);
			((Control)this.txt00276).Name = "txt00276";
			((TextBoxBase)this.txt00276).ReadOnly = true;
			((Control)this.txt00276).Size = new Size(57, 24);
			((Control)this.txt00276).TabIndex = 190;
			((Control)this.txt00276).Text = "00276";
			this.txtImp00762._DescripcionError = "";
			this.txtImp00762._DescripcionOpcional = null;
			this.txtImp00762._EditMode = false;
			this.txtImp00762._ErrorValidation = false;
			this.txtImp00762._EsOpcionalConfigUser = false;
			this.txtImp00762._PermitirConfigUser = true;
			this.txtImp00762._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00762._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00762._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00762._ReadOnly = false;
			this.txtImp00762._SelectOnEntry = false;
			this.txtImp00762._Tooltip = "";
			this.txtImp00762._UsuarioPermiteConfigUser = false;
			this.txtImp00762.DecimalPlaces = 2;
			((Control)this.txtImp00762).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00762).Location = new Point(428, 199);
			this.txtImp00762.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00762.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00762).Name = "txtImp00762";
			((Control)this.txtImp00762).Size = new Size(118, 24);
			((Control)this.txtImp00762).TabIndex = 31;
			this.txtImp00762.TextAlign = HorizontalAlignment.Right;
			this.txtImp00762.ThousandsSeparator = true;
			this.txtImp00762.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00762).Enter += this.numericupdown_Enter;
			this.txt00762._CanChangeStyle = false;
			this.txt00762._DescripcionError = "";
			this.txt00762._DescripcionOpcional = null;
			this.txt00762._EditMode = false;
			this.txt00762._ErrorValidation = false;
			this.txt00762._EsOpcionalConfigUser = false;
			this.txt00762._NoMostrarTecladoTactil = false;
			this.txt00762._PasswordChar = '\0';
			this.txt00762._PermitirConfigUser = true;
			this.txt00762._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00762._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00762._SoloNumeros = false;
			this.txt00762._Tactil_Teclat_Numeric = false;
			this.txt00762._Tooltip = "";
			this.txt00762._UsuarioPermiteConfigUser = false;
			((Control)this.txt00762).Enabled = false;
			((Control)this.txt00762).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00762).Location = new Point(363, 199);
			((Control)this.txt00762).Name = "txt00762";
			((TextBoxBase)this.txt00762).ReadOnly = true;
			((Control)this.txt00762).Size = new Size(57, 24);
			((Control)this.txt00762).TabIndex = 162;
			((Control)this.txt00762).Text = "00762";
			this.ewlabel53._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel53).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel53).Location = new Point(71, 198);
			((Control)this.ewlabel53).Name = "ewlabel53";
			((Control)this.ewlabel53).Size = new Size(265, 42);
			((Control)this.ewlabel53).TabIndex = 226;
			((Control)this.ewlabel53).Text = "Compras de materias primas y otras materias consumibles";
			this.ewlabel54._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel54).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel54).Location = new Point(588, 160);
			((Control)this.ewlabel54).Name = "ewlabel54";
			((Control)this.ewlabel54).Size = new Size(311, 38);
			((Control)this.ewlabel54).TabIndex = 225;
			((Control)this.ewlabel54).Text = "Retribuciones a largo plazo mediante sistemas de aportación o prestación recibida";
			this.txtImp00275._DescripcionError = "";
			this.txtImp00275._DescripcionOpcional = null;
			this.txtImp00275._EditMode = false;
			this.txtImp00275._ErrorValidation = false;
			this.txtImp00275._EsOpcionalConfigUser = false;
			this.txtImp00275._PermitirConfigUser = true;
			this.txtImp00275._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00275._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00275._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00275._ReadOnly = false;
			this.txtImp00275._SelectOnEntry = false;
			this.txtImp00275._Tooltip = "";
			this.txtImp00275._UsuarioPermiteConfigUser = false;
			this.txtImp00275.DecimalPlaces = 2;
			((Control)this.txtImp00275).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00275).Location = new Point(1012, 157);
			this.txtImp00275.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00275.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00275).Name = "txtImp00275";
			((Control)this.txtImp00275).Size = new Size(118, 24);
			((Control)this.txtImp00275).TabIndex = 44;
			this.txtImp00275.TextAlign = HorizontalAlignment.Right;
			this.txtImp00275.ThousandsSeparator = true;
			this.txtImp00275.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00275).Enter += this.numericupdown_Enter;
			this.txt00275._CanChangeStyle = false;
			this.txt00275._DescripcionError = "";
			this.txt00275._DescripcionOpcional = null;
			this.txt00275._EditMode = false;
			this.txt00275._ErrorValidation = false;
			this.txt00275._EsOpcionalConfigUser = false;
			this.txt00275._NoMostrarTecladoTactil = false;
			this.txt00275._PasswordChar = '\0';
			this.txt00275._PermitirConfigUser = true;
			this.txt00275._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00275._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00275._SoloNumeros = false;
			this.txt00275._Tactil_Teclat_Numeric = false;
			this.txt00275._Tooltip = "";
			this.txt00275._UsuarioPermiteConfigUser = false;
			((Control)this.txt00275).Enabled = false;
			((Control)this.txt00275).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00275).Location = new Point(947, 157);
			((Control)this.txt00275).Name = "txt00275";
			((TextBoxBase)this.txt00275).ReadOnly = true;
			((Control)this.txt00275).Size = new Size(57, 24);
			((Control)this.txt00275).TabIndex = 188;
			((Control)this.txt00275).Text = "00275";
			this.txtImp00262._DescripcionError = "";
			this.txtImp00262._DescripcionOpcional = null;
			this.txtImp00262._EditMode = false;
			this.txtImp00262._ErrorValidation = false;
			this.txtImp00262._EsOpcionalConfigUser = false;
			this.txtImp00262._PermitirConfigUser = true;
			this.txtImp00262._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00262._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00262._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00262._ReadOnly = false;
			this.txtImp00262._SelectOnEntry = false;
			this.txtImp00262._Tooltip = "";
			this.txtImp00262._UsuarioPermiteConfigUser = false;
			this.txtImp00262.DecimalPlaces = 2;
			((Control)this.txtImp00262).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00262).Location = new Point(428, 157);
			this.txtImp00262.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00262.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00262).Name = "txtImp00262";
			((Control)this.txtImp00262).Size = new Size(118, 24);
			((Control)this.txtImp00262).TabIndex = 30;
			this.txtImp00262.TextAlign = HorizontalAlignment.Right;
			this.txtImp00262.ThousandsSeparator = true;
			this.txtImp00262.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00262).Enter += this.numericupdown_Enter;
			this.txt00262._CanChangeStyle = false;
			this.txt00262._DescripcionError = "";
			this.txt00262._DescripcionOpcional = null;
			this.txt00262._EditMode = false;
			this.txt00262._ErrorValidation = false;
			this.txt00262._EsOpcionalConfigUser = false;
			this.txt00262._NoMostrarTecladoTactil = false;
			this.txt00262._PasswordChar = '\0';
			this.txt00262._PermitirConfigUser = true;
			this.txt00262._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00262._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00262._SoloNumeros = false;
			this.txt00262._Tactil_Teclat_Numeric = false;
			this.txt00262._Tooltip = "";
			this.txt00262._UsuarioPermiteConfigUser = false;
			((Control)this.txt00262).Enabled = false;
			((Control)this.txt00262).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00262).Location = new Point(363, 157);
			((Control)this.txt00262).Name = "txt00262";
			((TextBoxBase)this.txt00262).ReadOnly = true;
			((Control)this.txt00262).Size = new Size(57, 24);
			((Control)this.txt00262).TabIndex = 160;
			((Control)this.txt00262).Text = "00262";
			this.ewParent11._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewParent11).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewParent11).ForeColor = SystemColors.ControlDark;
			((Control)this.ewParent11).Location = new Point(48, 159);
			((Control)this.ewParent11).Name = "ewParent11";
			((Control)this.ewParent11).Size = new Size(255, 42);
			((Control)this.ewParent11).TabIndex = 224;
			((Control)this.ewParent11).Text = "Consumo de materias primas y otras materias consumibles";
			this.ewlabel56._Localizacion = LocalizacionOpcion.Bottom;
			((Control)this.ewlabel56).Font = new Font("Segoe UI", 9.5f);
			((Control)this.ewlabel56).Location = new Point(588, 132);
			((Control)this.ewlabel56).Name = "ewlabel56";
			((Control)this.ewlabel56).Size = new Size(311, 19);
			((Control)this.ewlabel56).TabIndex = 223;
			((Control)this.ewlabel56).Text = "Seguridad social a cargo de la empresa:";
			this.txtImp00274._DescripcionError = "";
			this.txtImp00274._DescripcionOpcional = null;
			this.txtImp00274._EditMode = false;
			this.txtImp00274._ErrorValidation = false;
			this.txtImp00274._EsOpcionalConfigUser = false;
			this.txtImp00274._PermitirConfigUser = true;
			this.txtImp00274._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00274._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00274._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00274._ReadOnly = false;
			this.txtImp00274._SelectOnEntry = false;
			this.txtImp00274._Tooltip = "";
			this.txtImp00274._UsuarioPermiteConfigUser = false;
			this.txtImp00274.DecimalPlaces = 2;
			((Control)this.txtImp00274).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00274).Location = new Point(1012, 127);
			this.txtImp00274.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
			this.txtImp00274.Minimum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				int.MinValue
			});
			((Control)this.txtImp00274).Name = "txtImp00274";
			((Control)this.txtImp00274).Size = new Size(118, 24);
			((Control)this.txtImp00274).TabIndex = 43;
			this.txtImp00274.TextAlign = HorizontalAlignment.Right;
			this.txtImp00274.ThousandsSeparator = true;
			this.txtImp00274.Value = new decimal(new int[] { 0, 0, 0, 0 });
			((Control)this.txtImp00274).Enter += this.numericupdown_Enter;
			this.txt00274._CanChangeStyle = false;
			this.txt00274._DescripcionError = "";
			this.txt00274._DescripcionOpcional = null;
			this.txt00274._EditMode = false;
			this.txt00274._ErrorValidation = false;
			this.txt00274._EsOpcionalConfigUser = false;
			this.txt00274._NoMostrarTecladoTactil = false;
			this.txt00274._PasswordChar = '\0';
			this.txt00274._PermitirConfigUser = true;
			this.txt00274._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txt00274._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
			this.txt00274._SoloNumeros = false;
			this.txt00274._Tactil_Teclat_Numeric = false;
			this.txt00274._Tooltip = "";
			this.txt00274._UsuarioPermiteConfigUser = false;
			((Control)this.txt00274).Enabled = false;
			((Control)this.txt00274).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txt00274).Location = new Point(947, 127);
			((Control)this.txt00274).Name = "txt00274";
			((TextBoxBase)this.txt00274).ReadOnly = true;
			((Control)this.txt00274).Size = new Size(57, 24);
			((Control)this.txt00274).TabIndex = 186;
			((Control)this.txt00274).Text = "00274";
			this.txtImp00761._DescripcionError = "";
			this.txtImp00761._DescripcionOpcional = null;
			this.txtImp00761._EditMode = false;
			this.txtImp00761._ErrorValidation = false;
			this.txtImp00761._EsOpcionalConfigUser = false;
			this.txtImp00761._PermitirConfigUser = true;
			this.txtImp00761._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.txtImp00761._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
			this.txtImp00761._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
			this.txtImp00761._ReadOnly = false;
			this.txtImp00761._SelectOnEntry = false;
			this.txtImp00761._Tooltip = "";
			this.txtImp00761._UsuarioPermiteConfigUser = false;
			this.txtImp00761.DecimalPlaces = 2;
			((Control)this.txtImp00761).Font = new Font("Segoe UI", 9.5f);
			((Control)this.txtImp00761).Location = new Point(428, 127);
			this.txtImp00761.Maximum = new decimal(new int[]
			{
				999999999,
				0,
				0,
				0
			});
		}
	}
}
