/*
 * Connects assembly (model) articles to the hooks of purchase and sale document lines. On
 * purchases it refuses to change a line away from an assembly article and refuses non-zero
 * quantities, and when quantities are edited it forces them back to zero. On sales it checks a
 * typed assembly code against its MODELO row through MontajeInfo, then books or cancels the sale
 * or credit through the base Montaje methods, each keyed by the code. It also opens the assembly
 * selection form and allows a line to be deleted only when a COMPRAS/VENSER count for that line is
 * zero. Several methods set the shared _Serie field before calling base methods on this same
 * instance.
 */
#pragma warning disable 1591
using System.Linq;

namespace brinoria.serie{
/// <summary>Habilita el control de números de serie para cualquier artículo que en su dicha de datos principal tenga un valor para el campo MODELO + tiene una mantenimiento que permite crear todo el rango de modelos
///</summary>
public partial class Montaje : brinoria.serie.Serie {
	public enum eOperacionesCostemod{Insertar, Borrar}
} // End Class Montaje
/// <summary>Clase Montaje para los escenarios relacionados con compras
///</summary>
public class MontajeDocCompra : brinoria.serie.Montaje, brinoria.interficies.IComprasExtendidas {
	// Written from IComprasExtendidas: an assembly's stock is its own row, so there is nothing to
	// refresh.
	public void _Refrescar_Stocks(string cArticulo, string cAlmacen, string cTalla, string cColor){
	}

	/// <summary>
	/// Returns true without looking at the line, so this hook never stops a purchase line from
	/// being deleted.
	/// </summary>
	public bool _Delete(brinoria.interficies.IDocCompraLin toLinea, bool tlAbono){
		return true;
	}
	public bool _Obtener_Detalle(brinoria.interficies.IDocCompraLin toLinea, ref System.Data.DataTable tdtResultados){
		return true;
	}
	/// <summary>
	/// Two independent checks, and the first one that fails decides the message. The quantity check
	/// does not look at the article: any non-zero value such as 1 or -1 is refused and only 0
	/// passes. A null toValue converts to 0, and a value that cannot be converted throws.
	/// </summary>
	public bool _Operacion_Permitida(brinoria.interficies.IDocCompraLin toLinea, brinoria.docscompra.CampsDocCompraLin teCampo, object toValue, ref string tcMensajeRespuesta){
		// Reglas que se aplicarán al determinar si se permite una determinada operación en las LINEAS DE LOS DOCUMENTOS DE COMPRA.

		// solo saltará  en el update antes de modificar el articulo de la línea
		// *--------------------------------------------------------------------------
		if (teCampo == brinoria.docscompra.CampsDocCompraLin.Articulo && toLinea._oArticulo._EsMontaje) {
			tcMensajeRespuesta="No se permiten operaciones de compra para artículos configurados como modelos. ";
			return false;
        }

        if (teCampo == brinoria.docscompra.CampsDocCompraLin.Unidades) {
			if( !System.Convert.ToDecimal(toValue).Equals(decimal.Zero) ){
				tcMensajeRespuesta="No se permiten operaciones de compra para artículos configurados como modelos. ";
				return false;
			}
		}
		// *--------------------------------------------------------------------------
		return true;
	}
	public bool _Se_Puede_Borrar(brinoria.interficies.IDocCompraLin toLinea){
		return true;
	}
	/// <summary>
	/// Acts only on Unidades. When _Operacion_Permitida refuses the value, it resets the line,
	/// shows the refusal text and returns true. Any other field, or an accepted quantity, returns
	/// false so the caller carries on.
	/// </summary>
	public bool _Show(brinoria.interficies.IDocCompraLin toLinea, brinoria.docscompra.CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError){
		bool llResult = false;

		if(teCampo == brinoria.docscompra.CampsDocCompraLin.Unidades){
			string msg = string.Empty;
			if( ! this._Operacion_Permitida(toLinea, teCampo, toValue, ref msg)){
				// Units are zeroed before the line is flagged as using series, and then the series
				// count is cleared, so the line ends with no quantity and no serials.
				brinoria.serie.Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
				toLinea._UsaSeries = true;
				brinoria.serie.Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
				// The caller gets the base class error text, while the refusal text from
				// _Operacion_Permitida goes only to the message box.
				tcMensajeError = this._Error_Message;
				llResult=true;
				if(!string.IsNullOrWhiteSpace(msg))
					brinoria.functions.FUNCTIONS._MessageBox(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None, true);
			}
		}
		return llResult;
	}
	public bool _Update(brinoria.interficies.IDocCompraLin toLinea){
		return true;
	}
	public bool _Update(brinoria.interficies.IDocCompraCab toCabecera, System.Collections.Generic.IEnumerable<brinoria.interficies.IDocCompraLin> toLineas, brinoria.docscompra.CampsDocCompraCab teCampo, object toValue){
		return true;
	}
} // End Class Montaje
/// <summary>Clase Montaje para los escenarios relacionados con ventas
///</summary>
public class MontajeDocVenta : brinoria.serie.Montaje, brinoria.serie.ILinVenDetOperable, brinoria.interficies.IVentasExtendidas {
        // Written from IVentasExtendidas, as clsSerieDocVenta does: serials follow header changes
        // only, a single line update is not supported.
        public bool _Update(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            throw new System.NotSupportedException();
        }

