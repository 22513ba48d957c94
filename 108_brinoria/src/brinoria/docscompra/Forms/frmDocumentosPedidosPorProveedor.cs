/*
 * Shows the purchase orders of the selected supplier through a PedidosProveedor listing on the
 * shared per-supplier form. Both the transferred panel and the cancelled panel are shown, and each
 * can add its own option before a header refresh. Navigation falls back to the base behaviour
 * unless the form was opened from another document type. In that case it takes the single current
 * row's document and navigates to screen 25 with company, document and supplier as criteria. The
 * capture button opens PEDI_LISC preset to the current supplier.
 */
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace brinoria.docscompra.Forms
{
    public class frmDocumentosPedidosPorProveedor : frmDocumentosPorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.PedidosProveedor();
        }

        public frmDocumentosPedidosPorProveedor()
            : base(GetListadosInstance())
        {
            this._Pantalla = "PEDPROV";
            this.Text = "Pedidos de compra del proveedor";
            this.btListar.Text = "        &Listado de pedidos";
            this._ShowTraspasados(true);
            this._ShowCancelados(true);
            this._ShowFacturados(false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", false);

            // With rbTrasp3 checked, lTraspasados is left out. Otherwise it is true only for
            // rbTrasp2.
            if (!this.rbTrasp3.Checked)
            {
                toList._Opciones.Add("lTraspasados", this.rbTrasp2.Checked);
            }

            // The same rule applies to cancellation: rbCancel3 omits lCancelados, and rbCancel2
            // gives true while any other choice gives false.
            if (!this.rbCancel3.Checked)
            {
                toList._Opciones.Add("lCancelados", this.rbCancel2.Checked);
            }

            return toList;
        }

        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Detail options come from the base header method, so neither state filter is
            // included; only lMostrarlineas is set to true.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados myNew = new btListados();
            myNew._NombreListado = "PEDI_LISC";

            // A blank supplier code opens the listing without a supplier default.
            if (!String.IsNullOrWhiteSpace(this.txtProveedor._Codigo))
            {
                ConfiguradorFiltroVisual _valor = new ConfiguradorFiltroVisual();
                _valor._Unico = this.txtProveedor._Codigo;

                myNew._DefaultValues.Add("txtProveedDesdeHasta", _valor);
            }

            myNew.PerformClick();
        }

        protected override void BtNavegar_Click(object sender, EventArgs e)
        {
            // With no origin document, or with a purchase-order origin, the base navigation
            // handles the click unchanged.
            if (this._DocumentoOrigen == null || this._DocumentoOrigen._TipoDocumento == docsven.eTipoDocumento.PedidoCompra)
            {
                base.BtNavegar_Click(sender, e); return;
            }

            // The custom path needs a current cell to know which row to use; without one it warns
            // and stops.
            if (this.ewgridDatos.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Multiple selection with configured fields is rejected here, because this path sends
            // only one document.
            if (_lSeleccion_Multiple && _lis_Seleccion_Multiple_Campos != null && _lis_Seleccion_Multiple_Campos.Count > 0) { _MessageBox("Selección multiple no soportada desde una pantalla diferente a la de Pedidos de Compra.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK); return; }

            int _CurrentRow = this.ewgridDatos.CurrentCell.RowIndex;
            // Reads the Documento cell of the current row. A blank value returns without a
            // message.
            string _Documento = this.ewgridDatos["Documento", _CurrentRow].Value.ToString();

            if (string.IsNullOrWhiteSpace(_Documento))
            {
                return;
            }

            Listados _List = new Listados();

            // The fixed value 25 is cast to Listados.Pantalla as the target screen.
            int _Pantalla = 25;
            // Criteria are built in this order: company code, document, supplier.
            List<string> _Criterios = new List<string>();
            _Criterios.Add(EW_GLOBAL._Empresa._Codigo);
            _Criterios.Add(_Documento);
            _Criterios.Add(this._Proveedor);

            _List._Navegar((Listados.Pantalla)_Pantalla, _Criterios);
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
