/*
 * Manages a customer's recurring fee lines from the COMUNES CUOTAS table, together with the
 * billing months of each fee, which are kept in CUO_MES. Cuotas defines the grid columns, and each
 * optional column is added only when CUOTAS has it. Each Cuota holds one fee line and a list of
 * CuotasMeses. When the fee type changes, that list is rebuilt and every month's gap to the next
 * month is recomputed. On _Load the base class reads the fee lines, then each fee reloads its
 * months, and then the currency column is adjusted. On _Save the month rows are deleted and
 * reinserted before the base save runs, while the guardandoRegistro flag is set.
 */
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Divisas = brinoria.ewbase.Divisa;

namespace brinoria.cliente
{

    /// <summary>
    /// Keys come from Clave, and the rows are Cuota objects. The parent maintenance,
    /// _ewMantePrincipal, is cast to Cliente wherever the currency or mandates are needed, so this
    /// list only works under a Cliente.
    /// </summary>
    public class Cuotas : ewManteTRel<Cuotas.Cuota, Cuotas.Clave>
    {

        // ···
        // PUBLIC ZONE
        // ···

        // PROPIEDADES INTERNAS //
        internal Boolean _ReadOnly = false;

        // EVENTOS //
        public delegate void _Error_Validar_Cuota_Handler(string tcErrorMessage);
        /// <summary>
        /// Raised by Cuotas__Error_Validar_Valor, which forwards the base validation message to any
        /// subscriber and then refreshes the grid.
        /// </summary>
        public event _Error_Validar_Cuota_Handler _Error_Validar_Cuota;

        //HERENCIA E INTERFACES//
        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Cliente { get; set; }
            public ClaveTRel _Linea { get; set; }

            public Clave()
            {
                // Empresa and Cliente start empty and are marked _EsFiltro, while Linea is marked
                // _EsCampoLinea and starts at 0. The Cuotas(string) constructor fills in Empresa
                // from the global "wc_empresa" and Cliente from its argument.
                _Empresa = new ClaveTRel() { _EsFiltro = true, _Valor = "" };
                _Cliente = new ClaveTRel() { _EsFiltro = true, _Valor = "" };
                _Linea = new ClaveTRel() { _EsCampoLinea = true, _Valor = 0 };
            }
        }

        /// <summary>
        /// One fee line. The setters below validate or normalise the input and quietly keep the
        /// previous value when the input is rejected, so a caller cannot tell from the assignment
        /// alone whether it took effect.
        /// </summary>
        public class Cuota : ILinTRel
        {
            //VARIABLES GLOBALES//
            private string _cEmpresa = "";
            private string _cCliente = "";
            private int _nLinea;
            private string _cConcepto = "";
            private string _cNombreConcepto = "";
            private string _cDescripcion = "";
            private Decimal _nImporte;
            private Decimal _nImporteDiv;
            private DateTime? _dFechaIni;
            private DateTime? _dFechaFin;
            private int _nCopias;
            private string _cTipo = "";
            private int _nTipo;
            private Decimal _nRespuesta = 0.0M;
            private Decimal _nCoste = 0.0M;
            private string _cUsuario = "";
            private string _cBloqueo = "";
            private bool _lCsb19;
            private String _cMandato = "";

            private int _nMeses = 0;

            //////////////////////
            /// FK ///////////////
            //////////////////////
            public BindingList<CuotasMeses> _MensualidadesCuota = new BindingList<CuotasMeses>();

            //PARENTS //
            private Cuotas _oParent;
            /// <summary>
            /// Casts the parent's _ewMantePrincipal to Cliente on every access. It throws if
            /// _Parent has not been assigned or if the principal is not a Cliente, and _ImporteDiv
            /// and the mandate check both depend on it.
            /// </summary>
            internal Cliente _oCliente { get { return (Cliente)_oParent._ewMantePrincipal; } }

            //PROPIEDADES DE LA CLASE //
            public string _Empresa
            {
                get => _cEmpresa;
                set
                {
                    // _Exportar_Null is called only when the value really changes, so assigning
                    // the same key again has no side effect. _Cliente and _Linea follow the same
                    // pattern.
                    if (value != _cEmpresa)
                    {
                        _cEmpresa = value;
                        _oParent._Exportar_Null();
                    }
                }
            }

            public string _Cliente
            {
                get => _cCliente;
                set
                {
                    if (value != _cCliente)
                    {
                        _cCliente = value;
                        _oParent._Exportar_Null();
                    }
                }
            }

            public int _Linea
            {
                get => _nLinea;
                set
                {
                    if (value != _nLinea)
                    {
                        _nLinea = value;
                        _oParent._Exportar_Null();
                    }
                }
            }

            public string _Concepto
            {

                get => _cConcepto;
                set
                {
                    if (_cConcepto != value)
                    {
                        // A true result from CamposTRel_Validar_Valor counts as a rejection, and
                        // the code already held is restored. On false, the value becomes the text
                        // of the out parameter, so what gets stored is whatever the validator
                        // returns rather than the raw input.
                        if ((_oParent.CamposTRel_Validar_Valor("_Concepto", value, this, out object loError)))
                        {
                            value = _cConcepto;
                        }
                        else
                        {
                            value = loError.ToString();
                        }


                        //refrescar datos en form
                        _oParent._Refresh("_Concepto");
                    }

                    // This second comparison uses the value after validation, so a rejected input
                    // ends up changing nothing. An accepted code is pushed to every month row
                    // before _Exportar_Null is called.
                    if (_cConcepto != value)
                    {
                        _cConcepto = value;
                        ActualizarConceptoMensualidades(value);
                        _oParent._Exportar_Null();

                    }
                }
            }

            /// <summary>
            /// Copies the current _Concepto, which the setter has already updated, onto every month
            /// row, so that CUO_MES rows carry the fee's concept when they are inserted. The
            /// parameter itself is not read.
            /// </summary>
            private void ActualizarConceptoMensualidades(string value)
            {
                foreach (CuotasMeses loMensualidad in this._MensualidadesCuota)
                {
                    loMensualidad._Concepto = this._Concepto;
                }
            }


