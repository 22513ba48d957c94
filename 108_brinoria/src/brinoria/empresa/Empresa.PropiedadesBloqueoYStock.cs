/*
 * Exposes company settings as typed properties over several per-table field dictionaries
 * (_lisCampos, _lisCamposCONTADORES, _lisCamposFACTUCNF, _lisCamposCODIGOS, _lisCamposFLAGS,
 * _lisCamposCFGFACT, _lisCamposCONTACNF), each keyed by column name, with the entry's _NewVal
 * holding the current value. Almost every getter returns a fixed fallback when the column key is
 * absent and otherwise converts _NewVal with Convert, so reads depend on those dictionaries having
 * been filled first. Setters write only when the key already exists and otherwise do nothing, so
 * an assignment made before loading is silently lost. A few members differ: _EmpStock writes a
 * default back while reading, _OrdenImpresionFactura parses an enum, _ExpresionCuota substitutes a
 * built-in template, _TrabajaSeries is read-only, and some title properties trim.
 */
using System;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;


namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa
    {
        #region Bloqueo documentos comerciales
        /// <summary>
        /// The four lock flags in this region share one pattern over _lisCampos: false when the
        /// column is missing, otherwise Convert.ToBoolean of _NewVal, which gives false for a null
        /// value and throws if the stored value cannot be read as a boolean.
        /// </summary>
        public bool _BloqPedVta
        {
            get
            {
                // A missing key is treated as "not locked" rather than as an error, so a company
                // loaded without this column behaves as unlocked.
                if (!_lisCampos.ContainsKey("BLOQPEDVTA"))
                    return false;

                // _NewVal is read rather than any original value, so a change assigned earlier in
                // the same session is already visible here before it is persisted.
                return Convert.ToBoolean(_lisCampos["BLOQPEDVTA"]._NewVal);
            }
            set
            {
                // Without the ContainsKey guard the indexer would throw KeyNotFoundException; with
                // it, setting the flag on an unloaded record has no effect and the getter keeps
                // returning false.
                if (_lisCampos.ContainsKey("BLOQPEDVTA"))
                    _lisCampos["BLOQPEDVTA"]._NewVal = value;
            }
        }
        public bool _BloqAlbVta
        {
            get
            {
                if (!_lisCampos.ContainsKey("BLOQALBVTA"))
                    return false;

                return Convert.ToBoolean(_lisCampos["BLOQALBVTA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("BLOQALBVTA"))
                    _lisCampos["BLOQALBVTA"]._NewVal = value;
            }
        }
        public bool _BloqPreVta
        {
            get
            {
                if (!_lisCampos.ContainsKey("BLOQPREVTA"))
                    return false;

                return Convert.ToBoolean(_lisCampos["BLOQPREVTA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("BLOQPREVTA"))
                    _lisCampos["BLOQPREVTA"]._NewVal = value;
            }
        }
        public bool _BloqDepVta
        {
            get
            {
                if (!_lisCampos.ContainsKey("BLOQDEPVTA"))
                    return false;

                return Convert.ToBoolean(_lisCampos["BLOQDEPVTA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("BLOQDEPVTA"))
                    _lisCampos["BLOQDEPVTA"]._NewVal = value;
            }
        }
        #endregion

        /// <summary>
        /// Unlike the lock flags, this value comes from the counters dictionary
        /// _lisCamposCONTADORES, so it is only available when that table's fields have been loaded
        /// alongside the main record.
        /// </summary>
        public int _Produccion
        {
            get
            {
                // Missing column yields 0; a null _NewVal also yields 0 through Convert.ToInt32,
                // so callers cannot distinguish "absent" from "zero".
                if (!_lisCamposCONTADORES.ContainsKey("PRODUCCION"))
                    return 0;

                return Convert.ToInt32(_lisCamposCONTADORES["PRODUCCION"]._NewVal);
            }
            set
            {
                if (_lisCamposCONTADORES.ContainsKey("PRODUCCION"))
                    _lisCamposCONTADORES["PRODUCCION"]._NewVal = value;
            }
        }

        /// <summary>
        /// _Porestrup and _Porestrut read decimal columns from _lisCampos and fall back to 0.00m;
        /// the setter stores the decimal as given, with no rounding or range check.
        /// </summary>
        public decimal _Porestrup
        {
            get
            {
                if (!_lisCampos.ContainsKey("PORESTRUP"))
                    return 0.00m;

                // When _NewVal holds a string, Convert.ToDecimal parses it with the current
                // culture, so the decimal separator in stored text must match that culture or
                // parsing throws.
                return Convert.ToDecimal(_lisCampos["PORESTRUP"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("PORESTRUP"))
                    _lisCampos["PORESTRUP"]._NewVal = value;
            }
        }

        public decimal _Porestrut
        {
            get
            {
                if (!_lisCampos.ContainsKey("PORESTRUT"))
                    return 0.00m;

                return Convert.ToDecimal(_lisCampos["PORESTRUT"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("PORESTRUT"))
                    _lisCampos["PORESTRUT"]._NewVal = value;
            }
        }

        /// <summary>
        /// Same boolean pattern as the lock flags: the PCOSTES column of _lisCampos, false when
        /// absent or null.
        /// </summary>
        public bool _PCostes
        {
            get
            {
                if (!_lisCampos.ContainsKey("PCOSTES"))
                    return false;

                return Convert.ToBoolean(_lisCampos["PCOSTES"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("PCOSTES"))
                    _lisCampos["PCOSTES"]._NewVal = value;
            }
        }

        /// <summary>
        /// _ActualizarCosteArticuloPrincipal and _ActualizarCosteArticuloComponente are independent
        /// flags (ACTCOSTPRI and ACTCOSTCOM); setting one never changes the other.
        /// </summary>
        public bool _ActualizarCosteArticuloPrincipal
        {
            get
            {
                if (!_lisCampos.ContainsKey("ACTCOSTPRI"))
                    return false;

                return Convert.ToBoolean(_lisCampos["ACTCOSTPRI"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("ACTCOSTPRI"))
                    _lisCampos["ACTCOSTPRI"]._NewVal = value;
            }
        }

        public bool _ActualizarCosteArticuloComponente
        {
            get
            {
                if (!_lisCampos.ContainsKey("ACTCOSTCOM"))
                    return false;

                return Convert.ToBoolean(_lisCampos["ACTCOSTCOM"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("ACTCOSTCOM"))
                    _lisCampos["ACTCOSTCOM"]._NewVal = value;
            }
        }

        public int _FacturasRectificativas
        {
            get
            {
                if (!_lisCampos.ContainsKey("IVASOPOR"))
                    return 0;

                return Convert.ToInt32(_lisCampos["IVASOPOR"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("IVASOPOR"))
                    _lisCampos["IVASOPOR"]._NewVal = value;
            }
        }

        /// <summary>
        /// Integer read from the COMUNICA column; 0 when the column is missing or its value is
        /// null.
        /// </summary>
        public int _Comunicados
        {
            get
            {
                if (!_lisCampos.ContainsKey("COMUNICA"))
                    return 0;

                return Convert.ToInt32(_lisCampos["COMUNICA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("COMUNICA"))
                    _lisCampos["COMUNICA"]._NewVal = value;
            }
        }

        //EMP_STOCK
        public string _EmpStock
        {
            get
            {
                // Starts from the company's own code so that, when the stored stock company is
                // blank, the code itself becomes both the stored and the returned value.
                string retorno = _Codigo;
                // Both conditions must hold: the FACTUCNF column must exist and _Tipo must equal
                // the enum name "Normal" (Convert.ToString of an enum yields its name). The first
                // else pairs with the inner blank test and the second with this outer test, so any
                // other type, or a missing column, returns an empty string.
                if (_lisCamposFACTUCNF.ContainsKey("EMP_STOCK") && _Tipo == Convert.ToString(TipoEmpresa.Normal))
                    if (string.IsNullOrEmpty(Convert.ToString(_lisCamposFACTUCNF["EMP_STOCK"]._NewVal).Trim()))
                        _lisCamposFACTUCNF["EMP_STOCK"]._NewVal = retorno = _Codigo;
                    else
                        retorno = Convert.ToString(_lisCamposFACTUCNF["EMP_STOCK"]._NewVal);
                else
                    retorno = string.Empty;
                // Example: _Codigo "001" with stored "   " trims to empty, so "001" is written
                // into EMP_STOCK and returned; with stored "002" the getter returns "002"
                // untouched (not trimmed); for a non-Normal company it returns "" whatever is
                // stored. Reading can therefore change _NewVal.
                return retorno;
            }
            set
            {
                // The setter applies no type check, so a non-Normal company can store a value that
                // its getter will still report as empty.
                if (_lisCamposFACTUCNF.ContainsKey("EMP_STOCK"))
                    _lisCamposFACTUCNF["EMP_STOCK"]._NewVal = value;
            }
        }

        /// <summary>
        /// Conversion factor from FACTUCNF; decimal.Zero when the column is missing, so any caller
        /// dividing by it must handle zero.
        /// </summary>
        public decimal _Conversion
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("CONVERSION"))
                    return decimal.Zero;

                return Convert.ToDecimal(_lisCamposFACTUCNF["CONVERSION"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("CONVERSION"))
                    _lisCamposFACTUCNF["CONVERSION"]._NewVal = value;
            }
        }

        /// <summary>
        /// Currency code from _lisCampos, returned exactly as stored (no trimming); empty when the
        /// column is missing or null.
        /// </summary>
        public string _Moneda
        {
            get
            {
                if (!_lisCampos.ContainsKey("MONEDA"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["MONEDA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("MONEDA"))
                    _lisCampos["MONEDA"]._NewVal = value;
            }
        }

        /// <summary>
        /// Read from the codes dictionary _lisCamposCODIGOS rather than from the main fields, so it
        /// needs that table loaded.
        /// </summary>
        public string _IdiomaDocumento
        {
            get
            {
                if (!_lisCamposCODIGOS.ContainsKey("IDIOMAPRED"))
                    return string.Empty;

                return Convert.ToString(_lisCamposCODIGOS["IDIOMAPRED"]._NewVal);
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("IDIOMAPRED"))
                    _lisCamposCODIGOS["IDIOMAPRED"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// _AlmacenPorDefecto and _AlmacenFabricacion are separate columns (ALMACEN and ALMFABRI)
        /// of _lisCampos; nothing here makes one default to the other when it is empty.
        /// </summary>
        public string _AlmacenPorDefecto
        {
            get
            {
                if (!_lisCampos.ContainsKey("ALMACEN"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["ALMACEN"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("ALMACEN"))
                    _lisCampos["ALMACEN"]._NewVal = value;
            }
        }
        
        public string _AlmacenFabricacion
        {
            get
            {
                if (!_lisCampos.ContainsKey("ALMFABRI"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["ALMFABRI"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("ALMFABRI"))
                    _lisCampos["ALMFABRI"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// Boolean in the flags dictionary under the STOCK key; absent or null means false, so
        /// selling is not restricted unless the flag is explicitly true.
        /// </summary>
        public bool _NoVenderNoStock
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("STOCK"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["STOCK"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("STOCK"))
                    _lisCamposFLAGS["STOCK"]._NewVal = value;
            }
        }

        /// <summary>
        /// Flag under ESCAN_PRODUC in _lisCamposFLAGS, following the same false-when-absent rule.
        /// </summary>
        public bool _CalculoStockEscandall
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("ESCAN_PRODUC"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["ESCAN_PRODUC"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("ESCAN_PRODUC"))
                    _lisCamposFLAGS["ESCAN_PRODUC"]._NewVal = value;
            }
        }

        /// <summary>
        /// Integer from the flags dictionary; 0 when the TIPO_MAX key is missing. Values are not
        /// validated against any range.
        /// </summary>
        public int _Tipo_Max
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("TIPO_MAX"))
                    return 0;

                return Convert.ToInt32(_lisCamposFLAGS["TIPO_MAX"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("TIPO_MAX"))
                    _lisCamposFLAGS["TIPO_MAX"]._NewVal = value;
            }
        }

        /// <summary>
        /// The three letter properties read distinct _lisCampos columns (LETRA, ALBFADI, LETRARECT)
        /// and return the raw stored string, including any padding.
        /// </summary>
        public string _LetraPorDefecto
        {
            get
            {
                if (!_lisCampos.ContainsKey("LETRA"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["LETRA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("LETRA"))
                    _lisCampos["LETRA"]._NewVal = value;
            }
        }
        
        public string _LetraFacturaDirecta
        {
            get
            {
                if (!_lisCampos.ContainsKey("ALBFADI"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["ALBFADI"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("ALBFADI"))
                    _lisCampos["ALBFADI"]._NewVal = value;
            }
        }

        public string _LetraRect
        {
            get
            {
                if (!_lisCampos.ContainsKey("LETRARECT"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["LETRARECT"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("LETRARECT"))
                    _lisCampos["LETRARECT"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// Path-like text from FACTUCNF returned untrimmed; empty when the column is missing.
        /// </summary>
        public string _RutaExp
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("RUTAEXP"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["RUTAEXP"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("RUTAEXP"))
                    _lisCamposFACTUCNF["RUTAEXP"]._NewVal = value;
            }
        }

        /// <summary>
        /// Text stored under the TPC column of _lisCampos, returned as is.
        /// </summary>
        public string _PicPorcent
        {
            get
            {
                if (!_lisCampos.ContainsKey("TPC"))
                    return string.Empty;

                return Convert.ToString(_lisCampos["TPC"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("TPC"))
                    _lisCampos["TPC"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// Untrimmed text from FACTUCNF; compare with _TituloUnidades below, which trims.
        /// </summary>
        public string _Unidades
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("UNIDADES"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["UNIDADES"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("UNIDADES"))
                    _lisCamposFACTUCNF["UNIDADES"]._NewVal = value;
            }
        }

        public string _GranUnidades
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("GRANUNIDADES"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["GRANUNIDADES"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("GRANUNIDADES"))
                    _lisCamposFACTUCNF["GRANUNIDADES"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// Mask text stored under MASCARAPES in FACTUCNF; empty when absent.
        /// </summary>
        public string _MascaraPeso
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("MASCARAPES"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["MASCARAPES"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("MASCARAPES"))
                    _lisCamposFACTUCNF["MASCARAPES"]._NewVal = value;
            }
        }

        public string _GtosCom
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("GRANUNIDADES"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["GRANUNIDADES"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("GRANUNIDADES"))
                    _lisCamposFACTUCNF["GRANUNIDADES"]._NewVal = value;
            }
        }
        
        /// <summary>
        /// The only property here backed by _lisCamposCFGFACT, so it depends on that dictionary
        /// being loaded, independently of FACTUCNF.
        /// </summary>
        public bool _CalcularVencimientosFechaOperacion
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("FECHAOPER"))
                    return false;

                return Convert.ToBoolean(_lisCamposCFGFACT["FECHAOPER"]._NewVal);
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("FECHAOPER"))
                    _lisCamposCFGFACT["FECHAOPER"]._NewVal = value;
            }
        }

        /// <summary>
        /// Unlike the other integers this falls back to 1, not 0, when the CALVENCOM column is
        /// missing; a present column holding null still converts to 0.
        /// </summary>
        public int _CalcularVencimientosFechaOperacionCompras
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("CALVENCOM"))
                    return 1;

                return Convert.ToInt32(_lisCamposFACTUCNF["CALVENCOM"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("CALVENCOM"))
                    _lisCamposFACTUCNF["CALVENCOM"]._NewVal = value;
            }
        }

        /// <summary>
        /// Order used when printing invoices, kept in FACTUCNF and exposed as the
        /// TipoOrdenImpresionFactura enum.
        /// </summary>
        public TipoOrdenImpresionFactura _OrdenImpresionFactura
        {
            get
            {
                TipoOrdenImpresionFactura tipo;
                // Enum.TryParse accepts either a member name or a numeric string,
                // case-sensitively; an unparsable value or missing column falls back to
                // NumeroFactura. Example: stored "NumeroFactura" parses to that member, while
                // stored "" or "abc" fails and also yields NumeroFactura.
                return (_lisCamposFACTUCNF.ContainsKey("ORDIMPFACT") && Enum.TryParse<TipoOrdenImpresionFactura>(Convert.ToString(this._lisCamposFACTUCNF["ORDIMPFACT"]._NewVal), out tipo)) ? tipo : TipoOrdenImpresionFactura.NumeroFactura;
            }
            set
            {
                // The enum value itself is stored, not its text; the getter's Convert.ToString
                // turns it back into the member name, so a value set here reads back as the same
                // member.
                if (_lisCamposFACTUCNF.ContainsKey("ORDIMPFACT"))
                    this._lisCamposFACTUCNF["ORDIMPFACT"]._NewVal = value;
            }
        }

        /// <summary>
        /// The properties from here to _GenerarFacturasCuota are per-company settings for quota
        /// processing in FACTUCNF; text ones return "" and flag ones false when their column is
        /// missing.
        /// </summary>
        public string _OperarioCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("OPERARIOCUOTAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["OPERARIOCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("OPERARIOCUOTAS"))
                    _lisCamposFACTUCNF["OPERARIOCUOTAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// The L-prefixed boolean columns (LVENDEDORCUOTAS, LFPAGCUOTAS, LREMESACUOTAS and others)
        /// sit beside the value columns they pair with, such as VENDEDORCUOTAS; nothing here
        /// enforces that the value is set when the flag is true.
        /// </summary>
        public bool _TrabajaVendedorCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LVENDEDORCUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LVENDEDORCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LVENDEDORCUOTAS"))
                    _lisCamposFACTUCNF["LVENDEDORCUOTAS"]._NewVal = value;
            }
        }

        public string _VendedorCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("VENDEDORCUOTAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["VENDEDORCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("VENDEDORCUOTAS"))
                    _lisCamposFACTUCNF["VENDEDORCUOTAS"]._NewVal = value;
            }
        }

        public bool _TrabajaFormaPagoCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LFPAGCUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LFPAGCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LFPAGCUOTAS"))
                    _lisCamposFACTUCNF["LFPAGCUOTAS"]._NewVal = value;
            }
        }

        public string _FormaPagoCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("FPAGCUOTAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["FPAGCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("FPAGCUOTAS"))
                    _lisCamposFACTUCNF["FPAGCUOTAS"]._NewVal = value;
            }
        }

        public bool _ConvertirRemesaCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LREMESACUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LREMESACUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LREMESACUOTAS"))
                    _lisCamposFACTUCNF["LREMESACUOTAS"]._NewVal = value;
            }
        }

        public string _BancoCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("BANCOCUOTAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["BANCOCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("BANCOCUOTAS"))
                    _lisCamposFACTUCNF["BANCOCUOTAS"]._NewVal = value;
            }
        }

        public bool _UnAlbaranConceptoCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("ALBCONCEPTOCUOT"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["ALBCONCEPTOCUOT"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("ALBCONCEPTOCUOT"))
                    _lisCamposFACTUCNF["ALBCONCEPTOCUOT"]._NewVal = value;
            }
        }

        public bool _ImprimirFacturaCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LIMPFACTUCUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LIMPFACTUCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LIMPFACTUCUOTAS"))
                    _lisCamposFACTUCNF["LIMPFACTUCUOTAS"]._NewVal = value;
            }
        }
        
        public bool _ImprimirReciboCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LIMPRECIBOCUOTA"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LIMPRECIBOCUOTA"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LIMPRECIBOCUOTA"))
                    _lisCamposFACTUCNF["LIMPRECIBOCUOTA"]._NewVal = value;
            }
        }

        public bool _UtilizarContadorCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LCONTADORCUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["LCONTADORCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LCONTADORCUOTAS"))
                    _lisCamposFACTUCNF["LCONTADORCUOTAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// The quota series comes from the LETRACUOTAS column and is returned untrimmed.
        /// </summary>
        public string _SerieCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LETRACUOTAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["LETRACUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("LETRACUOTAS"))
                    _lisCamposFACTUCNF["LETRACUOTAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Flag under ASICUOTAS; false when absent or null.
        /// </summary>
        public bool _GenerarAsientosContables
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("ASICUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["ASICUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("ASICUOTAS"))
                    _lisCamposFACTUCNF["ASICUOTAS"]._NewVal = value;
            }
        }

        public bool _GenerarFacturasCuota
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("FACTCUOTAS"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["FACTCUOTAS"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("FACTCUOTAS"))
                    _lisCamposFACTUCNF["FACTCUOTAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Built fresh on each access: {{ and }} are format escapes that become single literal
        /// braces, and {0} becomes Environment.NewLine, giving three lines such as "DESCRIPCIÓN
        /// {DescripcionCuota}", "CUOTA {ConceptoCodigo} {ConceptoNombre} {NombreMes} {Año}" and
        /// "PERÍODO {FechaDesde} - {FechaHasta}", whose brace placeholders are left for later
        /// substitution.
        /// </summary>
        public static string _ExpresionCuotaDefecto => string.Format("DESCRIPCIÓN {{DescripcionCuota}}{0}CUOTA {{ConceptoCodigo}} {{ConceptoNombre}} {{NombreMes}} {{Año}}{0}PERÍODO {{FechaDesde}} - {{FechaHasta}}", Environment.NewLine);

        public string _ExpresionCuota
        {
            get
            {
                // Starting from the template means a missing EXPRCUOTAS column, a null value or an
                // empty string all return the default expression.
                string expresion = _ExpresionCuotaDefecto;

                // Only null or empty triggers the fallback; a stored value made only of spaces is
                // not empty and is returned as it is.
                if (_lisCamposFACTUCNF.ContainsKey("EXPRCUOTAS") && !string.IsNullOrEmpty(Convert.ToString(this._lisCamposFACTUCNF["EXPRCUOTAS"]._NewVal)))
                    expresion = Convert.ToString(this._lisCamposFACTUCNF["EXPRCUOTAS"]._NewVal);
                return expresion;
            }
            set
            {
                // Assigning an empty string stores it, after which the getter reports the default
                // template again, so clearing the field restores the default on read.
                if (this._lisCamposFACTUCNF.ContainsKey("EXPRCUOTAS"))
                    this._lisCamposFACTUCNF["EXPRCUOTAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Flags under ALBDEF and UNI_DEF in FACTUCNF, both false when the column is missing.
        /// </summary>
        public bool _PararDefinicion
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("ALBDEF"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["ALBDEF"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("ALBDEF"))
                    _lisCamposFACTUCNF["ALBDEF"]._NewVal = value;
            }
        }

        public bool _InformarUnidadesDefecto
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("UNI_DEF"))
                    return false;

                return Convert.ToBoolean(_lisCamposFACTUCNF["UNI_DEF"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("UNI_DEF"))
                    _lisCamposFACTUCNF["UNI_DEF"]._NewVal = value;
            }
        }


        /// <summary>
        /// The only property here backed by _lisCamposCONTACNF; false when AUTIVARET is missing or
        /// null.
        /// </summary>
        public bool _CuadreIvaRetencionAutomatico
        {
            get
            {
                if (!_lisCamposCONTACNF.ContainsKey("AUTIVARET"))
                    return false;

                return Convert.ToBoolean(_lisCamposCONTACNF["AUTIVARET"]._NewVal);
            }
            set
            {
                if (_lisCamposCONTACNF.ContainsKey("AUTIVARET"))
                    _lisCamposCONTACNF["AUTIVARET"]._NewVal = value;
            }
        }

        /// <summary>
        /// Text from the FAMENV column of FACTUCNF, empty when absent, stored and returned without
        /// trimming.
        /// </summary>
        public string _FamiliaEnvases
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("FAMENV"))
                    return string.Empty;

                return Convert.ToString(this._lisCamposFACTUCNF["FAMENV"]._NewVal);
            }
            set
            {
                if (this._lisCamposFACTUCNF.ContainsKey("FAMENV"))
                    this._lisCamposFACTUCNF["FAMENV"]._NewVal = value;
            }
        }

        public string _TituloCentro
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_CENTRO"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["TIT_CENTRO"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_CENTRO"))
                    _lisCamposFACTUCNF["TIT_CENTRO"]._NewVal = value;
            }
        }

        /// <summary>
        /// Read from the codes dictionary _lisCamposCODIGOS under ARANCELES, like _IdiomaDocumento.
        /// </summary>
        public string _CodigoArancel
        {
            get
            {
                if (!_lisCamposCODIGOS.ContainsKey("ARANCELES"))
                    return string.Empty;

                return Convert.ToString(this._lisCamposCODIGOS["ARANCELES"]._NewVal);
            }
            set
            {
                if (this._lisCamposCODIGOS.ContainsKey("ARANCELES"))
                    this._lisCamposCODIGOS["ARANCELES"]._NewVal = value;
            }
        }

        /// <summary>
        /// _TrabajaPeso, _TrabajaObra and _CamposAdicionales are plain flags in _lisCamposFLAGS
        /// keyed PESO, OBRA and INF_ADI.
        /// </summary>
        public bool _TrabajaPeso
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("PESO"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["PESO"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("PESO"))
                    _lisCamposFLAGS["PESO"]._NewVal = value;
            }
        }

        public bool _TrabajaObra
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("OBRA"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["OBRA"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("OBRA"))
                    _lisCamposFLAGS["OBRA"]._NewVal = value;
            }
        }


        public bool _CamposAdicionales
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("INF_ADI"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["INF_ADI"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("INF_ADI"))
                    _lisCamposFLAGS["INF_ADI"]._NewVal = value;
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so this value can only change by editing the SERIES
        /// column through the counters dictionary.
        /// </summary>
        public bool _TrabajaSeries
        {
            get
            {
                if (!_lisCamposCONTADORES.ContainsKey("SERIES"))
                    return false;

                // True only when the string form of the stored value equals this exact literal; no
                // trimming or numeric parse, so a padded or otherwise different value returns
                // false, as does a missing column.
                return Convert.ToString(_lisCamposCONTADORES["SERIES"]._NewVal) == "8758";
            }
        }

        /// <summary>
        /// Flag under MCAMPOS2 in _lisCamposFLAGS, separate from the INF_ADI flag read by
        /// _CamposAdicionales.
        /// </summary>
        public bool _CamposAdicionalesDocumentos
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("MCAMPOS2"))
                    return false;

                return Convert.ToBoolean(_lisCamposFLAGS["MCAMPOS2"]._NewVal);
            }
            set
            {
                if (_lisCamposFLAGS.ContainsKey("MCAMPOS2"))
                    _lisCamposFLAGS["MCAMPOS2"]._NewVal = value;
            }
        }

        /// <summary>
        /// Trimmed on both read and write, so padding in the stored column never reaches callers.
        /// The setter calls value.Trim() directly, so a null assignment throws
        /// NullReferenceException before anything is stored.
        /// </summary>
        public string _TituloUnidades
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_UNID"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["TIT_UNID"]._NewVal).Trim();
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_UNID"))
                    _lisCamposFACTUCNF["TIT_UNID"]._NewVal = value.Trim();
            }
        }

        /// <summary>
        /// Same trimming rule as _TituloUnidades, applied to TIT_CAJAS.
        /// </summary>
        public string _TituloCajas
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_CAJAS"))
                    return string.Empty;

                return Convert.ToString(_lisCamposFACTUCNF["TIT_CAJAS"]._NewVal).Trim();
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_CAJAS"))
                    _lisCamposFACTUCNF["TIT_CAJAS"]._NewVal = value.Trim();
            }
        }

        /// <summary>
        /// These three title properties (TIT_IMP_AR, TIT_MEDIDA, TIT_PRMEDIDA) do not trim, unlike
        /// the two above, so stored padding is returned unchanged.
        /// </summary>
        public string _TituloImpuestoArticulo
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_IMP_AR"))
                    return string.Empty;

                return Convert.ToString(this._lisCamposFACTUCNF["TIT_IMP_AR"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_IMP_AR"))
                    this._lisCamposFACTUCNF["TIT_IMP_AR"]._NewVal = value;
            }
        }

        public string _TituloUnidadesMedida
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_MEDIDA"))
                    return string.Empty;

                return Convert.ToString(this._lisCamposFACTUCNF["TIT_MEDIDA"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_MEDIDA"))
                    this._lisCamposFACTUCNF["TIT_MEDIDA"]._NewVal = value;
            }
        }

        public string _TituloPrecioMedida
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("TIT_PRMEDIDA"))
                    return string.Empty;

                return Convert.ToString(this._lisCamposFACTUCNF["TIT_PRMEDIDA"]._NewVal);
            }
            set
            {
                if (_lisCamposFACTUCNF.ContainsKey("TIT_PRMEDIDA"))
                    this._lisCamposFACTUCNF["TIT_PRMEDIDA"]._NewVal = value;
            }
        }

        /// <summary>
        /// Prefix text kept in the counters dictionary under PREFI_ARTI rather than in FACTUCNF.
        /// </summary>
        public string _PrefijoArticulo
        {
            get
            {
                if (!_lisCamposCONTADORES.ContainsKey("PREFI_ARTI"))
                    return string.Empty;
                // The getter trims, but the setter below stores the value untouched, so padding
                // written here stays in the field while every read returns it trimmed; for example
                // storing " A " reads back as "A".
                return Convert.ToString(this._lisCamposCONTADORES["PREFI_ARTI"]._NewVal).Trim();
            }
            set
            {
                if (this._lisCamposCONTADORES.ContainsKey("PREFI_ARTI"))
                    this._lisCamposCONTADORES["PREFI_ARTI"]._NewVal = value;
            }
        }
    }
}
