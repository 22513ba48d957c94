using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;

namespace brinoria.botones
{
    /*
     DESCRIPCION : BOTON PARA MOSTRAR LAS REFERENCIAS DE PROVEEDOR DE UN ARTICULO.
*/ 
    public class btReferenciaProveedor : brinoria.objetos.ewbutton, 
                                         brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Kept as object and exposed through the dynamic _Documento, so member access is resolved
        /// at run time.
        /// </summary>
        private Object _oDocumento;
        public string _Proveedor; // Codigo de proveedor del documento
        public dynamic _GridArt;     // Grid de articulo
        /*
       DESCRIPCION DEL METODO: ASIGNA EL DOCUMENTO AL BOTON.
    */
        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }
       
        /*
         DESCRIPCION DEL METODO : CONSTRUCTOR.
    */
        public btReferenciaProveedor()
        {
            Text = "Referencia de proveedor";
            Click += new System.EventHandler(btReferenciaProveedor_Click);
        }


        

        /*
       DESCRIPCION DEL METODO : MUESTRA LA REFERENCIA DE PROVEEDOR DE UN ARTICULO.
   */
        private void btReferenciaProveedor_Click(object sender, System.EventArgs e)
        {
            // The supplier code is read here before the null check on _Documento below, so an
            // unset document fails at this line rather than being caught by that check.
            _Proveedor = _Documento._Cabecera._oProveedor._Codigo;
            // Si el el docummento esta vacio, no tiene lineas.
            if (_Documento._Lineas.Count == 0)
            {
                _Documento._MessageBox("El documento no tiene ninguna línea.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Comprobamos que haya proveedor y una fila activa valida en el Grid de articulos.
            if (_Documento != null && _GridArt != null && _GridArt._Grid.CurrentRow != null &&
                !string.IsNullOrWhiteSpace(_Documento._Cabecera._oProveedor._Codigo) &&
                _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
            {
                // Obtenemos el articulo de la fila activa del Grid de articulos.
                Articulo oArticulo50 = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._oArticulo;
                // The line is taken by the grid's current row index, so grid rows and document
                // lines must stay in the same order; the range checks above stop an index past the
                // grid, not past _Lineas.
                if (oArticulo50 == null || string.IsNullOrWhiteSpace(oArticulo50._Codigo))
                {
                    _Documento._MessageBox("No se ha informado el código del artículo. " + Environment.NewLine + "Entre un código o seleccione una línea que lo tenga.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                // This is always true here, since a null article already returned above.
                if (oArticulo50 != null)
                {
                    // The reference is looked up for the supplier captured at the start of the
                    // click, so each click uses the header supplier at that moment.
                    string referenciaprov = oArticulo50._Referencia(_Proveedor);
                    if (string.IsNullOrWhiteSpace(referenciaprov))
                    {
                        _Documento._MessageBox("No se ha encontrado ninguna referencia de proveedor para el artículo de la línea seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    _Documento._MessageBox("Referencia del proveedor : " + referenciaprov, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

                }
            }
        }
    }
}
