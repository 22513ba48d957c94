/*
 * Lets invoice purchase lines pass their matching delivery note's previous-year check into a
 * caller's message, and stops virtual lines from being moved.
 */
using System;
// ReSharper disable CSharpWarnings::CS0108
// ReSharper disable ParameterHidesMember


namespace brinoria.docscompra {
	public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN {
		private void MirarDocumentoEjercicioAnterior(ref string tcMensaje) {
			bool llWarning = false;
			string lcLlave = _Numero.Trim();
			// The lookup key is the trimmed line number; with no match, tcMensaje is left
			// unchanged, and only tcMensaje reaches the caller.
			if (_oDocumentoRef._dicAlbaranes.ContainsKey(lcLlave))
				((ewDocCompraALBARAN) _oDocumentoRef._dicAlbaranes[lcLlave])._EsDocumentoEjercicioAnterior(ref llWarning, ref tcMensaje);
		}		

		public override bool _EsLineaMovible() {
			// Virtual lines are refused with a notice, while all other lines follow the base rule.
			if(_LineaVirtual) {
				_oDocumentoRef._MessageBox("No es posible mover la línea que identifica el albarán.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);				
				return false;
			}
			return base._EsLineaMovible();
		}
	}

}	// namespace brinoria.docscompra
