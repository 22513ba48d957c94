/*
 * Switches the working ejercicio and can later go back to the one that was active when the object
 * was created. Each switch calls DB.SQLPredeterminarGestion, sets the wc_any variable, and reloads
 * dictionaries and virtual add-ons, in that order.
 */
using brinoria.@global;
using brinoria.db;

namespace brinoria.functions.Clases
{
    public class CambioEjercicio
    {
        private string _cEjecicioOrigen = "";
        private string _cEjecicioActual = "";

        public CambioEjercicio()
        {
            _cEjecicioOrigen = DB.Ejercicio_EW;
        }

        public void _Cambiar(string tcEjercicio)
        {
            // _cEjecicioActual starts empty, so the first call always switches; repeating the
            // current value skips the reload.
            if (this._cEjecicioActual == tcEjercicio)
                return;

            Cambiar_ejercicio_a(tcEjercicio);
        }

        public void _Restablecer()
        {
            Cambiar_ejercicio_a(this._cEjecicioOrigen);
            this._cEjecicioOrigen = "";
        }

        private void Cambiar_ejercicio_a(string tcEjercicio)
        {
            this._cEjecicioActual = tcEjercicio;
            DB.SQLPredeterminarGestion(tcEjercicio);
            EW_GLOBAL._SetVariable("wc_any", tcEjercicio);
            DiccionariosLoader.DiccionariosLoader.ReCargarDiccionarios();
            CallaBex.S50.Addons.AddonsController.Instance.AddonsManager._ReCargaAddonsVirtuales();
        }

    }
}
