/*
 * Builds the received-invoice parts of an SII submission: each line's tax breakdown, the
 * special-regime key, the invoice type, and the deregistration (baja) batch with its sending.
 * GenerarRecibidasDetalleDesgloseFactura walks the invoice lines and sends each one to either the
 * reverse-charge (InversionSujetoPasivo) breakdown or the ordinary DesgloseIVA breakdown. The
 * sub-generators report back through a ref flag, and the loop uses it to add up the deductible
 * quota. The regime key and the invoice type come from ordered cascades over the operation number,
 * the operation letter, territory 5 and the class flags _lAltaRECM and _lVersion11oSuperior; the
 * first branch that matches wins. EsFacturaRecibidaRECM reads the regime key and TipoFactura
 * already stored on the record, so those values must be set before the IVA breakdown is built.
 * Bajas are sent as one batch: the rows are either only written to file or sent through _Sii, and
 * the outcome is reported through _cErrorMessage and the return value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using log4net;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    /// <summary>
    /// ESTA CLASE RELACIONA LA CLASE CLIENTE SII CON EL EXPEDIENTE FISCAL 
    /// </summary>
    public partial class AdaptadorComponenteSII
    {
        #region private methods


        /// <summary>
        /// Adds one breakdown entry per line returned by ObtenerLineasFactura, and adds to
        /// tnCuotaDeducible only when the line's sub-generator set the accumulate flag and
        /// _IVATipoDeducible is true. _IVADeducible is added when prorrata applies, otherwise the
        /// full _IVA. For example, two flagged lines with _IVA 21 and 10.5 and no prorrata add
        /// 31.5. tnIndex goes up once per line and is lowered once at the end, so starting at 0
        /// with three lines leaves 2, and with no lines leaves -1.
        /// </summary>
        private void GenerarRecibidasDetalleDesgloseFactura(ref IFacturaRecibida toFR, ref int tnIndex, ref decimal tnCuotaDeducible, List<ILibroFila> toFilas, DatosIVABase toFactura, bool tlPrimerSemestre)
        {
            var lbTipoDeducible = false;
            var lbAcunularCuotaDeducible = false;
            foreach (DatosIVABase loIVA in ObtenerLineasFactura(toFilas, toFactura))
            {
                // Reset for every line, because some IVA branches (clave "V", exempt-like
                // operations) never touch the flag, and a true left over from an earlier line
                // would otherwise be counted again.
                lbAcunularCuotaDeducible = false;
                lbTipoDeducible = loIVA._IVATipoDeducible;
                // Reverse-charge lines go to InversionSujetoPasivo only outside the first
                // semester; with tlPrimerSemestre true they are reported as ordinary IVA lines
                // instead.
                if (OperacionISP(loIVA) && !tlPrimerSemestre)
                {
                    GenerarRecibidasDetalleDesgloseFacturaISP(ref toFR, ref lbAcunularCuotaDeducible, loIVA);
                }
                else
                {
                    GenerarRecibidasDetalleDesgloseFacturaIVA(ref toFR, ref lbAcunularCuotaDeducible, loIVA);
                }

                // --------------------------------------------------
                // ACUMULAR CUOTAS DEDUCIBLES
                if ((lbAcunularCuotaDeducible & lbTipoDeducible))
                {
                    // Both flags must be true to add anything; a deductible-type line whose branch
                    // cleared the flag, such as one with equivalence surcharge, adds nothing.
                    if (loIVA._ProrrataAplicar)
                    {
                        tnCuotaDeducible = tnCuotaDeducible + Convert.ToDecimal(loIVA._IVADeducible, CultureInfo.InvariantCulture);

                    }
                    else
                    {
                        tnCuotaDeducible = tnCuotaDeducible + Convert.ToDecimal(loIVA._IVA, CultureInfo.InvariantCulture);
                    }

                }

                // --------------------------------------------------
                // INCREMENTAR INDICE
                tnIndex = tnIndex + 1;
            }
            // --------------------------------------------------
            // CORRECION FINAL DE INDICE
            tnIndex = tnIndex - 1;
            // tnIndex and tnCuotaDeducible are ref parameters, so the caller sees both the
            // corrected index and the running quota total after this returns.
            return;
        }


        /// <summary>
        /// Creates exactly one DesgloseIVA entry for the line and fills it according to the
        /// operation letter first and the operation number second. tlAcumularCuotaDeducible is set
        /// to true only in the branches whose quota counts as deductible, and the caller reads it
        /// afterwards. The order of the else-if chain matters, because a line can satisfy several
        /// conditions and only the first one applies.
        /// </summary>
        private void GenerarRecibidasDetalleDesgloseFacturaIVA(ref IFacturaRecibida toFR, ref bool tlAcumularCuotaDeducible, DatosIVABase toIVA)
        {
            var cClaveOperacion = toIVA._ClaveOperacion;
            var nOperacion = toIVA._Operacion;
            var lbexento = toIVA._EsIvaExento;
            var lbDeducible = toIVA._IVADeducible > 0;
            // Reads the regime key and type already on the record; if they have not been set yet,
            // the RECM surcharge below is not written.
            var lbRECM = EsFacturaRecibidaRECM(toFR);
            // REAGYP here means a client/provider surcharge flag combined with a zero-subject IVA.
            // It forces the surcharge fields to be written further down even when _PorcenRec is 0.
            var lbREAGYP = toIVA._RecargoCliPro && toIVA._IVASujetoCero;


            var loIVA = toFR.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA.Create();

            switch (cClaveOperacion)
            {
                // Clave "V" reports only a zero base and leaves the accumulate flag untouched, so
                // the line adds no deductible quota.
                case "V":
                    loIVA.BaseImponible = FormatoDecimalSii(0, 12, 2);
                    break;
                // Clave "X" reports compensation percentage and amount instead of a rate and
                // quota, and its _IVA counts as deductible.
                case "X":
                    tlAcumularCuotaDeducible = true;
                    loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                    loIVA.PorcentCompensacionREAGYP = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
                    loIVA.ImporteCompensacionREAGYP = FormatoDecimalSii(toIVA._IVA, 12, 2);
                    break;
                default:
                    // Exempt lines, clave "W" and operations 13, 23, 24 and 42 report only the
                    // base, with no rate or quota, and add nothing to the deductible total.
                    if (lbexento || cClaveOperacion == "W" || nOperacion == 13 || nOperacion == 23 || nOperacion == 24 || nOperacion == 42)
                    {
                        loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                    }
                    else if (nOperacion == 15 && !lbDeducible)
                    {
                        loIVA.BaseImponible = FormatoDecimalSii(0, 12, 2);
                    }
                    else if (_nTerritorio == 5 && !_lAltaRECM && toIVA._IGIC_Implicito)
                    {
                        tlAcumularCuotaDeducible = true;
                        loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                        loIVA.CargaImpositivaImplicita = FormatoDecimalSii(toIVA._IVA, 3, 2);
                        loIVA.TipoImpositivo = FormatoDecimalSii(toIVA._Por_Real, 3, 2);
                    }
                    else if (_nTerritorio == 5 && nOperacion == 9 && Convert.ToDecimal(toIVA._PorcenIVA, CultureInfo.InvariantCulture) == 0)
                    {
                        loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                        loIVA.TipoImpositivo = FormatoDecimalSii(0, 3, 2);
                        loIVA.CuotaSoportada = FormatoDecimalSii(0, 3, 2);
                    }
                    else if (_nTerritorio == 5 && nOperacion == 29)
                    {
                        tlAcumularCuotaDeducible = true;
                        loIVA.BaseImponible = FormatoDecimalSii(0, 12, 2);
                    }
                    else
                    {
                        // General case: accumulate by default, unless both prorrata-non-deductible
                        // flags are set.
                        tlAcumularCuotaDeducible = true;
                        if (toIVA._ProrrataNoDeducible && toIVA._ProrrataNoDeducible2)
                        {
                            tlAcumularCuotaDeducible = false;
                        }
                        loIVA.TipoImpositivo = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
                        loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
                        loIVA.CuotaSoportada = FormatoDecimalSii(toIVA._IVA, 3, 2);

                        // The surcharge is written when it has a positive percentage or the REAGYP
                        // combination holds, outside territory 5 and without prorrata; such lines
                        // stop counting as deductible. The single | evaluates both operands, which
                        // here only reads two booleans.
                        if ((toIVA._PorcenRec > 0 | lbREAGYP) && _nTerritorio != 5 && !toIVA._ProrrataAplicar)
                        {
                            loIVA.TipoRecargoEquivalencia = FormatoDecimalSii(toIVA._PorcenRec, 3, 2);
                            loIVA.CuotaRecargoEquivalencia = FormatoDecimalSii(toIVA._Recargo, 12, 2);
                            tlAcumularCuotaDeducible = false;
                        }
                        // For RECM records with type R4 or F5, _Recargo is also reported as the
                        // retail surcharge, which can sit alongside the equivalence surcharge
                        // fields set above.
                        if (lbRECM)
                        {
                            loIVA.CuotaRecargoMinorista = FormatoDecimalSii(toIVA._Recargo, 12, 2);
                        }
                    }

                    break;
            }
            // For _IVATipo 1, BienInversion follows _Bien_Inv. Otherwise it is "S" only when the
            // 303 code is in _listIVABienesInversion, and if neither applies the element is left
            // unset.
            if (toIVA._IVATipo == 1)
            {
                loIVA.BienInversion = toIVA._Bien_Inv ? "S" : "N";
            }
            else if (_listIVABienesInversion.Contains(toIVA._SII_IVA303_417))
            {
                loIVA.BienInversion = "S";
            }
            else
            {
                // No se informa la etiqueta BienInversion
            }
            // The entry is added only after all of its fields are filled.
            toFR.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA.Add(loIVA);
        }

        /// <summary>
        /// True only when the regime key is RECM and the invoice type is R4 or F5; any other
        /// pairing returns false.
        /// </summary>
        private bool EsFacturaRecibidaRECM(IFacturaRecibida toFr)
        {
            return toFr.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia == IdOperacionesTrascendenciaTributariaType.RECM &&
                   (toFr.FacturaRecibidaDetalle.TipoFactura == ClaveTipoFacturaType.R4 ||
                    toFr.FacturaRecibidaDetalle.TipoFactura == ClaveTipoFacturaType.F5);
        }

        /// <summary>
        /// Fills one InversionSujetoPasivo entry and always marks its quota as deductible. Unlike
        /// the IVA variant, the surcharge fields ignore _ProrrataAplicar and do not clear the
        /// accumulate flag. BienInversion is set only for _IVATipo 1, with no lookup in
        /// _listIVABienesInversion.
        /// </summary>
        private void GenerarRecibidasDetalleDesgloseFacturaISP(ref IFacturaRecibida toFR, ref bool tlAcumularCuotaDeducible, DatosIVABase toIVA)
        {
            var lbREAGYP = toIVA._RecargoCliPro && toIVA._IVASujetoCero;

            tlAcumularCuotaDeducible = true;
            var loIVA = toFR.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo.Create();
            loIVA.TipoImpositivo = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
            loIVA.BaseImponible = FormatoDecimalSii(toIVA._Base, 12, 2);
            loIVA.CuotaSoportada = FormatoDecimalSii(toIVA._IVA, 3, 2);

            if ((toIVA._PorcenRec > 0 | lbREAGYP) && _nTerritorio != 5)
            {
                loIVA.TipoRecargoEquivalencia = FormatoDecimalSii(toIVA._PorcenRec, 3, 2);
                loIVA.CuotaRecargoEquivalencia = FormatoDecimalSii(toIVA._Recargo, 12, 2);
            }
            if (toIVA._IVATipo == 1)
            {
                loIVA.BienInversion = toIVA._Bien_Inv ? "S" : "N";
            }
            toFR.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo.Add(loIVA);
        }


        /// <summary>
        /// Picks the regime key through ordered checks that each return early. It uses REBU for
        /// community supplier type 2 outside territory 5 with certain 303 codes or operation 27,
        /// then the RECM and AEAT cases for territory 5, and otherwise cash criterion or operation
        /// type. For example, in territory 5 without RECM registration, an operation 21 line with
        /// implicit IGIC gets RECM, not AEAT, because the RECM check comes first.
        /// </summary>
        private void GenerarRecibidasDetalleClaveRegimenEspecialTrascendencia(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            var cOperacion303 = "";
            var nOperacion = 0;
            var lbIGIC_implicito = false;
            var lbRECM = false;
            var lbF2 = false;
            var cComunitario = toFactura._ComunitarioProveedor;

            nOperacion = toFactura._Operacion;
            cOperacion303 = toFactura._SII_IVA303_417;
            lbIGIC_implicito = toFactura._IGIC_Implicito;
            lbRECM = toFactura._SIIRECM;
            lbF2 = toFactura._SIIF2;
            if (cComunitario == 2 && _nTerritorio != 5)
            {
                if (cOperacion303 == "DED_03" || cOperacion303 == "DED_S3" || cOperacion303 == "DED_B3" || cOperacion303 == "NODEDU" || nOperacion == 27)
                {
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REBU;
                    return;
                }
            }

            // With RECM registration in territory 5, only operations 9 and 16 are forced to RECM;
            // other operations continue to the checks below.
            if (_nTerritorio == 5 && _lAltaRECM)
            {
                if (nOperacion == 9 || nOperacion == 16)
                {
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.RECM;
                    return;
                }
            }

            if (_nTerritorio == 5 && !_lAltaRECM && (lbIGIC_implicito || lbRECM))
            {
                toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.RECM;
                return;
            }

            if (nOperacion == 21 && _nTerritorio == 5)
            {
                toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.AEAT;
                return;
            }

            // The cash-criterion key is used only when the line is not flagged as F2. An F2 line
            // with _Critcaja set still gets a key by operation type.
            if (!lbF2 && toFactura._Critcaja)
                GenerarRecibidasDetalleClaveRegimenEspecialTrascendenciaCriterioCaja(ref toFR, toFactura);
            else
                GenerarRecibidasDetalleClaveRegimenEspecialTrascendenciaTipoOperacion(ref toFR, toFactura);
        }

        /// <summary>
        /// Sets the regime key from the operation letter and, for "W" and for letters not listed,
        /// from the operation number. Under "W" only operation 41 gives REAGPAyG; every other
        /// number gives REAGYP. With no matching letter, operation 23 gives ARR and an unlisted
        /// number gives IIBB.
        /// </summary>
        private void GenerarRecibidasDetalleClaveRegimenEspecialTrascendenciaTipoOperacion(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            var nOperacion = toFactura._Operacion;

            switch (toFactura._ClaveOperacion)
            {
                case "W":
                    switch (nOperacion)
                    {
                        case 40:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REAGYP;
                            break;
                        case 41:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REAGPAyG;
                            break;
                        default:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REAGYP;
                            break;
                    }
                    break;
                case "V":
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.IIBB;
                    break;
                case "X":
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REGA;
                    break;
                case "R":
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.OP;
                    break;
                default:
                    switch (nOperacion)
                    {
                        case 15:
                        case 18:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.SUJETO;
                            break;
                        case 23:
                        case 42:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.ARR;
                            break;
                        case 40:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REAGYP;
                            break;
                        case 41:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.REAGPAyG;
                            break;
                        default:
                            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.IIBB;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// CREE is always the main key. From version 1.1 onward a first additional key is added:
        /// SUJETO for operations 15 and 18, otherwise OP for clave "R". Each is paired with its
        /// Specified flag so the optional element is emitted; without the flag the additional key
        /// is not written.
        /// </summary>
        private void GenerarRecibidasDetalleClaveRegimenEspecialTrascendenciaCriterioCaja(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.CREE;

            if (_lVersion11oSuperior)
            {
                if ((toFactura._Operacion == 15) || (toFactura._Operacion == 18))
                {
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.SUJETO;
                }
                else if (toFactura._ClaveOperacion == "R")
                {
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;
                    toFR.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.OP;
                }
            }
        }


        /// <summary>
        /// Chooses the invoice type through an ordered cascade. A rectifying invoice needs a
        /// non-zero total and both the motive and type texts; a zero total with those filled falls
        /// through to the other checks. For example, operation 16 below version 1.1 outside
        /// territory 5 skips the DUA branch and ends as F1 by operation.
        /// </summary>
        private void GenerarRecibidasDetalleTipoFactura(ref IFacturaRecibida toFR, DatosIVABase toFactura, decimal tnTotalImporte)
        {
            if ((tnTotalImporte != 0) && ((!string.IsNullOrWhiteSpace(toFactura._SIIOriMot)) && (!string.IsNullOrWhiteSpace(toFactura._SIIOriTip))))
            {
                GenerarRecibidasDetalleTipoFacturaRectificativa(ref toFR, toFactura);
            }
            else if (_lVersion11oSuperior && toFactura._SIIF2Id)
            {
                // An F2Id invoice is reported as F1, marked as simplified under articles 72/73,
                // and this check runs before the plain F2 flag.
                toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.F1;
                toFR.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73Specified = true;
                toFR.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            }
            else if (_lVersion11oSuperior && toFactura._SIIF2)
            {
                toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.F2;
            }
            else if ((_lVersion11oSuperior || _nTerritorio == 5) && toFactura._Operacion == 16)
            {
                GenerarRecibidasDetalleTipoFacturaDUA(ref toFR, toFactura);
            }
            else if (toFactura._ClaveOperacion == "X")
            {
                toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.R5;
            }
            else
            {
                GenerarRecibidasDetalleTipoFacturaSegunOperacion(ref toFR, toFactura);
            }
        }

        /// <summary>
        /// Maps the operation number to the invoice type, with F1 for any number not listed.
        /// </summary>
        private void GenerarRecibidasDetalleTipoFacturaSegunOperacion(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            switch (toFactura._Operacion)
            {
                case 9:
                case 24:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.R4;
                    break;
                case 15:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.F1;
                    break;
                case 18:
                case 23:
                case 42:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.R5;
                    break;
                case 22:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.LC;
                    break;
                // Operation 29 also replaces the issuer's invoice number with _SII412Jus, and
                // replaces its date only when _SII412Fec has a value.
                case 29:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.AC;
                    toFR.IDFactura.NumSerieFacturaEmisor = toFactura._SII412Jus;
                    if (toFactura._SII412Fec.HasValue)
                        toFR.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._SII412Fec);
                    break;
                case 39:
                    // Operation 39 leaves both type and identification to
                    // GenerarRecibidasDetalleCAC.
                    GenerarRecibidasDetalleCAC(ref toFR, toFactura);
                    break;
                default:
                    toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.F1;
                    break;
            }
        }

        /// <summary>
        /// Sets the invoice type to F5 and, when a customs document number can be resolved, uses it
        /// as the invoice number. Trim is called directly on these fields, so a null value throws.
        /// </summary>
        private void GenerarRecibidasDetalleTipoFacturaDUA(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            var cDOriginal = toFactura._SIIDUAOri.Trim();
            var cDLocal = toFactura._SIIDUALC.Trim();

            toFR.FacturaRecibidaDetalle.TipoFactura = ClaveTipoFacturaType.F5;

            // In territory 5 the number falls back from the original document, to the 599 field,
            // to the CLC field. Elsewhere only _SIIDUALC is used, even when an original is
            // present.
            if (_nTerritorio == 5)
            {
                if (string.IsNullOrWhiteSpace(cDOriginal))
                    cDOriginal = toFactura._SIIDUA599.Trim();

                if (string.IsNullOrWhiteSpace(cDOriginal))
                    cDOriginal = toFactura._SIIDUACLC.Trim();
            }
            else
                cDOriginal = cDLocal;

            // If the resolved number is blank, the existing invoice number and date are kept, and
            // _SIIDUAFre is not applied either.
            if (!string.IsNullOrWhiteSpace(cDOriginal))
            {
                toFR.IDFactura.NumSerieFacturaEmisor = cDOriginal;

                if (toFactura._SIIDUAFre.HasValue)
                    toFR.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._SIIDUAFre);
            }
        }

        /// <summary>
        /// Fills the rectifying-invoice data: the type from the motive, the rectification kind, a
        /// reference to the rectified invoice, and the amounts. The reference is added only when
        /// _SIIOriCan is not 2. The number is uppercased when either of the two HayQueEnviarEnMayus
        /// checks says so.
        /// </summary>
        private void GenerarRecibidasDetalleTipoFacturaRectificativa(ref IFacturaRecibida toFR, DatosIVABase toFactura)
        {
            toFR.FacturaRecibidaDetalle.TipoRectificativaSpecified = true;
            toFR.FacturaRecibidaDetalle.TipoFactura = ObtenerMotivoRectificativa(toFactura._SIIOriMot);
            toFR.FacturaRecibidaDetalle.TipoRectificativa = ObtenerTipoRectificativa(toFactura._SIIOriTip);
            if (_lVersion11oSuperior && toFactura._SIIF2Id)
            {
                toFR.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73Specified = true;
                toFR.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            }
            if (toFactura._SIIOriCan != 2)
            {
                var loFacturasRectificadas = toFR.FacturaRecibidaDetalle.FacturasRectificadas.Create();
                var cNfra = Convert.ToString(toFactura._SIIOriFra).Trim();
                if (HayQueEnviarEnMayus("GESTION", "IVASOPSII", toFactura._Empresa, toFactura._Codigo, cNfra) || HayQueEnviarEnMayus("GESTION", "IVAEXESII", toFactura._Empresa, toFactura._Codigo, cNfra))
                {
                    cNfra = cNfra.ToUpper();
                }
                loFacturasRectificadas.NumSerieFacturaEmisor = cNfra;
                loFacturasRectificadas.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._SIIOriFec);
                toFR.FacturaRecibidaDetalle.FacturasRectificadas.Add(loFacturasRectificadas);
            }
            // Amounts are reported only for kind S. The implicit-IGIC test matches the one in the
            // IVA breakdown, so a rectification reports CargaImpositivaImplicitaRectificada
            // exactly when the lines report CargaImpositivaImplicita.
            if (toFR.FacturaRecibidaDetalle.TipoRectificativa == ClaveTipoRectificativaType.S)
            {
                toFR.FacturaRecibidaDetalle.ImporteRectificacion.BaseRectificada = FormatoDecimalSii(toFactura._SIIOriBas, 12, 2);
                if (_nTerritorio == 5 && !_lAltaRECM && toFactura._IGIC_Implicito)
                {
                    toFR.FacturaRecibidaDetalle.ImporteRectificacion.CargaImpositivaImplicitaRectificada = FormatoDecimalSii(toFactura._SIIOriIVA, 12, 2);
                }
                else
                {
                    toFR.FacturaRecibidaDetalle.ImporteRectificacion.CuotaRectificada = FormatoDecimalSii(toFactura._SIIOriIVA, 12, 2);
                    toFR.FacturaRecibidaDetalle.ImporteRectificacion.CuotaRecargoRectificado = FormatoDecimalSii(toFactura._SIIOriRec, 12, 2);
                }
            }
            // FechaOperacion is written only when an original operation date exists; otherwise the
            // element stays as it was.
            if (toFactura._SIIOriFOp != null)
                toFR.FacturaRecibidaDetalle.FechaOperacion = FormatoFechaSii(toFactura._SIIOriFOp);
        }


        // RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS//RECIBIDAS
        // RECIBIDAS
        private void GenerarRecibidasCabecera(ref IAltaFacturasRecibidas toAltasFR, ILibroFila toFila)
        {
            // --------------------------------------------------
            // METEMOS VERSION SII
            toAltasFR.Cabecera.IDVersionSii = _VersionSII;

            // --------------------------------------------------
            // SET MODO (NORMAL O RECTIFIACTIVA)
            if (toFila._ProximoEnvio == TipoEnvioModelos.Alta)
            {
                // Only TipoEnvioModelos.Alta gives A0; any other pending-send value gives A1.
                toAltasFR.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            }
            else
            {
                // RECTIFICACION DE UN ASIENTO ANTERIOR (NORMALMENTE SE USA CUANDO SE MODIFICA UN IVA, PARA CORREGIR)
                toAltasFR.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A1;
            }

            // --------------------------------------------------
            // DATOS ENVIANTE
            toAltasFR.Cabecera.Titular.NIF = _cNifEmpresa;
            // The holder data is the same as the header built for bajas, from the class fields
            // _cNifEmpresa and _cNombreEmpresa.
            toAltasFR.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
        }

        /// <summary>
        /// Builds one baja batch holding a record for every row, in list order, and sends it. An
        /// empty list returns true without creating a batch or calling _Sii. Each row is cast to
        /// DatosIVABase, so a row of another type throws InvalidCastException.
        /// </summary>
        private bool GenerarRecibidasBajas(List<ILibroFila> toFilas)
        {
            DatosIVABase loIVA = null;
            if (toFilas.Count <= 0)
            {
                return true;
            }
            // _Sii is reached through dynamic, so CreateBajaFacturasRecibidas is resolved at run
            // time and the result is cast to the interface.
            var loBajasFacturas = (IBajaFacturasRecibidas)((dynamic)_Sii).CreateBajaFacturasRecibidas();
            loBajasFacturas.Cabecera.IDVersionSii = _VersionSII;
            loBajasFacturas.Cabecera.Titular.NIF = _cNifEmpresa;
            loBajasFacturas.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
            foreach (var oFila in toFilas)
            {
                loIVA = (DatosIVABase)oFila;
                var loRegBaja = loBajasFacturas.RegistroBaja.Create();
                GenerarRecibidasBajasPeriodoImpositivo(ref loRegBaja, loIVA);
                GenerarRecibidasBajasIdentificacionFactura(ref loRegBaja, loIVA);
                loBajasFacturas.RegistroBaja.Add(loRegBaja);
            }
            return GenerarRecibidasBajasEnvio(loBajasFacturas, toFilas);
        }

        /// <summary>
        /// Returns false whenever AEAT sending is off, even though the files are written and the
        /// rows get responses without sending. In that mode false does not mean failure. When
        /// sending, true means _cErrorMessage is blank after the response is processed.
        /// </summary>
        private bool GenerarRecibidasBajasEnvio(IBajaFacturasRecibidas toBajasFR, List<ILibroFila> toFilas)
        {
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("RECIBIDAS", toBajasFR, true);
                GenerarRespuestaModelosSinEnvio(toFilas, true);
                // Appends to _cErrorMessage, so this informational text also makes any later blank
                // check on the message fail.
                _cErrorMessage = _cErrorMessage + "Ficheros de facturas recibidas(bajas) generados correctamente." + Environment.NewLine;
                return false;
            }
            else
            {
                // The request is saved before sending; if saving fails, nothing is sent and false
                // is returned.
                if (!GuardarFicheroSII("RECIBIDAS", false, toBajasFR))
                    return false;

                IRespuestaBajaFacturasRecibidas loRespBajasFr = null;
                try
                {
                    // A thrown exception replaces _cErrorMessage with its message, unlike the
                    // append above, and no response is saved or applied to the rows.
                    loRespBajasFr = (IRespuestaBajaFacturasRecibidas)((dynamic)_Sii).BajaFacturasRecibidas(toBajasFR);
                }
                catch (Exception loEx)
                {
                    // Error al dar de baja el registro de facturas recibidas
                    _cErrorMessage = loEx.Message;
                    return false;
                }
                // The response is saved with the true flag, and the result of this save is not
                // checked.
                GuardarFicheroSII("RECIBIDAS", true, loRespBajasFr);
                GenerarRespuestaModelos(loRespBajasFr, toFilas);
                // Any text already in _cErrorMessage before this call also produces false, since
                // the whole field is tested.
                return string.IsNullOrWhiteSpace(_cErrorMessage);
            }

        }



        #endregion

    }
}