            /// <summary>
            /// Not validated here. In CrearEstructura this property is set as the target for the
            /// Nombre field that the concept lookup in CONCEP returns.
            /// </summary>
            public string _NombreConcepto
            {
                get => _cNombreConcepto;
                set
                {
                    if (_cNombreConcepto != value)
                    {
                        _cNombreConcepto = value;

                    }
                }
            }

            public string _Descripcion
            {
                get => _cDescripcion;
                set
                {
                    if (_cDescripcion != value)
                    {
                        _cDescripcion = value;

                    }
                }
            }

            /// <summary>
            /// Sets both amounts to the same figure with no conversion. Setting _Importe therefore
            /// overwrites any amount in the foreign currency.
            /// </summary>
            public Decimal _Importe
            {
                get => _nImporte;
                set
                {
                    _nImporte = value;
                    _nImporteDiv = value;
                }
            }

            /// <summary>
            /// The entered amount is in the customer's currency, and _Importe is derived from it.
            /// For example, with no customer currency, or with the company's currency, entering 100
            /// stores 100 in both.
            /// </summary>
            public Decimal _ImporteDiv
            {
                get => _nImporteDiv;
                set
                {
                    _nImporteDiv = value;
                    if (string.IsNullOrWhiteSpace(_oCliente._Moneda) || Divisas._EsDivisaEmpresa(_oCliente._Moneda))
                    {
                        _nImporte = _nImporteDiv;
                    }
                    else
                    {
                        // For a foreign currency, the amount is converted from the customer's
                        // currency into the global currency code, using the rate the customer has
                        // agreed for today's date. The stored _Importe therefore depends on the
                        // day the value is entered.
                        _nImporte = Divisas._Convertir_Importe_Moneda(_nImporteDiv, _oCliente._Moneda, EW_GLOBAL._Moneda._Codigo, _oCliente._CambioPactado(_oCliente._Moneda, DateTime.Today));
                    }

                }
            }

            public DateTime? _FechaIni
            {
                get => _dFechaIni;
                set
                {
                    // When the start date fails validation, it is replaced by the current end
                    // date. For example, with the end date on 10 Jan, entering 20 Jan (or clearing
                    // the start) leaves the start date at 10 Jan.
                    if (_dFechaIni != value)
                    {
                        if (!ValidarQueFechasSonCorrectas(value, _dFechaFin))
                        {
                            value = _dFechaFin;
                        }
                        this._dFechaIni = value;
                    }
                }
            }

            public DateTime? _FechaFin
            {
                get => _dFechaFin;
                set
                {
                    // Dates before 1 Jan 1900, such as DateTime.MinValue, are treated as having no
                    // end date before they are compared.
                    if (value != null && value < new DateTime(1900, 1, 1)) value = null;

                    if (_dFechaFin != value)
                    {
                        // An invalid end date keeps the previous end date. For example, with a
                        // start of 1 Mar, entering 1 Feb sets the principal's error message and
                        // leaves the end date as it was.
                        if (!ValidarQueFechasSonCorrectas(_dFechaIni, value))
                        {
                            value = _dFechaFin;
                        }
                        this._dFechaFin = value;
                    }
                }
            }

