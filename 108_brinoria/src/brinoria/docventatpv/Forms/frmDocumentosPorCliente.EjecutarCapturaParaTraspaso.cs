/*
 * Moves lines from the selected source documents into the document held in _DocumentoOrigen, which
 * this code treats as the transfer destination, and returns true only after the transfer has run
 * and that document has been saved. The source line ids are gathered in a queue, and the
 * destination and recipient are filled in from the first id if either is missing. Each id is then
 * prepared into a source document, and any failed check aborts with a message to the user. A stock
 * shortfall only triggers a question the user may accept. Freight, works, channels and
 * observations are reconciled before the lines are transferred.
 */
using brinoria.formul;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
private bool EjecutarCapturaParaTraspaso()
{
			Queue<LineaDetalleId> idsDeDocumentosOrigen = ObtenerIdsDeDocumentosOrigen();
			_UsarDivisa = TrabajarTraspasoConDivisa();
			if (!TengoDocumentoDestino() || !TengoDestinatario())
			{
				string msgError;
				// Peek leaves the first id in the queue, so its lines are still transferred in the
				// loop below.
				if (!EstablecerDatosDestinoDesdePrimerElemento(idsDeDocumentosOrigen.Peek(), out msgError))
				{
					NotificarAlUsuario(msgError);
					return false;
				}
			}
			else if (!string.IsNullOrWhiteSpace(_DocumentoOrigen._Cabecera._Factura))
			{
				// Only an existing destination is checked for an invoice number; one just built
				// from the first id skips this test.
				NotificarAlUsuario(ERROR_DOCUMENTO_FACTURADO);
				return false;
			}
			if (_DocumentoOrigen._Solo_Lectura)
			{
				// The document's own error text is shown when it has one; otherwise the generic
				// read-only message is used.
				string mensajeSoloLectura = !string.IsNullOrWhiteSpace(_DocumentoOrigen._Mensaje_Error) ? _DocumentoOrigen._Mensaje_Error : ERROR_SOLO_LECTURA;
				NotificarAlUsuario(mensajeSoloLectura);
				return false;
			}
			List<dynamic> source = new List<dynamic>();
			List<LineaDetalleId> lineasSinSuficienteStockParaTraspaso = new List<LineaDetalleId>();
			while (idsDeDocumentosOrigen.Count > 0)
			{
				LineaDetalleId idLinea = idsDeDocumentosOrigen.Dequeue();
				// Lines short of stock are added to the shared list through ref, and null results
				// are dropped, so source can end up empty.
				object obj = PrepararDocumentoOrigenTraspasoLineas(idLinea, ref lineasSinSuficienteStockParaTraspaso);
				if (obj != null)
				{
					source.Add(obj);
				}
			}
			if (LosDocumentosOrigenContienenFuturosClientes(source))
			{
				string mensaje = ERROR_FUTURO_CLIENTE;
				NotificarAlUsuario(mensaje);
				return false;
			}
			if (source.Any())
			{
				string divisaOrigen = source.First()._Cabecera._Divisa;
				if (!((string)_DocumentoOrigen._Cabecera._Divisa).Equals(divisaOrigen))
				{
					NotificarAlUsuario("El documento destino tiene una divisa distinta. " + Environment.NewLine + "Este tipo de traspasos no están permitidos.");
					return false;
				}
			}
			string mensaje2;
			if (LosDocumentosOrigenContienenDocumentosEnUso(source, out mensaje2))
			{
				string mensajeEnUso = "No se permite traspasar desde documentos en uso. " + Environment.NewLine + "Documentos en uso:" + Environment.NewLine + mensaje2;
				NotificarAlUsuario(mensajeEnUso);
				return false;
			}
			if (lineasSinSuficienteStockParaTraspaso.Any())
			{
				string text = "Hay artículos que no disponen de suficiente stock para realizar el traspaso. ¿Desea continuar?";
				Dictionary<eBotonesMessagebox, string> botonesPersonalizados = new Dictionary<eBotonesMessagebox, string>
				{
					{
						eBotonesMessagebox.Yes,
						"Aceptar"
					},
					{
						eBotonesMessagebox.No,
						"Cancelar"
					},
					{
						eBotonesMessagebox.Cancel,
						"Ver detalle"
					}
				};
				// Button3, labelled "Ver detalle", is the default and returns Cancel, which opens
				// the read-only grid below; the grid's result then replaces the answer.
				DialogResult dialogResult = _MessageBox(text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, DialogResult.Cancel, botonesPersonalizados);
				if (dialogResult == DialogResult.Cancel)
				{
					DataTable dataTable = CrearDataTable(lineasSinSuficienteStockParaTraspaso);
					Seleccionar seleccionar = new Seleccionar();
					seleccionar._Titulo = "Líneas sin stock suficiente para traspaso";
					seleccionar._Boto_Aceptar = true;
					seleccionar._Width = 800;
					seleccionar._Height = 400;
					seleccionar._Texto_Cancelar = "Cancelar";
					seleccionar._Solo_lectura = true;
					seleccionar._Redimensionable = false;
					seleccionar._Texto_Aceptar = "Aceptar";
					seleccionar._DataTable = dataTable;
					dialogResult = seleccionar.ShowDialog();
				}
				if (dialogResult == DialogResult.Cancel || dialogResult == DialogResult.No)
				{
					// Setting the form's DialogResult to None keeps it open after an abort.
					base.DialogResult = DialogResult.None;
					return false;
				}
			}
			// Emptiness is checked after the stock prompt, so shortfall details are still offered
			// when nothing else remains.
			if (!source.Any())
			{
				NotificarAlUsuario("No hay nada que traspasar");
				return false;
			}
			if (CancelarPorDestinoSinGestionDePortes(source))
			{
				return false;
			}
			GestionDePortes(source);
			GestionDeObras(source);
			GestionDeCanales(source);
			GestionDeObservaciones(source);
			// Every source is validated before any transfer starts, so a single mismatch leaves
			// the destination untouched.
			if (!source.All((dynamic d) => ValidarMismoCliente(d, _DocumentoOrigen)))
			{
				NotificarAlUsuario("No se permite traspasar líneas de distintos clientes a un mismo documento");
				return false;
			}
			if (source.All((dynamic d) => ValidarCompatibilidadOrigenDestino(d, _DocumentoOrigen)))
			{
				source.ForEach(delegate(dynamic d)
				{
					EjecutarTraspsasoDocumento(d);
				});
				// Observations are assigned after all sources are transferred, and the destination
				// is saved once at the end.
				AsignarObservaciones();
				_DocumentoOrigen._SaveData();
			}
			else
			{
				return false;
			}
			return true;
}
    }
}
