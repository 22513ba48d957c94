/*
 * Saves a sales document's header row, sets or clears its printed flag, and places lines in the
 * document's line list. _Save_Capsalera checks the document number, the read-only state and the
 * before-save add-ons. It then saves the footer's carriage data and gets an insert or update
 * statement from _Consulta_Save_Capsalera. That method lets _InsertUpdateCabecera choose the mode
 * and _CalcularValidCheckCabecera supply an extra check column. After running the statement, the
 * header object, cash-sale data and after-save add-ons are saved, and navigation moves to the
 * saved key. _Printed and _UnPrinted share _SetValuePrinted, while _Maximo_Numero_Linea,
 * _Puedo_Insertar_Linea_Final and _Insertar_Linea_Posicion work with line numbers and list
 * positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Fills the two ref strings with an extra column name and value that both the insert
            /// and the update append. The helper gets the GESTION database, the header table name
            /// and the key fields empresa, numero and letra, in that order. Whatever the helper
            /// leaves in the strings is used as it is; callers test them with IsNullOrWhiteSpace
            /// before appending.
            /// </summary>
            protected internal virtual void _CalcularValidCheckCabecera(ref string tcCampoValidCheck, ref string tcValorValidCheck)
            {
                List<Tuple<string, object>> oListaCampos = new List<Tuple<string, object>>();
                oListaCampos.Add(new Tuple<string, object>("EMPRESA", _Empresa));
                oListaCampos.Add(new Tuple<string, object>("NUMERO", _Numero));
                oListaCampos.Add(new Tuple<string, object>("LETRA", _Letra));
                FUNCTIONS._GetCampoValorInsertValidCheck("GESTION", _cTablaCab, oListaCampos, ref tcCampoValidCheck, ref tcValorValidCheck);
            }

            /// <summary>
            /// Returns an empty string when _InsertUpdateCabecera leaves _eInsertUpdateCabecera at
            /// Nothing, and _Save_Capsalera then runs no SQL. _InsertUpdateCabecera must run before
            /// the mode is tested, because the branch below is chosen only from the value it sets.
            /// </summary>
            protected internal virtual string _Consulta_Save_Capsalera()
            {

                string lcConsulta = "";

                // KEYCOPY is filled only when the document is linked to a form, and it is written
                // only on insert; the update branch leaves the stored value unchanged.
                string lcKeyCopy = this._LinkForm ? this._lcKeyCopy : "";

                _InsertUpdateCabecera();

                if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing) {

                    string lcCampoValidCheck = "";
                    string lcValorValidCheck = "";
                    _CalcularValidCheckCabecera(ref lcCampoValidCheck, ref lcValorValidCheck);

                    // Only the insert writes USUARIO, KEYCOPY, GUID_ID and CREATED. The value list
                    // must match the column list position by position, so a new column needs its
                    // value at the same place in both. The number is formatted with a width of 10
                    // and a space fill, and the retention mode enum goes in as its integer value.
                    if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert) {
                        lcConsulta =
                        "Insert Into " + DB.SQLDatabase("GESTION", _cTablaCab) +
                        "(USUARIO,EMPRESA,NUMERO,LETRA,FACTURA,ASI,FECHA,VENDEDOR,OPERARIO,ALMACEN,FPAG,DIVISA,PRONTO,IVA_INC,CLIENTE,FINAN," +
                        "KEYCOPY, CAMBIO,COMMS,ENV_CLI,IMPDIVISA,LITROS,OBRA,OBSERVACIO,RUTA,IMPORTE,PESO,EXPORTAR,CLIENTEERP,TOTALDOC,CODPOST,CANAL,TOTALDIV,CALCULO, GUID_ID, " +
                        "CREATED, MODIFIED, PORCEN_RET, IMPRESO, MODO_RET" + lcCampoValidCheck + ")" +
                        " Values(" +
                        DB.SQLString(_lcUsuario, 0) + "," +
                        DB.SQLString(_Empresa, 0) + "," +
                        DB.SQLString(_Numero, 10, ' ', true) + "," +
                        DB.SQLString(_Letra, 2) + "," +
                        DB.SQLString(_Cabecera._Factura, 0) + "," +
                        DB.SQLString(_Asi, 0) + "," +
                        DB.SQLString(_oCabecera._Fecha, 0) + "," +
                        DB.SQLString(_Cabecera._Vendedor, 0) + "," +
                        DB.SQLString(_Cabecera._Operario, 0) + "," +
                        DB.SQLString(_Cabecera._Almacen, 0) + "," +
                        DB.SQLString(_Cabecera._FormaPago, 0) + "," +
                        DB.SQLString(_Cabecera._Divisa, 0) + "," +
                        DB.SQLString(_Pie._DtoPP, 0) + "," +
                        DB.SQLString(_Cabecera._IvaInc, 0) + "," +
                        DB.SQLString(_Cabecera._Cliente, 0) + "," +
                        DB.SQLString(_oPie._RecFinan, 0) + "," +
                        DB.SQLString(lcKeyCopy, 0)  + "," +
                        DB.SQLString(_Cabecera._Cambio, 0) + "," +
                        DB.SQLString(_Cabecera._Comms, 0) + "," +
                        DB.SQLString(_Cabecera._Env_cli, 0) + "," +
                        DB.SQLString(_Cabecera._ImpDivisa, 0) + "," +
                        DB.SQLString(_Cabecera._Litros, 0) + "," +
                        DB.SQLString(_Cabecera._Obra, 0) + "," +
                        DB.SQLString(_Cabecera._Observacio, 0) + "," +
                        DB.SQLString(_Cabecera._Ruta, 0) + "," +
                        DB.SQLString(_Cabecera._Importe, 0) + "," +
                        DB.SQLString(_Cabecera._Peso, 0) + "," +
                        DB.SQLString(_Cabecera._Exportar, 0) + "," +
                        DB.SQLString(_Cabecera._ClienteERP, 0) + "," +
                        DB.SQLString(_Pie._TotalImporte, 0) + "," +
                        DB.SQLString(_Cabecera._CPostal, 0) + "," +
                        DB.SQLString(_Cabecera._Canal, 0) + "," +
                        DB.SQLString(_Pie._TotalImporteDivisa, 0) + "," +
                        DB.SQLString(_Cabecera._CalculoDivisaSegunBase, 0) + "," +
                        DB.SQLString(_Cabecera._Guid_Id, 0) + "," +
                        DB.SQLString(_Cabecera._Created, 0) + "," +
                        DB.SQLString(_Cabecera._Modified, 0) + "," +
                        DB.SQLString(_Pie._RetencionPorcen, 0) + "," +
                        DB.SQLString(_Cabecera._Impreso, 0) + "," +
                        DB.SQLString(Convert.ToInt32(_Pie._RetencionModo), 0) +                                
                        (!string.IsNullOrWhiteSpace(lcValorValidCheck) ? "," + lcValorValidCheck : "") +                                
                        ")";
                    }else{
                        // The update finds the row by empresa, numero and letra. It changes
                        // MODIFIED but leaves CREATED as the insert wrote it.
                        lcConsulta =
                        "Update " + DB.SQLDatabase("GESTION", _cTablaCab) +
                        " Set " +
                        "fecha = " + DB.SQLString(_Cabecera._Fecha, 0) + "," +
                        "asi = " + DB.SQLString(_Asi, 0) + "," +
                        "vendedor = " + DB.SQLString(_Cabecera._Vendedor, 0) + "," +
                        "operario = " + DB.SQLString(_Cabecera._Operario, 0) + "," +
                        "almacen = " + DB.SQLString(_Cabecera._Almacen, 0) + "," +
                        "fpag = " + DB.SQLString(_Cabecera._FormaPago, 0) + "," +
                        "divisa = " + DB.SQLString(_Cabecera._Divisa, 0) + "," +
                        "pronto = " + DB.SQLString(_Pie._DtoPP, 0) + "," +
                        "iva_inc = " + DB.SQLString(_Cabecera._IvaInc, 0) + "," +
                        "cliente = " + DB.SQLString(_Cabecera._Cliente, 0) + "," +
                        "finan  = " + DB.SQLString(_Pie._RecFinan, 0) + "," +
                        "cambio  = " + DB.SQLString(_Cabecera._Cambio, 0) + "," +
                        "comms  = " + DB.SQLString(_Cabecera._Comms, 0) + "," +
                        "env_cli  = " + DB.SQLString(_Cabecera._Env_cli, 0) + "," +
                        "impdivisa  = " + DB.SQLString(_Cabecera._ImpDivisa, 0) + "," +
                        "litros  = " + DB.SQLString(_Cabecera._Litros, 0) + "," +
                        "obra  = " + DB.SQLString(_Cabecera._Obra, 0) + "," +
                        "observacio  = " + DB.SQLString(_Cabecera._Observacio, 0) + "," +
                        "ruta  = " + DB.SQLString(_Cabecera._Ruta, 0) + "," +
                        "factura = " + DB.SQLString(_Cabecera._Factura, 0) + "," +
                        "importe = " + DB.SQLString(_Cabecera._Importe, 0) + "," +
                        "peso= " + DB.SQLString(_Cabecera._Peso, 0) + "," +
                        "exportar= " + DB.SQLString(_Cabecera._Exportar, 0) + "," +
                        "clienteerp= " + DB.SQLString(_Cabecera._ClienteERP, 0) + "," +
                        "codpost= " + DB.SQLString(_Cabecera._CPostal, 0) + "," +
                        "totaldoc = " + DB.SQLString(_Pie._TotalImporte, 0) + "," +
                        "canal = " + DB.SQLString(_Cabecera._Canal, 0) + "," +
                        "totaldiv = " + DB.SQLString(_Pie._TotalImporteDivisa, 0) + "," +
                        "calculo = " + DB.SQLString(_Cabecera._CalculoDivisaSegunBase, 0) + "," +
                        "modified = " + DB.SQLString(_Cabecera._Modified, 0) + "," +
                        "impreso = " + DB.SQLString(_Cabecera._Impreso, 0) + "," +
                        "porcen_ret = " + DB.SQLString(_Pie._RetencionPorcen, 0) + "," +
                        "modo_ret = " + DB.SQLString(Convert.ToInt32(_Pie._RetencionModo), 0) + " " +
                        (!string.IsNullOrWhiteSpace(lcCampoValidCheck) ? lcCampoValidCheck + " = " + lcValorValidCheck : "") +                          
                        "  Where " +
                        "empresa = " + DB.SQLString(_Empresa, 0) +
                        " and   numero = " + DB.SQLString(_Numero, 0) +
                        "  and letra = " + DB.SQLString(_Letra, 0) + "";
                    }
                }

                return lcConsulta;
            }

            /// <summary>
            /// Returns false when the number is blank, when a before-save add-on refuses, or when
            /// the header SQL fails. Returns true on a read-only document without writing anything.
            /// On a false return, the steps after the failing point do not run.
            /// </summary>
            protected internal virtual bool _Save_Capsalera()
            {

                string lcConsulta = string.Empty;

                if (string.IsNullOrWhiteSpace(_Numero))
                {
                    // The blank-number case writes an entry to the analysis log before refusing,
                    // so the caller gets only false.
                    DB.Escribir_En_Log_Analisis("Save capsalera venta: Número vacio");
                    return false;
                }

                if (_Solo_Lectura)
                {
                    // A read-only document counts as saved, so no add-ons, SQL, navigation or
                    // credit-limit flag run.
                    return true;
                }

                if (!_Addons_Save(TipoExecute.Before))
                {
                    return false;
                }


                if (_oPie != null) {
                    // The footer's carriage data is saved before the header statement is built and
                    // run, and only when a footer object exists.
                    _oPie._Portes._Save();
                }

                lcConsulta = _Consulta_Save_Capsalera();

                // An empty statement means the header needs no write. The save still goes on to
                // the header object, cash data, add-ons and navigation.
                if (!string.IsNullOrWhiteSpace(lcConsulta))
                {
                    if (!DB.SQLExec(lcConsulta))
                    {
                        return false;
                    }
                }

                // A credit-limit check is requested only for a non-empty document, and only when
                // the header was inserted or updated or a recheck was asked for through
                // _llVolverValidarLimiteCredito.
                if (!this._Documento_Vacio())
                {
                    if (this._eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing || _llVolverValidarLimiteCredito)
                    {
                        _llValidarLimiteCredito = true;
                    }
                }

                _Cabecera._Save();

                // Cash-sale data is saved only when _TipoDoc is not 3, the object is present, and
                // it reports _Existe.
                if (_TipoDoc != 3)
                {
                    if (this._Cabecera._DatosContado != null)
                    {
                        if (this._Cabecera._DatosContado._Existe)
                        {
                            this._Cabecera._DatosContado._Save();
                        }
                    }
                }

                // The result of the after-save add-ons is ignored, and the method still returns
                // true. The navigation keys carry the "C." prefix used by the navigation query.
                _Addons_Save(TipoExecute.After);
                Dictionary<string, object> loNavegacion = new Dictionary<string, object>();
                loNavegacion.Add("C.EMPRESA", _Empresa);
                loNavegacion.Add("C.LETRA", _Letra);
                loNavegacion.Add("C.NUMERO", _Numero);
                this._Navegacion._GoTo(loNavegacion, true, false);
                return true;
            }

            public virtual bool _Printed()
            {
                return _SetValuePrinted(true);
            }

            public virtual bool _UnPrinted()
            {
                return _SetValuePrinted(false);
            }

            /// <summary>
            /// The in-memory _Impreso flag is set before the SQL runs and stays set even if the SQL
            /// fails. MODIFIED is stamped with the local current time.
            /// </summary>
            protected bool _SetValuePrinted(bool tlValue)
            {
                Boolean llRetorna = true;

                _Cabecera._Impreso = tlValue;
                llRetorna = DB.SQLExec("UPDATE " +
                    DB.SQLDatabase("GESTION", _cTablaCab) +
                    " SET IMPRESO = " + DB.SQLString(tlValue, 0) + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0) + " "
                    + " WHERE EMPRESA = " + DB.SQLString(_Empresa, 0) + " AND NUMERO = " + DB.SQLString(_Numero, 0)
                    + " AND LETRA = " + DB.SQLString(_Letra, 0) + " ");

                _ExtensionDocVentaDocumento Executor = null;

                // Each add-on value is cast to _ExtensionDocVentaDocumento. Any exception for one
                // add-on, a failed cast included, is shown through _Addons_Messagebox with its key
                // and the method name, and the loop goes on to the next add-on. Add-on failures
                // never change the returned value, which is only the SQL result.
                if (this._Addons.Count > 0)
                {

                    foreach (var item in this._Addons)
                    {
                        try
                        {
                            Executor = (_ExtensionDocVentaDocumento)item.Value;
                            Executor._eBeforeAfter = TipoExecute.After;//comutamos de execute a done para meterlo todo en done                          
                            if (tlValue)
                            {
                                Executor._Printed();
                            }
                            else
                            {
                                Executor._UnPrinted();
                            }
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(item.Key, tlValue ? "_Printed" : "_UnPrinted", ex.Message);
                        }
                    }
                }

                return llRetorna;
            }

            protected internal bool _Puedo_Insertar_Linea_Final(int tnLinea)
            {
                bool llPuedo = true;

                if (!this._Documento_Vacio()) {
                    var lnLinea = _Maximo_Numero_Linea();
                    if (tnLinea >= lnLinea)
                    {
                        llPuedo = true;
                    }
                    else
                    {
                        llPuedo = false;
                    }
                }

                return llPuedo;
            }
            protected internal int _Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
            {

                int lnLinea = -1;

                if (this._Documento_Vacio())
                {
                    return 0;
                }

                if (tlSinLineasEnBlanco)
                {
                    var filaEnUso = this._Lineas.ToList().Where(lcConsulta => !(string.IsNullOrEmpty(lcConsulta._Articulo.Trim()) && string.IsNullOrEmpty(lcConsulta._Definicion.Trim())));

                    if (filaEnUso.Count() != 0)
                    {
                        lnLinea = filaEnUso.Max(lcConsulta => lcConsulta._Linea);
                    }
                }else
                {
                    lnLinea = _Lineas.ToList().Max(lcConsulta => lcConsulta._Linea);
                }
                return lnLinea;
            }

            protected internal void _Insertar_Linea_Posicion(int tnLinea, dynamic toDocVentaLin, Boolean tlInsertar = true, Boolean tlForzarLineasMov = false)
            {
                // When add-ons are loaded, the database cache time is set to 0 before the index is
                // looked up.
                if (_Addons != null && _Addons.Count > 0)
                {
                    DB._SetTimeCacheTo(0);
                }

                // The list position comes from _Buscar_Indice_Lineas, using the same insert and
                // force flags, and is kept apart from the line number tnLinea that is written onto
                // the line.
                var lnNexIndex = _Buscar_Indice_Lineas(tnLinea, tlInsertar, tlForzarLineasMov);
                _Lineas.IndexOf(toDocVentaLin);
                // Index zero is accepted on an empty document too. The forced flag places the line
                // whatever index was found.
                if (lnNexIndex >= 0 || tlForzarLineasMov)
                {
                    toDocVentaLin._Linea = tnLinea;
                    // Inserting moves the line at that index and all later ones down by one.
                    // Replacing overwrites the line at that index and leaves the list length
                    // unchanged.
                    if (tlInsertar)
                    {
                        _Lineas.Insert(lnNexIndex, toDocVentaLin);
                    }
                    else
                    {
                        _Lineas[lnNexIndex] = toDocVentaLin;
                    }
                }
                // The add-ons are told the position in every case, with the index that was found,
                // even when no line was placed.
                this._Addons_Cambiar_Posicion_Linea(TipoExecute.After, toDocVentaLin, lnNexIndex);
            }

            /// <summary>
            /// The call is passed to the linked form through dynamic binding and does nothing when
            /// no form is linked. A form type without this method fails only at run time, with a
            /// binder exception.
            /// </summary>
            protected internal void _Cambiar_Operario_Defecto(string tcOperario)
            {
                if (this._LinkForm)
                {
                    ((dynamic)this._oForm)._Cambiar_Operario_Defecto(tcOperario);
                }
            }

            /// <summary>
            /// Passed on in the same way to the linked form through dynamic binding, and ignored
            /// when no form is linked.
            /// </summary>
            protected internal void _Cambiar_Tipo_Documento_Habitual()
            {
                if (this._LinkForm)
                {
                    ((dynamic)this._oForm)._Cambiar_Tipo_Documento_Habitual();
                }
            }

        }
    }
}
