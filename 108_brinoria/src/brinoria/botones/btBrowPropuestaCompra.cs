/*
 * Configures the purchase-proposal browser and validates proposal documents. _PopulateBrowser sets
 * the document type, runs the base setup, then builds a grouped query over the C_PRECOM table
 * joined to suppliers, adding the works and currency pieces when their flags are set.
 */
using brinoria.db;
using brinoria.docsven;

namespace brinoria.botones
{
    public class btBrowPropuestaCompra : btBrowDocsCompra
    {
        protected override internal void _PopulateBrowser()
        {
            // Set before the base call so the type is already in place while base._PopulateBrowser
            // runs.
            _TipoDocumento = eTipoDocumento.PropuestaCompra;
            base._PopulateBrowser();
            _Titulo = "Propuestas de compra";
            _Tabla = "C_PRECOM as a INNER JOIN " + DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO";
            if (this.llObra) { _Tabla += lcTablaObra;}
            if (this.llDivisaCompra)
            {
                _Tabla += lcTablMoneda;
            }

            _Campos = "a.IMPRESO,";
            // Columns outside _GroupBy are wrapped in Max so the grouped query accepts them.
            _Campos += "a.NUMERO as DOCUMENTO, " + lcFecha + ", a.TRASPASADO, a.CANCELADO, a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE";
            if (!_NoVisualizarCostes)
            {
                // The net amount subtracts the prompt-payment percentage, e.g. TOTALPROP 200 with
                // PRONTO 5 gives 200 - 10 = 190.
                var lcImporte = "Max( a.TOTALPROP - (a.TOTALPROP * a.PRONTO / 100) )";
                _Campos += ", Max(a.TOTALDOC) As TOTALDOC, " + lcImporte + " As IMPORTE";
                if (this.llDivisaCompra)
                {
                    _Campos += lcCamposMoneda;
                }
            }
            _Campos += ", Max(operario) as encargado";
            if (this.llObra)
            {
                _Campos += lcCamposObra;
            }
            _Campos += ", Max(Cast(a.observacio as char(50))) as observacio";
            // The titles must follow the same order and conditions as _Campos so each heading
            // lines up with its column.
            _Titulos_Campos = "Impreso, Documento, Fecha, Traspasado, Cancelado, Proveedor, Nombre proveedor";
            if (!_NoVisualizarCostes)
            {
                _Titulos_Campos += ",Total documento, Base";
                if (this.llDivisaCompra)
                {
                    _Titulos_Campos += lcTitulosMoneda;
                }
            }
            _Titulos_Campos += ", Encargado";
            if (this.llObra)
            {
                _Titulos_Campos += lcTitulosObra;
            }
            _Titulos_Campos += ",Observaciones";

            _GroupBy = "a.NUMERO, a.PROVEEDOR, a.CANCELADO, a.TRASPASADO, a.IMPRESO";
        }

        protected override internal bool _Validar_Documento()
        {
            var llreturn = true;
            // An unnumbered, supplier-less or empty document skips base validation and counts as
            // valid.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero)
            && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor)
            && !_Documento._Documento_Vacio())
            {
                llreturn = base._Validar_Documento();
            }
            return llreturn;
        }

    }
}
