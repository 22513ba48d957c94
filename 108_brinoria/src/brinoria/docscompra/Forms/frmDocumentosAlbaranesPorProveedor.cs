/*
 * Shows the purchase delivery notes of the selected supplier. It does this by passing an
 * AlbaranesProveedor listing to the shared per-supplier base form. The constructor sets the screen
 * key and captions, and it makes only the invoiced filter panel visible. Before each refresh, the
 * two option overrides add line and invoiced options to the listing. The capture button opens a
 * separate listing that is preset to the current supplier.
 */
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using System;


namespace brinoria.docscompra.Forms
{
    public class frmDocumentosAlbaranesPorProveedor : frmDocumentosPorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static so it can build the base constructor's argument before this instance exists.
        /// </summary>
        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.AlbaranesProveedor();
        }

        public frmDocumentosAlbaranesPorProveedor()
            : base(GetListadosInstance())
        {
            this._Init();
        }

        private void _Init()
        {
            // At design time the runtime captions and panel setup are skipped.
            if (this.DesignMode) return;

            this._Pantalla = "ALB_PRO";
            this.Text = "Albaranes de compra del proveedor";
            this.btListar.Text = "        &Listado de albaranes";
            this._ShowTraspasados(false);
            this._ShowCancelados(false);
            this._ShowFacturados(true);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", false);

            // lFacturados is added only when one of these two buttons is checked. rbFacturados1
            // gives false and rbFacturados2 gives true. With neither checked, the key is left out.
            if (this.rbFacturados1.Checked || this.rbFacturados2.Checked)
            {
                toList._Opciones.Add("lFacturados", this.rbFacturados2.Checked);
            }
            return toList;
        }

        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Starts from the base header options, not from this class's override, so detail
            // requests never carry lFacturados, only lMostrarlineas set to true.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados myNew = new btListados();
            myNew._NombreListado = "ALBA_LISC";

            // A blank supplier code adds no default, so the listing opens without a supplier
            // preset.
            if (!String.IsNullOrWhiteSpace(this.txtProveedor._Codigo))
            {
                ConfiguradorFiltroVisual _valor = new ConfiguradorFiltroVisual();
                _valor._Unico = this.txtProveedor._Codigo;

                // The supplier range filter gets _Unico set to this one code.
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
