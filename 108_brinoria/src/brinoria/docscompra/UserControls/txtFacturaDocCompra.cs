/*
 * Wraps one text box for an invoice number and, when focus leaves it, uses that number to find and
 * load a record through the object held in _Documento. That object is reached only through dynamic
 * calls, so it must expose the members called here at run time. On leave, the left-padded number
 * is checked with _HaveDocAccess. If access is granted, the number is loaded directly for an
 * ewDocCompraFRA; otherwise it is turned into rows by _Albaranes_Factura and loaded, with a
 * selection dialog when there are several rows. _Refresh pulls the read-only state and invoice
 * number back from the document.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.docscompra.UserControls {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using brinoria.formul.Forms;
	using brinoria.interficies;
	using brinoria.objetos;
	using brinoria.@global;
	using System.Drawing.Design;

	/// <summary>
	/// Objeto usercontrol que puede ser posicionado en un contenedor control de windows.
	/// </summary>
	public partial class txtFacturaDocCompra : System.Windows.Forms.UserControl, IObjetoDocumento, IObjetoRefresh{
        #region Variables
        private object _oDocumento = null;
        private string _cPatron = string.Empty;
        private string _cPatronCorto = string.Empty;
        private string _cErrorFormato = string.Empty;
        /// <summary>
        /// Padding width for _Numero; the constructor overwrites it with the text box MaxLength, so
        /// 10 only holds until then.
        /// </summary>
        private int _lnLongNumero = 10;
        private bool _bReadOnly = false;
        private bool _lAplicarEstilos = true;
        /// <summary>
        /// Parámetro necesario para el docmanager
        /// </summary>
        public object _Documento {
            get {
                return _oDocumento;
            }
            set {
                _oDocumento = value;
            }
        }
        /// <summary>
        /// Aplican estilo Sattelite.
        /// </summary>
        [Category("Varios_Apariencia"), DefaultValue(true), Description("Aplicar estilos visuales al control."), DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos {
            get {
                return _lAplicarEstilos;
            }
            set {
                _lAplicarEstilos = value;
                // Forwarded to the inner text box on every set, so the control's style flag and
                // the box's style flag stay equal.
                txtFacturaDocCompraNum._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Obtiene o establece el número de un objeto txtFacturaDocCompra  EW_txtFacturaDocCompra.
        /// </summary>
        public string _Numero {
            get {
                // Pads on the left to _lnLongNumero, e.g. with width 10 the text " 123 " is
                // trimmed to "123" and returned as seven spaces followed by "123".
                return txtFacturaDocCompraNum.Text.Trim().PadLeft(_lnLongNumero);
            }
            set {
                // A null value skips the trim and is handed to the text box as is.
                if (value != null) { value = value.Trim(); }
                txtFacturaDocCompraNum.Text = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el número de un objeto txtFacturaDocCompra  EW_txtFacturaDocCompra.
        /// </summary>
        public string _Factura {
            get {
                return txtFacturaDocCompraNum.Text.Trim().PadLeft(_lnLongNumero);
            }
            set {
                if (value != null) { value = value.Trim(); }
                // The value is trimmed here and again by the _Numero setter, so both setters store
                // the same text.
                _Numero = value;
            }
        }

        /// <summary>
        /// Indica si el control está en modo de sólo lectura que es el valor predeterminado
        /// o si puede permitir modificaciones en una factura de compra.
        /// </summary>
        public bool _ReadOnly {
            get {
                return txtFacturaDocCompraNum.ReadOnly;
            }

            set {
                // Compares against the cached _bReadOnly, not the text box itself, so the box is
                // only updated when the cached value changes.
                if (_bReadOnly != value) {
                    _bReadOnly = value;
                    txtFacturaDocCompraNum.ReadOnly = _bReadOnly;
                }
            }
        }
        /// <summary>
        /// Indica y establece la fuente del texto del numero.
        /// </summary>
        public Font _Font {
            get {
                return txtFacturaDocCompraNum.Font;
            }
            set {
                txtFacturaDocCompraNum.Font = value;
            }
        }


		#endregion

		#region Constructores y destructores
		public txtFacturaDocCompra() {
			InitializeComponent();
            txtFacturaDocCompraNum.Leave += Evento_txtFacturaDocCompraNum_Leave;
            _cPatron = "^[0-9]*[T0-9]$";
            _cPatronCorto = "^[0-9]$";
            _cErrorFormato = "El formato del número de factura debe ser numérico. " + System.Environment.NewLine +
                            "Puede aparecer con una T final si pertenece a una facturación de tickets.";
            _cErrorFormato = "Formato incorrecto del número de factura: " + System.Environment.NewLine +
                            "Para facturas normales debe ser numérico. " + System.Environment.NewLine +
                            "Puede aparecer con una T final si pertenece a una facturación de tickets.";
            if (DesignMode) {
                txtFacturaDocCompraNum.MaxLength = 10;
            } else {
                // Outside design mode the maximum length comes from the global field-length lookup
                // for wn_factcompra.
                txtFacturaDocCompraNum.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            }
            // Ties the padding width to the maximum length, so a number read through _Numero is
            // always at least as wide as the longest one the box accepts.
            _lnLongNumero = txtFacturaDocCompraNum.MaxLength;
        }
		#endregion
		
		#region Metodos privados
		#endregion

		#region Eventos

		#endregion

        #region Eventos Controles

        /// <summary>
        /// Este evento se captura cuando se pierde el foco del control y sattelite lo utiliza
        /// como evento validar.
        /// </summary>
        protected virtual void Evento_txtFacturaDocCompraNum_Leave(object sender, System.EventArgs e)
        {
            // A read-only box keeps its text untouched and triggers no lookup.
            if (txtFacturaDocCompraNum.ReadOnly)
            {
                return;
            }
            string cLocalValue = string.Empty;
            // The padded form is what the document calls receive, matching the fixed width used by
            // _Numero.
            cLocalValue = _Numero.Trim().PadLeft(_lnLongNumero);
            // With no document or a blank box, the else branch writes the padded value back
            // through the setter, which trims it, so blank input ends up as an empty box.
            if (_oDocumento != null && !string.IsNullOrWhiteSpace(_Numero)){
                // Access is checked for the current company, read from the global wc_empresa
                // variable, before anything is loaded.
                if (((dynamic)_oDocumento)._HaveDocAccess(EW_GLOBAL._GetVariable("wc_empresa").ToString(), cLocalValue))
                {
                    DataTable dtRecordAbonos = new System.Data.DataTable();
                    DataRow drAbonoSel = null;

                    // Only this document type is loaded straight from the invoice number; any
                    // other type goes through the row lookup below.
                    if (_oDocumento != null && _oDocumento.GetType().Name == "ewDocCompraFRA")
                    {
                        if (!((dynamic)_oDocumento)._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), cLocalValue))
                        {
                            // A failed load clears the box, and the method then returns without
                            // showing a message.
                            _Numero = "";

                        }
                        return;
                    }

                    // Asks the document for the rows linked to this invoice number; each row must
                    // carry a "numero" column, which the later cases read.
                    dtRecordAbonos = ((dynamic)_oDocumento)._Albaranes_Factura(cLocalValue);

                    // A null table clears the box silently, unlike an empty table, which also
                    // shows a message.
                    if (dtRecordAbonos == null)
                    {
                        _Numero = "";
                        return;
                    }

                    switch (dtRecordAbonos.Rows.Count)
                    {
                        // With no rows, the box is cleared and a warning is shown through the
                        // document's own _MessageBox.
                        case 0:
                            _Numero = "";
                            ((dynamic)_Documento)._MessageBox("No se han encontrado albaranes para esta factura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;
                        // With exactly one row, that row's number is loaded without asking.
                        case 1:
                            ((dynamic)_Documento)._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), Convert.ToString(dtRecordAbonos.Rows[0]["numero"]));
                            break;
                        // With two or more rows, the user picks one in a modal Seleccionar dialog
                        // sized 645 by 400.
                        default:
                            // Changes only the caption shown for the "numero" column; the column
                            // name read after selection stays "numero".
                            dtRecordAbonos.Columns["numero"].Caption = "Número";
                            Seleccionar fAbono = new Seleccionar();
                            fAbono._Titulo = "Seleccionar albarán de compra";
                            fAbono._Boto_Aceptar = true;
                            fAbono._Width = 645;
                            fAbono._Height = 400;
                            fAbono._ReadOnly = false;
                            fAbono._Solo_lectura = true;
                            fAbono._Redimensionable = false;
                            fAbono._DataTable = dtRecordAbonos;
                            fAbono._ShowDialog();
                            // The selected row is only taken when the dialog closes with OK; any
                            // other result leaves drAbonoSel null and clears the box.
                            if (fAbono.DialogResult == DialogResult.OK)
                                drAbonoSel = fAbono._DataRowSelect;
                            fAbono = null;
                            if (drAbonoSel != null)
                                ((dynamic)_Documento)._Load(EW_GLOBAL._GetVariable("wc_empresa").ToString(), Convert.ToString(drAbonoSel["numero"]));
                            else
                                _Numero = "";
                            break;
                    }
                }
                else
                {
                    ((dynamic)_oDocumento)._MessageBox("No puede acceder al documento debido a que no tiene acceso de visibilidad sobre el proveedor del mismo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                    _Numero = "";
                }
            }
            else {
                _Numero = cLocalValue;
            }
        }

        #endregion
        #region Metodos publicos

		/// <summary>
		/// Interficie IObjetoRefresh.
		/// </summary>
		public void _Refresh() {
			// Read-only whenever a document is set and its own _Numero is not blank, so an already
			// loaded document cannot have its invoice retyped.
			_ReadOnly = (_oDocumento != null && !string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Numero));
			if (_oDocumento != null) {
				// The header's invoice number is copied into the box only while the document's
				// _Asi is blank; setting _Numero here does not raise Leave, so no lookup runs.
				if (string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Asi)) {
					_Numero = ((dynamic)_oDocumento)._Cabecera._Factura;
				}
			}
		}

        /// <summary>
         /// Coloca el foco sobre el número del control.
         /// </summary>
        public bool _Pasar_Foco_Numero()
        {
            // Returns false without moving focus when the box cannot take it, for example while it
            // is hidden or disabled.
            if (txtFacturaDocCompraNum.CanFocus)
            {
                txtFacturaDocCompraNum.Focus();
                return true;
            } else {
                return false;
            }
        }

        #endregion
    }
}
