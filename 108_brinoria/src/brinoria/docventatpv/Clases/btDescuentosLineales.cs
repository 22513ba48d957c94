/*
 * Adds a sales-ticket button that applies a discount to one line. On click it checks the document,
 * then picks the line: either a line preset in _DocLinea, which is used once, or the grid's
 * current row. It gets the discount from a VFP function or from a dialog. It turns that discount
 * into a percentage of the line's base amount, stores it in _Dto1 and recalculates the line. It
 * can also add a descriptive note line after the discounted line. _Documento and _GridArt must be
 * set before a click, since both are dereferenced without checks.
 */
using System;
using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.netvfp;
using brinoria.interficies;
using brinoria.docsven.UserControls;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.tpv.Forms;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.docventatpv.Clases
{
    public class btDescuentosLineales : ewbutton, IObjetoDocumento 
    {
		/// <summary>
		/// Line for the next click only; the click handler clears it after reading it, so later
		/// clicks use the grid's current row.
		/// </summary>
		private dynamic _oDocLinea;
		public dynamic _DocLinea 
		{
			get { return _oDocLinea; }
			set
			{
				_oDocLinea = value;
			}
		}

        private dynamic _oDocumento;
		public dynamic _Documento 
		{
			get { return _oDocumento; }
			set
			{
                _oDocumento = value;
			}
		}

        private gridArtDocVenta _oGridArt;
		public gridArtDocVenta _GridArt 
		{
			get { return _oGridArt; }
			set
			{
				_oGridArt = value;
			}
		}
    
        public btDescuentosLineales()
		{
			this.Text = "Descuentos lineales";
			this.Image = brinoria.images.Properties.Resources.discount;
			this.Click += new System.EventHandler(this.btDescuentosLineales_Click);
		}

        private bool _Find_Grid()
        {
            bool esta = false;
            Form fo = this.FindForm();

            if (fo != null)
            {
                Control[] ctls = fo.Controls.Find("gridArtDocVenta", true);

                if (ctls.Length > 0)
                {
                    _oGridArt = (gridArtDocVenta)ctls[0];
                    esta = true;
                }
            }

            return esta;
        }

		[ExcludeFromCodeCoverage]
        private void btDescuentosLineales_Click(object sender, System.EventArgs e)
		{
			bool           Es_MonedaEmpresa       = false;
            decimal        ImporteBase            = 0m;
            decimal        PorcentajeDescuento    = 0m;
            decimal        Descuento              = 0m;
            bool           RealizarNota           = false;
            bool           TipoDescuento          = false;
            decimal        ValorDescuento         = 0m;
			
			// Each guard below ends the click without changing anything; most messages go through
			// the document's own message box.
			if (_Documento == null)
				return;

			if (string.IsNullOrWhiteSpace(_Documento._Numero))
				return;

			if (_Documento._TipoDocumento != eTipoDocumento.Ticket)
            {
                _Documento._MessageBox("Solo aplicable a documentos tipo ticket.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
				return;
			}

			if (_Documento._Documento_Vacio())
			{
                _Documento._MessageBox("Para aplicar un descuento lineal debe introducir artículos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			if (_Documento._Documento_CobradoOPagado())
			{
                _Documento._MessageBox("No es posible aplicar descuentos lineales, el documento está cobrado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

            try
            {
                // If reading the operator's permission throws, the error is logged and the
                // discount still goes ahead.
                if (!_Documento._Cabecera._oOperario._Permitir_Modificar_Descuentos)
                {
                    FUNCTIONS._MessageBox("El operario no tiene permisos para modificar descuentos.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                    return;
                }
            }
            //Si el operario es null
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

			dynamic DocLinea = null;
			if (_oDocLinea != null)
			{
				DocLinea = _oDocLinea;
				// Cleared so the preset line applies to this click alone.
				_oDocLinea = null;
			}
			else
			{
				DocLinea = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
			}
			// Fila always comes from the grid's current row, even when DocLinea was preset; the
			// checks below and the note position use this row.
			int Fila = _oGridArt._Grid.CurrentRow.Index;

			int indice = _oGridArt._Documento._Lineas[Fila]._Linea;

			if (string.IsNullOrWhiteSpace(_oGridArt._Documento._Lineas[Fila]._TipoIva))
			{
                _Documento._MessageBox("Para aplicar un descuento lineal debe introducir artículos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			if (Convert.ToDecimal(_oGridArt._Documento._Lineas[Fila]._Importe) == 0)
			{
                _Documento._MessageBox("Para aplicar un descuento lineal debe situarse en una línea con importe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			string[] Datos;

			string wc_separator = Convert.ToString(EW_GLOBAL._GetVariable("wc_separator"));
			string wc_point = Convert.ToString(EW_GLOBAL._GetVariable("wc_point"));

			// For example, with RowCount 3 and Fila 2 this is true, so the note is appended at the
			// end; otherwise it is inserted after the row.
			bool Ultimo = _oGridArt._Grid.RowCount == Fila + 1;

			// The returned value chooses the source of the discount: 0 or 1 use the VFP function,
			// and 2 opens the dialog.
			var Ejecutar_Funcion_Descuento_Lineal = ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);

			switch (Ejecutar_Funcion_Descuento_Lineal)
			{
				case 0:
				case 1:
					object[] pars = new object[] { _Documento._Numero, _Documento._Letra, DocLinea._Articulo, DocLinea._Linea };

					// The result is read as four '#'-separated fields: amount, note flag, type
					// flag and value. An empty result, or any other field count, ends the click
					// silently.
					string DescuentoLineal = NETVFP._Ejecutar_Funcion_VFP("DESCOM_TPV_NET", pars, false);
                    if (string.IsNullOrEmpty(DescuentoLineal))
                        return;

                    Datos                  = DescuentoLineal.Split('#');
					if (Datos.Length != 4)
					{
						return;
					}

					// The configured separator is replaced by the configured point before
					// Convert.ToDecimal parses the amount.
					Descuento              = Convert.ToDecimal(Datos[0].Replace(wc_separator, wc_point));
					// Only the exact lowercase text "true" sets a flag; "True" or "1" give false.
					RealizarNota           = Convert.ToBoolean(Datos[1] == "true");
					TipoDescuento          = Convert.ToBoolean(Datos[2]  == "true");
					ValorDescuento         = Convert.ToDecimal(Datos[3].Replace(wc_separator, wc_point));


					break;
				case 2:
					frmDescuentosLineales frm = new frmDescuentosLineales();
					frm._Documento = _Documento;
					frm._DocLinea = DocLinea;
					frm._ShowDialog();
					if (frm.DialogResult != System.Windows.Forms.DialogResult.OK)
					{
						return;
					}

					Descuento              = frm._Descuento;
					RealizarNota           = frm._Nota;
					TipoDescuento          = frm._TipoDescuento;
					ValorDescuento         = frm._ValorDescuento;
					


					break;
			}
			// Matching the header currency against the company currency chooses company-currency
			// or foreign-currency amounts below.
			Es_MonedaEmpresa = _Documento._Cabecera._Divisa == EW_GLOBAL._GetVariable("wc_moneda");
			// The base amount follows the header's VAT-included mode, so the discount is measured
			// against the same kind of amount the ticket shows.
			if (_Documento._Cabecera._IvaInc)
			{
				if (Es_MonedaEmpresa)
					ImporteBase = DocLinea._ImporteIva;
				else
					ImporteBase = DocLinea._ImporteDivisaIva;
			}
			else
			{
				if (Es_MonedaEmpresa)
					ImporteBase = DocLinea._Importe;
				else
					ImporteBase = DocLinea._ImporteDivisa;
			}

			// A zero base skips both the discount and the note, which also avoids dividing by
			// zero.
			if (ImporteBase != 0)
			{
				// For example, a discount of 5 on a base of 20 gives (5 / 20) * 100 = 25, which is
				// stored as _Dto1 before the line is recalculated.
				PorcentajeDescuento = (Descuento / ImporteBase) * 100;
				DocLinea._Dto1 = PorcentajeDescuento;
				DocLinea._Recalcular_Importe();

				if (RealizarNota)
				{
					dynamic Doc_Origen = null;

					if (Ultimo)
					{
                        Doc_Origen = _Documento._AddLinea();
					}
					else
					{
                        // The note goes at the position right after the discounted line's _Linea
                        // number.
                        indice = indice + 1;
                        Doc_Origen = _Documento._InsertLinea(indice);
					}

					// When TipoDescuento is true, the value is rounded with the currency's amount
					// mask and labelled with the currency name. Otherwise it is rounded with the
					// percentage mask and labelled "%".
					if (TipoDescuento)
					{
						ValorDescuento = _Documento._Cabecera._oDivisa._MascaraImporte.Redondeo(ValorDescuento);

						Doc_Origen._Definicion = "DESCUENTO LINEAL " + ValorDescuento.ToString(_Documento._Cabecera._oDivisa._MascaraImporte._Mascara_Net) + " " + _Documento._Cabecera._oDivisa._Nombre;
					}
					else
					{
						ewMascara Mascara = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
						ValorDescuento = Mascara.Redondeo(ValorDescuento);

						Doc_Origen._Definicion = "DESCUENTO LINEAL " + ValorDescuento.ToString(Mascara._Mascara_Net) + " % ";
					}

                    // The note line gets type 10 and is saved at once.
                    Doc_Origen._Tipo = 10;
					Doc_Origen._Save();
				}
			}
		}
	}
}
