/*
 * A button that opens the serial-number ("serie") view for the document line selected in a grid.
 * `init` shows or hides the button from the global `wl_series` flag or profile-editing mode, and
 * attaches the click handler. The click handler looks up the grid's current row index in
 * `_Documento._Lineas` at the same position. If that line's article uses series and has positive
 * units, it loads the line's series detail and opens the first code. Otherwise it falls back to
 * `_CodigoSerie`. `_OpenForm` chooses a VFP form or a .NET form from the mode returned by
 * `__Abrir_Formulario_En`. `btInformacionSerie_Click_liniadocumento` runs the same lookup but
 * shows a message for each failed check. The caller must assign `_Documento` and `_GridArt` before
 * a click for any line to be found.
 */
using brinoria.@global;
using brinoria.articulo;
using brinoria.botones.Clases;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.serie;
using brinoria.serie.Forms;
using System;


namespace brinoria.botones.Clases
{
    public class btInformacionSerie : ewbutton, IObjetoDocumento
    {

        /// <summary>
        /// Backing field for `_Documento`; being dynamic, members such as `_Lineas`, `_Numero` and
        /// `_MessageBox` are bound at run time and fail then if absent.
        /// </summary>
        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// The grid's current row index is used directly as an index into `_Documento._Lineas`, so
        /// grid row order must match line order.
        /// </summary>
        public dynamic _GridArt;

        /// <summary>
        /// Fallback code for `_OpenForm`; it is overwritten whenever a line's serie is found. For
        /// example, after opening "A1", a later click with no usable line reopens "A1".
        /// </summary>
        public string _CodigoSerie = string.Empty;

        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter overload; both
        /// paths end in `init`.
        /// </summary>
        public btInformacionSerie()
        {
            init();
        }

        /// <summary>
        /// A blank or whitespace argument leaves `_CodigoSerie` empty.
        /// </summary>
        public btInformacionSerie(string lcSerie = "")
        {
            if (!string.IsNullOrWhiteSpace(lcSerie))
            {
                _CodigoSerie = lcSerie;
            }
            init();

            
        }

        public void init()
        {
            Text = "Información de la serie";
            //
            // Set the event for the Click event
            //
            Click += new EventHandler(this.btInformacionSerie_Click);

            // `Convert.ToBoolean` treats a null variable as false; a string value must parse as a
            // boolean or this throws.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")) || EW_GLOBAL._EdicionPerfiles)
            {
                Visible = true;
            }
            else
            {
                Visible = false;
            }
        }

