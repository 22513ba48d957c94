/*
 * A print-options panel binds three public properties (one-by-one printing, copies and margin in
 * mm) two-way to a checkbox and two spinners. The copies spinner and its label are hidden, so
 * copies are set only through _Copias. Load snapshots the one-by-one and copies values and creates
 * the bindings; _Initialize later restores that snapshot into the controls. Ticking one-by-one
 * shows a red warning when the registry says Windows manages the default printer.
 */
using brinoria.cliente;
using static brinoria.cliente.DocPrintRecibo;
using brinoria.formul.UserControls;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CallaBex.S50.Comunicados.Visual.UserControls;

public class OpcionesImpresionComunicado : OpcionesAdicionalesImpresion
{
	private int _nCopias;

	private int _nMargen;

	private int _nCopiasOri;

	private bool _bImprimirUnoXUno;

	private bool _bIsLoad;

	private bool _bImprimirUnoXUnoOri = true;

	private IContainer components = null;

	private ewcheckbox chImprimirUnReciboPorHoja;

	private ewnumericupdown txtCopias;

	private ewlabel ewlabel1;

	private ewlabel ewError;

	private ewlabel ewlblMargen;

	private ewnumericupdown txtMargen;

	private ewlabel ewlblMargen2;

	public int _Copias
	{
		get
		{
			return _nCopias;
		}
		set
		{
			_nCopias = value;
		}
	}

	public bool _ImprimirUnoXUno
	{
		get
		{
			return _bImprimirUnoXUno;
		}
		set
		{
			_bImprimirUnoXUno = value;
		}
	}

	public int _Margen
	{
		get
		{
			return _nMargen;
		}
		set
		{
			_nMargen = value;
		}
	}

	public OpcionesImpresionComunicado()
	{
		InitializeComponent();
		txtCopias.DecimalPlaces = 0;
		// Whole numbers only, capped at 99.
		txtCopias.Maximum = 99m;
		txtCopias.Visible = false;
		txtMargen.DecimalPlaces = 0;
		txtMargen.Minimum = 0m;
		txtMargen.Maximum = 99m;
		_cTitulo = "Opciones";
		ewError._PropiedadesDeEstilos._AplicarEstilos = false;
	}

	/// <summary>
	/// Until Load has run this does nothing, since there is no snapshot to restore; the margin is
	/// never reset.
	/// </summary>
	public override void _Initialize()
	{
		if (_bIsLoad)
		{
			_Copias = _nCopiasOri;
			_ImprimirUnoXUno = _bImprimirUnoXUnoOri;
			_DataBindings();
		}
	}

	private void OpcionesImpresionRemesa_Load(object sender, EventArgs e)
	{
		_bIsLoad = true;
		_bImprimirUnoXUnoOri = _ImprimirUnoXUno;
		_nCopiasOri = _Copias;
		Dictionary<string, TipoRecibo> dictionary = new Dictionary<string, TipoRecibo>();
		TipoRecibo[] array = (TipoRecibo[])Enum.GetValues(typeof(TipoRecibo));
		foreach (TipoRecibo tipoRecibo in array)
		{
			if (tipoRecibo != TipoRecibo.ReciboEspecial)
			{
				dictionary.Add(tipoRecibo.__GetDescription(), tipoRecibo);
			}
		}
		_DataBindings();
	}

	/// <summary>
	/// Each binding is created once; later calls only reread the property into the control, because
	/// adding a second binding to the same control property throws.
	/// </summary>
	private void _DataBindings()
	{
		if (chImprimirUnReciboPorHoja.DataBindings.Count == 0)
		{
			chImprimirUnReciboPorHoja.DataBindings.Add("Checked", this, "_ImprimirUnoXUno");
		}
		else
		{
			chImprimirUnReciboPorHoja.DataBindings[0].ReadValue();
		}
		if (txtCopias.DataBindings.Count == 0)
		{
			txtCopias.DataBindings.Add("Value", this, "_Copias");
		}
		else
		{
			txtCopias.DataBindings[0].ReadValue();
		}
		if (txtMargen.DataBindings.Count == 0)
		{
			txtMargen.DataBindings.Add("Value", this, "_Margen");
		}
		else
		{
			txtMargen.DataBindings[0].ReadValue();
		}
	}

	private void chImprimirUnReciboPorHoja_CheckedChanged(object sender, EventArgs e)
	{
		ewError.Visible = chImprimirUnReciboPorHoja.Checked && DetectarOpcionImpresoraPredeterminada();
	}

