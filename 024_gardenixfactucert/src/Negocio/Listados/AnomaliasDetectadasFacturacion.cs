/*
 * Builds a report of billing-registry anomalies for the current company and terminal, and lets the
 * user open the related invoice or its certification data. _DataTable joins the ESTVERICER
 * register with the EVENTOS table, then fills computed columns row by row in memory: document
 * type, series split from number, decoded anomaly text and a cancellation flag. _Navigate reads
 * those same computed columns (tipodoc, serie, numero, EsAnulada, id_fc) to pick a loader, so any
 * change to how rows are built must be matched there. The other overrides give the base listing
 * class its report file, column order, captions and widths.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Visual.UserControls;

namespace gardenix.factucert.Negocio.Listados
{
    public class AnomaliasDetectadasFacturacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Read once per instance, when the object is built, from the global variable store.
        /// </summary>
        bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        public AnomaliasDetectadasFacturacion() : base()
        {
        }


        /// <summary>
        /// The keys "documento" and "certificacion" must match the cases in _Navigate's switch. The
        /// getter builds a new dictionary on every call, so a value assigned through the setter
        /// goes to the base property and does not change what this getter returns.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string> { { "documento", "Ver documento" }, { "certificacion", "Ver datos certificación" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Handles a report button for the selected row. A null row does nothing, and any key other
        /// than the two known ones falls through to the default case.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }
            // The row's numero and serie are already split by _DataTable, except for numbers
            // ending in "T", which keep the letra column as their series.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string codigo = Convert.ToString(trRow["numero"]);
            string serie = Convert.ToString(trRow["serie"]);
            string tipodoc = Convert.ToString(trRow["tipodoc"]).Trim();
            switch (tcKeyNavigate)
            {
                case "documento":
                    // "Factura" is seven characters long, so the length test plus StartsWith
                    // rejects tickets and the empty type that getTipoDocumento returns for unknown
                    // codes.
                    if (tipodoc.Length < 7 || tipodoc.StartsWith("Factura") == false)
                    {
                        FUNCTIONS._MessageBox("Este registro no pertenece a una factura.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (String.IsNullOrWhiteSpace(empresa) == false && String.IsNullOrWhiteSpace(codigo) == false)
                    {
                        // Cancelled invoices are opened by id_fc in their own form. Every other
                        // invoice type first has to pass the EsAnulada check.
                        if (Convert.ToString(trRow["tipodoc"]) != "Factura anulada")
                        {
                            //PARA ANULADAS NO ACTIVAR LA OPCION DE NAVEGAR.
                            if (Convert.ToBoolean(trRow["EsAnulada"]))
                            {
                                FUNCTIONS._MessageBox("Imposible visualizar una factura que ha sido anulada.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            // Numbers ending in "T" are loaded as point-of-sale documents, with
                            // number and series passed separately.
                            if (codigo.Trim().EndsWith("T"))
                            {
                                using (obveVanTPV _oTpv = new obveVanTPV())
                                {
                                    if ( _oTpv._Load(empresa, codigo, serie, "GESTION"))
                                    {
                                        _Navegar(Pantalla.Factuven, new List<string> { empresa, codigo, serie });
                                        return;
                                    }
                                    FUNCTIONS._MessageBox("Este registro no pertenece a una factura.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }
                                return;
                            }
                            obveVanFRA _objFactura = new obveVanFRA();
                            // Joining serie and codigo rebuilds the number that _DataTable split.
                            // For example, "AB00123" became serie "AB" and numero "00123", and is
                            // joined back to "AB00123" here.
                            if (_objFactura._Load(empresa, serie + codigo))
                            {
                                _Navegar(Pantalla.Factuven, new List<string> { empresa, codigo, serie });
                                return;
                            }
                            FUNCTIONS._MessageBox("Este registro no pertenece a una factura.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        else if (Convert.ToString(trRow["tipodoc"]) == "Factura anulada")
                        {
                            // Only this branch uses id_fc. The loaders in the other branches use
                            // company, series and number instead.
                            frmDocVentaFraAnulada _objFacturaAnulada = new frmDocVentaFraAnulada(Convert.ToString(trRow["id_fc"]));
                            _objFacturaAnulada._Show();
                        }
                    }
                    break;
                case "certificacion":
                    // Follows the same routing as "documento": point-of-sale loader for "T"
                    // numbers, invoice loader for the rest, and the cancellation loader for rows
                    // of type "Factura anulada". The control opens on the certification tab.
                    if (String.IsNullOrWhiteSpace(empresa) == false && String.IsNullOrWhiteSpace(codigo) == false)
                    {
                        using (btOpcionesFacturaTicket ctrOpciones = new btOpcionesFacturaTicket())
                        {
                            // Set before _Documento and _ShowDatosCertificacion, so the control
                            // opens directly on the certification page.
                            ctrOpciones._PageInicial = "tabPageRegistroCertificacion";
                            if (Convert.ToString(trRow["tipodoc"]) != "Factura anulada")
                            {
                                //PARA ANULADAS NO ACTIVAR LA OPCION DE NAVEGAR.
                                if (Convert.ToBoolean(trRow["EsAnulada"]))
                                {
                                    FUNCTIONS._MessageBox("Imposible visualizar los datos de certificación de una factura que ha sido anulada.", "Ver datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    return;
                                }
                                if (codigo.Trim().EndsWith("T"))
                                {
                                    using (obveVanTPV _oTpv = new obveVanTPV())
                                    {
                                        if ( _oTpv._Load(empresa, codigo, serie, "GESTION"))
                                        {
                                            ctrOpciones._Documento = _oTpv;
                                            ctrOpciones._ShowDatosCertificacion();
                                            return;
                                        }
                                        FUNCTIONS._MessageBox("Este registro no pertenece a una factura.", "Ver datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }
                                    return;
                                }
                                obveVanFRA _objFactura = new obveVanFRA();

                                if (_objFactura._Load(empresa, serie + codigo))
                                {
                                    ctrOpciones._Documento = _objFactura;
                                    ctrOpciones._ShowDatosCertificacion();
                                    return;
                                }
                                FUNCTIONS._MessageBox("Este registro no pertenece a una factura.", "Ver datos certificación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            else
                            {

                                // This branch uses EW_GLOBAL._Empresa._Codigo, not the wc_empresa
                                // variable read above, and shows data only when the load succeeds.
                                using (obveVanFraAnulada _objFacturaAnulada = new obveVanFraAnulada())
                                {
                                    if (_objFacturaAnulada._Load(EW_GLOBAL._Empresa._Codigo, serie + codigo))
                                    {
                                        ctrOpciones._Documento = _objFacturaAnulada;
                                        ctrOpciones._ShowDatosCertificacion();
                                    }
                                }
                            }
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "anomaliasdetectadasfacturacion.report";
            }
        }

        /// <summary>
        /// Besides returning the column order, the getter also sets _dicDefEntidades. That entry
        /// links the "cliente" column to CODIGO in the GESTION CLIENTES table, without a company
        /// filter.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _Return = new List<string>();
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>
                                                            {
                                                                {
                                                                    "cliente", new DefEntidad
                                                                                        {
                                                                                            _DB = "GESTION",
                                                                                            _Tabla = "CLIENTES",
                                                                                            _Campo = "CODIGO",
                                                                                            _Relacion = "",
                                                                                            _Empresa = false
                                                                                        }
                                                                }
                                                            };

                // These names must match the aliases in _DataTable's SELECT. The order here is the
                // order of the report columns.
                List<string> _Cols = new List<string>()
                        {
                        "anomalia",
                        "serie",
                        "numero",
                        "tipodoc",
                        "fecha",
                        "hora",
                        "terminal",
                        "cliente",
                        "nombre",
                        "divisa",
                        "importe",
                        "divisa_importe"
                    };
                _Return.AddRange(_Cols);
                return _Return;
            }
        }

        /// <summary>
        /// Only the five columns whose names are not self-explanatory get captions here.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> _Return = new Dictionary<string, string>
            {
                { "anomalia", "Anomalía detectada" },
                { "tipodoc", "Tipo documento" },
                { "fecha", "Fecha expedición" },
                { "hora", "Hora" },
                { "terminal", "Terminal" }
            };
            base._SetColumnCaptions(_Return);
        }

        /// <summary>
        /// Widths are given only for the wide text columns: the anomaly description and the
        /// document type, plus the terminal.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> _Return = new Dictionary<string, int>();

            _Return.Add("anomalia", 100);
            _Return.Add("tipodoc", 60);
            _Return.Add("terminal", 30);

            base._SetColumnWidth(_Return);
        }

        /// <summary>
        /// Builds the listing in two steps. First, one SQL query filtered by company GUID, event
        /// type "04", the current terminal and the base date filter on the event's created column.
        /// Second, a pass over every returned row that fills the placeholder columns.
        /// </summary>
        public override DataTable _DataTable()
        {
            string lcSql = string.Empty;
            DataTable _TableReturn = new DataTable();

            // Only a starting value. Each row with a non-empty detalle replaces it with a freshly
            // deserialized object.
            DeteccionAnomaliasRegFacturacion _oContenidoEventos = new DeteccionAnomaliasRegFacturacion();
            List<DB.QueryParams> _params = new List<DB.QueryParams>
            {
                new DB.QueryParams("@guid_emp",EW_GLOBAL._Empresa._Guid_Id.TrimEnd(), SqlDbType.NVarChar),
                new DB.QueryParams("@tipoevento", "04", SqlDbType.NVarChar),
                new DB.QueryParams("@terminal", Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")), SqlDbType.NVarChar)
            };
            // SPACE(50) reserves anomalia and tipodoc as text columns, and cast(0 as bit) sets
            // EsAnulada to false by default. The loop below overwrites them. The LEFT JOIN on
            // MONEDA keeps rows whose currency has no match.
            lcSql += " SELECT a.detalle, b.letra as serie, b.numero, b.tiporeg, CAST(b.FECHAREG AS date) as fecha, CONVERT(VARCHAR, b.FECHAREG, 108) as hora, b.terminal, b.empresa, b.ejercicio, " + Environment.NewLine +
                    " b.codigo_cli as cliente, b.nombre_cli AS nombre, b.totaldoc AS importe, b.totaldiv AS divisa_importe, SPACE(50) AS anomalia, SPACE(50) AS tipodoc, b.id_fc, cast(0 as bit) as EsAnulada, " + Environment.NewLine +
                    Divisa._ObtenerSqlDivisa("m", "divisa") + Environment.NewLine +
                    " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " b " + Environment.NewLine +
                    " INNER JOIN " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " a ON b.guid_id = a.guid_reg " + Environment.NewLine +
                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m  ON b.divisa = m.codigo " + Environment.NewLine +
                    " WHERE b.guid_emp = @guid_emp " + Environment.NewLine +
                    " AND a.tipoevento = @tipoevento " + Environment.NewLine +
                    " AND a.terminal = @terminal " + Environment.NewLine +
                    base._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "created");

            DB.SQLExecParams(lcSql, ref _TableReturn, _params);

            foreach (DataRow _row in _TableReturn.Rows)
            {
                // Turns the numeric register type into the text that _Navigate tests, for example
                // 2 becomes "Factura anulada".
                _row["tipodoc"] = getTipoDocumento(Convert.ToInt32(_row["tiporeg"]));
                // Any other number stores its two-character series in its first two characters.
                // "AB00123" gives serie "AB" and numero "00123", and the letra value read as serie
                // is overwritten.
                if ((Convert.ToString(_row["numero"]).Trim()).EndsWith("T") == false)
                {
                    _row["serie"] = (Convert.ToString(_row["numero"])).Substring(0, 2);
                    _row["numero"] = (Convert.ToString(_row["numero"])).Substring(2);
                }

                // Rows with an empty detalle keep their blank anomalia placeholder.
                if (String.IsNullOrWhiteSpace(Convert.ToString(_row["detalle"])) == false)
                {
                    try
                    {
                        // detalle holds JSON. The shown text is the anomaly code, a space and its
                        // description, for example the code followed by the text that
                        // _ObtenerDescripcionAnomaliaEventoNoVerifactu returns.
                        _oContenidoEventos = JsonConvert.DeserializeObject<DeteccionAnomaliasRegFacturacion>(Convert.ToString(_row["detalle"]).Trim());
                        _row["anomalia"] = _oContenidoEventos.TipoAnomalia + " " + FunctionsFactuCert._ObtenerDescripcionAnomaliaEventoNoVerifactu(_oContenidoEventos.TipoAnomalia);
                    }
                    catch (Exception)
                    {
                        // Any exception, whether from parsing or from looking up the description,
                        // is caught. The row then shows this fixed text instead of stopping the
                        // whole listing.
                        _row["anomalia"] = "Anomalía no detectada";
                    }
                }

                // Only type 0 ("Factura") and type 4 ("Ticket") are checked against ANFACTUVEN in
                // FACTUCERT. The lookup uses the row's company and fiscal year, with serie and
                // numero joined into one FACTURA value.
                if (_row["tiporeg"].ToString() == "0" || _row["tiporeg"].ToString() == "4")
                {
                    Dictionary<string, object> _DictioDiscFactAct = DB.SQLREGValor("ANFACTUVEN", "EMPRESA = " + DB.SQLString(_row["empresa"])
                                                                + " AND EJERCICIO = " + DB.SQLString(_row["ejercicio"])
                                                                + " AND FACTURA " , _row["serie"].ToString() + _row["numero"].ToString(), "FACTUCERT");
                    // A result with a non-empty factura field marks the row as cancelled.
                    // _Navigate then refuses to open it or its certification data.
                    if(_DictioDiscFactAct.Count > 0)
                    {
                        if(_DictioDiscFactAct["factura"].ToString()!= "")
                            _row["EsAnulada"] = true;
                    }
                }
            }

            return _TableReturn;
        }

        /// <summary>
        /// When the report is reached by direct navigation, the currency settings are forced to all
        /// currencies, so no specific-currency filter applies. Validation always passes.
        /// </summary>
        public override bool _Valid()
        {
            if (this._NavegacionDirecta)
            {
                this._DivisaConfig._DivisaTodas = true;
                this._DivisaConfig._DivisaEspecifica = false;
                this._DivisaConfig._DivisaCodigo = "";
            }
            return true;
        }

        /// <summary>
        /// Maps register types 0–7 to the labels that _Navigate compares by prefix and by exact
        /// text. Any other value gives an empty string.
        /// </summary>
        private string getTipoDocumento(int lnValor)
        {
            switch (lnValor)
            {
                case 0:
                    return "Factura";
                case 1:
                    return "Factura modificada";
                case 2:
                    return "Factura anulada";
                case 3:
                    return "Factura anulada modificada";
                case 4:
                    return "Ticket";
                case 5:
                    return "Ticket modificado";
                case 6:
                    return "Ticket anulado";
                case 7:
                    return "Ticket anulado modificado";
                default:
                    return "";
            }
        }


    }

}
