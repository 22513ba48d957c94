/*
 * Builds the browser query for purchase deposits and validates them before base checks.
 * _PopulateBrowser sets the document type, runs the base population, then sets the title, the
 * supplier join, aggregated columns, matching column titles and grouping. Work and currency parts
 * are added only when their flags are on. Cost columns are left out when _NoVisualizarCostes is
 * set.
 */
using brinoria.db;
using brinoria.docsven;

namespace brinoria.botones
{
    /// <summary>
    /// Clase que permite visualizar en un navegador los depositos de compra.
    /// </summary>		

    public class btBrowDepositoCompra: btBrowDocsCompra
    {
        
        #region Métodos del ciclo de vida del navegador

        protected internal override void _PopulateBrowser()
        {
            // Set before the base call so the type is in place while the base runs.
            _TipoDocumento = eTipoDocumento.DepositoCompra;

            base._PopulateBrowser();

            _Titulo = "Depósitos de compra";

            _Tabla = "C_DEPCOM as a INNER JOIN " + DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO";

            if (llObra)
            {
                _Tabla += lcTablaObra;
            }

            if (llDivisaCompra)
            {
                _Tabla += lcTablMoneda;
            }

            _Campos = "a.IMPRESO,";
            _Campos = _Campos + "a.NUMERO as DOCUMENTO, " + lcFecha + ", a.TRASPASADO, a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE";

            if (!_NoVisualizarCostes)
            {
                // Base amount after the early-payment discount: TOTALPED 200 with PRONTO 5 gives
                // 200 - 10 = 190.
                string lcBase = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) )";

                _Campos = _Campos + ", Max(a.TOTALDOC) As TOTALDOC, " + lcBase + " As IMPORTE";

                if (llDivisaCompra)
                {
                    _Campos += lcCamposMoneda;
                }
            }

            _Campos += ", Max(operario) as encargado";

            if (llObra)
            {
                _Campos += lcCamposObra;
            }

            _Campos += ", Max(Cast(a.observacio as char(50))) as observacio";


            // Titles must follow the field list in count and order, so each optional block mirrors
            // the condition used for the fields.
            _Titulos_Campos = "Impreso, Documento, Fecha, Traspasado, Proveedor, Nombre proveedor";

            if (!_NoVisualizarCostes)
            {
                _Titulos_Campos += ",Total documento, Base";

                if (llDivisaCompra)
                {
                    _Titulos_Campos += lcTitulosMoneda;
                }
            }

            _Titulos_Campos += ", Encargado";

            if (llObra)
            {
                _Titulos_Campos += lcTitulosObra;
            }

            _Titulos_Campos += ",Observaciones";

            // The grouped columns are not aggregated; the other columns are wrapped in Max so each
            // group gives one row.
            _GroupBy = "a.NUMERO, a.PROVEEDOR, a.TRASPASADO, a.IMPRESO";
        }

        protected internal override bool _Validar_Documento()
        {
            bool llValido = true;

            // Without a number or supplier, or with an empty document, the deposit counts as valid
            // and the base checks are skipped.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) && !_Documento._Documento_Vacio())
            {
                llValido = base._Validar_Documento();
            }

            return llValido;
        }

        #endregion
    }
}
