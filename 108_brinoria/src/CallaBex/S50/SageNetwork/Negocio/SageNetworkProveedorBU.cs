/*
 * Wraps a supplier maintenance record with a company code to read and drive its Sage Network
 * synchronization. Each lookup opens its own data-access object in a using block, fetches rows by
 * company and supplier code, and keeps only the first row whose ErpKey equals the record's GUID.
 * Sincronizar first checks for an internet connection and that the record is not being edited,
 * then asks for confirmation when the working exercise differs from the default one, and only then
 * sends the supplier. It can also open the communications listing for this supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using brinoria.botones.Clases;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Listados;
using CallaBex.S50.SageNetwork.DataAccess;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkProveedorBU
    {
        /// <summary>
        /// This value is set only by the constructors; the private constructor leaves it empty.
        /// </summary>
        public string CodigoEmpresa { get; } = string.Empty; 
        /// <summary>
        /// Código del proveedor
        /// </summary>
        public string CodigoProveedor
        {
            // This property reads the wrapped record directly, so it needs _ewMante to have been
            // set.
            get { return this._ewMante._Codigo; }
        }

        public string GuidId_Proveedor
        {
            get { return this._ewMante._Guid_Id; }
        }

        private ewMante _oewMante;
        public ewMante _ewMante
        {
            get { return this._oewMante; }
            set { this._oewMante = value; }
        }

        private SageNetworkProveedorBU()
        {
        }

        public SageNetworkProveedorBU(string codigoEmpresa, Proveedor proveedor)
        {
            this.CodigoEmpresa = codigoEmpresa;
            _ewMante = proveedor;
        }

        public SageNetworkProveedorBU(string codigoEmpresa, ewMante toProveedor)
        {
            this.CodigoEmpresa = codigoEmpresa;
            _ewMante = toProveedor;
        }

        public void Sincronizar()
        {
            string error;
            // A validation error is shown to the user and stops the process; nothing is sent.
            if (ErroresValidacionSincronizacion(out error))
            {
                FUNCTIONS._MessageBox(error, "Mantenimiento de proveedores", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            if (!ValidarContinuarSincronizacion())
            {
                return;
            }

            // The supplier is sent by its code only. The company and GUID are not passed here.
            SageNetworkSincroControler.Instance.Methods.SendVendor(CodigoProveedor);
        }

        /// <summary>
        /// Obtiene la fecha de la última vez que se ha sincronizado el proveedor
        /// </summary>
        public DateTime? FechaUltimaSincronizacion()
        {
            using (SageNetworkProveedorDA da = new SageNetworkProveedorDA())
            {
                IEnumerable<CallaBex.S50.SageNetwork.DataAccess.SageNetworkProveedorDTO> dtos = da.Get(this.CodigoEmpresa, this.CodigoProveedor);
                // Rows are filtered again by company, code and GUID, so a row for another record
                // with the same code does not count.
                if (dtos != null && dtos.Any(e => e.Empresa == this.CodigoEmpresa && e.Proveed == this.CodigoProveedor && e.ErpKey == this.GuidId_Proveedor))
                {
                    return dtos.Where(e => e.Empresa == this.CodigoEmpresa && e.Proveed == this.CodigoProveedor && e.ErpKey == this.GuidId_Proveedor).First().FechaSinc;
                }
                return null;
            }
        }

        /// <summary>
        /// Devuelve el estado de sincronización del proveedor
        /// </summary>
        public TipoEstadoSincronizacion EstadoProveedor()
        {
            return EstadoProveedor(this.CodigoEmpresa, this.CodigoProveedor, this.GuidId_Proveedor);
        }

        /// <summary>
        /// Devuelve el estado de sincronización del proveedor
        /// </summary>
        public TipoEstadoSincronizacion EstadoProveedor(string codigoEmpresa, string codigoProveedor, string guidId_Proveedor)
        {
            // If no row matches, the status stays as not synchronized.
            TipoEstadoSincronizacion estadoSinc = TipoEstadoSincronizacion.No_Sincronizado;
            using (SageNetworkProveedorDA da = new SageNetworkProveedorDA())
            {
                IEnumerable<SageNetworkProveedorDTO> dtos = da.Get(codigoEmpresa, codigoProveedor);
                if (dtos != null && dtos.Any(e => e.Empresa == codigoEmpresa && e.Proveed == codigoProveedor && e.ErpKey == guidId_Proveedor))
                {
                    // The stored numeric status is cast straight to the enum.
                    estadoSinc = (TipoEstadoSincronizacion)dtos.Where(e => e.Empresa == codigoEmpresa && e.Proveed == codigoProveedor && e.ErpKey == guidId_Proveedor).First().EstadoSinc;
                }
            }
            return estadoSinc;
        }

        public bool ProveedorSincronizadoAnteriormente()
        {
            return ProveedorSincronizadoAnteriormente(this.CodigoEmpresa, this.CodigoProveedor, this.GuidId_Proveedor);
        }

        public bool ProveedorSincronizadoAnteriormente(string codigoEmpresa, string codigoProveedor, string guidId_Proveedor)
        {
            bool result = false;
            using (SageNetworkProveedorDA da = new SageNetworkProveedorDA())
            {
                IEnumerable<SageNetworkProveedorDTO> dtos = da.Get(codigoEmpresa, codigoProveedor);
                if (dtos != null && dtos.Any(e => e.Empresa == codigoEmpresa && e.Proveed == codigoProveedor && e.ErpKey == guidId_Proveedor))
                {
                    // A supplier counts as synchronized before only when its matching row has a
                    // NetworkId that is not blank after trimming.
                    result = !string.IsNullOrEmpty(dtos.Where(e => e.Empresa == codigoEmpresa && e.Proveed == codigoProveedor && e.ErpKey == guidId_Proveedor).First().NetworkId.Trim());
                }
            }
            return result;
        }

        public void VerProveedor()
        {
            FUNCTIONS._MessageBox("Pendiente definir cómo se cargará el proveedor en Automatizar cobros.", "En fase de desarrollo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Comunicaciones intercambiadas con la plataforma para el proveedor seleccionado
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void VerComunicaciones()
        {
            btListados btListado = new btListados
            {
                _NombreListado = "REG_COMUNICACIONES",
                _ShowDialog = true
            };
            // The handler is removed before it is added, so repeated calls leave exactly one
            // subscription.
            btListado._Evento_ShowListado_before -= new btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
            btListado._Evento_ShowListado_before += new btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
            btListado._NavegacionDirecta = true;
            btListado.PerformClick();
        }

        [ExcludeFromCodeCoverage]
        private void BtListado__Evento_ShowListado_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            // The listing is filtered to this supplier's GUID and company only when it is the
            // communications register.
            if (toForm._Listado != null && toForm._Listado is RegistroComunicacionesSC)
            {
                ((RegistroComunicacionesSC)toForm._Listado)._IdGuid = this.GuidId_Proveedor;
                ((RegistroComunicacionesSC)toForm._Listado)._Empresa = this.CodigoEmpresa;
            }
        }

        #region Métodos privados
        /// <summary>
        /// Comprueba si hay posibles errores que impedirían lanzar la sincronización del proveedor
        /// </summary>
        private bool ErroresValidacionSincronizacion(out string error)
        {
            error = "";
            // The connection check comes first, so with no connection the editing message is never
            // shown.
            if(!IsSageConnectOk())
            {
                error = "No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.";
                return true;
            }
            // A record in edit or new-entry state holds unsaved changes, and sending it then is
            // refused.
            if (EstaEnModificacion())
            {
                error = "Está editando el proveedor. Para poder sincronizar el proveedor debe guardar los cambios.";
                return true;
            }
            return false;
        }

        private bool EstaEnModificacion()
        {
            return _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
        }

        private bool IsSageConnectOk()
        {
            return FUNCTIONS.InternetOk();
        }

        private bool ValidarContinuarSincronizacion()
        {
            // The working exercise is the global variable "wc_any", compared as a string with the
            // default exercise stored for the company.
            string ejercicioActualOperacion = EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioPredeterminado = string.Empty;
            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                ejercicioPredeterminado = da.GetEjercicioPredeterminado();
            }
            // When the two exercises match, the process continues without asking. Answering No
            // cancels it; any other answer continues.
            if (ejercicioActualOperacion != ejercicioPredeterminado)
            {
                if (FUNCTIONS._MessageBox("Va a enviar el proveedor a Sage Connect desde un ejercicio que no es el predeterminado " + ejercicioPredeterminado + ". " + Environment.NewLine + Environment.NewLine + "¿Está seguro que quiere continuar y enviar el proveedor?", "Mantenimiento de proveedores", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

    }
}
