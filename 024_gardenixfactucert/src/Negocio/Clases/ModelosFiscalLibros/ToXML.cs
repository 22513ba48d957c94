/*
 * Turns rows of a VAT book (ILibroFila, read through IDatosIVA) and the current company into the
 * enum values, formatted strings and header objects used to fill the 140 and 240 model entities.
 * Each instance is built for one ModeloEnum, which the two header builders write into the headers
 * they create. The other methods read only their arguments. Invoice references are split into
 * series and number by the shared private SerieNumeroFactura. Sales regime keys come from a
 * priority chain in _ClaveRegimenIvaVenta that can add a second key for cash-accounting rows, and
 * _ClaveRegimenIvaVenta140 maps that list to the 140 income enum. Most lookup methods fall back to
 * a fixed default on unknown codes.
 */
using brinoria.@global;
using brinoria.functions;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using static brinoria.db.DB;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using OperacionEnum = CallaBex.Batuz.Interfaces.Entities.OperacionEnum;
using SituacionInmuebleEnum = CallaBex.Batuz.Interfaces.Entities.SituacionInmuebleEnum;
using CapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum;
using SubcapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum;

namespace gardenix.factucert.Negocio.Clases.ModelosFiscalLibros
{
    /// <summary>
    /// Holds no state other than the model chosen at construction. One instance can therefore
    /// convert every row of a book, in any order.
    /// </summary>
    public class ToXML
    {
        
        /// <summary>
        /// The model written into the Modelo field by both _DatosCabecera140 and _DatosCabecera240;
        /// it is set once in the constructor.
        /// </summary>
        private ModeloEnum _oModelo { get; set; }

        public ToXML(ModeloEnum toModeloEnum)
        {
            _oModelo = toModeloEnum;
        }

