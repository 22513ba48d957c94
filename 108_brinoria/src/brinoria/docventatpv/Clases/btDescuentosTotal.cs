/*
 * Applies a whole-ticket discount from a toolbar button. It runs only when a ticket is loaded,
 * valid, not yet paid, and the operator is allowed to change discounts. The discount comes either
 * from a VFP routine that returns a '#'-separated string or from a dialog. It is then spread over
 * the ticket lines as a percentage added to each line's first discount. An amount discount goes
 * through up to four correction passes toward a target total. Any difference left over becomes an
 * extra balancing line, and a text note line can be added afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.tpv.Forms;
using brinoria.netvfp;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docventatpv.Clases
{

    /// <summary>
    /// The host must set _Documento and _GridArt before the button is clicked. _DocLinea is
    /// optional and is consumed by the next click.
    /// </summary>
    public class btDescuentosTotal : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// When set, the next click copies it into vcodigoLinea and clears it. Otherwise that
        /// variable is filled from the grid's current row.
        /// </summary>
        private dynamic _oDocLinea;
        public dynamic _DocLinea
        {
            get => _oDocLinea;
            set => _oDocLinea = value;
        }

        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get => _oDocumento;
            set => _oDocumento = value;
        }

        private gridArtDocVenta _oGridArt;
        public gridArtDocVenta _GridArt
        {
            get => _oGridArt;
            set => _oGridArt = value;
        }

        /// <summary>
        /// The constructor wires the click handler, which returns at once while no document is
        /// assigned.
        /// </summary>
        public btDescuentosTotal()
        {
            Text = "Descuentos totales";
            Image = brinoria.images.Properties.Resources.total_discount;
            Click += btDescuentosTotal_Click;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void btDescuentosTotal_Click(object sender, EventArgs e)
        {
            // Indica si el total del descuento el al total del ticket
            bool vlDtoAlTotal = false;
            decimal vnTotalDescuento = 0;
            bool vlAnadirNota = false;
            decimal vnTotalDocumento = 0;
            decimal vnDescuento;
            string vcTipoIva = string.Empty;
            object vcodigoLinea = null;

            // The guards run in order, and each one returns before anything on the ticket is
            // changed.
            if (_Documento == null)
            {
                return;
            }
            if (!_Documento._Botones._Validar_Documento())
            {
                return;
            }
            if (_Documento._TipoDocumento != eTipoDocumento.Ticket)
            {
                _Documento._MessageBox("Solo aplicable a documentos tipo ticket.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            if (_Documento._Documento_CobradoOPagado())
            {
                _Documento._MessageBox("No es posible aplicar descuentos lineales, el documento está cobrado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // If reading the operator's permission throws, the error is logged and the discount
            // still goes ahead.
            try
            {
                if (!_Documento._Cabecera._oOperario._Permitir_Modificar_Descuentos)
                {
                    FUNCTIONS._MessageBox("El operario no tiene permisos para modificar descuentos.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    return;
                }
            }
            catch (Exception oErr)
            {
                DB.Registrar_Error(oErr);
            }
            // Eliminamos la línea de descuento.
            if (_oDocLinea != null)
            {
                vcodigoLinea = _oDocLinea;
                _oDocLinea = null;
            }
            else
            {
                vcodigoLinea = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
            }
            // Obtenemos el índice de la línea que se ha modificado
            int vnIndex = _oGridArt._Grid.CurrentRow.Index;
            int vnLinea = _oGridArt._Documento._Lineas[vnIndex]._Linea;
            // Recorremos las líneas buscando el primer tipo de IVA.
            foreach (obveVanLinTPV line in _Documento._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(line._TipoIva))
                {
                    vcTipoIva = line._TipoIva;
                    break;
                }
            }
            if (this.__Abrir_Formulario_En() <= 1)
            {
                // The VFP routine receives the ticket number, letter, current total and a true
                // flag. It returns an empty string when nothing is to be applied.
                string vtDescuento = NETVFP._Ejecutar_Funcion_VFP("DESC_TOTAL_NET", new object[] {
                    _Documento._Numero,
                    _Documento._Letra,
                    _Documento._Pie._TotalDocumento,
                    true}, false);

                if (string.IsNullOrEmpty(vtDescuento))
                {
                    return;
                }
                // Exactly four fields are expected: total discount, add-note flag,
                // amount-versus-percentage flag and discount value. The flags count as true only
                // when they equal lowercase "true" exactly.
                string[] vaDatosDescuento = vtDescuento.Split('#');
                if (vaDatosDescuento.Length != 4)
                {
                    return;
                }
                string vcSeparador = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
                string vcPuntoDecimal = Convert.ToString(EW_GLOBAL._GetVariable("wc_point"));
                // Decimal fields have the configured separator replaced with the configured
                // decimal point before conversion.
                vnTotalDescuento = Convert.ToDecimal(vaDatosDescuento[0].Replace(vcSeparador, vcPuntoDecimal));
                vlAnadirNota = Convert.ToBoolean(vaDatosDescuento[1] == "true");
                vlDtoAlTotal = Convert.ToBoolean(vaDatosDescuento[2] == "true");
                vnDescuento = Convert.ToDecimal(vaDatosDescuento[3].Replace(vcSeparador, vcPuntoDecimal));
            }
            else
            {
                frmDescuentoTotal vForm = new frmDescuentoTotal { _TotalDocumento = _Documento._Pie._TotalDocumento };
                // The dialog starts in amount mode (1). After OK, a value of 1 still selects the
                // amount, and anything else selects the percentage.
                vForm._TipoDescuento = 1;
                vForm._ShowDialog();
                if (vForm.DialogResult == DialogResult.OK)
                {

                    vnTotalDescuento = vForm._TotalDescuento;
                    vlAnadirNota = vForm._AnadirNota;
                    if (vForm._TipoDescuento == 1)
                    {
                        vlDtoAlTotal = true;
                        vnDescuento = vForm._DtoImporte;
                    }
                    else
                    {
                        vlDtoAlTotal = false;
                        vnDescuento = vForm._DtoTPC;
                    }
                }
                else
                {
                    return;
                }
            }
            string vcSimboloDivisa = _Documento._Cabecera._Divisa;
            string vcDivisaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            string vcMascaraDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon"));
            // When the ticket currency equals the company currency, prices are copied as they are
            // instead of converted.
            bool vlEmpresaIva = vcSimboloDivisa == vcDivisaEmpresa;
            // In amount mode the target total is the original total minus the discount, for
            // example 100 - 10 = 90. In percentage mode vnTotalDescuento takes the percentage
            // itself.
            if (vlDtoAlTotal)
            {
                vnTotalDocumento = _Documento._Pie._TotalDocumento - vnTotalDescuento;
            }
            else
            {
                vnTotalDescuento = vnDescuento;
            }
            decimal vnTotalDocumentoOrg = _Documento._Pie._TotalDocumento;
            var nSalir = 0;
            if (vlDtoAlTotal)
            {
                // Each pass turns the remaining difference into a percentage of the current total
                // and adds it to the lines. It then recomputes remaining = current total - target.
                // Example: a total of 100 with a discount of 10 gives 10.00% in the first pass. If
                // rounding leaves 90.01, the remaining 0.01 ends the loop.
                while (vnTotalDescuento != 0 && nSalir < 4)
                {
                    nSalir = nSalir + 1;
                    // Aplicamos el descuento
                    _Aplicar_Dto_Diferencia(vnTotalDocumentoOrg, vnTotalDescuento, vlDtoAlTotal);
                    // Actualizar los datos del pie con el nuevo valor del descuento.
                    vnTotalDocumentoOrg = _Documento._Pie._TotalDocumento;
                    vnTotalDescuento = vnTotalDocumentoOrg - vnTotalDocumento;
                    // A leftover within one cent stops the passes, but because it is not zero it
                    // still produces the balancing line below.
                    if (System.Math.Abs(vnTotalDescuento) <= Convert.ToDecimal(0.01))
                    {
                        break;
                    }
                }
                if (vnTotalDescuento != 0)
                {
                    _Documento._MessageBox("Se ha detectado una diferencia por aplicación de descuento por importe de " + 
                        Convert.ToString(_Documento._Cabecera._oDivisa._MascaraImporte.Redondeo(vnDescuento)) + System.Environment.NewLine +
                        "Se creará una línea de descuento adicional para cuadrar el importe total del ticket.", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Quitamos el signo a la diferencia y creamos una línea mas.
                    vnTotalDescuento = vnTotalDescuento * -1;
                    // The remaining difference is current minus target, so a positive leftover
                    // means the total is still too high. The sign flip gives the line a negative
                    // price, for example 0.01 becomes -0.01.
                    var vLine = _Documento._AddLinea();
                    vLine._Cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_vcta_dol"));
                    if (string.IsNullOrWhiteSpace(vcTipoIva))
                    {
                        vcTipoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_viva_dol"));
                    }
                    vLine._TipoIva = vcTipoIva;
                    // Precio
                    if (vlEmpresaIva)
                    {
                        vLine._PrecioIva = vnTotalDescuento;
                        vLine._PrecioDivisaIva = vnTotalDescuento;
                    }
                    else
                    {
                        vLine._PrecioDivisaIva = vnTotalDescuento;
                        // In a foreign currency, the currency price holds the difference and the
                        // company price is converted with the document's exchange rate.
                        vLine._PrecioIva = Divisa._Conversion_En_Divisa(vnTotalDescuento, vcSimboloDivisa, vcDivisaEmpresa, vcMascaraDivisa, _Documento._Cambio);
                    }
                    // Precio con la base redondeada.
                    if (_Documento._Cabecera._IvaInc)
                    {
                        // For VAT-inclusive tickets, the VAT and surcharge rates of the chosen VAT
                        // type are read from the database to derive the base price.
                        decimal vnIva = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", vcTipoIva, "iva", "GESTION"));
                        decimal vnRecargo = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", vcTipoIva, "recarg", "GESTION"));
                        // The base price is amount × 100 / (100 + VAT + surcharge). For example,
                        // -1.21 at 21% VAT with no surcharge gives -1.00, then rounded with the
                        // currency mask.
                        decimal vnPrecio = this._Documento._Cabecera._oDivisa._MascaraImporte.Redondeo((vnTotalDescuento * 100) / (100 + (vnIva + vnRecargo)));
                        if (vlEmpresaIva)
                        {
                            vLine._Precio = vnPrecio;
                            vLine._PrecioDivisa = vnPrecio;
                        }
                        else
                        {
                            vLine._PrecioDivisa = vnPrecio;
                            vLine._Precio = Divisa._Conversion_En_Divisa(vnPrecio, vcSimboloDivisa, vcDivisaEmpresa, vcMascaraDivisa, _Documento._Cambio);
                        }
                    }
                    // The balancing line is one unit, with cost equal to its price. Its amount is
                    // recalculated before saving so the totals include it.
                    vLine._Coste = vnTotalDescuento;
                    vLine._Unidades = 1;
                    vLine._Definicion = "Descuento total";
                    vLine._Escandal = "INTERNAL";
                    vLine._Recalcular_Importe();
                    vLine._Save();
                }
            }
            else
            {
                // Descuento por porcentaje
                _Aplicar_Dto_Diferencia(vnTotalDocumentoOrg, vnTotalDescuento, vlDtoAlTotal);
            }
            // The note line's text records the discount value. An amount uses the currency mask
            // and currency name, and a percentage uses the percentage mask followed by "%".
            if (vlAnadirNota)
            {
                var vLine = _Documento._AddLinea();
                if (vlDtoAlTotal)
                {
                    // In amount mode, vnDescuento is the dialog amount or the fourth field of the
                    // VFP string, not the leftover difference.
                    vnDescuento = _Documento._Cabecera._oDivisa._MascaraImporte.Redondeo(vnDescuento);
                    vLine._Definicion = "DESCUENTO TOTAL " + vnDescuento.ToString(_Documento._Cabecera._oDivisa._MascaraImporte._Mascara_Net) + " " + _Documento._Cabecera._oDivisa._Nombre;
                }
                else
                {
                    ewMascara oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
                    vnDescuento = oMascara.Redondeo(vnDescuento);
                    vLine._Definicion = "DESCUENTO TOTAL " + vnDescuento.ToString(oMascara._Mascara_Net) + " % ";
                }
                // Type 10 is set on the note line and no VAT type is given. That keeps it out of
                // the discount loops, which skip lines without a VAT type.
                vLine._Tipo = 10;
                vLine._Save();
            }
        }

        /// <summary>
        /// Aplica la diferencia del nuevo importe por redondeo.
        /// </summary>
        private void _Aplicar_Dto_Diferencia(decimal tnTotalTicket, decimal tnDescuento, bool tlTipoDescuento)
        {
            // The method turns a discount into a percentage and adds it to every eligible line. It
            // re-reads the footer total after each line because each recalculation updates it.
            decimal totalDocumento = 0;
            decimal vnTotalTicketPrevio = 0;
            decimal vnDescuentoAplicar = 0;
            // It does nothing when the reference total or the discount is zero, which also avoids
            // a meaningless percentage.
            if (tnTotalTicket != 0 && tnDescuento != 0)
            {
                totalDocumento = _Documento._Pie._TotalDocumento;
                //
                if (tlTipoDescuento)
                {
                    // In amount mode this is the exact total that allows the line loop to stop
                    // early.
                    vnTotalTicketPrevio = tnTotalTicket - tnDescuento;
                    if (totalDocumento != 0)
                    {   
                        // The percentage is taken against the current footer total and rounded to
                        // two decimals. For example, 7 / 300 × 100 = 2.333… gives 2.33, so small
                        // leftovers are expected and handled by the caller's passes.
                        vnDescuentoAplicar = Math.Round((tnDescuento / totalDocumento) * 100, 2);
                    }
                    else
                    {
                        vnDescuentoAplicar = 0;
                    }
                }
                else
                {
                    // In percentage mode the value is used directly as the percentage to add.
                    vnDescuentoAplicar = tnDescuento;
                }

                // Recorremosel documento con las lineas y aplicamos el descuento.
                foreach (obveVanLinTPV line in _Documento._Lineas)
                {
                    // Only lines with a VAT type and a non-zero amount receive the discount.
                    if (!string.IsNullOrWhiteSpace(line._TipoIva) && line._Importe != 0)
                    {
                        // Both branches give the same result: the new percentage is added to
                        // whatever first discount the line already has. So repeated passes
                        // accumulate on the same lines.
                        if (line._Dto1 == 0)
                        {
                            line._Dto1 = vnDescuentoAplicar;
                        }
                        else
                        {
                            line._Dto1 += vnDescuentoAplicar;
                        }
                        // Recalculamos el importe
                        line._Recalcular_Importe(true, false);
                        // The total is refreshed so that the early-exit test sees the effect of
                        // this line.
                        totalDocumento = _Documento._Pie._TotalDocumento;
                        // Salimos si ya el importe es correcto.
                        if (tlTipoDescuento && totalDocumento == vnTotalTicketPrevio)
                        {
                            // The early exit happens only in amount mode and only on an exact
                            // match. The remaining lines then keep their previous discounts.
                            break;
                        }
                    }
                }
            }
        }
    }
}
