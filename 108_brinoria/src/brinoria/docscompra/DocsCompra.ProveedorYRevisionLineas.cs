/*
 * Handles supplier changes, line checks and line lookups for a generic purchase document, working
 * over its line list (_Lineas), its header (_oCabecera) and its footer (_Pie). The supplier hooks
 * run as a pair. The "before" hook calls _Bloquear_Documento(false) when _EnUso is false, and the
 * "after" hook calls _Bloquear_Documento(true) under the same condition. Between them the "after"
 * hook reloads header data, currency, discount, warehouse and line VAT from the new supplier.
 * Related lines are found by matching text markers in _Escandal, after the prefixes AMP, TYC, LIN
 * and REG are stripped. VAT type and retention rows are read from the database once per code and
 * kept in per-document dictionaries.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        /// <summary>
        /// Clase principal donde se centraliza toda la información común de los documentos de compra.
        /// A partir de aquí se inicializarán sus respectivas clases hijas, los documentos de compra.
        /// </summary>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>,
            IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP,
            IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental,
            IMarcaImpreso, IAddons, IGetPropiedades
        where _TipoDocCompraCab : IDocCompraCab
        where _TipoDocCompraLin : IDocCompraLin
        where _TipoDocCompraPie : IDocCompraPie
        {
            /// <summary>
            /// Always returns true. The only thing it can add is a warning, so it never stops the
            /// supplier change.
            /// </summary>
            protected internal virtual Boolean _Procesos_Cambio_Proveedor_Antes(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
            {
                // This call with false must be matched by the call with true near the end of
                // _Procesos_Cambio_Proveedor_Despues, which uses the same _EnUso test.
                if (!_EnUso)
                {
                    _Bloquear_Documento(false);
                }

                //Comprobamos el tipo de IVA no sujeto.
                if (String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._TipoIVA) && !String.IsNullOrWhiteSpace(toProveedorNuevo._TipoIVA))
                {
                    TipoIVA toTipoIva = new TipoIVA();
                    toTipoIva._Codigo = toProveedorNuevo._TipoIVA;
                    // The warning applies only when the company has no VAT type, the new supplier
                    // has one, and that type is marked exempt with a rate above zero.
                    if (toTipoIva._IVA_Exento && toTipoIva._IVA > 0)
                    {
                        // The label for the tax name in the message comes from the global variable
                        // "wc_iva", trimmed and upper-cased.
                        String lcEx = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper();
                        String lnIVA = Convert.ToString(toTipoIva._IVA);
                        String lcMensaje = "El proveedor introducido tiene un tipo de " + lcEx
                            + " ( "
                            + toTipoIva._Codigo.Trim() + "-" + toTipoIva._Nombre.Trim()
                            + "-" + lnIVA + "% )"
                            + " que no será posible facturar en documentos de compra, ya que se trata de un " + lcEx + " no sujeto con porcentaje mayor que cero."
                            + Environment.NewLine
                            + Environment.NewLine
                            + "Verifique si el tipo de " + lcEx + " declarado en la ficha del proveedor es correcto. "
                            + Environment.NewLine
                            + Environment.NewLine
                            + "Verifique también si el proveedor introducido es el correcto.";

                        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                }

                return true;
            }

            /// <summary>
            /// With tnLinea = -1 it checks the first line that has a VAT type but no definition;
            /// otherwise it checks the single line found by _FindLinea. It returns false and shows
            /// an error when the checked line has a VAT type and a blank definition. With no lines,
            /// or no matching line, it returns true.
            /// </summary>
            protected internal Boolean _Revisar_Definicion_Linea(Int32 tnLinea = -1)
            {
                Boolean resultado = true;

                if (_Lineas.Count > 0)
                {
                    _TipoDocCompraLin toLinea;
                    if (tnLinea == -1)
                    {
                        toLinea = _Lineas.ToList().Find(lin => !String.IsNullOrWhiteSpace(lin._TipoIva) && String.IsNullOrWhiteSpace(lin._Definicion));
                    }
                    else
                    {
                        toLinea = _FindLinea(tnLinea);

                    }
                    if (toLinea != null)
                    {
                        // This test is repeated here because a line fetched by _FindLinea has not
                        // been filtered yet.
                        if (String.IsNullOrWhiteSpace(toLinea._Definicion) && !String.IsNullOrWhiteSpace(toLinea._TipoIva))
                        {
                            String msg = String.Empty;
                            if (tnLinea == -1)
                            {
                                // The message position is 1-based. Example with 5 lines: a match
                                // at index 2 gives "en la línea 3", while a match at index 4 gives
                                // 5, which equals Count, so it says "en la última línea". When a
                                // specific line was requested, no position is added.
                                Int32 nLineaMsg = _Lineas.IndexOf(toLinea) + 1;
                                if (_Lineas.Count != nLineaMsg)
                                    msg = " en la línea " + nLineaMsg.ToString().Trim();
                                else
                                    msg = " en la última línea";
                            }

                            _MessageBox("Es necesario introducir la definición" + msg + ".", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            resultado = false;
                        }
                    }


                }
                return resultado;
            }

            /// <summary>
            /// Renumbers a stored line from tnLineaAnterior to tnLinAct and stamps MODIFIED with
            /// the current time. Rows are chosen by _cCondicionConsulta together with the old
            /// number. Purchase invoices are skipped.
            /// </summary>
            protected internal virtual void _Save_Linea(int tnLineaAnterior, int tnLinAct)
            {
                if (_TipoDocumento == eTipoDocumento.FacturaCompra)
                    return;

                DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaDatos) + " Set linia = " + DB.SQLString(tnLinAct) + ", MODIFIED = " + DB.SQLString(DateTime.Now)
                + "  Where " + _cCondicionConsulta + " and linia = " + DB.SQLString(tnLineaAnterior));
            }

            /// <summary>
            /// Returns false only when the line exists and its article, definition and VAT type are
            /// all blank. A missing line, or an empty line list, gives true.
            /// </summary>
            protected internal Boolean _Revisar_Linea_Vacia(Int32 tnLinea)
            {
                Boolean resultado = true;
                if (_Lineas.Count > 0)
                {
                    _TipoDocCompraLin toLinea = _FindLinea(tnLinea);
                    if (toLinea != null)
                        if (String.IsNullOrWhiteSpace(toLinea._Articulo) && String.IsNullOrWhiteSpace(toLinea._Definicion) && String.IsNullOrWhiteSpace(toLinea._TipoIva))
                            resultado = false;
                }
                return resultado;
            }

            /// <summary>
            /// Always returns true. The header's _Obra is cleared before anything else.
            /// </summary>
            public virtual Boolean _Procesos_Cambio_Proveedor_Despues(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
            {

                Boolean resultado = true;
                String lcMensaje = String.Empty, lcObservacion = String.Empty;

                _oCabecera._Obra = "";


                // The "mensaje" and "observacio" fields come from the supplier record. A message
                // is shown only when "mensaje" is not blank; the default answer is No, and Yes
                // opens the supplier's observations.
                lcMensaje = Convert.ToString(toProveedorNuevo._Campo("mensaje"));
                lcObservacion = Convert.ToString(toProveedorNuevo._Campo("observacio"));
                //Si hay mensaje mostramos pregunta.
                if (!String.IsNullOrWhiteSpace(lcMensaje))
                {
                    if (_MessageBox(lcMensaje + Environment.NewLine + "¿Desea ver las observaciones del proveedor?", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                        toProveedorNuevo._Show_Observaciones();
                }
                //cargamos las caracteristicas del proveedor seleccionado de su ficha
                _oCabecera._Cambiar_Caracteristicas_Proveedor(toProveedorNuevo);
                //Actualiza la divisa del documento seleccionada del proveedor
                ActualizarDivisaDocumento(toProveedorNuevo);

                //Si el proveedor tiene descuento prontopago lo actualizamos
                _Pie._DtoPP = Convert.ToDecimal(toProveedorNuevo._Campo("pronto"));


                //Si al cambiar el proveedor la cabecera del documento no tiene almacen, se le asigna el almacen principal
                if (String.IsNullOrWhiteSpace(_oCabecera._Almacen))
                    _oCabecera._Almacen = _lcAlmacen;


                //si hay algún artículo en las líneas, y se cambia de proveedor, recalculamos los tipos de iva de las líneas, ya que dependen de la empresa y del proveedor
                if (_Lineas.Count > 0)
                {
                    // Lines are recalculated only when the supplier code really changes. Lines
                    // with a VAT type get it recomputed from the new supplier and the company, and
                    // every line has its amount recalculated before the form is refreshed once.
                    if (toProveedorAnterior._Codigo != toProveedorNuevo._Codigo)
                    {
                        foreach (_TipoDocCompraLin toLinea in _lisLineas)
                        {
                            if (!String.IsNullOrWhiteSpace(toLinea._TipoIva))
                            {
                                toLinea._Tipo_Iva_Linia(toProveedorNuevo._Codigo, _Empresa, "");

                            }
                            toLinea._Recalcular_Importe(true);
                        }
                        _Refrescar_Form();
                    }
                }

                if (!_EnUso)
                {
                    _Bloquear_Documento(true);
                }

                return resultado;
            }

            /// <summary>
            /// _oNavegacion._Clave must hold at least two comma-separated keys. The first key gets
            /// the company and the second gets the number padded on the left to 10 characters; for
            /// example "123" becomes seven spaces followed by "123".
            /// </summary>
            protected virtual void _Navegacion_Configuracion_Load(string tcNumero)
            {
                Dictionary<String, Object> _oPar = new Dictionary<string, object>();
                string[] _laClaves = _oNavegacion._Clave.Split(',');
                _oPar.Add(_laClaves[0], _Empresa);
                _oPar.Add(_laClaves[1], tcNumero.PadLeft(10, ' '));
                _oNavegacion._GoTo(_oPar, true, false);
            }


            /// <summary>
            /// Comprueba si hay alguna línea con tipo de iva informado
            /// </summary>
            protected internal Boolean _Hay_Lineas_Con_IVA()
            {
                Boolean iva = false;
                if (_Lineas.Count > 0)
                {
                    // True as soon as any line has a non-blank VAT type; false for an empty list.
                    iva = _Lineas.ToList().Where(lin => !String.IsNullOrWhiteSpace(lin._TipoIva)).Count() > 0;

                }
                return iva;
            }

            /// <summary>
            /// Strips "AMP" and "TYC" from the marker, then returns every other line whose
            /// _Escandal contains the remaining text. Example: "AMP12" becomes "12", which matches
            /// markers such as "12" or "AMP12". A marker that is blank after stripping gives an
            /// empty list.
            /// </summary>
            protected internal List<IDocCompraLin> _Consultar_Asociadas(String tcEscandal, int tnLinea)
            {
                List<IDocCompraLin> liAsociadas = new List<IDocCompraLin>();
                tcEscandal = tcEscandal.Replace("AMP", "").Replace("TYC", "").Trim();

                if (!String.IsNullOrWhiteSpace(tcEscandal))
                    liAsociadas = _Lineas.Where(lnLin => !String.IsNullOrWhiteSpace(lnLin._Escandal) && lnLin._Escandal.Contains(tcEscandal) && lnLin._Linea != tnLinea).ToList().ConvertAll(lnLin => (IDocCompraLin)lnLin);


                return liAsociadas;
            }

            /// <summary>
            /// Returns the first line, in _Lineas order, other than tnLinea whose trimmed marker
            /// equals the base marker or its "AMP" or "REG" form. It returns null when there is
            /// none or when the input is blank.
            /// </summary>
            protected internal IDocCompraLin _LineaPrincipal(String tcEscandal, int tnLinea)
            {
                String lcAmpliacio;
                String lcRegal;
                IDocCompraLin Result = null;
                if (!String.IsNullOrWhiteSpace(tcEscandal))
                {
                    // Example: "AMP7" becomes "7", so the candidate markers are "7", "AMP7" and
                    // "REG7". A marker that is only prefixes ends up blank and returns null.
                    tcEscandal = tcEscandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
                    lcAmpliacio = "AMP" + tcEscandal.Trim();
                    lcRegal = "REG" + tcEscandal.Trim();
                    if (!String.IsNullOrWhiteSpace(tcEscandal))
                    {
                        List<_TipoDocCompraLin> liPrincipals = _Lineas
                            .Where(lnLin => !String.IsNullOrWhiteSpace(lnLin._Escandal) &&
                             (
                              lnLin._Escandal.Trim() == tcEscandal.Trim() || lnLin._Escandal.Trim() == lcAmpliacio.Trim() || lnLin._Escandal.Trim() == lcRegal.Trim()
                              ) && lnLin._Linea != tnLinea).ToList();
                        if (liPrincipals != null)
                            if (liPrincipals.Count > 0)
                            {
                                Result = liPrincipals.First();
                                return Result;
                            }
                    }
                }
                return Result;
            }

            /// <summary>
            /// Strips "AMP" and "TYC", then returns the other lines whose marker contains "AMP"
            /// plus the base, or the base plus "AMP". Example: "TYC5" looks for "AMP5" or "5AMP".
            /// </summary>
            protected internal List<IDocCompraLin> _Consultar_Asociadas_Definicion(String tcEscandal, int tnLinea)
            {
                List<IDocCompraLin> liAsociadas = new List<IDocCompraLin>();

                tcEscandal = tcEscandal.Replace("AMP", "").Replace("TYC", "").Trim();
                String lcEscandal_Pos = "AMP" + tcEscandal;
                String lcEscandal_Pre = tcEscandal + "AMP";

                if (!String.IsNullOrWhiteSpace(lcEscandal_Pos))
                    liAsociadas = _Lineas.Where(lnLin => (!String.IsNullOrWhiteSpace(lnLin._Escandal) && (lnLin._Escandal.Contains(lcEscandal_Pos) || lnLin._Escandal.Contains(lcEscandal_Pre)) && lnLin._Linea != tnLinea)).ToList().ConvertAll(lnLin => (IDocCompraLin)lnLin);

                return liAsociadas;
            }


            /// <summary>
            /// The first call for a code reads the listed TIPO_IVA fields through DB.SQLValor and
            /// stores the result under that code. Later calls return the same stored dictionary
            /// without reading the database again.
            /// </summary>
            protected internal Dictionary<String, Object> _Informacion_Tipo_Iva(String tcCodigo)
            {
                if (!_TiposIvaDocumento.ContainsKey(tcCodigo))
                {
                    String[] laCampos = new string[] { "iva", "recarg", "cta_iv_sop", "cta_iv_rep", "cta_re_sop", "cta_re_rep", "comunitari", "inmovil", "iva_cee", "deduce", "exento", "ag_viaje", "pendevrep", "pendedsop", "importar", "guid","recsopcdev","recrepcdev"
                        ,"grupoiva","ivaequierp","territerp"};


                    Dictionary<String, Object> loIva = new Dictionary<String, Object>();
                    loIva = DB.SQLValor("TIPO_IVA", new String[] { "CODIGO" }, new Object[] { tcCodigo }, laCampos);
                    _TiposIvaDocumento.Add(tcCodigo, loIva);
                }
                return _TiposIvaDocumento[tcCodigo];
            }
            /// <summary>
            /// Works the same way as _Informacion_Tipo_Iva, reading "codigo", "retencion" and
            /// "apliporcen" from TIPO_RET once per code and caching the result in
            /// _TipoRetencionDocumento.
            /// </summary>
            protected internal Dictionary<String, Object> _InformacionRetencion(String tcCodigo)
            {
                if (!_TipoRetencionDocumento.ContainsKey(tcCodigo))
                {
                    String[] laCampos = new string[] {"codigo", "retencion", "apliporcen"};

                    Dictionary<String, Object> loRetencion = new Dictionary<String, Object>();
                    loRetencion = DB.SQLValor("TIPO_RET", new String[] { "CODIGO" }, new Object[] { tcCodigo }, laCampos);
                    _TipoRetencionDocumento.Add(tcCodigo, loRetencion);
                }
                return _TipoRetencionDocumento[tcCodigo];
            }
        }
    }
}
