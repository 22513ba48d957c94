/*
 * Hosts the user centre screen. On load it chooses the cloud or the classic user-centre control,
 * depending on Negocio.CloudIdActivo(), adds it to the form and wires its events. Both controls
 * lock the screen while their data updates and report dashboard changes, which the exit button
 * then announces with a restart notice. Only the cloud variant shows the bottom panel, whose merge
 * button appears when unmerged users exist; that button opens the merge wizard and then reloads
 * the cloud control's tree. Once the form is shown, the merge button copies its look from a
 * FormSatelite accept button.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.usuario.Forms;

public partial class frmUsuarios : FormSalir
{
    private readonly CentroUsuarios Negocio = new CentroUsuarios();
    private Usuario _oCurrentUser = new Usuario();

	/// <summary>
	/// Set when either control reports a dashboard change; it is not reset anywhere in this class,
	/// so after the first change every exit shows the notice.
	/// </summary>
	bool _hayCambiosEnDashboard;
    /// <summary>
    /// Holds the control only in cloud mode; in classic mode it stays null, so the reload after a
    /// merge is skipped.
    /// </summary>
    private object _centroUsuariosUC;

    public frmUsuarios()
    {
        InitializeComponent();

        FormBorderStyle = FormBorderStyle.FixedSingle;
        MinimizeBox = false;
        MaximizeBox = false;

        _Pantalla = "CENTRO_USUARIOS";
        _MenuOpcionesBoton = true;
    }

    protected override void OnLoad(EventArgs e)
    {
        // When this is false the method returns at once: no control is added and base.OnLoad is
        // not called.
        if (!EW_GLOBAL._EsEjecutable)
        {
            return;
        }

        if (Negocio.CloudIdActivo())
        {
            brinoria.usuario.UserControls.CentroUsuariosCloudUC ucControl = new brinoria.usuario.UserControls.CentroUsuariosCloudUC();
            _centroUsuariosUC = ucControl;

            this.Controls.Add(ucControl);
            ucControl.Location = new System.Drawing.Point(8, 26);
			panelNavegacion.Visible = true;
			// The merge button is shown only when there are users left to merge; otherwise the
			// panel shows just the access button.
			btUnificar.Visible = CentroUsuarios.ExistenUsuariosSinUnificar();

            ucControl.CambiosEnDashboard += new brinoria.usuario.UserControls.CentroUsuariosBaseUC.EventoCambiosEnDashboardHandler(UcControl_CambiosEnDashboard);
			// Both lambdas call one handler with a flag: true locks the screen when an update
			// starts, false unlocks it when the update ends.
			ucControl.DataUpdating += (object sender, EventArgs eventargs) => UcControl_ActualizandoDatos(sender, eventargs, true);
			ucControl.DataUpdated += (object sender, EventArgs eventargs) => UcControl_ActualizandoDatos(sender, eventargs, false);
        }
        else
        {
            brinoria.usuario.UserControls.CentroUsuariosClassicUC ucControl = new brinoria.usuario.UserControls.CentroUsuariosClassicUC();

            this.Controls.Add(ucControl);
            ucControl.Location = new System.Drawing.Point(8, 26);
			// Classic mode hides the whole panel, so neither the access button nor the merge
			// button is reachable.
			panelNavegacion.Visible = false;

            ucControl.CambiosEnDashboard += new brinoria.usuario.UserControls.CentroUsuariosBaseUC.EventoCambiosEnDashboardHandler(UcControl_CambiosEnDashboard);
			ucControl.DataUpdating += (object sender, EventArgs eventargs) => UcControl_ActualizandoDatos(sender, eventargs, true);
			ucControl.DataUpdated += (object sender, EventArgs eventargs) => UcControl_ActualizandoDatos(sender, eventargs, false);
        }

        base.OnLoad(e);
    }

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);

		AplicarEstiloBotonUnificar();
	}

	private void UcControl_ActualizandoDatos(object sender, EventArgs e, bool bloquear)
	{
		_LockScreen(bloquear);
	}

	private void UcControl_CambiosEnDashboard(object sender, EventArgs e)
	{
		// A null sender is ignored and does not flag a change.
		if (sender != null)
			_hayCambiosEnDashboard = true;
	}

	private void EventoBotonSalir_Click(object sender, EventArgs e)
	{
		if (_hayCambiosEnDashboard)
		{
			brinoria.functions.FUNCTIONS._MessageBox("Los cambios en la presentación del escritorio Nexo tendrán efecto al reiniciar el programa.",
				MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
				"");
		}
	}

	/// <summary>
	/// Creates a temporary FormSatelite only to read its accept button's style; the using block
	/// disposes it afterwards. btAccesos is then resized to match btUnificar, so both panel buttons
	/// keep the same size.
	/// </summary>
	private void AplicarEstiloBotonUnificar()
	{
		using (FormSatelite oForm = new FormSatelite())
		{
			if (oForm != null)
			{
				CopiarEstilos(oForm._Aceptar, this.btUnificar);
				this.btAccesos.Size = this.btUnificar.Size;
			}
		}
	}

	/// <summary>
	/// Copies each style property one at a time from origen to destino; a new style property is
	/// copied only if a line is added here.
	/// </summary>
	private void CopiarEstilos(ewbutton origen, ewbutton destino)
	{
		destino._PropiedadesDeEstilos._AnguloDegradado = origen._PropiedadesDeEstilos._AnguloDegradado;
		destino._PropiedadesDeEstilos._AplicarEstilos = origen._PropiedadesDeEstilos._AplicarEstilos;
		destino._PropiedadesDeEstilos._ColorBorde = origen._PropiedadesDeEstilos._ColorBorde;
		destino._PropiedadesDeEstilos._ColorDisabled = origen._PropiedadesDeEstilos._ColorDisabled;
		destino._PropiedadesDeEstilos._ColorFondoClaro = origen._PropiedadesDeEstilos._ColorFondoClaro;
		destino._PropiedadesDeEstilos._ColorFondoClaroMouseDown = origen._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
		destino._PropiedadesDeEstilos._ColorFondoClaroMouseMove = origen._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
		destino._PropiedadesDeEstilos._ColorFondoOscuro = origen._PropiedadesDeEstilos._ColorFondoOscuro;
		destino._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = origen._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
		destino._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = origen._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
		destino._PropiedadesDeEstilos._ColorFuente = origen._PropiedadesDeEstilos._ColorFuente;
		destino._PropiedadesDeEstilos._ColorResalte = origen._PropiedadesDeEstilos._ColorResalte;
		destino._PropiedadesDeEstilos._ColorTransparenteImagen = origen._PropiedadesDeEstilos._ColorTransparenteImagen;
		destino._PropiedadesDeEstilos._ColorUnderlineEntering = origen._PropiedadesDeEstilos._ColorUnderlineEntering;
		destino._PropiedadesDeEstilos._ColorUnderlineSelected = origen._PropiedadesDeEstilos._ColorUnderlineSelected;
		destino._PropiedadesDeEstilos._DistanciaDegradado = origen._PropiedadesDeEstilos._DistanciaDegradado;
		destino._PropiedadesDeEstilos._EstiloDeBorde = origen._PropiedadesDeEstilos._EstiloDeBorde;
		destino._PropiedadesDeEstilos._EstiloDeBoton = origen._PropiedadesDeEstilos._EstiloDeBoton;
		destino._PropiedadesDeEstilos._RadioRedondeo = origen._PropiedadesDeEstilos._RadioRedondeo;
	}

	private void EventoBotonUnificar_Click(object sender, EventArgs e)
	{
		frmAsistenteUnificacionUsuarios oFormAsistenteUnificacionUsuarios = new frmAsistenteUnificacionUsuarios();
		oFormAsistenteUnificacionUsuarios._ShowDialog();

		// The type test also guards the cast; only the cloud control has a tree to reload.
		if (_centroUsuariosUC != null && _centroUsuariosUC is UserControls.CentroUsuariosCloudUC)
				((UserControls.CentroUsuariosCloudUC)_centroUsuariosUC).RecargarArbol();
	}
}