        /// <summary>
        /// Gives a two-digit day, a two-digit month and a four-digit year joined by hyphens. The
        /// custom pattern keeps this order whatever the current culture.
        /// </summary>
        public string _Fecha(DateTime tdtDateTime)
        {
            return tdtDateTime.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// Rounds through FUNCTIONS._Round to tnDecimales places (2 by default) and converts to
        /// text with the current culture. It then replaces any comma with a dot, so a culture that
        /// writes "12,33" still yields "12.33".
        /// </summary>
        public string _Importe(decimal tnImporte, int tnDecimales = 2)
        {
           return Convert.ToString(FUNCTIONS._Round(tnImporte, tnDecimales)).Replace(",", ".");
        }

        /// <summary>
        /// For purchases, the expedition number is used whenever it has non-blank text; otherwise
        /// _Factura is used. The chosen text is then split into series (tcLetra) and number by
        /// SerieNumeroFactura.
        /// </summary>
        public string _FacturaCompraSII(ILibroFila toLibroFila, out string tcLetra)
        {
            // Reset first because SerieNumeroFactura leaves tcLetra untouched when the reference
            // is empty.
            tcLetra = string.Empty;

            string lcFactura = string.Empty;
            // The row must also implement IDatosIVA, or this cast throws InvalidCastException; the
            // same holds wherever a row is cast below.
            var lodatosiva = (IDatosIVA)toLibroFila;
            if (!string.IsNullOrWhiteSpace(lodatosiva._NumeroFacturaExpedicion))
                lcFactura = lodatosiva._NumeroFacturaExpedicion.Trim();
            else
                lcFactura = lodatosiva._Factura.Trim();
            // When the expedition number is blank, _Factura is trimmed directly, so it must not be
            // null.
            lcFactura = SerieNumeroFactura(lcFactura, ref tcLetra);

            return lcFactura.Trim();
        }

        /// <summary>
        /// Same series/number split as the SII purchase variant, but on a number the caller
        /// supplies; tcFactura must not be null because it is trimmed.
        /// </summary>
        public string _FacturaCompra(string tcFactura, out string tcLetra)
        {
            tcLetra = string.Empty;

            return SerieNumeroFactura(tcFactura, ref tcLetra);
        }

        /// <summary>
        /// Tries the SII-specific number first. When that gives blank text, it falls back to the
        /// sales rule in _FacturaVenta on _Factura, which also replaces tcLetra.
        /// </summary>
        public string _FacturaVentaSII(ILibroFila toLibroFila, out string tcLetra)
        {
            tcLetra = string.Empty;
            string lcFactura = FacturaVentaSII(toLibroFila, ref tcLetra);
            if (string.IsNullOrWhiteSpace(lcFactura))
            {
                lcFactura = _FacturaVenta(toLibroFila._Factura, out tcLetra);
            }
            return lcFactura;
        }

        public string _FacturaVenta(string tcFactura, out string tcLetra)
        {
            string lcFactura = tcFactura.Trim();
            // After trimming, a sales number longer than 8 characters is taken to carry a
            // two-character series prefix: "AB12345678" gives letter "AB" and number "12345678".
            // Numbers of 8 characters or fewer are returned whole with an empty letter.
            if (lcFactura.Length > 8)
            {
                tcLetra = lcFactura.Substring(0, 2);
                lcFactura = lcFactura.Substring(2, lcFactura.Length - 2).Trim();
            }
            else
            {
                tcLetra = string.Empty;
            }
            return lcFactura;
        }

        /// <summary>
        /// Source priority: the expedition number first, then _SIINumder for operation 12 only. Any
        /// other case leaves the text empty, and SerieNumeroFactura returns "", which makes
        /// _FacturaVentaSII use its fallback.
        /// </summary>
        private string FacturaVentaSII(ILibroFila toLibroFila, ref string tcLetra)
        {
            string lcFactura = string.Empty;
            var lodatosiva = (IDatosIVA)toLibroFila;

            if (!string.IsNullOrWhiteSpace(lodatosiva._NumeroFacturaExpedicion))
            {
                lcFactura = lodatosiva._NumeroFacturaExpedicion.Trim();
            }
            else if(lodatosiva._Operacion == 12 && !string.IsNullOrWhiteSpace(lodatosiva._SIINumder))
            {
                lcFactura = lodatosiva._SIINumder.Trim();
            }

            lcFactura = SerieNumeroFactura(lcFactura, ref tcLetra);

            return lcFactura;
        }

        /// <summary>
        /// Splits an invoice reference into series (tcLetra) and number. For up to 20 characters,
        /// the first character is the series and the rest the number, so "F12345" gives "F" and
        /// "12345". A one-character reference sets the series and is also returned as the number.
        /// An empty reference returns "" and leaves tcLetra as the caller had it.
        /// </summary>
        private string SerieNumeroFactura(string tcFactura, ref string tcLetra)
        {
            string lcFactura = tcFactura.Trim();

            if (lcFactura.Length > 20)
            {
                // Right-aligning in 60 columns makes the last 20 characters the number and up to
                // 20 characters before them the series. For example, 25 characters give a
                // 5-character series and a 20-character number, and anything further left is
                // dropped. PadLeft never shortens, so for input over 60 characters the series is
                // characters 21 to 40 and the number characters 41 to 60, counted from the start.
                lcFactura = lcFactura.Trim().PadLeft(60);
                tcLetra = lcFactura.Substring(20, 20).Trim();
                lcFactura = lcFactura.Substring(40, 20);
            }
            else
            {
                if (lcFactura.Length > 0)
                {
                    tcLetra = lcFactura.Substring(0, 1).Trim();
                }

                if (lcFactura.Length > 1)
                {
                    lcFactura = lcFactura.Substring(1);
                }
            }

            return lcFactura.Trim();
        }

        /// <summary>
        /// Builds the 240 header from _oModelo, the chapter, operation and exercise, with version
        /// 0. The taxpayer's NIF and name are taken from the company in EW_GLOBAL. Surname and
        /// first name are joined with one space before FUNCTIONS._FormatoStringModelos formats the
        /// whole string.
        /// </summary>
        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom _DatosCabecera240(ModeloEnum toModelo, CapituloModelo240Enum toCapitulo, SubcapituloModelo240Enum? toSubCapitulo, OperacionEnum toOperacion, int tnEjercicio)
        {
            string lcNombreEmpresa = EW_GLOBAL._Empresa._ApellidosTC.Trim() + " " + EW_GLOBAL._Empresa._NombreTC.Trim();

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.ICabeceraCom oReturn;
            var lcabecera = new CallaBex.Batuz.Entities.ComModel._240.Common.CabeceraCom()
            {
                Modelo = _oModelo,
                Capitulo = toCapitulo,
                Operacion = toOperacion,
                Version = 0,
                Ejercicio = tnEjercicio,
                ObligadoTributario = new CallaBex.Batuz.Entities.ComModel._240.Common.NIFPersonaCom()
                {
                    NIF = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim()),
                    ApellidosNombreRazonSocial = FUNCTIONS._FormatoStringModelos(lcNombreEmpresa.Trim())
                }
            };
            
            oReturn = lcabecera;

            // A null subchapter leaves Subcapitulo at its default and marks it as not specified. A
            // value sets both the field and the flag.
            if (toSubCapitulo != null)
            {
                oReturn.Subcapitulo = toSubCapitulo.Value;
                oReturn.SubcapituloSpecified = true;
            }
            else
            {
                oReturn.SubcapituloSpecified = false;
            }
            
            return oReturn;
        }

