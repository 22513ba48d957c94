/*
 * Builds and validates the SEPA mandate lines of one client and controls edits to each line.
 * MandatosCliente fills its current line through rellenarRegistroNuevoMandato while its
 * _bIsLoading flag is raised, so the property setters of MandatoCliente skip their checks during
 * the fill. After the fill, the same setters enforce the rules on user edits: a processed mandate
 * is locked, each bank account has one default mandate, and the letter date may not pass the
 * signing date. A rejected edit leaves the old value in place and puts the reason in
 * _Error_Message_LineaMandato. _DatosCorrectos checks the whole collection before it is saved.
 */
#region Using y referencias
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.listados.Procesos;
#endregion

namespace brinoria.cliente
{
    public partial class Cliente : brinoria.ewbase.ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto,
                                     brinoria.interficies.ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado,
                                     ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        /// <summary>
        /// Clase "dual" que permite actuar como lineas de mantenimiento en el caso de los mandatos
        /// </summary>
        public partial class MandatosCliente : brinoria.ewbase.ewManteTRel<MandatosCliente.MandatoCliente, MandatosCliente.Clave>
        {
            #region Métodos internos

            #region Métodos comunes MandatosCliente CRUD 

            #region _DatosCorrectos
            /// <summary>
            /// Se controla que:
            /// 1) los mandatos introducidos tengan una cuenta bancaria asignada
            /// 2) Para cada cuenta bancaria, si existen líneas con mandatos, exista al menos uno marcado como Mandato Defecto
            /// </summary>
            /// <param name="tcMensajeError"></param>
            /// <returns></returns>
            public bool _DatosCorrectos (out string tcMensajeError)
            {
                // The message starts empty so callers can read it even when the method returns
                // true.
                tcMensajeError = "";
                //1) Se controla que se haya seleccionado cuenta bancaria en los mandatos introducidos
                List<string> loObjMandatosSinCta = _Items.Where(x => !string.IsNullOrWhiteSpace(x._Mandato) &&
                                                                x._Banc_Cli == 0)
                                                           .Select(x => x._Mandato)
                                                           .ToList();
                // Check 1 covers only lines with a non-blank code, so an empty line with account 0
                // passes. Every offending code goes into the message, not just the first.
                if (loObjMandatosSinCta.Count > 0)
                {
                    tcMensajeError = "Detectados mandatos sin cuenta bancaria asociada:" + Environment.NewLine +
                                     Environment.NewLine;
                    // Each code is on its own line under the heading. Codes are stored padded to
                    // 35 characters, so the trailing spaces stay in the text.
                    foreach (string lcMandato in loObjMandatosSinCta) tcMensajeError += lcMandato + Environment.NewLine;
                    loObjMandatosSinCta.Clear();
                    loObjMandatosSinCta = null;
                    // Check 1 returns before check 2 runs, so a collection with both problems
                    // reports only the lines that lack an account.
                    return false;
                }
                else
                {
                    loObjMandatosSinCta.Clear();
                    loObjMandatosSinCta = null;
                }



                //2) Para cada cuenta bancaria, si existen líneas con mandatos, exista al menos uno marcado como Mandato Defecto

                foreach (MandatoCliente loMandato in _Items)
                {
                    //Revisar sólo si el mandato tiene datos y tiene asignada una cuenta bancaria               
                    if (loMandato.Fila_Plena() && loMandato._Banc_Cli != 0 &&
                        !loMandato._Defecto)
                    {
                        //Ver si asociada a la currente cuenta bancaria existe algún mandato marcado como DEFECTO
                        MandatoCliente loListaMandato = _Items.Where(x => !string.IsNullOrWhiteSpace(x._Mandato) &&
                                                                     x._Banc_Cli == loMandato._Banc_Cli &&
                                                                     x._Defecto == true)
                                                                .FirstOrDefault();
                        //No existe, se retorna la cuenta bancaria en error para avisar
                        if (loListaMandato == null)
                        {
                            // The account's text key is found by a reverse search on the
                            // dictionary values. If no entry matches, FirstOrDefault yields a
                            // default pair whose Key is null, that account is passed over, and the
                            // loop goes on. A line that is itself the default never reaches this
                            // point, so an account that has at least one default line is never
                            // reported.
                            string lcCta = _dicCuentasBanc_Cli.Where(x => x.Value == loMandato._Banc_Cli).FirstOrDefault().Key;
                            if (!string.IsNullOrWhiteSpace(lcCta))
                            {
                                // Only the first account found without a default mandate is
                                // reported, because the method returns at once.
                                tcMensajeError = "La cuenta bancaria siguiente no tiene mandato por defecto definido." + Environment.NewLine +
                                                 Environment.NewLine + lcCta;
                                return false;
                            }
                        }
                    }
                }

                // Reached when check 1 finds nothing and check 2 either finds a default for every
                // filled line's account or cannot resolve the account's key.
                return true;
            }
            #endregion

