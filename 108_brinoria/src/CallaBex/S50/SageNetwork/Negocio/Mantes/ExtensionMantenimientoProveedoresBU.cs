/*
 * Extends the supplier maintenance for Sage Network. _Load snapshots the supplier's general data
 * and contacts when the supplier already has a code. _Save compares the current data against that
 * snapshot and marks removed contacts as deleted. _Delete marks the supplier and its contacts as
 * deleted. The snapshot fields are shared between _Load and the save helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.interficies;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using CallaBex.S50.SageNetwork.Visual.UserControls;
using CallaBex.S50.SageNetwork.Visual.Forms;
using brinoria.enumerations;
using brinoria.botones.Clases;
using brinoria.listados.Listados;

namespace CallaBex.S50.SageNetwork.Negocio.Mantes
{
    public class ExtensionMantenimientoProveedoresBU : _ExtensionMante
    {
        /// <summary>
        /// Stays null when the supplier had no code at load time.
        /// </summary>
        private DatosSincronizablesProveedor _datosGeneralesIniciales;

        public ExtensionMantenimientoProveedoresBU(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
        }

        /// <summary>
        /// The contacts present at load time, matched later by _Guid_Id and _Proveedor.
        /// </summary>
        private List<Proveedor.ContacTelefs.ContacTelef> _listaContactosIniciales = new List<Proveedor.ContacTelefs.ContacTelef>();

        public ExtensionMantenimientoProveedoresBU()
        {
        }

        public override bool _Load()
        {
            bool vlOk = base._Load();
            // The snapshot is taken only in the After phase of a successful load, and only for a
            // supplier that already has a code.
            if (vlOk && _eBeforeAfter == TipoExecute.After && !string.IsNullOrEmpty(((Proveedor)_Mante)._Codigo))
            {
                // Clearing first keeps a repeated load from duplicating entries.
                _listaContactosIniciales.Clear();
                foreach (Proveedor.ContacTelefs.ContacTelef temp in ((Proveedor)_Mante)._TRelContacTelefs)
                {
                    _listaContactosIniciales.Add(temp);
                }
                _datosGeneralesIniciales = new DatosSincronizablesProveedor(((Proveedor)_Mante));
            }

            return vlOk;
        }

        public override bool _Save()
        {
            bool vlOk = base._Save();

            // A new supplier is handled only after the base save has run.
            if (((Proveedor)_Mante)._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo) && _eBeforeAfter == TipoExecute.After)
            {
                bool vlDatosGenerales = TratarDatosGenerales();
                bool vlDatosContactos = TratarDatosContactos();
            }

            if (((Proveedor)_Mante)._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro))
            {
                // When editing, the Before phase only compares contacts, which marks removed ones
                // as deleted, and then returns. The After phase runs both comparisons.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    TratarDatosContactos();
                    return vlOk;
                }

                bool vlDatosGenerales = TratarDatosGenerales();
                bool vlDatosContactos = TratarDatosContactos();
            }
            return vlOk;
        }

        /// <summary>
        /// In the Before phase, vlOk ends as the result of the last update made: the last non-null
        /// contact's, or the supplier's if there are none.
        /// </summary>
        public override bool _Delete()
        {
            bool vlOk = base._Delete();
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // negocio supplies only CodigoEmpresa here; the supplier's code and GUID are taken
                // directly from _Mante.
                SageNetworkProveedorBU negocio = new SageNetworkProveedorBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), ((Proveedor)_Mante));
                SageNetworkProveedorDA proveedorDA = new SageNetworkProveedorDA();
                vlOk = proveedorDA.ActualizarDeletedProveedor(negocio.CodigoEmpresa, _Mante._Codigo, _Mante._Guid_Id);

                foreach (Proveedor.ContacTelefs.ContacTelef contacTelef in ((Proveedor)_Mante)._TRelContacTelefs)
                {
                    if (contacTelef != null)
                    {

                        vlOk = proveedorDA.ActualizarDeletedContacto(negocio.CodigoEmpresa, contacTelef._Proveedor, contacTelef._Guid_Id);
                    }
                }
            }

            return vlOk;

        }

        private bool TratarDatosGenerales()
        {
            DatosSincronizablesProveedor datosGeneralesActuales = new DatosSincronizablesProveedor(((Proveedor)_Mante));
            // With no snapshot from _Load (the record had no code at load time, as a new supplier)
            // everything counts as changed.
            bool vlExistenCambios = _datosGeneralesIniciales == null || !_datosGeneralesIniciales.Equals(datosGeneralesActuales);
            return vlExistenCambios;
        }

        private bool TratarDatosContactos()
        {
            bool vlExistenCambios = false;
            DatosSincronizablesContacto datosSincronizacionContactoActual = null;
            // A new data access object is created on each call; nothing is kept between saves.
            SageNetworkProveedorDA proveedorDA = new SageNetworkProveedorDA();
            Proveedor.ContacTelefs proveedorRelContacTelefs = ((Proveedor)_Mante)._TRelContacTelefs;

            // Checks every initial contact; each missing contact is flagged as deleted, so all
            // removals in a pass are marked.
            foreach (Proveedor.ContacTelefs.ContacTelef contactoInicial in _listaContactosIniciales)
            {
                Proveedor.ContacTelefs.ContacTelef contactoActual = proveedorRelContacTelefs._Items.Where(p => p._Guid_Id == contactoInicial._Guid_Id && p._Proveedor == contactoInicial._Proveedor).FirstOrDefault();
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
                vlExistenCambios = proveedorDA.ActualizarDeletedContacto(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), contactoInicial._Proveedor, contactoInicial._Guid_Id) || vlExistenCambios;
            }

            // The first current contact with no load-time match flags a change and ends the loop.
            foreach (Proveedor.ContacTelefs.ContacTelef contactoActual in proveedorRelContacTelefs._Items)
            {
                Proveedor.ContacTelefs.ContacTelef contactoInicial = _listaContactosIniciales.Where(p => p._Guid_Id == contactoActual._Guid_Id && p._Proveedor == contactoActual._Proveedor).FirstOrDefault();
                if (contactoInicial == null)
                {
                    vlExistenCambios = true;
                    break;
                }
            }

            return vlExistenCambios;
        }
    }
}
