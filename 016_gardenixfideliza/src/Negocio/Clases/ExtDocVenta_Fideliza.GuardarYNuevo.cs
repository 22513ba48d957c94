using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Runs only when the wl_puntos setting is on, and only on the before pass; otherwise it
        /// returns true without saving. The base save always runs with false, whatever the caller
        /// passed. The sales header is written only if that save succeeds.
        /// </summary>
        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            //Si no está configurado no continuamos
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos"))) return true;
            //Si estamos ejecutando después, no hacemos nada
            if (_eBeforeAfter == TipoExecute.After) return true;

            //Guardamos como siempre
            Boolean lbReturn = base._Save(false);

            //Guardamos la cabecera de la venta
            if (lbReturn) V_CAB_AV._TableUpdate();

            return lbReturn;
        }

        /// <summary>
        /// Unlike _Save, this runs whatever wl_puntos holds. The header view is reloaded only after
        /// a successful base creation.
        /// </summary>
        public override bool _New(string tcEmpresa, string tcNumero = "", string tcLetra = "")
        {
            //Si estamos ejecutando después, no hacemos nada
            if (_eBeforeAfter == TipoExecute.After) return true;

            //Añadimos como siempre
            Boolean lbReturn = base._New(tcEmpresa, tcNumero, tcLetra);

            //Actualizamos la vista de cabecera
            if (lbReturn) _Requery_Cab_Av(tcEmpresa, tcNumero, tcLetra);

            return lbReturn;
        }
    }
}
