/*
 * Provides a button that checks a sales document and then opens its cash-sale data. A click does
 * nothing without a document. Otherwise it raises _Click_Before, which may cancel the click. Next
 * it runs the validations, creates the cash data on first use and shows it, then refreshes the
 * customer box on the form. If a validation fails, it shows that message through the document
 * instead. It then raises _Click_After.
 */
namespace brinoria.botones
{
  using System;
  using System.Windows.Forms;

  using brinoria.objetos;
  using brinoria.interficies;
  using brinoria.docsven;

  using brinoria.@global;

  public class btDatosContado : ewbutton, IObjetoDocumento
  {
    /// <summary>
    /// The document is dynamic, so members such as _Numero, _TipoDoc and _Cabecera are bound at run
    /// time and a missing one fails only when the click reaches it.
    /// </summary>
    private dynamic _oDocumento; public dynamic _Documento  {get {return _oDocumento;} set  {_oDocumento = value;} }

    public event _Click_Before_Handler _Click_Before;
    public event _Click_After_Handler _Click_After;

    public btDatosContado()
    {
      this.Text = "Datos al contado";
      this.Click += new EventHandler(btDatosContado_Click);

      if (!this.DesignMode)
      {
        // Under the AsesorContable flavour the button is hidden unless profile editing is on.
        if (EW_GLOBAL._EdicionPerfiles == false && EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
        {
          this.Visible = false;
        }
      }

    }

    public void btDatosContado_Click(Object sender, EventArgs e)
    {
      Boolean tlOk = true;
      String lsMensaje = String.Empty;

      // Without a document the click returns before either event fires.
      if (_Documento == null)
      {
        return;
      }

      #region >> PRE-EVENTO << 

      if (_Click_Before != null)
      {
        // Handlers get tlOk by reference; setting it false skips validation, display and
        // _Click_After.
        _Click_Before(ref tlOk);
      }

      #endregion

      if (tlOk)
      {
        #region >> Validaciones

        // Each later check runs only while lsMensaje is still empty, so only the first failing
        // rule is reported; a type 3 document with no number reports only the missing number.
        if (String.IsNullOrWhiteSpace(_Documento._Numero))
        {
          lsMensaje = "Es necesario entrar el número del documento.";
        }

        if (String.IsNullOrWhiteSpace(lsMensaje) && _Documento._TipoDoc == 3)
        {
          lsMensaje = "En presupuestos de venta no se pueden entrar datos al contado.";
        }

        if (String.IsNullOrWhiteSpace(lsMensaje) && String.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
        {
          lsMensaje = "Es necesario entrar un cliente en el documento.";
        }

        // A cash-sale customer passes, and so does the customer code stored in the wc_clivarios
        // variable even when it is not flagged as cash. When wl_torbetro is set, the message shows the
        // ERP customer code instead of the internal one.
        if (String.IsNullOrWhiteSpace(lsMensaje) && !_Documento._Cabecera._oCliente._Es_Contado() && _Documento._Cabecera._Cliente != Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios")))
        {
          String lcCliente = _Documento._Cabecera._Cliente;

          if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
          {
            lcCliente = _Documento._Cabecera._ClienteERP;
          }

          lsMensaje = "El cliente " + lcCliente.Trim()  + " no es un cliente al contado.";
        }

        Boolean lbSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        Boolean lbFichaCli = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fichacli"));

        // Type 1 documents need wl_sage50 or wl_fichacli to be true; other types skip this rule.
        if (String.IsNullOrWhiteSpace(lsMensaje) && _Documento._TipoDoc == 1 && lbSage50 == false && lbFichaCli == false)
        {
          lsMensaje = "Es necesario tener activada la opción 'Presentar ficha de clientes varios' en la configuración del módulo TPV.";
        }

        #endregion

        if (String.IsNullOrWhiteSpace(lsMensaje))
        {
          // The cash data object is built once from the header and its document type, then reused
          // on later clicks.
          if (_Documento._Cabecera._DatosContado == null)
          {
            _Documento._Cabecera._DatosContado = new Docsven.ewDatosContado(_Documento._Cabecera, _Documento._Cabecera._Tipo_Doc);
          }

          if (_Documento._LinkForm)
          {
            _Documento._Cabecera._DatosContado._Show();
          }

          if (_Documento._LinkForm)
          {
            Form lfGeneral = this.FindForm();
            Control[] lcTemporal = null;

            // The search covers nested controls, and only the first match is refreshed, after the
            // cash data window was shown.
            lcTemporal = lfGeneral.Controls.Find("txtClienteDocVen", true);
            if (lcTemporal.Length > 0)
            {
              ((brinoria.docsven.UserControls.txtClienteDocVen)lcTemporal[0])._Refresh();
            }
          }

        }
        else
        {
          _Documento._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        #region >> POST-EVENTO <<

        // Runs whether validation passed or failed, as long as the before-event left tlOk true.
        if (_Click_After != null)
        {
          _Click_After();
        }

        #endregion

      }
    }

    /// <summary>
    /// tlOk is passed by ref so one shared flag collects the vote of every subscribed handler.
    /// </summary>
    public delegate void _Click_Before_Handler(ref Boolean tlOk);
    public delegate void _Click_After_Handler();

  }
}
