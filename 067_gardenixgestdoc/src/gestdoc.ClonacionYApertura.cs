/*
 * Copies document-management links to a new key, either from one sales invoice or ticket to a
 * renumbered one, or from the previous fiscal year into the new one. Both paths build a DataTable
 * whose rows carry origen, destino, iddoc, enlace and valuekeys, and each row is then handed to
 * ClonarDocumento in the other part of this class. AperturaRutaLogs must run first, because it
 * sets the static log path that _SaveLog appends to. EnlacesClaves fills the key-layout and
 * description dictionaries once per instance and must run before AperturaActualizarClaves or any
 * description lookup. Keys are pipe-joined strings such as empresa|letra|numero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace gardenix.gestdoc
{
public partial class gestdoc : brinoria.nortatro.Modulo, brinoria.interficies.IRgpdGestdocOperationProvider
{
    /// <summary>
    /// Path of the log file for the current run. While it is empty or blank, _SaveLog writes
    /// nothing. Because it is static, every instance shares it, and each AperturaRutaLogs call
    /// replaces it.
    /// </summary>
    private static string _cFileLog = String.Empty;
    /// <summary>
    /// Clones the links of one sales invoice or ticket to a new document number in the current
    /// year, and optionally deletes each source document after its clone succeeds. Returns true
    /// when every row clones. It also returns true when the log folder cannot be prepared or no
    /// linked rows exist, because tlOk starts as true. Any other document type returns false with
    /// an explanatory _Error_Message.
    /// </summary>
    public bool _ClonarDocumento(string tcDocumentoOrigen, string tcNewDocumento,
        String tcLetra = "",
        eTipoDocumento teTipoDocumento = eTipoDocumento.Factura,
        bool tlDeleteOldDocumento = false)
    {
        // Cleared first so that a message from an earlier call is not reported for this one.
        base._Error_Message = String.Empty;
        switch (teTipoDocumento)
        {
            case eTipoDocumento.Ticket:
            case eTipoDocumento.Factura:
                bool tlOk = true;
                if (AperturaRutaLogs("ActualizarDocumento"))
                {
                    EnlacesClaves();
                    // Tickets are stored under the C_ALBVEN link table, so its description is
                    // relabelled for the log lines written per row. The dictionary is filled only
                    // once, so the relabel stays on this instance for later calls as well.
                    if (teTipoDocumento == eTipoDocumento.Ticket)
                    {
                        if (_dictDescripcionEnlacesClaves.ContainsKey("C_ALBVEN"))
                        {
                            _dictDescripcionEnlacesClaves["C_ALBVEN"] = "Ticket";
                        }
                    }
                    // Each returned row pairs one linked document with the new key in valuekeys.
                    // Origen and destino are both the current year, so the clone stays inside the
                    // same year.
                    DataTable ldtDocsFactura = ConsultarDocumentoClonar(tcDocumentoOrigen, tcNewDocumento, tcLetra, teTipoDocumento);
                    string lcError = String.Empty;
                    if (ldtDocsFactura != null && ldtDocsFactura.Rows.Count > 0)
                    {
                        String mensaje = "Actualización de la gestión documental ";
                        if (teTipoDocumento == eTipoDocumento.Ticket)
                        {
                            _SaveLog(mensaje + "del ticket " + tcDocumentoOrigen.Trim() + ".", true);
                        }
                        else
                        {
                            _SaveLog(mensaje + "de la factura " + tcDocumentoOrigen.Trim() + ".", true);
                        }
                        // Every matching link row is cloned; the loop stops at the first failure.
                        foreach (DataRow ldrDataRow in ldtDocsFactura.Rows)
                        {
                            // ClonarDocumento writes its own per-row log line. On failure lcError
                            // receives the document's error text, which SaveLogClonar appends to
                            // the summary.
                            tlOk = ClonarDocumento(ldrDataRow, ref lcError, true);
                            if (!tlOk)
                            {
                                break;
                            }
                            // Deletion is reached only after this row has cloned, so a failed row
                            // never removes its source.
                            if (tlDeleteOldDocumento)
                            {
                                Negocio.Interfices.IObjetoGestDoc leDocumento = new Negocio.Clases.Documento(Convert.ToInt32(ldrDataRow["iddoc"]));
                                leDocumento._Delete();
                            }
                        }
                        // Writes a single summary line. On failure it also copies the message into
                        // _Error_Message for the caller.
                        SaveLogClonar(tcDocumentoOrigen, tcNewDocumento, teTipoDocumento, lcError, tlOk);
                    }
                    // Disposed whether or not rows were found.
                    FUNCTIONS._DisposeDatatable(ldtDocsFactura);
                }
                return tlOk;
            default:
                base._Error_Message = "Operación no permitida. Únicamente se puede clonar la gestión documental de documentos de tipo factura de venta o tickets.";
                return false;
        }        
    }
    /// <summary>
    /// Logs the outcome of _ClonarDocumento. Success records the source and new numbers. Failure
    /// records the source number, then tcError on a new line, and the same text becomes the public
    /// error message.
    /// </summary>
    private void SaveLogClonar(string tcDocumentoOrigen, string tcNewDocumento, eTipoDocumento teTipoDocumento, string tcError, bool tlOk)
    {
        if (tlOk)
        {
            if (teTipoDocumento == eTipoDocumento.Ticket)
            {
                _SaveLog("Se ha traspasado la gestión documental del ticket " + tcDocumentoOrigen.Trim() + " al ticket " + tcNewDocumento.Trim() + ".", true);
            }
            else
            {
                _SaveLog("Se ha traspasado la gestión documental de la factura " + tcDocumentoOrigen.Trim() + " a la factura " + tcNewDocumento.Trim() + ".", true);
            }
        }
        else
        {
            String lcMensaje = String.Empty;
            if (teTipoDocumento == eTipoDocumento.Ticket)
            {
                lcMensaje = "Se ha producido un error al traspasar la gestión documental del ticket " + tcDocumentoOrigen.Trim() + "." + Environment.NewLine + tcError;
            }
            else
            {
                lcMensaje = "Se ha producido un error al traspasar la gestión documental de la factura " + tcDocumentoOrigen.Trim() + "." + Environment.NewLine + tcError;
            }
            _SaveLog(lcMensaje, true);
            base._Error_Message = lcMensaje;
        }
    }
    /// <summary>
    /// Builds the list of documents to carry from tcEjerAnt into the new year. APERTURA rows for
    /// this common database and origin year are joined to ENLACES, with C_FACTUCOM and C_FACTUVEN
    /// treated as FACTURACOMPRA and FACTURAVENTA. Grouping gives one row per APERTURA entry, and
    /// MAX collapses the joined values. For ASIENTOS the clave is split in SQL: clave "01|125"
    /// gives company LEFT(clave,2) = "01" and number SUBSTRING from the fourth character = "125",
    /// which fetches the entry's guid. Returns an empty table when the query finds nothing.
    /// </summary>
    private DataTable ConsultarDocumentosApertura(string tcEjerAnt, string tcEjerActual)
    {
        DataTable ldtDocumentos = new DataTable();
        DataTable ldtDocumentosApertura = new DataTable();
        string lcBBDDAdmin = ConexionComunes();            
        if (DB.SQLExec("SELECT a.fechahora, a.origen , a.destino, a.tabla, a.clave, a.clave AS clave_aper "
                + ", MAX(e.db) AS db, MAX(e.libreria) AS libreria, MAX(e.clase) AS enlace" + Environment.NewLine
                + ", MAX(asi.numero) AS num_asi, MAX(asi.empresa) AS empresa_asi, MAX(asi.guid) AS guid_asi"
                + " FROM " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " a " + Environment.NewLine
                + " INNER JOIN " + DB.SQLDatabase("GESTDOC", "ENLACES") + " e ON ( a.tabla = e.tabla OR ( a.tabla = 'C_FACTUCOM' AND e.tabla = 'FACTURACOMPRA') OR ( a.tabla = 'C_FACTUVEN' AND e.tabla = 'FACTURAVENTA') )" + Environment.NewLine
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " asi ON a.tabla ='ASIENTOS' AND asi.empresa = LEFT(a.clave,2) AND LTRIM(STR(asi.numero,10)) = LTRIM(SUBSTRING(a.clave,4,10))" + Environment.NewLine
                + " WHERE a.comunes =" + DB.SQLString(lcBBDDAdmin) + " AND a.origen = " + DB.SQLString(tcEjerAnt) + Environment.NewLine
                + " GROUP BY a.fechahora, a.origen , a.destino, a.tabla, a.clave"
                + " ORDER BY  a.origen, a.fechahora", ref ldtDocumentosApertura) && ldtDocumentosApertura != null && ldtDocumentosApertura.Rows.Count > 0)
        {
            // valuekeys will hold each document's key in the exact form stored in DOC_ENLACE for
            // the previous year, which is what the later join compares against.
            ldtDocumentosApertura.Columns.Add(new DataColumn("valuekeys", System.Type.GetType("System.String")));
            ldtDocumentosApertura.Columns["valuekeys"].DefaultValue = "";
            // Must run before the key rewrite below, because AperturaActualizarClaves reads the
            // layout dictionaries it fills.
            EnlacesClaves();

            // Accounting entries are re-keyed as empresa|guid, since their links are matched by
            // guid rather than by number. clave_aper still keeps the original number key for the
            // log.
            ldtDocumentosApertura.AsEnumerable().Where(row => Convert.ToString(row["tabla"]).TrimEnd() == "ASIENTOS")
                                       .ToList().ForEach(row => AperturaActualizarClavesAsientos(row));

            // These renames must come before the key rewrite, because both the layout dictionary
            // and the ENLACES join in DocumentosConGestionDocumental use the names FACTURACOMPRA
            // and FACTURAVENTA.
            ldtDocumentosApertura.AsEnumerable().Where(row => Convert.ToString(row["tabla"]).TrimEnd() == "C_FACTUCOM")
                                       .ToList().ForEach(row => row["tabla"] = "FACTURACOMPRA");

            ldtDocumentosApertura.AsEnumerable().Where(row => Convert.ToString(row["tabla"]).TrimEnd() == "C_FACTUVEN")
                                       .ToList().ForEach(row => row["tabla"] = "FACTURAVENTA");

            // A row whose table has no layout, or whose clave is two characters or shorter, gets
            // an empty key and so finds no link in the join.
            ldtDocumentosApertura.AsEnumerable().ToList()
                                                .ForEach(row => row["valuekeys"] = AperturaActualizarClaves(row));
                                           

            // Keeps only rows that actually have linked documents in the previous year, adding
            // their iddoc and enlace.
            ldtDocumentos = DocumentosConGestionDocumental(ldtDocumentosApertura,tcEjerAnt);

        }
        return ldtDocumentos;
    }
    /// <summary>
    /// Finds the links of the source document in the current year (wc_any). Invoices are looked up
    /// under FACTURAVENTA and tickets under C_ALBVEN. The new key is selected as a constant
    /// valuekeys column, so each row already carries the target key that ClonarDocumento needs.
    /// </summary>
    private DataTable ConsultarDocumentoClonar(string tcDocumentoOrigen, string tcNewDocumento, string tcLetra, eTipoDocumento teTipoDocumento)
    {
        DataTable ldtDocumentosClonar = new DataTable();
        String lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        string tcValor = String.Empty;
        string tcValorNew = String.Empty;
        String lcTabla = teTipoDocumento == eTipoDocumento.Factura ? "FACTURAVENTA" : "C_ALBVEN";
        ValorClavesDocumentosClonar(tcDocumentoOrigen, tcNewDocumento, tcLetra, teTipoDocumento, ref tcValor, ref tcValorNew);
        DB.SQLExec("SELECT de.iddoc, de.enlace, e.tabla, de.valor AS clave, de.ejercicio, " + Environment.NewLine
                         + DB.SQLString(lcEjercicio) + " AS origen, " + DB.SQLString(lcEjercicio)
                         + " AS destino, " + Environment.NewLine + "de.valor AS clave_aper, " + Environment.NewLine
                         + DB.SQLString(tcValorNew) + " AS valuekeys " + Environment.NewLine
                         + " FROM " + DB.SQLDatabase("GESTDOC", "ENLACES") + " e " + Environment.NewLine
                         + " INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOC_ENLACE") + " de ON de.enlace = e.id AND de.valor = " + DB.SQLString(tcValor) + Environment.NewLine
                         + " WHERE e.tabla = " + DB.SQLString(lcTabla) + Environment.NewLine
                         + " AND de.ejercicio = " + DB.SQLString(lcEjercicio), ref ldtDocumentosClonar);
        return ldtDocumentosClonar;
    }
    /// <summary>
    /// Builds the old and new link keys as empresa|letra|numero. When invoice series are active,
    /// the first two characters of the number are the series and the next eight the number: company
    /// "01" and "AB00000125" give "01|AB|00000125". Such numbers must be at least ten characters
    /// long or Substring throws. Without series the letter part is empty, giving "01||" followed by
    /// the whole number. Tickets use tcLetra as given.
    /// </summary>
    private void ValorClavesDocumentosClonar(string tcDocumentoOrigen, string tcNewDocumento, String tcLetra, eTipoDocumento teTipoDocumento, ref string tcValor, ref string tcValorNew) 
    {
        String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        if (teTipoDocumento == eTipoDocumento.Factura)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
            {
                tcValor = lcEmpresa + "|" + tcDocumentoOrigen.Substring(0, 2) + "|" + tcDocumentoOrigen.Substring(2, 8);
                tcValorNew = lcEmpresa + "|" + tcNewDocumento.Substring(0, 2) + "|" + tcNewDocumento.Substring(2, 8);
            }
            else
            {
                tcValor = lcEmpresa + "|" + "" + "|" + tcDocumentoOrigen;
                tcValorNew = lcEmpresa + "|" + "" + "|" + tcNewDocumento;
            }
        }
        else
        {
            tcValor = lcEmpresa + "|" + tcLetra + "|" + tcDocumentoOrigen;
            tcValorNew = lcEmpresa + "|" + tcLetra + "|" + tcNewDocumento;
        }
    }
    /// <summary>
    /// Appends one line to the current log file in ISO-8859-1, opening and closing the file on each
    /// call. With tlTime the line starts with a dd/MM/yyyy HH:mm:ss timestamp and " : ".
    /// </summary>
    public static void _SaveLog(string tcMsg, bool tlTime = true)
    {
        if (String.IsNullOrWhiteSpace(_cFileLog))
        {
            return;
        }
        StreamWriter w = null;
        using (w = new StreamWriter(File.Open(_cFileLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
        {
            if (tlTime)
            {
                w.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), tcMsg);
            }
            else
            {
                w.WriteLine("{0}", tcMsg);
            }
        }
        
        return;
    } 
    /// <summary>
    /// Points _cFileLog at a new file under the LOGS directory of the server folder. tcTipo appears
    /// in both the folder and file names, and the current time in the file name, so each run writes
    /// its own file. Returns whether the folder exists, creating it when missing. Both callers skip
    /// their cloning when it returns false.
    /// </summary>
    private bool AperturaRutaLogs(String tcTipo = "NuevoEjercicio")
    {
        bool tlOk = true;
        string lcPath = Path.Combine(FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))), @"LOGS\Sage50"+tcTipo+@"\GestionDocumental\");
        _cFileLog = Path.Combine(lcPath, "GestionDocumental"+tcTipo+"_" + DateTime.Now.ToString("yyyyddMM_HHmmss") + ".txt");
        tlOk = Directory.Exists(lcPath);
        if (!tlOk)
        {
            Directory.CreateDirectory(lcPath);
            tlOk = Directory.Exists(lcPath);
        }
        
        return tlOk;
    }
    /// <summary>
    /// Records the companies whose WL_SERFACT option is switched on. Only the keys are used later:
    /// a company found here is treated as using invoice series. A company not listed is treated as
    /// having no series, so it gets an empty letter and a ten-character sales invoice number.
    /// </summary>
    private void EmpresaSeriesFactura()
    {
        DataTable ldtEmpresasSegregacion = new DataTable();
        if (DB.SQLExec("SELECT e.empresa, e.estado " + " FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG")
                        + " f " + " INNER JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " e ON f.codigo = e.tipo_opc "
                        + " WHERE f.variable = " + DB.SQLString("WL_SERFACT") + " AND e.estado  = " + DB.SQLTrue(), ref ldtEmpresasSegregacion)
                        && ldtEmpresasSegregacion != null && ldtEmpresasSegregacion.Rows.Count > 0)
        {
            // ToDictionary throws if the same company appears twice.
            _dictEmpresasSeriesFacturas = ldtEmpresasSegregacion.AsEnumerable().ToDictionary(row => Convert.ToString(row["empresa"]),
                                                                            row => Convert.ToBoolean(row["estado"]));

        }
    }
    /// <summary>
    /// Reads every document link recorded for the given year together with its link table.
    /// DocumentosConGestionDocumental joins this against the apertura keys.
    /// </summary>
    private DataTable Docs_Enlace(string tcEjerAnt)
    {
        DataTable ldtEnlaces = new DataTable();
        DB.SQLExec("SELECT e.libreria, e.clase, e.tabla , e.db,  d.iddoc, d.enlace, d.valor "
            + " FROM " + DB.SQLDatabase("gestdoc", "enlaces") + " e "
            + " INNER JOIN " + DB.SQLDatabase("gestdoc", "doc_enlace") + " d ON e.id = d.enlace"
            + " WHERE d.ejercicio = " + DB.SQLString(tcEjerAnt)
            + " ORDER BY d.iddoc", ref ldtEnlaces);
        return ldtEnlaces;
    }
    /// <summary>
    /// Inner-joins the apertura rows with the year's links on trimmed table name and key (valuekeys
    /// against valor), so rows without a stored link drop out. Grouping on the apertura fields plus
    /// iddoc and enlace removes repeated pairs, leaving one row per document to clone. DataTable
    /// column lookup ignores case, so TABLA and tabla name the same column. IDDOC and ENLACE are
    /// read as int, so those columns must hold integers.
    /// </summary>
    private DataTable DocumentosConGestionDocumental(DataTable tdtDocumentosApertura, string tcEjerAnt)
    {
        DataTable ldtDocumentosConGestionDoc = new DataTable();
        DataTable ldtEnlaces = Docs_Enlace(tcEjerAnt);

        ldtDocumentosConGestionDoc = tdtDocumentosApertura.AsEnumerable().Join(ldtEnlaces.AsEnumerable(),
                    docsApertura => new
                    {
                        tabla = docsApertura.Field<string>("TABLA").Trim(),
                        valor = docsApertura.Field<string>("VALUEKEYS").Trim()
                    },
                    docsEnlace => new { tabla = docsEnlace.Field<string>("TABLA").Trim(), valor = docsEnlace.Field<string>("VALOR").Trim() },
                    (docsApertura, docsEnlace) => new { docsApertura, docsEnlace })
                    .OrderBy(a => a.docsApertura.Field<string>("TABLA")).ThenBy(a => a.docsApertura.Field<string>("VALUEKEYS"))
                    .GroupBy(a => new
                    {
                        tabla = a.docsApertura.Field<string>("TABLA"),
                        clave = a.docsApertura.Field<string>("CLAVE"),
                        clave_aper = a.docsApertura.Field<string>("CLAVE_APER"),
                        valuekeys = a.docsApertura.Field<string>("VALUEKEYS"),
                        origen = a.docsApertura.Field<string>("ORIGEN"),
                        destino = a.docsApertura.Field<string>("DESTINO"),
                        iddoc = a.docsEnlace.Field<int>("IDDOC"),
                        enlace = a.docsEnlace.Field<int>("ENLACE")
                    }, a => a.docsApertura)
                    .Select(gdocumentos => new {
                        gdocumentos.Key.tabla,
                        gdocumentos.Key.clave,
                        gdocumentos.Key.clave_aper,
                        gdocumentos.Key.valuekeys,
                        gdocumentos.Key.origen,
                        gdocumentos.Key.destino,
                        gdocumentos.Key.iddoc,
                        gdocumentos.Key.enlace
                    })
                    .__CopyToDataTable();
        return ldtDocumentosConGestionDoc;
    }
    /// <summary>
    /// Sets both clave and valuekeys to company|guid, with trailing blanks removed from the guid:
    /// company "01" and guid "X1  " give "01|X1".
    /// </summary>
    private void AperturaActualizarClavesAsientos(DataRow tdDataRow)
    {
        tdDataRow["valuekeys"] = tdDataRow["clave"] = Convert.ToString(tdDataRow["empresa_asi"]) + "|"
                                                      + Convert.ToString(tdDataRow["guid_asi"]).TrimEnd();
    }

    /// <summary>
    /// Maps a link table name to the name of its key layout, for example FACTURAVENTA to
    /// EmpresaLetraNumero.
    /// </summary>
    Dictionary<string, string> _dictEnlacesClaves = new Dictionary<string, string>();
    /// <summary>
    /// Maps a link table name to the label used in the per-document log line. A table missing here
    /// is logged by document id instead.
    /// </summary>
    Dictionary<string, string> _dictDescripcionEnlacesClaves = new Dictionary<string, string>();
    /// <summary>
    /// Maps a layout name to its field orders. The first entry is the order written into valuekeys;
    /// the optional second entry is the order of the fields in the apertura clave.
    /// </summary>
    Dictionary<string, List<string>> _dictTiposEnlacesClaves = new Dictionary<string, List<string>>();
    /// <summary>
    /// Companies with invoice series switched on; only the presence of a key is checked.
    /// </summary>
    Dictionary<string, bool> _dictEmpresasSeriesFacturas = new Dictionary<string, bool>();
    /// <summary>
    /// Width of the purchase invoice number. It is read once when the instance is built and used to
    /// right-align FACTURACOMPRA numbers.
    /// </summary>
    int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

    /// <summary>
    /// Rewrites an apertura clave into the layout stored in DOC_ENLACE. Each field of the first
    /// order is looked up by position in the second order, that part of the split clave is taken,
    /// and AperturaRevisarAnchoCampo pads it. Example for a company with no series: "01|125|A"
    /// splits into [01,125,A]. _Empresa comes from position 0, _Letra becomes an empty part, and
    /// _Numero comes from position 1 padded to ten, giving "01||       125". With a single order,
    /// fields keep their places and only their widths change.
    /// </summary>
    private string AperturaActualizarClaves(DataRow tdDataRow)
    {
        string lcClaves = string.Empty;
        string lcTabla = Convert.ToString(tdDataRow["tabla"]).Trim();
        if (_dictEnlacesClaves.ContainsKey(lcTabla))
        {
            string lcTipoEnlace = _dictEnlacesClaves[lcTabla];
            if (_dictTiposEnlacesClaves.ContainsKey(lcTipoEnlace))
            {
                List<string> lcTiposClaves = _dictTiposEnlacesClaves[lcTipoEnlace];
                string lcClave = Convert.ToString(tdDataRow["clave"]).Trim();
                if (lcClave.Length > 2)
                {
                    // The company is taken to be the first two characters of the clave.
                    string empresa = lcClave.Substring(0, 2);
                    int lnTiposClavesCount = lcTiposClaves.Count;
                    if (lnTiposClavesCount > 0)
                    {
                        // A clave with fewer parts than its layout names makes the indexing below
                        // throw.
                        string[] lcArrayClaveDoc = lcClave.Split('|');
                        string[] lcArrayTipoCampos = lcTiposClaves[0].Split('|');
                        string[] lcArrayAux;
                        if (lnTiposClavesCount == 1)
                        {
                            lcArrayAux = lcArrayTipoCampos;
                        }
                        else
                        {
                            lcArrayAux = lcTiposClaves[1].Split('|');
                        }

                        // Companies without invoice series store sales-invoice keys with an empty
                        // letter, matching the "empresa||numero" form built in
                        // ValorClavesDocumentosClonar.
                        bool esSegregacionEmpresa = lcTabla == "FACTURAVENTA"
                                                    && !_dictEmpresasSeriesFacturas.ContainsKey(empresa);
                        foreach (string lcCampoTipo in lcArrayTipoCampos)
                        {
                            int nPosClaveNumeroDoc = 0;
                            foreach (string lcCampoTipo2 in lcArrayAux)
                            {
                                bool esNumeroDoc = lcCampoTipo2 == lcCampoTipo;
                                
                                if (esSegregacionEmpresa && esNumeroDoc && lcCampoTipo2 == "_Letra")
                                {
                                    // Only a separator is added. The next field's own separator
                                    // then leaves the letter part empty.
                                    lcClaves = lcClaves + "|";
                                }
                                else if(esNumeroDoc)
                                {
                                    string lcValue = AperturaRevisarAnchoCampo(lcTabla, lcCampoTipo, lcArrayClaveDoc[nPosClaveNumeroDoc], empresa);
                                    lcClaves = lcClaves + (String.IsNullOrWhiteSpace(lcClaves) ? "" : "|") + lcValue;
                                    // Stops scanning once the field is found; nPosClaveNumeroDoc
                                    // restarts at zero for the next target field.
                                    break;
                                }
                                else
                                {
                                    nPosClaveNumeroDoc++;
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        lcClaves = lcClave;
                    }
                }
            }
        }
        return lcClaves;
    }

    /// <summary>
    /// Normalises field widths so that keys compare equal to the stored ones. _Numero is trimmed
    /// and left-padded with spaces: to ten characters for sales invoices of companies without
    /// series, eight with series, and _nLongFactCompra for purchase invoices. Other tables keep the
    /// value untouched. At width eight, "125" becomes "     125". _Letra is trimmed and
    /// right-padded to two, so "A" becomes "A ". Padding never shortens a longer value.
    /// </summary>
    private string AperturaRevisarAnchoCampo(string tcTabla, string tcCampo, string tcValor, string tcEmpresa)
    {
        string lcValue = tcValor;
        int nLen = 0;
        if (tcCampo == "_Numero")
        {
            switch (tcTabla)
            {
                case "FACTURAVENTA":
                    if (_dictEmpresasSeriesFacturas.ContainsKey(tcEmpresa))
                    {
                        nLen = 8;
                    }
                    else
                    {
                        nLen = 10;
                    }
                    break;
                case "FACTURACOMPRA":
                    nLen = _nLongFactCompra;
                    break;
            }
            if (nLen > 0)
            {
                lcValue = lcValue.Trim().PadLeft(nLen);
            }
        }
        else if (tcCampo == "_Letra")
        {
            lcValue = lcValue.Trim().PadRight(2);
        }
        return lcValue;
    }
    /// <summary>
    /// Called only from EnlacesClaves while its dictionaries are empty; a second call would throw
    /// on the repeated keys.
    /// </summary>
    private void AddDescripcionEnlacesClaves()
    {
        _dictDescripcionEnlacesClaves.Add("C_ALBVEN", "Albarán de venta");
        _dictDescripcionEnlacesClaves.Add("C_PEDIVE", "Pedido de venta");
        _dictDescripcionEnlacesClaves.Add("C_ALBDEP", "Depósito de venta");
        _dictDescripcionEnlacesClaves.Add("C_PRESUV", "Presupuesto de venta");
        _dictDescripcionEnlacesClaves.Add("FACTURAVENTA", "Factura de venta pendiente de contabilizar");
        _dictDescripcionEnlacesClaves.Add("C_ALBCOM", "Albarán de compra");
        _dictDescripcionEnlacesClaves.Add("C_PEDICO", "Pedido de compra");
        _dictDescripcionEnlacesClaves.Add("C_DEPCOM", "Depósito de compra");
        _dictDescripcionEnlacesClaves.Add("C_PRECOM", "Propuesta de compra");
        _dictDescripcionEnlacesClaves.Add("FACTURACOMPRA", "Factura de compra pendiente de contabilizar");
        _dictDescripcionEnlacesClaves.Add("ASIENTOS", "Asiento contable");
        _dictDescripcionEnlacesClaves.Add("REMESA", "Remesa de cobro");
        _dictDescripcionEnlacesClaves.Add("REMESAPA", "Remesa de pago"); 
    }
    /// <summary>
    /// Fills the layout, field-order, description and company-series data on first use. The count
    /// check makes later calls do nothing, which keeps the Add calls below from throwing on
    /// duplicates. Tables that share a layout also share its field orders.
    /// </summary>
    private void EnlacesClaves()
    {
        if (_dictEnlacesClaves.Count == 0)
        {
            AddDescripcionEnlacesClaves();
            EmpresaSeriesFactura();
            String lcKeySerie = "EmpresaLetraNumero";
            String lcKeyNumAlbaranCompra = "EmpresarNumeroProveedor";
            String lcKeyFacturaCompra = "EmpresaFacturaProveedor";
            String lcKeyNumero = "EmpresaNumero";
            String lcKeyGuid = "EmpresaGuid";
            String lcKeyComplex = "EmpresaAlmacenFecha";
            _dictEnlacesClaves.Add("C_ALBVEN", lcKeySerie);
            _dictEnlacesClaves.Add("C_PEDIVE", lcKeySerie);
            _dictEnlacesClaves.Add("C_ALBDEP", lcKeySerie);
            _dictEnlacesClaves.Add("C_PRESUV", lcKeySerie);
            _dictEnlacesClaves.Add("FACTURAVENTA", lcKeySerie);
            _dictEnlacesClaves.Add("C_ALBCOM", lcKeyNumAlbaranCompra);
            _dictEnlacesClaves.Add("C_PEDICO", lcKeyNumero);
            _dictEnlacesClaves.Add("C_DEPCOM", lcKeyNumero);
            _dictEnlacesClaves.Add("C_PRECOM", lcKeyNumero);
            _dictEnlacesClaves.Add("FACTURACOMPRA", lcKeyFacturaCompra);
            _dictEnlacesClaves.Add("C_ALBATR", lcKeyComplex);
            _dictEnlacesClaves.Add("C_ALBARE", lcKeyNumero);
            _dictEnlacesClaves.Add("REMESA", lcKeyNumero);
            _dictEnlacesClaves.Add("REMESAPA", lcKeyNumero);
            _dictEnlacesClaves.Add("ASIENTOS", lcKeyGuid);
            // The second order says the apertura clave holds the number before the letter, so the
            // rewrite moves the letter in front of the number.
            _dictTiposEnlacesClaves.Add(lcKeySerie, new List<string> { "_Empresa|_Letra|_Numero",  "_Empresa|_Numero|_Letra" });
            _dictTiposEnlacesClaves.Add(lcKeyNumero, new List<string> { "_Empresa|_Numero" });
            _dictTiposEnlacesClaves.Add(lcKeyNumAlbaranCompra, new List<string> { "_Empresa|_Numero|Proveedor", "_Empresa|Proveedor|_Numero" });
            _dictTiposEnlacesClaves.Add(lcKeyFacturaCompra, new List<string> { "_Empresa|_Numero|Proveedor", "_Empresa|Proveedor|_Numero" });
            _dictTiposEnlacesClaves.Add(lcKeyGuid, new List<string> { "_Empresa|_Guid" });
            _dictTiposEnlacesClaves.Add(lcKeyComplex, new List<string> { "_Empresa|_Almacen|Fecha" });
        }
    }
}
}
