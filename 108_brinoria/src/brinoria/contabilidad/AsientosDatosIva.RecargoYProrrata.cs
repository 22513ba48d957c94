/*
 * Works out the surcharge and _nFinan amounts of a VAT line in the company's currency, pulls
 * concepts from other VAT lines of the same entry, decides whether the line needs an insert, an
 * update or nothing, and revises prorrata flags across the VAT lines of a purchase-invoice entry.
 * InsertUpdateLinea compares a reflection snapshot of the line's public underscore-prefixed
 * properties with the snapshot kept from its previous call, so each call also sets the baseline
 * for the next. RevisarProrrataAsiento reads and rewrites the _ProrrataAplicar flags of sibling
 * lines through ActualizarProAplicar, which saves each line as soon as its flag changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        /// <summary>
        /// When _llConversion is false, _nRecargo keeps its previous value. A blank _Divisa or one
        /// equal to _cMonedaEmpresa stores the amount as given. Any other currency is converted
        /// from _Divisa to EW_GLOBAL._Moneda._Codigo with the rate in _Cambio.
        /// </summary>
        private void CalcularImporteRecargo(decimal tnRecargo)
        {
            if (!_llConversion) { return; }
            if (string.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == this._cMonedaEmpresa) { this._nRecargo = tnRecargo; return; }
            this._nRecargo = Divisa._Convertir_Importe_Moneda(tnRecargo, this._Divisa, EW_GLOBAL._Moneda._Codigo, this._Cambio);
        }
        /// <summary>
        /// Follows the same rules as CalcularImporteRecargo, but the result goes to _nFinan.
        /// </summary>
        private void CalcularImporteFinandi(decimal tnFinandi)
        {
            if (!_llConversion) { return; }
            if (string.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == this._cMonedaEmpresa) { this._nFinan = tnFinandi; return; }
            this._nFinan = Divisa._Convertir_Importe_Moneda(tnFinandi, this._Divisa, EW_GLOBAL._Moneda._Codigo, this._Cambio);
        }
        /// <summary>
        /// Returns an empty string unless the entry's _Tipo is "0", its document is not empty,
        /// _LineasIVA is set and the line is supported VAT. Otherwise it looks at the other VAT
        /// lines of the entry (those whose _Linea differs from tnLinea). A line counts if it is
        /// supported VAT, has a VAT type, has a non-zero _Orden and is flagged _Comunitari. When
        /// tcFactura is given, the line must also belong to that invoice.
        /// </summary>
        private string ConceptoComunitario(eTipoCuenta teIVA, int tnLinea, string tcTipoIva, string tcFactura)
        {
            string lcConcepto = string.Empty;
            if (this._oAsientoLinea._oAsiento._Tipo == "0" && !this._oAsientoLinea._oAsiento._Documento_Vacio() && this._oAsientoLinea._oAsiento._LineasIVA != null && teIVA == eTipoCuenta.IVASoportado)
            {
                var xlinea = this._oAsientoLinea._oAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && tnLinea != lin._Linea && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._DatosIva._Orden != 0 && lin._DatosIva._Comunitari && (!string.IsNullOrWhiteSpace(tcFactura) ? lin._DatosIva._Factura == tcFactura : true));
                // Max uses the default string comparer, so with several matches only the greatest
                // _ConceptoFacturaCEE comes back. The Count guard keeps the result an empty string
                // when nothing matches.
                if (xlinea.Count() != 0) { lcConcepto = xlinea.Max(linIVA => linIVA._DatosIva._ConceptoFacturaCEE); }
            }
            return lcConcepto;
        }
        /// <summary>
        /// Uses the same entry conditions and sibling filter as ConceptoComunitario, without the
        /// _Orden and _Comunitari tests, and returns the greatest _SIIFraMod.
        /// </summary>
        private string FacturaExpedicion(eTipoCuenta teIVA, int tnLinea, string tcTipoIva, string tcFactura)
        {
            string lcConcepto = string.Empty;
            if (this._oAsientoLinea._oAsiento._Tipo == "0" && !this._oAsientoLinea._oAsiento._Documento_Vacio() && this._oAsientoLinea._oAsiento._LineasIVA != null && teIVA == eTipoCuenta.IVASoportado)
            {
                var xlinea = this._oAsientoLinea._oAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && tnLinea != lin._Linea && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && (!string.IsNullOrWhiteSpace(tcFactura) ? lin._DatosIva._Factura == tcFactura : true));
                if (xlinea.Count() != 0) { lcConcepto = xlinea.Max(linIVA => linIVA._DatosIva._SIIFraMod); }
            }
            return lcConcepto;
        }
        /// <summary>
        /// Takes a snapshot of every public instance property whose name starts with "_", read
        /// through its getter. The listed properties are left out, so they never count as a change.
        /// </summary>
        private Dictionary<string, Object> DiccionarioLinea()
        {
            List<string> lstName = new List<string>()
            { "_eTipoIVA", "_oProveedor", "_oCliente", "_FraBaseImponible", "_FraCuotaSoportada", "_FraCuotaRepercutida", "_FraCuotaRecargo", "_FraCuotaRetencion", "_FraCuotaDeducible", "_FraRecargoFinanciero", "_FraTotal", "_DatosSII", "_oTipoIva"};
            Dictionary<string, Object> dicLinea = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(prop => !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name)).ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
            return dicLinea;
        }
        /// <summary>
        /// The first call (no earlier snapshot) checks whether the line already exists in the
        /// database and marks an Insert. A changed snapshot marks an Update. An unchanged one
        /// defers to the SII data, which is cloned from the entry and runs its own comparison, so
        /// an SII change alone still yields Update.
        /// </summary>
        private void InsertUpdateLinea()
        {
            Dictionary<string, object> dicLinea = this.DiccionarioLinea();
            if (this._dicLineaCopia != null)
            {
                // Both sides are sorted by key because dictionary enumeration order is not
                // something to compare on. Pairs are matched by key and value with Equals, so
                // reference-typed values count as equal only when their Equals says so.
                if (!this._dicLineaCopia.OrderBy(k => k.Key).SequenceEqual(dicLinea.OrderBy(k => k.Key)))
                {
                    this._eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else
                {
                    if (this._oDatosSII == null) { this._oDatosSII = new AsientosSII(this._oAsientoLinea._oAsiento._eTipoAsiento); }
                    this._oDatosSII._Clonar(this._oAsientoLinea._oAsiento._DatosSII);
                    ((AsientosSII)this._oDatosSII)._InsertUpdateLinea();
                    if (((AsientosSII)this._oDatosSII)._eInsertUpdate == eTipoActualizacionAsiento.Update) { this._eInsertUpdate = eTipoActualizacionAsiento.Update; } else { this._eInsertUpdate = eTipoActualizacionAsiento.Nothing; }
                }
            }
            else
            {
                this.lValidarExisteLineaAsiento = this._oAsientoLinea._ExisteLineaAsientoBD();
                this._eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }
            // The new snapshot becomes the baseline, so calling this twice without changes gives
            // Insert or Update first and then Nothing or the SII result.
            this._dicLineaCopia = null;
            this._dicLineaCopia = dicLinea;            
        }
        /// <summary>
        /// Runs only for purchase-invoice entries whose date falls under prorrata, and never for
        /// entries from the purchase or sales generators. _llRevisionProrrata blocks re-entry while
        /// the revision is saving other lines, and it is cleared at the end.
        /// </summary>
        private void RevisarProrrataAsiento()
        {
            if (!CONTABILIDAD._ProrrataAplicar(this._oAsientoLinea._Fecha)) { return; }
            if (this._oAsientoLinea._oAsiento._eTipoAsiento != eTipoAsiento.AsientoFacturaCompra) { return; }
            if (this._llRevisionProrrata || this._oAsientoLinea._oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorCompras || this._oAsientoLinea._oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorVentas) { return; }
            this._llRevisionProrrata = true;
            var lstLineasConProrrata = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && l._DatosIva._ProrrataAplicar);
            if (lstLineasConProrrata != null && lstLineasConProrrata.Count() > 0)
            {
                var lstLineasSinProrrataForzaba = lstLineasConProrrata.Where(l => l._DatosIva._ProrrataNoDeducible);
                if (lstLineasSinProrrataForzaba == null || (lstLineasSinProrrataForzaba != null && lstLineasSinProrrataForzaba.Count() == 0))
                {
                    // No line has both flags, so every line is taken off prorrata.
                    ActualizarProAplicar(lstLineasConProrrata, false);
                }
                else
                {
                    // Example: two lines with _ProrrataAplicar and _ProrrataNoDeducible against
                    // one with only _ProrrataAplicar gives nForzabaSi 2 and nForzabaNo 1, which
                    // takes the first branch. With equal counts no branch runs.
                    int nForzabaSi = lstLineasConProrrata.Count(l => l._DatosIva._ProrrataAplicar && l._DatosIva._ProrrataNoDeducible), nForzabaNo = lstLineasConProrrata.Count(l => l._DatosIva._ProrrataAplicar && !l._DatosIva._ProrrataNoDeducible);
                    if (nForzabaSi > nForzabaNo)
                    {
                        var lstLineasSinProrrata = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && !l._DatosIva._ProrrataAplicar && !l._DatosIva._ProrrataNoDeducible);
                        if (lstLineasSinProrrata != null && lstLineasSinProrrata.Count() > 0)
                        {
                            // lstLineasSinProrrata is a deferred query re-run on each pass. A line
                            // switched on here drops out of it, so it cannot be matched again by a
                            // later forced line.
                            foreach (AsientosLinea loreg in lstLineasSinProrrataForzaba)
                            {
                                // A candidate matches when its VAT type's non-deductible account
                                // (either of the two) equals the forced line's account and it
                                // shares the forced line's _Cuenta, _Factura and _Orden. The cast
                                // requires each candidate's _DatosIva to be an AsientosDatosIva.
                                var lstLineasConProrrataEspecial = lstLineasSinProrrata.Where(l => (((AsientosDatosIva)l._DatosIva)._oTipoIva._Cta_IVA_Sop_Nodeduc == loreg._Cuenta || ((AsientosDatosIva)l._DatosIva)._oTipoIva._Pendedsop_Nodeduc == loreg._Cuenta) && l._DatosIva._Cuenta == loreg._DatosIva._Cuenta && l._DatosIva._Factura == loreg._DatosIva._Factura && l._DatosIva._Orden == loreg._DatosIva._Orden);
                                if (lstLineasConProrrataEspecial != null && lstLineasConProrrataEspecial.Count() > 0)
                                {
                                    var oDatosIVA = lstLineasConProrrataEspecial.FirstOrDefault()._DatosIva;
                                    oDatosIVA._ProrrataAplicar = true;
                                    oDatosIVA._Save(true);
                                }
                            }
                        }
                        else if (nForzabaSi > 0 && nForzabaNo == 0 && this.TrabajaConProrrataEspecial())
                            { var lstlineasQuitaProratarecargoForzaba = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && l._DatosIva._ProrrataAplicar && l._DatosIva._ProrrataNoDeducible).ToList(); if (lstlineasQuitaProratarecargoForzaba != null) { this.ActualizarProAplicar(lstlineasQuitaProratarecargoForzaba, false); } }                        
                    }
                    else if (nForzabaSi < nForzabaNo && this.TrabajaConProrrataEspecial())
                    {
                        // Example: one forced line against three unforced ones gives nRegDif 2, so
                        // only the first two unforced lines lose _ProrrataAplicar.
                        var lstLineasForzabaNoProrrata = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && l._DatosIva._ProrrataAplicar && !l._DatosIva._ProrrataNoDeducible);
                        int nRegDif = nForzabaNo - nForzabaSi;
                        this.ActualizarProAplicar(lstLineasForzabaNoProrrata, false, nRegDif);
                    }
                }
            }
            else
            {
                // No line has prorrata yet, so every forced line gets it. Under the special regime
                // this happens only when some VAT line is not forced.
                var lstLineasSinProrrataForzaba = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && l._DatosIva._ProrrataNoDeducible);
                var lstLineasSinProrrataNoForzaba = this._oAsientoLinea._oAsiento._Lineas.Where(l => l._EsIva && !l._DatosIva._ProrrataNoDeducible);
                if (lstLineasSinProrrataForzaba != null && lstLineasSinProrrataForzaba.Count() > 0)
                {
                    if (!this.TrabajaConProrrataEspecial() || (this.TrabajaConProrrataEspecial() && lstLineasSinProrrataNoForzaba != null && lstLineasSinProrrataNoForzaba.Count() > 0))
                    {
                        this.ActualizarProAplicar(lstLineasSinProrrataForzaba, true);
                    }
                }
            }
            this._llRevisionProrrata = false;
        }
        private bool TrabajaConProrrataEspecial()
        {
            // Reads wn_prorrata_regimen on every call. It is converted to an int and compared with
            // ProrrataTipoRegimen.Especial, so any other number counts as not special.
            return (Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(Empresa.ProrrataTipoRegimen), System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_prorrata_regimen"))) == Empresa.ProrrataTipoRegimen.Especial;
        }
        /// <summary>
        /// The lines are taken in the order the sequence yields them. With the default tnRegDif of
        /// 0, every line is changed.
        /// </summary>
        private void ActualizarProAplicar(IEnumerable<IAsientosLinea> tlstLineas, bool tlProAplicar, int tnRegDif = 0)
        {
            int nCont = 0;
            foreach (var loLineaIva in tlstLineas)
            {
                loLineaIva._DatosIva._ProrrataAplicar = tlProAplicar;
                loLineaIva._DatosIva._Save(true);
                nCont++;
                // With tnRegDif set, the loop stops once nCont reaches tnRegDif; nCont starts at 0
                // and is raised before the test, so with tnRegDif 3 three lines are changed,
                // and with tnRegDif below 0 every line is.
                if (tnRegDif != 0 && nCont == tnRegDif) { return; }
            }
        }
    }
}
