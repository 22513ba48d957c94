/*
 * Links a typed or browsed serial code to a line of the current sales document shown in the
 * article grid, or unlinks it. Pressing Enter or changing the code runs _Lectura, which checks the
 * series module flag, the document's read-only state and whether the serial is available.
 * _GetLineaArticulo then finds a matching grid line, and _AsociarLineaUnidadesPositivas fills or
 * clears a serial slot in that line's LinVenDet list, saves it and refreshes the grid. Errors
 * gathered along the way appear in one message box at the end. The move button drags the control
 * and the close button removes it from its parent. _Documento and _GridArt must be set before a
 * read, because _Lectura dereferences both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docventatpv;
using brinoria.functions;

using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;

using brinoria.formul;
using brinoria.txtbox.UserControls;

namespace brinoria.serie.UserControls
{
    public partial class LecturaAutomaticaSeries : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Bound at runtime; the code reads _Numero, _Letra and _Solo_Lectura from it.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Grid wrapper whose _Grid rows carry DataBoundItem objects read for _Articulo, _Unidades
        /// and _UnidadesConSerie; Refresh is called on it after a successful save.
        /// </summary>
        public dynamic _GridArt;
        /// <summary>
        /// Set to this on mouse down and cleared on mouse up, so MouseMove only moves the control
        /// while the move button is held.
        /// </summary>
        private Control _Control;

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// While true, each confirmation message is cleared after three seconds. Once _Refresh sets
        /// it to false, nothing here sets it back.
        /// </summary>
        private bool _hideByTimer = true;

        public LecturaAutomaticaSeries()
        {
            InitializeComponent();
            _Init();
        }

        /// <summary>
        /// Document and grid are assigned before _Init, though _Init itself uses neither.
        /// </summary>
        public LecturaAutomaticaSeries(object loDocumento, object loGrid)
        {
            InitializeComponent();
            _Documento = loDocumento;
            _GridArt = loGrid;
            _Init();
        }

        private void _Init()
        {
            // Skipped in the designer. At runtime the control shows only in profile editing mode
            // or when the wl_series variable converts to true; otherwise it is hidden.
            if (!DesignMode)
            {
                if (EW_GLOBAL._EdicionPerfiles || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
                {
                    Visible = true;
                    // Defaults the action to the first item, "Vincular", which later code compares
                    // as a string to decide between linking and unlinking.
                    ewcbAccion.SelectedItem = ewcbAccion.Items[0];
                    ewbtMove.MouseDown += textbox_MouseDown;
                    ewbtMove.MouseMove += textbox_MouseMove;
                    ewbtMove.MouseUp += textbox_MouseUp;
                    ewbtClose.Image = brinoria.images.Properties.Resources.desktop_delete_16;
                    ewbtClose.Text = "";
                    ewbtMove.Image = brinoria.images.Properties.Resources.move_16x16;
                    ewbtMove.Text = "";

                    // Enter typed inside the inner text box also triggers a read.
                    ewtbSerie._GetTextBox().KeyPress += ewtbSerie_KeyPress;
                }
                else
                {
                    Visible = false;
                }
            }
        }

        private void textbox_MouseDown(object sender, MouseEventArgs e)
        {
            _Control = this;
            _Control.BringToFront();
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// e.X and e.Y are relative to the button, so the control moves by the cursor's offset
        /// inside it. For example, a cursor at (5, 3) shifts the control 5 pixels right and 3 down
        /// on each move event.
        /// </summary>
        private void textbox_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Control == null || _Control != this) return;
            _Control.Left = e.X + _Control.Left;
            _Control.Top = e.Y + _Control.Top;
        }

        private void textbox_MouseUp(object sender, MouseEventArgs e)
        {
            _Control = null;
            Cursor = Cursors.Default;
        }

        private void ewbtClose_Click(object sender, EventArgs e)
        {
            // Takes the control out of its parent's collection; Parent must not be null here.
            Parent.Controls.Remove(this);
        }

        private void ewtbSerie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return)) ewtbSerie__Codigo_Cambiado();
        }

        /// <summary>
        /// DoEvents lets pending messages, such as the grid repaint, run before focus returns to
        /// the text box, so the next serial can be typed or scanned straight away.
        /// </summary>
        private void ewtbSerie__Codigo_Cambiado()
        {
            _Lectura();
            Application.DoEvents();
            ewtbSerie._GetTextBox().Select();
            ewtbSerie._GetTextBox().Focus();
        }

        /// <summary>
        /// Filters the browser list before it opens. Linking lists rows whose baja is 'N' or empty;
        /// unlinking lists rows with baja 'S' and, when the document has a number, only those whose
        /// alb_venta equals number plus letter. For example, _Numero "123" with _Letra "A" gives
        /// alb_venta = '123A', with any single quote doubled.
        /// </summary>
        private void ewtbSerie__Browser_Click_Before(ref bool tlOk)
        {
            string lcCondicion = "";

            if (ewcbAccion.SelectedItem.ToString() == "Vincular")
            {
                lcCondicion = "baja = 'N' OR baja =''";
            }
            else
            {
                lcCondicion = "baja = 'S'";
                if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    lcCondicion = lcCondicion + " and alb_venta = '" + Convert.ToString(_Documento._Numero + _Documento._Letra).Replace("'", "''") + "'";
                }
            }
            ewtbSerie._Browser_Condicion = lcCondicion;
        }

        /// <summary>
        /// Takes the trimmed code, then runs checks nested in order: module active, document
        /// writable, code not empty, grid not empty, serial exists with an article, availability
        /// matches the action. Each failed check sets lcError. An empty code shows no message.
        /// </summary>
        private void _Lectura()
        {
            string lcError = String.Empty;
            string lcSerie = ewtbSerie._GetTextBox().Text.Trim();
            bool llAdd = ewcbAccion.SelectedItem.ToString() == "Vincular";

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                if (!_Documento._Solo_Lectura)
                {
                    // Clears the box before the checks, so a rejected code must be typed again.
                    ewtbSerie._GetTextBox().Text = "";

                    if (!string.IsNullOrWhiteSpace(lcSerie))
                    {
                        if (_GridArt._Grid.Rows.Count > 0)
                        {
                            Serie loSerie = new Serie(lcSerie);

                            if (loSerie._Obtener_Articulo() && !string.IsNullOrWhiteSpace(loSerie._Articulo))
                            {
                                // Linking needs an available serial; unlinking needs one that is
                                // not available.
                                if (llAdd && loSerie._Disponible() == true || !llAdd && loSerie._Disponible() == false)
                                {
                                    dynamic lxLinea = _GetLineaArticulo(llAdd, loSerie, ref lcError);

                                    if (lxLinea != null)
                                    {
                                        // Loads the serial slots of the line _GetLineaArticulo
                                        // chose; the association step needs this list.
                                        LinVenDet<LinVenDetSeries> loLinVenDet = new LinVenDet<LinVenDetSeries>();
                                        loLinVenDet._Lineas = lxLinea;

                                        if (loLinVenDet._Load())
                                        {
                                            //si no hay unidades en la línea no se puede añadir serie
                                            if (lxLinea._Unidades != 0)
                                            {
                                                // Only lines with positive units reach the
                                                // association step; negative units point the user to
                                                // another screen.
                                                if (lxLinea._Unidades > 0)
                                                {
                                                    string loError = "";

                                                    if (!_AsociarLineaUnidadesPositivas(llAdd, loSerie, loLinVenDet, ref loError))
                                                        lcError = loError;
                                                }
                                                else
                                                    lcError = "La devolución de series debe realizarse en \"Barra de montajes / Relación de series\".";
                                            }
                                            else
                                                lcError = "La línea que contiene el código de artículo \"" + loSerie._Articulo.Trim() + "\" asociado a la serie \"" + lcSerie + "\" no tiene unidades.";
                                        }
                                        else
                                        {
                                            lcError = "No se ha podido cargar la información de series de la línea";
                                        }
                                    }
                                    else
                                    {
                                        // A more specific reason already set by _GetLineaArticulo
                                        // is kept instead of this generic message.
                                        if (string.IsNullOrWhiteSpace(lcError))
                                        {
                                            lcError = "No se ha encontrado ninguna línea con el código de artículo \"" + loSerie._Articulo.Trim() + "\""
                                                        + (!llAdd ? " asociado a la serie \"" + lcSerie + "\"." : "");
                                        }
                                    }
                                }
                                else
                                {
                                    // Appends the delivery note of the sale when the serial's
                                    // alb_venta field is not blank.
                                    lcError = "La serie que intenta " + (llAdd ? "vincular no" : "desvincular") + " está disponible para su venta."
                                                + (!string.IsNullOrWhiteSpace(loSerie._Campo("alb_venta").ToString()) ? " Venta realizada en el albarán " + Get_LetraNumero(loSerie) + "." : "");
                                }
                            }
                            else
                            {
                                lcError = "La serie introducida \"" + lcSerie + "\" no existe";
                            }
                        }
                        else
                        {
                            lcError = "El documento no tiene ninguna línea.";
                        }

                    }
                }
                else
                {
                    lcError = "No se puede " + (llAdd ? "vincular" : "desvincular") + " la serie al documento actual ya que es de \"Solo Lectura\".";
                }
            }
            else
            {
                lcError = "Debe activar el módulo de \"Series\" para poder continuar.";
            }

            if (!string.IsNullOrWhiteSpace(lcError))
            {
                // Uses the parent's text as the dialog title, so the control must sit inside a
                // parent.
                FUNCTIONS._MessageBox(lcError, Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Scans grid rows in order and returns the first row whose trimmed article equals the
        /// serial's article. For linking, that row must have more units than serials already
        /// linked. For unlinking, its loaded serial list must contain the code. Rows with zero or
        /// negative units leave an error in lcError and the scan goes on. Returns null when no row
        /// qualifies.
        /// </summary>
        private dynamic _GetLineaArticulo(bool llAdd, Serie loSerie, ref string lcError)
        {
            dynamic lxLinea = null;
            LinVenDet<LinVenDetSeries> loLinVenDet = new LinVenDet<LinVenDetSeries>();
            bool llOkArticulo = false;
            bool llOk = false;
            lcError = "";
            for (int i = 0; i < _GridArt._Grid.Rows.Count; i++)
            {
                lxLinea = _GridArt._Grid.Rows[i].DataBoundItem;

                if (!string.IsNullOrWhiteSpace(lxLinea._Articulo.Trim()) && lxLinea._Articulo.Trim() == loSerie._Articulo.Trim())
                {
                    llOkArticulo = true;

                    if (lxLinea._Unidades == 0)
                    {
                        lcError = "La línea que contiene el código de artículo \"" + loSerie._Articulo.Trim() + "\" asociado a la serie \"" + loSerie._Serie + "\" no tiene unidades.";
                    }
                    else if (lxLinea._Unidades < 0)
                    {
                        lcError = "La devolución de series debe realizarse en \"Barra de montajes / Relación de series\".";
                    }
                    else
                    {
                        // For example, a line with 3 units and 2 serials is chosen, while one with
                        // 3 units and 3 serials is skipped.
                        if (llAdd && lxLinea._Unidades > lxLinea._UnidadesConSerie)//Soluciona el problema de que añada más series que unidades
                        {
                            llOk = true;
                            break;
                        }
                        else if (!llAdd)
                        {
                            if (loSerie._Disponible() == false)
                            {
                                loLinVenDet._Lineas = lxLinea;

                                if (loLinVenDet._Load())
                                {
                                    foreach (LinVenDetSeries loItem in loLinVenDet._lisCodigos)
                                    {
                                        if (!string.IsNullOrWhiteSpace(loItem._Codigo) && loItem._Codigo.Trim() == loSerie._Serie.Trim())
                                        {
                                            llOk = true;

                                            break;
                                        }
                                    }
                                }
                            }

                            if (llOk) break;
                        }
                    }
                }

                // Reset on every pass, so a loop that ends without break leaves null.
                lxLinea = null;
            }

            // Builds an explanation only when the article appeared in some row but none qualified
            // and no units error was recorded.
            if (!llOk && llOkArticulo && string.IsNullOrWhiteSpace(lcError))
            {
                if (llAdd)
                {
                    if (loSerie._Disponible() == true)
                    {
                        lcError = "La serie introducida \"" + loSerie._Codigo.Trim() + "\" no se puede asociar.";

                        if (string.IsNullOrWhiteSpace(loSerie._Campo("alb_venta").ToString()))
                        {
                            lcError = lcError + " Puede que la línea del documento ya tenga todas las series asociadas.";
                        }
                    }
                    else
                    {
                        lcError = "La serie introducida \"" + loSerie._Codigo.Trim() + "\" no se puede asociar ya que no está disponible para su venta.";
                    }

                }
                else
                {
                    if (loSerie._Disponible() == false)
                    {
                        lcError = "La serie introducida \"" + loSerie._Codigo.Trim() + "\" no se puede desvincular de la línea puesto que no se encuentra en ninguna de sus líneas.";
                    }
                    else
                    {
                        lcError = "La serie introducida \"" + loSerie._Codigo.Trim() + "\" no se puede desvincular ya que está disponible para su venta.";
                    }
                }

                if (!string.IsNullOrWhiteSpace(loSerie._Campo("alb_venta").ToString()))
                {
                    lcError = lcError + " Venta realizada en el albarán " + Get_LetraNumero(loSerie) + ".";
                }
            }

            return llOk && llOkArticulo ? lxLinea : null;
        }

        /// <summary>
        /// Splits alb_venta into number and series letters. When it is longer than two characters,
        /// the last two are the series. For example, "1234AB" gives "nº 1234 de la serie AB". "1234
        /// " has blank series letters and gives "nº 1234", and a value of up to two characters is
        /// shown whole after "nº ".
        /// </summary>
        internal string Get_LetraNumero(Serie toSerie)
        {
            string lcSalida = "";
            string lcNumero = "";
            string lcLetra = "";

            lcSalida = lcNumero = toSerie._Campo("alb_venta").ToString();

            if (lcNumero.Length > 2)
            {
                lcSalida = lcNumero.Substring(0, lcNumero.Length - 2);
                lcLetra = lcNumero.Substring(lcNumero.Length - 2);
            }

            return (!string.IsNullOrWhiteSpace(lcLetra) ? "nº " + lcSalida.Trim() + " de la serie " + lcLetra : "nº " + lcSalida);
        }

        /// <summary>
        /// Linking writes the code into the first empty slot and raises the line's
        /// _UnidadesConSerie by one. Unlinking blanks and deletes the first slot whose code equals
        /// the serial exactly, without trimming, and lowers the count by one. Returns true only
        /// after a change is saved.
        /// </summary>
        private bool _AsociarLineaUnidadesPositivas(bool tlAdd, Serie toSerie, LinVenDet<LinVenDetSeries> toLinVenDetSer, ref string tcError)
        {
            bool llOk = false;
            string lcSerie = toSerie._Codigo;

            if (tlAdd)
            {
                if (toSerie._Disponible() == true)
                {
                    foreach (LinVenDetSeries loItem in toLinVenDetSer._lisCodigos)
                    {
                        if (string.IsNullOrWhiteSpace(loItem._Codigo))
                        {
                            loItem._Codigo = lcSerie;

                            toLinVenDetSer._Lineas._UnidadesConSerie += 1;

                            llOk = true;

                            break;
                        }
                    }

                    if (!llOk)
                    {
                        tcError = "La serie introducida \"" + toSerie._Codigo.Trim() + "\" no se puede asociar. Puede que la línea del documento ya tenga todas las series asociadas.";
                    }
                }
                else
                {
                    tcError = "La serie introducida \"" + toSerie._Codigo.Trim() + "\" no se puede asociar ya que está vendida."
                                + (!string.IsNullOrWhiteSpace(toSerie._Campo("alb_venta").ToString()) ? " Venta realizada en el albarán " + Get_LetraNumero(toSerie) + "." : "");
                }
            }
            else
            {
                if (toSerie._Disponible() == false)
                {
                    foreach (LinVenDetSeries loItem in toLinVenDetSer._lisCodigos)
                    {
                        if (!string.IsNullOrWhiteSpace(loItem._Codigo) && loItem._Codigo == lcSerie)
                        {
                            loItem._Codigo = "";
                            loItem._Delete();

                            toLinVenDetSer._Lineas._UnidadesConSerie -= 1;

                            llOk = true;

                            break;
                        }
                    }

                    if (!llOk)
                    {
                        tcError = "La serie introducida no pertenece al documento actual."
                                    + (!string.IsNullOrWhiteSpace(toSerie._Campo("alb_venta").ToString()) ? " Venta realizada en el albarán " + Get_LetraNumero(toSerie) + "." : "");
                    }
                }
                else
                {
                    tcError = "La serie introducida no está asociada a ningún documento.";
                }
            }

            // On success: save the slots, show the confirmation, repaint the grid, then schedule
            // the message to clear.
            if (!string.IsNullOrWhiteSpace(lcSerie) & llOk)
            {
                toLinVenDetSer._Save();
                ewlbInfoLinea.Text = "Se ha " + (tlAdd ? "vinculado" : "desvinculado") + " la serie \"" + lcSerie + "\"";
                _GridArt.Refresh();

                _HideNote();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Called to resync with the document: clears the note, mirrors the document's read-only
        /// state onto the serial box, and stops timed hiding of later notes.
        /// </summary>
        public void _Refresh()
        {
            _hideByTimer = false;

            ewlbInfoLinea.Text = "";
            ewtbSerie._ReadOnly = _Documento._Solo_Lectura;
        }

        private void _HideNote()
        {
            if (_hideByTimer)
            {
                // A WinForms timer ticks on the UI thread, so the label can be changed from the
                // handler. Stopping it after the first tick makes the clear happen once, 3000 ms
                // after the save.
                var t = new System.Windows.Forms.Timer { Interval = 3000 };
                t.Tick += (s, e) =>
                {
                    ewlbInfoLinea.Text = "";
                    t.Stop();
                };
                t.Start();
            }
        }
    }
}
