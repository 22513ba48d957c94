/*
 * Links the company maintenance record to Sage Network when it is loaded or deleted. It runs in
 * the Before phase unless the phase is changed, and every override branches on that phase. On
 * delete, the Before phase asks for confirmation if the company is connected and a form is open,
 * and the After phase removes the remote link only if the delete succeeded. On load in the After
 * phase, it snapshots the company's synchronizable data while the record is being edited or
 * created.
 */
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using CallaBex.S50.SageNetwork.DataAccess;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class ExtensionMantenimientoEmpresaBU : _ExtensionMante
    {
        private DatosSincronizablesEmpresa _datosIniciales;
        //**************************************************************************************************
        //****************    CONSTRUCTORES   **************************************************************
        public ExtensionMantenimientoEmpresaBU(IMante _mantePrincipal)
            : this()
        {
            _Mante = _mantePrincipal;
        }

        public ExtensionMantenimientoEmpresaBU()
        {
            // The Before phase is set here, so only the Before branches of _Delete run until the
            // phase value is changed.
            _eBeforeAfter = TipoExecute.Before;
        }

        public override bool _Delete()
        {
            bool llOk = base._Delete();
            if (_eBeforeAfter == TipoExecute.Before)
            {
                SageNetworkEmpresaBU negocio = new SageNetworkEmpresaBU((Empresa)_Mante);
                if (negocio.EmpresaConectada() && _FormMante != null)
                {
                    // The confirmation answer replaces the base delete result. Declining therefore
                    // returns false even when the base delete succeeded, and without a form the
                    // base result stands.
                    llOk = negocio.ConfirmarBorrado();
                }
            }
            if (llOk && _eBeforeAfter == TipoExecute.After)
            {
                SageNetworkEmpresaBU negocio = new SageNetworkEmpresaBU((Empresa)_Mante);
                if (negocio.EmpresaConectada())
                {
                    // This runs only when every earlier step succeeded and the company is still
                    // connected. Borrar is given a callback that does nothing.
                    llOk = negocio.Borrar(EmptyCallback);
                }
            }
            return llOk;
        }

        private void EmptyCallback(){}        

        public override bool _Load()
        {
            bool llOk = base._Load();
            if (llOk && _eBeforeAfter == TipoExecute.After)
            {
                Empresa oempresa = (Empresa)_Mante;
                if (oempresa._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro) ||
                    oempresa._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo))
                {
                    // The snapshot holds the values as they were when loaded, for later comparison
                    // with the edited record.
                    _datosIniciales = new DatosSincronizablesEmpresa(oempresa);
                }
            }
            return llOk;
        }

        public override bool _Save()
        {
            return base._Save();
        }
    }
}
