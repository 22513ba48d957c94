/*
 * Holds the purchase deposit document's rules for stock, transfers to other documents, saving,
 * deletion, series, lots and printing. Actualizar_Deposito posts a units-only stock movement for a
 * destination line. The transfer pair first runs the pre-transfer checks and then builds the
 * dialog configuration from global flags. _Es_Valido runs on save and marks the header as
 * transferred. _Delete works with _Comprobaciones_Antes_Delete_Documento, which blocks deletion of
 * transferred documents before the base checks run. The print object is created lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using velnetor;
using brinoria.@global;
using System.Data.SqlClient;
using brinoria.serie;
using brinoria.lote;
using brinoria.lote.Clases;

namespace brinoria.docscompra
{
    public partial class ewDocCompraDEPOSITO : DocsCompra.ewDocCompra<ewDocCompraCabDEPOSITO, ewDocCompraLinDEPOSITO, ewDocCompraPieDEPOSITO>
    {
        /// <summary>
        /// Posts a DepComTraspaso stock movement for the destination line. Warehouse, date,
        /// article, colour and size get equal old and new values, so the only change passed is in
        /// units. For example, tnUnidades 5 is sent as old 0 and new 5.
        /// </summary>
        private void Actualizar_Deposito(brinoria.interficies.IDocCompraLin toLinDestino, decimal tnUnidades)
        {
            Update_Stocks loUpdateStocks = new Update_Stocks();

            loUpdateStocks._Documento = Update_Stocks._TipoDocumento.DepComTraspaso;
            loUpdateStocks._Almacen = new ewCampo ();
            loUpdateStocks._Almacen._OldVal = loUpdateStocks._Almacen._NewVal = toLinDestino._Almacen;
            loUpdateStocks._Fecha = new ewCampo ();
            loUpdateStocks._Fecha._OldVal = loUpdateStocks._Fecha._NewVal = toLinDestino._Fecha;
            loUpdateStocks._Articulo = new ewCampo ();
            // Cargamos los campos por separado
            loUpdateStocks._Articulo._OldVal = loUpdateStocks._Articulo._NewVal = toLinDestino._Articulo;
            loUpdateStocks._Color = new ewCampo ();
            loUpdateStocks._Color._OldVal = loUpdateStocks._Color._NewVal = toLinDestino._Color;
            loUpdateStocks._Talla = new ewCampo ();
            loUpdateStocks._Talla._OldVal = loUpdateStocks._Talla._NewVal = toLinDestino._Talla;

            // Both amounts and served units are zero and the coefficient is 1, so this movement
            // carries quantity only and no value.
            loUpdateStocks._Importe1 = new ewCampo ();
            loUpdateStocks._Importe1._OldVal = loUpdateStocks._Importe1._NewVal = 0;
            loUpdateStocks._Importe2 = new ewCampo ();
            loUpdateStocks._Importe2._OldVal = loUpdateStocks._Importe2._NewVal = 0;
            loUpdateStocks._Servidas = new ewCampo ();
            loUpdateStocks._Servidas._OldVal = loUpdateStocks._Servidas._NewVal = 0;
            loUpdateStocks._Coef = new ewCampo ();
            loUpdateStocks._Coef._OldVal = loUpdateStocks._Coef._NewVal = 1;

            loUpdateStocks._Unidades = new ewCampo ();
            loUpdateStocks._Unidades._OldVal = 0;
            loUpdateStocks._Unidades._NewVal = tnUnidades;

            // Runs only after every field above is set, and each field uses a new ewCampo built
            // here.
            loUpdateStocks._Update();
            loUpdateStocks = null;
        }

        /// <summary>
        /// Builds the transfer dialog settings from the global flags wl_obra, wl_TraspCom and
        /// wl_series. The "all units" and "all comments" options are always shown, and their
        /// default is wl_TraspCom.
        /// </summary>
        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool llTraspCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TraspCom"));
            bool llSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));

            ConfiguradorTraspasoAlbaran oConfig = new ConfiguradorTraspasoAlbaran();
            oConfig._Control_Vendedor = false;
            oConfig._Control_Almacen = true;
            oConfig._Control_Operario = _llOperario;
            oConfig._Control_TraspasarTodasUnidades = true;
            oConfig._Valor_Control_TraspasarTodasUnidades = llTraspCom;
            oConfig._Control_TraspasarTodosComentarios = true;
            oConfig._Valor_Control_TraspasarTodosComentarios = llTraspCom;

            oConfig._Control_TraspSoloUnidStock = false;
            oConfig._Valor_Control_TraspSoloUnidStock = false;
            oConfig._Control_InsertarComentarioDocumento = false;
            oConfig._Texto_InsertarComentarioDocumento = "";
            oConfig._Control_InsertarReferencia = false;
            oConfig._Texto_InsertarReferencia = "";

            oConfig._Control_ActCoste = false;
            oConfig._Control_Aplicar_Caja_Activa = false;
            oConfig._Control_Letra_Documento_Origen = false;
            // The delivery note is always a target. The deposit return is added only when series
            // are off, so with series on, the only target is the delivery note.
            oConfig._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso>() { ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran };
            if (!llSeries)
            {
                // Series solo de momento a albaran
                oConfig._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito);
            }

            oConfig._NombreCuenta = "Proveedor";
            oConfig._NombreDocOrigen = "Depósito";

            // Settings that depend on the target. The delivery note requires warehouse and payment
            // method and allows conversion to sale. The deposit return requires only the
            // warehouse. Any other value leaves these fields as the constructor set them.
            switch (teDestinoTraspaso)
            {
                case ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran:
                    oConfig._Control_Obra = llObra;
                    oConfig._Control_FormaPago = true;
                    oConfig._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen, ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago };
                    oConfig._Control_Convertir_En_Venta = true;
                    break;
                case ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito:
                    oConfig._Control_Obra = false;
                    oConfig._Control_FormaPago = false;
                    oConfig._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen };
                    oConfig._Control_Convertir_En_Venta = false;
                    break;
            }

            return oConfig;
        }

        /// <summary>
        /// Runs the base checks first and returns the first failure. After that it rejects
        /// read-only users and then cancelled deposits, and each failure sets ok false with a
        /// message.
        /// </summary>
        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> loRet = new Dictionary<string, object>();
            loRet.Add("ok", true);
            loRet.Add("mensajeerror", "");
            // The dictionary built above is replaced here by the base result, so the keys come
            // from the base method.
            loRet = base._Traspaso_DocDestino_Validaciones_Previas();
            if (!Convert.ToBoolean(loRet["ok"]))
            {
                return loRet;
            }

            if (_Solo_Lectura)
            {
                loRet["ok"] = false;
                loRet["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return loRet;
            }

            if (this._Cabecera._Cancelado)
            {
                loRet["ok"] = false;
                loRet["mensajeerror"] = "El depósito de compra está marcado como cancelado.";
                return loRet;
            }

            return loRet;
        }

        /// <summary>
        /// The base validation always receives false, whatever tlAbandonaDocumento is.
        /// </summary>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            bool llOk = base._Es_Valido(false);

            // The operator is required only when _llOperario is set and the base check passed.
            // Failing this returns before the document is marked.
            if (llOk == true && _llOperario && string.IsNullOrWhiteSpace(this._Cabecera._Operario))
            {
                _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Reached even when llOk is false, so a document that fails base validation is still
            // marked before false is returned.
            this._Marca_Documento_Traspasado(true);

            return llOk;
        }

        /// <summary>
        /// Lines with _Doc 3 are left out. When no other lines exist, _Solo_Lectura_disabled is set
        /// true only for the base delete and is restored afterwards. ToList takes a snapshot, so
        /// the second Count uses the same set of lines.
        /// </summary>
        public override bool _Delete()
        {

            // Líneas que no son de gestión visual (DOC = 3)
            var loLineasDocumento = _Lineas.ToList().Where(lin => lin._Doc != 3);

            if (loLineasDocumento.Count() == 0)
            {
                _Solo_Lectura_disabled = true;
            }

            bool lok = base._Delete();

            if (loLineasDocumento.Count() == 0)
            {
                _Solo_Lectura_disabled = false;
            }

            return lok;
        }

        /// <summary>
        /// Series detection uses the shared purchase check.
        /// </summary>
        public override bool _Contiene_Series()
        {
            return this.__Contiene_Series_Compra();
        }

        /// <summary>
        /// Lot detection uses the deposit-specific check.
        /// </summary>
        public override bool _Contiene_Lotes()
        {
            return this.__Contiene_Lotes_Depocom();
        }

        /// <summary>
        /// Checks only when series are enabled and the document has series. The detailed check can
        /// block the delete, and tcMensaje is passed to it by ref.
        /// </summary>
        public override bool _Comprobaciones_Borrado_Series(ref string tcMensaje)
        {
            if (this._llSeries)
            {
                if (this._Contiene_Series() && !this.__Comprobaciones_Borrado_Series(ref tcMensaje))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Three exclusive blocks, in this order: a transferred-fiscal-year check, a transferred
        /// header that has non-_Doc 3 lines, and otherwise a per-line search for lines that were
        /// transferred elsewhere.
        /// </summary>
        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            bool llOk = true;
            if (this._Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
            {
                llOk = false;
            }
            else if (this._Lineas.ToList().Where(lin => lin._Doc != 3).Count() != 0 && this._Cabecera._Traspasado)
            {
                // No se puede borrar documento traspasado.
                _MessageBox("El documento está traspasado. " + System.Environment.NewLine + "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                llOk = false;
            }
            else
            {
                // No traspasado, comprobamos si hay líneas traspasadas a otros documentos
                int lnLinea = 1;
                // lnLinea counts every line, including _Doc 3 lines. For lines [Doc 3, Doc 1], the
                // second line is searched with position 2.
                foreach (ewDocCompraLinDEPOSITO loLin in _Lineas)
                {
                    if (loLin._Doc != 3 && loLin._Buscar_Documento_Linea(loLin._Linea, lnLinea))
                    {
                        llOk = false;
                        break;
                    }

                    lnLinea++;
                }
            }

            // Because of short-circuiting, the base checks and their delete prompt run only if
            // every check above passed.
            llOk = llOk && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
            return llOk;
        }

        /// <summary>
        /// Creates a DocPrintCompraDeposito on first read. The setter can replace it, and the
        /// getter casts whatever is stored to DocPrintCompraDeposito.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintCompraDeposito(this);
                }

                return (DocPrintCompraDeposito)_oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

    }
}
