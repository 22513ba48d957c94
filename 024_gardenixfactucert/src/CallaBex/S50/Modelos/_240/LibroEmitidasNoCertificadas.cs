using gardenix.factucert.Negocio.ModelosFiscalLibros;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.Modelos.Clases;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.Batuz.Interfaces.Entities;
using brinoria.contabilidad;
using gardenix.factucert.Negocio.Interficies;
using System;
using Unity;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using gardenix.factucert.Negocio.Enums;
using System.Diagnostics.CodeAnalysis;
using brinoria.functions;
using brinoria.listados.Clases;
using System.IO;
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    /// <summary>
    /// Specialised issued-invoices book; the constructor that takes a model casts it to
    /// ModeloFiscalLibrosFactucertBase, so any other model type makes construction throw
    /// InvalidCastException.
    /// </summary>
    public class LibroEmitidasNoCertificadas : LibroEmitidas
    {
        /// <summary>
        /// Set only by the constructor that takes a model; with the parameterless constructor it
        /// stays null, so UnirDatos, the _AddIVA methods and the DEV_IS/DEV_OP lookups need the
        /// other constructor.
        /// </summary>
        ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;

        /// <summary>
        /// Read once when the instance is created, so a later change of the wc_empresa global is
        /// not seen here; the SQL methods below read wc_empresa again at call time.
        /// </summary>
        private string _cEmpresa = DB.SQLString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false);

        /// <summary>
        /// Backing cache for _SeriesTerceros; null means not loaded yet.
        /// </summary>
        List<string> _oSeriesTerceros;
        /// <summary>
        /// Series letters flagged as third-party, loaded on first use and kept for the life of the
        /// instance; a failed query caches an empty list, so the query is never retried and no
        /// invoice counts as third-party.
        /// </summary>
        private List<string> _SeriesTerceros
        {
            get
            {
                if (_oSeriesTerceros == null)
                {
                    string lcSQL;
                    DataTable loDataTable = new DataTable();
                    loDataTable = new DataTable();
                    // Keeps only the FACTUCERT.FCLETRAS letters that match a COMUNES.LETRAS code
                    // with TERCEROS = 1.
                    lcSQL = "SELECT LETRA FROM " + brinoria.db.DB.SQLDatabase("FACTUCERT", "FCLETRAS") 
                        + " f INNER JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "LETRAS") 
                        + " l ON f.LETRA = l.CODIGO WHERE TERCEROS = 1";
                    // The query result is used only when SQLExec reports success and the table is
                    // not null; each LETRA value becomes one string in the list.
                    _oSeriesTerceros = (DB.SQLExec(lcSQL, ref loDataTable) && loDataTable != null) ? loDataTable.AsEnumerable().Select(f => Convert.ToString(f["LETRA"])).ToList() : new List<string>();
                }
                return _oSeriesTerceros;
            }
        }

        /// <summary>
        /// True when the invoice number begins with any third-party letter; for example, with
        /// letters {"T"}, "T0012" matches and "A0012" does not. The comparison is case-sensitive.
        /// </summary>
        private bool _EsFacuraCertificadaTerceros(string tcFactura)
        {
            return _SeriesTerceros.Any(f => tcFactura.StartsWith(f));
        }


        /// <summary>
        /// Helper that shares this book's data; it is built on first access with ESTIVAREP as its
        /// state table, and _DescargarDatos sets the backing field to null so the next access
        /// builds a fresh one.
        /// </summary>
        protected gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if(loLibroFactuCert == null)
                {
                    loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTIVAREP" };
                }
                return loLibroFactuCert;
            }
        }
        gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase loLibroFactuCert;

        /// <summary>
        /// Authorisations are taken from the helper's Factucert table instead of the base book's
        /// source.
        /// </summary>
        protected override System.Data.DataTable _dtAutorizaciones
        {
            get
            {
                return _oLibroFactuCert._dtAutorizacionesFactucert;
            }
        }
        

        /// <summary>
        /// Invoice numbers whose suplido amount has already been added during one high-submission
        /// walk, so each invoice gets at most one suplido no-sujeta line and one suplido addition
        /// to its total.
        /// </summary>
        protected List<string> _oControlSuplidos = new List<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroEmitidasNoCertificadas()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toModeloFiscalLibros"></param>
        public LibroEmitidasNoCertificadas(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
            // Must run before anything reads _oModeloFiscalCert.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;

            // Runs after the base constructor, and replaces the selectable values of the
            // CausaOperacionNoSujeta column with the Factucert list.
            PopulateCausaNoSujeta();
        }

        /// <summary>
        /// Rellenar datos
        /// </summary>
        /// <returns></returns>
        public override bool _DescargarDatos()
        {
            // Drops the helper before the base download, so any data it cached from an earlier
            // download is not reused.
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        /// <summary>
        /// Validar la licencia y el XML
        /// </summary>
        /// <returns></returns>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loRespuestaBase = new List<IRespuestaFactura>();
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();

            // The licence check runs first and its responses lead the result; the base XML
            // validation responses are appended to the list that the helper returned.
            loRespuesta = _oLibroFactuCert._ValidarLicencia(this);
            loRespuestaBase = base._ValidarXML();
            if (loRespuestaBase != null && loRespuestaBase.Count > 0)
            {
                loRespuestaBase.AsEnumerable().ToList().ForEach(resp => loRespuesta.Add(resp));
            }

            return loRespuesta;
        }

        /// <summary>
        /// Returns the history rows of type tipo_cert 2 whose invoice number is absent from
        /// tdtDataIva, reshaped into flat rows with retention data. The result is null when the
        /// model has no Factucert history. When tdtDataIva has no rows, the unfiltered history
        /// table is returned, although the callers here only call it with rows.
        /// </summary>
        DataTable UnirDatos(DataTable tdtDataIva)
        {
            //Historial
            DataTable tdtHistorial = null;
            DataTable tdtDataHistorialSoportada = null;
            // Without Factucert history there is nothing to merge, so null is returned.
            if (_oModeloFiscalCert._DatosFactucert != null)
            {
                tdtHistorial = _oModeloFiscalCert._DatosFactucert;
                tdtDataHistorialSoportada = _oModeloFiscalCert._DatosRetencionesSoportadas;
                if (tdtDataIva.Rows.Count > 0)
                {
                    // Left join on the trimmed invoice number followed by fact == null keeps only
                    // history invoices missing from the current IVA data. For example, history A1
                    // and A2 against IVA data holding A1 leaves only A2.
                    tdtHistorial = (from reper in tdtHistorial.AsEnumerable()
                                    where reper.Field<int>("tipo_cert") == 2
                                    join fact in tdtDataIva.AsEnumerable() on reper.Field<string>("factura").Trim() equals fact.Field<string>("numero").Trim() into g
                                    from fact in g.DefaultIfEmpty()
                                    join reten in tdtDataHistorialSoportada.AsEnumerable() on reper.Field<string>("factura").Trim() equals reten.Field<string>("factura").Trim() into gret
                                    from reten in gret.DefaultIfEmpty()
                                    where !_oLibroFactuCert._TipoIvasExcluidos.Contains(reper.Field<string>("tipo_iva"))
                                    && fact == null
                                    && reper.Field<int>("operacion") != 5
                                    && reper.Field<int>("operacion") != 14
                                    && !_EsFacuraCertificadaTerceros(reper.Field<string>("factura").Trim())
                                    orderby reper.Field<string>("factura").Trim(), reper.Field<string>("tipo_iva")
                                    select new
                                    {
                                        // Column names mostly match the source. rectdatosin reads
                                        // siirectdat, siiorifec stays an object that is null for
                                        // DBNull, soportada is true only when a retention row with
                                        // a non-blank invoice matched, and retencion is 0 without
                                        // a match.
                                        empresa = Convert.ToString(reper["empresa"]),
                                        ejercicio = Convert.ToString(reper["ejercicio"]),
                                        factura = Convert.ToString(reper["factura"]).Trim(),
                                        asiento = Convert.ToInt32(reper["asiento"]),
                                        siiestado = Convert.ToInt32(reper["_siiestado"]),
                                        siitipenv = Convert.ToInt32(reper["_siitipenv"]),
                                        tipo_iva = Convert.ToString(reper["tipo_iva"]),
                                        incidencia = Convert.ToString(reper["incidencia"]),
                                        siiframod = Convert.ToString(reper["siiframod"]),
                                        siiautoriz = Convert.ToString(reper["_siiautoriz"]),
                                        siidescope = Convert.ToString(reper["siidescope"]),
                                        fecha = Convert.ToDateTime(reper["fecha"]),
                                        fechaoper = Convert.ToDateTime(reper["fechaoper"]),
                                        contado = Convert.ToInt32(reper["contado"]),
                                        cuenta = Convert.ToString(reper["cuenta"]),
                                        tipo = Convert.ToInt32(reper["tipo"]),
                                        tipodoc = Convert.ToString(reper["tipodoc"]),
                                        cif = Convert.ToString(reper["cif"]),
                                        nombre = Convert.ToString(reper["nombre"]),
                                        nombre2 = Convert.ToString(reper["nombre2"]),
                                        letra_pais = Convert.ToString(reper["letra_pais"]),
                                        bimpo = Convert.ToDecimal(reper["bimpo"]),
                                        porcen_iva = Convert.ToDecimal(reper["porcen_iva"]),
                                        iva = Convert.ToDecimal(reper["iva"]),
                                        porcen_rec = Convert.ToDecimal(reper["porcen_rec"]),
                                        recargo = Convert.ToDecimal(reper["recargo"]),
                                        siicasuex = Convert.ToInt32(reper["siicasuex"]),
                                        siicanosu = Convert.ToInt32(reper["siicanosu"]),
                                        comunitario = Convert.ToInt32(reper["comunitario"]),
                                        comunitario_c = Convert.ToInt32(reper["comunitario_c"]),
                                        comunitario_pro = Convert.ToInt32(reper["comunitario_pro"]),
                                        recargo_clipro = Convert.ToInt32(reper["recargo_clipro"]),
                                        ivaexen = Convert.ToBoolean(reper["ivaexen"]),
                                        iva_serv = Convert.ToInt32(reper["iva_serv"]),
                                        iva_cero = Convert.ToInt32(reper["iva_cero"]),
                                        operacion = Convert.ToInt32(reper["operacion"]),
                                        siinumder = Convert.ToString(reper["siinumder"]),
                                        siioritip = Convert.ToString(reper["siioritip"]),
                                        siiorifra = Convert.ToString(reper["siiorifra"]),
                                        siiorieje = Convert.ToString(reper["siiorieje"]),
                                        siiorimot = Convert.ToString(reper["siiorimot"]),
                                        siiorican = Convert.ToString(reper["siiorican"]),
                                        siiorifec = (reper["siiorifec"] != DBNull.Value && reper["siiorifec"] != null) ? reper["siiorifec"] : null,
                                        siioribas = Convert.ToDecimal(reper["siioribas"]),
                                        siioriiva = Convert.ToDecimal(reper["siioriiva"]),
                                        siiorirec = Convert.ToDecimal(reper["siiorirec"]),
                                        rectdatosin = Convert.ToInt32(reper["siirectdat"]),
                                        siif1noid = Convert.ToBoolean(reper["siif1noid"]),
                                        siinumini = Convert.ToString(reper["siinumini"]),
                                        siinumfin = Convert.ToString(reper["siinumfin"]),
                                        critcaja = Convert.ToBoolean(reper["critcaja"]),
                                        soportada = (reten != null) ? !string.IsNullOrWhiteSpace(Convert.ToString(reten["factura"])) : false,
                                        siitercero = Convert.ToBoolean(reper["siitercero"]),
                                        tbtercero = Convert.ToInt32(reper["tbtercero"]),
                                        siigas = Convert.ToBoolean(reper["siigas"]),
                                        siirazsuc = Convert.ToString(reper["siirazsuc"]),
                                        siinifsuc = Convert.ToString(reper["siinifsuc"]),
                                        retencion = (reten != null) ? Convert.ToDecimal(reten["retencion"]) : 0,
                                        guid_id = Convert.ToString(reper["guid_id"]),
                                        idfiscal = Convert.ToInt32(reper["idfiscal"]),
                                        siitesig = Convert.ToInt32(reper["siitesig"]),
                                        siihist = Convert.ToBoolean(reper["siihist"]),
                                        epigrafe = Convert.ToString(reper["_epigrafe"]),
                                        siihistestado = Convert.ToInt32(reper["siihistestado"]),
                                        siihisttipenv = Convert.ToInt32(reper["siihisttipenv"]),
                                        suplido = Convert.ToBoolean(reper["_suplido"]),
                                        importe_suplido = Convert.ToDecimal(reper["_importe_suplido"])
                                    }).__CopyToDataTable();
                }
            }

            // Either the merged table, the untouched history, or null, as described above.
            return tdtHistorial;
        }

        /// <summary>
        /// Obtener las facturas rectificadas de una factura
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFactura"></param>
        /// <returns></returns>
        protected DataTable ObtenerDFactuRect(string tcEmpresa, string tcFactura)
        {
            // Reads every D_FACTURECT row for the company and invoice; the bool from SQLExec is
            // not checked, and the only caller tests the table for null and row count.
            DataTable ldtDatos = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("D_FACTURECT")
                + " WHERE empresa = " + DB.SQLString(tcEmpresa)
                + " AND factura = " + DB.SQLString(tcFactura), ref ldtDatos);
            return ldtDatos;
        }

        /// <summary>
        /// Obtener histórico
        /// </summary>
        /// <param name="toFila"></param>
        /// <returns></returns>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            // History lookup is fully delegated to the helper.
            return _oLibroFactuCert._GetHistorial(toFila);
        }
        /// <summary>
        /// Añadimos líneas de IVA
        /// </summary>
        /// <param name="teTipoLista"></param>
        /// <param name="tdrIVA"></param>
        /// <returns></returns>
        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            // Row objects are created by the helper, so their concrete type is whatever it builds;
            // later casts to DatosIVAFactucert and DatosIVABase rely on that.
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }
        /// <summary>
        /// Valida datos de una celda
        /// </summary>
        /// <param name="toColumn"></param>
        /// <param name="toLibroFila"></param>
        /// <returns></returns>
        public override bool _Validate(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            // Starts true, so a null column or row passes; model-specific checks run only when
            // base validation has already passed.
            bool llValida = true;

            if (toColumn != null && toLibroFila != null)
            {
                if ((llValida = base._Validate(toColumn, toLibroFila)) == true)
                {
                    //Validaciones propias de este modelo
                    switch (toColumn._Propiedad)
                    {
                        // Both cause columns share one check: each is editable only for its own
                        // national or community operation label.
                        case CamposModelos.CausaOperacionSujeta:
                        case CamposModelos.CausaOperacionNoSujeta:
                            // The sujeta-exenta column needs "Nacional sujeta exenta" or
                            // "Comunitaria sujeta exenta"; the no-sujeta column needs "Nacional no
                            // sujeta" or "Comunitaria no sujeta".
                            string lcOperacion = (toColumn._Propiedad == CamposModelos.CausaOperacionSujeta) ? "Nacional sujeta exenta" : "Nacional no sujeta";
                            string lcOperacionComunitaria = (toColumn._Propiedad == CamposModelos.CausaOperacionSujeta) ? "Comunitaria sujeta exenta" : "Comunitaria no sujeta";
                            // Exact, case-sensitive comparison of the trimmed operation type; the
                            // error text quotes only the national label.
                            if (toLibroFila._TipoOperacion.Trim() != lcOperacion && toLibroFila._TipoOperacion.Trim() != lcOperacionComunitaria)
                            {
                                _cMensaje_Error = "No se puede modificar si el tipo de operación no es \""
                                    + lcOperacion + "\".";
                                llValida = false;
                            }
                            break;
                    }
                }
            }

            return llValida;
        }

        /// <summary>
        /// Añadir boton en la pantalla
        /// </summary>
        /// <param name="toBoton"></param>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            // Buttons are added by the helper's Factucert method instead of the base method.
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }
        /// <summary>
        /// Definiciones literales de libro
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            // Title and subchapter text shown for this book.
            base._Titulo = "Emitidas no certificadas";
            base._Subcapitulo = "Subcapítulo facturas emitidas sin software garante";
        }
        /// <summary>
        /// Descripciones de las filas
        /// </summary>
        protected override void _DescripcionesFila()
        {
            // Row descriptions are registered in this order: rejected out of term, accepted with
            // errors, accepted.
            base._DescripcionRechazadasFueraPlazo();
            base._DescripcionAceptadasConErrores();
            base._DescripcionAceptadas();
        }
        /// <summary>
        /// Definición tablas de histórico
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            //Añadimos definición de la tabla HISIVAREP para histórico
            base._AddTablaHistorial(new LibroTabla { _BD = "FACTUCERT", _Tabla = "HISIVAREP" });
        }

        #region "Añadidos de IVAs"
        /// <summary>
        /// Añadir Lineas de IVA REPERCUTIDO
        /// </summary>
        protected override void _AddIVARepercutido()
        {
            // Only runs when there are repercutido rows; those rows serve to filter the history,
            // so the list receives history invoices not present in the current data.
            if (_oModeloFiscalCert._DatosIVARepercutido != null && _oModeloFiscalCert._DatosIVARepercutido.Rows.Count > 0)
            {
                // If the model has no Factucert history, UnirDatos returns null and that null is
                // what reaches _AddLista.
                DataTable tdtHistorial = UnirDatos(_oModeloFiscalCert._DatosIVARepercutido);

                //Añadimos las líneas a la lista para mostrar en el libro
                base._AddLista(teTipoLista: InformacionModelos.IVARepercutido, tdtIVA: tdtHistorial);
            }
        }
        /// <summary>
        /// Añadir Lineas de IVA EXENTO
        /// </summary>
        protected override void _AddIVAExento()
        {
            // Same flow as _AddIVARepercutido, applied to the exempt IVA dataset and listed as
            // IvaExento.
            if (_oModeloFiscalCert._DatosIVAExento != null && _oModeloFiscalCert._DatosIVAExento.Rows.Count > 0)
            {
                DataTable tdtHistorial = UnirDatos(_oModeloFiscalCert._DatosIVAExento);

                //Añadimos las líneas a la lista para mostrar en el libro
                base._AddLista(teTipoLista: InformacionModelos.IvaExento, tdtIVA: tdtHistorial);
            }
        }
        /// <summary>
        /// Añadir Lineas de IVA REPERCUTIDO
        /// </summary>
        protected override void _AddBajasIVARepercutido()
        {
            // Removals are listed directly, without merging with history, keeping only rows whose
            // comunitario column equals 0.
            if (_oModeloFiscalCert._DatosBajasIVAReper != null && _oModeloFiscalCert._DatosBajasIVAReper.Rows.Count > 0)
            {
                //Añadimos las líneas a la lista para mostrar en el libro
                base._AddLista(teTipoLista: InformacionModelos.BajasIvaRepercutido, 
                    tdtIVA: _oModeloFiscalCert._DatosBajasIVAReper
                        .AsEnumerable().Where(row => row.Field<int>("comunitario") == 0).__CopyToDataTable());
            }
        }
        /// <summary>
        /// Añadir Lineas de IVA EXENTO
        /// </summary>
        protected override void _AddBajasIVAExento()
        {
            // Same filter as the repercutido removals, applied to the exempt removal dataset.
            if (_oModeloFiscalCert._DatosBajasIVAExen != null && _oModeloFiscalCert._DatosBajasIVAExen.Rows.Count > 0)
            {
                //Añadimos las líneas a la lista para mostrar en el libro
                base._AddLista(teTipoLista: InformacionModelos.BajasIvaExento,
                    tdtIVA: _oModeloFiscalCert._DatosBajasIVAExen
                        .AsEnumerable().Where(row => row.Field<int>("comunitario") == 0).__CopyToDataTable());
            }
        }
        #endregion

        #region "Métodos protegidos"
        /// <summary>
        /// Consultar datos de la cuenta
        /// </summary>
        /// <returns>false hay un error en la lectura de los datos</returns>
        protected override bool _DatosLoad()
        {
            // The base result is ignored, so loading always reports success.
            base._DatosLoad();

            return true;
        }
        /// <summary>
        /// Actualizar el estado de las lineas cargadas a partir de la tabla temporal
        /// </summary>
        /// <param name="toResp">Respuesta de la presentación</param>
        /// <param name="tcEstado">Actualizaciones SQL</param>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            // State updates are built by the helper into the shared SQL buffer.
            _oLibroFactuCert._DatosActualizarEstadoFactucer(toResp, ref tcEstado);
        }
        /// <summary>
        /// Actualizar datos adicionales de envio del estado
        /// </summary>
        /// <param name="toResp">Respuesta de la presentación</param>
        /// <param name="tcEstado">Actualizaciones SQL</param>
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            // Additional send data is also written by the helper into the same buffer.
            _oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);
        }

		/// <summary>
        /// Ruta para generar el XML
        /// </summary>
        /// <returns></returns>
        protected override string _RutaGeneracionModelo()
        {
            // Builds <helper XML path>\<book name or "Libro">\respuesta; for example, a _Libro of
            // " E1 " gives ...\E1\respuesta.
            return System.IO.Path.Combine(_oLibroFactuCert._RutaFicheroXML,
                            (string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim()), "respuesta");
        }

        /// <summary>
        /// Borrar estado en las lineas cargadas a partir de la tabla temporal
        /// </summary>
        /// <param name="toResp">Respuesta de la presentación</param>
        /// <param name="tcEstado">Actualizaciones SQL</param>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            // State removal SQL is built by the helper.
            _oLibroFactuCert._DatosBorrarEstadoFactucer(toResp, ref tcEstado);
        }

        /// <summary>
        /// Actualizar los datos del modelo de las lineas cargadas a partir de la tabla temporal
        /// </summary>
        /// <param name="toDatos">Datos de la línea</param>
        /// <param name="tcSave">Actualizaciones SQL</param>
        /// <returns></returns>
        protected override bool _DatosSave(IDatosIVA toDatos, ref System.Text.StringBuilder tcSave)
        {
            // A null row appends nothing and reports success; otherwise the result is the helper's
            // validation result.
            bool llValidaCampos = true;

            if (toDatos != null)
            {
                // The helper appends its own statements first; the updates below follow in the
                // same buffer and run when the caller executes it.
                llValidaCampos = _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);
                // Exempt rows update GESTION.IVA_EXEN keyed on FACTURA; other rows update
                // GESTION.IVAREPER keyed on NUMFRA and also store both operation causes.
                if (toDatos._EsIvaExento)
                {
                    // The company comes from the wc_empresa global at call time, not from
                    // _cEmpresa.
                    tcSave.Append(@"
                    UPDATE
                        " + DB.SQLDatabase("GESTION", "IVA_EXEN") + @" SET
                        SIIDESCOPE = " + DB.SQLString(toDatos._DescripcionOperacion) + @",
                        SIIFRAMOD  = " + DB.SQLString(toDatos._NumeroFacturaExpedicion) + @"
                        WHERE EMPRESA = " + DB.SQLString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")) + @"
                        AND CUENTA = " + DB.SQLString(toDatos._Codigo) + @"
                        AND FACTURA = " + DB.SQLString(toDatos._Factura) + @";");
                }
                else
                {
                    // IVAREPER also stores both cause codes, which _Validate only lets the user
                    // edit for matching operation types.
                    tcSave.Append(@"
                    UPDATE
                        " + DB.SQLDatabase("GESTION", "IVAREPER") + @" SET
                        SIIDESCOPE = " + DB.SQLString(toDatos._DescripcionOperacion) + @"
                        , SIIFRAMOD = " + DB.SQLString(toDatos._NumeroFacturaExpedicion) + @"
                        , SIICASUEX = " + DB.SQLString(toDatos._CausaOperacionSujeta) + @"
                        , SIICANOSU = " + DB.SQLString(toDatos._CausaOperacionNoSujeta) + @"
                        WHERE EMPRESA = " + DB.SQLString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")) + @"
                        AND CUENTA = " + DB.SQLString(toDatos._Codigo) + @"
                        AND NUMFRA = " + DB.SQLString(toDatos._Factura) + @";");
                }

                // Runs for both kinds of row; the MODIDFIS update filters by account only, with no
                // company condition.
                tcSave.Append(@"
                    UPDATE " + DB.SQLDatabase("GESTION", "MODIDFIS") + @" SET
                    ID_FISCAL = " + DB.SQLString(Convert.ToInt32(toDatos._TipoIdentificacion)) + @" 
                    WHERE CUENTA = " + DB.SQLString(toDatos._Codigo) + ";");
            }

            return llValidaCampos;
        }

        /// <summary>
        /// Actualizar el histórico de los envíos realizados
        /// </summary>
        /// <param name="toResp">Respuesta de la presentación</param>
        /// <param name="tcEstado">Actualizaciones SQL</param>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            // One history row per invoice row identified by the response goes into
            // FACTUCERT.HISIVAREP.
            string lcTabla = "HISIVAREP";
            string lcAsiento = string.Empty;
            // The user is stored with a "_NET" suffix; for example, "ADMIN" becomes "ADMIN_NET".
            string lcUsuario = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")
                + "_NET";
            string lcEmpresa = Convert.ToString(global::brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            // Rows belonging to the response; with none, nothing is appended.
            List<ILibroFila> loDatosFact = base._FilaIdentificadorFactura(toResp, true);

            if (loDatosFact != null && loDatosFact.Count > 0)
            {
                // The loop variable type forces a cast of each row to DatosIVAFactucert, which
                // throws InvalidCastException for any other row type.
                foreach (DatosIVAFactucert toLibroFila in loDatosFact)
                {
                    lcAsiento = "\r\n (select coalesce(max(linea),0)+1 from " + DB.SQLDatabase("FACTUCERT", lcTabla)
                                        + @" 
                                  where 
                                  empresa = " + DB.SQLString(lcEmpresa) + @" and
                                  ejercicio = " + DB.SQLString(toLibroFila._Ejercicio) + @" and
                                  modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" and
                                  factura = " + DB.SQLString(toLibroFila._Factura) + @" and
                                  cuenta = " + DB.SQLString(toResp._Cuenta) + ")";

                    // Both siinumini and siinumfin receive the invoice number. fecha is the
                    // current time, estado and tipoenvio are the enum integer values, motivo is
                    // the error description, and xmlresp is the response file.
                    tcEstado.Append(@"
                        INSERT INTO " + DB.SQLDatabase("FACTUCERT", lcTabla) + @"
                        (usuario, ejercicio, modelo, empresa, factura, cuenta, linea, fecha, fechafra, estado, tipoenvio, motivo, 
                         siiframod, intracom, siinumini, siinumfin, fechaoper, exento, guid_id, xmlresp)  
                        Values(
                        " + DB.SQLString(lcUsuario) + ", " + DB.SQLString(toLibroFila._Ejercicio) + "," + DB.SQLString(_oModeloFiscalLibros._Modelo) + @",
                        " + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(toLibroFila._Factura) + @",
                        " + DB.SQLString(toResp._Cuenta) + ", " + lcAsiento + ", " + DB.SQLString(DateTime.Now) + @", 
                        " + DB.SQLString(toLibroFila._FechaExpedicion) + ", " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + @",
                        " + DB.SQLString(toResp._Error._Descripcion) + ", " + DB.SQLString(toLibroFila._NumeroFacturaExpedicion) + ", " + (toLibroFila._Comunitario ? DB.SQLTrue() : DB.SQLFalse()) + @", 
                        " + DB.SQLString(toLibroFila._Factura) + ", " + DB.SQLString(toLibroFila._Factura) + ", " + DB.SQLString(toLibroFila._FechaOperacion) + ", " + DB.SQLString(toLibroFila._EsIvaExento) + "," + DB.SQLString(toLibroFila._Guid_Hist) + @",
                        " + DB.SQLString(toResp._Fichero) + @")
                        ");
                }
            }
        }

        /// <summary>
        /// Obtener cabecera de facturas emitidas en formato objeto CallaBex.Batuz.Entities.ComModel._240.Invoice
        /// </summary>
        /// <param name="toTipoOperacionLibro"></param>
        /// <param name="tnEjercicio"></param>
        /// <returns></returns>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // Empty issued-invoices container for a high submission; _DatosXMLFilasAltas later
            // fills it with details.
            CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom loFacturasEmitidas = new CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loTipoOper = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            // The header uses chapter Item240 and subchapter Item371 together with the operation
            // type the helper maps from the book operation.
            loFacturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML
                                                , CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.Item240
                                                , CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.Item371
                                                , loTipoOper, tnEjercicio);

            return loFacturasEmitidas;
        }

        /// <summary>
        /// Obtener lineas de facturas emitidas en formato objeto CallaBex.Batuz.Entities.ComModel._240.Invoice
        /// </summary>
        /// <param name="toDatosFacturasEmitidas"></param>
        /// <param name="tlstFilas"></param>
        /// <returns>Must be CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom</returns>     
        protected override bool _DatosXMLFilasAltas(ref Object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            // Any other object type is refused with false, and nothing is added.
            if (!(toDatosFacturasEmitidas is CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom))
            {
                return false;
            }

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom loFacturasEmitidas = (CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)toDatosFacturasEmitidas;
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom loDatosDetalleEmitida = null;
            // Per-invoice running state: accumulated total, last invoice seen, whether remaining
            // rows are skipped, and that invoice's lines.
            decimal tnTotalFactura = 0;
            string lcUltimaFactura = string.Empty;
            bool llSaltarLinea = false;
            List<ILibroFila> tlLineasAgrupadas = null;
            // Cleared here so suplido tracking from a previous walk does not suppress this one.
            _oControlSuplidos.Clear();

            // Rows must be ordered so that all rows of one invoice are contiguous; a change of
            // trimmed number closes the previous detail and opens a new one, so a number that
            // reappears later gets a second detail.
            foreach (ILibroFila loLine in tlstFilas)
            {
                //datos de la fila que estamos procesando de la factura
                IDatosIVA toDatosIva = (IDatosIVA)loLine;

                //Si la fila es de una factura diferente
                if (lcUltimaFactura != loLine._Factura.Trim())
                {
                    //Añadimos la factura anterior a la lista
                    if (loDatosDetalleEmitida != null)
                    {
                        // Closes the previous invoice with its accumulated total before the total
                        // is reset for the next one.
                        DatosXMLFilasAddDetalleImporteFactura(ref loFacturasEmitidas, ref loDatosDetalleEmitida, tnTotalFactura);
                        tnTotalFactura = 0;
                    }
                    // A fresh detail per invoice, with the skip flag reset and all of the
                    // invoice's lines fetched for grouping decisions.
                    loDatosDetalleEmitida = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleEmitidaSinSGCom();

                    llSaltarLinea = false;
                    // These lines feed the REBU grouping in
                    // GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU.
                    tlLineasAgrupadas = _oLibroFactuCert._ObtenerLineasFactura(tlstFilas, loLine);

                    //Añadimos los datos de la cabecera de la factura
                    DatosXMLFilasAltasCabeceraFacturaCom(ref loDatosDetalleEmitida, loLine);

                    //Añadimos los datos de la factura
                    DatosXMLFilasAltasCabeceraDatosFactura(ref loDatosDetalleEmitida, loLine);

                    //Añadimos los datos del tipo desglose de la factura
                    DatosXMLFilasAltasCabeceraNewTipoDesgloseCom(ref loDatosDetalleEmitida);

                    //Añadimos los datos sobre emisión por terceros o destianatario
                    DatosXMLFilasAltasCabeceraEmitidaPorTercerosODestinatario(ref loDatosDetalleEmitida, loLine);

                    //Añadimos otra información con trascendencia tributaria
                    DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributaria(ref loDatosDetalleEmitida, loLine);
                }

                //Añadimos los datos del tipo desglose de la factura
                if (!llSaltarLinea)
                {
                    // Each row adds its part of the breakdown. If the REBU path handles the whole
                    // invoice it sets the skip flag, and the remaining rows of that invoice add
                    // nothing.
                    DatosXMLFilasAltasCabeceraTipoDesglose(ref loDatosDetalleEmitida, loLine, 
                        ref llSaltarLinea, tlLineasAgrupadas, ref tnTotalFactura);

                    //Guardamos el valor de la última factura
                    lcUltimaFactura = loLine._Factura.Trim();

                    //lacumulamos el campo de factura
                    if (!llSaltarLinea)
                        tnTotalFactura += loLine._Importe;
                }

            }
            //Añadimos la última factura
            DatosXMLFilasAddDetalleImporteFactura(ref loFacturasEmitidas, ref loDatosDetalleEmitida, tnTotalFactura);
            // Cleared again so state does not leak into the next call; with no rows, no detail was
            // created and nothing was added.
            _oControlSuplidos.Clear();
            return true;
        }

        /// <summary>
        /// Obtener cabecera de facturas emitidas en formato objeto CallaBex.Batuz.Entities.ComModel._240.Annulation
        /// </summary>
        /// <param name="toTipoOperacionLibro"></param>
        /// <param name="tnEjercicio"></param>
        /// <returns></returns>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // Annulment container, with the same chapter and subchapter header as high
            // submissions.
            CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom loFacturasEmitidasAnul = new CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loTipoOper = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            loFacturasEmitidasAnul.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML
                                                , CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.Item240
                                                , CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.Item371
                                                , loTipoOper, tnEjercicio);

            return loFacturasEmitidasAnul;
        }

        /// <summary>
        /// Obtener lineas de facturas emitidas en formato objeto CallaBex.Batuz.Entities.ComModel._240.Annulation
        /// </summary>
        /// <param name="toDatosFacturasEmitidas"></param>
        /// <param name="tlstFilas"></param>
        /// <returns>Must be CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom</returns>
        protected override bool _DatosXMLFilasBajas(ref Object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            // Any other object type is refused with false.
            if (!(toDatosFacturasEmitidas is CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom))
            {
                return false;
            }

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom loFacturasEmitidasAnul = (CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)toDatosFacturasEmitidas;

            // Besides counting distinct invoices, this call trims _Factura on the caller's rows,
            // so the loop below compares trimmed numbers.
            List<ILibroFila> lstAgrupadas = AgruparFacturas(tlstFilas);

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionFacturaEmitidaSinSGCom[] loFactAnul = null;
            int nCount = lstAgrupadas.Count;
            int i = 0;

            // One slot per distinct (year, invoice) group; the loop fills one slot per change of
            // invoice number, so rows must be contiguous per invoice for the counts to agree.
            loFactAnul = new CallaBex.Batuz.Entities.ComModel._240.Annulation.AnulacionFacturaEmitidaSinSGCom[nCount];
            string lcUltimaFactura = string.Empty, lcNumFactura;

            foreach (ILibroFila loLine in tlstFilas)
            {
                //datos de la fila que estamos procesando de la factura
                IDatosIVA toDatosIva = (IDatosIVA)loLine;

                //Si la fila es de una factura diferente
                if (lcUltimaFactura != loLine._Factura.Trim())
                {
                    string lcSerieFactura = string.Empty;
                    // The helper splits the row into number and series; only the number, series
                    // and issue date identify the cancelled invoice.
                    lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(loLine, out lcSerieFactura);

                    CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionFacturaEmitidaSinSGCom loFacturaAnul = new CallaBex.Batuz.Entities.ComModel._240.Annulation.AnulacionFacturaEmitidaSinSGCom
                    {
                        IDFactura = new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom
                        {
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loLine._FechaExpedicion))
                            , NumFactura = lcNumFactura
                            , SerieFactura = lcSerieFactura
                        }
                    };

                    //Añadimos los datos de la cabecera
                    loFactAnul[i] = loFacturaAnul;
                    // Advances only when a new invoice starts, so repeated rows of one invoice
                    // share one slot.
                    i++;
                }
                //Guardamos el valor de la última factura
                lcUltimaFactura = loLine._Factura.Trim();
            }
            loFacturasEmitidasAnul.FacturasEmitidas = loFactAnul;

            return true;
        }
        #endregion

        #region "Métodos privados"

        /// <summary>
        /// Groups rows by year and trimmed invoice and keeps the latest issue date of each group;
        /// for example, rows (2023,"A1 "), (2023,"A1") and (2023,"B2") give two entries, A1 and B2.
        /// </summary>
        List<ILibroFila> AgruparFacturas(List<ILibroFila> tlstFilas)
        {
            List<ILibroFila> lstAgrupadas = new List<ILibroFila>();

            //Solo considerar la parte de negocio de la factura
            tlstFilas.AsEnumerable().ToList()
                .ForEach(fil => fil._Factura = fil._Factura.Trim());

            // Each group becomes a new DatosIVABase holding only year, invoice and maximum issue
            // date; it is ordered by year, then invoice.
            var groupby = tlstFilas.AsEnumerable()
                        .OrderBy(regFila => regFila._Ejercicio).ThenBy(regFila => regFila._Factura)
                        .GroupBy(regFila => new { regFila._Ejercicio, regFila._Factura })
                        .Select(nregnewFila => new DatosIVABase
                        {
                            _Ejercicio = nregnewFila.Key._Ejercicio,
                            _Factura = nregnewFila.Key._Factura,
                            _FechaExpedicion = nregnewFila.Max(max => max._FechaExpedicion),
                        }); 

            // An empty input leaves the list empty.
            if (groupby != null && groupby.Count() > 0)
            {
                lstAgrupadas = groupby.ToList<ILibroFila>();
            }

            return lstAgrupadas;
        }

        #region "ToXML"

        /// <summary>
        /// A null detail, which only occurs when there were no rows, is skipped.
        /// </summary>
        private void DatosXMLFilasAddDetalleImporteFactura(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom toDatosFacturasEmitidas
                                                , ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, decimal tnTotalFactura)
        {

            if (toDetalleEmitida != null)
            {
                toDatosFacturasEmitidas.AddFacturasEmitidas(toDetalleEmitida);

                // Replaces the amount set from the first row in
                // DatosXMLFilasAltasCabeceraDatosFactura with the accumulated invoice total,
                // written through _Importe with 2 decimals.
                toDetalleEmitida.DatosFactura.ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(tnTotalFactura, 2);
            }
        }

        /// <summary>
        /// Agregar cabecella de la factura emitida y que se esta procesando
        /// </summary>
        /// <param name="toDetalleEmitida"></param>
        /// <param name="toLibroFila"></param>
        private void DatosXMLFilasAltasCabeceraEmitidaPorTercerosODestinatario(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            // Only rows flagged as third-party are marked: TBTercero 1 maps to Item1 and 2 maps to
            // Item2; any other value leaves the field unspecified.
            IDatosIVA toDatosIva = (IDatosIVA)toLibroFila;
            if (toDatosIva._SIITercero)
            {
                switch (toDatosIva._TBTercero)
                {
                    case 1:
                        toDetalleEmitida.EmitidaPorTercerosODestinatario = CallaBex.Batuz.Interfaces.Entities.EmitidaPorTercerosEnum.Item1;
                        toDetalleEmitida.EmitidaPorTercerosODestinatarioSpecified = true;
                        break;
                    case 2:
                        toDetalleEmitida.EmitidaPorTercerosODestinatario = CallaBex.Batuz.Interfaces.Entities.EmitidaPorTercerosEnum.Item2;
                        toDetalleEmitida.EmitidaPorTercerosODestinatarioSpecified = true;
                        break;
                }
            }
        }

        /// <summary>
        /// OtraInformaciónTrascendenciaTributariaCom
        /// </summary>
        /// <param name="toDetalleEmitida"></param>
        /// <param name="toLibroFila"></param>
        private void DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributaria(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            //Comprobamos si, en el caso de emitida por terceros es opcional.
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IOtraInformacionTrascendenciaTributariaCom loOtraInformacionTrascendenciaTributariaCom = _oLibroFactuCert._OtraInformacionTrascendenciaTributariaCom240(toLibroFila);
            // The helper may return null, in which case the element is left unset.
            if (loOtraInformacionTrascendenciaTributariaCom != null)
            {
                toDetalleEmitida.OtraInformacionTrascendenciaTributaria = loOtraInformacionTrascendenciaTributariaCom;
            }
        }

        /// <summary>
        /// An invoice has no recipient identification when the operation is 38, the no-id flag is
        /// set, the start and end numbers are equal and non-blank, or the NIF is blank. For
        /// example, start "F10" and end "F10" gives true, while "F10" to "F20" is a range and gives
        /// false.
        /// </summary>
        private bool FacturaSinIdentificacionDelDestinatario(ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            return (loDatosIva._Operacion == 38
                || loDatosIva._SII1FNoid 
                || (!string.IsNullOrWhiteSpace(loDatosIva._SIINumIni) && loDatosIva._SIINumIni == loDatosIva._SIINumFin)
                || string.IsNullOrWhiteSpace(loDatosIva._NIF));
        }

        /// <summary>
        /// Agregar cabecella de la factura emitida y que se esta procesando
        /// </summary>
        /// <param name="toDetalleEmitida"></param>
        /// <param name="toLibroFila"></param>
        private void DatosXMLFilasAltasCabeceraFacturaCom(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            string lcSerieFactura;
            // Number and series come from the helper's split of the row's invoice number.
            string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(toLibroFila, out lcSerieFactura);
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom loCabeceraFactura = new CallaBex.Batuz.Entities.ComModel._240.Invoice.CabeceraFacturaCom
            {
                SerieFactura = lcSerieFactura,
                NumFactura = lcNumFactura,
                FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaExpedicion)),
            };

            //FacturaSimplificada
            if(FacturaSinIdentificacionDelDestinatario(toLibroFila) && loDatosIva._Operacion != 30)
            {
                loCabeceraFactura.FacturaSimplificada = SiNoEnum.Yes;
                loCabeceraFactura.FacturaSimplificadaSpecified = true;
            }
            else if(!string.IsNullOrWhiteSpace(loDatosIva._SIINumIni) && loDatosIva._SIINumIni != loDatosIva._SIINumFin)
            {
                loCabeceraFactura.FacturaSimplificada = SiNoEnum.No;
                loCabeceraFactura.FacturaSimplificadaSpecified = true;

                loCabeceraFactura.AsientoResumen = SiNoEnum.No;
                loCabeceraFactura.AsientoResumenSpecified = true;

                // The end number is trimmed before it is written.
                loCabeceraFactura.NumFacturaFin = loDatosIva._SIINumFin.Trim();
            }
            else if(loDatosIva._Operacion == 28)
            {
                loCabeceraFactura.FacturaEmitidaSustitucionSimplificada = SiNoEnum.No;
                loCabeceraFactura.FacturaEmitidaSustitucionSimplificadaSpecified = true;
            }

            //Datos de la factura rectificativa
            DatosXMLFilasAltasDatosCabeceraFacturaRectificativa(ref loCabeceraFactura, toLibroFila);

            toDetalleEmitida
                .CabeceraFactura = loCabeceraFactura;
        }

        private void DatosXMLFilasAltasDatosCabeceraFacturaRectificativa(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom toCabeceraFactura
                , ILibroFila toLibroFila)
        {
            // Rectification is written only when both the type and the reason are non-blank;
            // otherwise the header carries no rectification.
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            //Se verifican los campos "Número del tique" y "Número de factura rectificada" (solo en rectificativas). No se da de alta si alguno de ellos viene vacío          
            if (!string.IsNullOrWhiteSpace(loDatosIva._SIIOriTip) && !string.IsNullOrWhiteSpace(loDatosIva._SIIOriMot))
            {
                // A count code of 2 takes the amounts and original invoices from D_FACTURECT
                // instead of the row's own original fields.
                if (loDatosIva._SIIOriCan == 2)//Factura varias simplificadas en una
                {
                    DatosXMLFilasAltasDatosCabeceraFacturaRectificativaVarias(ref toCabeceraFactura, toLibroFila);
                }
                else
                {
                    //Añadimos la factura rectificativa
                    IFacturaRectificativaImporteCom loFacturaRect = new FacturaRectificativaImporteCom
                    {
                        Codigo = _oLibroFactuCert._ToXML._CodigoRectificativa(loDatosIva._SIIOriMot),
                        Tipo = _oLibroFactuCert._ToXML._TipoRectificativa(loDatosIva._SIIOriTip)
                    };
                    // Type "S" (substitution) carries the original base, quota and surcharge
                    // stored on the row.
                    if (loDatosIva._SIIOriTip == "S")
                    {
                        loFacturaRect.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom
                        {
                            BaseRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIva._SIIOriBas, 2),
                            CuotaRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIva._SIIOriIVA, 2),
                            CuotaRecargoRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIva._SIIOriRec, 2)
                        };
                    }
                    toCabeceraFactura.
                        FacturaRectificativa = loFacturaRect;

                    // The original invoice is listed only when its number is present, using the
                    // row's stored original date.
                    if (!string.IsNullOrWhiteSpace(loDatosIva._SIIOriFra))
                    {
                        string lcSerieFactura;
                        string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVenta(loDatosIva._SIIOriFra, out lcSerieFactura);
                        IIDFacturaCom[] loSeriesFacturas = new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom[] {
                            new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom { SerieFactura = lcSerieFactura, NumFactura = lcNumFactura
                            , FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loDatosIva._SIIOriFec)) }
                        };

                        toCabeceraFactura.
                            FacturasRectificadasSustituidas = loSeriesFacturas;
                    }
                }
            }
        }

        private void DatosXMLFilasAltasDatosCabeceraFacturaRectificativaVarias(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICabeceraFacturaCom toCabeceraFactura, ILibroFila toLibroFila)
        {
            // Totals start at zero, so with no D_FACTURECT rows a substitution reports zero
            // amounts.
            decimal tnBase = 0, tnIVA = 0, tnRec = 0;
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            //Añadimos la factura rectificativa
            IFacturaRectificativaImporteCom loFacturaRect = new FacturaRectificativaImporteCom
            {
                Codigo = _oLibroFactuCert._ToXML._CodigoRectificativa(loDatosIva._SIIOriMot),
                Tipo = _oLibroFactuCert._ToXML._TipoRectificativa(loDatosIva._SIIOriTip)
            };

            DataTable ldatTabla = ObtenerDFactuRect(loDatosIva._Empresa, loDatosIva._Factura);

            if (ldatTabla != null && ldatTabla.Rows.Count > 0)
            {
                // Field<decimal> requires base_iva, iva and recargo to be non-null decimals; for
                // example, two rows with base 100 and 50 give a rectified base of 150.
                tnBase = ldatTabla.AsEnumerable().Sum(f => f.Field<decimal>("base_iva"));
                tnIVA = ldatTabla.AsEnumerable().Sum(f => f.Field<decimal>("iva"));
                tnRec = ldatTabla.AsEnumerable().Sum(f => f.Field<decimal>("recargo"));
            }

            // Only substitution type "S" carries amounts, here the summed ones.
            if (loDatosIva._SIIOriTip == "S")
            {
                loFacturaRect.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom
                {
                    BaseRectificada = _oLibroFactuCert._ToXML._Importe(tnBase, 2),
                    CuotaRectificada = _oLibroFactuCert._ToXML._Importe(tnIVA, 2),
                    CuotaRecargoRectificada = _oLibroFactuCert._ToXML._Importe(tnRec, 2)
                };
            }
            toCabeceraFactura.
                FacturaRectificativa = loFacturaRect;

            // Each D_FACTURECT row becomes one rectified invoice reference built from factu_rect
            // and fecha; with no rows, the list is not set.
            if (ldatTabla != null && ldatTabla.Rows.Count > 0)
            {
                string lcNumFactura = "", lcSerieFactura;
                List<IIDFacturaCom> lloSeriesFacturas = new List<IIDFacturaCom>();
                foreach (DataRow ldrRow in ldatTabla.Rows)
                {
                    lcNumFactura = _oLibroFactuCert._ToXML._FacturaVenta(Convert.ToString(ldrRow["factu_rect"]), out lcSerieFactura);
                    IIDFacturaCom loDatos = new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom
                    {
                        SerieFactura = lcSerieFactura,
                        NumFactura = lcNumFactura,
                        FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ldrRow["fecha"]))
                    };
                    lloSeriesFacturas.Add(loDatos);
                }

                toCabeceraFactura.FacturasRectificadasSustituidas = lloSeriesFacturas.ToArray();
            }

            // The lookup table is disposed once its values have been copied into the XML objects.
            FUNCTIONS._DisposeDatatable(ldatTabla);
        }

        /// <summary>
        /// Agregar cabecella de la factura emitida y que se esta procesando
        /// </summary>
        /// <param name="toDetalleEmitida"></param>
        /// <param name="toLibroFila"></param>
        [ExcludeFromCodeCoverage]
        private void DatosXMLFilasAltasCabeceraDatosFactura(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            // DEV_IS and DEV_OP membership of the row's tax type, from the lazily cached
            // configuration lists, drive the regime key choice.
            bool llIVAServ = TipoIVAConfiguracion303_DEV_IS(((IDatosIVA)toLibroFila)._TipoIVA);
            bool llIVAExento = TipoIVAConfiguracion303_DEV_OP(((IDatosIVA)toLibroFila)._TipoIVA);

            List<OperacionTrascendenciaTributariaFacturaEmitidaEnum> loClaveRegimen = _oLibroFactuCert._ToXML
                ._ClaveRegimenIvaVenta(toLibroFila, llIVAServ, llIVAExento);

            decimal tnRetencion = 0;
            // Only Factucert rows carry a retention; other rows leave it 0, and no retention
            // element is written.
            if (toLibroFila is gardenix.factucert.Negocio.Interficies.ILibroFilaFactucert)
            {
                tnRetencion = ((gardenix.factucert.Negocio.Interficies.ILibroFilaFactucert)toLibroFila)._Retencion;
            }

            // The total here is the first row's amount; it is replaced when the invoice is closed.
            IDatosFacturaEmitidaCom loDatosFacturaEmitidaCom = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DatosFacturaEmitidaCom
            {
                DescripcionFactura = _oLibroFactuCert._ToXML._DescripcionFacturaVenta(toLibroFila),
                ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(toLibroFila._Importe, 2),
            };
            // Operation 38 invoices carry no operation date.
            if (((IDatosIVA)toLibroFila)._Operacion != 38)
            {
                loDatosFacturaEmitidaCom.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaOperacion));
            }
            if (tnRetencion != 0)
            {
                loDatosFacturaEmitidaCom.RetencionSoportada = _oLibroFactuCert._ToXML._Importe(tnRetencion, 2);
            }

            //Añadimos la clave de regimen
            foreach (var oClave in loClaveRegimen)
            {
                loDatosFacturaEmitidaCom.
                    AddClave(new CallaBex.Batuz.Entities.ComModel._240.Invoice.IDClaveFacturaEmitidaCom
                    {
                        ClaveRegimenIvaOpTrascendencia = oClave
                    });
            }
            //Identificador fiscal 
            IdentificadorFiscal(ref toDetalleEmitida, toLibroFila);

            toDetalleEmitida.
                DatosFactura = loDatosFacturaEmitidaCom;
        }

        [ExcludeFromCodeCoverage]
        protected void IdentificadorFiscal(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida,
                    ILibroFila toLibroFila)
        {
            // Invoices without recipient identification get no recipient element at all.
            if (FacturaSinIdentificacionDelDestinatario(toLibroFila))
            {
                return;
            }

            IDocumentoPersonaCodigoPostalCom loDestinatario = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DocumentoPersonaCodigoPostalCom();

            // The identifier helper is disposed once the NIF or other-ID choice is made; when
            // neither is available, the recipient carries only the name.
            using (IdentificadorFiscalFactucert loIF = new IdentificadorFiscalFactucert(this, toLibroFila))
            {
                //NIF
                if (!string.IsNullOrWhiteSpace(loIF._Item_Nif))
                {
                    // The check uses the helper's NIF, but the value written is the row's own
                    // _NIF.
                    loDestinatario.Item_NIF = toLibroFila._NIF;
                }
                else if (loIF._IDOtroCom != null)
                {
                    loDestinatario.Item_IDOtro = loIF._IDOtroCom;
                }
            }

            loDestinatario.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;

            toDetalleEmitida
                .AddDestinatarios(loDestinatario);
        }

        private void DatosXMLFilasAltasCabeceraNewTipoDesgloseCom(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida)
        {
            // Creates the operation-type breakdown up front, because the per-row breakdown reads
            // Item_DesgloseTipoOperacion without checking for null; Item_DesgloseFactura stays
            // unset until a row needs it.
            CallaBex.Batuz.Entities.ComModel._240.Invoice.TipoDesgloseCom loTipoDesglose = new CallaBex.Batuz.Entities.ComModel._240.Invoice.TipoDesgloseCom
            {
                Item_DesgloseTipoOperacion = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseOperacionCom()
            };

            toDetalleEmitida
                .TipoDesglose = loTipoDesglose;
        }

        /// <summary>
        /// Comprobamos si la operación es de tipo nacional de acuerdo al tipo de operación
        /// </summary>
        /// <param name="toLibroFila"></param>
        /// <returns></returns>
        private bool OperacionTratamientoNacionalDesgloseTipoOperacion(ILibroFila toLibroFila)
        {
            // True when (the NIF is non-blank and starts with "N", or the community code is 2 or
            // 3) and (the VAT rate is above 0 or the tax type is DEV_IS). For example, NIF
            // "N1234567X" at 21% gives true, while a "B" NIF with community code 0 gives false.
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            int lnClienteComunitario = loDatosIva._ComunitarioCliente;
            return (!string.IsNullOrWhiteSpace(toLibroFila._NIF) && toLibroFila._NIF.StartsWith("N")
                        || (lnClienteComunitario == 2 || lnClienteComunitario == 3))
                                        && (loDatosIva._PorcenIVA > 0 || TipoIVAConfiguracion303_DEV_IS(loDatosIva._TipoIVA));
        }

        /// <summary>
        /// Decides whether a row goes to the invoice breakdown (true) or to the operation-type
        /// breakdown (false).
        /// </summary>
        private bool TipoOperacionDesgloseFactura(ILibroFila toLibroFila)
        {
            string lcTipoOper;
            bool llCliComunitarioNoAduana;
            bool llCliComunitarioMercancia, llComunitarioCliente;
            bool llIVAExento;
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            lcTipoOper = loDatosIva._TipoOperacion;
            int lnComunitarioCliente = loDatosIva._ComunitarioCliente;
            llCliComunitarioNoAduana = (lnComunitarioCliente == 2);
            llCliComunitarioMercancia = (lnComunitarioCliente == 3);
            llComunitarioCliente = lnComunitarioCliente == 1;
            llIVAExento = TipoIVAConfiguracion303_DEV_OP(((IDatosIVA)toLibroFila)._TipoIVA);

            // True when one of these holds: a national operation without national treatment, a
            // foreign-document client with community code 3, or a DEV_OP row of a community client
            // (code 1) whose NIF does not start with "N". A DEV_OP row is further excluded for
            // community codes 2 and 3, or for code 1 with an "N" NIF. For example, "Nacional
            // sujeta no exenta" with a "B" NIF, code 0 and 21% gives true.
            return ((lcTipoOper.ToLower().Contains("nacional")
                    && !OperacionTratamientoNacionalDesgloseTipoOperacion(toLibroFila))
                    || (toLibroFila._TipoIdentificacion == TipoIdentificacionFiscal.OtroDocumento
                                && loDatosIva._ComunitarioCliente == 3)
                    || (llIVAExento && llComunitarioCliente && !toLibroFila._NIF.StartsWith("N")))
                    && (!llIVAExento || (!(llCliComunitarioNoAduana || llCliComunitarioMercancia)
                                            && (!llComunitarioCliente || !toLibroFila._NIF.StartsWith("N"))));
        }

        /// <summary>
        /// Any exception while reading the property, such as a missing TipoDesglose, is treated the
        /// same as a null breakdown.
        /// </summary>
        private bool IsNullItem_DesgloseFactura(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida)
        {
            bool llIsNull = false;
            try
            {
                llIsNull = (toDetalleEmitida.TipoDesglose.Item_DesgloseFactura == null);
            }
            catch (Exception)
            {
                llIsNull = true;
            }

            return llIsNull;

        }

        private void DatosXMLFilasAltasCabeceraTipoDesglose(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom toDetalleEmitida, 
            ILibroFila toLibroFila, ref bool tlSaltarLineas, List<ILibroFila> toLineasIva, ref decimal tnTotalFactura)
        {
            bool loIVAServ;
            bool llIVAExento;
            bool llIVAExentoNoSujeta = false;

            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            loIVAServ = loDatosIva._IVAServ;
            llIVAExento = loDatosIva._EsIvaExento;
            int lnComunitarioCliente = loDatosIva._ComunitarioCliente;
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDesgloseFacturaCom loDesgloseFactura = null;
            string lcTipoOper = loDatosIva._TipoOperacion;
            // Chooses between the invoice breakdown and the operation breakdown before any element
            // is created.
            bool ldevIInversion = TipoOperacionDesgloseFactura(toLibroFila);

            // True for labels that contain "exenta" but not "no exenta"; for example, "Nacional
            // sujeta exenta" gives true and "Nacional sujeta no exenta" gives false. It selects
            // the exempt detail inside Sujeta.
            llIVAExentoNoSujeta = lcTipoOper.ToLower().Contains("exenta") && !lcTipoOper.ToLower().Contains("no exenta");
            //Si no es ni servicio, ni inversión, ni exento, y tiene una operación no sujeta
            if (!ldevIInversion && !llIVAExento && lcTipoOper.ToLower().Contains("no sujeta"))
            {
                llIVAExento = true;
            }
            else if(!ldevIInversion && !llIVAExento && lnComunitarioCliente > 1 &&  loIVAServ)
            {
                    llIVAExento = true;
            }
            //DEV I/O va por desglose de factura y los DEV S van por desglose de operación, en el caso de que sea IVA exento siempre no sujeta
            if (ldevIInversion)
            {
                if(IsNullItem_DesgloseFactura(toDetalleEmitida))
                {
                    toDetalleEmitida.TipoDesglose.Item_DesgloseFactura 
                        = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom();
                }
                loDesgloseFactura = toDetalleEmitida.TipoDesglose.Item_DesgloseFactura;

                if (llIVAExento)
                {
                    DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesgloseFactura, toLibroFila);
                }
                else
                {
                    if (toDetalleEmitida.TipoDesglose.Item_DesgloseFactura.Sujeta == null)
                    {
                        toDetalleEmitida.TipoDesglose.Item_DesgloseFactura.Sujeta = new CallaBex.Batuz.Entities.ComModel._240.Invoice.SujetaCom();
                    }
                    ISujetaCom loDetIVA = toDetalleEmitida.TipoDesglose.Item_DesgloseFactura.Sujeta;

                    // Operation 15 rows that are not DEV_IS go to the REBU grouping, which may
                    // handle the whole invoice at once.
                    if (loDatosIva._Operacion == 15 && loDatosIva._SII_IVA303_417 != "DEV_IS")
                    {
                        GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref loDetIVA,ref tlSaltarLineas, toLineasIva, ref tnTotalFactura);
                    }
                    else
                    {
                        DatosXMLFilasAltasDesgloseFacturaSujeta(ref loDetIVA, toLibroFila, llIVAExentoNoSujeta);
                    }
                }
            }
            else if (loIVAServ)
            {
                if (toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios == null)
                {
                    toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom();
                }
                loDesgloseFactura = toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios;

                if (llIVAExento)
                {
                    DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesgloseFactura, toLibroFila);
                }
                else
                {
                    if (toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta == null)
                    {
                        toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta = new CallaBex.Batuz.Entities.ComModel._240.Invoice.SujetaCom();
                    }
                    ISujetaCom loDetIVA = toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta;

                    DatosXMLFilasAltasDesgloseFacturaSujeta(ref loDetIVA, toLibroFila, llIVAExentoNoSujeta);
                }
            }
            else
            {
                if (toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega == null)
                {
                    toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom();

                }
                loDesgloseFactura = toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega;

                if (llIVAExento)
                {
                    DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesgloseFactura, toLibroFila);
                }
                else
                {
                    if (toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta == null)
                    {
                        toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta = new CallaBex.Batuz.Entities.ComModel._240.Invoice.SujetaCom();
                    }
                    ISujetaCom loDetIVA = toDetalleEmitida.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta;

                    DatosXMLFilasAltasDesgloseFacturaSujeta(ref loDetIVA, toLibroFila, llIVAExentoNoSujeta);
                }
            }

            // Suplido amounts apply only to Factucert rows, and they are added to whichever
            // breakdown this row used.
            if (loDesgloseFactura != null && toLibroFila is DatosIVAFactucert)
            {
                DatosXMLComprobarSuplidos(ref loDesgloseFactura, ref tnTotalFactura, toLibroFila as DatosIVAFactucert);
            }
        }

        private void DatosXMLComprobarSuplidos(ref IDesgloseFacturaCom loDesglose, ref decimal tnTotalFactura, DatosIVAFactucert toDatosIVA)
        {
            // The first suplido row of an invoice adds its amount to the total and a no-sujeta
            // line under art. 7 and 14. Later rows of that invoice are ignored; for example, rows
            // totalling 121 plus a suplido of 30 give 151.
            if ((toDatosIVA._Suplido == true) && (!_oControlSuplidos.Contains(toDatosIVA._Factura)))
            {
                _oControlSuplidos.Add(toDatosIVA._Factura);
                tnTotalFactura += toDatosIVA._ImporteSuplido;
                IDetalleNoSujetaCom loDetalleNoSujeta = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoSujetaCom()
                {
                    Importe = _oLibroFactuCert._ToXML._Importe(toDatosIVA._ImporteSuplido, 2),
                    //Art. 7, 14 y otros del TRLIVA 
                    CausaNoSujecion = CausaNoSujetaEnum.OpNoSujetasArt7Y14yOtros
                };
                //Añadimos la Línea no sujeta por suplidos.
                loDesglose.AddNoSujeta(loDetalleNoSujeta);
            }
        }

        /// <summary>
        /// Añadimos los datos de la operación no sujeta
        /// </summary>
        /// <param name="toLibroFila"></param>
        /// <returns></returns>
        private void DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDesgloseFacturaCom toDesgloseFacturaCom, ILibroFila toLibroFila)
        {
            //Obtenemos los datos no sujeta
            CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoSujetaCom loNoSujeta = NewDetalleNoSujetaCom(toLibroFila);

            //Agregamos a la lista
            if (toDesgloseFacturaCom.NoSujeta != null)
            {
                // An existing no-sujeta array is appended to; otherwise a one-element array is
                // created.
                toDesgloseFacturaCom.AddNoSujeta(loNoSujeta);
            }
            else
            {
                toDesgloseFacturaCom.
                    NoSujeta = new CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoSujetaCom[] { loNoSujeta };
            }
        }

        /// <summary>
        /// Turns an amount string written with "." into a decimal by swapping the dot for the
        /// wc_point separator and parsing with the current culture; for example, "123.45" with
        /// wc_point "," becomes "123,45".
        /// </summary>
        protected decimal ConvertStringToDecimal(string tcImporte)
        {
            string lcSignoDecimal = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_point")).Trim();
            return Convert.ToDecimal(tcImporte.Replace(".", lcSignoDecimal));
        }

        /// <summary>
        /// Añadimos los datos de la operación sujeta
        /// </summary>
        /// <param name="toLibroFila"></param>
        /// <returns></returns>
        private void DatosXMLFilasAltasDesgloseFacturaSujeta(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISujetaCom toSujetaCom, ILibroFila toLibroFila, bool tlIVAExento)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            // Exempt details are grouped by exemption cause, one entry per cause, with bases
            // summed across rows.
            if (tlIVAExento)
            {
                //Añadimos los datos del detalle exenta -> causa exención
                CallaBex.Batuz.Interfaces.Entities.CausaExencionEnum loCausa = _oLibroFactuCert._ToXML._CausaSujetaExenta(loDatosIva._CausaOperacionSujeta);

                bool llDetExenta = toSujetaCom.Exenta == null;

                //Comprobamos que la factura ya tenga una causa exenta igual
                if (!llDetExenta)
                {
                    var lstExentas = toSujetaCom.Exenta.AsEnumerable().Where(n => n.CausaExencion == loCausa).ToList();
                    llDetExenta = lstExentas == null || !(lstExentas.Count > 0);
                    if (!llDetExenta)
                    {
                        // The stored base is a string, so it is parsed back, the row base is
                        // added, and the sum is written again; for example, 100 plus 50 is stored
                        // from 150.
                        lstExentas[0].BaseImponible = _oLibroFactuCert._ToXML._Importe(ConvertStringToDecimal(lstExentas[0].BaseImponible) + toLibroFila._Base, 2);
                    }
                }
                //Si es la primera vez
                if (llDetExenta)
                {
                    CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleExentaCom loDetExenta = NewDetalleExentaCom(toLibroFila);

                    //Añadimos la causa de exención a la lista
                    toSujetaCom.AddExenta(loDetExenta);
                }
            }
            else
            {
                // Non-exempt details are grouped by reverse-charge type; every row adds its own
                // IVA line to the first entry of its type, without merging equal rates.
                CallaBex.Batuz.Interfaces.Entities.TipoOperacionSujetaNoExentaEnum loTipoOperacionSujetaNoExenta = TipoOperacionSujetaNoExenta(toLibroFila);

                CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoExentaCom loDetNoExenta;
                if (toSujetaCom.NoExenta != null)
                {
                    var lstNoExentas = toSujetaCom.NoExenta.AsEnumerable().Where(n => n.TipoNoExenta == loTipoOperacionSujetaNoExenta).ToList();
                    if (lstNoExentas != null && lstNoExentas.Count > 0)
                    {
                        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoExentaCom loTmpNoExenta = lstNoExentas.First();
                        CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom loTmpDesgIVA = NewDetalleIVACom(toLibroFila);
                        loTmpNoExenta.AddDesgloseIVA(loTmpDesgIVA);
                        // Returns early so the row is not added a second time as a new non-exempt
                        // entry.
                        return;
                    }
                }
                //Añadimos los datos del detalle no exenta -> tipo y detalle IVA
                loDetNoExenta = NewDetalleNoExentaCom(toLibroFila);

                toSujetaCom.AddNoExenta(loDetNoExenta);
            }
        }

        private CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoSujetaCom NewDetalleNoSujetaCom(ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            // No-sujeta lines use the row's total amount, not its base.
            CallaBex.Batuz.Interfaces.Entities.CausaNoSujetaEnum loCausa = _oLibroFactuCert._ToXML._CausaNoSujeta(loDatosIva);

            return new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoSujetaCom
            {
                CausaNoSujecion = loCausa,
                Importe = _oLibroFactuCert._ToXML._Importe(toLibroFila._Importe, 2)
            };
        }

        private CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleExentaCom NewDetalleExentaCom(ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            // Exempt lines use the row's base.
            CallaBex.Batuz.Interfaces.Entities.CausaExencionEnum loCausa = _oLibroFactuCert._ToXML._CausaSujetaExenta(loDatosIva._CausaOperacionSujeta);
            return new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleExentaCom
            {
                CausaExencion = loCausa,
                BaseImponible = _oLibroFactuCert._ToXML._Importe(toLibroFila._Base, 2)
            };
        }

        private TipoOperacionSujetaNoExentaEnum TipoOperacionSujetaNoExenta(ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            // Reverse charge applies only when the tax type is in the DEV_IS list; every other
            // type is written as without reverse charge.
            TipoOperacionSujetaNoExentaEnum loTipoOpNoExenta = TipoOperacionSujetaNoExentaEnum.OperacionSujetaNoExentaSinInversSujPas;
            if (TipoIVAConfiguracion303_DEV_IS(loDatosIva._TipoIVA))
            {
                loTipoOpNoExenta = TipoOperacionSujetaNoExentaEnum.OperacionSujetaNoExentaConInversSujPas;
            }
            return loTipoOpNoExenta;
        }

        private CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoExentaCom NewDetalleNoExentaCom(ILibroFila toLibroFila)
        {
            // Each new non-exempt entry starts with exactly one IVA line, built from this row.
            CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoExentaCom loDetNoExenta = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoExentaCom
            {
                TipoNoExenta = TipoOperacionSujetaNoExenta(toLibroFila)
            };
            //Desglose Iva
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom loDetIVA = NewDetalleIVACom(toLibroFila);

            loDetNoExenta.AddDesgloseIVA(loDetIVA);

            return loDetNoExenta;
        }

        private CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom NewDetalleIVACom(ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;
            // Surcharge fields are also written for zero-rated rows of clients with surcharge,
            // even at 0%.
            bool llIVASujetoCero = loDatosIva._RecargoCliPro && loDatosIva._IVASujetoCero; //DEV_RE_0
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom loDetIVA = new CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleIVACom
            {
                BaseImponible = _oLibroFactuCert._ToXML._Importe(((IDatosIVA)toLibroFila)._Base, 2),
                TipoImpositivo = _oLibroFactuCert._ToXML._Importe(loDatosIva._PorcenIVA, 2),
                CuotaImpuesto = _oLibroFactuCert._ToXML._Importe(((IDatosIVA)toLibroFila)._IVA, 2)
                ,
                OperacionEnRecargoDeEquivalenciaORegimenSimplificado = SiNoEnum.No,
                OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
            };
            // Surcharge rate and quota are written when the surcharge rate is above 0 or the
            // zero-rate case above applies; for example, 5.2% writes rate 5.2 and the row's
            // surcharge.
            if (loDatosIva._PorcenRec > 0 || llIVASujetoCero) //DEV_RE_0
            {
                loDetIVA.
                    TipoRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(loDatosIva._PorcenRec, 2);
                loDetIVA.
                CuotaRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(((IDatosIVA)toLibroFila)._Recargo, 2);
            }
            return loDetIVA;
        }

        private bool TipoIVAConfiguracion303_DEV_IS(string tcTipo_IVA)
        {
            // Loaded once per instance from the model's tax types configured for DEV_IS and never
            // refreshed, because _DescargarDatos does not reset it.
            if (_lstTipoIvas303_DEV_IS == null)
            {
                _lstTipoIvas303_DEV_IS = _oModeloFiscalLibros._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string>() { "DEV_IS" });
            }
            return _lstTipoIvas303_DEV_IS.Contains(tcTipo_IVA);
        }

        [ExcludeFromCodeCoverage]
        private bool TipoIVAConfiguracion303_DEV_OP(string tcTipo_IVA)
        {
            if (_lstTipoIvas303_DEV_OP == null)
            {
                // Same lazy, per-instance cache as DEV_IS, for the DEV_OP operation.
                _lstTipoIvas303_DEV_OP = _oModeloFiscalLibros._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string>() { "DEV_OP" });
            }
            return _lstTipoIvas303_DEV_OP.Contains(tcTipo_IVA);
        }

        List<string> _lstTipoIvas303_DEV_IS = null;
        List<string> _lstTipoIvas303_DEV_OP = null;

        /// <summary>
        /// REBU grouping for an operation 15 invoice, using all of its lines instead of the current
        /// row.
        /// </summary>
        private void GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref ISujetaCom loDetIVA,
            ref bool tlSaltarLineas, List<ILibroFila> toLineas, ref decimal tnTotalFactura)
        {
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoExentaCom loDetNoExenta = new DetalleNoExentaCom();
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom loDetIVAAux = new DetalleIVACom();

            // The casts to DatosIVABase throw InvalidCastException if a line has another type.
            IEnumerable<ILibroFila> loIVAsConInversionSujPas = toLineas.Where(l => ((DatosIVABase)l)._SII_IVA303_417 == "DEV_IS");
            IEnumerable<ILibroFila> loIVAsExentos = toLineas.Where(l => ((DatosIVABase)l)._PorcenIVA == 0 && ((DatosIVABase)l)._IVASujetoCero);
            IEnumerable<ILibroFila> loIVAsNormales = toLineas.Where(l => ((DatosIVABase)l)._PorcenIVA != 0);
            bool llEntregaTieneConInversion = loIVAsConInversionSujPas != null && loIVAsConInversionSujPas.Count() > 0;
            // Grouping applies only when the invoice has zero-rated lines flagged sujeto cero,
            // lines with a non-zero rate, and no DEV_IS line.
            if (loIVAsExentos != null && loIVAsExentos.Count() > 0 && loIVAsNormales != null && loIVAsNormales.Count() > 0 && !llEntregaTieneConInversion)
            {
                // The first non-zero line gives the rate, and bases and quotas are summed over all
                // non-zero lines. For example, 100 plus 21 and 50 plus 10.5 at 21% plus a zero
                // line of 30 give 21%, base 150 and quota 31.5.
                DatosIVABase loIVA = (DatosIVABase)loIVAsNormales.FirstOrDefault();
                loDetIVAAux.TipoImpositivo = _oLibroFactuCert._ToXML._Importe(loIVA._PorcenIVA, 2);
                loDetIVAAux.BaseImponible = _oLibroFactuCert._ToXML._Importe(loIVAsNormales.Sum(l => l._Base), 2);
                loDetIVAAux.CuotaImpuesto = _oLibroFactuCert._ToXML._Importe(loIVAsNormales.Sum(l => l._IVA), 2);
                // The total is replaced by the helper's base and IVA totals for the invoice, and
                // the skip flag stops the remaining rows from adding anything.
                tnTotalFactura = _oLibroFactuCert._ObtenerTotalCampoFactura(toLineas, loIVA, "base") + _oLibroFactuCert._ObtenerTotalCampoFactura(toLineas, loIVA, "iva");
                tlSaltarLineas = true;
            }
            else
            {
                // Otherwise only a zero base is written, and each operation 15 row that reaches
                // here appends another such entry.
                loDetIVAAux.BaseImponible = _oLibroFactuCert._ToXML._Importe(0, 2);
            }

            loDetNoExenta.AddDesgloseIVA(loDetIVAAux);
            // The new entry keeps TipoNoExenta at its default value.
            loDetIVA.AddNoExenta(loDetNoExenta);
        }

        #endregion

        /// <summary>
        /// Finds the last column bound to CausaOperacionNoSujeta and loads its combo values from
        /// CausaOperacionNoSujetaModelosFactuCert; without such a column nothing changes.
        /// </summary>
        private void PopulateCausaNoSujeta()
        {
            ILibroColumnaDef loCol = _lstColumnas.
                Where(r => r._Propiedad == CamposModelos.CausaOperacionNoSujeta).AsEnumerable().LastOrDefault();

            if (loCol != null)
            {
                ILibroColumnaComboValor loValores = new LibroColumnaComboValor();
                loValores._Load<CausaOperacionNoSujetaModelosFactuCert>(null);
                loCol._PosiblesValores = loValores;
            }
        }
        #endregion
    }
}
