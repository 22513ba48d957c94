/*
 * Handles the bank remittance form's events, loading, deleting, closing and locking, all working
 * on the remittance held in _oRemesa and Documento. Deleting, navigating and closing each run
 * abandon or delete checks first and stop if they fail. OnLoad hides the form and creates a timer,
 * OnShown starts it, and its first tick shows the form and sets focus. Loading sets
 * _CargandoDocumento while the document is reloaded, bound and locked. obtenerBloquearControles
 * combines document state, access level, posting and closing into one lock decision.
 */
using System;
using System.Windows.Forms;

using brinoria;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.contabilidad.UserControls;
using brinoria.objetos;

namespace brinoria.contabilidad.Form
{
 public partial class frmRemesaBancaria : FormBaseDocumento
  {
    protected override void _Borrar_Documento(Boolean llPreguntar = true)
    {
      // A blank number means nothing is loaded, so only a message is shown.
      if (string.IsNullOrWhiteSpace(Documento._Numero))
      {
        FUNCTIONS._MessageBox("No tiene cargada ninguna remesa en pantalla.", "Remesa bancaria");
      }
      else
      {
        if (!_oRemesa._Comprobaciones_Borrar())
        {
          // Uses the remittance's own reason when it gives one, otherwise a generic text.
          string cMostraMissatge = _oRemesa._Error_Message;
          if (string.IsNullOrWhiteSpace(cMostraMissatge))
          {
            cMostraMissatge = "No se puede borrar la remesa.";
          }
          FUNCTIONS._MessageBox(cMostraMissatge, "Remesa bancaria");
        }
        else
        {
          base._Borrar_Documento(true);
          // After a completed delete the form is left empty, so focus goes back to the number box
          // for the next entry.
          if (_EstadoDocumento == EstadosDocumento.NoHayDocumento)
          {
            ewtextboxNumero.Focus();
          }
        }
      }
    }

