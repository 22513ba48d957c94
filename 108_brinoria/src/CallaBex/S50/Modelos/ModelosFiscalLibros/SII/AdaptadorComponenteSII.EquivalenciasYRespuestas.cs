/*
 * Helper members of AdaptadorComponenteSII that turn invoice-book values into the enumeration
 * members and text formats used for SII submissions, and that record one response entry per
 * invoice. Plain values such as months, codes, identity kinds and payment letters go through fixed
 * switch tables, and unrecognised input mostly falls back to a default member instead of failing.
 * Several of those tables depend on shared instance state: _lVersion11oSuperior changes the period
 * and payment-method results, and _nTerritorio picks the exemption table. Response records are
 * appended to _lstRespuestasModelos, which is created on first use and carries _Libro and
 * _cFicheroRespuesta. Account lookups for answers search _lstFilasAlta, then _lstFilasModif, then
 * _lstFilasBaja, stopping at the first match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Interfaces.Enum;
using brinoria.contabilidad;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        #region "Metodos auxiliares"

        #region "Obtencion de datos de la factura"

        /// <summary>
        /// Obtiene el total de un campo de la factura en cuestión, dentro de la lista de filas del libro.
        /// </summary>
        /// <param name="toFilas"></param>
        /// <param name="toFactura"></param>
        /// <param name="tcCampo"></param>
        /// <returns></returns>
        private decimal ObtenerTotalCampoFactura(List<ILibroFila> toFilas, DatosIVABase toFactura, string tcCampo)
        {
            decimal lnTotal = 0;
            string lcEmpresa = toFactura._Empresa;
            string lcFactura = toFactura._Factura;
            string lcCuenta = toFactura._Codigo;
            // A row belongs to the invoice when company, account code and the trimmed invoice
            // number all match, so "F1 " and "F1" count as the same invoice. Every row is cast to
            // DatosIVABase, so a row of any other type makes the query throw InvalidCastException
            // when it is enumerated.
            IEnumerable<ILibroFila> loFilasFactura = toFilas.Where(l => ((DatosIVABase)l)._Empresa == lcEmpresa && l._Factura.Trim() == lcFactura.Trim() && l._Codigo == lcCuenta);

            // Where never returns null, so the count check is what matters: with no matching rows
            // the method returns 0 without summing.
            if (loFilasFactura != null && loFilasFactura.Count() > 0)
            {
                // The field names are compared exactly and are case-sensitive. "Base" or any other
                // unlisted text leaves the total at 0, just as an empty match does.
                switch (tcCampo)
                {
                    case "base":
                        lnTotal = loFilasFactura.Sum(l => l._Base);
                        break;
                    case "iva":
                        lnTotal = loFilasFactura.Sum(l => l._IVA);
                        break;
                    case "importe":
                        lnTotal = loFilasFactura.Sum(l => l._Importe);
                        break;
                }
            }
            return lnTotal;
        }

        #endregion "Obtencion de datos de la factura"

        #region "Equivalencias de valores entre Modelos SII"

        /// <summary>
        /// With _lVersion11oSuperior set, the period comes from the explicit period value and the
        /// date is used only when that value is blank. Without the flag, the date's month alone
        /// decides the result.
        /// </summary>
        private TipoPeriodoType ObtenerPeriodo(object toFecha, object toPeriodo)
        {
            TipoPeriodoType loPeriodo = TipoPeriodoType.Item01;
            if (_lVersion11oSuperior)
            {
                // Convert.ToString turns a null period into an empty string, so null follows the
                // blank path and takes a quarter from the date instead of throwing.
                string lcPeriodo = Convert.ToString(toPeriodo).Trim();
                // Single characters are zero-padded so "3" matches case "03". A single letter
                // becomes, for example, "0A", which falls through to Item13.
                if (lcPeriodo.Length == 1) lcPeriodo = "0" + lcPeriodo;

                if (string.IsNullOrWhiteSpace(lcPeriodo))
                {
                    loPeriodo = ObtenerPeriodoVersion1(toFecha, true);
                }
                else
                {
                    // Matching is exact, so a lower-case "1t" or an out-of-range "13" lands in the
                    // default and yields Item13.
                    switch (lcPeriodo)
                    {
                        case "01": loPeriodo = TipoPeriodoType.Item01; break;
                        case "02": loPeriodo = TipoPeriodoType.Item02; break;
                        case "03": loPeriodo = TipoPeriodoType.Item03; break;
                        case "04": loPeriodo = TipoPeriodoType.Item04; break;
                        case "05": loPeriodo = TipoPeriodoType.Item05; break;
                        case "06": loPeriodo = TipoPeriodoType.Item06; break;
                        case "07": loPeriodo = TipoPeriodoType.Item07; break;
                        case "08": loPeriodo = TipoPeriodoType.Item08; break;
                        case "09": loPeriodo = TipoPeriodoType.Item09; break;
                        case "10": loPeriodo = TipoPeriodoType.Item10; break;
                        case "11": loPeriodo = TipoPeriodoType.Item11; break;
                        case "12": loPeriodo = TipoPeriodoType.Item12; break;

                        case "1T": loPeriodo = TipoPeriodoType.Item1T; break;
                        case "2T": loPeriodo = TipoPeriodoType.Item2T; break;
                        case "3T": loPeriodo = TipoPeriodoType.Item3T; break;
                        case "4T": loPeriodo = TipoPeriodoType.Item4T; break;

                        default: loPeriodo = TipoPeriodoType.Item13; break;
                    }
                }
            }
            else
            {
                return ObtenerPeriodoVersion1(toFecha);
            }
            return loPeriodo;
        }

        /// <summary>
        /// Called with true only from ObtenerPeriodo when the period value is blank, and then it
        /// returns a quarter. Called otherwise, it returns the month member. For example, a date in
        /// May gives Item2T in quarter mode and Item05 in month mode.
        /// </summary>
        private TipoPeriodoType ObtenerPeriodoVersion1(object toFecha, bool tlObtenerPeriodoVersion11 = false)
        {
            TipoPeriodoType loPeriodo = TipoPeriodoType.Item01;
            // Convert.ToDateTime throws FormatException or InvalidCastException for a value that
            // is not a date, and that exception reaches the caller.
            int mes = Convert.ToDateTime(toFecha).Month;
            if (tlObtenerPeriodoVersion11)
            {
                if (mes >= 1 && mes <= 3) loPeriodo = TipoPeriodoType.Item1T;
                else if (mes >= 4 && mes <= 6) loPeriodo = TipoPeriodoType.Item2T;
                else if (mes >= 7 && mes <= 9) loPeriodo = TipoPeriodoType.Item3T;
                else if (mes >= 10 && mes <= 12) loPeriodo = TipoPeriodoType.Item4T;
            }
            else
            {
                switch (mes)
                {
                    case 1: loPeriodo = TipoPeriodoType.Item01; break;
                    case 2: loPeriodo = TipoPeriodoType.Item02; break;
                    case 3: loPeriodo = TipoPeriodoType.Item03; break;
                    case 4: loPeriodo = TipoPeriodoType.Item04; break;
                    case 5: loPeriodo = TipoPeriodoType.Item05; break;
                    case 6: loPeriodo = TipoPeriodoType.Item06; break;
                    case 7: loPeriodo = TipoPeriodoType.Item07; break;
                    case 8: loPeriodo = TipoPeriodoType.Item08; break;
                    case 9: loPeriodo = TipoPeriodoType.Item09; break;
                    case 10: loPeriodo = TipoPeriodoType.Item10; break;
                    case 11: loPeriodo = TipoPeriodoType.Item11; break;
                    case 12: loPeriodo = TipoPeriodoType.Item12; break;
                    default: loPeriodo = TipoPeriodoType.Item13; break;
                }
            }
            return loPeriodo;
        }

        /// <summary>
        /// Only the exact strings "1" to "5" are mapped. Null, blank or any other text keeps the
        /// initial Item1.
        /// </summary>
        private SituacionInmuebleType ObtenerSituacionInmueble(string tcSituacion)
        {
            SituacionInmuebleType loSituacion = SituacionInmuebleType.Item1;
            switch (tcSituacion)
            {
                case "1": loSituacion = SituacionInmuebleType.Item1; break;
                case "2": loSituacion = SituacionInmuebleType.Item2; break;
                case "3": loSituacion = SituacionInmuebleType.Item3; break;
                case "4": loSituacion = SituacionInmuebleType.Item4; break;
                case "5": loSituacion = SituacionInmuebleType.Item5; break;
            }
            return loSituacion;
        }

        /// <summary>
        /// NIF and NIF-IVA share Item02, which is also the result for any enumeration value that no
        /// case lists.
        /// </summary>
        private PersonaFisicaJuridicaIDTypeType ObtenerIdentificacionFiscal(TipoIdentificacionFiscal teTipoIdent)
        {
            PersonaFisicaJuridicaIDTypeType loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item02;
            switch (teTipoIdent)
            {
                case TipoIdentificacionFiscal.NIF: // NIF
                case TipoIdentificacionFiscal.NIFIVA: // NIF-IVA
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item02;
                    break;
                case TipoIdentificacionFiscal.Pasaporte: // Pasaporte
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item03;
                    break;
                case TipoIdentificacionFiscal.DocumentoOficial: // Documento oficial expedido por el país de residencia
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item04;
                    break;
                case TipoIdentificacionFiscal.CertificadoResidencia: // Certificado de residencia
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item05;
                    break;
                case TipoIdentificacionFiscal.OtroDocumento: // Otro documento
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item06;
                    break;
                case TipoIdentificacionFiscal.NoCensado: // No censado
                    loTipoIdent = PersonaFisicaJuridicaIDTypeType.Item07;
                    break;
            }
            return loTipoIdent;
        }

        /// <summary>
        /// Null, blank or "ES" give CountryType2.ES without parsing. Any other text must be the
        /// exact, case-sensitive name of a member, or a numeric value, or Enum.Parse throws
        /// ArgumentException.
        /// </summary>
        private CountryType2 ObtenerCodigoPais(string tcCodigoPais)
        {
            CountryType2 loCodigoPais = CountryType2.ES;
            if (!String.IsNullOrWhiteSpace(tcCodigoPais) && tcCodigoPais != "ES")
            {
                loCodigoPais = (CountryType2)Enum.Parse(typeof(CountryType2), tcCodigoPais);
            }
            return loCodigoPais;
        }

        /// <summary>
        /// A blank code defaults to Item10. Otherwise the text goes straight to Enum.Parse, so it
        /// must be a member name or number of CountryMiembroType or the call throws.
        /// </summary>
        private CountryMiembroType ObtenerCodigoMiembro(string tcCodigoPais)
        {
            CountryMiembroType loCodigoPais = CountryMiembroType.Item10;
            if (!String.IsNullOrWhiteSpace(tcCodigoPais))
            {
                loCodigoPais = (CountryMiembroType)Enum.Parse(typeof(CountryMiembroType), tcCodigoPais);
            }
            return loCodigoPais;
        }

        /// <summary>
        /// Only the value 1 yields N, and every other number, including 0 from a null input, yields
        /// S. Convert.ToInt16 throws on text that is not a number or on a value outside the short
        /// range.
        /// </summary>
        private PagoAnticipadoArt25Type ObtenerTipoPagoAnticipado(object toTipoPago)
        {
            PagoAnticipadoArt25Type loTipoPagoAnticipado = PagoAnticipadoArt25Type.S;
            if (Convert.ToInt16(toTipoPago) == 1)
                loTipoPagoAnticipado = PagoAnticipadoArt25Type.N;
            else
                loTipoPagoAnticipado = PagoAnticipadoArt25Type.S;

            return loTipoPagoAnticipado;
        }

        /// <summary>
        /// Codes outside 1 to 5, and a null input that Convert.ToInt16 turns into 0, fall back to
        /// Item1.
        /// </summary>
        private TipoBienArt25Type ObtenerTipoBien(object toTipoBien)
        {
            TipoBienArt25Type loTipoBien = TipoBienArt25Type.Item1;
            int lnTipo = Convert.ToInt16(toTipoBien);
            switch (lnTipo)
            {
                case 1: loTipoBien = TipoBienArt25Type.Item1; break; // Adjudicación judicial
                case 2: loTipoBien = TipoBienArt25Type.Item2; break; // Adjudicación notarial
                case 3: loTipoBien = TipoBienArt25Type.Item3; break; // Multipropiedad
                case 4: loTipoBien = TipoBienArt25Type.Item4; break; // Mobiliario
                case 5: loTipoBien = TipoBienArt25Type.Item5; break; // Joyas y elementos de uso personal
                default: loTipoBien = TipoBienArt25Type.Item1; break;
            }
            return loTipoBien;
        }

        /// <summary>
        /// Same rule as ObtenerTipoBien: only 1 to 3 are mapped, and anything else, including null
        /// as 0, gives Item1.
        /// </summary>
        private TipoDocumArt25Type ObtenerTipoDocumento(object toTipoDoc)
        {
            TipoDocumArt25Type loTipoDocumArt25 = TipoDocumArt25Type.Item1;
            int lnTipo = Convert.ToInt16(toTipoDoc);
            switch (lnTipo)
            {
                case 1: loTipoDocumArt25 = TipoDocumArt25Type.Item1; break;
                case 2: loTipoDocumArt25 = TipoDocumArt25Type.Item2; break;
                case 3: loTipoDocumArt25 = TipoDocumArt25Type.Item3; break;
                default: loTipoDocumArt25 = TipoDocumArt25Type.Item1; break;
            }
            return loTipoDocumArt25;
        }

        /// <summary>
        /// The code is trimmed and upper-cased, so " i " gives I. Null becomes an empty string and,
        /// like any other letter, keeps the default S.
        /// </summary>
        private ClaveTipoRectificativaType ObtenerTipoRectificativa(object toTipoRect)
        {
            ClaveTipoRectificativaType loTipo = ClaveTipoRectificativaType.S;
            switch (Convert.ToString(toTipoRect).ToUpper().Trim())
            {
                case "S": loTipo = ClaveTipoRectificativaType.S; break;
                case "I": loTipo = ClaveTipoRectificativaType.I; break;
            }
            return loTipo;
        }

        /// <summary>
        /// Normalised the same way as the rectification type, so "r4" gives R4. Codes other than R1
        /// to R5 fall back to R1.
        /// </summary>
        private ClaveTipoFacturaType ObtenerMotivoRectificativa(object toMotivoRect)
        {
            ClaveTipoFacturaType loMotivo = ClaveTipoFacturaType.R1;
            switch (Convert.ToString(toMotivoRect).ToUpper().Trim())
            {
                case "R1": loMotivo = ClaveTipoFacturaType.R1; break;
                case "R2": loMotivo = ClaveTipoFacturaType.R2; break;
                case "R3": loMotivo = ClaveTipoFacturaType.R3; break;
                case "R4": loMotivo = ClaveTipoFacturaType.R4; break;
                case "R5": loMotivo = ClaveTipoFacturaType.R5; break;
            }
            return loMotivo;
        }

        private CausaExencionType ObtenerCausaSujetaExenta(object toCausa)
        {
            CausaExencionType loCausa = CausaExencionType.E6;
            short lnCausa = Convert.ToInt16(toCausa);
            // Territory 5 uses its own table, where code 7 is E8 (other exemptions) and 5 and 6 map one to
            // one. Elsewhere codes 4 and 5 both become E4, 6 becomes E5, and 7 or any unknown code
            // becomes E6.
            if (_nTerritorio == 5)
                loCausa = ObtenerCausaSujetaExentaCanarias(lnCausa);
            else
            {
                // For example, outside territory 5, code 5 gives E4 and code 6 gives E5, while
                // inside territory 5 those codes give E5 and E6.
                switch (lnCausa)
                {
                    case 1: loCausa = CausaExencionType.E1; break;
                    case 2: loCausa = CausaExencionType.E2; break;
                    case 3: loCausa = CausaExencionType.E3; break;
                    case 4: case 5: loCausa = CausaExencionType.E4; break;
                    case 6: loCausa = CausaExencionType.E5; break;
                    case 7: loCausa = CausaExencionType.E6; break;
                    default: loCausa = CausaExencionType.E6; break;
                }
            }
            return loCausa;
        }

        /// <summary>
        /// Codes 1 to 6 map one to one. Code 7 gives NoExenta, and any code without a case keeps
        /// the initial E6.
        /// </summary>
        private CausaExencionType ObtenerCausaSujetaExentaCanarias(int tnCausa)
        {
            CausaExencionType loCausa = CausaExencionType.E6;
            switch (tnCausa)
            {
                case 1: loCausa = CausaExencionType.E1; break;
                case 2: loCausa = CausaExencionType.E2; break;
                case 3: loCausa = CausaExencionType.E3; break;
                case 4: loCausa = CausaExencionType.E4; break;
                case 5: loCausa = CausaExencionType.E5; break;
                case 6: loCausa = CausaExencionType.E6; break;
                case 7: loCausa = CausaExencionType.NoExenta; break;
            }
            return loCausa;
        }

        /// <summary>
        /// The letter is trimmed and upper-cased before matching. Unknown letters and null keep
        /// Item01, and none of the cases produces Item03.
        /// </summary>
        private MedioPagoType ObtenerMedioPagoCobro(object toMedio)
        {
            MedioPagoType loMedio = MedioPagoType.Item01;
            switch (Convert.ToString(toMedio).ToUpper().Trim())
            {
                case "C": loMedio = MedioPagoType.Item01; break; // Al contado
                case "T": loMedio = MedioPagoType.Item02; break; // Transferencia
                case "O": loMedio = MedioPagoType.Item04; break; // Otros medios
                // "D" gives Item05 only when _lVersion11oSuperior is set. Otherwise it falls back
                // to the cash member, Item01.
                case "D": loMedio = _lVersion11oSuperior ? MedioPagoType.Item05 : MedioPagoType.Item01; break;
            }
            return loMedio;
        }

        /// <summary>
        /// Produces text such as "07-03-2024" for a date. Any conversion failure is swallowed and
        /// the result is an empty string. A null input converts to DateTime.MinValue and formats as
        /// "01-01-0001".
        /// </summary>
        private string FormatoFechaSii(object toFecha)
        {
            string lcFecha = "";
            try
            {
                lcFecha = Convert.ToDateTime(toFecha).ToString("dd-MM-yyyy");
            }
            catch (Exception)
            {

            }
            return lcFecha;
        }

        private string FormatoDecimalSii(object toNumero, int tnDigitos = 12, int tnDecimales = 2)
        {
            string lcNumSii = "";
            string lcFormato = "";

            // Amounts, the one-argument calls, take 12 digits and 2 decimals.
            // The pattern pads the integer part with zeros to tnDigitos and rounds to exactly
            // tnDecimales places, e.g. 3 digits and 2 decimals give "000.00", so 7.456 becomes
            // "007.46".
            lcFormato = new string('0', tnDigitos) + "." + new string('0', tnDecimales);
            // A boxed decimal is formatted directly. Other types go through Convert.ToDecimal with
            // the invariant culture, so a string such as "7.456" is read with a dot as decimal
            // separator whatever the machine culture is.
            if (toNumero.GetType() == typeof(decimal))
                lcNumSii = ((decimal)toNumero).ToString(lcFormato);
            else
            {
                try
                {
                    // If the value cannot be converted, the exception is swallowed and the method
                    // returns an empty string.
                    lcNumSii = Convert.ToDecimal(toNumero, CultureInfo.InvariantCulture).ToString(lcFormato);
                }
                catch (Exception)
                {

                }
            }
            // ToString uses the current culture's decimal separator, so with a comma culture
            // "007,46" is rewritten here to "007.46".
            lcNumSii = lcNumSii.Replace(",", ".");
            return lcNumSii;
        }

        /// <summary>
        /// Records an invoice that was generated but not sent: the entry is always marked Pendiente
        /// and Generada with empty error fields, whatever teTipoEnvio holds.
        /// </summary>
        private void GenerarRespuestaModelosBaseSinEnvio(Clases.TipoEnvioModelos teTipoEnvio, string tcNif, string tcCuenta, string tcIdFactura, string tcFactura, string tcTerritorio, DateTime? tdFechaExpedicion)
        {
            RespuestaFacturaBase loFactura = new RespuestaFacturaBase();
            loFactura._Libro = _Libro;
            loFactura._Envio = TipoEnvioModelos.Pendiente;

            loFactura._Estado = EstadoAEATModelos.Generada;

            // Assigning through _Error requires it to be non-null once RespuestaFacturaBase is
            // constructed, or this line throws NullReferenceException.
            loFactura._Error._Codigo = "";
            loFactura._Error._Descripcion = "";

            loFactura._FechaPresentacion = DateTime.Now;
            // A null expedition date becomes DateTime.MinValue through Convert.ToDateTime rather
            // than throwing.
            loFactura._FechaExpedicion = Convert.ToDateTime(tdFechaExpedicion);

            loFactura._IdentificacionFactura = tcIdFactura;
            loFactura._Factura = tcFactura;
            loFactura._NIF = tcNif;
            loFactura._Cuenta = tcCuenta;
            loFactura._Fichero = _cFicheroRespuesta;
            loFactura._Territorio = tcTerritorio;

            // The list is created on first use, so the generating methods can be called in any
            // order and every entry goes into the same shared list.
            if (_lstRespuestasModelos == null)
            {
                _lstRespuestasModelos = new List<RespuestaFacturaBase>();
            }
            _lstRespuestasModelos.Add(loFactura);
        }

        /// <summary>
        /// Unlike the unsent variant, the submission kind, error code and error text come from the
        /// caller. The state is mapped from the SII registration state by
        /// ObtenerEstadoRespuestaModelos.
        /// </summary>
        private void GenerarRespuestaModelosBase(Clases.TipoEnvioModelos teTipoEnvio, EstadoRegistroType teEstadoRegistro, string tcCodigoError, string tcDescripcionError, string tcNif, string tcCuenta, string tcIdFactura, string tcFactura, string tcTerritorio, DateTime? tdFechaExpedicion)
        {
            RespuestaFacturaBase loFactura = new RespuestaFacturaBase();
            loFactura._Libro = _Libro;
            loFactura._Envio = teTipoEnvio;

            loFactura._Estado = ObtenerEstadoRespuestaModelos(teEstadoRegistro);

            loFactura._Error._Codigo = tcCodigoError;
            loFactura._Error._Descripcion = tcDescripcionError;

            // The presentation time is the local time at which the entry is built, not a time
            // reported by the response.
            loFactura._FechaPresentacion = DateTime.Now;
            loFactura._FechaExpedicion = Convert.ToDateTime(tdFechaExpedicion);

            loFactura._IdentificacionFactura = tcIdFactura;
            loFactura._Factura = tcFactura;
            loFactura._NIF = tcNif;
            loFactura._Cuenta = tcCuenta;
            loFactura._Fichero = _cFicheroRespuesta;
            loFactura._Territorio = tcTerritorio;

            if (_lstRespuestasModelos == null)
            {
                _lstRespuestasModelos = new List<RespuestaFacturaBase>();
            }
            _lstRespuestasModelos.Add(loFactura);
        }
        #endregion "Equivalencias de valores entre Modelos SII"

        #region "Todo lo relacionado con las respuestas"

        /// <summary>
        /// Cuando recibimos las respuestas del SII tenemos los datos de la factura (NIF, IdFactura y Factura), pero no tenemos
        /// los datos en los libros donde se ha buscado por dichos datos. Así que hay que obtener la cuenta de la factura en cuestión
        /// para poder enlazarla con la cuenta.
        /// 
        /// Buscamos primero en Alta, luego en Modif y por último en baja
        /// 
        /// Parámetros por referencia porque los modifica la función.
        /// </summary>
        /// <param name="tcIdFactura"></param>
        /// <param name="tcFactura"></param>
        /// <param name="tcNif"></param>
        /// <param name="tdFecha"></param>
        /// <returns></returns>
        private string ObtenerCuentaDesdeDatosRespuesta(ref string tcIdFactura, ref string tcFactura, string tcNif, DateTime tdFecha)
        {
            string lcCuenta = "";
            // Without a loaded book there are no rows to search, so an empty account is returned
            // and the ref arguments are left unchanged.
            if (_Libro == null)
                return lcCuenta;

            // The normalised invoice number is written back to the caller through ref. The NIF is
            // normalised only locally because it is passed by value.
            tcFactura = tcFactura.Trim().ToUpper();
            tcNif = tcNif.Trim().ToUpper();

            // The search stops at the first non-empty account. An invoice present in both the high
            // list and the change list therefore resolves to its row in _lstFilasAlta.
            lcCuenta = ObtenerCuentaDesdeFilas(_lstFilasAlta, ref tcIdFactura, ref tcFactura, tcNif, tdFecha);

            if (String.IsNullOrEmpty(lcCuenta))
                lcCuenta = ObtenerCuentaDesdeFilas(_lstFilasModif, ref tcIdFactura, ref tcFactura, tcNif, tdFecha);

            if (String.IsNullOrEmpty(lcCuenta))
                lcCuenta = ObtenerCuentaDesdeFilas(_lstFilasBaja, ref tcIdFactura, ref tcFactura, tcNif, tdFecha);

            return lcCuenta;
        }

        /// <summary>
        /// Yearly counterpart of ObtenerCuentaDesdeDatosRespuesta: it matches by identifier and NIF
        /// only, with no invoice number or date. It searches the same three lists in the same order
        /// and returns an empty string when nothing matches.
        /// </summary>
        private string ObtenerCuentaDesdeDatosRespuestaAnual(ref string tcIdFactura, string tcNif)
        {
            string lcCuenta = "";
            if (_Libro == null)
                return lcCuenta;

            // The NIF is trimmed and upper-cased here before searching. tcNif is not passed by
            // ref, so the caller's value is unchanged.
            tcNif = tcNif.Trim().ToUpper();

            lcCuenta = ObtenerCuentaDesdeFilasAnual(_lstFilasAlta, ref tcIdFactura, tcNif);

            if (String.IsNullOrEmpty(lcCuenta))
                lcCuenta = ObtenerCuentaDesdeFilasAnual(_lstFilasModif, ref tcIdFactura, tcNif);

            if (String.IsNullOrEmpty(lcCuenta))
                lcCuenta = ObtenerCuentaDesdeFilasAnual(_lstFilasBaja, ref tcIdFactura, tcNif);

            return lcCuenta;
        }

        #endregion "Todo lo relacionado con las respuestas"

        #endregion "Metodos auxiliares"
    }
}
