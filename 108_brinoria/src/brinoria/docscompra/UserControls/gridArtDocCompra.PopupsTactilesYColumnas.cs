/*
 * Drives the touch-screen entry popups, the column layout and the per-row column locking of a
 * purchase-document line grid. A cell click opens a numeric or text popup, depending on the cell's
 * value type, then writes the result back and advances as if Enter had been pressed. The resize
 * handler adds up the visible column widths and grows or shrinks only the "Definicion" column to
 * fit. ConfiguraColumnes reads the current row's line and article to lock or unlock columns, then
 * calls ConfigurarColumnasReadOnly last so any column-level _ReadOnly flag overrides the earlier
 * settings.
 */
#region Imports 
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using brinoria.interficies;
#endregion
namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocCompra__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                // Cells that are already being edited or are read-only get no popup, and the
                // method returns before the form is refocused.
                if (tdgvCurrentCel.IsInEditMode)
                {
                    return;
                }
                if (tdgvCurrentCel.ReadOnly == true)
                {
                    return;
                }
                // The hosting form must be a FormBase for this cast to succeed; it gets the focus
                // back once any popup has closed.
                var Form = (brinoria.formul.FormBase)this.FindForm();

                #region Popup Numerico Tactil
                if (tdgvCurrentCel.ValueType == typeof(decimal))
                {
                    // The numeric popup opens only when touch mode is on and _obtNumerosTactiles
                    // is null.
                    if (_obtNumerosTactiles == null && _Tactil)
                    {
                        var tFrm = new brinoria.formul.Forms.Tactil_NumericIntro();
                        tFrm._Numero = Convert.ToDecimal(tdgvCurrentCel.Value);
                        // Decimal cells are expected to sit in a DataGridViewNumericUpDownColumn,
                        // whose DecimalPlaces sets the popup's precision.
                        var TipoNum = ((DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn);
                        tFrm._Decimals = TipoNum.DecimalPlaces;
                        tFrm._ShowDialog();

                        if (tFrm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            tdgvCurrentCel.Value = tFrm._Numero;
                            // Enter is sent only if the cell still holds exactly the entered
                            // number; if handling of the assignment changed it, the cursor stays
                            // put.
                            if (Convert.ToDecimal(tdgvCurrentCel.Value) == tFrm._Numero)
                            {
                                // SendKeys queues Enter to the active window, so the grid then
                                // moves on as it would for a real keypress.
                                SendKeys.Send("{ENTER}");
                            }
                        }
                    }
                }
                #endregion
                #region Popup Texto Tactil
                else if (tdgvCurrentCel.ValueType == typeof(string) && _Tactil)
                {
                    var tFrm = new brinoria.formul.Forms.Tactil_LetrasIntro();
                    tFrm._Texto = Convert.ToString(tdgvCurrentCel.Value);
                    tFrm._ShowDialog();

                    if (tFrm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        tdgvCurrentCel.Value = tFrm._Texto;

                        if (Convert.ToString(tdgvCurrentCel.Value) == tFrm._Texto)
                        {
                            // Passes whether the cell is past the first column.
                            this.ProcessEnterKey(tdgvCurrentCel.ColumnIndex > 0);
                        }
                    }
                }
                #endregion
                Form.Focus();
            }
        }

        private void gridArtDocCompra__Resize(object sender, EventArgs e)
        {
            if (_AutoResizeColumns)
            {
                decimal TotalWidth = 0;
                // Hidden columns are skipped, so their slots stay 0 and they add nothing to
                // TotalWidth.
                int[] GridColumnWidth = new int[_Grid.ColumnCount];
                for (int i = 0; i < _Grid.ColumnCount; i++)
                {
                    if (_Grid.Columns[i].Visible)
                    {
                        GridColumnWidth[i] = _Grid.Columns[i].Width;
                        TotalWidth += _Grid.Columns[i].Width;
                    }
                }

                int ScrollBarSize = 30;
                int GridSize = _Grid.Width;

                // From here on the variable holds the usable width, which is the grid width minus
                // 30 px; for example, an 800 px grid gives 770.
                ScrollBarSize = GridSize - ScrollBarSize;

                if (TotalWidth < ScrollBarSize)
                {
                    // Auto-sizing is switched off so the manual width set next is kept.
                    _Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    if (_Grid.Columns["Definicion"].Visible)
                    {
                        // Definicion absorbs all the spare width; for example, visible columns
                        // totalling 700 against 770 make it 70 px wider.
                        _Grid.Columns["Definicion"].Width = _Grid.Columns["Definicion"].Width + (ScrollBarSize - Convert.ToInt16(TotalWidth));
                    }
                }
                else
                {
                    if (_Grid.Columns["Definicion"].Visible)
                    {
                        if (_Grid.Columns["Definicion"].Width > 100)
                        {
                            // Definicion shrinks by the overflow but never below 100; for example,
                            // a total of 850 against 770 with Definicion at 150 gives 70, which is
                            // clamped to 100.
                            _Grid.Columns["Definicion"].Width = Math.Max(100, _Grid.Columns["Definicion"].Width - (Convert.ToInt16(TotalWidth) - ScrollBarSize));
                        }
                        else
                        {
                            if (_Grid.Columns["Definicion"].Width < 100)
                            {
                                _Grid.Columns["Definicion"].Width = 100;
                            }
                        }
                    }
                }
            }
        }

        #region Metodos
        #region Inici

        /// <summary>
        /// Runs only when there is a current row, and it assumes the grid's row index matches the
        /// index in the document's _Lineas list.
        /// </summary>
        private void ConfiguraColumnes()
        {
            if (_Grid.CurrentRow != null)
            {
                DocsCompra.ewDocCompraLin l = (DocsCompra.ewDocCompraLin)((dynamic)_oDocumento)._Lineas[_Grid.CurrentRow.Index];
                #region faig so de la columana en blanc o lliure.
                // Comment-line locking is applied first, so the rules below can override it.
                _BloquejarColumnesLiniaComentari(l);
                if (_lColor)
                {
                    // Talla and Color are editable only when the article's lcolor field is true;
                    // when they are locked, they are also marked selected.
                    Boolean lConfigColumnaAtlla = Convert.ToBoolean(l._oArticulo._Campo("lcolor"));
                    _Grid.Columns[NomColsArtDocCompra.Talla.ToString()].ReadOnly = !lConfigColumnaAtlla;
                    _Grid.Columns[NomColsArtDocCompra.Color.ToString()].ReadOnly = !lConfigColumnaAtlla;
                    _Grid.Columns[NomColsArtDocCompra.Talla.ToString()].Selected = !lConfigColumnaAtlla;
                    _Grid.Columns[NomColsArtDocCompra.Color.ToString()].Selected = !lConfigColumnaAtlla;
                }

                if (_lCajas && !_lTorbetro)
                {
                    // Cajas is editable only when the article's unicaja field is above zero.
                    Boolean lConfigColumnaCaja = Convert.ToDecimal(l._oArticulo._Campo("unicaja")) > 0;
                    _Grid.Columns[NomColsArtDocCompra.Cajas.ToString()].ReadOnly = !lConfigColumnaCaja;

                    // Skipped for a line with neither article nor IVA type; otherwise Unidades is
                    // locked when boxes apply and are non-zero, unless _lmodunicaja is set.
                    if (!(string.IsNullOrWhiteSpace(l._Articulo) && string.IsNullOrWhiteSpace(l._TipoIva)))
                    {
                        lConfigColumnaCaja = lConfigColumnaCaja && (l._Cajas != 0);
                        _Grid.Columns[NomColsArtDocCompra.Unidades.ToString()].ReadOnly = lConfigColumnaCaja && !_lmodunicaja;
                    }
                }

                if (_lPeso)
                {
                    // Weight is locked when the article's peso field is blank or the line has zero
                    // units.
                    Boolean lConfigColumnaPeso = string.IsNullOrWhiteSpace(Convert.ToString(l._oArticulo._Campo("peso")));

                    lConfigColumnaPeso = lConfigColumnaPeso || l._Unidades == 0;

                    _Grid.Columns[NomColsArtDocCompra.Peso.ToString()].ReadOnly = lConfigColumnaPeso;
                }

                // Users without permission to change prices get the price and discount columns
                // locked; nothing in this method unlocks them again.
                if (!((dynamic)_Documento)._oUsuario._Modificar_Precios_Dtos)
                {
                    _Col_ReadOnly(NomColsArtDocCompra.Precio, true);
                    _Col_ReadOnly(NomColsArtDocCompra.PrecioDivisa, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto1, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto2, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto3, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto4, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto5, true);
                    _Col_ReadOnly(NomColsArtDocCompra.Dto6, true);
                }
                #endregion
                if (_lNoEsAlbaran)
                {
                    // Served quantities are locked outside delivery notes; Cajaserv may not exist,
                    // so its presence is checked first.
                    _Grid.Columns[NomColsArtDocCompra.Servidas.ToString()].ReadOnly = true;
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.Cajaserv.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.Cajaserv.ToString()].ReadOnly = true;
                    }
                }

                if (_Grid.Columns.Contains("Nombre_Cliente"))
                {
                    // These informational columns are always read-only when present.
                    _Grid.Columns[NomColsArtDocCompra.Nombre_Cliente.ToString()].ReadOnly = true;
                }

                if (_Grid.Columns.Contains("AlbaranVenta"))
                {
                    _Grid.Columns[NomColsArtDocCompra.AlbaranVenta.ToString()].ReadOnly = true;
                }

                // Must stay last so that column-level flags win over everything set above.
                ConfigurarColumnasReadOnly();
            }
        }

        /// <summary>
        /// Fuerza la configuración READ-ONLY de columnas específicas que heredan 
        /// ReadOnly incorrectamente desde la clase base.
        /// </summary>
        private void ConfigurarColumnasReadOnly()
        {   
            // Iterar por todas las columnas del grid y forzar su configuración ReadOnly
            foreach (dynamic col in _Grid.Columns)
            {
                // Dynamic access throws RuntimeBinderException for columns without _ReadOnly; each
                // column is caught separately, so the loop continues.
                try
                {
                    // Verificar si la columna tiene propiedad _ReadOnly
                    bool estaConfiguradaReadOnly = col._ReadOnly;
             
                    // Si está configurada como ReadOnly, aplicar la configuración
                    if (estaConfiguradaReadOnly)
                    {
                        // Only a true flag is applied; a false flag never unlocks a column that
                        // was locked earlier.
                        col.ReadOnly = estaConfiguradaReadOnly;
                    }
                }
                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                {
                    // Si la columna no tiene la propiedad _ReadOnly, la dejamos como está
                }
                catch (InvalidOperationException)
                {
                    // Si la columna no admite el cambio, la dejamos como está
                }
            }

        }
        #endregion
        #endregion
    }
}
