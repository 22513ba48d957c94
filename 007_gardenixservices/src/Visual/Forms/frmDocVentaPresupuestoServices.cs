/*
 * Casts the IFormBase it is given to frmDocVentaPresupuesto and inserts two addon objects into it,
 * a LineaSeparacion and then a btOpcionesPresupuestoGenerarServicio.
 */
using System.Windows.Forms;
using gardenix.services.Visual.UserControls;
using brinoria.docsven.Forms;
using brinoria.formul;
using brinoria.interficies;

namespace gardenix.services.Visual.Forms
{
    public class frmDocVentaPresupuestoServices
    {
        private frmDocVentaPresupuesto frmDocVentaPresupuesto;

        /// <summary>
        /// If formBase is not a frmDocVentaPresupuesto, the cast throws InvalidCastException.
        /// </summary>
        public frmDocVentaPresupuestoServices(IFormBase formBase)
        {
            //formulario principal
            frmDocVentaPresupuesto = (frmDocVentaPresupuesto)formBase;
            frmDocVentaPresupuesto._InsertarObjetoAddon(new LineaSeparacion());
            frmDocVentaPresupuesto._InsertarObjetoAddon(new btOpcionesPresupuestoGenerarServicio());
        }
    }
}
