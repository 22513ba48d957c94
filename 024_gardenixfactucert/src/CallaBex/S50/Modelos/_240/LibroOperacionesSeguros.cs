/*
 * Builds the insurance-operations book of a tax model. It loads VAT rows tied to insurance deposit
 * or cancellation operations, merges them per NIF and operation, keeps totals above 3005.06, and
 * turns them into registration or annulment records for model 240, chapter 5. Data enters through
 * the _Add* overrides, where UnirDatos joins invoice rows with the per-account status history and
 * sums amounts per NIF and operation. _DatosLoad then filters, merges and orders these rows into
 * _Filas, which the XML methods read. Status and history updates go through a lazily created
 * LibroFactucertBase helper that wraps this book, and history is keyed by account plus A for
 * cancellation or B for deposit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Interficies;

using brinoria.@global;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.functions;
using Sage.Reporting;
using brinoria.listados;
using brinoria.listados.Clases;


using brinoria.files;
using CallaBex.S50.Modelos;

using CallaBex.Batuz.Entities.ComModel;
using CallaBex.Batuz.Entities.ComModel._240;
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using gardenix.factucert.Negocio.ModelosFiscalLibros;

using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    /// <summary>
    /// Most members either feed the base's list-loading and XML pipeline or delegate to a second
    /// LibroFactucertBase instance built around this object.
    /// </summary>
    public class LibroOperacionesSeguros : gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase
    {
        #region Declaracion Variables y tipos

		/// <summary>
		/// This is the same model object as _oModeloFiscalLibros, cast to the Factucert model type.
		/// Only the constructor that takes a model sets it, so the parameterless constructor leaves
		/// it null and every member reading it needs that other constructor.
		/// </summary>
		private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
		/// <summary>
		/// Withdrawn insurance operations are built on first read from the model's
		/// _DatosBajasOperacionesSeguros rows, using _AddDatosIVABase with the output-VAT
		/// withdrawals info. The list is empty when there is no table or no rows, and it stays
		/// cached until _DescargarDatos drops it.
		/// </summary>
		protected List<IDatosIVA> _BajasOperacionesSeguros
		{
			get
			{
				if (_lstBajasOperacionesSeguros == null)
				{
					_lstBajasOperacionesSeguros = new List<IDatosIVA>();
					if (_oModeloFiscalCert._DatosBajasOperacionesSeguros != null && _oModeloFiscalCert._DatosBajasOperacionesSeguros.Rows.Count > 0)
					{
						_oModeloFiscalCert._DatosBajasOperacionesSeguros.AsEnumerable().ToList().ForEach((iva) => _lstBajasOperacionesSeguros.Add(_AddDatosIVABase(InformacionModelos.BajasIvaRepercutido, iva)));
					}
				}
				return _lstBajasOperacionesSeguros;
			}
		}
		private List<IDatosIVA> _lstBajasOperacionesSeguros = null;
		#endregion
		#region Setings

		#region Ruta icono
		#endregion
		#region Color fila
		/// <summary>
		/// A row turns red in two cases: the deadline of 31 January of the year after the row's
		/// exercise has passed, or _SIIEstado equals 3. For exercise 2023 the limit is 31/01/2024,
		/// so from 1 February 2024 every 2023 row is red whatever its state. The colour is written
		/// onto the row as well as returned.
		/// </summary>
		public override bool _EsRojo(IDatosIVA toFila)
		{

			DateTime ldVencido = Convert.ToDateTime("31/01/" + Convert.ToString(toFila._Ejercicio + 1));

			// The deadline is compared with today's date, not with any date on the row, so a row
			// can turn red just by time passing.
			if (DateTime.Today > ldVencido)
			{
				toFila._Color = Color.Red;
				return true;
			}

			if (toFila._SIIEstado == 3)
			{
				toFila._Color = Color.Red;
				return true;
			}

			return false;
		}
		#endregion
		#endregion

		/// <summary>
		/// Helper book created on first use around this instance; the status-table choice, the XML
		/// header data and the status updates all go through it. _DescargarDatos sets it back to
		/// null, so the next read builds a fresh one.
		/// </summary>
		protected gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase _oLibroFactuCert
		{
			get
			{
				if (loLibroFactuCert == null)
				{
					loLibroFactuCert = new gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase(this);
				}
				return loLibroFactuCert;
			}
		}
		private gardenix.factucert.Negocio.ModelosFiscalLibros.LibroFactucertBase loLibroFactuCert = null;

		/// <summary>
		/// Acceso a las tablas del modelo
		/// </summary>
		protected override DataTable _dtAutorizaciones
		{
			// Authorizations come from the helper's Factucert table, not from this book's own
			// data.
			get
			{
				return _oLibroFactuCert._dtAutorizacionesFactucert;
			}
		}

		/// <summary>
		/// Only fixes the presentation mode; _oModeloFiscalCert stays null with this constructor.
		/// </summary>
		public LibroOperacionesSeguros()
        {
			_PresentacionLibro = TipoPresentacionLibro.DatosDeclaracion;
		}

		public LibroOperacionesSeguros(IModeloFiscalLibros toModeloFiscalLibros)
			: base(toModeloFiscalLibros)
        {
			// The cast throws InvalidCastException when the model passed in is not a
			// ModeloFiscalLibrosFactucertBase.
			_oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
			_PresentacionLibro = TipoPresentacionLibro.DatosDeclaracion;

		}
	

		#region Metodos propios

		public override void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
		{
			string lcNombre = toColumn._Propiedad == CamposModelos.Personalizado ? toColumn._PropiedadNombrePersonalizado : toColumn._Propiedad.__Codigo();

			return;
		}

		/// <summary>
		/// Reads the send history of one row from the first registered history table, matching
		/// company, exercise, model, type SEG, account and an operation key. The key is A for a
		/// cancellation and B for any other operation. Rows come newest first, and the row's NIF is
		/// repeated as a constant column. When there is no history, the empty table is returned
		/// without captions.
		/// </summary>
		public override DataTable _GetHistorial(IDatosIVA toFila)
		{
			DataTable ldt = new DataTable();
			StringBuilder cSQLSelect = new StringBuilder();

			cSQLSelect.Append(@"
                    SELECT " + DB.SQLString(toFila._NIF, 0) + @" as NIF, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                    FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"                            
                    WHERE empresa = " + DB.SQLString(toFila._Empresa) + @"  
                        and periodo = " + DB.SQLString(toFila._Ejercicio) + @"
                        and modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @"
                        and tipo = 'SEG'                            
                        and cuenta = " + DB.SQLString(toFila._Codigo) + @"                         
                        and claveop = " + DB.SQLString(toFila._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION ? "A" : "B") + @"
                    ORDER BY fecha DESC
                    ");


			DB.SQLExec(cSQLSelect.ToString(), ref ldt);

			if (ldt != null && ldt.Rows.Count > 0)
			{
				// The conversion runs on every row while tipoenvio and estado still exist. Those
				// code columns are removed only afterwards, leaving the description columns for
				// display.
				ldt.AsEnumerable().ToList().ForEach(l => _ConvertirEnumerablesHistorial(l));

				ldt.Columns["NIF"].Caption = "NIF";
				ldt.Columns["fecha"].Caption = "Fecha";
				ldt.Columns["tipoenvdesc"].Caption = "Tipo envío";
				ldt.Columns["estadodesc"].Caption = "Estado";
				ldt.Columns["fichero"].Caption = "Respuesta";
				ldt.Columns.Remove("tipoenvio");
				ldt.Columns.Remove("estado");
			}

			return ldt;
		}

		protected override void _DefinicionLiteralesLibro()
		{
			// The base call goes first so that the three texts below replace whatever it assigned.
			base._DefinicionLiteralesLibro();

			base._Titulo = "Operaciones de seguros";
			base._Capitulo = "Capítulo de operaciones de seguros";
			base._Subcapitulo = "Capítulo de operaciones de seguros";
		}

		protected override void _DefinicionColumnasLibro()
		{
			//Primera linea
			// La Invocación a bases se debe de ejecutar en orden inverso a como se quiere que aparezcan las columnas en el pantalla.
			base._ColumnaSeleccion();
			base._ColumnaEstado();
			base._ColumnaTipoEnvio();
			base._ColumnaEstadoAEAT();
			base._ColumnaIncidencia();
			base._ColumnaProximoEnvio();

			//Segunda linea
			base._ColumnaNIF();
			base._ColumnaNombreRazonSocial();
			base._ColumnaImporte();
			// This call has no base prefix, so if _ColumnaTipoOperacionAsientos is overridden, the
			// override is used here, unlike the base-qualified calls around it.
			_ColumnaTipoOperacionAsientos();

			//Tercera
			base._ColumnaEjercicio();
			base._ColumnaCamposAdicionales();

		}

		/// <summary>
		/// De cada descripción de la fila a partir de _Descripciones_SII, la última descripción sera la visualizada
		/// </summary>
		protected override void _DescripcionesFila()
		{
			// Since the last applicable description is the one shown, this order gives
			// _DescripcionAceptadas priority over the other two.
			base._DescripcionRechazadasFueraPlazo();
			base._DescripcionAceptadasConErrores();
			base._DescripcionAceptadas();
		}

		protected override void _DefinicionBotones()
		{
			base._BotonCuenta();
		}

		protected override void _DefinicionTablasHistorial()
		{
			// _GetHistorial always reads index 0 of the history tables, so this must stay the
			// first table registered.
			base._AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISANUAL" });
		}

		protected override void _AsignarValores(DatosIVABase toFila, DataRow tdrFila)
		{
			base._AsignarValores(toFila, tdrFila);
		}

		/// <summary>
		/// Carga datos de facturas del periodo...
		/// </summary>
		/// <returns></returns>
		protected override bool _DatosLoad()
		{
			//Filtrar facturas emitidas o recibidas de seguros
			List<IDatosIVA> loFacturasEmitidas = new List<IDatosIVA>();
			// Collects deposit and cancellation rows from input VAT, output VAT and withdrawals
			// into _Filas, merges and thresholds them, and blanks every invoice number. Both
			// temporary lists start empty, so the later Count checks and Clear calls never meet
			// null.
			List<IDatosIVA> loFacturasRecibidas = new List<IDatosIVA>();

			if (_IVASoportado != null && _IVASoportado.Count() > 0)
			{
				// A row is kept only if its operation is deposit or cancellation and it also
				// passes _FiltrarRegistros.
				loFacturasRecibidas = _IVASoportado.Where(iva => (iva._Operacion == (int)eOperacionesAsientos.OP_SEGURO_DEPOSITO || iva._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION) && _FiltrarRegistros(iva)).ToList();
			}
			if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
			{
				loFacturasEmitidas = _IVARepercutido.Where(iva => (iva._Operacion == (int)eOperacionesAsientos.OP_SEGURO_DEPOSITO || iva._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION) && _FiltrarRegistros(iva)).ToList();
			}
			
			// The sort key is the NIF right-aligned to 15 characters, then _TipoRegIVA, then
			// _Factura, so NIFs of different lengths line up by their last characters. Received
			// rows are appended before issued ones.
			if (loFacturasRecibidas != null && loFacturasRecibidas.Count() > 0)
			{
				//ordenar por NIF
				loFacturasRecibidas.OrderBy(e => e._NIF.PadLeft(15) + e._TipoRegIVA + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
			}
			
			if (loFacturasEmitidas != null && loFacturasEmitidas.Count() > 0)
			{
				loFacturasEmitidas.OrderBy(e => e._NIF.PadLeft(15) + e._TipoRegIVA + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
			}


			//filtrar bajas de facturas
			if (_oModeloFiscalCert._DatosBajasOperacionesSeguros != null && _oModeloFiscalCert._DatosBajasOperacionesSeguros.Rows.Count > 0)
			{
				// Withdrawals pass through the same _FiltrarRegistros check but no operation
				// filter; they are appended after both invoice sides.
				_BajasOperacionesSeguros.Where(iva => _FiltrarRegistros(iva)).ToList().ForEach(iva => _Filas.Add(iva));
			}

			// Merging must run only after all three sources are in _Filas, because it rebuilds
			// _Filas from scratch.
			filtrarAgruparFilasOperacionesSeguros();

			//no se incluyen en el xml de registro los números de las facturas..
			_Filas.AsEnumerable().ToList().ForEach(r => r._Factura = "");

			loFacturasRecibidas.Clear(); loFacturasRecibidas = null;
			loFacturasEmitidas.Clear(); loFacturasEmitidas = null;
			return true;
		}

		

		/// <summary>
		/// Determinar cuales son las facturas que no se tienen que presentar en el libro (doble nif identificación && ssi deposito los importes menores a 3005,06 )
		/// Cuando uno de las operaciones 5 o 14 cree que no tiene que ser añadido un NIF con importe se elimina el valor que se añadió inicialmente..
		/// </summary>
		private void filtrarAgruparFilasOperacionesSeguros()
		{
			// Merges _Filas by account code and operation, then drops small totals. For each pair
			// the first row seen is kept. A later row is ignored when the kept row is excluded,
			// replaces it when the later row is excluded, and otherwise adds its amount to it. The
			// threshold is "300506" parsed and divided by 100, which gives 3005.06. Example: rows
			// of 2000 and 1500 on the same account and operation become one row of 3500, which
			// stays.
			decimal lnImporteMinimo = Convert.ToDecimal("300506", new System.Globalization.CultureInfo("es-ES"))/100;

			BindingList<ILibroFila> loFilasFiltradas = new BindingList<ILibroFila>();
			foreach (var fila in _Filas)
			{
				// The key is _Codigo together with _Operacion, so the same account under deposit
				// and under cancellation gives two separate rows.
				var loItemEnLista = loFilasFiltradas.Where(f => f._Codigo == fila._Codigo && ((IDatosIVA)f)._Operacion == ((IDatosIVA)fila)._Operacion).FirstOrDefault();
				
				
				if (loItemEnLista == null)
				{
					loFilasFiltradas.Add(fila);
					continue;
				}
				else if (loItemEnLista._ProximoEnvio == TipoEnvioModelos.Excluido)
				{
					// Once an excluded row holds the key, later rows for that key are discarded,
					// amounts included.
					continue;
				}
				else if (fila._ProximoEnvio == TipoEnvioModelos.Excluido || fila._ProximoEnvio == TipoEnvioModelos.Manual && fila._TipoEnvio == TipoEnvioModelos.Excluido)
				{
					//se elimina de la presentación la que ya se añadio, esta es excluida 
					loFilasFiltradas.Remove(loItemEnLista);
					// The && binds tighter than the ||, so a row replaces the kept one when its
					// next send is excluded, or when its next send is manual and its send type is
					// excluded. Replacing drops any amount already accumulated; the new row enters
					// with its own amount only.
					loFilasFiltradas.Add(fila);
					continue;
				}
				else
				{
					//si estan las dos se deja una con el importe acumulado
					loItemEnLista._Importe += fila._Importe;
					// The sum above is written into the object already held in loFilasFiltradas,
					// so the merged amount reaches _Filas when it is rebuilt.
					continue;
				}

			}

			//agrupar facturas por nif
			_Filas.Clear();
			// _Filas is cleared only after the loop has finished enumerating it. The threshold is
			// strict: a total of exactly 3005.06 is dropped.
			loFilasFiltradas.Where(f => f._Importe > lnImporteMinimo)
				.OrderBy(f => f._NIF).ToList().ForEach(f => _Filas.Add(f));
		}

		/// <summary>
		/// Determinar cuales son las cuentas que se tienen que presentar en el libro (doble nif identificación && ssi deposito los importes menores a 3005,06 )
		/// </summary>
		private List<string> filtroCuentasExencionEnOperacionesSeguros()
		{
			// Returns account code plus operation number left-padded to 4 for each pair whose
			// summed amount is at or below 3005.06. For example, account "4300001" with operation
			// 7 totalling 1000 gives "4300001   7". This inclusive limit is the complement of the
			// strict one used when merging.
			decimal lnImporteMinimo = Convert.ToDecimal("300506", new System.Globalization.CultureInfo("es-ES")) / 100;
			List<string> lstCuentasOperacionesSeguros = _Filas.GroupBy(f => new { codigo = Convert.ToString(f._Codigo), operacion = Convert.ToString(((IDatosIVA)f)._Operacion).PadLeft(4) })
				.Select(cuentas => new
				{
					codigo = cuentas.Key.codigo,
					operacion = cuentas.Key.operacion,
					totalimporte = cuentas.Sum(x => x._Importe)
				})
				.Where(c => c.totalimporte <= lnImporteMinimo)
				.Select(f => f.codigo + f.operacion)
				.ToList();

			return lstCuentasOperacionesSeguros;
		}

		/// <summary>
		/// Reopens rows that were accepted, or accepted with errors, when something changed: the
		/// amount differs from the historical one, or the last send type was excluded. It sets
		/// siiestado to 0 and siihist to true only if a historical amount exists and the current
		/// amount is at least 3005.06. Example: history 4000, now 4500, accepted gives a reset,
		/// while history 0 leaves the row untouched. Rows in any other state are left as they are.
		/// </summary>
		private void ActualizarEstadosModificaciones(ref DataRow tdrDataRowEstado)
		{
			// Under es-ES the dot is a group separator, so "300.506" reads as 300506, and dividing
			// by 100 gives the same 3005.06 used elsewhere.
			decimal lnImporteMinimo = Convert.ToDecimal("300.506", new System.Globalization.CultureInfo("es-ES")) / 100;
			// importehist is 0 when UnirDatos found no history row for the account and key.
			decimal lnImporteAnterior = Convert.ToDecimal(tdrDataRowEstado["importehist"]);
			decimal lnImporte = Convert.ToDecimal(tdrDataRowEstado["importe"]);
			int lnEstadoSii = Convert.ToInt32(tdrDataRowEstado["siiestado"]);
			int lntipoEnvioSii = Convert.ToInt32(tdrDataRowEstado["siitipenv"]);

			if (lnEstadoSii == (int)EstadoAEATModelos.Aceptada || lnEstadoSii == (int)EstadoAEATModelos.AceptadaConErrores)
			{
				if (lnImporte != lnImporteAnterior || lntipoEnvioSii == (int)TipoEnvioModelos.Excluido)
				{
					if (lnImporteAnterior != 0 && lnImporte >= lnImporteMinimo)
					{
						tdrDataRowEstado["siiestado"] = 0;
						tdrDataRowEstado["siihist"] = true;
					}
				}
				return;
			}

			return;
		}

		protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
		{
			return base._DatosSave(toDatos, ref tcSave);
		}

		
		#endregion

		#region Functions Time Out 
		/// <summary>
		/// Selecciona la tabla de estado Aducida
		/// </summary>
		private string _GetTablaEstado(string tcFactura, string tcCuenta)
		{
			// A blank account returns an empty table name. Otherwise the result is ESTIVASOP when
			// the invoice is found on the input side, and ESTIVAREP in every other case.
			if (string.IsNullOrWhiteSpace(tcCuenta)) return "";
			if (!_EsIvaSopor(tcFactura, tcCuenta)) return "ESTIVAREP";

			return "ESTIVASOP";
		}
		/// <summary>
		/// Makes the same choice without the blank-account guard, matching by invoice
		/// identification.
		/// </summary>
		private string _GetTablaEstado(IDatosIVA toDatos)
		{
			if (!_EsIvaSopor(toDatos)) return "ESTIVAREP";

			return "ESTIVASOP";
		}

		/// <summary>
		/// Selecciona la tabla de estado Aducida
		/// </summary>
		private bool _EsIvaSopor(IDatosIVA toDatos)
		{
			bool lbSob = false;

			if (_IVASoportado != null)
			{
				lbSob = _IVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();
			}
			if (!lbSob && _BajasIVASoportado != null)
			{
				lbSob = _BajasIVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();
			}
			if (!lbSob && _IVAExento != null)
			{
				lbSob = _IVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == TipoIVAEExento.Liquidado).Any();
			}
			if (!lbSob && _BajasIVAExento != null)
			{
				lbSob = _BajasIVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == TipoIVAEExento.Liquidado).Any();
			}
			return lbSob;
		}

		/// <summary>
		/// Selecciona la tabla de estado Aducida
		/// </summary>
		private bool _EsIvaSopor(string tcFactura, string tcCuenta)
		{
			bool lbSob = false;

			if (_IVASoportado != null)
			{
				lbSob = _IVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();
			}
			if (!lbSob && _BajasIVASoportado != null)
			{
				lbSob = _BajasIVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();
			}
			if (!lbSob && _IVAExento != null)
			{
				lbSob = _IVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == TipoIVAEExento.Liquidado).Any();
			}
			if (!lbSob && _BajasIVAExento != null)
			{
				lbSob = _BajasIVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == TipoIVAEExento.Liquidado).Any();
			}
			return lbSob;
		}

		/// <summary>
		/// Drops the cached withdrawals list and the helper book before the base unload, so the
		/// next access rebuilds both from the current model data.
		/// </summary>
		public override bool _DescargarDatos()
		{
			_lstBajasOperacionesSeguros?.Clear(); _lstBajasOperacionesSeguros = null;

			loLibroFactuCert = null;

			return base._DescargarDatos();
		}
		#endregion

		#region Comprobar Datos (XML)??

		/// <summary>
		/// Enviar a la lista!!!
		/// </summary>
		protected override void _AddIVARepercutido()
		{
			// Nothing is added when the table is null or empty. Otherwise an "orden" column is
			// added if missing, because UnirDatos sorts on it and copies it, and the merged rows
			// are then loaded as output VAT.
			if (_oModeloFiscalCert._DatosIVARepercutido != null && _oModeloFiscalCert._DatosIVARepercutido.Rows.Count > 0)
			{
				if (!_oModeloFiscalCert._DatosIVARepercutido.Columns.Contains("orden"))
				{//campo para ordenar..
					// An expression column with "0" makes every row read 0, so the sort falls
					// through to invoice, VAT type and account.
					_oModeloFiscalCert._DatosIVARepercutido.Columns.Add("orden", typeof(decimal), "0");
				}
				DataTable ldt = UnirDatos(_oModeloFiscalCert._DatosIVARepercutido);
				base._AddLista(InformacionModelos.IVARepercutido, ldt);
			}
		}

		/// <summary>
		/// No "orden" column is added here, so the input table must already carry it before
		/// UnirDatos reads it.
		/// </summary>
		protected override void _AddIVASoportado()
		{
			if (_oModeloFiscalCert._DatosIVASopor != null && _oModeloFiscalCert._DatosIVASopor.Rows.Count > 0)
			{
				DataTable ldt = UnirDatos(_oModeloFiscalCert._DatosIVASopor);
				
				base._AddLista(InformacionModelos.IVASoportado, ldt);
			}
		}

		protected override void _AddIVAExento()
		{
			if (_oModeloFiscalCert._DatosIVAExento != null && _oModeloFiscalCert._DatosIVAExento.Rows.Count > 0)
			{
				if (!_oModeloFiscalCert._DatosIVAExento.Columns.Contains("orden"))
				{//campo para ordenar..
					_oModeloFiscalCert._DatosIVAExento.Columns.Add("orden", typeof(decimal), "0");
				}

				DataTable ldt = UnirDatos(_oModeloFiscalCert._DatosIVAExento);

			
				base._AddLista(InformacionModelos.IvaExento, ldt);
			}
		}

		/// <summary>
		/// Withdrawal tables are copied as they are, without the join and grouping done by
		/// UnirDatos.
		/// </summary>
		protected override void _AddBajasIVASoportado()
		{
			if (_oModeloFiscalCert._DatosBajasIVASopor != null && _oModeloFiscalCert._DatosBajasIVASopor.Rows.Count > 0)
			{

				DataTable ldt = _oModeloFiscalCert._DatosBajasIVASopor.AsEnumerable().__CopyToDataTable();
			
				base._AddLista(InformacionModelos.BajasIvaSoportado, ldt);
			}
		}

		protected override void _AddBajasIVARepercutido()
		{
			if (_oModeloFiscalCert._DatosBajasIVAReper != null && _oModeloFiscalCert._DatosBajasIVAReper.Rows.Count > 0)
			{
				DataTable ldt = _oModeloFiscalCert._DatosBajasIVAReper.AsEnumerable().__CopyToDataTable();

				base._AddLista(InformacionModelos.BajasIvaRepercutido, ldt);
			}
		}

		protected override void _AddBajasIVAExento()
		{
			if (_oModeloFiscalCert._DatosBajasIVAExen != null && _oModeloFiscalCert._DatosBajasIVAExen.Rows.Count > 0)
			{
				DataTable ldt = _oModeloFiscalCert._DatosBajasIVAExen.AsEnumerable().__CopyToDataTable();
				
				base._AddLista(InformacionModelos.BajasIvaExento, ldt);
			}
		}

		/// <summary>
		/// Turns raw VAT rows into one row per NIF and insurance operation. Only rows of document
		/// type "N" with deposit or cancellation operations are used. Each is left-joined to
		/// Factucert rows of certificate type 2 by invoice number, and to the status history by
		/// account and key. Rows without history get state 0, send type 0, an empty incidence and a
		/// historical amount of 0. Returns null when the model has no Factucert data or the input
		/// is empty.
		/// </summary>
		private DataTable UnirDatos(DataTable tdtDataIva)
		{
			DataTable ldt = null;
			DataTable fact = null;

			if (((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert != null)
			{
				fact = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert;
				// Once Factucert data exists, this table is joined unconditionally. It is matched
				// on trimmed account plus claveop, so account "4300001 " with a cancellation
				// becomes "4300001A" on both sides.
				var estadosHistorial = _oModeloFiscalCert._DatosEstadosOperacionesSeguros;

				if (tdtDataIva.Rows.Count > 0)
				{
					// SEGUROS Soportadas o emitidas..
					ldt =
						(from iva in tdtDataIva.AsEnumerable().Where(fila => fila.Field<string>("tipodoc") == "N")
						 join reper in fact.AsEnumerable().Where(fila => fila.Field<int>("tipo_cert") == 2) on iva.Field<string>("factura") equals reper.Field<string>("numero") into g
						 from reperesp in g.DefaultIfEmpty()
						 where iva.Field<brinoria.contabilidad.eOperacionesAsientos>("operacion") == brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_DEPOSITO ||
						 iva.Field<brinoria.contabilidad.eOperacionesAsientos>("operacion") == brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_CANCELACION
						 orderby iva.Field<decimal>("orden"), iva.Field<string>("factura"), iva.Field<string>("tipo_iva"), iva.Field<string>("cuenta")
						 join esthist in estadosHistorial.AsEnumerable()
						 on iva.Field<string>("cuenta").Trim() + (iva.Field<int>("operacion") == (int)brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_CANCELACION ? "A" : iva.Field<int>("operacion") == (int)brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_DEPOSITO ? "B" : "")
						 equals esthist.Field<string>("cuenta").Trim() + esthist.Field<string>("claveop").Trim() into g2
						 from esproc in g2.DefaultIfEmpty()
						 select new
						 {
							 // In the per-invoice projection, importe is base plus VAT plus
							 // surcharge, for example 1000 + 210 + 0 = 1210. comunitario is fixed
							 // at 1 for every row.
							 empresa = Convert.ToString(iva["empresa"]),
							 factura = Convert.ToString(iva["factura"]),
							 siiestado = esproc != null ? Convert.ToInt32(esproc["siiestado"]) : 0,
							 siitipenv = esproc != null ? Convert.ToInt32(esproc["siitipenv"]) : 0,
							 siidoiope = valorPorDefectoTercero(Convert.ToInt32(iva["siidoiope"]), Convert.ToString(iva["cuenta"])),
                             siidoidec = valorPorDefectoTercero(Convert.ToInt32(iva["siidoidec"]), Convert.ToString(iva["cuenta"])),
                             tipo_iva = Convert.ToString(iva["tipo_iva"]),
							 siiframod = Convert.ToString(iva["siiframod"]),
							 siiautoriz = Convert.ToString(iva["_siiautoriz"]),
							 siidescope = Convert.ToString(iva["siidescope"]),
							 fecha = Convert.ToDateTime(iva["fecha"]),
							 fechaoper = Convert.ToDateTime(iva["fechaoper"]),
							 contado = Convert.ToInt32(iva["contado"]),
							 cuenta = Convert.ToString(iva["cuenta"]),
							 tipo = Convert.ToInt32(iva["tipo"]),
							 tipodoc = Convert.ToString(iva["tipodoc"]),
							 cif = Convert.ToString(iva["cif"]),
							 nombre = Convert.ToString(iva["nombre"]),
							 bimpo = Convert.ToDecimal(iva["bimpo"]),
							 porcen_iva = Convert.ToDecimal(iva["porcen_iva"]),
							 iva = Convert.ToDecimal(iva["iva"]),
							 porcen_rec = Convert.ToDecimal(iva["porcen_rec"]),
							 recargo = Convert.ToDecimal(iva["recargo"]),
							 siicasuex = Convert.ToInt32(iva["siicasuex"]),
							 siicanosu = Convert.ToInt32(iva["siicanosu"]),
							 comunitario = 1,
							 comunitario_c = Convert.ToInt32(iva["comunitario_c"]),
							 comunitario_pro = Convert.ToInt32(iva["comunitario_pro"]),
							 ivaexen = Convert.ToBoolean(iva["ivaexen"]),
							 iva_serv = Convert.ToInt32(iva["iva_serv"]),
							 operacion = Convert.ToInt32(iva["operacion"]),
							 siinumder = Convert.ToString(iva["siinumder"]),
							 siidoipla = Convert.ToInt32(iva["siidoipla"]),
							 asiento = Convert.ToInt32(iva["asiento"]),
							 direccion = Convert.ToString(iva["direccion"]),
							 codpost = Convert.ToString(iva["codpost"]),
							 poblacion = Convert.ToString(iva["poblacion"]),
							 provincia = Convert.ToString(iva["provincia"]),
							 ejercicio = Convert.ToString(iva["ejercicio"]),
							 siidoides = Convert.ToString(iva["siidoides"]),
							 siidoidoc = Convert.ToString(iva["siidoidoc"]),
							 idfiscal = Convert.ToInt32(iva["idfiscal"]),
							 letra_pais = Convert.ToString(iva["letra_pais"]),
							 orden = Convert.ToDecimal(iva["orden"]),
							 guid_id = Convert.ToString(iva["guid_id"]),
							 incidencia = esproc != null ? Convert.ToString(esproc["incidencia"]) : "",
							 siirazsuc = Convert.ToString(iva["siirazsuc"]),
							 siinifsuc = Convert.ToString(iva["siinifsuc"]),
							 siitesig = Convert.ToInt32(iva["siitesig"]),
							 siihist = Convert.ToBoolean(iva["opseghist"]),
							 importe = Convert.ToDecimal(iva["bimpo"]) + Convert.ToDecimal(iva["iva"]) + Convert.ToDecimal(iva["recargo"]),
							 importehist = esproc != null ? Convert.ToDecimal(esproc["importe"]) : 0
						 } into r
						 where r.operacion == (int)brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_DEPOSITO ||
						 r.operacion == (int)brinoria.contabilidad.eOperacionesAsientos.OP_SEGURO_CANCELACION
						 orderby r.cif
						 group r by new { r.cif, r.operacion } into ragrup
						 select new
						 {
							 // After grouping by NIF and operation, base, VAT, surcharge and
							 // importe are summed and every other field takes its maximum. Text
							 // fields therefore keep the highest value in string order, and
							 // booleans are true if any row is true.
							 ragrup.Key.cif,
							 ragrup.Key.operacion,
							 empresa = ragrup.Max(r => r.empresa),
							 factura = ragrup.Max(r => r.factura),
							 siiestado = ragrup.Max(r => r.siiestado),
							 siitipenv = ragrup.Max(r => r.siitipenv),
							 siidoiope = ragrup.Max(r => r.siidoiope),
							 siidoidec = ragrup.Max(r => r.siidoidec),
							 tipo_iva = ragrup.Max(r => r.tipo_iva),
							 siiframod = ragrup.Max(r => r.siiframod),
							 siiautoriz = ragrup.Max(r => r.siiautoriz),
							 siidescope = ragrup.Max(r => r.siidescope),
							 fecha = ragrup.Max(r => r.fecha),
							 fechaoper = ragrup.Max(r => r.fechaoper),
							 contado = ragrup.Max(r => r.contado),
							 cuenta = ragrup.Max(r => r.cuenta),
							 tipo = ragrup.Max(r => r.tipo),
							 tipodoc = ragrup.Max(r => r.tipodoc),
							 nombre = ragrup.Max(r => r.nombre),
							 bimpo = ragrup.Sum(r => r.bimpo),
							 porcen_iva = ragrup.Max(r => r.porcen_iva),
							 iva = ragrup.Sum(r => r.iva),
							 porcen_rec = ragrup.Max(r => r.porcen_rec),
							 recargo = ragrup.Sum(r => r.recargo),
							 siicasuex = ragrup.Max(r => r.siicasuex),
							 siicanosu = ragrup.Max(r => r.siicanosu),
							 comunitario = ragrup.Max(r => r.comunitario),
							 comunitario_c = ragrup.Max(r => r.comunitario_c),
							 comunitario_pro = ragrup.Max(r => r.comunitario_pro),
							 ivaexen = ragrup.Max(r => r.ivaexen),
							 iva_serv = ragrup.Max(r => r.iva_serv),
							 siinumder = ragrup.Max(r => r.siinumder),
							 asiento = ragrup.Max(r => r.asiento),
							 direccion = ragrup.Max(r => r.direccion),
							 codpost = ragrup.Max(r => r.codpost),
							 poblacion = ragrup.Max(r => r.poblacion),
							 provincia = ragrup.Max(r => r.provincia),
							 ejercicio = ragrup.Max(r => r.ejercicio),
							 siidoides = ragrup.Max(r => r.siidoides),
							 siidoidoc = ragrup.Max(r => r.siidoidoc),
							 idfiscal = ragrup.Max(r => r.idfiscal),
							 letra_pais = ragrup.Max(r => r.letra_pais),
							 orden = ragrup.Max(r => r.orden),
							 guid_id = ragrup.Max(r => r.guid_id),
							 incidencia = ragrup.Max(r => r.incidencia),
							 siirazsuc = ragrup.Max(r => r.siirazsuc),
							 siinifsuc = ragrup.Max(r => r.siinifsuc),
							 siitesig = ragrup.Max(r => r.siitesig),
							 siihist = ragrup.Max(r => r.siihist),
							 importe = ragrup.Sum(r => r.importe),
							 importehist = ragrup.Max(r => r.importehist)
						 }).__CopyToDataTable();
				}
			}

			if (ldt != null)
			{
				// Reopening runs on the grouped rows, so the summed amount of a NIF and operation
				// is compared with that group's historical amount.
				ldt.AsEnumerable().ToList().ForEach(datarow => ActualizarEstadosModificaciones(ref datarow));
			}
			return ldt;
		}

		/// <summary>
		/// Keeps a value of 1 or 2. Anything else becomes 1 for accounts _EsCliente accepts and 2
		/// for the rest; for example, 0 on such an account gives 1, and 5 on any other gives 2.
		/// </summary>
		private int valorPorDefectoTercero(int valor, string cuenta) {
			if (valor <1 || valor > 2)
            {
				if (brinoria.contabilidad.CONTABILIDAD._EsCliente(cuenta))
				{
					return 1;
				}
				else
                {
                    return 2;
                }
            }
			return valor;
		}


		//comprobar datos xml

		#region Obtener XML altas..

		/// <summary>
		/// Construye la cabecera del registro de alta de operaciones de seguros
		/// </summary>
		protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{

			// The header carries model 240, chapter 5 general transactions and the
			// insurance-operations subchapter. It also carries the operation key the helper
			// derives from the book operation type, and the exercise.
			OtraInfoTrascTributaria_OperacionesSegurosCom lRegistroRequest = new OtraInfoTrascTributaria_OperacionesSegurosCom();

			var llClaveOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

			((IOtraInfoTrascTributaria_OperacionesSegurosCom)lRegistroRequest).Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.Modelo240Capitulo5GeneralTransacciones, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.Modelo240SubcapituloOperacionesSeguro, llClaveOperacion, tnEjercicio);


			return lRegistroRequest;
		}

		/// <summary>
		/// Fills the registration request with one entry per row, in row order. Returns false
		/// without changes when the object is not an insurance-operations registration request.
		/// </summary>
		protected override bool _DatosXMLFilasAltas(ref object toOtrInfTrasTrib_OperacionesSeguros, List<ILibroFila> tstFilas)
		{
			if (!(toOtrInfTrasTrib_OperacionesSeguros is IOtraInfoTrascTributaria_OperacionesSegurosCom))
				return false;

			IOtraInfoTrascTributaria_OperacionesSegurosCom lOtraInformacionTributaria = (IOtraInfoTrascTributaria_OperacionesSegurosCom)toOtrInfTrasTrib_OperacionesSeguros;

			IOperacionSeguroCom[] lOperacionesSeguros = null;
			int lnFilas = tstFilas.Count;
			int i = 0;

			// The array is sized to the row count, and the loop fills every slot in order.
			lOperacionesSeguros = new OperacionSeguroCom[lnFilas];


			foreach (var liva in tstFilas)
			{
				string lcDimensionCuenta = "";
				// Before each entry is built, the helper's purchase or sale invoice conversion
				// runs, chosen by whether _EsCliente accepts the row's account.
				if (!CONTABILIDAD._EsCliente(liva._Codigo))
				{
					_oLibroFactuCert._ToXML._FacturaCompraSII(liva, out lcDimensionCuenta);
				}
				else
				{
					_oLibroFactuCert._ToXML._FacturaVentaSII(liva, out lcDimensionCuenta);
				}

				//validar si están informados los campos Identificación..Por defecto el nif español en parametros generales.
				List<int> llNifPasaporte = new List<int> { (int)TipoIdentificacionFiscal.NIF, (int)TipoIdentificacionFiscal.Pasaporte, (int)TipoIdentificacionFiscal.NIF };
				int lnTipoIdentificacion = Convert.ToInt32(liva._TipoIdentificacion);
				// Only the NIF and passport types fill Item_NIF here. The
				// other types leave it empty until _IdentificadorFiscal may set IDOtro.
				var tipoNif = llNifPasaporte.Contains(lnTipoIdentificacion);
				
				_oLibroFactuCert._TipoDocumentoIdentificativo(lnTipoIdentificacion);

				IOperacionSeguroCom lOperacionesSeguro = new OperacionSeguroCom();
				// Item_NIF starts as the normalized NIF for NIF and passport types and as empty
				// otherwise; _IdentificadorFiscal below may overwrite it or set IDOtro instead.
				lOperacionesSeguro.Declarado = new DocumentoPersonaCom()
				{
					Item_NIF = tipoNif ? FUNCTIONS.NormalizarCaracteresNif(liva._NIF) : "",
					ApellidosNombreRazonSocial = liva._NombreRazonSocial
				};
				
				// Cancellation maps to CancelacionOperacion and deposit to DepositoMinimal; any
				// other operation gets -1 cast to the enum.
				lOperacionesSeguro.ClaveOperacion = ((IDatosIVA)liva)._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION ? ClaveOperacionSeguroEnum.CancelacionOperacion 
					: ((IDatosIVA)liva)._Operacion == (int)eOperacionesAsientos.OP_SEGURO_DEPOSITO ? ClaveOperacionSeguroEnum.DepositoMinimal
					: (ClaveOperacionSeguroEnum)(-1);
				
				// The merged amount is handed to the helper with 2 as the decimals argument.
				lOperacionesSeguro.ImporteTotal = _oLibroFactuCert._ToXML._Importe(liva._Importe, 2);

				lOperacionesSeguro.OtraInformacionTrascendenciaTributaria = new OtraInformacionTrascendenciaTributariaPJCom();

				// This runs after the defaults above, so the NIF, IDOtro and name it sets are the
				// ones that stay.
				_IdentificadorFiscal(ref lOperacionesSeguro, liva);
				
				// Only adds a successor entity when the row carries one.
				entidadSucedida(lOperacionesSeguro.OtraInformacionTrascendenciaTributaria, liva);

				lOperacionesSeguros[i] = lOperacionesSeguro;
				i++;
			}

			lOtraInformacionTributaria.OperacionesSeguros = lOperacionesSeguros;

			return true;
		}

		/// <summary>
		/// When lTipoIdentificacion is false, fills an IDOtro from the row. The country is parsed
		/// from _LetraPais by enum name, ignoring case, and Enum.Parse throws for an unknown code.
		/// The ID type is chosen from the identification type, and the NIF is normalized. Types
		/// outside the switch leave IDType at its default, and true returns an empty IDOtroCom.
		/// </summary>
		private IDOtroCom _nIDOtroCom(bool lTipoIdentificacion, ILibroFila loLibroFila, int lnTipoIdentificacion)
		{
			IDOtroCom lIDOtro = new IDOtroCom();

			if (!lTipoIdentificacion)
            {
                lIDOtro.CodigoPais = (CallaBex.Batuz.Interfaces.Entities.CountryEnum)Enum.Parse(typeof(CallaBex.Batuz.Interfaces.Entities.CountryEnum), ((IDatosIVA)loLibroFila)._LetraPais, true);
                lIDOtro.CodigoPaisSpecified = true;

                switch (lnTipoIdentificacion)
                {
                    case (int)TipoIdentificacionFiscal.NIFIVA:
                        lIDOtro.IDType = CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum.NifConPrefijoPais;
                        break;
                    case (int)TipoIdentificacionFiscal.CertificadoResidencia:
                        lIDOtro.IDType = (CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum)1;
                        break;
                    case (int)TipoIdentificacionFiscal.DocumentoOficial:
                        lIDOtro.IDType = (CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum)2;
                        break;
                    case (int)TipoIdentificacionFiscal.OtroDocumento://otro documento
                        lIDOtro.IDType = (CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum)3;
                        break;
                    case (int)TipoIdentificacionFiscal.NoCensado:
                        lIDOtro.IDType = (CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum)4;
                        break;
                }
                
                lIDOtro.ID = FUNCTIONS.NormalizarCaracteresNif(loLibroFila._NIF);
			}

			return lIDOtro;
		}

		private void entidadSucedida(IOtraInformacionTrascendenciaTributariaPJCom OtraInformacionTrascendenciaTributaria, ILibroFila loLibroFila)
		{
			// A successor entity is added only when the successor name or NIF is not blank; both
			// are trimmed and the NIF is normalized.
			if (!string.IsNullOrWhiteSpace(((IDatosIVA)loLibroFila)._SIIRazSuc) || !string.IsNullOrWhiteSpace(((IDatosIVA)loLibroFila)._SIINifSuc))
			{
				OtraInformacionTrascendenciaTributaria.EntidadSucedida = new EntidadSucedidaCom()
				{
					NombreRazon = ((IDatosIVA)loLibroFila)._SIIRazSuc.Trim(),
					NIF = FUNCTIONS.NormalizarCaracteresNif(((IDatosIVA)loLibroFila)._SIINifSuc.Trim())
				};
			}
		}

		/// <summary>
		/// Separa los dos primeros caracteres de la factura como letra y devuelve el resto como número
		/// </summary>
		/// <param name="tcFactura"></param>
		/// <param name="tcLetra"></param>
		/// <returns></returns>
		private string _Factura(string tcFactura, out string tcLetra)
		{
			// Example: "FA 0012" gives letter "FA" and returns "0012". Input of two characters or
			// fewer sets an empty letter and returns the input untrimmed.
			if (tcFactura.Trim().Length > 2)
			{
				tcLetra = tcFactura.Trim().Substring(0, 2);
				tcFactura = tcFactura.Trim().Substring(2).Trim();
			}
			else
			{
				tcLetra = string.Empty;
			}
			return tcFactura;
		}
		#endregion
		#region Anular XML bajas
		/// <summary>
		/// Construye la cabecera del registro de anulación de operaciones de seguros
		/// </summary>
		protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{

			// Same header as the registration one, built on the annulment request type.
			OtraInfoTrascTributaria_OperacionesSeguros_AnulCom lRegistroRequest = new OtraInfoTrascTributaria_OperacionesSeguros_AnulCom();

			var llClaveOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
			((IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)lRegistroRequest).Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.Modelo240Capitulo5GeneralTransacciones, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.Modelo240SubcapituloOperacionesSeguro, llClaveOperacion, tnEjercicio);

			return lRegistroRequest;
		}

		/// <summary>
		/// Annulment counterpart of the registration rows: each entry identifies the declared party
		/// and the operation key, with no amount, name or successor. Returns false for a request of
		/// another type.
		/// </summary>
		protected override bool _DatosXMLFilasBajas(ref object toOtrInfTrasTrib_OperacionesSeguros, List<ILibroFila> tstFilas)
		{
			if (!(toOtrInfTrasTrib_OperacionesSeguros is IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
				return false;

			IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom lOtraInformacionTributaria = (IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)toOtrInfTrasTrib_OperacionesSeguros;

			IAnulacionOperacionSeguroCom[] lOperacionesSeguros = null;
			int lnFilas = tstFilas.Count;
			int i = 0;

			lOperacionesSeguros = new AnulacionOperacionSeguroCom[lnFilas];


			foreach (var liva in tstFilas)
			{
				string lcDimensionCuenta = "";
				if (!CONTABILIDAD._EsCliente(liva._Codigo))
				{
					_oLibroFactuCert._ToXML._FacturaCompraSII(liva, out lcDimensionCuenta);
				}
				else
				{
					_oLibroFactuCert._ToXML._FacturaVentaSII(liva, out lcDimensionCuenta);
				}

				//validar si están informados los campos Identificación..Por defecto el nif español en parametros generales.
				List<int> llNifPasaporte = new List<int> { (int)TipoIdentificacionFiscal.NIF, (int)TipoIdentificacionFiscal.Pasaporte, (int)TipoIdentificacionFiscal.NIF };
				var tipoNif = llNifPasaporte.Contains(Convert.ToInt32(liva._TipoIdentificacion));

				IAnulacionOperacionSeguroCom lOperacionesSeguro = new AnulacionOperacionSeguroCom();

				
				// Item_NIF is filled only for NIF and passport types; _IdentificadorFiscalBaja may
				// then replace it or add IDOtro.
				lOperacionesSeguro.IDOperacionSeguro = new IDOperacionSeguroCom()
				{
					Declarado = new DocumentoTypeCom()
					{
						Item_NIF = tipoNif ? FUNCTIONS.NormalizarCaracteresNif(liva._NIF)
						: ""
					},
					ClaveOperacion = ((IDatosIVA)liva)._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION ? ClaveOperacionSeguroEnum.CancelacionOperacion
					: ((IDatosIVA)liva)._Operacion == (int)eOperacionesAsientos.OP_SEGURO_DEPOSITO ? ClaveOperacionSeguroEnum.DepositoMinimal
					: (ClaveOperacionSeguroEnum)(-1),

				};

				_IdentificadorFiscalBaja(ref lOperacionesSeguro, liva);

				lOperacionesSeguros[i] = lOperacionesSeguro;
				i++;
			}

			lOtraInformacionTributaria.OperacionesSeguros = lOperacionesSeguros;

			return true;
		}

		

		/// <summary>
		/// Uses IdentificadorFiscalFactucert to choose between NIF and IDOtro. A non-blank
		/// _Item_Nif sets Item_NIF to the row's _NIF as stored, replacing the caller's normalized
		/// value; otherwise a returned IDOtro is set. The name is always copied, and the helper is
		/// disposed when the using block ends.
		/// </summary>
		protected void _IdentificadorFiscal(ref IOperacionSeguroCom toDatosSeguro, ILibroFila toLibroFila)
		{
			IDatosIVA loFacturaLibroFactucert = (IDatosIVA)toLibroFila;
			IIDOtroCom lIDOtro = null;

			using (IdentificadorFiscalFactucert loIdentificadorFiscaloFactu = new IdentificadorFiscalFactucert(this, toLibroFila, ref lIDOtro))
			{
				//Dar valor a NIF  o IdOtro
				if (!string.IsNullOrWhiteSpace(loIdentificadorFiscaloFactu._Item_Nif))
				{
					toDatosSeguro.Declarado.Item_NIF = toLibroFila._NIF;
				}
				else if (lIDOtro != null)
				{
					toDatosSeguro.Declarado.Item_IDOtro = lIDOtro;
				}

				toDatosSeguro.Declarado.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;

			}
		}

		protected void _IdentificadorFiscalBaja(ref IAnulacionOperacionSeguroCom toDatosSeguro, ILibroFila toLibroFila)
		{
			// Rows flagged _SII1FNoid keep the identification already set by the caller.
			if(((IDatosIVA)toLibroFila)._SII1FNoid)
				return;

			IIDOtroCom lIDOtro = null;

			using (IdentificadorFiscalFactucert loIdentificadorFiscaloFactu = new IdentificadorFiscalFactucert(this, toLibroFila, ref lIDOtro))
			{
				//Dar valor a NIF  o IdOtro
				if (!string.IsNullOrWhiteSpace(loIdentificadorFiscaloFactu._Item_Nif))
				{
					toDatosSeguro.IDOperacionSeguro.Declarado.Item_NIF = toLibroFila._NIF;
				}
				else if (lIDOtro != null)
				{
					toDatosSeguro.IDOperacionSeguro.Declarado.Item_IDOtro = lIDOtro;
				}
			}
		}
		#endregion
		#region Actualizar estados...
		/// <summary>
		/// Actualiza el estado de una factura de AEAT
		/// </summary>
		/// <param name="toResp"></param>
		/// <param name="tcEstado"></param>
		protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			// The target table is chosen per response, from its invoice and account, before
			// delegating, so the shared helper works on that response's table and not on one left
			// from an earlier call.
			_oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
			_oLibroFactuCert._DatosActualizarEstadoFactucer(toResp, ref tcEstado);
		}
		/// <summary>
		/// Actualiza el estado de una factura de AEAT
		/// </summary>
		/// <param name="toResp"></param>
		/// <param name="tcEstado"></param>
		protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			// Same per-response table choice before the additional-data update.
			_oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
			_oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);
		}

		/// <summary>
		/// Borra el estado de una factura de AEAT
		/// </summary>
		/// <param name="toResp"></param>
		/// <param name="tcEstado"></param>
		protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			// Same per-response table choice before the state is deleted.
			_oLibroFactuCert._TablaEstado = _GetTablaEstado(toResp._Factura, toResp._Cuenta);
			_oLibroFactuCert._DatosBorrarEstadoFactucer(toResp, ref tcEstado);
		}



		/// <summary>
		/// En el seguro de operaciones es posible que vengan lineas de rectificación de cuentas rectificadas logicamente no son validas...
		/// Asientos 6
		/// </summary>
		/// <param name="tlstRespuestas"></param>
		protected override List<IRespuestaFactura> _DatosActualizarHistorialValidacion(List<IRespuestaFactura> tlstRespuestas)
		{
			// Keeps the first response of each account and invoice pair; three responses, two of
			// which share both values, leave two.
			tlstRespuestas = tlstRespuestas.GroupBy(loFila => new
			{
				cuenta = loFila._Cuenta,
				factura = loFila._Factura
			})
			.Select(g => g.First())
			.ToList();
			return tlstRespuestas;
		}

		/// <summary>
		/// Appends an insert into FACTUCERT.HISANUAL to tcEstado for the row matched by the
		/// response, without executing it. The user is stored with a "_NET" suffix, the key is A or
		/// B from the operation, and the amount comes from the merged row. Nothing is appended when
		/// no row matches.
		/// </summary>
		protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			string lcLinea = string.Empty;
			string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
			string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			// FirstOrDefault gives null when no row matches; the cast throws if the matched row is
			// not a DatosIVAFactucert.
			DatosIVAFactucert loFactura = (DatosIVAFactucert)base._FilaIdentificadorFactura(toResp, true).FirstOrDefault();

			if (loFactura != null)
			{
				string lcClaveOP = loFactura._Operacion == (int)eOperacionesAsientos.OP_SEGURO_CANCELACION ? "A" : loFactura._Operacion == (int)eOperacionesAsientos.OP_SEGURO_DEPOSITO ? "B" : "";

				// The line number is computed inside the insert as the highest existing line plus
				// one for the same company, exercise, model, account and key, so the first entry
				// gets 1.
				lcLinea = @" 
                                (select coalesce(max(linea),0)+1 from " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + @" 
                                where 
                                empresa = " + DB.SQLString(lcEmpresa) + @" and
                                periodo = " + DB.SQLString(loFactura._Ejercicio) + @" and
                                modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" and                                
                                cuenta = " + DB.SQLString(loFactura._Codigo) + @" and
                                claveop = " + DB.SQLString(lcClaveOP) + ")";

				tcEstado.Append(@"
                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + @"
                    (modelo, usuario, empresa, tipo, cuenta, claveop, linea, fecha, estado, tipoenv, periodo, motivo, importe, guid_id, xmlresp)  
                    Values(
                    " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"," + DB.SQLString(lcUsuario) + ", " + DB.SQLString(lcEmpresa) + ", " + DB.SQLString("SEG") + @",                      
                    " + DB.SQLString(loFactura._Codigo) + ", " + DB.SQLString(lcClaveOP) + ", " + lcLinea + ", " + DB.SQLString(DateTime.Now) + @", 
                    " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + ", " + DB.SQLString(loFactura._Ejercicio) + @",
                    " + DB.SQLString(toResp._Error._Descripcion) + ", " + DB.SQLString(loFactura._Importe) + "," + DB.SQLString(loFactura._Guid_Hist) + @",
                    " + DB.SQLString(toResp._Fichero) + @")
                    ");
			}
			loFactura = null;
		}
		#endregion

		public override List<IRespuestaFactura> _ValidarXML()
		{
			// The license check runs before base validation, and its incidents are appended after
			// the base responses.
			var incidenciaLicencia = _ValidarLicencia(this);
			List<IRespuestaFactura> loRespuestas = base._ValidarXML();

			if (incidenciaLicencia.Count > 0)
			{
				loRespuestas.AddRange(incidenciaLicencia);
			}

			return loRespuestas;
		}

		/// <summary>
		/// Adds a rejected response for one row, carrying its account, its invoice, the current
		/// time and the given description.
		/// </summary>
		private void nuevaRespuesta(List<IRespuestaFactura> loRespuesta, ILibroFila loFilas, string descripcion)
		{
			RespuestaFacturaBase loRespuestaBase = new RespuestaFacturaBase();
			loRespuestaBase._Cuenta = loFilas._Codigo;
			loRespuestaBase._Libro = this;
			loRespuestaBase._FechaPresentacion = DateTime.Now;
			loRespuestaBase._Factura = loFilas._Factura;
			loRespuestaBase._Estado = EstadoAEATModelos.Rechazada;
			loRespuestaBase._Error._Descripcion = descripcion;
			loRespuesta.Add(loRespuestaBase);
		}
		#endregion
	}
}