    protected override void _NavegacionClickBefore(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
    {
      // Holding Shift skips the abandon checks, so navigation goes ahead with whatever tlOk
      // already holds.
      if (Control.ModifierKeys != Keys.Shift)
        tlOk = comprobacionesAbandonarDocumento();
      base._NavegacionClickBefore(teAccion, ref tlOk);
    }

    protected override void _SubscripcionEventos()
    {
      base._SubscripcionEventos();
      ((RemesaBancaria)Documento)._Error_Message_LineaRemesa_After += remesaBancaria_Error_Message_LineaRemesa_After;
      ewtextboxNumero.KeyPress += ewtextboxNumero_KeyPress;
      ewtextboxNumero.KeyDown += ewtextboxNumero_KeyDown;
      ewbtBuscar.Click += ewbtBuscar_Click;
      // The close/open and post/unpost buttons are given the remittance and the SegunEstado
      // action, and the SEPA button is given the remittance, before their Click handlers are
      // attached.
      this.ewbtCerrarAbrir._Documento = _oRemesa;
      this.ewbtCerrarAbrir._eAccionRealizar = AccionCerrarAbrirRemesa.SegunEstado;
      this.ewbtCerrarAbrir.Click += ewbtCerrarAbrir_Click;
      ewbtContabDescontab._Documento = _oRemesa;
      ewbtContabDescontab._eAccionRealizar = AccionContabDescontabRemesa.SegunEstado;
      ewbtContabDescontab.Click += ewbtContabDescontab_Click;
      ewbtGenerarSepa._Documento = _oRemesa;
      ewbtGenerarSepa.Click += ewbtGenerarSepa_Click;
      ewbtOpciones.Click += ewbtOpciones_Click;
      ewSelloContabilizada.DoubleClick += ewSelloContabilizada_DoubleClick;
      btNavegacion._Click_Before += btNavegacion__Click_Before;
      btNavegacion._Click_After += btNavegacion__Click_After; ;
      ewtextboxNumero.GotFocus += ewtextboxNumero_GotFocus;
      txtBanco._Codigo_Cambiado += TxtBanco__Codigo_Cambiado;
      ewbtGenerarSepa._SepaGeneradoCorrectamente += btGenerarSepa__SepaGeneradoCorrectamente;

      _SubscripcionEventosMantegrid();
    }

    private void ewtextboxNumero_GotFocus(object sender, EventArgs e)
    {
      // With no remittance number loaded, the box is emptied on focus and _lNumeroAutomatico is
      // set to false.
      ewtextbox _ewtxtRemesa = ((ewtextbox)sender);
      if (string.IsNullOrWhiteSpace(_oRemesa._Numero))
      {
        _ewtxtRemesa.SelectionLength = 0;
        _ewtxtRemesa.Text = "";
        _lNumeroAutomatico = false;
      }
    }

    private void TxtBanco__Codigo_Cambiado()
    {
      string lcBanco = txtBanco._GetTextBox().Text;
      // An empty bank code needs no currency check.
      if (string.IsNullOrWhiteSpace(lcBanco))
        return;

      bool continuar = true;

      //No permitir asignar una cuenta bancaria en divisa distinta a la de las previsiones de la remesa.
      if (!string.IsNullOrWhiteSpace(lcBanco))
      {
        string lcCuenta;
        string lcDivisa;
        FUNCTIONS._ObtenerCtaContableDivisaBanco(lcBanco, out lcCuenta, out lcDivisa);

        // The bank is only rejected when its account has a currency and that currency differs from
        // the company currency.
        if (!string.IsNullOrWhiteSpace(lcDivisa) && lcDivisa != _cMonedaEmpresa)
        {
          // La moneda de la empresa no es la divisa del tipo de cambio de las divisas de la remesa.
          brinoria.ewbase.Divisa _oDivisaEmpresa = new brinoria.ewbase.Divisa(this._cMonedaEmpresa);
          // Each display name falls back from _Nombre to _NombreMoneda to _Abrev, using the first
          // that is not blank.
          var cNombreDivisaEmpresa = _oDivisaEmpresa._Nombre.Trim();
          cNombreDivisaEmpresa = !string.IsNullOrWhiteSpace(cNombreDivisaEmpresa) ? cNombreDivisaEmpresa : _oDivisaEmpresa._NombreMoneda.Trim();
          cNombreDivisaEmpresa = !string.IsNullOrWhiteSpace(cNombreDivisaEmpresa) ? cNombreDivisaEmpresa : _oDivisaEmpresa._Abrev.Trim();

          brinoria.ewbase.Divisa _oDivisaCtaBcoRemesa = new brinoria.ewbase.Divisa(lcDivisa);
          var cNombreDivisaCtaBancoRemesa = _oDivisaCtaBcoRemesa._Nombre.Trim();
          cNombreDivisaCtaBancoRemesa = !string.IsNullOrWhiteSpace(cNombreDivisaCtaBancoRemesa) ? cNombreDivisaCtaBancoRemesa : _oDivisaCtaBcoRemesa._NombreMoneda.Trim();
          cNombreDivisaCtaBancoRemesa = !string.IsNullOrWhiteSpace(cNombreDivisaCtaBancoRemesa) ? cNombreDivisaCtaBancoRemesa : _oDivisaCtaBcoRemesa._Abrev.Trim();
          FUNCTIONS._MessageBox("No se puede asignar una cuenta bancaria de divisa " + cNombreDivisaCtaBancoRemesa + " para gestionar el " +
            (_oRemesa._TipoRemesaBancaria == TipoRemesaBancaria.Cobro ? "cobro" : "pago") + " de la remesa porque la divisa de las previsiones de la remesa no es " +
            cNombreDivisaCtaBancoRemesa + ".", "Remesa bancaria");
          continuar = false;
        }
      }

      if (!continuar)
      {
        // Si no se pudo asignar el banco, refrescamos el valor mostrado en los controles para que se corresponda con el valor actualizado en la remesa.
        _oRemesa._Banco = "";
        // ReadValue pulls the cleared _Banco back into the bound control, so the box no longer
        // shows the rejected code.
        if (txtBanco.DataBindings.Count > 0)
          txtBanco.DataBindings[0].ReadValue();
      }
    }

    private void btGenerarSepa__SepaGeneradoCorrectamente(object sender, EventArgs e)
    {
      this._Refresh();
    }

    private void timerCargaPantalla_Tick(object sender, EventArgs e)
    {
      // The tick does nothing until the form is visible, and then disables its timer so the reveal
      // and focus run once.
      if (this.Visible)
      {
        Timer oTimerHack = (Timer)sender;
        oTimerHack.Enabled = false;
        this.Opacity = 100;
        this.BringToFront();
        // While the form is waiting for a code, focus goes to the number box. Otherwise the stamps
        // are refreshed and the lines grid gets focus.
        if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
        {
          ewtextboxNumero.Focus();
        }
        else
        {
          this.refrescarSellos();
          this.mantegridLinies.Focus();
        }
      }
    }

    private void btNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref Boolean tlOk)
    {
      // Navigation is always allowed here, and the form stays blocked until the matching
      // _Click_After unblocks it.
      tlOk = true;
      FUNCTIONS._BloquearFormulario(this, true);
    }

    private void btNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClave)
    {
      FUNCTIONS._BloquearFormulario(this, false);
    }

    protected override void _SubscripcionEventosMantegrid()
    {
      mantegridLinies._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(mantegridLinies__Row_Delete_After);
      mantegridLinies._Grid.RowPrePaint += mantegridLinies__Grid_RowPrePaint;
      mantegridLinies._Grid.Enter += mantegridLinies_Grid_Enter;
      mantegridLinies._Grid.CellEnter += mantegridLinies_Grid_CellEnter;
    }

