/*
 * Wraps one customer record and a company code, and answers questions about that customer's
 * synchronisation by reading rows from SageNetworkClienteDA, matched by company, customer code and
 * the customer's GUID as ErpKey. Sincronizar checks connectivity and editing state, then asks for
 * confirmation when the working year differs from the default year, before handing the customer
 * code to the shared SageNetworkSincroControler. VerPaginaClienteSageNetwork runs a chain of
 * checks (identifiers, company connection, prior sync, sync state, URL, internet) before starting
 * the URL. VerComunicaciones opens a communications listing pre-filtered to this customer through
 * a before-show event. Each lookup opens and disposes its own data-access object, so the only
 * shared state is the wrapped customer and company code.
 */
using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Listados;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkClienteBU
    {
        /// <summary>
        /// Supplies the customer code, GUID and maintenance state read by every member; it is set
        /// once in the constructor and never reassigned.
        /// </summary>
        private readonly Cliente _oCliente;

        public String CodigoCliente => _oCliente._Codigo;
        public String GuidId_Cliente { get => _oCliente._Guid_Id; }
        public String CodigoEmpresa { get; } = String.Empty;
        private readonly string UrlNavegacionClienteSN = "";

        /// <summary>
        /// With this constructor _oCliente would stay null and CodigoCliente and GuidId_Cliente
        /// would throw, so it is private.
        /// </summary>
        private SageNetworkClienteBU() { }

        public SageNetworkClienteBU(string codigoEmpresa, Cliente cliente)
        {
            CodigoEmpresa = codigoEmpresa;
            _oCliente = cliente;
        }

        /// <summary>
        /// Any failed check shows its message and aborts the sync. Declining the year confirmation
        /// also aborts it, silently. Only the customer code is passed on to SendCustomer.
        /// </summary>
        public void Sincronizar()
        {
            string error;

            // Connectivity is tested before editing state, so when both fail only the connectivity
            // message is shown.
            if (ErroresValidacionSincronizacion(out error))
            {
                FUNCTIONS._MessageBox(error, "Mantenimiento de clientes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!ValidarContinuarSincronizacion())
                return;

            SageNetworkSincroControler.Instance.Methods.SendCustomer(CodigoCliente);
        }

        /// <summary>
        /// Returns FechaSinc of the first row whose company, customer and ErpKey all match, or null
        /// when Get returns null or nothing matches. A row with the right codes but a different
        /// ErpKey counts as no match.
        /// </summary>
        public DateTime? FechaUltimaSincronizacion()
        {
            using var cliente = new SageNetworkClienteDA();

            var clienteEnSageNetwork = cliente.Get(CodigoEmpresa, CodigoCliente);
            if (clienteEnSageNetwork == null || !clienteEnSageNetwork.Any(e => e.Empresa == CodigoEmpresa && e.Cliente == CodigoCliente && e.ErpKey == GuidId_Cliente))
                return null;

            return clienteEnSageNetwork.Where(e => e.Empresa == CodigoEmpresa && e.Cliente == CodigoCliente && e.ErpKey == GuidId_Cliente).First().FechaSinc;
        }

        public TipoEstadoSincronizacion EstadoCliente() => EstadoCliente(CodigoEmpresa, CodigoCliente, GuidId_Cliente);
        /// <summary>
        /// Defaults to No_Sincronizado when no row matches all three keys; otherwise the stored
        /// EstadoSinc value is cast to the enum.
        /// </summary>
        public TipoEstadoSincronizacion EstadoCliente(string codigoEmpresa, string codigoCliente, string guidId_Cliente)
        {
            var Retorno = TipoEstadoSincronizacion.No_Sincronizado;

            using var cliente = new SageNetworkClienteDA();

            var clienteEnSageNetwork = cliente.Get(codigoEmpresa, codigoCliente);
            if (clienteEnSageNetwork == null || !clienteEnSageNetwork.Any(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCliente && e.ErpKey == guidId_Cliente))
                return Retorno;

            Retorno =(TipoEstadoSincronizacion) clienteEnSageNetwork.Where(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCliente && e.ErpKey == guidId_Cliente).First().EstadoSinc;

            return Retorno;
        }

        /// <summary>
        /// Unlike the other lookups, this one matches the rows returned by Get on ErpKey only, not
        /// on company and customer code. It returns an empty string when there is no match.
        /// </summary>
        public String NetworkId()
        {
            using var cliente = new SageNetworkClienteDA();

            var clienteEnSageNetwork = cliente.Get(CodigoEmpresa, CodigoCliente);
            if (clienteEnSageNetwork == null || !clienteEnSageNetwork.Any(e => e.ErpKey == GuidId_Cliente))
                return string.Empty;

            var clienteSn = clienteEnSageNetwork.Where(e => e.ErpKey == GuidId_Cliente).First();
            if(clienteSn == null) return string.Empty;

            return clienteSn.NetworkId;
        }

        /// <summary>
        /// Uses the same ErpKey-only match as NetworkId and returns false when no row matches.
        /// </summary>
        public Boolean Avisar()
        {
            using var cliente = new SageNetworkClienteDA();

            var clienteEnSageNetwork = cliente.Get(CodigoEmpresa, CodigoCliente);
            if (clienteEnSageNetwork == null || !clienteEnSageNetwork.Any(e => e.ErpKey == GuidId_Cliente))
                return false;

            return clienteEnSageNetwork.Where(e => e.ErpKey == GuidId_Cliente).First().Avisar;
        }

        public bool ClienteSincronizadoAnteriormente() =>        ClienteSincronizadoAnteriormente(CodigoEmpresa, CodigoCliente, GuidId_Cliente);
        /// <summary>
        /// True only when a row matches all three keys and its NetworkId is non-empty after
        /// trimming. For example, a NetworkId of "  " gives false.
        /// </summary>
        public bool ClienteSincronizadoAnteriormente(string codigoEmpresa, string codigoCliente, string guidId_Cliente)
        {
            var Retorno = false;

            using var cliente = new SageNetworkClienteDA();

            var clienteEnSageNetwork = cliente.Get(codigoEmpresa, codigoCliente);
            if (clienteEnSageNetwork == null) return Retorno;
            if (!clienteEnSageNetwork.Any(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCliente && e.ErpKey == guidId_Cliente))
                return Retorno;

            Retorno = !String.IsNullOrEmpty(clienteEnSageNetwork.Where(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCliente && e.ErpKey == guidId_Cliente).First().NetworkId.Trim());

            return Retorno;
        }

        /// <summary>
        /// Each failing check shows a message and returns. The Error_Sincronizando state only
        /// warns, and navigation continues after it.
        /// </summary>
        public void VerPaginaClienteSageNetwork()
        {
            if (String.IsNullOrWhiteSpace(CodigoCliente) || String.IsNullOrWhiteSpace(CodigoEmpresa) || String.IsNullOrWhiteSpace(GuidId_Cliente))
            {
                FUNCTIONS._MessageBox("No se han hallado los datos identificativos del cliente que se pretende consultar.", "Cliente");
                return;
            }

            // The connection check uses the global current company EW_GLOBAL._Empresa, not this
            // instance's CodigoEmpresa.
            var SageNetworkEmpresa = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
            if (!SageNetworkEmpresa.EmpresaConectada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id))
            {
                FUNCTIONS._MessageBox("No se puede consultar la página del cliente en Automatizar cobros porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine +
                                            Environment.NewLine +
                                            "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Clientes");
                return;
            }

            // The state is read once and reused for the three comparisons that follow.
            var EstadoCliente = this.EstadoCliente();
            if (ClienteSincronizadoAnteriormente() == false || EstadoCliente == TipoEstadoSincronizacion.No_Sincronizado)
            {
                FUNCTIONS._MessageBox("El cliente aún no ha sido sincronizado en Automatizar cobros." + Environment.NewLine +
                                            Environment.NewLine +
                                            "Imposible navegar a la página del cliente en Automatizar cobros.", "Clientes");
                return;
            }

            if (EstadoCliente == TipoEstadoSincronizacion.Sincronizando)
            {
                FUNCTIONS._MessageBox("El cliente se está sincronizando en estos momentos en Automatizar cobros." + Environment.NewLine +
                                            Environment.NewLine +
                                            "Imposible navegar en estos momentos a la página del cliente en Automatizar cobros, vuelva a probar más tarde.", "Clientes");
                return;
            }

            if (EstadoCliente == TipoEstadoSincronizacion.Error_Sincronizando)
            {
                FUNCTIONS._MessageBox("La última sincronización del cliente en Automatizar cobros finalizó con incidencias, es posible que los datos del cliente en Automatizar cobros no sean correctos.", "Clientes", icon: MessageBoxIcon.Exclamation);
            }

            if (String.IsNullOrWhiteSpace(UrlNavegacionClienteSN))
            {
                FUNCTIONS._MessageBox("Pendiente definir la URL para mostrar la página del cliente en Automatizar cobros.", "En fase de desarrollo");
                return;
            }

            if (!FUNCTIONS.InternetOk())
            {
                FUNCTIONS._MessageBox("No se ha detectado conexión a internet." + Environment.NewLine + Environment.NewLine + "Reinténtelo más tarde.", "Automatizar cobros");
                return;
            }

            Process.Start(obtenerUrlNavegacionClienteAdaptada());
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void VerComunicaciones()
        {
            // Opens the REG_COMUNICACIONES listing modally with direct navigation, by simulating a
            // click on a listing button.
            btListados toBtn = new btListados();

            toBtn._NombreListado = "REG_COMUNICACIONES";
            toBtn._ShowDialog = true;

            // Removing the handler before adding it keeps it attached exactly once to this button.
            toBtn._Evento_ShowListado_before -= new btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
            toBtn._Evento_ShowListado_before += new btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);

            toBtn._NavegacionDirecta = true;
            toBtn.PerformClick();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void BtListado__Evento_ShowListado_before(object sender, ref brinoria.formul.Forms.FormListado tFormListado, ref Boolean tlOk)
        {
            // Only a RegistroComunicacionesSC listing is filtered by this customer's GUID and
            // company; other listings, and tlOk, are left as they are.
            if (tFormListado._Listado != null && tFormListado._Listado is RegistroComunicacionesSC)
            {
                ((RegistroComunicacionesSC)tFormListado._Listado)._IdGuid = GuidId_Cliente;
                ((RegistroComunicacionesSC)tFormListado._Listado)._Empresa = CodigoEmpresa;
            }
        }

        /// <summary>
        /// Returns true when sync must not proceed, with the reason in error. When it returns
        /// false, error is an empty string.
        /// </summary>
        private bool ErroresValidacionSincronizacion(out string error)
        {
            error = "";

            if (!IsSageConnectOk())
            {
                error = "No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.";
                return true;
            }
            if (EstaEnModificacion())
            {
                error = "Está editando el cliente. Para poder sincronizar el cliente debe guardar los cambios.";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both editing an existing record and entering a new one count as unsaved changes that
        /// block sync.
        /// </summary>
        private bool EstaEnModificacion()
        {
            return (_oCliente._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _oCliente._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
        }

        private bool IsSageConnectOk()
        {
            return FUNCTIONS.InternetOk();
        }

        /// <summary>
        /// Compares the global variable wc_any, as a string, with the default year read from
        /// SageNetworkEmpresaDA. When they are equal it continues without asking. Otherwise
        /// answering No cancels and any other answer continues.
        /// </summary>
        private static bool ValidarContinuarSincronizacion()
        {
            var EjercicioDeFichas = EW_GLOBAL._GetVariable("wc_any").ToString();
            var EjercicioPredeterminado = String.Empty;

            using (var sn = new SageNetworkEmpresaDA())
            {
                EjercicioPredeterminado = sn.GetEjercicioPredeterminado();
            }

            if (EjercicioDeFichas != EjercicioPredeterminado)
            {
                if (FUNCTIONS._MessageBox("Va a enviar el cliente a Automatizar cobros desde un ejercicio que no es el predeterminado " + EjercicioPredeterminado + ". " + Environment.NewLine +
                                            Environment.NewLine +
                                            "¿Está seguro que quiere continuar y enviar el cliente?", "Mantenimiento de clientes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only trims the stored URL; no customer data is added to it.
        /// </summary>
        private string obtenerUrlNavegacionClienteAdaptada()
        {
           return UrlNavegacionClienteSN.Trim();
        }
    }
}
