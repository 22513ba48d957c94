/*
 * Declares a plugin for customizable reports whose visibility and per-group activity follow the
 * variable held in _NombreVariable. The constructor sets fixed catalogue metadata and computes
 * Visible once from that variable. Install and uninstall run the base step first; only in the
 * After phase, and only after base success, does AddonActivar save the variable as true or false
 * and mirror it globally.
 */
using CallaBex.S50.AddonsVirtuales.Clases;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using Microsoft.VisualBasic;
using brinoria.interficies;
using System.Collections.Generic;

namespace CallaBex.S50.AddonsVirtuales
{
    public class ListadosPersonalizablesAddOn : ModuloVirtual
    {
        /// <summary>
        /// Variable written by AddonActivar and read by Visible and GetActivoGrupos.
        /// </summary>
        private string _NombreVariable = "wl_PaMListadosS50";

        public ListadosPersonalizablesAddOn()
        {
            Id = 12;
            Nombre = "ASF50PLUGLIST";
            Revision = 1;
            Nombre2 = "Informes personalizables";
            Activo = true;
            Libreria = "Sage.50";
            Clase = "ListadosPersonalizablesAddOn";
            // Condition returns this value as computed at construction.
            Visible = this._AddonActivoVariable(this._NombreVariable);
            Instalado = true;
            Tipo = 3;    //0 =  solucion,   1 =  modulo,   2 =  add_on,   3 =  plugin,  4 =  módulo vinculado;
            Solucion = 1;   //1-3-5
            SmallProf = 5; // 0 - sin ad-on prof; 3 - con add-on prof 30m; 5 - con add-on prof 3h.
            Descripcion = "Plugin de personalización de informes";
            Observaciones = "Permite generar, gestionar y personalizar nuevos informes.";

        }

        protected override bool Condition()
        {
            return Visible;
        }

        /// <summary>
        /// Activation runs only in the After phase after a successful base install, and its result
        /// replaces the base result.
        /// </summary>
        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool llRetorno = true;

            llRetorno = base._Instalar(tcExecute);

            if (llRetorno && tcExecute == TipoExecute.After)
            {
                llRetorno = AddonActivar(true);
            }

            return llRetorno;
        }

        /// <summary>
        /// Deactivation follows the same sequence and writes false.
        /// </summary>
        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            bool llRetorno = true;

            llRetorno = base._Desinstalar(tcExecute);
            if (llRetorno && tcExecute == TipoExecute.After)
            {
                llRetorno = AddonActivar(false);
            }

            return llRetorno;
        }
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return this._GetActivoGruposVariable(tlstGrupos, this._NombreVariable);
        }

        /// <summary>
        /// Saves the variable with type "C", where the billable-concepts add-on uses "L". The
        /// global copy changes only when the save succeeds, and the return value is that save's
        /// result.
        /// </summary>
        private bool AddonActivar(bool tlActivar)
        {
            //variables en cada empresa.
            bool llRetorno = EW_GLOBAL._SaveDbVariable(this._NombreVariable, tlActivar, "C", "");

            if (llRetorno)
            {
                EW_GLOBAL.ValorEnClave_VarGlob(this._NombreVariable, tlActivar);
            }

            return llRetorno;
        }

    }

}
