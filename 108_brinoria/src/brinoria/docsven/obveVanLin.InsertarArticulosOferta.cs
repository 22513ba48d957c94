/*
 * Adds the gift line for an offer to a sales document, using the first row of the offer table. The
 * gift quantity comes from the ordered units and the offer's thresholds. The gift line is placed
 * after this line's associated lines, or appended at the end. If the gift article breaks down into
 * components, one line per component follows it. Add-on hooks run before and after, and the before
 * hook can cancel the whole insertion.
 */
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{

#region Protected - Metodos protegidos.

		/// <summary>
		/// Reads only row 0 of dtOferta; tlModifUnid together with lot or series use decides
		/// whether the extended insertion runs.
		/// </summary>
		protected virtual void _Insertar_Articulos_Oferta(decimal tnUnidades, System.Data.DataTable dtOferta, bool tlModifUnid)
		{
			if (string.IsNullOrWhiteSpace(this._oArticulo._Codigo)) {
				return;
			}

			#region Declara variables
			dynamic lDocVentaLin = null;
			decimal lnUnidRegalo1 = 0.0M;
			string lcEscandal = string.Empty;
			#endregion

			#region Control de ofertas por escandallo
			if (dtOferta.Rows.Count == 0) return;
			// With no offer rows or no gift article ("articulore"), nothing is inserted.
			if (string.IsNullOrWhiteSpace(dtOferta.Rows[0]["articulore"].ToString())) return;
			#endregion

			#region Control de líneas de regalo
			int lnPosicion = 0;

			// A line whose escandal code ends in "REG" is already a gift line, so it never spawns
			// another gift.
			if (this._Escandal.Trim().Length >= 3) {
				if (this._Escandal.Substring(this._Escandal.Trim().Length - 3, 3) == "REG")
					return;
			}
			#endregion

			#region Posibles antes de realizar ...
			System.Windows.Forms.DialogResult loResultado = System.Windows.Forms.DialogResult.None;

			if (this._Escandal.Trim().Length > 0)
				lnPosicion = this.Posicion_Primer_Numero_String(this._Escandal);


			// lcEscandal keeps the escandal text from the index returned by
			// Posicion_Primer_Numero_String onward, which becomes the key of the gift line.
			if (this._Escandal.Trim().Length > 0)
				lcEscandal = _Escandal.Substring(lnPosicion).Trim();
			else
				lcEscandal = "";



			// A false result from the before hook stops everything before any line is created.
			if (!this._Addons_Insertar_Articulos_Oferta(brinoria.interficies.TipoExecute.Before, dtOferta, ref loResultado)) {
				return;
			}


			#endregion

			#region Verifico regalo y cantidad mínima en la oferta
			decimal lnMin, lnMax, lnUnidRegalo;
			lnMin = Convert.ToDecimal(dtOferta.Rows[0]["desde"]);          //Unidades mínimas para introducir la oferta
			lnMax = Convert.ToDecimal(dtOferta.Rows[0]["hasta"]);          //Unidades máximas a introducir la oferta
			lnUnidRegalo = Convert.ToDecimal(dtOferta.Rows[0]["regalo"]);  // Unidades de regalo

			// Example: 25 units with desde 10, hasta 0 and regalo 2 gives Truncate(25/10)*2 = 4
			// gifts. When desde is not above hasta, the gift is regalo as a flat amount.
			if (lnMin > lnMax && lnMin != 0)
				lnUnidRegalo1 = (System.Math.Truncate(Math.Abs(tnUnidades) / lnMin) * (lnUnidRegalo));
			else
				lnUnidRegalo1 = lnUnidRegalo;

			// The gift takes the sign of the ordered units, so -25 units gives -4.
			lnUnidRegalo1 *= Math.Sign(tnUnidades);
			#endregion

			#region Crea línea desde Articulos con datos asociados a lonica de escandallo (lote, unicajas, ... )
			// If a gift line with this key already exists, it is reused and only its quantities
			// are set again below.
			lDocVentaLin = this._oDocVentaRef._FindEscandal(lcEscandal.Trim() + "REG");
			if (lDocVentaLin == null) {
				if (string.IsNullOrWhiteSpace(this._Escandal)) {
					lcEscandal = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
					this._Escandal = "REG" + lcEscandal.Trim();
				} else if (!this._cEscandal.Contains("REG")) {
					this._Escandal = "REG" + this._Escandal;
				}
				dynamic loDocVentaLineas = this._Lineas_Asociadas();
				int lnExiste = 0;
				if (loDocVentaLineas != null && loDocVentaLineas.Count > 0) {
					lnExiste = loDocVentaLineas[loDocVentaLineas.Count - 1]._Linea;
				} else {
					lnExiste = this._Linea;
				}
				// When the line cannot go at the end, it is inserted right after the last
				// associated line, or after this line.
				if (!this._oDocVentaRef._Puedo_Insertar_Linea_Final(lnExiste)) {
					lnExiste++;
					lDocVentaLin = this._oDocVentaRef._InsertLinea(lnExiste);
				} else {
					lDocVentaLin = this._oDocVentaRef._AddLinea();
				}

				lDocVentaLin._cEscandal = lcEscandal.Trim() + "REG";
				lDocVentaLin._Establecer_Propiedades(dtOferta.Rows[0]["articulore"].ToString(), dtOferta.Rows[0]["tallare"].ToString(), dtOferta.Rows[0]["colore"].ToString(), tlPreguntarTallaColor: false);
				lDocVentaLin._cDefinicion = dtOferta.Rows[0]["nombre"].ToString();
				lDocVentaLin._cTipoIva = dtOferta.Rows[0]["tipo_iva"].ToString();
				lDocVentaLin._nCoste = Convert.ToDecimal(dtOferta.Rows[0]["cost_ult1"]);




				lDocVentaLin._cFamilia = lDocVentaLin._oArticulo._Campo("familia").ToString();
			}
			#endregion

			#region Inserta líneas en EW_DOCUVENDLIN, líneas de oferta y montaje
			decimal lnPeso = 0.0M;
			decimal lnCaja = 0.00M;

			if (lDocVentaLin._oDocVentaRef._llPeso && !string.IsNullOrWhiteSpace(lDocVentaLin._oArticulo._Campo("peso"))) {
				// The article weight is parsed after replacing dots with commas.
				lnPeso = Convert.ToDecimal(Convert.ToString(lDocVentaLin._oArticulo._Campo("peso")).Trim().Replace(".", ","));
			}

			lnCaja = Convert.ToDecimal(lDocVentaLin._oArticulo._Campo("unicaja"));

			// With a box size and the offer's "cajas" flag, the gift counts boxes: unicaja 6 and 4
			// gifts give 4 boxes and 24 units.
			if (lnCaja != 0 && Convert.ToBoolean(dtOferta.Rows[0]["cajas"])) {
				lDocVentaLin._nCajas._NewVal = lnUnidRegalo1;
				lDocVentaLin._nUnidades._NewVal = lnCaja * lnUnidRegalo1;
				lDocVentaLin._nPeso._NewVal = lnCaja * lnUnidRegalo1 * lnPeso;
			} else {
				lDocVentaLin._nUnidades._NewVal = lnUnidRegalo1;
				lDocVentaLin._nPeso._NewVal = lnUnidRegalo1 * lnPeso;
			}

			// Extended insertion is skipped only when the article uses lots or series and the
			// units were modified.
			if (!(this._UsaLotes || this._UsaSeries) || !tlModifUnid) {
				this._Insertar_Articulos_Oferta_Extendido(lDocVentaLin);
			}
			lDocVentaLin._Recalcular_Stock();

			int lnDesglose = (int)lDocVentaLin._oArticulo._Campo("desglose");
			if (lnDesglose >= 1 && this._Evitar_Desglose_Montaje() == false) {
				System.Data.DataTable dtMontaje = new System.Data.DataTable();

				dtMontaje = (System.Data.DataTable)lDocVentaLin._oArticulo.Escandallo;
				if (dtMontaje.Rows.Count > 0) {
					if (string.IsNullOrWhiteSpace(this._Escandal)) {
						lcEscandal = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
						this._Escandal = "REG" + lcEscandal.Trim();
					} else {
						lcEscandal = this._Escandal;
					}

					lnPosicion = (int)lDocVentaLin._Linea;
					// Checked once from the gift line's position; if it is false, components are
					// inserted one after another below the gift line.
					bool lExisteRegalo = (bool)this._oDocVentaRef._Puedo_Insertar_Linea_Final(lnPosicion);

					foreach (DataRow _odt in dtMontaje.Rows) {
						if (!lExisteRegalo) {
							lnPosicion++;
							lDocVentaLin = this._oDocVentaRef._InsertLinea(lnPosicion);
						} else {
							lDocVentaLin = this._oDocVentaRef._AddLinea();
						}


						// Each component gets its per-unit quantity times the gift quantity.
						lDocVentaLin._Establecer_Propiedades(_odt["componente"].ToString(), _odt["talla"].ToString(), _odt["color"].ToString(), (lnUnidRegalo1 * Convert.ToDecimal(_odt["unidades"])), tlPreguntarTallaColor: false);

						lDocVentaLin._cDefinicion = lDocVentaLin._oArticulo._Campo("nombre").ToString();
						// Desglose 4 leaves the component's VAT type empty.
						lDocVentaLin._cTipoIva = (lnDesglose != 4) ? lDocVentaLin._TipoIva : "";
						// Component lines are tagged with the escandal code plus "LIN", while the
						// gift line is tagged with "REG".
						lDocVentaLin._cEscandal = lcEscandal + "LIN";
					}
				}

				brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtMontaje);
			}
			#endregion


			#region Posibles a realizar después ...
			// The after hook's return value is ignored.
			this._Addons_Insertar_Articulos_Oferta(brinoria.interficies.TipoExecute.After, dtOferta, ref loResultado);
			#endregion

			// Saves the last line assigned: the final component line if any were created,
			// otherwise the gift line.
			lDocVentaLin._Save();
		}
		#endregion
		}
	}
}
