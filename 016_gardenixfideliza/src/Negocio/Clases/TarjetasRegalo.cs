/*
 * Manages gift cards sold on a sales document line through the loyalty add-on's web service:
 * checking whether a card exists, reading its balance, activating it for an amount and refunding
 * it. The constructor looks up the registered add-on, and the operations then call its web service
 * object. After each call they copy that service's error message into _Error_Message, so callers
 * read errors from this object. Activation and refund use _DocLinea's number and letter, so the
 * line must be assigned first. On success, _ActualizarDatos stores the card code in the line
 * extension and may reprice the line.
 */
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Windows.Forms;
using gardenix.fideliza;
using gardenix.fideliza.Visual.Forms;
using CallaBex.S50.Addons;
using brinoria.ewbase;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;

namespace gardenix.fideliza.Negocio.Clases
{
  public class TarjetasRegalo
  {
    public gardenix.fideliza.fideliza _ofideliza;
    private dynamic _oDocLinea;
    public bool _Generica;
    public bool _TieneTarifa;
    public bool _Forzar;

    public dynamic _DocLinea
    {
      get => this._oDocLinea;
      set
      {
        // Setting the line also decides whether the card is generic. A zero line amount marks it
        // generic, which later makes _ActualizarDatos price the line from the card amount.
        this._oDocLinea = value;
        this._Generica = this._oDocLinea._Importe == 0;
      }
    }

    public string _Error_Message = "";

    public TarjetasRegalo()
    {
      // When the add-on lookup returns null, _ofideliza is left unassigned.
      object obj = AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
      if (obj == null)
        return;
      this._ofideliza = (gardenix.fideliza.fideliza) obj;
    }

    public virtual DialogResult _Show()
    {
      frmTarjetasRegalo frmTarjetasRegalo = new frmTarjetasRegalo(this);
      frmTarjetasRegalo._ShowDialog();
      return frmTarjetasRegalo.DialogResult;
    }

    public decimal _SaldoTarjetaRegalo(string tcTarjeta)
    {
      decimal tnSaldoReal = new decimal();
      this._Error_Message = "";
      // Returns the balance value given by the service; the second, real balance it fills is not
      // used here.
      decimal num = this._ofideliza._FidelizaWS._SaldoTarjetaRegalo(tcTarjeta, out tnSaldoReal);
      this._Error_Message = this._ofideliza._FidelizaWS._Error_Message;
      return num;
    }

    public bool _ExisteTarjeta(string tcTarjeta)
    {
      this._Error_Message = "";
      bool flag = this._ofideliza._FidelizaWS._ExisteTarjeta(2, tcTarjeta);
      this._Error_Message = this._ofideliza._FidelizaWS._Error_Message;
      return flag;
    }

