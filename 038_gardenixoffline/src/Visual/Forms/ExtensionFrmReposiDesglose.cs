/*
 * Locks and guards cash-replenishment breakdown lines that the offline layer reports as read-only.
 * On construction it looks up the form's grid named mantegrid1 and hooks row pre-paint, both
 * row-delete events and FormClosed. Before each row paints and before each deletion, it builds a
 * key for the line from the current company, the replenishment's cash box and date, and the row's
 * currency, operator and line number. It then asks ManteExtReposiciones whether the line is
 * read-only. An allowed deletion is recorded and handed to _Delete only after the row has left the
 * grid.
 */
using brinoria.formul;
using brinoria.interficies;
using brinoria.tpv.Forms;
using System;
using brinoria.global;
using brinoria.objetos;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using brinoria.objetos.UserControls;
using gardenix.offline.Negocio.Mantes;
using Unity;
using brinoria.functions;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmReposiDesglose : IDisposable
    {
        private readonly frmReposiDesglose _oFormReposicionDesglose;
        private Mantegrid gridReposiciones = new Mantegrid();
        /// <summary>
        /// Holds the key of the line awaiting removal from the offline store. Row_Delete_Before
        /// fills it, and Row_Delete_After empties it after passing it on.
        /// </summary>
        private List<Dictionary<string, object>> listaReposicionesBorradas = new List<Dictionary<string, object>>();
        private readonly ManteExtReposiciones reposiciones = DependencyInjection.DependencyInjector.Instance.Retrieve<ManteExtReposiciones>();
        public ExtensionFrmReposiDesglose(IFormBase _toFormBase)
        {
            if (_toFormBase is frmReposiDesglose)
            {
                _oFormReposicionDesglose = (frmReposiDesglose)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            if (_oFormReposicionDesglose == null) return;
            // Setting the grid to null after unhooking makes a second Dispose skip this block.
            if (gridReposiciones != null)
            {
                gridReposiciones._RowPrePaint -= GridReposiciones__RowPrePaint;
                gridReposiciones._Row_Delete_Before -= GridReposiciones__Row_Delete_Before;
                gridReposiciones._Row_Delete_After -= GridDesgloseReposiciones__Row_Delete_After;
                gridReposiciones = null;
            }
            _oFormReposicionDesglose.FormClosed -= _oFormReposicionDesglose_FormClosed;
        }

        private void SubscripcionEventosInvalidate()
        {
            // This replaces the Mantegrid the field started with. When no grid is found, the null
            // check leaves only FormClosed hooked, and the row events never fire.
            gridReposiciones = (Mantegrid)_oFormReposicionDesglose._FindControl("mantegrid1");
            if (gridReposiciones != null)
            {
                gridReposiciones._RowPrePaint += GridReposiciones__RowPrePaint;
                gridReposiciones._Row_Delete_Before += GridReposiciones__Row_Delete_Before;
                gridReposiciones._Row_Delete_After += GridDesgloseReposiciones__Row_Delete_After;
            }
            _oFormReposicionDesglose.FormClosed += _oFormReposicionDesglose_FormClosed;
        }

        private void GridReposiciones__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            TipoArqueo tAplicarValidacion = TipoArqueo.NO_Arqueados;
            DataGridViewRowCollection row = ((ewgrid)sender).Rows;

            // The validation kind follows the arqueo value: for example, _Arqueo = 2 selects
            // Arqueados, while 0 keeps NO_Arqueados.
            if (_oFormReposicionDesglose._Reposicion._Arqueo > 0)
            {
                tAplicarValidacion = TipoArqueo.Arqueados;
            }

            var currentRow = row[e.RowIndex];
            var lineaReposicion = new Dictionary<string, object>()
            {
                ["empresa"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                ["caja"] = _oFormReposicionDesglose._Reposicion._Caja,
                ["moneda"] = Convert.ToString(currentRow.
                        Cells[frmReposiDesglose.NomColsReposicion._Moneda.ToString()].Value),
                ["operario"] = Convert.ToString(currentRow.
                        Cells[frmReposiDesglose.NomColsReposicion._Operario.ToString()].Value),
                ["fecha"] = _oFormReposicionDesglose._Reposicion._Fecha,
                ["linea"] = Convert.ToInt32(currentRow.
                        Cells[frmReposiDesglose.NomColsReposicion._Linea.ToString()].Value)
            };

            // Both checks must pass to lock the row. _ControlPrioridad decides whether protection
            // applies to this validation kind, and _Validar_Solo_Lectura tests this specific line.
            // Every cell is then made read-only and painted light grey, and nothing in this
            // handler unlocks it again.
            if (reposiciones._ControlPrioridad(tAplicarValidacion))
            {
                if (reposiciones._Validar_Solo_Lectura(lineaReposicion))
                {
                    foreach (var celda in currentRow.Cells)
                    {
                        ((DataGridViewCell)celda).ReadOnly = true;
                        ((DataGridViewCell)celda).Style.BackColor = Color.FromArgb(240, 240, 240);
                    }
                }
            }
        }

        private void GridDesgloseReposiciones__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // Index is -1 once the row has left the grid, so the recorded key reaches _Delete only
            // after the removal. A fresh list is then started for the next deletion.
            if (trRowDelete.Index == -1)
            {
                reposiciones._Delete(listaReposicionesBorradas);
                listaReposicionesBorradas = new List<Dictionary<string, object>>();
            }            
        }

        private void GridReposiciones__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            TipoArqueo tAplicarValidacion = TipoArqueo.NO_Arqueados;

            if (_oFormReposicionDesglose._Reposicion._Arqueo > 0)
            {
                tAplicarValidacion = TipoArqueo.Arqueados;
            }

            var lineaReposicion = new Dictionary<string, object>()
            {
                ["empresa"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                ["caja"] = _oFormReposicionDesglose._Reposicion._Caja,
                ["moneda"] = Convert.ToString(tdgvRowDelete.
                    Cells[frmReposiDesglose.NomColsReposicion._Moneda.ToString()].Value),
                ["operario"] = Convert.ToString(tdgvRowDelete.
                    Cells[frmReposiDesglose.NomColsReposicion._Operario.ToString()].Value),
                ["fecha"] = _oFormReposicionDesglose._Reposicion._Fecha,
                ["linea"] = Convert.ToInt32(tdgvRowDelete.
                    Cells[frmReposiDesglose.NomColsReposicion._Linea.ToString()].Value)
            };

            // Lines not yet stored (still new, _Nova) cannot have been sent: they are never blocked or
            // recorded, whatever the priority and deletion settings.
            var lfEnviado = !((brinoria.tpv.ReposicionLinea)tdgvRowDelete.DataBoundItem)._Nova;
            if (lfEnviado)
            {
                if (reposiciones._ControlPrioridad(tAplicarValidacion))
                {
                    if (reposiciones._Validar_Solo_Lectura(lineaReposicion))
                    {
                        FUNCTIONS._MessageBox("No se puede borrar, esta resposición se ha enviado o recibido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        // Setting tlOk to false cancels the grid's removal of this row.
                        tlOk = false;

                    }
                }

                // Under _ControlBorrados the list is emptied first, so it holds at most this line.
                // The key is added only if tlOk is still true, so a blocked deletion records
                // nothing.
                if (reposiciones._ControlBorrados(tAplicarValidacion))
                {
                    listaReposicionesBorradas.Clear();
                    if (tlOk) listaReposicionesBorradas.Add(lineaReposicion);
                }
            }
        }

        private void _oFormReposicionDesglose_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
