/*
 * Extends LibroBase with the FactuCert behaviour shared by the model 140 and 240 fiscal books. It
 * sets the presentation period from the configured sending term, defines reusable grid columns and
 * maps book values onto the XML entity enums. It also builds the 240 "other tax information"
 * block, including cadastral properties. Status changes are not run here: the state, additional
 * and delete builders append T-SQL batches to a caller's StringBuilder for the table named in
 * _TablaEstado, and _DatosSave reuses the state path. The third constructor wraps an existing
 * ILibro and can hand red marking and next-send assignment to it, while _ValidarLicencia deselects
 * rows past a 30-day grace period after the add-on was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using brinoria.contabilidad;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces.Entities;
using gardenix.factucert.Negocio.Enums;
using ComModel240 = CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using ComEntities240 = CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace gardenix.factucert.Negocio.ModelosFiscalLibros
{
    public class LibroFactucertBase : LibroBase
    {
        /// <summary>
        /// Cache for the export folder. A blank value means it has not been computed yet, so
        /// _RutaFicheroXML rebuilds it on the next read, including after a failed folder creation
        /// has reset it.
        /// </summary>
        private string _cRutaFicheroXML = string.Empty;

        /// <summary>
        /// Gives assembly callers the protected authorization table. It goes through the lazy
        /// _dtAutorizaciones getter, so reading it also triggers the load.
        /// </summary>
        protected internal DataTable _dtAutorizacionesFactucert { get { return this._dtAutorizaciones; } }

        /// <summary>
        /// Loaded lazily from the fiscal model, which must be a ModeloFiscalLibrosFactucertBase or
        /// the cast throws. A null result is not cached, so the model is asked again on the next
        /// read.
        /// </summary>
        protected override DataTable _dtAutorizaciones
        {
            get
            {
                if (dtAuto == null)
                    dtAuto = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosAutorizaciones;

                return dtAuto;
            }
        }

        /// <summary>
        /// Built on the first read of _ToXML with the model type current at that moment; a later
        /// change of model does not rebuild it.
        /// </summary>
        private Clases.ModelosFiscalLibros.ToXML _oToXML;
        private DataTable dtAuto;
        /// <summary>
        /// Set only by the constructor that wraps an existing ILibro. When it is non-null, _EsRojo
        /// (with _ColorPersonalizado) and _AsignarProximoEnvio can delegate to it.
        /// </summary>
        private LibroBase oLibroBaseFactucer;
        /// <summary>
        /// Button keys that _AddBoton drops without error, so print and exit buttons added through
        /// it never reach the list.
        /// </summary>
        private List<NavegacionModelos> _lstBotonesExcluidos = new List<NavegacionModelos>() { NavegacionModelos.Imprimir, NavegacionModelos.Salida };
        /// <summary>
        /// When true and a wrapped book exists, _EsRojo uses that book's own colouring instead of
        /// the FactuCert rules.
        /// </summary>
        protected internal bool _ColorPersonalizado;
        /// <summary>
        /// Name of the status table in the FACTUCERT database. While it is empty, the state,
        /// additional and delete builders append nothing.
        /// </summary>
        protected internal string _TablaEstado = string.Empty;

        /// <summary>
        /// Returns root\group\company\model\files and makes sure the folder exists; for example
        /// group G, company 001 and model 140 give root\G\001\140\files. If creation fails, the
        /// error is logged and an empty string is returned.
        /// </summary>
        protected internal string _RutaFicheroXML
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cRutaFicheroXML))
                {
                    string lcGrupo = FUNCTIONS._Grupo_Actual();
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

                    // The path is assembled only when the cache is blank, from the group and
                    // company current at that moment, so a later change of either is not reflected
                    // while the cache holds a value.
                    _cRutaFicheroXML = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._RutaExportacion.Trim() + @"\" + lcGrupo + @"\" + lcEmpresa + @"\" + _oModeloFiscalLibros._Modelo.Trim() + @"\" + "files";
                }

                try
                {
                    // The existence check runs on every read, so a folder removed after caching is
                    // created again.
                    if (!System.IO.Directory.Exists(_cRutaFicheroXML))
                        System.IO.Directory.CreateDirectory(_cRutaFicheroXML);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    _cRutaFicheroXML = "";
                }

                return _cRutaFicheroXML;
            }
        }

        /// <summary>
        /// objeto auxiliar para conversión a xml
        /// </summary>
        public Clases.ModelosFiscalLibros.ToXML _ToXML
        {
            get
            {
                if (_oToXML == null)
                    _oToXML = new Clases.ModelosFiscalLibros.ToXML(_ModeloLibroXML);

                return _oToXML;
            }
        }

        /// <summary>
        /// modelo agencia tributaria: 140, 240
        /// </summary>
        public ModeloEnum _ModeloLibroXML
        {
            // Only the exact string "140" selects the 140 XML layout; any other model text, or no
            // model at all, falls back to 240.
            get { return _oModeloFiscalLibros != null && _oModeloFiscalLibros._Modelo == "140" ? ModeloEnum._140 : ModeloEnum._240; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public LibroFactucertBase() : base()
        {
            ConfiguracionTipoPresentacionLibroFactucer();
        }

        /// <summary>
        /// constructor 2
        /// </summary>
        /// <param name="toModeloFiscalLibros">modelo fiscal del módulo de modelos fiscales</param>
        public LibroFactucertBase(CallaBex.S50.Modelos.Interficies.IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
            ConfiguracionTipoPresentacionLibroFactucer();
        }

        /// <summary>
        /// constructor 3
        /// </summary>
        /// <param name="toLibro">libro base del módulo de modelos fiscales</param>
        public LibroFactucertBase(CallaBex.S50.Modelos.Interficies.ILibro toLibro)
        {
            // The presentation type is computed first, from configuration alone, because the
            // wrapped book's presentation may be overwritten with it below.
            ConfiguracionTipoPresentacionLibroFactucer();

            // Takes over the wrapped book's model, columns, secure columns, rows, history tables
            // and buttons. The later cast to LibroBase requires the wrapped book to derive from
            // it.
            _oModeloFiscalLibros = toLibro._ModeloFiscalLibros;
            _lstColumnas = toLibro._Columnas;
            _lstColumnasSeguras = toLibro._ColumnasSeguras;
            _lstFilas = toLibro._Filas;
            _lstTablasHistorial = ((LibroBase)toLibro)._TablasHistorial;
            _lstBotones = toLibro._Botones;

            // A dynamic wrapped book keeps its presentation; any other is given the type this book
            // derived from the sending term.
            if (toLibro._PresentacionLibro != TipoPresentacionLibro.Dinamico)
                toLibro._PresentacionLibro = _PresentacionLibro;

            oLibroBaseFactucer = (LibroBase)toLibro;
        }

        /// <summary>
        /// An SII term sets monthly presentation and a quarterly term sets quarterly presentation.
        /// A dynamic presentation, or any other term, leaves the current value unchanged.
        /// </summary>
        private void ConfiguracionTipoPresentacionLibroFactucer()
        {
            if (_PresentacionLibro != TipoPresentacionLibro.Dinamico)
            {
                if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.SII)
                    _PresentacionLibro = TipoPresentacionLibro.Mensual;
                else if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.Trimestral)
                    _PresentacionLibro = TipoPresentacionLibro.Trimestral;
            }
        }

        /// <summary>
        /// The column helpers below register grid columns through _AddColumna. With
        /// CamposModelos.Personalizado, the value is identified by the name in
        /// _PropiedadNombrePersonalizado instead of a predefined field.
        /// </summary>
        protected internal void _ColumnaNumeroDispositivo()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Número Dispositivo",
                _TituloImpresion = "Nº Dispositivo",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_NumeroDispositivo",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaEpigrafe()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Epígrafe",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Epigrafe",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaNumeroDocumento()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Número Documento",
                _TituloImpresion = "Documento",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_NumeroDocumento",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaConcepto()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Concepto",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Concepto",
                _AutoSize = true,
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaLinea()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Línea",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Linea",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaNumeroAsiento()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Asiento",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Asiento",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaReferenciaCatastral()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Referencia catastral",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_ReferenciaCatastral",
                _Width = 160,
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaDescripcionCuentaEOS()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Descripción ingreso",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_DescripcionCuentaEOS",
                _AutoSize = true,
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaSituacionInmueble()
        {
            Dictionary<int, string> ldicSituacionInmueble = new Dictionary<int, string>();
            // Keys are the integer values of RefCatastral.TipoSituacion and the texts are their
            // enum descriptions. The keys are then turned into strings for the combo, so a member
            // with value 1 becomes key "1".
            ldicSituacionInmueble = Enum.GetValues(typeof(RefCatastral.TipoSituacion)).Cast<RefCatastral.TipoSituacion>().ToDictionary(t => (int)t, t => FUNCTIONS._GetEnumDescription(t));

            ILibroColumnaComboValor oLibCol3 = new LibroColumnaComboValor();
            oLibCol3._Load(ldicSituacionInmueble.ToDictionary(k => k.Key.ToString(), v => v.Value));

            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Situación del inmueble",
                _Tipo = TipoColumnaModelos.SubTabla,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_SituacionInmueble",
                _PosiblesValores = oLibCol3,
                _Width = 150,
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaHoraExpedicion()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Hora Expedición",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_HoraExpedicion",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        /// <summary>
        /// Unlike most helpers here, this column is editable and bound to the predefined
        /// LibTipoCompraClave field, with TipoCompraClave values as choices.
        /// </summary>
        protected internal void _ColumnaModClave()
        {
            ILibroColumnaComboValor oLibCol3 = new LibroColumnaComboValor();
            oLibCol3._Load<TipoCompraClave>();
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Clave",
                _Tipo = TipoColumnaModelos.SubTabla,
                _Propiedad = CamposModelos.LibTipoCompraClave,
                _PosiblesValores = oLibCol3,
                _Readonly = false
            };
            _AddColumna(loCol);
        }
        /// <summary>
        /// Read-only combo over Enums.TipoOperacionAsientos, bound to _TipoOperacionAsientoSeguros;
        /// it is public, as is the next helper.
        /// </summary>
        public void _ColumnaTipoOperacionAsientos()
        {
            ILibroColumnaComboValor oLibCol3 = new LibroColumnaComboValor();
            oLibCol3._Load<Enums.TipoOperacionAsientos>();
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo operación asientos",
                _Tipo = TipoColumnaModelos.SubTabla,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_TipoOperacionAsientoSeguros",
                _PosiblesValores = oLibCol3,
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        /// <summary>
        /// Editable numeric column, so users can enter the intra-community term per row.
        /// </summary>
        public void _ColumnaPlazoOperacionIntracomunitaria()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Plazo operación intracomunitaria",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_PlazoOperacionIntra",
                _Readonly = false
            };
            _AddColumna(loCol);
        }

        /// <summary>
        /// The four quarter helpers add read-only numeric columns bound to _Trimestre1 through
        /// _Trimestre4.
        /// </summary>
        protected internal void _ColumnaTrimestre1()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Trimestre 1",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Trimestre1",
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaTrimestre2()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Trimestre 2",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Trimestre2",
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaTrimestre3()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Trimestre 3",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Trimestre3",
                _Readonly = true
            };
            _AddColumna(loCol);
        }
        protected internal void _ColumnaTrimestre4()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Trimestre 4",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_Trimestre4",
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaTipoBien()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo Bien",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_TipoBienTexto",
                _AutoSize = true,
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaMotivoBajaBien()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Motivo baja",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_MotivoBajaBienTexto",
                _AutoSize = true,
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaSubcapitulo()
        {
            // columna Subcapitulo
            ILibroColumnaComboValor oLibCol3 = new LibroColumnaComboValor();
            oLibCol3._Load<SubcapituloBien>();
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Subcapítulo",
                _Tipo = TipoColumnaModelos.SubTabla,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_SubcapituloBien",
                _PosiblesValores = oLibCol3,
                _Readonly = true
            };
            _AddColumna(loCol);
        }

        protected internal void _ColumnaTituloBien()
        {
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "Título",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_TituloPosesionBienTexto",
                _Readonly = true,
            };
            _AddColumna(loCol);
        }

        /// <summary>
        /// Editable counterpart of _ColumnaSubcapitulo, registered through _AddColumnaSegura. The
        /// asterisk title and lime background set it apart from the read-only column bound to the
        /// same _SubcapituloBien member.
        /// </summary>
        protected internal void _ColumnaSeguraSubcapitulo()
        {
            ILibroColumnaComboValor oLibCol3 = new LibroColumnaComboValor();
            oLibCol3._Load<SubcapituloBien>();
            ILibroColumnaDef loCol = new LibroColumnaDefBase()
            {
                _Titulo = "* Subcapítulo",
                _Tipo = TipoColumnaModelos.SubTabla,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_SubcapituloBien",
                _PosiblesValores = oLibCol3,
                _Readonly = false,
                _BackColor = System.Drawing.Color.Lime
            };
            _AddColumnaSegura(loCol);
        }

        /// <summary>
        /// Maps the numeric identification type to the XML enum: 2 gives NIF, 3 NIFa16, 4 passport,
        /// 5 official country document and 6 residence certificate. Any other value, such as 1 or
        /// 7, returns NIF.
        /// </summary>
        protected internal TipoDocumentoIdentificativoEnum _TipoDocumentoIdentificativo(int tnTipoIdentificacion)
        {
            TipoDocumentoIdentificativoEnum lnRet = TipoDocumentoIdentificativoEnum.NIF;
            switch (tnTipoIdentificacion)
            {
                case 2:
                    lnRet = TipoDocumentoIdentificativoEnum.NIF;
                    break;
                case 3:
                    lnRet = TipoDocumentoIdentificativoEnum.NIFa16;
                    break;
                case 4:
                    lnRet = TipoDocumentoIdentificativoEnum.Pasaporte;
                    break;
                case 5:
                    lnRet = TipoDocumentoIdentificativoEnum.DocumentoOficialPais;
                    break;
                case 6:
                    lnRet = TipoDocumentoIdentificativoEnum.DocumentoCertificadoPaisResidencia;
                    break;
            }

            return lnRet;
        }

        /// <summary>
        /// Six book operation kinds map one to one onto OperacionEnum; any other TipoOperacionLibro
        /// value returns Venta.
        /// </summary>
        protected internal OperacionEnum _TipoOperacion(TipoOperacionLibro toTipoOperacionLibro)
        {
            OperacionEnum lnRet = OperacionEnum.Venta;

            switch (toTipoOperacionLibro)
            {
                case TipoOperacionLibro.Venta:
                    lnRet = OperacionEnum.Venta;
                    break;
                case TipoOperacionLibro.VentaCorrecion:
                    lnRet = OperacionEnum.Correccion;
                    break;
                case TipoOperacionLibro.VentaABorrar:
                    lnRet = OperacionEnum.Borrar;
                    break;
                case TipoOperacionLibro.Compra:
                    lnRet = OperacionEnum.Compra;
                    break;
                case TipoOperacionLibro.CompraCorrecion:
                    lnRet = OperacionEnum.CorreccionCompra;
                    break;
                case TipoOperacionLibro.CompraABorrar:
                    lnRet = OperacionEnum.BorrarCompra;
                    break;
            }

            return lnRet;
        }

        /// <summary>
        /// Blank or whitespace input returns ES without parsing. Otherwise the text is matched by
        /// member name against CountryEnum; this overload of Enum.TryParse is case-sensitive, so
        /// the letters must match the member names exactly.
        /// </summary>
        protected internal CountryEnum _Country(string tcLetraPais)
        {
            CountryEnum lnRet = CountryEnum.ES;
            if (!string.IsNullOrWhiteSpace(tcLetraPais))
            {
                try
                {
                    Enum.TryParse(tcLetraPais, out lnRet);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }

            return lnRet;
        }

        /// <summary>
        /// Response folder for generated files: the export folder, then the trimmed book name (or
        /// "Libro" when the book has no name), then "respuesta". Reading _RutaFicheroXML here also
        /// creates the base folder.
        /// </summary>
        protected override string _RutaGeneracionModelo()
        {
            if (string.IsNullOrWhiteSpace(_Libro))
                return System.IO.Path.Combine(_RutaFicheroXML, "Libro", "respuesta");
            else
                return System.IO.Path.Combine(_RutaFicheroXML, _Libro.Trim(), "respuesta");
        }

        /// <summary>
        /// Builds the 240 OtraInformacionTrascendenciaTributaria block for one row, or returns null
        /// when the row has nothing to report. The row must also implement IDatosIVA.
        /// </summary>
        protected internal ComModel240.IOtraInformacionTrascendenciaTributariaCom _OtraInformacionTrascendenciaTributariaCom240(ILibroFila toLibroFila)
        {
            IDatosIVA loFilaDatosIVA = (IDatosIVA)toLibroFila;

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Cadastral references come from the FactuCert model's table, filtered by _ToXML for
            // the current company and the row's invoice, account code and fiscal year.
            DataTable ldtReferenciasCatastrales = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosReferenciasCatastrales;
            List<DataRow> ldrInmueblesCatastrales = _ToXML._ReferenciasCatastrales(ldtReferenciasCatastrales, lcEmpresa, toLibroFila._Factura, toLibroFila._Codigo, toLibroFila._Ejercicio);
            bool lllenarInmueblesCatastrales = ldrInmueblesCatastrales != null && ldrInmueblesCatastrales.Count > 0;

            // Returns null when the row has no successor name or NIF, no authorization number, the
            // gas flag off and no matching cadastral row. Any one of these alone is enough to
            // create the block.
            if (string.IsNullOrWhiteSpace(loFilaDatosIVA._SIIRazSuc) && string.IsNullOrWhiteSpace(loFilaDatosIVA._SIINifSuc) && string.IsNullOrWhiteSpace(loFilaDatosIVA._Autorizacion) && !loFilaDatosIVA._SIIGas && !lllenarInmueblesCatastrales) return null;

            ComModel240.IOtraInformacionTrascendenciaTributariaCom loOtraInformacionTrascendenciaTributariaCom = new ComEntities240.OtraInformacionTrascendenciaTributariaCom();
            // Properties are filled first. The successor entity, agreement number and gas flag are
            // then set independently, each only when its source value is present.
            if (lllenarInmueblesCatastrales)
                this.DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributariaInmuebles240(ref loOtraInformacionTrascendenciaTributariaCom, toLibroFila, ldrInmueblesCatastrales);

            // Either the successor name or the NIF creates the entity; the other field may stay
            // blank.
            if (!string.IsNullOrWhiteSpace(loFilaDatosIVA._SIIRazSuc) || !string.IsNullOrWhiteSpace(loFilaDatosIVA._SIINifSuc))
                loOtraInformacionTrascendenciaTributariaCom.EntidadSucedida = new ComEntities240.EntidadSucedidaCom() { NombreRazon = loFilaDatosIVA._SIIRazSuc, NIF = loFilaDatosIVA._SIINifSuc };
            if (!string.IsNullOrWhiteSpace(loFilaDatosIVA._Autorizacion))
                loOtraInformacionTrascendenciaTributariaCom.NumRegistroAcuerdoFacturacion = loFilaDatosIVA._Autorizacion;

            if (loFilaDatosIVA._SIIGas)
            {
                loOtraInformacionTrascendenciaTributariaCom.FacturacionDispAdicionalSegundaYQuinta = SiNoEnum.S;
                // The Specified flag must be set for the XML serializer to emit
                // FacturacionDispAdicionalSegundaYQuinta; setting only the value would leave it
                // out of the document.
                loOtraInformacionTrascendenciaTributariaCom.FacturacionDispAdicionalSegundaYQuintaSpecified = true;
            }

            return loOtraInformacionTrascendenciaTributariaCom;
        }

        /// <summary>
        /// Turns each cadastral DataRow into a DetalleInmuebleCom with the trimmed referencia and
        /// the situacion converted via _ToXML. The array grows by one per row, so it ends with
        /// exactly one entry per row in input order; three rows give an Inmuebles array of length
        /// 3.
        /// </summary>
        private void DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributariaInmuebles240(ref ComModel240.IOtraInformacionTrascendenciaTributariaCom toOtraInformacionTrascendenciaTributariaCom, ILibroFila toLibroFila, List<DataRow> tdrInmuebles)
        {
            if (tdrInmuebles != null && tdrInmuebles.Count > 0)
            {
                int contador = 1;
                List<ComModel240.IDetalleInmuebleCom> llstDetalleInmuebleCom = new List<ComModel240.IDetalleInmuebleCom>();
                ComModel240.IDetalleInmuebleCom[] lodicDetalleInmueble = new ComEntities240.DetalleInmuebleCom[0];

                foreach (DataRow ldrInmueblesCatastrales in tdrInmuebles)
                {
                    ComModel240.IDetalleInmuebleCom loDetalleInmuebleCom = new ComEntities240.DetalleInmuebleCom();
                    loDetalleInmuebleCom.ReferenciaCatastral = Convert.ToString(ldrInmueblesCatastrales["referencia"]).Trim();
                    // A DBNull situacion makes Convert.ToInt16 throw, so every cadastral row needs
                    // a situacion value.
                    loDetalleInmuebleCom.SituacionInmueble = _ToXML._SituacionInmueble(Convert.ToInt16(ldrInmueblesCatastrales["situacion"]));
                    llstDetalleInmuebleCom.Add(loDetalleInmuebleCom);
                    Array.Resize(ref lodicDetalleInmueble, contador);
                    lodicDetalleInmueble[contador - 1] = loDetalleInmuebleCom;
                    contador++;
                }
                // Inmuebles is assigned only when at least one row was given; an empty or null
                // list leaves the block's existing value untouched.
                toOtraInformacionTrascendenciaTributariaCom.Inmuebles = lodicDetalleInmueble;
            }
        }

        /// <summary>
        /// devuelve las sentencias SQL para guardar en la tabla de estado el estado asignado después de la generación de los ficheros xml
        /// de respuesta o del envío de dichos ficheros xml
        /// </summary>
        /// <param name="toResp">respuesta de la generación o envío</param>
        /// <param name="tcEstado">sentencia sql</param>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            // Nothing is appended when no status table is configured.
            if (string.IsNullOrEmpty(_TablaEstado)) return;

            string lcExento = string.Empty,
                   lcIsExento = string.Empty;

            // Only the ESTIVAREP and ESTIVASOP tables, compared trimmed and case-insensitively,
            // get the extra exento column, and only in the INSERT branch.
            bool llExiste = _TablaEstado.ToUpper().Trim() == "ESTIVAREP" || _TablaEstado.ToUpper().Trim() == "ESTIVASOP";
            if (llExiste) lcExento = ",exento";

            // The rows are those linked to the response through _FilaIdentificadorFactura; each
            // one with an invoice id gets its own upsert.
            List<ILibroFila> lstFilaCuentaFactura = _FilaIdentificadorFactura(toResp, true);

            if (lstFilaCuentaFactura != null && lstFilaCuentaFactura.Count > 0)
                foreach (DatosIVAFactucert loMrFactura in lstFilaCuentaFactura)
                {
                    // Rows without _IdentificacionFactura are skipped because the id is part of
                    // the key of the status row.
                    if (!string.IsNullOrWhiteSpace(loMrFactura._IdentificacionFactura))
                    {
                        // Writes 1 for VAT-exempt rows and 0 otherwise, with a leading comma so it
                        // follows the preceding value list.
                        if (llExiste) lcIsExento = (loMrFactura._EsIvaExento ? ",1" : ",0");

                        // Each row appends an IF EXISTS … UPDATE … ELSE INSERT batch keyed by
                        // company, model, fiscal year and id, ended by a semicolon so several
                        // batches can run in one execution. The UPDATE refreshes state, send type,
                        // authorization, epigraph and modified time, but leaves modperiod and
                        // exento as they were first inserted.
                        tcEstado.Append(@"
                    IF EXISTS(SELECT * FROM " + DB.SQLDatabase("FACTUCERT", _TablaEstado) + @" 
                              WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0) + @" and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo, 0) + @"                           
                                    and ejercicio = " + DB.SQLString(loMrFactura._Ejercicio, 0) + " and id = " + DB.SQLString(loMrFactura._IdentificacionFactura, 0) + @")
                    UPDATE " + DB.SQLDatabase("FACTUCERT", _TablaEstado) + @"
                    SET modestado = " + DB.SQLString( (int)toResp._Estado, 0) + ", modtipenv = " + DB.SQLString(((int)toResp._Envio), 0) + @", 
                        modautoriz = " + DB.SQLString(loMrFactura._Autorizacion, 0) + ", modiae = " + DB.SQLString(loMrFactura._Epigrafe, 0) + ", modified = " + DB.SQLString(DateTime.Now, 0) + @"
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo, 0) + @"                                      
                          and ejercicio = " + DB.SQLString(loMrFactura._Ejercicio, 0) + " and id = " + DB.SQLString(loMrFactura._IdentificacionFactura, 0) + @"  
                    ELSE
                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", _TablaEstado) + @"
                    (empresa,modelo,ejercicio,id,modestado,modtipenv,modautoriz,modiae,modperiod" + lcExento + @")  
                    Values(
                        " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0) + @"," + DB.SQLString(_oModeloFiscalLibros._Modelo, 0) + @"," + DB.SQLString(loMrFactura._Ejercicio, 0) + @"," + DB.SQLString(loMrFactura._IdentificacionFactura, 0) + @",
                        " + DB.SQLString((int)toResp._Estado, 0) + ", " + DB.SQLString(((int)toResp._Envio), 0) + ", " + DB.SQLString(loMrFactura._Autorizacion, 0) + @", " + DB.SQLString(loMrFactura._Epigrafe, 0) + ", " + DB.SQLString(loMrFactura._PeriodoFactura, 0) + lcIsExento +
                        @")
                    ;");
                    }
                }
        }

        /// <summary>
        /// devuelve el identificador unico del historial si es que se ha asignado
        /// </summary>
        /// <param name="tolstAct">libro</param>
        /// <param name="toResp">respuesta del fichero de respuesta a la agencia tributaria</param>
        /// <returns>GUID del historial de la factura</returns>
        protected internal string _IdentificadorFactura_Historial(List<ILibroFila> tolstAct, IRespuestaFactura toResp)
        {
            string lcRet = string.Empty;

            // Prefers the history GUID of the row whose invoice id equals the response's. If the
            // response has no id, no row matches, or the matched GUID is blank, the first row's
            // GUID is used, so the list must not be empty.
            if (!string.IsNullOrWhiteSpace(toResp._IdentificacionFactura))
            {
                DatosIVAFactucert loLibFac = (DatosIVAFactucert)tolstAct.Where(i => i._IdentificacionFactura == toResp._IdentificacionFactura).FirstOrDefault();
                if (loLibFac != null)
                    lcRet = loLibFac._Guid_Hist;
            }

            if (string.IsNullOrWhiteSpace(lcRet))
            {
                lcRet = ((DatosIVAFactucert)tolstAct.FirstOrDefault())._Guid_Hist;
            }

            return lcRet;
        }

        /// <summary>
        /// devuelve las sentencias SQL para actualizar en la tabla de estado el guid_hist de las facturas de la respuesta
        /// </summary>
        /// <param name="toResp">respuesta de la agencia tributaria</param>
        /// <param name="tcAdicional">sentencia sql a ejecutar</param>
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcAdicional)
        {
            // Nothing is appended without a status table.
            if (string.IsNullOrEmpty(_TablaEstado)) return;

            // Calls _FilaIdentificadorFactura with false, unlike the state and delete builders,
            // and stamps every returned row with one shared history GUID.
            List<ILibroFila> lstFilaCuentaFactura = _FilaIdentificadorFactura(toResp, false);
            if (lstFilaCuentaFactura != null && lstFilaCuentaFactura.Count > 0)
            {
                string lcGuid_Hist = _IdentificadorFactura_Historial(lstFilaCuentaFactura, toResp);

                foreach (DatosIVAFactucert loMrFactura in lstFilaCuentaFactura)
                {
                    // Only guid_hist and modified change. Because this is a plain UPDATE, rows
                    // without a status record are not created here.
                    tcAdicional.Append(@"                   
                    UPDATE " + DB.SQLDatabase("FACTUCERT", _TablaEstado) + @"
                    SET guid_hist = " + DB.SQLString(lcGuid_Hist, 0) + @", modified = " + DB.SQLString(DateTime.Now, 0) + @"
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo, 0) + @"                                      
                          and ejercicio = " + DB.SQLString(loMrFactura._Ejercicio, 0) + " and id = " + DB.SQLString(loMrFactura._IdentificacionFactura, 0) + @"                    
                    ;");
                }
            }
        }

        /// <summary>
        /// devuelve las sentencias SQL para borrar el estado tras borrar un dato en la grid del libro
        /// </summary>
        /// <param name="toResp">datos generales de la respuesta</param>
        /// <param name="tcEstado">sentencia sql a ejecutar</param>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_TablaEstado)) return;

            // Appends one DELETE per row linked to the response, keyed by company, model, fiscal
            // year and id like the upsert in _DatosActualizarEstado.
            List<ILibroFila> lstFilaCuentaFactura = _FilaIdentificadorFactura(toResp, true);

            if (lstFilaCuentaFactura != null && lstFilaCuentaFactura.Count > 0)
                foreach (DatosIVAFactucert loMrFactura in lstFilaCuentaFactura)
                {
                    tcEstado.Append(@"                   
                    DELETE FROM " + DB.SQLDatabase("FACTUCERT", _TablaEstado) + @"                    
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo, 0) + @"                                      
                          and ejercicio = " + DB.SQLString(loMrFactura._Ejercicio, 0) + " and id = " + DB.SQLString(loMrFactura._IdentificacionFactura, 0) + @"                    
                    ;");
                }
        }

        // accesos a los métodos protegidos de estado
        protected internal void _DatosBorrarEstadoFactucer(CallaBex.S50.Modelos.Interficies.IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _DatosBorrarEstado(toResp, ref tcEstado);
        }
        protected internal void _DatosActualizarAdicionalesFactucer(CallaBex.S50.Modelos.Interficies.IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _DatosActualizarAdicionales(toResp, ref tcEstado);
        }
        protected internal void _DatosActualizarEstadoFactucer(CallaBex.S50.Modelos.Interficies.IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _DatosActualizarEstado(toResp, ref tcEstado);
        }
        /// <summary>
        /// Gives other classes in the assembly access to the protected _DatosSave, which always
        /// reports true.
        /// </summary>
        protected internal bool _DatosSaveFactucer(CallaBex.S50.Modelos.Interficies.IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            return _DatosSave(toDatos, ref tcSave);
        }

        /// <summary>
        /// devuelve las sentencias SQL para guardar en la tabla de estado el estado de la factura
        /// </summary>
        /// <param name="toDatos">datos mínimos de la factura</param>
        /// <param name="tcSave">sentencia sql a ejecutar</param>
        /// <returns>true</returns>
        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            // Wraps the row data into a response object so the state upsert can reuse
            // _DatosActualizarEstado. The row's account code becomes _Cuenta and this book becomes
            // _Libro.
            IRespuestaFactura loResp = new RespuestaFacturaBase()
            {
                _Factura = toDatos._Factura,
                _Cuenta = toDatos._Codigo,
                _Estado = toDatos._EstadoAEAT,
                _Envio = toDatos._TipoEnvio,
                _Libro = this
            };

            _DatosActualizarEstado(loResp, ref tcSave);
            // Returns true even when nothing was appended, for example when _TablaEstado is empty.
            return true;
        }

        /// <summary>
        /// asignar el período de la fila de forma automática
        /// </summary>
        /// <param name="toFila">fila del libro</param>
        protected override void _AsignarPeriodo(DatosIVABase toFila)
        {
            // An SII term with model 240 keeps the base period assignment. The check order
            // matters, because an SII 140 book falls through to the quarterly branch below.
            if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.SII && this._ModeloFiscalLibros._Modelo == "240")
            {
                base._AsignarPeriodo(toFila);
                return;
            }

            // The quarter comes from the expedition month: 1–3 gives 1T, 4–6 gives 2T, 7–9 gives
            // 3T and 10–12 gives 4T, so month 5 gives 2T. When neither condition holds, the period
            // is left unchanged.
            if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.Trimestral || this._ModeloFiscalLibros._Modelo == "140")
            {
                int ldtMes = Convert.ToDateTime(toFila._FechaExpedicion).Month;
                if (ldtMes <= 3)
                    toFila._PeriodoFactura = "1T";
                else if (ldtMes <= 6)
                    toFila._PeriodoFactura = "2T";
                else if (ldtMes <= 9)
                    toFila._PeriodoFactura = "3T";
                else if (ldtMes <= 12)
                    toFila._PeriodoFactura = "4T";
            }
        }

        /// <summary>
        /// asigna la autorización predeterminada si la fila no tiene ninguna
        /// </summary>
        /// <param name="toFila">fila del libro</param>
        protected override void _AsignarAutorizacion(DatosIVABase toFila)
        {
            // Fills only a blank authorization. The first table row whose predet column is true
            // supplies its codigo; nothing changes if no row is marked or the table is null.
            if (string.IsNullOrWhiteSpace(toFila._Autorizacion) && this._dtAutorizaciones != null)
            {
                DataRow ldrFirstRow = this._dtAutorizaciones.AsEnumerable().Where(c => c.Field<Boolean>("predet") == true).FirstOrDefault();
                if (ldrFirstRow != null)
                    toFila._Autorizacion = Convert.ToString(ldrFirstRow["codigo"]);
            }
        }

        /// <summary>
        /// obtener los totales de una factura de forma indistinta si tiene múltiples líneas o solo 1 y solo 1 está marcada en el libro
        /// </summary>
        /// <param name="toFilas">las líneas del libro</param>
        /// <param name="toFactura">la propia factura representativa para identificarla</param>
        /// <param name="tcCampo">qué campo queremos obtener: base, iva o importe</param>
        /// <returns>valor de la base, iva o importe en función del parámetro "tcCampo"</returns>
        protected internal decimal _ObtenerTotalCampoFactura(List<ILibroFila> toFilas, DatosIVABase toFactura, string tcCampo)
        {
            decimal lnValor = 0;

            string lcEmpresa = toFactura._Empresa;
            string lcFactura = toFactura._Factura;
            string lcCuenta = toFactura._Codigo;

            // A line belongs to the invoice when the company matches exactly, the invoice number
            // matches after trimming and the account code matches exactly. For example, two lines
            // with bases 100 and 50 give 150 for "base".
            var loFilaValor = toFilas.Where(l => ((DatosIVABase)l)._Empresa == lcEmpresa && l._Factura.Trim() == lcFactura.Trim() && l._Codigo == lcCuenta);
            if (loFilaValor != null && loFilaValor.Count() > 0)
            {
                // tcCampo is compared case-sensitively with "base", "iva" and "importe"; any other
                // text, or no matching line, returns 0.
                switch (tcCampo)
                {
                    case "base":
                        lnValor = loFilaValor.Sum(l => l._Base);
                        break;
                    case "iva":
                        lnValor = loFilaValor.Sum(l => l._IVA);
                        break;
                    case "importe":
                        lnValor = loFilaValor.Sum(l => l._Importe);
                        break;
                }
            }

            return lnValor;
        }

        protected internal List<ILibroFila> _ObtenerLineasFactura(List<ILibroFila> toFilas, ILibroFila toFactura)
        {
            // Filters by the current session company rather than the given row's company. The
            // invoice number is trimmed and the account code is compared exactly, as in
            // _ObtenerTotalCampoFactura.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcFactura = toFactura._Factura;
            string lcCuenta = toFactura._Codigo;

            return toFilas.Where(l => ((DatosIVABase)l)._Empresa == lcEmpresa && l._Factura.Trim() == lcFactura.Trim() && l._Codigo == lcCuenta).ToList();
        }

        protected internal void _AddBotonFactuCert(ILibroBoton toBoton)
        {
            // Routes through the overridden _AddBoton, so the exclusion list still applies to
            // buttons added from outside the hierarchy.
            _AddBoton(toBoton);
        }

        protected override void _AddBoton(ILibroBoton toBoton)
        {
            // The list is created on demand so a button can be added before any list exists.
            // Excluded keys return before the add, so they never appear.
            if (_lstBotones == null)
                _lstBotones = new List<ILibroBoton>();

            if (_lstBotonesExcluidos.Contains(toBoton._Key)) return;

            _lstBotones.Add(toBoton);
        }

        /// <summary>
        /// validación de la licencia del add-on: las filas seleccionadas posteriores a 30 días de la baja no se pueden enviar
        /// </summary>
        /// <param name="toLibro">libro a validar</param>
        /// <returns>
        /// las respuestas de error de las filas que no se pueden enviar; vacía si la licencia está activa
        /// </returns>
        public List<IRespuestaFactura> _ValidarLicencia(CallaBex.S50.Modelos.Interficies.ILibro toLibro)
        {
            return validarLicenciaActivaAddon(toLibro);
        }

        private List<IRespuestaFactura> validarLicenciaActivaAddon(ILibro toLibro)
        {
            List<IRespuestaFactura> llstLibroBaseRespFactura = new List<IRespuestaFactura>();

            factucert loFactucert = FACTUCERT._Get_Objeto_Modulo();
            // An active licence, or a cancellation with no recorded date (null or
            // DateTime.MinValue), yields an empty list and leaves the selections untouched.
            if (loFactucert._Vigente) return llstLibroBaseRespFactura;
            if (loFactucert._BajaFecha == null || loFactucert._BajaFecha == DateTime.MinValue) return llstLibroBaseRespFactura;

            DateTime ldtFechaBajaAddon = Convert.ToDateTime(loFactucert._BajaFecha);
            List<ILibroFila> loFilas = new List<ILibroFila>();

            // The date compared with cancellation plus 30 days depends on the book type. Capital
            // goods books use the inventory entry date; cash, insurance and rental books use
            // today; income and expense books without invoice use the operation date; the rest use
            // the expedition date. Comparison is by whole days, so a row dated 30 days after
            // cancellation passes and one dated 31 days after is blocked.
            if (toLibro is CallaBex.S50.Modelos._140.LibroBienesInversion ||
                toLibro is CallaBex.S50.Modelos._240.LibroBienesInversion)
            {
                loFilas = toLibro._Filas
                            .Where(f => f._Seleccion == true)
                            .Where(loFila => loFila._FechaPartidaInventario != null && (Convert.ToDateTime(loFila._FechaPartidaInventario).Date > Convert.ToDateTime(ldtFechaBajaAddon).Date.AddDays(30)))
                            .ToList();
            }
            else if (toLibro is CallaBex.S50.Modelos._140.LibroCobrosEnMetalico ||
                     toLibro is CallaBex.S50.Modelos._240.LibroCobrosEnMetalico ||
                     toLibro is CallaBex.S50.Modelos._240.LibroOperacionesSeguros ||
                     toLibro is CallaBex.S50.Modelos._140.LibroArrendamientosLocalNegocio)
            {
                // In these books every selected row is blocked together once today is past the
                // grace period, since no row date is used.
                if (DateTime.Today.Date > Convert.ToDateTime(ldtFechaBajaAddon).Date.AddDays(30))
                    loFilas = toLibro._Filas
                                .Where(f => f._Seleccion == true)
                                .Select(loFila => loFila)
                                .ToList();
            }
            else if (toLibro is CallaBex.S50.Modelos._140.LibroEmitidasIngresosSinFactura ||
                     toLibro is CallaBex.S50.Modelos._140.LibroRecibidasGastosSinFactura)
            {
                loFilas = toLibro._Filas
                            .Where(f => f._Seleccion == true)
                            .Where(loFila => loFila._FechaOperacion != null && (Convert.ToDateTime(loFila._FechaOperacion).Date > Convert.ToDateTime(ldtFechaBajaAddon).Date.AddDays(30)))
                            .ToList();
            }
            else
            {
                // In each date-based branch, a row whose date is null stays selectable.
                loFilas = toLibro._Filas
                            .Where(f => f._Seleccion == true)
                            .Where(loFila => loFila._FechaExpedicion != null && (Convert.ToDateTime(loFila._FechaExpedicion).Date > Convert.ToDateTime(ldtFechaBajaAddon).Date.AddDays(30)))
                            .ToList();
            }

            // Each blocked row gets an error response with its invoice, account and expedition
            // date (now, if the row has no DateTime). It is then deselected in the book that was
            // passed in.
            foreach (ILibroFila loFila in loFilas)
            {
                RespuestaFacturaBase loLibroBaseRespFactura = new RespuestaFacturaBase();
                loLibroBaseRespFactura._Libro = toLibro;
                loLibroBaseRespFactura._FechaExpedicion = loFila._FechaExpedicion is DateTime ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                loLibroBaseRespFactura._Factura = loFila._Factura;
                loLibroBaseRespFactura._Cuenta = loFila._Codigo;
                loLibroBaseRespFactura._Error._Descripcion = "La licencia para el add-on de Facturación certificada esta inactiva. No se puede enviar.";
                llstLibroBaseRespFactura.Add(loLibroBaseRespFactura);

                loFila._Seleccion = false;
            }

            return llstLibroBaseRespFactura;
        }

        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable ldtHistorial = new DataTable();
            StringBuilder lcSent = new StringBuilder();

            // Without history tables, no query runs and an empty table is returned.
            if (this._lstTablasHistorial != null && _lstTablasHistorial.Count > 0)
            {
                foreach (var l in this._lstTablasHistorial)
                {
                    // The per-table queries are joined with UNION, which also drops rows
                    // duplicated across tables.
                    if (!string.IsNullOrWhiteSpace(lcSent.ToString())) lcSent.Append(" UNION ");

                    // Each table is filtered by the row's company, fiscal year, invoice and
                    // account plus this book's model. tipoenvdesc and estadodesc start as
                    // single-space placeholders.
                    lcSent.Append(@"
                         SELECT " + DB.SQLAlltrim("factura") + @" as factura, fecha, tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero                        
                         FROM " + DB.SQLDatabase(l._BD, l._Tabla) + @"                            
                         WHERE empresa = " + DB.SQLString(toFila._Empresa, 0) + @" 
                            and ejercicio = " + DB.SQLString(toFila._Ejercicio, 0) + @"
                            and modelo = " + DB.SQLString(this._ModeloFiscalLibros._Modelo, 0) + @"
                            and factura = " + DB.SQLString(toFila._Factura, 0) + @" 
                            and cuenta = " + DB.SQLString(toFila._Codigo, 0) + @"                          
                         ");
                }
                DB.SQLExec(lcSent.ToString(), ref ldtHistorial);

                if (ldtHistorial != null && ldtHistorial.Rows.Count > 0)
                {
                    // Each row is passed to _ConvertirEnumerablesHistorial while the numeric
                    // tipoenvio and estado columns still exist. Those columns are removed
                    // afterwards, leaving the description columns for display.
                    ldtHistorial.AsEnumerable().OrderByDescending(l => l.Field<DateTime>("fecha")).ToList().ForEach(l => { _ConvertirEnumerablesHistorial(l); });

                    // Captions and column removal happen only when rows came back; an empty result
                    // keeps the raw column set.
                    ldtHistorial.Columns["factura"].Caption = "Factura";
                    ldtHistorial.Columns["fecha"].Caption = "Fecha";
                    ldtHistorial.Columns["tipoenvdesc"].Caption = "Tipo envío";
                    ldtHistorial.Columns["estadodesc"].Caption = "Estado";
                    ldtHistorial.Columns["fichero"].Caption = "Respuesta";
                    ldtHistorial.Columns.Remove("tipoenvio");
                    ldtHistorial.Columns.Remove("estado");
                }
            }

            return ldtHistorial;
        }

        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            // Every row of these books is created as DatosIVAFactucert, which is what makes the
            // casts to that type in the state, history and colouring code valid.
            return new DatosIVAFactucert(this, teTipoLista, tdrIVA);
        }

        public override bool _EsRojo(IDatosIVA toFila)
        {
            bool llRet = false;

            // With a wrapped book and custom colouring on, the wrapped book's rule decides and
            // none of the checks below run.
            if (oLibroBaseFactucer != null && _ColorPersonalizado == true)
                return (bool)(llRet = oLibroBaseFactucer._EsRojo(toFila));

            // SII state 3 is red whatever the sending term.
            if (toFila._SIIEstado == 3)
            {
                toFila._Color = System.Drawing.Color.Red;
                llRet = true;
            }
            else if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.SII)
                llRet = base._EsRojo(toFila);
            else if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.Trimestral)
            {
                // plazo trimestral
                var loTrimestre = this._ModeloFiscalLibros
                                        ._DataTablePeriodos()
                                        .AsEnumerable()
                                        .Where(p => p.Field<string>("periodofiscal").Trim() == this._ModeloFiscalLibros._ConfiguracionFiltros._NumeroPeriodo.Trim() + "T");
                // The period row whose periodofiscal equals the filter's period number plus "T"
                // (period 2 gives "2T") supplies the quarter's start and end dates. Without such a
                // row the line is not marked.
                if (loTrimestre != null && loTrimestre.Count() > 0)
                {
                    DateTime ldtFechaIni = Convert.ToDateTime(loTrimestre.FirstOrDefault().Field<DateTime>("fechaini"));
                    DateTime ldtFechaFin = Convert.ToDateTime(loTrimestre.FirstOrDefault().Field<DateTime>("fechafin"));

                    // An expedition date before the quarter start marks the row red as belonging
                    // to an earlier period.
                    if (toFila._FechaExpedicion < ldtFechaIni)
                    {
                        // periodo incorrecto
                        toFila._Color = System.Drawing.Color.Red;
                        llRet = true;
                    }
                    else
                    {
                        // The deadline is day 25 of the month after the quarter end, or day 31 for
                        // a 4T row when that month is December, moved forward past Saturday and
                        // Sunday. For example, if day 25 falls on a Saturday, the limit becomes
                        // day 27.
                        DateTime ldtFechaLimiteEnvio = ldtFechaFin.AddMonths(1);

                        int lnDiaLimiteEnvio = 25;
                        if (((DatosIVAFactucert)toFila)._PeriodoFactura == "4T" && ldtFechaLimiteEnvio.Month == 12)
                            lnDiaLimiteEnvio = 31;

                        ldtFechaLimiteEnvio = new DateTime(ldtFechaLimiteEnvio.Year, ldtFechaLimiteEnvio.Month, lnDiaLimiteEnvio);
                        while (ldtFechaLimiteEnvio.DayOfWeek == DayOfWeek.Saturday || ldtFechaLimiteEnvio.DayOfWeek == DayOfWeek.Sunday)
                            ldtFechaLimiteEnvio = ldtFechaLimiteEnvio.AddDays(1);

                        // Only today's date is compared, so the row turns red from the day after
                        // the deadline.
                        if (DateTime.Now.Date > ldtFechaLimiteEnvio.Date)
                        {
                            // tiempo envío fuera de plazo
                            toFila._Color = System.Drawing.Color.Red;
                            llRet = true;
                        }
                    }
                }
                loTrimestre = null;
            }

            return llRet;
        }

        public override bool _EsAzul(IDatosIVA toFila)
        {
            // Blue marking is never used for FactuCert books.
            return false;
        }

        /// <summary>
        /// asigna el próximo envío, parcial, en esta función de forma llana. Se sobreescribe en bienes de inversión por lo complejo que es
        /// </summary>
        /// <param name="toFila">fila que estamos asignando que envíe a la AEAT</param>
        protected internal virtual void _AsignarProximoEnvio(DatosIVABase toFila)
        {
            // A wrapped capital goods book takes its next-send logic from itself, with the row
            // cast to DatosIVAFactucert; it must be the 240 LibroBienesInversion type or the cast
            // throws. Any other book, or no wrapped book, uses the base rule.
            if (this.oLibroBaseFactucer != null && this.oLibroBaseFactucer._Libro == "BIENESINVERSION")
                ((CallaBex.S50.Modelos._240.LibroBienesInversion)this.oLibroBaseFactucer)._AsignarProximoEnvio((DatosIVAFactucert)toFila);
            else
                base._AsignarProximoEnvio(toFila);
        }
    }
}
