using System;
using brinoria.botones.Clases;
using brinoria.listados.Clases;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPropuestasPorProveedor : frmDocumentosPorProveedor
    {
        /// <summary>
        /// Obtener la instancia del listado de propuestas del proveedor
        /// </summary>
        /// <returns></returns>
        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.PropuestasProveedor();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmDocumentosPropuestasPorProveedor() : base(GetListadosInstance())
        {
            _Pantalla = "PREPRO";
            this.Text = "Propuestas de compra del proveedor";
            btListar.Text = "        &Listado de propuestas";
            // Proposals have transferred and cancelled states but no invoiced state, so only the
            // invoiced filter is hidden.
            _ShowTraspasados(true);
            _ShowCancelados(true);
            _ShowFacturados(false);
        }

        /// <summary>
        /// Refrescamiento de datos de listados: Cargar Opciones
        /// </summary>
        /// <param name="toList"></param>
        /// <returns></returns>
        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            // Added before the status flags; the proposals report lists headers only, and the
            // detail refresh adds the same key with true instead.
            toList._Opciones.Add("lMostrarlineas", false);
            // When the third option (any part) is chosen, no status key is added, so the report
            // applies no filter on transferred status.
            if (!rbTrasp3.Checked)
            {
                // Selecting the second option filters to transferred proposals; the first option
                // adds false.
                toList._Opciones.Add("lTraspasados", rbTrasp2.Checked);
            }
            // Same rule as for the transferred filter: the third option leaves the cancelled
            // status unfiltered.
            if (!rbCancel3.Checked)
            {
                toList._Opciones.Add("lCancelados", rbCancel2.Checked);
            }
            return toList;
        }

        /// <summary>
        /// Refrescamiento de detalle de listados: Cargar Opciones
        /// </summary>
        /// <param name="toList"></param>
        /// <returns></returns>
        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Calls the data-options method of the base class, not the detail one, so the detail
            // report also receives the supplier range; the line flag is then set to true and the
            // status flags are added here.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", true);
            if (!rbTrasp3.Checked)
            {
                toList._Opciones.Add("lTraspasados", rbTrasp2.Checked);
            }
            if (!rbCancel3.Checked)
            {
                toList._Opciones.Add("lCancelados", rbCancel2.Checked);
            }
            return toList;
        }

        /// <summary>
        /// Abrir el listado de propuestas filtrado por el proveedor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados listado = new btListados();
            listado._NombreListado = "L_PRECOM";
            // The supplier filter is only preset when a supplier code is entered; with a blank
            // code the report opens without a supplier limit.
            if (!string.IsNullOrWhiteSpace(txtProveedor._Codigo))
            {
                ConfiguradorFiltroVisual filtro = new ConfiguradorFiltroVisual();
                // A single value sets both ends of the supplier range to this code.
                filtro._Unico = txtProveedor._Codigo;
                listado._DefaultValues.Add("txtProveedDesdeHasta", filtro);
            }
            listado.PerformClick();
        }
    }
}
