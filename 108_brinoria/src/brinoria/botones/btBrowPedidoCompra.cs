/*
 * Sets up the purchase-order browser. It fixes the document type, runs the base setup, then builds
 * the SQL table expression, column list, column titles and GROUP BY for C_PEDICO rows joined to
 * suppliers. Validation uses the base check only when the document has a number, a supplier and
 * content.
 */
using brinoria.botones;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.botones
{
    public class btBrowPedidoCompra : btBrowDocsCompra
    {
        #region Metodos de Inicializacion
        protected internal override void _PopulateBrowser()
        {

            // Assigned before base._PopulateBrowser() so the base setup runs with this document
            // type.
            _TipoDocumento = brinoria.docsven.eTipoDocumento.PedidoCompra;
            base._PopulateBrowser();
            _Titulo = "Pedidos de compra";
            // Orders (alias a) join the supplier table on PROVEEDOR = CODIGO. The work and
            // currency joins are appended only when their flags are set.
            _Tabla = "C_PEDICO as a INNER JOIN " + brinoria.db.DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO";
            if (llObra) _Tabla += lcTablaObra;
            if (llDivisaCompra) _Tabla += lcTablMoneda;
            
            _Campos = "a.IMPRESO,";
            // Columns outside the GROUP BY are wrapped in Max so the grouped query stays valid.
            _Campos += "a.NUMERO as DOCUMENTO, " + lcFecha + ", " + lcEntrega + ", a.TRASPASADO, a.CANCELADO, a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE";
            if (!_NoVisualizarCostes)
            {
                // Reduces TOTALPED by PRONTO percent: 200 with PRONTO 5 gives 200 - 10 = 190.
                string lcTotMenPP = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) )";
                _Campos += ", Max(a.TOTALDOC) As TOTALDOC, " + lcTotMenPP + " As TOTALPED";
                if (llDivisaCompra) _Campos += lcCamposMoneda;
            }
            _Campos += ", Max(operario) as encargado";
            if (llObra) _Campos += lcCamposObra;
            _Campos += ", Max(Cast(a.observacio as char(50))) as observacio";
            // Titles follow the column order, and each optional title is added under the same
            // condition as its column.
            _Titulos_Campos = "Impreso, Documento, Fecha, Entrega, Traspasado, Cancelado, Proveedor, Nombre proveedor";
            if (!_NoVisualizarCostes)
            {
                _Titulos_Campos += ",Total documento, Base";
                if (llDivisaCompra) _Titulos_Campos += lcTitulosMoneda;
            }
            _Titulos_Campos += ", Encargado";
            if (llObra) _Titulos_Campos += lcTitulosObra;
            _Titulos_Campos += ",Observaciones";

            _GroupBy = "a.NUMERO, a.PROVEEDOR, a.CANCELADO, a.TRASPASADO, a.IMPRESO";
        } //FIN DEL POPULATEBROWSER
        #endregion

        #region Validaciones
        protected internal override bool _Validar_Documento()
        {
            bool llValido = true;
            // If any of these is missing, the method returns true without running the base
            // validation.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero)
                && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor)
                && !_Documento._Documento_Vacio())
                llValido = base._Validar_Documento();

            return llValido;
        }
        #endregion
        #region Metodos Documento
        #endregion
        #region Otros Metodos
        #endregion
    }
}
