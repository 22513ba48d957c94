/*
 * Links an accounting account to its synchronisation records with an external network service, and
 * drives sending it there. The constructor records the company code, the account code and the
 * GUIDs of the account and its related customer or vendor entity. Each query method picks the
 * customer or vendor data-access class from the account's `_Nivel3._Cliente` flag, loads rows by
 * company and account, and reads the first row whose `ErpKey` matches the entity GUID.
 * `Sincronizar` runs the validation and confirmation steps before calling the shared sync
 * controller. The navigation and communications methods show message boxes or a listing built from
 * this same state.
 */
namespace CallaBex.S50.SageNetwork.Negocio
{
    using brinoria.botones.Clases;
    using brinoria.contabilidad;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.listados.Listados;
    using CallaBex.S50.SageNetwork.DataAccess;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;

    public class SageNetworkCuentaContableBU
    {
        /// <summary>
        /// Every query branch reads `_Nivel3._Cliente` from this account to choose between the
        /// customer and vendor tables. The private parameterless constructor leaves it null, so
        /// those calls would then throw `NullReferenceException`.
        /// </summary>
        private readonly Cuenta _oCuentaContable = null;
        public string CodigoEmpresa { get; } = string.Empty;
        public string CodigoCuentaContable { get; } = string.Empty;
        public string GuidId_CuentaContable { get; } = string.Empty;
        /// <summary>
        /// Stays `string.Empty` when the account has no related entity. Every lookup below compares
        /// `ErpKey` against this value, so it decides which stored row, if any, belongs to this
        /// account.
        /// </summary>
        public string GuidId_ClienteProveedor { get; } = string.Empty;
        readonly string UrlNavegacionCuentaContableSN = "";

