/*
 * Holds one article record and exposes each of its columns as a typed property over the field
 * dictionary _lisCampos. Most getters read through _Campo, and most setters write _NewVal only
 * when the column's key exists, so assigning to an absent column is silently ignored. Several
 * flags (SUPLIDOS, PVERDE, VENSERIE, lots, boxes, weight, sizes and colours) are checked by
 * _ValidaOpcionesSuplidos overloads before a write goes through. Lot-related values are delegated
 * to a lazily created ArtLot, additional fields are cached per article code, and the tariff
 * properties and _EANPeso go straight to the database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.lote.Clases;
using brinoria.@global;
using System.Runtime.CompilerServices;
using brinoria.images;
using brinoria.interficies;
using brinoria.articulo.DataAccess.Interfaz;
using SQL = brinoria.db.DB;
using brinoria.articulo.Clases;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA, IDisposable
    {
        /// <summary>
        /// Cache behind _ListCamposAdicionales, rebuilt whenever its code no longer matches
        /// _Codigo.
        /// </summary>
        private ListCamposAdicionales _oListCamposAdicionales;
        /// <summary>
        /// Created on first read of _ArtLot and never reset here, so it keeps the code and lot mode
        /// it was built with.
        /// </summary>
        private ArtLot _oArtLot;
        protected internal bool _lClonandoObjeto;
        private IGestionTipoIVA _oTipoIVACuentaRel;
        private IObra _oTipoIVAObraCuentaRel;
        /// <summary>
        /// Backing fields written by setters, but the matching getters read _lisCampos through
        /// _Campo. They therefore hold the last value assigned, not necessarily what the getter
        /// returns.
        /// </summary>
        private decimal _nMinimo;
        private decimal _nMaximo;
        private bool _lAviso;
        /// <summary>
        /// Set together with _ArtLot._Lote in the _Venlote setter, but only after validation
        /// accepts the value.
        /// </summary>
        private bool _lVenlote;
        /// <summary>
        /// Set only by the _Con_Cajas setter. The _Con_Cajas getter ignores it and derives its
        /// answer from UNICAJA.
        /// </summary>
        private bool _lCon_Cajas;
        /// <summary>
        /// Set only by the _Con_Peso setter. The getter derives its answer from the PESO text
        /// instead.
        /// </summary>
        private bool _lCon_Peso;
        private bool _lCon_TallasyColores;
        private bool _lActuaPreciosPendientes;

        /// <summary>
        /// Per-article child collections, typed by nested classes of Articulo.
        /// </summary>
        private Articulo.Barras _oBarras;
        private Articulo.EAN128 _oEAN128;
        private Articulo.Ofertas _oOfertas;
        private Articulo.Escandallos _oEscandallos;
        private Articulo.Precios _oPrecios;
        private Articulo.UltimosCostes _oUltimosCostes;
        private Articulo.PreciosTyC _oPreciosTyC;
        private brinoria.ewbase.Clases.Imagenes _oImagenes;
        private Articulo.StockMaxMinAlmacen _oStockMaxMinAlmacen;
        private Articulo.EANPesos _oEANPesos;
        private Articulo.ArticuloTallas _oArticuloTallas;
        private Articulo.ArticuloColores _oArticuloColores;
        private Articulo.Idiomas _oIdiomas;
        private Articulo.Referencias _oReferencias;
        private Articulo.Categorias _oCategorias;
        private brinoria.lote.Clases.Lote _oLote;
        private string _cNombreMarca;
        private string _cNombreFamilia;

        //----VENTAS
        private bool _lJuntar_en_Ventas;

        /// <summary>
        /// Nuevo campo clave para el codigo
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                base._Codigo = value;
                // Keeps _Stock pointing at the same article as this record. It is skipped when the
                // new code is blank or _Stock is null, so a blank code leaves _Stock's previous
                // article in place.
                if (!string.IsNullOrWhiteSpace(_Codigo) && _Stock != null)
                {
                    _Stock._Articulo = _Codigo;
                }
            }
        }

        /// <summary>
        /// Additional fields for this article, loaded on demand and reloaded when the article code
        /// changes.
        /// </summary>
        public ListCamposAdicionales _ListCamposAdicionales
        {
            get
            {
                // Example: the cache was loaded for code "A1" and _Codigo then becomes "B2". The
                // next read builds a new list for "B2" and calls _Load on it. A value assigned
                // through the setter is kept only while its code matches _Codigo.
                if (_oListCamposAdicionales == null || _oListCamposAdicionales._GetCodigo() != this._Codigo)
                {
                    this._oListCamposAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Articulos, this._Codigo);
                    this._oListCamposAdicionales._Load();
                }
                return this._oListCamposAdicionales;
            }
            set
            {
                this._oListCamposAdicionales = value;
            }
        }

        /// <summary>
        /// Lot settings for this article. VENLOTE, VENUBICA, the lot dates and the weight-only flag
        /// all read and write through this object.
        /// </summary>
        public ArtLot _ArtLot
        {
            get
            {
                if (_oArtLot == null)
                {
                    // The code-bound constructor is used only when _lLotes is set. Otherwise an
                    // empty ArtLot is built. Because the instance is cached, later changes to
                    // _lLotes or _Codigo do not rebuild it.
                    if (_lLotes)
                    {
                        _oArtLot = new ArtLot(this._Codigo);
                    }
                    else
                    {
                        _oArtLot = new ArtLot();
                    }
                }
                return _oArtLot;
            }
        }
        /// <summary>
        /// Same read/write pattern as most columns below: the getter goes through _Campo, and the
        /// setter changes _NewVal only if MARCA is in _lisCampos. This setter also stores the raw
        /// value in _cMarca whether or not the key exists.
        /// </summary>
        public string _Marca
        {
            get { return Convert.ToString(this._Campo("MARCA")); }
            set
            {
                _cMarca = value;
                if (this._lisCampos.ContainsKey("MARCA"))
                {
                    this._lisCampos["MARCA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Unlike _Marca, this setter keeps no backing copy and calls _Exportar_Null only after it
        /// has actually written FAMILIA.
        /// </summary>
        public string _Familia
        {
            get { return Convert.ToString(this._Campo("FAMILIA")); }
            set
            {
                if (this._lisCampos.ContainsKey("FAMILIA"))
                {
                    this._lisCampos["FAMILIA"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Reads _NewVal directly instead of going through _Campo, and returns an empty string when
        /// TIPO_IVA is not in the dictionary.
        /// </summary>
        public string _Tipo_Iva
        {
            get
            {
                if (this._lisCampos.ContainsKey("TIPO_IVA"))
                {
                    return this._lisCampos["TIPO_IVA"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (this._lisCampos.ContainsKey("TIPO_IVA"))
                {
                    this._lisCampos["TIPO_IVA"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Second name for _Tipo_Iva. Both names share the TIPO_IVA entry and its _Exportar_Null
        /// call.
        /// </summary>
        public string _TipoIVA
        {
            get
            {
                return this._Tipo_Iva;
            }
            set
            {
                this._Tipo_Iva = value;
            }
        }

        //----VENTAS
        public IGestionTipoIVA _TipoIVACuentaRel
        {
            // Plain reference holder with no column behind it. Nothing in this class fills it in.
            get
            {
                return _oTipoIVACuentaRel;
            }
            set
            {
                _oTipoIVACuentaRel = value;
            }
        }
    
        /// <summary>
        /// Read-only. Returns 0 when GRUPOIVA is absent from _lisCampos.
        /// </summary>
        public int _Grupo_Iva
        {
            get
            {
                if (this._lisCampos.ContainsKey("GRUPOIVA"))
                {
                    return Convert.ToInt32(this._lisCampos["GRUPOIVA"]._NewVal);
                }
                return 0;
            }

        }

        public bool _Iva_incluido // Incluido el Iva en el Precio
        {
            get { return Convert.ToBoolean(this._Campo("IVA_INC")); }
        }

        /// <summary>
        /// Also stores the raw value in _cSubfamilia, even when SUBFAMILIA is not in the
        /// dictionary.
        /// </summary>
        public string _Subfamilia
        {
            get { return Convert.ToString(this._Campo("SUBFAMILIA")); }
            set
            {
                _cSubfamilia = value;
                if (this._lisCampos.ContainsKey("SUBFAMILIA"))
                {
                    this._lisCampos["SUBFAMILIA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Also stores the raw value in _cCarac, even when CARAC is absent.
        /// </summary>
        public string _Caracteristica
        {
            get { return Convert.ToString(this._Campo("CARAC")); }
            set
            {
                _cCarac = value;
                if (this._lisCampos.ContainsKey("CARAC"))
                {
                    this._lisCampos["CARAC"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Also stores the raw value in _cAbreviatura, even when ABREV is absent.
        /// </summary>
        public string _Abreviatura
        {
            get { return Convert.ToString(this._Campo("ABREV")); }
            set
            {
                _cAbreviatura = value;
                if (this._lisCampos.ContainsKey("ABREV"))
                {
                    this._lisCampos["ABREV"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// The backing _nMinimo is updated even if MINIMO is absent, while the getter keeps reading
        /// the column.
        /// </summary>
        public decimal _Minimo
        {
            get { return Convert.ToDecimal(this._Campo("MINIMO")); }
            set
            {
                this._nMinimo = value;
                if (this._lisCampos.ContainsKey("MINIMO"))
                {
                    this._lisCampos["MINIMO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as _Minimo, for MAXIMO and _nMaximo.
        /// </summary>
        public decimal _Maximo
        {
            get { return Convert.ToDecimal(this._Campo("MAXIMO")); }
            set
            {
                this._nMaximo = value;
                if (this._lisCampos.ContainsKey("MAXIMO"))
                {
                    this._lisCampos["MAXIMO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as _Minimo, for AVISO and _lAviso.
        /// </summary>
        public bool _Aviso
        {
            get { return Convert.ToBoolean(this._Campo("AVISO")); }
            set
            {
                this._lAviso = value;
                if (this._lisCampos.ContainsKey("AVISO"))
                {
                    this._lisCampos["AVISO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// The three discount columns are read-only here. Each one is converted to decimal on every
        /// read.
        /// </summary>
        public decimal _Dto1
        {
            get { return Convert.ToDecimal(this._Campo("DTO1")); }
        }

        public decimal _Dto2
        {
            get { return Convert.ToDecimal(this._Campo("DTO2")); }
        }

        public decimal _Dto3
        {
            get { return Convert.ToDecimal(this._Campo("DTO3")); }
        }
        /// <summary>
        /// Read and write MARGEN with no backing field.
        /// </summary>
        public decimal _Margen
        {
            get { return Convert.ToDecimal(this._Campo("MARGEN")); }
            set
            {
                if (this._lisCampos.ContainsKey("MARGEN"))
                {
                    this._lisCampos["MARGEN"]._NewVal = value;
                }
            }
        }
        public string _Tcp
        {
            get { return Convert.ToString(this._Campo("TCP")); }
            set
            {
                if (this._lisCampos.ContainsKey("TCP"))
                {
                    this._lisCampos["TCP"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// The high date (FECHAALTA) and the low date (FECHABAJA) are stored as plain DateTime
        /// values, unlike the nullable last-purchase and last-sale dates.
        /// </summary>
        public DateTime _Fechaalta
        {
            get { return Convert.ToDateTime(this._Campo("FECHAALTA")); }
            set
            {
                if (this._lisCampos.ContainsKey("FECHAALTA"))
                {
                    this._lisCampos["FECHAALTA"]._NewVal = value;
                }
            }
        }

        public DateTime _Fechabaja
        {
            get { return Convert.ToDateTime(this._Campo("FECHABAJA")); }
            set
            {
                if (this._lisCampos.ContainsKey("FECHABAJA"))
                {
                    this._lisCampos["FECHABAJA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Read and write the BAJA column as a boolean, with no validation.
        /// </summary>
        public bool _Baja
        {
            get { return Convert.ToBoolean(this._Campo("BAJA")); }
            set
            {
                if (this._lisCampos.ContainsKey("BAJA"))
                {
                    this._lisCampos["BAJA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Writes only when _ValidaOpcionesSuplidos accepts the value. A rejected value leaves
        /// SUPLIDOS unchanged and nothing is raised here.
        /// </summary>
        public bool _Suplidos
        {
            get { return Convert.ToBoolean(this._Campo("SUPLIDOS")); }
            set
            {
                if (_ValidaOpcionesSuplidos(value))
                {
                    if (this._lisCampos.ContainsKey("SUPLIDOS"))
                    {
                        this._lisCampos["SUPLIDOS"]._NewVal = value;
                    }
                }
            }
        }

        public string _ConceptoSuplidos
        {
            get { return Convert.ToString(this._Campo("CSUPLIDO")); }
            set
            {
                if (this._lisCampos.ContainsKey("CSUPLIDO"))
                {
                    this._lisCampos["CSUPLIDO"]._NewVal = value;
                }
            }
        }

        public string _NombreAmpliado
        {
            get { return Convert.ToString(this._Campo("NOMBRE2")); }
            set
            {
                if (this._lisCampos.ContainsKey("NOMBRE2"))
                {
                    this._lisCampos["NOMBRE2"]._NewVal = value;
                }
            }
        }

        public string _Contrapar
        {
            get { return Convert.ToString(this._Campo("CONTRAPAR")); }
            set
            {
                if (this._lisCampos.ContainsKey("CONTRAPAR"))
                {
                    this._lisCampos["CONTRAPAR"]._NewVal = value;
                }
            }
        }

        public string _Contrapco
        {
            get { return Convert.ToString(this._Campo("CONTRAPCO")); }
            set
            {
                if (this._lisCampos.ContainsKey("CONTRAPCO"))
                {
                    this._lisCampos["CONTRAPCO"]._NewVal = value;
                }
            }
        }

        public string _Observacion
        {
            get { return Convert.ToString(this._Campo("OBSERVACIO")); }
            set
            {
                if (this._lisCampos.ContainsKey("OBSERVACIO"))
                {
                    this._lisCampos["OBSERVACIO"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Reads _NewVal directly and returns 0 when GARANTIA is not loaded.
        /// </summary>
        public int _Garantia
        {
            get
            {
                if (this._lisCampos.ContainsKey("GARANTIA"))
                {
                    return Convert.ToInt32(this._lisCampos["GARANTIA"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("GARANTIA"))
                {
                    this._lisCampos["GARANTIA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when IMAGEN is absent. A write that lands also calls
        /// _Exportar_Null.
        /// </summary>
        public string _Imagen
        {
            get
            {
                if (this._lisCampos.ContainsKey("IMAGEN"))
                {
                    return this._lisCampos["IMAGEN"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (this._lisCampos.ContainsKey("IMAGEN"))
                {
                    this._lisCampos["IMAGEN"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Maps to COST_ULT1 with no recalculation or history here.
        /// </summary>
        public decimal _UltimoCoste
        {
            get { return Convert.ToDecimal(this._Campo("COST_ULT1")); }
            set
            {
                if (this._lisCampos.ContainsKey("COST_ULT1"))
                {
                    this._lisCampos["COST_ULT1"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public DateTime? _FechaUltimaCompra
        {
            // A database null becomes a C# null, so callers can tell "no purchase yet" apart from
            // a real date.
            get
            {
                object ultFecha = this._Campo("ULT_FECHA");
                return ultFecha != DBNull.Value ? Convert.ToDateTime(ultFecha) : null;
            }
            set
            {
                if (this._lisCampos.ContainsKey("ULT_FECHA"))
                {
                    this._lisCampos["ULT_FECHA"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public DateTime? _FechaUltimaVenta
        {
            // Same DBNull-to-null mapping as _FechaUltimaCompra, applied to FECHA_ULT.
            get
            {
                object ultFechaVenta = this._Campo("FECHA_ULT");
                return ultFechaVenta != DBNull.Value ? Convert.ToDateTime(ultFechaVenta) : null;
            }
            set
            {
                if (this._lisCampos.ContainsKey("FECHA_ULT"))
                {
                    this._lisCampos["FECHA_ULT"]._NewVal = value;
                }
            }
        }

        public bool _Desglose
        {
            get
            {
                // Any non-zero DESGLOSE value counts as having a breakdown, whatever breakdown
                // type it is.
                if (Convert.ToInt32(this._Campo("DESGLOSE")) == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (this._lisCampos.ContainsKey("DESGLOSE"))
                {
                    // Clearing writes SinDesglose into both DESGLOSE and TIPO_ESCAN. Only DESGLOSE
                    // is key-checked, so TIPO_ESCAN is expected to be present whenever DESGLOSE
                    // is.
                    if (!value)
                    {
                        this._lisCampos["DESGLOSE"]._NewVal = Articulo.TipoDesglose.SinDesglose;
                        this._lisCampos["TIPO_ESCAN"]._NewVal = Articulo.TipoEscandallo.SinDesglose;
                    }
                    else if (this._Desglose != value)
                    {
                        this._lisCampos["DESGLOSE"]._NewVal = Articulo.TipoDesglose.PrecioProductoPrincipal;
                        this._lisCampos["TIPO_ESCAN"]._NewVal = Articulo.TipoEscandallo.Ventas;
                    }
                }
            }
        }

        //----VENTAS
        public bool _IVALoteNavidad
        {
            // Maps to the IVALOT column as a boolean.
            get { return Convert.ToBoolean(this._Campo("IVALOT")); }
            set
            {
                if (this._lisCampos.ContainsKey("IVALOT"))
                {
                    this._lisCampos["IVALOT"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public decimal _Peso
        {
            get
            {
                // The stored text uses '.' (any ',' is mapped to '.') and is parsed with the
                // invariant culture, so "1.5" gives 1.5 whatever the current culture.
                string cPeso = Convert.ToString(this._Campo("PESO")).Replace(",", ".");
                // A blank PESO, including the empty string the setter writes for zero, reads back
                // as 0.
                if (string.IsNullOrWhiteSpace(cPeso))
                {
                    return 0.0m;
                }
                return Convert.ToDecimal(cPeso, System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                if (this._lisCampos.ContainsKey("PESO"))
                {
                    // Zero is stored as an empty string rather than "0". Both forms make _Con_Peso
                    // read false.
                    if (value == 0)
                    {
                        this._lisCampos["PESO"]._NewVal = "";
                    }
                    else
                    {
                        // Formats with the current culture and then swaps the separator held in
                        // the global wc_point for '.'. Example: if wc_point holds ',' and 1.5
                        // formats as "1,5", the stored text is "1.5", which the getter parses with
                        // the invariant culture.
                        this._lisCampos["PESO"]._NewVal = Convert.ToString(value).Replace(EW_GLOBAL._GetVariable("wc_point").ToString(), ".");
                    }

                }
            }
        }


        /// <summary>
        /// Unlike _Peso, the setter stores the decimal value itself rather than text, while the
        /// getter still parses the text form.
        /// </summary>
        public decimal _Litros
        {
            get
            {
                string cLitros = Convert.ToString(this._Campo("LITROS"));
                decimal nLitros;

                // Only a sign and a decimal point are allowed when parsing. Example: "1,5" becomes
                // "1.5", which gives 1.5. "1.000,5" becomes "1.000.5", which fails to parse and
                // yields 0.
                if (string.IsNullOrWhiteSpace(cLitros) || !decimal.TryParse(cLitros.Replace(",", "."), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out nLitros))
                {
                    return 0.0m;
                }

                return nLitros;
            }
            set
            {
                if (this._lisCampos.ContainsKey("LITROS"))
                {
                    this._lisCampos["LITROS"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public decimal _Unicaja
        {
            // _Con_Cajas is derived from this column being non-zero.
            get { return Convert.ToDecimal(this._Campo("UNICAJA")); }
            set
            {
                if (this._lisCampos.ContainsKey("UNICAJA"))
                {
                    this._lisCampos["UNICAJA"]._NewVal = value;
                }
            }
        }

        public bool _PVerde
        {
            get
            {
                // Reading has side effects. When PVERDE is false, P_TAN is set to 0. When it is
                // true and the code is 0, P_TAN is set to 1. Each write goes through the
                // _PVerdePorcentaje setter, so it only happens when P_TAN is loaded.
                bool lDefecto;
                lDefecto = Convert.ToBoolean(this._Campo("PVERDE"));
                if (!lDefecto)
                {
                    this._PVerdePorcentaje = 0;
                    return lDefecto;
                }
                if (this._PVerdePorcentaje == 0)
                {
                    this._PVerdePorcentaje = 1;
                }
                return lDefecto;
            }
            set
            {
                // Writes only after _ValidaOpcionesSuplidosPVerde accepts the value. Turning it
                // off also zeroes the code and the amount. Turning it on gives a zero code the
                // default 1.
                if (_ValidaOpcionesSuplidosPVerde(value))
                {
                    if (this._lisCampos.ContainsKey("PVERDE"))
                    {
                        this._lisCampos["PVERDE"]._NewVal = value;
                    }
                    if (!value)
                    {
                        this._PVerdePorcentaje = 0;
                        this._PVerdeImporte = 0.00m;
                    }
                    else
                    {
                        if (this._PVerdePorcentaje == 0)
                        {
                            this._PVerdePorcentaje = 1;
                        }
                    }
                }
            }
        }
        public decimal _PVerdeImporte
        {
            get
            {
                // Amount column P_IMPORTE, zeroed by the _PVerde setter when the flag is turned
                // off.
                return Convert.ToDecimal(this._Campo("P_IMPORTE"));
            }
            set
            {
                if (this._lisCampos.ContainsKey("P_IMPORTE"))
                {
                    this._lisCampos["P_IMPORTE"]._NewVal = value;
                }
            }
        }
        public int _PVerdePorcentaje
        {
            get
            {
                // P_TAN is reported only while PVERDE is true. Otherwise 0 is returned whatever is
                // stored.
                if (Convert.ToBoolean(this._Campo("PVERDE")))
                {
                    return Convert.ToInt32(this._Campo("P_TAN"));
                }
                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("P_TAN"))
                {
                    this._lisCampos["P_TAN"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// P_TAN packs two settings that _PVerdeBase and _PVerdeCalculo decode: 1 is base 1 with
        /// calculation 1, 2 is base 2 with calculation 2, 3 is base 2 with calculation 1, and 4 is
        /// base 1 with calculation 2. Any other code decodes as 0 on both.
        /// </summary>
        public int _PVerdeBase
        {
            get
            {
                switch (this._PVerdePorcentaje)
                {
                    case 0: return 0;
                    case 1: return 1;
                    case 4: return 1;
                    case 2: return 2;
                    case 3: return 2;
                    default: return 0;
                }
            }
            set
            {
                // The new base is combined with the current calculation. Example: code 1 (base 1,
                // calculation 1), set base 2, and the calculation is 1, so the code becomes 3. If
                // the calculation reads 0, the code becomes 0. Values other than 0, 1 and 2 leave
                // the code unchanged.
                switch (value)
                {
                    case 0:
                        this._PVerdePorcentaje = 0;
                        break;
                    case 1:
                        // Because _PVerdePorcentaje reads 0 while PVERDE is false, setting the
                        // base then finds calculation 0 and stores 0.
                        switch (this._PVerdeCalculo)
                        {
                            case 1: this._PVerdePorcentaje = 1;
                                break;
                            case 2: this._PVerdePorcentaje = 4;
                                break;
                            default: this._PVerdePorcentaje = 0;
                                break;
                        }
                        break;
                    case 2:
                        switch (this._PVerdeCalculo)
                        {
                            case 1: this._PVerdePorcentaje = 3;
                                break;
                            case 2: this._PVerdePorcentaje = 2;
                                break;
                            default: this._PVerdePorcentaje = 0;
                                break;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// The inverse view of the same P_TAN code: 1 and 3 map to calculation 1, 2 and 4 map to
        /// calculation 2.
        /// </summary>
        public int _PVerdeCalculo
        {
            get
            {
                switch (this._PVerdePorcentaje)
                {
                    case 0: return 0;
                    case 1: return 1;
                    case 3: return 1;
                    case 4: return 2;
                    case 2: return 2;
                    default: return 0;
                }
            }
            set
            {
                // The new calculation is combined with the current base. Example: code 2 (base 2,
                // calculation 2), set calculation 1, and the base is 2, so the code becomes 3.
                // Out-of-range values leave the code unchanged.
                switch (value)
                {
                    case 0:
                        this._PVerdePorcentaje = 0;
                        break;
                    case 1:
                        switch (this._PVerdeBase)
                        {
                            case 1: this._PVerdePorcentaje = 1;
                                break;
                            case 2: this._PVerdePorcentaje = 3;
                                break;
                            default: this._PVerdePorcentaje = 0;
                                break;
                        }
                        break;
                    case 2:
                        switch (this._PVerdeBase)
                        {
                            case 1: this._PVerdePorcentaje = 4;
                                break;
                            case 2: this._PVerdePorcentaje = 2;
                                break;
                            default: this._PVerdePorcentaje = 0;
                                break;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Maps to the ART_IMPUES text column.
        /// </summary>
        public string _PVerdeArticulo
        {
            get { return Convert.ToString(this._Campo("ART_IMPUES")); }
            set
            {
                if (this._lisCampos.ContainsKey("ART_IMPUES"))
                {
                    this._lisCampos["ART_IMPUES"]._NewVal = value;
                }
            }
        }


        public int _Tipo_PVP
        {
            get
            {
                // Converted through Int16, so a stored value outside the short range throws on
                // read.
                return Convert.ToInt16(this._Campo("TIPO_PVP"));
            }

            set
            {
                if (this._lisCampos.ContainsKey("TIPO_PVP"))
                {
                    this._lisCampos["TIPO_PVP"]._NewVal = value;
                }
            }
        }

        public bool _Internet
        {
            get { return Convert.ToBoolean(this._Campo("INTERNET")); }
            set
            {
                if (this._lisCampos.ContainsKey("INTERNET"))
                {
                    this._lisCampos["INTERNET"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public bool _NoTenerEnCuentaStock
        {
            // Maps to the STOCK column as a boolean.
            get { return Convert.ToBoolean(this._Campo("STOCK")); }
            set
            {
                if (this._lisCampos.ContainsKey("STOCK"))
                {
                    this._lisCampos["STOCK"]._NewVal = value;
                }
            }
        }

        //----VENTAS
        public bool _Factura_Autorepercutida
        {
            // Maps to the FACT_AREPE column as a boolean.
            get { return Convert.ToBoolean(this._Campo("FACT_AREPE")); }
            set
            {
                if (this._lisCampos.ContainsKey("FACT_AREPE"))
                {
                    this._lisCampos["FACT_AREPE"]._NewVal = value;
                }
            }
        }

        public string _Ubicacion
        {
            get { return Convert.ToString(this._Campo("UBICACION")); }
            set
            {
                if (this._lisCampos.ContainsKey("UBICACION"))
                {
                    this._lisCampos["UBICACION"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Maps to the ARANCELES column as a decimal.
        /// </summary>
        public decimal _Aranceles
        {
            get { return Convert.ToDecimal(this._Campo("ARANCELES")); }
            set
            {
                if (this._lisCampos.ContainsKey("ARANCELES"))
                {
                    this._lisCampos["ARANCELES"]._NewVal = value;
                }
            }
        }

        public decimal _Puntos
        {
            get { return Convert.ToDecimal(this._Campo("PUNTOS")); }
            set
            {
                if (this._lisCampos.ContainsKey("PUNTOS"))
                {
                    this._lisCampos["PUNTOS"]._NewVal = value;
                }
            }
        }

        public string _Modelo
        {
            get { return Convert.ToString(this._Campo("MODELO")); }
            set
            {
                if (this._lisCampos.ContainsKey("MODELO"))
                {
                    this._lisCampos["MODELO"]._NewVal = value;
                }
            }
        }

        public string _CN8
        {
            get { return Convert.ToString(this._Campo("CN8")); }
            set
            {
                if (this._lisCampos.ContainsKey("CN8"))
                {
                    this._lisCampos["CN8"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Maps to the CODINTRADI column, not to a column named after the property.
        /// </summary>
        public string _AdiCN8
        {
            get { return Convert.ToString(this._Campo("CODINTRADI")); }
            set
            {
                if (this._lisCampos.ContainsKey("CODINTRADI"))
                {
                    this._lisCampos["CODINTRADI"]._NewVal = value;
                }
            }
        }

        public bool _SeguroIntr
        {
            get { return Convert.ToBoolean(this._Campo("SEGUROINTR")); }
            set
            {
                if (this._lisCampos.ContainsKey("SEGUROINTR"))
                {
                    this._lisCampos["SEGUROINTR"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Uses ACTUA_COLO when it is loaded. Otherwise the result is 0 when _lColor is off and 2
        /// when it is on.
        /// </summary>
        public int _PreciosDistintos
        {
            get
            {
                if (this._lisCampos.ContainsKey("ACTUA_COLO"))
                {
                    return Convert.ToInt32(this._lisCampos["ACTUA_COLO"]._NewVal);
                }
                else if (!this._lColor)
                {
                    return 0;
                }
                return 2;
            }
            set
            {
                if (this._lisCampos.ContainsKey("ACTUA_COLO"))
                {
                    this._lisCampos["ACTUA_COLO"]._NewVal = value;
                }
            }
        }

        public bool _Retencion
        {
            // True exactly when the trimmed RETENCION text is "N", so " N " also reads true. The
            // setter writes "N" for true and an empty string for false.
            get { return Convert.ToString(this._Campo("RETENCION")).Trim() == "N"; }
            set
            {
                if (this._lisCampos.ContainsKey("RETENCION"))
                {
                    this._lisCampos["RETENCION"]._NewVal = value ? "N": string.Empty;
                }
            }
        }

        /// <summary>
        /// Es el del campo TIPO_ART del articulo propiamente
        /// </summary>
        public int _Tipo_Art
        {
            get
            {
                // Converted through Int16, like _Tipo_PVP.
                return Convert.ToInt16(this._Campo("TIPO_ART"));
            }

            set
            {
                if (this._lisCampos.ContainsKey("TIPO_ART"))
                {
                    this._lisCampos["TIPO_ART"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Es el del campo TIPO del articulo, no del art_lot
        /// </summary>
        public int _Tipo
        {
            get
            {
                return Convert.ToInt16(this._Campo("TIPO"));
            }

            set
            {
                if (this._lisCampos.ContainsKey("TIPO"))
                {
                    this._lisCampos["TIPO"]._NewVal = value;
                }
            }
        }

        public TipoArticulo _TipoArticulo
        {
            get
            {
                // The number is parsed as its decimal text. Enum.Parse accepts a numeric string
                // even when no member of TipoArticulo has that value, so the result may be an
                // undefined enum value.
                return (TipoArticulo)(Enum.Parse(typeof(TipoArticulo), Convert.ToString(this._Tipo_Art)));
            }
            set
            {
                // Goes through _Tipo_Art, so the write is ignored when TIPO_ART is not loaded.
                this._Tipo_Art = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Los campos SUPLIDOS, VENSERIE y PESO son como excluyentes entre ellas.
        /// Solo se puede marcar una de las 3 en todo momento. Si desmarcamos las 3 se habilitan las 3 para poder ser marcadas otra vez
        /// </summary>
        public bool _Venserie
        {
            get
            {
                return Convert.ToBoolean(this._Campo("VENSERIE"));
            }
            set
            {
                // Each flag setter calls the eight-argument validator with the current values of
                // the other flags and puts its new value in its own slot. The order is suplidos,
                // pverde, sizes and colours, venlote, venserie, boxes, weight, then false.
                if (this._ValidaOpcionesSuplidos(this._Suplidos, this._PVerde, this._Con_TallasyColores, this._Venlote, value, this._Con_Cajas, this._Con_Peso, false))
                {
                    if (this._lisCampos.ContainsKey("VENSERIE"))
                    {
                        this._lisCampos["VENSERIE"]._NewVal = value;
                    }

                    // Series handling follows the value only when validation accepted it.
                    this.__ActivarTrabajoSeriesArticulo(value);
                }
            }
        }

        /// <summary>
        /// Requires both the _lSeries switch and the VENSERIE column to be true.
        /// </summary>
        public bool _UsaSeries
        {
            get { return this._lSeries && this._Venserie; }
        }

        public bool _EsMontaje
        {
            get
            {
                // True only when VENSERIE is set and MODELO is not blank.
                if (this._Venserie && !string.IsNullOrWhiteSpace(this._Modelo))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// El parámetro EANPeso vuelve a estar en el artículo, el control sobre los parámetros SUPLIDOS, PVERDE, VENSERIE, PESO y VENLOTE
        /// se seguirá haciendo en la tabla propiamente, para habilitar y deshabilitar los campos en la ventana y también en los validados. Por ello, 
        /// para que este parámetro no interfiera en ningún momento con los demás parámetros y que coja un valor que no es correcto,
        /// se deshabilita el parámetro EANPeso siempre que gestionemos series.
        /// </summary>
        public bool _EANPeso
        {
            get
            {
                // Reads the same VENSERIE column as _Venserie, so both properties always report
                // the same value.
                return Convert.ToBoolean(this._Campo("VENSERIE"));
            }
            set
            {
                // Acts only while _lSeries is off and skips the validation used by _Venserie. It
                // updates _lEanPeso and the in-memory field.
                if (!this._lSeries)
                {
                    this._lEanPeso = value;
                    if (this._lisCampos.ContainsKey("VENSERIE"))
                    {
                        this._lisCampos["VENSERIE"]._NewVal = value;
                        this._Exportar_Null();
                    }
                    // Also runs an UPDATE on GESTION ARTICULO for the current code at once,
                    // independent of any later save. This update runs even when VENSERIE is not in
                    // _lisCampos.
                    DB.SQLExec(" Update " + DB.SQLDatabase("GESTION", "ARTICULO") + " set  venserie = " + DB.SQLString(value) + " where codigo = "+ DB.SQLString(this._Codigo));
                }
            }
        }
        /// <summary>
        /// Venlote coge su valor del campo correspondiente en la clase ArtLot
        /// </summary>
        public bool _Venlote
        {
            get
            {
                // Reading may create the ArtLot under the rules of _ArtLot.
                return this._ArtLot._Lote;
            }
            set
            {
                // A rejected value changes neither _lVenlote nor ArtLot.
                if (_ValidaOpcionesSuplidosLotes(value))
                {
                    _lVenlote = value;
                    this._ArtLot._Lote = value;
                }
            }
        }

        #region Lote Clase ArtLot: los parametros VENLOTE y PESO siguen la norma común de campos y no de variables de la clase
        /// <summary>
        /// Venubica coge su valor del campo correspondiente en la clase ArtLot
        /// </summary>
        public bool _Venubica
        {
            // This property and the four after it pass straight through to ArtLot, with no
            // validation and no _lisCampos entry.
            get
            {
                return this._ArtLot._Lote2;
            }
            set
            {
                this._ArtLot._Lote2 = value;
            }
        }

        public DateTime? _LoteAlta
        {
            get
            {
                return this._ArtLot._Fecha;
            }
            set
            {
                this._ArtLot._Fecha = value;
            }
        }

        public string _LoteRegistro
        {
            get
            {
                return this._ArtLot._Registro;
            }
            set
            {
                this._ArtLot._Registro = value;
            }
        }

        public string _LoteCategoria
        {
            get
            {
                return this._ArtLot._Categoria;
            }
            set
            {
                this._ArtLot._Categoria = value;
            }
        }

        public string _LoteFitoges
        {
            get
            {
                return this._ArtLot._Fitoges;
            }
            set
            {
                this._ArtLot._Fitoges = value;
            }
        }

        //-----ARTICULOS
        // Campo introducido para gestionar articulos en cajas
        public bool _Con_Cajas
        {
            get
            {
                // Derived only from UNICAJA being non-zero. The setter below changes _lCon_Cajas
                // but not UNICAJA, so assigning true does not make this getter return true.
                return Convert.ToDecimal(this._Campo("UNICAJA")) != 0.0m;
            }
            set
            {
                if (this._ValidaOpcionesSuplidos(this._Suplidos, this._PVerde, this._Con_TallasyColores, this._Venlote, this._Venserie, value, this._Con_Peso, false))
                {
                    _lCon_Cajas = value;
                }
            }
        }
        /// <summary>
        /// Los campos SUPLIDOS, VENSERIE y PESO son como excluyentes entre ellas.
        /// Solo se puede marcar una de las 3 en todo momento. Si desmarcamos las 3 se habilitan las 3 para poder ser marcadas otra vez
        /// </summary>
        public bool _Con_Peso
        {
            get
            {
                // A PESO of "0.0" or any other non-blank text except "0" counts as having a
                // weight.
                return !string.IsNullOrWhiteSpace(Convert.ToString(this._Campo("PESO"))) && Convert.ToString(this._Campo("PESO")) != "0";
            }
            set
            {
                // Only _lCon_Peso changes on success. PESO is untouched, so the getter's answer
                // stays the same.
                if (this._ValidaOpcionesSuplidos(this._Suplidos, this._PVerde, this._Con_TallasyColores, this._Venlote, this._Venserie, this._Con_Cajas, value, false))
                {
                    _lCon_Peso = value;
                }
            }
        }

        #endregion Lote Clase ArtLot
        public bool _Con_TallasyColores
        {
            get
            {
                return Convert.ToBoolean(this._Campo("LCOLOR"));
            }
            set
            {
                // Validated by its own overload, and on success writes both the backing field and
                // LCOLOR.
                if (this._ValidaOpcionesSuplidosTallasColores(value))
                {
                    _lCon_TallasyColores = value;
                    if (this._lisCampos.ContainsKey("LCOLOR"))
                    {
                        this._lisCampos["LCOLOR"]._NewVal = value;
                    }
                }
            }
        }

        public bool _SoloPeso
        {
            get
            {
                // Passed straight through to ArtLot, which the _ArtLot getter creates on first
                // use.
                return this._ArtLot._SoloPeso;
            }
            set
            {
                this._ArtLot._SoloPeso = value;
            }
        }

        /// <summary>
        /// Tipo del desglose, el cual es el tipo de escandallo que se usa a través del link,
        /// getter y setter con enumerado para tratamiento externo.
        /// </summary>
        public TipoDesglose _TipoDesglose
        {
            get
            {
                // The same numeric-string parse as _TipoArticulo, applied to _Tipo_Desglose.
                return (TipoDesglose)(Enum.Parse(typeof(TipoDesglose), Convert.ToString(this._Tipo_Desglose)));
            }
            set
            {
                this._Tipo_Desglose = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// El tipo del campo desglose en base de datos 
        /// </summary>
        public int _Tipo_Desglose
        {
            // Reads _NewVal directly and gives 0 when DESGLOSE is absent.
            get
            {
                if (this._lisCampos.ContainsKey("DESGLOSE"))
                {
                    return Convert.ToInt32(this._lisCampos["DESGLOSE"]._NewVal);
                }
                return 0;
            }
            // Writes only DESGLOSE. Unlike the _Desglose setter, TIPO_ESCAN is not changed
            // alongside it.
            set
            {
                if (this._lisCampos.ContainsKey("DESGLOSE"))
                {
                    this._lisCampos["DESGLOSE"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// El tipo del campo coste de escandallo en base de datos 
        /// </summary>
        public int _Coste_Escandallo
        {
            // Returns 0 when COST_ESCAN is not loaded. A write that lands also calls
            // _Exportar_Null.
            get
            {
                if (this._lisCampos.ContainsKey("COST_ESCAN"))
                {
                    return Convert.ToInt32(this._lisCampos["COST_ESCAN"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("COST_ESCAN"))
                {
                    this._lisCampos["COST_ESCAN"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Tipo de coste de escandallo que se usa a través del link,
        /// getter y setter con enumerado para tratamiento externo.
        /// </summary>
        public TipoCosteEscandallo _TipoCosteEscandallo
        {
            get
            {
                // The numeric-string parse over _Coste_Escandallo, in the same way as
                // _TipoDesglose.
                return (TipoCosteEscandallo)(Enum.Parse(typeof(TipoCosteEscandallo), Convert.ToString(this._Coste_Escandallo)));
            }
            set
            {
                this._Coste_Escandallo = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// El tipo del campo escandallo en base de datos 
        /// </summary>
        public int _Tipo_Escandallo
        {
            // Returns 0 when TIPO_ESCAN is absent. A write that lands also calls _Exportar_Null.
            get
            {
                if (this._lisCampos.ContainsKey("TIPO_ESCAN"))
                {
                    return Convert.ToInt32(this._lisCampos["TIPO_ESCAN"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("TIPO_ESCAN"))
                {
                    this._lisCampos["TIPO_ESCAN"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Tipo del escandallo que se usa a través del link,
        /// getter y setter con enumerado para tratamiento externo.
        /// </summary>
        public TipoEscandallo _TipoEscandallo
        {
            get
            {
                // The numeric-string parse over _Tipo_Escandallo.
                return (TipoEscandallo)(Enum.Parse(typeof(TipoEscandallo), Convert.ToString(this._Tipo_Escandallo)));
            }
            set
            {
                this._Tipo_Escandallo = Convert.ToInt32(value);
            }
        }

        public bool _Desactivar_Escandallo
        {
            get
            {
                // False when DES_ESC is not loaded.
                return this._lisCampos.ContainsKey("DES_ESC") && Convert.ToBoolean(this._lisCampos["DES_ESC"]._NewVal);
            }
            set
            {
                // Clearing is refused when there is no breakdown and the escandallo holds
                // components that _ContieneArticulosEspeciales reports. The value is forced back
                // to true, and the reason goes into _Error_Message with the lot label read from
                // wc_DefLote.
                if (!value && !this._Desglose && this._Escandallos._ContieneArticulosEspeciales())
                {
                    value = true;
                    this._Error_Message = "No puede desmarcar el check 'No mover stock en los componentes en ventas' porque existen componentes en el escandallo que gestionan series o " + Convert.ToString(EW_GLOBAL._GetVariable("wc_DefLote")).Trim() + "." + Environment.NewLine + "Si desea realizar movimientos de stock para dichos componentes al hacer compras o ventas es necesario que se configure el escandallo con desglose.";
                }

                // The forced or requested value is still written, so a refused clear stores true.
                if (this._lisCampos.ContainsKey("DES_ESC"))
                {
                    this._lisCampos["DES_ESC"]._NewVal = value;
                    this._Exportar_Null();
                }

            }
        }

        public decimal _Tarifa1
        {
            // Each read runs a query for tariff '01' and the trimmed article code. Nothing is
            // cached, so repeated reads hit the database each time.
            get { return Convert.ToDecimal(SQL.SQLValor("PVP", "TARIFA = '01' AND ARTICULO", this._Codigo.ToString().Trim(), "PVP", "GESTION")); }
        }

        public decimal _Tarifa2
        {
            // Same query as _Tarifa1, for tariff '02'.
            get { return Convert.ToDecimal(SQL.SQLValor("PVP", "TARIFA = '02' AND ARTICULO", this._Codigo.ToString().Trim(), "PVP", "GESTION")); }
        }

        public decimal _Tarifa3
        {
            // Same query as _Tarifa1, for tariff '03'.
            get { return Convert.ToDecimal(SQL.SQLValor("PVP", "TARIFA = '03' AND ARTICULO", this._Codigo.ToString().Trim(), "PVP", "GESTION")); }
        }

        /// <summary>
        /// Updated only by the _EANPeso setter, and only while _lSeries is off.
        /// </summary>
        private bool _lEanPeso;
        private bool _lBuscar_Por_Barras_Especial;
        private DataTable _oDtTarifas;
        private DataTable _oDtTcps;
        private DataTable _oDtMonedas;
        private bool disposed = false;
        private ewMascara _oDivisaMascaraPrecio;
        private ewMascara _oDivisaMascaraImporte;
        private ewMascara _oDivisaMascaraPrecioTarifas;
        private ewMascara _oDivisaMascaraImporteTarifas;

        /// <summary>
        /// Controlamos si "Forzar actualización de módelo" ha sido clicado por la ventana 
        /// </summary>
        private bool _lModifReferpro;

        /// <summary>
        /// Controlamos si no estamos por ejemplo, en una difusión, porque de ese modo no queremos que también se hagan copias en la tabla
        /// de historico de ultimos precios
        /// </summary>
        protected internal bool _ActualizarPreciosMediosEnUltimosCostes;

        /// <summary>
        /// Data-access dependency exposed as a public field, so any caller can replace it.
        /// </summary>
        public IArticulosDA _ArticulosDA;
    }
}