	/// <summary>
	/// Returns true only when LegacyDefaultPrinterMode exists and converts to false, e.g. 0 gives
	/// true and 1 gives false; a missing key or value, or any exception, gives false.
	/// </summary>
	private bool DetectarOpcionImpresoraPredeterminada()
	{
		bool result = false;
		try
		{
			using Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows");
			if (registryKey != null && registryKey.GetValue("LegacyDefaultPrinterMode") != null)
			{
				result = !Convert.ToBoolean(registryKey.GetValue("LegacyDefaultPrinterMode"));
			}
		}
		catch
		{
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		chImprimirUnReciboPorHoja = new brinoria.objetos.ewcheckbox();
		txtCopias = new brinoria.objetos.ewnumericupdown();
		ewlabel1 = new brinoria.objetos.ewlabel();
		ewError = new brinoria.objetos.ewlabel();
		ewlblMargen = new brinoria.objetos.ewlabel();
		txtMargen = new brinoria.objetos.ewnumericupdown();
		ewlblMargen2 = new brinoria.objetos.ewlabel();
		((System.ComponentModel.ISupportInitialize)txtCopias).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtMargen).BeginInit();
		base.SuspendLayout();
		chImprimirUnReciboPorHoja._DescripcionError = "";
		chImprimirUnReciboPorHoja._DescripcionOpcional = null;
		chImprimirUnReciboPorHoja._EditMode = false;
		chImprimirUnReciboPorHoja._EsOpcionalConfigUser = false;
		chImprimirUnReciboPorHoja._GuardarEnSettings = false;
		chImprimirUnReciboPorHoja._OpcionConfiguracion = "";
		chImprimirUnReciboPorHoja._PermitirConfigUser = true;
		chImprimirUnReciboPorHoja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
		chImprimirUnReciboPorHoja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
		chImprimirUnReciboPorHoja._UsuarioPermiteConfigUser = false;
		chImprimirUnReciboPorHoja.AutoSize = true;
		chImprimirUnReciboPorHoja.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		chImprimirUnReciboPorHoja.Location = new System.Drawing.Point(3, 3);
		chImprimirUnReciboPorHoja.Name = "chImprimirUnReciboPorHoja";
		chImprimirUnReciboPorHoja.Size = new System.Drawing.Size(139, 21);
		chImprimirUnReciboPorHoja.TabIndex = 3;
		chImprimirUnReciboPorHoja.Text = "Imprimir uno a uno";
		chImprimirUnReciboPorHoja.UseVisualStyleBackColor = true;
		chImprimirUnReciboPorHoja.CheckedChanged += new System.EventHandler(chImprimirUnReciboPorHoja_CheckedChanged);
		txtCopias._DescripcionError = "";
		txtCopias._DescripcionOpcional = null;
		txtCopias._EditMode = false;
		txtCopias._ErrorValidation = false;
		txtCopias._EsOpcionalConfigUser = false;
		txtCopias._PermitirConfigUser = true;
		txtCopias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
		txtCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
		txtCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
		txtCopias._ReadOnly = false;
		txtCopias._SelectOnEntry = false;
		txtCopias._Tooltip = "";
		txtCopias._UsuarioPermiteConfigUser = false;
		txtCopias.Font = new System.Drawing.Font("Arial", 9.5f);
		txtCopias.Location = new System.Drawing.Point(78, 203);
		txtCopias.Name = "txtCopias";
		txtCopias.Size = new System.Drawing.Size(49, 22);
		txtCopias.TabIndex = 20;
		txtCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		txtCopias.Value = new decimal(new int[4]);
		txtCopias.Visible = false;
		ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
		ewlabel1.AutoSize = true;
		ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		ewlabel1.Location = new System.Drawing.Point(0, 205);
		ewlabel1.Name = "ewlabel1";
		ewlabel1.Size = new System.Drawing.Size(69, 17);
		ewlabel1.TabIndex = 21;
		ewlabel1.Text = "Nº copias:";
		ewlabel1.Visible = false;
		ewError._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
		ewError.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		ewError.ForeColor = System.Drawing.Color.Red;
		ewError.Location = new System.Drawing.Point(0, 56);
		ewError.Name = "ewError";
		ewError.Size = new System.Drawing.Size(149, 144);
		ewError.TabIndex = 22;
		ewError.Text = "Tiene activa la opción \"Permitir que Windows administre mi impresora predeterminada\", esto provará que no se pueda establecer la impresora. ";
		ewError.Visible = false;
		ewlblMargen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
		ewlblMargen.AutoSize = true;
		ewlblMargen.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		ewlblMargen.Location = new System.Drawing.Point(0, 30);
		ewlblMargen.Name = "ewlblMargen";
		ewlblMargen.Size = new System.Drawing.Size(57, 17);
		ewlblMargen.TabIndex = 23;
		ewlblMargen.Text = "Margen:";
		txtMargen._DescripcionError = "";
		txtMargen._DescripcionOpcional = null;
		txtMargen._EditMode = false;
		txtMargen._ErrorValidation = false;
		txtMargen._EsOpcionalConfigUser = false;
		txtMargen._PermitirConfigUser = true;
		txtMargen._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
		txtMargen._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
		txtMargen._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
		txtMargen._ReadOnly = false;
		txtMargen._SelectOnEntry = false;
		txtMargen._Tooltip = "";
		txtMargen._UsuarioPermiteConfigUser = false;
		txtMargen.Font = new System.Drawing.Font("Arial", 9.5f);
		txtMargen.Location = new System.Drawing.Point(61, 28);
		txtMargen.Name = "txtMargen";
		txtMargen.Size = new System.Drawing.Size(49, 22);
		txtMargen.TabIndex = 4;
		txtMargen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		txtMargen.Value = new decimal(new int[4]);
		ewlblMargen2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
		ewlblMargen2.AutoSize = true;
		ewlblMargen2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
		ewlblMargen2.Location = new System.Drawing.Point(112, 30);
		ewlblMargen2.Name = "ewlblMargen2";
		ewlblMargen2.Size = new System.Drawing.Size(30, 17);
		ewlblMargen2.TabIndex = 25;
		ewlblMargen2.Text = "mm";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.AutoSize = true;
		base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		base.Controls.Add(ewlblMargen2);
		base.Controls.Add(txtMargen);
		base.Controls.Add(ewlblMargen);
		base.Controls.Add(ewError);
		base.Controls.Add(ewlabel1);
		base.Controls.Add(txtCopias);
		base.Controls.Add(chImprimirUnReciboPorHoja);
		base.Name = "OpcionesImpresionComunicado";
		base.Size = new System.Drawing.Size(152, 228);
		base.Load += new System.EventHandler(OpcionesImpresionRemesa_Load);
		((System.ComponentModel.ISupportInitialize)txtCopias).EndInit();
		((System.ComponentModel.ISupportInitialize)txtMargen).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
