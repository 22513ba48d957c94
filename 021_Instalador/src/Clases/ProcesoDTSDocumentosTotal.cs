/*
 * Recalculates the stored header totals of purchase and sales documents in each exercise database
 * of a group, and fills the invoice header tables from delivery note headers when they are empty.
 * _Execute keeps the group info, then the parameterless ActualizarDocumentos walks _dicEjer,
 * calling main_s50._CambiarEjercicio whenever the next key differs from the active one and once
 * more at the end to return to the default. For each document type it loads a library type and
 * instance by reflection, selects headers with zero totaldoc or cambio other than 1, loads each
 * one through _Load and reads its _Pie totals dynamically. It then runs all the resulting UPDATE
 * statements in one SQLExec call. The methods share state through fields (database, exercise key,
 * table names, type and instance), so each step must run after the one that sets what it reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Linq;
using Newtonsoft.Json;

using Microsoft.CSharp.RuntimeBinder;

namespace Instalador.Clases
{
    public class ProcesoDTSDocumentosTotal : ProcesoDTSPostBase
    {
        /// <summary>
        /// Set only in _Execute; _cDataBaseComunes dereferences it, so reading that property before
        /// _Execute runs throws NullReferenceException.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        /// <summary>
        /// Database of the exercise entry being processed, trimmed; every SQL builder below reads
        /// it, so it must be set before any of them runs.
        /// </summary>
        private string _cDataBaseGestion = string.Empty;
        /// <summary>
        /// Trimmed key of the current exercise entry; passed as the fourth _Load argument for
        /// purchase documents only.
        /// </summary>
        private string _EjerDocumento = String.Empty;
        /// <summary>
        /// Both set per document type by ActualizarDocumentos(eTipoDocumento, string) and read by
        /// the load, total and unload helpers; _instanceDoc is dynamic, so _Pie members are bound
        /// at run time and a missing member throws RuntimeBinderException.
        /// </summary>
        private Type _TipoClass;
        private dynamic _instanceDoc;
        /// <summary>
        /// Derived from the short table code, e.g. "albcom" gives c_albcom for headers and d_albcom
        /// for detail lines.
        /// </summary>
        private string _TablaCap = String.Empty;
        private string _TablaDet = String.Empty;

        public ProcesoDTSDocumentosTotal()
        {

        }

        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }
        /// <summary>
        /// Builds a new list on each read, holding only the Manual action.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional {
            get
            {
                List<AccionProcesoAdicional> _lAccionesProceso = new List<AccionProcesoAdicional>();
                _lAccionesProceso.Add(AccionProcesoAdicional.Manual);
                return _lAccionesProceso;
            }
        }
        public override string _Descripcion { get { return "Actualización documentos"; } }
        public override bool _EjecutarSiempre { get { return true; } }

        /// <summary>
        /// The action argument is not read; the result is whatever the exercise loop returns.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return ActualizarDocumentos();
        }

        private bool ActualizarDocumentos()
        {
            bool _lSw;
            // Requires at least one entry with _ejerpredet set: otherwise FirstOrDefault yields a
            // null string key and ToString throws NullReferenceException.
            string _cEjerOrigen = _oInfoGrupo._dicEjer.Where(x => x.Value._ejerpredet == true).Select(y => y.Key).FirstOrDefault().ToString();
            // Tracks the exercise currently active, so each switch passes both the active key and
            // the target key.
            string _cEjerDevolver = _cEjerOrigen;
            int _nFor = 0;
            DataTable _dtDocumentos = new System.Data.DataTable();

            _lSw = true;
            foreach (KeyValuePair<string, Instalador.Clases.InfoBd> _oEjer in _oInfoGrupo._dicEjer)
            {
                _cDataBaseGestion = _oEjer.Value._bd.Trim();
                _EjerDocumento = _oEjer.Key.Trim();
                // Example: default "A", entries "B" then "A": the first pass switches A to B, the
                // second switches B back to A, and the final restore is skipped.
                if (_EjerDocumento != _cEjerDevolver)
                {
                    main_s50._CambiarEjercicio(Params._RutaDllsUpdate, _cEjerDevolver, _EjerDocumento);
                    _cEjerDevolver = _EjerDocumento;
                }

                // Runs before the totals, filling empty almacen on purchase delivery note lines
                // from their header.
                UpdateAlmacenCompra();

                // Purchase delivery notes are recalculated before ActualizarFacturasCompra because
                // that method sums totaldoc and totaldiv from c_albcom.
                ActualizarDocumentos(eTipoDocumento.AlbaranCompra, "albcom");
                ActualizarDocumentos(eTipoDocumento.PedidoCompra, "pedico");
                ActualizarDocumentos(eTipoDocumento.PropuestaCompra, "precom");
                ActualizarDocumentos(eTipoDocumento.DepositoCompra, "depcom");

                ActualizarFacturasCompra();

                // Sales delivery notes likewise precede ActualizarFacturasVenta, which sums from
                // c_albven.
                ActualizarDocumentos(eTipoDocumento.AlbaranVenta, "albven");
                ActualizarDocumentos(eTipoDocumento.PedidoVenta, "pedive");
                ActualizarDocumentos(eTipoDocumento.PresupuestoVenta, "presuv");
                ActualizarDocumentos(eTipoDocumento.DepositoVenta, "albdep");

                ActualizarFacturasVenta();

                // The loop ends after two entries, taken in the dictionary's enumeration order.
                _nFor += 1;

                if (_nFor == 2) { break; }

            }

            // Reactivates the default exercise if the loop left a different one active.
            if (_cEjerOrigen != _cEjerDevolver)
            {
                main_s50._CambiarEjercicio(Params._RutaDllsUpdate, _cEjerDevolver, _cEjerOrigen);
            }

            // _lSw is set true above and not changed, so per-type and invoice failures show only
            // through NotificarError.
            return _lSw;
        }

        /// <summary>
        /// Handles one document type end to end: derives the table names, loads the library type
        /// and a new instance, builds the UPDATE batch and executes it in a single call.
        /// </summary>
        private bool ActualizarDocumentos(eTipoDocumento toTipoDoc, string tcTabla)
        {
            bool _lSw;
            StringBuilder _lcSql;

            DataTable _dtDocumentos = new System.Data.DataTable();

            // These writes replace the shared table names read later by the select and update
            // builders.
            _TablaCap = "c_" + tcTabla;
            _TablaDet = "d_" + tcTabla;

            _lSw = true;
            _lcSql = new StringBuilder();

            // On a load failure it returns false before any SQL is built or run.
            if (!main_s50._CargarLibreriaTabla(Params._RutaDllsUpdate, toTipoDoc, ref _TipoClass))
            {
                NotificarError("ERROR Se ha producido un error al cargar la librería de " + toTipoDoc.ToString() + ".");
                return false;
            }

            _instanceDoc = null;

            if (!main_s50.CargarInstancia(_TipoClass, out _instanceDoc))
            {
                NotificarError("ERROR Se ha producido un error al cargar una instancia de " + toTipoDoc.ToString() + ".");
                return false;
            }

            try
            {
                // The sales or purchase path decides the third key column: letra for sales,
                // proveedor for purchases.
                if (DocumentoVenta(toTipoDoc))
                {
                    // Passed by ref because the callee assigns a new builder; without ref the
                    // appended statements would stay in the callee's builder.
                    ActualizarDocumentosVenta(ref _lcSql);
                }
                else
                {
                    ActualizarDocumentosCompra(ref _lcSql);
                }

            }
            catch (Exception ex)
            {
                // Exceptions while building are swallowed; statements appended before the
                // exception still execute below.
                string msg = ex.Message;

            }

            // When no rows qualify or every total is zero the batch is empty, nothing runs and the
            // result stays true.
            if (!string.IsNullOrWhiteSpace(_lcSql.ToString()))
            {
                _lSw = DB.SQLExec(_lcSql.ToString());

                if (!_lSw)
                {
                    NotificarError("ERROR Se ha producido un error al actualizar tabla " + _TablaCap + " " + Environment.NewLine + DB.Error_Message + ".");
                }
            }

            _instanceDoc = null;

            return _lSw;
        }

        private bool DocumentoVenta(eTipoDocumento toTipoDoc)
        {
            // Exactly four sales types; any other value, including types not listed, takes the
            // purchase path.
            return (toTipoDoc == eTipoDocumento.AlbaranVenta || toTipoDoc == eTipoDocumento.PedidoVenta || toTipoDoc == eTipoDocumento.DepositoVenta || toTipoDoc == eTipoDocumento.PresupuestoVenta);
        }

        private bool ActualizarDocumentosVenta(ref StringBuilder tcSql)
        {
            bool _lSw;
            string _lcEmpresa = "";
            string _lcNumero = "";
            string _lcLetra = "";
            DataTable _dtDocumentos = new System.Data.DataTable();

            _lSw = true;
            // Replaces the caller's builder so the batch starts empty for this type.
            tcSql = new StringBuilder();

            // A failed query returns false, but the caller does not read this result, so the batch
            // stays empty.
            if (!CargarDocumentosVenta(ref _dtDocumentos)) { return false; }

            foreach (DataRow rw in _dtDocumentos.Rows)
            {
                _lcEmpresa = Convert.ToString(rw["empresa"]);
                _lcNumero = Convert.ToString(rw["numero"]);
                _lcLetra = Convert.ToString(rw["letra"]);

                // A failed _Load skips the UPDATE, but the unload still runs so data from one
                // document does not carry into the next.
                if (CargarInstanciaDocumentoVenta(_lcEmpresa, _lcNumero, _lcLetra))
                {
                    tcSql.Append(CargarUpdateDocumentoVenta(_lcEmpresa, _lcNumero, _lcLetra));
                }

                DescargarDatosDocumento();
            }

            _instanceDoc = null;

            return _lSw;
        }

        private bool ActualizarDocumentosCompra(ref StringBuilder tcSql)
        {
            bool _lSw;
            string _lcEmpresa = "";
            string _lcNumero = "";
            string _lcProveedor = "";
            DataTable _dtDocumentos = new System.Data.DataTable();

            _lSw = true;
            tcSql = new StringBuilder();

            // Same flow as the sales version, keyed on proveedor instead of letra.
            if (!CargarDocumentosCompra(ref _dtDocumentos)) { return false; }

            foreach (DataRow rw in _dtDocumentos.Rows)
            {
                _lcEmpresa = Convert.ToString(rw["empresa"]);
                _lcNumero = Convert.ToString(rw["numero"]);
                _lcProveedor = Convert.ToString(rw["proveedor"]);

                if(CargarInstanciaDocumentoCompra(_lcEmpresa, _lcNumero, _lcProveedor))
                {
                    tcSql.Append(CargarUpdateDocumentoCompra(_lcEmpresa, _lcNumero, _lcProveedor));
                }

                DescargarDatosDocumento();
            }

            _instanceDoc = null;

            return _lSw;
        }
        private bool CargarDocumentosCompra(ref DataTable ldtDocumentos)
        {
            ldtDocumentos = new System.Data.DataTable();

            // Only headers with at least one detail line are returned (inner join on empresa,
            // numero, proveedor); distinct collapses the one row per line back to one per header.
            string _cSql = @"
                           SELECT distinct c.empresa, c.numero, c.proveedor FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaCap) + @" c
                           Inner Join " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaDet) + @" d 
                           On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor 
                           where c.totaldoc = 0 or c.cambio != 1";

            // Rows.Count >= 0 holds for any table, so success depends on SQLExec and a non-null
            // table; an empty result returns true.
            if (DB.SQLExec(_cSql, ref ldtDocumentos) && ldtDocumentos != null && ldtDocumentos.Rows.Count >= 0)
            {
                return true;
            }

            return false;
        }

        private bool CargarDocumentosVenta(ref DataTable ldtDocumentos)
        {
            ldtDocumentos = new System.Data.DataTable();

            // Same selection for sales, joined on empresa, numero, letra.
            string _cSql = @"
                           SELECT distinct c.empresa, c.numero, c.letra FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaCap) + @" c
                           Inner Join " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaDet) + @" d 
                           On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra 
                           where c.totaldoc = 0 or c.cambio != 1";

            if (DB.SQLExec(_cSql, ref ldtDocumentos) && ldtDocumentos != null && ldtDocumentos.Rows.Count >= 0)
            {
                return true;
            }

            return false;
        }

        private bool CargarInstanciaDocumentoCompra(string tcEmpresa, string tcNumero, string tcProveedor)
        {
            bool _lSw = true;

            try
            {
                // GetMethod returns null if no public _Load takes four strings; Invoke then throws
                // NullReferenceException, which the catch reports.
                MethodInfo mtdLoad = _TipoClass.GetMethod("_Load", new[] { typeof(string), typeof(string), typeof(string), typeof(string) });

                // The result is cast to bool; exceptions thrown inside _Load arrive wrapped in
                // TargetInvocationException, so the notified text is the wrapper's message.
                _lSw = (bool)mtdLoad.Invoke(_instanceDoc, new object[] { tcEmpresa, tcNumero, tcProveedor, _EjerDocumento });
            }
            catch (Exception ex)
            {
                NotificarError("ERROR Se ha producido un error al cargar el documento " + tcEmpresa + " " + tcNumero + " " + tcProveedor + " " + Environment.NewLine + ex.Message + ".");
                _lSw = false;
            }

            return _lSw;
        }

        private bool CargarInstanciaDocumentoVenta(string tcEmpresa, string tcNumero, string tcLetra)
        {
            bool _lSw = true;

            try
            {
                MethodInfo mtdLoad = _TipoClass.GetMethod("_Load", new[] { typeof(string), typeof(string), typeof(string), typeof(string) });

                // Sales documents pass an empty string as the fourth argument, where purchases
                // pass the exercise key.
                _lSw = (bool)mtdLoad.Invoke(_instanceDoc, new object[] { tcEmpresa, tcNumero, tcLetra, "" });
            }
            catch (Exception ex)
            {
                NotificarError("ERROR Se ha producido un error al cargar el documento " + tcEmpresa + " " + tcNumero + " " + tcLetra + " " + Environment.NewLine + ex.Message + ".");
                _lSw = false;
            }

            return _lSw;
        }

        private string CargarUpdateDocumentoCompra(string tcEmpresa, string tcNumero, string tcProveedor)
        {
            string _cSql = "";
            bool _lSw = true;
            decimal _nTotal = 0;
            decimal _nTotalDivisa = 0;

            try
            {
                // Read through dynamic binding and converted to decimal at run time; a failure
                // leaves the totals at zero and suppresses the statement.
                _nTotal = _instanceDoc._Pie._TotalImporte;
                _nTotalDivisa = _instanceDoc._Pie._TotalImporteDivisa;

            }
            catch (Exception ex)
            {
                NotificarError("ERROR Se ha producido un error al obtener el total del documento " + tcEmpresa + " " + tcNumero + " " + tcProveedor + " " + Environment.NewLine + ex.Message + ".");
                _lSw = false;
            }

            // A zero total produces no statement, e.g. _TotalImporte 0 with _TotalImporteDivisa 5
            // leaves the header untouched, so it is selected again on the next run.
            if (_lSw && _nTotal != 0)
            {
                // Each statement ends with a semicolon and newline so the statements can be
                // concatenated into one batch; values are formatted through DB.SQLString.
                _cSql = @"
                        update " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaCap) + @"
                        set totaldiv = " + DB.SQLString(_nTotalDivisa,0,' ',false) + @", totaldoc = " + DB.SQLString(_nTotal,0,' ',false) + @" 
                        where empresa = " + DB.SQLString(tcEmpresa,0,' ', false) + @" and 
                                numero = " + DB.SQLString(tcNumero,0,' ',false) + @" and 
                                proveedor = " + DB.SQLString(tcProveedor,0,' ',false) + ";" + Environment.NewLine;
            }

            return _cSql;
        }

        private string CargarUpdateDocumentoVenta(string tcEmpresa, string tcNumero, string tcLetra)
        {
            string _cSql = "";
            bool _lSw = true;
            decimal _nTotal = 0;
            decimal _nTotalDivisa = 0;

            try
            {
                _nTotal = _instanceDoc._Pie._TotalImporte;
                _nTotalDivisa = _instanceDoc._Pie._TotalImporteDivisa;
            }
            catch (Exception ex)
            {
                NotificarError("ERROR Se ha producido un error al obtener el total del documento " + tcEmpresa + " " + tcNumero + " " + tcLetra + " " + Environment.NewLine + ex.Message + ".");
                _lSw = false;
            }

            // Same rule as purchases: no statement when the total is zero or could not be read.
            if (_lSw && _nTotal != 0)
            {
                _cSql = @"
                        update " + DB.SQLDatabaseReal(_cDataBaseGestion, _TablaCap) + @"
                        set totaldiv = " + DB.SQLString(_nTotalDivisa, 0, ' ', false) + @", totaldoc = " + DB.SQLString(_nTotal, 0, ' ', false) + @"
                        where empresa = " + DB.SQLString(tcEmpresa, 0, ' ', false) + @" and 
                                numero = " + DB.SQLString(tcNumero, 0, ' ', false) + @" and 
                                letra = " + DB.SQLString(tcLetra, 0, ' ', false) + ";" + Environment.NewLine;
            }

            return _cSql;
        }

        private bool DescargarDatosDocumento()
        {
            bool _lSw = true;

            try
            {
                // Looked up by name alone; if _DescargarDatos is overloaded, GetMethod throws
                // AmbiguousMatchException, which is caught.
                MethodInfo mtdLoad = _TipoClass.GetMethod("_DescargarDatos");

                mtdLoad.Invoke(_instanceDoc, new object[] { });
            }
            catch (Exception ex)
            {
                // Errors here are not reported, and callers ignore the false result.
                string msg = ex.Message;
                _lSw = false;
            }

            return _lSw;
        }

        /// <summary>
        /// Fills c_factuven only while it has no rows, so repeated runs do not insert duplicates.
        /// </summary>
        private bool ActualizarFacturasVenta()
        {
            System.Data.DataTable _dtFacturas = new System.Data.DataTable();

            string _cSql = @"
                           SELECT numero FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_factuven");

            // Any existing row returns true with no insert; a failed select falls through to the
            // insert.
            if (DB.SQLExec(_cSql, ref _dtFacturas) && _dtFacturas != null && _dtFacturas.Rows.Count > 0)
            {
                Functions._DisposeDatatable(_dtFacturas);
                return true;
            }

            // One invoice per empresa and factura, summing the delivery note amounts with impreso
            // fixed at 1; e.g. two notes for invoice F1 with totaldoc 100 and 50 give one row with
            // totaldoc 150.
            bool _lResult = DB.SQLExec(
            @"
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_factuven") + @"  
                                (empresa, numero, env_cli, impreso, importe, impdivisa, totaldoc, totaldiv)
                    SELECT max(empresa) as empresa, max(factura) as factura, max(env_cli) as env_cli, 1, 
                          sum(importe) as importe, sum(impdivisa) as impdivisa, sum(totaldoc) as totaldoc, sum(totaldiv) as totaldiv 
                    from " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_albven") + @"
                    where factura != ''
                    group by  empresa, factura");

            if (!_lResult)
            {
                NotificarError("ERROR Se ha producido un error al actualizar tabla 'c_factuven' " + Environment.NewLine + DB.Error_Message + ".");
            }

            Functions._DisposeDatatable(_dtFacturas);

            return _lResult;
        }

        private bool ActualizarFacturasCompra()
        {
            System.Data.DataTable _dtFacturas = new System.Data.DataTable();

            string _cSql = @"
                           SELECT numero FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_factucom");

            if (DB.SQLExec(_cSql, ref _dtFacturas) && _dtFacturas != null && _dtFacturas.Rows.Count > 0)
            {
                Functions._DisposeDatatable(_dtFacturas);
                return true;
            }

            // Groups by proveedor as well, so the same invoice number from two suppliers yields
            // two rows.
            bool _lResult = DB.SQLExec(
            @"
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_factucom") + @"  
                                (empresa, numero, proveedor, impreso, importe, impdivisa, totaldoc, totaldiv)
                    SELECT max(empresa) as empresa, max(factura) as factura, max(proveedor) as proveedor, 1, 
                          sum(importe) as importe, sum(impdivisa) as impdivisa, sum(totaldoc) as totaldoc, sum(totaldiv) as totaldiv 
                    from " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_albcom") + @"
                    where factura != ''
                    group by  empresa, factura, proveedor");

            if (!_lResult)
            {
                NotificarError("ERROR Se ha producido un error al actualizar tabla 'c_factucom' " + Environment.NewLine + DB.Error_Message + ".");
            }

            Functions._DisposeDatatable(_dtFacturas);

            return _lResult;
        }

        private void UpdateAlmacenCompra()
        {
            // Copies the header almacen into purchase delivery note lines whose almacen is empty,
            // matching on empresa, proveedor and numero through an UPDATE with FROM and JOIN.
            bool _lResult = DB.SQLExec(
            @"
                     update " + DB.SQLDatabaseReal(_cDataBaseGestion, "D_ALBCOM") + @" SET ALMACEN = c.ALMACEN
                     FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "D_ALBCOM") + @" d 
                     inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + @" c on c.empresa = d.empresa and c.proveedor = d.proveedor and c.numero = d.numero
                     where d.almacen = ''");

            if (!_lResult)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el campo almacen de la tabla 'c_albcom' " + Environment.NewLine + DB.Error_Message + ".");
            }
        }
    }
}
