using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Keeps default values for template variables and builds typed variable objects for them.
    /// Defaults are worked out lazily on the first call to ObtenerValorPorDefectoDe and kept until
    /// Init runs again.
    /// </summary>
    class AsientoPredefinidoGestorDeVariablesImpl : IAsientoPredefinidoGestorDeVariables, IAsientoPredefinidoOperacionesConVariables
    {
        private readonly AsientosPredefinidosGenerador generadorDePredefinidos;
        private bool claseInicializada;
        
        /// <summary>
        /// Read once when the instance is built, so a later change to the series setting is not
        /// seen by this instance.
        /// </summary>
        private readonly bool _trabajaConSeriesDeFactura = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// Starts at 1 and goes up each time an automatic number literal is handed out. Init resets
        /// it, so the first invoice entry gets NúmeroAutomático1.
        /// </summary>
        private int contadorAutomatico = 1;
        private Dictionary<string, string> dicValoresPorDefecto = new Dictionary<string, string>();
        /// <summary>
        /// Names of relation-column variables that already had defaults worked out.
        /// ObtenerValorPorDefectoDe compares it with the current names so a newly added invoice
        /// variable gets its default.
        /// </summary>
        private List<string> lisNombresVariablesFraInicializados = new List<string>();

        private enum TipoFiltroVariables
        {
            Todas,
            SoloCuentas,
            SoloVariables,
            SoloPropiedadCuenta,
            SoloPropiedadCtaAsignacion,
            SoloPropiedadRelacion,
            SoloDebeHaber
        };

        #region propiedades

        private AsientoPredefinidoGestorDeVariablesImpl()
        {

        }

        public AsientoPredefinidoGestorDeVariablesImpl(AsientosPredefinidosGenerador toGenerador)
        {
            this.generadorDePredefinidos = toGenerador;
        }

        /// <summary>
        /// Obtener todos los nombres de las variables: cuentas, tipo factura, referencia, etc. Que se aplica sobre las lineas del asiento predefinido
        /// </summary>
        /// <returns>Lsta de textos de las variables que se han detectado en el asiento predefinido</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesTodos()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.Todas);
        }

        /// <summary>
        /// Obtener los nombres de variables de cuenta en las columnas de cuenta del asiento predefinido
        /// </summary>
        /// <returns>Lista de textos de las variales con formato de cuenta</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesColumnaCuenta()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadCuenta);
        }

        /// <summary>
        /// Obtener los nombres de variables en la columna de datos relacionados con el asiento predefinido
        /// </summary>
        /// <returns>Lista de textos con la variables que aparecen en las difernetes columnas de datos de la contrapartida del asiento predefinido</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesColumnaRelacion()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadRelacion);
        }
        /// <summary>
        /// Obtener los nombres de variables en la columna de datos de cuenta de copia del asiento predefinido
        /// </summary>
        /// <returns> Lista de textos con las variables que aparecen en las lineas de cuenta de cuenta de copia del asiento predefinido</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesColumnaCuentaAsignacion()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadCtaAsignacion);
        }

        /// <summary>
        /// Obtener la lista de nombres de las variables usadas en las columnas de cuenta, cuenta de copia y asignación de del asiento predefinido
        /// </summary>
        public IEnumerable<string> _ObtenerNombresDeVariablesDeTipoCuenta()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloCuentas);
        }

        /// <summary>
        /// Obtener lista de variables que no son columna de cuentas, ni cuenta de copia, ni asignación en el asiento predefinido
        /// </summary>
        /// <returns>Lista de variables qye no est´an en propiedanes de cuentas definidas en el asiento predefinido</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesDeTipoVariable()
        {
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloVariables);
        }

        /// <summary>
        /// Obtener lista de nombre de variables usadas en cualquiera de las propiedades debe y haber del asiento predefinido
        /// </summary>
        /// <returns>Lista de variables que pueden ser usadas exclusivamente en las propiedades debe y haber de las lineas de contrapartida</returns>
        public IEnumerable<string> _ObtenerNombresDeVariablesDebeHaber()
        {
            // This uses the SoloDebeHaber filter, so only variables in the debit and credit
            // columns are returned.
            return obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloDebeHaber);
        }

        /// <summary>
        /// Es equivalente a _ObtenerNombresDeVariablesDeTipoCuenta pero devuelve una list de variables con nombres y los valores por defecto
        /// asignados
        /// </summary>
        /// <returns>Lista de objetos que representan a las variables de cuentas</returns>
        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoCuenta()
        {
            return obtenerVariablesFiltradasPor(TipoFiltroVariables.SoloCuentas);
        }

        /// <summary>
        /// Es equivalente a _ObtenerNombresDeVariablesDeTipoVariable pero devuelve la lista de variables con nombres y los valores por defecto
        /// asignados
        /// </summary>
        /// <returns>Lista de objetos que representan a las variables</returns>
        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoVariable()
        {
            return obtenerVariablesFiltradasPor(TipoFiltroVariables.SoloVariables);
        }

        /// <summary>
        /// Es equivalente a _ObtenerNombresDeVariablesColumnaRelacion pero devuelve la lista de variables de las relaciones 
        /// con nombres y los valores por defecto asignados
        /// </summary>
        /// <returns>Lis de variables de la columna de relaciones</returns>
        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaRelacion()
        {
            return obtenerVariablesFiltradasPor(TipoFiltroVariables.SoloPropiedadRelacion);
        }

        /// <summary>
        /// Es equivalente a _ObtenerNombresDeVariablesColumnaCuentaAsignacion pero devuelve la lista de variables de las 
        /// cuentas de cuenta de copia con nombres y los valores por defecto asignados
        /// </summary>
        /// <returns>Lista de variables de la columna de cuenta de copia</returns>
        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaCuentaAsignacion()
        {
            return obtenerVariablesFiltradasPor(TipoFiltroVariables.SoloPropiedadCtaAsignacion);
        }

        /// <summary>
        /// Devuelve la lista de variables de las propiedades debe y haber
        /// con nombres y los valores por defecto asignados
        /// </summary>
        /// <returns>Lista de variables que se pueden usar en la columna de tipo debe o haber</returns>
        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaDebeHaber()
        {
            return obtenerVariablesFiltradasPor(TipoFiltroVariables.SoloDebeHaber);
        }

        #endregion


        public void _EstablecerVariables(Dictionary<string, string> tdicValores)
        {
            foreach (AsientoPredefinido.LineaAsientoPredefinido linea in generadorDePredefinidos._LineasAsientoPredefinido)
            {
                linea._EstablecerVariables(tdicValores);
            }
        }

        public void _EstablecerVariablesDebeHaber(Dictionary<string, string> tdicValores)
        {
            foreach (AsientoPredefinido.LineaAsientoPredefinido linea in generadorDePredefinidos._LineasAsientoPredefinido)
            {
                linea._EstablecerVariablesDebeHaber(tdicValores);
            }
        }

        /// <summary>
        /// Establece los valores de las variables en las lineras del asiento predefinido actual
        /// </summary>
        /// <param name="tlisValores">Lista de varialbes con valores</param>
        public void _EstablecerVariables(IEnumerable<IAsientoPredefinidoVarible> tlisValores)
        {
            Dictionary<string, string> dicValores = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException if two variables share the same _Clave.
            tlisValores.ToList().ForEach(variable => dicValores.Add(variable._Clave, variable._Valor));
            this._EstablecerVariables(dicValores);
        }

        /// <summary>
        /// Resets all default state and rebuilds it. claseInicializada is set only at the end, so
        /// an exception leaves the class uninitialised and the next call tries again.
        /// </summary>
        private void Init()
        {
            this.claseInicializada = false;
            this.contadorAutomatico = 1;
            this.dicValoresPorDefecto.Clear();
            this.lisNombresVariablesFraInicializados.Clear();
            // Invoice defaults are only needed when some line has a variable in the relation
            // column.
            if (this._ObtenerNombresDeVariablesColumnaRelacion().Count() > 0)
            {
                this.inicilizarValoresFactura();
            }
            claseInicializada = true;
        }

        /// <summary>
        /// Handles each entry number separately, with its lines sorted by _Orden. This keeps the
        /// order in which automatic numbers are handed out stable from run to run.
        /// </summary>
        private void inicilizarValoresFactura()
        {
            List<int> lisNumerosDeAsiento = this.generadorDePredefinidos._LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();
            List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasOrdenadas = this.generadorDePredefinidos._LineasAsientoPredefinido.OrderBy(loEle => loEle._Asiento).ThenBy(loEle => loEle._Orden).ToList();

            foreach (int numeroDeAsiento in lisNumerosDeAsiento)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> loLineasDelAsiento = lisLineasOrdenadas.Where(lolinea => lolinea._Asiento == numeroDeAsiento).ToList();
                this.inicializarValoresFacturaPorAsientoDeLasLineas(loLineasDelAsiento);
            }
            // Records which relation variables have been handled, so
            // todasLasFacturasConValorDefecto can spot names added later.
            this.lisNombresVariablesFraInicializados = this._ObtenerNombresDeVariablesColumnaRelacion().ToList();
        }

        private void inicializarValoresFacturaPorAsientoDeLasLineas(List<AsientoPredefinido.LineaAsientoPredefinido> lineasDelAsiento)
        {
            if (lineasDelAsiento.Any() == true && this.contieneVariablesDeFactura(lineasDelAsiento))
            {
                List<string> loListaDeVariablesDelAsiento = this.obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadRelacion, lineasDelAsiento).ToList();
                // An automatic number or a required invoice value is only given when the entry has
                // exactly one relation variable. With several, each one only gets an empty
                // default, and only if it has none yet.
                if (loListaDeVariablesDelAsiento.Count() == 1)
                {
                    string sole = loListaDeVariablesDelAsiento.First();
                    if (this.generadorDePredefinidos._DebeContenerInformacionDeFactura(lineasDelAsiento) == true)
                    {
                        if (this.generadorDePredefinidos._ModoCompras(lineasDelAsiento) == true)
                        {
                            // For purchase invoices the automatic number depends on the
                            // wl_factucom setting. Without it, the default stays empty.
                            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factucom")) == true)
                            {
                                this.insertarValorDefectoFactura(sole, this.obtenerLiteralNumeradoFra());
                            }
                            else
                            {
                                this.insertarValorDefectoFactura(sole, "");
                            }
                        }
                        else
                        {
                            this.insertarValorDefectoFactura(sole, this.obtenerLiteralNumeradoFra());
                        }
                    }
                    else
                    {
                        // An entry that needs no invoice data must not overwrite a default set by
                        // another entry, so only a missing key is added.
                        this.insertarValorDefectoFacturaSiFalta(sole, "");
                    }
                }
                else
                {
                    loListaDeVariablesDelAsiento.ForEach(nombre => this.insertarValorDefectoFacturaSiFalta(nombre, ""));
                }
            }
        }

        private bool todasLasFacturasConValorDefecto()
        {
            return this._ObtenerNombresDeVariablesColumnaRelacion().ToList().All(loVar => this.lisNombresVariablesFraInicializados.Contains(loVar));
        }

        private string obtenerLiteralNumeradoFra()
        {
            // Example: with the counter at 2 this returns "<<NúmeroAutomático2>>" and leaves the
            // counter at 3. The invoice variables check this prefix so they do not pad or cut the
            // literal.
            string lcVariableAutonumerica = "<<" + "NúmeroAutomático" + this.contadorAutomatico + ">>";
            this.contadorAutomatico++;
            return lcVariableAutonumerica;
        }

        private void insertarValorDefectoFacturaSiFalta(string tcClave, string tcValor)
        {

            if (this.dicValoresPorDefecto.ContainsKey(tcClave) == false)
            {
                this.dicValoresPorDefecto.Add(tcClave, tcValor);
            }
        }

        /// <summary>
        /// Overwrites only an empty or whitespace default. A variable shared by several entries
        /// therefore keeps the first non-empty value, and the counter still goes up even when the
        /// new literal is thrown away.
        /// </summary>
        private void insertarValorDefectoFactura(string tcClave, string tcValor)
        {
            if (this.dicValoresPorDefecto.ContainsKey(tcClave) == true)
            {
                if (string.IsNullOrWhiteSpace(this.dicValoresPorDefecto[tcClave]) == true)
                {
                    this.dicValoresPorDefecto[tcClave] = tcValor;
                }
            }
            else
            {
                this.dicValoresPorDefecto.Add(tcClave, tcValor);
            }
        }

        private bool contieneVariablesDeFactura(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source)
        {
            return this.obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadRelacion, source).Count() > 0;
        }


        #region implementación de IAsientoPredefinidoGestorDeVariables
        public string ObtenerValorPorDefectoDe(string tcNombreVariable)
        {
            if (string.IsNullOrWhiteSpace(tcNombreVariable) == true)
            {
                return "";
            }
            // The first call builds every default. Later calls only rebuild the invoice defaults,
            // and only when new relation variables have appeared.
            if (claseInicializada == false)
            {
                Init();
            }
            else
            {
                if (this.todasLasFacturasConValorDefecto() == false)
                {
                    this.inicilizarValoresFactura();
                }
            }

            // Trailing spaces are removed before the lookup, so "Fra1  " finds the default stored
            // under "Fra1".
            tcNombreVariable = tcNombreVariable.TrimEnd();
            if (this.dicValoresPorDefecto.ContainsKey(tcNombreVariable) == true)
            {
                return this.dicValoresPorDefecto[tcNombreVariable];
            }
            else
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Obtener la lista de variables de un asiento predefinido por sus columnas, todas las variables, o filtrado por tipo con teTipoFiltrado
        /// </summary>
        /// <param name="teTipoFiltrado"> enum: Todas, SoloCuentas, SoloVariables, SoloPropiedadCuenta, SoloPropiedadCtaAsignacion, 
        /// SoloPropiedadRelacion, SoloDebeHaber</param>
        /// <param name="source"> Lista de linas del asienmto predefinido optional para filtrar usando un rango o subconjunto de l
        /// lineas del ausiento predefinido</param>
        /// <returns>Lista de textos que conforman los nombres de las variables sin duplicados</returns>
        private IEnumerable<string> obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables teTipoFiltrado, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            List<string> listaVariables = new List<string>();
            List<string> listaVariablesPorlinea = new List<string>();
            if (source == null)
            {
                source = this.generadorDePredefinidos._LineasAsientoPredefinido;
            }
            foreach (AsientoPredefinido.LineaAsientoPredefinido lineaPredefinida in source)
            {
                switch (teTipoFiltrado)
                {
                    case TipoFiltroVariables.SoloCuentas:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadesDeTipoCuenta();
                        break;
                    case TipoFiltroVariables.SoloVariables:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadesExceptoDeTipoCuenta();
                        break;
                    case TipoFiltroVariables.SoloPropiedadCuenta:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadCuenta();
                        break;
                    case TipoFiltroVariables.SoloPropiedadCtaAsignacion:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadCtaAsig();
                        break;
                    case TipoFiltroVariables.SoloPropiedadRelacion:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadRelacion();
                        break;
                    case TipoFiltroVariables.SoloDebeHaber:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariablesPropiedadesDebeHaber();
                        break;
                    case TipoFiltroVariables.Todas:
                    default:
                        listaVariablesPorlinea = lineaPredefinida._ObtenerVariables();
                        break;
                }
                listaVariables.AddRange(listaVariablesPorlinea);
            }

            // Duplicates are removed and the names sorted in ordinal-culture order. An empty
            // source gives an empty sequence.
            return listaVariables.Distinct().ToList().OrderBy(loEle=>loEle);
        }

        private IEnumerable<IAsientoPredefinidoVarible> obtenerVariablesFiltradasPor(TipoFiltroVariables teTipoFiltrado, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            List<IAsientoPredefinidoVarible> listaVariables = new List<IAsientoPredefinidoVarible>();
            if (source == null)
            {
                source = this.generadorDePredefinidos._LineasAsientoPredefinido;
            }
            IEnumerable<string> loListaDeVariables = this.obtenerNombresDeVariableFiltradasPor(teTipoFiltrado, source);
            if (loListaDeVariables.Any() == true)
            {
                // Variables that also appear in the relation column become typed invoice
                // variables. All the others become plain substitution variables.
                IEnumerable<string> conLineasDeFactu = this.obtenerNombresDeVariableFiltradasPor(TipoFiltroVariables.SoloPropiedadRelacion, source);
                if (conLineasDeFactu.Any() == true)
                {
                    List<string> variablesConFactu = loListaDeVariables.Intersect(conLineasDeFactu).ToList();
                    if (variablesConFactu.Any() == true)
                    {
                        variablesConFactu.ForEach(nombreDeVariable => listaVariables.Add(this.generarVariable(nombreDeVariable, source)));
                        loListaDeVariables = loListaDeVariables.Except(variablesConFactu).ToList();
                    }
                }

                foreach (string variable in loListaDeVariables)
                {
                    listaVariables.Add(new VariableDeSusticionEnAsientoPredefinido(variable));
                }
            }
            return listaVariables;
        }

        private IAsientoPredefinidoVarible generarVariable(string tcNombreVariable, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source)
        {
            IAsientoPredefinidoVarible loVariable = null;
            // Relation cells hold the variable name in square brackets. Example: "Fra" is searched
            // for as "[Fra]".
            string lcVariableAsignada = "[" + tcNombreVariable + "]";
            List<int> lisNumerosDeAsiento = source.Where(loLinea => loLinea._Relacion.Contains(lcVariableAsignada)).ToList().Select(lolinea => lolinea._Asiento).ToList();
            foreach (int numAsiento in lisNumerosDeAsiento)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> loListaDeLinAsiento = source.Where(lolinea => lolinea._Asiento == numAsiento).ToList();
                // Purchase, payroll, or a VAT-exempt line on a supplier account is checked first.
                // The first entry that matches decides the type, and purchase wins over sales.
                if (this.generadorDePredefinidos._EsFacturaCompra(loListaDeLinAsiento) == true || 
                    this.generadorDePredefinidos._EsFacturaNominas(loListaDeLinAsiento) == true ||
                    loListaDeLinAsiento.Any(l => l._IvaNoSujeto && CONTABILIDAD._EsProveedor(l._Cuenta)))
                {
                    loVariable = new VariableDeFacturaCompraEnAsientoPredefinido(tcNombreVariable,this.ObtenerValorPorDefectoDe(tcNombreVariable));
                    break;
                }
                else
                {
                    if (this.generadorDePredefinidos._EsFacturaVenta(loListaDeLinAsiento) == true || 
                            loListaDeLinAsiento.Any(l => l._IvaNoSujeto && CONTABILIDAD._EsCliente(l._Cuenta)))
                    {
                        // The series is passed on only when the company works with invoice series.
                        // Otherwise an empty series is sent.
                        string lcSerieFactura = this._trabajaConSeriesDeFactura ? this.generadorDePredefinidos._SerieFactura : "";
                        loVariable = new VariableDeFacturaVentaEnAsientoPredefinido(tcNombreVariable, this.ObtenerValorPorDefectoDe(tcNombreVariable),lcSerieFactura);
                        break;
                    }
                }

            }
            // If no entry is recognised as a purchase or a sale, a plain substitution variable is
            // used instead.
            if (loVariable == null)
            {
                Trace.WriteLineIf(Debugger.IsAttached, "Tipo de variable de factura no inicializado.");
                loVariable = new VariableDeSusticionEnAsientoPredefinido(tcNombreVariable);
            }
            return loVariable;
        }
    }
}