            #region _GetRegMandato
            /// <summary>
            /// Busca el mandato del cliente a partir del código recibido y retorna el registro encontrado
            /// </summary>
            /// <param name="tcMandato"></param>
            /// <returns></returns>
            public MandatoCliente _GetRegMandato(string tcMandato)
            {
                //En el caso que no existan registros retorna vacío
                if (_Items.Count == 0) return null;
                //Se busca el registro de mandato del cliente con el código recibido
                MandatoCliente loResultado = _Items.Where(x => x._Cliente == _oCliente._Codigo &&
                                                          x._Mandato == tcMandato).FirstOrDefault();
                // Matching compares the stored codes exactly. Stored codes are padded to 35
                // characters, so a trimmed search code such as "ABC" does not match "ABC" plus 32
                // spaces. Lines of other clients are also left out. Returns null when nothing
                // matches.
                return loResultado;
            }

            /// <summary>
            /// Sobrecarga que redirecciona a método comun de rellenado de mandatos, 
            /// en el caso de generación de mandatos por cliente
            /// </summary>
            /// <param name="toFormaCreacionMandato"></param>
            /// <param name="teFormatoCodigoMandato"></param>
            /// <param name="toClienteGenerarMandato"></param>
            /// <returns></returns>
            public bool _RellenarRegistroNuevoMandato(MandatosCliente.MandatosFormasCreacion toFormaCreacionMandato,
                                                      MandatosCliente.MandatosFormatosCodigo teFormatoCodigoMandato,
                                                      InfoClienteGenerarMandatos toClienteGenerarMandato)
            {
                // Used for bulk generation. No origin mandate and no free code are passed, so
                // toClienteGenerarMandato must carry the bank account and the mandate settings.
                return rellenarRegistroNuevoMandato(toFormaCreacionMandato,
                                                    teFormatoCodigoMandato,
                                                    null,
                                                    "",
                                                    toClienteGenerarMandato);
            }

            /// <summary>
            /// Sobrecarga que redirecciona a método comun de rellenado de mandatos
            /// </summary>
            /// <param name="toFormaCreacionMandato"></param>
            /// <param name="teFormatoCodigoMandato"></param>
            /// <param name="toMandatoOrigen"></param>
            /// <param name="tcMandatoLibre"></param>
            /// <returns></returns>
            public bool _RellenarRegistroNuevoMandato(MandatosCliente.MandatosFormasCreacion toFormaCreacionMandato,
                                                      MandatosCliente.MandatosFormatosCodigo teFormatoCodigoMandato,
                                                      MandatoCliente toMandatoOrigen = null,
                                                      string tcMandatoLibre = "")
            {
                // Used for manual creation, revision and duplication. No bulk data is passed, so
                // the bulk-generation creation form must not be used with this overload.
                return rellenarRegistroNuevoMandato(toFormaCreacionMandato,
                                                    teFormatoCodigoMandato,
                                                    toMandatoOrigen,
                                                    tcMandatoLibre,
                                                    null);
            }


