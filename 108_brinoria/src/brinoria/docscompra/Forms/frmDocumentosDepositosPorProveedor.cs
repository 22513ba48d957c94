/*
 * Shows the deposits of the selected supplier through a DepositosProveedor listing on the shared
 * per-supplier form. The constructor sets the screen key and captions and shows only the
 * transferred-state panel. Before each refresh, the header options get lMostrarlineas set to false
 * and, when chosen, lTraspasados. Detail options start again from the base header options and set
 * lMostrarlineas to true. The capture button opens the LISTDEP listing preset to the current
 * supplier.
 */
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using System;


namespace brinoria.docscompra.Forms
{
    public class frmDocumentosDepositosPorProveedor : frmDocumentosPorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.DepositosProveedor();
        }

        public frmDocumentosDepositosPorProveedor()
            : base(GetListadosInstance())
        {
            // There is no DesignMode check here, so this setup also runs when the form is hosted
            // in the designer.
            this._Pantalla = "DEPPRO";
            this.Text = "Depósitos del proveedor";
            this.btListar.Text = "        &Listado de depósitos";
            this._ShowTraspasados(true);
            this._ShowCancelados(false);
            this._ShowFacturados(false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", false);

            // With rbTrasp3 checked the key is left out. Otherwise lTraspasados is true only when
            // rbTrasp2 is checked and false for any other choice.
            if (!this.rbTrasp3.Checked)
            {
                toList._Opciones.Add("lTraspasados", this.rbTrasp2.Checked);
            }
            return toList;
        }

        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Uses the base header method, so lTraspasados never reaches detail requests.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados myNew = new btListados();
            myNew._NombreListado = "LISTDEP";

            // A blank supplier code opens the listing with no supplier default.
            if (!String.IsNullOrWhiteSpace(this.txtProveedor._Codigo))
            {
                ConfiguradorFiltroVisual _valor = new ConfiguradorFiltroVisual();
                _valor._Unico = this.txtProveedor._Codigo;

                // The supplier range is preset with _Unico holding the current code.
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
