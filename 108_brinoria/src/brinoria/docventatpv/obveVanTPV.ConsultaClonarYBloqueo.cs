/*
 * Builds and runs the database access for a point-of-sale sales delivery note, and adjusts the
 * shared sales-document behaviour for it. _Consulta_Load prepares the column list in _cSql, and
 * _Consulta_Documento appends the joins and filters to form the full query. That query reads the
 * header, its lines and the matching TPV header and line rows. The rest of the class sets up the
 * document's tables and type, and keeps the TPV line table renumbered in step with the lines. It
 * also copies TPV-specific settings when cloning and decides whether marking for transfer to
 * central or a user action is allowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.interficies;
using brinoria.cliente;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {
        /// <summary>
        /// Builds only the SELECT part of the query into _cSql, which _Consulta_Documento later
        /// completes with FROM, joins and WHERE. Because the lines are left-joined, a header with
        /// no lines still yields one row. Every line column is coalesced to a default so that row
        /// has no nulls. Text columns default to blanks as wide as the configured field, so an
        /// article length of 15 gives 15 spaces.
        /// </summary>
        protected override void _Consulta_Load()
        {
            // Convert.ToInt32 throws if a configured length is not numeric, so all lengths must be
            // present and numeric before the query can be built.
            int lnLongFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia));
            int lnLongArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
            int lnLongTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
            int lnLongColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
            int lnLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            int lnLongDefinicion = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));
            int lnLongSerie = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie));
            int lnLongVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));

                // Aliases are c for header, d for lines, tc for the TPV header and td for the TPV
                // line. c.impreso is read twice, once as Imprimir_Albaran and once as impreso.
                // tc.impreso becomes Imprimir_Tiquet. ExisteCABTPV and ExisteLINTPV are 1 when a
                // TPV row matched and 0 otherwise. Without a TPV header, hora falls back to
                // today's date at midnight.
                _cSql = "Select c.cliente,c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, c.iva_inc, c.finan, c.peso as pesocab, c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta, c.stock_coef, c.factura, c.importe as importecab, c.exportar, c.asi, c.recc, c.mandato, c.clienteerp, c.trasperp , c.impreso as Imprimir_Albaran, c.canal, c.pedido, c.descfac,  c.facturable, c.coste as coste_cab, c.puntos as puntos_cab, c.cot_punt, c.banc_cli, c.codpost, c.tpcretnofi, c.impreso, c.traspasado as traspejer, c.calculo, c.clifinal, c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.certific, c.presup, c.porcen_ret, c.modo_ret, c.girmescomp, " +
                    "coalesce(d.linia,0) as linia, coalesce(d.articulo, '" + new string(' ', lnLongArticulo) + "') as articulo, coalesce(d.cuenta, '" + new string(' ', lnLongCuenta) + "') as cuenta, coalesce(d.definicion, '" + new string(' ', lnLongDefinicion) + "') as definicion, coalesce(d.familia, '" + new string(' ', lnLongFamilia) + "') as familia, coalesce(d.cajas, 0.00) as cajas, coalesce(d.unidades, 0.000000) as unidades, coalesce(d.peso, 0.0000) as peso, coalesce(d.talla, '" + new string(' ', lnLongTalla) + "') as talla, coalesce(d.color, '" + new string(' ', lnLongColor) + "') as color, coalesce(d.precio, 0.000000) as precio, coalesce(d.precioiva, 0.000000) as precioiva, coalesce(d.preciodiv, 0.000000) as preciodiv, coalesce(d.prediviva, 0.000000) as prediviva, coalesce(d.tipo_iva,space(2)) as tipo_iva, coalesce(d.coste, 0.000000) as coste, coalesce(d.dto1, 0.00) as dto1,coalesce(d.dto2, 0.00) as dto2, coalesce(d.importe, 0.000000) as importe, coalesce(d.importeiva, 0.000000) as importeiva,coalesce(d.importediv, 0.000000) as importediv, coalesce(d.impdiviva, 0.000000) as impdiviva, coalesce(d.comision, 0.000000) as comision, coalesce(d.imp_com, 0.0000) as imp_com, coalesce(d.pverde, 0.0000) as pverde, c.keycopy, coalesce(d.escandal, space(30)) as escandal, coalesce(d.tipoprec, 0) as tipoprec, coalesce(d.vendedor, '" + new string(' ', lnLongVendedor) + "') as vendLin, coalesce(d.puntos, 0.0000) as puntos, coalesce(d.doc, 0) as doc, coalesce(d.doc_lin, 0) as doc_lin, coalesce(d.doc_num, space(12)) as doc_num, coalesce(d.doc_unid, 0.000000) as doc_unid, coalesce(d.doc_caja, 0.00) as doc_caja, coalesce(d.tipo, 0) as tipo, coalesce(d.ejealbori,0) as ejealbori, coalesce(d.letalbori,space(2)) as letalbori, coalesce(d.numalbori, space(10)) as numalbori, coalesce(d.ventaser, " + DB.SQLFalse() + ") as ventaser, coalesce(d.serie, '" + new string(' ', lnLongSerie) + "') as serie, coalesce(d.codagrup, space(10)) as codagrup, coalesce(d.uniagrup, 0.0000) as uniagrup, coalesce(d.lote," + DB.SQLFalse() + ") as lote, coalesce(d.tipo_ivav,space(2)) as tipo_ivav, coalesce(d.proveedor, '" + new string(' ', lnLongCuenta) + "') as proveedor, coalesce(d.facturable, " + DB.SQLTrue() + ") as lineafacturable, coalesce(d.suplido, " + DB.SQLFalse() + ") as suplido, " +
                    DB.SQLNvl("tc.caja", DB.SQLString("")) + " as caja, " + DB.SQLNvl("tc.tarifa", DB.SQLString("")) + " as tarifa, " + DB.SQLNvl("tc.arqueo", 0) + " as arqueo, " + DB.SQLNvl("tc.tipo_doc", 0) + " as tipo_doc, " + DB.SQLNvl("tc.impaparcad", 0) + " as impaparcad, " + DB.SQLNvl("tc.aparcado", false) + " as aparcado, " + DB.SQLNvl("tc.reservar", false) + " as reservar, " + DB.SQLNvl("tc.impreso", false) + "  as Imprimir_Tiquet," + DB.SQLNvl("tc.tfactura", DB.SQLString("")) + " as tfactura, " + DB.SQLNvl("tc.hora", DateTime.Now.Date) + " as hora, " + DB.SQLNvl("tc.ejercicio", DB.SQLString("")) + " as ejercicio, " + DB.SQLIif(DB._DBIsnull("tc.numero"), "0", "1") + " as ExisteCABTPV, " +
                    DB.SQLNvl("td.traspaso", DB.SQLString("")) + " as traspaso, " + DB.SQLNvl("td.almacen", DB.SQLString("")) + " as almacen_tpv, " + DB.SQLNvl("td.reservado", false) + "  as reservado," + DB.SQLNvl("td.entregado", false) + "  as entregado," + DB.SQLNvl("td.consumo", false) + "  as consumo, " + DB.SQLNvl("td.invita", false) + "  as invita," + DB.SQLIif(DB._DBIsnull("tD.numero"), "0", "1") + " as ExisteLINTPV, coalesce(d.guid_id, space(50)) as guid_iddet, coalesce(d.created, getdate()) as createddet, coalesce(d.modified, getdate()) as modifieddet, " + DB.SQLIif("d.linia != null", DB.SQLTrue(), DB.SQLFalse()) + " as haylineas ";

        }

        /// <summary>
        /// Returns _cSql plus the FROM clause, so _Consulta_Load must have run first or the
        /// statement has no column list.
        /// </summary>
        protected override string _Consulta_Documento(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
        {
            // With the default "GESTION", the TPV rows are filtered by the current _lc_Any. With
            // any other value, that value is used both as the database for header and lines and as
            // the TPV ejercicio filter.
            string lc_Any = _lc_Any;
            if (tcEjercicio != "GESTION")
                lc_Any = tcEjercicio;

            // The TPV tables always come from the "TPV" database. td is matched on the line's
            // linia, which is why _Save_Linea renumbers td.linea. The number is padded to 10 and
            // the letter to 2 with spaces to match stored values. Ordering by d.linia returns the
            // lines in line order.
            return _cSql + "From " + DB.SQLDatabase(tcEjercicio, _cTablaCab) + " c  left Join " + DB.SQLDatabase(tcEjercicio, _cTablaDatos) +
                " d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra  Left Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc On tc.empresa = c.empresa and tc.numero = c.numero and tc.letra = c.letra and tc.ejercicio = " + DB.SQLString(lc_Any) + "  Left Join " +
                DB.SQLDatabase("TPV", "D_ALBVEN") + " td On td.empresa = d.empresa and td.numero = d.numero and td.letra = d.letra and td.linea = d.linia and td.ejercicio = " + DB.SQLString(lc_Any) + " Where c.empresa = " + DB.SQLString(tcEmpresa) + " " +
                " and   c.numero = " + DB.SQLString(tcNumero, 10, ' ', true) + " and c.letra = " + DB.SQLString(tcLetra, 2, ' ') + " Order by c.empresa,c.numero,c.letra,d.linia ";

        }

        /// <summary>
        /// True when the vendor information's "codigo" entry is not blank. An unknown vendor is
        /// expected to come back with an empty code.
        /// </summary>
        protected internal bool _ExisteVendedor(string tcVendedor)
        {
            return !string.IsNullOrWhiteSpace(_Informacion_Vendedor(tcVendedor)["codigo"].ToString());
        }

        /// <summary>
        /// The header flag is set before delegating, so the base method already sees the document
        /// marked as printed.
        /// </summary>
        public override bool _Printed()
        {
            _Cabecera._Imprimir_Albaran = true;


            return base._Printed();
        }

        /// <summary>
        /// Mirrors _Printed: the flag is cleared before the base method runs.
        /// </summary>
        public override bool _UnPrinted()
        {
            _Cabecera._Imprimir_Albaran = false;
            return base._UnPrinted();
        }

      
        /// <summary>
        /// Runs the base setup first, then overrides it with the delivery-note tables.
        /// _Consulta_Documento reads _cTablaCab and _cTablaDatos. _nTipoDoc 1 is the same value
        /// that _Direcciones_Envio_Cliente compares against the header's _Tipo_Doc.
        /// </summary>
        protected override void Inicializar_Constructor_obveVan() 
        {
            base.Inicializar_Constructor_obveVan();
            _cTablaCab = "C_ALBVEN";
            _cTablaDatos = "D_ALBVEN";
            _cCampoNumero = "ALBAVEN";
            _lActualizaStock = true;
            _cReportBase = "ALBAVEN";
            _cFormImp = "IMP_ALB";
            _nTipoDoc = 1;
            _cReportTitlePreview = "Albarán de venta";


        }

        /// <summary>
        /// Skips the base shipping-address lookup only when the header type is 1 and the customer
        /// is the _lcClivarios code or a cash customer. In that case it returns false and leaves
        /// toDicDireccion untouched. For example, a cash customer on a type 2 document still gets
        /// the base lookup.
        /// </summary>
        protected internal override bool _Direcciones_Envio_Cliente(Cliente toCliente, ref Dictionary<string, object> toDicDireccion)
        {
            bool llResul = false;
            if (!(toCliente._Codigo == _lcClivarios || toCliente._Es_Contado()) || _Cabecera._Tipo_Doc != 1)
                llResul = base._Direcciones_Envio_Cliente(toCliente, ref toDicDireccion);

            return llResul;
        }

        /// <summary>
        /// Empties and drops the commission and on-account-payment collections before the base
        /// releases the rest. The null-conditional calls make a second release harmless.
        /// </summary>
        protected override void _LiberarMemoria()
        {

            _oComisiones?.Clear();
            _oComisiones = null;

            _oEntregas?.Clear();
            _oEntregas = null;

            base._LiberarMemoria();
        }


        /// <summary>
        /// Función virtual para guardar los cambios en una linea
        /// </summary>
        /// <param name="tnLineaAnterior"></param>
        /// <param name="tnLinAct"></param>
        protected internal override void _Save_Linea(int tnLineaAnterior, int tnLinAct)
        {
            base._Save_Linea(tnLineaAnterior, tnLinAct);

            DB.SQLExec("Update " + DB.SQLDatabase("TPV", "D_ALBVEN") + "  Set linea = " + DB.SQLString(tnLinAct) + " , MODIFIED = " + DB.SQLString(DateTime.Now) + " where ejercicio=" + DB.SQLString(_lc_Any) + " and empresa=" + DB.SQLString(_Empresa) + " and numero=" + DB.SQLString(_Numero) + " and linea=" + DB.SQLString(tnLineaAnterior) + " and letra=" + DB.SQLString(_Letra));

        }

        /// <summary>
        /// Leaving the document may re-invoice it if its totals changed since it was invoiced.
        /// </summary>
        protected internal override void _Abandonar_Documento_After()
        {
            _RefacturarAlbaran();
        }

        /// <summary>
        /// Re-invoices only when _lRepetirFacturas and _lAlbaranFacturado are both set and either
        /// total differs from the stored invoice totals. For example, a document total of 120
        /// against a stored _nTotalFactura of 100 calls _Facturar. Equal totals do nothing.
        /// </summary>
        public void _RefacturarAlbaran()
        {
            if (_lRepetirFacturas)
            {
                if (_lAlbaranFacturado)
                {
                    if (_Pie._TotalDocumento != _nTotalFactura || _Pie._TotalImporte != _nTotalFacturaDivisaBase)

                        _Facturar();

                }
            }
        }

        /// <summary>
        /// Creates an empty document and fills it through the virtual _Clonar overload below, so
        /// both the base copy and the TPV-specific copy run. The local is dynamic because that
        /// overload takes a ref dynamic.
        /// </summary>
        public obveVanTPV _Clonar()
        {
            dynamic _tdDocDup = new obveVanTPV();
            _Clonar(this, ref _tdDocDup);
            
            return _tdDocDup;
        }
        /// <summary>
        /// Returns the value the transfer-to-central flag should take. _Solo_Lectura_disabled is
        /// set on every path. The checks run in order: not facturable, parked, already invoiced,
        /// then on-account payments. The first failing check shows its message and stops.
        /// </summary>
        public override bool _Validar_Traspasar_Central(bool tlValor)
        {


            _Solo_Lectura_disabled = true;
            if (!_Cabecera._Facturable && tlValor) //No permitimos marcar para traspasar a la central si el documento no es facturable
            {
                _MessageBox("No se puede marcar para traspasar a la central si el documento no es facturable.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }


            if (_Cabecera._Aparcado && tlValor) //No permitimos marcar para traspasar a la central si el documento está aparcado
            {
                _MessageBox("No se puede marcar para traspasar a la central si el documento está aparcado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            //No permitimos marcar/desmarcar para traspasar a la central si el documento está facturado
            if (!string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                _MessageBox("No se puede marcar/desmarcar para traspasar a la central si el documento está facturado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // For an invoiced document the requested change is reversed: asking to mark
                // returns false and asking to unmark returns true, so the flag stays as it was.
                return !tlValor;
            }
            // Unmarking skips this check. Marking is refused only for delivery notes or invoices
            // that have at least one on-account payment.
            if (tlValor)
            {
                if ((_TipoDocumento == eTipoDocumento.AlbaranVenta || _TipoDocumento == eTipoDocumento.Factura))
                {
                    if (_Entregas.Count > 0)
                    {
                        _MessageBox("No se permite marcar traspasar a central si hay entregas a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }

                }
               
               
            }
            return tlValor;
        }

        public override bool _Es_Traspasar_Central()
        {
            return _Cabecera._Traspasar_Central;
        }

        /// <summary>
        /// The base copies the common document state, then the TPV settings are assigned. The
        /// target is dynamic, so these member names are resolved at run time against the clone's
        /// actual type.
        /// </summary>
        public override void _Clonar(obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV> toDocumento, ref dynamic _tdDocDup)
        {

            base._Clonar(toDocumento, ref _tdDocDup);

          
            _tdDocDup._lc_Any = _lc_Any;
            _tdDocDup._llStock = _llStock;
            _tdDocDup._llCliPort = _llCliPort;           
            _tdDocDup._llEscanProduc = _llEscanProduc;
            _tdDocDup._oForm = _oForm;
            _tdDocDup._lOperario = _lOperario;
            _tdDocDup._lValfpag = _lValfpag;
            _tdDocDup._nLong_Tarifa = _nLong_Tarifa;
            _tdDocDup._nLong_Vendedor = _nLong_Vendedor;
        }


        /// <summary>
        /// The line built in the first statement is replaced by the base clone. The TPV fields are
        /// then copied onto that clone. The vendor's new and old values are both set to the source
        /// vendor, so they start equal.
        /// </summary>
        public override obveVanLinTPV _Clonar_Linea(obveVanLinTPV toLinea, obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV> toDocumento)
        {
            obveVanLinTPV tnLin = new obveVanLinTPV(toDocumento);
            tnLin = base._Clonar_Linea(toLinea, toDocumento);
            tnLin._nPuntos = toLinea._Puntos;
            tnLin._ewCampoVendedor._NewVal = tnLin._ewCampoVendedor._OldVal = toLinea._Vendedor;
            tnLin._nTipo = toLinea._Tipo;
            tnLin._cEjeAlbOri= toLinea._EjeAlbOri;
            tnLin._cLetAlbOri = toLinea._LetAlbOri;
            tnLin._cNumAlbOri = toLinea._NumAlbOri;
            tnLin._UnidadesConSerie = toLinea._UnidadesConSerie;
            tnLin._Proveedor = toLinea._Proveedor;
            tnLin._cTraspaso = toLinea._Traspaso;
            tnLin._lReservado = toLinea._Reservado;
            tnLin._lEntregado = toLinea._Entregado;

            return tnLin;
        }


        protected internal bool _Es_Modificado()
        {
            return _lModificado;
        }

        protected internal void _Control_Modificado(bool tlModificado)
        {
            base._Control_Modificado(tlModificado);

        }

        /// <summary>
        /// Delegates to the four-argument overload, passing -1 as its last argument.
        /// </summary>
        protected internal bool _Control_Operario(string tcModi, string tcTexto, bool tlModificado)
        {
            return _Control_Operario(tcModi, tcTexto, tlModificado, -1);
        }

        /// <summary>
        /// Returns false when the user may not perform the access code. Any code other than the
        /// three listed is always allowed. A denial is triggered when _oUsuario._Opcesp returns
        /// true for the code and the document is in the stated condition.
        /// </summary>
        protected internal bool _Control_Usuario(string tcAcceso)
        {
            bool llResul = true;
            string lcMsg = string.Empty;
            switch (tcAcceso)
            {
                case "0040": //borrar documento
                    // Deleting is refused only for a non-empty document, so an empty one can
                    // always be deleted.
                    if (!_Documento_Vacio() && _oUsuario._Opcesp(tcAcceso))
                    {
                        lcMsg = "El usuario no tiene permisos para borrar el documento.";
                        llResul = false;
                    }
                    break;
                case "0034": //imprimir albarán
                    // Refused only for an already printed note. The document switches to read-only
                    // without a message.
                    if (_Cabecera._Imprimir_Albaran && _oUsuario._Opcesp(tcAcceso))
                    {
                        lcMsg = "";
                        llResul = false;
                        _TipoSoloLectura = eTipoSoloLectura.AlbaranNoModificable;
                    }
                    break;
                case "0011": //modificar albarán
                   if(_TipoDocumento == eTipoDocumento.AlbaranVenta || _TipoDocumento == eTipoDocumento.Factura)
                   {
                        // Applies only to delivery notes and invoices that have both an invoice
                        // number and a non-blank _Asi. It is refused silently and switches to
                        // read-only.
                        if (!string.IsNullOrWhiteSpace(_Cabecera._Factura) && !string.IsNullOrWhiteSpace(_Asi) && _oUsuario._Opcesp(tcAcceso))
                        {
                            lcMsg = "";
                            llResul = false;
                            _TipoSoloLectura = eTipoSoloLectura.AlbaranNoModificable;

                        }
                    }
                    break;
            }
            if (!llResul)
            {
                // Codes 0034 and 0011 set an empty message, so they deny without a dialog and
                // leave _Mensaje_Error unchanged.
                if (!string.IsNullOrWhiteSpace(lcMsg))
                {
                    _MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Mensaje_Error = lcMsg;
                }
            }
            return llResul;
        }



        /// <summary>
        /// Passes the lock request straight to the base class.
        /// </summary>
        public void _Bloquear_Documento(bool tlBloqueo)
        {
            base._Bloquear_Documento(tlBloqueo);

        }

    }
}
