 /*
  * Shows or hides the invoiced and pending-electronic-invoice stamps on a sales document header,
  * and fills in blank operator, seller and warehouse values. Those values come from the seller's
  * record or from the cash register record. Each filling step writes only fields that are still
  * blank, so values already set are kept.
  */
 using System;
using System.Collections.Generic;
 using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
 using static brinoria.docsven.Docsven;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable
    {
        private void Estado_Facturado_FacturaE()
        {
            if (_loSelloFacturado != null)
            {
                bool boolFaceEsPendiente =  false;
                // Counts as invoiced when the number is not blank, not "ALBARAN" and not "TFAC…",
                // and either an entry is set, or the number starts with neither T nor V, or it
                // starts with T or V and trims to exactly 10 characters; "T000000123" passes,
                // "T12" does not.
                bool boolFacturado = !string.IsNullOrWhiteSpace(_Factura) && (!string.IsNullOrWhiteSpace(_oDocVentaRef._Asi) || (string.IsNullOrWhiteSpace(_oDocVentaRef._Asi) && (_Factura.Substring(0, 1) != "T" && _Factura.Substring(0, 1) != "V") || (_Factura.Substring(0, 1) == "T" || _Factura.Substring(0, 1) == "V") && _Factura.Trim().Length == 10)) && (_Factura.Trim() != "ALBARAN") && !_Factura.Trim().StartsWith("TFAC");
                if (boolFacturado && !string.IsNullOrWhiteSpace(_oDocVentaRef._Asi))
                {
                    string strListadoErrores = string.Empty;
                    bool boolAux = false;
                    // When an entry exists, a pending electronic invoice shows that stamp instead
                    // of the invoiced one; the returned error list and flag are ignored.
                    boolFaceEsPendiente = _ExisteFacturaElectronica(ref strListadoErrores, ref boolAux);
                    boolFacturado = !boolFaceEsPendiente;
                }
                if (_loSelloFacturaElectronica != null)
                {
                    _loSelloFacturaElectronica.Visible = boolFaceEsPendiente;
                }
                _loSelloFacturado.Visible = boolFacturado;
                _loSelloFacturado.BringToFront();
            }
        }

        private void Aplicar_Vendedor_Operario()
        {
            if (string.IsNullOrWhiteSpace(_Operario) && !string.IsNullOrWhiteSpace(_Vendedor))
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_venoper")))
                {
                    // This local shadows the field, so the field is set through this and only when
                    // the lookup is non-blank.
                    string _Operario = DB.SQLValor("operario", "codigo", _Vendedor, "codigo", "COMUNES").ToString();
                    if (!string.IsNullOrWhiteSpace(_Operario))
                    {
                        this._Operario = _Operario;
                    }
                }
            }
        }

        private void Obtener_Valores_Caja()
        {
            Dictionary<string, object> oDictionary = new Dictionary<string, object>();
            oDictionary = DB.SQLREGValor("CAJAS", "CODIGO", this._Caja, "TPV");
            // Throws KeyNotFoundException if the returned row lacks any of these three keys.
            if (string.IsNullOrWhiteSpace(this._Almacen)) { this._Almacen = oDictionary["almacen"].ToString(); }
            if (string.IsNullOrWhiteSpace(this._Vendedor)) { this._Vendedor = oDictionary["vendedor"].ToString(); }
            if (string.IsNullOrWhiteSpace(this._Operario)) { this._Operario = oDictionary["operario"].ToString(); }
            oDictionary?.Clear();
            oDictionary = null;
        }
    }
}
