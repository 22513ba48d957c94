/*
 * Grows detail lines of the transfer dialog whose requested transfer exceeds what is still
 * pending, so each source line covers the excess. A first pass over ewgridDetalle collects rows
 * whose transfer boxes or units pass their limit. A second pass turns each collected row into
 * signed increments of units, boxes, weight and amount. It writes these silently to the bound line
 * and, for the two order-line types, passes them to _oTraspaso and adds them to
 * _Doc_Unid/_Doc_Caja. Sales documents are then totalled and saved, and any failure is logged.
 */
using Newtonsoft.Json;
using brinoria.@global;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region Metodos

        private void GestionarExcedentes()
        {
            // Anything other than true returns at once, leaving grid and lines untouched.
            if (ExcederPendientes != true) return;

            // comprobamos si exceden los máximos
            List<int> ExcedentesMaximos = new List<int>();
            // First pass only collects row indexes; lines are not changed until every row has been
            // checked.
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
            {
                // comprobamos las cajas
                decimal DecMaximoCajas = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoCajas, i].Value);
                // Boxes are compared by absolute value so negative lines are checked the same way;
                // a row over its box maximum is recorded and its unit check is skipped.
                if (Math.Abs(Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, i].Value)) > Math.Abs(DecMaximoCajas))
                {
                    ExcedentesMaximos.Add(i);
                    continue;
                }
                // comprobamos las unidades
                decimal DecMaximoUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value);
                // Pending units are ordered minus served, e.g. 10 ordered and 4 served leaves 6.
                decimal decUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value) - Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, i].Value);

                // If 9 units are to be transferred against 6 pending, the row is recorded and 6 is
                // stored in the maximum-units column, which the second pass reads as the limit.
                if (Math.Abs(DecMaximoUnidades) > Math.Abs(decUnidades))
                {
                    ExcedentesMaximos.Add(i);
                    ewgridDetalle[_nIndexColMaximoUnidades, i].Value = decUnidades;
                    ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value = DecMaximoUnidades;
                }
            }

            #region Descontamos a la línea los maximos que exceden                
            // Descontamos a la linea los valores que exceden
            if (ExcedentesMaximos.Any())
            {
                // Second pass: each recorded row gets its own set of increments, all starting at
                // zero.
                foreach (int i in ExcedentesMaximos)
                {
                    string sUnidad = Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, i].Value);
                    decimal decMaximo = 0;
                    decimal decValorLinea = 0;
                    decimal decUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value);
                    decimal decCajas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajas, i].Value);
                    decimal decPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColPeso, i].Value);
                    decimal decImporte = Convert.ToDecimal(ewgridDetalle[_nIndexColImporte, i].Value);
                    decimal decRatioCajas = Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, i].Value);
                    decimal decNeutro = 1;
                    decimal decValorUnidades = 0;
                    decimal decValorCajas = 0;
                    decimal decValorPeso = 0;
                    decimal decValorImporte = 0;
                    bool AumentarPeso = false;

                    // decNeutro keeps every increment in the line's sign, so a line of -10 units
                    // grows to -13 rather than -7.
                    if (decUnidades < 0) decNeutro = -1;

                    // Any nonzero transfer boxes forces box handling whatever the working unit is;
                    // a unit string matching no case leaves every increment at zero.
                    if (Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, i].Value) != 0) { sUnidad = "cajas"; }
                    switch (sUnidad)
                    {
                        case "unidades":
                            decMaximo = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoUnidades, i].Value);
                            decValorLinea = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value);
                            // With the example above, (9 - 6) × 1 gives an increment of 3 units.
                            decValorUnidades = (Math.Abs(decValorLinea) - Math.Abs(decMaximo)) * decNeutro;
                            break;
                        case "peso":
                            {
                                decMaximo = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoUnidades, i].Value);
                                decValorLinea = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value);
                                decValorUnidades = (Math.Abs(decValorLinea) - Math.Abs(decMaximo)) * decNeutro;
                                decimal decPesoTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, i].Value);
                                decimal decRatioPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColRatioPeso, i].Value);
                                // Fallback weight increment derived from the unit excess, e.g. (9
                                // - 6) × 0.5 kg per unit = 1.5 kg.
                                decimal decPesoTraspasoC = (Math.Abs(decValorLinea * decRatioPeso) - Math.Abs(decMaximo * decRatioPeso)) * decNeutro;
                                // When a transfer weight was entered it is used directly against
                                // the weight implied by the maximum; otherwise the derived value
                                // is used.
                                if (!decPesoTraspaso.Equals(0))
                                {
                                    decValorPeso = (Math.Abs(decPesoTraspaso) - Math.Abs(decMaximo * decRatioPeso)) * decNeutro;
                                }
                                else
                                {
                                    decValorPeso = decPesoTraspasoC;
                                }
                                // Weight lines always price the amount increment by weight, not by
                                // units.
                                AumentarPeso = true;
                                break;
                            }
                        case "cajas":
                            decMaximo = Convert.ToDecimal(ewgridDetalle[_nIndexColMaximoCajas, i].Value);
                            // Box excess uses the box maximum, which the first pass leaves as it
                            // was.
                            decValorLinea = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, i].Value);
                            decValorCajas = (Math.Abs(decValorLinea) - Math.Abs(decMaximo)) * decNeutro;
                            // In _lModUnicaja mode units are not derived from boxes but taken as
                            // transfer units minus pending units.
                            if (_lModUnicaja)
                            {
                                decimal decUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value);
                                decimal decOldUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value) - Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, i].Value);
                                decValorUnidades = (Math.Abs(decUnidadesTraspaso) - Math.Abs(decOldUnidades)) * decNeutro;
                                // An increment of opposite sign to the line would shrink it, so it
                                // is reset to zero.
                                if (decNeutro > 0 && decValorUnidades < 0 || decNeutro < 0 && decValorUnidades > 0)
                                {
                                    decValorUnidades = 0;
                                }
                            }
                            else
                            {
                                // Otherwise the box excess is converted through the box ratio,
                                // e.g. 2 extra boxes × 12 units per box = 24 units.
                                decValorUnidades = (Math.Abs(decValorLinea * decRatioCajas) - Math.Abs(decMaximo * decRatioCajas)) * decNeutro;
                            }
                            if (TrabajaConPeso)
                            {
                                decimal decPesoTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, i].Value);
                                decimal decRatioPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColRatioPeso, i].Value);
                                // Fallback weight passes through both ratios: boxes to units, then
                                // units to weight.
                                decimal decPesoTraspasoC = (Math.Abs(decValorLinea * decRatioCajas * decRatioPeso) - Math.Abs(decMaximo * decRatioCajas * decRatioPeso)) * decNeutro;

                                if (!decPesoTraspaso.Equals(0))
                                {
                                    decValorPeso = (Math.Abs(decPesoTraspaso) - Math.Abs(decMaximo * decRatioCajas * decRatioPeso)) * decNeutro;
                                }
                                else
                                {
                                    decValorPeso = decPesoTraspasoC;
                                }
                                // As with units, a weight increment against the line's sign is
                                // dropped.
                                if (decNeutro > 0 && decValorPeso < 0 || decNeutro < 0 && decValorPeso > 0)
                                {
                                    decValorPeso = 0;
                                }
                                // The amount is priced by weight only when a weight increment
                                // remains.
                                if (decValorPeso != 0)
                                {
                                    AumentarPeso = true;
                                }
                            }
                            break;
                    }
                    // Current line values are read again so the amount ratio and the new totals
                    // use the line's present units, amount and weight.
                    decUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value);
                    decImporte = Convert.ToDecimal(ewgridDetalle[_nIndexColImporte, i].Value);
                    decPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColPeso, i].Value);
                    if (AumentarPeso)
                    {
                        // Amount increment keeps the line's price per weight, e.g. 1.5 kg × (30 /
                        // 3 kg) = 15, rounded to the decimals of the header currency's amount
                        // mask.
                        decValorImporte = (decimal)Math.Round(decValorPeso * (decImporte / decPeso), Divisa._Decimals_Mascara(((dynamic)_oDocumento)._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                    }
                    else
                    {
                        // Priced per unit, e.g. 3 × (100 / 10) = 30; a line with zero units here
                        // throws, since decimal division by zero raises DivideByZeroException.
                        decValorImporte = (decimal)Math.Round(decValorUnidades * (decImporte / decUnidades), Divisa._Decimals_Mascara(((dynamic)_oDocumento)._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                    }


                    var oRow = ewgridDetalle.Rows[i];
                    // The line object behind the grid row is the one updated; the grid cells
                    // themselves are not rewritten here.
                    var oLinea = oRow.DataBoundItem as IDocumentLinea;

                    if (!decValorUnidades.Equals(0))
                    {
                        decimal dcValor = decUnidades + decValorUnidades;
                        // Old and new values are both set to the new total, e.g. 10 + 3 = 13.
                        ewCampo CampoUnidades = new ewCampo { _OldVal = dcValor, _NewVal = dcValor };
                        oLinea._UpdateSilent(new Dictionary<string, object> { { "_nUnidades", CampoUnidades } });
                    }

                    // Each field is updated only when its increment is nonzero, so untouched
                    // quantities keep their stored values.
                    if (!decValorCajas.Equals(0))
                    {
                        decimal dcValor = decCajas + decValorCajas;
                        ewCampo Campo = new ewCampo { _OldVal = dcValor, _NewVal = dcValor };
                        oLinea._UpdateSilent(new Dictionary<string, object> { { "_nCajas", Campo } });
                    }

                    if (!decValorPeso.Equals(0))
                    {
                        decimal dcValor = decPeso + decValorPeso;
                        ewCampo Campo = new ewCampo { _OldVal = dcValor, _NewVal = dcValor };
                        oLinea._UpdateSilent(new Dictionary<string, object> { { "_nPeso", Campo } });
                    }
                    if (!decValorImporte.Equals(0))
                    {
                        decimal dcValor = decImporte + decValorImporte;
                        ewCampo Campo = new ewCampo { _OldVal = dcValor, _NewVal = dcValor };
                        oLinea._UpdateSilent(new Dictionary<string, object> { { "_nImporte", Campo } });
                    }

                    // Only the two order-line types propagate the increments further.
                    if (oLinea is ewDocCompraLinPEDIDO || oLinea is obveVanLinPED)
                    {
                        // All four increments travel together so the related document can grow by
                        // the same quantities as this line.
                        ActualizadorDocumentoRelacionado.Incremento oIncremento = new ActualizadorDocumentoRelacionado.Incremento(decValorUnidades, decValorCajas, decValorImporte, decValorPeso);

                        _oTraspaso.ActualizarDocumentoRelacionado(oLinea as IDocumentLinea, oIncremento);

                        if (oLinea is obveVanLinPED)
                        {
                            obveVanLinPED oLineaPEDVenta = oLinea as obveVanLinPED;
                            // Increments are added to _Doc_Unid/_Doc_Caja only when the line
                            // carries a document number.
                            if (!string.IsNullOrWhiteSpace(oLineaPEDVenta._Doc_Num))
                            {
                                if (!decValorUnidades.Equals(0))
                                {
                                    oLineaPEDVenta._Doc_Unid += decValorUnidades;
                                }
                                if (!decValorCajas.Equals(0))
                                {
                                    oLineaPEDVenta._Doc_Caja += decValorCajas;
                                }
                            }

                        }
                        else if (!string.IsNullOrWhiteSpace(((ewDocCompraLinPEDIDO)oLinea)._Doc_Num))
                        {
                            // Same rule for the purchase-order line: units and boxes only, weight
                            // and amount are not added here.
                            if (!decValorUnidades.Equals(0))
                            {
                                ((ewDocCompraLinPEDIDO)oLinea)._Doc_Unid += decValorUnidades;
                            }
                            if (!decValorCajas.Equals(0))
                            {
                                ((ewDocCompraLinPEDIDO)oLinea)._Doc_Caja += decValorCajas;
                            }
                        }
                    }
                }

                // Runs once after all rows are adjusted, not once per row.
                try
                {
                    // Only sales documents are totalled and saved here; other document types keep
                    // the line changes unsaved by this method.
                    if (_TipoDocumentoGeneral.Equals(eTipoDocumentoGeneral.Ventas))
                    {
                        ((dynamic)_Documento)._Totalizar();
                        ((dynamic)_Documento)._Save();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so line changes already applied remain
                    // in memory.
                    DB.Registrar_Error(ex);
                }
            }
            #endregion Descontamos a la línea los maximos que exceden

        }

        #endregion Método
    }
}