    public bool _TarjetaActivada(ref string tcTarjeta, ref decimal tnImporte)
    {
      bool flag = false;
      // Reads the card code stored in LIN_AV for this company, document number, line and letter,
      // from the add-on's database alias.
      tcTarjeta = (string) DB.SQLValor("LIN_AV", "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false) + " AND NUMERO = " + DB.SQLString(this._DocLinea._Numero) + " AND LINIA = " + DB.SQLString(this._DocLinea._Linea) + " AND LETRA", this._DocLinea._Letra, "TARJETAREG", this._ofideliza._AliasDB);
      // When a code is found, tnImporte receives its balance and true is returned; otherwise the
      // method returns false and leaves tnImporte unchanged.
      if (!string.IsNullOrWhiteSpace(tcTarjeta))
      {
        decimal tnSaldoReal = new decimal();
        this._Error_Message = "";
        tnImporte = this._ofideliza._FidelizaWS._SaldoTarjetaRegalo(tcTarjeta, out tnSaldoReal);
        flag = true;
        this._Error_Message = this._ofideliza._FidelizaWS._Error_Message;
      }
      return flag;
    }

    public void _ActivarTarjetaRegalo(string tcTarjeta, decimal tnImporte)
    {
      this._Error_Message = "";
      if (this._ofideliza._FidelizaWS._ActivarTarjetaRegalo(this._DocLinea._Numero, this._DocLinea._Letra, tcTarjeta, tnImporte))
        this._ActualizarDatos(tcTarjeta, tnImporte, true);
      this._Error_Message = this._ofideliza._FidelizaWS._Error_Message;
    }

    public void _DevolucionTarjetaRegalo(string tcTarjeta, decimal tnImporte)
    {
      decimal tnSaldoReal = new decimal();
      this._Error_Message = "";
      if (this._ofideliza._FidelizaWS._ExisteTarjeta(2, tcTarjeta))
      {
        // The refund goes ahead only when the reported balance equals the real balance. Otherwise
        // the message says the card has already been used.
        if (this._ofideliza._FidelizaWS._SaldoTarjetaRegalo(tcTarjeta, out tnSaldoReal) == tnSaldoReal)
        {
          // The real balance is sent negated, so a real balance of 50 is activated as -50.
          if (this._ofideliza._FidelizaWS._ActivarTarjetaRegalo(this._DocLinea._Numero, this._DocLinea._Letra, tcTarjeta, tnSaldoReal * -1M))
            this._ActualizarDatos(tcTarjeta, tnImporte, false);
          this._Error_Message = this._ofideliza._FidelizaWS._Error_Message;
        }
        else
          this._Error_Message = "Ya se han realizado operaciones con la tarjeta de regalo. No se puede efectuar la devolución.";
      }
      else
        this._Error_Message = "Únicamente se puede realizar una devolución de una tarjeta de regalo ya existente.";
    }

    private void _ActualizarDatos(string tcTarjeta, decimal tnImporte, bool tlPositivo)
    {
      ExtDocVenta_Fideliza _Extension = (ExtDocVenta_Fideliza) this._DocLinea.DocVenta._Addons[FIDELIZA._NombreAddOn];
      if (_Extension != null)
      {
        _Extension_Lin_AV linAvFideliza = _Extension._Get_Linea_Ext(this._DocLinea);
        if (linAvFideliza != null)
          linAvFideliza._TarjetaReg = tcTarjeta;
      }
      // The line is repriced only for generic cards or refunds; a non-generic activation keeps its
      // own price.
      if (this._Generica || !tlPositivo)
      {
        string str = this._DocLinea.DocVenta._Cabecera._Cliente;
        bool tlIvaInc = this._DocLinea.DocVenta._Cabecera._IvaInc;
        decimal num1 = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", this._DocLinea._TipoIva, "IVA", "GESTION"));
        decimal num2 = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", this._DocLinea._TipoIva, "RECARG", "GESTION"));
        // The surcharge rate counts only when the client's RECARGO flag is set.
        decimal num3 = Convert.ToBoolean(DB.SQLValor("CLIENTES", "CODIGO", str, "RECARGO", "GESTION")) ? num2 : 0M;
        bool flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_RecIvaInc"));
        // Removes tax from the card amount. For example, 100 with VAT 21 and no surcharge gives
        // 100*100/121 = 82.64. With a surcharge of 5.2 and wl_RecIvaInc true, it gives
        // 100*100/126.2 = 79.24.
        decimal tnCantidad = tnImporte * 100M / (100M + num1 + (flag ? num3 : 0M));
        ewMascara ewMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        ewMascara.Redondeo(tnCantidad);
        // One unit for an activation and minus one for a refund. Price and price with tax are
        // rounded with the units mask.
        this._DocLinea._Unidades = tlPositivo ? 1 : -1;
        if (tlIvaInc)
        {
          this._DocLinea._Precio = ewMascara.Redondeo(tnCantidad);
          this._DocLinea._PrecioIva = ewMascara.Redondeo(tnImporte);
        }
        else
        {
          this._DocLinea._Precio = ewMascara.Redondeo(tnCantidad);
          this._DocLinea._PrecioIva = ewMascara.Redondeo(tnImporte);
        }
      }
    }
  }
}
