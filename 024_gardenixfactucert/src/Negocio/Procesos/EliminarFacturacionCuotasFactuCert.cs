/*
 * Wires an options form that never blocks to a listing that deletes invoicing of fees. The
 * constructor creates the listing and stores it both in the inherited `_Listado` field and in a
 * typed field. Accept and cancel both return true unconditionally. The listing subclass passes its
 * constructor and data table straight through to `EliminarFacturacionCuotas`.
 */
using System.Collections.Generic;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.listados.Procesos;
using brinoria.ewbase;
using System.Data;
using gardenix.factucert.Negocio.Clases;


namespace gardenix.factucert.Negocio.Procesos
{
    public class FiltroOpcionesEliminarFacturacionCuotas : FiltrosOpcionesProcesoBase
    {
        private EliminarFacturacionCuotasFactuCert _MiListado;

        //Creamos el constructor. A llamar desde el listado
        public FiltroOpcionesEliminarFacturacionCuotas()
        {
            _Listado=new EliminarFacturacionCuotasFactuCert();
            // The typed field refers to the same object as `_Listado`, so it gives cast-free
            // access without a second instance.
            _MiListado = (EliminarFacturacionCuotasFactuCert)_Listado;
        }

        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            return true;
        }

        public override bool _Cancelar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            return true;
        }
    }

    public class EliminarFacturacionCuotasFactuCert : EliminarFacturacionCuotas
    {
        public EliminarFacturacionCuotasFactuCert():base()
        {
                
        }

        public override DataTable _DataTable()
        {
            return base._DataTable();
        }
    }
}
