/*
 * Specializes the cash-payments book for model 240 so that licence checks, history, XML rows and
 * button setup go through a lazily created LibroFactucertBase helper. Registrations (altas) and
 * cancellations (bajas) each follow the same two steps. A header method builds the 240 root object
 * with a chapter 240 / subchapter 6 header. A rows method then fills one array entry per book row,
 * with an identifier helper choosing between NIF and alternative ID. History is read from and
 * appended to FACTUCERT.HISANUAL with tipo 'MET', keyed by company, model, period and account, and
 * the helper is discarded in _DescargarDatos so the next access rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.db;
using brinoria.global;
using brinoria.usuario;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;
namespace CallaBex.S50.Modelos._240
{
    public class LibroCobrosEnMetalico : CallaBex.S50.Modelos.LibroCobrosEnMetalico
    {
        #region Campos        
        /// <summary>
        /// Backing field for _oLibroFactuCert; it stays null until the property is first read and
        /// is set back to null by _DescargarDatos.
        /// </summary>
        private gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase loLibroFactuCert = null;
        /// <summary>
        /// Set only by the constructor that receives a model; with the parameterless constructor it
        /// remains null.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
        /// <summary>
        /// Creates the helper on first access, passing this book to it, with an empty _TablaEstado
        /// and _ColorPersonalizado on; later reads return the same instance until _DescargarDatos
        /// clears it.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if (loLibroFactuCert == null)
                {
                    loLibroFactuCert = new gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase(this)
                    {
                        _TablaEstado = ""
                        ,
                        _ColorPersonalizado = true
                    };
                }
                return loLibroFactuCert;
            }
        }
        #endregion



        public LibroCobrosEnMetalico()
            : base()
        {
        }

        public LibroCobrosEnMetalico(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
            // Direct cast: a model of any other type throws InvalidCastException here, while a
            // null model is stored as null.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)toModeloFiscalLibros;
        }

        /// <summary>
        /// The result starts with the licence messages, and the base validation messages are
        /// appended after them, so licence problems always come first in the list.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loResultado = new List<IRespuestaFactura>();
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();
            loRespuesta = _oLibroFactuCert._ValidarLicencia(this);
            //Mantenemos la validación original
            loResultado = base._ValidarXML();
            if (loResultado != null && loResultado.Count > 0)
            {
                // Copies each base message into the licence list, which is the list actually
                // returned; an empty or null base result leaves it unchanged.
                loResultado.AsEnumerable().ToList().ForEach(delegate(IRespuestaFactura resp)
                {
                    loRespuesta.Add(resp);
                });
            }
            return loRespuesta;
        }

        /// <summary>
        /// Reads the send history of one account for the row's period from the first registered
        /// history table (HISANUAL, see _DefinicionTablasHistorial), newest first, with the row's
        /// NIF repeated as a constant column.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable ldtHistorial = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            lcSql.Append(@"
                    SELECT " + DB.SQLString(toFila._NIF) + @" as NIF, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                    FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"                            
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @"  
                        and periodo = " + DB.SQLString(toFila._Ejercicio) + @"
                        and modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @"
                        and tipo = 'MET'                            
                        and cuenta = " + DB.SQLString(toFila._Codigo) + @"                         
                    ORDER BY fecha DESC
                    ");

            // SQLExec fills ldtHistorial through the ref parameter; an empty result is returned as
            // is, without captions or column removal.
            DB.SQLExec(lcSql.ToString(), ref ldtHistorial);
            if (ldtHistorial != null && ldtHistorial.Rows.Count > 0)
            {
                // Each row passes through _ConvertirEnumerablesHistorial while the blank
                // tipoenvdesc and estadodesc columns and the raw tipoenvio and estado columns are
                // all still present.
                ldtHistorial.AsEnumerable().ToList().ForEach(l => {
                    _ConvertirEnumerablesHistorial(l);

                });

                ldtHistorial.Columns["NIF"].Caption = "NIF";
                ldtHistorial.Columns["fecha"].Caption = "Fecha";
                ldtHistorial.Columns["tipoenvdesc"].Caption = "Tipo envío";
                ldtHistorial.Columns["estadodesc"].Caption = "Estado";
                ldtHistorial.Columns["fichero"].Caption = "Respuesta";
                // The raw code columns are dropped only after every row has been converted,
                // leaving just the captioned columns for display.
                ldtHistorial.Columns.Remove("tipoenvio");
                ldtHistorial.Columns.Remove("estado");
                
            }
            return ldtHistorial;
        }

        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (!string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {


            }
        }

        /// <summary>
        ///Las respuestas se guardan en una subcarpeta llamada respuesta dentro de la carpeta
        ///de cada libro, bajo la ruta de los ficheros XML.
        /// </summary> 
        protected override string _RutaGeneracionModelo()
        {
            // A blank _Libro falls back to the folder name "Libro" and a non-blank one is trimmed;
            // for example _RutaFicheroXML "C:\xml" with _Libro " MET " gives C:\xml\MET\respuesta.
            return System.IO.Path.Combine(_oLibroFactuCert._RutaFicheroXML,
                string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim(),
                "respuesta");
        }

        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string lcLinea;
            string loTipoLibro = "MET";
            // Takes the first row identified by the response and casts it to DatosIVAFactucert;
            // when no row matches, nothing is appended to tcEstado.
            DatosIVAFactucert loIDFiscalFactucert = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (loIDFiscalFactucert != null)
            {
                lcLinea = @"(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase("FACTUCERT", "HISANUAL") +
                                @" WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                    " AND modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) +
                                    " AND periodo = " + DB.SQLString(loIDFiscalFactucert._Ejercicio) +
                                    " AND tipo = " + DB.SQLString(loTipoLibro) +
                                    " AND cuenta = " + DB.SQLString(loIDFiscalFactucert._Codigo) + @")";

                #region INSERCIÓN LA TABLA HISANUAL DE FACTUCERT

                // Only appends an INSERT statement to tcEstado; nothing is executed in this
                // method. Estado and envío are stored as their integer enum values, the error
                // description goes into MOTIVO and the response file into XMLRESP.
                tcEstado.Append(@"                    
                        INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + @"
                        (   MODELO,
                            PERIODO,
                            USUARIO,
                            EMPRESA,
                            TIPO,
                            CUENTA,
                            FECHA,
                            ESTADO,
                            TIPOENV,
                            MOTIVO,
                            LINEA,
                            IMPORTE,
                            GUID_ID,
                            XMLRESP
                        )  
                        VALUES
                        (
                            " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @",
                            " + DB.SQLString(loIDFiscalFactucert._Ejercicio) + @",
                            " + DB.SQLString(Usuario._This._Nombre) + @",
                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                            " + DB.SQLString(loTipoLibro) + @",
                            " + DB.SQLString(loIDFiscalFactucert._Codigo) + @",
                            " + DB.SQLString(DateTime.Now, 0, ' ') + @",
                            " + DB.SQLString(Convert.ToInt32(toResp._Estado), 0, ' ') + @",
                            " + DB.SQLString(Convert.ToInt32(toResp._Envio), 0, ' ') + @",
                            " + DB.SQLString(toResp._Error._Descripcion) + @",
                            " + lcLinea + @",
                            " + DB.SQLString(loIDFiscalFactucert._Importe) + @",
                            " + DB.SQLString(loIDFiscalFactucert._Guid_Hist) + @",
                            " + DB.SQLString(toResp._Fichero) + @" 
                         );");
                #endregion
            }
        }

        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (!string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
            }
        }

        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (!string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
            }
        }

        /// <summary>
        /// Row creation is handed entirely to the helper, so the IDatosIVA type returned is
        /// whatever the helper builds.
        /// </summary>
        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }

        /// <summary>
        /// Dropping the helper before the base unload means the next use of _oLibroFactuCert
        /// creates a fresh one with its initial settings.
        /// </summary>
        public override bool _DescargarDatos()
        {
            //Debemos purgar el _oLibroFactu dejándolo a nulo
            loLibroFactuCert = null;

            return base._DescargarDatos();
        }

        /// <summary>
        /// Button setup goes entirely to the helper; the base _AddBoton is not called.
        /// </summary>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }

        /// <summary>
        /// Registers HISANUAL as the first history table, which _GetHistorial reads through
        /// _lstTablasHistorial[0].
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            _AddTablaHistorial(new LibroTabla()
            { _BD = "FACTUCERT", _Tabla = "HISANUAL" });
        }



        #region Construir Registros

        /// <summary>
        /// Builds the registration root object; the operation enum comes from the helper's mapping
        /// of the book operation, and the header uses chapter V240, subchapter V240___6 and the
        /// given fiscal year.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom loPercibidosMetalicoCom = new OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom();
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loPercibidosMetalicoCom.Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.V240,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.V240___6,
                loOperacion,
                tnEjercicio);
            return loPercibidosMetalicoCom;
        }

        /// <summary>
        /// Fills the object built by _DatosXMLCabeceraAltas; any other object is left untouched and
        /// false is returned. The array is sized to the row count and filled in list order, so an
        /// empty list yields an empty array and still returns true.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toDatosMetalico, List<ILibroFila> tstFilas)
        {
            if (toDatosMetalico is IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)
            {
                IImportePercibidoMetalicoPJCom[] loImportesPercibidosMetalicoCom = null;
                IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom loValorXML = ((IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)toDatosMetalico);
                int lnRecuento = tstFilas.Count;
                int lnContador = 0;
                loImportesPercibidosMetalicoCom = new ImportePercibidoMetalicoPJCom[lnRecuento];
                //iteración
                foreach (ILibroFila loLibroFila in tstFilas)
                {
                    IDatosIVA loDatos = (IDatosIVA)loLibroFila;
                    // Each entry starts with an empty Declarado and the row amount passed through
                    // the helper's _Importe with 2 decimals; the declared party is filled in by
                    // _IdentificadorFiscal.
                    IImportePercibidoMetalicoPJCom loMetalico = new ImportePercibidoMetalicoPJCom()
                    {
                        Declarado = new DocumentoPersonaCom()
                        ,
                        ImporteTotal = _oLibroFactuCert._ToXML._Importe(loLibroFila._Importe, 2)
                    };
                    _IdentificadorFiscal(ref loMetalico, loLibroFila);
                    loImportesPercibidosMetalicoCom[lnContador] = loMetalico;
                    lnContador++;
                }
                loValorXML.ImportesPercibidosMetalico = loImportesPercibidosMetalicoCom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills Declarado for a registration entry. When the helper reports a non-blank NIF, the
        /// row's own _NIF is written. Otherwise the alternative ID is written when present, and
        /// when neither exists no identifier is set. The name or business name is set in every
        /// case.
        /// </summary>
        protected void _IdentificadorFiscal(ref IImportePercibidoMetalicoPJCom toDatosMetalico, ILibroFila toLibroFila)
        {
            var loIDFiscalFactu = (IDatosIVA)toLibroFila;

            // The identifier helper is created per row and disposed when the block ends.
            using (var loIdFiscal = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!string.IsNullOrWhiteSpace(loIdFiscal._Item_Nif))
                {
                    toDatosMetalico.Declarado.Item_NIF = toLibroFila._NIF;
                }
                else
                {
                    if (loIdFiscal._IDOtroCom != null)
                    {
                        toDatosMetalico.Declarado.Item_IDOtro = loIdFiscal._IDOtroCom;
                    }
                }
                toDatosMetalico.Declarado.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;
            }
        }

        /// <summary>
        /// Same NIF-or-alternative-ID choice for a cancellation entry, but without a name, writing
        /// into IDImportePercibidoMetalico.Declarado; both must already exist, as
        /// _DatosXMLFilasBajas creates them.
        /// </summary>
        protected void _IdentificadorFiscalBaja(ref IAnulacionImportePercibidoMetalicoPJCom toDatosMetalico, ILibroFila toLibroFila)
        {
            var loIDFiscalFactu = (IDatosIVA)toLibroFila;

            using (var loIdFiscal = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!string.IsNullOrWhiteSpace(loIdFiscal._Item_Nif))
                {
                    toDatosMetalico.IDImportePercibidoMetalico.Declarado.Item_NIF = toLibroFila._NIF;
                }
                else
                {
                    if (loIdFiscal._IDOtroCom != null)
                    {
                        toDatosMetalico.IDImportePercibidoMetalico.Declarado.Item_IDOtro = loIdFiscal._IDOtroCom;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the cancellation root object with the same chapter, subchapter, operation mapping
        /// and fiscal year as the registration header.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom loPercibidosMetalicoCom = new OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom();
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loPercibidosMetalicoCom.Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.V240,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.V240___6,
                loOperacion,
                tnEjercicio);
            return loPercibidosMetalicoCom;
        }

        /// <summary>
        /// Cancellation rows carry only the declared party's identification, with no amount; a root
        /// of another type returns false, and each row gets one array entry in list order.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toDatosMetalico, List<ILibroFila> tstFilas)
        {
            if (toDatosMetalico is IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)
            {
                IAnulacionImportePercibidoMetalicoPJCom[] loImportesPercibidosMetalico = null;
                IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom loValorXML = ((IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)toDatosMetalico);

                int lnRecuento = tstFilas.Count;
                int lnContador = 0;
                loImportesPercibidosMetalico = new AnulacionImportePercibidoMetalicoPJCom[lnRecuento];
                //iteración
                foreach (ILibroFila loLibroFila in tstFilas)
                {
                    IDatosIVA loDatos = (IDatosIVA)loLibroFila;
                    // The nested IDImportePercibidoMetalico and its Declarado are created up front
                    // because _IdentificadorFiscalBaja writes into them without creating them.
                    IAnulacionImportePercibidoMetalicoPJCom loMetalico = new AnulacionImportePercibidoMetalicoPJCom()
                    {
                        IDImportePercibidoMetalico = new IDImportePercibidoMetalicoPJCom()
                        {
                            Declarado = new DocumentoTypeCom()
                        }
                    };
                    _IdentificadorFiscalBaja(ref loMetalico, loLibroFila);
                    loImportesPercibidosMetalico[lnContador] = loMetalico;
                    lnContador++;
                }
                loValorXML.ImportesPercibidosMetalico = loImportesPercibidosMetalico;
                return true;
            }
            return false;
        }


            #endregion

        }
}