            /// <summary>
            /// Fills _CurrentItem, which the caller must already have created. The creation form
            /// decides where the bank account and variable data come from. The code format decides
            /// how the code and counter are obtained. Any exception is logged through
            /// DB.Registrar_Error and turned into a false return, so the line may be left partly
            /// filled.
            /// </summary>
            private bool rellenarRegistroNuevoMandato(MandatosCliente.MandatosFormasCreacion toFormaCreacionMandato,
                                                      MandatosCliente.MandatosFormatosCodigo teFormatoCodigoMandato,
                                                      MandatoCliente toMandatoOrigen = null,
                                                      string tcMandatoLibre = "",
                                                      InfoClienteGenerarMandatos toClienteGenerarMandato = null)
            {
                bool bResultado = false;
                string lcMandato = "";

                try
                {
                    // Raising the flag makes the MandatoCliente setters skip processed, default
                    // and date checks while the fields are assigned directly. It is lowered both
                    // at the end of the try and in the catch.
                    _bIsLoading = true;

                    // The origin data is copied first, so the later assignments of code, counter,
                    // client, bank and company data overwrite what was copied. The origin must not
                    // be null for these two forms; if it is, the exception is caught and the
                    // method returns false.
                    if (toFormaCreacionMandato == MandatosFormasCreacion.RevisionMandatoOrigen ||
                        toFormaCreacionMandato == MandatosFormasCreacion.DuplicadoMandatoOrigen) 
                        _CurrentItem._CopiarDatosDeMandatoOrigen(toMandatoOrigen);


                    #region Código mandato
                    //Si es un nuevo mandato
                    //Si no se ha introducido código libre me construyo el código a partir del código del cliente
                    if (teFormatoCodigoMandato == MandatosFormatosCodigo.CodigoEstandar || teFormatoCodigoMandato == MandatosFormatosCodigo.UtilizarCodCli)
                    {
                        // Both the standard format and the client-code format get their code from
                        // the SEPA helper, built from the client code.
                        lcMandato = brinoria.contabilidad.SEPA._ObtenerCodigoNuevoMandato(_oCliente._Codigo, _oCliente, "", "", teFormatoCodigoMandato);
                    }
                    else if (teFormatoCodigoMandato == MandatosFormatosCodigo.CodigoLibre)
                    {
                        // A free code is used exactly as given. No format check runs here because
                        // _bIsLoading is raised; the _Mandato setter checks free codes only on
                        // later edits.
                        lcMandato = tcMandatoLibre;
                    }
                    else
                    {
                        // Any other format leaves a blank 35-character code. Blank-code lines are
                        // skipped by the account and default checks and by the empresa relation
                        // below.
                        lcMandato = new string(' ', 35);
                    }

                    #endregion

                    #region Número de mandato 
                    int lnMandatoContador;
                    if (teFormatoCodigoMandato == MandatosFormatosCodigo.CodigoEstandar)
                    {
                        // The counter is read from the end of the standard code. For example, with
                        // _nDigitos of 7, lnLongContador is 19 - 3 = 16, and Substring starts at
                        // Length - 15, so the last 15 characters are parsed. Non-numeric text
                        // there makes Convert.ToInt32 throw, and the method returns false.
                        int lnLongContador = (19 - (_nDigitos - 4));
                        lnMandatoContador = Convert.ToInt32(lcMandato.Substring(lcMandato.Length - lnLongContador + 1));
                    }
                    else
                    {
                        //El número de mandato siempre se tiene que incrementar, da igual las formas de creación del código del mandato
                        lnMandatoContador = _ObtenerMaxContadorMandatosCliente();
                        // Example: existing counters 1, 2 and 5 give 6; with no lines the maximum
                        // is 0 and the counter becomes 1.
                        lnMandatoContador++;
                    }
                    #endregion

                    // The free-entry flag is set before the code. Later _Mandato edits use this
                    // flag to decide whether to run the free-code validation.
                    _CurrentItem._MandatoEntradaLibre = teFormatoCodigoMandato == MandatosFormatosCodigo.CodigoLibre;
                    // The setter pads the code to 35 characters, unless its trimmed text already
                    // equals the stored one, in which case nothing is assigned.
                    _CurrentItem._Mandato = lcMandato;
                    _CurrentItem._MandatoContador = lnMandatoContador;



                    // The client's name, address and NIF are copied into the mandate as a
                    // snapshot. Later changes to the client do not update these fields.
                    _CurrentItem._CliNombre = _oCliente._Nombre;
                    _CurrentItem._CliDireccion = _oCliente._Direccion;
                    _CurrentItem._CliCodPos = _oCliente._CodPost;
                    _CurrentItem._CliPoblacion = _oCliente._Poblacion;
                    _CurrentItem._CliProvincia = _oCliente._Provincia;
                    _CurrentItem._CliPais = _oCliente._Pais;
                    _CurrentItem._CliNif = _oCliente._NIF;

                    //Cuenta bancaria del mandato según la forma de creación
                    switch (toFormaCreacionMandato)
                    {
                        // Bulk generation takes the account line, IBAN and BIC from the generation
                        // data, so toClienteGenerarMandato must not be null here.
                        case MandatosFormasCreacion.GeneracionMasivaMandatos:
                            #region MandatosFormasCreacion.GeneracionMasivaMandatos
                            _CurrentItem._Banc_Cli = toClienteGenerarMandato._Banc_Cli;
                            _CurrentItem._CliIbanCtaBancaria = toClienteGenerarMandato._Iban;
                            _CurrentItem._CliBicCtaBancaria = toClienteGenerarMandato._Bic;
                            #endregion
                            break;
                        // A duplicate keeps the origin's bank account. A revision falls to the
                        // default branch and takes the client's default account instead.
                        case MandatosFormasCreacion.DuplicadoMandatoOrigen:
                            #region CASE FORMA MandatosFormasCreacion.DuplicadoMandatoOrigen
                            _CurrentItem._Banc_Cli = toMandatoOrigen._Banc_Cli;
                            _CurrentItem._CliIbanCtaBancaria = toMandatoOrigen._CliIbanCtaBancaria;
                            _CurrentItem._CliBicCtaBancaria = toMandatoOrigen._CliBicCtaBancaria;
                            #endregion
                            break;
                        default:
                            #region DEFAULT Obtenemos la cuenta bancaria principal y la seleccionamos para el mandato
                            // The IBAN is built by joining the two parts of the client's default
                            // bank data, the same way the _Banc_Cli setter joins _Iban and
                            // _CuentaIban.
                            _CurrentItem._Banc_Cli = _oCliente._BancoPredet_Linia;
                            _CurrentItem._CliIbanCtaBancaria = _oCliente._BancoPredet_Iban + _oCliente._BancoPredet_CuentaIban;
                            _CurrentItem._CliBicCtaBancaria = _oCliente._BancoPredet_Swift;
                            #endregion
                            break;
                    }


                    #region Datos proporcionados por la empresa

                    // The creditor identifier built from the company's country and CIF is stored
                    // in _EmpNif, not the raw CIF.
                    string lcCodAcreedor = brinoria.contabilidad.SEPA._CodAcreedorSepaEmpresa(_cPaisEmpresa, _cCifEmpresa);
                    _CurrentItem._EmpNif = lcCodAcreedor;
                    _CurrentItem._EmpNombre = _cNombreEmpresa;
                    _CurrentItem._EmpNombre2 = _cNombre2Empresa;
                    _CurrentItem._EmpDireccion = _cDireccionEmpresa;
                    _CurrentItem._EmpCodPos = _cCodPosEmpresa;
                    _CurrentItem._EmpPoblacion = _cPoblacionEmpresa;
                    _CurrentItem._EmpProvincia = _cProvinciaEmpresa;
                    // A blank company country falls back to the fixed literal code written below.
                    if (!string.IsNullOrWhiteSpace(_cPaisEmpresa))
                    {
                        _CurrentItem._EmpPais = _cPaisEmpresa;
                    }
                    else
                    {
                        _CurrentItem._EmpPais = "034";
                    }
                    #endregion

                    //Si se trata de un mandato nuevo, vaciar valores de información variable
                    if (toFormaCreacionMandato == MandatosFormasCreacion.NuevoMandato || toFormaCreacionMandato == MandatosFormasCreacion.GeneracionMasivaMandatos)
                    {
                        // Manual new mandates get fixed settings: core type, recurrent payment and
                        // zero effects. Bulk mandates take every variable field from the
                        // generation data.
                        if (toFormaCreacionMandato != MandatosFormasCreacion.GeneracionMasivaMandatos)
                        {
                            _CurrentItem._PoblacionFirma = _oCliente._Poblacion;
                            _CurrentItem._TipoMandato = (int)MandatosTipo.SDD_CORE;
                            _CurrentItem._TipoPago = (int)MandatosTipoPago.Recurrente;
                            _CurrentItem._NumEfectos = 0;
                            // When the collection holds a single line, that line becomes the
                            // default so its account has a default mandate.
                            if (_Items.Count == 1) _CurrentItem._Defecto = true;
                            //Si es un mandato creado a partir del código de cliente la fecha de firma es 31/10/2009
                            if (teFormatoCodigoMandato == MandatosFormatosCodigo.UtilizarCodCli) _CurrentItem._FechaFirma = new DateTime(2009, 10, 31);
                        }
                        else
                        {
                            _CurrentItem._PoblacionFirma = toClienteGenerarMandato._PoblacionFirma;
                            _CurrentItem._TipoMandato = toClienteGenerarMandato._Tipo;
                            _CurrentItem._TipoPago = toClienteGenerarMandato._TipoPago;
                            _CurrentItem._Concepto = toClienteGenerarMandato._MandatoConcepto;
                            _CurrentItem._Plantilla = toClienteGenerarMandato._Plantilla;
                            _CurrentItem._FechaFirma = toClienteGenerarMandato._MandatoFechaFirma;
                            _CurrentItem._FechaFin = toClienteGenerarMandato._MandatoFechaFin;
                            // Same rule the _TipoPago setter applies on edits: recurrent means 0
                            // effects, any other payment type means 1.
                            _CurrentItem._NumEfectos = toClienteGenerarMandato._TipoPago == (int)MandatosTipoPago.Recurrente? 0: 1;
                            _CurrentItem._PersPago = toClienteGenerarMandato._PersPago;
                            //Por defecto la primera línea se graba como mandato defecto
                            if (_CurrentItem._Linia == 1)
                            {
                                // The first line is always the default in bulk generation,
                                // whatever the generation data asks for.
                                _CurrentItem._Defecto = true;
                            }
                            else
                            {
                                // A later line becomes the default only when its account has no
                                // default yet, or when the generation data asks for it. In the
                                // second case the old default is unmarked, so each account still
                                // has one default.
                                MandatoCliente loListaMandato = _Items.Where(x=>x._Defecto && x._Banc_Cli == toClienteGenerarMandato._Banc_Cli).FirstOrDefault();
                                //Si no hay ninguno marcado como defecto para la cuenta bancaria, se marca el nuevo
                                if (loListaMandato == null) _CurrentItem._Defecto = true;
                                else
                                {
                                    if(toClienteGenerarMandato._Defecto)
                                    {//Se marca el nuevo como defecto y se desmarca el existente

                                        loListaMandato._Defecto = false;
                                        _CurrentItem._Defecto = true;
                                    }

                                }
                            }
                        }
                        //Se rellenan las empresas por defecto
                        if (_lMandEmp && !string.IsNullOrWhiteSpace(_CurrentItem._Mandato)) _CurrentItem._TRelEmpresasMandato._NewItem(-1)._Empresa = _cEmpresa;
                    }
                    else //Copiar valores, solo cuando se trata de un mandato origen
                    {
                        #region Cuando es un mandato origen

                        // A revision or duplicate never starts as the default. The user must mark
                        // it, which goes through the default checks in the _Defecto setter.
                        _CurrentItem._Defecto = false;

                        // The link to the origin is stored by its code, so the origin's code must
                        // already be set.
                        _CurrentItem._MandatoOrigen = toMandatoOrigen._Mandato;
                        //Aprovecho para limpiar los datos que un mandato origen no puede tener
                        if (toFormaCreacionMandato == MandatosFormasCreacion.RevisionMandatoOrigen)
                        {
                            // Only a revision clears both dates. A duplicate keeps the dates
                            // copied from the origin.
                            _CurrentItem._FechaFirma = null;
                            _CurrentItem._FechaCarta = null;
                        }

                        // Effects processed and the processed flag are reset, so the new line is
                        // not locked by mandatoProcesado the way the origin may be.
                        _CurrentItem._NumEfectosPro = 0;
                        _CurrentItem._Procesado = false;

                        //Si el código se construye a partir del código de cliente, pago recurrente y fecha de firma 31/10/2009
                        if (teFormatoCodigoMandato == MandatosFormatosCodigo.UtilizarCodCli)
                        {
                            // Same fixed recurrent payment and signing date as for a manual new
                            // mandate with the client-code format.
                            _CurrentItem._TipoPago = (int)MandatosTipoPago.Recurrente;
                            _CurrentItem._FechaFirma = new DateTime(2009, 10, 31);
                        }

                        //Si se tiene información de mandato + empresa se replica lo mismo
                        if (_lMandEmp && !string.IsNullOrWhiteSpace(_CurrentItem._Mandato))
                        {
                            // The origin's empresa rows are cloned under the new code, so both
                            // mandates start with the same company assignments.
                            _CurrentItem._TRelEmpresasMandato = toMandatoOrigen._TRelEmpresasMandato._Clonar(lcMandato);
                        }
                        #endregion
                    }
                    // The flag is lowered before returning true, so edits after this call run the
                    // setter checks again.
                    _bIsLoading = false;
                    bResultado = true;

                }
                catch (Exception ex)
                {
                    _bIsLoading = false;
                    // The error is logged rather than thrown; callers see only the false return.
                    DB.Registrar_Error(ex);
                    bResultado = false;
                }


                return bResultado;
            }


