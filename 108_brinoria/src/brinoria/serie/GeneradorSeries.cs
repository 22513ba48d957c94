/*
 * Fills the empty code slots of a list of serial-number lines for one document line, either by
 * taking existing serials from the database or by generating new ones. Each of the four filling
 * methods first runs _ComprobacionesInicialesOk, which counts the empty slots into
 * _nSeriesRequeridas and may seed _SerieInicial, and then builds the exclusion list from codes
 * already in the list and codes reserved for the article. The generators share _SerieInicial as a
 * moving start point and _ListaExclusiones as the set of codes not to offer again, and both keep
 * their changes on the instance between calls. Generated codes are checked with _Disponible and
 * can optionally be written back as the stored counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.serie.Clases;



namespace brinoria.serie
{
    public class GeneradorSeries
    {
        /// <summary>
        /// Holds the slots to fill; a slot counts as empty when its _Codigo is null or the empty
        /// string, and only those slots are filled.
        /// </summary>
        public BindingList<LinVenDetSeries> _Lista
        {
            get
            {
                return _lisLista;
            }
            set
            {
                _lisLista = value;
            }
        }
        /// <summary>
        /// When set and _SerieInicial is blank, the start of the range is taken from the smallest
        /// element of _Lista during the initial check.
        /// </summary>
        public bool _SerieMinimaAutomatica
        {
            get
            {
                return _lSerieMinimaAutomatica;
            }
            set
            {
                _lSerieMinimaAutomatica = value;
            }
        }
        /// <summary>
        /// Start of the range passed to the count-up and to the database query; the generators
        /// overwrite it with the last bare number they produced, so after a call it no longer holds
        /// the value the caller set.
        /// </summary>
        public string _SerieInicial
        {
            get
            {
                return _cSerieIni;
            }
            set
            {
                _cSerieIni = value;
            }
        }
        public string _SerieFinal
        {
            get
            {
                return _cSerieFin;
            }
            set
            {
                _cSerieFin = value;
            }
        }
        public string _Prefijo
        {
            get
            {
                return _cPrefijo;
            }
            set
            {
                _cPrefijo = value;
            }
        }
        /// <summary>
        /// Defaults to true; when false, _Series_Automaticas passes an empty warehouse to the
        /// query.
        /// </summary>
        public bool _FiltrarAlmacen
        {
            get
            {
                return _lFiltrarAlmacen;
            }
            set
            {
                _lFiltrarAlmacen = value;
            }
        }
        public string _AlmacenOperaciones
        {
            get
            {
                return _cAlmacenOperaciones;
            }
            set
            {
                _cAlmacenOperaciones = value;
            }
        }
        /// <summary>
        /// When set, each newly generated code also rewrites NUMSERIE in the COMPRCNF table of the
        /// COMUNES database.
        /// </summary>
        public bool _ActualizarContador
        {
            get
            {
                return _lActualizarContador;
            }
            set
            {
                _lActualizarContador = value;
            }
        }
        public string _ClausulaWhereAdicional
        {
            get
            {
                return _cClausulaWhereAdicional;
            }
            set
            {
                _cClausulaWhereAdicional = value;
            }
        }

        /// <summary>
        /// Loaded lazily: -1 marks the value as not yet read, so the field length for wn_serie is
        /// fetched once and then cached for the instance.
        /// </summary>
        private int _LongitudMaximaDeUnaSerie
        {
            get
            {
                if (longitudMaximaSerie < 0)
                {
                    longitudMaximaSerie = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_serie);
                }
                return longitudMaximaSerie;
            }
        }
        /// <summary>
        /// Set only when a generated code is too long; nothing here resets it, so the text stays
        /// across later calls.
        /// </summary>
        public string _Error_Message
        {
            get { return _cError_Message; }
            private set { _cError_Message = value; }
        }

        // Private
        private string _cSerieIni = "";
        private string _cSerieFin = "";
        private string _cPrefijo = "";
        private BindingList<LinVenDetSeries> _lisLista;
        private bool _lSerieMinimaAutomatica;
        private bool _lFiltrarAlmacen = true;
        private bool _lActualizarContador;
        private string _cAlmacenOperaciones = "";
        private string _cClausulaWhereAdicional = "";
        private int longitudMaximaSerie = -1;
        private IDocumentLinea _oLineaDocumento;
        private string _cError_Message = "";
        private Serie _oSerie = new Serie();
        /// <summary>
        /// Number of empty slots left to fill; set by _ComprobacionesInicialesOk and counted down
        /// only by _Series_Automaticas.
        /// </summary>
        private int _nSeriesRequeridas = 0;
        private List<string> _llisExclusiones;
        /// <summary>
        /// Created on first read so CrearListaExclusiones can add to it directly; entries are never
        /// removed, so repeated calls on one instance keep earlier exclusions.
        /// </summary>
        private List<string> _ListaExclusiones
        {
            get
            {
                if (_llisExclusiones == null)
                {
                    _llisExclusiones = new List<string>();
                }
                return _llisExclusiones;
            }
            set
            {
                _llisExclusiones = value;
            }
        }

        /// <summary>
        /// The line's article, units and warehouse drive every lookup; the list itself must be
        /// given separately through _Lista or _SetLista before any filler runs.
        /// </summary>
        public GeneradorSeries(IDocumentLinea toLinea)
        {
            _oLineaDocumento = toLinea;
        }

        /// <summary>
        /// AddNew appends a blank element and the item then replaces it at the last index, so the
        /// new list has one entry per item in the same order and the previous list is discarded.
        /// </summary>
        public void _SetLista(dynamic list)
        {
            _Lista = new BindingList<LinVenDetSeries>();

            foreach (dynamic item in list)
            {
                _Lista.AddNew();
                _Lista[_Lista.Count() - 1] = item;
            }
        }

        /// <summary>
        /// Takes existing serials from the database. Returns true when the query gives at least one
        /// row, even if there are fewer rows than empty slots: three empty slots and two rows fill
        /// two slots, leave one empty and still return true. Returns false when the article is
        /// empty or no row matches.
        /// </summary>
        public bool _Series_Automaticas()
        {
            if (!_ComprobacionesInicialesOk())
            {
                return false;
            }

            if (_nSeriesRequeridas == 0)
            {
                return true;
            }

            string cArt = _oLineaDocumento._Articulo.Trim();
            // Negative units mark a return, unless the first slot runs in purchase-document or
            // purchase-without-serial mode; the list can't be empty here because at least one slot
            // is missing a code.
            bool lDevolucion = ((Convert.ToInt32(_oLineaDocumento._Unidades) < 0) && _Lista[0]._oModoOperacion != LinVenDetSeries.eTipoFuncionamiento.DocumentoCompra && _Lista[0]._oModoOperacion != LinVenDetSeries.eTipoFuncionamiento.ComprasSinSerie);

            string cAlmacen = string.Empty;
            if (_FiltrarAlmacen)
            {
                // An explicit operations warehouse wins over the line's own warehouse.
                cAlmacen = string.IsNullOrWhiteSpace(_cAlmacenOperaciones) ? _oLineaDocumento._Almacen.Trim() : _cAlmacenOperaciones;
            }
            CrearListaExclusiones();
            bool lContinuar = false;
            DataTable loTabla = _oSerie._Obtener_Series(cArt, lDevolucion, _SerieInicial, _SerieFinal, cAlmacen, _ListaExclusiones, _cClausulaWhereAdicional);
            if (loTabla.Rows.Count > 0)
            {
                lContinuar = true;
                // The first column of each row fills the next empty slot; the loop stops once the
                // count reaches zero, so extra rows are ignored and _PrimerElementoVacio is never
                // asked for a slot that doesn't exist.
                foreach (DataRow item in loTabla.Rows)
                {
                    int count=_PrimerElementoVacio();
                    _Lista[count]._Codigo = item[0].ToString();
                    _nSeriesRequeridas--;
                    if (_nSeriesRequeridas == 0) break;
                }
            }
            else
            {
                lContinuar = false;
            }
            return lContinuar;
        }

        /// <summary>
        /// Generates one new sequential code per empty slot. The loop stops at the first empty
        /// result, which comes from a code exceeding the field length, so the return is true only
        /// if every slot ends up with a code.
        /// </summary>
        public bool _Series_Nuevas_Automaticas()
        {
            if (!_ComprobacionesInicialesOk())
            {
                return false;
            }
            if (_nSeriesRequeridas == 0)
            {
                return true;
            }
            int iPrimerElementoVacio;

            CrearListaExclusiones();


            for (int j = _nSeriesRequeridas; j > 0; j--)
            {
                iPrimerElementoVacio = _PrimerElementoVacio();
                string cCodigoSerie = AddReducidoRecursive();
                if (string.IsNullOrWhiteSpace(cCodigoSerie))
                {
                    break;
                }
                _Lista[iPrimerElementoVacio]._Codigo = cCodigoSerie;
            }

            return _Lista.Count(loSerie => string.IsNullOrEmpty(loSerie._Codigo)) == 0;
        }

        /// <summary>
        /// Same flow for EAN-8 codes but without the early stop: an empty result is written into
        /// the slot, which therefore stays empty, and the final count then returns false.
        /// </summary>
        public bool _Series_Nuevas_Automaticas_EAN8()
        {
            if (!_ComprobacionesInicialesOk())
            {
                return false;
            }
            if (_nSeriesRequeridas == 0)
            {
                return true;
            }
            int iPrimerElementoVacio;

            CrearListaExclusiones();

            for (int j = _nSeriesRequeridas; j > 0; j--)
            {
                iPrimerElementoVacio = _PrimerElementoVacio();
                string cCodigoSerie = AddEAN8DigitRecursive();
                _Lista[iPrimerElementoVacio]._Codigo = cCodigoSerie;
            }

            return _Lista.Count(loSerie => string.IsNullOrEmpty(loSerie._Codigo)) == 0;
        }

        /// <summary>
        /// Same flow as the EAN-8 filler, with codes built by AddEAN13DigitRecursive.
        /// </summary>
        public bool _Series_Nuevas_Automaticas_EAN13()
        {
            if (!_ComprobacionesInicialesOk())
            {
                return false;
            }
            if (_nSeriesRequeridas == 0)
            {
                return true;
            }
            int iPrimerElementoVacio;

            CrearListaExclusiones();


            for (int j = _nSeriesRequeridas; j > 0; j--)
            {
                iPrimerElementoVacio = _PrimerElementoVacio();
                string cCodigoSerie = AddEAN13DigitRecursive();
                _Lista[iPrimerElementoVacio]._Codigo = cCodigoSerie;
            }

            return _Lista.Count(loSerie => string.IsNullOrEmpty(loSerie._Codigo)) == 0;
        }

        /// <summary>
        /// First throws when no slot is empty, so callers use it only while slots remain to be
        /// filled.
        /// </summary>
        private int _PrimerElementoVacio()
        {
			return _Lista.IndexOf(_Lista.First(loSerie => loSerie._Codigo == string.Empty || loSerie._Codigo == null));
        }

        private int _Cuantas_series_faltan()
        {
			return _Lista.Count(loSerie => loSerie._Codigo == string.Empty || loSerie._Codigo == null);
        }

        /// <summary>
        /// Returns false only when the line has no article; otherwise it recounts the empty slots,
        /// so each filler starts from the list as it is now.
        /// </summary>
        private bool _ComprobacionesInicialesOk()
        {
            if (string.IsNullOrEmpty(_oLineaDocumento._Articulo))
            {
                return false;
            }
            _nSeriesRequeridas = _Cuantas_series_faltan();
            if (_nSeriesRequeridas == 0)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(_SerieInicial) && _SerieMinimaAutomatica)
            {
                // Enumerable.Min picks the element by the ordering defined on LinVenDetSeries, and
                // that element's code becomes the start of the range.
                _SerieInicial = _Lista[_Lista.IndexOf(_Lista.Min())]._Codigo;
            }
            return true;
        }

        /// <summary>
        /// Both the trimmed codes already in the list and the serials reserved for the article are
        /// excluded, so neither the query nor the generators offer them again.
        /// </summary>
        private void CrearListaExclusiones()
        {

            foreach (LinVenDetSeries series in _Lista)
            {
                if (!string.IsNullOrWhiteSpace(series._Codigo))
                {
                    _ListaExclusiones.Add(series._Codigo.Trim());
                }
            }

            //Añade las series reservadas para el artículo
            if (_oLineaDocumento != null)
            {
                List<string> _seriesMarcadas = ReservaDeSeries.GetReservadas(_oLineaDocumento._Articulo);
                if (_seriesMarcadas.Any())
                {
                    _seriesMarcadas.ForEach(serie => _ListaExclusiones.Add(serie));
                }
            }
        }

        /// <summary>
        /// Gets the number after _SerieInicial from _SumaNumero, prefixes it and recurses until a
        /// code is neither excluded nor in use, so each skipped code adds one call level. Example:
        /// prefix AB and bare number 12345 give AB12345, seven characters; with a field length of 6
        /// it is rejected with an error and the empty result ends the caller's loop.
        /// </summary>
        private string AddReducidoRecursive()
        {
            #region Montar serie
            string cSerie = _oSerie._SumaNumero(_SerieInicial, _SerieFinal, _ListaExclusiones, _Prefijo);
            string cSerieProv = "";

            cSerieProv = _Prefijo + cSerie;

            if (cSerieProv.Length > _LongitudMaximaDeUnaSerie)
            {
                _cError_Message = "La serie obtenida automáticamente excede la longitud máxima permitida y no se puede utilizar. " +
                                  System.Environment.NewLine + System.Environment.NewLine +
                                  "Pruebe a informar manualmente la serie o corregir el contador de series y repetir el proceso.";
                return "";
            }
            #endregion

            _SerieInicial = cSerie; //Se actualiza el inicial para que siga añadiendo el resto de series correctamente.

            ///Comprueba que la serie ya esté incluida en la lista de exclusiones y repite el proceso si es así
            if (_ListaExclusiones.Contains(cSerieProv))
            {
                return AddReducidoRecursive();
            }

            // The bare form always goes into the exclusions, and the prefixed form too whenever a
            // prefix makes the two differ.
            _ListaExclusiones.Add(cSerie);
            if (!cSerie.Equals(cSerieProv))
            {
                _ListaExclusiones.Add(cSerieProv);
            }


            // A null from _Disponible is taken as the code being free; any other result moves on
            // to the next number. The counter stores the bare number, without prefix.
            if (_oSerie._Disponible(cSerieProv) == null)
            {
                if (_lActualizarContador)
                {
                    brinoria.db.DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRCNF") + " SET NUMSERIE = " + DB.SQLString(cSerie, 0));
                }
                return cSerieProv;
            }
            return AddReducidoRecursive();
        }

        /// <summary>
        /// Builds an EAN-8 code: prefix plus number must be exactly seven characters, which
        /// _StrToEan8 turns into the final barcode. Example: prefix 84 and number 12345 give
        /// 8412345 and continue, while number 123456 gives eight characters and returns an empty
        /// string.
        /// </summary>
        private string AddEAN8DigitRecursive()
        {
            #region Montar serie
            string cSerie = _oSerie._SumaNumero(_SerieInicial, _SerieFinal, _ListaExclusiones, _Prefijo);
            string cSerieFinal = "";
            string cNumero = cSerie;

            cSerie = _Prefijo + cSerie;
            #endregion

            if (cSerie.Length == 7)
            {
                cSerieFinal = FUNCTIONS._StrToEan8(cSerie, true);

                _ListaExclusiones.Add(cSerie);
                // As in the plain generator, the start is set to the bare number; the prefix is
                // added again on the next count-up.
                _SerieInicial = cNumero; //Se actualiza el inicial para que siga añadiendo el resto de series correctamente.

                if (!_ListaExclusiones.Contains(cSerieFinal)) // Para no ofrecer un código de barras que ya esté en las exclusiones
                {
                    // A barcode that is excluded or reported in use recurses for the next number.
                    // Here the counter is written with the prefixed seven-character value, not the
                    // bare number.
                    if (_oSerie._Disponible(cSerieFinal) == null)
                    {
                        if (_lActualizarContador)
                        {
                            brinoria.db.DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRCNF") + " SET NUMSERIE = " + DB.SQLString(cSerie, 0));
                        }
                        return cSerieFinal;
                    }
                }
                return AddEAN8DigitRecursive();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Builds an EAN-13 code the same way: prefix plus number must be exactly twelve characters
        /// before _StrToEan13 makes the barcode, and any other length returns an empty string that
        /// leaves the slot unfilled.
        /// </summary>
        private string AddEAN13DigitRecursive()
        {
            #region Montar serie
            // As in the EAN-8 version, the count-up gets the prefix only to compare with the
            // exclusions, which hold prefixed codes; the prefix is added afterwards.
            string cSerie = _oSerie._SumaNumero(_SerieInicial, _SerieFinal, _ListaExclusiones, _Prefijo);
            string cSerieFinal = "";
            string cNumero = cSerie;

            cSerie = _Prefijo + cSerie;
            #endregion

            if (cSerie.Length == 12)
            {
                cSerieFinal = FUNCTIONS._StrToEan13(cSerie, true);

                _ListaExclusiones.Add(cSerie);
                _SerieInicial = cNumero; //Se actualiza el inicial para que siga añadiendo el resto de series correctamente.


                if (!_ListaExclusiones.Contains(cSerieFinal)) // Para no ofrecer un código de barras que ya esté en las exclusiones
                {
                    if (_oSerie._Disponible(cSerieFinal) == null)
                    {
                        if (_lActualizarContador)
                        {
                            // As in the EAN-8 builder, the counter is written with the prefixed
                            // twelve-character value rather than the bare number.
                            brinoria.db.DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRCNF") + " SET NUMSERIE = " + DB.SQLString(cSerie, 0));
                        }
                        return cSerieFinal;
                    }
                }
                return AddEAN13DigitRecursive();
            }
            else
            {
                return "";
            }
        }
    }
}
