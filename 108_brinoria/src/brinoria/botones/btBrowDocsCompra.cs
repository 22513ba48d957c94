/*
 * Sets up the purchase-document browser: which SQL columns and titles it shows, how rows are
 * ordered and grouped, and how the selected row is opened. _PopulateBrowser calls the base first
 * and then replaces its field, title, order and grouping settings, adding site or currency columns
 * when the base flags ask for them and leaving out cost columns when _NoVisualizarCostes is true.
 * _Cargar_Documento then moves the open document's navigation to the chosen code.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using System.Windows.Forms;
using brinoria.usuario;
using brinoria.botones;
using brinoria.docsven;

namespace brinoria.botones
{
    public class btBrowDocsCompra : btBrowDocuments
    {
        #region Campos

        /// <summary>
        /// Campo <see cref="_NoVisualizarCostes"/> que controla la seguridad sobre los costes.
        /// </summary>
        protected internal bool _NoVisualizarCostes = (!Usuario._This._IsSuperUser) && (Usuario._This._Opcesp("0087") || Usuario._This._Opcesp("0013") || Usuario._This._Opcesp("0041"));

        #endregion

        #region Contructores

        public btBrowDocsCompra()
            : base()
        {
        }

        #endregion

        #region Métodos

        protected internal override void _PopulateBrowser()
        {
            // The base runs first because the assignments below overwrite what it sets.
            base._PopulateBrowser();
            _Clave = "DOCUMENTO";

            _Campos = "a.IMPRESO,";
            _Campos += "a.NUMERO as DOCUMENTO, " + lcFecha + ", a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE";

            if (llObra)
                _Campos += lcCamposObra;

            if (!_NoVisualizarCostes)
            {
                string lcSaldo = String.Empty;
                switch (_TipoDocumento)
                {
                    case eTipoDocumento.FacturaCompra:
                    case eTipoDocumento.FacturaSimplificadaCompra:
                        // Applies the prompt-payment discount percentage; for example, TOTALPED
                        // 100 with PRONTO 2 gives 98, plus p.IMPORTE for invoices.
                        lcSaldo = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) + p.IMPORTE)";
                        break;
                    case eTipoDocumento.PedidoCompra:
                        lcSaldo = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) )";
                        break;
                    default:
                        lcSaldo = "Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) )";
                        break;
                }

                _Campos += ", Max(a.TOTALDOC) As TOTALDOC, " + lcSaldo + " As IMPORTE";

                if (llDivisaCompra)
                    _Campos += lcCamposMoneda;
            }

            _OrderBy = "a.FECHA desc, a.NUMERO desc";

            _Campo_Predet = "NOMBRE";
            
            _Titulos_Campos = "Impreso, Documento, Fecha, Proveedor, Nombre proveedor";

            if (llObra)
                _Titulos_Campos += lcTitulosObra;

            if (!_NoVisualizarCostes)
            {
                // These titles must stay in the same order as the cost and currency columns added
                // to _Campos above.
                _Titulos_Campos += ", Total Documento, Base";

                if (llDivisaCompra)
                    _Titulos_Campos += lcTitulosMoneda;
            }

            if (llDivisaCompra)
            {
                _Campos_No_Visibles = "Max(m.codigo) as ___divisa_codigo, Max(m.grantotal) as ___divisa_mascara ";
                _Titulos_Campos_No_Visibles += ", Divisa código, Divisa mascara";
            }
            else
                _Campos_No_Visibles = "";

            // Each non-grouped column is wrapped in Max, so every document appears as a single
            // row.
            _GroupBy = "a.NUMERO, a.PROVEEDOR, a.IMPRESO";
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            aceptar = base._Cargar_Documento(aceptar);

            if (aceptar)
            {
                // If the selected code is already the open document, the method returns false and
                // does not navigate.
                if(_Documento._Numero == _Codigo)
                {
                    return false;
                }

                Dictionary<string, object> Filtro = new Dictionary<string, object>();
                Filtro.Add("C.EMPRESA", lcEmpresa);
                Filtro.Add("C.NUMERO", _Codigo);

                _Documento._Navegacion._GoTo(Filtro);
            }

            return aceptar;
        }

        #endregion
    }
}
