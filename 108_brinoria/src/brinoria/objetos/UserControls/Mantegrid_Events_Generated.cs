/*
 * Declares the callback signatures for the grid's events. They cover column and row changes, cell
 * clicks, formatting and validation, row insertion and deletion, key presses, resizing, and the F4
 * and F5 actions that hand over a btBrowser or btMante.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.botones;

namespace brinoria.objetos.UserControls
{
    public partial class Mantegrid : UserControl
    {
        /// <summary>
        /// Handlers that take ref bool tlOk get a flag they can change, and the raising code reads
        /// it back after the call.
        /// </summary>
        public delegate void _BeforeColChange_Handler(DataGridViewColumn tdgvCurrentCol, ref bool tlOk);
        public delegate void _CellClick_Handler(DataGridViewCell tdgvCurrentCel);
        public delegate void _CellDoubleClick_Handler(DataGridViewCell tdgvCurrentCel);
        public delegate void _CellFormatting_Handler(object sender, DataGridViewCellFormattingEventArgs e);
        public delegate void _CellValidating_Handler(DataGridViewCell tdgvCurrentCel, ref bool tlOk);
        public delegate void _ColChange_Handler(DataGridViewCell tdgvCurrentCel);
        public delegate void _DataSource_Row_Delete_Event_Handler(DataGridViewRow trRowDelete);
        public delegate void _DataSource_Row_New_Event_Handler(int tnInsertLinea);
        /// <summary>
        /// The btBrowser is passed by reference, so a handler may replace the instance that the
        /// caller goes on to use.
        /// </summary>
        public delegate void _F4_AfterClick_Handler(object sender, bool tlAceptar, ref btBrowser toBrowser);
        public delegate void _F4_BeforeClick_Handler(object sender, ref btBrowser toBrowser);
        public delegate void _F5_BeforeClick_Handler(object sender, ref btMante toMante);
        public delegate void _KeyDown_Handler(object sender, KeyEventArgs e);
        public delegate void _KeyPress_Handler(object sender, KeyPressEventArgs e);
        public delegate void _Resize_Handler(object sender, EventArgs e);
        public delegate void _RowChange_Handler(DataGridViewRow tdgvCurrentRow);
        public delegate void _RowPrePaint_Handler(object sender, DataGridViewRowPrePaintEventArgs e);
        public delegate void _Row_Delete_After_Handler(DataGridViewRow trRowDelete);
        public delegate void _Row_Delete_Before_Handler(DataGridViewRow tdgvRowDelete, ref bool tlOk);
        /// <summary>
        /// tlInsert defaults to false, so raisers that only report the flag may omit it.
        /// </summary>
        public delegate void _Row_New_Before_Handler(ref bool tlOk, bool tlInsert = false);
    }
}
