/*
 * Deletes the matching linked line, found by _nLineaReal, from the document stored in the parent
 * sale's _dicAlbaranes under _Letra plus _Numero. Addon hooks run before and after, and the before
 * hook can cancel. On success the key is queued in lstAlbaranesActualiza, and an emptied entry is
 * saved and dropped while others remain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using System.Linq;
using System.Data.SqlClient;
using brinoria.images;
using brinoria.docsven;
using static brinoria.docsven.obveVanFRA;
using brinoria.docventatpv;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class obveVanLinFRA : brinoria.docventatpv.obveVanLinTPV
	{
		private bool DeleteLineaAlbaran(bool tlUltimo, bool tlForzar)
		{
			bool lbVal = false;
			string lcKey = this._Letra + this._Numero;


			if (this._oDocVentaRef._dicAlbaranes.ContainsKey(lcKey))
			{
				// The stock flag is kept here, forced true for the delete, and restored at the
				// end.
				var llActualizaStock = ((obveVanTPV)this._oDocVentaRef._dicAlbaranes[lcKey])._lActualizaStock;
				obveVanTPV loAlbaran = ((obveVanTPV)this._oDocVentaRef._dicAlbaranes[lcKey]);
				loAlbaran._lActualizaStock = true;
				obveVanLinTPV loAlbaranLinAux = null;

				loAlbaranLinAux = loAlbaran._FindLinea(this._nLineaReal);

				// With no matching line, the result is true only for a nonzero _nTipoLinea.
				if (loAlbaranLinAux != null)
				{
					if (!this._oDocVentaRef._Addons_DeleteLinea(TipoExecute.Before, this))
						return false;

					lbVal = loAlbaranLinAux._Delete(false, tlUltimo, tlForzar);
					if (!lbVal)
						this._oDocVentaRef._Mensaje_Error = ((obveVanTPV)this._oDocVentaRef._dicAlbaranes[lcKey])._Mensaje_Error;

				}
				else
					lbVal = this._nTipoLinea != 0;

				if (lbVal)
				{
					this._oDocVentaRef.lstAlbaranesActualiza.Add(lcKey);

					// The last remaining entry is kept even when empty.
					if (this._oDocVentaRef._dicAlbaranes[lcKey]._Documento_Vacio() && this._oDocVentaRef._dicAlbaranes.Count > 1)
					{
						this._oDocVentaRef._dicAlbaranes[lcKey]._Save();
						this._oDocVentaRef._dicAlbaranes.Remove(lcKey);
					}

					if (this._oDocVentaRef._loAsiento != null && this._oDocVentaRef._loAsiento._Numero > 0 && !this._oDocVentaRef.lstAlbaranesActualiza.Contains(lcKey))
					{
						this._oDocVentaRef.lstAlbaranesActualiza.Add(lcKey);
					}

					this._oDocVentaRef._Addons_DeleteLinea(TipoExecute.After, this);
				}

				// The entry may have been removed above, so the restore checks for it again.
				if (!string.IsNullOrWhiteSpace(lcKey) && this._oDocVentaRef._dicAlbaranes.ContainsKey(lcKey))
					((obveVanTPV)this._oDocVentaRef._dicAlbaranes[lcKey])._lActualizaStock = llActualizaStock;

			}
			return lbVal;

		}


	}

}
