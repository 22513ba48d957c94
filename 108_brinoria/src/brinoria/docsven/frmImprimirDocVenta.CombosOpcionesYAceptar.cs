/*
 * Prepares and runs printing or export of a sales document from this dialog. _Cargar_Combos fills
 * the print-type and sort combos from the document's print object, and _Opciones_Defecto sets the
 * initial checkbox states. _DoConfigurar copies the control values onto _oDocumento._DocPrint and
 * returns it. _DoAceptar prints the object it receives; when exporting, it listens for the
 * export-finished event so the handler can record the file path in _cRuta_exportacion before the
 * result is checked. The two checkbox handlers keep a breakdown from being checked on an unvalued
 * document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using Newtonsoft.Json;
using brinoria.interficies;
using brinoria.formul.UserControls;
using brinoria.ewbase.UserControls;

namespace brinoria.docsven
{
	public partial class frmImprimirDocVenta : brinoria.formul.Forms.FormPrintDialog
	{
		/// <summary>
		/// Builds an id/name table from the document's print options; the type panel is hidden when
		/// there are none.
		/// </summary>
		private void _Cargar_Combos()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("id", typeof(int));
			dataTable.Columns.Add("tipo", typeof(string));
			foreach (OpcionesImpresion item in _oDocumento._DocPrint._Opciones_Impresion)
			{
				dataTable.Rows.Add(item._Id, item._Nombre);
			}
            ewPanelComboTipo.Visible = dataTable.Rows.Count > 0;
			cmbTipoImpresion.DataSource = dataTable;
			cmbTipoImpresion.ValueMember = "id";
			cmbTipoImpresion.DisplayMember = "tipo";
			cmbOrdenar.DataSource = _oDocumento._DocPrint._CamposOrdenacion;
			cmbOrdenar.DisplayMember = "_Nombre";
			// With no value member, the selected value is the whole sort-field object rather than
			// one of its properties.
			cmbOrdenar.ValueMember = null;
			if (EW_GLOBAL._EsAsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
			{
				// The chained assignment hides both the sort label and its combo.
				ewlabel2.Visible = (cmbOrdenar.Visible = false);
			}
		}

		private void _Opciones_Defecto()
		{
			chkValorado.Checked = _lValorarAlbaran;
			chkDesglosar.Checked = _lValorarAlbaran;
		}

		protected override void _DoAceptar(IDocPrint toDocPrint)
		{
			DocPrintVenta docPrintVenta = toDocPrint as DocPrintVenta;
			// Removing first means repeated Accepts on the same object never leave more than one
			// subscription; removing an absent handler does nothing.
			docPrintVenta._Evento_Exportacion_Finalizada -= EventoDocPrint_Exportacion_Finalizada;
			if (_Exportar)
			{
				docPrintVenta._Evento_Exportacion_Finalizada += EventoDocPrint_Exportacion_Finalizada;
			}
			// The file check runs only when _Print returns true, an export to a file was requested
			// and a path was reported.
			if (docPrintVenta._Print() && _Exportar && _TipoDestinoExportacion == ewTiposDestinoExportacion.Archivo && !string.IsNullOrWhiteSpace(_cRuta_exportacion))
			{
				if (!FUNCTIONS._Existe_Fichero(_cRuta_exportacion, 30))
				{
					_MessageBox("No se ha encontrado el documento " + _cRuta_exportacion + ".", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				else if (DialogResult.Yes == _MessageBox("¿ Desea ver el documento " + _cRuta_exportacion + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
				{
					// Opens the file with the shell's default application for its type.
					System.Diagnostics.Process.Start(_cRuta_exportacion);
				}
			}
		}

		protected override IDocPrint _GetDocPrint()
		{
			return _oDocumento._DocPrint as DocPrintVenta;
		}

		protected override IDocPrint _DoConfigurar()
		{
			DocPrintVenta docPrintVenta = _oDocumento._DocPrint as DocPrintVenta;
			if (docPrintVenta != null)
			{
				docPrintVenta._Agrupar_Articulo = chAgruparArticulo.Checked;
				docPrintVenta._EmailAut = _EnvioAutomatico;
				docPrintVenta._Idioma = GetCodigoIdioma();
				docPrintVenta._Imprimir_Series = chImprimirSeries.Checked;
                docPrintVenta._Imprimir_Lotes = chImprimirLotes.Checked;
				docPrintVenta._IVA_Desglosado = chkDesglosar.Checked;
				docPrintVenta._Numero_Copias = Convert.ToInt32(nudCopias.Value);
				docPrintVenta._Destinatario_Email = _DestinoEmail;
				docPrintVenta._Ruta_Fichero = _DestinoFichero;
				// A template code is sent only when _lSage50 is set; otherwise an empty string.
				docPrintVenta._Template = (_lSage50 ? printTemplateSelector._Codigo : string.Empty);
				docPrintVenta._Printer = txtImpresora1._Codigo;
				docPrintVenta._PlantillaComunicado = _PlantillaComunicado;
				docPrintVenta._Vista_Preliminar = false;
				// Starts with no export format; the branches below override it only when
				// exporting.
				docPrintVenta._Formato_exportacion = DocPrint.eFormato_exportacion.Ninguno;
                // In multiple mode the bulk-mail control decides: _Accion 2 exports, 1 emails, and
                // any other value does neither.
                if (_TipoImpresion == enumerations.ImpresionNormalMultiple.Multiple)
                {
                    docPrintVenta._Exportar = ewImpresionMasivaMail._Accion == 2;
                    docPrintVenta._Email = ewImpresionMasivaMail._Accion == 1;
                    docPrintVenta._EmailAut = ewImpresionMasivaMail._Automatico;
                    docPrintVenta._Formato_exportacion = docPrintVenta._Obtener_formato_exportacion(ewImpresionMasivaMail._TipoExportacion);
                    docPrintVenta._Ruta_Fichero = ewImpresionMasivaMail._RutaExportacion;
                    docPrintVenta._MarcarImpreso = ewImpresionMasivaMail._MarcarImpreso;
                }
                else
                {
                    docPrintVenta._Exportar = _Exportar;
                    if (_Exportar)
                    {
                        docPrintVenta._Formato_exportacion = docPrintVenta._Obtener_formato_exportacion(_TipoExportacion);
                    }
                }

                // Order uses the combo position: 0 gives report 0, 1 gives report 0 as proforma, 2
                // gives report 3. Quotes use report 2, proforma only at position 1; all other
                // types use report 2 without proforma.
                switch ((eTipoDocumento)_oDocumento._TipoDocumento)
				{
				case eTipoDocumento.PedidoVenta:
                    docPrintVenta._Tipo_Report = (cmbTipoImpresion.SelectedIndex == 2) ? 3 : 0;
                    docPrintVenta._Proforma = (cmbTipoImpresion.SelectedIndex == 1);
					break;
				case eTipoDocumento.PresupuestoVenta:
					if (cmbTipoImpresion.SelectedIndex == 1)
					{
						docPrintVenta._Proforma = true;
						docPrintVenta._Tipo_Report = Convert.ToByte(2);
					}
					else
					{
						docPrintVenta._Proforma = false;
						docPrintVenta._Tipo_Report = Convert.ToByte(2);
					}
					break;
				case eTipoDocumento.DepositoVenta:
					docPrintVenta._Tipo_Report = Convert.ToByte(2);
					docPrintVenta._Proforma = false;
					break;
				default:
					docPrintVenta._Tipo_Report = Convert.ToByte(2);
					docPrintVenta._Proforma = false;
					break;
				}
				docPrintVenta._Valorado = chkValorado.Checked;
                docPrintVenta._ObtenerConfigurarionOpcionesImpresionMultiple();
                // Reads the path back, since multiple mode may have replaced it with the bulk-mail
                // route.
                _DestinoFichero = docPrintVenta._Ruta_Fichero;
				_SaveLastUserAction();
			}
			// If the cast fails, null is returned and no settings are applied.
			return docPrintVenta;
		}

        private void EventoDocPrint_Exportacion_Finalizada(object sender, DocPrint.ExportEventArgs e)
        {
            if (sender != null)
                _cRuta_exportacion = e._Path;
        }

        /// <summary>
        /// Unchecking the valued option also clears the breakdown; each handler's condition stops
        /// the two from triggering each other endlessly.
        /// </summary>
        private void ChkValorado_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkValorado.Checked)
                chkDesglosar.Checked = false;
        }

        /// <summary>
        /// Checking the breakdown forces the valued option on.
        /// </summary>
        private void ChkDesglosar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDesglosar.Checked && !chkValorado.Checked)
                chkValorado.Checked = true;
        }
    }
}
