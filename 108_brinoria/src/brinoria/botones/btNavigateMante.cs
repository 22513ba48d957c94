using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.listados.Clases;
using brinoria.botones;
using brinoria.@global;


namespace brinoria.botones
{
    /// <summary>
    /// Botón que irá a los mantenimientos.
    /// </summary>
    public class btNavigateMante : ewbutton
    {
        /// <summary>
        /// Datagrid. De donde tomará los valores.
        /// </summary>
        protected gridViewList _oGrid;

        /// <summary>
        /// Datagrid. De donde tomará los valores.
        /// </summary>
        public gridViewList _Grid { set { _oGrid = value; } get { return _oGrid; } }

        /// <summary>
        /// Tomará la clave que será necesaria posteriormente para descubrir todos los valores.
        /// </summary>
        protected List<string> _oClaves;

        /// <summary>
        /// Tomará la clave que será necesaria posteriormente para descubrir todos los valores.
        /// </summary>
        protected string _cClave = "";

        /// <summary>
        /// Tomará la clave que será necesaria posteriormente para descubrir todos los valores.
        /// </summary>
        public string _Clave { set { _cClave = value; } get { return _cClave; } }

        
        /// <summary>
        /// Tomará el mantenimiento al que navegar.
        /// </summary>
        protected string _cMante = "";

        /// <summary>
        /// Indicará el listado al que llamar.
        /// </summary>
        protected IListados _oListado;

        /// <summary>
        /// Indicará el listado al que llamar.
        /// </summary>
        public IListados _Listado { set { _oListado = value; } get { return _oListado; } }

        /// <summary>
        /// The active fiscal year is read once, when the button is created. A later change of year
        /// is not seen by this button.
        /// </summary>
        String _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toListado"></param>
        /// <param name="toGridViewList"></param>
        /// <param name="tcMante"></param>
        /// <param name="tcClave"></param>
        public btNavigateMante( IListados toListado, gridViewList toGridViewList, string tcMante, string tcClave)
        {
            _oListado = toListado;
            _oGrid = toGridViewList;
            _cMante = tcMante;
            _cClave = tcClave;
            this.Click += new EventHandler(btNavigate_Click);
        }

        /// <summary>
        /// Constructor por definición
        /// </summary>
        public btNavigateMante()
        {

        }

        /// <summary>
        /// Botón que navega.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btNavigate_Click(object sender, EventArgs e)
        {
            DataRow loRow = null;

            btNavigateMante loButtonListadoNavigate = (btNavigateMante)sender;
            int lnFila = loButtonListadoNavigate._oGrid.CurrentCellAddress.Y;
            if (loButtonListadoNavigate._oListado != null && loButtonListadoNavigate._oGrid != null && !string.IsNullOrWhiteSpace(loButtonListadoNavigate._cClave) &&
                !string.IsNullOrWhiteSpace(loButtonListadoNavigate._cMante) && lnFila > -1)
            {

                var currentRow = ((DataRowView)loButtonListadoNavigate._oGrid.Rows[lnFila].DataBoundItem).Row;
                // A DBNull in _ids50 is treated as no identifier.
                int lidsNavigate = (currentRow != null && currentRow["_ids50"] != DBNull.Value) ? Convert.ToInt32(currentRow["_ids50"]) : -1;
                DataRow[] Filas = new DataRow[0];
                if (lidsNavigate >= 0)
                {
                     // This looks in the combined result table, not in _ResultadoOriginal.
                     Filas = loButtonListadoNavigate._oListado._ResultadoOriginalCombinado.Select(string.Format("_ids50 = {0}", lidsNavigate));
                }

                // If there is no match, the grid index is used on the combined table, which
                // assumes the two share the same row order.
                loRow = (Filas.Length > 0) ? Filas[0] : loButtonListadoNavigate._oListado._ResultadoOriginalCombinado.Rows[lnFila];

                if (loRow.Table.Columns.Contains(loButtonListadoNavigate._Clave))
                {
                    if (! (loRow == null ))
                    {
                        String lcCodigoMante = Convert.ToString(loRow[loButtonListadoNavigate._Clave]);
                        if (!string.IsNullOrEmpty(lcCodigoMante.Trim()))
                        {
                            // A row with no ejercicio column, or an empty year, is not checked
                            // against the active year. Any other year different from the active
                            // one stops navigation.
                            if (loRow.Table.Columns.Contains("ejercicio") && ! string.IsNullOrWhiteSpace( Convert.ToString(loRow["ejercicio"])) )
                            {
                                if( _cAnyActual !=  Convert.ToString(loRow["ejercicio"]))
                                {
                                    FUNCTIONS._MessageBox("No se permite la navegación a mantenimientos/documentos de otro ejercicio diferente al ejercicio activo (" + _cAnyActual + ").",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation,System.Windows.Forms.MessageBoxDefaultButton.Button1,System.Windows.Forms.DialogResult.OK,true,"");
                                    return;
                                }
                            }
                            loButtonListadoNavigate._oListado._NavigateMante(loButtonListadoNavigate._cClave, loRow, NombreMante( loButtonListadoNavigate ,  lcCodigoMante), lcCodigoMante);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// The maintenance name is upper-cased. A client code that is a potential client opens
        /// AGENDA instead of CLIENTES.
        /// </summary>
        private String NombreMante( btNavigateMante toButtonNavigateMante, String tcCodigoMante)
        {
            String lcMante = toButtonNavigateMante._cMante.ToUpper();

            if (lcMante == "CLIENTES")
            {
                if (functions.FUNCTIONS.Es_ClientePotencial(tcCodigoMante))
                {
                    lcMante = "AGENDA";
                }
            }
           
            return lcMante;
        }
    }
}
