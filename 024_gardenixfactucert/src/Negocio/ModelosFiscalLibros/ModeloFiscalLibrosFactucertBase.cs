/*
 * Builds and runs the data queries behind the 140/240 fiscal book models. At construction it
 * registers SQL field and join fragments for each InformacionModelos section, sets the export
 * path, the status service key and the environment. Each public DataTable property fills its
 * cached table on first read. Query text is built here and run either through an
 * IModeloFiscalLibrosFactucertBaseDA resolved lazily from the dependency injector or directly
 * through DB. Exercise filters come from ConsultaEjercicios, and a per-company lock column in
 * CFG_ADDON, named "generar" plus the model code, controls who may generate:
 * _BloquearPermitirGenerarLibros checks a cutoff date, then the lock, then the trial licence, and
 * _DesbloquearModelo releases only a lock this instance took.
 */
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.@global;
using System;
using System.Linq;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using System.Data;
using System.Collections.Generic;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using brinoria.functions;
using gardenix.factucert.Negocio.ModelosFiscalLibros._240;

namespace gardenix.factucert.Negocio.ModelosFiscalLibros
{
    /// <summary>
    /// Clase base para los modelos fiscales 140 y 240.
    /// </summary>
    public class ModeloFiscalLibrosFactucertBase : ModeloFiscalLibrosBase
    {
        /// <summary>
        /// Cached query results. Every field except _dtDatosHistorialImportesEnMetalico backs a
        /// public getter that fills it on first read. The Consultar/Consulta methods assign a new
        /// empty DataTable before they query, so after a failed query the field is no longer null
        /// and the getter returns that table without retrying.
        /// </summary>
        private DataTable _dtDatosfactucer;
        private DataTable _dtDatosBajafactucer;
        private DataTable _dtDatosRetencionesSoportadas;
        private DataTable _dtDatosReferenciasCatastrales;
        private DataTable _dtDatosReferenciasCatastralesTrimestre;
        private DataTable _dtBajasBienesInversion;
        /// <summary>
        /// Not filled by any query here: _ConsultaDatosHistorialMetalico only resets it to an empty
        /// table and returns SQL text, and _DescargarDatos disposes it.
        /// </summary>
        private DataTable _dtDatosHistorialImportesEnMetalico;
        private DataTable _dtDatosHistorialArrendamientosLocalNegocio;
        private DataTable _dtDatosBajasArrendamientosLocalNegocio;
        private DataTable _dtDatosHistorialOperacionesSeguros;
        private DataTable _dtDatosBajasOperacionesSeguros;
        private DataTable _dtDatosAutorizaciones;

        /// <summary>
        /// Creates the XML generator once, bound to this model instance; later calls reuse the
        /// existing generator.
        /// </summary>
        protected override void _InstanciarGeneradorXML()
        {
            if (_generadorXml == null)
            {
                _generadorXml = new gardenix.fendezo.Negocio.ModelosFiscalLibros.GenerarXMLFendezo(this);
            }
        }

        /// <summary>
        /// Backing field for the data access object; it stays null until the property below first
        /// resolves it.
        /// </summary>
        private IModeloFiscalLibrosFactucertBaseDA omodeloFiscalLibrosFactucertBaseDA;

        /// <summary>
        /// Resolves the data access implementation from the global dependency injector on first use
        /// and keeps it, so every query method in this class shares one instance. Every query that
        /// goes through the data access layer, including ConsultarEpigrafe, depends on this
        /// resolution succeeding.
        /// </summary>
        private IModeloFiscalLibrosFactucertBaseDA _modeloFiscalLibrosFactucertBaseDA
        {
            get
            {
                if (omodeloFiscalLibrosFactucertBaseDA == null)
                {
                    omodeloFiscalLibrosFactucertBaseDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IModeloFiscalLibrosFactucertBaseDA>();
                }
                return omodeloFiscalLibrosFactucertBaseDA;
            }
        }

        /// <summary>
        /// True only when this instance holds its own lock. When _BloquearModelo takes the lock it
        /// stores 'user#timestamp' in _cUsuarioBloqueo, but when another user holds it only that
        /// user's bare code is stored, so the '#' tells the two cases apart. After a refusal the
        /// value is just the other user's code, and this property is false.
        /// </summary>
        private bool _lBloqueadoUsuarioActual
        {
            get
            {
                return !string.IsNullOrWhiteSpace(_cUsuarioBloqueo) && _cUsuarioBloqueo.Contains("#");
            }
        }

        /// <summary>
        /// Name of the CFG_ADDON column that stores the lock for this model: generar140 for _Modelo
        /// "140" and generar240 for "240". Every lock read and write uses this name, so the two
        /// models lock independently within a company.
        /// </summary>
        private string _cCampoBloqueoBloqueo
        {
            get
            {
                return "generar" + _Modelo;
            }
        }

        /// <summary>
        /// Invoice and ticket rows for the model, loaded on first read by ConsultarDatosFactucert.
        /// The query depends on the _ConfiguracionFiltros dates and on _Modelo, so changing the
        /// filters later does not refresh it while the field is non-null.
        /// </summary>
        public DataTable _DatosFactucert
        {
            get
            {
                if (_dtDatosfactucer == null)
                    ConsultarDatosFactucert();

                return _dtDatosfactucer;
            }
        }

        /// <summary>
        /// Cancelled invoices and tickets, loaded on first read by ConsultarDatosBajaFactucert. The
        /// same caching rule as _DatosFactucert applies.
        /// </summary>
        public DataTable _DatosBajaFactucert
        {
            get
            {
                if (_dtDatosBajafactucer == null)
                    ConsultarDatosBajaFactucert();

                return _dtDatosBajafactucer;
            }
        }

        /// <summary>
        /// 'BIE' history entries that have no closing entry, loaded once by
        /// ConsultaBajasBienesInversion.
        /// </summary>
        public DataTable _DatosBajasBienesInversion
        {
            get
            {
                if (_dtBajasBienesInversion == null)
                    ConsultaBajasBienesInversion();

                return _dtBajasBienesInversion;
            }
        }

        /// <summary>
        /// 'ALN' history entries with no matching mod347i record, loaded once by
        /// ConsultaBajasArrendamientosLocalNegocio.
        /// </summary>
        public DataTable _DatosBajasArrendamientosLocalNegocio
        {
            get
            {
                if (_dtDatosBajasArrendamientosLocalNegocio == null)
                    ConsultaBajasArrendamientosLocalNegocio();

                return _dtDatosBajasArrendamientosLocalNegocio;
            }
        }

        /// <summary>
        /// 'SEG' history entries whose operation total is missing or below the threshold in
        /// ConsultaBajasOperacionesSeguros, loaded once.
        /// </summary>
        public DataTable _DatosBajasOperacionesSeguros
        {
            get
            {
                if (_dtDatosBajasOperacionesSeguros == null)
                    ConsultaBajasOperacionesSeguros();

                return _dtDatosBajasOperacionesSeguros;
            }
        }

        /// <summary>
        /// Withholding rows from retsopor within the filter dates, loaded once.
        /// </summary>
        public DataTable _DatosRetencionesSoportadas
        {
            get
            {
                if (_dtDatosRetencionesSoportadas == null)
                    ConsultarDatosRetencionesSoportadas();

                return _dtDatosRetencionesSoportadas;
            }
        }

        /// <summary>
        /// ivareper rows linked to mod347i 'R' records and their modrefec reference, loaded once.
        /// </summary>
        public DataTable _DatosReferenciasCatastrales
        {
            get
            {
                if (_dtDatosReferenciasCatastrales == null)
                    ConsultarDatosReferenciasCatastrales();

                return _dtDatosReferenciasCatastrales;
            }
        }

        /// <summary>
        /// mod347i rows with importe spread across the trimestre1..trimestre4 columns.
        /// ConsultarReferenciasCatastralesTrimestre fills those columns row by row after the query
        /// returns.
        /// </summary>
        public DataTable _DatosReferenciasCatastralesTrimestre
        {
            get
            {
                if (_dtDatosReferenciasCatastralesTrimestre == null)
                    ConsultarReferenciasCatastralesTrimestre();

                return _dtDatosReferenciasCatastralesTrimestre;
            }
        }

        /// <summary>
        /// Latest 'ALN' history line for each account and reference in the current _cAny.
        /// </summary>
        public DataTable _DatosEstadosArrendamientosLocalNegocio
        {
            get
            {
                if (_dtDatosHistorialArrendamientosLocalNegocio == null)
                    ConsultarDatosHistorialArrendamientosLocalNegocio();

                return _dtDatosHistorialArrendamientosLocalNegocio;
            }
        }
        /// <summary>
        /// Latest 'SEG' history line for each account and claveop in the current _cAny.
        /// </summary>
        public DataTable _DatosEstadosOperacionesSeguros
        {
            get
            {
                if (_dtDatosHistorialOperacionesSeguros == null)
                    ConsultarDatosHistorialOperacionesSeguros();

                return _dtDatosHistorialOperacionesSeguros;
            }
        }

        /// <summary>
        /// Authorization codes and their predet flag for the company in wc_empresa.
        /// </summary>
        public DataTable _DatosAutorizaciones
        {
            get
            {
                if (_dtDatosAutorizaciones == null)
                    ConsultarDatosAutorizaciones();

                return _dtDatosAutorizaciones;
            }
        }

        /// <summary>
        /// All three constructors run InicializarModelo after the base constructor. The SQL
        /// fragments therefore embed _Modelo, _cAny and the exercise list as they are at that
        /// moment, and these strings are not rebuilt when those values change unless the
        /// _CamposTablas methods run again.
        /// </summary>
        public ModeloFiscalLibrosFactucertBase()
        {
            InicializarModelo();
        }

        public ModeloFiscalLibrosFactucertBase(bool tlAnual)
            : base(tlAnual)
        {
            InicializarModelo();
        }

        /// <summary>
        /// Same initialisation, run after the base has received the given filter configuration.
        /// </summary>
        public ModeloFiscalLibrosFactucertBase(ConfiguracionFiltros toConfiguracion)
            : base(toConfiguracion)
        {
            InicializarModelo();
        }

        /// <summary>
        /// Opens FormModeloLibros on this model without waiting for it; the form is not disposed
        /// here.
        /// </summary>
        public bool _Show()
        {
            FormModeloLibros loForm = new FormModeloLibros(this);
            loForm._Show();
            return true;
        }

        /// <summary>
        /// Shows the form modally and disposes it when the dialog closes.
        /// </summary>
        public bool _ShowDialog()
        {
            bool liRtn = false;
            using (FormModeloLibros loForm = new FormModeloLibros(this))
                loForm._ShowDialog();

            return liRtn;
        }

        /// <summary>
        /// Stores the fragment set for a section, replacing any earlier one, so each
        /// InformacionModelos key holds exactly one DatosAddCamposBase. Calling a _CamposTablas
        /// method twice therefore overwrites its fields and joins rather than duplicating them.
        /// </summary>
        protected internal void _PersonalizacionDatosRefresh(InformacionModelos toInformacionModelos, DatosAddCamposBase toDatos)
        {
            if (!_PersonalizacionDatos.ContainsKey(toInformacionModelos))
            {
                this._PersonalizacionDatos.Add(toInformacionModelos, toDatos);
                return;
            }

            this._PersonalizacionDatos[toInformacionModelos] = toDatos;
        }

        /// <summary>
        /// Registers the extra fields and joins for the IVASoportado section. The fragments read
        /// from the aliases iva and asi, which the query they are merged into must define. Every
        /// field is wrapped in max() so that it can sit beside a GROUP BY.
        /// </summary>
        protected internal void _CamposTablasIVASoportado()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                // Campos para la comprobación del siistatus

                string msqlhist = ConsultaEjercicios("hist");
                // Exercise filters for the two joined tables, each of the form '(alias.ejercicio =
                // other OR alias.ejercicio = current)'; see ConsultaEjercicios.
                string msqlestiva = ConsultaEjercicios("estiva");

