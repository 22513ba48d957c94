/*
 * Adds Sage Network handling to chart-of-accounts records whose third-level account is flagged as
 * a client or a supplier; every other account passes through unchanged. On load, it builds the
 * account's business object, reads the client's notify flag and snapshots the general data and
 * contacts for later comparison. On save, it writes the notify flag of a client account. On
 * delete, it marks the account and its contacts as deleted when the account is synchronized or
 * synchronizing. A static flag shared by all instances guards the business object while it is
 * being built, and the form extension wires a tab page in so that load can rebind it.
 */
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Visual.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.SageNetwork.Negocio.Mantes
{
    public class ExtensionMantenimientoCuentasContablesBU : _ExtensionMante
    {
        private DatosSincronizablesCuentaContable _datosGeneralesIniciales;
        /// <summary>
        /// This flag is static, so it is shared by every instance. While it is true, _Load returns
        /// true at once and _Negocio returns the current field without building, so a call that
        /// arrives during construction cannot start a second build.
        /// </summary>
        private static bool cargando_negocio = false;

        // Campos nuevos en campos avanzados del cliente
        [FieldName("Avisar")]
        [DisplayName("Serie defecto para ventas no certificables")]
        public bool _Avisar
        {
            // The value starts as true and is overwritten with negocio.Avisar() whenever the
            // business object is built through _Negocio, or by _Load for client accounts.
            // TratarDatosConfiguracion sends it to the data layer.
            get { return _privateAvisar; }
            set { _privateAvisar = value; }
        }

        /// <summary>
        /// The form extension sets this tab page before it calls _Load, so that _Load can call
        /// _Binding on it after taking its snapshots.
        /// </summary>
        public CuentasContablesPaginaSageNetwork usercontrolTabManteBase;
        private SageNetworkCuentaContableBU negocio;
        private SageNetworkCuentaContableBU _Negocio
        {
            get
            {
                if (negocio == null)
                {
                    // During construction this returns the field, which may be null, instead of
                    // building again.
                    if (cargando_negocio) return negocio;
                    cargando_negocio = true;
                    // The company code comes from the global variable "wc_empresa", so the object
                    // is tied to the company open at the time it is built.
                    negocio = new SageNetworkCuentaContableBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), (Cuenta)_Mante);
                    cargando_negocio = false;
                    // The notify flag is refreshed only when the object is first built here, not
                    // on later reads.
                    _Avisar = negocio.Avisar();
                }
                return negocio;
            }
        }

        private Cliente cliente;
        private Cliente _oCliente
        {
            get
            {
                // The related entity is read and cast again on every access, so the property
                // always reflects the account's current related data.
                cliente = (Cliente)((Cuenta)_Mante)._DatosRelacionados._Entidad;
                return cliente;
            }
        }

        private Proveedor proveedor;
        private Proveedor _oProveedor
        {
            get
            {
                proveedor = (Proveedor)((Cuenta)_Mante)._DatosRelacionados._Entidad;
                return proveedor;
            }
        }

        private SageNetworkClienteDA clienteDA;
        private SageNetworkClienteDA _ClienteDA
        {
            get
            {
                // The data-access object is created on first use and then reused for the life of
                // this extension; the supplier one below follows the same pattern.
                if (clienteDA == null)
                {
                    clienteDA = new SageNetworkClienteDA();
                }
                return clienteDA;
            }
        }

        private SageNetworkProveedorDA proveedorDA;
        private SageNetworkProveedorDA _ProveedorDA
        {
            get
            {
                if (proveedorDA == null)
                {
                    proveedorDA = new SageNetworkProveedorDA();
                }
                return proveedorDA;
            }
        }

        public ExtensionMantenimientoCuentasContablesBU(IMante _mantePrincipal)
            : this()
        {
            _Mante = _mantePrincipal;
        }

        /// <summary>
        /// These lists hold the contacts present at load time. TratarDatosContactos matches them
        /// against the current contacts by GUID and owner code.
        /// </summary>
        private List<Cliente.ContacTelefs.ContacTelef> _listaContactosInicialesClientes = new List<Cliente.ContacTelefs.ContacTelef>();
        private List<Proveedor.ContacTelefs.ContacTelef> _listaContactosInicialesProveedores = new List<Proveedor.ContacTelefs.ContacTelef>();
        private bool _privateAvisar = true;
        /// <summary>
        /// Constructor general
        /// </summary>
        public ExtensionMantenimientoCuentasContablesBU() { }

        public override bool _Load()
        {
            // The flag is set while a business object is being built, so this return lets a nested
            // load finish without doing any work.
            if (cargando_negocio) return true;
            bool llOk = true;
            bool esCliente = ((Cuenta)_Mante)._Nivel3._Cliente;
            bool esProveedor = ((Cuenta)_Mante)._Nivel3._Proveedor;
            // Accounts that are neither client nor supplier skip everything below, including the
            // base load.
            if (!esCliente && !esProveedor) return llOk;

            cargando_negocio = true;
            // The business object is rebuilt on every load, replacing any instance created earlier
            // through _Negocio.
            negocio = new SageNetworkCuentaContableBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), (Cuenta)_Mante);
            cargando_negocio = false;

            // Only client accounts refresh the notify flag here; a supplier keeps its previous
            // value.
            if (((Cuenta)_Mante)._Nivel3._Cliente)
            {
                _Avisar = _Negocio.Avisar();
            }

            llOk = base._Load();
            if (llOk && _eBeforeAfter == TipoExecute.After)
            {
                // An empty code means there is no stored account yet, so no snapshot is taken.
                if (!string.IsNullOrEmpty(((Cuenta)_Mante)._Codigo))
                {
                    if (((Cuenta)_Mante)._Nivel3._Cliente)
                    {
                        // The list is cleared before filling, so repeated loads do not pile up
                        // duplicate entries.
                        _listaContactosInicialesClientes.Clear();
                        if (_oCliente != null)
                        {
                            foreach (Cliente.ContacTelefs.ContacTelef contac in _oCliente._TRelContacTelefs)
                            {
                                _listaContactosInicialesClientes.Add(contac);
                            }
                            // The boolean selects the client form of the snapshot, and false
                            // selects the supplier form. TratarDatosGenerales compares against
                            // this snapshot.
                            _datosGeneralesIniciales = new DatosSincronizablesCuentaContable((Cuenta)_Mante, true);
                        }                        
                    }
                    else
                    {
                        _listaContactosInicialesProveedores.Clear();
                        if (_oProveedor != null)
                        {
                            foreach (Proveedor.ContacTelefs.ContacTelef contac in _oProveedor._TRelContacTelefs)
                            {
                                _listaContactosInicialesProveedores.Add(contac);
                            }
                            _datosGeneralesIniciales = new DatosSincronizablesCuentaContable((Cuenta)_Mante, false);
                        }                        
                    }
                    if (usercontrolTabManteBase != null)
                    {
                        // The page is rebound only after the snapshots are taken.
                        usercontrolTabManteBase._Binding();
                    }
                }
            }

            return llOk;
        }

        public override bool _Save()
        {
            // Whatever the base save returns is what this method returns; the configuration step
            // below does not change it.
            bool llOk = base._Save();
            if (_eBeforeAfter == TipoExecute.After)
            {
                Cuenta ocuentacontable = (Cuenta)_Mante;
                // The flag is written only while the record is in edit or new-entry state.
                if (ocuentacontable._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro) ||
                    ocuentacontable._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo))
                {
                    bool esCliente = ocuentacontable._Nivel3._Cliente;
                    bool esProveedor = ocuentacontable._Nivel3._Proveedor;
                    if (!esCliente && !esProveedor)
                    {
                        return llOk;
                    }

                    TratarDatosConfiguracion();
                }
            }
            return llOk;
        }

        public override bool _Delete()
        {
            bool llOk = base._Delete();
            // The deleted marks are written in the Before phase, while the account and its related
            // entity can still be read.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                bool esCliente = ((Cuenta)_Mante)._Nivel3._Cliente;
                bool esProveedor = ((Cuenta)_Mante)._Nivel3._Proveedor;               
                if (!esCliente && !esProveedor) return llOk;

                // An account flagged as client takes the client branch even if it is also flagged
                // as supplier.
                if (((Cuenta)_Mante)._Nivel3._Cliente)
                {
                    TipoEstadoSincronizacion estadoCliente = _Negocio.EstadoCuentaContable();
                    // Accounts that were never sent, or that are in any other state, get no
                    // deleted marks.
                    if (estadoCliente == TipoEstadoSincronizacion.Sincronizado ||
                        estadoCliente == TipoEstadoSincronizacion.Sincronizando)
                    {                        
                        // Each call below overwrites llOk, so the method returns the result of the
                        // last data-access call made.
                        llOk = _ClienteDA.ActualizarDeletedCliente(
                            _Negocio.CodigoEmpresa,
                            _Negocio.CodigoCuentaContable,
                            _Negocio.GuidId_ClienteProveedor);

                        // Contacts are read from the live related entity, not from the load-time
                        // list, so contacts added during editing are marked too.
                        foreach (Cliente.ContacTelefs.ContacTelef contacto in _oCliente._TRelContacTelefs)
                        {
                            if (contacto != null)
                            {
                                llOk = _ClienteDA.ActualizarDeletedContacto(
                                    _Negocio.CodigoEmpresa,
                                    contacto._Cliente,
                                    contacto._Guid_Id);
                            }
                        }
                    }
                }
                else
                {
                    TipoEstadoSincronizacion estadoCliente = _Negocio.EstadoCuentaContable();
                    if (estadoCliente == TipoEstadoSincronizacion.Sincronizado ||
                        estadoCliente == TipoEstadoSincronizacion.Sincronizando)
                    {
                        // The supplier is identified by the account's GUID, where the client
                        // branch uses the client/supplier GUID.
                        llOk = _ProveedorDA.ActualizarDeletedProveedor(
                            _Negocio.CodigoEmpresa,
                            _Negocio.CodigoCuentaContable,
                            _Negocio.GuidId_CuentaContable);

                        foreach (Proveedor.ContacTelefs.ContacTelef contacto in _oProveedor._TRelContacTelefs)
                        {
                            if (contacto != null)
                            {
                                llOk = _ProveedorDA.ActualizarDeletedContacto(
                                    _Negocio.CodigoEmpresa,
                                    contacto._Proveedor,
                                    contacto._Guid_Id);
                            }
                        }
                    }
                }
            }
            return llOk;
        }

        #region Métodos privados

        /// <summary>
        /// Returns true when there was no snapshot or when the current general data differs from
        /// it.
        /// </summary>
        private bool TratarDatosGenerales()
        {
            DatosSincronizablesCuentaContable datos;
            if (((Cuenta)_Mante)._Nivel3._Cliente)
            {
                datos = new DatosSincronizablesCuentaContable((Cuenta)_Mante, true);
            }
            else
            {
                datos = new DatosSincronizablesCuentaContable((Cuenta)_Mante, false);
            }
            // With no snapshot (for example, an account that had no code at load time), the data
            // counts as changed.
            return _datosGeneralesIniciales == null || !_datosGeneralesIniciales.Equals(datos);
        }

        /// <summary>
        /// True when any difference is found. Contacts are matched by GUID plus owner code; every
        /// contact that has disappeared is marked deleted, so all removals in a pass are marked.
        /// </summary>
        private bool TratarDatosContactos()
        {
            bool modificaciones = false;
            DatosSincronizablesContacto anteriores = null;
            DatosSincronizablesContacto actuales = null;

            if(((Cuenta)_Mante)._Nivel3._Cliente)
            {
                Cliente.ContacTelefs contactosActuales = _oCliente._TRelContacTelefs;
                foreach (Cliente.ContacTelefs.ContacTelef contactoInicial in _listaContactosInicialesClientes)
                {
                    // The current contact with the same GUID and owner code as the initial one is
                    // found, or null if it is gone.
                    Cliente.ContacTelefs.ContacTelef porGuidId = contactosActuales._Items.Where(p => p._Guid_Id == contactoInicial._Guid_Id && p._Cliente == contactoInicial._Cliente).FirstOrDefault();
                    if (porGuidId != null)
                    {
                        anteriores = new DatosSincronizablesContacto(contactoInicial);
                        actuales = new DatosSincronizablesContacto(porGuidId);
                        if (anteriores.Equals(actuales))
                        {
                            continue;
                        }
                        modificaciones = true;
                        continue;
                    }
                    else
                    {
                        // The delete call sits on the left of the OR so that it always runs, even
                        // when a change has already been found.
                        modificaciones = _ClienteDA.ActualizarDeletedContacto(
                            Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                            contactoInicial._Cliente,
                            contactoInicial._Guid_Id) || modificaciones;
                        continue;
                    }
                }

                // A current contact with no match in the initial list is new. The first one found
                // sets the result and stops the loop.
                foreach (Cliente.ContacTelefs.ContacTelef contactoActual in contactosActuales._Items)
                {
                    Cliente.ContacTelefs.ContacTelef porGuidIdActual = _listaContactosInicialesClientes.Where(p => p._Guid_Id == contactoActual._Guid_Id && p._Cliente == contactoActual._Cliente).FirstOrDefault();
                    if (porGuidIdActual == null)
                    {
                        // Example: initial contacts A and B, current contacts A' and C. A is
                        // compared with A', B is marked deleted, and C makes the result true.
                        modificaciones = true;
                        break;
                    }
                }
            }
            else
            {
                Proveedor.ContacTelefs contactosActuales = _oProveedor._TRelContacTelefs;
                foreach (Proveedor.ContacTelefs.ContacTelef contactoInicial in _listaContactosInicialesProveedores)
                {
                    Proveedor.ContacTelefs.ContacTelef porGuidId = contactosActuales._Items.Where(p => p._Guid_Id == contactoInicial._Guid_Id && p._Proveedor == contactoInicial._Proveedor).FirstOrDefault();
                    if (porGuidId != null)
                    {
                        anteriores = new DatosSincronizablesContacto(contactoInicial);
                        actuales = new DatosSincronizablesContacto(porGuidId);
                        if (anteriores.Equals(actuales))
                        {
                            continue;
                        }
                        modificaciones = true;
                        continue;
                    }
                    else
                    {
                        modificaciones = _ProveedorDA.ActualizarDeletedContacto(
                            Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                            contactoInicial._Proveedor,
                            contactoInicial._Guid_Id) || modificaciones;
                        continue;
                    }
                }

                foreach (Proveedor.ContacTelefs.ContacTelef contactoActual in contactosActuales._Items)
                {
                    Proveedor.ContacTelefs.ContacTelef porGuidIdActual = _listaContactosInicialesProveedores.Where(p => p._Guid_Id == contactoActual._Guid_Id && p._Proveedor == contactoActual._Proveedor).FirstOrDefault();
                    if (porGuidIdActual == null)
                    {
                        modificaciones = true;
                        break;
                    }
                }
            }

            return modificaciones;
        }

        private bool TratarDatosConfiguracion()
        {
            bool llOk = true;
            // Only client accounts store the notify flag; for a supplier the method returns true
            // without any call.
            if (((Cuenta)_Mante)._Nivel3._Cliente)
            {
                llOk = _ClienteDA.ActualizarCheckEnviarMail(
                    _Negocio.CodigoEmpresa,
                    _Negocio.CodigoCuentaContable,
                    _Negocio.GuidId_ClienteProveedor,
                    _Avisar);
            }
            return llOk;
        }

        #endregion
    }
}
