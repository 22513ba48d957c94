/*
 * Hooks company save and delete to keep track of client-portal connections. After a new company is
 * saved, it shows a one-time notice if an office ID is configured. On delete, the Before phase
 * collects the company's connection relations and asks for confirmation. The After phase then
 * deletes those relations, so the delete relies on the Before phase having run first.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Interficies;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace gardenix.portalcli.Negocio.Mantes
{
    public class ExtensionEmpresa : _ExtensionMante
    {
        public Empresa _Empresa { get { return _Mante as Empresa; } }
        private string _cCodigo = "";
        /// <summary>
        /// True when the notice was already shown for this company code, so the notice is not shown
        /// again for the same code.
        /// </summary>
        private bool IsShowed { get { return _Empresa._Codigo == _cCodigo; } }
        /// <summary>
        /// Filled in the Before phase of `_Delete` and used in the After phase.
        /// </summary>
        private List<EmpConnectRelacion> _oRelacionesDelete = new List<EmpConnectRelacion>();

        public ExtensionEmpresa(IMante toMante)
        {
            _Mante = toMante;
        }

        /// <summary>
        /// Shows the notice only for a company being created, and only when an office ID is
        /// configured.
        /// </summary>
        public override bool _Save()
        {
            if (_eBeforeAfter == TipoExecute.After && _Empresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (!string.IsNullOrWhiteSpace(PORTALCLI._CfgPortalCli._CfgConnect._IdDespacho) && !IsShowed)
                {
                    string lcMenasaje = "Hemos detectado que tienes configurada conexión con el Portal del cliente con Sage Despachos.";
                    lcMenasaje += Environment.NewLine + Environment.NewLine + "Habla con tu despacho para poder conectar la nueva empresa que estas creando con el Portal del cliente.";

                    FUNCTIONS._MessageBox(lcMenasaje, "Portal del cliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _cCodigo = _Empresa._Codigo;
                }
            }
            return true;
        }

        public override bool _Delete()
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                _oRelacionesDelete = PORTALCLI._CfgPortalCli._EmpConnect._GetRelacionByEmpresa(_Empresa._Codigo);
                if (_oRelacionesDelete.Count() > 0)
                {
                    string lcMensaje = "La empresa está conectada con empresa del Portal del cliente con Sage Despachos, si elimina la empresa se perderá la conexión.";
                    lcMensaje += Environment.NewLine + Environment.NewLine + "¿Estás seguro de que deseas eliminar la empresa?";

                    // Returns false when the user declines, so the delete stops here.
                    return DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, "Portal del cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            }
            else if (_eBeforeAfter == TipoExecute.After)
            {
                if (_oRelacionesDelete?.Count > 0)
                {
                    // On failure the list is kept and the connection's error message is passed up.
                    // On success the list is reset so a later delete starts empty.
                    if (!PORTALCLI._CfgPortalCli._EmpConnect._Delete(_oRelacionesDelete))
                    {
                        _Error_Message = PORTALCLI._CfgPortalCli._EmpConnect._Error_Message;
                        return false;
                    }
                    else
                        _oRelacionesDelete = new List<EmpConnectRelacion>();
                }
            }

            return true;
        }
    }
}