        /// <summary>
        /// Same fields as the 240 header, but surname and first name are formatted separately and
        /// joined with "|". The bar and first name are left out when the first name is blank: "X"
        /// and "Y" give "X|Y", while "X" alone gives "X".
        /// </summary>
        public CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.ICabeceraCom _DatosCabecera140(ModeloEnum toModelo, CapituloModelo140Enum toCapitulo, SubcapituloModelo140Enum? toSubCapitulo, OperacionEnum toOperacion, int tnEjercicio)
        {
            string lcNombreEmpresa = FUNCTIONS._FormatoStringModelos(EW_GLOBAL._Empresa._NombreTC.Trim());
            string lcApellidosEmpresa = FUNCTIONS._FormatoStringModelos(EW_GLOBAL._Empresa._ApellidosTC.Trim());
            var lcEmpresa = lcApellidosEmpresa + (string.IsNullOrWhiteSpace(lcNombreEmpresa) ? "" : "|" + lcNombreEmpresa);

            CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.ICabeceraCom oReturn;
            var lcabecera = new CallaBex.Batuz.Entities.ComModel._140.Common.CabeceraCom()
            {
                Modelo = _oModelo,
                Capitulo = toCapitulo,
                Operacion = toOperacion,
                Version = 0,
                Ejercicio = tnEjercicio,
                ObligadoTributario = new CallaBex.Batuz.Entities.ComModel._140.Common.NIFPersonaCom()
                {
                    NIF = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim()),
                    ApellidosNombreRazonSocial = lcEmpresa.Trim()
                }
            };
            
            oReturn = lcabecera;

            // Same subchapter handling as in the 240 builder: the flag is true only when a value
            // is supplied.
            if (toSubCapitulo != null)
            {
                oReturn.Subcapitulo = toSubCapitulo.Value;
                oReturn.SubcapituloSpecified = true;
            }
            else
            {
                oReturn.SubcapituloSpecified = false;
            }
            
            return oReturn;
        }

        /// <summary>
        /// Maps "01" to transfer, "02" to cheque, "03" to not collected or paid and "05" to direct
        /// debit. Any other text, null included, gives OtrosMedios, so the initial Cheque value is
        /// never what comes back for unknown input. Matching is exact, so "1" or " 01" do not map.
        /// </summary>
        public MedioDeCobroPagoEnum _MedioCobroPagoRECC(string tcMedio)
        {
            MedioDeCobroPagoEnum oReturn = MedioDeCobroPagoEnum.Cheque;
            switch (tcMedio)
            {
                case "01":
                    oReturn = MedioDeCobroPagoEnum.Transferencia;
                    break;
                case "05":
                    oReturn = MedioDeCobroPagoEnum.Domiciliacion;
                    break;
                case "02":
                    oReturn = MedioDeCobroPagoEnum.Cheque;
                    break;
                case "03":
                    oReturn = MedioDeCobroPagoEnum.NoSeCobraPaga;
                    break;
                default:
                    oReturn = MedioDeCobroPagoEnum.OtrosMedios;
                    break;

            }
            return oReturn;
        }

