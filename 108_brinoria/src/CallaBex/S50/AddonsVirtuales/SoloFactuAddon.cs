/*
 * Defines the virtual addon for the invoicing-only edition, whose state lives in the database
 * variable WL_SOLOFACTU. Installing writes the variable as true and uninstalling deletes it, and
 * each step also sets the in-memory global; visibility and per-group activation are read back from
 * that same variable.
 */
using CallaBex.S50.AddonsVirtuales.Clases;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;

namespace CallaBex.S50.AddonsVirtuales
{
    using System;
    using brinoria.interficies;
    using CallaBex.S50.Addons.Virtual;

    public class SoloFactuAddon : ModuloVirtual
    {
        private const string ADDON_VARNAME = "WL_SOLOFACTU";

        #region Constructor

        public SoloFactuAddon()
        {
            Id = 17;
            Nombre = "ASF50SOLOFACTU";
            Revision = 1;
            Nombre2 = "Sólo Factu";
            Activo = false;
            Libreria = "Sage.50";
            Clase = "SoloFactuAddon";
            // Visible is true only if the variable is already stored as true when the addon is
            // constructed.
            Visible = ReadVariable();
            Instalado = false;
            Tipo = 1;
            ModoInstall = 1;
            Solucion = 0;
            SmallProf = 0;
            Descripcion = "Edición especial solo facturación para el sabor Essential en el que no se mostrará el módulo de Contabilidad.";
            Observaciones = "La edición de solo facturación únicamente está disponible para el sabor Essential y oculta el módulo de Contabilidad, además de bloquear la entrada de asientos.";
        }

        #endregion

        #region Metodos(Instalar)
        /// <summary>
        /// Runs the base install first; the variable is written only in the After phase and only if
        /// the base step succeeded.
        /// </summary>
        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool llRet = true;
            llRet = base._Instalar(tcExecute);
            if (llRet && tcExecute == TipoExecute.After)
            {
                llRet = SetVariable(true);
                // The in-memory global is set to true even when SetVariable fails and the method
                // returns false.
                EW_GLOBAL._SetVariable(ADDON_VARNAME, true);
            }
            return llRet;
        }

        #endregion

        #region Metodos(Desinstalar)

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            bool llRet = true;
            llRet = (base._Desinstalar(tcExecute));
            if (llRet && tcExecute == TipoExecute.After)
            {
                // Uninstalling deletes the stored variable rather than saving false.
                llRet = DeleteVariable();
                EW_GLOBAL._SetVariable(ADDON_VARNAME, false);
            }

            return llRet;
        }

        #endregion

        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return this._GetActivoGruposVariable(tlstGrupos, ADDON_VARNAME);
        }

        #region Metodos(Funciones)

        /// <summary>
        /// Updates the in-memory copy only after the database save succeeds.
        /// </summary>
        private bool SetVariable(bool tlActivar)
        {
            if (EW_GLOBAL._SaveDbVariable(ADDON_VARNAME, tlActivar, "L", ""))
            {
                EW_GLOBAL.ValorEnClave_VarGlob(ADDON_VARNAME,tlActivar);
                return true;
            }
            return false;
        }

        private bool ReadVariable()
        {
            object loRetVal = false;
            EW_GLOBAL._GetDbVariable(ADDON_VARNAME, ref loRetVal, "");

            // Only a boxed bool true counts; a value of any other type, such as text, reads as
            // false.
            if (!(loRetVal is bool) || !Convert.ToBoolean(loRetVal))
            {
                return false;
            }
            return true;
        }

        private bool DeleteVariable()
        {
            return EW_GLOBAL._DeleteDbVariable(ADDON_VARNAME, "");
        }

        #endregion

    }
}
