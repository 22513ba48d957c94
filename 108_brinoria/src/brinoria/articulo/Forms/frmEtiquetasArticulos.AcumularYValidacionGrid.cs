/*
 * Builds the article label form: it merges two DataTables, sets the form up when it is first
 * shown, and tracks edits in the article grid. The Shown handler disables the main panel and the
 * print and exit controls. While they are off, it attaches grid and print-button handlers, runs
 * Init_grid and picks default combo entries, then turns everything back on. Cell validation on the
 * "Articulo" column stores the typed text in _cCodigoBarrasValidar. After validation, it sets
 * whether the talla and color columns can be edited, based on the row's article.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using brinoria.articulo;
using brinoria.articulo.Forms;
using brinoria.articulo.UserControls;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : FormSalir
    {
        /// <summary>
        /// Returns the second table when the first is null or has no rows and the second has rows;
        /// otherwise it unions the second into the first by reference. If the first was null and
        /// the second was null or empty, the final check still returns the second, so (null, empty)
        /// yields the empty table and (null, null) yields null.
        /// </summary>
        private DataTable _Acumular(DataTable tdtDataTable1, DataTable tdtDataTable2)
        {
            if (tdtDataTable2 != null && tdtDataTable2.Rows.Count > 0)
            {
                if (tdtDataTable1 == null || tdtDataTable1.Rows.Count == 0)
                {
                    tdtDataTable1 = tdtDataTable2;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref tdtDataTable1, tdtDataTable2);
                }
            }

            //Por si la primera tabla viene vacía
            if (tdtDataTable1 == null) tdtDataTable1 = tdtDataTable2;

            return tdtDataTable1;
        }
        private void frmEtiquetasArticulos_Shown(object sender, EventArgs e)
        {
            ewFlowLayoutPanelPrincipal.Enabled = false;
            // Comprobamos si la función de impresión de etiquetas se está llamando desde el documento de compra, de ser así ocultamos el botón de imprimir antiguas
            System.Diagnostics.StackTrace currentStackTrace = new System.Diagnostics.StackTrace(1);
            for (int i = 0; i < currentStackTrace.FrameCount; i++)
            {
                if (currentStackTrace.GetFrame(i).GetMethod().Name == "Presentar_Documento_Compra")
                {
                    btImprimirAntiguo.Visible = false;
                }
            }

            _oStatusLabel.Text = "";
            _oProgressBar.Visible = false;
            // Lets the cleared status label and hidden progress bar repaint before the slower
            // setup below.
            Application.DoEvents();

            btImprimir1.Image = global::brinoria.images.Properties.Resources.doc_print;
            // The tax label text comes from the global variable wc_iva; a blank value falls back
            // to "IVA", giving "Añadir IVA".
            string _IvaReducido = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            if (string.IsNullOrWhiteSpace(_IvaReducido))
            {
                _IvaReducido = "IVA";
            }
            chkIvaIncluido.Text = "Añadir " + _IvaReducido;
            
            ucEtiquetas._Load();

            // With exactly one article, that article's default label format is preselected in
            // ucEtiquetas.
            if (_Articulos.Count == 1)
            {
                Articulo cArticulo = new Articulo(_Articulos[0], "", "");
                ucEtiquetas._AsignarEtiqueta(cArticulo._FormatoDefectoEtiqueta);
            }

            grdArticulos._DataSource_Row_New_Event += new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(mantegridLinies__DataSource_Row_New_Event);
            grdArticulos._DataSource_Row_Delete_Event += new objetos.UserControls.Mantegrid._DataSource_Row_Delete_Event_Handler(mantegridLinies__DataSource_Row_Delete_Event);
            grdArticulos._ColChange += new objetos.UserControls.Mantegrid._ColChange_Handler(mantegridLinies__ColChange);

            grdArticulos._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
            grdArticulos._Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(_Grid_CellEndEdit);
            grdArticulos._Grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(_Grid_CellValidating);
            grdArticulos._Grid.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(_Grid_CellValidated);

            btImprimir1._Click_Before += new btImprimir._Click_Before_Handler(btImprimir1__Click_Before);
            btImprimir1.Click += new EventHandler(btImprimir1_Click);

            // Panels and buttons stay disabled while Init_grid runs, so the user cannot print or
            // exit against a half-built grid; they are re-enabled further down.
            ewPanelTituloEtiquetas.Enabled = false;
            ewPanelTituloOpciones.Enabled = false;
            btImprimir1.Enabled = false;
            btSalir1.Enabled = false;
            Application.DoEvents();
            Init_grid();

            if (_lTieneLotes)
            {

                // Each combo item's public "Value" property is read through AsDictionary; if
                // several items hold 5, the last one found stays selected.
                for (int i = 0; i < ewcomboBarras.Items.Count; i++)
                {
                    if (Convert.ToInt32(ewcomboBarras.Items[i].AsDictionary(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public)["Value"]) == 5) ewcomboBarras.SelectedIndex = i;
                }


                if (ewcomboEtiquetas.Visible)
                {
                    for (int i = 0; i < ewcomboEtiquetas.Items.Count; i++)
                    {
                        if (Convert.ToInt32(ewcomboEtiquetas.Items[i].AsDictionary(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public)["Value"]) == 1) ewcomboEtiquetas.SelectedIndex = i;
                    }
                }
            }
            else
            {
                btImprimirAntiguo.Visible = false;
            }

            ewPanelTituloEtiquetas.Enabled = true;
            ewPanelTituloOpciones.Enabled = true;
            btImprimir1.Enabled = true;
            btSalir1.Enabled = true;
            Application.DoEvents();

            // The tariff field starts with the company's default tariff.
            txtTarifa._Codigo = EW_GLOBAL._Empresa._TarifaPret;
            ewFlowLayoutPanelPrincipal.Enabled = true;
        }
        private void _Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell celda = ((objetos.ewgrid)sender).CurrentCell;
            if (celda.OwningColumn.Name == "Articulo")
            {
                if (_lColor == true)
                {
                    // The bound row is read dynamically, so a row without _Articulo fails at run
                    // time. ReadOnly is set on whole columns, so the current row's article decides
                    // editability for every row.
                    if (((dynamic)celda.OwningRow.DataBoundItem)._Articulo._Con_TallasyColores)
                    {
                        grdArticulos._Grid.Columns["talla"].ReadOnly = false;
                        grdArticulos._Grid.Columns["color"].ReadOnly = false;
                    }
                    else
                    {
                        grdArticulos._Grid.Columns["talla"].ReadOnly = true;
                        grdArticulos._Grid.Columns["color"].ReadOnly = true;
                    }
                }
            }
        }

        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell celda = ((objetos.ewgrid)sender).CurrentCell;
            if (celda.OwningColumn.Name == "Articulo")
            {
                // FormattedValue is the text being committed before it is parsed; a trimmed copy
                // is kept in the field.
                _cCodigoBarrasValidar = Convert.ToString(e.FormattedValue).Trim();
            }
        }
    }
}
