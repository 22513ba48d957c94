/*
 * Validates imported account lines against settings that are read from global variables once, when
 * a Validaciones instance is built for its owning ImportacionXDiario. ValidarWarnings checks one
 * ILineaCuenta. It may rewrite the line's name and currency in place, and it adds at most one
 * combined warning to _IncidenciasCuentas per call. _EsSerieNoCertificada derives a series of up
 * to two characters from an entry line and tests it against loLetrasNOcert. Because every setting
 * comes from a field initializer, changing a global variable after construction has no effect on
 * an existing instance.
 */
using System;
using System.Collections.Generic;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.empresa;
using brinoria.contabilidad;
using System.Linq;
using System.Security.Permissions;
using brinoria.contabilidad.Procesos;
using brinoria.db;
using brinoria.contabilidad.Clases;
using brinoria.interficies;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
using static brinoria.empresa.Empresa;
namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, brinoria.interficies.IEventos
    {
        #region "Eventos"
        protected internal delegate void _Mostrar_Progreso(string message);
        #endregion

        #region "Validaciones"
        public partial class Validaciones
        {
            #region "Declaraciones"
            private Dictionary<string, int> _oNumFacturasCompraImportadas = new Dictionary<string, int>();
            private Dictionary<string, int> _oNumFacturasVentaImportadas = new Dictionary<string, int>();
            /// <summary>
            /// These initializers run once per instance, before the constructor body, so every
            /// value below is a snapshot taken at construction time.
            /// </summary>
            private brinoria.ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
            private int _nLenCuentas = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            private int _nLenNumFraIVASopor = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            private int _nLenNumFraIVAReper = DB.SQLAnchuraCampo("GESTION", "IVAREPER", "NUMFRA");
            private int _nLenSecundar = DB.SQLAnchuraCampo("GESTION", "OTRASIEN", "SECUNDAR");
            private string _cMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            /// <summary>
            /// Only the first four characters of each configured account are kept. The configured
            /// value therefore needs at least four characters, or Substring throws while the
            /// instance is being built.
            /// </summary>
            private string _cCuentaIvaSoportado = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_ivasop")).Substring(0, 4);
            private string _cCuentaIvaRepercutido = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_ivarep")).Substring(0, 4);
            private string _cCuentaRecargoSoportado = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_retsopor")).Substring(0, 4);
            private string _cCuentaRecargoRepercutido = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_retreper")).Substring(0, 4);
            private string _cProducto = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

            private bool _bSerFact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

            private bool _bTrabajaConAnalitica = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            private bool _bTodaCuen = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
            private bool _bUnicoNivel = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
            private List<IncidenciaAsiento> _oIncidenciasAsientos = new List<IncidenciaAsiento>();

            private bool _llSerFact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

            protected internal string _cDigitosIvaRep = string.Empty;
            protected internal string _cDigitosIvaSop = string.Empty;
            protected internal string _cIvaPendRep = string.Empty;
            protected internal string _cIvaPendSop = string.Empty;
            private string _cNameProd = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
            private bool _lRecc = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            /// <summary>
            /// Remains Desconocido until a caller assigns _TipoFicheroEstructura.
            /// </summary>
            private TipoFicheroEstructura _eTipoFicheroEstructura = TipoFicheroEstructura.Desconocido;

            public TipoFicheroEstructura _TipoFicheroEstructura
            {
                get
                {
                    return _eTipoFicheroEstructura;
                }
                set
                {
                    _eTipoFicheroEstructura = value;
                }
            }


            private List<IncidenciaLineaCuenta> _lstIncidenciasCuentas = new List<IncidenciaLineaCuenta>();

            /// <summary>
            /// ValidarWarnings appends to whichever list this property currently holds, so
            /// assigning a new list redirects every later warning to it.
            /// </summary>
            public List<IncidenciaLineaCuenta> _IncidenciasCuentas
            {
                get
                {
                    return _lstIncidenciasCuentas;
                }
                set
                {
                    _lstIncidenciasCuentas = value;
                }
            }

            private List<IncidenciaAsiento> _lstIncidenciasAsientos = new List<IncidenciaAsiento>();

            public List<IncidenciaAsiento> _IncidenciasAsientos
            {
                get
                {
                    return _lstIncidenciasAsientos;
                }
                set
                {
                    _lstIncidenciasAsientos = value;
                }
            }
            #endregion

            #region "Validaciones constructor"
            /// <summary>
            /// Metodo constructor de la clase Validaciones.
            /// </summary>
            public Validaciones(ImportacionXDiario toImportacionXDiario)
            {
                // Keeps a reference to the owning import; no copy is made.
                _oImportacionaXDiario = toImportacionXDiario;
            }
            #endregion

            protected internal bool _ValidarCuentas()
            {
                // The outcome of ValidarCuentas is discarded: this method returns true whenever
                // that call returns, so its result never signals a failed check.
                ValidarCuentas();

                return true;
            }

            protected internal bool _ValidarAsientosObservaciones()
            {
                return true;
            }

            /// <summary>
            /// Indica si la serie de la factura (o, en su defecto, el inicio del número de factura, de la factura externa
            /// o del documento) está entre las letras no certificadas.
            /// </summary>
            private bool _EsSerieNoCertificada(ILineaAsiento loLin)
            {
                // The series is taken from the first usable source, in this order: _SerieFactura,
                // then _Factura, then _FacturaExterna, then _Documento.
                string lcSerie = loLin._SerieFactura.Trim();
                if (string.IsNullOrEmpty(lcSerie))
                {
                    string lcFactura = loLin._Factura.Trim();
                    // A factura of "0" counts as absent. For example, Factura "0" with
                    // FacturaExterna "F12" gives the series "F1".
                    if (!string.IsNullOrEmpty(lcFactura) && lcFactura != "0")
                    {
                        // Math.Min keeps Substring in range: "A" gives "A" and "AB123" gives "AB".
                        lcSerie = lcFactura.Substring(0, Math.Min(2, lcFactura.Length));
                    }
                    else
                    {
                        string lcFacturaExterna = loLin._FacturaExterna.Trim();
                        if (!string.IsNullOrEmpty(lcFacturaExterna))
                        {
                            lcSerie = lcFacturaExterna.Substring(0, Math.Min(2, lcFacturaExterna.Length));
                        }
                        else
                        {
                            string lcDocumento = loLin._Documento.Trim();
                            // A documento of zero or one character yields no series, and the
                            // method returns false.
                            if (lcDocumento.Length <= 1)
                            {
                                return false;
                            }
                            lcSerie = lcDocumento.Substring(0, 2);
                        }
                    }
                }
                // An explicit serie is compared trimmed but at full length, while a derived series
                // has at most two characters.
                return loLetrasNOcert.Contains(lcSerie);
            }

            #region "Warnings"
            /// <summary>
            /// correcte arrives by value and can only move to false here. The method returns false
            /// when the caller passed false or when any check below adds text.
            /// </summary>
            private bool ValidarWarnings(ILineaCuenta lineaCuenta, bool correcte)
            {
                // Each message is appended with a trailing NewLine, so several warnings become one
                // multi-line description.
                string cTextIncidencia = "";
                // The analytic setting is read on every call rather than taken from the field
                // snapshot.
                if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
                {
                    if (!string.IsNullOrWhiteSpace(lineaCuenta._Plan1) || !string.IsNullOrWhiteSpace(lineaCuenta._Plan2))
                    {
                        correcte = false;
                        cTextIncidencia = $"{cTextIncidencia}La información analítica no se importará. Si quiere que se traspase deberá activar la opción planes analíticos de {_cNameProd}." + Environment.NewLine;
                    }
                }
                // This fires only when all three name fields are blank. The line is changed in
                // place, so the placeholder name goes forward with the import as well as with the
                // warning.
                if (string.IsNullOrWhiteSpace(lineaCuenta._Nombre) && string.IsNullOrWhiteSpace(lineaCuenta._NombreLargo) && string.IsNullOrWhiteSpace(lineaCuenta._DescripcionCuenta))
                {
                    lineaCuenta._Nombre = "CUENTA IMPORTADA";
                    correcte = false;
                    cTextIncidencia = $"{cTextIncidencia}Se importará la cuenta asignándole como nombre ‘CUENTA IMPORTADA’ porque en el fichero las posiciones correspondientes al nombre de la cuenta no están informadas." + Environment.NewLine;
                }

                // Si la cuenta tiene divisa, ha de ser cliente o proveedor.
                if (!string.IsNullOrWhiteSpace(lineaCuenta._Divisa) && (!CONTABILIDAD._EsCliente(lineaCuenta._Codigo) && !CONTABILIDAD._EsProveedor(lineaCuenta._Codigo)))
                {
                    // For such an account, the currency lookups below are skipped, so _Divisa
                    // keeps the value from the file.
                    correcte = false;
                    cTextIncidencia = $"{cTextIncidencia}Se importará la cuenta pero no se puede informar la divisa porque no se trata de una cuenta de cliente o de proveedor. Revise los niveles 3 de la cuenta y marquelos como cliente o proveedor, si la cuenta realmente es un cliente o proveedor y quiere trabajar con divisa en la cuenta." + Environment.NewLine;
                }

                // Cliente o proveedor?
                if (CONTABILIDAD._EsCliente(lineaCuenta._Codigo) || CONTABILIDAD._EsProveedor(lineaCuenta._Codigo))
                { // Divisa no encontrada, ponemos la de la empresa.
                    // A blank divisa skips every lookup and leaves the field as it is.
                    if (!string.IsNullOrWhiteSpace(lineaCuenta._Divisa))
                    {
                        // Three lookups are tried in order, passing the file value with the iso,
                        // abrev and codigo columns. The first non-blank result is kept. If all
                        // three are blank, the wc_moneda variable is used and a warning is added.
                        string lcAux = DB.SQLValor("moneda", "iso", lineaCuenta._Divisa, "codigo", "GESTION").ToString(); //Da el ISO.
                        if (string.IsNullOrWhiteSpace(lcAux))
                        {
                            lcAux = DB.SQLValor("moneda", "abrev", lineaCuenta._Divisa, "codigo", "GESTION").ToString();
                            if (string.IsNullOrWhiteSpace(DB.SQLValor("moneda", "abrev", lineaCuenta._Divisa, "codigo", "GESTION").ToString()))
                            {
                                lcAux = DB.SQLValor("moneda", "codigo", lineaCuenta._Divisa, "codigo", "GESTION").ToString();
                                if (string.IsNullOrWhiteSpace(DB.SQLValor("moneda", "codigo", lineaCuenta._Divisa, "codigo", "GESTION").ToString()))
                                {
                                    lcAux = EW_GLOBAL._GetVariable("wc_moneda").ToString();
                                    correcte = false;
                                    cTextIncidencia = $"{cTextIncidencia}Se importará la cuenta pero se le asignará divisa Euro, porque la divisa del fichero no se ha encontrado en {_cNameProd}. Revise las divisas y los códigos ISO y abreviatura de las divisas." + Environment.NewLine;
                                }
                            }
                        }
                        // The value is written back even when a lookup succeeds, so the line
                        // carries the lookup result rather than the original text.
                        lineaCuenta._Divisa = lcAux;
                    }

                    // Con RECC activado, si la cuenta no existe como cliente ni como proveedor y su divisa es distinta de la de la empresa,
                    // no se marcará como RECC.
                    if (_lRecc)
                    {
                        // Accounts already present in either complete list are skipped. The divisa
                        // compared next is the value after the lookup above.
                        if (!_CuentasProveedorCompleto.Contains(lineaCuenta._Codigo) && !_CuentasClienteCompleto.Contains(lineaCuenta._Codigo))
                        {
                            if (!string.IsNullOrEmpty(lineaCuenta._Divisa) && lineaCuenta._Divisa != _cMonedaEmpresa)
                            {
                                // País is trimmed and upper-cased, so "es " counts as ES, and an
                                // empty país also triggers the warning. For example, Divisa USD
                                // with país "FR" produces no warning.
                                if (string.IsNullOrEmpty(lineaCuenta._Pais) || lineaCuenta._Pais.Trim().ToUpper() == "ES")
                                {
                                    correcte = false;
                                    cTextIncidencia = $"{cTextIncidencia}Se importará la cuenta pero no se marcará como RECC porque la divisa no es Euro." + Environment.NewLine;
                                }
                            }
                        }
                    }
                 }
                // CifNEW mide más que el campo CIF.
                if (!string.IsNullOrWhiteSpace(lineaCuenta._CIFNEW))
                {
                    // Example: a trimmed CIFNEW of 12 characters against a lenCif of 9 adds the
                    // warning. The CIFNEW value itself is left unchanged.
                    if (lineaCuenta._CIFNEW.Trim().Length > lenCif)
                    {
                        correcte = false;
                        cTextIncidencia = $"{cTextIncidencia}El cif de la cuenta a importar especificado en el campo NIFNEW ({lineaCuenta._CIFNEW.Trim()}) tiene una longitud ({System.Convert.ToString(lineaCuenta._CIFNEW.Trim().Length)}) superior al campo CIF destino ({System.Convert.ToString(lenCif)}). Si desea realizar la importación deberá ampliar el campo CIF." + Environment.NewLine;
                    }
                }
                // One incidence per call holds every message gathered above.
                if (!correcte)
                {
                    IncidenciaLineaCuenta loWarning = new IncidenciaLineaCuenta(lineaCuenta);
                    loWarning._TipoIncidencia = TipoValidacion.Aviso;
                    loWarning._Descripcion = cTextIncidencia;
                    _IncidenciasCuentas.Add(loWarning);
                }
                return correcte;
            }
            #endregion
        }
        #endregion
    }
}
