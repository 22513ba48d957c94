/*
 * Part of a purchase-document line grid that lets callers adjust single columns, chosen by enum
 * value, and that passes the current-cell-value hook to the document's add-ons. The column setters
 * turn the enum into its name and look up the grid column by that name. Except for the mask
 * setter, they do nothing when no column has that name. Add-ons are called in the dictionary's
 * order until one of them returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel.Design;

namespace brinoria.docscompra.UserControls
{
	public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid ,brinoria.interficies.IObjetoDocumento , brinoria.interficies.IObjetoRefresh
	{
        public void _Visible(NomColsArtDocCompra teNombreColumna, bool tlVisible)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (this._Grid.Columns[lcNombreColumna] != null)
            {
                this._Grid.Columns[lcNombreColumna].Visible = tlVisible;
                // Reruns the control's resize handler, because showing or hiding a column changes
                // the width left for the other columns.
                gridArtDocCompra__Resize(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Sets _NoParar through dynamic dispatch, so the column's runtime type must have that
        /// member or the runtime binder throws.
        /// </summary>
        public void _NoParar(NomColsArtDocCompra teNombreColumna, bool tlParar)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (this._Grid.Columns[lcNombreColumna] != null)
            {
                ((dynamic)this._Grid.Columns[lcNombreColumna])._NoParar = tlParar;
            }
        }

        public void _Orden(NomColsArtDocCompra teNombreColumna, int tnPosicion)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (this._Grid.Columns[lcNombreColumna] != null)
            {
                // DisplayIndex changes only the on-screen position; the index in the Columns
                // collection stays the same.
                this._Grid.Columns[lcNombreColumna].DisplayIndex = tnPosicion;
            }
        }

        public void _Ancho(NomColsArtDocCompra teNombreColumna, int tnAncho)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (this._Grid.Columns[lcNombreColumna] != null)
            {
                this._Grid.Columns[lcNombreColumna].Width = tnAncho;
            }
        }

        public void _InputMask(NomColsArtDocCompra teNombreColumna, string tcMascara)
        {
            // There is no existence check here, so the named column must exist and be a
            // DataGridViewNumericUpDownColumn.
            DataGridViewNumericUpDownColumn loColumna = (DataGridViewNumericUpDownColumn)this._Grid.Columns[teNombreColumna.ToString()];
            // The mask text is trimmed before it is parsed.
            ewbase.ewMascara loMascara = new ewbase.ewMascara(tcMascara.Trim());

            // The mask's .NET format string controls how the column's values are displayed.
            loColumna.DefaultCellStyle.Format = loMascara._Mascara_Net;
            NumeriUpDownColProperties(loColumna, loMascara);
        }

        public override void _Addons_CurrentCellValue()
        {
            // Returns without doing anything when no document is attached or the document has no
            // add-ons.
            if (_Documento == null)
                return;

            if (_Documento._Addons.Count <= 0)
                return;

            foreach (KeyValuePair<string, object> lkv in _Documento._Addons)
            {
                ewbase._ExtensionDocCompraDocumento loAddon = (ewbase._ExtensionDocCompraDocumento)lkv.Value;
                try
                {
                    // A true result stops the loop, so later add-ons are not called.
                    if (loAddon._CurrentCellValue())
                        break;
                }
                catch (Exception ex)
                {
                    // The exception is swallowed and the loop moves on to the next add-on. The
                    // message box appears only when the global wl_prueva converts to true or a
                    // debugger is attached.
                    if (System.Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached)
                    {
                        functions.FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método _CurrentCellValue del Add-on " + lkv.Key + ": " + Environment.NewLine + Environment.NewLine + ex.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                    }
                }
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // gridArtDocCompra
            // 
            this.Name = "gridArtDocCompra";
            this._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.gridArtDocCompra__Row_Delete_Before);
            this._Row_Delete_After += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_After_Handler(this.gridArtDocCompra__Row_Delete_After);
            this._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(this.gridArtDocCompra__Row_New_Before);
            this._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.gridArtDocCompra__Row_New_After);
            this._RowChange += new brinoria.objetos.UserControls.Mantegrid._RowChange_Handler(this.gridArtDocCompra__RowChange);
            this._BeforeColChange += new brinoria.objetos.UserControls.Mantegrid._BeforeColChange_Handler(this.gridArtDocCompra__BeforeColChange);
            this._ColChange += new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(this.gridArtDocCompra__ColChange);
            this._Resize += new brinoria.objetos.UserControls.Mantegrid._Resize_Handler(this.gridArtDocCompra__Resize);
            this._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(this.gridArtDocCompra__CellClick);
            this._KeyDown += new brinoria.objetos.UserControls.Mantegrid._KeyDown_Handler(this.gridArtDocCompra__KeyDown);
            this._KeyPress += new brinoria.objetos.UserControls.Mantegrid._KeyPress_Handler(this.gridArtDocCompra__KeyPress);
            this._CellFormatting += new brinoria.objetos.UserControls.Mantegrid._CellFormatting_Handler(this.gridArtDocCompra__CellFormatting);
            this._RowPrePaint += new brinoria.objetos.UserControls.Mantegrid._RowPrePaint_Handler(this.gridArtDocCompra__RowPrePaint);
            this.Enter += new System.EventHandler(this.gridArtDocCompra_Enter);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