    protected override void _Cargar_Documento(Boolean tlNavegacion = false)
    {
      // The current number is saved first because _New is called before _Load when not navigating,
      // and the number is put back so _Load works on it.
      string numeroActual = _oRemesa._Numero;

      // If a document is open and abandoning it fails, the load is cancelled and the open document
      // stays.
      if (_EstadoDocumento != EstadosDocumento.NoHayDocumento && !_oDocumento._Abandonar_Documento())
        return;

      // _CargandoDocumento stays true through load, binding and locking, and is cleared at the
      // end.
      _CargandoDocumento = true;
      _EstadoDocumento = EstadosDocumento.HayDocumento;

      if (!tlNavegacion)
      {
        this._oDocumento._New();
        this._oDocumento._Fecha = this.txtFecha.Value;
        _oRemesa._Numero = numeroActual;
      }
      this._oDocumento._Load();
      _Binding();
      _Bloquear_Controles();
      _Refrescar_Observaciones();

      _CargandoDocumento = false;
    }

    protected override void _Cargar_Propiedades_Documento()
    {
      base._Cargar_Propiedades_Documento();
      // The number typed in the box is copied into the remittance after the base properties are
      // loaded.
      _oRemesa._Numero = this.ewtextboxNumero.Text;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // If the abandon checks fail, closing is cancelled.
      if (!comprobacionesAbandonarDocumento())
      {
        e.Cancel = true;
        return;
      }
      // The form is blocked while the document is saved and unblocked before the base closing
      // logic runs.
      FUNCTIONS._BloquearFormulario(this, true);
      this._Documento._Save();
      FUNCTIONS._BloquearFormulario(this, false);
      base.OnFormClosing(e);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!this.DesignMode)
      {
        // The form starts fully transparent and the timer starts disabled, so nothing shows until
        // the first tick after OnShown.
        this.Opacity = 0;
        this._oTimerCargaPantalla = new Timer();
        this._oTimerCargaPantalla.Enabled = false;
      }
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (this.DesignMode == false)
      {
        if (EW_GLOBAL._EsEjecutable == true)
        {
          // A consolidated company cannot open this form, so it closes with Cancel before the
          // timer is started.
          if(!_lEmpresaNormal)
          {
            FUNCTIONS._MessageBox("No se puede acceder al formulario de remesa en una empresa consolidada.", "Remesas bancaria");  
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
            return;
          }

          this._oTimerCargaPantalla.Enabled = true;
          // A 1 ms interval makes the first tick fire as soon as the message loop runs after the
          // form is shown.
          this._oTimerCargaPantalla.Interval = 1;
          this._oTimerCargaPantalla.Tick += new System.EventHandler(this.timerCargaPantalla_Tick);
        }
      }
    }
    
    protected void mostrarOcultarLabelAsientosRemesa(Boolean tlMostrar)
    {
      if (!tlMostrar) 
      {
        this.ewlblRemesaContabilizadEn.Visible = false;
      }
      else
      {
        this.ewlblRemesaContabilizadEn.Visible = true;
        this.ewlblRemesaContabilizadEn.Text = this.obtenerTextoNumerosAsientos();
        // The text is measured in Segoe UI 10 pt to place the label's left edge 33 pixels plus the
        // text width from the form's right edge. For example, a form 800 wide and text 200 wide
        // give Left = 800 - 200 - 33 = 567.
        System.Drawing.SizeF tamanoLiteralAsientos = this.CreateGraphics().MeasureString(this.ewlblRemesaContabilizadEn.Text, new System.Drawing.Font("Segoe UI",10.0F, System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Point));
        // The anchor is cleared while Left is set and then set to Right, so the label keeps its
        // distance from the right edge when the form is resized.
        this.ewlblRemesaContabilizadEn.Anchor = AnchorStyles.None;
        this.ewlblRemesaContabilizadEn.Left = this.Width - Convert.ToInt32(tamanoLiteralAsientos.Width) - 33;
        this.ewlblRemesaContabilizadEn.Anchor = AnchorStyles.Right;
      }
    }

    protected Boolean obtenerBloquearControles()
    {
      // Controls are locked unless a document is loaded or a new one is being entered. Each later
      // test runs only while the controls are still unlocked.
      Boolean tlBloquear = (_EstadoDocumento != EstadosDocumento.HayDocumento && _EstadoDocumento != EstadosDocumento.EntrandoNuevo);

      if (!tlBloquear)
      {
        // A read-only document or any access level other than Completo locks the controls. For
        // example, a loaded, editable remittance with full access that is neither posted nor
        // closed stays unlocked, and posting it alone makes this return true.
        tlBloquear = _oDocumento._Solo_Lectura == true || _NivelAcceso != _TiposAccesosPantalla.Completo;
      }

      if (!tlBloquear)
      {
        tlBloquear = _oRemesa._Asentada;
      }

      if (!tlBloquear)
      {
        tlBloquear = _oRemesa._Cerrada;
      }

      return tlBloquear;
    }
  }
}
