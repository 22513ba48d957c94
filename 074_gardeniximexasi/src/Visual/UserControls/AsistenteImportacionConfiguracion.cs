/*
 * Presents import settings for accounting entries and keeps them in a shared IImportacionConfig,
 * showing or moving the analytic-plan controls according to global flags read once per instance.
 * The constructor sets visibility first and then fills the two combos, since each loader only runs
 * for a visible combo; it ends by binding checkboxes and code boxes to the config through
 * _Binding. The SelectedIndexChanged handlers push combo choices into the config. Series letters
 * flow from imexasiConfig into the config in _RevisarEstado and back out in _Save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using gardenix.imexasi.Negocio;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;

namespace gardenix.imexasi.Visual.UserControls;

public partial class AsistenteImportacionConfiguracion : UserControl
{
	/// <summary>
	/// Null until _Config is assigned, and both _Save and _RevisarEstado dereference it, so it must
	/// be set before either is called.
	/// </summary>
	private imexasiConfig _oConfig;

	/// <summary>
	/// These flags are read in field initializers, before the constructor body runs, so the layout
	/// chosen from them stays fixed for the life of the control.
	/// </summary>
	private bool _lPlanes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

	private bool _lPlanesRepAuto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));

	private bool _lPlanesTodaCuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

	private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

	/// <summary>
	/// Setting _ImportacionConfig to another object does not rebind anything by itself; _Binding
	/// must run again so the controls follow the new object.
	/// </summary>
	private IImportacionConfig _oImportacionConfig = new ImportacionConfig();

	public IImportacionConfig _ImportacionConfig
	{
		get
		{
			return _oImportacionConfig;
		}
		set
		{
			_oImportacionConfig = value;
		}
	}

	public imexasiConfig _Config
	{
		get
		{
			return _oConfig;
		}
		set
		{
			_oConfig = value;
		}
	}

	public AsistenteImportacionConfiguracion()
	{
		InitializeComponent();
		// ConstructorPrivado uses the designer controls, so it has to run after
		// InitializeComponent.
		ConstructorPrivado();
	}

	private void ConstructorPrivado()
	{
		chkMarcarCobradasPagadas.Visible = false;
		ewPanelTituloPlanes.Visible = _lPlanes;
		chkAsignarPlanes.Visible = _lPlanes;
		// Showing the analytic import combo needs both flags, and showing the assign-plans combo
		// needs the second flag off, so at most one of the two combos is visible.
		lblImportarAnalitica.Visible = _lPlanes && _lPlanesTodaCuen;
		cmbImportarAnalitica.Visible = _lPlanes && _lPlanesTodaCuen;
		LoadComboImportarAnalitica();
		lblAsingarPlanes.Visible = _lPlanes && !_lPlanesTodaCuen;
		cmbAsignarPlanes.Visible = _lPlanes && !_lPlanesTodaCuen;
		if (cmbAsignarPlanes.Visible)
		{
			// Only the assign-plans combo is shown here, so it moves into the slot of the hidden
			// analytic combo and leaves no gap.
			lblAsingarPlanes.Top = lblImportarAnalitica.Top;
			cmbAsignarPlanes.Top = cmbImportarAnalitica.Top;
		}
		LoadComboAsignarPlanes();
		// This is written before _Binding, so chkAsignarPlanes starts with this value when its
		// binding is added.
		_oImportacionConfig._AsignarPlanesEnAsientosSinAnalitica = _lPlanesRepAuto;
		string text = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToShortDateString().Trim();
		chkImportarPosterior.Text = chkImportarPosterior.Text + " (" + text + ")";
		// The code is cleared before the handler is attached, so this reset is not checked by it.
		txtDivisaAsientos._Codigo = "";
		txtDivisaAsientos._Codigo_Cambiado_Before_Extended += TxtDivisaAsientos__Codigo_Cambiado_Before_Extended;
		// A zero height hides the series panel, but its code boxes are still bound below.
		ewPanelSerie.Height = (_llSerFact ? ewPanelSerie.Height : 0);
		_Binding();
	}

	private void TxtDivisaAsientos__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
	{
		// Setting tlOk to false cancels the candidate code, so the box keeps its previous value.
		if (tcValorCandidato == "000")
		{
			FUNCTIONS._MessageBox("No es posible seleccionar la divisa Euro.", "Asientos de Divisa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
			tlOk = false;
		}
	}

	private AsignarCuentasPlanesAnaliticos ObtenerSeleccionCmbAsignarPlanes()
	{
		AsignarCuentasPlanesAnaliticos oValor = AsignarCuentasPlanesAnaliticos.SoloCuentasGrupos67;
		if (!cmbAsignarPlanes.Visible)
		{
			return oValor;
		}
		// The numeric SelectedIndex is parsed as the member with the same underlying value, so
		// index 1 gives the member whose value is 1.
		if (!Enum.TryParse<AsignarCuentasPlanesAnaliticos>(cmbAsignarPlanes.SelectedIndex.ToString(), out oValor))
		{
			oValor = AsignarCuentasPlanesAnaliticos.SoloCuentasGrupos67;
		}
		return oValor;
	}

	private ImportarAnaliticaAsientos ObtenerSeleccionCmbImportarAnalitica()
	{
		ImportarAnaliticaAsientos oValor = ImportarAnaliticaAsientos.SoloCuentasGrupos67;
		if (!cmbImportarAnalitica.Visible)
		{
			return oValor;
		}
		if (!Enum.TryParse<ImportarAnaliticaAsientos>(cmbImportarAnalitica.SelectedIndex.ToString(), out oValor))
		{
			oValor = ImportarAnaliticaAsientos.SoloCuentasGrupos67;
		}
		return oValor;
	}

	private void LoadComboImportarAnalitica()
	{
		if (cmbImportarAnalitica.Visible)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("id");
			dataTable.Columns.Add("nombre");
			// Rows follow Enum.GetValues order, which sorts by underlying value. The change
			// handlers cast SelectedIndex straight to the enum, so row position must match member
			// value.
			foreach (ImportarAnaliticaAsientos value in Enum.GetValues(typeof(ImportarAnaliticaAsientos)))
			{
				dataTable.Rows.Add(Convert.ToInt16(value), value.__GetDescription());
			}
			cmbImportarAnalitica.ValueMember = "id";
			cmbImportarAnalitica.DisplayMember = "nombre";
			cmbImportarAnalitica.DataSource = dataTable;
			cmbImportarAnalitica.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbImportarAnalitica.SelectedIndex = 0;
		}
	}

	private void LoadComboAsignarPlanes()
	{
		if (cmbAsignarPlanes.Visible)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("id");
			dataTable.Columns.Add("nombre");
			foreach (AsignarCuentasPlanesAnaliticos value in Enum.GetValues(typeof(AsignarCuentasPlanesAnaliticos)))
			{
				dataTable.Rows.Add(Convert.ToInt16(value), value.__GetDescription());
			}
			cmbAsignarPlanes.ValueMember = "id";
			cmbAsignarPlanes.DisplayMember = "nombre";
			cmbAsignarPlanes.DataSource = dataTable;
			cmbAsignarPlanes.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbAsignarPlanes.SelectedIndex = 0;
		}
	}

	private void cmbImportarAnalitica_SelectedIndexChanged(object sender, EventArgs e)
	{
		int selectedIndex = cmbImportarAnalitica.SelectedIndex;
		// Any index other than 0 or 1, such as -1 when nothing is selected, becomes 0. The config
		// therefore only receives those two values.
		if (selectedIndex != 0 && selectedIndex != 1)
		{
			selectedIndex = 0;
		}
		_oImportacionConfig._ImportarAnaliticaAsientos = (ImportarAnaliticaAsientos)selectedIndex;
	}

	private void cmbAsignarPlanes_SelectedIndexChanged(object sender, EventArgs e)
	{
		int selectedIndex = cmbAsignarPlanes.SelectedIndex;
		// Same fallback as the analytic combo, but three options are accepted: 0, 1 and 2.
		if (selectedIndex != 0 && selectedIndex != 1 && selectedIndex != 2)
		{
			selectedIndex = 0;
		}
		_oImportacionConfig._AsignarCuentasPlanesAnaliticos = (AsignarCuentasPlanesAnaliticos)selectedIndex;
	}

	private void QuitarBindingsAntiguos(Control oControl)
	{
		// A control is unbound only when its first binding points at an object other than the
		// current config, for example after _ImportacionConfig was replaced. Bindings to the
		// current object are kept.
		if (oControl.DataBindings.Count > 0 && !ReferenceEquals(oControl.DataBindings[0].DataSource, _oImportacionConfig))
		{
			oControl.DataBindings.Clear();
		}
	}

	public void _Binding()
	{
		QuitarBindingsAntiguos(chkCrearPrevisiones);
		QuitarBindingsAntiguos(chkImportarPosterior);
		QuitarBindingsAntiguos(chkMarcarCobradasPagadas);
		QuitarBindingsAntiguos(chkAsignarPlanes);
		QuitarBindingsAntiguos(txtDivisaAsientos);
		QuitarBindingsAntiguos(txtSerieDefecto);
		QuitarBindingsAntiguos(txtSerieRectiDefecto);
		// A binding that survived is refreshed with ReadValue, which pulls the config property
		// into the control. Otherwise a new binding is added, so calling _Binding again never
		// duplicates bindings.
		if (chkCrearPrevisiones.DataBindings.Count > 0)
		{
			chkCrearPrevisiones.DataBindings[0].ReadValue();
		}
		else
		{
			chkCrearPrevisiones.DataBindings.Add("Checked", _oImportacionConfig, "_CrearPrevisionesAsientosFacturas", formattingEnabled: true);
		}
		if (chkImportarPosterior.DataBindings.Count > 0)
		{
			chkImportarPosterior.DataBindings[0].ReadValue();
		}
		else
		{
			chkImportarPosterior.DataBindings.Add("Checked", _oImportacionConfig, "_ImportarAsientosPosteriores", formattingEnabled: true);
		}
		if (chkMarcarCobradasPagadas.DataBindings.Count > 0)
		{
			chkMarcarCobradasPagadas.DataBindings[0].ReadValue();
		}
		else
		{
			chkMarcarCobradasPagadas.DataBindings.Add("Checked", _oImportacionConfig, "_MarcarPrevisionesCobradasPagadas", formattingEnabled: true);
		}
		if (chkAsignarPlanes.DataBindings.Count > 0)
		{
			chkAsignarPlanes.DataBindings[0].ReadValue();
		}
		else
		{
			chkAsignarPlanes.DataBindings.Add("Checked", _oImportacionConfig, "_AsignarPlanesEnAsientosSinAnalitica", formattingEnabled: true);
		}
		if (txtDivisaAsientos.DataBindings.Count > 0)
		{
			txtDivisaAsientos.DataBindings[0].ReadValue();
		}
		else
		{
			// The code boxes bind through their _Codigo property rather than Text.
			txtDivisaAsientos.DataBindings.Add("_Codigo", _oImportacionConfig, "_DivisaAsientosSinDivisa", formattingEnabled: true);
		}
		if (txtSerieDefecto.DataBindings.Count > 0)
		{
			txtSerieDefecto.DataBindings[0].ReadValue();
		}
		else
		{
			txtSerieDefecto.DataBindings.Add("_Codigo", _oImportacionConfig, "_SerieAsientosFacturaVenta", formattingEnabled: true);
		}
		if (txtSerieRectiDefecto.DataBindings.Count > 0)
		{
			txtSerieRectiDefecto.DataBindings[0].ReadValue();
		}
		else
		{
			txtSerieRectiDefecto.DataBindings.Add("_Codigo", _oImportacionConfig, "_SerieRectiAsientosFacturaVenta", formattingEnabled: true);
		}
	}

	public bool _Save()
	{
		// The series codes are taken from the code boxes, not from the import config, before the
		// persisted config saves and returns its result.
		_oConfig._LetraDef = txtSerieDefecto._Codigo;
		_oConfig._LetraRectiDef = txtSerieRectiDefecto._Codigo;
		return _oConfig._Save();
	}

	public void _RevisarEstado()
	{
		// Blank or whitespace letters are stored as an empty string. The code boxes show the new
		// values once their bindings read the config again, as _Binding does.
		_oImportacionConfig._SerieAsientosFacturaVenta = ((!string.IsNullOrWhiteSpace(_Config._LetraDef)) ? _Config._LetraDef : "");
		_oImportacionConfig._SerieRectiAsientosFacturaVenta = ((!string.IsNullOrWhiteSpace(_Config._LetraRectiDef)) ? _Config._LetraRectiDef : "");
	}
}