	/// <summary>
	/// Gives no list of allowed codes and reports false, leaving tlisValidas untouched.
	/// </summary>
	public bool _ObtenerSeriesPermitidas(ref System.Collections.Generic.List<string> tlisValidas) {
		return false;
	}
	/// <summary>
	/// Checks run in order: article, then warehouse, then existence and availability. A code is
	/// only reported as missing if it first passes the article and warehouse checks. A sale line
	/// accepts an available assembly and a credit line accepts only one that is not available, so
	/// the same code is valid for exactly one of the two.
	/// </summary>
	public bool _ComprobarValor(brinoria.serie.LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, brinoria.interficies.IDocumentLinea toLinea, ref string tcMensaje) {
		bool? llDisponible=null;
		MontajeInfo oModelo = new MontajeInfo(tcValor);
		if(!oModelo._ValidarArticulo(toLinea)){
			tcMensaje=string.Format("El montaje introducido no pertenece al artículo de la línea."+System.Environment.NewLine +"Montaje: {0}", tcValor);
			return false;
		}
		if(!oModelo._ValidarAlmacen(toLinea)){
			tcMensaje=string.Format("El almacén del modelo no corresponde al almacén del documento. Si desea asignar este modelo a este albarán antes debe realizar un albarán de traspaso."+System.Environment.NewLine +"Montaje: {0}", tcValor);
			return false;
		}
		llDisponible=oModelo._Disponible;
		// Three states are handled. Null is reported as a missing assembly, true means available
		// and false means taken.
		if(llDisponible !=null){
			bool llOk=false;
			if(tlAbono==false){
				// si es una línea de venta debe estar disponible
				llOk=llDisponible.GetValueOrDefault();
				if(!llOk){
					tcMensaje = "El montaje introducido está dado de baja.";
					return false;
				}
			}else{
				// si es abono debe estar dado de baja
				if(llDisponible==false){
					return true;
				}else{
					tcMensaje = "El montaje introducido no está dado de baja.";
					return false;
				}
			}
		}else{
			tcMensaje = "El montaje introducido no existe.";
			return false;
		}

		// Reached only on a sale line whose assembly is available.
		return true;

	}