        /// <summary>
        /// Each check must pass before the line's own serie is used; any failure drops through to
        /// the `_OpenForm()` fallback with no message.
        /// </summary>
        public void btInformacionSerie_Click(object sender, EventArgs e)
        {
            if (_GridArt != null && _GridArt._Grid.CurrentRow != null)
            {
                // The bound is checked against the grid's row count, not the count of `_Lineas`.
                if (_GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
                {
                    dynamic lRow = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];

                    // The cast to string throws at run time if `_Articulo` holds another type.
                    if (!string.IsNullOrWhiteSpace((string)lRow._Articulo))
                    {
                        Articulo lArticulo = new Articulo();
                        lArticulo._Codigo = lRow._Articulo;

                        // `_UsaSeries` is read only after `_Codigo` is set, so it reflects this
                        // line's article.
                        if (lArticulo._UsaSeries)
                        {
                            // Zero or negative units skip the lookup and use the fallback.
                            if ((decimal)lRow._Unidades > 0)
                            {
                                LinVenDet<LinVenDetSeries> lLineas = new LinVenDet<LinVenDetSeries>();

                                lLineas._Lineas = lRow;

                                // Short-circuiting reads `_lisCodigos` only after a successful
                                // load. Only the first code is used: codes ["A1","A2"] open "A1".
                                if (lLineas._Load() && lLineas._lisCodigos.Count > 0 && !string.IsNullOrWhiteSpace(lLineas._lisCodigos[0]._Codigo))
                                {
                                    _OpenForm(lLineas._lisCodigos[0]._Codigo);
                                    // Returning here skips the fallback call below.
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            _OpenForm();

        }

        /// <summary>
        /// A non-blank argument is stored in `_CodigoSerie` before use, so it persists for later
        /// calls.
        /// </summary>
        private void _OpenForm(string tcSerie = "")
        {
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                _CodigoSerie = tcSerie;
            }

            Serie lSerie = null;

            // No `Serie` is built for a blank code, so the forms below open without a preselected
            // serie.
            if (!string.IsNullOrWhiteSpace(_CodigoSerie))
            {
                lSerie = new Serie(_CodigoSerie, null);
            }


            String lcString;



            // Only modes 0, 1 and 2 are handled; any other value opens nothing.
            switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
            {
                case 0:
                case 1:
                    lcString = string.Empty;
                    if (lSerie != null && !string.IsNullOrEmpty(lSerie._Codigo))
                    {
                        lcString = lSerie._Codigo;
                    }
                    // The VFP form receives the serie code, or an empty string when there is none.
                    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("SERIES", new object[] { (string)(lcString) });

                    break;
                case 2:

                    if (lSerie != null)
                    {
                        lSerie._Show();
                    }
                    else
                    {
                        // `lSerie` is always null on this branch, so `frmSeries` opens without a
                        // serie.
                        new frmSeries(lSerie)._ShowDialog();
                    }


                    break;
            }
        }

        /// <summary>
        /// Unlike `btInformacionSerie_Click`, every failed check ends with a message and there is
        /// no fallback form.
        /// </summary>
        public void btInformacionSerie_Click_liniadocumento(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                return;
            }

            // A blank `_Numero` means no document is created or loaded yet, so there are no stored
            // lines to inspect.
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Debe tener un documento creado o cargado para poder ver la serie de una de sus lineas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                return;
            }

            if (_GridArt != null && _GridArt._Grid.CurrentRow != null)
            {
                if (_GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
                {
                    dynamic lRow = _Documento._Lineas[_GridArt._Grid.CurrentRow.Index];

                    if (string.IsNullOrWhiteSpace((string)lRow._Articulo))
                    {
                        _Documento._MessageBox("La linia seleccionada no tiene ningún artículo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        return;
                    }

                    Articulo lArticulo = new Articulo();
                    lArticulo._Codigo = lRow._Articulo;
                    if (!lArticulo._UsaSeries)
                    {
                        _Documento._MessageBox("El artículo de la linea seleccionada no trabaja con series.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        return;
                    }
                    else if ((decimal)lRow._Unidades == 0 && lRow._Unidades == lRow._UnidadesConSerie)
                    {
                        _Documento._MessageBox("Debe especificar las unidades de la linea seleccionada.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        return;
                    }

                    LinVenDet<LinVenDetSeries> lLineas = new LinVenDet<LinVenDetSeries>();

                    lLineas._Lineas = lRow;

                    // A failed load gets its own message, separate from a line that has no series
                    // yet.
                    if (lLineas._Load())
                    {
                        if (lLineas._lisCodigos.Count > 0 && !string.IsNullOrWhiteSpace(lLineas._lisCodigos[0]._Codigo))
                        {
                            Serie lSerie = new Serie(lLineas._lisCodigos[0]._Codigo, null);

                            String lcString;



                            // `lSerie` is built from a non-blank code just above.
                            switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                            {
                                case 0:
                                case 1:
                                    lcString = string.Empty;
                                    if (lSerie != null && !string.IsNullOrEmpty(lSerie._Codigo))
                                    {
                                        lcString = lSerie._Codigo;
                                    }
                                    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("SERIES", new object[] { (string)(lcString) });

                                    break;
                                case 2:

                                    // Mode 2 here always uses `frmSeries`, whereas `_OpenForm`
                                    // calls `lSerie._Show()` when a serie exists.
                                    new frmSeries(lSerie)._ShowDialog();

                                    break;
                            }
                        }
                        else
                        {
                            _Documento._MessageBox("La linia seleccionada aún no tiene series asignadas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        }

                    }
                    else
                    {
                        _Documento._MessageBox("No se ha podido cargar el detalle de la venta de la serie.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    }
                }
                else
                {
                    // An out-of-range row index gets the same message as a missing grid or current
                    // row.
                    _Documento._MessageBox("Debe tener algún linia con un articulo que trabaje con series para poder ver los detalles de la misma.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                }
            }
            else
            {
                _Documento._MessageBox("Debe tener algún linia con un articulo que trabaje con series para poder ver los detalles de la misma.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
            }
        }
    }
}
