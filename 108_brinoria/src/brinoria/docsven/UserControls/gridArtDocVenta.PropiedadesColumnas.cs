/*
 * Exposes per-column settings for the sales-document article grid, plus add-on dispatch and event
 * wiring. The column setters take an enum value, use its name as the column key, and do nothing if
 * no column has that name. _InputMask is the exception: it assumes the column exists and is a
 * numeric up-down column. InitializeComponent connects the base Mantegrid events to this control's
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using System.Linq;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {

        public void _Visible(NomColsArtDocVenta teNombreColumna, bool tlVisible)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (_Grid.Columns[lcNombreColumna] != null)
            {
                _Grid.Columns[lcNombreColumna].Visible = tlVisible;
                EventArgs args = new EventArgs();
                // After a column is shown or hidden, this calls the same handler that
                // InitializeComponent wires to _Resize, so the layout is recalculated for the new
                // set of columns.
                gridArtDocVenta__Resize(this, args);
            }
        } //_Visible

        public void _NoParar(NomColsArtDocVenta teNombreColumna, bool tlParar)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            // The cast to dynamic means _NoParar is looked up at runtime, so the column's actual
            // type must expose that property.
            if (_Grid.Columns[lcNombreColumna] != null)
            {
                ((dynamic)_Grid.Columns[lcNombreColumna])._NoParar = tlParar;
            }
        } //_NoParar


        public void _Orden(NomColsArtDocVenta teNombreColumna, int tnPosicion)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (_Grid.Columns[lcNombreColumna] != null)
            {
                _Grid.Columns[lcNombreColumna].DisplayIndex = tnPosicion;
            }
        } //_Orden

        public void _Ancho(NomColsArtDocVenta teNombreColumna, int tnAncho)
        {
            string lcNombreColumna = teNombreColumna.ToString();
            if (_Grid.Columns[lcNombreColumna] != null)
            {
                _Grid.Columns[lcNombreColumna].Width = tnAncho;
            }
        } //_Ancho

        public void _InputMask(NomColsArtDocVenta teNombreColumna, string tcMascara)
        {
            // There is no null check here, so the named column must exist and must be a
            // DataGridViewNumericUpDownColumn, or the cast fails.
            DataGridViewNumericUpDownColumn loColumna = (DataGridViewNumericUpDownColumn)_Grid.Columns[teNombreColumna.ToString()];
            ewMascara loMascara = new ewMascara(tcMascara.Trim());
            loColumna.DefaultCellStyle.Format = loMascara._Mascara_Net;
            NumeriUpDownColProperties(loColumna, loMascara);
        }

        public override void _Addons_CurrentCellValue()
        {
            if (_Documento == null) return;
            if (_Documento._Addons.Count <= 0) return;

            foreach (KeyValuePair<string, object> loAddon in _Documento._Addons)
            {
                try
                {
                    // The first add-on that returns true stops the loop, and later add-ons are not
                    // asked. A cast or call failure is caught below and the loop moves on to the
                    // next add-on.
                    if (((_ExtensionDocVentaDocumento)loAddon.Value)._CurrentCellValue()) return;
                }
                catch (Exception e)
                {
                    // The exception is shown only when that global flag is true or a debugger is
                    // attached; otherwise it is silently swallowed.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                        FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método _CurrentCellValue del Add-on " + loAddon.Key + ": " + System.Environment.NewLine + System.Environment.NewLine + e.Message,
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "gridArtDocVenta";
            this._RowChange += new brinoria.objetos.UserControls.Mantegrid._RowChange_Handler(this.gridArtDocVenta__RowChange);
            this._RowPrePaint += new brinoria.objetos.UserControls.Mantegrid._RowPrePaint_Handler(this.gridArtDocVenta__RowPrePaint);
            this._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.gridArtDocVenta__Row_Delete_Before);
            this._Row_Delete_After += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_After_Handler(this.gridArtDocVenta__Row_Delete_After);
            this._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(this.gridArtDocVenta__Row_New_Before);
            this._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.gridArtDocVenta__Row_New_After);
            this._BeforeColChange += new brinoria.objetos.UserControls.Mantegrid._BeforeColChange_Handler(this.gridArtDocVenta__BeforeColChange);
            this._ColChange += new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(this.gridArtDocVenta__ColChange);
            this._CellFormatting += new brinoria.objetos.UserControls.Mantegrid._CellFormatting_Handler(this.gridArtDocVenta__CellFormatting);
            this._KeyDown += new brinoria.objetos.UserControls.Mantegrid._KeyDown_Handler(this.gridArtDocVenta__KeyDown);
            this._KeyPress += new brinoria.objetos.UserControls.Mantegrid._KeyPress_Handler(this.gridArtDocVenta__KeyPress);
            this._Resize += new brinoria.objetos.UserControls.Mantegrid._Resize_Handler(this.gridArtDocVenta__Resize);
            this._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(this.gridArtDocVenta__CellClick);
            this.Enter += new System.EventHandler(this.gridArtDocVenta_Enter);
            ResumeLayout(false);
        }

    }
}