                // siitesig is chosen in this order: 2 when a history row exists and the state is
                // 0; otherwise 1 when the state is 0 or 3; 2 when it is 1 or 2; and 0 for anything
                // else. For example, no history and state 3 gives 1. History present with state 0
                // gives 2, although state 0 alone would give 1.
                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(coalesce(estiva.modestado,0))=0",
                                        "2",
                                        DB.SQLIif("max(coalesce(estiva.modestado,0))=0 or max(coalesce(estiva.modestado,0))=3",
                                                    "1",
                                                    DB.SQLIif("max(coalesce(estiva.modestado,0))=1 or max(coalesce(estiva.modestado,0))=2",
                                                                "2",
                                                                "0"))) + " as siitesig");

                // siihist is 1 when at least one grouped row found a matching history line,
                // because the max over the per-row 1/0 flags becomes 1 as soon as one row matched.
                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0") + ") AS siihist");

                // When the first siitesig branch holds (history present and state 0), incidencia
                // carries the fixed refacturada warning. Otherwise it carries the latest history
                // motivo, which becomes 254 spaces when there is none.
                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(coalesce(estiva.modestado,0))=0",
                                                "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'",
                                            "max(coalesce(hisiva.motivo, SPACE(254)))") + " as incidencia");

                loDatos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                loDatos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modestado,0)) as _siiestado");
                loDatos._Campos.Add("max(coalesce(estiva.modtipenv,0)) as _siitipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modautoriz,'')) as _siiautoriz");
                loDatos._Campos.Add("max(coalesce(estiva.modiae,'')) as _epigrafe");

                // Two-step lookup of the latest history line. The inner query takes max(linea) per
                // exercise, model, company, invoice, account and exento flag, and the outer LEFT
                // JOIN fetches that row from HISIVASOP. Only non-exempt lines (exento = 0) are
                // considered. Invoices without history keep NULLs, which the coalesce calls above
                // turn into defaults.
                loDatos._TablaJoins.Add("LEFT JOIN (SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, hist.exento, max(hist.linea) as linea" +
                                        $"\r\n                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hist \r\n                WHERE {msqlhist} and hist.modelo = '{_Modelo}' and hist.exento = 0 \r\n                GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta, hist.exento) as hisivamax" +
                                        $"\r\n                ON iva.empresa = hisivamax.empresa and iva.numfra = hisivamax.factura and iva.cuenta = hisivamax.cuenta" +
                                        $"\r\n                LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hisiva \r\n                ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.modelo = hisivamax.modelo and hisiva.empresa = hisivamax.empresa and \r\n                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.exento = 0");

                // State row for this entry, matched by company and iva.guid_id within the filtered
                // exercises and this model, non-exempt only.
                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTIVASOP")} estiva " +
                                        $"\r\n                ON " + msqlestiva + $" and estiva.modelo = '{_Modelo}' and iva.empresa = estiva.empresa and iva.guid_id = estiva.id and estiva.exento = 0 " +
                                        $"\r\n                ");

                // Adds the insurance-operation columns. 'asi' is the alias of the accounting entry
                // in the soportado query, and the helper compares its operacion with 14 and 5.
                _CamposTablasOperacionesSeguros(loDatos, "asi");
                // Soportado gets constant zero suplido columns, so its column set matches the
                // repercutido and exento sections.
                _CamposTablasSuplidos(InformacionModelos.IVASoportado, loDatos);


                // Registers the completed set under IVASoportado, replacing any previous set.
                _PersonalizacionDatosRefresh(InformacionModelos.IVASoportado, loDatos);
            }
        }

        /// <summary>
        /// Registers the fragments for the EOS section, where the outer query uses the alias eos.
        /// Unlike the IVA sections, it does not search history for the highest line. It reads the
        /// state row (esteos), then the line row (lineos), then the history row that the state row
        /// points to through guid_hist.
        /// </summary>
        protected internal void _CamposTablasEOS()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                // Campos para la comprobación del siistatus

                string msqlhist = ConsultaEjercicios("hist");
                string msqleos = ConsultaEjercicios("esteos");

                // siihist is 1 when any grouped row has a history row reached through
                // esteos.guid_hist.
                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hiseos.empresa, '') != ''", "1", "0") + ") AS siihist");

                loDatos._Campos.Add("max(coalesce(hiseos.motivo,SPACE(254))) as incidencia");
                loDatos._Campos.Add("max(coalesce(hiseos.modestado,0)) as siihistestado");
                loDatos._Campos.Add("max(coalesce(hiseos.modtipenv,0)) as siihisttipenv");
                loDatos._Campos.Add("max(coalesce(esteos.modestado,0)) as _siiestado");
                loDatos._Campos.Add("max(coalesce(esteos.modtipenv,0)) as _siitipenv");
                loDatos._Campos.Add("max(coalesce(esteos.modautoriz,'')) as _siiautoriz");
                loDatos._Campos.Add("max(coalesce(esteos.modiae,'')) as _epigrafe");
                // lineaeos is 0 when no lineos row matches the entry's guid_id.
                loDatos._Campos.Add("max(coalesce(lineos.linea, 0)) as lineaeos");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTEOS")} esteos " +
                                        $"\r\n                    ON " + msqleos + $" and esteos.modelo = '{_Modelo}' and eos.empresa = esteos.empresa and eos.guid_id = esteos.id");

                // lineos is joined with the same exercise filter and guid_id as esteos, so an
                // entry can have a line row without a state row.
                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "LINEOS")} lineos " +
                                        $"\r\n                    ON " + msqleos + $" and lineos.modelo = '{_Modelo}' and eos.empresa = lineos.empresa and eos.guid_id = lineos.id");

                // This join text refers to esteos columns, so it has to follow the esteos join in
                // the list.
                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISEOS")} hiseos" +
                                        $"\r\n                    ON hiseos.ejercicio = esteos.ejercicio and esteos.modelo = hiseos.modelo and esteos.empresa = hiseos.empresa and esteos.guid_hist = hiseos.guid_id");

                _PersonalizacionDatosRefresh(InformacionModelos.EOS, loDatos);
            }
        }


        protected internal void _CamposTablasBajasEOS()
        {
            string lcEjerciciosHist = ConsultaEjercicios("hist");
            string lcEjerciciosL = ConsultaEjercicios("l");

            using (var loDatos = new DatosAddCamposBase())
            {
                // For each model, exercise, company, invoice, posting date, epigrafe, account and
                // eoslin, ih holds the history row with the highest linea. History rows whose
                // modestado is 3 are skipped.
                loDatos._TablaJoins.Add($"(@SEL hisiva.* from (SELECT hist.modelo, hist.empresa, hist.factura, hist.fechasi, hist.modiae, hist.cuenta, hist.eoslin, max(hist.linea) as linea\u00A0" +
                                        $"\r\n                                            FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISEOS")} hist " +
                                        $"\r\n                                            WHERE hist.modelo = '{_Modelo}' and {lcEjerciciosHist} and hist.modestado != 3\u00A0" +
                                        $"\r\n                                            GROUP BY hist.modelo, hist.ejercicio, hist.empresa, hist.factura,  hist.fechasi, hist.modiae, hist.cuenta, hist.eoslin) as hisivamax\u00A0\u00A0" +
                                        $"\r\n                                            INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISEOS")} hisiva \u00A0\u00A0\u00A0" +
                                        $"\r\n                                            ON hisiva.modelo = hisivamax.modelo and hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and \u00A0" +
                                        $"\r\n                                            hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.eoslin = hisivamax.eoslin and hisiva.fechasi = hisivamax.fechasi and hisiva.modiae = hisivamax.modiae) as ih");

                // The inner query keeps lineos rows whose ID has no ESTEOS row (e.ID is null). It
                // then matches them to ih on company, model, exercise, line, account, type, date
                // and epigrafe, so only history entries for lines without a state row survive.
                loDatos._TablaJoins.Add($"INNER JOIN" +
                                        $"( " +
                                        $"SELECT l.EMPRESA, l.MODELO, l.EJERCICIO as EJER, l.LINEA, l.CUENTA, l.TIPO, l.MODIAE, l.FECHA, e.ID " +
                                        $"FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "LINEOS")} l LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTEOS")} e " +
                                        $" on e.ID = l.ID WHERE {lcEjerciciosL} " +
                                        $"and l.modelo = '{_Modelo}' AND e.ID is null " +
                                        $") l ON ih.EMPRESA = l.EMPRESA AND ih.MODELO = l.MODELO AND ih.EJERCICIO = l.EJER AND ih.EOSLIN = l.LINEA AND ih.CUENTA = l.CUENTA AND ih.EOSTIPO = l.TIPO AND ih.FECHASI = l.FECHA AND ih.MODIAE = l.MODIAE ");

                _PersonalizacionDatosRefresh(InformacionModelos.BajasEOS, loDatos);
            }
        }

        /// <summary>
        /// Registers the fragments for IVARepercutido. The fields and the siitesig and incidencia
        /// rules are the same as in _CamposTablasIVASoportado. The history and state tables are
        /// HISIVAREP and ESTIVAREP, and the entry alias passed to the helpers is 'asiento'.
        /// </summary>
        protected internal void _CamposTablasIVARepercutido()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                // Campos para la comprobación del siistatus

                string msqlhist = ConsultaEjercicios("hist");
                string msqlestiva = ConsultaEjercicios("estiva");

                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(coalesce(estiva.modestado,0))=0",
                                        "2",
                                        DB.SQLIif("max(coalesce(estiva.modestado,0))=0 or max(coalesce(estiva.modestado,0))=3",
                                                    "1",
                                                    DB.SQLIif("max(coalesce(estiva.modestado,0))=1 or max(coalesce(estiva.modestado,0))=2",
                                                                "2",
                                                                "0"))) + " as siitesig");

                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0") + ") AS siihist");

                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(coalesce(estiva.modestado,0))=0",
                                                "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'",
                                            "max(coalesce(hisiva.motivo, SPACE(254)))") + " as incidencia");

                loDatos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                loDatos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modestado,0)) as _siiestado");
                loDatos._Campos.Add("max(coalesce(estiva.modtipenv,0)) as _siitipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modautoriz,'')) as _siiautoriz");
                loDatos._Campos.Add("max(coalesce(estiva.modiae,'')) as _epigrafe");

                // Same latest-line lookup as in the soportado version, against HISIVAREP and
                // restricted to exento = 0.
                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN (SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea" +
                                        $"\r\n                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hist " +
                                        $"\r\n                               WHERE {msqlhist} and hist.modelo = {_Modelo} and hist.exento = 0 " +
                                        $"\r\n                               GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta) as hisivamax" +
                                        $"\r\n                    ON iva.empresa = hisivamax.empresa and iva.numfra = hisivamax.factura and iva.cuenta = hisivamax.cuenta" +
                                        $"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hisiva " +
                                        $"\r\n                    ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.modelo = hisivamax.modelo and hisiva.empresa = hisivamax.empresa and " +
                                        $"\r\n                    hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.exento = 0" +
                                        $"\r\n                ");

                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTIVAREP")} estiva " +
                                        $"\r\n                    ON " + msqlestiva + $" and estiva.modelo = {_Modelo} and iva.empresa = estiva.empresa and iva.guid_id = estiva.id and estiva.exento = 0 " +
                                        $"\r\n                ");

                // The insurance columns for this section use the asiento alias; the suplidos join
                // added next also reads asiento.numero.
                _CamposTablasOperacionesSeguros(loDatos, "asiento");

                _CamposTablasSuplidos(InformacionModelos.IVARepercutido, loDatos);

                _PersonalizacionDatosRefresh(InformacionModelos.IVARepercutido, loDatos);
            }
        }

        /// <summary>
        /// Adds the suplido columns for a section. Repercutido and exento join GESTION ASIENTOS
        /// rows flagged suplido = 1, grouped per company and entry number, with importe_suplido =
        /// ABS(SUM(debe) - SUM(haber)); for example, debe 100 and haber 30 give 70. Soportado gets
        /// literal zeros, and any other section gets nothing from this method.
        /// </summary>
        private void _CamposTablasSuplidos(InformacionModelos toTipo, DatosAddCamposBase toDatos)
        {
            switch (toTipo)
            {
                case InformacionModelos.IVARepercutido:
                case InformacionModelos.IvaExento:
                    toDatos._Campos.Add($"max(coalesce(suplidos.suplido, 0,'')) as _suplido");
                    toDatos._Campos.Add($"max(coalesce(suplidos.importe_suplido, 0,'')) as _importe_suplido");

                    // Requires the outer query to define the aliases asiento and iva. Entries
                    // without suplido lines keep NULLs, which the fields above turn into 0.
                    toDatos._TablaJoins.Add($" LEFT JOIN(SELECT a.empresa, a.NUMERO, MAX(coalesce(a.SUPLIDO, 0)) as SUPLIDO, ABS(SUM(a.debe) - SUM(a.HABER)) as importe_suplido" +
                                                          $"\r\n                            FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} a WHERE suplido = 1" +
                                                          $"\r\n                            GROUP BY a.empresa, a.NUMERO ) as suplidos ON suplidos.NUMERO = asiento.numero AND suplidos.empresa = iva.empresa ");
                    break;
                case InformacionModelos.IVASoportado:
                    toDatos._Campos.Add($"max(0) as _suplido");
                    toDatos._Campos.Add($"max(0) as _importe_suplido");
                    break;
            }
        }

        /// <summary>
        /// Registers the fragments for IvaExento, where one iva alias carries both sides. TIPO = 2
        /// rows look up HISIVAREP and ESTIVAREP, and TIPO = 1 rows look up HISIVASOP and ESTIVASOP,
        /// all restricted to exento = 1. Each field coalesces the repercutido value first and the
        /// soportado value second. The joins are conditioned on TIPO, so a row only ever has one
        /// side populated.
        /// </summary>
        protected internal void _CamposTablasIVAExento()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                // Campos para la comprobación del siistatus

                string msqlhist = ConsultaEjercicios("hist");
                string msqlestiva = ConsultaEjercicios("estiva");

                // A separate exercise filter is built for each alias, because ConsultaEjercicios
                // writes the alias into the condition.
                string lc_estegos = ConsultaEjercicios("estivasop");
                string lc_sophis = ConsultaEjercicios("histsop");

                // Same siitesig ladder as the other IVA sections, applied to whichever of the two
                // state rows exists.
                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, coalesce(hisivasop.empresa, ''))) != '' and max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=0",
                                        "2",
                                        DB.SQLIif("max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=0 or max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=3",
                                                    "1",
                                                    DB.SQLIif("max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=1 or max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=2",
                                                                "2",
                                                                "0"))) + " as siitesig");

                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, coalesce(hisivasop.empresa, '')) != ''", "1", "0") + ") AS siihist");
                loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, coalesce(hisivasop.empresa, ''))) != '' and max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0)))=0",
                                                   "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'",
                                                "max(coalesce(hisiva.motivo, coalesce(hisivasop.motivo, space(254)) ))")
                                                + " as incidencia");

                loDatos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                loDatos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modestado, coalesce(estivasop.modestado, 0))) as _siiestado");
                loDatos._Campos.Add("max(coalesce(estiva.modtipenv, coalesce(estivasop.modtipenv, 0))) as _siitipenv");
                loDatos._Campos.Add("max(coalesce(estiva.modautoriz, coalesce(estivasop.modautoriz,''))) as _siiautoriz");
                loDatos._Campos.Add("max(coalesce(estiva.modiae, coalesce(estivasop.modiae,''))) as _epigrafe");


                // Repercutido side: the latest exempt history line for TIPO = 2 rows, matched on
                // company, invoice number (iva.factura) and account.
                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN (SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea" +
                                        $"\r\n                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hist " +
                                        $"\r\n                               WHERE {msqlhist} and hist.modelo = {_Modelo} and hist.exento = 1 " +
                                        $"\r\n                               GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta) as hisivamax" +
                                        $"\r\n                    ON iva.empresa = hisivamax.empresa and iva.factura = hisivamax.factura AND iva.TIPO = 2 and iva.cuenta = hisivamax.cuenta" +
                                        $"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hisiva " +
                                        $"\r\n                    ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.modelo = hisivamax.modelo and hisiva.empresa = hisivamax.empresa and " +
                                        $"\r\n                    hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.exento = 1" +
                                        $"\r\n                ");

                // Soportado side: the latest exempt HISIVASOP line for TIPO = 1 rows, matched on
                // company and invoice number.
                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN (SELECT histsop.modelo, histsop.empresa, histsop.factura, histsop.cuenta, max(histsop.linea) as linea" +
                                        $"\r\n                               FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} histsop " +
                                        $"\r\n                               WHERE {lc_sophis} and histsop.modelo = {_Modelo} and histsop.exento = 1 " +
                                        $"\r\n                               GROUP BY histsop.ejercicio, histsop.modelo, histsop.empresa, histsop.factura, histsop.cuenta) as hisivamaxsop" +
                                        $"\r\n                    ON iva.empresa = hisivamaxsop.empresa and iva.factura = hisivamaxsop.factura AND iva.TIPO = 1" +
                                        $"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hisivasop " +
                                        $"\r\n                    ON hisivasop.ejercicio = hisivamaxsop.ejercicio and hisivasop.modelo = hisivamaxsop.modelo and hisivasop.empresa = hisivamaxsop.empresa and " +
                                        $"\r\n                    hisivasop.factura = hisivamaxsop.factura and hisivasop.cuenta = hisivamaxsop.cuenta and hisivasop.linea = hisivamaxsop.linea and hisivasop.exento = 1" +
                                        $"\r\n                ");

                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTIVAREP")} estiva " +
                                        $"\r\n                    ON " + msqlestiva + $" and estiva.modelo = {_Modelo} and iva.empresa = estiva.empresa and iva.guid_id = estiva.id and estiva.exento = 1 AND iva.TIPO = 2" +
                                        $"\r\n                ");

                loDatos._TablaJoins.Add($"\r\n                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTIVASOP")} estivasop " +
                                        $"\r\n                    ON " + lc_estegos + $" and estivasop.modelo = {_Modelo} and iva.empresa = estivasop.empresa and iva.guid_id = estivasop.id and estivasop.exento = 1  AND iva.TIPO = 1" +
                                        $"\r\n                ");

                // Both the insurance columns and the suplidos join read the asiento alias, so the
                // exento query must define it.
                _CamposTablasOperacionesSeguros(loDatos, "asiento");

                _CamposTablasSuplidos(InformacionModelos.IvaExento, loDatos);

                _PersonalizacionDatosRefresh(InformacionModelos.IvaExento, loDatos);
            }
        }


        /// <summary>
        /// Registers two sections. CobrosRECC adds history and state columns on top of a query that
        /// uses the alias icj. AbonosCobrosRECC makes the hisivacjre history table itself the
        /// source (FROM ... icj), so collections recorded only in history are listed with a removal
        /// message.
        /// </summary>
        protected internal void _CamposTablasCobrosRECC()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisrecc.empresa, '') != ''", "1", "0") + ") AS siihist");

                loDatos._Campos.Add("max(coalesce(hisrecc.motivo,SPACE(254))) as incidencia");
                // siiestado uses min rather than max: within a group, one state row still at 0
                // pulls the whole group to 0. The other fields take max.
                loDatos._Campos.Add("min(coalesce(estrecc.modestado, 0)) AS siiestado");
                loDatos._Campos.Add("max(coalesce(estrecc.modtipenv, 0)) AS siitipenv");
                loDatos._Campos.Add("max(coalesce(estrecc.modiae,'')) as _epigrafe");

                // linmax finds the highest history line for this model in the filtered exercises,
                // per company, invoice and account. hisrecc also requires the history fechacobpa
                // to equal icj.fechacobro, so a line for a different collection date leaves the
                // history columns NULL.
                loDatos._TablaJoins.Add($"LEFT JOIN " +
                                        $" (" +
                                        $"  SELECT hm.empresa, hm.factura , hm.cuenta, MAX(hm.linea) AS linea" +
                                        $"  FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjre")} hm" +
                                        $"  WHERE {ConsultaEjercicios("hm")} and hm.modelo = {DB.SQLString(_Modelo)}" +
                                        $"  GROUP BY hm.empresa, hm.factura , hm.cuenta " +
                                        $" ) AS linmax " +
                                        $" on icj.empresa = linmax.empresa and icj.factura = linmax.factura and icj.cuenta = linmax.cuenta ");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjre")} hisrecc " +
                                       $"ON hisrecc.modelo = {DB.SQLString(_Modelo)} and hisrecc.empresa = linmax.empresa AND hisrecc.factura = linmax.factura AND hisrecc.cuenta = linmax. cuenta AND hisrecc.linea = linmax.linea AND hisrecc.fechacobpa = icj.fechacobro");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "estivacjre")} estrecc " +
                                        $"ON estrecc.modelo = {DB.SQLString(_Modelo)} and icj.empresa = estrecc.empresa AND icj.guid_id = estrecc.id");

                _PersonalizacionDatosRefresh(InformacionModelos.CobrosRECC, loDatos);
            }

            using (var loDatos = new DatosAddCamposBase())
            {
                loDatos._Campos.Add("max(coalesce(icj.estado, 0)) AS siiestado");
                loDatos._Campos.Add("max(coalesce(icj.tipoenvio, 0)) AS siitipenv");
                // incidencia for a history-only row gives the 'already notified' text when max
                // tipoenvio is 3 and max estado is 1. Otherwise it gives the 'will be notified in
                // the next send' text.
                loDatos._Campos.Add(DB.SQLIif("max(icj.tipoenvio)=3 and max(icj.estado)=1",
                                "'Cobro eliminado del sistema. Ya se ha notificado la baja.'",
                                "'Cobro eliminado del sistema. En el próximo envío se notificará de la baja.'") + " AS incidencia ");

                loDatos._TablaJoins.Add($"FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjre")} icj");
                // The where and group fragments begin with AND and with a comma, so they are
                // appended after existing clauses. '@EJERCICIO' stays in the text as a literal
                // token.
                loDatos._Where.Add($"AND icj.modelo = {DB.SQLString(_Modelo)} AND icj.ejercicio = '@EJERCICIO'");
                loDatos._Group.Add($",icj.fechacobpa");

                _PersonalizacionDatosRefresh(InformacionModelos.AbonosCobrosRECC, loDatos);
            }

        }

        /// <summary>
        /// Same structure as _CamposTablasCobrosRECC, applied to payments and using hisivacjso,
        /// estivacjso and icj.fechapago. The payments section also pulls the EOS account of the
        /// invoice through the alias i and supplies a blank concepto, while AbonosPagosRECC reads
        /// concepto from history.
        /// </summary>
        protected internal void _CamposTablasPagosRECC()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisrecc.empresa, '') != ''", "1", "0") + ") AS siihist");

                loDatos._Campos.Add("max(coalesce(hisrecc.motivo,SPACE(254))) as incidencia");
                loDatos._Campos.Add("min(coalesce(estrecc.modestado, 0)) AS siiestado");
                loDatos._Campos.Add("max(coalesce(estrecc.modtipenv, 0)) AS siitipenv");
                loDatos._Campos.Add("max(coalesce(estrecc.modiae,'')) as _epigrafe");

                loDatos._TablaJoins.Add($"LEFT JOIN " +
                                        $" (" +
                                        $"  SELECT hm.empresa, hm.factura , hm.cuenta, MAX(hm.linea) AS linea" +
                                        $"  FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjso")} hm" +
                                        $"  WHERE {ConsultaEjercicios("hm")} and hm.modelo = {DB.SQLString(_Modelo)}" +
                                        $"  GROUP BY hm.empresa, hm.factura , hm.cuenta " +
                                        $" ) AS linmax " +
                                        $" on icj.empresa = linmax.empresa and icj.factura = linmax.factura and icj.cuenta = linmax.cuenta ");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjso")} hisrecc " +
                                       $"ON hisrecc.modelo = {DB.SQLString(_Modelo)} and hisrecc.empresa = linmax.empresa AND hisrecc.factura = linmax.factura AND hisrecc.cuenta = linmax. cuenta AND hisrecc.linea = linmax.linea AND hisrecc.fechacobpa = icj.fechapago");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "estivacjso")} estrecc " +
                                        $"ON estrecc.modelo = {DB.SQLString(_Modelo)} and icj.empresa = estrecc.empresa AND icj.guid_id = estrecc.id");

                loDatos._Campos.Add("max(coalesce(e.cuenta,'')) as cuentaeos");
                loDatos._Campos.Add("SPACE(5) as concepto");
                // linmaxeos groups EOS lines joined to their entries by company and invoice,
                // taking the highest account and the highest entry number. The next join then
                // picks the EOS lines of that entry, and cuentaeos reports the max of their
                // accounts.
                loDatos._TablaJoins.Add($"LEFT JOIN " +
                                        $" (" +
                                        $"  SELECT e.empresa, e.factura, MAX(e.cuenta) AS cuenta, MAX(a.asi) AS asi " +
                                        $" FROM [multiples_ejercicios].dbo.asientos a" +
                                        $"  INNER JOIN[multiples_ejercicios].dbo.eos e ON e.empresa = a.empresa AND e.cuenta = a.cuenta AND e.asi = a.asi " +
                                        $" GROUP BY e.empresa, e.factura" +
                                        $" ) AS linmaxeos " +
                                        $" on i.empresa = linmaxeos.empresa AND i.numfra = linmaxeos.factura ");

                // Matches on company and entry only, so every EOS line of that entry joins and
                // feeds the max in cuentaeos.
                loDatos._TablaJoins.Add($"LEFT JOIN [multiples_ejercicios].dbo.eos e ON e.empresa = linmaxeos.empresa AND e.asi = linmaxeos.asi ");

                _PersonalizacionDatosRefresh(InformacionModelos.PagosRECC, loDatos);
            }

            // History-only payments. concepto comes from the history row and falls back to five
            // spaces.
            using (var loDatos = new DatosAddCamposBase())
            {
                loDatos._Campos.Add("max(coalesce(icj.estado, 0)) AS siiestado");
                loDatos._Campos.Add("max(coalesce(icj.tipoenvio, 0)) AS siitipenv");
                loDatos._Campos.Add(DB.SQLIif("max(icj.tipoenvio)=3 and max(icj.estado)=1",
                                "'Pago eliminado del sistema. Ya se ha notificado la baja.'",
                                "'Pago eliminado del sistema. En el próximo envío se notificará de la baja.'") + " AS incidencia ");
                loDatos._Campos.Add("max(coalesce(icj.concepto, SPACE(5))) AS concepto");

                loDatos._TablaJoins.Add($"FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisivacjso")} icj");
                loDatos._Where.Add($"AND icj.modelo = {DB.SQLString(_Modelo)} AND icj.ejercicio = '@EJERCICIO'");
                loDatos._Group.Add($",icj.fechacobpa");

                _PersonalizacionDatosRefresh(InformacionModelos.AbonosPagosRECC, loDatos);
            }
        }

        /// <summary>
        /// Registers the source for BajasIvaRepercutido. ih is the latest non-exempt HISIVAREP line
        /// per model, exercise, company, invoice and account, and lines with estado 3 are excluded
        /// before the max is taken. The extra where fragment repeats the exento = 0 restriction on
        /// ih.
        /// </summary>
        protected internal void _CamposTablasBajasIVARepercutido()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                string msqlhist = ConsultaEjercicios("hist");

                loDatos._TablaJoins
                    .Add($" (@SEL hisiva.* from (SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea" +
                         $"\r\n                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hist " +
                         $"\r\n                WHERE hist.modelo = '{_Modelo}' and {msqlhist} and hist.exento = 0 and hist.estado != 3  " +
                         $"\r\n                GROUP BY hist.modelo, hist.ejercicio, hist.empresa, hist.factura, hist.cuenta) as hisivamax" +
                         $"\r\n                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hisiva " +
                         $"\r\n                ON hisiva.modelo = hisivamax.modelo and hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and " +
                         $"\r\n                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.exento = 0) as ih");
                loDatos._Where.Add(" and ih.exento = 0");

                _PersonalizacionDatosRefresh(InformacionModelos.BajasIvaRepercutido, loDatos);

            }
        }

        /// <summary>
        /// Soportado counterpart of _CamposTablasBajasIVARepercutido, reading HISIVASOP with the
        /// same latest-line and estado rules.
        /// </summary>
        protected internal void _CamposTablasBajasIVASoportado()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                string msqlhist = ConsultaEjercicios("hist");

                loDatos._TablaJoins
                    .Add($" (@SEL hisiva.* from (SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea" +
                         $"\r\n                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hist " +
                         $"\r\n                WHERE hist.modelo = '{_Modelo}' and {msqlhist} and hist.exento = 0 and hist.estado != 3  " +
                         $"\r\n                GROUP BY hist.modelo, hist.ejercicio, hist.empresa, hist.factura, hist.cuenta) as hisivamax" +
                         $"\r\n                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hisiva " +
                         $"\r\n                ON hisiva.modelo = hisivamax.modelo and hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and " +
                         $"\r\n                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.exento = 0) as ih");
                loDatos._Where.Add(" and ih.exento = 0");

                _PersonalizacionDatosRefresh(InformacionModelos.BajasIvaSoportado, loDatos);

            }
        }
        /// <summary>
        /// Registers BajasIvaExento as a single derived table ih. It stacks exempt soportado
        /// history (tipo 1) and exempt repercutido history (tipo 2) with UNION ALL. Each side takes
        /// the latest line, excluding estado 3, per model, exercise, company, invoice, account and
        /// exento. Both halves must list the same columns in the same order for the union to hold.
        /// </summary>
        protected internal void _CamposTablasBajasIVAExento()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                string lc_sqlhist1 = ConsultaEjercicios("hist1");
                string lc_sqlhist2 = ConsultaEjercicios("hist2");

                // factura is right-aligned to 75 characters: spaces are prepended up to 75 minus
                // the datalength of the trimmed number, so a trimmed number of 3 bytes gets 72
                // leading spaces. siinumini and siinumfin are blank 60-character placeholders, and
                // mayus is a constant 0.
                loDatos._TablaJoins
                    .Add($" (@SEL hisiva1.empresa, replicate(' ',75-datalength(ltrim(rtrim(hisiva1.factura))))+ltrim(rtrim(hisiva1.factura)) as factura," +
                         $"\r\n                hisiva1.cuenta, hisiva1.fechafra, hisiva1.estado, hisiva1.tipoenvio, hisiva1.intracom, hisiva1.siiframod, hisiva1.fechaoper, space(60) as siinumini, space(60) as siinumfin, " +
                         $"\r\n                cast (1 as int) as tipo, hisiva1.guid_id, 0 as mayus from (SELECT hist1.modelo, hist1.empresa, hist1.factura, hist1.cuenta, hist1.exento, max(hist1.linea) as linea" +
                         $"\r\n                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hist1 " +
                         $"\r\n                WHERE hist1.modelo = '{_Modelo}' and {lc_sqlhist1} and hist1.exento = 1 and hist1.estado != 3  " +
                         $"\r\n                GROUP BY hist1.modelo, hist1.ejercicio, hist1.empresa, hist1.factura, hist1.cuenta, hist1.exento) as hisivamax1" +
                         $"\r\n                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVASOP")} hisiva1 " +
                         $"\r\n                ON hisiva1.modelo = hisivamax1.modelo and hisiva1.ejercicio = hisivamax1.ejercicio and hisiva1.empresa = hisivamax1.empresa and " +
                         $"\r\n                hisiva1.factura = hisivamax1.factura and hisiva1.cuenta = hisivamax1.cuenta and hisiva1.linea = hisivamax1.linea and hisiva1.exento = 1 " +
                         $"\r\n                union all " +
                         $"\r\n                @SEL hisiva2.empresa, replicate(' ',75-datalength(ltrim(rtrim(hisiva2.factura))))+ltrim(rtrim(hisiva2.factura)) as factura," +
                         $"\r\n                hisiva2.cuenta, hisiva2.fechafra, hisiva2.estado, hisiva2.tipoenvio, hisiva2.intracom, hisiva2.siiframod, hisiva2.fechaoper, space(60) as siinumini, space(60) as siinumfin, " +
                         $"\r\n                cast (2 as int) as tipo, hisiva2.guid_id, 0 as mayus from (SELECT hist2.modelo, hist2.empresa, hist2.factura, hist2.cuenta, hist2.exento, max(hist2.linea) as linea" +
                         $"\r\n                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hist2" +
                         $"\r\n                WHERE hist2.modelo = '{_Modelo}' and {lc_sqlhist2} and hist2.exento = 1 and hist2.estado != 3  " +
                         $"\r\n                GROUP BY hist2.modelo, hist2.ejercicio, hist2.empresa, hist2.factura, hist2.cuenta, hist2.exento) as hisivamax2" +
                         $"\r\n                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP")} hisiva2 " +
                         $"\r\n                ON hisiva2.modelo = hisivamax2.modelo and hisiva2.ejercicio = hisivamax2.ejercicio and hisiva2.empresa = hisivamax2.empresa and " +
                         $"\r\n                hisiva2.factura = hisivamax2.factura and hisiva2.cuenta = hisivamax2.cuenta and hisiva2.linea = hisivamax2.linea and hisiva2.exento = 1) as ih");

                _PersonalizacionDatosRefresh(InformacionModelos.BajasIvaExento, loDatos);
            }
        }

        /// <summary>
        /// Registers the BienesInversion fields. Unlike the IVA sections these fields use no
        /// aggregates, so they apply row by row in an outer query that must define the alias ap.
        /// The state row comes from ESTPARTIN for _cAny, and the history row comes from HISANUAL
        /// through the state row's guid_hist.
        /// </summary>
        protected internal void _CamposTablasBienes()
        {
            using (var loDatos = new DatosAddCamposBase())
            {
                loDatos._Campos.Add(DB.SQLIif("coalesce(ih.empresa, '') != ''", "1", "0") + " AS siihist");
                loDatos._Campos.Add("coalesce(ih.motivo,SPACE(254)) as incidencia");
                loDatos._Campos.Add("coalesce(estbien.modestado,0) as siiestado");
                loDatos._Campos.Add("coalesce(estbien.modtipenv,0) as siitipenv");
                loDatos._Campos.Add("coalesce(estbien.modautoriz,'') as _siiautoriz");
                // siitesig follows the same ladder as the IVA sections: 2 with history and state
                // 0, 1 for state 0 or 3, 2 for state 1 or 2, and otherwise 0.
                loDatos._Campos.Add(DB.SQLIif("coalesce(ih.empresa, '') != '' and coalesce(estbien.modestado,0)=0",
                                                "2",
                                                DB.SQLIif("coalesce(estbien.modestado,0)=0 or coalesce(estbien.modestado,0)=3",
                                                            "1",
                                                            DB.SQLIif("coalesce(estbien.modestado,0)=1 or coalesce(estbien.modestado,0)=2",
                                                                        "2",
                                                                        "0"))) + " as siitesig");
                loDatos._Campos.Add("coalesce(ih.subcapbien, 0) AS subcapitulo");

                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTPARTIN")} estbien" + Environment.NewLine +
                                            $"                        ON estbien.ejercicio = '{_cAny}' and estbien.modelo = '{_Modelo}' and ap.empresa = estbien.empresa and ap.guid_id = estbien.id");
                // HISANUAL keeps the period in PERIODO, which is converted here with CONVERT style
                // 4 so it can be compared with ESTPARTIN's ejercicio text.
                loDatos._TablaJoins.Add($"LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISANUAL")} ih" + Environment.NewLine +
                                            $"                    ON CONVERT(VARCHAR, ih.PERIODO, 4) = estbien.ejercicio and estbien.modelo = ih.modelo and estbien.empresa = ih.empresa and estbien.guid_hist = ih.guid_id");

                _PersonalizacionDatosRefresh(InformacionModelos.BienesInversion, loDatos);

            }
        }

        /// <summary>
        /// Adds insurance-operation columns to a section's fragment set; lcAsiento is the alias of
        /// the accounting entry in the outer query. The join maps the entry's operacion to a
        /// claveop (14 to 'A', 5 to 'B') and finds the highest hisanual line for that company,
        /// account and claveop. It reads that line only when its tipo is 'SEG' and its periodo
        /// equals _cAny. Entries with any other operacion never match, so their opseg columns fall
        /// back to defaults.
        /// </summary>
        protected internal void _CamposTablasOperacionesSeguros(DatosAddCamposBase loDatos, string lcAsiento)
        {
            loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(ah.empresa, '')!= ''", "1", "0") + ") AS opseghist");
            loDatos._Campos.Add("max(coalesce(ah.motivo,SPACE(254))) as opsegincidencia");
            loDatos._Campos.Add("max(coalesce(ah.estado,0)) as opsegestado");
            loDatos._Campos.Add("max(coalesce(ah.tipoenv,0)) as opsegtipenv");
            // opsegtesig uses the same 2/1/2/0 ladder as siitesig, driven by the hisanual estado
            // rather than the model state.
            loDatos._Campos.Add(DB.SQLIif("max(coalesce(ah.empresa, '')) != '' and max(coalesce(ah.estado,0))=0",
                                        "2",
                                        DB.SQLIif("max(coalesce(ah.estado,0))=0 or max(coalesce(ah.estado,0))=3",
                                                    "1",
                                                    DB.SQLIif("max(coalesce(ah.estado,0))=1 or max(coalesce(ah.estado,0))=2",
                                                                "2",
                                                                "0"))) + " as opsegtesig");


            loDatos._TablaJoins.Add($"left join (@SEL EMPRESA, CUENTA, CLAVEOP, max(linea) as linea from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")}" + Environment.NewLine +
