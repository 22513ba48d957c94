/*
 * Holds the shared logic that entry-line patterns use to fill in and classify the lines of an
 * accounting entry. It sorts accounts into purchase, sale, payroll,
 * discount/freight/return/rebate, client/supplier/worker and external-service groups. It works out
 * the taxable base a new VAT or withholding line applies to, and decides whether the resulting
 * amount goes to debit or credit. The amount path runs from _ImporteLineaAsientoIVA or
 * _ImporteLineaAsientoRetencion into _ImporteLineaAsiento. That method collects earlier
 * expense/income lines with _BuscarCuentaGastosIngresos and passes them to CalculoImporte, which
 * applies reverse-charge and non-subject adjustments. AsignarImporteLinea or
 * AsignarImporteLineaRetencion then asks _ImporteDebeHaber and the Analizar methods for the side.
 * Invoice grouping is separate shared state: _ObtenerDistintasFacturasDelAsiento rebuilds
 * _dicGruposAsientos and _lstLineasFra, which later calls read, so it must run first.
 */
using System;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    // Patrón base de los patrones para la entrada de líneas de asiento
    public class PatronEntradaLineaAsientoBase : IPatronEntradaLineaAsiento
    {
        #region --< PROPIEDADES >--

        /// <summary>
        /// Set to true only for the duration of the _Execute call inside _Validar, and exposed
        /// read-only through _PatronEnEjecucion.
        /// </summary>
        private bool _lPatronEnEjecucion = false;
        /// <summary>
        /// Not assigned in this class; _EsPatronModificacion only reads it, so subclasses or other
        /// types in the assembly are the ones that set it.
        /// </summary>
        protected internal bool _lEsPatronModificacion;
        /// <summary>
        /// Filled by _BuscarCuentaGastosIngresos with the description of the line just above the
        /// current one. AsignarImporteLinea and AsignarImporteLineaRetencion copy it into a new
        /// line whose own description is blank, so the search must run before the assignment.
        /// </summary>
        protected internal string _Definicion = string.Empty;
        /// <summary>
        /// _nOldDebe and _nOldHaber replace the current line's debit and credit when ObtenerAsiento
        /// and RevisarFacturasSeparadas test balance with the old-value flag set. This lets the
        /// grouping be judged as the line stood before its edit. Nothing in this class writes them.
        /// </summary>
        protected internal decimal _nOldDebe = 0.0m;
        protected internal decimal _nOldHaber = 0.0m;

        /// <summary>
        /// Maps a group number, counted from 0 in line order, to the consecutive lines of that
        /// group. It is replaced with a new empty dictionary on every call to
        /// _ObtenerDistintasFacturasDelAsiento.
        /// </summary>
        protected internal Dictionary<int, List<IAsientosLinea>> _dicGruposAsientos;
        /// <summary>
        /// The group from _dicGruposAsientos that contains the line being processed. It stays null
        /// when the grouping does not match the entry's invoice count or the line is in no group.
        /// </summary>
        protected internal List<IAsientosLinea> _lstLineasFra;

        // Para poder indicar que la acción a realizar dentro de los patrones es la de adaptar
        // el asiento a la cuenta de tercero informada.
        private eAccionAsientos _eAccion = eAccionAsientos.Nada;

        // Cuentas '641 Indemnizaciones', '642 SS a cargo empresa', '476 P Org seg soc APTE'
        protected internal List<String> _CtasOtrosGastosSueldosSalarios = new List<string> { "641", "642", "476" };

        // Cuentas '471 P Org seg soc DHTE' y '649 Otros sueldos y salarios'
        protected internal List<String> _CtasOtrosGastosSueldosSalariosRetencion = new List<string> { "471", "649" };

        // Cuentas '621-624', '626-629'
        protected internal List<String> _CtasServiciosExterioresConIVA = new List<string> { "621", "622", "623", "624", "626", "627", "628", "629" };
        // Cuentas '620', '625'
        protected internal List<string> _CtasServiciosExterioresSinIVA = new List<string> { "620", "625" };

        /// <summary>
        /// Built by _AsignarMensaje and cleared back to null by _InicializarPropiedades.
        /// </summary>
        protected internal Mensaje _Mensaje;

        #endregion

        #region --< CONSTRUCTOR >--

        // Constructor
        public PatronEntradaLineaAsientoBase() { }

        #endregion

        #region --< METODOS >--

        /// <summary>
        /// [EN] Flag that determines if patterns are excecuting
        /// Samples: >>
        /// [ES] Booleano que indica si hay algún patron en ejecución
        /// Ejemplos: >>
        /// </summary>
        public bool _PatronEnEjecucion
        {
            get { return _lPatronEnEjecucion; }
        }

        /// <summary>
        /// [EN] Accion from pattern.
        /// Samples: _Accion = eAccionAsientos.Nada
        /// [ES] Acción recibida por el patrón
        /// Ejemplos: _Accion = eAccionAsientos.Nada
        /// </summary>
        public eAccionAsientos _Accion
        {
            get { return _eAccion; }
            set { _eAccion = value; }
        }

        public bool _EsPatronModificacion
        {
            get { return _lEsPatronModificacion; }
        }

        /// <summary>
        /// [EN] Apply a pattern
        /// [ES] Aplica un patrón
        /// </summary>
        /// <param name="toAsiento">[EN] Accountig entry to be adapted [ES] Asiento a recorrer para adaptar al patron</param>
        /// <param name="toLineaAsiento">[EN] Accountig entry row to be adapted [ES] Línea del Asiento a adaptar al patron</param>
        /// <returns>[EN] True is pattern is applied
        /// Samples: >>
        /// [ES] True si el patrón se ha aplicado
        /// Ejemplos: >>
        /// </returns>
        public virtual bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // The flag wraps only the _Execute call, so code that reads _PatronEnEjecucion during
            // that call sees true, and sees false again once _Validar returns.
            this._lPatronEnEjecucion = true;
            bool llRetorno = this._Execute(toAsiento, toLineaAsiento);
            this._lPatronEnEjecucion = false;

            return llRetorno;
        }

        /// <summary>
        /// The old debit and credit are neither stored nor passed on, so this overload behaves
        /// exactly like the two-argument _Validar unless a subclass overrides it.
        /// </summary>
        public virtual bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnOldDebe, decimal tnOldHaber)
        {
            return this._Validar(toAsiento, toLineaAsiento);
        }

        /// <summary>
        /// The base implementation does nothing and reports success. Concrete patterns override it
        /// with their own logic, and _Validar calls it.
        /// </summary>
        public virtual bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            return true;
        }

        /// <summary>
        /// Assigns teAccion only when no active pattern of a different runtime type exists;
        /// otherwise the action is reset to Nada. Example: active patterns are this type and one
        /// other type, so the filtered list has one item and the action becomes Nada. If the list
        /// is empty, or holds only instances of this exact type, the action is assigned.
        /// </summary>
        public void _AsignarAccion(IAsientos toAsiento, eAccionAsientos teAccion)
        {
            // The cast requires toAsiento to be the concrete Asientos class, because the
            // active-pattern list comes from its _oPatrones member.
            List<IPatronEntradaLineaAsiento> lstPatrones = ((Asientos)toAsiento)._oPatrones._PatronesActivos();
            bool llPuedeLanzar = true;
            if (lstPatrones.Count > 0)
            {
                // The comparison is on exact runtime type, so another instance of this same class
                // does not block, while a subclass or any other pattern type does.
                List<IPatronEntradaLineaAsiento> lstPatronesSinMi = lstPatrones.Where(p => p.GetType() != this.GetType()).ToList<IPatronEntradaLineaAsiento>();
                llPuedeLanzar = lstPatronesSinMi == null || lstPatronesSinMi.Count == 0;
            }

            if (llPuedeLanzar)
            {
                this._Accion = teAccion;
            }
            else
            {
                // Hay otro patrón que está en ejecución (ej. IVADescuentoPP, RetencionDescuentoPP, RetencionSueldosConAnterioresTrabajadoresSinFactura), no puede lanzar.
                this._Accion = eAccionAsientos.Nada;
            }
        }

        #endregion

        #region --< METODOS PROTEGIDOS >-

        /// <summary>
        /// [EN] Initialize pattern properties.
        /// </summary>
        protected internal virtual void _InicializarPropiedades()
        {
            // Resets the message and action so that leftovers from a previous run do not carry
            // into the next one.
            _Mensaje = null;
            _Accion = eAccionAsientos.Nada;
        }

        protected internal void _AsignarMensaje(TipoMensaje teTipo, string tcDescripcion)
        {
            this._Mensaje = new Mensaje() { _Tipo = teTipo, _Descripcion = tcDescripcion };
        }

        /// <summary>
        /// Adds to tnImporte the total of the suplido lines and the no-VAT external-service lines
        /// (620, 625 prefixes) that lie between the lowest and highest _Linea of tlstCuenComVen.
        /// The list must not be empty, because Min and Max throw on an empty sequence.
        /// </summary>
        protected internal void _SumarImporteLineasExentasIVA(IAsientos toAsiento, List<IAsientosLinea> tlstCuenComVen, ref decimal tnImporte)
        {
            bool llEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;

            int lnMinLin = tlstCuenComVen.Min(lin => lin._Linea), lnMaxLin = tlstCuenComVen.Max(lin => lin._Linea);
            List<IAsientosLinea> tstLinIVAExento = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea <= lnMaxLin
                && (CONTABILIDAD._EsSuplido(lin._Cuenta) || this._EsServicioExteriorSinIVA(lin._Cuenta))).ToList();
            if (tstLinIVAExento != null && tstLinIVAExento.Count() > 0)
            {
                // Each line normally holds its amount on one side only, so debit plus credit gives
                // that amount. Foreign-currency entries use the Div fields instead.
                decimal lnImporteIVAExento = tstLinIVAExento.Sum(l => llEsMultidivisa ? l._DebeDiv + l._HaberDiv : l._Debe + l._Haber);
                // The exempt total is given the same sign as tnImporte, so its size always adds to
                // the magnitude. Example: tnImporte -100 and exempt total 30 makes the exempt
                // total -30, giving -130. tnImporte 100 and exempt total -30 gives 130. When
                // tnImporte is 0, no sign change happens and the exempt total is added as it is.
                if ((tnImporte < 0 && lnImporteIVAExento > 0) || (tnImporte > 0 && lnImporteIVAExento < 0))
                {
                    // Las líneas IVA exentos están en el mismo lado que las líneas simple sin IVA, se resta el saldo para que se queden equilibradas las líneas IVA.
                    lnImporteIVAExento = -1 * lnImporteIVAExento;
                }
                tnImporte += lnImporteIVAExento;
            }
        }

        /// <summary>
        /// Side effect first: a trailing line with no account, no description and zero debit and
        /// credit is deleted, but only when the entry has more than one line. After that it returns
        /// true when no line has a _Linea number greater than the given line's.
        /// </summary>
        protected bool _EsUltimaLineaAsiento(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            if (toAsiento._Lineas.Count > 1)
            {
                // Si la última línea está en blanco, la eliminamos.
                IAsientosLinea latl = toAsiento._Lineas[toAsiento._Lineas.Count - 1];
                if (string.IsNullOrWhiteSpace(latl._Cuenta) && string.IsNullOrWhiteSpace(latl._Definicion) && (latl._Debe == 0) && (latl._Haber == 0))
                { toAsiento._Lineas[toAsiento._Lineas.Count - 1]._Delete(false); }
            }

            // The test compares _Linea numbers, not list positions, so it depends on those numbers
            // rising down the entry.
            List<IAsientosLinea> tstLiniAsto = toAsiento._Lineas.Where(lin => (lin._Linea > toLineaAsiento._Linea)).ToList();
            return (tstLiniAsto == null || tstLiniAsto.Count() == 0);
        }

        /// <summary>
        /// Walks upward from the line above the current one and collects purchase, sale, payroll
        /// and discount/freight/return/rebate lines. It stops at a boundary: a
        /// client/supplier/worker account, or a VAT/withholding line once a main line has been
        /// collected. tlIncluirLineaCuenta adds the boundary line to the result, and
        /// tlIncluirLineaActual appends the current line at the end. The result comes in upward
        /// order, nearest line first. Example: lines are [sale, client, current]. The client line
        /// is a boundary but nothing is collected yet, so the scan goes on. The sale line is added,
        /// and the loop stops with one line.
        /// </summary>
        protected internal bool _BuscarCuentaGastosIngresos(IAsientos toAsiento, IAsientosLinea toLineaAsiento, out List<IAsientosLinea> tlstCuenComVen, bool tlIncluirLineaActual = false, bool tlIncluirLineaCuenta = false)
        {
            tlstCuenComVen = new List<IAsientosLinea>();

            // IndexOf returns -1 when the line is not in the entry, which always fails. Without
            // the current line, position 0 also fails, because there is nothing above it to scan.
            int loLinAct = toAsiento._Lineas.IndexOf(toLineaAsiento);
            if ((tlIncluirLineaActual && loLinAct < 0) || (!tlIncluirLineaActual && loLinAct <= 0)) return false;

            // Records the previous line's description as shared state for the later amount
            // assignment.
            if (loLinAct > 0)
                _Definicion = toAsiento._Lineas[loLinAct - 1]._Definicion;

            bool llCuentaEncontrada = false;
            int lnCont = 0;
            string lcCuenta = string.Empty;
            decimal lnTDebe = 0, lnTHaber = 0;
            for (int i = loLinAct - 1; i >= 0; i--)
            {
                // Discount, freight, return and rebate lines are collected without counting toward
                // lnCont. That means they alone never let a tax line act as a boundary.
                lcCuenta = toAsiento._Lineas[i]._Cuenta;
                //Si es una cuenta de compra, venta, rappel, portes, devolucion o pp, se añade a la lista y se continua en el bucle.
                if (CONTABILIDAD._EsDtoPPCompras(lcCuenta) || CONTABILIDAD._EsPortesCompras(lcCuenta) || CONTABILIDAD._EsDevolucionCompras(lcCuenta) || CONTABILIDAD._EsRappelCompras(lcCuenta)
                    || CONTABILIDAD._EsDtoPPVentas(lcCuenta) || CONTABILIDAD._EsPortesVentas(lcCuenta) || CONTABILIDAD._EsDevolucionVentas(lcCuenta) || CONTABILIDAD._EsRappelVentas(lcCuenta))
                    tlstCuenComVen.Add(toAsiento._Lineas[i]);
                else if (this._EsCompra(lcCuenta) || this._EsVenta(lcCuenta) || this._EsSueldoSalarioRetencion(lcCuenta)) // Es compra o venta (si es grupo custom)
                {
                    //Mira si las línea es cuadrada o no por la parte de otros impuestos.
                    int lcLinea = toAsiento._Lineas[i]._Linea;
                    List<IAsientosLinea> itemLinea = toAsiento._Lineas.Where(l => l._Linea <= lcLinea).ToList();
                    if (itemLinea != null)
                    {
                        lnTDebe = itemLinea.Sum(l => l._Debe);
                        lnTHaber = itemLinea.Sum(l => l._Haber);
                        if (lnTDebe == lnTHaber)
                        {
                            if (itemLinea.Sum(l => l._EsIvaExento ? l._DatosIvaExento._Importe : 0) == lnTDebe) // Aunque haya más de una cuenta, quedan cuadradas
                                break;
                        }
                        itemLinea = null;
                    }
                    // Counts collected main lines. Only after at least one has been collected can
                    // a VAT or withholding line end the scan.
                    lnCont = lnCont + 1;
                    tlstCuenComVen.Add(toAsiento._Lineas[i]);
                }

                // Client/supplier/worker accounts mark a boundary at any point. The worker check
                // passes 3 as its extra argument, which differs from the default used in
                // _EsClienteProveedor.
                if ((lnCont > 0 
                    && (toAsiento._Lineas[i]._TipoLinea == eTipoCuenta.IVASoportado 
                        || toAsiento._Lineas[i]._TipoLinea == eTipoCuenta.IVARepercutido 
                        || toAsiento._Lineas[i]._TipoLinea == eTipoCuenta.RetencionRepercutida 
                        || toAsiento._Lineas[i]._TipoLinea == eTipoCuenta.RetencionSoportada))
                    || (CONTABILIDAD._EsCliente(lcCuenta) || CONTABILIDAD._EsProveedor(lcCuenta) || CONTABILIDAD._EsTrabajador(lcCuenta, 3)))
                {
                    if (tlIncluirLineaCuenta)
                        tlstCuenComVen.Add(toAsiento._Lineas[i]);
                    llCuentaEncontrada = true;
                }

                // The loop ends only when a boundary has been seen and something has been
                // collected. A boundary met first keeps llCuentaEncontrada true, so the very next
                // collected line ends the search.
                if (llCuentaEncontrada && tlstCuenComVen.Count > 0) break;
            }
            // The current line is always placed last, after the lines found upward.
            if (tlIncluirLineaActual) tlstCuenComVen.Add(toLineaAsiento);
            return (tlstCuenComVen != null && tlstCuenComVen.Count > 0);
        }

        /// <summary>
        /// Discount, freight, return and rebate purchase subaccounts are never treated as plain
        /// purchases. The external services in _CtasServiciosExterioresConIVA are. Everything else
        /// is decided by the shared purchase test with its argument of 2.
        /// </summary>
        protected internal bool _EsCompra(string tcCuenta)
        {
            if (CONTABILIDAD._EsDtoPPCompras(tcCuenta) || CONTABILIDAD._EsPortesCompras(tcCuenta) || CONTABILIDAD._EsDevolucionCompras(tcCuenta) || CONTABILIDAD._EsRappelCompras(tcCuenta))
                return false;

            if (this._EsServicioExteriorConIVA(tcCuenta))
                return true;

            return CONTABILIDAD._EsCompra(tcCuenta, 2);
        }

        /// <summary>
        /// Same pattern as _EsCompra, but it has no external-service rule, so only the shared sale
        /// test with argument 2 decides after the exclusions.
        /// </summary>
        protected internal bool _EsVenta(string tcCuenta)
        {
            if (CONTABILIDAD._EsDtoPPVentas(tcCuenta) || CONTABILIDAD._EsPortesVentas(tcCuenta) || CONTABILIDAD._EsDevolucionVentas(tcCuenta) || CONTABILIDAD._EsRappelVentas(tcCuenta))
                return false;
            return CONTABILIDAD._EsVenta(tcCuenta, 2);
        }
        
        /// <summary>
        /// True for payroll accounts and for the 471/649 prefixes listed in
        /// _CtasOtrosGastosSueldosSalariosRetencion.
        /// </summary>
        protected internal bool _EsSueldoSalarioRetencion(string tcCuenta)
        {
            return CONTABILIDAD._EsSueldoSalario(tcCuenta) || this._OtroCuentasSueldosSalariosRetencion(tcCuenta);
        }

        /// <summary>
        /// Convenience form that always asks for the computed amount to be written into the line
        /// and discards the amount itself.
        /// </summary>
        protected internal bool _ImporteLineaAsientoIVA(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            decimal lnImporte;
            return this._ImporteLineaAsientoIVA(toAsiento, toLineaAsiento, true, out lnImporte);
        }

        protected internal bool _ImporteLineaAsientoIVA(IAsientos toAsiento, IAsientosLinea toLineaAsiento, bool tlAsignarImporte, out decimal tnImporte)
        {
            // The guard that follows rejects a line that is neither output nor input VAT, unless
            // it is a client/supplier/worker line with exempt VAT. In assign mode it also rejects
            // any line that already carries VAT data (_EsIva). The next guard, in assign mode,
            // rejects foreign-currency lines whose foreign debit plus credit is zero.
            tnImporte = 0.0m;

            // Solo aceptamos nuevas líneas de IVA, con excepción de las cuentas de cliente/proveedor exento de IVA.
            if (toLineaAsiento._TipoLinea != eTipoCuenta.IVARepercutido && toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado && (!this._EsClienteProveedor(toLineaAsiento._Cuenta) || !toLineaAsiento._EsIvaExento)
                || (tlAsignarImporte && toLineaAsiento._EsIva))
                return false;

            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            if (tlAsignarImporte && (toLineaAsiento._Debe + toLineaAsiento._Haber != 0 && toLineaAsiento._EsIva && toLineaAsiento._DatosIva._Bimpo != 0
                || llEsMultidivisa && (toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv == 0)))
            { return false; }

            bool llCalculoCorrecto = false;
            List<IAsientosLinea> tlstCuenComVen;
            // The search must both succeed and produce a non-zero base. A zero base leaves the
            // line untouched and returns false.
            if (this._ImporteLineaAsiento(toAsiento, toLineaAsiento, out tlstCuenComVen, out tnImporte) && tnImporte != 0)
            {
                if (tlAsignarImporte)
                    this.AsignarImporteLinea(toAsiento, toLineaAsiento, tnImporte, tlstCuenComVen);
                llCalculoCorrecto = true;
            }
            return llCalculoCorrecto;
        }

        /// <summary>
        /// Convenience form for withholding lines; it always assigns and discards the computed
        /// base.
        /// </summary>
        protected internal bool _ImporteLineaAsientoRetencion(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            decimal lnImporte;
            return this._ImporteLineaAsientoRetencion(toAsiento, toLineaAsiento, true, out lnImporte);
        }

        protected internal bool _ImporteLineaAsientoRetencion(IAsientos toAsiento, IAsientosLinea toLineaAsiento, bool tlAsignarImporte, out decimal tnImporte)
        {
            // The guard that follows accepts only output or input withholding lines. In assign
            // mode it rejects a line that already carries withholding data, and a foreign-currency
            // line whose foreign amounts are zero.
            tnImporte = 0.0m;

            // Solo aceptamos nuevas líneas de Retención, 
            if (toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionSoportada || (tlAsignarImporte && toLineaAsiento._EsRetencion))
                return false;

            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            if (tlAsignarImporte && (toLineaAsiento._Debe + toLineaAsiento._Haber != 0 && toLineaAsiento._EsRetencion && toLineaAsiento._DatosRetencion._Base != 0
                || llEsMultidivisa && (toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv == 0)))
            { return false; }  // solo se pasa una línea que tiene debe y haber vacio y no sea de retencion

            bool llCalculoCorrecto;
            List<IAsientosLinea> tlstCuenComVen;
            // _ImporteLineaAsiento already returns true only for a non-zero base, so the result
            // here is true exactly when a base was found. The assignment happens only in assign
            // mode.
            llCalculoCorrecto = this._ImporteLineaAsiento(toAsiento, toLineaAsiento, out tlstCuenComVen, out tnImporte);
            if (llCalculoCorrecto && tnImporte != 0)
            {
                if (tlAsignarImporte)
                    this.AsignarImporteLineaRetencion(toAsiento, toLineaAsiento, tnImporte, tlstCuenComVen);
                llCalculoCorrecto = true;
            }
            return llCalculoCorrecto;
        }

        /// <summary>
        /// Works from the invoice group instead of an upward search. It returns false when the
        /// grouping fails. When the group balances, it computes the amount from the group's other
        /// lines. When the group does not balance, it returns true with an amount of 0.
        /// </summary>
        protected internal bool _ImporteLineaNoSujeto(IAsientos toAsiento, IAsientosLinea toLineaAsiento, out decimal tnImporte)
        {
            tnImporte = 0.0m;

            if (!this._ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false) || this._lstLineasFra == null)
                return false;

            if (_lstLineasFra.Sum(l => l._Debe) == _lstLineasFra.Sum(l => l._Haber))
            {
                // El conjunto de líneas es de una sola factura o el asiento está cuadrado.
                List<IAsientosLinea> tlstCuenComVen = this._lstLineasFra.Where(lin => lin._Linea != toLineaAsiento._Linea).ToList();
                this.CalculoImporte(toAsiento, toLineaAsiento, out tnImporte, tlstCuenComVen);
                tlstCuenComVen?.Clear();
                tlstCuenComVen = null;
            }
            return true;
        }
                        
        protected internal bool _ImporteLineaAsiento(IAsientos toAsiento, IAsientosLinea toLineaAsiento, out List<IAsientosLinea> tlstCuenComVen, out decimal tnImporte)
        {
            tnImporte = 0.0m;
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            // Buscamos compra/venta en las lineas anteriores
            if (this._BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out tlstCuenComVen))
            {
                // Si hay compras / ventas, se añaden en el cálculo.
                int lnMinLin = tlstCuenComVen.Min(lin => lin._Linea);
                List<IAsientosLinea> tstLinCalculo = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea).ToList();

                this.CalculoImporte(toAsiento, toLineaAsiento, out tnImporte, tstLinCalculo);
                tstLinCalculo?.Clear();
                tstLinCalculo = null;
            }
            return (tnImporte != 0);
        }

        /// <summary>
        /// Picks a representative line and lets AnalizarImporteDebe or AnalizarImporteHaber choose
        /// the side for the new line. The representative is the main purchase/sale/payroll line
        /// with the largest absolute amount. If there is none, it is taken from the
        /// discount/freight/return/rebate lines. When the list holds neither kind, the last list
        /// element goes to AnalizarImporteHaberOtros. The amount may be turned positive along the
        /// way.
        /// </summary>
        protected internal bool _ImporteDebeHaber(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tolstCuenComVen, out string tcDebeHaber, ref decimal tnImporte)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            tcDebeHaber = string.Empty;
            if (tolstCuenComVen == null || tolstCuenComVen.Count == 0)
                return false;

            bool lbCtaVenta = false;
            IEnumerable<IAsientosLinea> itemLinea = tolstCuenComVen.Where(l => (this._EsCompra(l._Cuenta) || this._EsVenta(l._Cuenta) || this._EsSueldoSalarioRetencion(l._Cuenta))
                                                                        && !CONTABILIDAD._EsDtoPPCompras(l._Cuenta) && !CONTABILIDAD._EsPortesCompras(l._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(l._Cuenta) && !CONTABILIDAD._EsRappelCompras(l._Cuenta)
                                                                        && !CONTABILIDAD._EsDtoPPVentas(l._Cuenta) && !CONTABILIDAD._EsPortesVentas(l._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(l._Cuenta) && !CONTABILIDAD._EsRappelVentas(l._Cuenta));
            bool llEsIvaIRPF = false;
            if (itemLinea == null || itemLinea.Count() == 0)
            {
                // No hay cuenta del grupo 6 o 7.
                itemLinea = tolstCuenComVen.Where(l => CONTABILIDAD._EsDtoPPCompras(l._Cuenta) || CONTABILIDAD._EsPortesCompras(l._Cuenta) || CONTABILIDAD._EsDevolucionCompras(l._Cuenta) || CONTABILIDAD._EsRappelCompras(l._Cuenta)
                                                                    || CONTABILIDAD._EsDtoPPVentas(l._Cuenta) || CONTABILIDAD._EsPortesVentas(l._Cuenta) || CONTABILIDAD._EsDevolucionVentas(l._Cuenta) || CONTABILIDAD._EsRappelVentas(l._Cuenta));
                // Marks that the representative comes from the discount/freight/return/rebate
                // group. The flag is re-evaluated below before it is used.
                llEsIvaIRPF = true;
            }

            if (itemLinea != null && itemLinea.Count() != 0)
            {
                // On equal absolute amounts, FirstOrDefault picks the first in list order. For
                // lists built by _BuscarCuentaGastosIngresos, that is the one nearest the current
                // line. Example: amounts 100 and -100 both give 100, and the nearer line wins.
                decimal lnValor = itemLinea.Max(l => llEsMultidivisa ? Math.Abs(l._DebeDiv + l._HaberDiv) : Math.Abs(l._Debe + l._Haber));
                IAsientosLinea lolinea = itemLinea.Where(l => (llEsMultidivisa ? Math.Abs(l._DebeDiv + l._HaberDiv) : Math.Abs(l._Debe + l._Haber)) == lnValor).FirstOrDefault();
                if (lolinea != null)
                {
                    if (llEsIvaIRPF)
                    {
                        llEsIvaIRPF = false;
                        // For a discount/return/rebate representative, the flag stays true only
                        // when a purchase-side line has debit minus credit below zero, or a
                        // sale-side line has credit minus debit below zero. A freight line with a
                        // debit balance (purchases) or credit balance (sales) instead sets
                        // lbCtaVenta.
                        if ((CONTABILIDAD._EsDtoPPCompras(lolinea._Cuenta) || CONTABILIDAD._EsDevolucionCompras(lolinea._Cuenta) || CONTABILIDAD._EsRappelCompras(lolinea._Cuenta)) 
                            && (lolinea._Debe - lolinea._Haber < 0))
                        {
                            llEsIvaIRPF = true;
                        }
                        else if ((CONTABILIDAD._EsDtoPPVentas(lolinea._Cuenta) || CONTABILIDAD._EsDevolucionVentas(lolinea._Cuenta) || CONTABILIDAD._EsRappelVentas(lolinea._Cuenta)) 
                            && (lolinea._Haber - lolinea._Debe < 0))
                        {
                            llEsIvaIRPF = true;
                        }
                        else if (CONTABILIDAD._EsPortesCompras(lolinea._Cuenta) && (lolinea._Debe - lolinea._Haber > 0))
                            lbCtaVenta = true;
                        else if (CONTABILIDAD._EsPortesVentas(lolinea._Cuenta) && (lolinea._Haber - lolinea._Debe > 0))
                            lbCtaVenta = true;
                    }
                    else
                    {
                        // For a main representative, lbCtaVenta is true when a purchase or payroll
                        // line carries a debit balance, or a sale line carries a credit balance.
                        if ((this._EsCompra(lolinea._Cuenta) || this._EsSueldoSalarioRetencion(lolinea._Cuenta)) && (lolinea._Debe - lolinea._Haber > 0))
                            lbCtaVenta = true;
                        else if (this._EsVenta(lolinea._Cuenta) && (lolinea._Haber - lolinea._Debe > 0))
                            lbCtaVenta = true;
                    }
                }

                // The debit analysis runs when the representative has a positive debit, a negative
                // debit while lbCtaVenta is false, or a negative credit while lbCtaVenta is true.
                // The single & acts as a logical AND here. Example: a purchase debit of 1000 goes
                // to AnalizarImporteDebe, and a sale credit of 1000 goes to AnalizarImporteHaber.
                // If neither branch matches, tcDebeHaber stays empty while true is still returned,
                // and the callers then write no amount.
                if (lolinea._Debe > 0 || (lolinea._Debe < 0 && !lbCtaVenta || lolinea._Haber < 0 & lbCtaVenta))
                {
                    this.AnalizarImporteDebe(toLineaAsiento, tolstCuenComVen, lolinea, out tcDebeHaber, ref tnImporte, llEsIvaIRPF);
                }
                else if (lolinea._Haber > 0 || (lolinea._Haber < 0 && !lbCtaVenta || lolinea._Debe < 0 & lbCtaVenta))
                {
                    this.AnalizarImporteHaber(toLineaAsiento, tolstCuenComVen, lolinea, out tcDebeHaber, ref tnImporte, llEsIvaIRPF);
                }
                return true;
            }
            else
            {
                // Otras cuentas que no sean de Venta/Compra, sino Retención o IVA 
                return this.AnalizarImporteHaberOtros(toLineaAsiento, tolstCuenComVen.LastOrDefault(), out tcDebeHaber, ref tnImporte);
            }
        }

        protected internal bool _EsCuentaValidaGastoIngreso(string tcCuenta)
        {
            // Accepts any account that can form the base of a VAT or withholding line: main
            // purchase/sale/payroll accounts plus every discount, freight, return and rebate
            // subaccount.
            return this._EsCompraVenta(tcCuenta) || CONTABILIDAD._EsDtoPPCompras(tcCuenta) || CONTABILIDAD._EsPortesCompras(tcCuenta) || CONTABILIDAD._EsDevolucionCompras(tcCuenta) || CONTABILIDAD._EsRappelCompras(tcCuenta)
                    || CONTABILIDAD._EsDtoPPVentas(tcCuenta) || CONTABILIDAD._EsPortesVentas(tcCuenta) || CONTABILIDAD._EsDevolucionVentas(tcCuenta) || CONTABILIDAD._EsRappelVentas(tcCuenta) || this._EsSueldoSalarioRetencion(tcCuenta);
        }

        protected internal bool _EsCompraVenta(string tcCuenta)
        {
            return this._EsCompra(tcCuenta) || this._EsVenta(tcCuenta) || this._EsSueldoSalarioRetencion(tcCuenta);
        }

        /// <summary>
        /// Groups the four purchase-side adjustment subaccounts that _EsCompra excludes.
        /// ValidarCuentaLinea uses it to keep these accounts from opening a group.
        /// </summary>
        protected internal bool _EsPortesDtoPPCompra(string tcCuenta)
        {
            return CONTABILIDAD._EsDtoPPCompras(tcCuenta) || CONTABILIDAD._EsPortesCompras(tcCuenta) || CONTABILIDAD._EsDevolucionCompras(tcCuenta) || CONTABILIDAD._EsRappelCompras(tcCuenta);
        }

        /// <summary>
        /// Only the first three characters are compared, so "6420001" matches "642". Blank
        /// accounts, or accounts shorter than three characters, are never matched. The three prefix
        /// helpers below follow the same rule.
        /// </summary>
        protected internal bool _OtroCuentasSueldosSalarios(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < 3)
                return false;

            return this._CtasOtrosGastosSueldosSalarios.Contains(tcCuenta.Substring(0, 3));
        }

        protected internal bool _OtroCuentasSueldosSalariosRetencion(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < 3)
                return false;

            return this._CtasOtrosGastosSueldosSalariosRetencion.Contains(tcCuenta.Substring(0, 3));
        }

        protected internal bool _EsServicioExteriorConIVA(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < 3)
                return false;

            return this._CtasServiciosExterioresConIVA.Contains(tcCuenta.Substring(0, 3));
        }

        protected internal bool _EsServicioExteriorSinIVA(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || tcCuenta.Length < 3)
                return false;

            return this._CtasServiciosExterioresSinIVA.Contains(tcCuenta.Substring(0, 3));
        }

        protected internal bool _EsPortesDtoPPVenta(string tcCuenta)
        {
            return CONTABILIDAD._EsDtoPPVentas(tcCuenta) || CONTABILIDAD._EsPortesVentas(tcCuenta) || CONTABILIDAD._EsDevolucionVentas(tcCuenta) || CONTABILIDAD._EsRappelVentas(tcCuenta);
        }

        /// <summary>
        /// Uses the worker test without the extra argument of 3 that _BuscarCuentaGastosIngresos
        /// passes.
        /// </summary>
        protected internal bool _EsClienteProveedor(string tcCuenta)
        {
            return CONTABILIDAD._EsProveedor(tcCuenta) || CONTABILIDAD._EsCliente(tcCuenta) || CONTABILIDAD._EsTrabajador(tcCuenta);
        }

        /// <summary>
        /// Order matters: it clears both shared fields, rebuilds the groups with ObtenerAsiento,
        /// and accepts them only if RevisarFacturasSeparadas agrees. Only then does it pick the
        /// group containing the line. It returns true only when that group was found, and later
        /// callers read _lstLineasFra directly.
        /// </summary>
        protected internal bool _ObtenerDistintasFacturasDelAsiento(IAsientos toAsiento, IAsientosLinea toLineaAsiento, bool tlRevisarOldValueLinea)
        {
            this._dicGruposAsientos = null;
            this._dicGruposAsientos = new Dictionary<int, List<IAsientosLinea>>();

            this._lstLineasFra = null;
            this.ObtenerAsiento(toAsiento, toLineaAsiento, tlRevisarOldValueLinea);
            if (this.RevisarFacturasSeparadas(toAsiento, toLineaAsiento, tlRevisarOldValueLinea))
                this._lstLineasFra = this.BuscarListaPerteneceLinea(toAsiento, toLineaAsiento);
            return (this._lstLineasFra != null);
        }

        /// <summary>
        /// Uses the upward search including both the boundary line and the current line. The
        /// current line alone can therefore make this true, if it is a worker or payroll account.
        /// </summary>
        protected internal bool _EsAsientoSueldosSalarios(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            int lnNumSueldosSalarios = 0;

            if (toAsiento != null && !toAsiento._Documento_Vacio())
            {
                bool lbCtaGasto = this._BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out List<IAsientosLinea> tlstCuenComVen, true, true);
                if (lbCtaGasto)
                {
                    lnNumSueldosSalarios = tlstCuenComVen.Where(l => CONTABILIDAD._EsTrabajador(l._Cuenta) || _EsSueldoSalarioRetencion(l._Cuenta)).Count();
                }
            }
            return lnNumSueldosSalarios > 0;
        }

        /// <summary>
        /// Produces the next free payroll invoice number for a worker account, or an empty string
        /// for a blank or non-worker account. The starting number is one above the first numeric
        /// invoice in the descending Retreper query, or 1 if none is found. Each candidate is
        /// checked against purchase invoices and against previsions for the current period, and the
        /// number grows on any clash. Example: the first numeric row is "41", so 42 is tried, and
        /// if 42 exists as a purchase invoice, 43 is tried next.
        /// </summary>
        protected internal string _NumeroFacturaNomina(string tcEmpresa, string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || !CONTABILIDAD._EsTrabajador(tcCuenta))
                return "";

            DataTable dt = new DataTable();
            // The descending order means the first numeric row found is normally the highest
            // number, and the loop below skips rows that are not numeric.
            bool ibret = DB.SQLExec("Select numfra as numfra FROM " + DB.SQLDatabase("Gestion", "Retreper") + " Where empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + "order by numfra desc", ref dt);

            int lnNumFra = 1;
            // Recupero el número de factura que que vamos a utilizar
            if (ibret && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string lcNumFra = Convert.ToString(dt.Rows[i]["numfra"]);
                    if (lcNumFra.__IsNumeric())
                    {
                        lnNumFra = Convert.ToInt32(lcNumFra) + 1;
                        break;
                    }
                }
            }

            string lcFactura = string.Empty;
            bool llCabe = false;
            int lnCont = 0;
            do
            {
                // The candidate is right-aligned to width 10 for the purchase-invoice check. It is
                // then re-padded to the configured wn_factcompra length for the prevision query.
                lcFactura = Convert.ToString(lnNumFra).Trim().PadLeft(10);
                // comprobamos que existe el codigo en facturas compra
                llCabe = !CONTABILIDAD._Existe_Factura_Compra(tcEmpresa, lcFactura, tcCuenta, true);
                // Comrpobamos que la factura no exista en previsiones
                if (llCabe)
                {
                    lcFactura = lcFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
                    DataTable ldtResult = new DataTable();
                    // A candidate counts as free when the prevision query fails or returns no
                    // rows.
                    llCabe = !DB.SQLExec(
                        "Select factura, asi   From " + DB.SQLDatabase("comunes", "previs")
                        + " Where empresa = " + DB.SQLString(tcEmpresa)
                        + "  and proveedor = " + DB.SQLString(tcCuenta)
                        + "  and factura = " + DB.SQLString(lcFactura)
                        + "  and periodo = " + DB.SQLString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")))
                        , ref ldtResult
                    ) || !(ldtResult.Rows.Count > 0);
                    ldtResult.Clear();
                    ldtResult = null;
                }

                // Incrementamos el numero de factura, en caso de que la actual ya exista 
                if (!llCabe)
                {
                    lnNumFra = lnNumFra + 1;
                }

                lnCont++;
            } while (!llCabe && lnCont <= 100);

            // After running out of attempts, an empty string signals that no free number was
            // found.
            if (!llCabe && lnCont > 100)
                lcFactura = string.Empty;

            return lcFactura;
        }

        /// <summary>
        /// Returns the net payroll amount tied to one invoice and worker account, or 0 if no
        /// payroll withholding line references them. The gross comes from all lines other than the
        /// worker and bank lines, as debit minus credit. If no worker or bank line's credit equals
        /// that gross, the amount falls back to a worker-account credit, and then to a bank credit.
        /// Example: an expense debit of 1000 and a withholding credit of 150 give 850, and a worker
        /// line credited 850 confirms 850.
        /// </summary>
        protected internal decimal _ImporteSueldoSalario(IAsientos toAsiento, string tcFactura, string tcCuenta, bool tlDivisa = false)
        {
            decimal lnImporte = 0;
            if (toAsiento != null && !toAsiento._Documento_Vacio())
            {
                bool llEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;

                List<IAsientosLinea> tolstCuenComVen = toAsiento._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._Cuenta == tcCuenta && ((AsientosLinea)lin)._EsSueldosSalarios
                   ).ToList();
                if (tolstCuenComVen != null && tolstCuenComVen.Count() > 0)
                {
                    // Defaults to the whole entry, and narrows to the invoice group when grouping
                    // around the first matching withholding line succeeds.
                    List<IAsientosLinea> tstLinCalculo = toAsiento._Lineas.ToList();
                    if (_ObtenerDistintasFacturasDelAsiento(toAsiento, tolstCuenComVen.First(), false))
                        tstLinCalculo = this._lstLineasFra;

                    if (tstLinCalculo != null && tstLinCalculo.Count > 0)
                    {
                        // Obtenemos los ingresos de la nomina
                        List<IAsientosLinea> tolstIngresos = tstLinCalculo.Where(lin => lin._Cuenta != tcCuenta && !CONTABILIDAD._EsBanco(lin._Cuenta)).ToList();
                        if (tolstIngresos != null && tolstIngresos.Count() > 0)
                        {
                            lnImporte = tolstIngresos.Sum(l => llEsMultidivisa ? l._DebeDiv - l._HaberDiv : l._Debe - l._Haber);
                            // Checks whether any worker or bank line carries exactly the computed
                            // amount as credit. If one does, the computed amount is kept.
                            tolstIngresos = tstLinCalculo.Where(lin => (lin._Cuenta == tcCuenta || CONTABILIDAD._EsBanco(lin._Cuenta)) && (llEsMultidivisa ? lin._HaberDiv : lin._Haber) == lnImporte).ToList();
                            if (tolstIngresos == null || (tolstIngresos != null && tolstIngresos.Count == 0))
                            {
                                // -1 means no withholding line for the invoice was found, so the
                                // next filter accepts worker lines at any position.
                                int lnNumLinea = -1;
                                // Finds the last withholding line of this invoice, so that the
                                // worker line after it is preferred as the payment line.
                                List<IAsientosLinea> tolstRetFracc = tstLinCalculo.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura).ToList();
                                if (tolstRetFracc != null && tolstRetFracc.Count > 0)
                                {
                                    lnNumLinea = tolstRetFracc.Max(l => l._Linea);
                                }

                                tolstIngresos = tstLinCalculo.Where(lin => lin._Cuenta == tcCuenta && (lin._Haber != 0 || lin._Debe < 0) && lin._Linea > lnNumLinea).ToList();
                                if (tolstIngresos != null && tolstIngresos.Count > 0)
                                {
                                    lnImporte = llEsMultidivisa ? tolstIngresos.First()._HaberDiv : tolstIngresos.First()._Haber;
                                }
                                else
                                {
                                    // Second fallback: any worker-account line with a credit or a
                                    // negative debit, taking the first one's credit.
                                    tolstIngresos = tstLinCalculo.Where(lin => lin._Cuenta == tcCuenta && (lin._Haber != 0 || lin._Debe < 0)).ToList();
                                    if (tolstIngresos != null && tolstIngresos.Count > 0)
                                    {
                                        lnImporte = llEsMultidivisa ? tolstIngresos.First()._HaberDiv : tolstIngresos.First()._Haber;
                                    }
                                    else
                                    {
                                        // En el caso de que no haya la cuenta, mira en bancos
                                        tolstIngresos = tstLinCalculo.Where(lin => CONTABILIDAD._EsBanco(lin._Cuenta) && (lin._Haber != 0 || lin._Debe < 0)).ToList();
                                        // Last fallback: the first bank line with a credit or a
                                        // negative debit. If none exists, the computed gross stays
                                        // as the result.
                                        if (tolstIngresos != null && tolstIngresos.Count > 0)
                                        {
                                            lnImporte = llEsMultidivisa ? tolstIngresos.First()._HaberDiv : tolstIngresos.First()._Haber;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return lnImporte;
        }

        /// <summary>
        /// Adds up the offsetting amount for a line. Purchase-side lines count debit minus credit,
        /// and sale-side lines count credit minus debit. It tracks whether any contributing line is
        /// a real expense or income line and not only tax or exempt data. If none is, the amount
        /// comes from CalcularImporteContrapartidaOtros for a VAT or withholding line, or from
        /// tnImporte for a client/supplier/worker line.
        /// </summary>
        protected internal decimal _ImporteContrapartida(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo, decimal? tnImporte = null)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            // With no input VAT lines, output VAT lines count on the client side. With any input
            // VAT line, they count on the supplier side, as in a reverse-charge pair.
            int lnNumeroFacturasIVA = tstLinCalculo.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).Count();
            decimal lnImporteContrapartida = 0;

            bool llExisteInvertidaObservada = false;
            // A line is skipped when it is a client/supplier/worker account, unless it has exempt
            // VAT and is not the current line. It is also skipped when it is a VAT line of another
            // invoice (see DiferenteFacturaAsiento), or a withholding line whose invoice differs
            // from the current line's.
            foreach (IAsientosLinea loLin in tstLinCalculo)
            {
                // Se descarta la del cliente/proveedor para no duplicar el importe de la línea de IVA
                // (como esta ordenado por el tipo de cuenta y la cuenta del cliente es menor que IVA, ocasiona este problema)
                // únicamente se excluye si es normal (no es exento)
                if ((!(CONTABILIDAD._EsCliente(loLin._Cuenta) || CONTABILIDAD._EsProveedor(loLin._Cuenta) || CONTABILIDAD._EsTrabajador(loLin._Cuenta) ) || loLin._EsIvaExento && loLin._Linea != toLineaAsiento._Linea)
                    // Mismo caso en retención
                    && !(toLineaAsiento != null && toLineaAsiento._EsIva && loLin._EsIva && toLineaAsiento._DatosIva != null && 
                            ((loLin._TipoLinea == eTipoCuenta.IVASoportado || loLin._TipoLinea == eTipoCuenta.IVARepercutido) && this.DiferenteFacturaAsiento(toLineaAsiento, loLin)))
                    && !(toLineaAsiento != null && toLineaAsiento._EsRetencion && toLineaAsiento._DatosRetencion != null && (loLin._TipoLinea == eTipoCuenta.RetencionRepercutida || loLin._TipoLinea == eTipoCuenta.RetencionSoportada) && loLin._EsRetencion && loLin._DatosRetencion._Factura != toLineaAsiento._DatosRetencion._Factura)
                    )
                {
                    // These two flags mark tax and exempt-party lines. A contributing line outside
                    // them is what sets llExisteInvertidaObservada.
                    bool llEsCuentaProvOInvertida = loLin._TipoLinea == eTipoCuenta.IVASoportado || (loLin._TipoLinea == eTipoCuenta.IVARepercutido && lnNumeroFacturasIVA != 0) || loLin._TipoLinea == eTipoCuenta.RetencionRepercutida || (loLin._EsIvaExento && (CONTABILIDAD._EsProveedor(loLin._Cuenta) || CONTABILIDAD._EsTrabajador(loLin._Cuenta)));
                    bool llEsCuentaClienteOInvertida = (loLin._TipoLinea == eTipoCuenta.IVARepercutido && lnNumeroFacturasIVA == 0) || loLin._TipoLinea == eTipoCuenta.RetencionSoportada || (loLin._EsIvaExento && CONTABILIDAD._EsCliente(loLin._Cuenta));
                    if (CONTABILIDAD._EsDtoPPCompras(loLin._Cuenta) || CONTABILIDAD._EsPortesCompras(loLin._Cuenta) || CONTABILIDAD._EsDevolucionCompras(loLin._Cuenta) || CONTABILIDAD._EsRappelCompras(loLin._Cuenta)
                        || llEsCuentaProvOInvertida || loLin._TipoLinea == eTipoCuenta.RecargoSoportado || this._EsCompra(loLin._Cuenta) || this._EsSueldoSalarioRetencion(loLin._Cuenta) || this._OtroCuentasSueldosSalarios(loLin._Cuenta) || loLin._EsIvaExento && (CONTABILIDAD._EsProveedor(loLin._Cuenta) || CONTABILIDAD._EsTrabajador(loLin._Cuenta)))
                    {
                        // Purchase side: input VAT, output VAT when input VAT is present, output
                        // withholding, input surcharge, purchases, payroll, the 641/642/476
                        // prefixes and exempt supplier or worker lines.
                        lnImporteContrapartida = lnImporteContrapartida + (llEsMultidivisa ? loLin._DebeDiv - loLin._HaberDiv : loLin._Debe - loLin._Haber);
                        // Becomes true once any contributing line is not a tax or exempt-party
                        // line. Example: a list holding only VAT lines leaves it false and
                        // triggers the fallback below.
                        llExisteInvertidaObservada = llExisteInvertidaObservada || !llEsCuentaProvOInvertida;
                    }
                    else if (CONTABILIDAD._EsDtoPPVentas(loLin._Cuenta) || CONTABILIDAD._EsPortesVentas(loLin._Cuenta) || CONTABILIDAD._EsDevolucionVentas(loLin._Cuenta) || CONTABILIDAD._EsRappelVentas(loLin._Cuenta)
                            || llEsCuentaClienteOInvertida || loLin._TipoLinea == eTipoCuenta.RecargoRepercutido || this._EsVenta(loLin._Cuenta) || loLin._EsIvaExento && CONTABILIDAD._EsCliente(loLin._Cuenta))
                    {
                        // Sale side: sale adjustments, output VAT with no input VAT, input
                        // withholding, output surcharge, sales and exempt client lines.
                        lnImporteContrapartida = lnImporteContrapartida + (llEsMultidivisa ? loLin._HaberDiv - loLin._DebeDiv : loLin._Haber - loLin._Debe);
                        llExisteInvertidaObservada = llExisteInvertidaObservada || !llEsCuentaClienteOInvertida;
                    }
                }
            }

            if (!llExisteInvertidaObservada)
            {
                if (toLineaAsiento._EsIva || toLineaAsiento._EsRetencion)
                {
                    lnImporteContrapartida = this.CalcularImporteContrapartidaOtros(toLineaAsiento);
                }
                else if (tnImporte != null && (CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta) || CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta) || CONTABILIDAD._EsTrabajador(toLineaAsiento._Cuenta)))
                {
                    // Used only when a caller supplied a value and the current line is a
                    // client/supplier/worker account.
                    lnImporteContrapartida = System.Convert.ToDecimal(tnImporte);
                }
            }
            return lnImporteContrapartida;
        }
        #endregion

        #region --< METODOS PRIVADOS >--

        /// <summary>
        /// Works out the base for a new VAT or withholding line. A reverse-charge pair is tried
        /// first. Otherwise it adds the signed purchase and sale amounts, subtracts the bases
        /// already covered by VAT lines, and then removes exempt amounts. Example: purchases
        /// debited 500 and 300, with an input VAT line of base 500 already present, give 500 + 300
        /// - 500 = 300 for the new line.
        /// </summary>
        private void CalculoImporte(IAsientos toAsiento, IAsientosLinea toLineaAsiento, out decimal tnImporte, List<IAsientosLinea> tstLinCalculo)
        {
            tnImporte = 0.0m;
            // A null list leaves the amount at 0.
            if (tstLinCalculo == null) return;

            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            // Calculamos línea IVA
            // 1) Otras lineas
            int lnNumeroFacturasIVA = tstLinCalculo.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).Count();
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
                lnNumeroFacturasIVA = lnNumeroFacturasIVA + 1;

            // 2) Control Inversiones
            if (!this.ImporteLineaIVAISP(toAsiento, toLineaAsiento, ref tnImporte))
            {
                // Output VAT paired with an earlier input VAT whose type names this line's account
                // takes that input line's base directly and stops the loop.
                foreach (IAsientosLinea loLin in tstLinCalculo)
                {
                    // No incluyo la linea de cliente / proveedores ya que hay cuentas de 2 dígitos que siempre quedarian como proveedor.
                    if (loLin._TipoLinea == eTipoCuenta.IVASoportado && toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido && ((AsientosDatosIva)loLin._DatosIva)._oTipoIva._Cta_IVA_Rep == toLineaAsiento._Cuenta)
                    {
                        tnImporte = (llEsMultidivisa ? loLin._DatosIva._BimpoDiv : loLin._DatosIva._Bimpo);
                        break;
                    }
                    else if ((loLin._TipoLinea == eTipoCuenta.IVASoportado || (loLin._TipoLinea == eTipoCuenta.IVARepercutido && lnNumeroFacturasIVA == 0))) // en este caso ambas son cuentas IVA de compra o venta
                    {
                        // Da por hecho que es IVA exento o vacio  
                        tnImporte = tnImporte - (llEsMultidivisa ? loLin._DatosIva._BimpoDiv : loLin._DatosIva._Bimpo);
                    }
                    else
                    {
                        // Gastos
                        if (CONTABILIDAD._EsDtoPPCompras(loLin._Cuenta) || CONTABILIDAD._EsPortesCompras(loLin._Cuenta) || CONTABILIDAD._EsDevolucionCompras(loLin._Cuenta) || CONTABILIDAD._EsRappelCompras(loLin._Cuenta)
                            || this._EsCompra(loLin._Cuenta))
                        {
                            // Purchase-side accounts and their discount, freight, return and
                            // rebate subaccounts add debit minus credit.
                            tnImporte = tnImporte + (llEsMultidivisa ? loLin._DebeDiv - loLin._HaberDiv : loLin._Debe - loLin._Haber);
                        }
                        // Ingresos
                        else if (CONTABILIDAD._EsDtoPPVentas(loLin._Cuenta) || CONTABILIDAD._EsPortesVentas(loLin._Cuenta) || CONTABILIDAD._EsDevolucionVentas(loLin._Cuenta) || CONTABILIDAD._EsRappelVentas(loLin._Cuenta)
                            || this._EsVenta(loLin._Cuenta))
                        {
                            // Sale-side accounts and their subaccounts add credit minus debit.
                            tnImporte = tnImporte + (llEsMultidivisa ? loLin._HaberDiv - loLin._DebeDiv : loLin._Haber - loLin._Debe);
                        }
                    }
                }
                // Runs only after the normal sum, never after a reverse-charge match.
                this.RevisarIVANoSujeto(toAsiento, toLineaAsiento, ref tnImporte);
            }
        }

        /// <summary>
        /// Subtracts from tnImporte the amounts on exempt-VAT lines near the current line. Which
        /// exempt lines count depends on whether the invoice grouping isolates a single invoice
        /// with no client/supplier/worker line, and on whether the current line is itself such an
        /// account.
        /// </summary>
        private void RevisarIVANoSujeto(IAsientos toAsiento, IAsientosLinea toLineaAsiento, ref decimal tnImporte)
        {
            bool llCliProvTraAct;
            List<IAsientosLinea> tlstCuenComVen;

            // Includes the boundary line in the search, so exempt data stored on a client or
            // supplier line is taken into account.
            if (this._BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out tlstCuenComVen, false, true))
            {
                List<IAsientosLinea> tstLinIVAExento = null;

                // When the current line is a client/supplier/worker account, only exempt lines
                // whose exempt data names that same account are used below.
                llCliProvTraAct = this._EsClienteProveedor(toLineaAsiento._Cuenta);

                // Por si tiene distintas facturas.
                bool llEsUnaFra = this._ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false);
                // The single-invoice path is taken only when the grouping succeeded and the line's
                // group contains no client, supplier or worker account.
                if (llEsUnaFra)
                {
                    // Solo si solo corresponde con una cuenta
                    List<IAsientosLinea> loLin = this._lstLineasFra.Where(r => CONTABILIDAD._EsProveedor(r._Cuenta) || CONTABILIDAD._EsTrabajador(r._Cuenta) || CONTABILIDAD._EsCliente(r._Cuenta)).ToList();
                    if (loLin != null && loLin.Count > 0)
                        llEsUnaFra = false;
                    loLin = null;
                }
                if (llEsUnaFra)
                {
                    // An unbalanced group is still treated as balanced when the current line is
                    // not a client/supplier/worker account. It is also treated as balanced when it
                    // is one, its own amount is non-zero, and that amount differs from tnImporte.
                    bool llAsientoEquilibrado = this._lstLineasFra.Sum(l => l._Debe) == this._lstLineasFra.Sum(l => l._Haber);
                    if (!llAsientoEquilibrado)
                    {
                        decimal lnTotLin = Math.Abs(toLineaAsiento._Debe + toLineaAsiento._Haber);
                        llAsientoEquilibrado = !llCliProvTraAct || (llCliProvTraAct && tnImporte != lnTotLin && lnTotLin != 0);
                    }
                    if (llAsientoEquilibrado)
                    {
                        // Balanced case: every exempt line of the group, filtered by account when
                        // the current line is a client/supplier/worker account.
                        tstLinIVAExento = this._lstLineasFra.Where(l => l._EsIvaExento && (llCliProvTraAct ? toLineaAsiento._Cuenta == l._DatosIvaExento._Cuenta : true)).ToList<IAsientosLinea>();
                    }
                    else
                    {
                        // Unbalanced case: exempt lines from the search that includes the
                        // boundary, limited to those at or below the first line found by a search
                        // without the boundary. -1 means no limit.
                        int lnMinLin = -1;
                        List<IAsientosLinea> tlstCuenComVenCompleta;
                        if (this._BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out tlstCuenComVenCompleta, false, false))
                        {
                            lnMinLin = tlstCuenComVenCompleta.Min(lin => lin._Linea);
                        }
                        tstLinIVAExento = tlstCuenComVen.Where(l => l._EsIvaExento && (llCliProvTraAct ? toLineaAsiento._Cuenta == l._DatosIvaExento._Cuenta : true) && ((lnMinLin == -1) ? true : ((l._Linea >= lnMinLin)))).ToList<IAsientosLinea>();
                    }
                }
                else
                {
                    // Without a single-invoice group, exempt lines are used only when the current
                    // line is not a client/supplier/worker account. Otherwise nothing is
                    // subtracted.
                    if (!llCliProvTraAct)
                        tstLinIVAExento = tlstCuenComVen.Where(l => l._EsIvaExento).ToList<IAsientosLinea>();
                    else
                        tstLinIVAExento = null;
                }

                if (tstLinIVAExento != null && tstLinIVAExento.Count > 0)
                {
                    decimal lnImporteIVAExento = 0.0m;
                    decimal lnBase = 0.0m;
                    // Each exempt line contributes importe plus VAT plus surcharge. When that
                    // exceeds the line's own debit or credit, it contributes only VAT plus
                    // surcharge if withholding is on the base, and 0 otherwise. Example: importe
                    // 100, VAT 21 on a line debited 121 subtracts 121. On a line debited 106, it
                    // subtracts 21 when withholding is on the base, and 0 when it is not.
                    foreach (IAsientosLinea loLin in tstLinIVAExento)
                    {
                        //Solo importe exento 
                        lnBase = loLin._DatosIvaExento._Importe + loLin._DatosIvaExento._IVA + loLin._DatosIvaExento._Recargo;

                        // Si no está secuadrado el asiento suma el Importe
                        if ((loLin._Debe != 0 && lnBase > loLin._Debe) || (loLin._Haber != 0 && lnBase > loLin._Haber))
                        {
                            if (this.RetencionSobreBase((AsientosDatosIvaExento)loLin._DatosIvaExento))
                            {
                                lnBase = loLin._DatosIvaExento._IVA + loLin._DatosIvaExento._Recargo;
                            }
                            else
                                lnBase = 0.0m;
                        }

                        lnImporteIVAExento = lnImporteIVAExento + lnBase;
                    }
                    tnImporte = tnImporte - lnImporteIVAExento;
                }
                tstLinIVAExento = null;
            }
        }

        /// <summary>
        /// Type 2 reads the client's withholding mode and type 1 the supplier's. Any other type
        /// returns false.
        /// </summary>
        private bool RetencionSobreBase(AsientosDatosIvaExento toDatosIVAExento)
        {
            bool llSobreBase = false;
            if (toDatosIVAExento._Tipo == 2)
                llSobreBase = toDatosIVAExento._oCliente._RetencionBaseFactura == brinoria.cliente.Cliente.TipoRetencion.SobreBase;
            else if (toDatosIVAExento._Tipo == 1)
                llSobreBase = toDatosIVAExento._oProveedor._RetencionBaseFactura == brinoria.docscompra.Proveedor.TipoRetencion.SobreBase;
            return llSobreBase;
        }

        // Cuando es false, la línea es válida, distinta factura o lineas que no son tipo IVA y el asiento no esta cuadrado
        private bool DiferenteFacturaAsiento(IAsientosLinea toLineaAsiento, IAsientosLinea loLin)
        {
            // Returns true when the two VAT lines belong to different invoices. Same-type lines
            // compare invoice fields. An output VAT line's invoice is compared with the current
            // line's order number, and in every other case the other line's order number is
            // compared with the current line's invoice. Example: current input VAT with order 7
            // against output VAT with invoice " 7" compares "7" with "7", so the result is false.
            if (loLin._TipoLinea == toLineaAsiento._TipoLinea)
            {
                return loLin._DatosIva._Factura != toLineaAsiento._DatosIva._Factura;
            }
            else if (loLin._TipoLinea == eTipoCuenta.IVARepercutido)
            {
                return loLin._DatosIva._Factura.Trim() != Convert.ToString(toLineaAsiento._DatosIva._Orden).Trim();
            }
            return Convert.ToString(loLin._DatosIva._Orden).Trim() != toLineaAsiento._DatosIva._Factura.Trim();
        }

        /// <summary>
        /// Fallback offset for a VAT or withholding line that has no expense or income lines. For
        /// VAT, it sums related VAT lines of the same invoice and account, plus the line's own base
        /// and VAT. For withholding, it returns the base, reduced by the withholding amount in mode
        /// 2.
        /// </summary>
        private decimal CalcularImporteContrapartidaOtros(IAsientosLinea toLineaAsiento)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            decimal lnImporteContrapartida = 0;
            string lcFactura = string.Empty, lcCuenta = string.Empty;
            int lnOrden = 0;

            if (toLineaAsiento._EsIva)
            {
                lcCuenta = toLineaAsiento._DatosIva._Cuenta;
                lcFactura = toLineaAsiento._DatosIva._Factura;
                lnOrden = toLineaAsiento._DatosIva._Orden;

                List<IAsientosLinea> tlstLinIva;
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)// si es compra el IVA
                {
                    // For input VAT: other input VAT lines with the same invoice, account and
                    // order, plus output VAT lines whose invoice text equals this line's order
                    // number with the same account.
                    tlstLinIva = ((AsientosLinea)toLineaAsiento)._oAsiento._Lineas.Where(l =>
                                            l._Linea != toLineaAsiento._Linea && l._EsIva &&
                                            (l._TipoLinea == eTipoCuenta.IVASoportado ? (l._DatosIva._Factura == lcFactura && l._DatosIva._Cuenta == lcCuenta && l._DatosIva._Orden == lnOrden) : (l._DatosIva._Factura.Trim() == Convert.ToString(lnOrden) && l._DatosIva._Cuenta == lcCuenta))).ToList<IAsientosLinea>();
                }
                else
                {
                    // For output VAT: input VAT lines with the same account (and, when this
                    // invoice is numeric, an order equal to it), plus output VAT lines with the
                    // same invoice and account.
                    tlstLinIva = ((AsientosLinea)toLineaAsiento)._oAsiento._Lineas.Where(l =>
                                            l._Linea != toLineaAsiento._Linea && l._EsIva &&
                                            (l._TipoLinea == eTipoCuenta.IVASoportado ? (l._DatosIva._Cuenta == lcCuenta && (lcFactura.__IsNumeric() ? l._DatosIva._Orden == Convert.ToInt32(lcFactura) : true)) : (l._DatosIva._Factura.Trim() == lcFactura && l._DatosIva._Cuenta == lcCuenta))).ToList<IAsientosLinea>();
                }
                if (tlstLinIva != null)
                {
                    // A related line adds its base, except in a mixed input/output pair. It always
                    // adds VAT plus surcharge, made negative when the current line is output VAT
                    // and the other is input VAT. Example: output VAT base 1000, VAT 210 against
                    // input VAT base 1000, VAT 210 gives -210, and adding its own 1000 + 210 makes
                    // 1000.
                    lnImporteContrapartida = tlstLinIva.Sum(l => (((toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado || l._TipoLinea != eTipoCuenta.IVARepercutido) && (toLineaAsiento._TipoLinea != eTipoCuenta.IVARepercutido || l._TipoLinea != eTipoCuenta.IVASoportado)) ? (llEsMultidivisa ? l._DatosIva._BimpoDiv : l._DatosIva._Bimpo) : 0)
                                                    + (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido && l._TipoLinea == eTipoCuenta.IVASoportado ? -1 : 1) * (llEsMultidivisa ? l._DatosIva._IVADiv + l._DatosIva._RecargoDiv : l._DatosIva._IVA + l._DatosIva._Recargo));
                }
                lnImporteContrapartida = lnImporteContrapartida + (llEsMultidivisa ? toLineaAsiento._DatosIva._BimpoDiv + toLineaAsiento._DatosIva._IVADiv : toLineaAsiento._DatosIva._Bimpo + toLineaAsiento._DatosIva._IVA);
            }
            else if (toLineaAsiento._EsRetencion)
            {
                lnImporteContrapartida = llEsMultidivisa ? toLineaAsiento._DatosRetencion._BaseDiv : toLineaAsiento._DatosRetencion._Base;
                // Mode 2 takes the withholding off the base while keeping the base's sign.
                // Example: base 1000 with withholding 150 gives 850, and base -1000 gives -850.
                if (toLineaAsiento._DatosRetencion._ModoRetencion == 2)
                {
                    int llNegativo = lnImporteContrapartida < 0 ? -1 : 1;
                    lnImporteContrapartida = (Math.Abs(lnImporteContrapartida) - Math.Abs(llEsMultidivisa ? toLineaAsiento._DatosRetencion._RetencionDiv : toLineaAsiento._DatosRetencion._Retencion)) * llNegativo;
                }
            }
            return lnImporteContrapartida;
        }

        /// <summary>
        /// Handles reverse charge in purchase-invoice entries. If the line directly above by list
        /// position is input VAT whose type names this line's account as its output account, or the
        /// reverse, that line's base becomes the amount. It returns true so that CalculoImporte
        /// skips its normal sum.
        /// </summary>
        private bool ImporteLineaIVAISP(IAsientos toAsiento, IAsientosLinea toLineaAsiento, ref decimal tnImporte)
        {
            bool llEsIVAISP = false;
            // Mira si es ISP, que la cuenla no es IVA y que la cuentaletra pertenezca a IVA
            if (toAsiento != null && ((Asientos)toAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
                int lnLinea = toAsiento._Lineas.IndexOf(toLineaAsiento);
                // Position 0, or a line not found, has no line above it, so no reverse-charge pair
                // is possible.
                if (lnLinea > 0)
                {
                    AsientosLinea loLinActual = (AsientosLinea)toAsiento._Lineas[lnLinea - 1]; // Importe de la base imponible
                    if (loLinActual._EsIva)
                    {
                        if (loLinActual._TipoLinea == eTipoCuenta.IVASoportado && ((AsientosDatosIva)loLinActual._DatosIva)._oTipoIva._Cta_IVA_Rep == toLineaAsiento._Cuenta)
                        {
                            llEsIVAISP = true;
                            tnImporte = llEsMultidivisa ? loLinActual._DatosIva._BimpoDiv : loLinActual._DatosIva._Bimpo;
                        }
                        else if (loLinActual._TipoLinea == eTipoCuenta.IVARepercutido && ((AsientosDatosIva)loLinActual._DatosIva)._oTipoIva._Cta_IVA_Sop == toLineaAsiento._Cuenta)
                        {
                            llEsIVAISP = true;
                            tnImporte = llEsMultidivisa ? loLinActual._DatosIva._BimpoDiv : loLinActual._DatosIva._Bimpo;
                        }
                    }
                }
            }
            return llEsIVAISP;
        }

        /// <summary>
        /// Computes tax as percent / 100 × base. Example: 21% of 1000 gives 210. It lets
        /// _ImporteDebeHaber choose the side, which may make the tax positive, and writes the
        /// rounded value there. It then stores the base and the signed tax in the VAT data,
        /// choosing the field pair by the foreign-currency flag.
        /// </summary>
        private void AsignarImporteLinea(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnImporte, List<IAsientosLinea> tlstCuenComVen)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            decimal lnImporteIVA = (toLineaAsiento._DatosIva._PorcenIVA / 100) * tnImporte;
            // Keeps the tax with its original sign. The VAT data therefore holds the signed figure
            // even when the debit or credit gets the absolute value. Example: base -1000 gives
            // -210 in the data and 210 on the line.
            decimal llImporteIVA = lnImporteIVA;

            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
                toLineaAsiento._Definicion = _Definicion;

            System.String tcDebeHaber;
            this._ImporteDebeHaber(toLineaAsiento, tlstCuenComVen, out tcDebeHaber, ref lnImporteIVA);

            // An empty side from _ImporteDebeHaber leaves both debit and credit as they were.
            if (tcDebeHaber == "Debe")
            {
                if (llEsMultidivisa)
                    toLineaAsiento._DebeDiv = FUNCTIONS._Round(lnImporteIVA, toAsiento._oDivisa._Decimales);
                else
                    toLineaAsiento._Debe = FUNCTIONS._Round(lnImporteIVA, toAsiento._oDivisa._Decimales);
            }
            else if (tcDebeHaber == "Haber")
            {
                if (llEsMultidivisa)
                    toLineaAsiento._HaberDiv = FUNCTIONS._Round(lnImporteIVA, toAsiento._oDivisa._Decimales);
                else
                    toLineaAsiento._Haber = FUNCTIONS._Round(lnImporteIVA, toAsiento._oDivisa._Decimales);
            }

            if (llEsMultidivisa)
            {
                toLineaAsiento._DatosIva._Bimpo = tnImporte;
                toLineaAsiento._DatosIva._IVA = FUNCTIONS._Round(llImporteIVA, toAsiento._oDivisa._Decimales);
            }
            else
            {
                toLineaAsiento._DatosIva._BimpoDiv = tnImporte;
                toLineaAsiento._DatosIva._IVADiv = FUNCTIONS._Round(llImporteIVA, toAsiento._oDivisa._Decimales);
            }

            // Only input VAT lines not yet flagged are updated, from the line's own check on the
            // VAT type.
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado && !toLineaAsiento._DatosIva._Comunitari)
                toLineaAsiento._DatosIva._Comunitari = ((AsientosLinea)toLineaAsiento)._EsIVAEquivalente(toLineaAsiento._DatosIva._TipoIva);
        }

        /// <summary>
        /// Same steps as AsignarImporteLinea, using the withholding percentage and base. Example:
        /// 15% of 1000 gives 150.
        /// </summary>
        private void AsignarImporteLineaRetencion(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnImporte, List<IAsientosLinea> tlstCuenComVen)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            decimal lnImporteRetencion = (toLineaAsiento._DatosRetencion._PorcenRetencion / 100) * tnImporte; // Tengo que recuperar las retenciones
            decimal llImporteRetencion = lnImporteRetencion;

            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
                toLineaAsiento._Definicion = _Definicion;

            System.String tcDebeHaber;
            this._ImporteDebeHaber(toLineaAsiento, tlstCuenComVen, out tcDebeHaber, ref lnImporteRetencion);

            if (tcDebeHaber == "Debe")
            {
                if (llEsMultidivisa)
                    toLineaAsiento._DebeDiv = FUNCTIONS._Round(lnImporteRetencion, toAsiento._oDivisa._Decimales);
                else
                    toLineaAsiento._Debe = FUNCTIONS._Round(lnImporteRetencion, toAsiento._oDivisa._Decimales);
            }
            else if (tcDebeHaber == "Haber")
            {
                if (llEsMultidivisa)
                    toLineaAsiento._HaberDiv = FUNCTIONS._Round(lnImporteRetencion, toAsiento._oDivisa._Decimales);
                else
                    toLineaAsiento._Haber = FUNCTIONS._Round(lnImporteRetencion, toAsiento._oDivisa._Decimales);
            }
            if (llEsMultidivisa)
            {
                toLineaAsiento._DatosRetencion._Base = tnImporte;
                toLineaAsiento._DatosRetencion._Retencion = FUNCTIONS._Round(llImporteRetencion, toAsiento._oDivisa._Decimales);
            }
            else
            {
                toLineaAsiento._DatosRetencion._BaseDiv = tnImporte;
                toLineaAsiento._DatosRetencion._RetencionDiv = FUNCTIONS._Round(llImporteRetencion, toAsiento._oDivisa._Decimales);
            }
        }

        /// <summary>
        /// Used when the representative line carries its amount on the debit side. For VAT and
        /// surcharge lines, the normal purchase or sale case gives Debe, discounts/returns/rebates
        /// give Debe, and anything else gives Haber. Withholding lines mirror that with Haber and
        /// Debe. Client and supplier lines give Haber for their normal case and for discounts,
        /// otherwise Debe. A payroll line against a payroll representative gives Debe, and
        /// everything else Haber. Example: input VAT with a purchase debited 1000 gives Debe.
        /// </summary>
        private void AnalizarImporteDebe(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tolstCuenComVen, IAsientosLinea toLineaGastoIngreso, out string tcDebeHaber, ref decimal tnImporte, bool tlCtaDtoDevRap)
        {
            // Analizamos en que cuenta se tiene que meter
            // Abono en Gasto
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoSoportado || toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido
                || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoRepercutido) //Pares
            {
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoSoportado) // Es compra / Venta / dtos  portes / devolución / rappel
                {
                    if (this._EsCompra(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                        {
                            //Es el caso normal
                            tcDebeHaber = "Debe";
                            goto FinBuscaDebe;
                        }
                    }
                }
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoRepercutido) 
                {
                    if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                        {
                            //Es el caso normal
                            tcDebeHaber = "Debe";
                            goto FinBuscaDebe;
                        }
                    }
                }
                // Abono en Ingreso
                // Ingreso
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    // Gasto
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Debe"; /* Abono */
                }
                else tcDebeHaber = "Haber"; /* Cargo */
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida || toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
            {
                // Caso 1
                if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida) // Es compra 
                {
                    if (this._EsCompra(toLineaGastoIngreso._Cuenta) || this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                        {
                            tcDebeHaber = "Haber";
                            goto FinBuscaDebe;
                        }
                    }
                }
                if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada) // Es venta 
                {
                    if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                        {
                            tcDebeHaber = "Haber";
                            goto FinBuscaDebe;
                        }
                    }
                }

                // El resto de casos
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Haber"; /* Cargo */
                }
                else tcDebeHaber = "Debe"; /* Abono */
            }
            //Para las líneas de cliente / proveedor/ trabajador
            //Para las retenciones se abona en el proveedor y se carga en el cliente
            else if (CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta)) 
            {
                if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                {
                    if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                    {
                        // Es el caso normal
                        tcDebeHaber = "Haber";
                        goto FinBuscaDebe;
                    }
                }
                // Abono en Ingreso
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Haber"; /* Cargo */
                }
                else tcDebeHaber = "Debe"; /* Abono */
            }
            else if (CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta))
            {
                if (this._EsCompra(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                {
                    if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                    {
                        // Es el caso normal
                        tcDebeHaber = "Haber";
                        goto FinBuscaDebe;
                    }
                }
                // Abono en gasto
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Haber"; /* Cargo */
                }
                else tcDebeHaber = "Debe"; /* Abono */
            }
            else if (this._EsSueldoSalarioRetencion(toLineaAsiento._Cuenta) && this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta))
                tcDebeHaber = "Debe";
            else
                tcDebeHaber = "Haber";
        // Whatever side was chosen, a representative with a positive debit makes the amount
        // positive. This applies when it is a flagged discount/return/rebate line, or when it is
        // neither such a line nor a payroll line.
        FinBuscaDebe:

            // Importe

            if (toLineaGastoIngreso._Debe > 0 && (tlCtaDtoDevRap || (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                && !CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta)
                && !this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta))))
            {
                // Si tiene base negativa, pone el IVA positivo para recuadre
                tnImporte = Math.Abs(tnImporte);
            }
        }

        /// <summary>
        /// Mirror of AnalizarImporteDebe for a representative on the credit side, with the normal
        /// cases swapped. Example: output VAT with a sale credited 1000 gives Haber. The closing
        /// step makes the amount positive when the representative has a positive credit, under the
        /// same account conditions.
        /// </summary>
        private void AnalizarImporteHaber(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tolstCuenComVen, IAsientosLinea toLineaGastoIngreso, out string tcDebeHaber, ref decimal tnImporte, bool tlCtaDtoDevRap)
        {
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoSoportado || toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido
                || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoRepercutido) //Pares
            {
                // Abono en Gasto
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoRepercutido) // Es venta
                {
                    if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                        {
                            //Es el caso normal
                            tcDebeHaber = "Haber";
                            goto FinBuscaHaber;
                        }
                    }
                }
                //Ingreso
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoSoportado) // Es compra
                {
                    if (this._EsCompra(toLineaGastoIngreso._Cuenta) || this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                        {
                            //Es el caso normal
                            tcDebeHaber = "Haber";
                            goto FinBuscaHaber;
                        }
                    }
                }
                // El resto de los casos
                // Abono en Ingreso
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    // Abono en gasto
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Haber"; /* Abono */
                }
                else tcDebeHaber = "Debe"; /* Cargo */
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida || toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
            {
                if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
                {
                    // Caso 1

                    if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                        {
                            tcDebeHaber = "Debe";
                            goto FinBuscaHaber;
                        }
                    }
                }
                if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
                {
                    // Caso 2
                    if (this._EsCompra(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                    {
                        if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                        {
                            tcDebeHaber = "Debe";
                            goto FinBuscaHaber;
                        }
                    }
                }

                // El resto de casos
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Debe"; /* Cargo */
                }
                else tcDebeHaber = "Haber"; /* Abono */
            }
            // Para las líneas de cliente / proveedor
            else if (CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta))
            {
                if (this._EsVenta(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesVentas(toLineaGastoIngreso._Cuenta))
                {
                    if (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta))
                    {
                        // Es el caso normal
                        tcDebeHaber = "Debe";
                        goto FinBuscaHaber;
                    }
                }
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Debe"; /* Cargo */
                }
                else tcDebeHaber = "Haber"; /* Abono */
            }
            else if (CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta))
            {
                if (this._EsCompra(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsPortesCompras(toLineaGastoIngreso._Cuenta))
                {
                    if (!CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                    {
                        // Es el caso normal
                        tcDebeHaber = "Debe";
                        goto FinBuscaHaber;
                    }
                }
                if (CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                    || CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) || CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta))
                {
                    tcDebeHaber = "Debe"; /* Cargo */
                }
                else tcDebeHaber = "Haber"; /* Abono */
            }
            else if (this._EsSueldoSalarioRetencion(toLineaAsiento._Cuenta) && this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta))
                tcDebeHaber = "Haber";
            else
                tcDebeHaber = "Debe";
        // The amount is made positive under the same rules as in AnalizarImporteDebe, with the
        // representative's credit in place of its debit.
        FinBuscaHaber:

            // Importe

            if (toLineaGastoIngreso._Haber > 0 && (tlCtaDtoDevRap || (!CONTABILIDAD._EsDtoPPVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionVentas(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelVentas(toLineaGastoIngreso._Cuenta)
                && !CONTABILIDAD._EsDtoPPCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsDevolucionCompras(toLineaGastoIngreso._Cuenta) && !CONTABILIDAD._EsRappelCompras(toLineaGastoIngreso._Cuenta)
                && !this._EsSueldoSalarioRetencion(toLineaGastoIngreso._Cuenta))))
            {
                // Si tiene base negativa, pone el IVA positivo para recuadre
                tnImporte = Math.Abs(tnImporte);
            }
        }

        /// <summary>
        /// Chooses a side when the collected list has no expense or income line. toLineaOrigen is
        /// the list's last element, the line farthest up for lists built by
        /// _BuscarCuentaGastosIngresos. Callers reach this only with a non-empty list. The side
        /// depends on the origin's tax type and on whether its balance runs against its usual side.
        /// It returns false when no rule sets a side.
        /// </summary>
        private bool AnalizarImporteHaberOtros(IAsientosLinea toLineaAsiento, IAsientosLinea toLineaOrigen, out System.String tcDebeHaber, ref decimal tnImporte)
        {
            // Para las líneas de cliente / proveedor
            bool llEsUltimoImporteNegativo = false;
            bool llEsCliente = CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta);
            bool llEsProveedor = CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta);
            tcDebeHaber = "";

            if ((toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoRepercutido) || llEsCliente)
            {
                if (toLineaOrigen._TipoLinea == eTipoCuenta.IVARepercutido || toLineaOrigen._TipoLinea == eTipoCuenta.RecargoRepercutido)
                {
                    // The origin counts as negative when credit minus debit is below zero while
                    // its credit is not itself negative. Example: credit 0, debit 50 counts as
                    // negative, and the new line then goes to Debe unless it is a client line.
                    llEsUltimoImporteNegativo = (toLineaOrigen._Haber - toLineaOrigen._Debe < 0 && !(toLineaOrigen._Haber < 0));
                    if ((!llEsUltimoImporteNegativo && !llEsCliente) || (llEsUltimoImporteNegativo && llEsCliente))
                    {
                        //Es el caso normal
                        tcDebeHaber = "Haber";
                    }
                    else
                        tcDebeHaber = "Debe";
                    goto FinBuscaHaber;
                }
            }
            if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada || llEsCliente)
            {
                if (toLineaOrigen._TipoLinea == eTipoCuenta.IVARepercutido || toLineaOrigen._TipoLinea == eTipoCuenta.RecargoRepercutido)
                {
                    llEsUltimoImporteNegativo = (toLineaOrigen._Haber - toLineaOrigen._Debe < 0 && !(toLineaOrigen._Haber < 0));
                    if ((!llEsUltimoImporteNegativo && !llEsCliente) || (llEsUltimoImporteNegativo && llEsCliente))
                    {
                        //Es el caso normal
                        tcDebeHaber = "Debe";
                    }
                    else
                        tcDebeHaber = "Haber";
                    goto FinBuscaHaber;
                }
            }
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RecargoSoportado || llEsProveedor)
            {
                if (toLineaOrigen._TipoLinea == eTipoCuenta.IVASoportado || toLineaOrigen._TipoLinea == eTipoCuenta.RecargoSoportado)
                {
                    // For input-side origins, the same test uses debit minus credit, with the
                    // debit itself not negative.
                    llEsUltimoImporteNegativo = (toLineaOrigen._Debe - toLineaOrigen._Haber < 0 && !(toLineaOrigen._Debe < 0));
                    if ((!llEsUltimoImporteNegativo && !llEsProveedor) || (llEsUltimoImporteNegativo && llEsProveedor))
                    {
                        //Es el caso normal
                        tcDebeHaber = "Debe";
                    }
                    else
                        tcDebeHaber = "Haber";
                    goto FinBuscaHaber;
                }
            }
            if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida || llEsProveedor)
            {
                if (toLineaOrigen._TipoLinea == eTipoCuenta.IVASoportado || toLineaOrigen._TipoLinea == eTipoCuenta.RecargoSoportado)
                {
                    llEsUltimoImporteNegativo = (toLineaOrigen._Debe - toLineaOrigen._Haber < 0 && !(toLineaOrigen._Debe < 0));
                    if ((!llEsUltimoImporteNegativo && !llEsProveedor) || (llEsUltimoImporteNegativo && llEsProveedor))
                    {
                        //Es el caso normal
                        tcDebeHaber = "Haber";
                    }
                    else
                        tcDebeHaber = "Debe";
                    goto FinBuscaHaber;
                }
            }
            // Supplier lines whose origin is output VAT or output withholding go to Haber
            // normally, and to Debe when the origin is negative.
            if (llEsProveedor && toLineaOrigen._TipoLinea == eTipoCuenta.IVARepercutido
                    || llEsProveedor && toLineaOrigen._TipoLinea == eTipoCuenta.RetencionRepercutida)
            {
                llEsUltimoImporteNegativo = (toLineaOrigen._Haber - toLineaOrigen._Debe < 0 && !(toLineaOrigen._Haber < 0));
                if (!llEsUltimoImporteNegativo)
                {
                    //Es el caso normal
                    tcDebeHaber = "Haber";
                }
                else
                    tcDebeHaber = "Debe";
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido && toLineaOrigen._TipoLinea == eTipoCuenta.IVASoportado)
            {
                llEsUltimoImporteNegativo = (toLineaOrigen._Debe - toLineaOrigen._Haber < 0 && !(toLineaOrigen._Debe < 0));
                if (!llEsUltimoImporteNegativo)
                {
                    //Es el caso normal
                    tcDebeHaber = "Haber";
                }
                else
                    tcDebeHaber = "Debe";
            }
            else if (llEsCliente && toLineaOrigen._TipoLinea == eTipoCuenta.RetencionSoportada)
            {
                llEsUltimoImporteNegativo = (toLineaOrigen._Debe - toLineaOrigen._Haber < 0 && !(toLineaOrigen._Debe < 0));
                if (!llEsUltimoImporteNegativo)
                {// Es el caso normal
                    tcDebeHaber = "Debe";
                }
                else
                    tcDebeHaber = "Haber";
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido || toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
            {
                // Final fallbacks by the line's own type: output VAT or withholding goes to Haber.
                // Input VAT, or an origin of input withholding, goes to Debe.
                tcDebeHaber = "Haber";
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaOrigen._TipoLinea == eTipoCuenta.RetencionSoportada)
            {
                tcDebeHaber = "Debe";
            }
        // A negative origin makes the amount positive, whichever side was chosen.
        FinBuscaHaber:

            if (llEsUltimoImporteNegativo)
            {
                // Si tiene base negativa, pone el IVA positivo para recuadre
                tnImporte = Math.Abs(tnImporte);
            }
            return !string.IsNullOrWhiteSpace(tcDebeHaber);
        }

        /// <summary>
        /// Splits the entry into consecutive groups in _dicGruposAsientos, one per invoice. From
        /// the second line on, ValidarCuentaLinea decides whether the line may open a new group.
        /// The split happens only if the current group, with the old debit and credit used for the
        /// edited line when asked, is balanced at that point. The line that triggers a split goes
        /// into the new group. Example: a group with debit 121 and credit 121 splits, while one
        /// with debit 121 and credit 100 keeps the line.
        /// </summary>
        private void ObtenerAsiento(IAsientos toAsiento, IAsientosLinea toLineaAsiento, bool tlRevisarOldValueLinea)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            string lcCuenta = string.Empty;

            bool llEsComVen = false;
            bool llComVenAnt = false;
            bool llComVenAct = false;
            bool llEsCliProv = false;
            bool llCliProvAnt = false;
            bool llCliProvAct = false;

            int lnNumGrupo = 0;
            string lcFactAnt = string.Empty;
            string lcFactAct = string.Empty;
            
            int lnUltimoElemento = toAsiento._Lineas.Count - 1;

            bool llHayIvaRet = false;
            bool llHayCuenta = false;

            for (int i = 0; i <= lnUltimoElemento; i++)
            {
                lcCuenta = toAsiento._Lineas[i]._Cuenta;
                lcFactAct = toAsiento._Lineas[i]._Factura;

                llComVenAct = this._EsCompraVenta(lcCuenta);
                llCliProvAct = this._EsClienteProveedor(lcCuenta);
                // Both flags gather from the start of the current group, and a split resets them.
                // ValidarCuentaLinea uses them to allow some mode switches.
                llHayIvaRet = llHayIvaRet || toAsiento._Lineas[i]._EsIva || toAsiento._Lineas[i]._EsRetencion;
                llHayCuenta = (llHayCuenta || llComVenAct);

                // The ref mode flags can change inside ValidarCuentaLinea even when the balance
                // test then blocks the split.
                if (i != 0 && this.ValidarCuentaLinea(llCliProvAnt, llCliProvAct, llComVenAnt, llComVenAct, i == lnUltimoElemento, lcFactAct, lcFactAnt, ref llEsComVen, ref llEsCliProv, lcCuenta, llHayIvaRet, llHayCuenta))
                {
                    if (this._dicGruposAsientos[lnNumGrupo].Sum(l => tlRevisarOldValueLinea && l._Linea == toLineaAsiento._Linea ? this._nOldDebe : (llEsMultidivisa ? l._DebeDiv : l._Debe)) == this._dicGruposAsientos[lnNumGrupo].Sum(l => tlRevisarOldValueLinea && l._Linea == toLineaAsiento._Linea ? this._nOldHaber : (llEsMultidivisa ? l._HaberDiv : l._Haber)))
                    {
                        llHayIvaRet = false;
                        llHayCuenta = false;
                        lnNumGrupo = lnNumGrupo + 1;
                    }
                }
                else if (i == 0)
                {
                    // The first line sets the group's starting mode: purchase/sale, or
                    // client/supplier.
                    llEsComVen = llComVenAct;
                    llEsCliProv = llCliProvAct;
                }

                // Group 0 is created on the first line, and each new group number is created when
                // its first line arrives.
                if (!this._dicGruposAsientos.ContainsKey(lnNumGrupo))
                {
                    this._dicGruposAsientos.Add(lnNumGrupo, new List<IAsientosLinea>());
                }
                this._dicGruposAsientos[lnNumGrupo].Add(toAsiento._Lineas[i]);

                llComVenAnt = llComVenAct;
                llCliProvAnt = llCliProvAct;

                lcFactAnt = lcFactAct;
            }
        }

        /// <summary>
        /// Returns whether the line may open a new group, and may switch the ref mode flags between
        /// purchase/sale and client/supplier. tbCuentaGrupo is false for
        /// discount/freight/return/rebate accounts and the 641/642/476 prefixes, so those can never
        /// open a group through the first rule or the last.
        /// </summary>
        private bool ValidarCuentaLinea(bool tlCliProvAnt, bool tlCliProvAct, bool tlComVenAnt, bool tlComVenAct, bool tlEsUltReg, string tcFactAct, string tcFactAnt, ref bool tlEsComVen, ref bool tlEsCliProv, string tcCuenta, bool tlHayIvaRet, bool tlHayCuenta)
        { 
            eTipoCuenta leTipCta = CONTABILIDAD._Tipo_Cuenta(tcCuenta);

            // Algunas cuentas pasan siempre en un grupo aislado, esta variable refleja que al obtener 
            // el tipo de cuenta
            bool tbCuentaGrupo = !this._EsPortesDtoPPCompra(tcCuenta) && !this._EsPortesDtoPPVenta(tcCuenta) && !this._OtroCuentasSueldosSalarios(tcCuenta);

            bool lbNoCuentaIva = (leTipCta != eTipoCuenta.IVARepercutido && leTipCta != eTipoCuenta.IVASoportado);
            bool lbNoCuentaRecargo = (leTipCta != eTipoCuenta.RecargoRepercutido && leTipCta != eTipoCuenta.RecargoSoportado);
            bool lbNoCuentaRetencion = (leTipCta != eTipoCuenta.RetencionRepercutida && leTipCta != eTipoCuenta.RetencionSoportada);
            // True when the trimmed invoice fields of this line and the previous one differ, or
            // when both are blank.
            bool llEsMismaFactura = tcFactAct.Trim() != tcFactAnt.Trim() || (string.IsNullOrWhiteSpace(tcFactAct) && string.IsNullOrWhiteSpace(tcFactAnt));

            bool llPuedeAnadirGrupo = false;
            if (tlEsComVen)
            {
                // In purchase/sale mode, a group-eligible purchase/sale/payroll line opens a group
                // under the invoice rule above. Two client/supplier lines in a row, once VAT or
                // withholding has been seen, also open one and switch the mode to client/supplier.
                llPuedeAnadirGrupo = (tlComVenAct && tbCuentaGrupo && llEsMismaFactura);
                if (!llPuedeAnadirGrupo && tlCliProvAnt && tlCliProvAct && tlHayIvaRet)
                {
                    llPuedeAnadirGrupo = true;
                    tlEsComVen = false;
                    tlEsCliProv = true;
                }
            }
            if (!llPuedeAnadirGrupo && tlEsCliProv)
            {
                // In client/supplier mode, a client/supplier line opens a group under the same
                // invoice rule. A purchase/sale line after purchase/sale activity with VAT or
                // withholding seen also opens one and switches back.
                llPuedeAnadirGrupo = (tlCliProvAct && llEsMismaFactura);
                if (!llPuedeAnadirGrupo && (tlComVenAnt || tlHayCuenta) && tlComVenAct && tlHayIvaRet)
                {
                    llPuedeAnadirGrupo = true;
                    tlEsComVen = true;
                    tlEsCliProv = false;
                }
            }

            // General accounts are group-eligible and are not VAT, surcharge, withholding or
            // suplido.
            bool llEsCuentaLineasGenerales = (tbCuentaGrupo && lbNoCuentaIva && lbNoCuentaRecargo && lbNoCuentaRetencion && leTipCta != eTipoCuenta.Suplido);
            // Last rule: a general line with a blank invoice after a line with an invoice. It does
            // not apply when the line is the entry's last and is itself a purchase/sale or
            // client/supplier account.
            if (!llPuedeAnadirGrupo && (!tlEsUltReg || !(tlCliProvAct || tlComVenAct)) && llEsCuentaLineasGenerales && (tcFactAct.Trim() != tcFactAnt.Trim()) && string.IsNullOrWhiteSpace(tcFactAct) && !string.IsNullOrWhiteSpace(tcFactAnt))
            {
                if (!tlEsComVen || !tlCliProvAct || tlCliProvAnt)
                {
                    // When this test passes, the line opens a group and the mode follows the
                    // line's own type. When it does not, a group opens only if a main account was
                    // seen and the line is a client or supplier.
                    if (!(tlEsCliProv && !tlCliProvAnt && tlComVenAct))
                    {
                        llPuedeAnadirGrupo = true;
                        tlEsComVen = tlComVenAct;
                        tlEsCliProv = tlCliProvAct;
                        goto FinBusqueda;
                    }
                }
                if (tlHayCuenta && tlCliProvAct)
                {
                    llPuedeAnadirGrupo = true;
                }
            }
        FinBusqueda:
            return llPuedeAnadirGrupo;
        }

        /// <summary>
        /// With the old-value flag, every group must balance with the edited line's old debit and
        /// credit, all lines must be counted, and the group count must equal the invoice count. It
        /// stops at the first unbalanced group. Without the flag, only the group count is compared
        /// with the invoice count.
        /// </summary>
        private bool RevisarFacturasSeparadas(IAsientos toAsiento, IAsientosLinea toLineaAsiento, bool tlRevisarAsientos)
        {
            bool llEsMultidivisa;
            bool llRetorno = false;
            if (tlRevisarAsientos)
            {
                llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
                int lnContLineas = 0;
                foreach (KeyValuePair<int, List<IAsientosLinea>> loItem in this._dicGruposAsientos)
                {
                    llRetorno = loItem.Value.Sum(l => l._Linea == toLineaAsiento._Linea ? this._nOldDebe : (llEsMultidivisa ? l._DebeDiv : l._Debe)) == loItem.Value.Sum(l => l._Linea == toLineaAsiento._Linea ? this._nOldHaber : (llEsMultidivisa ? l._HaberDiv : l._Haber));

                    if (!llRetorno)
                        break;
                    lnContLineas = lnContLineas + loItem.Value.Count();
                }
                llRetorno = llRetorno && lnContLineas == toAsiento._Lineas.Count() && this._dicGruposAsientos.Count == toAsiento._Facturas.Count();
            }
            else
            {   // Solo revisa que el grupo de líneas sea solo una
                llRetorno = this._dicGruposAsientos.Count == toAsiento._Facturas.Count();
            }
            return llRetorno;
        }

        /// <summary>
        /// Returns the first group that holds a line with the same _Linea, or null when none does.
        /// </summary>
        private List<IAsientosLinea> BuscarListaPerteneceLinea(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            foreach (KeyValuePair<int, List<IAsientosLinea>> loItem in this._dicGruposAsientos)
            {
                IEnumerable<IAsientosLinea> tslDet = loItem.Value.Where(l => l._Linea == toLineaAsiento._Linea);
                if (tslDet != null && tslDet.Count() > 0)
                {
                    return loItem.Value;
                }
            }
            return null;
        }

        #endregion
    }
}
