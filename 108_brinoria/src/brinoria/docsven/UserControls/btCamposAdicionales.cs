/*
 * Button that opens the external "mCampos2" form for the current document. A click reads the
 * document assigned to _Documento, picks a code string from its type, and passes it to
 * NETVFP._Abrir_Formulario_VFP with the document's number, its letter and the current user.
 */
namespace brinoria.docsven.UserControls
{
  using global::brinoria.@global;
  using global::brinoria.interficies;
  using global::brinoria.netvfp;
  using global::brinoria.objetos;
  using System;
  using System.Windows.Forms;

  public class btCamposAdicionales : ewbutton, IObjetoDocumento
  {
    // Fields
    private object _oDocumento;

    public btCamposAdicionales()
    {
      this.Text = "Campos adicionales";
      this.Click += new EventHandler(this.ewButtonCamposAdicionales_Click);
      // The button stays visible only when the global wl_mcampos2 converts to true or profile
      // editing is active.
      if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")) && !EW_GLOBAL._EdicionPerfiles)
      {
        this.Visible = false;
      }
    }

    // Methods
    private void ewButtonCamposAdicionales_Click(object sender, EventArgs e)
    {
      string str2 = "";
      string str = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

      // With no document or a blank number, the click does nothing.
      if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Numero))
      {
        return;
      }

      // Ticket, AlbaranVenta and Factura share one code, and any other type than the listed ones
      // passes an empty code.
      if (this._Documento._TipoDocumento == eTipoDocumento.Ticket || this._Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || this._Documento._TipoDocumento == eTipoDocumento.Factura)
      {
        str2 = "V_D_ALBVEN";
      }
      else if (this._Documento._TipoDocumento == eTipoDocumento.PedidoVenta)
      {
        str2 = "V_D_PEDIVE";
      }
      else if (this._Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta)
      {
        str2 = "V_D_PRESUV";
      }
      else
      {
        str2 = "";
      }

      // The form receives, in order, the number 1, the number, the letter, two empty strings, the
      // type code, the user and an empty string.
      object[] arguments = new object[] { 1, this._Documento._Numero, this._Documento._Letra, "", "", str2, str, "" };
      NETVFP._Abrir_Formulario_VFP("mCampos2", arguments);
    }

    // Properties
    public dynamic _Documento
    {
      // Since the value is dynamic, members such as _Numero are resolved only at run time, when
      // the click handler uses them.
      get
      {
        return this._oDocumento;
      }
      set
      {
        this._oDocumento = value;
      }
    }
  }
}
