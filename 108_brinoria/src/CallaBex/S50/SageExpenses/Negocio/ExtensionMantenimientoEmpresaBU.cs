/*
 * Adds Sage Expenses handling to company maintenance. Before a delete from the form, a company
 * connected to Sage Expenses needs user confirmation, is removed through
 * SageExpensesEmpresaBU.Borrar, and counts as deleted only when no Sage Expenses company records
 * remain. After a load in edit or new-entry state, the company's sync data is captured in
 * _datosIniciales.
 */
using brinoria.interficies;
using CallaBex.S50.SageExpenses.DataAccess;
using System.Linq;
using System;
using brinoria.ewbase;
using brinoria.botones.Clases;

namespace CallaBex.S50.SageExpenses.Negocio
{
    public class ExtensionMantenimientoEmpresaBU : _ExtensionMante
    {
        private DatosSincronizablesEmpresa _datosIniciales;

        public ExtensionMantenimientoEmpresaBU(IMante _mantePrincipal) : this()
        {
            this._Mante = _mantePrincipal;
        }

        public ExtensionMantenimientoEmpresaBU() : base()
        {
            _eBeforeAfter = TipoExecute.Before;
        }

        public override bool _Delete()
        {
            bool lbOk = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                SageExpensesEmpresaBU sageExpensesEmpresaBU = new SageExpensesEmpresaBU((brinoria.empresa.Empresa)this._Mante);
                // Without a maintenance form, or for a company that is not connected, the base
                // delete result is returned unchanged.
                if (sageExpensesEmpresaBU.EmpresaConectada()
                    && this._FormMante != null)
                {
                    // If the user declines, lbOk becomes false and Borrar is never called.
                    lbOk = sageExpensesEmpresaBU.ConfirmarBorrado();

                    if (lbOk)
                    {
                        // EmptyCallback is passed so that nothing extra runs when Borrar calls
                        // back.
                        sageExpensesEmpresaBU.Borrar(EmptyCallback, false, 4, false, true);

                        //Check has been deleted
                        using (SageExpensesEmpresaDA sageExpensesEmpresaDA = new SageExpensesEmpresaDA())
                        {
                            var dtos = sageExpensesEmpresaDA.Get(this._Mante._Codigo);
                            // The delete succeeds only when Get returns a non-null, empty result;
                            // a null result or any remaining record fails it and sets the message.
                            lbOk = dtos != null && !dtos.Any();
                            _Error_Message = lbOk ? string.Empty : "Se ha producido una incidencia eliminando la empresa que impide que pueda eliminarse. Inténtalo de nuevo más tarde.";
                        }
                    }
                }
            }

            return lbOk;
        }

        private void EmptyCallback()
        {

        }

        public override bool _Load()
        {
            bool lbOk = base._Load();

            if (lbOk && this._eBeforeAfter == TipoExecute.After)
            {
                brinoria.empresa.Empresa emp = (brinoria.empresa.Empresa)this._Mante;
                if (emp._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro) ||
                    emp._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo))
                {
                    // Captures the company's sync data only in edit or new-entry state.
                    this._datosIniciales = new DatosSincronizablesEmpresa((brinoria.empresa.Empresa)this._Mante);
                }
            }

            return lbOk;
        }

        public override bool _Save()
        {
            return base._Save();
        }
    }
}