            /// <summary>
            /// Writes its error text to the principal's _Error_Message and returns false. Both
            /// dates null is valid, and so is a start date with no end date. An end date without a
            /// start date, or a start date later than the end date, is invalid. Equal dates pass,
            /// because only a Compare result above 0 fails.
            /// </summary>
            private bool ValidarQueFechasSonCorrectas(DateTime? tdFechaIni, DateTime? tdFechaFin)
            {

                // -- Validaciones de correcion de fechas --
                if (tdFechaIni == null && tdFechaFin == null) return true;

                if (tdFechaIni != null && tdFechaFin != null)
                {
                    if (DateTime.Compare((DateTime)tdFechaIni, (DateTime)tdFechaFin) > 0)
                    {
                        _oParent._ewMantePrincipal._Error_Message = "La fecha final no puede ser inferior a la inicial";
                        return false;
                    }
                }
                else if (tdFechaIni == null && tdFechaFin != null)
                {
                    this._oParent._ewMantePrincipal._Error_Message = "No se puede definir la fecha fin sin haber definido la inicial";
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Negative values are silently ignored and zero is accepted. The grid mask in
            /// CrearEstructura limits the input to the range 0 to 999.
            /// </summary>
            public int _Copias
            {
                get => _nCopias;
                set
                {
                    if (value >= 0)
                    {
                        _nCopias = value;
                    }
                }
            }

            /// <summary>
            /// Keeps the numeric _nTipo in step with the label: 1 Mensual, 2 Bimensual, 3
            /// Trimestral, 4 Semestral, 5 Otros. Any other text is stored as given and maps to 0.
            /// This setter does not touch the month list; _CambioDeTipoCuota rebuilds it.
            /// </summary>
            public string _TipoTexto
            {
                get => _cTipo;
                set
                {
                    int lnTipo = 0;
                    switch (value)
                    {
                        case "Mensual":
                        {
                            lnTipo = 1; break;
                        }
                        case "Bimensual":
                        {
                            lnTipo = 2; break;
                        }
                        case "Trimestral":
                        {
                            lnTipo = 3; break;
                        }
                        case "Semestral":
                        {
                            lnTipo = 4; break;
                        }
                        case "Otros":
                        {
                            lnTipo = 5; break;
                        }
                        default:
                        break;
                    }

                    _nTipo = lnTipo;
                    _cTipo = value;
                }
            }
            /// <summary>
            /// The reverse of _TipoTexto. A number outside 1 to 5 is kept, but the label becomes
            /// empty. Setting the value directly does not rebuild the months.
            /// </summary>
            public int _Tipo
            {
                get => _nTipo;
                set
                {

                    string lcTipo = "";
                    switch (value)
                    {
                        case 1:
                        {
                            lcTipo = "Mensual"; break;
                        }
                        case 2:
                        {
                            lcTipo = "Bimensual"; break;
                        }
                        case 3:
                        {
                            lcTipo = "Trimestral"; break;
                        }
                        case 4:
                        {
                            lcTipo = "Semestral"; break;
                        }
                        case 5:
                        {
                            lcTipo = "Otros"; break;
                        }
                        default:
                        break;
                    }

                    _cTipo = lcTipo;
                    _nTipo = value;
                }
            }

            public Boolean _Csb19
            {
                get => _lCsb19;
                set
                {
                    _lCsb19 = value;
                }
            }

            public Decimal _Respuesta
            {
                get => _nRespuesta;
                set
                {
                    _nRespuesta = value;
                }
            }

            public Decimal _Coste
            {
                get => _nCoste;
                set
                {
                    _nCoste = value;
                }
            }

            public int _Meses
            {
                get => _nMeses;
                set
                {
                    _nMeses = value;
                }
            }

            public string _Usuario
            {
                get => _cUsuario;
                set
                {
                    _cUsuario = value;
                }
            }

            public string _Bloqueo
            {
                get => _cBloqueo;
                set
                {
                    _cBloqueo = value;
                }
            }

            public String _Mandato
            {
                get => _cMandato;
                set
                {
                    // -- Validación defensiva --
                    if (!(string.IsNullOrWhiteSpace(value)) && !(ValidarMandatoCandidato(value)))
                    {
                        value = _cMandato;
                        return;
                    }
                    // --------------------------- 

                    _cMandato = value;
                }
            }

            /// <summary>
            /// Returns true without checking anything while the parent is loading, so mandates read
            /// from the database are never rejected. Otherwise it searches the customer's mandate
            /// list for an unprocessed entry whose trimmed code matches and whose end date is empty
            /// or not before today. If there is no such entry, it fails. A matching entry with
            /// _Linia of 0 or more must also pass CamposTRel_Validar_Valor, where true means
            /// failure.
            /// </summary>
            private bool ValidarMandatoCandidato(string value)
            {
                // Validacion: Si se esta cargando el objeto en grid, se ignora la validacion
                if (_oParent.IsLoading) return true;

                // Por defecto, se considera que es correcto su valor
                bool llIsCorrect = true;

                // Se toma como referencia el de la tabla de mandatos
                Cliente.MandatosCliente.MandatoCliente loMandatoActual = _oCliente._TRelMandatos._Items.Where(x => !x._Procesado
                                                                                                            && x._Mandato.Trim() == value.Trim()
                                                                                                            && (x._FechaFin == null || x._FechaFin >= DateTime.Today))
                                                                                                    .FirstOrDefault();

                // Si existe el mandato
                if (loMandatoActual == null)
                        llIsCorrect = false;
                else if (loMandatoActual._Linia >= 0)
                {
                    if (_oParent.CamposTRel_Validar_Valor("_Mandato", value, this)) llIsCorrect = false;
                }

                // Retorna resultado
                return llIsCorrect;
            }

            //GETTERS Y SETTERS //
            public object _Parent
            {
                // The setter casts to Cuotas, so any other type throws InvalidCastException.
                get => _oParent;
                set => _oParent = (Cuotas)value;
            }
            /////////////////
            ///CONSTRUCTOR///
            /////////////////
            public Cuota()
            {

            }
            /// <summary>
            /// A row counts as filled only when it has a non-blank concept. New rows start with two
            /// spaces (see Cuota_ManteGrid__DataSource_Row_New_Event), so they stay unfilled until
            /// a code is entered.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Concepto);
            }

            /// <summary>
            /// Checks that the month list fits the type. Mensual needs exactly 12 entries, and
            /// their values are not checked. Bimensual, Trimestral and Semestral need a fixed count
            /// with an even gap between months. Otros, 0 and any other value always pass.
            /// </summary>
            public bool PeriodicidadValida()
            {
                bool llOk = true;
                switch(this._Tipo)
                {
                    case 1:   // Mensual
                        llOk = this._MensualidadesCuota != null && this._MensualidadesCuota.Count == 12;
                        break;
                    case 2: // BiMensual
                        llOk = ValidarDistanciaMeses(6, 2);
                        break;
                    case 3: // Trimestral
                        llOk = ValidarDistanciaMeses(4,3);
                        break;
                    case 4: // Semestral
                        llOk = ValidarDistanciaMeses(2,6);
                        break;
                    case 5: // Otros
                        break;

                }

                return llOk;
            }

            /// <summary>
            /// Sorts the months and requires exactly numMeses entries, each distanciaCuotas after
            /// the one before, starting from the lowest. For example, Bimensual (6, 2) accepts
            /// {2,4,6,8,10,12} but rejects {1,3,5,7,9,12} at 12, and Trimestral accepts {2,5,8,11}.
            /// The earlier count check keeps First() from running on an empty list.
            /// </summary>
            private bool ValidarDistanciaMeses(int numMeses, int distanciaCuotas)
            { 
                bool llOk = false;

                if(this._MensualidadesCuota != null && this._MensualidadesCuota.Count == numMeses)
                {

                    llOk = true;
                    List<int> mensualidadesOrdenadas = this._MensualidadesCuota.OrderBy(m => m._Mes).Select(mc => mc._Mes).ToList();
                    int previousMonth = mensualidadesOrdenadas.First();
                    for (int index = 1; index < numMeses; index++)
                    {
                        previousMonth += distanciaCuotas;
                        llOk  = llOk && mensualidadesOrdenadas[index] == previousMonth;

                    }
                }

                return llOk;
            }

            /// <summary>
            /// Logica encargada de tratar los meses modificados
            /// </summary>
          
            public bool _CambioDeTipoCuota(int tnNuevoTipo)
            {
                // Does nothing and returns false when the type is unchanged or the parent Cuotas
                // is read-only. Otherwise it replaces the months with a default pattern that
                // starts in January, then sets _Tipo, which also updates the label, and returns
                // true.
                if (this._Tipo != tnNuevoTipo && !((Cuotas)this._Parent)._ReadOnly)
                {
                    switch (tnNuevoTipo)
                    {
                        case 1:     // Mensual
                            // For example, Trimestral produces 1, 4, 7 and 10, each with _MesAnt
                            // 3. October wraps to January, which gives 12 - 10 + 1 = 3.
                            this.TratamientoInicial(new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
                            break;
                        case 2:  // Bimensual
                            this.TratamientoInicial(new List<int> { 1, 3, 5, 7, 9, 11});
                            break;
                        case 3: // Trimestral
                            this.TratamientoInicial(new List<int> { 1, 4, 7, 10 });
                            break;
                        case 4: // Semestral
                            this.TratamientoInicial(new List<int> { 1, 7});
                            break;
                        case 0:
                        case 5:  //Otros
                        default:
                            // Otros, 0 and any unknown type clear the months, leaving the user to
                            // pick them freely.
                            this.TratamientoInicial(new List<int>());
                            break;
                    }

                    this._Tipo = tnNuevoTipo;
                    return true;
                }
                return false;
            }

            public bool _CambioDeTipoCuota(String tcNuevoTipo)
            {
                // Same as the numeric overload, but keyed by label. "Otros" and unrecognised text
                // clear the months, and an unrecognised label then sets _Tipo to 0 through
                // _TipoTexto.
                if(this._TipoTexto != tcNuevoTipo && !((Cuotas)this._Parent)._ReadOnly)
                {
                    switch (tcNuevoTipo)
                    {
                        case "Mensual":     // Mensual
                            this.TratamientoInicial(new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
                            break;
                        case "Bimensual":  // Bimensual
                            this.TratamientoInicial(new List<int> { 1, 3, 5, 7, 9, 11});
                            break;
                        case "Trimestral": // Trimestral
                            this.TratamientoInicial(new List<int> { 1, 4, 7, 10 });
                            break;
                        case "Semestral": // Semestral
                            this.TratamientoInicial(new List<int> { 1, 7});
                            break;
                        case "Otros":  //Otros
                        default:
                            this.TratamientoInicial(new List<int>());
                            break;
                    }

                    this._TipoTexto = tcNuevoTipo;
                    return true;
                }
                return false;
            }

            public void _Load(bool tlForzado = false )
            {
                tlForzado = tlForzado || ((Cuotas)this._Parent).guardandoRegistro;

                DataTable ldtbCachetees = new DataTable();

                // Reads every CUO_MES row for this fee's empresa, cliente and linea. The string
                // keys go through DB.SQLString, and the integer line number is inserted directly.
                DB.SQLExec($" SELECT * FROM {DB.SQLDatabase("COMUNES", "CUO_MES")} WHERE EMPRESA = {DB.SQLString(this._Empresa)} AND CLIENTE = {DB.SQLString(this._Cliente)} AND LINEA = {this._Linea} ", ref ldtbCachetees);

                // The months are replaced rather than appended, so loading again does not create
                // duplicates. Rows read from the table keep their stored MES_ANT; it is not
                // recomputed.
                this._MensualidadesCuota.Clear();

                foreach (DataRow ldrFila in ldtbCachetees.Rows)
                {
                    CuotasMeses loCuotaMes = new CuotasMeses(ldrFila);
                    this._MensualidadesCuota.Add(loCuotaMes);
                }

            }

            /// <summary>
            /// Removes all existing months and then adds the new ones, one at a time. Every add or
            /// remove recomputes _MesAnt for the whole list, so the final gaps reflect the complete
            /// new set.
            /// </summary>
            private void TratamientoInicial(List<int> tlisNuevosMeses)
            {


                // Eliminamos los meses que actualmente existan
                foreach (int mesAQuitar in this._MensualidadesCuota.Select(loEle => loEle._Mes).ToList())
                {
                    this._RemoveMensualidad(mesAQuitar);
                }

                foreach(int mesAAdd in tlisNuevosMeses)
                {
                    this._AddMensualidad(mesAAdd);
                }


            }

            internal bool _DeleteMensualidades()
            {
                // Deletes every CUO_MES row for this fee and returns the result of DB.SQLExec. The
                // in-memory list is left untouched.
                return DB.SQLExec($"DELETE FROM {DB.SQLDatabase("COMUNES", "CUO_MES")} WHERE EMPRESA = {DB.SQLString(this._Empresa)} AND CLIENTE = {DB.SQLString(this._Cliente)} AND LINEA = {this._Linea} ");
            }

            public void _AddMensualidad(int tnMes)
            {
                // The new month copies empresa, cliente, linea and concepto from this fee.
                // Duplicate month numbers are not prevented, and all gaps are recomputed
                // afterwards.
                this._MensualidadesCuota.Add(new CuotasMeses(this, tnMes));
                ActualizarMesAnt(this._MensualidadesCuota);
            }

            public void _RemoveMensualidad(int tnMes)
            {
                // Only the first month with that number is removed. A month that is not present is
                // ignored, and no recompute happens.
                CuotasMeses loMensualidad = this._MensualidadesCuota.Where(loEle => loEle._Mes == tnMes).FirstOrDefault();

                if (loMensualidad != null)
                {
                    this._MensualidadesCuota.Remove(loMensualidad);
                    ActualizarMesAnt(this._MensualidadesCuota);
                }
            }

            /// <summary>
            /// Recomputes _MesAnt for every month against the same list. A null list is ignored,
            /// and an empty list does nothing.
            /// </summary>
            private void ActualizarMesAnt(IEnumerable<CuotasMeses> toMensualidades)
            {
                if (toMensualidades == null) return;

                foreach (CuotasMeses loMensualidad in toMensualidades)
                {
                    ActualizarMesAntItem(loMensualidad, toMensualidades);

                }
            }

            /// <summary>
            /// Sets _MesAnt to the number of months until the next month in the set, wrapping past
            /// December. For {1,7}: month 1 gets 7 - 1 = 6, and month 7 has no later month, so it
            /// wraps to 1 and gets 12 - 7 + 1 = 6.
            /// </summary>
            private void ActualizarMesAntItem(CuotasMeses toMensualidad, IEnumerable<CuotasMeses> toMensualidades)
            {
                List<CuotasMeses> mensualidadesOrdenadas = toMensualidades.OrderBy(loEle => loEle._Mes).ToList();
               
                CuotasMeses expectedNextMonth = mensualidadesOrdenadas.Where(loEle => loEle._Mes > toMensualidad._Mes).Select(loEle => loEle).FirstOrDefault();

                if (expectedNextMonth == null)  // En el caso de que el ultimo mes del año sea el que paguemos, el siguiente sera el primero
                {
                    expectedNextMonth = mensualidadesOrdenadas.Select(loEle => loEle).FirstOrDefault();
                }


                // With a single month, the wrap finds the month itself, so neither branch adds 12
                // and _MesAnt comes out as 0.
                if (expectedNextMonth._Mes < toMensualidad._Mes)
                {
                    toMensualidad._MesAnt = 12 - toMensualidad._Mes + expectedNextMonth._Mes;
                }
                else
                {
                    toMensualidad._MesAnt = expectedNextMonth._Mes - toMensualidad._Mes;
                }


            }

        }

        /// <summary>
        /// One billing month of a fee, stored as one CUO_MES row keyed by empresa, cliente, linea
        /// and month. MES_ANT holds the gap to the next billed month.
        /// </summary>
        public class CuotasMeses
        {
           

            //VARIABLES GLOBALES
            private string _cEmpresa;
            private string _cCliente;
            private string _cConcepto;
            private int _nMes;
            private int _nMesAnt;
            private int _nLinea;


            //GETTERS Y SETTERS 
            public string _Empresa
            {
                get => _cEmpresa;
                set
                {
                    _cEmpresa = value;
                }
            }

            public string _Cliente
            {
                get => _cCliente;
                set
                {
                    _cCliente = value;
                }
            }

            public string _Concepto
            {
                get => _cConcepto;
                set
                {
                    _cConcepto = value;
                }
            }

            public int _Mes
            {
                get => _nMes;
                set
                {
                    _nMes = value;
                }
            }

            public int _MesAnt
            {
                get => _nMesAnt;
                set
                {
                    _nMesAnt = value;
                }
            }

            public int _Linea { 
                get => _nLinea; 
                set 
                { 
                    _nLinea = value;
                }
            }


            //CONSTRUCTORES
            private CuotasMeses()
            {

            }
            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, but Convert.ToInt32 throws on
            /// DBNull. So LINEA, MES and MES_ANT must not be null in the table.
            /// </summary>
            public CuotasMeses(DataRow tdrItem)
            {
                _cEmpresa = Convert.ToString(tdrItem["EMPRESA"]);
                _cCliente = Convert.ToString(tdrItem["CLIENTE"]);
                _cConcepto = Convert.ToString(tdrItem["CONCEPTO"]);
                _nLinea = Convert.ToInt32(tdrItem["LINEA"]);
                _nMes = Convert.ToInt32(tdrItem["MES"]);
                _nMesAnt = Convert.ToInt32(tdrItem["MES_ANT"]);
            }

           /// <summary>
           /// Leaves month, _MesAnt and concept unset: 0, 0 and null.
           /// </summary>
           public CuotasMeses(string tcEmpresa, string tcCliente, int tnLinea)
            {
                _cEmpresa = tcEmpresa;
                _cCliente = tcCliente;
                _nLinea = tnLinea;
            }
       
            /// <summary>
            /// _MesAnt stays 0 until ActualizarMesAnt runs, and Cuota._AddMensualidad always calls
            /// it straight after this constructor.
            /// </summary>
            public CuotasMeses(Cuotas.Cuota toCuota, int tnMes)
            {
                _cEmpresa = toCuota._Empresa;
                _cCliente = toCuota._Cliente;
                _nLinea = toCuota._Linea;
                _cConcepto = toCuota._Concepto;
                _nMes = tnMes;
            }

            //MÉTODOS

            public bool _Delete()
            {
                // Deletes only the row for this one month. Cuota._DeleteMensualidades removes all
                // months of a fee.
                return DB.SQLExec($"DELETE FROM {DB.SQLDatabase("COMUNES", "CUO_MES")} WHERE EMPRESA = {DB.SQLString(this._Empresa)} AND CLIENTE = {DB.SQLString(this._Cliente)} AND LINEA = {this._Linea} AND MES = {this._Mes} ");
            }

            public bool _Insert()
            {
                // Null strings are written as empty strings, and LINEA is written as its absolute
                // value, so a line of -3 is stored as 3.
                return DB.SQLExec($"INSERT INTO {DB.SQLDatabase("COMUNES", "CUO_MES")} (EMPRESA, CLIENTE, CONCEPTO, MES, MES_ANT, LINEA) VALUES ({DB.SQLString(this._Empresa ?? "")}, {DB.SQLString(this._Cliente ?? "")}, {DB.SQLString(this._Concepto ?? "")},{this._Mes}, {this._MesAnt}, {System.Math.Abs(this._Linea)}) ");
            }

            public bool _Save()
            {
                // Works as an upsert by deleting and then inserting. Because && short-circuits,
                // the insert runs only when the delete call returns true.
                return this._Delete() && this._Insert();
            }

            ////------------
            ///Clonar///
            public CuotasMeses _Clonar()
            {
                // Uses the private parameterless constructor and copies all six fields through
                // their property setters into a new, independent instance.
                return new CuotasMeses()
                {
                    _Empresa = this._Empresa,
                    _Cliente = this._Cliente,
                    _Concepto = this._Concepto,
                    _Mes = this._Mes,
                    _MesAnt = this._MesAnt,
                    _Linea = this._Linea
                };
            }
        }


        // ···
        // PRIVATE ZONE
        // ···

        public void ReconfigurarDivisaGidCuotas(String tcDivisa)
        {
            // Does nothing until the grid exists. The header becomes "Importe (symbol)", or just
            // "Importe" once the trailing space is trimmed when there is no symbol.
            if (this._ManteGrid != null)
            {
                if (this._ManteGrid._Grid.Columns.Contains("_ImporteDiv")) this._ManteGrid._Grid.Columns["_ImporteDiv"].HeaderText = ("Importe "+this._ObtenerSimboloDivisa()).TrimEnd();

                if (this._ManteGrid._Grid.Columns.Contains("_Csb19"))
                {
                    // With a currency other than the company's, every fee flagged _Csb19 is
                    // cleared, and the Remesa column is editable only for the company's currency.
                    bool llEsDivisaEmpresa = Divisas._EsDivisaEmpresa(tcDivisa);

                    if (!llEsDivisaEmpresa)
                    {

                        var llfFilasRemesaActiva = this._Items.Where(loEle => loEle._Csb19);

                        if (llfFilasRemesaActiva.Any())
                        {
                            llfFilasRemesaActiva.ToList().ForEach(loEle => loEle._Csb19 = false);
                        }
                    }

                    if (this._ManteGrid._ManteTRel._ListDefCampos.ContainsKey("_Csb19"))
                        ((ewCampoTRel)this._ManteGrid._ManteTRel._ListDefCampos["_Csb19"])._Editable = llEsDivisaEmpresa;
                }
            }
        }

        /// <summary>
        /// Checks each fee in order and stops at the first invalid one, returning false with a
        /// message that asks the user to fix the months or switch to 'Otros'. An empty list returns
        /// true with an empty message.
        /// </summary>
        public Boolean PeriodicidadesCorrectas(out String MensajeError)
        {
            bool llOk = true;
            MensajeError = String.Empty;
            foreach(Cuota loCuota in this._Items)
            {
                llOk = llOk && loCuota.PeriodicidadValida();
                if(!llOk) break;
            }
            if(!llOk) MensajeError = "La periodicidad indicada para las cuotas no coincide con los meses seleccionados. " +
                                     Environment.NewLine + Environment.NewLine + 
                                     "Ajuste los meses seleccionados para cumplir la periodicidad o bien utilice la periodicidad libre 'Otros'."; 

            return llOk;
        }
        /// <summary>
        /// Called from both constructors. It sets the table, the validation hook and every grid
        /// column before any load takes place.
        /// </summary>
        private void CrearEstructura()
        {
            //EVENTOS DE VALIDACION AÑADIDOS//
            _Error_Validar_Valor += new _Error_Validar_Valor_Handler(this.Cuotas__Error_Validar_Valor);

            //BASE DE DATOS Y TABLA DE TRABAJO_ +//
            _DataBase = "COMUNES";
            _Tabla = "CUOTAS";
            _Condicion = "";
            _Titulo_Browser = "Buscar cuotas";

            //FLAGS DE PROPIEDADES//
            var llVisible_x = false;
            // These three flags are passed to the hidden key columns Empresa and Cliente. Linea
            // gets its own literal values.
            var llUpdatable_x = false;
            var llEditable_x = true;

            // Nombres para los encabezados del Grid //
            const string lcConcepto = "Código";
            const string lcNombreConcepto = "Concepto";

            //DECLARACION DE PROPIEDADES Y CAMPOS TRel//
            base._AddCampoTRel("_Empresa", "Empresa", llVisible_x, llEditable_x, llUpdatable_x, "", gridColumnsTypes.Texto, null);
            base._AddCampoTRel("_Cliente", "Cliente", llVisible_x, llEditable_x, llUpdatable_x, "", gridColumnsTypes.Texto, null);
            base._AddCampoTRel("_Linea", "Linea", false, true, false, "", gridColumnsTypes.Texto, null);

            // The concept code is checked against COMUNES CONCEP by Codigo, and its Nombre is
            // copied into _NombreConcepto. _Validar_Asignar_Cargando is set so the lookup also
            // applies while loading, '0' is the padding character, and duplicates are allowed so
            // several lines can share one concept.
            ewCampoTRel loCampoConcepto = base._AddCampoTRel("_Concepto", "Concepto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, lcConcepto, gridColumnsTypes.Texto, null);
            loCampoConcepto._PermiteDuplicados = true;
            loCampoConcepto._Validar_Dato_BaseDatos = "COMUNES";
            loCampoConcepto._Validar_Dato_Tabla = "CONCEP";
            loCampoConcepto._Validar_Dato_Clave = "Codigo";
            loCampoConcepto._Validar_Dato_Campos = "Nombre";
            loCampoConcepto._Validar_Asignar_Cargando = true;
            loCampoConcepto._Validar_Dato_CampoTRel_Asignar = "_NombreConcepto";
            loCampoConcepto._Error_Validar_Dato = "El código de concepto indicado no existe.";
            loCampoConcepto._Relleno = '0';
            loCampoConcepto._Browser = new btBrowser
            {
                _Campos = "Codigo,Nombre",
                _Campo_Predet = "Nombre",
                _Clave = "Codigo",
                _DataBase = "COMUNES",
                _Tabla = "CONCEP",
                _Titulo = "Listado de conceptos",
                _Titulos_Campos = "Código,Nombre",
                NombreMantenimiento = "CONCEP"
            };

            loCampoConcepto._Mante = new btMante
            {
                _NombreManteNet = "CONCEP"
            };

            base._AddCampoTRel("_NombreConcepto", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No,
                ewCampoTRel.Editable.No, DataGridViewAutoSizeColumnMode.AllCells, lcNombreConcepto, gridColumnsTypes.Texto, null);

            // Each of the optional columns below is declared only when CUOTAS contains it. Where
            // the table lacks a column, the matching property gets no grid column or database
            // mapping.
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Descripcio"))
            {
                base._AddCampoTRel("_Descripcion", "Descripcio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Descripción", gridColumnsTypes.Texto, null);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importe"))
            {
                base._AddCampoTRel("_Importe", "Importe", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);       
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "ImporteDiv"))
            {
                // The header symbol and the number mask depend on the customer's currency at the
                // moment the structure is built. ReconfigurarDivisaGidCuotas later updates only
                // the header.
                base._AddCampoTRel("_ImporteDiv", "ImporteDiv", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Importe "+this._ObtenerSimboloDivisa(), gridColumnsTypes.Número, this._ObtenerMascaraPrecio());
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Fecha_Ini"))
            {
                base._AddCampoTRel("_FechaIni", "Fecha_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Fecha inicio", gridColumnsTypes.Fecha, null);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Fecha_Fin"))
            {
                base._AddCampoTRel("_FechaFin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Fecha fin", gridColumnsTypes.Fecha, null);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Copias"))
            {
                // The mask allows three digits in the range 0 to 999, which matches the _Copias
                // setter ignoring negative values.
                var loMascaraEnteros = new ewMascara("999")
                {
                    _Rango_Min = 0,
                    _Rango_Max = 999
                };
                base._AddCampoTRel("_Copias", "Copias", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Copias", gridColumnsTypes.Número, loMascaraEnteros);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Tipo"))
            {
                var loTiposMensualidades = new List<Object> { "Mensual", "Bimensual", "Trimestral", "Semestral", "Otros" };
                // The combo _TipoTexto is edited in the grid but not stored (its field name is
                // empty and Updatable.No). The hidden numeric _Tipo is the one mapped to the Tipo
                // column, and the setters keep the two in step.
                base._AddCampoTRel("_TipoTexto", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Tipo", gridColumnsTypes.Combo, null, 7, loTiposMensualidades);

                base._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, DataGridViewAutoSizeColumnMode.AllCells, "", gridColumnsTypes.Texto, null);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Csb19"))
            {
                base._AddCampoTRel("_Csb19", "Csb19", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Remesa", gridColumnsTypes.Lógico, null);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Respuesta"))
            {
                base._AddCampoTRel("_Respuesta", "Respuesta", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Coste"))
            {
                base._AddCampoTRel("_Coste", "Coste", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Meses"))
            {
                base._AddCampoTRel("_Meses", "Meses", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Usuario"))
            {
                base._AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Bloqueo"))
            {
                base._AddCampoTRel("_Bloqueo", "Bloqueo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
            }

            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Mandato"))
            {
                //PROPIEDAD MANDATO
                ewCampoTRel loCampoMandato = base._AddCampoTRel("_Mandato", "Mandato", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, DataGridViewAutoSizeColumnMode.AllCells, "Mandato", gridColumnsTypes.Texto, null);


                // Duplicates are allowed so that several fee lines can use the same mandate. The
                // entry is also checked against COMUNES MANDATOS.
                loCampoMandato._PermiteDuplicados = true;

                loCampoMandato._Validar_Dato_BaseDatos = "COMUNES";
                loCampoMandato._Validar_Dato_Tabla = "MANDATOS";
                loCampoMandato._Validar_Dato_Clave = "MANDATO";
                loCampoMandato._Validar_Dato_Campos = "MANDATO";
                loCampoMandato._Error_Validar_Dato = "El mandato indicado no existe."; ;

                loCampoMandato._Browser = new btBrowser
                {
                    _Campos = "MANDATO, FECHA_FIN, CLIENTE, CLI_NOMB",
                    _Campo_Predet = "MANDATO",
                    _Clave = "MANDATO",
                    _DataBase = "COMUNES",
                    _Tabla = "MANDATOS",
                    _Titulo = "Listado de mandatos",
                    _Titulos_Campos = "Mandato, Fecha fin, Cliente, Nombre"
                };

                // Before the mandate browser opens, its rows are replaced with the customer's data
                // from SEPA._MandatosPendiProcCliente.
                loCampoMandato._Browser._Click_Before_Extended += new btBrowser._Click_Before_Extended_Handler(_Browser__Click_Before_Extended);

                loCampoMandato._Browser.NombreMantenimiento = "MANDATOS";
            }
        }

        // HANDLERS PARA BOTONES EXTENDIDOS
        private string _ObtenerSimboloDivisa()
        {
            // Returns an empty string when there is no principal, no customer currency or the
            // company's currency. Otherwise it returns the currency symbol in brackets, or an
            // empty string if the symbol is blank.
            if (this._ewMantePrincipal == null || string.IsNullOrWhiteSpace(((Cliente)this._ewMantePrincipal)._Moneda) || Divisas._EsDivisaEmpresa(((Cliente)this._ewMantePrincipal)._Moneda))
            {
                return "";
            }

            string lcSimbolo = Divisas._ObtenerSimboloDivisa(((Cliente)this._ewMantePrincipal)._Moneda);

            if (!string.IsNullOrWhiteSpace(lcSimbolo))
            {
                return "("+lcSimbolo+")";
            }
            return "";

        }

        /// <summary>
        /// Uses the dictionary's price mask for the company's currency, and the foreign currency's
        /// own amount mask otherwise.
        /// </summary>
        private ewMascara _ObtenerMascaraPrecio()
        {
            if (this._ewMantePrincipal == null || string.IsNullOrWhiteSpace(((Cliente)this._ewMantePrincipal)._Moneda) || Divisas._EsDivisaEmpresa(((Cliente)this._ewMantePrincipal)._Moneda))
            {
                return new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
            }

            return new Divisas(((Cliente)this._ewMantePrincipal)._Moneda)._MascaraImporte;

        }
        private void _Browser__Click_Before_Extended(object sender, ref bool tlOk)
        {
            if (sender != null)
            {
                ((btBrowser)sender)._DatatablePersonalizado = SEPA._MandatosPendiProcCliente((Cliente)this._ewMantePrincipal);
            }
        }
        /// <summary>
        /// Defaults for a new grid row: a two-space concept, so Fila_Plena stays false; a start
        /// date of today with no end date, which passes date validation; the customer's default
        /// mandate; and type 5, Otros, with an empty month list. _Tipo is assigned directly, so no
        /// month pattern is generated.
        /// </summary>
        private void Cuota_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
        {
            this._CurrentItem._Concepto = new string(' ', 2);
            this._CurrentItem._FechaIni = DateTime.Today;
            this._CurrentItem._FechaFin = null;
            this._CurrentItem._Mandato = Mandatos._MandatoPorDefecto(this._CurrentItem._oCliente._TRelMandatos, -1, true);
            this._CurrentItem._Tipo = 5;
            this._CurrentItem._MensualidadesCuota = new BindingList<CuotasMeses>();
        }

        //// OVERRIDES DE EVENTOS ESTANDAR ////
        internal bool IsLoading { get; private set; } = false;
        /// <summary>
        /// Set only for the duration of _Save. Cuota._Load reads it through its parent.
        /// </summary>
        internal bool guardandoRegistro = false;
        /// <summary>
        /// Forwards the message only when something has subscribed to _Error_Validar_Cuota, and
        /// refreshes the grid in that case.
        /// </summary>
        private void Cuotas__Error_Validar_Valor(string tcErrorMessage)
        {
            //Elevamos error, el evento tcErrorMessage no se pierde
            if (this._Error_Validar_Cuota != null)
            {
                this._Error_Validar_Cuota(tcErrorMessage);
                _Refresh("");
            }
        }

        protected override void _Configurar_Grid()
        {
            base._Configurar_Grid();
            // The handler that sets new-row defaults is attached after the base grid configuration
            // has run.
            this._ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this.Cuota_ManteGrid__DataSource_Row_New_Event);
        }

        /// <summary>
        /// Fees removed through _DeleteItem whose CUO_MES rows have not yet been deleted. The list
        /// is emptied at the next _Save.
        /// </summary>
        private List<Cuota> borradosPendientes = new List<Cuota>();
      

        public override bool _DeleteItem(Cuota toItem)
        {
            bool llBorrado = base._DeleteItem(toItem);
            
            // The fee is queued only when the base removal succeeded, and the Contains check keeps
            // each fee from being queued twice.
            if(llBorrado && !borradosPendientes.Contains(toItem)) borradosPendientes.Add(toItem);

            return llBorrado;
        }

        /// <summary>
        /// Deletes the months of each fee in order. Once one deletion returns false, &amp;&amp;
        /// skips the remaining fees and the base delete, so the method returns false.
        /// </summary>
        public override bool _Delete()
        {
            bool llBorrado = true;
            foreach (Cuota loCuota in _Items)
            {
                llBorrado = llBorrado && loCuota._DeleteMensualidades();
            }

            llBorrado = llBorrado && base._Delete();

            return llBorrado;
        }

        /// <summary>
        /// IsLoading is set before base._Load so that mandate values assigned from the database
        /// skip validation. Months are loaded after the base load because each fee needs its keys
        /// first, and the currency header and Remesa column are then set for the customer's
        /// currency.
        /// </summary>
        public override void _Load()
        {
            //FLAG//
            IsLoading = true;
            base._Load();

            ///Carga de sus FK///
            this._LoadCuotas(this.guardandoRegistro);

            // Refresca las etiquetas pertinentes al estar trabajando en Divisas extranjeras
            this.ReconfigurarDivisaGidCuotas(((Cliente)this._ewMantePrincipal)._Moneda);

            IsLoading = false;
        }

        private void _LoadCuotas(Boolean tlForzado = false)
        {
            foreach (Cuota loCuota in this._Items)
            {
                loCuota._Load(tlForzado);
            }
        }

        /// <summary>
        /// Deletes the months of fees queued for deletion, then deletes and reinserts all months of
        /// every current fee, and only then runs the base save. The results of the month operations
        /// are not checked, so the return value reflects only base._Save.
        /// </summary>
        public override bool _Save()
        {
            //Flag
            guardandoRegistro = true;

            if (borradosPendientes.Any())
            {
                borradosPendientes.ForEach(loCuota =>
                {
                    loCuota._DeleteMensualidades();
                });
                borradosPendientes.Clear();

            }

            foreach (Cuota loCuota in this._Items)
            {
                loCuota._DeleteMensualidades();

                foreach (CuotasMeses loMensualidad in loCuota._MensualidadesCuota)
                {
                    loMensualidad._Save();
                }
            }

            bool llGuardado = base._Save();

            guardandoRegistro = false;

            return llGuardado;
        }

        /// <summary>
        /// After the base clone, fees are matched by _Linea. Each matched fee in this list receives
        /// copies of the source fee's months, with cliente changed to the target's and empresa,
        /// linea and concept copied as they are. Source fees without a matching line are skipped.
        /// </summary>
        public override void _Clonar(IManteTRel manteTRelOrigen)
        {
            base._Clonar(manteTRelOrigen);

            foreach (Cuota cuotaOrigen in ((Cuotas)manteTRelOrigen)._Items)
            {
                Cuota cuotaExistente = this._Items.Where(c => c._Linea == cuotaOrigen._Linea).DefaultIfEmpty(null).FirstOrDefault();
                if (cuotaExistente != null)
                {
                    BindingList<CuotasMeses> mensualidades = new BindingList<CuotasMeses>();
                    foreach (CuotasMeses mensualidadOrigen in cuotaOrigen._MensualidadesCuota)
                    {
                        CuotasMeses mensualidadClonada = mensualidadOrigen._Clonar();
                        mensualidadClonada._Cliente = cuotaExistente._Cliente;
                        mensualidades.Add(mensualidadClonada);
                    }
                    cuotaExistente._MensualidadesCuota = mensualidades;
                }
            }
        }
        // METODOS PROPIOS DE LA CLASE // 
        public Cuotas(string tcCodigoCliente)
        {

            // The structure must exist before the keys are set, because CrearEstructura defines
            // the fields the keys apply to.
            this.CrearEstructura();
            // Empresa comes from the global variable "wc_empresa", and cliente from the code
            // passed in.
            this._Claves._Empresa._Valor = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            this._Claves._Cliente._Valor = tcCodigoCliente;
        }

        public Cuotas()
        {

            // The keys keep their empty default values until something sets them.
            this.CrearEstructura();
        }

        public static Boolean _ExistenCuotas(string tcCodigoCliente)
        {
            string[] laClaves = { "CLIENTE=" + DB.SQLString(tcCodigoCliente) };
            // Counts the CUOTAS rows in COMUNES whose CLIENTE matches, regardless of empresa, and
            // returns true when at least one exists.
            return Convert.ToInt32(DB._ValorSQL("CUOTAS", laClaves, new[] { "COUNT(*) AS CONTADOR" }, "COMUNES")) > 0;
        }

    }
}
