/*
 * Edits a sales document reference as an optional series letter, picked from a combo filled from
 * the common letters table, plus a right-aligned number box. The constructor decides series mode
 * from global settings and calls _ConfigurarControles, which shows or hides the combo, loads the
 * letter list and picks a default letter. _Albaran joins or splits letter and number, and several
 * members branch on the same test: _llFactSer and FiltroSerie both true. On leaving the number box
 * the entry is padded and, when validation applies, looked up through a sales document object; on
 * entering, it is padded to full width and selected. CompareTo orders instances by letter, then
 * number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.docsven.UserControls
{
    public partial class txtAlbaranDoc : UserControl, IComparable<txtAlbaranDoc>
    {
        #region Definicion de Variables
        /// <summary>
        /// Series mode flag, fixed in the constructor; letter-related behaviour only applies when
        /// it and _bFiltroSerie are both true.
        /// </summary>
        internal bool _llFactSer = false;
        private bool _bReadOnly = false;

        private bool _lAplicarEstilos = true;
        private bool _lValidar_Valores = true;

        /// <summary>
        /// Letter used when series mode is off (set to empty by _ConfigurarControles) or the
        /// fallback chosen while loading the list in series mode.
        /// </summary>
        private String _cLetraDefecto = "";
        private bool _bFiltroSerie = true;
        private bool _bFiltroNoAlbaranes = false;                                       // No admitir albaranes (únicamente tickets)
        private bool _bFiltroNoTickets = false;                                         // No admitir tickets

        #endregion

        #region Propiedades

        [Category("Varios_Apariencia"),
       DefaultValue(true),
       Description("Aplicar estilos visuales al control."),
       DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;

                // Pushes the setting down to both child controls so they stay in step with this
                // one.
                cmbAlbaranDocSerie._AplicarEstilos = _lAplicarEstilos;
                txtAlbaranDocNum._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;

            }
        }

        [Category("Varios"),
       DefaultValue(true),
       Description("Obtiene o establece si el control debe validar la existencia de los valores"),
       DisplayName("Validar valores")]
        public bool _Validar_Valores
        {
            get { return _lValidar_Valores; }
            set { _lValidar_Valores = value; }
        }


        public String _Numero
        {
            get
            {
                return txtAlbaranDocNum.Text;
            }
            set
            {
                txtAlbaranDocNum.Text = value;
            }
        }


        public String _Letra
        {
            get
            {
                return cmbAlbaranDocSerie._Codigo;
            }
            set
            {
                cmbAlbaranDocSerie._Codigo = value;
            }
        }

        public String _Albaran
        {
            get
            {
                String lcValor = "";

                // In series mode the combo code is prefixed to the number, e.g. "AB" + "00001234"
                // gives "AB00001234"; otherwise only the number text is returned.
                if (_llFactSer == true && _bFiltroSerie)
                {
                    lcValor = cmbAlbaranDocSerie._Codigo + txtAlbaranDocNum.Text;
                }
                else
                {
                    lcValor = txtAlbaranDocNum.Text;
                }

                return lcValor;
            }
            set
            {
                // A null value becomes ten spaces; shorter values are left-padded to ten
                // characters before splitting.
                String lcValor = new String(' ', 10);
                if (value != null)
                    lcValor = value.PadLeft(10, ' ');

                if (_llFactSer == true && _bFiltroSerie)
                {
                    // First two characters go to the letter and the next eight to the number, e.g.
                    // "AB00001234" gives "AB" and "00001234"; characters past the tenth are
                    // dropped.
                    _Letra = lcValor.Substring(0, 2);
                    _Numero = lcValor.Substring(2, 8);
                }
                else
                {
                    // Outside series mode the whole padded value is the number and the letter
                    // reverts to the default.
                    _Letra = _cLetraDefecto;
                    _Numero = lcValor;
                }
            }
        }

        public bool _Valor_Vacio
        {
            get
            {
                return cmbAlbaranDocSerie._Valor_Vacio;
            }
            set
            {
                cmbAlbaranDocSerie._Valor_Vacio = value;
            }
        }


        public bool _ReadOnly
        {
            get
            {
                return txtAlbaranDocNum.ReadOnly;
            }

            set
            {
                // The cached flag, not the text box state, decides whether anything changes, so
                // repeating the same value does not touch either child.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    txtAlbaranDocNum.ReadOnly = _bReadOnly;
                    cmbAlbaranDocSerie._ReadOnly = _bReadOnly;
                }
            }
        }

        public Font _Font
        {
            get
            {
                return txtAlbaranDocNum.Font;
            }
            set
            {
                txtAlbaranDocNum.Font = value;
                // Combo font and layout only follow the new font in series mode.
                if (_llFactSer == true && _bFiltroSerie) {
                    cmbAlbaranDocSerie._Font = value;
                    Form_Ajustar_Controles(value);
                    // The width of twenty 'R' characters in the new font becomes the dropdown
                    // width, and ten times their height becomes the dropdown height.
                    Size vSize = TextRenderer.MeasureText(new string('R', 20), value);
                    cmbAlbaranDocSerie._Ancho_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(vSize.Width)));
                    cmbAlbaranDocSerie._Alto_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(vSize.Height))) * 10;
                }
            }
        }

        public bool FiltroSerie
        {
            get { return _bFiltroSerie; }
            set { _bFiltroSerie = value; }
        }

        public bool FiltroNoAlbaranes {
            get { return _bFiltroNoAlbaranes; }
            set { _bFiltroNoAlbaranes = value; }
        }

        public bool FiltroNoTickets
        {
            get { return _bFiltroNoTickets; }
            set { _bFiltroNoTickets = value; }
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Construction order matters: controls must exist before the Leave handler is attached and
        /// before _ConfigurarControles reads and sizes them.
        /// </summary>
        public txtAlbaranDoc()
        {
            InitializeComponent();
            txtAlbaranDocNum.Leave += Evento_txtAlbaranDocNum_Leave;

            // Series mode is on when _EsEjecutable is false or the "wl_factser" variable converts
            // to true.
            _llFactSer = ((!global.EW_GLOBAL._EsEjecutable) || Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_factser")));
            _ConfigurarControles();
        }

        /// <summary>
        /// Public so callers can call it again after changing FiltroSerie; the combo, the length
        /// limit and the default letter are all rebuilt from the current flags.
        /// </summary>
        public void _ConfigurarControles()
        {
            DataTable ldaux = new DataTable();

            if (_llFactSer == false || !_bFiltroSerie)
            {
                cmbAlbaranDocSerie.Visible = false;
                // Without a letter the number box accepts twelve characters instead of ten.
                txtAlbaranDocNum.MaxLength = 12;
                _cLetraDefecto = "";
            }
            else
            {
                cmbAlbaranDocSerie.Visible = true;
                txtAlbaranDocNum.Left = 49;
                txtAlbaranDocNum.Width = 100;
                txtAlbaranDocNum.MaxLength = 10;

                cmbAlbaranDocSerie._Alto_Despleg_Combo = 120;
                cmbAlbaranDocSerie._Ancho_Despleg_Combo = 312;


                // Each display name is the code padded with two spaces per missing character up to
                // four, then the name, e.g. code "A" gives "A" followed by six spaces and the
                // name.
                DB.SQLExec("select codigo, codigo+REPLICATE('  ',4-LEN(codigo))+nombre as nombre from " + DB.SQLDatabase("comunes", "letras") + " order by codigo", ref ldaux);
                // An extra row with a two-space code, labelled "SIN SERIE", lets the user choose
                // no series; the column checks avoid writing into a table whose query returned no
                // such columns.
                DataRow ldrFila = ldaux.NewRow();
                if( ldaux.Columns.Contains("codigo")) ldrFila["codigo"] = "  ";
                if (ldaux.Columns.Contains("nombre")) ldrFila["nombre"] = ldrFila["codigo"].ToString() + "      SIN SERIE";
                ldaux.Rows.Add(ldrFila);

                DataView ldvListaDoc = ldaux.DefaultView;
                // The view is sorted by code so the added row sits in code order rather than after
                // the loaded rows.
                if (ldaux.Columns.Contains("codigo")) ldvListaDoc.Sort = "codigo asc";
                DataTable ldtListaDoc = ldvListaDoc.ToTable();

                cmbAlbaranDocSerie._Mostrar_Mante = false;
                cmbAlbaranDocSerie._DataTable = ldtListaDoc;
                cmbAlbaranDocSerie._Clave = "codigo";
                cmbAlbaranDocSerie._Concepto = "nombre";
                cmbAlbaranDocSerie._PrimeraVez = true;
                cmbAlbaranDocSerie._Refresh();

                // A configured "wc_letratpv" letter takes priority over the first entry in the
                // list, and both become the default letter and the combo selection.
                if (!String.IsNullOrEmpty(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letratpv"))))
                {
                    _cLetraDefecto = cmbAlbaranDocSerie._Codigo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letratpv"));
                }
                else
                {
                    // Del listado de letras, seleccionamos la primera
                    if (cmbAlbaranDocSerie._DataTable.Rows.Count > 0 && cmbAlbaranDocSerie._DataTable.Columns.Contains("codigo"))
                    {
                        _cLetraDefecto = cmbAlbaranDocSerie._Codigo = Convert.ToString(cmbAlbaranDocSerie._DataTable.Rows[0]["codigo"]);
                    }
                }
            }
            cmbAlbaranDocSerie._Codigo_Cambiado += Evento_CmbSerie__Codigo_Cambiado;
            txtAlbaranDocNum.Enter -= TxtAlbaranDocNum_Enter;   // Al reconfigurar, quito por si estaba puesto ya y no se repita el evento con DOS suscripciones
            txtAlbaranDocNum.Enter += TxtAlbaranDocNum_Enter;
        }

        private void Evento_CmbSerie__Codigo_Cambiado()
        {
            // A different letter can have a different printed width, so the layout is recomputed
            // with the current number box font.
            Form_Ajustar_Controles(_Font);
        }

        private void Form_Ajustar_Controles(Font toFont)
        {
            // Width is measured on the trimmed letter, or on "00" when it is blank, so an empty
            // combo keeps a usable size.
            String lcTextoAmostrar = "00";
            if (!String.IsNullOrWhiteSpace(_Letra)) lcTextoAmostrar = _Letra.Trim();
            // The combo gets the text width plus 22 pixels; the number box starts one pixel to its
            // right and stretches to two pixels short of this control's right edge.
            cmbAlbaranDocSerie.Width = Convert.ToInt32(TextRenderer.MeasureText(lcTextoAmostrar, toFont).Width) + 22;
            txtAlbaranDocNum.Left = cmbAlbaranDocSerie.Left + cmbAlbaranDocSerie.Width + 1;
            txtAlbaranDocNum.Width = Width - txtAlbaranDocNum.Left - 2;
            if (cmbAlbaranDocSerie.Height > txtAlbaranDocNum.Height)
            {
                // A single-line text box takes its height from its font, so Multiline is switched
                // on briefly to allow the height to match the combo, e.g. a 25-pixel combo gives a
                // 24-pixel box, then the original mode is restored.
                var tmpMultiline = txtAlbaranDocNum.Multiline;
                txtAlbaranDocNum.Multiline = true;
                txtAlbaranDocNum.MinimumSize = new System.Drawing.Size(0, cmbAlbaranDocSerie.Height - 1);
                txtAlbaranDocNum.Height = cmbAlbaranDocSerie.Height - 1;
                txtAlbaranDocNum.Multiline = tmpMultiline;
            }
        }

        /// <summary>
        ///  Al salir de la caja de éste control, si no está en ReadOnly, comprueba el contenido de la misma y establece la serie para el documento en caso de necesitarse.
        /// </summary>
        private void Evento_txtAlbaranDocNum_Leave(Object sender, EventArgs e)
        {
            if (this.txtAlbaranDocNum.ReadOnly == true) return;

            //Formateo valores
            String lcNumero = string.Empty; 
            String lcLetra = string.Empty;

            // Non-series entries are right-aligned to ten characters; series entries get an
            // eight-character number and a two-space letter when none is chosen, e.g. "123"
            // becomes five spaces followed by "123".
            if (_llFactSer == false || !_bFiltroSerie)
            {
                lcLetra = _cLetraDefecto;
                lcNumero = this._Numero.Trim().PadLeft(10);
            }
            else
            {
                lcLetra = (String.IsNullOrWhiteSpace(this._Letra) ? "  " : this._Letra);
                lcNumero = this._Numero.Trim().PadLeft(8);
            }

            // Lookup only runs with validation on, a non-blank number and the series filter on; a
            // blank entry skips it and is simply written back padded.
            if (_lValidar_Valores && (String.IsNullOrWhiteSpace(lcNumero) == false) && _bFiltroSerie)
            {
                // The sales document object is dynamic, so _HaveDocAccess, _Load and
                // _TipoDocumento are bound at run time and a missing member fails only when
                // reached.
                dynamic docVenta = new docventatpv.obveVanTPV();


                // En cuanto llame a este método, sickamiento real, que los Ewcontrols no tienen referencia a Sage.50.S2K150MD_3.
                // Al no montar el assembly no funcionará el documento sin access con m_codmd
                if (docVenta._HaveDocAccess(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")), lcNumero, (_llFactSer && _bFiltroSerie ? lcLetra : "  ")))
                {
                    // Company and letter use the same values as the access check, so the load
                    // targets the document just checked.
                    if (!docVenta._Load(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")), lcNumero, (_llFactSer && _bFiltroSerie ? lcLetra : "  ")))
                    {
                        // The wording depends on whether only tickets are being accepted.
                        if (_bFiltroNoAlbaranes)
                        {
                            FUNCTIONS._MessageBox("El ticket entrado no existe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("El albarán entrado no existe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        }

                        // Each rejection clears the number and returns early, so the formatted
                        // letter and number below are written only for accepted or unvalidated
                        // entries.
                        this._Numero = "";

                        return;
                    }
                    else
                    {
                        // After a successful load the document type is filtered: sales delivery
                        // notes are rejected when FiltroNoAlbaranes is set, tickets when
                        // FiltroNoTickets is set.
                        if (_bFiltroNoAlbaranes && docVenta._TipoDocumento == eTipoDocumento.AlbaranVenta)
                        {
                            FUNCTIONS._MessageBox("El ticket entrado no existe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            this._Numero = "";
                            return;
                        }

                        if (_bFiltroNoTickets && docVenta._TipoDocumento == eTipoDocumento.Ticket)
                        {
                            FUNCTIONS._MessageBox("El albarán entrado es un ticket", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            this._Numero = "";
                            return;
                        }
                    }

                }
                else
                {
                    // A failed access check rejects the entry the same way as a missing document.
                    FUNCTIONS._MessageBox("No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el cliente del mismo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    this._Numero = "";
                    return;
                }
            }

            this._Letra = lcLetra;
            this._Numero = lcNumero;
        }


        private void TxtAlbaranDocNum_Enter(object sender, EventArgs e)
        {
            ewtextbox ewTxt = (ewtextbox)sender;

            // A zero MaxLength means no fixed width, so the text is left as it is.
            if (ewTxt.MaxLength > 0)
            {
                if (String.IsNullOrWhiteSpace(ewTxt.Text))
                {
                    if (ewTxt.Text.Length < ewTxt.MaxLength)
                    {
                        // A blank box is filled with MaxLength spaces, so typing starts within a
                        // full-width field.
                        this._Numero = ewTxt.Text = new String(' ', ewTxt.MaxLength);
                    }
                }
                else
                {

                    int liLenActual = ewTxt.Text.Length;

                    // Non-blank text of a different length is left-padded to MaxLength; PadLeft
                    // does not shorten text that is already longer.
                    if (ewTxt.MaxLength.CompareTo(liLenActual) != 0)
                    {
                        this._Numero = ewTxt.Text = ewTxt.Text.PadLeft(ewTxt.MaxLength, ' ');
                    }

                    int liLenTrim = ewTxt.Text.Trim().Length;  //Obtengo la cadena sin espacios en blanco

                    // Clearing the selection first, then selecting MaxLength characters, selects
                    // the whole padded field including its leading spaces.
                    ewTxt.Select(0, 0);
                    ewTxt.Select(0, ewTxt.MaxLength);          //Selecciono todo el campo incluídos los espacios en blanco.
                }
            }
        }

        /// <summary>
        /// Letters are compared with trailing spaces removed, so "A" and "A " count as the same
        /// series; within one series the numbers are compared as text, not as numeric values.
        /// </summary>
        public int CompareTo(txtAlbaranDoc other)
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

        #endregion
    }
}
