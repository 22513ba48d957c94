/*
 * Locks and guards cash-withdrawal breakdown lines that the offline layer reports as read-only. It
 * hooks the grid named mantegrid1 for row pre-paint and both delete events, plus FormClosed. Each
 * check builds a line key from the current company, the withdrawal's cash box and date, and the
 * row's operator and line number. This key has no currency. ManteExtRetiros decides whether
 * protection applies and whether the line is read-only. Allowed deletions are recorded before
 * removal and passed to _Delete once the row has left the grid.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.tpv.Forms;
using System;
using gardenix.offline.Negocio.Mantes;
using brinoria.global;
using brinoria.objetos;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.objetos.UserControls;
using System.Drawing;
using Unity;
using DependencyInjection = brinoria.global.DependencyInjection;


namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmRetirosDesglose : IDisposable
    {
        private readonly frmRetirosDesglose _oFormRetirosDesglose;
        /// <summary>
        /// This starting Mantegrid is replaced by the control found in
        /// SubscripcionEventosInvalidate before any handler is attached.
        /// </summary>
        private Mantegrid gridDesgloseRetiros = new Mantegrid();

        /// <summary>
        /// Holds the key of the line whose deletion is in progress. Row_Delete_Before clears and
        /// refills it, and Row_Delete_After hands it to _Delete.
        /// </summary>
        private List<Dictionary<string, object>> listaRetirosBorrados = new List<Dictionary<string, object>>();
        private readonly ManteExtRetiros retiros = DependencyInjection.DependencyInjector.Instance.Retrieve<ManteExtRetiros>();

        public ExtensionFrmRetirosDesglose(IFormBase _toFormBase)
        {
            if (_toFormBase is frmRetirosDesglose)
            {
                _oFormRetirosDesglose = (frmRetirosDesglose)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            if (_oFormRetirosDesglose == null) return;
            // Setting the grid to null after unhooking makes a second Dispose skip this block.
            if (gridDesgloseRetiros != null)
            {
                gridDesgloseRetiros._RowPrePaint -= GridDesgloseRetiros__RowPrePaint;
                gridDesgloseRetiros._Row_Delete_Before -= GridDesgloseRetiros__Row_Delete_Before;
                gridDesgloseRetiros._Row_Delete_After -= GridDesgloseRetiros__Row_Delete_After;
                gridDesgloseRetiros = null;
            }
            _oFormRetirosDesglose.FormClosed -= _oFormRetirosDesglose_FormClosed;
        }

        private void SubscripcionEventosInvalidate()
        {
            gridDesgloseRetiros = (Mantegrid)_oFormRetirosDesglose._FindControl("mantegrid1");
            if (gridDesgloseRetiros != null)
            {
                gridDesgloseRetiros._RowPrePaint += GridDesgloseRetiros__RowPrePaint;
                gridDesgloseRetiros._Row_Delete_Before += GridDesgloseRetiros__Row_Delete_Before;
                gridDesgloseRetiros._Row_Delete_After += GridDesgloseRetiros__Row_Delete_After;
            }

            _oFormRetirosDesglose.FormClosed += _oFormRetirosDesglose_FormClosed;            
        }

        private void GridDesgloseRetiros__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            TipoArqueo tAplicarValidacion = TipoArqueo.NO_Arqueados;
            DataGridViewRowCollection row = ((ewgrid)sender).Rows;

            // For example, _Arqueo = 1 selects Arqueados, while 0 keeps NO_Arqueados.
            if (_oFormRetirosDesglose._Retiro._Arqueo > 0)
                tAplicarValidacion = TipoArqueo.Arqueados;
            
            var currentRow = row[e.RowIndex];
            var lineaRetiro = new Dictionary<string, object>()
            {
                ["empresa"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                ["caja"] = _oFormRetirosDesglose._Retiro._Caja,
                ["operario"] = Convert.ToString(currentRow.
                    Cells[frmRetirosDesglose.NomColsRetiro._Operario.ToString()].Value),
                ["fecha"] = _oFormRetirosDesglose._Retiro._Fecha,
                ["linea"] = Convert.ToInt32(currentRow.
                    Cells[frmRetirosDesglose.NomColsRetiro._Linea.ToString()].Value),
            };

            // The row is locked only when both checks pass. Every cell then becomes read-only and
            // light grey, and this handler never unlocks it.
            if (retiros._ControlPrioridad(tAplicarValidacion))
            {
                if (retiros._Validar_Solo_Lectura(lineaRetiro))
                {
                    foreach (DataGridViewCell celda in currentRow.Cells)
                    {
                        celda.ReadOnly = true;
                        celda.Style.BackColor = Color.FromArgb(240, 240, 240);
                    }
                }           
            }
        }

        private void GridDesgloseRetiros__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // Index -1 means the row has been removed. The list is passed as is and not replaced
            // here, because Row_Delete_Before empties it before each deletion.
            if (trRowDelete.Index == -1)
                retiros._Delete(listaRetirosBorrados);
        }

        private void GridDesgloseRetiros__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            TipoArqueo tAplicarValidacion = TipoArqueo.NO_Arqueados;
            // Emptying the list first means that deleting a new line, which records nothing,
            // leaves _Delete with an empty list.
            listaRetirosBorrados.Clear();

            if (_oFormRetirosDesglose._Retiro._Arqueo > 0)
            {
                tAplicarValidacion = TipoArqueo.Arqueados;
            }
            
            // Lines not yet stored (still new, _Nova) cannot have been sent: they are never blocked or
            // recorded, so the key is built only for stored lines.
            var lfEnviado = !((brinoria.tpv.RetirosLinea)tdgvRowDelete.DataBoundItem)._Nova;
            if (lfEnviado)
            {
                var lineaRetiro = new Dictionary<string, object>()
                {
                    ["empresa"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                    ["caja"] = _oFormRetirosDesglose._Retiro._Caja,
                    ["operario"] = Convert.ToString(tdgvRowDelete.
                        Cells[frmRetirosDesglose.NomColsRetiro._Operario.ToString()].Value),
                    ["fecha"] = _oFormRetirosDesglose._Retiro._Fecha,
                    ["linea"] = Convert.ToInt32(tdgvRowDelete.
                        Cells[frmRetirosDesglose.NomColsRetiro._Linea.ToString()].Value)
                };
                if (retiros._ControlPrioridad(tAplicarValidacion))
                {
                    if (retiros._Validar_Solo_Lectura(lineaRetiro))
                    {
                        FUNCTIONS._MessageBox("No se puede borrar, este retiro se ha enviado o recibido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        // Setting tlOk to false cancels the grid's removal of this row, and the
                        // key is then not recorded below.
                        tlOk = false;
                    }
                }

                // The key is added only if tlOk is still true, so the list ends up with either
                // this line or nothing.
                if (retiros._ControlBorrados(tAplicarValidacion))
                {
                    listaRetirosBorrados.Clear();
                    if (tlOk) listaRetirosBorrados.Add(lineaRetiro);
                }
            }
        }
        
        private void _oFormRetirosDesglose_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
