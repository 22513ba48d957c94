/*
 * Handles document-list actions for a tab that shows documents in a grid. When a document form
 * closes, the tab is refreshed and the grid row matching the form's last document code is
 * selected, using either a multi-field key filter or a single key column. Static helpers read a
 * screen's access and write rights through a temporary form instance and map form class names to
 * document types. The list actions run a browser action only when the grid has rows, except for
 * creating a new document. A transfer loads the selected document into a given object and passes
 * it to a button.
 */
namespace brinoria.formul.Forms
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.docsven.Forms;
    using brinoria.perfiles.Forms;
    using brinoria.docsven;
    using brinoria.docscompra;
    using brinoria.contabilidad.Form;
    using velnetor.Forms;
    using brinoria.contabilidad;
    using System.Reflection.Emit;
    using CallaBex.ERP.SEPA;
    using CallaBex.SII.Interfaces;
    using Microsoft.Win32.TaskScheduler;
    using CallaBex.S50.Fabricacion.Visual.Forms;


    /// <summary>
    /// BrowserTabDocs
    /// </summary>
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
        /// <summary>
        /// Runs when a document form closes and reselects, in the grid, the row of the document the
        /// form last worked on, keeping the column the user had selected.
        /// </summary>
        private void loDoc_OnFormClose(object sender, FormClosingEventArgs e)
        {
            // A disposed tab has nothing left to refresh or select, so the handler stops here.
            if (this.IsDisposed)
            { return; }
            // A cancelled close leaves the form open, so the list is neither refreshed nor
            // repositioned.
            if (e != null && e.Cancel)
            { return; }

            // The refresh comes before the row search, so the search runs against the rows the
            // refresh leaves in the grid.
            FormTabs._This.RefreshTab(this);

            // Only these two form kinds supply a code; for any other sender the code stays empty
            // and no row is selected.
            string lcCodigo = "";
            if (sender is frmGestionPerfil)
            {
                lcCodigo = (sender as frmGestionPerfil).UltimoCodigoDocumento;
            }
            else if (sender is FormBaseDocumento)
            {
                lcCodigo = (sender as FormBaseDocumento).UltimoCodigoDocumento;
            }

            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {

                string lcNumero = lcCodigo;
                // The key fields are set up lazily, and they may still be null afterwards, which
                // sends the code to the single-key branch below.
                if (_Codigo == null) _AsignarCodigo();

                // A key made of more than one field is matched through a DataTable filter; a
                // single key or no key uses the column lookup in the else branch.
                if (_Codigo != null && _Codigo.Count() > 1)
                {
                    // A code that has no "|", or that starts with one, leaves the key values as
                    // they are. Otherwise the parts go to the keys by position: with keys K1 and
                    // K2, "A|17" sets K1 to "A" and K2 to "17".
                    if (lcNumero.IndexOf("|") > 0)
                    {
                        string[] lsKeys = _Codigo.Keys.ToArray<string>();
                        string[] lnValues = lcNumero.Split('|');
                        int i = 0;
                        foreach (string s in lnValues)
                        {
                            _Codigo[lsKeys[i]] = s;
                            i++;
                        }
                    }

                    // Builds a filter such as "K1='A' AND K2='17'"; each value is quoted as text,
                    // and the AND is added only between terms.
                    string lcFiltroCodigo = "";
                    foreach (var item in _Codigo)
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltroCodigo))
                        {
                            lcFiltroCodigo += " AND ";
                        }
                        lcFiltroCodigo += item.Key + "='" + item.Value + "'";
                    }

                    // The grid's data source is cast to a DataTable here, so this path depends on
                    // the grid being bound to one.
                    DataRow[] lcRows = ((DataTable)ewdataGridViewDades.DataSource).Select(lcFiltroCodigo);
                    if (lcRows!=null && lcRows.Count() >0)
                    {
                        // The grid's order can differ from the table's, so each grid row's bound
                        // DataRow is compared with the first match instead of using a position.
                        foreach (DataGridViewRow dgvr in ewdataGridViewDades.Rows)
                        {
                            if (((System.Data.DataRowView)dgvr.DataBoundItem).Row.Equals(lcRows[0]))
                            {
                                // Uses the column of the current selection if there is one,
                                // otherwise the first displayed scrolling column, so the cursor
                                // stays in the same column.
                                int columnIndex = ewdataGridViewDades.FirstDisplayedScrollingColumnIndex;
                                if (ewdataGridViewDades.SelectedCells.Count > 0)
                                {
                                    columnIndex = ewdataGridViewDades.SelectedCells[0].ColumnIndex;
                                }
                                ewdataGridViewDades.ClearSelection();
                                ewdataGridViewDades.Rows[dgvr.Index].Cells[columnIndex].Selected = true;
                                // Stops at the first matching grid row.
                                return;
                            }
                        }

                    }

                }
                else
                {
                    DataGridViewRow dgvr;
                    // For a single key, the first row whose key cell text equals the code exactly
                    // is chosen. If the grid has no such column, the first row is selected
                    // instead, and an empty grid selects nothing.
                    if (ewdataGridViewDades.Columns.Contains(_Clave))
                    {
                        dgvr = ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[_Clave].Value.ToString().Equals(lcNumero)).FirstOrDefault();
                    }
                    else
                    {
                        dgvr = ewdataGridViewDades.Rows.Count > 0 ? ewdataGridViewDades.Rows[0] : null;
                    }
                    // A row with a negative index is not selected.
                    if (dgvr != null && dgvr.Index >= 0)
                    {
                        int columnIndex = ewdataGridViewDades.FirstDisplayedScrollingColumnIndex;
                        if (ewdataGridViewDades.SelectedCells.Count > 0)
                        {
                            columnIndex = ewdataGridViewDades.SelectedCells[0].ColumnIndex;
                        }

                        ewdataGridViewDades.ClearSelection();
                        ewdataGridViewDades.Rows[dgvr.Index].Cells[columnIndex].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Comprobamos el acceso de la pantalla
        /// </summary>
        /// <param name="tcPantalla">Identificador único de la pantalla.</param>
        /// <returns>boolean</returns>
        public static bool CheckAccesoPantalla(string tcPantalla)
        {
            // A FormBase is created only to read the access right of the given screen id, and it
            // is disposed before the value is returned.
            FormBase lof = new FormBase();
            lof._Pantalla = tcPantalla;
            bool tbValorRetorno = lof.AccesoListasPrevias;
            lof.Dispose();
            return tbValorRetorno;

        }

        /// <summary>
        /// Comprobamos el permiso de escritura de la pantalla
        /// </summary>
        /// <param name="tcPantalla">Identificador único de la pantalla.</param>
        /// <returns>boolean</returns>
        public static bool CheckPersmisoEscrituraPantalla(string tcPantalla)
        {
            // Same temporary-form approach, with the read-only flag inverted: a read-only screen
            // returns false.
            FormBase lof = new FormBase();
            lof._Pantalla = tcPantalla;
            bool tbValorRetorno = lof._ReadOnly;
            lof.Dispose();
            return !tbValorRetorno;
        }

        /// <summary>
        /// Obtienes el tipo de documento
        /// </summary>
        /// <param name="tcClass">Clase que manipula el documento.</param>
        /// <returns>eTipoDocumento</returns>
        public static eTipoDocumento GetTipoDocumento(string tcClass)
        {
            // Matches full type names exactly and case-sensitively; any other name, null included,
            // gives Indeterminado.
            switch (tcClass)
            {
                case "brinoria.docsven.Forms.frmDocVentaPresupuesto":
                    return eTipoDocumento.PresupuestoVenta;
                case "brinoria.perfiles.Forms.frmDocVentaTpv":
                    return eTipoDocumento.Ticket;
                case "brinoria.docsven.Forms.frmDocVentaAlbaran":
                    return eTipoDocumento.AlbaranVenta;
                case "brinoria.docsven.Forms.frmDocVentaDeposito":
                    return eTipoDocumento.DepositoVenta;
                case "brinoria.docsven.Forms.frmDocVentaPed":
                    return eTipoDocumento.PedidoVenta;
                case "brinoria.docsven.Forms.frmDocVentaFra":
                    return eTipoDocumento.FacturaVenta;
                case "brinoria.docsven.Forms.frmDocVentaFraAutoFactura":
                    return eTipoDocumento.Autofactura;
                case "brinoria.docscompra.Forms.frmDocCompraPropuesta":
                    return eTipoDocumento.PropuestaCompra;
                case "brinoria.docscompra.Forms.frmDocCompraDeposito":
                    return eTipoDocumento.DepositoCompra;
                case "brinoria.docscompra.Forms.frmDocCompraAlbaran":
                    return eTipoDocumento.AlbaranCompra;
                case "brinoria.docscompra.Forms.frmDocCompraPedido":
                    return eTipoDocumento.PedidoCompra;
                case "brinoria.docscompra.Forms.frmDocCompraFactura":
                    return eTipoDocumento.FacturaCompra;
                case "brinoria.contabilidad.frmAsientos":
                    return eTipoDocumento.Asientos;
                case "velnetor.Forms.frmAlbaranTraspaso":
                    return eTipoDocumento.AlbaranTraspaso;
                case "velnetor.Forms.frmAlbaranRegularizacion":
                    return eTipoDocumento.AlbaranRegularizacion;
                case "velnetor.Forms.frmStockInventario":
                    return eTipoDocumento.StockInventario;
                case "velnetor.Forms.frmStockIni":
                    return eTipoDocumento.StockInicial;
                case "brinoria.contabilidad.Form.frmRemesaBancariaPago":
                    return eTipoDocumento.RemesaPago;
                case "brinoria.contabilidad.Form.frmRemesaBancariaCobro":
                    return eTipoDocumento.RemesaCobro;
                case "CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranProduccion":
                    return eTipoDocumento.AlbaranProduccion;
                case "CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranTransformacion":
                    return eTipoDocumento.AlbaranTransformacion;
                case "CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes":
                    return eTipoDocumento.PartesCostes;
                case "brinoria.contabilidad.Form.frmAgrupacionPrevisionesCobro":
                    return eTipoDocumento.AgrupacionPrevisionesCobro;
                case "brinoria.contabilidad.Form.frmAgrupacionPrevisionesPago":
                    return eTipoDocumento.AgrupacionPrevisionesPago;
                default:
                    return eTipoDocumento.Indeterminado;
            }
        }

        #region IListasPrevias Members
        /// <summary>
        /// Mostramos los datos del Browser
        /// </summary>
        /// <returns>Devuelve si es visible.</returns>
        public bool ShowBrowser()
        {
            // Only a tab with a table name is shown. Before _Show, the screen id is copied into
            // Pantalla and the tab stores itself in Tag.
            if (!string.IsNullOrWhiteSpace(this._Tabla))
            {
                this.Pantalla = this._Pantalla;
                this.Tag = this;
                this._Show();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Filtrar
        /// </summary>
        public void Filtrar()
        {
            this.ShowFiltros();
        }

        /// <summary>
        /// Borrar
        /// </summary>
        public void Borrar()
        {
            // Delete, print and edit need an existing document, so with an empty grid they show a
            // warning and run no action.
            if (this.ewdataGridViewDades.Rows.Count > 0)
            {
                this.EjecutarAccion(AccionesBrowserTab.Borrar, true);
            }
            else
            {
                _MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// ImprimirDoc
        /// </summary>
        public void ImprimirDoc()
        {

            if (this.ewdataGridViewDades.Rows.Count > 0)
            {
                this.EjecutarAccion(AccionesBrowserTab.Imprimir, true);
            }
            else
            {
                _MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Nuevo
        /// </summary>
        public void Nuevo()
        {
            // Creating a document needs no existing row, so no row count is checked.
            this.EjecutarAccion(AccionesBrowserTab.Nuevo, true);
            
        }

        /// <summary>
        /// Editar
        /// </summary>
        public void Editar()
        {
            if (this.ewdataGridViewDades.Rows.Count > 0)
            {
                this.EjecutarAccion(AccionesBrowserTab.Editar, true);
            }
            else
            {
                _MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            }
        }

        /// <summary>
        /// Muestra las opciones
        /// </summary>
        public void Opciones()
        {
            this.ShowOpciones();
        }
        #endregion

        /// <summary>
        /// Realiza el traspaso del documento.
        /// </summary>
        /// <param name="toDoc">Documento del que se traspara.</param>
        /// <param name="toBoton">Botón que se utiliza.</param>
        protected internal virtual void Trapaso(dynamic toDoc, dynamic toBoton)
        {
            // RecuperarCodigo fills the code with "|" between key parts and returns false when
            // nothing is recovered, in which case nothing happens.
            string lcCodigo = "";

            if (toDoc != null && toBoton != null && RecuperarCodigo(ref lcCodigo, "|"))
            {
                // The company code comes from the global variable wc_empresa and is the first
                // argument to every load.
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                if (lcCodigo.IndexOf("|") > 0)
                {
                    // Only the first "|" splits the code, and the part after it goes before the
                    // prefix: "A|17" loads with "17" and then "A".
                    toDoc._Load(lcEmpresa, lcCodigo.Substring(lcCodigo.IndexOf("|") + 1), lcCodigo.Substring(0, lcCodigo.IndexOf("|")));
                }
                else
                {
                    toDoc._Load(lcEmpresa, lcCodigo);
                }
                // The document is assigned and the button enabled before the click. The button's
                // data is then unloaded, and the list reloads last.
                toBoton._Documento = toDoc;
                toBoton.Enabled = true;
                toBoton.PerformClick();
                toBoton._DescargarDatos(toBoton._Documento);
                Refresco();
            }
        }


    }

}
