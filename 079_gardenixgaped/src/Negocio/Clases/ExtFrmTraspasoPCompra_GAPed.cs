/*
 * Extends the transfer form opened for a purchase order by showing, for each line, the series and
 * number of the sales order it is linked to. The constructor takes the order from the form and
 * finds its add-on extension. When the form is shown, two read-only columns are added to the
 * detail grid and then filled from each line's extension. ConfigurarGrid must run before
 * MostrarDatosExtension, because the latter reads the grid field and the column names that the
 * former sets up.
 */
using brinoria.docscompra;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using System.Windows.Forms;
using System.Data.OleDb;
using brinoria.ewbase;
using brinoria.db;
using brinoria.objetos;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFrmTraspasoPCompra_GAPed
    {
        public ExtFrmTraspasoPCompra_GAPed()
        {

        }
        frmTraspaso frmtraspaso;
        brinoria.objetos.ewgrid ewgridDetalle;
        ExtPedicom_GAPed extPedicom_GAPed;
        ewDocCompraPEDIDO ewDocCompraPED;
        internal int _lnLenCuenta = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// The cast throws InvalidCastException if the form is not a frmTraspaso; the extension is
        /// looked up before Shown is hooked, so it is ready when the grid is filled.
        /// </summary>
        public ExtFrmTraspasoPCompra_GAPed(FormBase formBase)
        {            
            this.frmtraspaso = (frmTraspaso)formBase;
            ewDocCompraPED = frmtraspaso._Documento;
            _Get_Extension_Documento();
            frmtraspaso.Shown += FrmTraspaso_Shown;
        }

        private void FrmTraspaso_Shown(object sender, EventArgs e)
        {
            // Creamos columnas 
            ConfigurarGrid();
            //Si hay datos extendidos => mostrar

            MostrarDatosExtension();
        }

        /// <summary>
        /// Takes the first add-on whose key matches GAPED._NombreAddOn ignoring case; with no match
        /// the extension stays null and MostrarDatosExtension shows nothing.
        /// </summary>
        private void _Get_Extension_Documento()
        {
            if (extPedicom_GAPed == null)
            {
                foreach (KeyValuePair<string, Object> element in ewDocCompraPED._Addons)
                {
                    if (element.Key.ToUpper() == GAPED._NombreAddOn.ToUpper())
                    {
                        extPedicom_GAPed = ((ExtPedicom_GAPed)element.Value);
                        return; // Terminar el foreach
                    }
                }
            }
        }

        private void MostrarDatosExtension()
        {
            if (extPedicom_GAPed == null)
                return;

            if (ewgridDetalle != null)
            {
                foreach (DataGridViewRow row in ewgridDetalle.Rows)
                {
                    // Rows with no bound item are skipped.
                    ewDocCompraLinPEDIDO _ewDocLinea = (ewDocCompraLinPEDIDO)row.DataBoundItem;
                    if (_ewDocLinea != null)
                    {
                        _Extension_Lin_PC ewDocExt_Linea = (_Extension_Lin_PC)extPedicom_GAPed._Get_Linea_Ext(_ewDocLinea);
                        if (ewDocExt_Linea != null)
                        {
                            // These cell names must match the columns added in ConfigurarGrid;
                            // lines without an extension keep empty cells.
                            row.Cells["col_Pdv_Let"].Value = ewDocExt_Linea._Pdv_Let_d_pedicoes;
                            row.Cells["col_Pdv_Num"].Value = ewDocExt_Linea._Pdv_Num_d_pedicoes;

                        }
                    }
                }
            }
        }

        private void ConfigurarGrid()
        {
            // When no control with this name is found, the field is null, no column is added and
            // MostrarDatosExtension leaves the grid untouched.
            ewgridDetalle = (ewgrid)frmtraspaso._FindControl("ewgridDetalle");

            if (ewgridDetalle != null)
            {
                using (var col = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    col.Name = "col_Pdv_Let";
                    col.HeaderText = "Serie";
                    col.ValueType = typeof(string);
                    col.Width = 40;
                    col.Visible = true;
                    col._NoParar = true;
                    col.ReadOnly = true;
                    col.ToolTipText = "Serie del pedido de venta";
                    // DisplayIndex 3 and 4 place series and number side by side after the first
                    // three displayed columns; both are read-only, so they only show the link.
                    col.DisplayIndex = 3;
                    ewgridDetalle.Columns.Add(col);
                }
                using (var col = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    col.Name = "col_Pdv_Num";
                    col.HeaderText = "P. Venta";
                    col.ValueType = typeof(string);
                    col.Width = 80;
                    col.Visible = true;
                    col._NoParar = true;
                    col.ReadOnly = true;
                    col.ToolTipText = "Número del pedido de venta";
                    col.DisplayIndex = 4;
                    ewgridDetalle.Columns.Add(col);
                }
            }
        }




    }
}