            /// <summary>
            /// Used as the base for the next counter. Returns 0 on an empty collection, because Max
            /// on an empty sequence would throw. The current line is counted if it is already in
            /// _Items.
            /// </summary>
            public int _ObtenerMaxContadorMandatosCliente()
            {
                //En el caso que no existan registros retorna 0
                if (_Items.Count == 0) return 0;

                return (from x in _Items
                        select x._MandatoContador
                        ).Max();
            }

            #endregion 

            #endregion

            #endregion

            #region Clave
            /// <summary>
            /// Two-part key for a mandate line. The client part filters the lines that belong to
            /// one client, and the line part identifies each line inside that set.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    // The client part is a filter field and not a line field, so it selects the
                    // set of lines rather than one line.
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;
                    _Cliente._EsCampoLinea = false;

                    // The line part is the per-line field, so lines of the same client differ only
                    // by _Linia.
                    _Linia = new ClaveTRel();
                    _Linia._EsFiltro = false;
                    _Linia._EsCampoLinea = true;

                    //Inicialización campos tipo filtro y línea
                    _Cliente._Valor = "";
                    _Linia._Valor = 0;
                }
            }
            #endregion Clave

            #region MandatoCliente
            public partial class MandatoCliente : ILinTRel
            {
                #region Campos privados

                #region Campos por propiedades
                private int _nLinia;
                private int _nBanc_Cli;
                /// <summary>
                /// Holds the account the line had before its first edit, so the line can tell when
                /// the user has changed the account back.
                /// </summary>
                private int _nBanc_CliOriginal;
                /// <summary>
                /// True while the account differs from the one at the first edit; the _Banc_Cli
                /// setter clears it when the original is chosen again.
                /// </summary>
                private bool _lCambioBanc_Cli;
                private bool _lDefecto;
                private DateTime? _dFechaFin;
                private DateTime? _dFechaCarta;
                private DateTime? _dFechaFirma;
                private int _nNumEfectos;
                private int _nNumEfectosPro;
                private bool _lProcesado;
                private bool _lProcesadoOriginal;
                private bool _lCambioProcesado;
                private int _nMandatoContador;
                private DateTime? _dFechaCreac;
                /// <summary>
                /// Internal so the collection can reach it without going through the
                /// _TRelEmpresasMandato property.
                /// </summary>
                internal EmpresasMandato _oEmpresasMandato;
                /// <summary>
                /// Decides whether _Mandato edits pass through the free-code format check and
                /// validarMandatoLibre.
                /// </summary>
                private bool _lMandatoEntradaLibre;
                #endregion

                /// <summary>
                /// Every setter check is guarded by this parent being non-null and its _bIsLoading
                /// being false. Without a parent, assignments are stored with no validation.
                /// </summary>
                private MandatosCliente loParent;
                #endregion

                #region Propiedades
                public string _Cliente
                {
                    get { return _cCliente; }
                    set { _cCliente = value; }
                }

                public int _Linia
                {
                    get { return _nLinia; }
                    set { _nLinia = value; }
                }

                public string _Mandato
                {
                    get { return _cMandato; }
                    
                    // Rejected values leave the old code and report through
                    // _Error_Message_LineaMandato. Accepted values are stored trimmed and padded
                    // to 35 characters; for example "ABC" becomes "ABC" plus 32 spaces.
                    set
                    {
                        // Comparing trimmed texts means a change in padding alone is ignored, and
                        // no validation or company handling runs.
                        if (_cMandato.Trim() == value.Trim()) return; //No he de seguir con el proceso
                        string lcCodOriginal = _cMandato;
                        string lcMandato = value.Trim().PadRight(35, ' ');
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            //Se controla el formato incorrecto del mandato
                            if (_MandatoEntradaLibre)
                            {
                                // The SEPA check receives the code by ref and may rewrite it
                                // before it is stored. On failure the message lists the allowed
                                // characters and the old code stays.
                                if (!brinoria.contabilidad.SEPA._CodigoMandatoFormatoValido(ref lcMandato))
                                {
                                    _oMandatosCliente._Error_Message_LineaMandato = "El mandato introducido " + lcMandato.Trim() + " tiene carácteres no válidos." + Environment.NewLine +
                                                                                     Environment.NewLine +
                                                                                     "Se permiten carácteres alfabéticos mayúsculas, minúsculas, dígitos numéricos, espacio, y cualquier de los siguientes carácteres individuales: " + Environment.NewLine +
                                                                                     Environment.NewLine +
                                                                                     "/ - ? : ( ) . , ' +";
                                    return;
                                }
                                // A second check on free codes; when it fails, the code is not
                                // stored.
                                if (!validarMandatoLibre(lcMandato)) return;
                            }
                        }
                       
                        // Stored before the company rows are handled, so
                        // mandatoLibreGesRegEmpresasMandato sees the new code on the line and gets
                        // the old code as a parameter.
                        _cMandato = lcMandato;

                        //Cuando el nuevo mandato se introduce vía mandato libre, hacer la gestión del mandato
                        if (loParent != null &&
                            !loParent._bIsLoading &&
                            _oMandatosCliente._lMandEmp &&
                            _MandatoEntradaLibre &&
                            !string.IsNullOrWhiteSpace(lcMandato)) mandatoLibreGesRegEmpresasMandato(lcCodOriginal, lcMandato);

                    }
                }

                public int _Banc_Cli
                {
                    get { return _nBanc_Cli; }
                    // Checks run in order: processed lock, earlier remittance for this code, then
                    // uniqueness of the default per account. The first failure returns and keeps
                    // the old account.
                    set
                    {
                        if (_nBanc_Cli == value) return; //No he de seguir con el proceso

                        if (loParent != null && !loParent._bIsLoading)
                        {
                            if (mandatoProcesado("cuenta bancaria")) return;
                            if (existePreviClRemesadaMandato(_Mandato)) return;

                            if (_Defecto)
                            {
                                if (!_oMandatosCliente._lMandEmp)
                                {
                                    // Without per-company mandates, moving a default line onto an
                                    // account that already has another default line with a
                                    // non-blank code is refused.
                                    MandatoCliente loMandato = _oMandatosCliente._Items.Where(x => x._Banc_Cli == value && x._Defecto && !string.IsNullOrWhiteSpace(x._Mandato) && x._Mandato != _Mandato).FirstOrDefault();
                                    if (loMandato != null)
                                    {
                                        _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro nº de mandato (" + loMandato._Mandato.Trim() + ") marcado como mandato defecto, con la misma cuenta bancaria que la que acaba de seleccionar." + Environment.NewLine +
                                                                                         Environment.NewLine + loMandato._Banc_CliVisual.Trim() + Environment.NewLine +
                                                                                         Environment.NewLine + "Para cada cuenta bancaria solo puede existir un único mandato marcado como mandato defecto.";
                                        return;
                                    }
                                }
                                else
                                {
                                    // With per-company mandates, the default conflict is checked
                                    // by _ControlMandato_Defecto_Empresas, called with mode 2 here
                                    // and mode 1 from the _Defecto setter.
                                    if (!_ControlMandato_Defecto_Empresas(_Mandato, value, 2)) return;
                                }
                            }

                            //Aquí voy a pillar los datos del nuevo banco y los voy a replicar en los campos correspondientes
                            Cliente.DatosBancarios.DatoBancario loDatoBanc = _oCliente._TRelDatosBancarios._Items.Where(x => x._Linia == value).FirstOrDefault();
                            // IBAN and BIC are copied from the client's bank line with the same
                            // line number. If none is found, the old IBAN and BIC stay on the
                            // mandate.
                            if (loDatoBanc != null)
                            {
                                _cCliBicCtaBancaria = loDatoBanc._Swift;
                                _cCliIbanCtaBancaria = loDatoBanc._Iban + loDatoBanc._CuentaIban;
                            }

                            // Example: the account goes from 1 to 3, so the original is 1 and the
                            // flag is true. A change from 3 to 2 leaves both as they are. A change
                            // from 2 back to 1 clears the flag.
                            if (!_lCambioBanc_Cli)
                            {
                                _nBanc_CliOriginal = _nBanc_Cli;
                                _lCambioBanc_Cli = true;
                            }
                            else
                            {
                                if (value == _nBanc_CliOriginal) _lCambioBanc_Cli = false;
                            }
                        }
                        // Reached when the value is accepted, and also during loading, when the
                        // tracking above is skipped and the original is not recorded.
                        _nBanc_Cli = value;
                    }
                }

                public int _Banc_CliOriginal
                {
                    get
                    {
                        return _nBanc_CliOriginal;
                    }
                    set
                    {
                        _nBanc_CliOriginal = value;
                    }
                }

                public string _Banc_CliVisual
                {
                    // Reverse search by account number. When no key maps to the line's account,
                    // the default pair gives a null Key, so a line with no account shows no text.
                    get { return _oMandatosCliente._dicCuentasBanc_Cli.Where(x => x.Value == _Banc_Cli).FirstOrDefault().Key; }
                    set
                    {
                        int lnBanc = 0;
                        // An unknown text leaves lnBanc at 0, so the line gets account 0, which
                        // _DatosCorrectos reports as a mandate without a bank account. The change
                        // still passes through every _Banc_Cli check.
                        _oMandatosCliente._dicCuentasBanc_Cli.TryGetValue(value, out lnBanc);
                        _Banc_Cli = lnBanc;  
                    }
                }

                public bool _CambioBanc_Cli
                {
                    get { return _lCambioBanc_Cli; }
                    set
                    {
                        _lCambioBanc_Cli = value;
                    }
                }

                public bool _Defecto
                {
                    get { return _lDefecto; }
                    set
                    {
                        //Si se está marcando/desmarcando mandato por defecto y no se tiene información TREL EMPRESAS MANDATOS MANTENIDA ES QUE SE TRATA DE UN CLIENTE CON 2.95
                        //Si ya vienen empresas se tiene que ejecutar la función _ControlMandato_Defecto_Empresas
                        if (loParent != null && !loParent._bIsLoading && _lDefecto != value)
                        {
                            //Control del valor por defecto del mandato, solo tenemos 1 mandato por defecto por banco
                            if (value)
                            {
                                //Solo en el caso que se introduzca información de los mandatos por empresa, si no es el comportamiento tradicional
                                if(!_oMandatosCliente._lMandEmp)
                                {
                                    //Al marcar el primero como defecto, me pillo todos los mandatos con la misma cuenta bancaria y marco el por defecto OFF
                                    int lnLinea = _Linia;
                                    int lnBanc_Cli = _Banc_Cli;
                                    // Marking a line unmarks every other line on the same account.
                                    // Those inner assignments pass false, so they do not cascade
                                    // back into this branch.
                                    _oMandatosCliente._Items.Where(x => x._Banc_Cli == lnBanc_Cli && x._Linia != lnLinea).ToList().ForEach(x => { x._Defecto = false; });
                                }
                                else
                                {
                                    // When the company-level check fails, the flag keeps its old
                                    // value.
                                    if (!_ControlMandato_Defecto_Empresas(_Mandato, _Banc_Cli, 1)) return;                                   
                                }
                            }
                        }
                        _lDefecto = value;
                    }
                }

                public DateTime? _FechaFin
                {
                    get 
                    {
                        return _dFechaFin; 
                    }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            // A date before the cutoff built here, such as DateTime.MinValue, is
                            // stored as null. This happens before the processed check, so a
                            // processed mandate still gets its end date cleared. A null value
                            // fails the comparison and goes on to the normal path.
                            if (value < new DateTime(1900, 1, 1))
                            {
                                _dFechaFin = null;
                                return;
                            }
                            // Only a real change is blocked on a processed mandate, so assigning
                            // the same date again is allowed.
                            if (_dFechaFin != value && mandatoProcesado("fecha fin")) return;
                        }
                        _dFechaFin = value; 
                    }
                }

                public int _TipoPago
                {
                    get { return _nTipoPago; }
                    set
                    {
                        // On an accepted change the effect count follows the payment type: 0 for
                        // recurrent, 1 for any other type. During loading the count is left to the
                        // caller.
                        if (loParent != null && !loParent._bIsLoading && _nTipoPago != value) 
                        {
                            if (mandatoProcesado("tipo de pago")) return;
                            if(value == (int)MandatosTipoPago.Recurrente) _NumEfectos = 0;
                            else _NumEfectos = 1;
                        }
                         _nTipoPago = value;
                    }
                }

                public string _TipoPagoVisual
                {
                    get { 
                            // Integers that are not members of the enum show as empty text instead
                            // of the raw number.
                            if (Enum.IsDefined(typeof(MandatosTipoPago),  (MandatosTipoPago)_TipoPago))
                            {
                                return FUNCTIONS._GetEnumDescription((MandatosTipoPago)_TipoPago);
                            }
                            else
                            {
                                return "";
                            }
                        }
                    set
                    {
                        // Null is replaced before the description lookup. A text that matches no
                        // description falls back to Recurrente.
                        if (value == null) value = "1"; //Parche para el caso que pase un NULL sin descripción
                        MandatosTipoPago loTipopago = FUNCTIONS._GetEnumFromDescription<MandatosTipoPago>(value, MandatosTipoPago.Recurrente);
                        if (loParent != null && !loParent._bIsLoading && _nTipoPago != (int)loTipopago)
                        {
                            //Para así controlar cuando se quiera grabar una nueva línea manual
                            if (mandatoProcesado("tipo de pago")) return;
                            // Writes the field directly, so no _NumEfectos setter logic runs. The
                            // rule is the same as in _TipoPago.
                            _nNumEfectos = (loTipopago == MandatosTipoPago.Recurrente) ? 0 : 1;

                        }
                        _nTipoPago = (int)loTipopago;
                    }
                }

                public int _TipoMandato
                {
                    get { return _nTipoMandato; }
                    set
                    {
                        // Only a change on a processed mandate is refused; the type is otherwise
                        // stored with no further checks.
                        if (loParent != null && !loParent._bIsLoading && _nTipoMandato != value) if (mandatoProcesado("tipo")) return;

                        _nTipoMandato = value;
                    }
                }

                public string _TipoMandatoVisual
                {
                    get
                    {
                        if (Enum.IsDefined(typeof(MandatosTipo), (MandatosTipo)_TipoMandato))
                        {
                            return FUNCTIONS._GetEnumDescription((MandatosTipo)_TipoMandato);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    set
                    {
                        if (value == null) value = "1"; //Parche para el caso que pase un NULL sin descripción
                        // An unknown description falls back to SDD_CORE, just as _TipoPagoVisual
                        // falls back to Recurrente.
                        MandatosTipo loTipoMandato = FUNCTIONS._GetEnumFromDescription<MandatosTipo>(value, MandatosTipo.SDD_CORE);
                        if (loParent != null && !loParent._bIsLoading && _nTipoMandato != (int)loTipoMandato)
                        {
                            //Para así controlar cuando se quiera grabar una nueva línea manual
                            if (mandatoProcesado("tipo")) return;
                        }

                        _nTipoMandato = (int)loTipoMandato;
                    }
                }

                public DateTime? _FechaCarta
                {
                    get 
                    {
                        return _dFechaCarta; 
                    }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            // Dates before the cutoff become null first, as in _FechaFin.
                            if (value < new DateTime(1900, 1, 1))
                            {
                                _dFechaCarta = null;
                                return;
                            }
                            if (_dFechaCarta != value) 
                            { 
                                // The letter date may not be later than the signing date. The
                                // check is skipped when the trimmed code is shorter than 35
                                // characters, was not entered freely, contains the client code,
                                // and the stored signing date equals the fixed date set by the
                                // client-code format.
                                if(mandatoProcesado("fecha de carta")) return;
                                //Si es el mandato original (es a dir el q es coincideix amb el codi de cli i la data de firma es 31/10/2009) no fer la comprovació de data
                                if (value != null && _dFechaFirma != null && value > _dFechaFirma && !(_Mandato.Trim().Length < 35 && !_MandatoEntradaLibre && _Mandato.Contains(_oCliente._Codigo) && _dFechaFirma == new DateTime(2009, 10, 31)))
                                {
                                    _oMandatosCliente._Error_Message_LineaMandato = "La fecha de la carta (" + Convert.ToDateTime(value).ToShortDateString() + ") no puede ser superior a la fecha de firma de la carta (" + Convert.ToDateTime(_dFechaFirma).ToShortDateString() + ")." +
                                                                                     Environment.NewLine +
                                                                                     Environment.NewLine +
                                                                                     "Imposible modificar fecha de la carta.";
                                    return;
                                }
                            }
                        }
                        _dFechaCarta = value; 
                    }
                }

                public string _Carta
                {
                    get { return _cCarta; }
                    set { _cCarta = value; }
                }

                public DateTime? _FechaFirma
                {
                    get 
                    {
                        return _dFechaFirma; 
                    }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            if (value < new DateTime(1900, 1, 1))
                            {
                                _dFechaFirma = null;
                                return;
                            }
                            if (_dFechaFirma != value) 
                            { 
                                // Checks _Procesado directly, with its own message, instead of
                                // calling mandatoProcesado as the other setters do.
                                if (_Procesado)
                                {
                                    _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya está marcado como procesado." +
                                                                                    Environment.NewLine + 
                                                                                    Environment.NewLine +
                                                                                    "Imposible modificar fecha de firma de mandato.";
                                    return;
                                }
                                //Si es el mandato original (es a dir el q es coincideix amb el codi de cli i la data de firma es 31/10/2009) no fer la comprovació de data
                                if (value != null && _dFechaCarta != null && value < _dFechaCarta && !(  _Mandato.Trim().Length<35 && !_MandatoEntradaLibre && _Mandato.Contains(_oCliente._Codigo) && value == new DateTime(2009, 10, 31)))
                                {
                                    _oMandatosCliente._Error_Message_LineaMandato = "La fecha de firma de la carta (" + Convert.ToDateTime(value).ToShortDateString() + ") no puede ser inferior a la fecha de la carta (" + Convert.ToDateTime(_dFechaCarta).ToShortDateString() + ")." +
                                                                                     Environment.NewLine +
                                                                                     Environment.NewLine +
                                                                                     "Imposible modificar fecha de firma de la carta.";

                                    return;
                                }
                            }
                        }
                        // Reached when the value is accepted or during loading, where
                        // rellenarRegistroNuevoMandato sets or clears the signing date without
                        // these checks.
                        _dFechaFirma = value; 
                    }
                }
                #endregion
            }
            #endregion MandatoCliente
        }
    }
}