	/// <summary>
	/// The line is treated as a credit if the caller says so or the record itself reports being
	/// one. A null from _EsUnAbono counts as a sale.
	/// </summary>
	public bool _Delete(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, bool tlAbono, object sender=null) {
		using(brinoria.serie.Montaje m = new brinoria.serie.Montaje(tcMontaje, toLinea)){
			if(tlAbono || m._EsUnAbono().GetValueOrDefault()){
				return m._Cancelar_Abono_Serie();
			}else{
				return m._Cancelar_Venta_Serie();
			}
		}
	}
	public bool _ConsultarDatos(brinoria.interficies.IDocumentLinea toLinea, ref System.Data.DataTable tdtDatos){
		return this._ConsultarVenser((brinoria.interficies.IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true);
	}
	/// <summary>
	/// Here the sale or credit direction comes only from the record's own _EsUnAbono, never from
	/// the line's sign.
	/// </summary>
	public bool _Save_NullToValue(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, object sender=null ) {
		using(brinoria.serie.Montaje m = new brinoria.serie.Montaje(tcMontaje, toLinea)){
			if(m._EsUnAbono().GetValueOrDefault()){
				return m._Abonar_Serie(toLinea);
			}else{
				return m._Vender_Serie(toLinea);
			}
		}
	}
    	/// <summary>
    	/// Both records are built from the field's new and old values. The direction is taken from
    	/// the new record alone, and the old record is cancelled with that same kind.
    	/// </summary>
    	public bool _Save_ValueToValue(brinoria.ewbase.ewCampo toMontajes, brinoria.interficies.IDocumentLinea toLinea, object sender=null ) {
		using(brinoria.serie.Montaje montajeNovalue = new brinoria.serie.Montaje((toMontajes._NewVal).ToString(), toLinea)){
			using(brinoria.serie.Montaje montajeOldValue = new brinoria.serie.Montaje((toMontajes._OldVal).ToString(), toLinea)){
				bool llOk = false;
				if(montajeNovalue._EsUnAbono().GetValueOrDefault()){
					llOk = montajeOldValue._Cancelar_Abono_Serie();//Abono
					// The non-short-circuit & still books the new assembly when cancelling the old
					// one failed. The result is true only if both steps succeed.
					llOk = montajeNovalue._Abonar_Serie(toLinea) & llOk ;//Abono
				}else{
					llOk = montajeOldValue._Cancelar_Venta_Serie();//Venta
					llOk = montajeNovalue._Vender_Serie(toLinea) & llOk;//venta
				}
				return llOk;
			}
		}
	}
	/// <summary>
	/// The reverse of _Save_NullToValue: the record's own credit flag chooses which cancellation
	/// runs.
	/// </summary>
	public bool _Save_ValueToNull(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, object sender=null ) {
		using(brinoria.serie.Montaje m = new brinoria.serie.Montaje(tcMontaje, toLinea)){
			if(m._EsUnAbono().GetValueOrDefault()){
				return m._Cancelar_Abono_Serie() ;
			}else{
				return m._Cancelar_Venta_Serie();
			}
		}
	}
	/// <summary>
	/// toPadre must be a LinVenDet of LinVenDetSeriesMontajes or the cast throws. The result is
	/// true whatever the user does in the dialog.
	/// </summary>
	public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea) {
		brinoria.serie.Forms.frmVentaSeriesMontajes ofrmVentSerie = new brinoria.serie.Forms.frmVentaSeriesMontajes();
		ofrmVentSerie._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeriesMontajes>)toPadre;
		ofrmVentSerie._ShowDialog();
		return true;
	}
	public bool _Show(object toPadre, bool tlReadOnly, brinoria.interficies.IDocumentLinea toLinea) {
		brinoria.serie.Forms.frmVentaSeriesMontajes ofrmVentSerie = new brinoria.serie.Forms.frmVentaSeriesMontajes();
		ofrmVentSerie._ReadOnly = tlReadOnly;
		ofrmVentSerie._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeriesMontajes>)toPadre;
		ofrmVentSerie._ShowDialog();
		return true;
	}
	/// <summary>
	/// The code is stored in _Serie on this instance before the base call and stays there
	/// afterwards.
	/// </summary>
	public bool _ActualizarPosicionTabla(string tcMontaje, string tcNumero, brinoria.interficies.IDocumentLinea toLinea) {
		this._Serie = tcMontaje;
		return this._ActualizarPosicionTabla_Venser(tcNumero, toLinea);
	}
	/// <summary>
	/// Loads the line's VENSER rows and cancels each one as a credit or a sale. A null line returns
	/// false. With a successful query and no rows it returns true. The results of the individual
	/// cancellations are not checked, and _Serie ends holding the last code processed.
	/// </summary>
	public bool _Delete(brinoria.docsven.Docsven.IDocVentaLin toLinea, bool tlAbono){
		string lcWhere = string.Empty;
		bool llResult = false;
		if(toLinea==null)
			return llResult;
		System.Data.DataTable ldtSeries = new System.Data.DataTable();
		llResult= this._ConsultarVenser((brinoria.interficies.IDocumentoLineaExtensiones)toLinea, ref ldtSeries, true);
		if(llResult && ldtSeries.Rows.Count > 0){
			if(tlAbono){
				foreach(System.Data.DataRow oIterator in ldtSeries.Rows){
					this._Serie = oIterator["serie"].ToString().Trim();
					this._Cancelar_Abono_Serie(toLinea);
					}
			} else{
				foreach(System.Data.DataRow oIterator in ldtSeries.Rows){
					this._Serie = oIterator["serie"].ToString().Trim();
					this._Cancelar_Venta_Serie(toLinea);
					}
			}
		}
		return llResult;
	}
	public bool _Obtener_Detalle(brinoria.docsven.Docsven.IDocVentaLin toLinea, ref System.Data.DataTable tdtResultados){
		return this._ConsultarVenser((brinoria.interficies.IDocumentoLineaExtensiones)toLinea, ref tdtResultados, true);

	}
	/// <summary>
	/// Refuses only a change to a different article code. string.Compare is case-sensitive, so "a1"
	/// against "A1" is refused. The (string) cast throws if toValue is not a string.
	/// </summary>
	public bool _Operacion_Permitida(brinoria.docsven.Docsven.IDocVentaLin toLinea, brinoria.docsven.CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta){
		// Reglas que se aplicarán al determinar si se permite una determinada operación en las LINEAS DE LOS DOCUMENTOS DE VENTA.

		if(teCampo == brinoria.docsven.CampsDocVentaLin.Articulo && string.Compare(toLinea._Articulo, (string)toValue) != 0){
			tcMensajeRespuesta="No se permite modificar el artículo, trabaja con series. "+ System.Environment.NewLine +"Pruebe a borrar el artículo e introducir uno de nuevo.";
			return false;
		}
		return true;
	}
	public bool _Se_Puede_Borrar(brinoria.docsven.Docsven.IDocVentaLin toLinea){
		return _Comprobaciones_Borrado_Series_Lineal(toLinea);
	}
	/// <summary>
	/// Loads the line's assembly detail and always shows its form for Unidades, returning true;
	/// other fields return false.
	/// </summary>
	public bool _Show(brinoria.docsven.Docsven.IDocVentaLin toLinea, brinoria.docsven.CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError){
		bool llResult = false;

		if(teCampo == brinoria.docsven.CampsDocVentaLin.Unidades){
			brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeriesMontajes> o = new brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeriesMontajes>();
			o._Lineas = toLinea;
			o._Load();
			if(toLinea is brinoria.docventatpv.obveVanLinTPV && System.Convert.ToDecimal(toValue) != 0.0m){
				// On a till line the quantity must match the number of non-empty codes for the
				// line to be invoiceable. For example, units -3 with 3 codes gives true, while 2
				// codes gives false and the document is evaluated again. Convert.ToInt32 rounds to
				// even, so 2.5 becomes 2.
				bool llEquals=System.Math.Abs(System.Convert.ToInt32(toValue))==o._lisCodigos.Count(ele=>!string.IsNullOrEmpty(ele._Codigo));
                (toLinea as brinoria.docventatpv.obveVanLinTPV)._LineaFacturable=llEquals;
				if(!llEquals)
					((brinoria.docventatpv.obveVanLinTPV)toLinea)._Evaluar_Documento_Facturable();
			}
			o._Show();
			tcMensajeError = this._Error_Message;
			llResult = true;
		}

		return llResult;
	}
	/// <summary>
	/// No cost is worked out here and false is returned.
	/// </summary>
	public bool _ObtenerCosteLinea(brinoria.docsven.Docsven.IDocVentaLin toLinea) {
        return false;
    }
    /// <summary>
    /// Counts the COMPRAS rows whose SERIE matches this line's VENSER rows. A credit line (negative
    /// units) counts rows with BAJA = 'S'; any other line counts rows with BAJA other than 'S'.
    /// Deletion is allowed only when the count is 0, and a failed query also blocks it.
    /// </summary>
    private static bool _Comprobaciones_Borrado_Series_Lineal(brinoria.docsven.Docsven.IDocVentaLin toLinea){
		string lcWhere = "";
		System.Data.DataTable ldtDatos = new System.Data.DataTable();
		bool llOk = false;
		bool llAbono = toLinea._Unidades < 0.0m;
		lcWhere = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA FROM " + db.DB.SQLDatabase("COMUNES", "COMPRAS");
		lcWhere += " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "VENSER") + " VENSER ON COMPRAS.SERIE = VENSER.SERIE ";
		lcWhere += "WHERE VENSER.EMPRESA = " + db.DB.SQLString(toLinea._Empresa) + " AND VENSER.ALBARAN  = " + db.DB.SQLString(toLinea._Numero);
		lcWhere += " AND VENSER.LETRA = " + db.DB.SQLString(toLinea._Letra) + " AND VENSER.LINEA = " + db.DB.SQLString(toLinea._LineaReal);
		if(llAbono){
			lcWhere += " AND COMPRAS.BAJA = 'S' ";
		}else{
			lcWhere += " AND COMPRAS.BAJA <> 'S' ";
		}
		llOk = db.DB.SQLExec(lcWhere, ref ldtDatos);
		if(llOk){
			// COUNT always returns one row, so Rows[0] exists whenever the query succeeded.
			llOk = System.Convert.ToInt32(ldtDatos.Rows[0]["CONTA"]) == 0;
		}
		return llOk;
	}
		/// <param name="toCabecera">Interfaz(Entidad) de cabecera</param>
		/// <param name="toLineas">Lista de líneas del documento</param>
		/// <param name="teCampo">Campo actualizado por el usuario</param>
		/// <param name="toValue">Valor actualizado por el usuario</param>
	public bool _Update(brinoria.docsven.Docsven.IDocVentaCab toCabecera, System.Collections.Generic.IEnumerable<brinoria.docsven.Docsven.IDocVentaLin> toLineas, brinoria.docsven.CampsDocVentaCab teCampo, object toValue){
		return true;
	}

} // End Class Montaje


