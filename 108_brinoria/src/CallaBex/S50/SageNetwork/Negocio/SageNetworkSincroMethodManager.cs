/*
 * Gathers company, customer, vendor, contact, sales invoice, payment forecast and collection data
 * from the data layer, turns it into bulk sync objects and hands them to a pending-sync manager
 * that queues and sends them. Each send path follows the same order: fetch the DTOs, build a
 * BulkSync, stamp sync dates, write a sync-log record whose JSON lists the affected table IDs,
 * then queue the bulk under that log id and run the pending sends. In the full and automatic
 * syncs, the session's current company uses the manager built in the constructor, while any other
 * company gets a manager built on demand. A static flag marks an invoice batch in progress, and
 * the listaGuidsFra field carries invoice IDs from a type-0 invoice pass into the automatic sync's
 * log. Offboarding deletes pending sends, calls the remote offboarding and marks the company
 * disconnected.
 */
using Newtonsoft.Json;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio.Clases;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio.Clases;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.functions;
using WelreVo.NetStandard20.Models;
using BaseCurrencySync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.BaseCurrencySync;
using ContactSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.ContactSync;
using PaymentAppliedSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.PaymentAppliedSync;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace CallaBex.S50.SageNetwork.Negocio
{
    /// <summary>
    /// Each instance holds one company's sync configuration, its data-access object, the
    /// environment and a pending-sync manager; only the EnvioEnCurso flag is shared between
    /// instances.
    /// </summary>
    public class SageNetworkSincroMethodManager
    {
        #region Public methods
        /// <summary>
        /// Static, so every instance sees the same value; SendSalesInvoicesOneSending sets it true
        /// only for type 1 and clears it in its finally block, and ComprobarEnvioEnCurso reads it.
        /// </summary>
        public static bool EnvioEnCurso { get; set; } = false;
        /// <summary>
        /// Tells SendSalesInvoicesOneSending which phrase to append to the batch log description;
        /// Desconocido, and any other value, appends nothing.
        /// </summary>
        public enum OrigenEnvio
        {
            Facturacion_albaranes = 1,
            Facturacion_cuotas = 2,
            Contabilizacion_facturas = 3,
            Desconocido = 4
        }        
        #endregion

        #region Private attributes
        private string _cAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")).Trim();

        /// <summary>
        /// Configuration for the company passed to the constructor; GenerateZipAndSendSpecial
        /// builds its own local configuration instead of using this one.
        /// </summary>
        private readonly SageNetworkDatosConfigSincro Config;
        /// <summary>
        /// Resolved from the dependency injector in the public constructor; every fetch, date stamp
        /// and log record in this class except the invoice batch and cancellation logs goes through
        /// it.
        /// </summary>
        private readonly ISageNetworkSincroDA DataAcces;
        private readonly SageNetworkEnvironment.SageNetworkEnv Entorno;
        /// <summary>
        /// Pending-sync manager for the configured company: Nuevo queues a bulk under a log id and
        /// EjecutarEnvios runs what is queued.
        /// </summary>
        private readonly SageNetworkSincronismosPendiententes GestorSincronismo;
        /// <summary>
        /// Stays null until SendSalesInvoicesOneSending runs on this instance; that call resets it
        /// to an empty list and fills it with the invoices' log IDs only for type 0, so
        /// SincronizacionAutomatica can merge them into its own log.
        /// </summary>
        private List<TablaIds> listaGuidsFra = null;
        /// <summary>
        /// Folder handed to SageConnectLogic during offboarding; set once by the private
        /// constructor and not changed afterwards.
        /// </summary>
        private string tokenStorageFolder;

        #endregion

        #region Constructors

        private SageNetworkSincroMethodManager()
        {
            // Convert.ToString on a null variable returns an empty string, in which case
            // Path.Combine yields the relative path cid_credentials.
            tokenStorageFolder = Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
        }

        /// <summary>
        /// Chains to the private constructor first, so tokenStorageFolder is already set when the
        /// remaining fields are assigned.
        /// </summary>
        public SageNetworkSincroMethodManager(SageNetworkDatosConfigSincro config)
            : this()
        {
            Config = config;
            DataAcces = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ISageNetworkSincroDA>();
            // The environment is an enum value read once here, so the instance keeps it even if
            // the singleton's current environment changes later.
            Entorno = SageNetworkEnvironment.Instance.CurrentEnv;
            // EnvironmentComponente throws NotSupportedException for any environment other than
            // Sandbox_internal or Production, so construction fails in those cases.
            GestorSincronismo = new SageNetworkSincronismosPendiententes(Config, EnvironmentComponente(Entorno));
        }

        #endregion

        #region Sincro todo
        // Envía todos los datos de la empresa actual
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public async void SincronizarTodo(string codigoEmpresa, TipoSincronizacion tipo = TipoSincronizacion.EnvioDatos, Action callback = null)
        {
            // Envía los datos de la empresa
            SincroCompanyDTO datos = DataAcces.GetEmpresa(codigoEmpresa, SincroAutomatica.Desactivada);
            // Being async void, callers cannot await this method or catch its exceptions. A
            // company the data layer cannot return ends the run here, before anything is sent,
            // dated or logged.
            if (datos == null)
            {
                return;
            }

            // The company itself always goes into the bulk, together with a base-currency entry
            // taken from its DefaultCurrencyCode.
            List<CompanySync> listaDatosEmpresa = new List<CompanySync>() { CrearObjetoCompanySync(datos) };

            // Añade la empresa (compañía) que es el BaseCurrencyCode (en caso de que no esté ya en la lista de compañías a enviar)
            List<BaseCurrencySync> listaMonedaBase = new List<BaseCurrencySync>()
            {
                CrearObjetoBaseCurrencySync(datos)
            };

            // Customer and vendor lists start empty so the Any checks further down still work when
            // nothing was fetched.
            List<CompanySync> listaDatosCliente = new List<CompanySync>();

            List<ContactSync> listaDatosContactoCliente = new List<ContactSync>();
            bool hayContactosCliente = false;

            IEnumerable<SincroContactDTO> customerContacts = new List<SincroContactDTO>();

            // Envía también todos los clientes de la empresa
            List<SincroCompanyDTO> customers = DataAcces.GetClientes(codigoEmpresa, SincroAutomatica.Desactivada).ToList();
            // Customer contacts are queried only when at least one customer was returned, so with
            // no customers no customer contacts are sent even if some exist; vendors follow the
            // same rule below.
            if (customers != null && customers.Count() > 0)
            {
                listaDatosCliente = customers.Select(c => CrearObjetoCompanySync(c)).ToList();

                customerContacts = DataAcces.GetContactosClientes(codigoEmpresa, SincroAutomatica.Desactivada).ToList();
                if (customerContacts != null && customerContacts.Count() > 0) //codigos sage50 sin mirar conectividad
                {
                    // Set only when the contact query returned rows; it later decides the contact
                    // bulk entry, the contact date stamp and the SN_CONTCLI log entry.
                    hayContactosCliente = true;
                    foreach (SincroContactDTO contacto in customerContacts)
                    {
                        listaDatosContactoCliente.Add(CrearObjetoContactSync(contacto));
                    }
                }
            }

            List<CompanySync> listaDatosProveedor = new List<CompanySync>();
            List<ContactSync> listaDatosContactoProveedor = new List<ContactSync>();
            bool hayContactosProveedor = false;
            IEnumerable<SincroContactDTO> vendorContacts = new List<SincroContactDTO>();

            // Envía también todos los proveedores de la empresa
            List<SincroCompanyDTO> vendors = DataAcces.GetProveedores(codigoEmpresa, SincroAutomatica.Desactivada).ToList();
            if (vendors != null && vendors.Count() > 0)
            {
                listaDatosProveedor = vendors.Select(v => CrearObjetoCompanySync(v)).ToList();

                vendorContacts = DataAcces.GetContactosProveedores(codigoEmpresa, SincroAutomatica.Desactivada).ToList();
                if (vendorContacts != null && vendorContacts.Count() > 0)
                {
                    hayContactosProveedor = true;
                    foreach (SincroContactDTO contacto in vendorContacts)
                    {
                        listaDatosContactoProveedor.Add(CrearObjetoContactSync(contacto));
                    }
                }
            }

            // Construye la estructura a enviar y la envía.
            BulkSync bulkSync = new BulkSync();
            // Entries go in this order: company, base currency, customers, customer contacts,
            // vendors, vendor contacts; groups with no rows are left out.
            bulkSync.Add(listaDatosEmpresa);
            bulkSync.Add(listaMonedaBase);

            if (listaDatosCliente.Any())
            {
                bulkSync.Add(listaDatosCliente);
            }

            if (hayContactosCliente)
            {
                bulkSync.Add(listaDatosContactoCliente);
            }

            if (listaDatosProveedor.Any())
            {
                bulkSync.Add(listaDatosProveedor);
            }

            if (hayContactosProveedor)
            {
                bulkSync.Add(listaDatosContactoProveedor);
            }
            // One timestamp is shared by every date stamp in this run, so all records sent
            // together carry the same sync date; the stamps happen before the log record is
            // written and before the bulk is queued.
            DateTime LDFechaSincro;
            // Marca la fecha de los objetos de empresa, clientes y proveedors como fecha de sincronización
            LDFechaSincro = System.DateTime.Now;
            DataAcces.ActualizarSincroDate(codigoEmpresa, customers, LDFechaSincro);
            if (hayContactosCliente)
            {
                DataAcces.ActualizarSincroDate(codigoEmpresa, customerContacts, LDFechaSincro);
            }
            DataAcces.ActualizarSincroDate(codigoEmpresa, vendors, LDFechaSincro);
            if (hayContactosProveedor)
            {
                DataAcces.ActualizarSincroDate(codigoEmpresa, vendorContacts, LDFechaSincro);
            }
            DataAcces.ActualizarSincroDate(codigoEmpresa, datos, LDFechaSincro, SincroAutomatica.Desactivada);

            // The callback runs before the log record is written and before the send, so it does
            // not mark the end of the upload; whether it is null also changes the log text below.
            callback?.Invoke();

            // Genera el registro log para el envío realizado
            List<TablaIds> listaIdsLog = new List<TablaIds>();

            // The company, customers and vendors are logged by their S50GuidId, while contacts are
            // logged by ErpKey.
            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_EMPRESA",
                IDS = new List<string> { datos.S50GuidId }
            };

            // SN_CLIENTE and SN_PROVEED entries are added even when their lists are empty;
            // ClearDuplicatesAndEmpty below drops such entries before serialising.
            TablaIds tablaId2 = new TablaIds()
            {
                Tabla = "SN_CLIENTE",
                IDS = customers.Select(c => c.S50GuidId)
            };

            TablaIds tablaId3 = new TablaIds()
            {
                Tabla = "SN_PROVEED",
                IDS = vendors.Select(v => v.S50GuidId)
            };

            listaIdsLog.Add(tablaId);
            listaIdsLog.Add(tablaId2);
            listaIdsLog.Add(tablaId3);
            if (hayContactosCliente)
            {
                TablaIds tablaId4 = new TablaIds()
                {
                    Tabla = "SN_CONTCLI",
                    IDS = customerContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId4);
            }
            if (hayContactosProveedor)
            {
                TablaIds tablaId4 = new TablaIds()
                {
                    Tabla = "SN_CONTPRO",
                    IDS = vendorContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId4);
            }

            // Besides removing duplicates and empty IDs, this turns the lazy Select results into
            // lists, so the JSON reflects the IDs as they are at this point.
            listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);

            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
            string descripcionLogSincro;

            if (callback == null)
            {
                descripcionLogSincro = "Sincronización inicial de datos. ";
            }
            else
            {
                descripcionLogSincro = "";
            }

            descripcionLogSincro = descripcionLogSincro + "Enviados datos de empresa y todos los clientes y proveedores.";
            string sincroLogId = DataAcces.CrearRegistroSinclog(tipo, codigoEmpresa, descripcionLogSincro, jsonGuidsLog);

            // Compares with the company open in the session: a match uses this instance's
            // pending-sync manager, otherwise a manager is built for codigoEmpresa. The true
            // argument requests a full upload.
            if (EW_GLOBAL._Empresa._Codigo.Equals(codigoEmpresa))
            {
                await GenerateZipAndSend(bulkSync, sincroLogId, true);
            }
            else
            {
                await GenerateZipAndSendSpecial(codigoEmpresa, bulkSync, sincroLogId, true);
            }
        }
        #endregion

        /// <summary>
        /// Takes no parameter and reads the company code from the global wc_empresa variable, so it
        /// reports on the session's company; the data-access object is disposed by the using block.
        /// </summary>
        private bool EsEmpresaConectada()
        {
            bool empresaConectada = false;

            using (SageNetworkEmpresaDA sne = new SageNetworkEmpresaDA())
            {
                empresaConectada = sne.EmpresaConectada(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")));
            }

            return empresaConectada;
        }

        #region Sincro normal
        /// <summary>
        /// Sends only what the data layer returns for automatic sync (SincroAutomatica.Activada).
        /// Customers, vendors, invoices, forecasts and collections are gathered first, invoices go
        /// out in their own batch, then one combined log record is written and the remaining bulk
        /// is queued. As an async void method its exceptions cannot be caught by callers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public async void SincronizacionAutomatica(string codigoEmpresa, TipoSincronizacion tipo = TipoSincronizacion.EnvioDatos, Action callback = null)
        {
            // If the session company is not connected, nothing is fetched, sent or dated and the
            // callback is not invoked.
            if (!EsEmpresaConectada())
            {
                return;
            }

            // Obtiene los clientes y proveedores
            List<CompanySync> listaDatosCliente = new List<CompanySync>();

            List<ContactSync> listaDatosContactoClientes = new List<ContactSync>();
            bool hayContactosCliente = false;
            IEnumerable<SincroContactDTO> customerContacts = new List<SincroContactDTO>();
            List<SincroCompanyDTO> customers = DataAcces.GetClientes(codigoEmpresa, SincroAutomatica.Activada).ToList();

            // Contact queries run only when customers exist, the same rule as in the full sync.
            if (customers != null && customers.Count() > 0)
            {
                listaDatosCliente = customers.Select(c => CrearObjetoCompanySync(c)).ToList();

                customerContacts = DataAcces.GetContactosClientes(codigoEmpresa, SincroAutomatica.Activada).ToList();
                if (customerContacts != null && customerContacts.Count() > 0)
                {
                    hayContactosCliente = true;
                    foreach (SincroContactDTO contacto in customerContacts)
                    {
                        listaDatosContactoClientes.Add(CrearObjetoContactSync(contacto));
                    }
                }
            }

            List<CompanySync> listaDatosProveedor = new List<CompanySync>();

            List<ContactSync> listaDatosContactoProveedor = new List<ContactSync>();
            bool hayContactosProveedor = false;
            IEnumerable<SincroContactDTO> vendorContacts = new List<SincroContactDTO>();
            List<SincroCompanyDTO> vendors = DataAcces.GetProveedores(codigoEmpresa, SincroAutomatica.Activada).ToList();
            if (vendors != null && vendors.Count() > 0)
            {

                listaDatosProveedor = vendors.Select(v => CrearObjetoCompanySync(v)).ToList();

                vendorContacts = DataAcces.GetContactosProveedores(codigoEmpresa, SincroAutomatica.Activada).ToList();
                if (vendorContacts != null && vendorContacts.Count() > 0)
                {
                    hayContactosProveedor = true;
                    foreach (SincroContactDTO contacto in vendorContacts)
                    {
                        listaDatosContactoProveedor.Add(CrearObjetoContactSync(contacto));
                    }
                }
            }

            // Si no hay datos, no envía nada
            BulkSync bulkSync = new BulkSync();
            // Tracks whether anything was gathered; invoices, forecasts and collections also set
            // it further down, and without it no log record, date stamp or send happens.
            bool hasItems = false;

            if (listaDatosCliente.Any())
            {
                bulkSync.Add(listaDatosCliente);
                hasItems = true;
            }
            if (hayContactosCliente)
            {
                bulkSync.Add(listaDatosContactoClientes);
                hasItems = true;
            }

            if (listaDatosProveedor.Any())
            {
                bulkSync.Add(listaDatosProveedor);
                hasItems = true;
            }
            if (hayContactosProveedor)
            {
                bulkSync.Add(listaDatosContactoProveedor);
                hasItems = true;
            }

            //Gestiones de cobros

            // Obtiene las facturas emitidas
            // Facturas de venta --> obtener facturas y pdfs
            int lnTipoSageConnect = 1;
            // Fixed to 1, so the invoice batch below registers sync state, writes its own log
            // record and sends.
            List<documentToSend> lstDocuments = new List<documentToSend>();
            string lcFormatoPDF = string.Empty;
            string lcTemplatePDF = string.Empty;
            List<obveVanFRA> lstFra = new List<obveVanFRA>();
            // Emitted and updated invoices get a PDF template and attachment list from the invoice
            // object before being added; deleted invoices below are added with an empty attachment
            // list.
            lstFra = DataAcces.GetFacturasEmitidas(codigoEmpresa, SincroAutomatica.Activada);

            foreach (obveVanFRA item in lstFra)
            {
                item._ObtenerTemplateGeneracionPdfSageNetwork(out lcTemplatePDF, out lcFormatoPDF);
                List<SageNetworkFicheroAdjuntar> ficherosAdjuntar = item._PrepararFicherosAdjuntosEnvioSageNetwork();
                // lstDocuments is the list later handed to the invoice batch send, so this call is
                // where each invoice enters that batch.
                item.anadirFacturaEnviarSN(item, ficherosAdjuntar, lstDocuments);
            }
            // Obtiene las facturas actualizadas
            List<obveVanFRA> lstFraUpdated = new List<obveVanFRA>();
            lstFraUpdated = DataAcces.GetFacturasUpdated(codigoEmpresa, SincroAutomatica.Activada);

            foreach (obveVanFRA item in lstFraUpdated)
            {
                item._ObtenerTemplateGeneracionPdfSageNetwork(out lcTemplatePDF, out lcFormatoPDF);
                List<SageNetworkFicheroAdjuntar> ficherosAdjuntar = item._PrepararFicherosAdjuntosEnvioSageNetwork();
                item.anadirFacturaEnviarSN(item, ficherosAdjuntar, lstDocuments);
            }
            // Obtiene las facturas borradas
            List<obveVanFRA> lstFraDeleted = new List<obveVanFRA>();
            lstFraDeleted = DataAcces.GetFacturasDeleted(codigoEmpresa, SincroAutomatica.Activada);

            // Deleted invoices have no PDF to attach, so they all share this one empty list.
            List<SageNetworkFicheroAdjuntar> ficherosAdjuntarNulos = new List<SageNetworkFicheroAdjuntar>();

            foreach (obveVanFRA item in lstFraDeleted)
            {
                item.anadirFacturaEnviarSN(item, ficherosAdjuntarNulos, lstDocuments);
            }

            // Obtiene previsiones modificadas (incluidas BORRADAS).
            SageNetworkGestionPrevisionesBU SNGestionPrevisionesBU = new SageNetworkGestionPrevisionesBU();
            List<string> listaGuidsSNPrevicl = new List<string>();
            // The ref list collects the GUIDs of the changed forecasts; they are reused later for
            // the SN_PREVICL log entry, the sync-state update and the date stamp.
            List<PaymentSync> listaDatosPrevis = SNGestionPrevisionesBU.PrevisionesModificadas(ref listaGuidsSNPrevicl);
            // Forecasts and collections go into bulkSync, which is queued later together with the
            // customer and vendor data.
            if (listaDatosPrevis.Count > 0)
            {
                bulkSync.Add(listaDatosPrevis);
            }

            // Obtiene cobros modificados (incluidas BORRADAS).
            List<string> listaGuidsSNCobros = new List<string>();
            List<PaymentAppliedSync> listaDatosCobros = SNGestionPrevisionesBU.CobrosModificados(ref listaGuidsSNCobros);
            if (listaDatosCobros.Count > 0)
            {
                bulkSync.Add(listaDatosCobros);
            }

            // Si no hay facturas, ni actualizadas, no envía nada
            bool lbFra = false;
            // Also true when only forecasts or collections changed; lstDocuments is then empty,
            // the batch send returns at once, and lbFra is still set.
            if (lstFra.Count > 0 || lstFraUpdated.Count > 0 || lstFraDeleted.Count > 0 || listaDatosPrevis.Count > 0 || listaDatosCobros.Count > 0)
            {
                try
                {
                    // hasItems is set before the await, so a failed invoice send still leads to
                    // the log record and date stamps below. The batch is sent through the
                    // controller's Methods object with type 1.
                    hasItems = true;

                    // Envia las facturas
                    await SageNetworkSincroControler.Instance.Methods.SendSalesInvoicesOneSending(lnTipoSageConnect, lstDocuments, bulkSync, OrigenEnvio.Desconocido);
                    lbFra = true;
                }
                catch (Exception ex)
                {
                    // The error is recorded and not rethrown; lbFra stays false, so the final
                    // company re-stamp is skipped.
                    DB.Registrar_Error(ex);
                }
            }


            if (hasItems)
            {
                List<TablaIds> listaIdsLog = new List<TablaIds>();
                // The description is built piece by piece; worked example: customers and forecasts
                // present give "Clientes, Previsiones de cobro", since ", " is added only when
                // text already exists.
                string descripcionLogSincro = string.Empty;

                // Genera el registro log para el envío realizado y actualiza fechas de sincronización
                if (customers.Count() > 0)
                {
                    TablaIds tablaId = new TablaIds()
                    {
                        Tabla = "SN_CLIENTE",
                        IDS = customers.Select(c => c.S50GuidId)
                    };
                    listaIdsLog.Add(tablaId);
                    if (hayContactosCliente)
                    {
                        TablaIds tablaId1 = new TablaIds()
                        {
                            Tabla = "SN_CONTCLI",
                            IDS = customerContacts.Select(c => c.ErpKey)
                        };
                        listaIdsLog.Add(tablaId1);
                    }
                    descripcionLogSincro = descripcionLogSincro + (!string.IsNullOrEmpty(descripcionLogSincro) ? ", " : "") + "Clientes";
                }

                if (vendors.Count() > 0)
                {
                    TablaIds tablaId = new TablaIds()
                    {
                        Tabla = "SN_PROVEED",
                        IDS = vendors.Select(v => v.S50GuidId)
                    };
                    listaIdsLog.Add(tablaId);
                    if (hayContactosProveedor)
                    {
                        TablaIds tablaId1 = new TablaIds()
                        {
                            Tabla = "SN_CONTPRO",
                            IDS = vendorContacts.Select(c => c.ErpKey)
                        };
                        listaIdsLog.Add(tablaId1);
                    }
                    descripcionLogSincro = descripcionLogSincro + (!string.IsNullOrEmpty(descripcionLogSincro) ? ", " : "") + "Proveedores";
                }

                // Añadir guids de facturas y previsiones, recogidos previamente
                if (listaGuidsFra != null && listaGuidsFra.Count > 0)
                {
                    // listaGuidsFra holds IDs only after a type-0 invoice pass on this same
                    // instance; otherwise it is null or empty and no invoice IDs are logged.
                    listaIdsLog.AddRange(listaGuidsFra);
                    descripcionLogSincro = descripcionLogSincro + (!string.IsNullOrEmpty(descripcionLogSincro) ? ", " : "") + "Facturas de venta";
                    if (listaGuidsFra.Any(t => t.Tabla.Equals("SN_CFACVEN")))
                    {
                        SageNetworkGestionPrevisionesBU snFracturaVentaBU = new SageNetworkGestionPrevisionesBU();
                        // Only the first SN_CFACVEN entry is read; each of its GUIDs then has its
                        // sync state made updatable, one call per GUID.
                        List<string> listaGuids = listaGuidsFra.Where(t => t.Tabla.Equals("SN_CFACVEN")).First().IDS.ToList();
                        // Actualiza el estado de sincronismo en SN_CFACVEN.
                        foreach (string item in listaGuids)
                        {
                            snFracturaVentaBU.EnsureUpdatableEstadosincSnCfacven(item);
                        }
                    }
                }
                if (listaGuidsSNPrevicl != null && listaGuidsSNPrevicl.Count > 0)
                {
                    TablaIds tablaId1 = new TablaIds()
                    {
                        Tabla = "SN_PREVICL",
                        IDS = listaGuidsSNPrevicl
                    };
                    listaIdsLog.Add(tablaId1);
                    descripcionLogSincro = descripcionLogSincro + (!string.IsNullOrEmpty(descripcionLogSincro) ? ", " : "") + "Previsiones de cobro";

                    // Actualiza el estado de sincronismo en SN_PREVICL.
                    SageNetworkGestionPrevisionesBU snGestionPrevisionesBU = new SageNetworkGestionPrevisionesBU();
                    // Each changed forecast has its sync state made updatable, one call per GUID.
                    foreach (string item in listaGuidsSNPrevicl)
                    {
                        snGestionPrevisionesBU.EnsureUpdatableEstadosincSnPrevicl(item);
                    }
                }
                // Collections are logged and date-stamped, but unlike forecasts no sync state is
                // made updatable here.
                if (listaGuidsSNCobros != null && listaGuidsSNCobros.Count > 0)
                {
                    TablaIds tablaId2 = new TablaIds()
                    {
                        Tabla = "SN_COBROS",
                        IDS = listaGuidsSNCobros
                    };
                    listaIdsLog.Add(tablaId2);
                    descripcionLogSincro = descripcionLogSincro + (!string.IsNullOrEmpty(descripcionLogSincro) ? ", " : "") + "Cobros de previsiones";
                }

                // Removes null or empty IDs inside each entry; the entries themselves stay even
                // when emptied, so they still count in the check below.
                foreach (TablaIds item in listaIdsLog)
                {
                    item.IDS = item.IDS.Where(t => !string.IsNullOrEmpty(t)).ToList();
                }              
                // With no entries at all, nothing is dated, logged or sent here even when hasItems
                // is true.
                if (listaIdsLog != null && listaIdsLog.Count > 0)
                {
                    DateTime LDFechaSincro;
                    // Marca la fecha de los objetos de empresa, clientes y proveedors como fecha de sincronización
                    LDFechaSincro = System.DateTime.Now;
                    // Marca la fecha de sincro como la actual para los clientes y proveedores
                    DataAcces.ActualizarSincroDate(codigoEmpresa, customers, LDFechaSincro);
                    // Marca la fecha de sincro como la actual para los contactos
                    if (hayContactosCliente)
                    {
                        DataAcces.ActualizarSincroDate(codigoEmpresa, customerContacts, LDFechaSincro);
                    }
                    DataAcces.ActualizarSincroDate(codigoEmpresa, vendors, LDFechaSincro);

                    // Marca la fecha de sincro como la actual para los contactos
                    if (hayContactosProveedor)
                    {
                        DataAcces.ActualizarSincroDate(codigoEmpresa, vendorContacts, LDFechaSincro);
                    }
                    // Marca la fecha de sincro como la actual para las facturas emitidas
                    if (lstFra.Count > 0)
                    {
                        DataAcces.ActualizarSincroDate(codigoEmpresa, vendorContacts, LDFechaSincro);
                    }
                    // Marca la fecha de sincro como la actual para las previsiones de SN.
                    if (listaGuidsSNPrevicl.Count > 0)
                    {
                        // Forecast and collection dates are stamped by GUID list rather than by
                        // DTO.
                        DataAcces.ActualizarSincroDateSNPrevis(codigoEmpresa, listaGuidsSNPrevicl, LDFechaSincro);
                    }
                    // Marca la fecha de sincro como la actual para los cobros de SN.
                    if (listaGuidsSNCobros.Count > 0)
                    {
                        DataAcces.ActualizarSincroDateSNCobros(codigoEmpresa, listaGuidsSNCobros, LDFechaSincro);
                    }

                    // Duplicates and entries with no IDs are dropped before serialising; the log
                    // id returned next ties the queued bulk to this record.
                    listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);
                    string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
                    string sincroLogId = DataAcces.CrearRegistroSinclog(tipo, codigoEmpresa, "Envío automático de datos, en el que se incluye: " + descripcionLogSincro, jsonGuidsLog);

                    // Same company choice as in SincronizarTodo, but without a full upload.
                    if (EW_GLOBAL._Empresa._Codigo.Equals(codigoEmpresa))
                    {
                        await GenerateZipAndSend(bulkSync, sincroLogId, false); // Le llega también aquí el ejecutarEnviosPendientes = false
                    }
                    else
                    {
                        await GenerateZipAndSendSpecial(codigoEmpresa, bulkSync, sincroLogId, false);
                    }

                    // Marca la fecha de sincro como la actual para la empresa y genera registro en log de incro.
                    DataAcces.ActualizarSincroDate(codigoEmpresa, null, LDFechaSincro, SincroAutomatica.Activada, sincroLogId);
                    // After the send, the company row is stamped with the same timestamp and
                    // linked to this log id; the callback then runs, and only on this path.
                    callback?.Invoke();
                }

                // Runs only when the invoice batch call completed without throwing.
                if (lbFra)
                {
                    // 5. Obtenemos el registroLog para añadir al registo de la factura
                    string sincroLogIdAct = DataAcces.ObtenerRegistroSinclog(codigoEmpresa);

                    // A log id fetched for the company is linked to a second company date stamp,
                    // taken at this moment rather than reusing the earlier timestamp.
                    DateTime LDFechaSincroAct;
                    // Marca la fecha de la empresa como fecha de sincronización
                    LDFechaSincroAct = System.DateTime.Now;
                    DataAcces.ActualizarSincroDate(codigoEmpresa, null, LDFechaSincroAct, SincroAutomatica.Activada, sincroLogIdAct);
                }
            }
        }
        #endregion

        #region Envío individual de documentos o catálogos de Sage Conecta
        // Envio de todo el fichero comprimido que lleva la estructura de datos.
        public async Task<bool> GenerateZipAndSend(BulkSync bulkSync, string sincroLogId, bool fullUpload)
        {
            // Pending sends run only when Nuevo reports the bulk was queued; the method returns
            // true in every case, so its result carries no status.
            if (await GestorSincronismo.Nuevo(bulkSync, sincroLogId))
            {
                await GestorSincronismo.EjecutarEnvios(fullUpload);
            }

            return true;
        }
        /// <summary>
        /// Builds a configuration and a pending-sync manager for codigoEmpresa on every call; the
        /// local Config hides the field of the same name, so the instance's own configuration is
        /// not used here.
        /// </summary>
        public async Task<bool> GenerateZipAndSendSpecial(string codigoEmpresa, BulkSync bulkSync, string sincroLogId, bool fullUpload)
        {
            SageNetworkDatosConfigSincro Config = new SageNetworkDatosConfigSincro(codigoEmpresa);
            SageNetworkSincronismosPendiententes gestorSincronismo = new SageNetworkSincronismosPendiententes(codigoEmpresa, Config, EnvironmentComponente(Entorno));

            if (await gestorSincronismo.Nuevo(bulkSync, sincroLogId))
            {
                await gestorSincronismo.EjecutarEnvios(fullUpload);
            }

            return true;
        }
        #endregion

        #region Offboarding
        /// <summary>
        /// Disconnects a company: validates its configuration, stops and deletes its pending sends,
        /// asks the remote side to offboard using an administrator or configured email, and on
        /// success marks the company disconnected and runs AccionesTimer. As an async void method
        /// its exceptions do not reach the caller.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public async void Offboarding(string codigoEmpresa, string guidId, Action callback, int tipoDesconexion = 4, bool mostrarResultado = true)
        {
            SageNetworkDatosConfigSincro datosConfigSincro = new SageNetworkDatosConfigSincro(codigoEmpresa, guidId);
            // An invalid configuration shows a warning and runs the callback without touching
            // pending sends or the remote side.
            if (!datosConfigSincro.IsValid)
            {
                FUNCTIONS._MessageBox("Los datos de configuración de empresa no son validos para operar con Automatizar cobros para la empresa " + codigoEmpresa + ". " + Environment.NewLine + Environment.NewLine + "No se ha podido realizar la desconexión.", "Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The callback is invoked without a null check on every path, so callers must pass
                // one.
                callback.Invoke();
                return;
            }

            SageSXSEnvironment environment = EnvironmentComponente(Entorno);
            // The static field names the company whose sends are to stop; it is set before that
            // company's pending items are deleted.
            SageNetworkSincronismosPendiententes._interrumpirEnviosDeEmpresa = codigoEmpresa;
            new SageNetworkSincronismosPendiententes(codigoEmpresa, datosConfigSincro, environment).BorrarPendientes();

            // Buscar primero email de administrador de SXP para la empresa
            SXPUsuarioDA usrDA = new SXPUsuarioDA();
            // An administrator email found for the company takes precedence over the email held in
            // the configuration.
            string sAdminEmail = usrDA.ObtenerEmailAdministradorSXP(codigoEmpresa);
            string EmailAddress = datosConfigSincro._UserSageIdEmail;
            if (!string.IsNullOrEmpty(sAdminEmail))
            {
                EmailAddress = sAdminEmail;
            }

            SageConnectLogic sageConnectLogic = new SageConnectLogic(environment, EmailAddress, new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(), tokenStorageFolder, "", false, true);
            ClientSageIdInfoDTO clientSageIdInfo = SXPHelperFunctions.CreateClientSageIdInfo(EmailAddress, environment);
            // The Guid constructor throws FormatException if the stored business or instance id is
            // not valid GUID text; that happens before the remote call is made.
            Guid businessId = new Guid(datosConfigSincro._BusinessIdEmpresa);
            Guid instanceId = new Guid(datosConfigSincro._InstanceIdEmpresa);
            // Only a successful remote offboarding marks the company disconnected; a false result
            // leaves it connected, though its pending sends were already deleted above.
            if (await sageConnectLogic.OffboardDorneNo(businessId, instanceId, clientSageIdInfo))
            {
                // Marca empresa como desconectada
                using (SageNetworkEmpresaDA sne = new SageNetworkEmpresaDA())
                {
                    sne.Desconectar(codigoEmpresa, tipoDesconexion);
                }

                // Llama al timer que se encarga de desactivar aquellos menús que no deben estar disponibles al estar desconectada la empresa de Sage Automatizar cobros.
                if (mostrarResultado)
                {
                    FUNCTIONS._MessageBox("Desconexión realizada con éxito.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Runs on success whether or not the message was shown, and for the session's
                // company object rather than codigoEmpresa.
                new SageNetworkEmpresaBU(EW_GLOBAL._Empresa).AccionesTimer();
            }
            else
            {
                if (mostrarResultado)
                {
                    FUNCTIONS._MessageBox("No se ha podido realizar la desconexión.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            callback.Invoke();
        }
        #endregion

        #region Facturas
        /// <summary>
        /// Sends each document on its own, awaiting one before the next, each with type 1 and its
        /// own log record. The key is Letra followed by Numero, which SendSalesInvoice splits again
        /// when series are on: Letra "AB" and Numero "1234" give "AB1234", split back into "AB" and
        /// "1234".
        /// </summary>
        public async Task SendSalesInvoicesMultipleSendings(List<documentToSend> facturas)
        {
            foreach (documentToSend item in facturas)
            {
                await SendSalesInvoice(item.Empresa, item.Letra + item.Numero, 1, item.ficherosAdjuntar);
            }
        }

        /// <summary>
        /// Builds one bulk and one log record for a list of invoices. Type 1 sends them now through
        /// this instance's manager; type 0 only adds them to the caller's bulk and leaves their log
        /// IDs in listaGuidsFra; type 2 or an empty list returns before any state changes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        // 0 -> "No envía datos de Sage Automatizar cobros, solo los genera en json";
        // 1 -> "Envía datos a Sage Automatizar cobros además de generarlos en json";
        // 2-> "No envía datos de Sage Automatizar cobros ni los genera en json";
        public async Task SendSalesInvoicesOneSending(int tnTipoSageConnect, List<documentToSend> facturas, BulkSync bulkSyncEnvioAutomatico = null, SageNetworkSincroMethodManager.OrigenEnvio origenEnvio = OrigenEnvio.Desconocido)
        {
            // Returning here leaves EnvioEnCurso and listaGuidsFra untouched, since both are set
            // further down.
            if (facturas.Count == 0)
            {
                return;
            }

            if (tnTipoSageConnect == 2) //no se envian datos, ni se generan json's
            {
                return;
            }

            if (tnTipoSageConnect == 1)
            {
                // 3010 fix: when sending lots of invoices, infinite loop of "already sending"
                // inside a loop, so will be too much time before resetting 'envioEnCurso' value...
                EnvioEnCurso = true;                
            }

            try
            {                
                // Reset on every call that passes the early checks; for type 1 it stays empty.
                listaGuidsFra = new List<TablaIds>();
                string descripcionLogSincro = string.Empty;
                List<IdDocumentoToLog> IdsDocumentosEnviados = new List<IdDocumentoToLog>();
                // One invoice object is reused for every document, so its data is unloaded before
                // each load and once more at the end.
                obveVanFRA loFactura = new obveVanFRA();
                SageNetworkFacturaVentaBU snFacturaVentaBU = null;
                BulkSync bulkSyncEnvioMasivo = null;
                List<TablaIds> listaIdsComunes = new List<TablaIds>();
                // hayPrevis and hayCobros collect across all invoices, while clienteContabilizado
                // and hayCliente are overwritten for each invoice that reaches the customer check.
                bool hayPrevis = false, hayCobros = false, hayCliente = false, clienteContabilizado = false;

                foreach (documentToSend factura in facturas)
                {
                    // Documents with a blank number are skipped without any log entry or bulk
                    // content.
                    if (!string.IsNullOrWhiteSpace(factura.Numero))
                    {
                        loFactura._DescargarDatos();
                        loFactura._Load(factura.Empresa, factura.Numero, factura.Letra, "GESTION");

                        IdDocumentoToLog newTipoDocto = new IdDocumentoToLog()
                        {
                            Ejercicio = factura.Ejercicio,
                            TipoDocumento = "Factura de venta",
                            Empresa = factura.Empresa,
                            Numero = factura.Numero,
                            Letra = factura.Letra,
                            Cliente = loFactura._Cabecera._Cliente,
                            Fecha = loFactura._Cabecera._FechaFac,
                            GuidId = factura.GuidId.Trim()
                        };

                        IdsDocumentosEnviados.Add(newTipoDocto);

                        snFacturaVentaBU = new SageNetworkFacturaVentaBU(loFactura);
                        // The ID list is passed in and returned, so IDs accumulate across all
                        // invoices in one list.
                        listaIdsComunes = snFacturaVentaBU._ObtenerListaIdsParaSincLog(loFactura, listaIdsComunes);
                        // Guardo los datos del documento en la BBDD
                        DataAcces.CrearRegistrosSincroFicherosAdjuntos(tnTipoSageConnect, eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._ErpKey, factura.ficherosAdjuntar);
                        // Attachment records are stored for every type, 0 included, before the
                        // helper is refreshed and the bulk object is built.
                        snFacturaVentaBU._Refresh();
                        if (tnTipoSageConnect > 0)
                        {
                            // The bulk returned for one invoice is passed into the next call, so
                            // all invoices end up in a single bulk; type 0 accumulates into the
                            // caller's bulk instead.
                            bulkSyncEnvioMasivo = snFacturaVentaBU._CreateBulkSyncObjectNormalSend(loFactura, factura.ficherosAdjuntar, bulkSyncEnvioMasivo);
                        }
                        else
                        {
                            bulkSyncEnvioAutomatico = snFacturaVentaBU._CreateBulkSyncObjectNormalSend(loFactura, factura.ficherosAdjuntar, bulkSyncEnvioAutomatico);
                        }
                        // Sync-state registration, forecast and collection IDs and the customer
                        // check run only for type 1.
                        if (tnTipoSageConnect == 1)
                        {
                            // Gestiono los estados sincro
                            DataAcces.GestionarRegistrosSincroDocumento(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, false, loFactura, snFacturaVentaBU._CompErpKey, snFacturaVentaBU._CurrenRate, factura.ficherosAdjuntar);
                            DataAcces.GestionarRegistrosSincroPrevisiones(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, false, loFactura, snFacturaVentaBU._CompErpKey, snFacturaVentaBU.GetListaDatosPrevis, snFacturaVentaBU.GetCacheGUIDsCobros, snFacturaVentaBU.GetCacheEntryNumsCobros);
                            // Añadir también al registro del LOG las previsiones de cobro y cobros asociadas al documento de factura.
                            listaIdsComunes = snFacturaVentaBU._ObtenerListaIdsPrevisionesCobrosParaSincLog(snFacturaVentaBU.GetListaDatosPrevis, snFacturaVentaBU.GetCacheGUIDsCobros, listaIdsComunes);
                            // Complemento comprobaciones
                            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                            string cliente = loFactura._Cabecera._Cliente;
                            brinoria.cliente.Cliente oClie = new brinoria.cliente.Cliente(cliente);
                            // Comprobar anulación de cuenta previa del cliente.
                            SageNetworkClienteBU snClienteBU = new SageNetworkClienteBU(EW_GLOBAL._Empresa._Codigo, oClie);
                            // EstadoCliente is converted to int; any value above zero counts as
                            // already registered and skips sending the customer with this invoice.
                            clienteContabilizado = Convert.ToInt32(snClienteBU.EstadoCliente(EW_GLOBAL._Empresa._Codigo, cliente, oClie._Guid_Id)) > 0;
                            // Sólo si NO está contabilizado, hago la comprobación si existe
                            if (!clienteContabilizado)
                            {
                                // The customer is read with the company from wc_empresa, while the
                                // state check above uses the session company object's code.
                                SincroCompanyDTO clienteFact = DataAcces.GetCliente(empresa, cliente);
                                if (clienteFact == null)
                                {
                                    return;
                                }
                                List<CompanySync> listaDatosCliente = new List<CompanySync>() { CrearObjetoCompanySync(clienteFact) };

                                List<ContactSync> listaDatosContactoClientes = new List<ContactSync>();
                                bool contCliente = false;
                                IEnumerable<SincroContactDTO> customerContacts = DataAcces.GetContactosCliente(empresa, cliente);
                                if (customerContacts != null)
                                {
                                    foreach (SincroContactDTO contacto in customerContacts)
                                    {
                                        listaDatosContactoClientes.Add(CrearObjetoContactSync(contacto));
                                    }
                                    contCliente = listaDatosContactoClientes.Any();
                                }
                                // bulkSyncEnvioMasivo has already been assigned in this iteration,
                                // because this branch runs only for type 1.
                                bulkSyncEnvioMasivo.Add(listaDatosCliente);
                                if (contCliente)
                                {
                                    bulkSyncEnvioMasivo.Add(listaDatosContactoClientes);
                                }
                                // One timestamp covers the customer and all its contacts.
                                DateTime LDFechaSincroCliente = System.DateTime.Now;
                                DataAcces.ActualizarSincroDate(empresa, clienteFact, LDFechaSincroCliente, SincroAutomatica.Desactivada);
                                if (contCliente)
                                {
                                    DataAcces.ActualizarSincroDate(empresa, customerContacts, LDFechaSincroCliente);
                                }
                                TablaIds tablaId = new TablaIds()
                                {
                                    Tabla = "SN_CLIENTE",
                                    IDS = new List<string> { clienteFact.S50GuidId }
                                };
                                listaIdsComunes.Add(tablaId);
                                if (contCliente)
                                {
                                    // Obtenemos el idcontactocli
                                    TablaIds tablaId1 = new TablaIds()
                                    {
                                        Tabla = "SN_CONTCLI",
                                        IDS = customerContacts.Select(c => c.ErpKey)
                                    };
                                    listaIdsComunes.Add(tablaId1);
                                }
                                // Strips empty IDs from every entry collected so far, not only
                                // from the customer entries just added.
                                foreach (TablaIds tabl in listaIdsComunes)
                                {
                                    tabl.IDS = tabl.IDS.Where(t => !string.IsNullOrEmpty(t)).ToList();
                                }
                                // Re-reads the customer state after the customer was queued, to
                                // decide whether "Clientes" goes into the description.
                                hayCliente = Convert.ToInt32(snClienteBU.EstadoCliente(EW_GLOBAL._Empresa._Codigo, cliente, oClie._Guid_Id)) > 0;
                            }
                        }
                        snFacturaVentaBU = null;
                        if (tnTipoSageConnect > 0)
                        {
                            // The flags only switch from false to true, so once any invoice has
                            // forecasts or collections the description mentions them.
                            foreach (TablaIds item in listaIdsComunes)
                            {
                                if (!hayPrevis)
                                {
                                    hayPrevis = item.Tabla == "SN_PREVICL" && item.IDS.Any();
                                }
                                if (!hayCobros)
                                {
                                    hayCobros = item.Tabla == "SN_COBROS" && item.IDS.Any();
                                }
                            }
                        }
                    }
                }
                // Worked example: origin Facturacion_cuotas with forecasts and no collections
                // gives "Envío masivo de facturas de venta desde Facturación de cuotas que
                // incluye: Factura de venta, Previsiones de cobro.".
                if (tnTipoSageConnect == 1)
                {
                    descripcionLogSincro = "Envío masivo de facturas de venta";
                    OrigenEnvio origenEnvioEnum = origenEnvio;
                    switch (origenEnvioEnum)
                    {
                        case OrigenEnvio.Facturacion_albaranes:
                            descripcionLogSincro += " desde Facturación de albaranes";
                            break;
                        case OrigenEnvio.Facturacion_cuotas:
                            descripcionLogSincro += " desde Facturación de cuotas";
                            break;
                        case OrigenEnvio.Contabilizacion_facturas:
                            descripcionLogSincro += " desde Contabilización de facturas";
                            break;
                        default:
                            break;
                    }
                    descripcionLogSincro += " que incluye: Factura de venta";
                    if (hayPrevis)
                    {
                        descripcionLogSincro += ", Previsiones de cobro";
                    }
                    if (hayCobros)
                    {
                        descripcionLogSincro += ", Cobros de previsiones";
                    }
                    // Both values come from the last invoice that reached the customer check.
                    if (!clienteContabilizado && hayCliente)
                    {
                        descripcionLogSincro += ", Clientes";
                    }
                    descripcionLogSincro += ".";
                    listaIdsComunes = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsComunes);
                    string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsComunes);
                    // The log record is written for the session company, whatever company the
                    // documents carry.
                    string sincroLogId = SageNetworkLogDA._CreateSincLogRecord(EW_GLOBAL._Empresa._Codigo, 1, descripcionLogSincro, jsonGuidsLog);
                    // Always goes through this instance's pending-sync manager, without a full
                    // upload.
                    await GenerateZipAndSend(bulkSyncEnvioMasivo, sincroLogId, false);

                }
                else if (tnTipoSageConnect == 0)
                {
                    // For type 0 nothing is logged or sent here; the IDs are left for
                    // SincronizacionAutomatica to merge into its log.
                    listaGuidsFra = listaIdsComunes;
                }
                loFactura._DescargarDatos();
                loFactura = null;
                snFacturaVentaBU = null;
            }
            finally
            {
                // Clears the shared flag on every exit after the early checks, including returns
                // from inside the loop and exceptions.
                EnvioEnCurso = false;
            }
        }

        /// <summary>
        /// Sends one invoice with its own log record. Type 2 and a disconnected session company
        /// return at once; for any other type than 1 the attachment records are still written and
        /// the bulk built, but nothing is logged or sent.
        /// </summary>
        public async Task SendSalesInvoice(string empresa, string factura, int tnTipoSageConnect, List<SageNetworkFicheroAdjuntar> ficherosAdjuntar = null)
        {
            if (tnTipoSageConnect == 2) //no se envian datos, ni se generan json's
            {
                return;
            }

            if (!EsEmpresaConectada())
            {
                return;
            }

            string descripcionLogSincro = string.Empty;
            bool lbSerFact = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact"));

            obveVanFRA loFactura = new obveVanFRA();

            // With series on (wl_serfact) the first two characters are the series letters and the
            // rest the number: "AB1234" gives letters "AB" and number "1234". Such keys must be at
            // least two characters long or Substring throws.
            string lcNumFactura = lbSerFact ? factura.Substring(2) : factura;
            string lcLetraFactura = lbSerFact ? factura.Substring(0, 2) : string.Empty;

            loFactura._Load(empresa, lcNumFactura, lcLetraFactura, "GESTION");

            SageNetworkFacturaVentaBU snFacturaVentaBU = new SageNetworkFacturaVentaBU(loFactura);
            // Passing null starts a fresh ID list for this invoice.
            List<TablaIds> listaIds = snFacturaVentaBU._ObtenerListaIdsParaSincLog(loFactura, null);

            // Guardo los datos del documento en la BBDD
            DataAcces.CrearRegistrosSincroFicherosAdjuntos(tnTipoSageConnect, eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._ErpKey, ficherosAdjuntar);
            snFacturaVentaBU._Refresh();
            // Built after the attachment records are written and the helper refreshed; the
            // customer and its contacts may be added to it below.
            BulkSync bulkSync = snFacturaVentaBU._CreateBulkSyncObjectNormalSend(loFactura, ficherosAdjuntar);

            if (tnTipoSageConnect == 1)
            {
                // Gestiono los estados sincro
                DataAcces.GestionarRegistrosSincroDocumento(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, false, loFactura, snFacturaVentaBU._CompErpKey, snFacturaVentaBU._CurrenRate, ficherosAdjuntar);
                DataAcces.GestionarRegistrosSincroPrevisiones(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, false, loFactura, snFacturaVentaBU._CompErpKey, snFacturaVentaBU.GetListaDatosPrevis, snFacturaVentaBU.GetCacheGUIDsCobros, snFacturaVentaBU.GetCacheEntryNumsCobros);
                // Añadir también al registro del LOG las previsiones de cobro y cobros asociadas al documento de factura.
                listaIds = snFacturaVentaBU._ObtenerListaIdsPrevisionesCobrosParaSincLog(snFacturaVentaBU.GetListaDatosPrevis, snFacturaVentaBU.GetCacheGUIDsCobros, listaIds);

                bool hayPrevis = false, hayCobros = false;
                foreach (TablaIds item in listaIds)
                {
                    if (!hayPrevis)
                    {
                        hayPrevis = item.Tabla == "SN_PREVICL" && item.IDS.Any();
                    }
                    if (!hayCobros)
                    {
                        hayCobros = item.Tabla == "SN_COBROS" && item.IDS.Any();
                    }
                }
                descripcionLogSincro = "Envío de factura:'" + factura + "' en el que se incluye: Factura de venta";
                if (hayPrevis)
                {
                    descripcionLogSincro += ", Previsiones de cobro";
                }
                if (hayCobros)
                {
                    descripcionLogSincro += ", Cobros de previsiones";
                }
                // Comprueben si el cliente está contabilizado
                string codigoEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                // The customer is read with the company from wc_empresa, while the log record
                // below uses the empresa argument.
                string cliente = loFactura._Cabecera._Cliente;
                brinoria.cliente.Cliente oClie = new brinoria.cliente.Cliente(cliente);

                // Comprobar anulación de cuenta previa del cliente.
                SageNetworkClienteBU snClienteBU = new SageNetworkClienteBU(EW_GLOBAL._Empresa._Codigo, oClie);
                bool clienteContabilizado = Convert.ToInt32(snClienteBU.EstadoCliente(EW_GLOBAL._Empresa._Codigo, cliente, oClie._Guid_Id)) > 0;
                // Sólo si NO está contabilizado, hago la comprobación si existe
                if (!clienteContabilizado)
                {
                    SincroCompanyDTO clienteFact = DataAcces.GetCliente(codigoEmpresa, cliente);
                    if (clienteFact == null)
                    {
                        // When the customer cannot be read the method ends here, with no log
                        // record and no send for the invoice.
                        return;
                    }
                    List<CompanySync> listaDatosCliente = new List<CompanySync>() { CrearObjetoCompanySync(clienteFact) };

                    List<ContactSync> listaDatosContactoClientes = new List<ContactSync>();
                    bool contCliente = false;
                    IEnumerable<SincroContactDTO> customerContacts = DataAcces.GetContactosCliente(codigoEmpresa, cliente);
                    if (customerContacts != null)
                    {
                        foreach (SincroContactDTO contacto in customerContacts)
                        {
                            listaDatosContactoClientes.Add(CrearObjetoContactSync(contacto));
                        }
                        contCliente = listaDatosContactoClientes.Any();
                    }
                    bulkSync.Add(listaDatosCliente);
                    if (contCliente)
                    {
                        bulkSync.Add(listaDatosContactoClientes);
                    }
                    DateTime LDFechaSincroCliente = System.DateTime.Now;
                    DataAcces.ActualizarSincroDate(codigoEmpresa, clienteFact, LDFechaSincroCliente, SincroAutomatica.Desactivada);
                    if (contCliente)
                    {
                        DataAcces.ActualizarSincroDate(codigoEmpresa, customerContacts, LDFechaSincroCliente);
                    }
                    TablaIds tablaId = new TablaIds()
                    {
                        Tabla = "SN_CLIENTE",
                        IDS = new List<string> { clienteFact.S50GuidId }
                    };
                    listaIds.Add(tablaId);
                    if (contCliente)
                    {
                        TablaIds tablaId1 = new TablaIds()
                        {
                            Tabla = "SN_CONTCLI",
                            IDS = customerContacts.Select(c => c.ErpKey)
                        };
                        listaIds.Add(tablaId1);
                    }
                    foreach (TablaIds tabl in listaIds)
                    {
                        tabl.IDS = tabl.IDS.Where(t => !string.IsNullOrEmpty(t)).ToList();
                    }
                    descripcionLogSincro += ", Cliente";
                }

                listaIds = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIds);
                string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIds);
                string sincroLogId = SageNetworkLogDA._CreateSincLogRecord(empresa, 1, descripcionLogSincro, jsonGuidsLog);

                // Sent through this instance's manager whatever company empresa names.
                await GenerateZipAndSend(bulkSync, sincroLogId, false);

                // Runs after the send with the last argument false; SendCancellationSalesInvoice
                // calls the same method with true.
                DataAcces.SetRegistrosSincroBorrados(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, false);
            }

            loFactura._DescargarDatos();
        }

        /// <summary>
        /// Sends the cancellation of an invoice identified by its ERP key. IDs are read before the
        /// sync records are marked deleted, the log record is written and the state made updatable
        /// before the send, and attachment records are removed only after it.
        /// </summary>
        public async Task SendCancellationSalesInvoice(string empresa, string factura, string tcErpKey)
        {
            // Same series split as SendSalesInvoice, so with series on the key must have at least
            // two characters.
            bool lbSerFact = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact"));

            string lcNumFactura = lbSerFact ? factura.Substring(2) : factura;
            string lcLetraFactura = lbSerFact ? factura.Substring(0, 2) : string.Empty;

            // Obtiene los ids de líneas para crear los datos a enviar
            SageNetworkFacturaVentaBU snFacturaVentaBU = new SageNetworkFacturaVentaBU(empresa, lcNumFactura,lcLetraFactura, tcErpKey);

            // No invoice object is loaded here; the helper was built from the number, series
            // letters and ERP key alone.
            List<TablaIds> listaIds = snFacturaVentaBU._ObtenerListaIdsParaSincLog(null, null, true);

            // Actualiza los registros que indican distintos estados sincro
            DataAcces.SetRegistrosSincroBorrados(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey, true);

            // Crea los datos a enviar
            snFacturaVentaBU._Refresh();
            // Builds a cancellation bulk rather than the normal send bulk used for invoices.
            BulkSync bulkSync = snFacturaVentaBU._CreateBulkSyncObjectCancellationSend();

            // Genera el registro log para el envío realizado
            string descripcionLogSincro = "Enviada anulación de factura a Automatizar cobros: '" + factura + "'";
            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIds);
            // Written before the send, so the log record exists whether or not the bulk is later
            // queued.
            string sincroLogId = SageNetworkLogDA._CreateSincLogRecord(empresa, 1, descripcionLogSincro, jsonGuidsLog);

            // Garantiza estado actualizables del documento de factura eliminado
            DataAcces.GarantizarEstadoActualizableEnBorrados(listaIds);

            // Envía el registro de anulación
            await GenerateZipAndSend(bulkSync, sincroLogId, false);

            // Borra todos los registros de ficheros adjuntos del documento específico
            DataAcces.DeleteRegistrosSincroFicherosAdjuntos(eTipoDocumento.FacturaVenta, snFacturaVentaBU._Empresa, snFacturaVentaBU._Numero, snFacturaVentaBU._Letra, snFacturaVentaBU._ErpKey);
        }       
        #endregion

        #region Envío de clientes, proveedores y empresa
        /// <summary>
        /// Sends one customer of the session company with its contacts; an unknown customer code
        /// ends the method without any change.
        /// </summary>
        public async void SendCustomer(string customerCode)
        {
            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            SincroCompanyDTO datos = DataAcces.GetCliente(empresa, customerCode);
            if (datos == null)
            {
                return;
            }

            List<CompanySync> listaDatosCliente = new List<CompanySync>() { CrearObjetoCompanySync(datos) };

            List<ContactSync> listaDatosContactoClientes = new List<ContactSync>();
            bool contCliente = false;
            IEnumerable<SincroContactDTO> customerContacts = DataAcces.GetContactosCliente(empresa, customerCode);
            if (customerContacts != null)
            {
                foreach (SincroContactDTO contacto in customerContacts)
                {
                    listaDatosContactoClientes.Add(CrearObjetoContactSync(contacto));
                }
                // true only when at least one contact was converted, so an empty contact result
                // adds no contact entry, date stamp or log entry.
                contCliente = listaDatosContactoClientes.Any();
            }

            BulkSync bulkSync = new BulkSync();
            bulkSync.Add(listaDatosCliente);
            if (contCliente)
            {
                bulkSync.Add(listaDatosContactoClientes);
            }

            // Marca la fecha como fecha de sincronización y crea registro log
            DateTime LDFechaSincro;
            LDFechaSincro = System.DateTime.Now;
            // The customer and its contacts are dated before the log record is written and the
            // bulk queued.
            DataAcces.ActualizarSincroDate(empresa, datos, LDFechaSincro, SincroAutomatica.Desactivada);
            if (contCliente)
            {
                DataAcces.ActualizarSincroDate(empresa, customerContacts, LDFechaSincro);
            }

            List<TablaIds> listaIdsLog = new List<TablaIds>();

            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_CLIENTE",
                IDS = new List<string> { datos.S50GuidId }
            };

            listaIdsLog.Add(tablaId);

            if (contCliente)
            {
                TablaIds tablaId1 = new TablaIds()
                {
                    Tabla = "SN_CONTCLI",
                    IDS = customerContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId1);
            }

            listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);
            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
            string sincroLogId = DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioDatos, empresa, "Enviado el cliente " + datos.S50Code + " - " + datos.S50Name, jsonGuidsLog);

            await GenerateZipAndSend(bulkSync, sincroLogId, false);
        }

        /// <summary>
        /// Sends every customer the data layer returns for manual sync, with all their contacts; an
        /// empty result ends the method with no change.
        /// </summary>
        public async void SendCustomers()
        {
            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            List<SincroCompanyDTO> datos = DataAcces.GetClientes(empresa, SincroAutomatica.Desactivada).ToList();
            if (datos == null || datos.Count() == 0)
            {
                return;
            }

            List<CompanySync> listaDatosCliente = datos.Select(c => CrearObjetoCompanySync(c)).ToList();

            List<ContactSync> listaDatosContactoClientes = new List<ContactSync>();
            bool contCliente = false;
            var customerContacts = DataAcces.GetContactosClientes(empresa, SincroAutomatica.Desactivada).ToList();
            if (customerContacts != null)
            {
                foreach (SincroContactDTO contacto in customerContacts)
                {
                    listaDatosContactoClientes.Add(CrearObjetoContactSync(contacto));
                }
                contCliente = listaDatosContactoClientes.Any();
            }

            BulkSync bulkSync = new BulkSync();
            bulkSync.Add(listaDatosCliente);
            if (contCliente)
            {
                bulkSync.Add(listaDatosContactoClientes);
            }

            // Marca la fecha como fecha de sincronización y crea registro log
            DateTime LDFechaSincro;
            // Marca la fecha de los clientes como fecha de sincronización
            LDFechaSincro = System.DateTime.Now;
            // This overload stamps the whole customer list at once.
            DataAcces.ActualizarSincroDate(empresa, datos, LDFechaSincro);
            if (contCliente)
            {
                DataAcces.ActualizarSincroDate(empresa, customerContacts, LDFechaSincro);
            }

            List<TablaIds> listaIdsLog = new List<TablaIds>();

            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_CLIENTE",
                IDS = datos.Select(c => c.S50GuidId)
            };

            listaIdsLog.Add(tablaId);

            if (contCliente)
            {
                TablaIds tablaId1 = new TablaIds()
                {
                    Tabla = "SN_CONTCLI",
                    IDS = customerContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId1);
            }

            listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);
            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
            // This overload takes the DTO list instead of a description text.
            string sincroLogId = DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioDatos, empresa, datos, jsonGuidsLog);

            await GenerateZipAndSend(bulkSync, sincroLogId, false);
        }
        /// <summary>
        /// Same flow as SendCustomer for one vendor and its contacts, logged under SN_PROVEED and
        /// SN_CONTPRO.
        /// </summary>
        public async void SendVendor(string vendorCode)
        {
            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            SincroCompanyDTO datos = DataAcces.GetProveedor(empresa, vendorCode);
            if (datos == null)
            {
                return;
            }

            List<CompanySync> listaDatosProveedor = new List<CompanySync>() { CrearObjetoCompanySync(datos) };

            List<ContactSync> listaDatosContactoProveedor = new List<ContactSync>();
            bool contProveedor = false;
            IEnumerable<SincroContactDTO> vendorContacts = DataAcces.GetContactosProveedor(empresa, vendorCode);
            if (vendorContacts != null)
            {
                foreach (SincroContactDTO contacto in vendorContacts)
                {
                    listaDatosContactoProveedor.Add(CrearObjetoContactSync(contacto));
                }
                contProveedor = listaDatosContactoProveedor.Any();
            }

            BulkSync bulkSync = new BulkSync();
            bulkSync.Add(listaDatosProveedor);
            if (contProveedor)
            {
                bulkSync.Add(listaDatosContactoProveedor);
            }

            // Marca la fecha como fecha de sincronización y crea registro log
            DateTime LDFechaSincro;
            LDFechaSincro = System.DateTime.Now;
            DataAcces.ActualizarSincroDate(empresa, datos, LDFechaSincro, SincroAutomatica.Desactivada);
            if (contProveedor)
            {
                DataAcces.ActualizarSincroDate(empresa, vendorContacts, LDFechaSincro);
            }

            List<TablaIds> listaIdsLog = new List<TablaIds>();

            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_PROVEED",
                IDS = new List<string> { datos.S50GuidId }
            };

            listaIdsLog.Add(tablaId);

            if (contProveedor)
            {
                TablaIds tablaId1 = new TablaIds()
                {
                    Tabla = "SN_CONTPRO",
                    IDS = vendorContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId1);
            }

            listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);
            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
            string sincroLogId = DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioDatos, empresa, "Enviado el proveedor " + datos.S50Code + " - " + datos.S50Name, jsonGuidsLog);

            await GenerateZipAndSend(bulkSync, sincroLogId, false);
        }

        /// <summary>
        /// Only a null result stops this method; an empty vendor list still builds a bulk, writes a
        /// log record and queues a send.
        /// </summary>
        public async void SendVendors()
        {
            string empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            var datos = DataAcces.GetProveedores(empresa, SincroAutomatica.Desactivada);
            if (datos == null)
            {
                return;
            }

            List<CompanySync> listaDatosProveedor = datos.Select(v => CrearObjetoCompanySync(v)).ToList();

            List<ContactSync> listaDatosContactoProveedor = new List<ContactSync>();
            bool contProveedor = false;
            var vendorContacts = DataAcces.GetContactosProveedores(empresa, SincroAutomatica.Desactivada).ToList();
            if (vendorContacts != null)
            {
                foreach (SincroContactDTO contacto in vendorContacts)
                {
                    listaDatosContactoProveedor.Add(CrearObjetoContactSync(contacto));
                }
                contProveedor = listaDatosContactoProveedor.Any();
            }

            BulkSync bulkSync = new BulkSync();
            bulkSync.Add(listaDatosProveedor);
            if (contProveedor)
            {
                bulkSync.Add(listaDatosContactoProveedor);
            }

            // Marca la fecha como fecha de sincronización y crea registro log
            DateTime LDFechaSincro;
            // Marca la fecha de los proveedores como fecha de sincronización
            LDFechaSincro = System.DateTime.Now;
            DataAcces.ActualizarSincroDate(empresa, datos, LDFechaSincro);
            if (contProveedor)
            {
                DataAcces.ActualizarSincroDate(empresa, vendorContacts, LDFechaSincro);
            }

            List<TablaIds> listaIdsLog = new List<TablaIds>();

            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_PROVEED",
                IDS = datos.Select(c => c.S50GuidId)
            };

            listaIdsLog.Add(tablaId);

            if (contProveedor)
            {
                TablaIds tablaId1 = new TablaIds()
                {
                    Tabla = "SN_CONTPRO",
                    IDS = vendorContacts.Select(c => c.ErpKey)
                };
                listaIdsLog.Add(tablaId1);
            }

            listaIdsLog = JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog);
            string jsonGuidsLog = JsonGuidsHelper.Serialize(listaIdsLog);
            string sincroLogId = DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioDatos, empresa, datos, jsonGuidsLog);

            await GenerateZipAndSend(bulkSync, sincroLogId, false);
        }

        /// <summary>
        /// Sends the company and its base currency, base currency first here; the log lists the
        /// company by the ErpKey of the converted object.
        /// </summary>
        public async void SendCompany(string companyCode)
        {
            SincroCompanyDTO datos = DataAcces.GetEmpresa(companyCode, SincroAutomatica.Desactivada);
            if (datos == null)
            {
                return;
            }

            List<BaseCurrencySync> listaMonedaBase = new List<BaseCurrencySync>
            {
                CrearObjetoBaseCurrencySync(datos)
            };

            List<CompanySync> listaDatosEmpresa = new List<CompanySync>() { CrearObjetoCompanySync(datos) };

            BulkSync bulkSync = new BulkSync();
            bulkSync.Add(listaMonedaBase);
            bulkSync.Add(listaDatosEmpresa);

            // Marca la fecha de la empresa como fecha de sincronización y crea registro log
            DateTime LDFechaSincro = System.DateTime.Now;
            DataAcces.ActualizarSincroDate(companyCode, datos, LDFechaSincro, SincroAutomatica.Desactivada);

            List<TablaIds> listaIdsLog = new List<TablaIds>();

            TablaIds tablaId = new TablaIds()
            {
                Tabla = "SN_EMPRESA",
                IDS = listaDatosEmpresa.Select(c => c.ErpKey)
            };

            listaIdsLog.Add(tablaId);

            string jsonGuidsLog = JsonGuidsHelper.Serialize(JsonGuidsHelper.ClearDuplicatesAndEmpty(listaIdsLog));
            string sincroLogId = DataAcces.CrearRegistroSinclog(TipoSincronizacion.EnvioDatos, companyCode, "Enviados datos de la empresa " + datos.S50Code + " - " + datos.S50Name, jsonGuidsLog);

            // Same steps as GenerateZipAndSend written out: queue first, and run pending sends
            // only when queuing succeeded.
            bool resultado = await GestorSincronismo.Nuevo(bulkSync, sincroLogId);
            // Writes a marker to the configured trace listeners.
            Trace.WriteLine("Nuevo fichero AFTER");
            if (resultado)
            {
                await EjecutarEnviosPendientes(false);
            }
        }

        /// <summary>
        /// Runs whatever is pending in this instance's manager; always returns true.
        /// </summary>
        public async Task<bool> EjecutarEnviosPendientes(bool fullUpload)
        {
            await GestorSincronismo.EjecutarEnvios(fullUpload);
            return true;
        }
        /// <summary>
        /// Reads the static flag, so it reports a batch started by any instance.
        /// </summary>
        public bool ComprobarEnvioEnCurso()
        {
            return EnvioEnCurso;
        }

        /// <summary>
        /// Maps the application's environment to the connector's: Sandbox_internal gives Sandbox
        /// and Production gives Production; any other value throws NotSupportedException naming it.
        /// </summary>
        private SageSXSEnvironment EnvironmentComponente(SageNetworkEnvironment.SageNetworkEnv entornoActual)
        {
            SageSXSEnvironment environment;
            switch (entornoActual)
            {
                case SageNetworkEnvironment.SageNetworkEnv.Sandbox_internal:
                    environment = SageSXSEnvironment.Sandbox;
                    break;
                case SageNetworkEnvironment.SageNetworkEnv.Production:
                    environment = SageSXSEnvironment.Production;
                    break;
                default:
                    throw new NotSupportedException(string.Format("SageNetwork environment not supported {0}.", entornoActual));
            }

            return environment;
        }

        /// <summary>
        /// Copies every field one to one; OnMatchAction is narrowed to byte before conversion to
        /// MatchAction, so its value must lie in 0 to 255 to map unchanged.
        /// </summary>
        private CompanySync CrearObjetoCompanySync(SincroCompanyDTO dtoDatos)
        {
            return new CompanySync()
            {
                OnMatchAction = (WelreVo.NetStandard20.Models.MatchAction)(byte)dtoDatos.OnMatchAction,
                ErpKey = dtoDatos.ErpKey,
                CompanyName = dtoDatos.CompanyName,
                CompanyType = dtoDatos.CompanyType,
                IsActive = dtoDatos.IsActive,
                NetworkId = dtoDatos.NetworkId,
                ParentCompanyErpKey = dtoDatos.ParentCompanyErpKey,
                ParentCompanyNetworkId = dtoDatos.ParentCompanyNetworkId,
                DefaultCurrencyCode = dtoDatos.DefaultCurrencyCode,
                PrimaryContactErpKey = dtoDatos.PrimaryContactErpKey,
                PrimaryContactNetworkId = dtoDatos.PrimaryContactNetworkId,
                Address1 = dtoDatos.Address1,
                City = dtoDatos.City,
                StateRegion = dtoDatos.StateRegion,
                PostalCode = dtoDatos.PostalCode,
                Country = dtoDatos.Country,
                PhoneNumber = dtoDatos.PhoneNumber,
                FaxNumber = dtoDatos.FaxNumber,
                Created = dtoDatos.Created,
                Modified = dtoDatos.Modified,
                TaxId = dtoDatos.TaxId,
                EmailAddress = dtoDatos.EmailAddress,
                ExternalReference = dtoDatos.ExternalReference,
            };
        }

        /// <summary>
        /// The base-currency entry carries only the company's default currency code.
        /// </summary>
        private BaseCurrencySync CrearObjetoBaseCurrencySync(SincroCompanyDTO dtoDatos)
        {
            return new BaseCurrencySync()
            {
                BaseCurrencyCode = dtoDatos.DefaultCurrencyCode,
            };
        }
        /// <summary>
        /// Contact counterpart of CrearObjetoCompanySync, with the same byte narrowing of
        /// OnMatchAction.
        /// </summary>
        private ContactSync CrearObjetoContactSync(SincroContactDTO dtoDatos)
        {
            return new ContactSync()
            {
                OnMatchAction = (WelreVo.NetStandard20.Models.MatchAction)(byte)dtoDatos.OnMatchAction,
                ErpKey = dtoDatos.ErpKey,
                CompanyErpKey = dtoDatos.CompanyErpKey,
                IsActive = dtoDatos.IsActive,
                NetworkId = dtoDatos.NetworkId,
                CompanyNetworkId = dtoDatos.CompanyNetworkId,
                ContactName = dtoDatos.ContactName,
                Title = dtoDatos.Title,
                EmailAddress = dtoDatos.EmailAddress,
                Phone = dtoDatos.Phone,
                Created = dtoDatos.Created,
                Modified = dtoDatos.Modified,
            };
        }
        #endregion

        #region Clases auxiliares
        // Clase para poder manejar el json del registro log en los métodos
        public class TablaIds
        {
            /// <summary>
            /// Name of the table the IDs belong to, such as SN_CLIENTE; entries with the same name
            /// are never merged by this class.
            /// </summary>
            public string Tabla { get; set; }
            /// <summary>
            /// Often assigned a lazy Select over a fetched list, which is evaluated only when
            /// filtered, cleaned or serialised.
            /// </summary>
            public IEnumerable<string> IDS { get; set; }
        }

        // Clase para serializar
        public class JsonGuidsHelper
        {
            // Serializa a JSON
            public static string Serialize(List<TablaIds> tablaIdsList)
            {
                // Indented JSON of the list; this string is what the sync-log records store.
                return Newtonsoft.Json.JsonConvert.SerializeObject(tablaIdsList, Formatting.Indented);
            }

            // Deserializa un JSON a una lista de objetos TablaIds
            public static List<TablaIds> Deserialize(string json)
            {
                // Inverse of Serialize, reading a stored log JSON back into entries.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<TablaIds>>(json);
            }

            // Añade un nuevo objeto TablaIds a la lista
            public static void AddTablaIds(List<TablaIds> tablaIdsList, string tabla, List<string> ids)
            {
                // Does not look for an existing entry with the same table name, so duplicates by
                // name can arise.
                tablaIdsList.Add(new TablaIds { Tabla = tabla, IDS = ids });
            }

            // Elimina un objeto TablaIds de la lista según el nombre de la tabla
            public static void RemoveTablaIds(List<TablaIds> tablaIdsList, string tabla)
            {
                // Removes every entry with that name, not just the first.
                tablaIdsList.RemoveAll(t => t.Tabla == tabla);
            }

            // Busca y devuelve un objeto TablaIds según el nombre de la tabla
            public static TablaIds FindTablaIds(List<TablaIds> tablaIdsList, string tabla)
            {
                // Returns the first entry with that name, or null when none exists.
                return tablaIdsList.Find(t => t.Tabla == tabla);
            }

            // Retorna los tablaid sin duplicados y sin guids vacíos.
            public static List<TablaIds> ClearDuplicatesAndEmpty(List<TablaIds> tablaIdsList)
            {
                // Builds a new list with new entries and leaves the input untouched. Worked
                // example: SN_CLIENTE with IDs "a", "a", "" and null becomes just "a"; an entry
                // whose IDs are null or all empty is dropped; two entries with the same table name
                // stay separate.
                List<TablaIds> _tablaIdsList = new List<TablaIds>();
                foreach (TablaIds item in tablaIdsList)
                {
                    if (item.IDS != null)
                    {
                        // Distinct runs before the empty filter, and ToList fixes the result so
                        // later changes to the source do not affect it.
                        var _item = item.IDS.Distinct().Where(id => !string.IsNullOrEmpty(id)).ToList();
                        if (_item.Any())
                        {
                            _tablaIdsList.Add(new TablaIds { Tabla = item.Tabla, IDS = _item });
                        }
                    }
                }
                return _tablaIdsList;
            }
        }
        #endregion
    }
}
