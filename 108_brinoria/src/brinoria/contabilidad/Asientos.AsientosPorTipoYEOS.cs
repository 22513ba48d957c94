using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;

using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.contabilidad {
    /// <summary>
    /// Implementa la interfaz de Asientos.
    /// </summary>
    public partial class Asientos:
        IAsientos,
        IDivisaOperable,
        IGestionDocumental, IAddons, IDisposable {

        #region "Propiedades"
        /// <summary>
        /// Calcular el estado de envío o de cuadre del asiento segun el tipo de IVA y ver en que códigos de modelos esta.
        /// </summary>
        /// <param name="tnTipoEnvio">Es el tipo de envío del asiento <br />
        /// 1 - Envío Normal/Alta <br />
        /// 3 - Baja
        /// </param>
        /// <returns>0 - No enviado (También lo devuelve si NO tiene códigos en los modelos para enviar al SII los libros registro) <br />
        ///     1 - Pendiente de envío <br />
        ///     2 - Censurado <br />
        ///     3 - Aceptado <br />
        /// -1 - Error / No tiene codigos en los modelos para enviar al SII estos datos
        /// </returns>
        public int _EstadoSII(out int tnTipoEnvio, bool tlDejarPendiente = false) {
            tnTipoEnvio = 0;
            // Only sales and purchase invoice entries that carry VAT take part in immediate
            // reporting; every other entry gets -1.
            if (!(_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta || _eTipoAsiento == eTipoAsiento.AsientoFacturaCompra) || !_ExisteIVA())
            {
                return -1;
            }

            int lnEstado = 0;
            IEnumerable<IAsientosLinea> lItemsIVA = _Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && (lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado || lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido));

            if (lItemsIVA != null && lItemsIVA.Count() > 0) {
                // A VAT line whose state is above "not sent" holds the entry's reporting data. The
                // first such line speaks for the whole entry.
                IEnumerable<IAsientosLinea> lItemsIVAODItemsIVA = lItemsIVA.Where(lin => lin._DatosIva._DatosSII._SIIEstado > (int)eEstadoSII.NoEnviado);
                if (lItemsIVAODItemsIVA != null && lItemsIVAODItemsIVA.Count() > 0) { //Si tiene el estado en el IVA
                    var loAsi = lItemsIVAODItemsIVA.FirstOrDefault()._DatosIva._DatosSII; //Obtener el estado del primer IVA
                    // Resetting to pending clears the period, so the entry is reported again as a
                    // fresh submission. The send type is then left at 0.
                    if (tlDejarPendiente) {
                        lnEstado = (int)eEstadoSII.NoEnviado;
                        loAsi._SIIEstado = lnEstado;
                        loAsi._SIIPeriod = string.Empty;
                    } else {
                        lnEstado = loAsi._SIIEstado;
                        tnTipoEnvio = loAsi._SIITipEnv;
                    }
                } else { //No tiene línea de IVA donde están los valores
                    // When no VAT line has a state yet and the first VAT type is set up in the 303
                    // models as excluded, the entry is not reported and -1 is returned.
                    if (_EsIvaConfiguradoModelos(lItemsIVA.FirstOrDefault()._DatosIva._Empresa, lItemsIVA.FirstOrDefault()._DatosIva._TipoIva, "EXCLUI", new List<string> { "303" })) {
                        return -1;
                    }
                    var loAsi = lItemsIVA.FirstOrDefault()._DatosIva._DatosSII;
                    lnEstado = loAsi._SIIEstado;
                    tnTipoEnvio = loAsi._SIITipEnv;
                }
            } else {
                // When there are no input or output VAT lines, exempt lines that have an account
                // decide the state. With neither kind of line, 0 is returned.
                IEnumerable<IAsientosLinea> lItemsIVAExento = (from t in this._Lineas
                                                       where t._EsIvaExento && t._DatosIvaExento != null &&
                                                           !string.IsNullOrWhiteSpace(t._DatosIvaExento._Cuenta)
                                                       select t).ToList();
                if (lItemsIVAExento != null && lItemsIVAExento.Count() > 0) {
                    IEnumerable<IAsientosLinea> lItemsIVAODItemsIVA = lItemsIVAExento.Where(lin => lin._DatosIvaExento._DatosSII._SIIEstado > (int)eEstadoSII.NoEnviado);
                    // The reset to pending happens only when an exempt line already has a state
                    // and the caller asked for it. Otherwise the 303 exclusion check runs on the
                    // first exempt line.
                    if (lItemsIVAODItemsIVA != null && lItemsIVAODItemsIVA.Count() > 0 && tlDejarPendiente) {
                        // Here the state is read from and written to the entry's own exempt VAT
                        // data, not the data of the exempt lines that were found.
                        this._DatosIvaExento._DatosSII._SIIEstado = (int)eEstadoSII.NoEnviado;
                        this._DatosIvaExento._DatosSII._SIIPeriod = string.Empty;
                    } else if (_EsIvaConfiguradoModelos(lItemsIVAExento.FirstOrDefault()._DatosIvaExento._Empresa, lItemsIVAExento.FirstOrDefault()._DatosIvaExento._TipoIva, "EXCLUI", new List<string> { "303" })) {
                        return -1;
                    }
                    lnEstado = this._DatosIvaExento._DatosSII._SIIEstado;
                    tnTipoEnvio = this._DatosIvaExento._DatosSII._SIITipEnv;
                }
            }

            return lnEstado;
        }

        /// <summary>
        /// Comprobar si existe un iva CONFIGURADO EN MODELOS.
        /// </summary>
        /// <param name="tcEmpresa">Empresa.</param>
        /// <param name="tcTipoIva">Codigo del Iva.</param>
        /// <param name="tcTipoConf">Tipo de Configuración del IVA a buscar (por TipoModelo).</param>
        /// <param name="taTipoModelos">Lista de Tipos de Modelo que se necesitan buscar para el tcTipoConf.</param>
        /// <returns></returns>
        public bool _EsIvaConfiguradoModelos(string tcEmpresa, string tcTipoIva, string tcTipoConf, List<string> taTipoModelos = null) {
            bool llExiste = false;
            string lcGenerica = "";
            DataTable ltEjerActivo = new DataTable();

            string lcSQL = "SELECT tipo " +
                "FROM " + DB.SQLDatabase("MODTIPO") + " " +
                "WHERE empresa = " + DB.SQLString(tcEmpresa) + " " +
                "AND tipo_iva = " + DB.SQLString(tcTipoIva) + " " +
                "AND tipo = " + DB.SQLString(tcTipoConf);
            // Each model code adds an OR term inside one bracket, e.g. {"303","390"} gives " AND
            // (modelo = '303' OR modelo = '390')". Null or empty lists add no model filter.
            if (taTipoModelos != null && taTipoModelos.Count() > 0) {
                foreach (string lcTipoModelo in taTipoModelos) {
                    lcGenerica += (string.IsNullOrWhiteSpace(lcGenerica) ? " AND (modelo = " : " OR modelo = ") +
                        DB.SQLString(lcTipoModelo);
                }
                lcGenerica += ")";
                lcSQL += lcGenerica;
            }

            DB.SQLExec(lcSQL, ref ltEjerActivo);
            if (ltEjerActivo != null && ltEjerActivo.Rows.Count > 0) {
                // The configuration exists only when the first row's type is not blank once
                // trimmed.
                llExiste =
                    !string.IsNullOrWhiteSpace(ltEjerActivo.Rows[0][0].ToString().Trim());
            }
            FUNCTIONS._DisposeDatatable(ref ltEjerActivo);

            return llExiste;
        }
        #endregion

        #region "Métodos adicionales"
        /// <summary>
        /// Comprobar si el ejercicio contiene asiento de apertura (True=Existe, False=No Existe, Nothing=Error).
        /// </summary>
        /// <param name="ejercicio">Identificador del ejercicio ó el año del mismo.</param>
        /// <param name="empresa">Identificador de la empresa.</param>
        public static bool? ContieneAsientoApertura(string ejercicio, string empresa = "") {
            // Type "1" stands for the opening entry. The type codes used below are "2" for the
            // profit-transfer entry and "3" for the closing entry.
            return ExisteAsientoPorTipo(ejercicio, empresa, "1");
        }

        public static bool DeleteAsientoApertura(string ejercicio, string empresa = "") {
            return DeleteAsientoPorTipo(ejercicio, empresa, "1");
        }

        public static bool? ContieneAsientoRegularizacion(string ejercicio, string empresa = "") {
            return ExisteAsientoPorTipo(ejercicio, empresa, "2");
        }

        public static bool DeleteAsientoRegularizacion(string ejercicio, string empresa = "") {
            return DeleteAsientoPorTipo(ejercicio, empresa, "2");
        }

        public static bool? ContieneAsientoCierre(string ejercicio, string empresa = "") {
            return ExisteAsientoPorTipo(ejercicio, empresa, "3");
        }

        public static bool DeleteAsientoCierre(string ejercicio, string empresa = "") {
            return DeleteAsientoPorTipo(ejercicio, empresa, "3");
        }

        #endregion

        #region "IDivisaOperable"

        /// <summary>
        /// Valida que el asiento esté cuadrado en la divisa del asiento y en moneda del asiento.
        /// </summary>
        public bool _CuadrarAsientosDivisa() {
            // Single-currency entries, and entries with mixed currencies, are not balanced here
            // and always pass.
            if (!_Multidivisa || this._ConDistintaDivisa) { return true; }

            //Comparar en moneda del asiento
            if (this._TotalDebe != this._TotalHaber) {
                _Mensaje_Error = "El asiento está descuadrado en la moneda de la empresa";
                return false;
            }

            //Controlar cuadre con la divisa del asiento
            if (!this._Documento_Vacio() && this._Lineas.Count() > 1 &&
                this._TotalDebeDiv != this._TotalHaberDiv
            ) {
                // Only the last line holding currency amounts gets adjusted. Its amount is
                // replaced by the gap left by every other line, so the currency totals can
                // balance. Example: with other lines at debit 100.00 and credit 99.97, the last
                // line's amount becomes 0.03 on the side it already uses.
                int lnLinea = this._Lineas.AsEnumerable().Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) &&
                    (lin._DebeDiv != 0 || lin._HaberDiv != 0)
                ).Max(lin => lin._Linea); //Ultima línea con importes en la divisa del asiento
                // These sums take in every line that has an account except the one being adjusted,
                // so the result does not depend on what that line held before.
                decimal lnDebeDivAnterior = this._Lineas.AsEnumerable().Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) &&
                    lin._Linea != lnLinea
                ).Sum(lin => lin._DebeDiv);
                decimal lnHaberDivAnterior = this._Lineas.AsEnumerable().Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) &&
                    lin._Linea != lnLinea
                ).Sum(lin => lin._HaberDiv);
                decimal lnDiferencia = Math.Abs(lnDebeDivAnterior - lnHaberDivAnterior);
                // Turning conversion off before a line is edited means the adjustment below will
                // not produce a fresh exchange-difference line of its own.
                this._Conversion = false; //Para que no genere una nueva diferencia de cambio por descuadre
                IAsientosLinea loLineaUpdate = this._Lineas.ToList().Find(lin => lin._Linea == lnLinea);
                if (lnDiferencia != 0 && loLineaUpdate != null) {
                    // The adjusted line keeps its side: if it had a debit amount, the debit is
                    // overwritten, otherwise the credit is.
                    if (loLineaUpdate._DebeDiv != 0) {
                        loLineaUpdate._DebeDiv = lnDiferencia;
                    } else {
                        loLineaUpdate._HaberDiv = lnDiferencia;
                    }
                }
            }

            // The result is still false when the gap is zero or no line was found. Currency totals
            // may also stay unbalanced when the last line's own side does not make up the gap.
            return _TotalDebeDiv == _TotalHaberDiv;
        }

        #endregion

        #region "IGestionDocumental : IAddons"
        /// <summary>
        /// Crea las líneas de EOS necesarias para que el asiento cuadre.
        /// </summary>
        /// <param name="tcClaveIdBien">Ultima clae obtenida da la EJB de un nuevo bien.</param>
        public bool _GenerarEOS(string tcClaveIdBien = "") {
            // Companies that do not work with EOS skip the whole process and count as successful.
            if (!EW_GLOBAL._Empresa._TrabajaEOS)
                return true;

            // Existing EOS data is deleted from the end backwards so that removals do not shift
            // the indexes still to be visited. After that the data is generated again from
            // scratch.
            _lGeneradorGestion = false;
            for (int i = this._DatosEOS.Count() - 1; i >= 0; i--) {
                this._DatosEOS[i]._Delete();
            }

            return GenerarEOS(tcClaveIdBien);
        }
        #endregion

        #region Funciones internas de la interfaz
        /// <summary>
        /// Recoge las facturas de IVA del asiento.
        /// </summary>
        /// <param name="tcFactura"></param>
        private void FacturasAsiento(string tcFactura, out int tnNumFra, out int tnOrden) {
            tnNumFra = 1;
            tnOrden = -1;

            if (this._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra) {
                if (this._Facturas != null && this._Facturas.Count() > 0) {
                    tnNumFra = this._Facturas.Count();
                    // For several invoices, the order is counted only over entries of this invoice
                    // with a non-zero order, grouped by order. When none match, the count is 0 and
                    // the order stays -1.
                    if (tnNumFra > 1) {
                        var loOrden = this._Facturas.Where(l => l._Factura == tcFactura && l._Orden != 0).GroupBy(l => l._Orden);
                        tnNumFra = loOrden != null ? loOrden.Count() : tnNumFra;
                        tnOrden = loOrden != null && loOrden.Count() > 0 ?
                            loOrden.FirstOrDefault().FirstOrDefault()._Orden : tnOrden;
                    } else {
                        // A single invoice gives its order even when that order is 0.
                        tnOrden = this._Facturas.FirstOrDefault()._Orden;
                    }
                }
            }
        }
        /// <summary>
        /// Actualiza los datos de Factura y cuenta según el tipo de línea del asiento.
        /// </summary>
        /// <param name="toAsiLin">Línea del asiento.</param>
        /// <param name="tcFactura">Número de factura.</param>
        /// <param name="tcCuenta">Núemro de cuenta.</param>
        /// <param name="tnOrden">Número de orden.</param>
        private void ActualizarInformacionLinea(IAsientosLinea toAsiLin, string tcFactura, string tcCuenta, int tnOrden) {
            if (toAsiLin._EsIva) {
                if (toAsiLin._TipoLinea == eTipoCuenta.GastosEOS) {
                    // On EOS expense lines the invoice field holds the order number as text, and
                    // the VAT order is left unchanged.
                    toAsiLin._Factura = Convert.ToString(tnOrden);
                    toAsiLin._DatosIva._Cuenta = tcCuenta;
                } else {
                    toAsiLin._Factura = tcFactura;
                    toAsiLin._DatosIva._Cuenta = tcCuenta;
                    toAsiLin._DatosIva._Orden = tnOrden;
                }
            } else if (toAsiLin._EsRetencion) {
                toAsiLin._Factura = tcFactura;
                toAsiLin._DatosRetencion._Cuenta = tcCuenta;
            } else if (toAsiLin._EsIvaExento) {
                toAsiLin._Factura = tcFactura;
                toAsiLin._DatosIvaExento._Cuenta = tcCuenta;
            }
        }
        /// <summary>
        /// Obtener si en la lista de líneas existe alguna que sea de proveedor, acreedor, trabajador o cliente.
        /// </summary>
        /// <param name="toLineasAsiento">Lista de líneas del asiento.</param>
        /// <returns></returns>
        private bool BuscarCuentaIvaRet(List<IAsientosLinea> toLineasAsiento) {
            bool llBusqueda = true;
            if (toLineasAsiento != null) {
                var loCuentas = toLineasAsiento.Where(lin => !lin._EsIva && !lin._EsRetencion &&
                    (this._EsProveedor(lin._Cuenta) || this._EsAcreedor(lin._Cuenta) ||
                    this._EsTrabajador(lin._Cuenta) || this._EsCliente(lin._Cuenta))
                );
                if (loCuentas != null) {
                    // The search is allowed only when fewer than two lines are supplier, creditor,
                    // employee or customer accounts. With more of them, the account could belong
                    // to another party. A null list also allows it.
                    llBusqueda = loCuentas.Count() < 2;
                }
                loCuentas = null;
            }
            return llBusqueda;
        }
        /// <summary>
        /// Busca la cuenta de iva o de retención de una factura del asiento.
        /// </summary>
        /// <param name="toAsiLin">Línea del asiento.</param>
        /// <returns></returns>
        protected internal string _CuentaIvaRetencion(IAsientosLinea toAsiLin) {
            string lcCuenta = string.Empty;
            IAsientosLinea loLinea = null;

            //Mirar si puedo obtenerlo del asiento actual, sino buscar en todo el asiento ...
            PatronEntradaLineaAsientoBase loGestion = new PatronEntradaLineaAsientoBase();
            loGestion._ObtenerDistintasFacturasDelAsiento(this, toAsiLin, false);
            if ((loGestion._lstLineasFra != null) && BuscarCuentaIvaRet(loGestion._lstLineasFra)) {
                // The account is taken from the nearest VAT, withholding or exempt line above this
                // one. The invoice's own lines are tried first, then the whole entry. With no
                // match, an empty string is returned.
                loLinea = loGestion._lstLineasFra.Where(l => (l._EsIva || l._EsRetencion || l._EsIvaExento) &&
                    l._Linea < toAsiLin._Linea
                ).LastOrDefault();
            } else if (BuscarCuentaIvaRet(this._Lineas.ToList())) {
                loLinea = _Lineas.Where(l => (l._EsIva || l._EsRetencion || l._EsIvaExento)
                    && l._Linea < toAsiLin._Linea
                ).LastOrDefault();
            }
            if (loLinea != null) {
                if (loLinea._EsIva) {
                    lcCuenta = loLinea._DatosIva._Cuenta;
                } else if (loLinea._EsRetencion) {
                    lcCuenta = loLinea._DatosRetencion._Cuenta;
                } else if (loLinea._EsIvaExento) {
                    lcCuenta = loLinea._DatosIvaExento._Cuenta;
                }
            }
            return lcCuenta;
        }
        /// <summary>
        /// Verifica el plan analítico está en una lista para posteriormente comprobar que alguna línea de asiento use alguno de estos planes.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        protected internal string _DefinicionPlanAnalitico(string tcCodigo) {
            if (string.IsNullOrWhiteSpace(tcCodigo)) {
                return string.Empty;
            }

            // Names are cached per code for the life of the object, so each plan is looked up only
            // once. A blank code is neither looked up nor cached.
            if (!_loDefinicionPA.ContainsKey(tcCodigo)) {
                _loDefinicionPA.Add(tcCodigo, Convert.ToString(DB.SQLValor("PLANS", "CODIGO",
                    tcCodigo, "NOMBRE", "GESTION"))
                );
            }
            return _loDefinicionPA[tcCodigo].Trim();
        }
        /// <summary>
        /// Verifica si el plan analítico existe y en caso contrario llama para preguntar por todos los planes analíticos.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        private List<string> PlanesAnaliticos(string tcCodigo) {
            // Plan lists are cached per account code. A null code is not guarded against here.
            if (!_loPlanesAnaliticos.ContainsKey(tcCodigo)) {
                _loPlanesAnaliticos.Add(tcCodigo, CONTABILIDAD._CuentaContable_ListaPlanes(tcCodigo));
            }
            return _loPlanesAnaliticos[tcCodigo];
        }

        /// <summary>
        /// A blank fiscal year returns null, and so does a failed query. Otherwise the result is
        /// true only when at least one entry of that type exists for the company.
        /// </summary>
        private static bool? ExisteAsientoPorTipo(string tcEjercicio, string tcEmpresa, string tcTipo) {
            if (!string.IsNullOrWhiteSpace(tcEjercicio)) {
                // A blank company falls back to the global current company, and the same holds for
                // deletions.
                if (string.IsNullOrWhiteSpace(tcEmpresa)) {
                    tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                DataTable dtDatosTemporales = new DataTable();
                if (DB.SQLExecEjer("SELECT numero " +
                        "FROM " + DB.SQLDatabase("", "ASIENTOS") + " " +
                        "WHERE empresa = " + DB.SQLString(tcEmpresa) + " AND tipo = " + DB.SQLString(tcTipo) + " ", ref dtDatosTemporales, tcEjercicio)) {
                    if (dtDatosTemporales.Rows.Count > 0) {
                        FUNCTIONS._DisposeDatatable(ref dtDatosTemporales);
                        return true;
                    } else {
                        FUNCTIONS._DisposeDatatable(ref dtDatosTemporales);
                        return false;
                    }
                }
            }
            return null;
        }

        private static bool DeleteAsientoPorTipo(string tcEjercicio, string tcEmpresa, string tcTipo) {
            if (!string.IsNullOrWhiteSpace(tcEjercicio)) {
                if (string.IsNullOrWhiteSpace(tcEmpresa)) {
                    tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }
                // Every entry of the given type for the company in that fiscal year is deleted.
                // The result is the outcome of the command, not a count of deleted rows.
                return DB.SQLExecEjer("DELETE " +
                    "FROM " + DB.SQLDatabase("", "ASIENTOS") + " " +
                    "WHERE empresa = " + DB.SQLString(tcEmpresa) + " AND tipo = " + DB.SQLString(tcTipo) + " ", tcEjercicio);
            }
            return false;
        }

        private BindingList<IAsientosDatosEOS> LineasEOS(eTipoCuenta teTipoCuenta) {
            List<IAsientosDatosEOS> loDatosEOS = new List<IAsientosDatosEOS>();
            if (_DatosEOS != null && _DatosEOS.Count > 0) {
                // Expense EOS data uses type 0, and every other account type maps to 1.
                int lnTipoEOS = teTipoCuenta == eTipoCuenta.GastosEOS ? 0 : 1;
                loDatosEOS = _DatosEOS.Where(lin => !lin._DeleteEOS && lin._TipoEOS == lnTipoEOS).ToList<IAsientosDatosEOS>();
            }

            //Comprobar si el asiento tiene líneas nuevas que afectan a la EOS.
            if (loDatosEOS == null || (loDatosEOS != null && loDatosEOS.Count <= 0)) {
                IEnumerable<IAsientosLinea> loCuenteEOS = this._Lineas.Where(lin => lin._TipoLinea == teTipoCuenta &&
                        !string.IsNullOrWhiteSpace(lin._oCuenta._ConceptoEOS) && lin._Cuenta != this._cCuentaDtosCompra && lin._Cuenta != this._cCuentaDtosVenta
                    ).OrderBy(lin => lin._Linea).ThenBy(lin => lin._Cuenta); //Se excluyen las cuentas de dtos de compra y venta usadas en las líneas del asiento
                LineasEOSEntregas(teTipoCuenta, ref loCuenteEOS);

                if (loCuenteEOS != null && loCuenteEOS.Count() > 0) {
                    IEnumerable<IAsientosDatosIva> loCuentaIva = null;
                    if (teTipoCuenta == eTipoCuenta.GastosEOS) {
                        loCuentaIva = _LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVASoportado);
                    } else {
                        loCuentaIva = _LineasIVA.Where(iva => iva._eTipoIVA == eTipoCuenta.IVARepercutido);
                    }

                    //Obtener las líneas de retención e iva exento
                    List<IAsientosDatosIvaExento> loDatosIvaExento = new List<IAsientosDatosIvaExento>();
                    foreach (IAsientosLinea loLineaIvaETemp in _Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null)) {
                        loDatosIvaExento.Add(loLineaIvaETemp._DatosIvaExento);
                    }

                    List<IAsientosDatosRetencion> loDatosRetencion = new List<IAsientosDatosRetencion>();
                    foreach (IAsientosLinea loLineaRetTemp in _Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null)) {
                        loDatosRetencion.Add(loLineaRetTemp._DatosRetencion);
                    }

                    //Proponer líneas de EOS
                    ProponerLineasEOS(loCuenteEOS, loCuentaIva, loDatosIvaExento, loDatosRetencion, ref loDatosEOS);
                }
            }

            // The result is sorted by invoice joined with VAT code as one string, so the order is
            // textual, not numeric.
            return new BindingList<IAsientosDatosEOS>(loDatosEOS.OrderBy(lin => lin._Factura + lin._CodigoIVA).ToList<IAsientosDatosEOS>());
        }
        #endregion
    }
}