public class MontajeInfo : brinoria.serie.ObjInfo {
	public MontajeInfo(string tcModelo): base(tcModelo){}

	/// <summary>
	/// Reads one MODELO row by code. DISPONIBLE is true only when NUM_VENT, NUM_DEPO and CLIENTE
	/// are all empty, so a filled CLIENTE alone makes the assembly taken.
	/// </summary>
	protected override void ObtenerDatos(){
		string lcNombre=string.Empty;
		System.Data.DataTable ldt = new System.Data.DataTable();
		brinoria.db.DB.SQLExec("SELECT ARTICULO, ALMACEN, (CASE WHEN NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '' THEN " + brinoria.db.DB.SQLFalse() + " ELSE " + brinoria.db.DB.SQLTrue() + " END) as DISPONIBLE  FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODIGO = " + brinoria.db.DB.SQLString(this._Codigo), ref ldt);
		// Only the first row is used. A query that returns nothing, whether or not it failed, is
		// treated like an unknown code.
		if (ldt.Rows.Count > 0){

			this._cArticulo = System.Convert.ToString(ldt.Rows[0]["ARTICULO"]).TrimEnd();
			if(System.Convert.ToBoolean(ldt.Rows[0]["DISPONIBLE"])){
				this._lDisponible=true;
			}else{
				this._lDisponible=false;
			}
			this._cAlmacen = System.Convert.ToString(ldt.Rows[0]["ALMACEN"]).TrimEnd();

		}else{
			// Null availability marks a missing assembly, with empty article and warehouse values.
			this._lDisponible=null;
			this._cArticulo="";
			this._cAlmacen="";
		}
	}
}

} // End Namespace brinoria.serie
#pragma warning restore 1591