        /// <summary>
        /// When tlSIIF2 is set it decides the result alone, ignoring the operation code. Otherwise
        /// operations 9 and 24 give substitution corrections, 8, 18, 23 and 42 give difference
        /// corrections, and 16 gives the simplified regime. Every other code gives the
        /// equivalence-surcharge key.
        /// </summary>
        public ClaveTipoFacturaGastosEnum _TipoFacturaRecibidas(bool tlSIIF2, int tnOperacion)
        {
            ClaveTipoFacturaGastosEnum oReturn = ClaveTipoFacturaGastosEnum.OperacionEnRecargoDeEquivalencia;
            if (tlSIIF2)
            {
                oReturn = ClaveTipoFacturaGastosEnum.FacturaRectificativaArt7_2y7_3;
            }
            else
            {
                switch (tnOperacion)
                {
                    case 9:
                    case 24:
                        oReturn = ClaveTipoFacturaGastosEnum.FacturaRectificativaPorSustitucion;
                        break;
                    case 8:
                    case 18:
                    case 23:
                    case 42:
                        oReturn = ClaveTipoFacturaGastosEnum.FacturaRectificativaPorDiferencias;
                        break;
                    case 16:
                        oReturn = ClaveTipoFacturaGastosEnum.OperacionDelRegimenesimplificado;
                        break;
                    default:
                        oReturn = ClaveTipoFacturaGastosEnum.OperacionEnRecargoDeEquivalencia;
                        break;
                }
            }
            
            return oReturn;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on "R1" to "R5"; any other text, null included,
        /// yields R4.
        /// </summary>
        public ClaveCodigoFacturaRectificativaEnum _CodigoRectificativa(string tcSIIOriMot)
        {
            ClaveCodigoFacturaRectificativaEnum oReturn = ClaveCodigoFacturaRectificativaEnum.R4;
            switch (tcSIIOriMot)
            {
                case "R1":
                    oReturn = ClaveCodigoFacturaRectificativaEnum.R1;
                    break;
                case "R2":
                    oReturn = ClaveCodigoFacturaRectificativaEnum.R2;
                    break;
                case "R3":
                    oReturn = ClaveCodigoFacturaRectificativaEnum.R3;
                    break;
                case "R4":
                    oReturn = ClaveCodigoFacturaRectificativaEnum.R4;
                    break;
                case "R5":
                    oReturn = ClaveCodigoFacturaRectificativaEnum.R5;
                    break;
            }

            return oReturn;
        }

        /// <summary>
        /// Only "I" and "S" are recognised; any other value, including null or lowercase letters,
        /// is treated as Incremental.
        /// </summary>
        public ClaveTipoRectificativaEnum _TipoRectificativa(string tcSIIOriTip)
        {
            ClaveTipoRectificativaEnum oReturn = ClaveTipoRectificativaEnum.Incremental;

            switch (tcSIIOriTip)
            {
                case "I":
                    oReturn = ClaveTipoRectificativaEnum.Incremental;
                    break;
                case "S":
                    oReturn = ClaveTipoRectificativaEnum.Sustitutiva;
                    break;
            }

            return oReturn;
        }

        /// <summary>
        /// Picks the received-invoice regime key; the first test that matches returns. The
        /// community acquisition test comes first and needs tlComunitari set, tnComunitari equal to
        /// 2, tnTerritorioTipoIva equal to 0 and tcTipoIva found in lstTiposIva. Cash accounting
        /// comes next and overrides any operation code. Only then does the operation code choose,
        /// with RegimenGeneral as the default.
        /// </summary>
        public OperacionTrascendenciaTributariaFacturaRecibidaEnum _ClaveRegimenIva(int tnOperacion, bool tlComunitari, int tnComunitari, string tcTipoIva, int tnTerritorioTipoIva, bool tlCriterioCaja, bool tlSiif2, List<string> lstTiposIva)
        {
            OperacionTrascendenciaTributariaFacturaRecibidaEnum oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.RegimenGeneral;

            // lstTiposIva is read only when the three earlier conditions hold, because && stops at
            // the first false operand.
            if (tlComunitari && tnComunitari == 2 && tnTerritorioTipoIva == 0 && lstTiposIva.Contains(tcTipoIva))
            {
            
                oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.AdquisicionesIntracomunitarias;
                return oReturn;
            }

            if(tlCriterioCaja)
            {
                oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.CriterioCaja;
                return oReturn;
            }


            // Operation 27 reaches AdquisicionesIntracomunitarias here even when the community
            // test above failed; codes not listed keep RegimenGeneral.
            switch (tnOperacion)
            {
                case 8:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.CompensacionesREAGP;
                    break;
                case 15:
                case 18:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.BienesUsados;
                    break;
                case 7:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.IPSI_IGIC;
                    break;
                case 27:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.AdquisicionesIntracomunitarias;
                    break;
                case 2:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.ArrendamientoLocal;
                    break;
                case 23:
                case 42:
                    oReturn = OperacionTrascendenciaTributariaFacturaRecibidaEnum.ImportacionSinDUA;
                    break;
            }

            return oReturn;
        }

        /// <summary>
        /// Expense version of _ClaveRegimenIva with one difference: the community shortcut also
        /// requires operation 27. A community row with operation 5 that meets the other four
        /// conditions gets AdquisicionesIntracomunitarias from _ClaveRegimenIva but RegimenGeneral
        /// here, unless cash accounting applies.
        /// </summary>
        public OperacionTrascendenciaTributariaGastoEnum _ClaveRegimenIvaGasto(int tnOperacion, bool tlComunitari, int tnComunitari, string tcTipoIva, int tnTerritorioTipoIva, bool tlCriterioCaja, bool tlSiif2, List<string> lstTiposIva)
        {
            OperacionTrascendenciaTributariaGastoEnum oReturn = OperacionTrascendenciaTributariaGastoEnum.RegimenGeneral;

            if (tnOperacion == 27 && tlComunitari && tnComunitari == 2 && tnTerritorioTipoIva == 0 && lstTiposIva.Contains(tcTipoIva))
            {         
                oReturn = OperacionTrascendenciaTributariaGastoEnum.AdquisicionesIntracomunitarias;
                return oReturn;
            }

            if (tlCriterioCaja)
            {
                oReturn = OperacionTrascendenciaTributariaGastoEnum.CriterioCaja;
                return oReturn;
            }

            switch (tnOperacion)
            {
                case 8:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.CompensacionesREAGP;
                    break;
                case 15:
                case 18:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.BienesUsados;
                    break;
                case 7:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.IPSI_IGIC;
                    break;
                case 27:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.AdquisicionesIntracomunitarias;
                    break;
                case 2:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.ArrendamientoLocal;
                    break;
                case 23:
                case 42:
                    oReturn = OperacionTrascendenciaTributariaGastoEnum.ImportacionSinDUA;
                    break;
            }

            return oReturn;
        }
        
        /// <summary>
        /// Gastos and any unlisted key give current goods and services; only the two investment
        /// keys change the result.
        /// </summary>
        public TipoCompraGastoBienEnum _TipoCompraGastoBien(TipoCompraClave teModClave)
        {
            TipoCompraGastoBienEnum oReturn = TipoCompraGastoBienEnum.CorrienteBienesYServicios;
            switch (teModClave)
            {
                case TipoCompraClave.Gastos:
                    oReturn = TipoCompraGastoBienEnum.CorrienteBienesYServicios;
                    break;
                case TipoCompraClave.AdquisicionBienesInversion:
                    oReturn = TipoCompraGastoBienEnum.BienesDeInversion;
                    break;
                case TipoCompraClave.InversiondelSujetoPasivo:
                    oReturn = TipoCompraGastoBienEnum.InversionesContabilizadasComoGastoDelEjercicio;
                    break;
                default:
                    oReturn = TipoCompraGastoBienEnum.CorrienteBienesYServicios;
                    break;
            }

            return oReturn;
        }

        /// <summary>
        /// The result is SI for community code 1, or for code 3 when tlIvaInmovil is set. Every
        /// other combination, including tlComunitari false, gives NO.
        /// </summary>
        public SiNoEnum _InversionSujetoPasivo(bool tlComunitari, int tnComunitario, bool tlIvaInmovil)
        {
            SiNoEnum oReturn = SiNoEnum.NO;

            if (tlComunitari && tnComunitario == 1)
            {
                oReturn = SiNoEnum.SI;
            }
            else if (tlComunitari && tnComunitario == 3 && tlIvaInmovil)
            {
                oReturn = SiNoEnum.SI;
            }
            else
            {
                oReturn = SiNoEnum.NO;
            }
            return oReturn;
        }

        /// <summary>
        /// Sales description; the purchase variant differs only in the prefix of the generated
        /// fallback text.
        /// </summary>
        public string _DescripcionFacturaVenta(ILibroFila toLibroFila)
        {
            return DescripcionFactura(toLibroFila);
        }

        public string _DescripcionFacturaCompra(ILibroFila toLibroFila)
        {
            return DescripcionFactura(toLibroFila, true);
        }

        private string DescripcionFactura(ILibroFila toLibroFila, bool tlCompras = false)
        {
            // Starts from the stored operation description, trimmed, so _DescripcionOperacion must
            // not be null.
            string lcDescripcionFactura = toLibroFila._DescripcionOperacion.Trim();

            // Operation 38 replaces any stored description with fixed text, so the blank-text
            // fallback below never applies to it.
            if (((IDatosIVA)toLibroFila)._Operacion == 38)
            {
                lcDescripcionFactura = "AJUSTE DE MARGEN BRUTO EN REBU";
            }
            // For a blank description, the text is built as "S/FRA. " for purchases or "N/FRA. "
            // for sales, then the trimmed invoice number, a space and the trimmed party name, e.g.
            // "S/FRA. 123 NAME".
            if (string.IsNullOrWhiteSpace(lcDescripcionFactura))
            {
                lcDescripcionFactura = (tlCompras ? "S" : "N") + "/FRA. " + toLibroFila._Factura.Trim() + " " + toLibroFila._NombreRazonSocial.Trim();
            }
            return lcDescripcionFactura;
        }

        /// <summary>
        /// Calls _ClaveRegimenIvaVenta and copies each emitted-invoice key to the income key of the
        /// same name, keeping the order, so a cash-accounting row can give two entries. A key with
        /// no case below is dropped rather than mapped to a default.
        /// </summary>
        public List<OperacionTrascendenciaTributariaIngresoEnum> _ClaveRegimenIvaVenta140(ILibroFila toLibroFila, bool tlTipoIVAConfiguracion303_DEV_IS, bool tlTipoIVAConfiguracion303_DEV_OP)
        {
            var oReturn = new List<OperacionTrascendenciaTributariaIngresoEnum>();
            foreach(OperacionTrascendenciaTributariaFacturaEmitidaEnum item in _ClaveRegimenIvaVenta(toLibroFila, tlTipoIVAConfiguracion303_DEV_IS, tlTipoIVAConfiguracion303_DEV_OP))
            {
                switch (item)
				{
					case OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.RegimenGeneral);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.Exportacion:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.Exportacion);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.BienesUsados:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.BienesUsados);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.OroInversion:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.OroInversion);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.AgenciasViajes:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.AgenciasViajes);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.CriterioCaja:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.CriterioCaja);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.IPSI_IGIC:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.IPSI_IGIC);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.AgenciasViajesMediacion:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.AgenciasViajesMediacion);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.CobrosPorCuentaTerceros:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.CobrosPorCuentaTerceros);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalConRetencion:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.ArrendamientoLocalConRetencion);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalSinRetencion:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.ArrendamientoLocalSinRetencion);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalMixto:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.ArrendamientoLocalMixto);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.CertificacionesObraAAPP:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.CertificacionesObraAAPP);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.TractoSucesivo:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.TractoSucesivo);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.OperacionesREAGP:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.OperacionesREAGP);
                        break;

                    case OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenOSS:
                        oReturn.Add(OperacionTrascendenciaTributariaIngresoEnum.RegimenOSS);
                        break;
				}
            }

            return oReturn;
        }

        /// <summary>
        /// Returns the sales regime keys as a list whose first entry is the main key. A second
        /// entry is added only for cash-accounting rows whose secondary key differs. The main key
        /// comes from an if-else chain where the earliest matching test wins, so reordering
        /// branches changes results. The order is: export by configuration and exemption cause,
        /// community code 3, operations 12, 17 and 26, cash accounting, then the remaining
        /// operation codes, with RegimenGeneral as the catch-all.
        /// </summary>
        public List<OperacionTrascendenciaTributariaFacturaEmitidaEnum> _ClaveRegimenIvaVenta(ILibroFila toLibroFila, bool tlTipoIVAConfiguracion303_DEV_IS, bool tlTipoIVAConfiguracion303_DEV_OP)
        {
            var lnOperacion = 0;
            var lnComunitario = 0;
            decimal lnPorcentaje = 0;
            var llEsOperacionConNIF = false;
            var llCriterioCaja = false;
            var llComunitarioConIVA = false;
            var llSiiReArr = false;
            object lnClaveOperacion = null;

            var loLibroFila = (IDatosIVA)toLibroFila;
            var lnClaveOperacionReturn = new List<OperacionTrascendenciaTributariaFacturaEmitidaEnum>();
            OperacionTrascendenciaTributariaFacturaEmitidaEnum lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral;
            var lcNIF = toLibroFila._NIF;

            lnOperacion = loLibroFila._Operacion;
            lnComunitario = loLibroFila._ComunitarioCliente;
            lnPorcentaje = loLibroFila._PorcenIVA;
            // A row counts as having NIF-type identification when the NIF starts with "N", or when
            // the customer community code is 2 or 3 and the VAT rate is above zero. _NIF must not
            // be null here.
            llEsOperacionConNIF = lcNIF.StartsWith("N") || ((lnComunitario == 2 || lnComunitario == 3) && lnPorcentaje > 0);
            llComunitarioConIVA = lnComunitario == 1;
            llSiiReArr = loLibroFila._SIIRetArr;
            llCriterioCaja = loLibroFila._Critcaja;

            var llIVAZero = lnPorcentaje == 0.00m;
            var lnCausa = loLibroFila._CausaOperacionSujeta;
            // The exemption cause can come from _CausaOperacionSujeta or from the first <causa>
            // element in the _SIIExenta XML text, and either source equal to 2 or 3 counts. With
            // no such element the compared text is empty, so only the stored cause counts. A
            // non-empty _SIIExenta that is not well-formed XML throws from LoadXml, and nothing
            // here catches it.
            var llCausa02o03 = GetAllSimpleValuesFromXML(loLibroFila._SIIExenta, "causa");
            var llEsExclusion2y3 = llCausa02o03.Count > 0 ? llCausa02o03[0].ToString() : "";    
            var llCausa02o03Si = (lnCausa == 2 || lnCausa == 3 || llEsExclusion2y3 == "2" || llEsExclusion2y3 == "3");

            // With the DEV_OP configuration, a zero-rate row with cause 2 or 3 is an export
            // whatever its operation code.
            if (tlTipoIVAConfiguracion303_DEV_OP && llIVAZero && llCausa02o03Si)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.Exportacion;
            }
            else if (lnComunitario == 3 && !llEsOperacionConNIF)
            {
                // Community code 3 with a positive rate already counts as NIF-type, so this branch
                // is reached only for code 3 rows with a rate of zero or less and a NIF not
                // starting with "N". Exempt rows stay in the general regime, and the rest are
                // exports.
                if (loLibroFila._EsIvaExento)
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral;
                }
                else
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.Exportacion;
                }
            }
            else if (lnOperacion == 12)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.Exportacion;
            }
            else if (lnOperacion == 17)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral;
            }
            else if (lnOperacion == 26)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.TractoSucesivo;
            }
            else if (llCriterioCaja)
            {
                // Cash accounting is tested after operations 12, 17 and 26, so those codes never
                // get the CriterioCaja key. Here ClaveOpcionalRECCRegimenIvaVenta supplies the
                // possible second key.
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.CriterioCaja;
                lnClaveOperacion = ClaveOpcionalRECCRegimenIvaVenta(toLibroFila, tlTipoIVAConfiguracion303_DEV_IS);

            }
            else if (lnOperacion == 4)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.CobrosPorCuentaTerceros;
            }
            else if (lnOperacion == 7)
            {
                // Operation 7 is an export only for a community code 1 customer on a non-exempt
                // row at zero rate; every other operation 7 row gets IPSI_IGIC.
                if (llComunitarioConIVA && !loLibroFila._EsIvaExento && loLibroFila._PorcenIVA == 0)
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.Exportacion;
                }
                else
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.IPSI_IGIC;
                }
            }
            else if (lnOperacion == 2)
            {
                // The row's withholding flag picks between the two local-rental keys.
                if (llSiiReArr)
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalConRetencion;
                }
                else
                {
                    lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalSinRetencion;
                }
            }
            else if (lnOperacion == 10 || lnOperacion == 11)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.CertificacionesObraAAPP;
            }
            else if (lnOperacion == 15 || lnOperacion == 38)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.BienesUsados;
            }
            else if (lnOperacion == 32 || lnOperacion == 33 || lnOperacion == 34)
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenOSS;
            }
            else
            {
                lnOperacionTrascendenciaTributariaFacturaEmitidaEnum = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral;
            }

            lnClaveOperacionReturn.Add(lnOperacionTrascendenciaTributariaFacturaEmitidaEnum);

            // lnClaveOperacion is set only in the cash-accounting branch, whose main key is
            // CriterioCaja, so a second entry appears only when the helper returned something
            // else. Cash accounting with operation 10 gives [CriterioCaja,
            // CertificacionesObraAAPP]. With operation 5 and DEV_IS false the helper returns
            // CriterioCaja, and the list keeps one entry.
            if (lnClaveOperacion != null && lnOperacionTrascendenciaTributariaFacturaEmitidaEnum != (OperacionTrascendenciaTributariaFacturaEmitidaEnum)lnClaveOperacion)
            {
                lnClaveOperacionReturn.Add((OperacionTrascendenciaTributariaFacturaEmitidaEnum)lnClaveOperacion);
            }


            return lnClaveOperacionReturn;
        }

        /// <summary>
        /// Returns the inner text of every element with the given tag name anywhere in the
        /// document, in document order. Null, empty or blank input gives an empty list without
        /// parsing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected List<string> GetAllSimpleValuesFromXML(string xmlContent, string tagName)
        {
            if (string.IsNullOrWhiteSpace(xmlContent)) return new List<string>();

            var doc = new XmlDocument();
            // LoadXml throws XmlException on text that is not well-formed; the exception reaches
            // the caller.
            doc.LoadXml(xmlContent);

            XmlNodeList nodes = doc.GetElementsByTagName(tagName);

            var results = new List<string>();

            foreach (XmlNode node in nodes)
            {
                results.Add(node.InnerText); // contenido sin tags
            }

            return results;
        }


        /// <summary>
        /// Gives the secondary key for cash-accounting sales. Operations 10 and 11 give
        /// public-works certifications and operation 15 used goods. For other codes the DEV_IS
        /// setting forces RegimenGeneral; otherwise operation 2 picks a rental key by the
        /// withholding flag. Anything else returns CriterioCaja, which the caller treats as no
        /// second key.
        /// </summary>
        private OperacionTrascendenciaTributariaFacturaEmitidaEnum ClaveOpcionalRECCRegimenIvaVenta(ILibroFila toLibroFila, bool tlTipoIVAConfiguracion303_DEV_IS)
        {
            OperacionTrascendenciaTributariaFacturaEmitidaEnum lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.CriterioCaja;
            var loLibroFila = (IDatosIVA)toLibroFila;
            var lnOperacion = loLibroFila._Operacion;

            switch (lnOperacion)
            {
                case 10:
                case 11:
                    lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.CertificacionesObraAAPP;
                    break;
                case 15:
                    lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.BienesUsados;
                    break;
                default:
                    {
                        if (tlTipoIVAConfiguracion303_DEV_IS)
                        {
                            lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.RegimenGeneral;
                        }
                        else if (loLibroFila._Operacion == 2)
                        {
                            if (loLibroFila._SIIRetArr)
                            {
                                lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalConRetencion;
                            }
                            else
                            {
                                lnClaveOperacion = OperacionTrascendenciaTributariaFacturaEmitidaEnum.ArrendamientoLocalSinRetencion;
                            }
                        }
                    }
                    break;
            }

            return lnClaveOperacion;
        }

        /// <summary>
        /// Code-based variant: only 2 and 3 map to a cause. Every other code, including the 4 that
        /// the row-based variant recognises, gives No.
        /// </summary>
        public CausaNoSujetaEnum _CausaNoSujeta(int tnCodigo)
        {
            if (tnCodigo == 2)
                return CausaNoSujetaEnum.ART_7_13;
            if (tnCodigo == 3)
                return CausaNoSujetaEnum.LocalizaciónDelHechoImponible;

            return CausaNoSujetaEnum.No;
        }

        public CausaNoSujetaEnum _CausaNoSujeta(IDatosIVA toLibroFila)
        {
            return CausaNoSujeta(toLibroFila);
        }

        private CausaNoSujetaEnum CausaNoSujeta(IDatosIVA toIDatosIVA)
        {
            int tnCausa = toIDatosIVA._CausaOperacionNoSujeta;

            // && binds tighter than ||, so a stored cause of 4 gives OtrasCausasNoSujecion on its
            // own. A cause of 0 gives it only for a customer-type row whose journal date passes
            // EsMovimiento2024OPosterior.
            if(OperacionTipoCliente(toIDatosIVA) && tnCausa == 0 && EsMovimiento2024OPosterior(toIDatosIVA._FechaAsiento) || tnCausa == 4)
                return CausaNoSujetaEnum.OtrasCausasNoSujecion;

            if (tnCausa == 2)
                return CausaNoSujetaEnum.ART_7_13;
            if (tnCausa == 3)
                return CausaNoSujetaEnum.LocalizaciónDelHechoImponible;

            return CausaNoSujetaEnum.No;
        }

        

        /// <summary>
        /// True when the operation is 7, 32, 33, 34 or 35, or the customer community code is above
        /// 1, and in either case the row is marked exempt while still carrying a VAT rate above
        /// zero. Operation 5 with community code 2, exempt, at 21 percent gives true; the same row
        /// at rate 0 gives false.
        /// </summary>
        private bool OperacionTipoCliente(IDatosIVA toIDatosIVA)
        {
            bool resultado = new List<int>() { 7, 32, 33, 34, 35 }.Contains(toIDatosIVA._Operacion);
            if (!resultado)
            {
                resultado = toIDatosIVA._ComunitarioCliente > 1;
            }

            resultado = resultado && toIDatosIVA._EsIvaExento && toIDatosIVA._PorcenIVA > 0;

            return resultado;
        }

        /// <summary>
        /// A null journal date never counts as on or after the cutoff. Otherwise the comparison
        /// includes the time of day and is made against the first instant of the year named in the
        /// method.
        /// </summary>
        private bool EsMovimiento2024OPosterior(DateTime? tdDateTime)
        {
            if (tdDateTime != null)
                return tdDateTime >= new DateTime(2024, 1, 1);
            else
                return false;
        }

        private bool OperacionIVAEuropeo(int tnOperacion)
        {
           return new List<int>() { 32, 33, 34, 35 }.Contains(tnOperacion);
        }

        /// <summary>
        /// Exemption codes 1 to 3 map to E1 to E3, codes 4 and 5 both map to E4, and code 6 maps to
        /// E5. Any other code, including 0 and negatives, falls to E6.
        /// </summary>
        public CausaExencionEnum _CausaSujetaExenta(int tnCodigo)
        {
            CausaExencionEnum lnReturn = CausaExencionEnum.E6;
            switch (tnCodigo)
            {
                case 1:
                    lnReturn = CausaExencionEnum.E1;
                    break;
                case 2:
                    lnReturn = CausaExencionEnum.E2;
                    break;
                case 3:
                    lnReturn = CausaExencionEnum.E3;
                    break;
                case 4:
                case 5:
                    lnReturn = CausaExencionEnum.E4;
                    break;
                case 6:
                    lnReturn = CausaExencionEnum.E5;
                    break;
                default:
                    lnReturn = CausaExencionEnum.E6;
                    break;
            }

            return lnReturn;
        }

        /// <summary>
        /// Returns the cadastral-reference rows whose "empresa" equals tcEmpresa exactly, whose
        /// trimmed "numfra" equals the trimmed tcFactura, and whose "ejercicio" equals tnEjercicio.
        /// A null or empty table gives an empty list.
        /// </summary>
        public List<DataRow> _ReferenciasCatastrales(DataTable tdtRefCat, string tcEmpresa, string tcFactura, string tcCuenta, int tnEjercicio)
        {
            List<DataRow> lR = new List<DataRow>();

            // Comprobación de datos de REFCAT
            if (tdtRefCat != null && tdtRefCat.Rows.Count > 0)
            {
                try
                {
                    // Par consultar datos de la REFCAT
                    lR = tdtRefCat.AsEnumerable()
                            .Where(row =>
                                Convert.ToString(row["empresa"]) == tcEmpresa &&
                                Convert.ToString(row["numfra"]).Trim() == tcFactura.Trim() &&
                                Convert.ToInt16(row["ejercicio"]) == tnEjercicio
                            ).ToList();
                }
                catch (Exception ex)
                {
                    // Any failure while filtering, such as a missing column or a value
                    // Convert.ToInt16 cannot convert, is logged here. ToList never completes in
                    // that case, so the empty list is returned rather than a partial one.
                    Registrar_Error(ex);
                }

            }

            return lR;
        }

        /// <summary>
        /// Codes of zero or less keep OtroCualquierTitulo. A positive code is shifted down by one
        /// before parsing, so 1 becomes the enum member with value 0 and 2 the one with value 1.
        /// </summary>
        public SituacionInmuebleEnum _SituacionInmueble(int tnSituacion)
        {
            SituacionInmuebleEnum lnReturn = SituacionInmuebleEnum.OtroCualquierTitulo;
            if (tnSituacion > 0)
            {
                tnSituacion--;
                try
                {
                    lnReturn = (SituacionInmuebleEnum)Enum.Parse(typeof(SituacionInmuebleEnum), tnSituacion.ToString());
                }
                catch (Exception ex)
                {
                    // A parse failure is logged and the default OtroCualquierTitulo is returned.
                    Registrar_Error(ex);
                }
            }
            return lnReturn;
        }
    }
}
