/*
 * A WinForms control for entering an order key, either as a series code plus a number or as a
 * number alone. Series mode needs both _llFactSer and _bFiltroSerie to be true. In that mode the
 * ten-character key splits into two series characters, picked from a combo loaded from the
 * database, and an eight-character number. Otherwise the combo is hidden and the number box holds
 * all ten characters. The constructor builds the child controls and reads the global flag, then
 * _ConfigurarControles loads the series and picks a default. Leaving the number box pads the entry
 * and can check it through obveVanPED before writing it back.
 */
using System;

namespace brinoria.docsven.UserControls
{
    public class txtPedidoDoc : System.Windows.Forms.UserControl, System.IComparable<txtPedidoDoc>
    {
        /// <summary>
        /// Set once in the constructor: true when not running as an executable or when the global
        /// "wl_factser" converts to true. Every mode decision in the control tests it together with
        /// _bFiltroSerie.
        /// </summary>
        internal bool _llFactSer;

        #region Propiedades

        private bool _lAplicarEstilos = true;
        [System.ComponentModel.Category("Varios_Apariencia"), System.ComponentModel.DefaultValue(true), System.ComponentModel.DisplayName("Aplicar estilos"), System.ComponentModel.Description("Aplicar estilos visuales al control.")]
        public bool _AplicarEstilos
        {
            get
            {
                return _lAplicarEstilos;
            }
            set
            {
                // Both children receive the flag, so the series combo and the number box always
                // share one styling state.
                _lAplicarEstilos = value;
                cmbPedidoDocSerie._AplicarEstilos = _lAplicarEstilos;
                txtPedidoDocNum._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        private bool _lValidar_Valores = true;
        [System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(true), System.ComponentModel.DisplayName("Validar valores"), System.ComponentModel.Description("Obtiene o establece si el control debe validar la existencia de los valores")]
        public bool _Validar_Valores
        {
            get
            {
                return _lValidar_Valores;
            }
            set
            {
                _lValidar_Valores = value;
            }
        }

        public string _Numero
        {
            get
            {
                return txtPedidoDocNum.Text;
            }
            set
            {
                txtPedidoDocNum.Text = value;
            }
        }

        public string _Letra
        {
            get
            {
                return cmbPedidoDocSerie._Codigo;
            }
            set
            {
                cmbPedidoDocSerie._Codigo = value;
            }
        }

        public string _Pedido
        {
            // In series mode the key is the series followed by the number, e.g. "AB" and "
            // 123" give "AB     123"; otherwise the number alone.
            get
            {
                if (_llFactSer && _bFiltroSerie)
                {
                    return _Letra + _Numero;
                }
                else
                {
                    return _Numero;
                }
            }
            set
            {
                // Null becomes ten spaces and shorter values are left-padded to ten. For example,
                // "AB123" becomes "     AB123", so in series mode the letter is "  " and the
                // number "   AB123". The caller must therefore pass the full ten-character key for
                // the split to land right. Longer values are not cut: series mode keeps only
                // characters 2 to 9 as the number.
                string pedidoKeyFull = new string(' ', 10);
                if (value != null)
                {
                    pedidoKeyFull = value.PadLeft(10, ' ');
                }

                if (_llFactSer && _bFiltroSerie)
                {
                    // An all-blank key takes the default series instead of two spaces.
                    if (string.IsNullOrWhiteSpace(pedidoKeyFull))
                    {
                        _Letra = _cLetraDefecto;
                    }
                    else
                    {
                        _Letra = pedidoKeyFull.Substring(0, 2);
                    }

                    _Numero = pedidoKeyFull.Substring(2, 8);
                }
                else
                {
                    // Plain mode ignores the series part and resets the combo to the default
                    // series.
                    _Letra = _cLetraDefecto;
                    _Numero = pedidoKeyFull;
                }

            }
        }

        public bool _Valor_Vacio
        {
            get
            {
                return cmbPedidoDocSerie._Valor_Vacio;
            }
            set
            {
                cmbPedidoDocSerie._Valor_Vacio = value;
            }
        }

        /// <summary>
        /// The default series code. It is set by _ConfigurarControles and both _LetraDefecto
        /// overloads, and used for blank keys, plain mode and the Leave handler.
        /// </summary>
        string _cLetraDefecto = "";

        bool _bReadOnly = false;
        public bool _ReadOnly
        {
            get
            {
                return txtPedidoDocNum.ReadOnly;
            }
            set
            {
                // The change check uses the cached field, so repeating the current value touches
                // neither child.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    txtPedidoDocNum.ReadOnly = _bReadOnly;
                    cmbPedidoDocSerie._ReadOnly = _bReadOnly;
                }
            }
        }

        public System.Drawing.Font _Font
        {
            get
            {
                return txtPedidoDocNum.Font;
            }
            set
            {
                txtPedidoDocNum.Font = value;
                // The combo font and the layout only follow in series mode; in plain mode the
                // combo is hidden.
                if (_llFactSer && _bFiltroSerie)
                {
                    cmbPedidoDocSerie._Font = value;
                    Form_Ajustar_Controles(value);
                    
                    // The drop-down is sized from twenty 'R' characters in the new font, with a
                    // height of ten text lines. A 160×15 measurement gives a 160-wide, 150-tall
                    // list.
                    System.Drawing.SizeF textSize = System.Windows.Forms.TextRenderer.MeasureText(new string('R', 20), value);
                    cmbPedidoDocSerie._Ancho_Despleg_Combo = Convert.ToInt32(decimal.Truncate(Convert.ToDecimal(textSize.Width)));
                    cmbPedidoDocSerie._Alto_Despleg_Combo = Convert.ToInt32(decimal.Truncate(Convert.ToDecimal(textSize.Height))) * 10;
                }
            }
        }

        #endregion

        bool _bFiltroSerie = true;
        /// <summary>
        /// The setter only stores the flag. Layout, MaxLength and the series list change only when
        /// _ConfigurarControles runs again.
        /// </summary>
        public bool FiltroSerie
        {
            get
            {
                return _bFiltroSerie;
            }
            set
            {
                _bFiltroSerie = value;
            }
        }

        #region Eventos

        public txtPedidoDoc()
        {
            // InitializeComponent must run first so the child controls exist. _llFactSer must be
            // set before _ConfigurarControles, which reads it.
            InitializeComponent();
            txtPedidoDocNum.Leave += Evento_txtPedidoDocNum_Leave;
            _llFactSer = !brinoria.global.EW_GLOBAL._EsEjecutable ||
                System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser"));
            _ConfigurarControles();
        }

        public void _ConfigurarControles()
        {
            System.Data.DataTable loTable = new System.Data.DataTable();
            string cLetra;
            if (!(_llFactSer && _bFiltroSerie))
            {
                cmbPedidoDocSerie.Visible = false;
                // MaxLength matches the key split: ten characters with no series, eight when two
                // go to the series.
                txtPedidoDocNum.MaxLength = 10;
                _cLetraDefecto = "";
            }
            else
            {
                cmbPedidoDocSerie.Visible = true;
                txtPedidoDocNum.Left = 49;
                txtPedidoDocNum.Width = 100;
                txtPedidoDocNum.MaxLength = 8;
                cmbPedidoDocSerie._Alto_Despleg_Combo = 120;
                cmbPedidoDocSerie._Ancho_Despleg_Combo = 312;

                // The query loads series codes ordered by code, with a display name that pads each
                // code with spaces according to its length so the names line up.
                brinoria.db.DB.SQLExec("select codigo, codigo+REPLICATE('  ',4-LEN(codigo))+nombre as nombre from " + brinoria.db.DB.SQLDatabase("comunes", "letras") + " order by codigo", ref loTable);

                // A blank two-space code row is added for "no series". The view below is re-sorted
                // so this row takes its place among the loaded codes.
                System.Data.DataRow nuevaFila = loTable.NewRow();
                if (loTable.Columns.Contains("codigo"))
                {
                    nuevaFila["codigo"] = "  ";
                }

                if (loTable.Columns.Contains("nombre"))
                {
                    nuevaFila["nombre"] = nuevaFila["codigo"].ToString() + "      " + "SIN SERIE";
                }

                loTable.Rows.Add(nuevaFila);

                System.Data.DataView loView = loTable.DefaultView;
                if (loTable.Columns.Contains("codigo"))
                {
                    loView.Sort = "codigo asc";
                }

                System.Data.DataTable dtImporteCobros = new System.Data.DataTable();
                // The sorted view is copied to a new table because the combo binds to a table, not
                // to the view.
                dtImporteCobros = loView.ToTable();

                cmbPedidoDocSerie._Mostrar_Mante = false;
                cmbPedidoDocSerie._DataTable = dtImporteCobros;
                cmbPedidoDocSerie._Clave = "codigo";
                cmbPedidoDocSerie._Concepto = "nombre";
                cmbPedidoDocSerie._PrimeraVez = true;
                cmbPedidoDocSerie._Refresh();

                // The first default is the global "wc_letratpv" if present, else the first code in
                // the list. The _LetraDefecto call further down can still override it.
                if (!string.IsNullOrEmpty(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letratpv"))))
                {
                    _cLetraDefecto = cmbPedidoDocSerie._Codigo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letratpv"));
                }
                else
                {
                    if (cmbPedidoDocSerie._DataTable.Rows.Count > 0 && cmbPedidoDocSerie._DataTable.Columns.Contains("codigo"))
                    {
                        _cLetraDefecto = cmbPedidoDocSerie._Codigo = Convert.ToString(cmbPedidoDocSerie._DataTable.Rows[0]["codigo"]);
                    }
                }
            }
            cmbPedidoDocSerie._Codigo_Cambiado += Evento_CmbSerie__Codigo_Cambiado;
            // Enter is removed before it is added, so repeated configuration leaves a single Enter
            // handler.
            txtPedidoDocNum.Enter -= TxtPedidoDocNum_Enter;
            txtPedidoDocNum.Enter += TxtPedidoDocNum_Enter;
            // This runs in both modes. Even with the combo hidden, a non-blank result from the
            // globals replaces the empty default.
            cLetra = _LetraDefecto();
            if (!string.IsNullOrWhiteSpace(cLetra))
            {
                _cLetraDefecto = cLetra;
            }
        }

        private void Evento_CmbSerie__Codigo_Cambiado()
        {
            // The combo width depends on the selected code's text, so the layout is recomputed
            // whenever the code changes.
            Form_Ajustar_Controles(_Font);
        }

        void Form_Ajustar_Controles(System.Drawing.Font toFont)        
        {
            // A blank code is measured as "00", so the combo never shrinks below two characters.
            string cLabelText = "00";
            if (!string.IsNullOrWhiteSpace(_Letra))
            {
                cLabelText = _Letra.Trim();
            }

            // The combo gets the measured text width plus 22. The number box starts one pixel to
            // its right and fills the control less two pixels. For example, a 16-pixel code gives
            // a 38-wide combo.
            cmbPedidoDocSerie.Width = Convert.ToInt32(System.Windows.Forms.TextRenderer.MeasureText(cLabelText, toFont).Width) + 22;
            txtPedidoDocNum.Left = cmbPedidoDocSerie.Left + cmbPedidoDocSerie.Width + 1;
            txtPedidoDocNum.Width = this.Width - txtPedidoDocNum.Left - 2;
            if (cmbPedidoDocSerie.Height > txtPedidoDocNum.Height)
            {
                // A single-line TextBox sizes its own height from its font. Switching to Multiline
                // briefly lets the height be forced to the combo's height; the old mode is then
                // restored.
                bool isMultiline = txtPedidoDocNum.Multiline;
                txtPedidoDocNum.Multiline = true;
                txtPedidoDocNum.MinimumSize = new System.Drawing.Size(0, cmbPedidoDocSerie.Height - 1);
                txtPedidoDocNum.Height = cmbPedidoDocSerie.Height - 1;
                txtPedidoDocNum.Multiline = isMultiline;
            }
        }

        private void Evento_txtPedidoDocNum_Leave(object sender, System.EventArgs e)
        {
            if (txtPedidoDocNum.ReadOnly)
            {
                return;
            }
            string pedidoNum = string.Empty;
            string pedidoSerie = string.Empty;
            if (!(_llFactSer && _bFiltroSerie))     // Sin serie
            {
                pedidoSerie = _cLetraDefecto;
                // The number is trimmed and left-padded to the box's MaxLength, e.g. " 123 "
                // becomes "       123" (ten characters) in plain mode.
                pedidoNum = _Numero.Trim().PadLeft(10);
            }
            else                                    // Con serie
            {
                // A blank series is stored as two spaces, the same code as the "no series" row.
                pedidoSerie = string.IsNullOrWhiteSpace(_Letra) ? "  " : _Letra;
                pedidoNum = _Numero.Trim().PadLeft(8);
            }

            // Checks run only with validation on, a non-blank number and _bFiltroSerie set.
            // Without _llFactSer, the series is passed as two spaces.
            if (_lValidar_Valores && !string.IsNullOrWhiteSpace(pedidoNum) && _bFiltroSerie)
            {
                // The object is typed dynamic, so _HaveDocAccess and _Load are bound at run time.
                dynamic loNumFac = new obveVanPED();
                // The company comes from the global "wc_empresa". Access is checked before the
                // order is loaded.
                if (loNumFac._HaveDocAccess(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), pedidoNum, (_llFactSer && _bFiltroSerie) ? pedidoSerie : "  "))
                {
                    if (!(bool)loNumFac._Load(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), pedidoNum, (_llFactSer && _bFiltroSerie) ? pedidoSerie : "  "))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("El pedido entrado no existe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        // A missing order clears both the number and the series; an access refusal
                        // clears only the number.
                        _Numero = "";
                        _Letra = "";
                        return;
                    }
                }
                else
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el cliente del mismo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    _Numero = "";
                    return;
                }
            }
            // On success, or when nothing is checked, the padded values replace what the user
            // typed.
            _Letra = pedidoSerie;
            _Numero = pedidoNum;
        }

