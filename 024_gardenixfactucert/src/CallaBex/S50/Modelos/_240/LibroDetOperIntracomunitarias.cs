/*
 * Builds the model 240 book of certain intra-community operations: it loads received and issued
 * VAT, exempt VAT and their Bajas lists into rows, saves user edits as SQL text, turns rows into
 * the 240 alta and annulment payload objects, and writes submission responses to state and history
 * tables. The _Add* overrides join and filter the fiscal model's DataTables through UnirDatos.
 * _DatosLoad then splits the result into received rows (non-client accounts, exempt type 1) and
 * issued rows (client accounts, exempt type 2). Much of the persistence goes to a lazily created
 * LibroFactucertBase helper whose _TablaEstado is shared state. Every save or state update first
 * sets it to ESTIVASOP or ESTIVAREP for the row at hand, and _DescargarDatos discards the helper.
 */
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.empresa;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    /// <summary>
    /// Book for the determined intra-community operations chapter, subchapter
    /// TransferPericialesOtrosCOM, built on the common Factucert book and reusing a second
    /// LibroFactucertBase instance for the shared save, state and history logic.
    /// </summary>
    public class LibroDetOperIntracomunitarias : LibroFactucertBase
    {
        /// <summary>
        /// The fiscal model cast to its Factucert type, so the _Add* overrides and UnirDatos can
        /// reach the raw DataTables and the DOI tax-type list. It is set only by the constructor
        /// that takes a model; the parameterless constructor leaves it null.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert = null;

        /// <summary>
        /// Backing field for _oLibroFactuCert; null means the helper must be rebuilt on the next
        /// access.
        /// </summary>
        private LibroFactucertBase loLibroFactuCert;

        /// <summary>
        /// Creates the helper on first use, passing this book to it, and keeps it until
        /// _DescargarDatos clears the backing field. Every delegated call below reads and writes
        /// the same instance, so the _TablaEstado set just before a call is the one that call sees.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if(loLibroFactuCert == null)
                {
                    loLibroFactuCert = new LibroFactucertBase(this);
                }

                return loLibroFactuCert;
            }
        }

        /// <summary>
        /// The authorization table comes from the helper rather than from this book, so it follows
        /// the helper's lifetime and is rebuilt with it after _DescargarDatos.
        /// </summary>
        protected override DataTable _dtAutorizaciones
        {
            get => _oLibroFactuCert._dtAutorizacionesFactucert;
        }

        public LibroDetOperIntracomunitarias()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the model passed in is a
        /// ModeloFiscalLibrosFactucertBase, so this book only works with Factucert models.
        /// </summary>
        public LibroDetOperIntracomunitarias(IModeloFiscalLibros toModeloFiscalLibros)
           : base(toModeloFiscalLibros)
        {
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
        }

        /// <summary>
        /// Keeps the intra-community operation type equal across all rows of one invoice. When that
        /// column is edited, every row with the same trimmed invoice number, account and fiscal
        /// year gets the edited row's value. UnirDatos can yield several rows per invoice (one per
        /// tipo_iva), so without this the rows of one invoice could carry different types.
        /// </summary>
        public override void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            // A custom column is named by its custom property name, and a standard one by its
            // CamposModelos code. The comparison below is against that resolved name, so renaming
            // the property breaks the propagation without any error.
            var lcCol = toColumn._Propiedad == CamposModelos.Personalizado ? toColumn._PropiedadNombrePersonalizado : CamposModeloExtensions.__Codigo(toColumn._Propiedad);
            if (lcCol == "_TipoOperacionIntra")
            {
                // Compares invoice numbers after Trim, so padded and unpadded forms of the same
                // invoice are treated as equal.
                _Filas.AsEnumerable().Where(f => f._Factura.Trim() == toLibroFila._Factura.Trim() && f._Codigo == toLibroFila._Codigo && f._Ejercicio == toLibroFila._Ejercicio).ToList().ForEach(f => f._TipoOperacionIntra = toLibroFila._TipoOperacionIntra);
            }
        }

        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            return _oLibroFactuCert._GetHistorial(toFila);
        }

        /// <summary>
        /// The base literals are set first, and the title, chapter and subchapter are then
        /// overwritten for this book.
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            base._DefinicionLiteralesLibro();

            _Titulo = "Det. op. intracomunitarias";
            _Capitulo = "Capítulo de determinadas operaciones intracomunitarias";
            _Subcapitulo = "Capítulo de determinadas operaciones intracomunitarias";
        }

        /// <summary>
        /// Columns appear in the order they are added. Two lines below adjust "the last column
        /// added", so they depend on the call just before them.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            base._ColumnaSeleccion();
            base._ColumnaEstado();
            base._ColumnaTipoEnvio();
            base._ColumnaEstadoAEAT();
            base._ColumnaIncidencia();
            base._ColumnaProximoEnvio();
            base._ColumnaFactura(TipoFactura.FacturaCompra);
            base._ColumnaNumeroFacturaExpedicion();
            // Makes the invoice-issue number column editable. Its value is written back to
            // SIIFRAMOD by _DatosSave.
            _lstColumnas[_lstColumnas.Count - 1]._Readonly = false;
            base._ColumnaAutorizacion();
            base._ColumnaFechaExpedicion();
           
            base._ColumnaCodigo();
            // Retitles the code column to "Cuenta". Inserting another column call between this
            // line and _ColumnaCodigo would retitle that column instead.
            _lstColumnas[_lstColumnas.Count - 1]._Titulo = "Cuenta";
            
            base._ColumnaTipoIdentificacion();
            base._ColumnaNIF();
            base._ColumnaNombreRazonSocial();
            base._ColumnaDireccionOperador();
            base._ColumnaImporte();
            base._ColumnaTipoOperacionIntracomunitaria();
            base._ColumnaClaveDeclarado();
            base._ColumnaPlazoOperacion();
            base._ColumnaDescripcionBien();
            base._ColumnaOtrasFacturasDocumentacion();
            base._ColumnaCamposAdicionales();
        }

        protected override void _DescripcionesFila()
        {
            base._DescripcionRechazadasFueraPlazo();
            base._DescripcionAceptadasConErrores();
            base._DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            base._BotonAsiento();
            base._BotonFactura();
            base._BotonCuenta();

        }

        /// <summary>
        /// These are the same two FACTUCERT history tables that _DatosActualizarHistorial inserts
        /// into: HISIVASOP for supplier accounts and HISIVAREP for client accounts.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            base._AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISIVASOP" });
            base._AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISIVAREP" });
        }

        /// <summary>
        /// Adds the town and postcode after the base mapping. Convert.ToString turns DBNull into an
        /// empty string, so the later Trim calls in DireccionOperador get a string and not null.
        /// </summary>
        protected override void _AsignarValores(DatosIVABase toFila, System.Data.DataRow tdrFila)
        {
            base._AsignarValores(toFila, tdrFila);

            toFila._Poblacion = System.Convert.ToString(tdrFila["poblacion"]);
            toFila._CodPostal = System.Convert.ToString(tdrFila["codpost"]);
        }

        /// <summary>
        /// Builds the rows in two groups. Received: non-client supported VAT, community
        /// supported-VAT Bajas, exempt type 1, and community exempt Bajas of type 1. Issued: client
        /// repercussed VAT, community repercussed Bajas, exempt type 2, and community exempt Bajas
        /// of type 2. Each group is sorted on its own, and received rows are added to _Filas before
        /// issued ones. Always returns true; null or empty source lists just add nothing.
        /// </summary>
        protected override bool _DatosLoad()
        {
            var lstRecibidas = new List<IDatosIVA>();
            var lstEmitidas = new List<IDatosIVA>();
            if (_IVASoportado != null && _IVASoportado.Count() > 0)
            {
                // _FiltrarRegistros is applied to every source list, so a row must pass both the
                // account test and the book filter.
                lstRecibidas = _IVASoportado.Where(iva => !CONTABILIDAD._EsCliente(iva._Codigo) && _FiltrarRegistros(iva)).ToList();
            }
            if (_BajasIVASoportado != null && _BajasIVASoportado.Count() > 0)
            {
                _BajasIVASoportado.Where(iva => !CONTABILIDAD._EsCliente(iva._Codigo) && iva._Comunitario && _FiltrarRegistros(iva)).ToList().ForEach(iva => lstRecibidas.Add(iva));
            }
            if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
            {
                lstEmitidas = _IVARepercutido.Where(iva => CONTABILIDAD._EsCliente(iva._Codigo) && _FiltrarRegistros(iva)).ToList();
            }
            if (_BajasIVARepercutido != null && _BajasIVARepercutido.Count() > 0)
            {
                _BajasIVARepercutido.Where(iva => CONTABILIDAD._EsCliente(iva._Codigo) && iva._Comunitario && _FiltrarRegistros(iva)).ToList().ForEach(iva => lstEmitidas.Add(iva));
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                _IVAExento.Where(iva => iva._Tipo == 1 && _FiltrarRegistros(iva)).ToList().ForEach(exen => lstRecibidas.Add(exen));
            }
            if (_BajasIVAExento != null && _BajasIVAExento.Count() > 0)
            {
                // An exempt Bajas row of type 1 is skipped when _BajasIVASoportado already holds
                // one with the same company, account and trimmed invoice. For example, invoice "F1
                // " on account 400001 in both lists yields one received row, not two. A null
                // _BajasIVASoportado skips no row.
                _BajasIVAExento
                    .Where(iva => iva._Tipo == 1 && iva._Comunitario &&
                    (_BajasIVASoportado == null || _BajasIVASoportado.Count(x => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()) == 0) &&
                    _FiltrarRegistros(iva)).ToList().ForEach(exen => lstRecibidas.Add(exen));
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                _IVAExento.Where(iva => iva._Tipo == 2 && _FiltrarRegistros(iva)).ToList().ForEach(exen => lstEmitidas.Add(exen));
            }
            if (_BajasIVAExento != null && _BajasIVAExento.Count() > 0)
            {
                // Same dedupe for type 2, checked against _BajasIVARepercutido, so an issued
                // invoice present in both Bajas lists appears once.
                _BajasIVAExento
                    .Where(iva => iva._Tipo == 2 && iva._Comunitario &&
                    (_BajasIVARepercutido == null || _BajasIVARepercutido.Count(x => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()) == 0) &&
                    _FiltrarRegistros(iva)).ToList().ForEach(exen => lstEmitidas.Add(exen));
            }

            if (lstRecibidas != null && lstRecibidas.Count() > 0)
            {
                // The sort key is the string concatenation of company, bank account and invoice,
                // compared as text. For example, company "01", empty bank account and invoice
                // "F10" give "01F10", which sorts before "01F2".
                lstRecibidas.OrderBy(e => e._Empresa + e._CuentaBancaria + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }
            if (lstEmitidas != null && lstEmitidas.Count() > 0)
            {
                lstEmitidas.OrderBy(e => e._Empresa + e._CuentaBancaria + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }

            // The lists are only containers; _Filas still holds the same row objects, so clearing
            // them does not remove loaded rows.
            lstRecibidas.Clear(); lstRecibidas = null;
            lstEmitidas.Clear(); lstEmitidas = null;

            return true;
        }

        /// <summary>
        /// Appends, without running, the SQL that stores this row's editable SII fields. The
        /// helper's Factucert save text comes first, then an UPDATE on the invoice table, then an
        /// UPDATE of the fiscal-id type on MODIDFIS. A null row appends nothing, and the method
        /// always returns true.
        /// </summary>
        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            if (toDatos != null)
            {
                // The state table must be set on the shared helper before _DatosSaveFactucer runs,
                // and it is recomputed per row because received and issued rows go to different
                // tables.
                _oLibroFactuCert._TablaEstado = _GetTablaEstado(toDatos);
                _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);

                // Example: an exempt row goes to IVA_EXEN keyed by FACTURA. A non-exempt received
                // row (ESTIVASOP) goes to IVASOPOR, and any other row goes to IVAREPER, both keyed
                // by NUMFRA.
                var lcTablaFac = toDatos._EsIvaExento ? "IVA_EXEN" : _oLibroFactuCert._TablaEstado == "ESTIVASOP"? "IVASOPOR" : "IVAREPER";
                var lcVarFact = toDatos._EsIvaExento ? "FACTURA" : "NUMFRA";

                // The WHERE uses the company in the global wc_empresa variable, not the row's own
                // company. The cast to DatosIVAFactucert requires the row to be of that type, or
                // it throws InvalidCastException.
                tcSave.Append(
                    $@"                    
                        UPDATE {DB.SQLDatabase("GESTION", lcTablaFac)} SET
                        SIIFRAMOD  = {DB.SQLString(toDatos._NumeroFacturaExpedicion)},
                        SIIDOIOPE  = {DB.SQLString(((DatosIVAFactucert)toDatos)._TipoOperacionIntra)},
                        SIIDOIDEC = {DB.SQLString(toDatos._ClaveDeclarado)},
                        SIIDOIPLA  = {DB.SQLString(((IDatosIVA)toDatos)._PlazoOperacion)},    
                        SIIDOIDES = {DB.SQLString(toDatos._DescripcionBien)},    
                        SIIDOIDOC = {DB.SQLString(toDatos._OtrasFacturasDocumentacion)} 
                        WHERE EMPRESA = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}
                        AND CUENTA = {DB.SQLString(toDatos._Codigo)}
                        AND {lcVarFact} = {DB.SQLString(toDatos._Factura)};");


                // Keyed only by account, so this sets ID_FISCAL for that account's MODIDFIS
                // entries, whatever invoice is being saved. The enum is stored as its integer
                // value.
                tcSave.Append(
                    $@"                    
                        UPDATE {DB.SQLDatabase("GESTION", "MODIDFIS")} SET
                        ID_FISCAL = {DB.SQLString(System.Convert.ToInt32(toDatos._TipoIdentificacion))} 
                        WHERE CUENTA = {DB.SQLString(toDatos._Codigo)};");
            }

            return true;
        }
        /// <summary>
        /// Chooses the state table from an invoice number and account, as given in a response. A
        /// blank account returns an empty string. Otherwise an invoice not found among the received
        /// lists falls to ESTIVAREP.
        /// </summary>
        private string _GetTablaEstado(string tcFactura, string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta)) return "";

            return _EsIvaSopor(tcFactura, tcCuenta) ? "ESTIVASOP" : "ESTIVAREP";

        }

        /// <summary>
        /// Row-based variant: ESTIVASOP when the row's invoice identification is among the received
        /// lists, otherwise ESTIVAREP.
        /// </summary>
        private string _GetTablaEstado(IDatosIVA toDatos)
        {
            return _EsIvaSopor(toDatos) ? "ESTIVASOP" : "ESTIVAREP";
        }

        /// <summary>
        /// Searches, in order, supported VAT, supported Bajas, exempt type 1 and exempt Bajas type
        /// 1, stopping at the first match on trimmed _IdentificacionFactura. Null lists are
        /// skipped, and a row found in none of them counts as issued.
        /// </summary>
        private bool _EsIvaSopor(IDatosIVA toDatos)
        {
            bool isIvaSopor = false;

            if (_IVASoportado != null)
                isIvaSopor = _IVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();

            if (!isIvaSopor && _BajasIVASoportado != null)
                isIvaSopor = _BajasIVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();

            if (!isIvaSopor && _IVAExento != null)
                isIvaSopor = _IVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == 1).Any();

            if (!isIvaSopor && _BajasIVAExento != null)
                isIvaSopor = _BajasIVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == 1).Any();

            return isIvaSopor;
        }

        /// <summary>
        /// Same search keyed by trimmed invoice number plus exact account. tcFactura is trimmed
        /// inside each predicate, so it must be non-null whenever a searched list has entries.
        /// </summary>
        private bool _EsIvaSopor(string tcFactura, string tcCuenta)
        {
            bool isIvaSopor = false;

            if (_IVASoportado != null)
                isIvaSopor = _IVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();

            if (!isIvaSopor && _BajasIVASoportado != null)
                isIvaSopor = _BajasIVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();

            if (!isIvaSopor && _IVAExento != null)
                isIvaSopor = _IVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == 1).Any();

            if (!isIvaSopor && _BajasIVAExento != null)
                isIvaSopor = _BajasIVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == 1).Any();

            return isIvaSopor;
        }

        /// <summary>
        /// Drops the helper before unloading, so authorizations, history and state data are rebuilt
        /// by a fresh helper on the next access.
        /// </summary>
        public override bool _DescargarDatos()
        {
            loLibroFactuCert = null;
            return base._DescargarDatos();

            
        }

        /// <summary>
        /// Adds a constant "orden" column of 0 when the repercussed table lacks one, because
        /// UnirDatos sorts on it and reads it with Field&lt;decimal&gt;, which throws on a missing
        /// column. A null or empty table adds nothing.
        /// </summary>
        protected override void _AddIVARepercutido()
        {
            if (_oModeloFiscalCert._DatosIVARepercutido != null && _oModeloFiscalCert._DatosIVARepercutido.Rows.Count > 0)
            {
                if (!_oModeloFiscalCert._DatosIVARepercutido.Columns.Contains("orden"))
                {
                    _oModeloFiscalCert._DatosIVARepercutido.Columns.Add("orden", typeof(decimal), "0");
                }
                var dtFacts = UnirDatos(_oModeloFiscalCert._DatosIVARepercutido);
                _AddLista(InformacionModelos.IVARepercutido, dtFacts);
            }
        }

        /// <summary>
        /// Unlike the repercussed and exempt tables, no "orden" column is added here, so the
        /// supported-VAT table must already carry a decimal "orden" for UnirDatos to work.
        /// </summary>
        protected override void _AddIVASoportado()
        {
            if (_oModeloFiscalCert._DatosIVASopor != null && _oModeloFiscalCert._DatosIVASopor.Rows.Count > 0)
            {
                var dtFacts = UnirDatos(_oModeloFiscalCert._DatosIVASopor);
                _AddLista(InformacionModelos.IVASoportado, dtFacts);
            }
        }

        protected override void _AddIVAExento()
        {
            if (_oModeloFiscalCert._DatosIVAExento != null && _oModeloFiscalCert._DatosIVAExento.Rows.Count > 0)
            {
                if (!_oModeloFiscalCert._DatosIVAExento.Columns.Contains("orden"))
                {
                    _oModeloFiscalCert._DatosIVAExento.Columns.Add("orden", typeof(decimal), "0");
                }
                var dtFacts = UnirDatos(_oModeloFiscalCert._DatosIVAExento);
                _AddLista(InformacionModelos.IvaExento, dtFacts);
            }
        }

        protected override void _AddBajasIVASoportado()
        {
            if (_oModeloFiscalCert._DatosBajasIVASopor != null && _oModeloFiscalCert._DatosBajasIVASopor.Rows.Count > 0)
            {
                // Bajas tables skip UnirDatos and keep only rows whose integer comunitario is 1.
                // Field<int> needs that column to be an int column with no nulls.
                var dtBajasIVA = _oModeloFiscalCert._DatosBajasIVASopor.AsEnumerable().Where(row => row.Field<int>("comunitario") == 1).__CopyToDataTable();
                _AddLista(InformacionModelos.BajasIvaSoportado, dtBajasIVA);
            }
        }

        protected override void _AddBajasIVARepercutido()
        {
            if (_oModeloFiscalCert._DatosBajasIVAReper != null && _oModeloFiscalCert._DatosBajasIVAReper.Rows.Count > 0)
            {
                var dtBajasIVA = _oModeloFiscalCert._DatosBajasIVAReper.AsEnumerable().Where(row => row.Field<int>("comunitario") == 1).__CopyToDataTable();
                _AddLista(InformacionModelos.BajasIvaRepercutido, dtBajasIVA);
            }
        }

        protected override void _AddBajasIVAExento()
        {
            if (_oModeloFiscalCert._DatosBajasIVAExen != null && _oModeloFiscalCert._DatosBajasIVAExen.Rows.Count > 0)
            {
                var dtBajasIVA = _oModeloFiscalCert._DatosBajasIVAExen.AsEnumerable().Where(row => row.Field<int>("comunitario") == 1).__CopyToDataTable();
                _AddLista(InformacionModelos.BajasIvaExento, dtBajasIVA);
            }
        }

        /// <summary>
        /// Turns one fiscal-model VAT table into book rows. Only tipodoc "N" rows are kept,
        /// left-joined to Factucert rows of tipo_cert 2 on factura equal to numero, restricted to
        /// DOI tax types, and sorted by orden, factura, tipo_iva and cuenta. It returns null when
        /// the model has no Factucert table. With an empty source table it returns the Factucert
        /// table as it is; the callers shown pass only non-empty tables.
        /// </summary>
        private DataTable UnirDatos(DataTable tdtDataIva)
        {
            DataTable dtResultado = null;
            List<string> loTipoIvasIncluidos;

            if (((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert != null)
            {
                dtResultado = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert;
                if (tdtDataIva.Rows.Count > 0)
                {
                    // Tax types allowed in this book are those the model reports for the DOI
                    // operation. Rows whose tipo_iva is not in the list are dropped.
                    loTipoIvasIncluidos = _oModeloFiscalCert._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string>() { "DOI" }, "");

                    // No column of the joined Factucert row is projected, so the join affects only
                    // the row count. An unmatched source row stays once, and a source row matching
                    // n Factucert rows appears n times.
                    dtResultado =
                        (from reper in tdtDataIva.AsEnumerable().Where(r => r.Field<string>("tipodoc") == "N")
                         join fact in _oModeloFiscalCert._DatosFactucert.AsEnumerable().Where(r => r.Field<int>("tipo_cert") == 2)
                          on reper.Field<string>("factura") equals fact.Field<string>("numero")
                         into g
                         from fact in g.DefaultIfEmpty()
                         where loTipoIvasIncluidos.Contains(reper.Field<string>("tipo_iva"))
                         orderby reper.Field<decimal>("orden"),
                                 reper.Field<string>("factura"),
                                 reper.Field<string>("tipo_iva"),
                                 reper.Field<string>("cuenta")
                         select new
                         {
                             // Each listed column must exist in the source table. The
                             // Convert.ToInt32, ToDecimal, ToDateTime and ToBoolean calls throw on
                             // DBNull, while Convert.ToString turns it into an empty string.
                             // comunitario is forced to 1, and siidoiope and siidoidec get their
                             // defaults from valorPorDefectoTercero.
                             empresa = Convert.ToString(reper["empresa"]),
                             factura = Convert.ToString(reper["factura"]),
                             _siiestado = Convert.ToInt32(reper["_siiestado"]),
                             _siitipenv = Convert.ToInt32(reper["_siitipenv"]),
                             siidoiope = valorPorDefectoTercero(Convert.ToInt32(reper["siidoiope"]), Convert.ToString(reper["cuenta"])),
                             siidoidec = valorPorDefectoTercero(Convert.ToInt32(reper["siidoidec"]), Convert.ToString(reper["cuenta"])),
                             tipo_iva = Convert.ToString(reper["tipo_iva"]),
                             siiframod = Convert.ToString(reper["siiframod"]),
                             _siiautoriz = Convert.ToString(reper["_siiautoriz"]),
                             siidescope = Convert.ToString(reper["siidescope"]),
                             fecha = Convert.ToDateTime(reper["fecha"]),
                             fechaoper = Convert.ToDateTime(reper["fechaoper"]),
                             contado = Convert.ToInt32(reper["contado"]),
                             cuenta = Convert.ToString(reper["cuenta"]),
                             tipo = Convert.ToInt32(reper["tipo"]),
                             tipodoc = Convert.ToString(reper["tipodoc"]),
                             cif = Convert.ToString(reper["cif"]),
                             nombre = Convert.ToString(reper["nombre"]),
                             bimpo = Convert.ToDecimal(reper["bimpo"]),
                             porcen_iva = Convert.ToDecimal(reper["porcen_iva"]),
                             iva = Convert.ToDecimal(reper["iva"]),
                             porcen_rec = Convert.ToDecimal(reper["porcen_rec"]),
                             recargo = Convert.ToDecimal(reper["recargo"]),
                             siicasuex = Convert.ToInt32(reper["siicasuex"]),
                             siicanosu = Convert.ToInt32(reper["siicanosu"]),
                             comunitario = 1,
                             comunitario_c = Convert.ToInt32(reper["comunitario_c"]),
                             comunitario_pro = Convert.ToInt32(reper["comunitario_pro"]),
                             ivaexen = Convert.ToBoolean(reper["ivaexen"]),
                             iva_serv = Convert.ToInt32(reper["iva_serv"]),
                             operacion = Convert.ToInt32(reper["operacion"]),
                             siinumder = Convert.ToString(reper["siinumder"]),
                             siidoipla = Convert.ToInt32(reper["siidoipla"]),
                             asiento = Convert.ToInt32(reper["asiento"]),
                             direccion = Convert.ToString(reper["direccion"]),
                             codpost = Convert.ToString(reper["codpost"]),
                             poblacion = Convert.ToString(reper["poblacion"]),
                             provincia = Convert.ToString(reper["provincia"]),
                             ejercicio = Convert.ToString(reper["ejercicio"]),
                             siidoides = Convert.ToString(reper["siidoides"]),
                             siidoidoc = Convert.ToString(reper["siidoidoc"]),
                             idfiscal = Convert.ToInt32(reper["idfiscal"]),
                             letra_pais = Convert.ToString(reper["letra_pais"]),
                             orden = Convert.ToDecimal(reper["orden"]),
                             guid_id = Convert.ToString(reper["guid_id"]),
                             incidencia = Convert.ToString(reper["incidencia"]),
                             siirazsuc = Convert.ToString(reper["siirazsuc"]),
                             siinifsuc = Convert.ToString(reper["siinifsuc"]),
                             siitesig = Convert.ToInt32(reper["siitesig"]),
                             siihist = Convert.ToBoolean(reper["siihist"]),
                             siihistestado = Convert.ToInt32(reper["siihistestado"]),
                             siihisttipenv = Convert.ToInt32(reper["siihisttipenv"])
                         })
                        .__CopyToDataTable();
                }
            }
            return dtResultado;
        }

        /// <summary>
        /// Keeps a stored value only when it is 1 or 2. Anything else becomes 1 for client accounts
        /// and 2 otherwise. For example, 0 on a client account gives 1, 0 on a supplier gives 2,
        /// and 2 stays 2. This keeps the later "- 1" enum casts in range.
        /// </summary>
        private int valorPorDefectoTercero(int valor, string cuenta)
        {
            if (valor<1 || valor>2)
            {
                return CONTABILIDAD._EsCliente(cuenta) ? 1 : 2;
            }
            return valor;
        }

        /// <summary>
        /// Builds the empty alta container and fills only its header, with the chapter, subchapter,
        /// operation type mapped by the helper, and the fiscal year. Rows are added afterwards by
        /// _DatosXMLFilasAltas.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom detOpInt_TransfPericialesOtros = new DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom();
            var loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            detOpInt_TransfPericialesOtros.Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert
                ._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.CapituloDeterminadasOperIntracomunitarias,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.SubcapituloTransferPericialesOtrosCOM,
                loTipoOperacion,
                tnEjercicio);

            return detOpInt_TransfPericialesOtros;
        }

        /// <summary>
        /// Fills the alta container with one transfer entry per row, in row order, and returns
        /// false without changes when the object is not the expected interface. The identification
        /// type decides the path: types 0, 1 and 7 use the NIF with member state "ES". Other types
        /// use the row's country letter, leave the declared NIF empty and add an IDOtro block.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toDetOpInt_TransfPericialesOtros, List<ILibroFila> tstFilas)
        {
            if (toDetOpInt_TransfPericialesOtros is IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)
            {
                var detOpInt_TransfPericialesOtros = (IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)toDetOpInt_TransfPericialesOtros;
                var lnFilas = tstFilas.Count;
                int i = 0;
                string lcDocIdentificativo = $"{'\u0022'}{'\u0022'}";
                var lcBioType = new ITransferenciasPericialesOtrosCom[lnFilas];

                foreach (var loFilas in tstFilas)
                {
                    // The initial series is discarded, because the out parameter of
                    // _FacturaVentaSII and _FacturaCompraSII always assigns serieFact. The
                    // client-account test picks the sales or purchase numbering.
                    string serieFact = ((DatosIVAFactucert)loFilas)._EnvioSerieFactura;
                    string numFact = ((CONTABILIDAD._EsCliente(loFilas._Codigo)) ?
                                $"{_oLibroFactuCert._ToXML._FacturaVentaSII(loFilas, out serieFact)}" :
                                $"{_oLibroFactuCert._ToXML._FacturaCompraSII(loFilas, out serieFact)}");

                    var lstTiposCodigo = new List<int> { 0, 1, 7 };
                    var lTipoIdentificacion = lstTiposCodigo.Contains(System.Convert.ToInt32((((DatosIVAFactucert)loFilas))._TipoIdentificacion));
                    var lcTipoIdentificacion = _oLibroFactuCert._TipoDocumentoIdentificativo(System.Convert.ToInt32((((DatosIVAFactucert)loFilas))._TipoIdentificacion));

                    // For supplier accounts the issuer is the counterparty on the row. For client
                    // accounts it is this company's CIF and surname plus trimmed name. The
                    // declared party is always the row's counterparty.
                    TransferenciasPericialesOtrosCom transPericialesOtros = new TransferenciasPericialesOtrosCom()
                    {
                        EmisorFactura = new NIFNIFIVAPersonaCom()
                        {
                            Item_NIF = (!CONTABILIDAD._EsCliente(loFilas._Codigo)) ?
                                FUNCTIONS.NormalizarCaracteresNif(loFilas._NIF) :
                                FUNCTIONS.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC),
                            ApellidosNombreRazonSocial = (!CONTABILIDAD._EsCliente(loFilas._Codigo)) ?
                                                                        loFilas._NombreRazonSocial :
                                                               EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()
                        },
                        SerieFactura = serieFact,
                        NumFactura = numFact,
                        FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(System.Convert.ToDateTime(loFilas._FechaExpedicion)),
                        FechaOperacion = _oLibroFactuCert._ToXML._Fecha(System.Convert.ToDateTime(loFilas._FechaOperacion)),
                        Declarado = new NIFNIFIVAPersonaCom()
                        {
                            Item_NIF = (lTipoIdentificacion ? FUNCTIONS.NormalizarCaracteresNif(loFilas._NIF) : ""),
                            ApellidosNombreRazonSocial = loFilas._NombreRazonSocial
                        },

                        DetalleOperacion = new DetalleOpIntracomunitariaTransfPericialesOtrosPJCom()
                        {
                            TipoOperacion = (TipoOperacionIntracomunitariaEnum)(loFilas._TipoOperacionIntra - 1),
                            ClaveDeclarado = (TipoDeclaradoEnum)(loFilas._ClaveDeclarado - 1),
                            CodigoEstadoMiembroOrigenODestino = (!lTipoIdentificacion ?
                            ((CountryMiembroEnum)Enum.Parse(typeof(CountryMiembroEnum), ((IDatosIVA)loFilas)._LetraPais, true)) :
                            ((CountryMiembroEnum)Enum.Parse(typeof(CountryMiembroEnum), "ES", true))),
                            PlazoOperacion = loFilas._PlazoOperacion,
                            PlazoOperacionSpecified = true,
                            DescripcionBienes = loFilas._DescripcionBien,
                            DireccionOperador = String.Concat(loFilas._DireccionOperador.Trim(), ((!String.IsNullOrWhiteSpace(((LibroFilaBase)loFilas)._Poblacion) || !String.IsNullOrWhiteSpace(loFilas._DireccionOperador) || !String.IsNullOrWhiteSpace(((LibroFilaBase)loFilas)._CodPostal)) ? lcDocIdentificativo : "").ToString().Trim(),
                                                                ((LibroFilaBase)loFilas)._Poblacion.Trim(),
                                                               ((!String.IsNullOrWhiteSpace(((LibroFilaBase)loFilas)._Poblacion) || !String.IsNullOrWhiteSpace(loFilas._DireccionOperador) || !String.IsNullOrWhiteSpace(((LibroFilaBase)loFilas)._CodPostal)) ? lcDocIdentificativo : "").ToString().Trim(),
                                                                ((LibroFilaBase)loFilas)._CodPostal.Trim()),
                            OtrasFacturasDocumentacion = loFilas._OtrasFacturasDocumentacion
                        },
                        OtraInformacionTrascendenciaTributaria = new OtraInformacionTrascendenciaTributariaOpIntraCom()
                        {
                            NumRegistroAcuerdoFacturacion = loFilas._Autorizacion
                        }
                    };


                    // For foreign identification types the declared party always gets an IDOtro.
                    // The issuer gets one only for supplier accounts, since for client accounts
                    // the issuer is this company and keeps its CIF.
                    if (!lTipoIdentificacion)
                    {
                        if (!CONTABILIDAD._EsCliente(loFilas._Codigo))
                        {
                            transPericialesOtros.EmisorFactura.Item_IDOtro = _nIFIVATCom(lTipoIdentificacion, loFilas);
                        }
                        transPericialesOtros.Declarado.Item_IDOtro = _nIFIVATCom(lTipoIdentificacion, loFilas);
                    }

                    // Adds the successor-entity block only when a successor name or NIF is
                    // present.
                    entidadSucedida(transPericialesOtros.OtraInformacionTrascendenciaTributaria, loFilas);

                    lcBioType[i] = transPericialesOtros;
                    i++;
                }
                detOpInt_TransfPericialesOtros.TransferenciasPericialesOtros = lcBioType;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the foreign VAT identifier from the row's country letter and normalised NIF, with
        /// IDType NIF. With the flag true it returns an empty object; the calls shown always pass
        /// false.
        /// </summary>
        private NIFIVATCom _nIFIVATCom(bool lTipoIdentificacion, ILibroFila loLibroFila)
        {
            NIFIVATCom loNifIvaCom = new NIFIVATCom();

            if (!lTipoIdentificacion)
            {
                loNifIvaCom.CodigoPais = ((CountryMiembroEnum)Enum.Parse(typeof(CountryMiembroEnum), ((IDatosIVA)loLibroFila)._LetraPais, true));
                loNifIvaCom.CodigoPaisSpecified = true;
                loNifIvaCom.IDType = NIF_IVAEnum.NIF;
                loNifIvaCom.ID = FUNCTIONS.NormalizarCaracteresNif(((IDatosIVA)loLibroFila)._NIF);
            }

            return loNifIvaCom;
        }

        /// <summary>
        /// Sets EntidadSucedida when either the successor name or NIF is non-blank. Both are then
        /// trimmed, so neither may be null once one of them has a value.
        /// </summary>
        private void entidadSucedida(IOtraInformacionTrascendenciaTributariaOpIntraCom OtraInformacionTrascendenciaTributaria, ILibroFila loLibroFila)
        {
            if (!string.IsNullOrWhiteSpace(((IDatosIVA)loLibroFila)._SIIRazSuc) || !string.IsNullOrWhiteSpace(((IDatosIVA)loLibroFila)._SIINifSuc))
            {
                OtraInformacionTrascendenciaTributaria.EntidadSucedida = new EntidadSucedidaCom()
                {
                    NombreRazon = ((IDatosIVA)loLibroFila)._SIIRazSuc.Trim(),
                    NIF = FUNCTIONS.NormalizarCaracteresNif(((IDatosIVA)loLibroFila)._SIINifSuc.Trim())
                };
            }
        }
        private string _Factura(string tcFactura, out string tcLetra)
        {
            if (tcFactura.Trim().Length > 2)
            {
                tcLetra = tcFactura.Trim().Substring(0, 2);
                tcFactura = tcFactura.Trim().Substring(2).Trim();
            }
            else
            {
                tcLetra = string.Empty;
            }

            return tcFactura;
        }


        /// <summary>
        /// Same header as the alta one, placed in the annulment container that _DatosXMLFilasBajas
        /// fills.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom detOpInt_TransfPericialesOtrosBaja = new DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom();
            var loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            detOpInt_TransfPericialesOtrosBaja.Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert
                ._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.CapituloDeterminadasOperIntracomunitarias,
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.SubcapituloTransferPericialesOtrosCOM,
                loTipoOperacion,
                tnEjercicio);

            return detOpInt_TransfPericialesOtrosBaja;
        }

        /// <summary>
        /// Fills the annulment container with one entry per row, identifying each record only by
        /// issuer, series, number, issue date and operation date. No declared party or operation
        /// detail is sent. It returns false when the object is not the annulment interface.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toDetOpInt_TransfPericialesOtrosBaja, List<ILibroFila> tstFilas)
        {
            if (toDetOpInt_TransfPericialesOtrosBaja is IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)
            {
                var detOpInt_TransfPericialesOtros = (IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)toDetOpInt_TransfPericialesOtrosBaja;
                var lnFilas = tstFilas.Count;
                int i = 0;

                var lcBioType = new IAnulacionTransferenciaPericialOtroCom[lnFilas];

                foreach (var loFilas in tstFilas)
                {
                    string serieFact = "";
                    string numFact = ((CONTABILIDAD._EsCliente(loFilas._Codigo)) ?
                                $"{_oLibroFactuCert._ToXML._FacturaVentaSII(loFilas, out serieFact)}" :
                                $"{_oLibroFactuCert._ToXML._FacturaCompraSII(loFilas, out serieFact)}");

                    var lstTiposCodigo = new List<int> { 0, 1, 7 };
                    var lTipoIdentificacion = lstTiposCodigo.Contains(System.Convert.ToInt32(((IDatosIVA)loFilas)._TipoIdentificacion));

                    // Supplier accounts use the row's NIF for types 0, 1 and 7, and an empty NIF
                    // plus an IDOtro block for other types. Client accounts always use this
                    // company's CIF.
                    AnulacionTransferenciaPericialOtroCom transPericialesOtrosBaja = new AnulacionTransferenciaPericialOtroCom()
                    {
                        IDTransferenciaPericialOtro = new IDTransferenciaPericialOtroCom()
                        {
                            EmisorFactura = new NIFNIFIVACom()
                            {
                                Item_NIF = (!CONTABILIDAD._EsCliente(loFilas._Codigo)) ?
                                           (lTipoIdentificacion ? FUNCTIONS.NormalizarCaracteresNif(loFilas._NIF) : "") :
                                           FUNCTIONS.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC)

                            },
                            SerieFactura = serieFact,
                            NumFactura = numFact,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFilas._FechaExpedicion)),
                            FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFilas._FechaOperacion))
                        }
                    };

                    if (!lTipoIdentificacion)
                    {
                        if (!CONTABILIDAD._EsCliente(loFilas._Codigo))
                        {
                            transPericialesOtrosBaja.IDTransferenciaPericialOtro.EmisorFactura.Item_IDOtro = _nIFIVATypeCom(lTipoIdentificacion, loFilas);
                        }
                    }
                    lcBioType[i] = transPericialesOtrosBaja;
                    i++;
                }
                detOpInt_TransfPericialesOtros.TransferenciasPericialesOtros = lcBioType;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same construction as _nIFIVATCom, but returns NIFIVATypeCom, the identifier type used by
        /// the annulment issuer.
        /// </summary>
        private NIFIVATypeCom _nIFIVATypeCom(bool lTipoIdentificacion, ILibroFila loLibroFila)
        {
            NIFIVATypeCom loNifIvaCom = new NIFIVATypeCom();

            if (!lTipoIdentificacion)
            {
                loNifIvaCom.CodigoPais = ((CountryMiembroEnum)Enum.Parse(typeof(CountryMiembroEnum), ((IDatosIVA)loLibroFila)._LetraPais, true));
                loNifIvaCom.CodigoPaisSpecified = true;
                loNifIvaCom.IDType = NIF_IVAEnum.NIF;
                loNifIvaCom.ID = FUNCTIONS.NormalizarCaracteresNif(((IDatosIVA)loLibroFila)._NIF);
            }

            return loNifIvaCom;
        }

        /// <summary>
        /// Each response-driven update recomputes the state table from the response's invoice and
        /// account before delegating, because the helper's _TablaEstado is shared and may still
        /// hold the value from the previous row.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
            _oLibroFactuCert._DatosActualizarEstadoFactucer(toResp, ref tcEstado);
        }

        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
            _oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);
        }

        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
            _oLibroFactuCert._DatosBorrarEstadoFactucer(toResp, ref tcEstado);
        }

        /// <summary>
        /// Keeps the first response for each account and invoice pair, in original order. For
        /// example, three responses for 430001/F7 collapse to one, so each invoice gets a single
        /// history update.
        /// </summary>
        protected override List<IRespuestaFactura> _DatosActualizarHistorialValidacion(List<IRespuestaFactura> tlstRespuestas)
        {
            //Cada clave en un registro bien por no existir, no tener valor, ser duplicado o error en la PK (en todos sus campos)
            tlstRespuestas = tlstRespuestas.GroupBy(loFila => new { loFila._Cuenta, loFila._Factura }).Select(g => g.First()).ToList();

            return tlstRespuestas;
        }

        /// <summary>
        /// Appends one history INSERT per row matching the response. Client accounts go to
        /// HISIVAREP and the others to HISIVASOP, with user, company, model, dates, state, send
        /// type, error text and response file. The statements are appended to tcEstado, not run
        /// here, and nothing is appended when no row matches.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string lcLinea = string.Empty;
            // The history user is the session user with "_NET" appended.
            string lcUser = (System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET");
            string lcEmp = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));


            List<ILibroFila> lst = _FilaIdentificadorFactura(toResp, true);

            if (CONTABILIDAD._EsCliente(toResp._Cuenta))
            {
                string lcTabla = "HISIVAREP";

                if (lst != null && lst.Count > 0)
                {
                    foreach (var fila in lst)
                    {
                        // The line number is a subquery inside the INSERT, computed when the
                        // statement runs: one more than the highest line for the same company,
                        // year, model, invoice and account, so the first entry gets 1.
                        lcLinea = $@" 
                                (select coalesce(max(linea),0)+1 from {DB.SQLDatabase("FACTUCERT", lcTabla)} 
                                where 
                                empresa = {DB.SQLString(lcEmp)} and
                                ejercicio = {DB.SQLString(((DatosIVAFactucert)fila)._Ejercicio)} and
                                modelo = {DB.SQLString(_oModeloFiscalLibros._Modelo)} and
                                factura = {DB.SQLString(((DatosIVAFactucert)fila)._Factura)} and
                                cuenta = {DB.SQLString(toResp._Cuenta)})";

                        // siinumini and siinumfin both receive the invoice number, and intracom is
                        // always written as true.
                        tcEstado.Append($@"
                    INSERT INTO {DB.SQLDatabase("FACTUCERT", lcTabla)}
                    (usuario, ejercicio, modelo, empresa, factura, cuenta, linea, fecha, fechafra, estado, tipoenvio, motivo, 
                        siiframod, intracom, siinumini, siinumfin, fechaoper, exento, guid_id, xmlresp)  
                    Values(
                    {DB.SQLString(lcUser)}, {DB.SQLString(((DatosIVAFactucert)fila)._Ejercicio)},{DB.SQLString(_oModeloFiscalLibros._Modelo)},
                    {DB.SQLString(lcEmp)}, {DB.SQLString(((DatosIVAFactucert)fila)._Factura)},
                    {DB.SQLString(toResp._Cuenta)}, {lcLinea}, {DB.SQLString(DateTime.Now)}, 
                    {DB.SQLString(((DatosIVAFactucert)fila)._FechaExpedicion)}, {DB.SQLString((int)toResp._Estado)}, {DB.SQLString((int)toResp._Envio)}, 
                    {DB.SQLString(toResp._Error._Descripcion)}, {DB.SQLString(((DatosIVAFactucert)fila)._NumeroFacturaExpedicion)}, {DB.SQLTrue()}, 
                    {DB.SQLString(((DatosIVAFactucert)fila)._Factura)}, {DB.SQLString(((DatosIVAFactucert)fila)._Factura)}, {DB.SQLString(((DatosIVAFactucert)fila)._FechaOperacion)}, {DB.SQLString(((DatosIVAFactucert)fila)._EsIvaExento)},{DB.SQLString(((DatosIVAFactucert)fila)._Guid_Hist)},
                    {DB.SQLString(toResp._Fichero)})
                    ");
                    }

                }
            }
            else
            {
                string lcTabla = "HISIVASOP";

                lst = _FilaIdentificadorFactura(toResp, true);

                if (lst != null && lst.Count > 0)
                {
                    foreach (var fila in lst)
                    {
                        lcLinea = $@" 
                                (select coalesce(max(linea),0)+1 from {DB.SQLDatabase("FACTUCERT", lcTabla)} 
                                where 
                                empresa = {DB.SQLString(lcEmp)} and
                                ejercicio = {DB.SQLString(((DatosIVAFactucert)fila)._Ejercicio)} and
                                modelo = {DB.SQLString(_oModeloFiscalLibros._Modelo)} and
                                factura = {DB.SQLString(((DatosIVAFactucert)fila)._Factura)} and
                                cuenta = {DB.SQLString(toResp._Cuenta)}) ";

                        tcEstado.Append($@"
                    INSERT INTO {DB.SQLDatabase("FACTUCERT", lcTabla)}
                    (usuario, ejercicio, modelo, empresa, factura, cuenta, linea, fecha, fechafra, estado, tipoenvio, motivo, 
                        siiframod, intracom, siinumini, siinumfin, fechaoper, exento, guid_id, xmlresp)  
                    Values(
                    {DB.SQLString(lcUser)}, {DB.SQLString(((DatosIVAFactucert)fila)._Ejercicio)},{DB.SQLString(_oModeloFiscalLibros._Modelo)},
                    {DB.SQLString(lcEmp)}, {DB.SQLString(((DatosIVAFactucert)fila)._Factura)},
                    {DB.SQLString(toResp._Cuenta)}, {lcLinea}, {DB.SQLString(DateTime.Now)}, 
                    {DB.SQLString(((DatosIVAFactucert)fila)._FechaExpedicion)}, {DB.SQLString((int)toResp._Estado)}, {DB.SQLString((int)toResp._Envio)}, 
                    {DB.SQLString(toResp._Error._Descripcion)}, {DB.SQLString(((DatosIVAFactucert)fila)._NumeroFacturaExpedicion)}, {DB.SQLTrue()}, 
                    {DB.SQLString(((DatosIVAFactucert)fila)._Factura)}, {DB.SQLString(((DatosIVAFactucert)fila)._Factura)}, {DB.SQLString(((DatosIVAFactucert)fila)._FechaOperacion)}, {DB.SQLString(((DatosIVAFactucert)fila)._EsIvaExento)},{DB.SQLString(((DatosIVAFactucert)fila)._Guid_Hist)},
                    {DB.SQLString(toResp._Fichero)})
                    ");
                    }
                }
            }
        }

        /// <summary>
        /// The licence check runs before the base XML validation, and its responses are appended
        /// after the base ones. With no licence responses the base list is returned unchanged.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> lstResp;

            List<IRespuestaFactura> validaLicencia = _ValidarLicencia(this);

            lstResp = base._ValidarXML();

            if (validaLicencia.Count > 0)
            {
                lstResp.AddRange(validaLicencia);
            }

            return lstResp;
        }

        private void nuevaRespuesta(List<IRespuestaFactura> loRespuesta, ILibroFila loFilas, string descripcion)
        {
            CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase curRespuesta = new CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase();
            curRespuesta._Cuenta = loFilas._Codigo;
            curRespuesta._Libro = this;
            curRespuesta._FechaPresentacion = DateTime.Now;
            curRespuesta._Factura = loFilas._Factura;
            curRespuesta._Estado = EstadoAEATModelos.Pendiente;
            curRespuesta._Error._Descripcion = descripcion;
            loRespuesta.Add(curRespuesta);
        }
    }
}
