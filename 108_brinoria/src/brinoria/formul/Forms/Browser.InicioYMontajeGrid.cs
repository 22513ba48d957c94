/*
 * Builds the browser form's search filters and its results view. _IniciarBrowser reads a column
 * schema, either from ExecutaConsulta(true) or from a supplied DataTable. For each usable column
 * it creates two FrameFilter controls: one in the side panel splitContainer2.Panel1 and a hidden
 * twin in ewpanelCabecera. It adds one more side filter per combo filter, loads the rows into
 * _dtGrid and calls MontarGrid. MontarGrid either configures the bound DataGridView (Normal type)
 * or builds a DataRepeater item template (touch type), then calls Marcar_Seleccion_Multiple to
 * re-tick remembered keys. _ResizeColumns fits the last visible column. The flags browserinciat,
 * FiltreActiu, _bCarregant and noresizecolumns are shared with the rest of the form.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using brinoria.objetos;
using Microsoft.VisualBasic.PowerPacks;
using System.Globalization;
using brinoria.formul.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    public partial class Browser : FormDialog, brinoria.interficies.IBrowserAddons
    {
        /// <summary>
        /// Runs only on the first call unless force is true, because browserinciat guards it. With
        /// force, the old FrameFilter controls are removed and both filter panels are rebuilt from
        /// the current schema.
        /// </summary>
        private void _IniciarBrowser(bool force = false)
        {
            // Vertical position for the next side-panel filter. Each filter added below moves it
            // down by that filter's height plus 6 pixels.
            int nTop = 6;
            // Taken again once any old filter panels are removed. Later it serves as the offset
            // from a grid column index to the matching control in Panel1.
            int nInitControlsPanel1 = splitContainer2.Panel1.Controls.Count;
            if (!force && browserinciat)
            {
                return;
            }
            // Set before any work, so any later call without force returns at the check above.
            browserinciat = true;
            ewlabelMostrando.Text = string.Empty;

            DataTable ldtCamps_old;
            // A custom query always wins. The supplied DataTable is cleared and the schema comes
            // from ExecutaConsulta(true). Otherwise the supplied DataTable is used when present.
            if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
            {
                _dtDatatablePersonalizado = null;
                ldtCamps_old = ExecutaConsulta(true);
            }
            else if (_dtDatatablePersonalizado == null)
            {
                ldtCamps_old = ExecutaConsulta(true);
            }
            else
            {
                ldtCamps_old = _dtDatatablePersonalizado;
            }
            FrameFilter loframefiltrecap;
            FrameFilter loframefiltrecap_cabecera = null;
            // Titles come from a comma-separated list and are matched to columns by position.
            // tnTitols starts at 1 and also serves as the number shown in each filter title.
            string[] tcTitols = this._cTitulos_Campos.Split(new[] { ',' });
            int tnTitols = 1;
            string[] tcCampos_No_Visibles = null;
            if (this._cCampos_No_Visibles != null)
            {
                // Upper-cased so that the Contains checks below compare against
                // ColumnName.ToUpper() without regard to case.
                tcCampos_No_Visibles = this._cCampos_No_Visibles.ToUpper().Split(',');
            }
            splitContainer2.SuspendLayout();
            ewpanelCabecera.SuspendLayout();
            // In touch mode the reset button is resized first, because each header filter's width
            // is computed from ewbuttonResetCabecera.Width further down.
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                BoundsButtonResetCabecera();
            }
            if (ldtCamps_old != null)
            {
                // Both loops walk backwards because RemoveAt shifts the indexes of every later
                // control. A forward walk would skip the control that follows each removal.
                for (int lnposicio = ewpanelCabecera.Controls.Count - 1; lnposicio > -1; lnposicio--)
                {
                    if (ewpanelCabecera.Controls[lnposicio] is FrameFilter)
                    {
                        ewpanelCabecera.Controls.RemoveAt(lnposicio);
                    }
                }
                for (int lnposicio = splitContainer2.Panel1.Controls.Count - 1; lnposicio > -1; lnposicio--)
                {
                    if (splitContainer2.Panel1.Controls[lnposicio] is FrameFilter)
                    {
                        splitContainer2.Panel1.Controls.RemoveAt(lnposicio);
                    }
                }
                // Counted again after the removals. This gives the number of non-filter controls
                // in Panel1, which is the offset used later to find a column's side filter by grid
                // column index.
                nInitControlsPanel1 = splitContainer2.Panel1.Controls.Count;

                foreach (DataColumn loCamp in ldtCamps_old.Columns)
                {
                    // No filter is made for the touch image column, the "selected" check column or
                    // any listed hidden column. Only hidden columns still advance tnTitols, so
                    // later columns keep the title positions they have in _cTitulos_Campos.
                    if ((this._TipoFormulario == _TiposFormulario.Tactil && !string.IsNullOrWhiteSpace(_cCampo_Imagen)
                  && _cCampo_Imagen.ToLower() == loCamp.ColumnName.ToLower())
                  || loCamp.ColumnName.ToLower() == "selected" || (tcCampos_No_Visibles != null && tcCampos_No_Visibles.Contains(loCamp.ColumnName.ToUpper())))
                    {
                        if (tcCampos_No_Visibles != null && tcCampos_No_Visibles.Contains(loCamp.ColumnName.ToUpper()))
                        {
                            tnTitols++;
                        }
                        continue;
                    }
                    else if (string.IsNullOrWhiteSpace(loCamp.Caption) || loCamp.Caption.Length < 3 || loCamp.Caption.Substring(0, 3) != "___")
                    {
                        loframefiltrecap = new FrameFilter();
                        loframefiltrecap.AutoScaleMode = AutoScaleMode.None;
                        loframefiltrecap.Left = -1000;
                        loframefiltrecap.Top = nTop;
                        // Fills the side panel's width minus 8 pixels, and the anchor keeps it
                        // stretched when the panel is resized.
                        loframefiltrecap.Width = splitContainer2.Panel1.ClientSize.Width - 8;
                        loframefiltrecap.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                        loframefiltrecap._Campo = loCamp.ColumnName;
                        loframefiltrecap._Alias = loCamp.ColumnName;
                        loframefiltrecap._Tipo = loCamp.DataType.Name;
                        loframefiltrecap._FormParent = this;

                        loframefiltrecap._ColorFondo = loewpancol._ColorFondoDisabled;
                        loframefiltrecap._ColorFondoSel = loewpancol._ColorFondo;
                        loframefiltrecap.Name = loCamp.ColumnName;
                        // In multi-select mode the first title in the list belongs to the check
                        // column, so titles are read at tnTitols. In single mode they are read at
                        // tnTitols - 1. Example: list "Sel,Código,Nombre" with multi-select gives
                        // the first filter "Código". The list "Código,Nombre" without multi-select
                        // gives the same result.
                        if (_Seleccion_Multiple)
                        {
                            if (tcTitols.Length <= tnTitols || !string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                            {
                                // Fallback when the list runs short or a custom query is active:
                                // the column name in title case, so "NOMBRE" becomes "Nombre". The
                                // choice is also written back to the DataColumn's Caption.
                                string lcTituloCampo = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loCamp.ColumnName.ToLower());
                                loCamp.Caption = lcTituloCampo;
                            }
                            else
                            {
                                loCamp.Caption = tcTitols[tnTitols].Trim();
                            }
                        }
                        else
                        {
                            if (tcTitols.Length <= tnTitols - 1 || !string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                            {
                                string lcTituloCampo = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loCamp.ColumnName.ToLower());
                                loCamp.Caption = lcTituloCampo;
                            }
                            else
                            {
                                loCamp.Caption = tcTitols[tnTitols - 1].Trim();
                            }
                        }
                        // In WinForms control text an ampersand before a character marks it as an
                        // access key. With tnTitols 3 the title reads "  &3.- Nombre", so Alt+3
                        // can reach that filter.
                        loframefiltrecap._Titulo = "  &" + tnTitols + ".- " + loCamp.Caption;
                        loframefiltrecap._Tactil = this._TipoFormulario == _TiposFormulario.Tactil;
                        loframefiltrecap._FiltroAutomatico = _bFiltroAutomatico;
                        loframefiltrecap._ControlIndex = tnTitols;
                        splitContainer2.Panel1.Controls.Add(loframefiltrecap);

                        // Hidden twin of the side filter for the header bar. It shares the field,
                        // type, index and parent, is tagged "cabecera" and sits at 0,0. Its width
                        // leaves room for the reset button plus 4 pixels.
                        loframefiltrecap_cabecera = new FrameFilter();
                        loframefiltrecap_cabecera.AutoScaleMode = loframefiltrecap.AutoScaleMode;
                        loframefiltrecap_cabecera.Left = loframefiltrecap.Left;
                        loframefiltrecap_cabecera.Top = loframefiltrecap.Top;
                        loframefiltrecap_cabecera.Width = loframefiltrecap.Width;
                        loframefiltrecap_cabecera.Anchor = loframefiltrecap.Anchor;
                        loframefiltrecap_cabecera._Campo = loframefiltrecap._Campo;
                        loframefiltrecap_cabecera._Alias = loframefiltrecap._Alias;
                        loframefiltrecap_cabecera._Tipo = loCamp.DataType.Name;
                        loframefiltrecap_cabecera._FormParent = loframefiltrecap._FormParent;
                        // In a BrowserTabMante both header colours take the side filter's normal
                        // colour. Otherwise both take its selected colour.
                        if (this is BrowserTabMante)
                        {
                            loframefiltrecap_cabecera._ColorFondo = loframefiltrecap._ColorFondo;
                            loframefiltrecap_cabecera._ColorFondoSel = loframefiltrecap._ColorFondo;
                        }
                        else
                        {
                            loframefiltrecap_cabecera._ColorFondo = loframefiltrecap._ColorFondoSel;
                            loframefiltrecap_cabecera._ColorFondoSel = loframefiltrecap._ColorFondoSel;
                        }

                        loframefiltrecap_cabecera.Name = loframefiltrecap.Name;
                        loframefiltrecap_cabecera.Tag = "cabecera";
                        loframefiltrecap_cabecera._Titulo = "Búsqueda por " + loCamp.Caption;
                        loframefiltrecap_cabecera._Tactil = loframefiltrecap._Tactil;
                        loframefiltrecap_cabecera._FiltroAutomatico = loframefiltrecap._FiltroAutomatico;
                        loframefiltrecap_cabecera._ControlIndex = loframefiltrecap._ControlIndex;
                        loframefiltrecap_cabecera.Top = 0;
                        loframefiltrecap_cabecera.Left = 0;
                        loframefiltrecap_cabecera.Width = ewpanelCabecera.Width - loframefiltrecap_cabecera.Left -
                                                          ewbuttonResetCabecera.Width - 4;
                        loframefiltrecap_cabecera.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                        loframefiltrecap_cabecera.Visible = false;
                        loframefiltrecap_cabecera.BackColor = Color.Transparent;
                        if (loframefiltrecap_cabecera._Tipo == "Boolean")
                        {
                            loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonNo"].Top = loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonSi"].Top;
                            loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonNo"].Left = loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonSi"].Left +
                                loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonSi"].Width + 12;

                            loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonTodos"].Top = loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonNo"].Top;
                            loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonTodos"].Left = loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonNo"].Left +
                                loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonNo"].Width + 12;

                            int oldheight = loframefiltrecap_cabecera.Controls["ewPanelBool"].Height;
                            loframefiltrecap_cabecera.Controls["ewPanelBool"].Height =
                                loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonSi"].Height +
                                loframefiltrecap_cabecera.Controls["ewPanelBool"].Controls["ewradiobuttonSi"].Top * 2;
                            // Now holds how much the bool panel shrank, so the filter's own height
                            // drops by the same amount.
                            oldheight = oldheight - loframefiltrecap_cabecera.Controls["ewPanelBool"].Height;
                            loframefiltrecap_cabecera.Height = loframefiltrecap_cabecera.Height - oldheight;
                        }
                        if (this._TipoFormulario == _TiposFormulario.Tactil)
                        {
                            // Header filters in touch mode show no delete button.
                            loframefiltrecap_cabecera._ButtonDelete = false;
                        }
                        ewpanelCabecera.Controls.Add(loframefiltrecap_cabecera);
                        // Puts the new header filter on top of the other header controls at the
                        // shared 0,0 position.
                        loframefiltrecap_cabecera.BringToFront();
                        // With no automatic condition, the column named by _cCampo_Predet becomes
                        // the active filter. Its side filter gets focus, its header twin is shown,
                        // and FiltreActiu records its title number. _cCampo_Predet must not be
                        // null here.
                        if (string.IsNullOrEmpty(_CondicionAutomatica) && this._cCampo_Predet.ToLower() == loCamp.ColumnName.ToLower())
                        {
                            loframefiltrecap.Focus();
                            FiltreActiu = tnTitols;
                            loframefiltrecap_cabecera.Visible = true;
                            this._oFramefiltrecapSelected = loframefiltrecap_cabecera;
                        }
                        else if (!string.IsNullOrEmpty(_CondicionAutomatica))
                        {
                            // With an automatic condition, the target is the key column. For a
                            // composite key (one containing a comma) the column "codigo" is used
                            // instead. Both filters of that column get the condition value preset.
                            if ((_Clave.Contains(",") && loCamp.ColumnName.ToLower() == "codigo") || (!_Clave.Contains(",") && _Clave.ToLower() == loCamp.ColumnName.ToLower()))
                            {
                                loframefiltrecap.Focus();
                                FiltreActiu = tnTitols;
                                loframefiltrecap_cabecera.Visible = true;
                                loframefiltrecap.SetValor(new List<object>() { _CondicionAutomatica });
                                loframefiltrecap_cabecera.SetValor(new List<object>() { _CondicionAutomatica });
                                this._oFramefiltrecapSelected = loframefiltrecap_cabecera;
                            }
                        }

                        // Moves the next side filter below this one, with a 6 pixel gap.
                        nTop += loframefiltrecap.Height + 6;

                        tnTitols++;
                    }

                }
            }
            splitContainer2.ResumeLayout();
            ewpanelCabecera.ResumeLayout();

            // Each combo filter becomes one more side filter only, with no header twin. Its field
            // name is the where field prefixed with "___" and its control index is 0. Its number
            // continues from the column filters.
            foreach (var filtroComboBox in _FiltrosComboBox)
            {
                loframefiltrecap = new FrameFilter();
                loframefiltrecap.Left = -1000;
                loframefiltrecap.Top = nTop;
                loframefiltrecap.Width = splitContainer2.Panel1.ClientSize.Width - 8;
                loframefiltrecap.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                loframefiltrecap._Campo = "___" + filtroComboBox._CampoWhere;
                loframefiltrecap._CamposCombo = filtroComboBox._CamposCombo;
                loframefiltrecap._Tabla = filtroComboBox._Tabla;
                loframefiltrecap._DataBase = filtroComboBox._DataBase;
                loframefiltrecap._FormParent = this;
                loframefiltrecap._Titulo = "&" + tnTitols + ".- " + filtroComboBox._Titulo;
                loframefiltrecap._Tactil = this._TipoFormulario == _TiposFormulario.Tactil;
                loframefiltrecap._FiltroAutomatico = _bFiltroAutomatico;
                loframefiltrecap._Tipo = "ComboBox";
                loframefiltrecap._ControlIndex = 0;
                loframefiltrecap._ColorFondo = loewpancol._ColorFondoDisabled;
                loframefiltrecap._ColorFondoSel = loewpancol._ColorFondo;
                loframefiltrecap._ColorFondoTitol = loewpancol._ColorFondoTitulo;
                loframefiltrecap._ColorFuenteTitol = loewpancol._ColorTextoTitulo;
                splitContainer2.Panel1.Controls.Add(loframefiltrecap);

                nTop += loframefiltrecap.Height + 6;
                tnTitols++;
            }

            // With ExtensionFilters set, only the filter panels are built. No data is loaded and
            // _bCarregant is left as it was.
            if (!ExtensionFilters)
            {
                if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                {
                    _dtGrid = ExecutaConsulta();
                }
                else if (_dtDatatablePersonalizado == null)
                {
                    // With an automatic condition the query result is emptied, so the grid starts
                    // with columns but no rows.
                    _dtGrid = ExecutaConsulta();

                    if (!string.IsNullOrEmpty(_CondicionAutomatica))
                    {
                        _dtGrid.Rows.Clear();
                    }
                }
                else
                {
                    _dtGrid = _dtDatatablePersonalizado;
                }

                // When _DatatablePersonalizado is set, the grid's sort column name and direction
                // are saved before MontarGrid rebinds the data. Afterwards the sort is applied
                // again by column name.
                if (_DatatablePersonalizado != null)
                {
                    string colOrdenar = String.Empty;
                    DataGridViewColumn column = ewdataGridViewDades.SortedColumn;
                    if (column != null)
                    {
                        colOrdenar = column.Name;
                    }

                    SortOrder orden = ewdataGridViewDades.SortOrder;
                    ListSortDirection direccion = ListSortDirection.Ascending;

                    MontarGrid();

                    if (!String.IsNullOrWhiteSpace(colOrdenar) && orden != SortOrder.None)
                    {

                        if (orden == SortOrder.Descending)
                        {
                            direccion = ListSortDirection.Descending;
                        }
                        column = ewdataGridViewDades.Columns[colOrdenar];
                        ewdataGridViewDades.Sort(column, direccion);
                    }
                }
                else
                {
                    MontarGrid();
                }
                MostrarInfoRegistros();
                if (this._TipoFormulario == _TiposFormulario.Normal)
                {
                    // In multi-select mode grid column 0 is the "selected" check column, so the
                    // filter number already equals the grid column index. In single mode it is
                    // shifted down by 1. Example: the default field as first visible column gives
                    // tnTitols 1, which is cell 1 with multi-select and cell 0 without.
                    FiltreActiu = _Seleccion_Multiple ? FiltreActiu : FiltreActiu - 1;
                    ewdataGridViewDades.Focus();
                    // Only when there are rows. A non-negative FiltreActiu puts the current cell
                    // on that column of the first row.
                    if (ewdataGridViewDades.Rows.Count > 0)
                    {
                        if (FiltreActiu >= 0)
                        {
                            ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[FiltreActiu];
                        }
                        else
                        {
                            // When FiltreActiu is negative, the side filter for the current column
                            // is found by adding the Panel1 offset to the column index. Its header
                            // twin, which has the same Name, is shown. This lookup assumes side
                            // filters sit in column order right after the non-filter controls.
                            splitContainer2.Panel1.Controls[ewdataGridViewDades.CurrentCell.ColumnIndex + nInitControlsPanel1].Focus();
                            ewpanelCabecera.Controls[splitContainer2.Panel1.Controls[ewdataGridViewDades.CurrentCell.ColumnIndex + nInitControlsPanel1].Name].Visible = true;
                        }

                    }
                }
                // Loading is flagged as finished only after the grid has been built and focused.
                _bCarregant = false;
            }
        }

        /// <summary>
        /// Turns the reset button into a 59×59 square. Its right edge stays where it was, and its
        /// bottom edge ends 12 pixels lower than before. Example: location (500,10), size 100×80
        /// gives X = 500+100-59 = 541 and Y = 10+80-59+12 = 43.
        /// </summary>
        private void BoundsButtonResetCabecera()
        {
            int l = 59;
            Point p = ewbuttonResetCabecera.Location;
            p.X += ewbuttonResetCabecera.Size.Width - l;
            p.Y += ewbuttonResetCabecera.Size.Height - l + 12;
            ewbuttonResetCabecera.Location = p;
            ewbuttonResetCabecera.Size = new Size(l, l);
        }

        /// <summary>
        /// Aparición en el grid de una columna booleana adicional para determinar si un registro está seleccionado en el listado
        /// </summary>
        /// <param name="tdtDatatablePersonalizado">TableView del grid</param>
        private void AfegirColumna(ref DataTable tdtDatatablePersonalizado)
        {
            // Added only when missing. New rows default to false. SetOrdinal(0) makes it the first
            // column, which the select-all handler's column 0 and Marcar_Seleccion_Multiple's
            // SetValues rely on.
            if (!tdtDatatablePersonalizado.Columns.Contains("selected"))
            {
                var loCamp = new DataColumn("selected", typeof(Boolean));
                loCamp.DefaultValue = false;
                tdtDatatablePersonalizado.Columns.Add(loCamp);
                tdtDatatablePersonalizado.Columns[tdtDatatablePersonalizado.Columns.Count - 1].SetOrdinal(0);
            }
        }

        /// <summary>
        /// Hook for derived forms. The base version reports false. A derived form that reports true
        /// takes over marking and unmarking, and the select-all handler then does nothing.
        /// </summary>
        protected virtual void _ForzarMarcadoDesmarcadoEspecial(out bool tbEspecial)
        {
            tbEspecial = false;
        }

        /// <summary>
        /// Ticks or unticks every row to match ewcheckboxMarcar. In touch mode column 0 of each
        /// DataTable row is set directly, with no checks. In grid mode the key's data type decides
        /// whether each row is first checked by SePuedeSeleccionar or SePuedeDesmarcar.
        /// </summary>
        private void ewcheckboxMarcar_CheckedChanged(object sender, EventArgs e)
        {
            var hayMarcadosPorCondicion = false;
            var hayDesmarcadosPorCondicion = false;

            _ForzarMarcadoDesmarcadoEspecial(out bool especial);
            if (especial)
            {
                //El marcado/desmarcado lo gestiona internamente el blog y/o alguno de sus heredados
                return;
            }

            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                foreach (DataRow ldreRow in ((DataTable)dataRepeater1.DataSource).Rows)
                {
                    ldreRow[0] = ewcheckboxMarcar.Checked;
                }
            }
            else
            {
                for (int lnFila = 0; lnFila < ewdataGridViewDades.Rows.Count; lnFila++)
                {
                    // Only string-typed keys are checked with SePuedeSeleccionar or
                    // SePuedeDesmarcar. Other key types are set without checks.
                    if (this._dtGrid.Columns[_Clave].DataType.Name.ToLower() == "string")
                    {
                        if (ewcheckboxMarcar.Checked)
                        {
                            if (SePuedeSeleccionar(Convert.ToString(ewdataGridViewDades[_Clave, lnFila].Value)))
                            {
                                ewdataGridViewDades[0, lnFila].Value = ewcheckboxMarcar.Checked;
                            }
                            else
                            {
                                // A refused row keeps its value, and the refusal is only recorded.
                                // The message below is then shown once after the loop instead of
                                // once per row.
                                hayMarcadosPorCondicion = true;
                            }
                        }
                        else
                        {
                            if (SePuedeDesmarcar(Convert.ToString(ewdataGridViewDades[_Clave, lnFila].Value)))
                            {
                                ewdataGridViewDades[0, lnFila].Value = ewcheckboxMarcar.Checked;
                            }
                            else
                            {
                                hayDesmarcadosPorCondicion = true;
                            }
                        }
                    }
                    else
                    {
                        ewdataGridViewDades[0, lnFila].Value = ewcheckboxMarcar.Checked;
                    }
                }
                // The warning appears only if at least one row was refused and a message text is
                // configured.
                if (hayMarcadosPorCondicion && !string.IsNullOrWhiteSpace(_CondicionSeleccionarMensaje))
                {
                    _MessageBox(_CondicionSeleccionarMensaje,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                if (hayDesmarcadosPorCondicion && !string.IsNullOrWhiteSpace(_CondicionDesmarcarMensaje))
                {
                    _MessageBox(_CondicionDesmarcarMensaje,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        private void ActivaFiltre(object sender, EventArgs e)
        {
            // Sends Alt+1 as a keystroke to the active window. This triggers whatever control has
            // access key 1 in its text, as built from the "&" titles above.
            SendKeys.Send("%1");
        }

        /// <summary>
        /// Same caption rule as MontarGrid's grid branch. The list entry at tnTitols is used unless
        /// the list is too short or a custom query is active. Otherwise the title-cased column name
        /// is used, with "selected" shown as "Sel.". Example: three titles and tnTitols 5 gives the
        /// name fallback.
        /// </summary>
        private string TituloColumnaTactil(DataColumn toCamp, string[] tcTitols, int tnTitols)
        {
            string lcNom = String.Empty;
            if (tcTitols.Length <= tnTitols || !string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
            {
                string lcTituloCampo = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(toCamp.ColumnName.ToLower());
                if (string.Compare("selected", lcTituloCampo, true) == 0)
                {
                    lcNom = "Sel.";
                }
                else
                {
                    lcNom = lcTituloCampo;
                }
            }
            else
            {
                lcNom = tcTitols[tnTitols].Trim();
            }

            return lcNom;
        }

        private void GenerateColumns()
        {
            // Rebuilds the columns from the bound DataTable, so DataSource must already be a
            // DataTable. String columns get ewDataGridViewTextBoxColumn and all others a plain
            // text column. Headers show the raw column name.
            ewdataGridViewDades.Columns.Clear();
            foreach (DataColumn dataColumn in ((DataTable)ewdataGridViewDades.DataSource).Columns)
            {
                DataGridViewColumn newColumn = null;
                if (dataColumn.DataType.Name == "String")
                {
                    newColumn = new ewDataGridViewTextBoxColumn();
                }
                else
                {
                    newColumn = new DataGridViewTextBoxColumn();
                }
                if (newColumn != null)
                {
                    newColumn.DataPropertyName = dataColumn.ColumnName;
                    newColumn.Name = dataColumn.ColumnName;
                    newColumn.HeaderText = dataColumn.ColumnName;
                    ewdataGridViewDades.Columns.Add(newColumn);
                }
            }
        }

        /// <summary>
        /// Es monta la graella dels resultats de la cerca
        /// </summary>
        private void MontarGrid()
        {
            // Titles are matched by position to every grid column, including hidden ones and the
            // check column, so here the index starts at 0.
            string[] tcTitols = this._cTitulos_Campos.Split(new[] { ',' });
            int tnTitols = 0; //el primer titol es el de la columna que es la casella per marcar el registre
            int nTop = 4;
            int nAltura = 0;
            int nAmplada = 0;
            int nml = 0;
            PictureBox loPicture = null;
            // With no data nothing is built, and Marcar_Seleccion_Multiple is not called either.
            if (_dtGrid == null)
            {
                return;
            }
            if (this._TipoFormulario == _TiposFormulario.Normal)
            {
                ewdataGridViewDades.SuspendLayout();
                ewdataGridViewDades.DataSource = _dtGrid;
                ewdataGridViewDades.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ewdataGridViewDades.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                // The header row is fixed at 26 pixels and cannot be resized by the user.
                ewdataGridViewDades.ColumnHeadersHeight = 26;

                // Here _cCampos_No_Visibles must not be null. Empty entries are dropped so that
                // "A,,B" counts only two hidden fields.
                var tcCampos_No_Visibles = this._cCampos_No_Visibles.ToUpper().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // For each entry in _ColumnsImageField that exists in the grid, the data column is
                // hidden and an image column is inserted in its place. The new column is named key
                // + "img", uses the entry's value as header and keeps the data column's name in
                // Tag. Its DataPropertyName stays empty, so the next loop skips it.
                foreach (KeyValuePair<string, string> item in _ColumnsImageField)
                {
                    if (ewdataGridViewDades.Columns.Contains(item.Key))
                    {
                        var realColumn = ewdataGridViewDades.Columns[item.Key];
                        realColumn.Visible = false;
                        ewDataGridViewImageColumn newColumn = new ewDataGridViewImageColumn();
                        newColumn.Name = item.Key + "img";
                        newColumn.DisplayIndex = realColumn.DisplayIndex;
                        newColumn.HeaderText = item.Value;
                        newColumn.Image = null;
                        newColumn.ValuesAreIcons = false;
                        newColumn._NoParar = true;
                        newColumn.Tag = realColumn.Name;
                        ewdataGridViewDades.Columns.Insert(newColumn.DisplayIndex, newColumn);
                    }
                }
                foreach (DataGridViewColumn loCol in ewdataGridViewDades.Columns)
                {
                    if (string.IsNullOrWhiteSpace(loCol.DataPropertyName))
                    {
                        continue;
                    }
                    bool visible = true;
                    DataColumn toColumn = _dtGrid.Columns[loCol.DataPropertyName];
                    // Stored only on the first build. Later rebuilds keep the first Tag value
                    // recorded for that column.
                    if (!toColumn.ExtendedProperties.Contains("showimagecolumn"))
                    {
                        toColumn.ExtendedProperties.Add("showimagecolumn", loCol.Tag);
                    }
                    // Columns whose names start with "___" are never shown.
                    if (toColumn.ColumnName.Length > 3 && toColumn.ColumnName.Substring(0, 3) == "___")
                    {
                        visible = false;
                    }
                    if (this._TipoFormulario == _TiposFormulario.Tactil && !string.IsNullOrWhiteSpace(_cCampo_Imagen)
                  && _cCampo_Imagen.ToLower() == toColumn.ColumnName.ToLower())
                    {
                        visible = false;
                    }
                    else if (tcCampos_No_Visibles.Contains(toColumn.ColumnName.ToUpper()))
                    {
                        visible = false;
                    }
                    else
                    {
                        // Also hides columns named as aliases in the hidden list. Example:
                        // "UPPER(NOM) AS NOMBRE, X" hides column NOMBRE, because " AS NOMBRE," or
                        // " AS NOMBRE " is found in the upper-cased list.
                        if (_cCampos_No_Visibles.ToUpper().IndexOf(" AS " + toColumn.ColumnName.ToUpper() + ",") >= 0)
                        {
                            visible = false;
                        }
                        else if (_cCampos_No_Visibles.ToUpper().IndexOf(" AS " + toColumn.ColumnName.ToUpper() + " ") >= 0)
                        {
                            visible = false;
                        }
                    }
                    if (!visible)
                    {
                        loCol.Visible = false;
                    }
                    else
                    {
                        string lcTitol = "";
                        // The title list is used while it has an entry at this column's position.
                        // Otherwise the column name is title-cased.
                        if (tcTitols.Length <= tnTitols || !string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
                        {
                            string lcTituloCampo = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(loCol.Name.ToLower());
                            if (string.Compare("selected", lcTituloCampo, true) == 0)
                            {
                                lcTitol = "Sel.";
                            }
                            else
                            {
                                lcTitol = lcTituloCampo;
                            }
                        }
                        else
                        {
                            lcTitol = tcTitols[tnTitols].Trim();
                        }
                        toColumn.Caption = lcTitol;
                        loCol.HeaderText = toColumn.Caption;
                        // Alignment and format follow the DataType name. Integer types are right
                        // aligned. Decimal is right aligned with "#,#0.00", so 1234.5 shows with a
                        // group separator and two decimals in the current culture. Booleans are
                        // centred. Everything else, including Double and DateTime, is left
                        // aligned.
                        switch (toColumn.DataType.Name.ToLower())
                        {
                            case "int":
                            case "int16":
                            case "int32":
                            case "int64":
                                loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                loCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                break;
                            case "decimal":
                                loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                loCol.DefaultCellStyle.Format = "#,#0.00";
                                loCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                break;
                            case "boolean":
                            case "bool":
                                loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                loCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                break;
                            default:
                                loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                loCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                break;
                        }

                        // Only the first ten columns by index get a size mode here. A column is
                        // set to Fill when the grid's column count is no more than its title
                        // position plus 1 plus the number of hidden-list entries, and to AllCells
                        // otherwise. _ResizeColumns, called right after, resets every visible
                        // column to AllCells anyway.
                        if (loCol.Index < 10)
                        {
                            if (ewdataGridViewDades.Columns.Count <= tnTitols + 1 + tcCampos_No_Visibles.Count(a => a.Any()))
                            {
                                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                loCol.MinimumWidth = 40;
                            }
                            else
                            {
                                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                loCol.MinimumWidth = 40;
                            }
                        }
                    }

                    // Only the "selected" check column can be edited. Every data column is
                    // read-only.
                    loCol.ReadOnly = loCol.Name != "selected";

                    tnTitols++;
                }
                _ResizeColumns();
                ewdataGridViewDades.Visible = true;
                ewdataGridViewDades.ResumeLayout();
            }
            else
            {
                // Touch mode builds one DataRepeater item template. The image field becomes a
                // square picture box. Every other shown field becomes a title label at Left 80 and
                // a value control at Left 180. Both positions are temporary markers that are
                // replaced after the loop.
                foreach (DataColumn toColumn in _dtGrid.Columns)
                {
                    bool visible = true;
                    if (toColumn.ColumnName.Length > 3 && toColumn.ColumnName.Substring(0, 3) == "___")
                    {
                        visible = false;
                    }
                    if (visible)
                    {
                        if (!string.IsNullOrWhiteSpace(_cCampo_Imagen) && _cCampo_Imagen.ToLower() == toColumn.ColumnName.ToLower())
                        {
                            loPicture = new ewpicturebox();
                            loPicture.Top = 0;
                            loPicture.Left = 0;
                            loPicture.Width = dataRepeater1.ItemTemplate.Height;
                            loPicture.Height = dataRepeater1.ItemTemplate.Height;

                            loPicture.SizeMode = PictureBoxSizeMode.StretchImage;
                            // The picture box binds the field to its Tag property, not to Image.
                            loPicture.DataBindings.Add("Tag", _dtGrid, toColumn.ColumnName);
                            loPicture.Name = "loPictureBox_imagen";
                            dataRepeater1.ItemTemplate.Controls.Add(loPicture);
                            nml = dataRepeater1.ItemTemplate.Height;
                        }
                        else
                        {

                            string lcTitol = TituloColumnaTactil(toColumn, tcTitols, tnTitols);
                            ewlabel lolabel = new ewlabel();
                            lolabel.Text = lcTitol + ":";
                            lolabel.AutoSize = true;
                            lolabel.Top = nTop;
                            lolabel.Left = 80;

                            lolabel._PropiedadesDeEstilos._AplicarEstilos = false;
                            lolabel.ForeColor = ewdataGridViewDades._ColorFuenteCelda;

                            lolabel.Name = "loLabelTitol_" + toColumn.ColumnName.Trim().ToLower();
                            dataRepeater1.ItemTemplate.Controls.Add(lolabel);
                            // nAmplada tracks the widest title, which sets the value column's
                            // position. nAltura keeps the tallest control seen so far and is never
                            // reset, so each row's step is at least the largest height met before
                            // it.
                            if (nAmplada < lolabel.Width)
                            {
                                nAmplada = lolabel.Width;
                            }
                            if (nAltura < lolabel.Height)
                            {
                                nAltura = lolabel.Height;
                            }
                            if (toColumn.DataType == typeof(Boolean))
                            {
                                ewcheckbox loCheck = new ewcheckbox();
                                loCheck.Text = "";
                                loCheck.Top = nTop;
                                loCheck.Left = 180;
                                loCheck.Enabled = false;
                                loCheck.AutoSize = true;
                                loCheck.DataBindings.Add("Checked", _dtGrid, toColumn.ColumnName);
                                loCheck.Name = "loCheckBoxCamp_" + toColumn.ColumnName.Trim().ToLower();
                                loCheck.Enabled = true;

                                loCheck._PropiedadesDeEstilos._AplicarEstilos = false;
                                loCheck.ForeColor = ewdataGridViewDades._ColorFuenteCelda;

                                dataRepeater1.ItemTemplate.Controls.Add(loCheck);
                                if (nAltura < loCheck.Height)
                                {
                                    nAltura = loCheck.Height;
                                }
                            }
                            else
                            {
                                ewlabel loLabelCamp = new ewlabel();
                                loLabelCamp.AutoSize = true;
                                loLabelCamp.AutoEllipsis = true;

                                loLabelCamp._PropiedadesDeEstilos._AplicarEstilos = false;
                                loLabelCamp.ForeColor = ewdataGridViewDades._ColorFuenteCelda;

                                loLabelCamp.Top = nTop;
                                loLabelCamp.Left = 180;
                                loLabelCamp.DataBindings.Add("Text", _dtGrid, toColumn.ColumnName);
                                loLabelCamp.Name = "loLabelCamp_" + toColumn.ColumnName.Trim().ToLower();
                                dataRepeater1.ItemTemplate.Controls.Add(loLabelCamp);
                                // The value of the default search field is shown in bold.
                                if (this._cCampo_Predet.ToLower() == toColumn.ColumnName.ToLower())
                                {
                                    Font loFontBold = new Font(loLabelCamp.Font, FontStyle.Bold);
                                    loLabelCamp.Font = loFontBold;
                                }
                                if (nAltura < loLabelCamp.Height)
                                {
                                    nAltura = loLabelCamp.Height;
                                }
                            }
                            // The next field starts below this one, using the tallest height so
                            // far plus 4 pixels.
                            nTop = lolabel.Top + nAltura + 4;
                        }
                        tnTitols++;
                    }
                }
                dataRepeater1.ItemTemplate.BackColor = ewdataGridViewDades._ColorFondoCelda;
                // The template's height becomes the total height of all rows. The picture is then
                // resized to that final height as a square, and its width becomes the left margin
                // for the text.
                dataRepeater1.ItemTemplate.Height = nTop;
                if (loPicture != null)
                {
                    loPicture.Top = 0;
                    loPicture.Left = 0;
                    loPicture.Width = dataRepeater1.ItemTemplate.Height;
                    loPicture.Height = dataRepeater1.ItemTemplate.Height;
                    nml = loPicture.Width;
                }
                // Replaces the marker positions. Titles move to the picture width + 8, and values
                // to the picture width + widest title + 14. Example: a 60 pixel picture and a 50
                // pixel widest title put titles at 68 and values at 124. With no picture they go
                // to 8 and 64.
                foreach (Control oControl in dataRepeater1.ItemTemplate.Controls)
                {
                    if (oControl.Left == 80)
                    {
                        oControl.Left = nml + 8;
                    }
                    else if (oControl.Left == 180)
                    {
                        oControl.Left = nml + nAmplada + 14;
                    }
                }
                // The data is bound only after the template is complete, so each item is built
                // from the final layout.
                dataRepeater1.DataSource = _dtGrid;
                dataRepeater1.Visible = true;
            }
            // Runs after either layout, so previously chosen keys are ticked again once the new
            // data is bound.
            Marcar_Seleccion_Multiple();
        }


        private void Marcar_Seleccion_Multiple()
        {
            // Acts only in multi-select mode with remembered keys. Each row's key comes from
            // _ObtenerClave and is looked up in _Codigo_List. The counter stops the scan once as
            // many matches as remembered keys have been found.
            if (_Seleccion_Multiple && _Codigo_List != null && _Codigo_List.Count > 0)
            {
                int nRegis = _Codigo_List.Count;
                if (_TipoFormulario == _TiposFormulario.Tactil)
                {
                    foreach (DataRow ldreRow in ((DataTable)dataRepeater1.DataSource).Rows)
                    {
                        if (_Codigo_List.ContainsKey(this._ObtenerClave(ldreRow)))
                        {
                            // In touch mode the underlying DataRow's "selected" column is set
                            // directly.
                            ldreRow["selected"] = true;
                            --nRegis;
                        }
                        if (nRegis == 0)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow lodgrrow in ewdataGridViewDades.Rows)
                    {
                        DataRow loRow = (lodgrrow.DataBoundItem as DataRowView).Row;
                        if (_Codigo_List.ContainsKey(this._ObtenerClave(loRow)))
                        {
                            --nRegis;
                            // SetValues fills cells in order from the first cell, so only column 0
                            // is set. Column 0 is the "selected" column placed first by
                            // AfegirColumna. Each row must be bound to a DataRowView.
                            lodgrrow.SetValues(true);
                        }
                        if (nRegis == 0)
                        {
                            break;
                        }
                    }

                }
            }
        }

        private void _ResizeColumns()
        {
            // noresizecolumns stays true for the whole adjustment and is cleared at the end.
            noresizecolumns = true;
            foreach (DataGridViewColumn tolou in ewdataGridViewDades.Columns)
            {
                if (tolou.Visible)
                {
                    tolou.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            var toLaltraUltimaColumna = ewdataGridViewDades.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (toLaltraUltimaColumna != null)
            {
                // The last visible column's minimum width is the width of its header text,
                // measured with its cell font, but never below 60. Example: "Total" measuring 35
                // gives 60.
                var fontsize = TextRenderer.MeasureText(toLaltraUltimaColumna.HeaderText, toLaltraUltimaColumna.DefaultCellStyle.Font).Width;
                if (fontsize < 60)
                {
                    fontsize = 60;
                }
                // When the visible columns are narrower than the grid, the last column is set to
                // Fill the gap, with a 60 pixel minimum. Its size mode drops back to None if it
                // still ends up narrower than the measured header. When the columns are wider than
                // the grid, it is set to None and keeps its current width.
                if (ewdataGridViewDades.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) < ewdataGridViewDades.Width)
                {
                    if (toLaltraUltimaColumna.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                    {
                        toLaltraUltimaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        toLaltraUltimaColumna.MinimumWidth = 60;
                    }
                    if (toLaltraUltimaColumna.Width < fontsize)
                    {
                        toLaltraUltimaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                }
                else
                {
                    toLaltraUltimaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
                // Final guard. A last column narrower than its header width is fixed at that
                // width. Example: 45 pixels against a 60 minimum becomes 60.
                if (toLaltraUltimaColumna.Width < fontsize)
                {
                    toLaltraUltimaColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    toLaltraUltimaColumna.Width = fontsize;
                }
            }
            noresizecolumns = false;
        }
    }
}
