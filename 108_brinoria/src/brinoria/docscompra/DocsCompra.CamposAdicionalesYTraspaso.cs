/*
 * Supports the generic purchase document with three jobs: prompting for additional fields when the
 * supplier changes, taking snapshot rows that show whether the header or lines changed, and
 * running the checks made before a document is transferred to another type. _DatarowCabecera and
 * _DatarowLinea copy the typed header, footer and line objects into DataRows. Those rows use
 * column schemas that are built once and then kept in _dtCopiaCabeceraPie and _dtLineaCopia.
 * _InsertUpdateCabecera compares a fresh header snapshot with the one kept from its previous call
 * to choose insert, update or nothing. The transfer checks return a dictionary with "ok" and
 * "mensajeerror" keys, and the destination check runs the general document check first.
 */
using brinoria.docscompra;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.botones;
namespace brinoria.docscompra

{
    public partial class DocsCompra {

        #region Clases Base de Documentos de compra

        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie {

            #region Variables locales / propiedades
            #endregion

            #region Divisas

            #endregion 

            #region Campos Adicionales

            /// <summary>
            /// Acts only when the document is linked to a form, and then passes the new supplier
            /// code to the additional-fields list.
            /// </summary>
            protected internal void CambioProveedorCamposAdicionales(string tcProveedor, bool tlDesdeFactura) {
                if (_LinkForm) {
                    // A purchase invoice goes on only when the call comes from the invoice itself
                    // (tlDesdeFactura); every other document type goes on regardless. In both
                    // cases the global WL_MCAMPOS2 must convert to true.
                    if ((tlDesdeFactura || _TipoDocumento != eTipoDocumento.FacturaCompra) && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_MCAMPOS2"))) {
                        _ListCamposAdicionales._ClienteProveedor = tcProveedor;
                        if (_ListCamposAdicionales._PreguntarAutomaticamente) {
                            // Opens the additional-fields prompt by clicking a button bound to
                            // this document, just as the user would.
                            new btCamposAdicionales { _Documento = this }.PerformClick();
                        }
                    }
                }
            }


            #endregion

            #region - Comparación de lineas

            /// <summary>
            /// Builds a snapshot DataRow of every property of the header type whose name starts
            /// with "_", minus the excluded names. It adds only the footer properties that appear
            /// in tlPropiedadesNoCopiar. The properties come from the generic type arguments, not
            /// from the runtime type of toCabecera.
            /// </summary>
            protected internal DataRow _DatarowCabecera(dynamic toCabecera, dynamic toPie = null) {
                PropertyDescriptorCollection tpCabeceraProperties = TypeDescriptor.GetProperties(typeof(_TipoDocCompraCab));
                PropertyDescriptorCollection tpPieProperties = TypeDescriptor.GetProperties(typeof(_TipoDocCompraPie));
                List<string> tlPropiedadesNoIncluye = new List<string> { "_oOperario", "_oDivisa", "_TipoCambio", "_Mensaje_Info_Cambio", "_oProveedor", "_GastosAdicionales" };
                List<string> tlPropiedadesNoCopiar = new List<string> { "_DtoPP", "_RetencionPorcen", "_RetencionModo" };
                // The schema is built on the first call only, so every later snapshot shares the
                // same columns and DataRowComparer can compare them value by value.
                if (_dtCopiaCabeceraPie == null) {
                    _dtCopiaCabeceraPie = new DataTable();
                    foreach (PropertyDescriptor tpDescriptor in tpCabeceraProperties) {
                        // IsNullOrWhiteSpace is tested before Substring, so a blank name is
                        // skipped before Substring(0, 1) could throw.
                        if (tlPropiedadesNoIncluye.Contains(tpDescriptor.Name) == false && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                            // DataColumn cannot take a Nullable type, so for example int? becomes
                            // an int column and null values are stored as DBNull.
                            _dtCopiaCabeceraPie.Columns.Add(tpDescriptor.Name, Nullable.GetUnderlyingType(tpDescriptor.PropertyType) ?? tpDescriptor.PropertyType);
                        }
                    }
                    foreach (PropertyDescriptor tpDescriptor in tpPieProperties) {
                        // Unlike the header loop, this one includes only the listed names (_DtoPP,
                        // _RetencionPorcen, _RetencionModo). Every other footer property stays out
                        // of the snapshot.
                        if (tlPropiedadesNoCopiar.Contains(tpDescriptor.Name) && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                            _dtCopiaCabeceraPie.Columns.Add(tpDescriptor.Name, Nullable.GetUnderlyingType(tpDescriptor.PropertyType) ?? tpDescriptor.PropertyType);
                        }
                    }
                }
                // The row is created from the schema but never added to the table, so the table
                // does not grow with each snapshot.
                DataRow tpRow = _dtCopiaCabeceraPie.NewRow();
                foreach (PropertyDescriptor tpDescriptor in tpCabeceraProperties) {
                    if (tlPropiedadesNoIncluye.Contains(tpDescriptor.Name) == false && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                        try {
                            tpRow[tpDescriptor.Name] = tpDescriptor.GetValue(toCabecera) ?? DBNull.Value;
                            // Strings are trimmed so that padding alone does not count as a
                            // change; for example "P001  " and "P001" compare equal.
                            if ((tpRow[tpDescriptor.Name] is string)) {
                                tpRow[tpDescriptor.Name] = tpRow[tpDescriptor.Name].ToString().Trim();
                            }
                        }
                        catch (Exception) {
                            tpRow[tpDescriptor.Name] = DBNull.Value;
                        }
                    }
                }
                foreach (PropertyDescriptor tpDescriptor in tpPieProperties) {
                    if (tlPropiedadesNoCopiar.Contains(tpDescriptor.Name) && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                        try {
                            tpRow[tpDescriptor.Name] = tpDescriptor.GetValue(toPie) ?? DBNull.Value;
                            if ((tpRow[tpDescriptor.Name] is string)) {
                                tpRow[tpDescriptor.Name] = tpRow[tpDescriptor.Name].ToString().Trim();
                            }
                        }
                        catch (Exception) {
                            tpRow[tpDescriptor.Name] = DBNull.Value;
                        }
                    }
                }
                return tpRow;
            }

            /// <summary>
            /// Decides how the header must be saved. With no earlier snapshot it picks Insert;
            /// otherwise it picks Update if any snapshot value differs, or Nothing if none does.
            /// </summary>
            protected void _InsertUpdateCabecera() {
                DataRow tpCabeceraPieNuevo = _DatarowCabecera(_Cabecera, _Pie);
                if (_drCabeceraPieCopia != null) {
                    // DataRowComparer compares the rows column by column, and both rows share the
                    // cached schema.
                    if (DataRowComparer.Default.Equals(_drCabeceraPieCopia, tpCabeceraPieNuevo) == false) {
                        // The new timestamp is also written into the new snapshot. That keeps the
                        // stored copy equal to the header, so the next call does not see a change
                        // caused only by the timestamp.
                        _Cabecera._Modified = DateTime.Now;
                        if (tpCabeceraPieNuevo.Table.Columns.Contains("_Modified")) {
                            tpCabeceraPieNuevo["_Modified"] = _Cabecera._Modified;
                        }
                        _eInsertUpdateCabecera = eTipoActualizacionDocumento.Update;
                    }
                    else {
                        _eInsertUpdateCabecera = eTipoActualizacionDocumento.Nothing;
                    }
                }
                else {
                    _eInsertUpdateCabecera = eTipoActualizacionDocumento.Insert;
                }
                // The new snapshot becomes the baseline for the next call, so each call compares
                // against the state at the previous call.
                _drCabeceraPieCopia = null;
                _drCabeceraPieCopia = tpCabeceraPieNuevo;
            }

            /// <summary>
            /// Builds a line snapshot the same way as the header one. It includes every property
            /// whose name starts with "_" except _oArticulo, and the schema is cached in
            /// _dtLineaCopia on the first call.
            /// </summary>
            protected internal DataRow _DatarowLinea(dynamic toLinea) {

                PropertyDescriptorCollection tpLineaProperties = TypeDescriptor.GetProperties(typeof(_TipoDocCompraLin));

                if (_dtLineaCopia == null) {
                    _dtLineaCopia = new DataTable();
                    foreach (PropertyDescriptor tpDescriptor in tpLineaProperties) {
                        if (tpDescriptor.Name != "_oArticulo" && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                            _dtLineaCopia.Columns.Add(tpDescriptor.Name, Nullable.GetUnderlyingType(tpDescriptor.PropertyType) ?? tpDescriptor.PropertyType);
                        }
                    }
                }

                DataRow tpRow = _dtLineaCopia.NewRow();
                foreach (PropertyDescriptor tpDescriptor in tpLineaProperties) {
                    if (tpDescriptor.Name != "_oArticulo" && string.IsNullOrWhiteSpace(tpDescriptor.Name) == false && tpDescriptor.Name.Substring(0, 1) == "_") {
                        try {
                            tpRow[tpDescriptor.Name] = tpDescriptor.GetValue(toLinea) ?? DBNull.Value;
                            if ((tpRow[tpDescriptor.Name] is string)) {
                                tpRow[tpDescriptor.Name] = tpRow[tpDescriptor.Name].ToString().Trim();
                            }
                        }
                        catch (Exception) {
                            tpRow[tpDescriptor.Name] = DBNull.Value;
                        }
                    }
                }
                return tpRow;
            }
            #endregion

            #region --Clase miembros de IDocCompra--

            /// <summary>
            /// The base class grants every access code; derived documents can override it to
            /// restrict access.
            /// </summary>
            protected internal virtual bool _Control_Usuario(string tcAcceso) {
                return true;
            }

            #endregion

            #region Traspaso

            /// <summary>
            /// The base class allows a transfer to any document type.
            /// </summary>
            public virtual bool _Validar_Traspaso_A(eTipoDocumento teTipoDocumento) {
                return true;
            }

            /// <summary>
            /// Runs the checks in order and returns at the first failure: document in use, missing
            /// supplier, no valid lines, then _Es_Valido(false).
            /// </summary>
            public virtual Dictionary<string, object> _Validaciones_Previas_Documento() {
                String tcDocumento = "";
                Boolean tlCorrecto = true;
                Dictionary<string, object> tpDictionary = new Dictionary<string, object>();
                tpDictionary.Add("ok", true);
                tpDictionary.Add("mensajeerror", "");
                // Document types not listed leave tcDocumento empty, so their messages have no
                // leading subject.
                switch (_TipoDocumento) {
                    case eTipoDocumento.PropuestaCompra: tcDocumento = "La propuesta de compra"; break;
                    case eTipoDocumento.PedidoCompra: tcDocumento = "El pedido de compra"; break;
                    case eTipoDocumento.DepositoCompra: tcDocumento = "El depósito de compra"; break;
                }
                if (tlCorrecto && _EnUso) {
                    tpDictionary["ok"] = false;
                    tpDictionary["mensajeerror"] = tcDocumento + String.Format(" está en uso y no se puede traspasar.");
                    return tpDictionary;
                }
                if (string.IsNullOrWhiteSpace(_Cabecera._Proveedor)) {
                    tpDictionary["ok"] = false;
                    tpDictionary["mensajeerror"] = "Se debe indicar primero el código de proveedor para " + String.Format(tcDocumento.ToLower() + ".");
                    return tpDictionary;
                }

                if (_Documento_Vacio()) {
                    tpDictionary["ok"] = false;
                    tpDictionary["mensajeerror"] = String.Format("No hay lineas válidas en " + tcDocumento.ToLower());
                    return tpDictionary;

                }
                // When validation fails, "ok" becomes false and "mensajeerror" stays empty.
                if (!(_Es_Valido(false))) {
                    tpDictionary["ok"] = false;
                    return tpDictionary;
                }

                return tpDictionary;
            }

            /// <summary>
            /// Adds checks specific to transfers on top of _Validaciones_Previas_Documento. It
            /// stops at the first failure with a message built from the type labels.
            /// </summary>
            public virtual Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas() {
                String tcDocumentoNormal = "";
                String tcDocumentoTraspasado = "";
                Dictionary<string, object> tpDictionary = new Dictionary<string, object>();
                tpDictionary.Add("ok", true);
                tpDictionary.Add("mensajeerror", "");
                switch (_TipoDocumento) {
                    case eTipoDocumento.PropuestaCompra: tcDocumentoNormal = "La propuesta de compra"; tcDocumentoTraspasado = "traspasada."; break;
                    case eTipoDocumento.PedidoCompra: tcDocumentoNormal = "El pedido de compra"; tcDocumentoTraspasado = "traspasado."; break;
                    case eTipoDocumento.DepositoCompra: tcDocumentoNormal = "El depósito de compra"; tcDocumentoTraspasado = "traspasado."; break;

                }
                // The dictionary built above is replaced by the one the general check returns, so
                // its "ok" and "mensajeerror" carry through.
                tpDictionary = _Validaciones_Previas_Documento();
                if (Convert.ToBoolean(tpDictionary["ok"]) == false) {
                    return tpDictionary;
                }
                // For example, a purchase order that is fully transferred gets "El pedido de
                // compra está completamente traspasado."
                if (_Documento_Traspasado_Totalmente()) {
                    tpDictionary["ok"] = false;
                    tpDictionary["mensajeerror"] = tcDocumentoNormal + String.Format(" está completamente " + tcDocumentoTraspasado);
                    return tpDictionary;
                }
                // This check catches a header already flagged as transferred even when its lines
                // do not show a full transfer.
                if (_Cabecera._Traspasado) {
                    tpDictionary["ok"] = false;
                    tpDictionary["mensajeerror"] = tcDocumentoNormal + String.Format(" está marcado como " + tcDocumentoTraspasado);
                    return tpDictionary;
                }
                return tpDictionary;
            }
            #endregion



        }
        #endregion

    }
}
