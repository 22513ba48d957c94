/*
 * Extends the customer maintenance for Sage Network. _Load snapshots the customer's general data
 * and contacts. _Save compares the current data against that snapshot, marks removed contacts as
 * deleted and stores the send-mail flag. _Delete marks the customer and its contacts as deleted.
 * The snapshot fields written by _Load are read by the save helpers, and the Sage Network tab is
 * refreshed through usercontrolTabManteBase.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Visual.UserControls;
using brinoria.@global;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Linq;

namespace CallaBex.S50.SageNetwork.Negocio.Mantes
{
    public class ExtensionMantenimientoClientesBU : _ExtensionMante
    {

        /// <summary>
        /// Taken in _Load only when the customer already has a code. It stays null for a new
        /// customer, which makes TratarDatosGenerales report a change.
        /// </summary>
        private DatosSincronizablesCliente _datosGeneralesIniciales;

        /// <summary>
        /// Assigned by FormManteExtClientesBU before it calls _Load, so the After phase of _Load
        /// can call _Binding on it.
        /// </summary>
        public ClientesPaginaSageNetwork usercontrolTabManteBase;
        private SageNetworkClienteBU negocio;
        private SageNetworkClienteDA clienteDA;
        /// <summary>
        /// Backed by _privateAvisar, which starts as true. It is refreshed from negocio.Avisar() in
        /// _Load and in _Negocio, and TratarDatosConfiguracion writes it to the database.
        /// </summary>
        [brinoria.ewbase.Attributes.FieldName("Avisar"), DisplayName("Serie defecto para ventas no certificables")]
        public bool _Avisar { 
            get
            {
                return _privateAvisar;
            }
            set
            {
                _privateAvisar = value;
            }
        }

        /// <summary>
        /// Creates the business object lazily from the global wc_empresa and the current Cliente.
        /// It also reloads _Avisar when the call comes from frmCuentasContables._Guardar. Because
        /// C# evaluates arguments left to right, the _Negocio reads in TratarDatosConfiguracion
        /// happen before _Avisar is read. In that path the stored flag is therefore the business
        /// value, not the one edited in the tab.
        /// </summary>
        private SageNetworkClienteBU _Negocio
        {
            get
            {
                if (negocio == null)
                {
                    negocio = new SageNetworkClienteBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), ((Cliente)_Mante));
                }
                // Skipping one frame leaves out this getter, so only the callers are searched for
                // _Guardar.
                StackTrace stackTrace = new StackTrace(1);  // User calling frame and skip 1 frame (this property)


                for (int i = 0; i < stackTrace.FrameCount; i++)
                {
                    MethodBase methodBase = stackTrace.GetFrame(i).GetMethod();
                    if ((methodBase.DeclaringType != null) && (methodBase.DeclaringType.FullName == "brinoria.contabilidad.Forms.frmCuentasContables") && (methodBase.Name == "_Guardar"))
                    {
                        _Avisar = negocio.Avisar();
                        break;
                    }
                }
                return negocio;
            }
        }

        private SageNetworkClienteDA _ClienteDA
        {
            get
            {
                if (clienteDA == null)
                {
                    clienteDA = new SageNetworkClienteDA();
                }

                return clienteDA;
            }
        }

        /// <summary>
        /// Every cast to Cliente in this class depends on this maintenance object being a Cliente.
        /// </summary>
        public ExtensionMantenimientoClientesBU(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
        }

        /// <summary>
        /// Holds the contacts present at load time. TratarDatosContactos matches them against the
        /// current contacts by _Guid_Id and _Cliente.
        /// </summary>
        private List<Cliente.ContacTelefs.ContacTelef> _listaContactosIniciales = new List<Cliente.ContacTelefs.ContacTelef>();
        private bool _privateAvisar = true;


        public ExtensionMantenimientoClientesBU()
        {
        }

        public override bool _Load()
        {
            // negocio is rebuilt on every load so that it wraps the current customer, and _Avisar
            // is read before the base load runs.
            negocio = new SageNetworkClienteBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), ((Cliente)_Mante));
            _Avisar = _Negocio.Avisar();

            bool vlOk = base._Load();
            if (vlOk && _eBeforeAfter == TipoExecute.After)
            {
                
                if (!string.IsNullOrEmpty(((Cliente)_Mante)._Codigo))
                {
                    // Clearing first keeps a repeated load from duplicating the snapshot entries.
                    _listaContactosIniciales.Clear();
                    foreach (Cliente.ContacTelefs.ContacTelef temp in ((Cliente)_Mante)._TRelContacTelefs)
                    {
                        _listaContactosIniciales.Add(temp);
                    }
                    _datosGeneralesIniciales = new DatosSincronizablesCliente(((Cliente)_Mante));
                }

                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
            }

            return vlOk;
        }

        public override bool _Save()
        {
            bool vlOk = base._Save();

            // A new customer is handled only in the After phase, once the base save has run.
            if (((Cliente)_Mante)._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo) && _eBeforeAfter == TipoExecute.After)
            {
                bool vlDatosGenerales = TratarDatosGenerales();
                bool vlDatosContactos = TratarDatosContactos();
                TratarDatosConfiguracion();
            }

            if (((Cliente)_Mante)._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro))
            {
                // When editing, the Before phase only compares contacts, which marks removed ones
                // as deleted, and then returns. The After phase does the full comparison and
                // writes the flag.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    TratarDatosContactos();
                    return vlOk;
                }

                bool vlDatosGenerales = TratarDatosGenerales();
                bool vlDatosContactos = TratarDatosContactos();
                TratarDatosConfiguracion();
            }

            return vlOk;
        }

        /// <summary>
        /// In the Before phase, vlOk ends as the result of the last update: the last contact's, or
        /// the customer's if there are no contacts. For example, a successful customer update
        /// followed by a failed update of the second of two contacts returns false.
        /// </summary>
        public override bool _Delete()
        {
            bool vlOk = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                vlOk = _ClienteDA.ActualizarDeletedCliente(_Negocio.CodigoEmpresa, _Negocio.CodigoCliente, _Negocio.GuidId_Cliente);

                foreach (Cliente.ContacTelefs.ContacTelef contacTelef in ((Cliente)_Mante)._TRelContacTelefs)
                {
                    if (contacTelef != null)
                    {
                        vlOk = _ClienteDA.ActualizarDeletedContacto(_Negocio.CodigoEmpresa, contacTelef._Cliente, contacTelef._Guid_Id);
                    }
                }
                _ClienteDA.ActualizarDeletedContacto(_Negocio.CodigoEmpresa, _Negocio.CodigoCliente, _Negocio.GuidId_Cliente);
            }

            return vlOk;

        }

        private bool TratarDatosGenerales()
        {
            DatosSincronizablesCliente datosGeneralesActuales = new DatosSincronizablesCliente(((Cliente)_Mante));
            bool vlExistenCambios = _datosGeneralesIniciales == null || !_datosGeneralesIniciales.Equals(datosGeneralesActuales);
            return vlExistenCambios;
        }

        /// <summary>
        /// Compares the load-time contacts with the current ones. A changed contact flags a change.
        /// A contact that is gone is marked as deleted. A cleared billing email flags a change. The
        /// first current contact not present at load flags a change and stops the final loop.
        /// </summary>
        private bool TratarDatosContactos()
        {
            bool vlExistenCambios = false;
            DatosSincronizablesContacto datosSincronizacionContactoActual = null;
            Cliente.ContacTelefs clienteRelContacTelefs = ((Cliente)_Mante)._TRelContacTelefs;

            foreach (Cliente.ContacTelefs.ContacTelef contactoInicial in _listaContactosIniciales)
            {
                Cliente.ContacTelefs.ContacTelef contactoActual = clienteRelContacTelefs._Items.Where(p => p._Guid_Id == contactoInicial._Guid_Id && p._Cliente == contactoInicial._Cliente).FirstOrDefault();
                if (contactoActual != null)
                {
                    DatosSincronizablesContacto datosSincronizacionContactoInicial = new DatosSincronizablesContacto(contactoInicial);
                    datosSincronizacionContactoActual = new DatosSincronizablesContacto(contactoActual);
                    if (datosSincronizacionContactoInicial.Equals(datosSincronizacionContactoActual))
                    {
                        continue;
                    }
                    vlExistenCambios = true;
                    continue;
                }

                // The data access call comes first in the ||, so the deletion is written even when
                // a change was already found.
                vlExistenCambios = _ClienteDA.ActualizarDeletedContacto(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), contactoInicial._Cliente, contactoInicial._Guid_Id) || vlExistenCambios;

                continue;
            }
            // Removing a billing email that existed at load counts as a change.
            if (_datosGeneralesIniciales != null && !string.IsNullOrWhiteSpace(_datosGeneralesIniciales.EmailFacturacion))
            {
                if (string.IsNullOrWhiteSpace(((Cliente)_Mante)._EmailFacturacion))
                {
                    vlExistenCambios = true;
                }
            }

            foreach (Cliente.ContacTelefs.ContacTelef contactoActual in clienteRelContacTelefs._Items)
            {
                Cliente.ContacTelefs.ContacTelef contactoInicial = _listaContactosIniciales.Where(p => p._Guid_Id == contactoActual._Guid_Id && p._Cliente == contactoActual._Cliente).FirstOrDefault();
                if (contactoInicial == null)
                {
                    vlExistenCambios = true;
                    break;
                }
            }

            return vlExistenCambios;
        }

        /// <summary>
        /// Writes _Avisar as the customer's send-mail setting, keyed by company, customer code and
        /// customer GUID.
        /// </summary>
        private bool TratarDatosConfiguracion()
        {
            return _ClienteDA.ActualizarCheckEnviarMail(_Negocio.CodigoEmpresa, _Negocio.CodigoCliente, _Negocio.GuidId_Cliente, _Avisar);
        }
    }
}