        private SageNetworkCuentaContableBU() { }
        /// <summary>
        /// Reads members of `cuentacontable` directly, so a null account throws here. The
        /// getter-only properties are fixed once in this constructor and never change afterwards.
        /// </summary>
        public SageNetworkCuentaContableBU(string codigoEmpresa, Cuenta cuentacontable)
        {
            this.CodigoEmpresa = codigoEmpresa;
            this.CodigoCuentaContable = cuentacontable._Codigo;
            this.GuidId_CuentaContable = cuentacontable._Guid_Id;
            
            this._oCuentaContable = cuentacontable;

            if (this._oCuentaContable._DatosRelacionados._Entidad != null)
            {
                this.GuidId_ClienteProveedor = this._oCuentaContable._DatosRelacionados._Entidad._Guid_Id;
            }
        }
        /// <summary>
        /// Stops at the first failing step: blocking errors show a message, and a declined
        /// confirmation returns silently. Only when both pass is the account sent.
        /// </summary>
        public void Sincronizar()
        {
            string error = string.Empty;
            // `true` means synchronisation is blocked, and `error` then holds the text to show.
            if(this.ErroresValidacionSincronizacion(out error))
            {
                  FUNCTIONS._MessageBox(error, "Mantenimiento de cuenta contable", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return;
            }

            // May show a Yes/No dialog, and answering No cancels the send without further message.
            if (!this.ValidarContinuarSincronizacion())
            {
                return;
            }

            // The same `_Cliente` flag used by the queries picks the send call, with the account
            // code as the key passed to the controller singleton.
            if (_oCuentaContable._Nivel3._Cliente)
                SageNetworkSincroControler.Instance.Methods.SendCustomer(this.CodigoCuentaContable);
            else
                SageNetworkSincroControler.Instance.Methods.SendVendor(this.CodigoCuentaContable);

        }
        /// <summary>
        /// Returns `FechaSinc` from the first row matching company, account code and entity GUID,
        /// or null when the data access returns null or no row matches. `Any` is checked before
        /// `Where(...).First()`, so `First` cannot throw for lack of a match.
        /// </summary>
        public DateTime? FechaUltimaSincronizacion()
        {
            if (_oCuentaContable._Nivel3._Cliente)
            {
                using (SageNetworkClienteDA daCliente = new SageNetworkClienteDA())
                {
                    var datosCliente = daCliente.Get(this.CodigoEmpresa, this.CodigoCuentaContable);
                    if (datosCliente != null && datosCliente.Any(e => e.Empresa == this.CodigoEmpresa && e.Cliente == this.CodigoCuentaContable && e.ErpKey == this.GuidId_ClienteProveedor))
                    {
                        return datosCliente.Where(e => e.Empresa == this.CodigoEmpresa && e.Cliente == this.CodigoCuentaContable && e.ErpKey == this.GuidId_ClienteProveedor).First().FechaSinc;
                    }
                }
            }
            else
            {
                using (SageNetworkProveedorDA daProveedor = new SageNetworkProveedorDA())
                {
                    var datosProveedor = daProveedor.Get(this.CodigoEmpresa, this.CodigoCuentaContable);
                    if (datosProveedor != null && datosProveedor.Any(e => e.Empresa == this.CodigoEmpresa && e.Proveed == this.CodigoCuentaContable && e.ErpKey == this.GuidId_ClienteProveedor))
                    {
                        return datosProveedor.Where(e => e.Empresa == this.CodigoEmpresa && e.Proveed == this.CodigoCuentaContable && e.ErpKey == this.GuidId_ClienteProveedor).First().FechaSinc;
                    }
                }
            }

            return null;
        }
        public TipoEstadoSincronizacion EstadoCuentaContable()
        {
            // Delegates to the overload with this instance's own company, account and entity GUID.
            return this.EstadoCuentaContable(this.CodigoEmpresa, this.CodigoCuentaContable, this.GuidId_ClienteProveedor);
        }

        /// <summary>
        /// The `GuidId_ClienteProveedor` parameter shadows the property of the same name, so the
        /// comparisons below use the argument, not instance state. The customer/vendor choice still
        /// comes from the instance account.
        /// </summary>
        public TipoEstadoSincronizacion EstadoCuentaContable(string codigoEmpresa, string codigoCuentaContable, string GuidId_ClienteProveedor)
        {
            // Default returned when no stored row matches, or the data access returns null.
            TipoEstadoSincronizacion eEstado = TipoEstadoSincronizacion.No_Sincronizado;
            if (_oCuentaContable._Nivel3._Cliente)
            {
                using (SageNetworkClienteDA daCliente = new SageNetworkClienteDA())
                {
                    var datosCliente = daCliente.Get(codigoEmpresa, codigoCuentaContable);
                    if (datosCliente != null && datosCliente.Any(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCuentaContable && e.ErpKey == GuidId_ClienteProveedor))
                    {
                        // The stored `EstadoSinc` value is cast straight to the enum, so stored
                        // numbers must line up with its members.
                        eEstado= (TipoEstadoSincronizacion)datosCliente.Where(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCuentaContable && e.ErpKey == GuidId_ClienteProveedor).First().EstadoSinc;
                    }
                }
            }
            else
            {
                using (SageNetworkProveedorDA daProveedor = new SageNetworkProveedorDA())
                {
                    var datosProveedor = daProveedor.Get(codigoEmpresa, codigoCuentaContable);
                    if (datosProveedor != null && datosProveedor.Any(e => e.Empresa == codigoEmpresa && e.Proveed == codigoCuentaContable && e.ErpKey == GuidId_ClienteProveedor))
                    {
                        eEstado = (TipoEstadoSincronizacion)datosProveedor.Where(e => e.Empresa == codigoEmpresa && e.Proveed == codigoCuentaContable && e.ErpKey == GuidId_ClienteProveedor).First().EstadoSinc;
                    }
                }
            }

            return eEstado;
        }

        /// <summary>
        /// Unlike the other lookups, it filters the loaded rows by `ErpKey` alone, not by company
        /// and account code. It returns `string.Empty` when nothing matches.
        /// </summary>
        public string NetworkId()
        {
            if (_oCuentaContable._Nivel3._Cliente)
            {
                using (SageNetworkClienteDA daCliente = new SageNetworkClienteDA())
                {
                    var datosCliente = daCliente.Get(this.CodigoEmpresa, this.CodigoCuentaContable);
                    if (datosCliente != null && datosCliente.Any(e => e.ErpKey == this.GuidId_ClienteProveedor))
                    {
                        var cliente = datosCliente.Where(e => e.ErpKey == this.GuidId_ClienteProveedor).First();
                        if (cliente == null)
                            return string.Empty;
                        else
                            return cliente.NetworkId;
                    }
                }
            }
            else
            {
                using (SageNetworkProveedorDA daProveedor = new SageNetworkProveedorDA())
                {
                    var datosProveedor = daProveedor.Get(this.CodigoEmpresa, this.CodigoCuentaContable);
                    if (datosProveedor != null && datosProveedor.Any(e => e.ErpKey == this.GuidId_ClienteProveedor))
                    {
                        var proveedor = datosProveedor.Where(e => e.ErpKey == this.GuidId_ClienteProveedor).First();
                        if (proveedor == null)
                            return string.Empty;
                        else
                            return proveedor.NetworkId;
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads only customer rows, matching by `ErpKey` alone, whatever the account's `_Cliente`
        /// flag. Returns `false` when no row matches.
        /// </summary>
        public bool Avisar()
        {
            using (SageNetworkClienteDA daCliente = new SageNetworkClienteDA())
            {
                var datosCliente = daCliente.Get(this.CodigoEmpresa, this.CodigoCuentaContable);
                if (datosCliente != null && datosCliente.Any(e => e.ErpKey == this.GuidId_ClienteProveedor))
                {
                    return datosCliente.Where(e => e.ErpKey == this.GuidId_ClienteProveedor).First().Avisar;
                }
            }
            return false;
        }

        public bool CuentaContableSincronizadoAnteriormente()
        {
            // Delegates using instance state; the entity GUID fills the parameter named
            // `guidId_CuentaContable`.
            return this.CuentaContableSincronizadoAnteriormente(this.CodigoEmpresa, this.CodigoCuentaContable, this.GuidId_ClienteProveedor);
        }

        /// <summary>
        /// An account counts as synchronised before only if its matching row holds a non-blank
        /// `NetworkId` after trimming. For example, a `NetworkId` of "  " gives `false`, as does no
        /// matching row at all.
        /// </summary>
        public bool CuentaContableSincronizadoAnteriormente(string codigoEmpresa, string codigoCuentaContable, string guidId_CuentaContable)
        {
            bool bSincronizadoAnteriormente = false;
            if (this._oCuentaContable._Nivel3._Cliente)
            {
                using (SageNetworkClienteDA daCliente = new SageNetworkClienteDA())
                {
                    var datosCliente = daCliente.Get(codigoEmpresa, codigoCuentaContable);
                    if (datosCliente != null && datosCliente.Any(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCuentaContable && e.ErpKey == guidId_CuentaContable))
                    {
                        bSincronizadoAnteriormente = !string.IsNullOrEmpty(datosCliente.Where(e => e.Empresa == codigoEmpresa && e.Cliente == codigoCuentaContable && e.ErpKey == guidId_CuentaContable).First().NetworkId.Trim());
                    }
                }
            }
            else
            {
                using (SageNetworkProveedorDA daProveedor = new SageNetworkProveedorDA())
                {
                    var datosProveedor = daProveedor.Get(codigoEmpresa, codigoCuentaContable);
                    if (datosProveedor != null && datosProveedor.Any(e => e.Empresa == codigoEmpresa && e.Proveed == codigoCuentaContable && e.ErpKey == guidId_CuentaContable))
                    {
                        bSincronizadoAnteriormente = !string.IsNullOrEmpty(datosProveedor.Where(e => e.Empresa == codigoEmpresa && e.Proveed == codigoCuentaContable && e.ErpKey == guidId_CuentaContable).First().NetworkId.Trim());
                    }
                }
            }
            return bSincronizadoAnteriormente;
        }

        /// <summary>
        /// Runs a chain of checks, each showing a stop message and returning on failure. The
        /// last-sync-error state is the only one that merely warns and lets navigation go on.
        /// </summary>
        public void VerPaginaCuentaContableSageNetwork()
        {
            // Chequeamos si el Id del cliente viene con datos
            if (string.IsNullOrWhiteSpace(this.CodigoCuentaContable) || string.IsNullOrWhiteSpace(this.CodigoEmpresa) || string.IsNullOrWhiteSpace(this.GuidId_ClienteProveedor))
            {
                FUNCTIONS._MessageBox("No se han hallado los datos identificativos de la cuenta contable que se pretende consultar.", "Cuenta contable", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;
            }

            /* Si la empresa actual no está conectada con S50 no se puede continuar */
            if (!new SageNetworkEmpresaBU(EW_GLOBAL._Empresa).EmpresaConectada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id))
            {
                FUNCTIONS._MessageBox("No se puede consultar la página de la cuenta contable en Automatizar cobros porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine + "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Cuenta contables", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;
            }

            /* El cliente no está sincronizado o no se recibió respuesta anteriormente */
            TipoEstadoSincronizacion estado = this.EstadoCuentaContable();
            // Either condition blocks: no `NetworkId` stored, or a stored state of
            // `No_Sincronizado`. This also covers the case of no matching row, since both lookups
            // then return their defaults.
            if (!this.CuentaContableSincronizadoAnteriormente() || estado == TipoEstadoSincronizacion.No_Sincronizado)
            {
                FUNCTIONS._MessageBox("La cuenta contable aún no ha sido sincronizada en Automatizar cobros." + Environment.NewLine + Environment.NewLine + "Imposible navegar a la página de la cuenta contable en la Automatizar cobros.", "Cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;
            }

            /* Mensaje de advertencia por si el cliente está en proceso de sincronización */
            if (estado == TipoEstadoSincronizacion.Sincronizando)
            {
                FUNCTIONS._MessageBox("La cuenta contable se está sincronizando en estos momentos en la Automatizar cobros." + Environment.NewLine + Environment.NewLine + "Imposible navegar en estos momentos a la página de la cuenta contable en Automatizar cobros, vuelva a probar más tarde.", "Cuentas contables", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;

            }

            /* Mensaje de advertencia por si la cuenta contable ha terminado con errores la última sincronización */
            if (estado == TipoEstadoSincronizacion.Error_Sincronizando)
            {
                FUNCTIONS._MessageBox("La última sincronización de la cuenta contable en Automatizar cobros finalizó con incidencias, es posible que los datos de la cuenta contable en la Automatizar cobros no sean correctos.", "Clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }

            // Chequear que la URL este correcta
            if (string.IsNullOrWhiteSpace(this.UrlNavegacionCuentaContableSN))
            {
                FUNCTIONS._MessageBox("Pendiente definir la URL para mostrar la página de la cuenta contable en la Automatizar cobros.", "En fase de desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;

            }

            // Chequeamos si dispoemos de internet
            if (!FUNCTIONS.InternetOk())
            {

                FUNCTIONS._MessageBox("No se ha detectado conexión a internet." + Environment.NewLine + Environment.NewLine + "Reinténtelo más tarde.", "Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return;

            }

            // Hands the trimmed URL string to `Process.Start`, which asks the operating system to
            // open it.
            System.Diagnostics.Process.Start(obtenerUrlNavegacionCuentaContableAdaptada());
        }
        /// <summary>
        /// Opens the `REG_COMUNICACIONES` listing as a modal dialog, filtered to this account
        /// through the before-show event.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void VerComunicaciones()
        {
            btListados bt = new btListados()
            {
                _NombreListado = "REG_COMUNICACIONES",
                _ShowDialog = true
            };
            // Removing the handler before adding it keeps exactly one subscription of it on the
            // button.
            bt._Evento_ShowListado_before -= BtListado__Evento_ShowListado_before;
            bt._Evento_ShowListado_before += BtListado__Evento_ShowListado_before;
            bt._NavegacionDirecta = true;
            // Simulating the click shows the listing, which raises `_Evento_ShowListado_before` so
            // the filter below is applied first.
            bt.PerformClick();
        }
        /// <summary>
        /// Only a `RegistroComunicacionesSC` listing is filtered, by entity GUID and company code.
        /// Any other listing, or a form without a listing, passes through unchanged, and `tlOk` is
        /// left as received.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void BtListado__Evento_ShowListado_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            if (toForm._Listado != null && toForm._Listado is RegistroComunicacionesSC)
            {
                (toForm._Listado as RegistroComunicacionesSC)._IdGuid = GuidId_ClienteProveedor;
                (toForm._Listado as RegistroComunicacionesSC)._Empresa = CodigoEmpresa;
            }
        }


        #region Privados
        /// <summary>
        /// Checks internet connectivity first, then whether the account is being edited. It returns
        /// `true` with the matching message at the first failure, or `false` with an empty `error`.
        /// </summary>
        private bool ErroresValidacionSincronizacion(out string error)
        {
            error = "";
            if (!this.IsSageConnectOk())
            {
                error = "No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.";
                return true;
            }

            if (EstaEnModificacion())
            {
                error = "Está editando la cuenta contable. Para poder sincronizar la cuenta contable debe guardar los cambios.";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Both editing an existing record and entering a new one count, since either may hold
        /// unsaved changes that would not match what gets sent.
        /// </summary>
        private bool EstaEnModificacion()
        {
            return (this._oCuentaContable._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || this._oCuentaContable._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
        }
        private bool IsSageConnectOk()
        {
            return FUNCTIONS.InternetOk();
        }

        /// <summary>
        /// Compares the session year variable `wc_any`, as text, with the default year read from
        /// the company data access. Only an exact string match skips the question.
        /// </summary>
        private bool ValidarContinuarSincronizacion()
        {
            string ejercicioAnterior = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Word inserted into the confirmation text, taken from the same `_Cliente` flag that
            // selects the send call.
            string cuentacontableSincronizar = _oCuentaContable._Nivel3._Cliente ? "cliente" : "proveedor";
            string ejercicioPredeterminado = string.Empty;
            using (SageNetworkEmpresaDA daEmpresa = new SageNetworkEmpresaDA())
            {
                ejercicioPredeterminado = daEmpresa.GetEjercicioPredeterminado();
            }

            if (ejercicioAnterior != ejercicioPredeterminado)
            {
                // Any answer other than No continues, because only `DialogResult.No` is tested.
                if (FUNCTIONS._MessageBox($"Va a enviar el {cuentacontableSincronizar} a Sage Connect desde un ejercicio que no es el predeterminado {ejercicioPredeterminado}.  {Environment.NewLine}{Environment.NewLine}¿Está seguro que quiere continuar y enviar el {cuentacontableSincronizar}", "Mantenimiento de cuenta contable", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        private string obtenerUrlNavegacionCuentaContableAdaptada()
        {
            return this.UrlNavegacionCuentaContableSN.Trim();
        }

        #endregion
    }
}