        private void TxtPedidoDocNum_Enter(object sender, System.EventArgs e)
        {
            brinoria.objetos.ewtextbox lo_txt = (brinoria.objetos.ewtextbox)sender;
            if (lo_txt.MaxLength > 0)
            {
                // A blank box is filled with MaxLength spaces, so typing starts from the
                // fixed-width padded form.
                if (string.IsNullOrWhiteSpace(lo_txt.Text))
                {
                    if (lo_txt.Text.Length < lo_txt.MaxLength)
                    {
                        _Numero = lo_txt.Text = new string(' ', lo_txt.MaxLength);
                    }
                }
                else
                {
                    int i_longitud = lo_txt.Text.Length;
                    if (lo_txt.MaxLength.CompareTo(i_longitud) != 0)
                    {
                        // Text of any other length is left-padded to MaxLength, e.g. "123" becomes
                        // "     123" with MaxLength 8.
                        _Numero = lo_txt.Text = lo_txt.Text.PadLeft(lo_txt.MaxLength, ' ');
                    }

                    int cursor = lo_txt.Text.Trim().Length;
                    // Resetting the selection first, then selecting MaxLength characters, selects
                    // the whole padded text so typing replaces it.
                    lo_txt.Select(0, 0);
                    lo_txt.Select(0, lo_txt.MaxLength);
                }
            }
        }

