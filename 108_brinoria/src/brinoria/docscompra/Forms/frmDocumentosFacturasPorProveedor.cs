/*
 * Shows the purchase invoices of the selected supplier through a FacturasProveedor listing on the
 * shared per-supplier form. The constructor hides every state panel and the refresh button. The
 * header options carry lMostrarlineas set to false, plus a ComentariosUnico filter taken from the
 * comments checkbox. Detail options come from the base header method with lines enabled, and the
 * detail grid's documento column is relabelled. The capture button opens FACT_LISC preset to the
 * current supplier.
 */
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using System;
using System.Linq;


namespace brinoria.docscompra.Forms
{
    public class frmDocumentosFacturasPorProveedor : frmDocumentosPorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.FacturasProveedor();
        }

        public frmDocumentosFacturasPorProveedor()
            : base(GetListadosInstance())
        {
            this._Pantalla = "FACT_PRO";
            this.Text = "Facturas de compra del proveedor";
            this.btListar.Text = "        &Listado de facturas";
            this._ShowTraspasados(false);
            this._ShowCancelados(false);
            this._ShowFacturados(false);
            // The refresh button is hidden on this screen.
            this.btRefrescar.Visible = false;
        }

        protected override void _Nombre_Columnas(ref objetos.ewgrid toGrid)
        {
            // The base names are applied first, and only then is the detail grid's documento
            // header changed.
            base._Nombre_Columnas(ref toGrid);

            // Grids are matched by control name, so the header grid keeps its base documento
            // caption.
            if (toGrid.Name == this.ewgridDetalle.Name && toGrid.Columns.Contains("documento"))
            {
                toGrid.Columns["documento"].HeaderText = "Albarán";
            }
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", false);
            // ComentariosUnico is added to _Filtros, not to _Opciones, and carries the comments
            // checkbox state.
            toList._Filtros.Add("ComentariosUnico", this.chkComentarios.Checked);
            return toList;
        }

        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Because this goes through the base header method, detail requests get no
            // ComentariosUnico filter, only lMostrarlineas set to true.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados myNew = new btListados();
            myNew._NombreListado = "FACT_LISC";

            // A blank supplier code leaves the listing without a preset supplier.
            if (!String.IsNullOrWhiteSpace(this.txtProveedor._Codigo))
            {
                ConfiguradorFiltroVisual _valor = new ConfiguradorFiltroVisual();
                _valor._Unico = this.txtProveedor._Codigo;

                myNew._DefaultValues.Add("txtProveedDesdeHasta", _valor);
            }

            myNew.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