$"                        group by empresa, cuenta, claveop) as linmax on iva.EMPRESA = linmax.EMPRESA and iva.CUENTA = linmax.CUENTA and (coalesce({lcAsiento}.operacion,0) = 14 and linmax.CLAVEOP = 'A' or coalesce({lcAsiento}.operacion,0) = 5 and linmax.CLAVEOP = 'B' )" + Environment.NewLine +
$"                        left join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")}" + Environment.NewLine +
$"                        ah on ah.empresa = linmax.empresa and ah.CUENTA = linmax.cuenta and ah.CLAVEOP = linmax.CLAVEOP and ah.LINEA = linmax.linea and ah.tipo = {DB.SQLString("SEG")}" + Environment.NewLine +
$"                        AND ah.periodo = {DB.SQLString(_cAny)}");
        }

        /// <summary>
        /// Sets the export folder from configuration, registers the SQL fragments for every
        /// section, then sets the status service key and the send environment from the add-on
        /// configuration.
        /// </summary>
        private void InicializarModelo()
        {
            _RutaXML = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._RutaExportacion;

            InicializarConsultas();
            ClaveEstadoServicio();
            EntornoServicio();
        }

        /// <summary>
        /// Builds the exercise condition for a table alias. _EjerciciosConsulta supplies the
        /// exercises being queried, and wc_any supplies the current one. With at least two entries,
        /// the other exercise is the second entry if the first is the current one, and otherwise
        /// the first; further entries are ignored. Example with entries X and Y, wc_any = Y and
        /// alias hist: '(hist.ejercicio = X OR hist.ejercicio = Y) ', with both values formatted by
        /// DB.SQLString at length 15. With a single entry, only the current exercise is tested.
        /// </summary>
        private string ConsultaEjercicios(string tcAlias)
        {
            var lcEjercicio = _EjerciciosConsulta();
            var lc_wc_ejeract = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();

            string lc_ejer_hist = string.Empty;

            if (lcEjercicio.Count() > 1)
            {
                lc_ejer_hist = (lcEjercicio[0].Trim() == lc_wc_ejeract.Trim()) ? lcEjercicio[1].Trim() : lcEjercicio[0].Trim();
            }

            string result = string.IsNullOrWhiteSpace(lc_ejer_hist) ? "" : $"{tcAlias.Trim()}.ejercicio = {DB.SQLString(lc_ejer_hist, 15)} OR ";

            // The current exercise always closes the group. The parentheses keep the OR from
            // leaking into the AND conditions the fragment is embedded in.
            result = $"({result}{tcAlias.Trim()}.ejercicio = {DB.SQLString(lc_wc_ejeract, 15)}) ";

            return result;
        }

        /// <summary>
        /// Loads invoices (FCFACTUVEN, esticket 0) and tickets (FCTICKETS, esticket 1) dated within
        /// _FechaMin.._FechaMax into one table with UNION ALL, so both halves must keep the same
        /// column list and order. Each half joins its ESTFACTCER state row and its latest
        /// HISFACTCER line, with tipodoc 1 for invoices and 2 for tickets. The query is then passed
        /// to the data access layer together with _EjerciciosConsulta() and _Pantalla.
        /// </summary>
        private bool ConsultarDatosFactucert()
        {
            var liRtn = false;

            var lcEjercicio = _EjerciciosConsulta();
            StringBuilder loSQL = new StringBuilder();
            _dtDatosfactucer = new DataTable();

            // Number of decimals used to round the base derived from each entre_cl amount.
            int lnin_decimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            string WEJERCICIOTR = $"estfaccer.ejercicio = '@EJERCICIO' ";
            string WEJERCICIOHIST = $"hist.ejercicio = '@EJERCICIO' ";

            // FiltrosAdicionales returns extra WHERE text for the document number column; cf and
            // ct are appended at the end of the invoice half and the ticket half.
            FiltrosAdicionales("fcfact.numero", "", out string cf);
            FiltrosAdicionales("fctick.numero", "", out string ct);

            // For invoices, base and totaldoc subtract the entre_cl sums matched on company and
            // the first 10 characters of n_factura. baseentrega removes VAT, plus the surcharge
            // for clients with recargo = 1: liquidado 121 at 21% without surcharge gives
            // 121*100/121 = 100. An invoice with base 500, totaldoc 605 and that single row
            // reports base 400 and totaldoc 484. Invoice rows leave the client name and address
            // blank; ticket rows fill them from clientes and paises.
            loSQL.Append($@"
                SELECT fcfact.empresa as empresa, '' AS letra, fcfact.numero, fcfact.borrador, fcfact.tipo_cert, coalesce(fcfact.estado,0) as estadodoc,
                       coalesce(estfaccer.modtipenv,0) as modtipenv, coalesce(estfaccer.modestado,0) as modestado, 
                       coalesce(estfaccer.modautoriz,SPACE(15)) as modautoriz, fcfact.modperiod, coalesce(estfaccer.modiae,SPACE(10)) as modiae, fcfact.n_serie,
                       fcfact.hora, 0 AS esticket, fcfact.fecha_fac as fecha, fcfact.cliente, 
                       '' as cif, '' as nombre, '' as nombre2, 
                       (fcfact.base  - coalesce(entregas.baseentrega,0)) as base,
                       (fcfact.totaldoc - coalesce(entregas.entrega,0)) as totaldoc, 
                       '' as direccion, '' as poblacion, '' as provincia, '' as codpost, '' as cod_pais, '' as letra_pais, '' as pais, 0 as contado,
                       {DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0")} AS siihist, coalesce(hisiva.motivo,SPACE(254)) as incidencia,
                       fcfact.guid_id, fcfact.firma, coalesce(idfis.id_fiscal,1) as idfiscal, fcfact.ter_no_env, '' as tbframod, 
                       coalesce(hisiva.modestado, 0) as siihistestado,
                       coalesce(hisiva.modtipenv,0) as siihisttipenv 
            FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} fcfact                
                LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On fcfact.cliente = idfis.cuenta
                LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTFACTCER")} estfaccer
                    ON {WEJERCICIOTR} and estfaccer.modelo = {_Modelo} and fcfact.empresa = estfaccer.empresa and fcfact.guid_id = estfaccer.id 
                LEFT JOIN (SELECT hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc, max(hist.linea) as linea 
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hist
                        WHERE {WEJERCICIOHIST} and hist.tipodoc = 1 
                        GROUP BY hist.ejercicio, hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc) as hisivamax
                        ON fcfact.ejercicio = hisivamax.ejercicio and fcfact.empresa = hisivamax.empresa and fcfact.numero = hisivamax.numero  
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hisiva 
                        ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and 
                        hisiva.letra = hisivamax.letra and hisiva.numero = hisivamax.numero and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.tipodoc = 1
                LEFT JOIN (SELECT entre_cl.empresa, LEFT(entre_cl.n_factura,10) as numero, sum(entre_cl.liquidado) as entrega,
                           sum(ROUND((entre_cl.liquidado * 100)/(100 + coalesce(tipo_iva.iva,000000000000000.000000) + {DB.SQLIif("coalesce(cli.recargo, 0) = 1", "coalesce(tipo_iva.recarg, 000000000000000.000000)", "000000000000000.000000")}),{lnin_decimales}))  as baseentrega
                           FROM [multiples_ejercicios].dbo.entre_cl entre_cl     
                           INNER JOIN[multiples_ejercicios].dbo.clientes cli On cli.codigo = entre_cl.cliente
                           INNER JOIN[multiples_ejercicios].dbo.tipo_iva tipo_iva On tipo_iva.codigo = entre_cl.tipo_iva
                           WHERE {EW_GLOBAL._Consolida("entre_cl.Empresa", false, false, "")} 
                           GROUP BY entre_cl.empresa, entre_cl.n_factura) as entregas On entregas.empresa=fcfact.empresa and entregas.numero = fcfact.numero 
                WHERE {EW_GLOBAL._Consolida("fcfact.Empresa", false, false, "")} AND fcfact.ejercicio = '@EJERCICIO' AND fcfact.fecha_fac >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND fcfact.fecha_fac <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} {cf}
                UNION ALL
                SELECT fctick.empresa, fctick.letra, fctick.numero, fctick.borrador, fctick.tipo_cert, coalesce(fctick.estado,0) as estadodoc,
                       coalesce(estfaccer.modtipenv,0) as modtipenv, coalesce(estfaccer.modestado,0) as modestado,
                       coalesce(estfaccer.modautoriz,SPACE(15)) as modautoriz, fctick.modperiod, coalesce(estfaccer.modiae,SPACE(10)) as modiae, fctick.n_serie, 
                       fctick.hora, 1 AS esticket, fctick.fecha_fac as fecha, fctick.cliente,
                       coalesce(cli.cif,'') AS cif,coalesce(cli.nombre,'') AS nombre, coalesce(cli.nombre,'') AS nombre2, fctick.base, fctick.totaldoc,                      
                       coalesce(cli.direccion,'') as direccion, coalesce(cli.poblacion,'') as poblacion,
                       coalesce(cli.provincia,'') as provincia, coalesce(cli.codpost,'') as codpost, 
                       coalesce(cli.pais,'') as cod_pais, coalesce(pais.letra,'') as letra_pais, coalesce(pais.nombre,'') as pais, coalesce(cli.contado, 0) AS contado, 
                       {DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0")} AS siihist, coalesce(hisiva.motivo,SPACE(254)) as incidencia,
                        fctick.guid_id, fctick.firma, coalesce(idfis.id_fiscal,1) as idfiscal, fctick.ter_no_env, fctick.tbframod, 
                       coalesce(hisiva.modestado, 0) as siihistestado,
                       coalesce(hisiva.modtipenv,0) as siihisttipenv 
                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS")} fctick              
                LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On fctick.cliente = idfis.cuenta
                LEFT JOIN [multiples_ejercicios].dbo.clientes  cli ON fctick.cliente = cli.codigo
                LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTFACTCER")} estfaccer
                    ON {WEJERCICIOTR} and estfaccer.modelo = {_Modelo} and fctick.empresa = estfaccer.empresa and fctick.guid_id = estfaccer.id
                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")}  pais ON pais.codigo = cli.pais 
                LEFT JOIN (SELECT hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc, max(hist.linea) as linea 
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hist
                        WHERE {WEJERCICIOHIST} and hist.tipodoc = 2 
                        GROUP BY hist.ejercicio, hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc) as hisivamax
                        ON fctick.ejercicio = hisivamax.ejercicio and fctick.empresa = hisivamax.empresa and fctick.numero = hisivamax.numero and fctick.letra = hisivamax.letra  
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hisiva 
                        ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and 
                        hisiva.letra = hisivamax.letra and hisiva.numero = hisivamax.numero and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.tipodoc = 2
                WHERE {EW_GLOBAL._Consolida("fctick.Empresa", false, false, "")} AND fctick.ejercicio = '@EJERCICIO' AND fctick.fecha_fac >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND fctick.fecha_fac <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} {ct}
            ");

            // loSQL was just filled, so the data access call runs and its boolean becomes the
            // method's result.
            if (loSQL.Length > 0)
            {
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultarDatosFactucert(loSQL.ToString(), ref _dtDatosfactucer, _EjerciciosConsulta(), _Pantalla);
            }

            // The loaded table is handed to CapturarDatosTestingDataTable under this method's
            // name, even when the query returned false.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosfactucer);
            return liRtn;
        }


        /// <summary>
        /// Loads cancelled documents: invoices and tickets with anulado != 0, joined to their
        /// ANFACTUVEN row, whose date, client and total replace the document's own. base is fixed
        /// at 0.00. The date range and the exercise condition in the WHERE apply to anfact.
        /// </summary>
        private bool ConsultarDatosBajaFactucert()
        {
            bool liRtn = false;
            StringBuilder loSQL = new StringBuilder();
            _dtDatosBajafactucer = new DataTable();

            string WEJERCICIOTR = $"fcfact.ejercicio = '@EJERCICIO' ";
            string WEJERCICIOTR2 = $"fctick.ejercicio = '@EJERCICIO' ";
            string WEJERCICIOESTF = $"estfaccer.ejercicio = '@EJERCICIO' ";
            string WEJERCICIOHIST = $"hist.ejercicio = '@EJERCICIO' ";
            FiltrosAdicionales("fcfact.numero", "", out string cf);
            FiltrosAdicionales("fctick.numero", "", out string ct);

            // incidencia gives the 'already notified' text when the history modtipenv is 3 and
            // modestado is 1, the 'will be notified' text when modtipenv is 3 and modestado is 0,
            // and the history motivo otherwise. siitesig is 4 in the first case and 3 in every
            // other case, including rows without history.
            loSQL.Append($@"
                SELECT fcfact.empresa as empresa, '' AS letra, fcfact.numero, fcfact.borrador, fcfact.tipo_cert, coalesce(fcfact.estado,0) as estadodoc,
                       coalesce(estfaccer.modtipenv,0) as modtipenv, coalesce(estfaccer.modestado,0) as modestado, 
                       coalesce(estfaccer.modautoriz,SPACE(15)) as modautoriz, fcfact.modperiod, coalesce(estfaccer.modiae,SPACE(10)) as modiae, fcfact.n_serie,
                       fcfact.hora, 0 AS esticket, anfact.fecha, anfact.cliente, 
                       coalesce(cli.cif,'') AS cif, coalesce(cli.nombre,'') AS nombre, coalesce(cli.nombre,'') AS nombre2, 0.00 as base, coalesce(anfact.totaldoc,0.00) as totaldoc, 
                       coalesce(cli.direccion,'') as direccion, coalesce(cli.poblacion,'') as poblacion,
                       coalesce(cli.provincia,'') as provincia, coalesce(cli.codpost,'') as codpost,
                       coalesce(cli.pais,'') as cod_pais, coalesce(pais.letra,'') as letra_pais, coalesce(pais.nombre,'') as pais, coalesce(cli.contado, 0) AS contado, 
                       {DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0")} AS siihist, 
                       {DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado = 1", "'Documento eliminado del sistema. Ya se ha notificado la baja.'", DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado = 0", "'Documento eliminado del sistema. En el próximo envío se notificará la baja.'", "coalesce(hisiva.motivo,SPACE(254))"))} as incidencia,
                       {DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado =1", "4", "3")} as siitesig, 
                       fcfact.guid_id, fcfact.firma, coalesce(idfis.id_fiscal,1) as idfiscal 
                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} fcfact                
                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN")} anfact ON fcfact.empresa = anfact.empresa AND fcfact.guid_id = anfact.idfcfactu and {WEJERCICIOTR}                          
                LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On anfact.cliente = idfis.cuenta
                LEFT JOIN [multiples_ejercicios].dbo.clientes  cli ON anfact.cliente = cli.codigo
                LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTFACTCER")} estfaccer
                    ON {WEJERCICIOESTF} and estfaccer.modelo = {_Modelo} and fcfact.empresa = estfaccer.empresa and fcfact.guid_id = estfaccer.id 
                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")}  pais ON pais.codigo = cli.pais
                LEFT JOIN (SELECT hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc, max(hist.linea) as linea 
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hist
                        WHERE {WEJERCICIOHIST} and hist.tipodoc = 1 
                        GROUP BY hist.ejercicio, hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc) as hisivamax
                        ON fcfact.ejercicio = hisivamax.ejercicio and fcfact.empresa = hisivamax.empresa and fcfact.numero = hisivamax.numero  
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hisiva 
                        ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and 
                        hisiva.letra = hisivamax.letra and hisiva.numero = hisivamax.numero and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.tipodoc = 1
                WHERE {EW_GLOBAL._Consolida("anfact.Empresa", false, false, "")} AND anfact.ejercicio = '@EJERCICIO' AND anfact.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND anfact.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} 
                       AND fcfact.anulado != 0 {cf}
                UNION ALL
                SELECT fctick.empresa, fctick.letra, fctick.numero, fctick.borrador, fctick.tipo_cert, coalesce(fctick.estado,0) as estadodoc,
                       coalesce(estfaccer.modtipenv,0) as modtipenv, coalesce(estfaccer.modestado,0) as modestado,
                       coalesce(estfaccer.modautoriz,SPACE(15)) as modautoriz, fctick.modperiod, coalesce(estfaccer.modiae,SPACE(10)) as modiae, fctick.n_serie, 
                       fctick.hora, 1 AS esticket, anfact.fecha, anfact.cliente,
                       coalesce(cli.cif,'') AS cif,coalesce(cli.nombre,'') AS nombre, coalesce(cli.nombre,'') AS nombre2, 0.00 as base, anfact.totaldoc,
                       coalesce(cli.direccion,'') as direccion, coalesce(cli.poblacion,'') as poblacion,
                       coalesce(cli.provincia,'') as provincia, coalesce(cli.codpost,'') as codpost, 
                       coalesce(cli.pais,'') as cod_pais, coalesce(pais.letra,'') as letra_pais, coalesce(pais.nombre,'') as pais, coalesce(cli.contado, 0) AS contado, 
                       {DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0")} AS siihist, 
                       {DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado = 1", "'Documento eliminado del sistema. Ya se ha notificado la baja.'", DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado = 0", "'Documento eliminado del sistema. En el próximo envío se notificará la baja.'", "coalesce(hisiva.motivo,SPACE(254))"))} as incidencia,
                       {DB.SQLIif("hisiva.modtipenv = 3 and hisiva.modestado =1", "4", "3")} as siitesig, 
                        fctick.guid_id, fctick.firma, coalesce(idfis.id_fiscal,1) as idfiscal 
                FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS")} fctick
                INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ANFACTUVEN")} anfact ON fctick.empresa = anfact.empresa AND fctick.guid_id = anfact.idfcfactu and {WEJERCICIOTR2}   
                LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On anfact.cliente = idfis.cuenta
                LEFT JOIN [multiples_ejercicios].dbo.clientes  cli ON anfact.cliente = cli.codigo
                LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTFACTCER")} estfaccer
                    ON {WEJERCICIOESTF} and estfaccer.modelo = {_Modelo} and fctick.empresa = estfaccer.empresa and fctick.guid_id = estfaccer.id
                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")}  pais ON pais.codigo = cli.pais 
                LEFT JOIN (SELECT hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc, max(hist.linea) as linea 
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hist
                        WHERE {WEJERCICIOHIST} and hist.tipodoc = 2 
                        GROUP BY hist.ejercicio, hist.empresa, hist.letra, hist.numero, hist.cuenta, hist.tipodoc) as hisivamax
                        ON fctick.ejercicio = hisivamax.ejercicio and fctick.empresa = hisivamax.empresa and fctick.numero = hisivamax.numero and fctick.letra = hisivamax.letra  
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER")} hisiva 
                        ON hisiva.ejercicio = hisivamax.ejercicio and hisiva.empresa = hisivamax.empresa and 
                        hisiva.letra = hisivamax.letra and hisiva.numero = hisivamax.numero and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea and hisiva.tipodoc = 2
                WHERE {EW_GLOBAL._Consolida("anfact.Empresa", false, false, "")} AND anfact.ejercicio = '@EJERCICIO' AND anfact.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND anfact.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)}
                        AND fctick.anulado != 0 {ct}
            ");

            if (loSQL.Length > 0)
            {
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultarDatosBajaFactucert(loSQL.ToString(), ref _dtDatosBajafactucer, _EjerciciosConsulta(), _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosBajafactucer);
            return liRtn;
        }

        /// <summary>
        /// Finds 'BIE' history entries of the current _cAny whose estado is not 3 and that have no
        /// asicierre row for the same company, account, reference and period. It returns one row
        /// per company, period, reference and account. Several columns, such as regdedefe and
        /// titulobienid, are created as typed zero placeholders.
        /// </summary>
        private bool ConsultaBajasBienesInversion()
        {
            StringBuilder loSQL = new StringBuilder();
            bool liRtn = false;
            _dtBajasBienesInversion = new DataTable();

            // The entrega window spans whole years, from 1 January of _FechaMin's year to 31
            // December of _FechaMax's year, so a filter covering part of a year still admits any
            // entrega in that year. Rows with an empty facturaven or a NULL entrega pass
            // regardless of the window.
            loSQL.Append($@"
                    SELECT 
                        ah.empresa, 
                        ah.periodo as ejercicio, 
                        ah.refbien as referencia_partinve,
                        ah.cuenta as cuenta_partinve, 
                        max(ah.fecha), max(ah.estado) as siiestado, max(ah.tipoenv) as siitipenv, 
                        max(ah.linea) as linea, 
                        max(ah.tipo) as tipobien, 
                        {DB.SQLIif("max(ah.tipoenv)=3 and max(ah.estado)=1",
                                    "'Asiento de regularización del bien eliminado del sistema. Ya se ha notificado la baja.'",
                                    "'Asiento de regularización del bien eliminado del sistema. En el próximo envío se notificará de la baja.'") + " as incidencia, "}
                        {DB.SQLIif("max(ah.tipoenv)=3 and max(ah.estado)=1", "4", "3") + " as siitesig,    "}
                        cast(1 as bit) as siinofact,
                        max(ap.fecha) as fecha_partinve, max(ap.importe) as importe, max(ap.inici_amor) as fecha_inicio, max(ap.adquisicion) as adquisicion, 
                        max(ap.operacion) as fecha_operacion, max(ap.facturacom) as factura, max(ap.proveedor) as cuenta, max(ca.fecha) as fecha_expe_com, 
                        max(ap.bimpocom) as bimpocom, max(ap.cuota_sop) as cuota_sop, max(ap.cuota_dedu) as cuota_dedu, max(ap.porcen_pro) as porcen_pro, 
                        max(ap.entrega) as entrega, max(ap.bimpoven) as bimpoven, max(ap.cuota_rep) as cuota_rep, max(ap.sujexenta) as sujexenta, 
                        max(ap.catastral) as catastral, max(ap.asicompra) as asicompra, max(ap.tipo_iva) as tipo_iva, max(ap.siiautoriz) as siiautoriz, 
                        max(ap.siinifsuc) as siinifsuc, max(ap.siirazsuc) as siirazsuc, max(ap.porcen_pro) AS proanudef, max(ap.facturaven) as identrega, 
                        max(ap.referencia) as refbien, max(ap.guid_id) as guid_id, max(ap.mot_baja) as motivo_baja,   
                        max(ap.titulo) as titulobien, CAST(0 as int) as titulobienid, max(ap.tipobien) as tipobienpa, CAST(0 as int) as tipobienid,
                        max(ap.tipovehic) as tipovehic, max(ap.matricula) as matricula, max(ap.numero) as telefono, max(ap.otro_iden) as desc_adi_bien, 
                        max(re.referencia) as refcatastral, max(re.via) as siglavia, max(re.nomvia) as via, max(re.numero) as numerovia, max(re.municipio) as municipio,
                        CAST(0.0 as Decimal(13, 2)) as regdedefe, CAST(0.0 as Decimal(3, 0)) as porcen_pro_ini,
                        {DB.SQLIif("max(ap.FACTURAVEN)='' and coalesce(max(aa.asi), space(20)) != ''", "coalesce(max(a.debe) + max(a.haber), CAST(0.0 as Decimal(13, 2)))", "0")} as reganuded,
                        coalesce(max(aa.asi), space(20)) AS asi, 0 AS asiento,
                        {DB.SQLAlltrim("coalesce(max(pa.letra),'ES')")} AS letra_pais, coalesce(max(m.id_fiscal), 1) AS id_fiscal, max(ap.claveidbie) AS idbien,
                        max(p.cif) as cif, max(p.nombre) as nombre, max(p.nombre2) as nombre2, max(p.comunitari) as comunitari, max(t.tipo) AS iva_tipo
                    FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} ah      
                        INNER JOIN {DB.SQLDatabase("AMORTIZA", "partinve")} ap ON ah.empresa = ap.empresa and ah.cuenta = ap.cuenta and ah.refbien = ap.referencia 
                        LEFT JOIN {DB.SQLDatabase("AMORTIZA", "asicierre")} aa ON ah.empresa = aa.empresa and ah.cuenta = aa.cuenta and ah.refbien = aa.referencia and ah.periodo = aa.ejercicio                        
                        LEFT JOIN {DB.SQLDatabase("GESTION", "asientos")} a on aa.empresa = a.empresa and aa.asi=a.asi   
                        LEFT JOIN {DB.SQLDatabase("GESTION", "c_albcom")} ca on ap.empresa = ca.empresa and ap.facturacom = ca.factura and ap.proveedor = ca.proveedor
                        LEFT JOIN {DB.SQLDatabase("GESTION", "tipo_iva")} t on ap.tipo_iva = t.codigo
                        LEFT JOIN {DB.SQLDatabase("GESTION", "cuentas")} c on ap.cuenta = c.codigo
                        LEFT JOIN {DB.SQLDatabase("GESTION", "proveed")} p on ap.proveedor = p.codigo
                        LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} m on p.codigo = m.cuenta
                        LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} pa on p.pais = pa.codigo       
                        LEFT JOIN {DB.SQLDatabase("COMUNES", "modrefec")} re on ap.catastral = re.codigo     
                    WHERE {EW_GLOBAL._Consolida("ah.empresa", false, false, "")}  and ah.periodo = {DB.SQLString(_cAny)}   
                         and (ap.facturaven = '' or (ap.entrega is null) or 
                                (ap.entrega >= {DB.SQLString(new DateTime(_ConfiguracionFiltros._FechaMin.Year, 1, 1))} and
                                 ap.entrega <= {DB.SQLString(new DateTime(_ConfiguracionFiltros._FechaMax.Year, 12, 31))}))  
                        AND ah.estado != 3
                        AND ah.tipo = 'BIE'
                        AND {DB.SQLNvl("aa.asi", "SPACE(1)")} = SPACE(1)
                    GROUP BY ah.empresa, ah.periodo, ah.refbien, ah.cuenta
                    ORDER BY ah.refbien, ah.cuenta
                    ");

            if (loSQL.Length > 0)
            {
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultaBajasBienesInversion(loSQL.ToString(), ref _dtBajasBienesInversion, _EjerciciosConsulta(), _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBajasBienesInversion);

            return liRtn;
        }

        /// <summary>
        /// Finds 'ALN' history entries of _cAny, each at its highest line per company, account and
        /// reference, whose estado is not 3 and that no longer have a mod347i record through
        /// modrefec for that company and account. For cif and nombre, identification falls back
        /// from clientes to proveed to cuentas.
        /// </summary>
        private bool ConsultaBajasArrendamientosLocalNegocio()
        {
            bool liRtn = false;

            StringBuilder loSQL = new StringBuilder();
            _dtDatosBajasArrendamientosLocalNegocio = new DataTable();

            // siitesig is 4 when tipoenv is 3 and estado is 1, and 3 otherwise; the incidencia
            // text follows the same condition. operacion is the constant 2.
            loSQL.Append($@"
                    SELECT 
                        his.empresa, his.periodo as ejerciciohist, his.cuenta as cuenta,
                        his.situacion as situacioninm, his.referencia as refcatastral, his.dir_inmueb as direccioninmueble,
                        his.fecha, his.estado as siiestado, his.tipoenv as siitipenv, 
                        his.linea as linea, 
                        coalesce(cli.cif,coalesce(pro.cif,c.cif)) AS cif, 
                        coalesce(cli.nombre,coalesce(pro.nombre,c.nombre)) AS nombre,
                        coalesce(cli.nombre2,coalesce(pro.nombre2,'')) AS nombre2,
                        2 AS operacion,
                        {DB.SQLIif("his.tipoenv=3 and his.estado=1",
                                    "'Arrendamiento del local eliminado del sistema. Ya se ha notificado la baja.'",
                                    "'Arrendamiento del local eliminado del sistema. En el próximo envío se notificará de la baja.'") + " as incidencia, "}
                        {DB.SQLIif("coalesce(his.empresa, '') != ''", "1", "0") + " AS siihist, "}
                        {DB.SQLIif("his.tipoenv = 3 and his.estado = 1", "4", "3") + " as siitesig,    "}
                        cast(1 as bit) as siinofact,
                        his.importe as importe,
                        mr.referencia AS refer_mr, mr.nomvia, 
                        mi.codigo AS codigoref_mi,
                        coalesce(idfis.id_fiscal,1) as idfiscal
                    FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} his    
                            INNER JOIN
                            (
                                SELECT empresa, cuenta , modelo, MAX(periodo) AS periodo, MAX(linea) As linea, MAX(referencia) AS referencia
                                FROM  {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} 
                                WHERE {EW_GLOBAL._Consolida("empresa", false, false, "")} AND modelo = {DB.SQLString(_Modelo)} AND periodo =  {DB.SQLString(_cAny)} AND tipo = 'ALN'
                                GROUP BY empresa, modelo, tipo, periodo, cuenta, referencia
                            ) AS linmax
                            ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.modelo = linmax.modelo AND his.linea = linmax.linea AND his.referencia = linmax.referencia
                        LEFT JOIN {DB.SQLDatabase("COMUNES", "modrefec")} mr ON mr.referencia = his.referencia                        
                        LEFT JOIN {DB.SQLDatabase("GESTION", "mod347i")} mi ON mi.empresa = his.empresa and mi.codigo = mr.codigo AND mi.cuenta = his.cuenta 
                        LEFT JOIN {DB.SQLDatabase("GESTION", "cuentas")} c on c.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli on cli.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "proveed")} pro on pro.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} idfis on his.cuenta = idfis.cuenta
                    WHERE {EW_GLOBAL._Consolida("his.empresa", false, false, "")}  and his.periodo = {DB.SQLString(_cAny)}   
                        AND his.estado != 3
                        AND his.tipo = 'ALN'
                        AND {DB.SQLNvl("mi.codigo", "SPACE(1)")} = SPACE(1)
                    ORDER BY his.empresa, his.cuenta, his.referencia
                    ");

            if (loSQL.Length > 0)
            {
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultaBajasArrendamientosLocalNegocio(loSQL.ToString(), ref _dtDatosBajasArrendamientosLocalNegocio, _EjerciciosConsulta(), _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosBajasArrendamientosLocalNegocio);

            return liRtn;
        }

        /// <summary>
        /// Finds 'SEG' history entries of _cAny at their highest line per model, company, type,
        /// account, claveop and period, excluding estado 3. It keeps those whose matching IVA total
        /// is absent or below 3005.06. The IVA total sums bimpo + iva + recargo of ivasopor and
        /// ivareper lines within the filter dates whose entry operacion is 5 or 14, per company,
        /// account and operacion.
        /// </summary>
        private bool ConsultaBajasOperacionesSeguros()
        {
            bool liRtn = false;

            StringBuilder loSQL = new StringBuilder();
            _dtDatosBajasOperacionesSeguros = new DataTable();

            // claveop 'A' maps to operacion 14 and any other value to 5, both in the output column
            // and in the join to the IVA totals. For example, a claveop 'A' account whose
            // operacion 14 lines sum to 4000 is dropped, while one summing to 2000 is kept. The
            // inner UNION removes identical rows across the two IVA tables before summing.
            loSQL.Append($@"
                    SELECT 
                        his.empresa, his.periodo as ejerciciohist, his.cuenta as cuenta,
                        his.situacion as situacioninm, his.dir_inmueb as direccioninmueble,
                        his.fecha, his.estado as siiestado, his.tipoenv as siitipenv, 
                        his.linea as linea, 
                        coalesce(cli.cif,coalesce(pro.cif,c.cif)) AS cif, 
                        coalesce(cli.nombre,coalesce(pro.nombre,c.nombre)) AS nombre,
                        coalesce(cli.nombre2,coalesce(pro.nombre2,'')) AS nombre2,
                        {DB.SQLIif("his.claveop = 'A'", "14", "5")} as operacion,
                        {DB.SQLIif("his.tipoenv=3 and his.estado=1",
                                    "'Operación de seguro eliminado del sistema. Ya se ha notificado la baja.'",
                                    "'Operación de seguro eliminado del sistema. En el próximo envío se notificará de la baja.'") + " as incidencia, "}
                        {DB.SQLIif("coalesce(his.empresa, '') != ''", "1", "0") + " AS siihist, "}
                        {DB.SQLIif("his.tipoenv = 3 and his.estado = 1", "4", "3") + " as siitesig,    "}
                        cast(1 as bit) as siinofact,
                        his.importe as importe,
                        coalesce(idfis.id_fiscal,1) as idfiscal,
                        iva.operacion as oper,
                        iva.importe as importeiva,
                        his.guid_id as guid_id,
                        his.periodo as ejercicio
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} his  
                        LEFT JOIN
                            (   SELECT iva.empresa, iva.cuenta, iva.operacion, sum(importe) as importe
                                 FROM
                                    (SELECT iva.empresa, iva.cuenta, asientos.operacion as operacion, iva.bimpo + iva.iva + iva.recargo as importe
                                    FROM  {DB.SQLDatabase("gestion", "ivasopor")} as iva
                                    LEFT JOIN {DB.SQLDatabase("gestion", "asientos")} asientos ON asientos.empresa = iva.empresa AND asientos.asi = iva.asi AND asientos.factura = iva.numfra   
                                    WHERE iva.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND iva.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} 
                                          AND (asientos.operacion = 5 or asientos.operacion = 14)
                                    UNION
                                    SELECT iva.empresa, iva.cuenta, asientos.operacion as operacion, iva.bimpo + iva.iva + iva.recargo as importe
                                    FROM  {DB.SQLDatabase("gestion", "ivareper")} as iva
                                    LEFT JOIN {DB.SQLDatabase("gestion", "asientos")} asientos ON asientos.empresa = iva.empresa AND asientos.asi = iva.asi AND asientos.factura = iva.numfra   
                                    WHERE iva.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND iva.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)} 
                                          AND (asientos.operacion = 5 or asientos.operacion = 14)) as iva
                                GROUP BY iva.empresa, iva.cuenta, iva.operacion
                            ) AS iva on iva.empresa = his.empresa and iva.cuenta=his.cuenta and iva.operacion = {DB.SQLIif("his.claveop = 'A'", "14", "5")}                             
                        LEFT JOIN {DB.SQLDatabase("GESTION", "cuentas")} c on c.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli on cli.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "proveed")} pro on pro.codigo = his.cuenta
                        LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} idfis on his.cuenta = idfis.cuenta
						LEFT JOIN ( SELECT modelo, empresa, tipo, cuenta, claveop, periodo, Max(linea) as linea from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} group by modelo, empresa, tipo, cuenta, claveop, periodo  
								   )  AS hismaxlinea on hismaxlinea.modelo = his.modelo AND hismaxlinea.empresa = his.empresa AND hismaxlinea.tipo= his.tipo AND hismaxlinea.cuenta= his.cuenta AND hismaxlinea.claveop= his.claveop AND hismaxlinea.periodo = his.periodo								
                        WHERE {EW_GLOBAL._Consolida("his.empresa", false, false, "")}  and his.periodo = {DB.SQLString(_cAny)}   
                        AND his.estado != 3
                        AND his.tipo = 'SEG'
                        AND (iva.operacion is null or iva.importe < 3005.06)
                        AND his.linea = hismaxlinea.linea
                        ORDER BY his.empresa, his.cuenta                         
                    ");

            if (loSQL.Length > 0)
            {
                // Unlike the other Bajas queries, this call receives no exercise list.
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultaBajasOperacionesSeguros(loSQL.ToString(), ref _dtDatosBajasOperacionesSeguros, _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosBajasOperacionesSeguros);

            return liRtn;
        }

        /// <summary>
        /// Runs directly through DB.SQLExecEjer for the queried exercises. It returns one row per
        /// company and invoice, with the max of account, base and retention.
        /// </summary>
        private bool ConsultarDatosRetencionesSoportadas()
        {
            var lcEjercicio = _EjerciciosConsulta();
            bool liRtn = false;
            StringBuilder loSQL = new StringBuilder();
            _dtDatosRetencionesSoportadas = new DataTable();

            loSQL.Append($@"SELECT r.empresa, MAX(r.cuenta) AS cuenta, r.numfra AS factura,
                          MAX(r.base) AS bimpo, MAX(r.retencio) AS retencion 
                          FROM [multiples_ejercicios].dbo.retsopor r 
                          LEFT JOIN [multiples_ejercicios].dbo.ivasopor ig ON ig.empresa = r.empresa AND ig.numfra = r.numfra AND ig.cuenta = r.cuenta 
                          WHERE {EW_GLOBAL._Consolida("r.Empresa", false, false, "")} AND r.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND r.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)}
                          GROUP BY r.empresa, r.numfra");

            if (loSQL.Length > 0)
            {
                // Unlike the data access queries, this result is not passed to the testing
                // capture.
                liRtn = DB.SQLExecEjer(loSQL.ToString(), ref _dtDatosRetencionesSoportadas, lcEjercicio);
            }

            return liRtn;
        }

        /// <summary>
        /// Returns ivareper lines within the filter dates that have a non-retention 'R' mod347i
        /// record, with the situacion and referencia of its modrefec code. The INNER JOINs drop
        /// invoices without such a record.
        /// </summary>
        private bool ConsultarDatosReferenciasCatastrales()
        {
            var lcEjercicio = _EjerciciosConsulta();
            bool liRtn = false;
            StringBuilder loSQL = new StringBuilder();
            _dtDatosReferenciasCatastrales = new DataTable();

            loSQL.Append($@"SELECT i.empresa, i.cuenta, i.numfra,
                   m.situacion, m.referencia
                   FROM [multiples_ejercicios].dbo.ivareper i LEFT JOIN [multiples_ejercicios].dbo.clientes c ON c.codigo = i.cuenta
                   INNER JOIN [multiples_ejercicios].dbo.mod347i inm ON inm.empresa = i.empresa AND inm.numfra = i.numfra AND inm.tipo = 'R' AND inm.retencion = {DB.SQLString(false)}
                   INNER JOIN {DB.SQLDatabase("COMUNES", "modrefec")}  m ON m.codigo = inm.codigo 
                   WHERE {EW_GLOBAL._Consolida("i.Empresa", false, false, "")} AND i.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND i.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)}");

            if (loSQL.Length > 0)
            {
                liRtn = DB.SQLExecEjer(loSQL.ToString(), ref _dtDatosReferenciasCatastrales, lcEjercicio);
            }

            return liRtn;
        }

        /// <summary>
        /// Loads mod347i rows with their modrefec data. 'R' rows are filtered by the IVA operation
        /// date and 'S' rows by the retreper date, both within _FechaMin.._FechaMax. The query
        /// creates trimestre1..trimestre4 as zero decimals, and after loading,
        /// ImporteFechaTrimestre copies each row's importe into the column for its quarter.
        /// </summary>
        private bool ConsultarReferenciasCatastralesTrimestre()
        {
            StringBuilder loSQL = new StringBuilder();
            bool liRtn = false;
            _dtDatosReferenciasCatastralesTrimestre = new DataTable();

            // importe is RR.base for 'S' rows and M3.importe for all others.
            loSQL.Append($@"
                  SELECT M3.codigo, M3.numfra, M3.cuenta, MR.referencia as refcatastral, MR.situacion as situacioninm, M3.tipo, M3.guid_id, MR.nomvia AS DireccionInmueble, 
                  {DB.SQLIif("M3.tipo = 'S'", "RR.base", "M3.importe")} as importe,                  
                  a.fecha, i.fechaoper, 000000000000000.000000 as trimestre1,  000000000000000.000000 as trimestre2,  000000000000000.000000 as trimestre3,  000000000000000.000000 as trimestre4
                  FROM {DB.SQLDatabase("GESTION", "mod347i")}  M3
                  INNER JOIN {DB.SQLDatabase("COMUNES", "modrefec")} MR ON M3.codigo = MR.codigo
                  LEFT JOIN {DB.SQLDatabase("GESTION", "asientos")} a ON a.empresa = M3.empresa AND a.asi = M3.asi
                  LEFT JOIN {DB.SQLDatabase("GESTION", "ivareper")} i ON a.empresa = i.empresa AND a.factura = i.numfra
                  LEFT JOIN {DB.SQLDatabase("GESTION", "retreper")} RR ON M3.empresa = RR.empresa AND M3.cuenta = RR.cuenta AND M3.numfra = RR.numfra AND M3.asiret = RR.asi 
                  WHERE {EW_GLOBAL._Consolida("M3.Empresa", false, false, "")}
                  AND ((M3.tipo = 'R' AND i.fechaoper >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND i.fechaoper <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)}) 
                   OR (M3.tipo = 'S'AND RR.fecha >= {DB.SQLString(_ConfiguracionFiltros._FechaMin)} AND RR.fecha <= {DB.SQLString(_ConfiguracionFiltros._FechaMax)})) ");

            if (loSQL.Length > 0)
            {
                liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultarReferenciasCatastralesTrimestre(loSQL.ToString(), ref _dtDatosReferenciasCatastralesTrimestre, _Pantalla);
            }

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosReferenciasCatastralesTrimestre);

            // Rows are changed in place; ToList materialises the row list before the loop runs.
            if (_dtDatosReferenciasCatastralesTrimestre != null && _dtDatosReferenciasCatastralesTrimestre.Rows.Count > 0)
            {
                _dtDatosReferenciasCatastralesTrimestre.AsEnumerable().ToList().ForEach((datarow) =>
                {
                    ImporteFechaTrimestre(datarow);
                });
            }

            return liRtn;
        }

        /// <summary>
        /// Picks the date by type (fechaoper for 'R', fecha otherwise) and writes importe into
        /// trimestre{n}, where n comes from ExtensionesFUNCTIONS.__ObtenerTrimeste. Example: for an
        /// 'S' row, if the helper returns 2 for its fecha, importe goes into trimestre2 and the
        /// other three columns stay 0. A missing column or a NULL date leaves the row unchanged.
        /// </summary>
        private void ImporteFechaTrimestre(DataRow toDataRow)
        {
            if (toDataRow.Table.Columns.Contains("importe") == false)
                return;

            string lcTipo = Convert.ToString(toDataRow["tipo"]) == "R" ? "fechaoper" : "fecha";

            if (toDataRow.Table.Columns.Contains(lcTipo) == false)
                return;

            if (toDataRow[lcTipo] == DBNull.Value)
                return;
            
            int quarter = ExtensionesFUNCTIONS.__ObtenerTrimeste(Convert.ToDateTime(toDataRow[lcTipo]));

            // The query creates only trimestre1 to trimestre4, so the column lookup succeeds only
            // for a helper result from 1 to 4.
            toDataRow[$"trimestre{quarter}"] = Convert.ToDecimal(toDataRow["importe"]); //Importe
        }

        /// <summary>
        /// Returns the SQL for the 'MET' history of _cAny rather than running it. The query takes
        /// the latest line per company, model, period and account, with client, fiscal id and
        /// country. incidencia is the 'already notified' text when tipoenv is 3 and estado is 1,
        /// and the stored motivo otherwise. The field is reset to an empty table at the start.
        /// </summary>
        public override string _ConsultaDatosHistorialMetalico()
        {
            StringBuilder loSQL = new StringBuilder();

            _dtDatosHistorialImportesEnMetalico = new DataTable();

            loSQL.Append($@"SELECT his.empresa, his.cuenta , cli.cif, cli.nombre, cli.nombre2, his.fecha as fecha_envio , his.estado AS siiestado ,his.tipoenv AS siitipenv, his.periodo AS ejercicio, 
                            {DB.SQLIif("his.tipoenv=3 and his.estado=1",
                                    "'Cobro en metálico eliminado del sistema. Ya se ha notificado la baja.'",
                                    "his.motivo")} as incidencia,
                            his.importe,
                             coalesce(idfis.id_fiscal,1) as idfiscal, coalesce(cli.pais,'') as cod_pais, coalesce(pais.letra,'') as letra_pais, coalesce(pais.nombre,'') as pais
                            FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} his 
                                INNER JOIN
                                (
                                    SELECT empresa, cuenta , modelo, MAX(periodo) AS periodo, MAX(linea) As linea
                                    FROM  {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} 
                                    WHERE {EW_GLOBAL._Consolida("empresa", false, false, "")} AND modelo = {DB.SQLString(_Modelo)} AND periodo =  {DB.SQLString(_cAny)} AND tipo = 'MET'
                                    GROUP BY empresa, modelo, tipo, periodo, cuenta
                                ) AS linmax
                                ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.modelo = linmax.modelo AND his.linea = linmax.linea
                                LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli ON cli.codigo = his.cuenta
                                LEFT JOIN {DB.SQLDatabase("GESTION", "modidfis")} idfis On idfis.cuenta = his.cuenta
                                LEFT JOIN {DB.SQLDatabase("COMUNES", "paises")} pais ON pais.codigo = cli.pais
                                WHERE {EW_GLOBAL._Consolida("his.empresa", false, false, "")} AND his.periodo =  {DB.SQLString(_cAny)} AND tipo = 'MET'");

            return loSQL.ToString();
        }

        /// <summary>
        /// Runs through DB.SQLExec with no exercise list. It returns the latest 'ALN' line per
        /// company, account and reference for this model and _cAny, with the client's cif and
        /// names.
        /// </summary>
        private bool ConsultarDatosHistorialArrendamientosLocalNegocio()
        {
            bool liRtn = false;
            StringBuilder loSQL = new StringBuilder();
            _dtDatosHistorialArrendamientosLocalNegocio = new DataTable();

            loSQL.Append($@"SELECT his.empresa, his.cuenta , cli.cif, cli.nombre, cli.nombre2, 
                            his.fecha , his.estado AS siiestado ,his.tipoenv AS siitipenv, his.periodo AS ejercicio , his.motivo AS incidencia, his.importe,
                            his.referencia, his.situacion, his.dir_inmueb
                            FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} his 
                                INNER JOIN
                                (
                                    SELECT empresa, cuenta , modelo, MAX(periodo) AS periodo, MAX(linea) As linea, MAX(referencia) AS referencia
                                    FROM  {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} 
                                    WHERE {EW_GLOBAL._Consolida("empresa", false, false, "")} AND modelo = {DB.SQLString(_Modelo)} AND periodo =  {DB.SQLString(_cAny)} AND tipo = 'ALN'
                                    GROUP BY empresa, modelo, tipo, periodo, cuenta, referencia
                                ) AS linmax
                                ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.modelo = linmax.modelo AND his.linea = linmax.linea AND his.referencia = linmax.referencia
                                LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli ON cli.codigo = his.cuenta
                                WHERE {EW_GLOBAL._Consolida("his.empresa", false, false, "")} AND his.periodo =  {DB.SQLString(_cAny)} AND tipo = 'ALN'");

            if (loSQL.Length > 0)
            {
                liRtn = DB.SQLExec(loSQL.ToString(), ref _dtDatosHistorialArrendamientosLocalNegocio);
            }

            return liRtn;
        }

        /// <summary>
        /// Same as the arrendamientos history, but for 'SEG', keyed by account and claveop instead
        /// of by reference.
        /// </summary>
        private bool ConsultarDatosHistorialOperacionesSeguros()
        {
            bool liRtn = false;
            StringBuilder loSQL = new StringBuilder();
            _dtDatosHistorialOperacionesSeguros = new DataTable();

            loSQL.Append($@"SELECT his.empresa, his.cuenta , cli.cif, cli.nombre, cli.nombre2, 
                            his.fecha , his.estado AS siiestado ,his.tipoenv AS siitipenv, his.periodo AS ejercicio , his.motivo AS incidencia, his.importe,
                            his.referencia, his.situacion, his.dir_inmueb, his.claveop
                            FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} his 
                                INNER JOIN
                                (
                                    SELECT empresa, cuenta , modelo, MAX(periodo) AS periodo, MAX(linea) As linea, MAX(referencia) AS referencia, claveop
                                    FROM  {DB.SQLDatabase(FACTUCERT._NombreAddOn, "hisanual")} 
                                    WHERE {EW_GLOBAL._Consolida("empresa", false, false, "")} AND modelo = {DB.SQLString(_Modelo)} AND periodo =  {DB.SQLString(_cAny)} AND tipo = 'SEG'
                                    GROUP BY empresa, modelo, tipo, periodo, cuenta, claveop
                                ) AS linmax
                                ON his.empresa = linmax.empresa AND his.periodo = linmax.periodo AND his.cuenta = linmax.cuenta AND his.modelo = linmax.modelo AND his.linea = linmax.linea AND his.claveop = linmax.claveop
                                LEFT JOIN {DB.SQLDatabase("GESTION", "clientes")} cli ON cli.codigo = his.cuenta
                                WHERE {EW_GLOBAL._Consolida("his.empresa", false, false, "")} AND his.periodo =  {DB.SQLString(_cAny)} AND tipo = 'SEG'");

            if (loSQL.Length > 0)
            {
                liRtn = DB.SQLExec(loSQL.ToString(), ref _dtDatosHistorialOperacionesSeguros);
            }

            return liRtn;
        }


        /// <summary>
        /// Reads codigo and predet from MOD140240A for the company in wc_empresa through the data
        /// access layer, then hands the result to the testing capture.
        /// </summary>
        private bool ConsultarDatosAutorizaciones()
        {
            StringBuilder loSQL = new StringBuilder();
            _dtDatosAutorizaciones = new DataTable();

            loSQL.Append($@"SELECT codigo, predet
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "MOD140240A")}
                                WHERE empresa = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}");

            bool liRtn = _modeloFiscalLibrosFactucertBaseDA.ConsultarDatosAutorizaciones(loSQL.ToString(), ref _dtDatosAutorizaciones, _Pantalla);

            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtDatosAutorizaciones);

            return liRtn;
        }


        /// <summary>
        /// Registers the fragment set for every section once; each call replaces its own key
        /// through _PersonalizacionDatosRefresh. The Cobros and Pagos calls each register two keys.
        /// </summary>
        private void InicializarConsultas()
        {
            _CamposTablasIVARepercutido();
            _CamposTablasIVAExento();
            _CamposTablasIVASoportado();
            _CamposTablasEOS();
            _CamposTablasBajasEOS();
            _CamposTablasBajasIVASoportado();
            _CamposTablasBajasIVARepercutido();
            _CamposTablasBajasIVAExento();
            _CamposTablasCobrosRECC();
            _CamposTablasPagosRECC();
            _CamposTablasBienes();
        }

        /// <summary>
        /// Maps the configured territory to the status service key. For any other territory value,
        /// _ClaveEstadoServicio keeps its previous value.
        /// </summary>
        private void ClaveEstadoServicio()
        {
            switch (FACTUCERT._FactuCertConfig._Territorio)
            {
                case (int)TerritoriosFactuCert.Alava: _ClaveEstadoServicio = "TICKETBAIARABA"; break;
                case (int)TerritoriosFactuCert.Guipuzcoa: _ClaveEstadoServicio = "TICKETBAIGIPUZKOA"; break;
                case (int)TerritoriosFactuCert.Vizcaya: _ClaveEstadoServicio = "TICKETBAIBIZKAIA"; break;
            }
        }

        /// <summary>
        /// "PRE" selects the pre-production send environment; every other value, including an empty
        /// one, selects production.
        /// </summary>
        private void EntornoServicio()
        {
            if (FunctionsFactuCert._GetEntorno() == "PRE")
                _Entorno = CallaBex.S50.Modelos.Clases.eEntornosModelos.EnvioPre;
            else
                _Entorno = CallaBex.S50.Modelos.Clases.eEntornosModelos.EnvioPro;
        }

        /// <summary>
        /// Takes the lock in a single UPDATE that only succeeds while the column is empty, so two
        /// users racing for it cannot both win: the second finds the column filled and affects no
        /// rows. Returns true only when the statement ran and changed at least one row.
        /// </summary>
        private bool BloquearModelo(string tcUsuarioBloqueo)
        {
            var liFilasAfectadas = 0;
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            string lc_SQL = $@"
                           UPDATE {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")}
                           SET {_cCampoBloqueoBloqueo} = {DB.SQLString(tcUsuarioBloqueo)}
                           WHERE empresa = {DB.SQLString(empresa)}
                           AND {_cCampoBloqueoBloqueo} = ''";


            return DB.SQLExec(lc_SQL, out liFilasAfectadas) && liFilasAfectadas > 0;
        }

        /// <summary>
        /// Releases only a lock this instance took. When another user holds the lock, or nothing is
        /// held, it returns true without touching the database. _cUsuarioBloqueo is cleared before
        /// the UPDATE, so even a failed UPDATE leaves this instance holding nothing.
        /// </summary>
        public override bool _DesbloquearModelo()
        {
            if (!_lBloqueadoUsuarioActual)
            {
                return true;
            }

            _cUsuarioBloqueo = string.Empty;
            return DesbloquearModelo();
        }

        /// <summary>
        /// Clears the lock column for the company whoever holds it. _DesbloquearModelo guards it
        /// with the ownership check, and FechaBloqueo and _BloquearModelo call it only after
        /// judging the stored value stale or malformed.
        /// </summary>
        private bool DesbloquearModelo()
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            string lc_SQL = $@"
                           UPDATE {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")}
                           SET {_cCampoBloqueoBloqueo} = ''
                           WHERE empresa = {DB.SQLString(empresa)}";


            return DB.SQLExec(lc_SQL);
        }

        /// <summary>
        /// Decides whether a stored lock is still live. It is live when the Hours component of now
        /// minus the stored time is 0 and both times fall on the same day of the year: a lock
        /// written 45 minutes ago today is live, while one written 1 h 10 min ago is not. A stale
        /// lock is cleared and retaken for tcUsuarioBloqueo. Returns true only for a live lock. An
        /// unparsable date is logged through DB.Registrar_Error and gives false without touching
        /// the lock.
        /// </summary>
        private bool FechaBloqueo(string tcUsuarioBloqueo, string tcFechaBloqueo, DateTime tdFechaActual)
        {
            bool tlSiguienteMas1Hora = false;

            try
            {
                // The stored text is parsed with Convert.ToDateTime, so it has to read back in the
                // format that _BloquearModelo wrote when it interpolated DateTime.Now.
                tlSiguienteMas1Hora = (!(string.IsNullOrWhiteSpace(tcFechaBloqueo))) ? ((tdFechaActual - Convert.ToDateTime(tcFechaBloqueo)).Hours < 1 &&
                                        tdFechaActual.DayOfYear == Convert.ToDateTime(tcFechaBloqueo).DayOfYear) : false;

                if (tlSiguienteMas1Hora == false)
                {
                    if (DesbloquearModelo())
                    {
                        if (BloquearModelo(tcUsuarioBloqueo))
                        {
                            tlSiguienteMas1Hora = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return tlSiguienteMas1Hora;
        }

        /// <summary>
        /// Exposes the epigrafe lookup to derived classes and to code in the same assembly.
        /// </summary>
        protected internal string _Epigrafe()
        {
            return ConsultarEpigrafe();
        }
        /// <summary>
        /// Asks the data access layer for the epigrafe using _Pantalla and captures the result for
        /// testing as an Epigrafe element.
        /// </summary>
        private string ConsultarEpigrafe()
        {
            string lc_epigrafe = _modeloFiscalLibrosFactucertBaseDA.ConsultarEpigrafe(_Pantalla);

            CapturarDatosTestingString(MethodBase.GetCurrentMethod().Name, "Epigrafe", lc_epigrafe);

            return lc_epigrafe;
        }

        /// <summary>
        /// Writes tcDatos wrapped in a root element and a tcRoot element into an XML file named
        /// after the method, but only when wc_sql_log is 'SI' and a debugger is attached. An
        /// existing file is kept, so only the first capture for each method name is stored. Only
        /// Save is inside the try: text that does not parse as XML makes XDocument.Parse throw to
        /// the caller.
        /// </summary>
        private void CapturarDatosTestingString(string tcNombreFichero, string tcRoot, string tcDatos)
        {
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() == "SI" && System.Diagnostics.Debugger.IsAttached)
            {
                var lcRuta = Path.Combine(Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), @"LOGS\Sage50Testing\"), tcNombreFichero.Trim() + ".XML");
                if (!File.Exists(lcRuta))
                {
                    XDocument doc = XDocument.Parse(@"<root><" + tcRoot + ">" + tcDatos + "</" + tcRoot + "></root>");

                    try
                    {
                        doc.Save(lcRuta);
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// Releases the base data and then each cached table of this class, passing each field by
        /// reference to FUNCTIONS._DisposeDatatable. The lazy getters reload a table only while its
        /// field is null.
        /// </summary>
        public override bool _DescargarDatos()
        {
            base._DescargarDatos();

            FUNCTIONS._DisposeDatatable(ref _dtDatosfactucer);
            FUNCTIONS._DisposeDatatable(ref _dtDatosBajafactucer);
            FUNCTIONS._DisposeDatatable(ref _dtDatosReferenciasCatastrales);
            FUNCTIONS._DisposeDatatable(ref _dtDatosReferenciasCatastralesTrimestre);
            FUNCTIONS._DisposeDatatable(ref _dtDatosRetencionesSoportadas);
            FUNCTIONS._DisposeDatatable(ref _dtBajasBienesInversion);
            FUNCTIONS._DisposeDatatable(ref _dtDatosHistorialImportesEnMetalico);
            FUNCTIONS._DisposeDatatable(ref _dtDatosHistorialArrendamientosLocalNegocio);
            FUNCTIONS._DisposeDatatable(ref _dtDatosBajasArrendamientosLocalNegocio);
            FUNCTIONS._DisposeDatatable(ref _dtDatosHistorialOperacionesSeguros);
            FUNCTIONS._DisposeDatatable(ref _dtDatosBajasOperacionesSeguros);

            return true;
        }

        /// <summary>
        /// For model 240 with SII sending, a non-annual date filter is replaced by the last four
        /// days, so running on the 10th gives the 6th to the 10th. If the filter also works by
        /// period, the period whose fechaIni..fechaFin contains the new start date is selected. Any
        /// other combination keeps the base behaviour.
        /// </summary>
        public override void _ConfigurarFiltros()
        {
            bool tl340240 = this is ModeloFiscal240 && FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Plazo == PlazoEnvio.SII;

            if (!_ConfiguracionFiltros._Anual && _ConfiguracionFiltros._Fechas && tl340240)
            {
                _ConfiguracionFiltros._FechaMax = DateTime.Now.Date;
                _ConfiguracionFiltros._FechaMin = DateTime.Now.Date.AddDays(-4);

                if (_ConfiguracionFiltros._Periodo)
                {
                    // Period rows come from _Periodos with fechaIni, fechaFin and periodo columns;
                    // when several match, the first one wins.
                    var trimestre = _Periodos.AsEnumerable().Where(row => _ConfiguracionFiltros._FechaMin >= row.Field<DateTime>("fechaIni") && _ConfiguracionFiltros._FechaMin <= row.Field<DateTime>("fechaFin")).ToList();

                    if (trimestre != null && trimestre.Count() > 0)
                    {
                        var quarter = trimestre.First();
                        _ConfiguracionFiltros._NumeroPeriodo = Convert.ToString(quarter["periodo"]).Trim();
                    }
                }
            }
            else
            {
                base._ConfigurarFiltros();
            }
        }

        /// <summary>
        /// Collects configuration errors on top of the base list, which is requested without
        /// showing a message. If the model does not match the configured ModeloPresentar, the
        /// method returns at once with only that error added. Otherwise it checks the EOS setting
        /// (140 only), the certificate and the IAE code (140 only), and shows all findings together
        /// through _MensajePrevalidarConfiguracion.
        /// </summary>
        public override List<string> _PreValidateConfiguracion(bool tlMensaje = true)
        {
            List<string> lcMesageErrores = base._PreValidateConfiguracion(false);
            string lcError = string.Empty;

            if ((_Modelo == "140" && FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._ModeloPresentar != (int)ModeloPresentar.Modelo140) ||
                (_Modelo == "240" && FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._ModeloPresentar != (int)ModeloPresentar.Modelo240))
            {
                lcMesageErrores.Add($"- Presentación del modelo {_Modelo} en la configuración de empresa Add-ons/Facturación certificada/Modelos 140/240/Opciones generales");

                _MensajePrevalidarConfiguracion(lcMesageErrores);

                return lcMesageErrores;
            }

            // Modelo 140, el cliente tendrá que trabajar obligatoriamente con la opción de registro eos/t.de ingresos y gastos duplicados.
            if (_Modelo == "140" && !EW_GLOBAL._Empresa._TrabajaEOS)
            {
                lcMesageErrores.Add(" - Trabajar con Libro Registro de Ingresos y Gastos en la configuración de empresa Contabilidad/General.");
            }

            // _CertificadoValidoModelos fills lcError, but only the fixed message is added to the
            // list.
            if (FunctionsFactuCert._CertificadoValidoModelos(ref lcError) == false)
            {
                lcMesageErrores.Add(" - Certificado personal para la presentación en la configuración de empresa Add-ons/Facturación certificada/Modelos 140/240");
            }

            if (_Modelo == "140" && string.IsNullOrWhiteSpace(Convert.ToString(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._IAE)))
            {
                lcMesageErrores.Add($"- Código de IAE Bizkaia (Epígrafe) para la presentación en la configuración de empresa Add-ons/Facturación certificada/Modelos 140/240/Opciones específicas para el modelo 140");
            }

            _MensajePrevalidarConfiguracion(lcMesageErrores);

            return lcMesageErrores;
        }

        /// <summary>
        /// Checks whether books may be generated, in this order: the presentation cutoff date, the
        /// model lock, then the trial licence. The first failing check sets _Mensaje_Error and
        /// returns false. A true result means this instance holds the lock and sending is allowed.
        /// </summary>
        public override bool _BloquearPermitirGenerarLibros()
        {
            if (FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._BajaPresentacion)
            {
                // The cutoff applies from _FechaBaja onwards, so sending is already refused on
                // that day itself.
                if (System.DateTime.Now.Date >= Convert.ToDateTime(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._FechaBaja))
                {
                    _Mensaje_Error = $"No se pueden realizar envíos dado que se encuentra en periodo de baja de presentación del modelo. Revise la fecha de baja indicada en opciones generales de la configuración de modelos 140/240.";
                    return false;
                }
            }

            if (_BloquearModelo() == false)
            {
                // After a refused lock, _cUsuarioBloqueo holds the other user's code, which is
                // looked up in COMUNES USUARIOS to show a name.
                string usu = Convert.ToString(DB.SQLValor("USUARIOS", "CODIGO", _cUsuarioBloqueo.Trim(), "NOMBRE", "COMUNES")).Trim();
                _Mensaje_Error = $"El modelo lo está utilizando el usuario {usu} y no puede realizar el envío del modelo.";

                return false;
            }

            // Any trial licence blocks sending, whether or not days remain; only the wording of
            // the message changes.
            if (FACTUCERT._TryBuy())
            {
                string lcClientSharedAddon = "";

                var lcSistemaCertificacion = FACTUCERT._ConsultarCertificacionInstalada();

                // Builds the add-on name shown in the message from the installed certification
                // systems; with both installed it reads 'TicketBAI y VeriFactu'.
                if (lcSistemaCertificacion == SistemasCertificacionInstalados.TicketBai || lcSistemaCertificacion == SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    lcClientSharedAddon = "TicketBAI";
                }

                if (lcSistemaCertificacion == SistemasCertificacionInstalados.VeriFactu || lcSistemaCertificacion == SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    lcClientSharedAddon += (!string.IsNullOrWhiteSpace(lcClientSharedAddon) ? " y " : "") + "VeriFactu";
                }

                var moLicencias = FACTUCERT._Get_Objeto_Modulo_LICENCIAS();
                // A missing licence object counts as 0 days left, which gives the 'in trial'
                // wording.
                var liDiasRestantes = moLicencias?._TryBuyDiasRestantes ?? 0;
                var lcDias = liDiasRestantes.ToString().Trim();

                if (liDiasRestantes < 0)
                {
                    _Mensaje_Error = $"La licencia para el add-on: {lcClientSharedAddon} ha terminado el periodo de pruebas." +
                        Environment.NewLine + Environment.NewLine + "No se puede enviar documentos a la administración.";
                }
                else
                {
                    _Mensaje_Error = $"La licencia para el add-on: {lcClientSharedAddon} está en pruebas." +
                    Environment.NewLine + $"Le quedan {lcDias} días para finalizar la prueba." +
                    Environment.NewLine + Environment.NewLine + "No se puede enviar documentos a la administración.";
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the per-company model lock or reports who holds it. If this instance already holds
        /// the lock, nothing is done. Otherwise it first tries the conditional UPDATE with
        /// 'user#now'. If that fails, it reads the column and then either reports the holder,
        /// judges the lock stale and takes it, or replaces a malformed value.
        /// </summary>
        public override bool _BloquearModelo()
        {
            if (_lBloqueadoUsuarioActual)
            {
                return true;
            }

            bool liRtn = false;

            DataTable lodt = new DataTable();
            
            DateTime loFechaActual = DateTime.Now;
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();

            // Lock format: user code, '#', then DateTime.Now in its default string form. The part
            // after '#' is what FechaBloqueo parses later.
            string lcUsuarioBloqueoNuevo = $"{lcUsuario}#{loFechaActual}";
            
            // On success the column was empty and now belongs to this user.
            liRtn = BloquearModelo(lcUsuarioBloqueoNuevo);
            if(liRtn)
            {
                _cUsuarioBloqueo = lcUsuarioBloqueoNuevo;
                return liRtn;
            }

            // Reached only when the conditional UPDATE changed nothing, because the column was
            // already filled or the statement failed.
            liRtn = DB.SQLExec($@"
                        SELECT {_cCampoBloqueoBloqueo} 
                        FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")}  
                        WHERE empresa = {DB.SQLString(empresa)}", ref lodt);

            // Only the first row's lock column is read; a value containing '#' splits into the
            // user code and the timestamp text.
            if (liRtn && lodt.Rows.Count > 0)
            {
                //Usuario#Fecha
                string[] laUsuarioFecha = Convert.ToString(lodt.Rows[0][_cCampoBloqueoBloqueo]).Split('#');

                // A value without '#' does not follow the lock format. It is cleared and the lock
                // is taken again for this user; the result depends on that update.
                if (laUsuarioFecha.Length > 1)
                {
                    //Se compara la fecha de bloqueo y la actual
                    if (FechaBloqueo(lcUsuarioBloqueoNuevo, laUsuarioFecha[1].Trim(), loFechaActual))
                    {
                        // A live lock belongs to someone else. Only their user code is kept,
                        // without '#', so _lBloqueadoUsuarioActual stays false and the caller can
                        // show the holder's name.
                        _cUsuarioBloqueo = Convert.ToString(laUsuarioFecha[0]).Trim();
                        liRtn = false;
                    } else
                    {
                        // FechaBloqueo judged the lock stale and has already tried to clear it and
                        // retake it for this user, so the instance records itself as the holder.
                        _cUsuarioBloqueo = lcUsuarioBloqueoNuevo;
                    }
                }
                else
                {
                    liRtn = DesbloquearModelo() && BloquearModelo(lcUsuarioBloqueoNuevo);
                    // On failure the field is emptied, so a later _DesbloquearModelo leaves the
                    // column alone.
                    _cUsuarioBloqueo = liRtn ? lcUsuarioBloqueoNuevo : string.Empty;
                }
            }

            return liRtn;
        }
    }
}
