/*
 * Prepares the model 140 investment-goods book. Loaded asset rows get their coded text fields
 * turned into enum names and ids, and each row is given a subchapter (Alta, Regularizacion or
 * Baja) and a next send type. The rows are then split into Alta, Modificacion, regularization and
 * Baja batches, and the matching XML request objects are filled for each batch. A
 * LibroFactucertBase helper is created on demand and supplies extra columns, saving, XML headers
 * and value formatting; it is dropped when data is unloaded. The FACTUCERT HISANUAL history table
 * is both read and written, and earlier accepted entries in it decide between Alta and
 * Modificacion. Prorrata percentages and prior-year closing amortization are read from separate
 * company tables when the XML nodes are built.
 */
namespace CallaBex.S50.Modelos._140
{
    using CallaBex.Batuz.Entities.ComModel._140.Invoice;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using gardenix.factucert.Negocio.ModelosFiscalLibros;
    using gardenix.factucert.Negocio;
    using CallaBex.S50.Modelos.Clases;
    using CallaBex.S50.Modelos.enumerados;
    using CallaBex.S50.Modelos.Interficies;
    using CallaBex.S50.Modelos.ModelosFiscalLibros;
    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.functions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using _240 = CallaBex.S50.Modelos._240;
    using brinoria.@global;
    using gardenix.factucert.Negocio.Enums;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

    /// <summary>
    /// Specialises the _240 investment-goods book. It replaces the row partitioning, the XML
    /// filling, the history writes and the next-send rules with model 140 versions built on
    /// DatosIVAFactucert rows.
    /// </summary>
    public class LibroBienesInversion : _240.LibroBienesInversion
    {
        /// <summary>
        /// Holds the constructor's model as ModeloFiscalLibrosFactucertBase. It stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;

        public LibroBienesInversion() : base()
        {

        }

