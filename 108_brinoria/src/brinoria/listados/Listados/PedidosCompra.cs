/*
 * Defines a purchase-order listing built on the supplier-orders listing, where the
 * `lMostrarlineas` option picks both the report file and the row columns used for navigation.
 * Without lines, the document and supplier codes come from `documento` and `proveedor`, and with
 * lines they come from `titulo` and `titulo2`. The two navigation buttons open the order screen,
 * using the company and document code, or the supplier screen. `_SetDefaultValues` wires the
 * show-lines checkbox so that unchecking it also unchecks show-notes. `_Valid` rejects two option
 * combinations before handing off to the base validation.
 */
#region " USING "
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
#endregion

namespace brinoria.listados.Listados {
	class PedidosCompra : PedidosProveedor {
        #region "Variables y codigo de navegacion"

        public override string _ReportFile { get {
				if (_Opcion_Logico("lMostrarlineas")) { return "list_pedidos_compra.opc2.report"; } else { return "list_pedidos_compra.opc1.report"; }
			} 
		}

		/// <summary>
		/// The company code is read from the global variable once, when the instance is created,
		/// and both navigation cases use this stored value.
		/// </summary>
		private String _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		public override void _Navigate(string tcKeyNavigate, DataRow trRow) {
			if (trRow == null) { return; }

			String lcCodDoc;
			if (!_Opcion_Logico("lMostrarlineas")) { lcCodDoc = Convert.ToString(trRow["documento"]);
			} else                                 { lcCodDoc = Convert.ToString(trRow["titulo"]); }

			switch (tcKeyNavigate) {
				case "Pedido":					
					String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
					String lcDocumentoNav = String.Empty;

					//'+Si no hay variable global de empresa no permite navegación
					if (!string.IsNullOrWhiteSpace(this._cEmpresa)) {
						// The document code is trimmed and right-aligned to width 10. For example,
						// "123" becomes seven spaces followed by 123, while codes of 10 or more
						// characters stay unchanged. If the company is blank, the code stays empty
						// and the error message is shown instead.
						if (!string.IsNullOrWhiteSpace(lcCodDoc)) { lcDocumentoNav = lcCodDoc.Trim().PadLeft(10); }						
					}

					if (!string.IsNullOrWhiteSpace(lcDocumentoNav)) {
						// The order screen receives the company followed by the padded document
						// number, in that order.
						this._Navegar(Clases.Listados.Pantalla.Pedicom, new List<string> { this._cEmpresa, lcDocumentoNav });
					} else {
						FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
					}

					break;
				case "Proveedor":
					String lcCodProveedor;
					if (!_Opcion_Logico("lMostrarlineas")) {
						lcCodProveedor = Convert.ToString(trRow["proveedor"]);
					} else {
						lcCodProveedor = Convert.ToString(trRow["titulo2"]);
					}

					// Supplier navigation needs a non-blank company, supplier code and document
					// code. If any one is blank, the supplier message is shown.
					if (!string.IsNullOrWhiteSpace(this._cEmpresa) && !string.IsNullOrWhiteSpace(lcCodProveedor) && !string.IsNullOrWhiteSpace(lcCodDoc)) {//'+Si no hay variable global de empresa no permite navegación
						this._Navegar(Clases.Listados.Pantalla.Proveedores, new List<string> { lcCodProveedor });
					} else {
						FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de proveedor.", "Ver proveedor", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
					}

					break;
				default:
					break;
			}
		}

		public override Dictionary<string, string> _NavigateButtons {
			// The keys must match the `case` labels in `_Navigate`, and the values are the button
			// captions.
			get { return new Dictionary<string, string> { { "Pedido", "Ver documento" }, { "Proveedor", "Ver proveedor" } }; }
			set { base._NavigateButtons = value; }
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

			if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chMostrarlineas")) {
				ewcheckbox lec = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
				// Removing the handler before adding it keeps repeated calls from attaching it
				// more than once.
				lec.CheckedChanged -= LoCheckNotas_CheckedChanged;
				lec.CheckedChanged += LoCheckNotas_CheckedChanged;
			}
		}

		private void LoCheckNotas_CheckedChanged(object sender, EventArgs e) {
			// Unchecking show-lines forces show-notes off, which matches the `_Valid` rule that
			// notes need lines.
			if (!(((ewcheckbox)sender).Checked) && diccionarioControlesOpciones.ContainsKey("chMostrarnotas")) {
				((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
			}
		}

		public override bool _Valid() {
			// Each option is read only when its key exists, so a listing without that option
			// counts it as false.
			var lbMostrarlineas = (_Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas"));
			var lbDescPP = (_Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr"));

			if (lbMostrarlineas && lbDescPP) {
				this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine + "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
				return false;
			}

			// Requesting notes without lines is rejected with its own message.
			if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas") && !(lbMostrarlineas)) { this._Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'."; return false; }

			// The base validation runs only after both local checks pass.
			return base._Valid();
		}
		#endregion
	}
}
