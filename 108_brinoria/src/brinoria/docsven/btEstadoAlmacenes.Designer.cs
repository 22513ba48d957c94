namespace brinoria.docsven {
    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class btEstadoAlmacenes : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento {
        private object _oDocumento;
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt;
        public object _Documento { get => _oDocumento; set => _oDocumento = value; }


        public btEstadoAlmacenes() {
            this.Text = "Unidades artículo - almacén";
            if (!this.DesignMode) {
                this.Click += new EventHandler(this.btEstadoAlmacenes_Click);
                if (brinoria.@global.EW_GLOBAL._EdicionPerfiles == false && brinoria.@global.EW_GLOBAL._EsAsesorContable == true) { this.Visible = false; }
            }
        }
        public void btEstadoAlmacenes_Click(object sender, EventArgs e) {
            if (_Documento == null)
                return;
            if (String.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero) || String.IsNullOrWhiteSpace(((dynamic)_Documento)._Cabecera._Cliente)) {
                ((dynamic)_Documento)._MessageBox(("Para acceder a esta opción es necesario tener un documento en pantalla."), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                
                return;
            }
            if (((dynamic)_Documento)._Lineas.Count == 0) {
                ((dynamic)_Documento)._MessageBox(("Para acceder a esta opción es necesario seleccionar una línea del documento."), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            int row = _GridArt._Grid.CurrentRow.Index;
            if (row >= 0) {
                int total = ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Linea;
                if (String.IsNullOrWhiteSpace(((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Articulo)) {
                    ((dynamic)_Documento)._MessageBox(("Para acceder a esta opción la línea seleccionada debe tener un artículo."), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                if (total > 0) {
                    string default_wc_almacen = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_almacen"));
                    object[] param_array;
                    switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this)){
                        case 0:
                        case 1:
                            param_array = new object[] { ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Articulo,
                                default_wc_almacen,
                                ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Talla,
                                ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Color};
                            brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("TRASALM", param_array);
                            break;
                        case 2:
                            brinoria.formul.Forms.frmEstadoAlmacenes oFrmEstadoAlma = new brinoria.formul.Forms.frmEstadoAlmacenes();
                            oFrmEstadoAlma._Cliente = "";
                            oFrmEstadoAlma._FiltrarCliente = false;
                            oFrmEstadoAlma._Articulo = ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Articulo;
                            oFrmEstadoAlma._Talla = ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Talla;
                            oFrmEstadoAlma._Color = ((dynamic)((dynamic)_GridArt._Documento)._Lineas[row])._Color;
                            oFrmEstadoAlma._Almacen = default_wc_almacen;
                            oFrmEstadoAlma._ShowDialog();
                            break;
                    }
                }
            }
            if (_GridArt != null) _GridArt.Focus();
        }
    }
}