        #endregion

        /// <summary>
        /// Orders controls by trailing-trimmed series first, then by number. Numbers are compared
        /// as text, not as integers.
        /// </summary>
        public int CompareTo(txtPedidoDoc other)
        {
            if (_Letra.TrimEnd() == other._Letra.TrimEnd())
            {
                return _Numero.CompareTo(other._Numero);
            }
            else
            {
                return _Letra.TrimEnd().CompareTo(other._Letra.TrimEnd());
            }
        }


        /// <summary>
        /// Sets the default series and selects it in the combo in one step.
        /// </summary>
        public void _LetraDefecto(string tcLetra)
        {
            _cLetraDefecto = tcLetra;
            cmbPedidoDocSerie._Codigo = tcLetra;
        }

        /// <summary>
        /// Picks a default from "wc_letratpv" (if not blank), then "wc_letra", then the first
        /// loaded code. The pick is also selected in the combo. Returns an empty string when none
        /// applies.
        /// </summary>
        public string _LetraDefecto()
        {
            string cLetra = string.Empty;
            if (!string.IsNullOrEmpty(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letratpv")).Trim()))
            {
                cLetra = cmbPedidoDocSerie._Codigo = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letratpv"));
            }
            else
            {
                if (!string.IsNullOrEmpty(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letra"))))
                {
                    cLetra = cmbPedidoDocSerie._Codigo = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_letra"));
                }
                else
                {
                    if (cmbPedidoDocSerie._DataTable.Rows.Count > 0 && cmbPedidoDocSerie._DataTable.Columns.Contains("codigo"))
                    {
                        cLetra = cmbPedidoDocSerie._Codigo = System.Convert.ToString(cmbPedidoDocSerie._DataTable.Rows[0]["codigo"]);
                    }
                }
            }
            return cLetra;
        }

        #region Diseñador

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        public brinoria.objetos.ewtextbox txtPedidoDocNum;
        public brinoria.txtbox.UserControls.ewtxtcodlabel cmbPedidoDocSerie;

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table: the series combo in an auto-sized first column and the
        /// right-aligned number box filling the second.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.cmbPedidoDocSerie = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this.txtPedidoDocNum = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.cmbPedidoDocSerie, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.txtPedidoDocNum, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // cmbPedidoDocSerie
            // 
            this.cmbPedidoDocSerie._Alto_Despleg_Combo = 106;
            this.cmbPedidoDocSerie._Alto_Filas = 4;
            this.cmbPedidoDocSerie._Ancho_Despleg_Combo = 49;
            this.cmbPedidoDocSerie._Expandir = false;
            this.cmbPedidoDocSerie._Font = new System.Drawing.Font("Arial", 9.75F);
            this.cmbPedidoDocSerie._Mostrar_Mante = false;
            this.cmbPedidoDocSerie._Mostrar_Mensaje = true;
            this.cmbPedidoDocSerie._Relleno = ' ';
            this.cmbPedidoDocSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbPedidoDocSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPedidoDocSerie.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPedidoDocSerie.Location = new System.Drawing.Point(3, 2);
            this.cmbPedidoDocSerie.Margin = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.cmbPedidoDocSerie.Name = "cmbPedidoDocSerie";
            this.cmbPedidoDocSerie.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbPedidoDocSerie.Size = new System.Drawing.Size(51, 25);
            this.cmbPedidoDocSerie.TabIndex = 2;
            this.cmbPedidoDocSerie.TabStop = false;
            // 
            // txtPedidoDocNum
            // 
            this.txtPedidoDocNum._CanChangeStyle = false;
            this.txtPedidoDocNum._NoMostrarTecladoTactil = false;
            this.txtPedidoDocNum._PasswordChar = '\0';
            this.txtPedidoDocNum._SoloNumeros = false;
            this.txtPedidoDocNum._Tactil_Teclat_Numeric = false;
            this.txtPedidoDocNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPedidoDocNum.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPedidoDocNum.Location = new System.Drawing.Point(56, 2);
            this.txtPedidoDocNum.Margin = new System.Windows.Forms.Padding(1, 2, 5, 2);
            this.txtPedidoDocNum.MaxLength = 10;
            this.txtPedidoDocNum.Name = "txtPedidoDocNum";
            this.txtPedidoDocNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPedidoDocNum.Size = new System.Drawing.Size(149, 22);
            this.txtPedidoDocNum.TabIndex = 3;
            this.txtPedidoDocNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPedidoDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "txtFacturaDoc";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
