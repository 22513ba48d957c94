/*
 * Computes the withholding amount of a purchase document by adding up a per-line figure over its
 * lines, plus a freight figure for each document/supplier group of lines, and stores the outcome
 * in the shared fields _lHayRetencion, _lSobreBase, _nImporteRetencion, _cRetencionTipo and
 * _nRetencionPorcen. The conditions come from the caller or from Obtener_Condiciones_Retencion.
 * Per-line amounts come from Retencion_Linea and freight from Obtener_Importe_Portes. When a form
 * is given, _Control_Label_Retencion shows the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.db;
using Microsoft.Win32;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class clsRetencionCompras : IDisposable
    {
        #region Metodes

        //----------------------------------------------------------------------
        // Retencion 
        //----------------------------------------------------------------------
        private decimal calcularRetencion(dynamic toDocRef, Form toFormPare = null, Dictionary<string, object> toCondicionesRetencion = null)
        {
            decimal lnRetencion = 0;
            decimal lnBase = 0;
            decimal lnPIE = 0;
            decimal lnPortes = 0;
            decimal lnPortesDivisa = 0;
            string lcEmpresa = toDocRef._Empresa;
            string lcProveedor = toDocRef._Cabecera._Proveedor;
            string lcTipoIvaPortes = "";
            bool llSinRetencion = false;
            bool llExentaRetencion = false;
            bool llRecargo = false;
            bool llSobreBase = false;

            // The document is kept and every result field is reset first, so an early return
            // reports zero rather than the previous call's result.
            _oDocRef = toDocRef;
            _lHayRetencion = false;
            _lSobreBase = false;
            _nImporteRetencion = 0;
            _cRetencionTipo = "";
            _nRetencionPorcen = 0;

            // Importes del pie del documento
            lnBase = toDocRef._Pie._TotalBase;
            lnPIE = toDocRef._Pie._TotalDocumento;

            // The currency's decimal count is used both when a line group closes and for the final
            // total.
            int lnRedondeoImportes = toDocRef._Cabecera._oDivisa._Decimales;

            bool llImpuestos = false;

            // ----------
            // Proveedor
            // ----------
            Proveedor loProveedor = new Proveedor();
            if (!string.IsNullOrWhiteSpace(lcProveedor))
            {
                // The header's supplier object is reused only when its code matches the header
                // supplier code; otherwise a new Proveedor carrying just the code is used.
                if (toDocRef._Cabecera._oProveedor != null && !string.IsNullOrWhiteSpace(toDocRef._Cabecera._oProveedor._Codigo) && toDocRef._Cabecera._oProveedor._Codigo == toDocRef._Cabecera._Proveedor)
                {
                    loProveedor = (Proveedor)toDocRef._Cabecera._oProveedor;
                }
                else
                {
                    loProveedor._Codigo = lcProveedor;
                }

                // The flag is taken from _RetencionFiscal and only matters for the invoice check
                // below; without a supplier code it stays false.
                llExentaRetencion = loProveedor._RetencionFiscal;

            }
            else
            {
                llExentaRetencion = false;
            }


            // Sin factura asociada o sin importes no hay retencion
            if ((!llExentaRetencion && string.IsNullOrWhiteSpace(toDocRef._Cabecera._Factura)) || (lnBase == 0 && lnPIE == 0))
            {
                // This exit covers two cases: the flag is false and the header has no invoice
                // number, or base and total are both zero. It returns the reset amount of 0 and
                // clears the form label.
                if (toFormPare != null)
                {
                    _Control_Label_Retencion(toFormPare, false, 0m);
                }
                return _nImporteRetencion;
            }

            // The surcharge setting is read through _Campo and passed unchanged to every
            // Retencion_Linea call.
            llRecargo = Convert.ToBoolean(loProveedor._Campo("recargo"));
           

            // Toma el porcentaje de la cabecera o de la compra en curso
            Dictionary<string, object> RetencionCondiciones;
            // Conditions from the caller take precedence; otherwise they are looked up from the
            // document.
            if(toCondicionesRetencion != null){
               RetencionCondiciones = toCondicionesRetencion;
            }else
            {
               RetencionCondiciones = new Dictionary<string, object>(); ;
               RetencionCondiciones = Obtener_Condiciones_Retencion(toDocRef);
            }

            // The "retencion" key holds the percentage and is only read when the dictionary has
            // entries.
            lnRetencion = RetencionCondiciones.Count > 0 ? Convert.ToDecimal(RetencionCondiciones["retencion"]) : 0;

            // With no conditions or a zero percentage the fields are reset and 0 is returned, and
            // the form label is not updated on this path.
            if(RetencionCondiciones.Count == 0 ||  lnRetencion == 0)
            {
                
                _lHayRetencion = false;
                _lSobreBase = false;
                _nImporteRetencion = 0;
                _cRetencionTipo = "";
                _nRetencionPorcen = 0;
                return 0;
            }

            // Indica si es sobre la base o total de la factura
            llSobreBase = Convert.ToBoolean(RetencionCondiciones["modo_ret"]);

            if (lnBase != 0 || lnPIE != 0)
            {

                // Si su retencion es 0 se le indica
                if (lnRetencion != 0)
                {
                    // The '@' placeholders start the comparison so that, unless a real number and
                    // supplier match them, the first line opens a group and gets its freight.
                    string lcNumero = new string('@', 10);
                    string lcProveedor2 = new string('@', _lnDigitos);
                    decimal lnAcumHAber = 0;

                    // ------------------------
                    // Recorre las lineas
                    // ------------------------
                    foreach (IDocCompraLin Detalle in toDocRef._Lineas)
                    {
                        // --------------------------------------------------------
                        // Si la linea es diferente de la procesada para acumular 
                        // el importe y realizar la retencion completa
                        // --------------------------------------------------------
                        if (Detalle._Numero != lcNumero ||
                            Detalle._Proveedor != lcProveedor2)
                        {
                            // -------------------------------
                            // Cacula los portes
                            // -------------------------------
                            lnAcumHAber = FUNCTIONS._Round(lnAcumHAber, lnRedondeoImportes);
                            // Both freight values are zeroed before each lookup because they are
                            // passed by ref and would otherwise carry the previous group's
                            // amounts.
                            lnPortes = 0;
                            lnPortesDivisa = 0;
                            // Freight is looked up once per change of document number or supplier,
                            // and the same lookup supplies its tax type and the llImpuestos flag.
                            Obtener_Importe_Portes(lcEmpresa, Detalle._Numero, Detalle._Proveedor, toDocRef, ref lnPortes, ref lnPortesDivisa, ref llImpuestos, ref lcTipoIvaPortes);

                            // Solo si hay algo
                            if (lnPortes != 0 || lnPortesDivisa != 0)
                            {
                                // Acumula la retencion de los portes
                                lnAcumHAber += Retencion_Linea("", lcTipoIvaPortes, lnPortes, lnPortesDivisa, llRecargo, RetencionCondiciones, toDocRef, llImpuestos);
                            }

                            // Guarda el actual
                            lcNumero = Detalle._Numero;
                            lcProveedor2 = Detalle._Proveedor;
                        }

                        // Busca los datos del articulo que sean diferentes de cero
                        if (!string.IsNullOrWhiteSpace(Detalle._TipoIva))
                        {
                            // Lines with a blank tax type are skipped and add nothing to the
                            // total.
                            lnAcumHAber += Retencion_Linea(Detalle._Articulo, Detalle._TipoIva, Detalle._Importe, Detalle._ImporteDivisa, llRecargo, RetencionCondiciones, toDocRef);
                        }
                    }
                    // The running sum is rounded to the currency's decimals, for example 2 places
                    // for a two-decimal currency.
                    lnAcumHAber = FUNCTIONS._Round(lnAcumHAber, lnRedondeoImportes);

                    _lSobreBase = llSobreBase;
                    _nImporteRetencion = lnAcumHAber;
                    // The text records the mode and percentage; with a percentage of 15 on base
                    // mode it reads "Reten./Base (15)".
                    if (_lSobreBase)
                        _cRetencionTipo = "Reten./Base (" + lnRetencion.ToString().Trim() + ")";
                    else
                        _cRetencionTipo = "Reten./TotalFra. (" + lnRetencion.ToString().Trim() + ")";
                    _nRetencionPorcen = lnRetencion;
                    _lHayRetencion = true;
                }
                else
                {
                    // This flag makes the block below clear every result field.
                    llSinRetencion = true;
                }
            }
            else
            {
                llSinRetencion = true;
            }


            // Avisa que no hay retencion
            if (llSinRetencion)
            {                
                // The same reset as at the start, so the fields consistently show no withholding.
                _lHayRetencion = false;
                _cRetencionTipo = "";
                _nRetencionPorcen = 0;
                _nImporteRetencion = 0;
                _lSobreBase = false;
            }

            if (toFormPare != null)
            {
                // The label shows withholding only when it was computed and the rounded amount is
                // not zero.
                _Control_Label_Retencion(toFormPare, _lHayRetencion && _nImporteRetencion != 0, _lSobreBase, lnRetencion);
            }

            // The stored amount is returned, so the return value and _nImporteRetencion always
            // agree.
            return _nImporteRetencion;


        }


        #endregion
    }
}