        public LibroBienesInversion(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {
            // The cast throws InvalidCastException if the base stored a model of any other type.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
        }

        LibroFactucertBase loLibroFactuCert;
        /// <summary>
        /// The getter builds the helper on first use, bound to this book and to the ESTPARTIN state
        /// table, so it never returns null. _DescargarDatos clears the backing field to force a
        /// rebuild.
        /// </summary>
        private LibroFactucertBase _oLibroFactuCert { get { if (loLibroFactuCert == null) { loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTPARTIN" }; } return loLibroFactuCert; } }

        private List<ILibroFila> _lstFilasExtra;
        /// <summary>
        /// Holds the Alta-subchapter clones that DuplicarFila creates for regularization rows.
        /// Because the getter recreates an empty list on demand, setting the property to null after
        /// each history update simply resets it for the next send.
        /// </summary>
        public List<ILibroFila> _FilasExtra
        {
            get
            {
                if (_lstFilasExtra == null)
                {
                    _lstFilasExtra = new List<ILibroFila>();
                }
                return _lstFilasExtra;
            }
            set => _lstFilasExtra = value;
        }
        /// <summary>
        /// Company and year are read from the globals once, when the object is built. The prorrata,
        /// amortization and history lookups that use these fields therefore keep the values current
        /// at construction.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        #region SOBRECARGAS
        public override bool _DescargarDatos()
        {
            // Clearing the field makes the next use of _oLibroFactuCert build a fresh helper for
            // the reloaded data.
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        protected override void _DefinicionTablasHistorial()
        {
            // This is the only history table defined. Every later use of _TablasHistorial[0], in
            // the history insert, the linea subquery and ExisteAltaSubcapitulo, refers to it.
            _AddTablaHistorial(new CallaBex.S50.Modelos.LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISANUAL" });
        }

        protected override void _DefinicionColumnasLibro()
        {
            // Base column helpers and certificate-helper columns are interleaved here. Since the
            // helper property always returns an instance, none of the ?. calls is skipped.
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _oLibroFactuCert?._ColumnaSubcapitulo();
            _oLibroFactuCert?._ColumnaEpigrafe();
            _ColumnaIdentificacionBien();
            _ColumnaFechaInicio();
            _oLibroFactuCert?._ColumnaTituloBien();
            _oLibroFactuCert?._ColumnaTipoBien();
            _ColumnaProrrataAnualDefinitiva();
            _ColumnaRegularizacionAnualDeduccion();
            _oLibroFactuCert?._ColumnaMotivoBajaBien();
            _ColumnaRegularizacionDeduccionEfectuada();
            _ColumnaEjercicio();
        }
        protected override void _DefinicionColumnasSegurasLibro()
        {
            base._DefinicionColumnasSegurasLibro();
            // Adds the subchapter column to the secure set after the columns the base defines.
            _oLibroFactuCert?._ColumnaSeguraSubcapitulo();
        }

        protected override bool _DatosLoad()
        {
            return base._DatosLoad();
        }

        /// <summary>
        /// Runs on the raw loaded table before its rows become list entries. Each row's title,
        /// asset type and removal reason text is swapped for an enum name, and the numeric id
        /// columns are filled. A null or empty table is left untouched.
        /// </summary>
        protected override void _RevisarCamposBeforeAddLista(ref DataTable tdtDatos)
        {
            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
                tdtDatos.AsEnumerable().ToList().ForEach((l) =>
                {
                    ActualizarCamposEquivalentes(l);
                });
            }
        }

        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            // Saving goes entirely through the certificate helper; the base save is not called.
            return _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);
        }

        /// <summary>
        /// Splits the selected rows into batches keyed by book operation. Baja rows go to Baja,
        /// regularization rows to Personalizado plus a cloned Alta-subchapter row, and everything
        /// else to Alta. For example, one Baja row, one pending regularization row and one Alta row
        /// give an Alta batch of two (the Alta row and the clone), a Personalizado batch of one and
        /// a Baja batch of one.
        /// </summary>
        protected override void _FilasEstado(ILibro toLibro, ref Dictionary<TipoOperacionLibro, List<ILibroFila>> toDictFilasEstado, TipoEnvioModelos toProximoEnvio, TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio, ref List<ILibroFila> tlstFilas)
        {
            DataTable ldtHistorial = new DataTable();

            List<ILibroFila> llstFilasAlta = new List<ILibroFila>();
            List<ILibroFila> llstFilasModi = new List<ILibroFila>();
            List<ILibroFila> llstFilasRegu = new List<ILibroFila>();
            List<ILibroFila> llstFilasBaja = new List<ILibroFila>();

            // Each row must be a DatosIVAFactucert; any other type throws at this cast.
            foreach (DatosIVAFactucert loFila in tlstFilas)
            {
                if (loFila._SubcapituloBien == SubcapituloBien.Baja)
                {
                    llstFilasBaja.Add(loFila);
                    continue;
                }
                if (loFila._SubcapituloBien == SubcapituloBien.Regularizacion)
                {
                    // The clone carries the Alta subchapter next to the regularization. It goes as
                    // Alta when the row is pending or the history has no accepted Alta-subchapter
                    // entry for the asset. Otherwise it goes as Modificacion.
                    if (loFila._Estado == EstadoModelos.Pendiente || !ExisteAltaSubcapitulo(loFila, SubcapituloBien.Alta))
                    {
                        DuplicarFila(loFila, TipoEnvioModelos.Alta, SubcapituloBien.Alta, ref llstFilasAlta);
                    }
                    else
                    {
                        DuplicarFila(loFila, TipoEnvioModelos.Modificacion, SubcapituloBien.Alta, ref llstFilasModi);
                    }
                    // The original row stays in the regularization batch, which is sent with the
                    // Personalizado operation.
                    llstFilasRegu.Add(loFila);
                    continue;
                }
                llstFilasAlta.Add(loFila);
            }
            // Empty batches get no dictionary entry. Dictionary.Add throws on a repeated key, so
            // the dictionary must not already hold any of these operation types.
            if (llstFilasAlta.Count > 0)
            {
                toDictFilasEstado.Add(TipoOperacionLibro.Alta, llstFilasAlta);
            }
            if (llstFilasModi.Count > 0)
            {
                toDictFilasEstado.Add(TipoOperacionLibro.Modificacion, llstFilasModi);
            }
            if (llstFilasRegu.Count > 0)
            {
                toDictFilasEstado.Add(TipoOperacionLibro.Personalizado, llstFilasRegu);
            }
            if (llstFilasBaja.Count > 0)
            {
                toDictFilasEstado.Add(TipoOperacionLibro.Baja, llstFilasBaja);
            }

            // The caller's list is emptied here. From this point the rows live only in the
            // dictionary batches, and the clones also live in _FilasExtra.
            tlstFilas.Clear();
        }

        #region COMPLETAR_XML
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            BienesAltaCom loDatosBienesInversion = new BienesAltaCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            // Alta batches use chapter Item3 with subchapter Sc20. Regularization uses Sc30 and
            // bajas use Sc40, each with the operation that the helper derives from the book
            // operation type.
            loDatosBienesInversion.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item3, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.Sc20, loOperacion, tnEjercicio);
            return loDatosBienesInversion;
        }

        protected override bool _DatosXMLFilasAltas(ref object toDatosBienesInversion, List<ILibroFila> tstFilas)
        {
            // If the object is of any other type, the argument is left as it is and false is
            // returned.
            if (toDatosBienesInversion is IBienesAltaCom loDatosBienesInversion)
            {
                #region Nodo Bienes
                IBienAltaCom[] loBienes = null;
                int ln = tstFilas.Count; int i = 0;
                // The array has one slot per row and is filled in list order.
                loBienes = new BienAltaCom[ln];
                foreach (ILibroFila tstFila in tstFilas)
                {
                    DatosIVAFactucert loDatosIVAFactucert = (DatosIVAFactucert)tstFila;
                    IBienAltaCom loBien = DatosXMLFilasAltasNodoBien(loDatosIVAFactucert);

                    #region Nodo DatosBien
                    DatosTipoBienCom loDatosBien = new DatosTipoBienCom();
                    // Only the first non-blank field among cadastral reference, vehicle plate,
                    // phone and extra description is used, in that order. A row with both a
                    // cadastral reference and a plate is sent as a property only. A row with all
                    // four blank still gets an empty DatosBien node.
                    if (!string.IsNullOrWhiteSpace(loDatosIVAFactucert._ReferenciaCatastral))
                    {
                        DatosXMLFilasAltasNodoDatosBienInmueble(ref loDatosBien, loDatosIVAFactucert);
                    }
                    else if (!string.IsNullOrWhiteSpace(loDatosIVAFactucert._MatriculaVehiculo))
                    {
                        DatosXMLFilasAltasNodoDatosBienVehiculo(ref loDatosBien, loDatosIVAFactucert);
                    }
                    else if (!string.IsNullOrWhiteSpace(loDatosIVAFactucert._TelefonoBien))
                    {
                        DatosXMLFilasAltasNodoDatosBienTelefono(ref loDatosBien, loDatosIVAFactucert);
                    }
                    else if (!string.IsNullOrWhiteSpace(loDatosIVAFactucert._DescripcionAdicionalBien))
                    {
                        DatosXMLFilasAltasNodoDatosBienOtro(ref loDatosBien, loDatosIVAFactucert);
                    }

                    loBien.DatosBien = loDatosBien;
                    #endregion

                    loBienes[i] = loBien;
                    i++;
                }
                loDatosBienesInversion.BienesAlta = loBienes;
                #endregion

                return true;
            }
            else
            {
                return false;
            }
        }

        private void DatosXMLFilasAltasNodoDatosBienOtro(ref DatosTipoBienCom toDatosBien, DatosIVAFactucert toDatosIVAFactucert)
        {
            TipoBienOtroCom loOtroTipoBien = new TipoBienOtroCom();
            // The trimmed extra description is the only data in the Otro node.
            loOtroTipoBien.DescripcionAdicional = toDatosIVAFactucert._DescripcionAdicionalBien.Trim();

            toDatosBien.Otro = loOtroTipoBien;
        }

        private void DatosXMLFilasAltasNodoDatosBienTelefono(ref DatosTipoBienCom toDatosBien, DatosIVAFactucert toDatosIVAFactucert)
        {
            TipoBienTelefonoCom loTelefonoTipoBien = new TipoBienTelefonoCom();
            // The trimmed phone number is the only data in the Telefono node.
            loTelefonoTipoBien.NumeroTelefono = toDatosIVAFactucert._TelefonoBien.Trim();

            toDatosBien.Telefono = loTelefonoTipoBien;
        }

        private void DatosXMLFilasAltasNodoDatosBienVehiculo(ref DatosTipoBienCom toDatosBien, DatosIVAFactucert toDatosIVAFactucert)
        {
            TipoBienVehiculoCom loVehiculoTipoBien = new TipoBienVehiculoCom();

            // Uses the vehicle type letter: C gives Item1, T gives Item0, and any other text gives
            // Item2.
            CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum teTipoVehiculo = EquivalenciaEnumTipoVehiculo(toDatosIVAFactucert._TipoVehiculo);
            loVehiculoTipoBien.TipoVehiculo = teTipoVehiculo;
            loVehiculoTipoBien.Matricula = toDatosIVAFactucert._MatriculaVehiculo.Trim();

            toDatosBien.Vehiculo = loVehiculoTipoBien;
        }

        private void DatosXMLFilasAltasNodoDatosBienInmueble(ref DatosTipoBienCom toDatosBien, DatosIVAFactucert toDatosIVAFactucert)
        {
            TipoBienInmuebleCom loInmuebleTipoBien = new TipoBienInmuebleCom();

            SiglasVia laSiglasVia = 0;
            // If the parse fails, TryParse leaves the enum's zero value. The cast to SiglasEnum
            // keeps the numeric value, not the member name.
            Enum.TryParse(toDatosIVAFactucert._SiglaVia.Trim(), out laSiglasVia);
            CallaBex.Batuz.Interfaces.Entities.SiglasEnum teSiglasVia = (CallaBex.Batuz.Interfaces.Entities.SiglasEnum)laSiglasVia;
            loInmuebleTipoBien.ReferenciaCatastral = toDatosIVAFactucert._ReferenciaCatastral;
            // SiglaVia, Via, NumeroVia, Municipio and CodPostal are trimmed here, so each must be
            // non-null on a property row.
            loInmuebleTipoBien.Direccion = new DireccionCom
            {
                Siglas = teSiglasVia,
                Via = toDatosIVAFactucert._Via.Trim(),
                Numero = toDatosIVAFactucert._NumeroVia.Trim(),
                Municipio = toDatosIVAFactucert._Municipio.Trim(),
                CodigoPostal = toDatosIVAFactucert._CodPostal.Trim()
            };

            // A province is only sent when its text is non-blank. It is parsed as the upper-cased
            // name of a ProvinciaEnum member, and the Specified flag is set so the serialiser
            // writes the field.
            if (!string.IsNullOrWhiteSpace(toDatosIVAFactucert._Provincia))
            {
                CallaBex.Batuz.Interfaces.Entities.ProvinciaEnum loCodigoProviviancia = CallaBex.Batuz.Interfaces.Entities.ProvinciaEnum.Item24;
                Enum.TryParse(toDatosIVAFactucert._Provincia.Trim().ToUpper(), out loCodigoProviviancia);

                loInmuebleTipoBien.Direccion.CodigoProvinciaSpecified = true;
                loInmuebleTipoBien.Direccion.CodigoProvincia = loCodigoProviviancia;
            }

            // Land and building values are only filled when the title is Propiedad. For any other
            // title both are left unset.
            if (toDatosIVAFactucert._TituloPosesionBien == CallaBex.Batuz.Interfaces.Entities.TituloEnum.Propiedad)
            {
                loInmuebleTipoBien.ImporteValorSuelo = _oLibroFactuCert._ToXML._Importe(toDatosIVAFactucert._ValorSueloBien);
                loInmuebleTipoBien.ImporteValorConstruccion = _oLibroFactuCert._ToXML._Importe(toDatosIVAFactucert._ValorConstruccionBien);
            }
            toDatosBien.Inmueble = loInmuebleTipoBien;
        }

        private IBienAltaCom DatosXMLFilasAltasNodoBien(DatosIVAFactucert toDatosIVAFactucert)
        {
            #region Nodo Bien
            // The amortization amount triggers a database query per row through
            // ObtenerAmortizacionAcumuladaAnterior. The operation and start dates go through
            // Convert.ToDateTime, so they must hold convertible values.
            IBienAltaCom loBien = new BienAltaCom()
            {
                ReferenciaBien = toDatosIVAFactucert._IdentificacionBien.Trim(),
                FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toDatosIVAFactucert._FechaOperacion)),
                FechaInicioUtilizacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toDatosIVAFactucert._FechaInicio)),
                Titulo = toDatosIVAFactucert._TituloPosesionBien,
                TipoBien = toDatosIVAFactucert._TipoBien,
                Epigrafe = toDatosIVAFactucert._Epigrafe,
                MarcaBienInversionEfectosIVASpecified = true,
                MarcaBienInversionEfectosIVA = CallaBex.Batuz.Interfaces.Entities.SiNoEnum.Item1,
                AmortizacionAcumulada31DiciEjercicioAnt = _oLibroFactuCert._ToXML._Importe(ObtenerAmortizacionAcumuladaAnterior(toDatosIVAFactucert))
            };

            // A Propiedad title flips the mark to Item0. Every other title keeps the Item1 set
            // above.
            if (loBien.Titulo == CallaBex.Batuz.Interfaces.Entities.TituloEnum.Propiedad)
            {
                loBien.MarcaBienInversionEfectosIVASpecified = true;
                loBien.MarcaBienInversionEfectosIVA = CallaBex.Batuz.Interfaces.Entities.SiNoEnum.Item0;
            }

            #endregion

            return loBien;
        }

        protected override void _DatosXMLObtenerTipoOperacionLibro(ref TipoOperacionLibro toTipoOperacionLibro, List<ILibroFila> tstFilas)
        {
            // The first row decides the operation for the whole batch, so an empty list throws
            // ArgumentOutOfRangeException. A send type other than the three listed leaves the
            // argument as passed.
            switch (tstFilas[0]._ProximoEnvio)
            {
                case TipoEnvioModelos.Alta:
                    toTipoOperacionLibro = TipoOperacionLibro.Alta;
                    break;
                case TipoEnvioModelos.Modificacion:
                    toTipoOperacionLibro = TipoOperacionLibro.Modificacion;
                    break;
                case TipoEnvioModelos.Baja:
                    toTipoOperacionLibro = TipoOperacionLibro.Baja;
                    break;
            }
        }
        protected override object _DatosXMLCabeceraPersonalizado(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            Bienes_RegularizacionCom loDatosBienesInversion = new Bienes_RegularizacionCom();
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            loDatosBienesInversion.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item3, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.Sc30, loOperacion, tnEjercicio);
            return loDatosBienesInversion;
        }

        protected override bool _DatosXMLFilasPersonalizado(ref object toDatosBienesInversion, List<ILibroFila> tlstFilas)
        {
            if (toDatosBienesInversion is IBienes_RegularizacionCom loDatosBienesInversion)
            {
                // The prorrata history is read once per batch and shared by every row. It is null
                // when the company has no entries.
                var ldtHistoricoProrratas = ObtenerHistoricoProrratas();
                #region Nodo Bienes
                IBienRegularizacionAnualCom[] loBienes = null;
                int ln = tlstFilas.Count; int i = 0;
                loBienes = new BienRegularizacionAnualCom[ln];
                foreach (ILibroFila tstFila in tlstFilas)
                {
                    IDatosIVA loFila = (IDatosIVA)tstFila;
                    DatosIVAFactucert loDatosIVAFactucert = (DatosIVAFactucert)loFila;
                    if (ldtHistoricoProrratas != null && ldtHistoricoProrratas.Count > 0)
                    {
                        // Takes the latest history entry dated on or before the row's start date.
                        // For example, entries of 40 and of 60 dated two years apart give 40 for
                        // an asset that started between them. If no entry qualifies, the row keeps
                        // its own value.
                        var ldrFila = ldtHistoricoProrratas.Where((l) => Convert.ToDateTime(l["fecha"]) <= loDatosIVAFactucert._FechaInicio).OrderByDescending(l => l["fecha"]).FirstOrDefault();
                        if (ldrFila != null)
                        {
                            // This writes into the row itself, so the looked-up prorrata stays on
                            // the row after the XML is built.
                            loDatosIVAFactucert._ProrrataAnoInicio = Convert.ToDecimal(ldrFila["porcen"]);
                        }
                    }
                    IBienRegularizacionAnualCom loBien = new BienRegularizacionAnualCom()
                    {
                        ReferenciaBien = loDatosIVAFactucert._IdentificacionBien.Trim(),
                        ProrrataAnoInicio = Convert.ToInt32(loDatosIVAFactucert._ProrrataAnoInicio),
                        ProrrataAnualDefinitiva = Convert.ToInt32(tstFila._ProrrataAnualDefinitiva),
                        RegularizacionAnualDeduccion = _oLibroFactuCert._ToXML._Importe(tstFila._RegularizacionDeduccionEfectuada)
                    };
                    loBienes[i] = loBien;
                    i++;
                }
                loDatosBienesInversion.BienesRegularizacionAnual = loBienes;
                #endregion

                return true;
            }
            else
            {
                return false;
            }
        }
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            Bienes_BajaCom loDatosBienesInversion = new Bienes_BajaCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            loDatosBienesInversion.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item3, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.Sc40, loOperacion, tnEjercicio);
            return loDatosBienesInversion;
        }

        protected override bool _DatosXMLFilasBajas(ref object toDatosBienesInversion, List<ILibroFila> tlstFilas)
        {
            if (toDatosBienesInversion is IBienes_BajaCom loDatosBienesInversion)
            {
                // Same prorrata history rule as the regularization batch: read once per batch and
                // written into each row before its node is built.
                var ldtHistoricoProrratas = ObtenerHistoricoProrratas();
                #region Nodo Bienes
                IBienBajaCom[] loBienes = null;
                int ln = tlstFilas.Count; int i = 0;
                loBienes = new BienBajaCom[ln];
                foreach (ILibroFila tstFila in tlstFilas)
                {
                    IDatosIVA loFila = (IDatosIVA)tstFila;
                    DatosIVAFactucert loDatosIVAFactucert = (DatosIVAFactucert)loFila;
                    if (ldtHistoricoProrratas != null && ldtHistoricoProrratas.Count > 0)
                    {
                        var ldrFila = ldtHistoricoProrratas.Where((l) => Convert.ToDateTime(l["fecha"]) <= loDatosIVAFactucert._FechaInicio).OrderByDescending(l => l["fecha"]).FirstOrDefault();
                        if (ldrFila != null)
                        {
                            loDatosIVAFactucert._ProrrataAnoInicio = Convert.ToDecimal(ldrFila["porcen"]);
                        }
                    }
                    IBienBajaCom loBien = new BienBajaCom()
                    {
                        ReferenciaBien = loDatosIVAFactucert._IdentificacionBien.Trim(),
                        FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loDatosIVAFactucert._FechaOperacion)),
                        Motivo = loDatosIVAFactucert._MotivoBajaBien,
                        IdentiFacturaJustificante = loDatosIVAFactucert._IdentificacionEntrega,
                        IVA = new IVABienBajaCom()
                        {
                            ProrrataAnoInicio = Convert.ToInt32(loDatosIVAFactucert._ProrrataAnoInicio),
                            RegularizacionTransmisionOtros = _oLibroFactuCert._ToXML._Importe(loDatosIVAFactucert._RegularizacionAnualDeduccion)
                        }
                    };

                    // Removal reason Item02 adds a Renta node carrying a gain of 0.00. Other
                    // reasons send no Renta node.
                    if (loDatosIVAFactucert._MotivoBajaBien == CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum.Item02)
                    {
                        loBien.Renta = new GananciaOPerdidaCom()
                        {
                            Ganancia = new GananciaDetalleCom()
                            {
                                GananciaTransmision = _oLibroFactuCert._ToXML._Importe(0.00M)
                            }
                        };
                    }

                    loBienes[i] = loBien;
                    i++;
                }
                loDatosBienesInversion.BienesBaja = loBienes;
                #endregion
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion COMPLETAR_XML

        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();

            // With nothing selected, the base validation is not run and an empty list is returned.
            if (_Filas.Any((f) => f._Seleccion))
            {
                var loResp = base._ValidarXML();
                if (loResp != null && loResp.Count > 0)
                {
                    loResp.AsEnumerable().ToList().ForEach((resp) => { loRespuesta.Add(resp); });
                }
                // The enum checks run after the base results are copied in, so their messages come
                // last in the list.
                ValidarCamposEnum(ref loRespuesta);
            }

            return loRespuesta;
        }

        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            String lcLinea = string.Empty;
            // The user column stores the global user name with _NET appended.
            string lcUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Finds the row this response refers to. If there is none, no insert is appended, but
            // the extra rows are still reset below.
            DatosIVAFactucert loFilaIdentificadorFactura = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true)?.FirstOrDefault();
            if (loFilaIdentificadorFactura != null)
            {
                var lnEstado = (int)toResp._Estado;
                var lnPeriodo = (int)toResp._Envio;
                
                // The line number is computed inside the INSERT as the highest existing linea plus
                // one, for the same company, year, model, asset reference and account. The first
                // entry for an asset gets 1.
                lcLinea = $@" 
                                (select coalesce(max(linea),0)+1 from {DB.SQLDatabase(_TablasHistorial[0]._BD, _TablasHistorial[0]._Tabla)} 
                                where 
                                empresa = {DB.SQLString(lcEmpresa)} and
                                periodo = {DB.SQLString(loFilaIdentificadorFactura._Ejercicio)} and
                                modelo = {DB.SQLString(_oModeloFiscalLibros._Modelo)} and
                                refbien = {DB.SQLString(loFilaIdentificadorFactura._ReferenciaPartinve)} and
                                cuenta = {DB.SQLString(loFilaIdentificadorFactura._CuentaPartinve)} )";

                // The tipo column is fixed to BIE and matches what ExisteAltaSubcapitulo filters
                // on. The tipoenv column gets the response's send type, periodo gets the row's
                // year, and subcapbien gets the number derived from the response's
                // extra-information text.
                tcEstado.Append($@"
                    INSERT INTO {DB.SQLDatabase(_TablasHistorial[0]._BD, _TablasHistorial[0]._Tabla)}
                    (modelo, usuario, empresa, tipo, cuenta, claveop, linea, fecha, estado, tipoenv, periodo, motivo, guid_id, refbien, subcapbien, xmlresp)  
                    Values(
                    {DB.SQLString(_oModeloFiscalLibros._Modelo)},{DB.SQLString(lcUser)}, {DB.SQLString(lcEmpresa)}, {DB.SQLString("BIE")},                      
                    {DB.SQLString(loFilaIdentificadorFactura._CuentaPartinve)}, {DB.SQLString(loFilaIdentificadorFactura._ClaveOperacion)}, {lcLinea}, {DB.SQLString(DateTime.Now)}, 
                    {DB.SQLString(lnEstado)}, {DB.SQLString(lnPeriodo)}, {DB.SQLString(loFilaIdentificadorFactura._Ejercicio)},
                    {DB.SQLString(toResp._Error._Descripcion)}, {DB.SQLString(loFilaIdentificadorFactura._Guid_Hist)},{DB.SQLString(loFilaIdentificadorFactura._ReferenciaPartinve)},
                    {DB.SQLString(ObtenerSubcapituloInt(toResp._MasInformacion))},{DB.SQLString(toResp._Fichero)})
                    ");

            }
            loFilaIdentificadorFactura = null;
            //default de las filas extras para limpiarlo entre envios. Si pasamos por ese proceso (correcciones que generan una fila extra) lo limpiamos.
            _FilasExtra = null;
        }

        /// <summary>
        /// Maps the subchapter title carried in a response back to the numeric value of
        /// SubcapituloBien. Only an exact match, accents included, is recognised; any other text,
        /// null included, gives 0.
        /// </summary>
        private int ObtenerSubcapituloInt(string tcSubcapitulo)
        {
            int lnSubCapitulo = 0;
            switch (tcSubcapitulo)
            {
                case "Subcapítulo Alta de bienes":
                    lnSubCapitulo = Convert.ToInt16(SubcapituloBien.Alta);
                    break;
                case "Subcapítulo Regularización de bienes":
                    lnSubCapitulo = Convert.ToInt16(SubcapituloBien.Regularizacion);
                    break;
                case "Subcapítulo Baja de bienes":
                    lnSubCapitulo = Convert.ToInt16(SubcapituloBien.Baja);
                    break;
                default:
                    break;
            }
            return lnSubCapitulo;
        }

        /// <summary>
        /// The UPDATE targets the history row of the current global company whose guid_id equals
        /// the row's _Guid_Hist.
        /// </summary>
        protected override void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref System.Text.StringBuilder tcEstado)
        {
            #region Tabla adicional
            // The subchapter enum is written as its numeric code, the same way the insert stores
            // it.
            tcEstado.Append($@"                    
                            UPDATE {DB.SQLDatabase(toTabla._BD, toTabla._Tabla)}
                            SET subcapbien =  {DB.SQLString(Convert.ToInt16(((DatosIVAFactucert)toDatosIva)._SubcapituloBien))}                                                                                             
                            WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} and guid_id = {DB.SQLString(toDatosIva._Guid_Hist)};           
                ;");
            #endregion
        }

        /// <summary>
        /// Sets each row's subchapter and next send. _SIITeSig 4 means a Baja send. A removal
        /// reason or _SIITeSig 3 means a Baja-subchapter row sent as Alta. A row with an accounting
        /// entry becomes a regularization, and any other row stays in the Alta subchapter. For
        /// example, a row with entry 12 that is not pending and has no accepted regularization in
        /// the history ends as Regularizacion sent as Alta.
        /// </summary>
        internal protected override void _AsignarProximoEnvio(DatosIVAFactucert toFila)
        {
            DatosIVAFactucert loFila = toFila;

            bool lbBaja = !string.IsNullOrWhiteSpace(loFila._MotivoBajaBienTexto);
            bool lbFilaConAsiento = toFila._Asiento > 0;
            // _SIITeSig 4 is checked first, so it wins over a removal reason or an entry number.
            if (toFila._SIITeSig == 4)
            {
                loFila._SubcapituloBien = SubcapituloBien.Baja;
                toFila._ProximoEnvio = TipoEnvioModelos.Baja;
            }
            else if (lbBaja || toFila._SIITeSig == 3)
            {
                // A removal reason alone moves the row to the Baja subchapter, but it is still
                // sent with the Alta operation.
                loFila._SubcapituloBien = SubcapituloBien.Baja;
                toFila._ProximoEnvio = TipoEnvioModelos.Alta;
            }
            else
            {
                // Only rows with a positive entry number become regularizations.
                if (lbFilaConAsiento && (toFila._SIIEstado == 0 || toFila._SIIEstado == 3))
                {
                    loFila._SubcapituloBien = SubcapituloBien.Regularizacion;
                    toFila._ProximoEnvio = TipoEnvioModelos.Alta;
                }
                else if (lbFilaConAsiento && (toFila._SIIEstado == 1 || toFila._SIIEstado == 2))
                {
                    loFila._SubcapituloBien = SubcapituloBien.Regularizacion;
                    toFila._ProximoEnvio = TipoEnvioModelos.Modificacion;
                }
                else
                {
                    loFila._SubcapituloBien = SubcapituloBien.Alta;
                    toFila._ProximoEnvio = (toFila._SIIEstado == 0 || toFila._SIIEstado == 3) ? TipoEnvioModelos.Alta : TipoEnvioModelos.Modificacion;
                }
            }
            // For every send other than Baja, the final choice depends only on two things. A
            // pending row goes as Alta. Otherwise the row goes as Modificacion when the history
            // already holds an accepted first send for this asset in the same subchapter, and as
            // Alta when it does not.
            if (toFila._ProximoEnvio != TipoEnvioModelos.Baja)
            {
                if (toFila._Estado == EstadoModelos.Pendiente)
                {
                    toFila._ProximoEnvio = TipoEnvioModelos.Alta;
                }
                else
                {
                    var lbAltaExiste = ExisteAltaSubcapitulo(loFila, loFila._SubcapituloBien);
                    toFila._ProximoEnvio = lbAltaExiste ? TipoEnvioModelos.Modificacion : TipoEnvioModelos.Alta;
                }
            }
        }


        #endregion

        #region Métodos
        private void DuplicarFila(DatosIVAFactucert toFilaDuplicar, TipoEnvioModelos teTipoEnvio, SubcapituloBien teNewSubcapitulo, ref List<ILibroFila> tlstFilasNew)
        {
            // The clone starts from a copy of the source row's values. Only its send type and
            // subchapter are changed, and it is added both to the target batch and to _FilasExtra.
            DatosIVAFactucert loFilaDuplicada = new DatosIVAFactucert();
            loFilaDuplicada._Clonar(toFilaDuplicar);
            loFilaDuplicada._ProximoEnvio = teTipoEnvio;
            loFilaDuplicada._SubcapituloBien = teNewSubcapitulo;
            tlstFilasNew.Add(loFilaDuplicada);
            _FilasExtra.Add(loFilaDuplicada);
        }

        private void ValidarCamposEnum(ref List<IRespuestaFactura> toRespuesta)
        {
            // Rows that fail the title check are deselected inside AddRespuesta. Because the
            // second query is lazy and filters on _Seleccion again, a row missing both title and
            // asset type gets only the title message.
            if (this._Filas.Any((f) => f._Seleccion))
            {
                var filasSinTituloPosesion = this._Filas.Where((f) => f._Seleccion).Where((loFila) => string.IsNullOrWhiteSpace(((DatosIVAFactucert)loFila)._TituloPosesionBienTexto));
                AddRespuesta(filasSinTituloPosesion, "No es posible enviar bienes de inversión sin título de posesión.", ref toRespuesta);

                var filasSinTipoTienes = this._Filas.Where((f) => f._Seleccion).Where((loFila) => string.IsNullOrWhiteSpace(((DatosIVAFactucert)loFila)._TipoBienTexto));
                AddRespuesta(filasSinTipoTienes, "No es posible enviar bienes de inversión sin tipo de bien.", ref toRespuesta);
            }
        }

        private void AddRespuesta(IEnumerable<ILibroFila> toFilas, string tcError, ref List<IRespuestaFactura> toRespuesta)
        {
            // Each failing row produces one response with the given message and is deselected, so
            // it drops out of the send.
            foreach (ILibroFila loFila in toFilas)
            {
                RespuestaFacturaBase loRespuesta = new RespuestaFacturaBase();
                loRespuesta._Libro = this;
                // When the row has no DateTime issue date, the current time is used instead.
                loRespuesta._FechaExpedicion = loFila._FechaExpedicion is DateTime ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                loRespuesta._Factura = loFila._Factura;
                loRespuesta._IdentificacionFactura = loFila._IdentificacionFactura;
                loRespuesta._Error._Descripcion = tcError;
                toRespuesta.Add(loRespuesta);
                loFila._Seleccion=false;
            }
        }

        /// <summary>
        /// For each of the three coded columns, the numeric id column is always written, but the
        /// text is replaced by the enum name only when it was non-blank. For example, titulobien
        /// "p" becomes "Propiedad" with its id, while a blank titulobien gets the Item3 id and
        /// stays blank.
        /// </summary>
        private void ActualizarCamposEquivalentes(DataRow tdrFila)
        {
            //titulo bien
            string lcTituloBien = Convert.ToString(tdrFila["titulobien"]).Trim();
            CallaBex.Batuz.Interfaces.Entities.TituloEnum teTituloBien = EquivalenciaEnumTitulo(lcTituloBien);
            tdrFila["titulobienid"] = (int)teTituloBien;
            if (!string.IsNullOrWhiteSpace(lcTituloBien))
            {
                tdrFila["titulobien"] = teTituloBien.ToString();
            }

            //tipo bien
            string lcTipoBien = Convert.ToString(tdrFila["tipobienpa"]).Trim();
            CallaBex.Batuz.Interfaces.Entities.TipoBienEnum teTipoBien = EquivalenciaEnumTipoBien(lcTipoBien);
            tdrFila["tipobienid"] = (int)teTipoBien;
            if (!string.IsNullOrWhiteSpace(lcTipoBien))
            {
                tdrFila["tipobienpa"] = teTipoBien.ToString();
            }

            //motivo baja bien
            string lcMotivoBaja = Convert.ToString(tdrFila["motivo_baja"]).Trim();
            CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum teMotivoBajaBien = EquivalenciaEnumMotivoBaja(lcMotivoBaja);
            tdrFila["motivobajaid"] = (int)teMotivoBajaBien;
            if (!string.IsNullOrWhiteSpace(lcMotivoBaja))
            {
                tdrFila["motivo_baja"] = teMotivoBajaBien.ToString();
            }
        }

        private CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum EquivalenciaEnumMotivoBaja(string tcMotivo)
        {
            // Only "02" gives Item02. Every other value, blank included, gives Item01.
            tcMotivo = tcMotivo.ToUpper().Trim();
            CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum teMotivoBajaBien = CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum.Item01;
            switch (tcMotivo)
            {
                case "02":
                    teMotivoBajaBien = CallaBex.Batuz.Interfaces.Entities.MotivoBajaBienEnum.Item02;
                    break;
                default:
                    break;
            }
            return teMotivoBajaBien;
        }

        private CallaBex.Batuz.Interfaces.Entities.TipoBienEnum EquivalenciaEnumTipoBien(string tcTipoBien)
        {
            // Letters A to E map to Item0 to Item4, and G to N map to Item5 to Item12. F, blank
            // and any unlisted code all give Item0.
            tcTipoBien = tcTipoBien.ToUpper().Trim();
            CallaBex.Batuz.Interfaces.Entities.TipoBienEnum teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item0;
            switch (tcTipoBien)
            {
                case "A":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item0;
                    break;
                case "B":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item1;
                    break;
                case "C":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item2;
                    break;
                case "D":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item3;
                    break;
                case "E":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item4;
                    break;
                case "F":
                    break;
                case "G":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item5;
                    break;
                case "H":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item6;
                    break;
                case "I":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item7;
                    break;
                case "J":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item8;
                    break;
                case "K":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item9;
                    break;
                case "L":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item10;
                    break;
                case "M":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item11;
                    break;
                case "N":
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item12;
                    break;
                default:
                    teTipoBien = CallaBex.Batuz.Interfaces.Entities.TipoBienEnum.Item0;
                    break;
            }
            return teTipoBien;
        }

        private CallaBex.Batuz.Interfaces.Entities.TituloEnum EquivalenciaEnumTitulo(string tcTitulo)
        {
            // A maps to Alquiler, F to Otros and P to Propiedad. Anything else, blank included,
            // gives Item3.
            tcTitulo = tcTitulo.ToUpper().Trim();
            CallaBex.Batuz.Interfaces.Entities.TituloEnum teTituloBien = CallaBex.Batuz.Interfaces.Entities.TituloEnum.Item3;
            switch (tcTitulo)
            {
                case "A":
                    teTituloBien = CallaBex.Batuz.Interfaces.Entities.TituloEnum.Alquiler;
                    break;
                case "F":
                    teTituloBien = CallaBex.Batuz.Interfaces.Entities.TituloEnum.Otros;
                    break;
                case "P":
                    teTituloBien = CallaBex.Batuz.Interfaces.Entities.TituloEnum.Propiedad;
                    break;
                default:
                    teTituloBien = CallaBex.Batuz.Interfaces.Entities.TituloEnum.Item3;
                    break;
            }
            return teTituloBien;
        }

        private CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum EquivalenciaEnumTipoVehiculo(string tcTipo)
        {
            // Comparison is case-insensitive and ignores surrounding spaces, because the input is
            // upper-cased and trimmed first.
            tcTipo = tcTipo.ToUpper().Trim();
            CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum teTipoVehiculo = CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum.Item2;
            switch (tcTipo)
            {
                case "C":
                    teTipoVehiculo = CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum.Item1;
                    break;
                case "T":
                    teTipoVehiculo = CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum.Item0;
                    break;
                default:
                    teTipoVehiculo = CallaBex.Batuz.Interfaces.Entities.TipoVehiculoEnum.Item2;
                    break;
            }
            return teTipoVehiculo;
        }

        /// <summary>
        /// Reads every prorrata entry of the construction-time company as fecha and porcen rows. It
        /// returns null, not an empty list, when there are none, and both callers check for that.
        /// </summary>
        private List<DataRow> ObtenerHistoricoProrratas()
        {
            List<DataRow> laHistProrrat = null;
            DataTable ldtTablaDatos = new DataTable();

            DB.SQLExec($"SELECT fecha, prcprorrat as porcen FROM {DB.SQLDatabase("COMUNES", "HISTPRTPRC")} WHERE empresa = {DB.SQLString(_cEmpresa)}", ref ldtTablaDatos);
            if (ldtTablaDatos != null && ldtTablaDatos.Rows.Count > 0)
            {
                // The rows come from a copy, so they stay usable after the original table is
                // disposed below.
                laHistProrrat = ldtTablaDatos.Copy().AsEnumerable().ToList();
            }

            FUNCTIONS._DisposeDatatable(ldtTablaDatos);
            return laHistProrrat;
        }

        /// <summary>
        /// The closing-entry amounts for this asset are summed only for years before the current
        /// one. Any returned row counts, a single one included. For example, rows for years
        /// 2021, 2022 and 2023 with a current year of 2023
        /// sum only the first two.
        /// </summary>
        private decimal ObtenerAmortizacionAcumuladaAnterior(IDatosIVA toDatosIVA)
        {
            var ldtTablaDatos = new DataTable();
            decimal lnAmoAcumulada = 0;

            // Each closing entry contributes DEBE plus HABER. The query runs through SQLExecEjer
            // with the year list that _ObtenerUltimosEjercicios returns for 10, and it matches the
            // asset by company, account and reference.
            DB.SQLExecEjer($" SELECT a.ejercicio, b.numero as asiento, b.fecha, b.DEBE+b.HABER as importe " +
                $" FROM {DB.SQLDatabase("AMORTIZA", "ASICIERRE")} a " +
                $" INNER JOIN {DB.SQLDatabase("", "ASIENTOS")} b on a.EMPRESA = b.EMPRESA AND a.ASI = b.ASI " +
                $" WHERE a.empresa = {DB.SQLString(_cEmpresa)}" +
                $" AND a.cuenta = {DB.SQLString(toDatosIVA._CuentaPartinve)}" +
                $" AND a.referencia = {DB.SQLString(toDatosIVA._ReferenciaPartinve)}", ref ldtTablaDatos, FUNCTIONS._ObtenerUltimosEjercicios(10));
            if (ldtTablaDatos != null && ldtTablaDatos.Rows.Count > 0)
            {
                // The ejercicio column is read as text and compared as a 16-bit number against the
                // construction-time year. A null importe would make Field<decimal> throw.
                lnAmoAcumulada = ldtTablaDatos.
                    AsEnumerable().
                    Where(l => Convert.ToInt16(l.Field<string>("ejercicio")) < Convert.ToInt16(_cEjercicio)).
                    Sum(l => l.Field<decimal>("importe"));
            }
            FUNCTIONS._DisposeDatatable(ldtTablaDatos);
            return lnAmoAcumulada;
        }


        /// <summary>
        /// Reports whether the history table holds an accepted first send (tipoenv 1 with estado 1
        /// or 2) of model 140, type BIE, for this asset's account and reference, in the given
        /// subchapter.
        /// </summary>
        private bool ExisteAltaSubcapitulo(DatosIVAFactucert toDatos, SubcapituloBien teSubCapitulo)
        {
            var ldtTablaDatos = new DataTable();

            //para subcap regularizacion o Baja comprobar que existe alta
            int lnSubCap = 1;
            // Subchapter codes are 1 for Alta, 2 for Regularizacion and 3 for Baja. Any other
            // value falls back to 1.
            switch (teSubCapitulo)
            {
                case SubcapituloBien.Alta:
                    lnSubCap = 1;
                    break;
                case SubcapituloBien.Regularizacion:
                    lnSubCap = 2;
                    break;
                case SubcapituloBien.Baja:
                    lnSubCap = 3;
                    break;
                default:
                    lnSubCap = 1;
                    break;
            }
            DB.SQLExec($" SELECT estado, tipoenv " +
                $" FROM {DB.SQLDatabase(_TablasHistorial[0]._BD, _TablasHistorial[0]._Tabla)}" +
                $" WHERE empresa = {DB.SQLString(_cEmpresa)}" +
                $" AND modelo = '140' AND tipo ='BIE' " +
                $" AND cuenta = {DB.SQLString(toDatos._CuentaPartinve)}" +
                $" AND refbien = {DB.SQLString(toDatos._ReferenciaPartinve)}" +
                $" AND tipoenv = 1 " +
                $" AND subcapbien = {DB.SQLString(lnSubCap)} " +
                $"  AND (estado = 1 OR estado = 2) ", ref ldtTablaDatos);
            // A null or empty result counts as no accepted send. The table is disposed before the
            // answer is returned.
            bool lbExisteFilaHistorico = ldtTablaDatos != null && ldtTablaDatos.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtTablaDatos);

            return lbExisteFilaHistorico;
        }

        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            // Row creation is handed to the certificate helper, which builds the rows that the
            // rest of this class casts to DatosIVAFactucert.
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }
        #endregion
    }
}
