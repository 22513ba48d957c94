/*
 * Handles a purchase deposit document on top of the generic purchase document, bound to the
 * C_DEPCOM header and D_DEPCOM line tables. Loading adds deposit-only header and line columns to
 * the base query. Saving writes the deposit-only header columns with a direct UPDATE after the
 * base save, and writes line fields one line at a time. Once the header is marked as transferred,
 * the document becomes read-only. The in-use lock key is built from _lcAny, the company and the
 * padded number. A deposit can be converted into a purchase delivery note or into another deposit
 * (a return) through To_Documento.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.docscompra.Forms;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.docscompra
{
	public partial class ewDocCompraDEPOSITO : ewDocCompra<ewDocCompraCabDEPOSITO,ewDocCompraLinDEPOSITO,ewDocCompraPieDEPOSITO>
	{
		/// <summary>
		/// When true, the transferred flag no longer makes the document read-only.
		/// _Marca_Documento_Traspasado sets it only for the duration of its own save.
		/// </summary>
		public    bool _Solo_Lectura_disabled = false;
		protected internal string _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
		/// <summary>
		/// The document is read-only if the base says so, or if the header is transferred while the
		/// override flag is off.
		/// </summary>
		public bool _Solo_Lectura
        {
            get { return base._Solo_Lectura == true || (_Cabecera._Traspasado == true && _Solo_Lectura_disabled == false); }
        }
		public override brinoria.docsven.eTipoDocumento _TipoDocumento { get{ return brinoria.docsven.eTipoDocumento.DepositoCompra; } }
		public ewDocCompraDEPOSITO(): base()
		{
			_cFormAcceso = "DEPOCOM";
			_FormDocumentoBaseType = typeof(frmDocCompraDeposito);
		}
		public ewDocCompraDEPOSITO(object toForm)
		{
			_cFormAcceso = "DEPOCOM";
			_oForm = toForm;
			_FormDocumentoBaseType = typeof(frmDocCompraDeposito);
		}
		protected override void _Consulta_Load()
		{
			base._Consulta_Load();
			// The constant columns (factura, stock_coef = 1, keycopy, fpag) fill fields with fixed
			// values. c.operario is read as encargado and c.codoper as operario, which is the same
			// crossing _Save_Capsalera uses when it writes them back.
			_cSql += ", '' as factura, 1 as stock_coef,'' as keycopy, c.nota, c.cancelado, c.totalped as importecab, c.operario as encargado, c.reservas, c.codoper as operario," +
				 "d.traspaso, d.servidas, d.cajaserv, d.reservadas,d.doc, d.doc_lin, d.doc_num, d.doc_unid, d.doc_caja, '' as fpag ";
		}
		protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "  ")
        {
            // The number is trimmed and left-padded to width 10, so "123" becomes seven spaces
            // followed by "123". _Bloquear_Documento builds the key the same way, so both refer to
            // the same in-use entry.
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10);
            _loEnUso._Tipo = EnUso.TiposEnUso.DEPOCOM.ToString();
			_cKeyCopy = _loEnUso._GetKeyCopy();
        }
        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // The lock is changed only when a form is linked and both company and number are set.
            // Otherwise the call does nothing.
            if (_LinkForm && !string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Numero) ) 
            {
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10);
                _loEnUso._Tipo = EnUso.TiposEnUso.DEPOCOM.ToString();
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }                            
        }
		/// <summary>
		/// Fixes the tables, number field, report names and stock update for deposits, and only
		/// then calls the base initializer.
		/// </summary>
		protected override void Inicializar_Constructor_ewDocCompra()
		{
			_cTablaCab = "C_DEPCOM";
			_cTablaDatos = "D_DEPCOM";
			_cCampoNumero = "DEPCOM";
			_lActualizaStock = true;
			_cReportBase = "DEPOCOM";
			_cFormImp = "IMP_DEPC";
			_cReportTitlePreview = "Depósito de compra";
			base.Inicializar_Constructor_ewDocCompra();
		}
        /// <summary>
        /// A read-only document returns true without writing anything, unless
        /// _Solo_Lectura_disabled is set. Callers therefore see a skipped save as success.
        /// </summary>
        protected internal override bool _Save_Capsalera(bool tlForzar = false)
        {
            if (_Solo_Lectura_disabled == false)
            {
                if (_Solo_Lectura == true) return true;
            }

            if (base._Save_Capsalera(tlForzar))
            {
                // The extra columns are written only after an insert or update, and only when a
                // WHERE condition exists. If this UPDATE fails, the method returns false.
                if (string.IsNullOrWhiteSpace(_cCondicionConsulta) == false && (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert || _eInsertUpdateCabecera == eTipoActualizacionDocumento.Update))
                {
                    if (DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaCab) + " Set "
                        + "NOTA = " + DB.SQLString(_Cabecera._Nota, 0, ' ', false)
                        + ",  CANCELADO = " + DB.SQLString(_Cabecera._Cancelado, 0, ' ', false)
                        + ",  TOTALPED = " + DB.SQLString(_Cabecera._Importe, 0, ' ', false)
                        + ",  OPERARIO = " + DB.SQLString(_Cabecera._Encargado, 0, ' ', false)
                        + ",  RESERVAS = " + DB.SQLString(_Cabecera._Reservas, 0, ' ', false)
                        + ",  CODOPER = " + DB.SQLString(_Cabecera._Operario, 0, ' ', false)
						+ ",  TRASPEJER = " + DB.SQLString(_Cabecera._TraspasadoEjercicio, 0, ' ', false)
						+ ", MODIFIED = " + DB.SQLString(DateTime.Now, 0, ' ', false)
                        + "  Where " + _cCondicionConsulta) == false) return false;
                }
            }
            return true;
        }
		/// <summary>
		/// Writes the transfer and served/reserved quantities and the linked source document fields
		/// for a single line. The row is matched by the document condition plus the line number.
		/// With no condition it returns false and writes nothing.
		/// </summary>
		protected internal bool _Save_Linea(ewDocCompraLinDEPOSITO toLineaPed)
        {
            if (string.IsNullOrWhiteSpace(_cCondicionConsulta)) return false;
            
            return DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaDatos) + " Set "
                            + "traspaso = " + DB.SQLString(toLineaPed._Traspaso, 0, ' ', false)
                            + ", servidas = " + DB.SQLString(toLineaPed._Servidas, 0, ' ', false)
                            + ", cajaserv = " + DB.SQLString(toLineaPed._CajaServ, 0, ' ', false)
                            + ", reservadas = " + DB.SQLString(toLineaPed._Reservadas, 0, ' ', false)
                            + ", doc = " + DB.SQLString(toLineaPed._Doc, 0, ' ', false)
                            + ", doc_lin = " + DB.SQLString(toLineaPed._Doc_Lin, 0, ' ', false)
                            + ", doc_num = " + DB.SQLString(toLineaPed._Doc_Num, 0, ' ', false)
                            + ", doc_unid = " + DB.SQLString(toLineaPed._Doc_Unid, 0, ' ', false)
                            + ", doc_caja = " + DB.SQLString(toLineaPed._Doc_Caja, 0, ' ', false)
                            + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0, ' ', false)
                            + "  Where " + _cCondicionConsulta + "and linia = " + DB.SQLString(toLineaPed._Linea, 0, ' ', false));
        }
        /// <summary>
        /// Acts only on a document that is not yet transferred and whose lines are all transferred.
        /// The user is asked first unless tlPregunta is false, and answering No leaves everything
        /// unchanged.
        /// </summary>
        protected internal void _Marca_Documento_Traspasado(bool tlPregunta = true)
        {
            DialogResult ldRetorno = DialogResult.Yes;

            if (_Cabecera._Traspasado == false)
            {
                if (_Documento_Traspasado_Totalmente())
                {
                    if (tlPregunta == true) ldRetorno = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + "¿Desea marcar el documento como traspasado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                    if (ldRetorno == DialogResult.No) return;

					// Once _Traspasado is true, _Solo_Lectura would make _Save_Capsalera return
					// without writing. Raising the override flag first lets the transferred mark
					// reach the database. Clearing it afterwards leaves the document read-only.
					_Solo_Lectura_disabled = true;
                    _Cabecera._Traspasado = true;
					_Save();
					_Solo_Lectura_disabled = false;
					_Refrescar_Form();
                }
			}
		}
		/// <summary>
		/// Returns a new, empty deposit, so generic code can create documents of the same type.
		/// </summary>
		public override brinoria.interficies.IDocCompra<ewDocCompraCabDEPOSITO,ewDocCompraLinDEPOSITO,ewDocCompraPieDEPOSITO> _NuevaInstanciaDocumento()
		{
			return new ewDocCompraDEPOSITO();
		}
		/// <summary>
		/// Converts this deposit into a purchase delivery note. The destination, date, warehouse,
		/// supplier, operator, site, payment method, number and exchange settings are all read from
		/// toParam.
		/// </summary>
		public string _To_Albaran(Dictionary<string, object> toParam)
		{
			DateTime ldFecha;
			string lcAlmacen = "";
			string lcProveedor = "";
			string lcOperario = "";
			string lcObra = "";
			string lcFormaPago = "";
			string lcNumero = "";
			string lcEncargadoCab = "";
			ewDocCompraALBARAN loDocumentoDestino = null;
			ConfiguracionTraspasoCompra loConfiguracionTraspaso = new ConfiguracionTraspasoCompra(toParam);
			ldFecha = loConfiguracionTraspaso._Fecha;
			lcAlmacen = loConfiguracionTraspaso._Almacen;
			lcProveedor = loConfiguracionTraspaso._Proveedor;
			lcOperario = loConfiguracionTraspaso._Operario;
			lcObra = loConfiguracionTraspaso._Obra;
			lcFormaPago = loConfiguracionTraspaso._FormaPago;
			lcNumero = loConfiguracionTraspaso._Numero;
			loDocumentoDestino = (ewDocCompraALBARAN)loConfiguracionTraspaso._DocumentoDestino;
			lcEncargadoCab = _Cabecera._Encargado;
			bool llCrearDocumento = false;
			bool llPuedoEditarDocumentoDestino = true;
			// With no destination supplied, a new delivery note is created with _New using the
			// company, number and supplier. Whether _New succeeds decides if editing may continue.
			// An existing destination must not be read-only.
			if (loDocumentoDestino == null)
			{
				loDocumentoDestino = new ewDocCompraALBARAN();
				llPuedoEditarDocumentoDestino = loDocumentoDestino._New(_Empresa, lcNumero, lcProveedor);
				llCrearDocumento = true;
			}
			else llPuedoEditarDocumentoDestino = loDocumentoDestino._Solo_Lectura == false;
		
			// When editing is refused, the user sees a message and the method returns an empty
			// string instead of calling To_Documento.
			if (!llPuedoEditarDocumentoDestino)
			{
				_MessageBox($"El usuario activo tiene acceso a esta pantalla de solo lectura.{Environment.NewLine}No se permite crear/modificar albaranes de compra.",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return "";
			}
			// Mode 2 is passed to To_Documento for delivery notes. The header's _Encargado travels
			// along with the configured values.
			return To_Documento(2, ldFecha, loDocumentoDestino, llCrearDocumento, lcProveedor, lcOperario, lcObra, lcAlmacen, lcFormaPago, lcEncargadoCab, loConfiguracionTraspaso._ActualizarCambio, loConfiguracionTraspaso._Divisa, loConfiguracionTraspaso._Cambio);
			
		}
		/// <summary>
		/// Converts this deposit into a return, whose destination is another deposit. It follows
		/// the same steps as _To_Albaran.
		/// </summary>
		public string _To_Devolucion(Dictionary<string, object> toParam)
		{
			DateTime ldFecha;
			string lcAlmacen = "";
			string lcProveedor = "";
			string lcOperario = "";
			string lcNumero = "";
			string lcEncargadoCab = "";
			ewDocCompraDEPOSITO loDocumentoDestino = null;
			ConfiguracionTraspasoCompra loConfiguracionTraspaso = new ConfiguracionTraspasoCompra(toParam);
			ldFecha = loConfiguracionTraspaso._Fecha;
			lcAlmacen = loConfiguracionTraspaso._Almacen;
			lcProveedor = loConfiguracionTraspaso._Proveedor;
			lcOperario = loConfiguracionTraspaso._Operario;
			lcNumero = loConfiguracionTraspaso._Numero;
			loDocumentoDestino = (ewDocCompraDEPOSITO)loConfiguracionTraspaso._DocumentoDestino;
			lcEncargadoCab = _Cabecera._Encargado;
			bool llCrearDocumento = false;
			bool llPuedoEditarDocumentoDestino = true;
			// A new return deposit is opened with an empty supplier, unlike the delivery note
			// path, which passes the configured supplier.
			if (loDocumentoDestino == null)
			{
				loDocumentoDestino = new ewDocCompraDEPOSITO();
				llPuedoEditarDocumentoDestino = loDocumentoDestino._New(_Empresa, lcNumero, "");
				llCrearDocumento = true;
			}
			else llPuedoEditarDocumentoDestino = loDocumentoDestino._Solo_Lectura == false;
		
			if (!llPuedoEditarDocumentoDestino)
			{
				_MessageBox($"El usuario activo tiene acceso a esta pantalla de solo lectura.{Environment.NewLine}No se permite crear/modificar depósitos de compra.",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return "";
			}
			// Mode 1 is used for returns. Site and payment method are passed as empty strings
			// because this path does not read them.
			return To_Documento(1, ldFecha, loDocumentoDestino, llCrearDocumento, lcProveedor, lcOperario, "", lcAlmacen, "", lcEncargadoCab, loConfiguracionTraspaso._ActualizarCambio, loConfiguracionTraspaso._Divisa, loConfiguracionTraspaso._Cambio);
		}
	}
}
