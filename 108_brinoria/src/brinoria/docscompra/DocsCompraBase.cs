using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.articulo;
using brinoria.@global;
using brinoria.functions;
using brinoria.docsven;

namespace brinoria.docscompra
{
    /// <summary>Namespace de los documentos de compras</summary>
    public partial class DocsCompra
    {
        #region Classe Base
        /// <summary>
        /// Classe de documents de compra
        /// </summary>
        /// <typeparam name="_TipoDocCompraCab">Tipo Cabecera</typeparam>
        /// <typeparam name="_TipoDocCompraLin">Tipo Linea</typeparam>
        /// <typeparam name="_TipoDocCompraPie">Tipo Pié</typeparam>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {
            /// <summary>
            /// Nombre de la tabla de cabecera
            /// </summary>
            protected internal string _cTablaCab = String.Empty;
            /// <summary>
            /// Nombre de la tabla de datos
            /// </summary>
            protected internal string _cTablaDatos = String.Empty;
            /// <summary>
            /// Nombre del campo numero de la tabla de empresa
            /// </summary>
            protected internal string _cCampoNumero = String.Empty;

            /// <summary>
            /// Esta funcion la creo para insertar nuevas lineas sin que el binding list marca todos los elementos por encima de la insertada como nuevos. en la func original 
            /// regeneraba todo el indice y provocaba que todos esten marcados como new.
            /// </summary>
            /// <param name="tnLinea"></param>
            /// <param name="toDocCompraLin"></param>
            /// <param name="tlInsertar"></param>
            protected internal void _Insertar_Linea_Posicion(int tnLinea, dynamic toDocCompraLin, bool tlInsertar = true, bool tlForzarLineasMov = false)
            {
                // The index depends on both the insert mode and the forced-move flag, so it can
                // differ from the line number tnLinea.
                int lnIndex = _Buscar_Indice_DocCompraLin(tnLinea, tlInsertar, tlForzarLineasMov);

                // In an empty document the search returns -1 by default, so index 0 must still be
                // accepted there. When tlForzarLineasMov is set, the line is placed even when the
                // index would otherwise be rejected.
                if (lnIndex >= 0 || tlForzarLineasMov) // el documento está vacío, por defecto se situa en la -1 y si queremos insertar en la 1 no llegaríamos ni a plantearlo.
                {
                    // The line number is assigned before the line enters the list, so the list
                    // holds the new position as soon as the line is added.
                    toDocCompraLin._Linea = tnLinea;
                    if (tlInsertar)
                        _Lineas.Insert(lnIndex, toDocCompraLin);
                    else
                        _Lineas[lnIndex] = toDocCompraLin;
                }

                // These calls run even when the line was not placed, and they receive the index as
                // it was computed.
                Ultimo_Cliente_Documento(toDocCompraLin);

                // Add-ons are told after the move and receive the list index, not the line number.
                _Addons_Cambiar_Posicion_Linea(TipoExecute.After, toDocCompraLin, lnIndex);
            }
            /// <summary>
            /// Esta función calcula el número del próximo documento.
            /// Busca en la tabla de empresas el siguiente número de albarán disponible - Control de anulación en server
            /// </summary>
            /// <returns>Devuelve el próximo número</returns>
            protected virtual String _Suma_Numero(string tcProveedor = "")
            {
                bool lbEncontrado = false;
                bool lbOk = false;
                bool lbExistente = false;
                int lnIntentos = 0;
                String lcNomeAlbara = String.Empty;
                DataTable ldtEmpresa = new DataTable();

                // Each pass first increments the company counter and then reads it back inside one
                // transaction, so the number read is the one this pass reserved. A taken number is
                // skipped but not given back, and the next pass increments again. The loop stops
                // when a free number is found, when the update or read fails, or after 51 passes,
                // since the check runs after the counter is increased.
                do // hacemos el bucle 50 veces.
                {
                    DB.SQLBegin();

                    // sumamos 1 en el código de la empresa
                    lbOk = DB.SQLExec(("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET " + _cCampoNumero + "= " + _cCampoNumero + " + 1, modified = " +
                    DB.SQLString(DateTime.Now) + " WHERE codigo= " + DB.SQLString(_Empresa) + " "));

                    // leemos en qué número vamos.
                    lbExistente = DB.SQLExec(("SELECT " + _cCampoNumero + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(_Empresa) + " "), ref ldtEmpresa);

                    DB.SQLCommit();

                    // If the update fails, the read fails or the company row is missing, the loop
                    // ends with an empty number instead of retrying. The caller gets an empty
                    // string, and _Mensaje_Error is left unchanged here.
                    if (!(lbOk & lbExistente & ldtEmpresa.Rows.Count > 0))
                    {
                        lcNomeAlbara = string.Empty;
                        lbEncontrado = true;
                    }
                    else
                    {
                        lcNomeAlbara = Convert.ToString(ldtEmpresa.Rows[0][_cCampoNumero]);
                        // The existence check always uses the GESTION database and ignores
                        // tcProveedor, so uniqueness is checked per company across all suppliers.
                        lbEncontrado = !(this._Comprovar_Existeix_Numero(_Empresa, lcNomeAlbara, "", "GESTION")); // si está libre terminamos el bucle.
                    }

                    // A fresh table is needed on each pass so the next read does not keep rows
                    // from the previous one.
                    ldtEmpresa = new DataTable();
                    lnIntentos += 1;
                } while (!(lbEncontrado | lnIntentos > 50));

                // This only happens when every pass hit a number already in use. In that case the
                // counter has still been increased once per pass.
                if (!lbEncontrado & lnIntentos > 50)
                {
                    lcNomeAlbara = string.Empty;
                    _Mensaje_Error = "No se ha podido dar un número.";
                }

                FUNCTIONS._DisposeDatatable(ref ldtEmpresa);
                return lcNomeAlbara;
            }
            /// <summary>
            /// Esta función resta el número del próximo documento.
            /// Busca en la tabla de empresa el siguiente número disponible y actualiza - Rollback de la operacion anterior
            /// </summary>
            protected virtual bool _Resta_Numero()
            {
                bool lbOk = false;
                DataTable ldtEmpresa = new DataTable();
                string lcSQL = "";

                // leemos en qué número vamos.
                lbOk = DB.SQLExec(("SELECT " + _cCampoNumero + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(_Empresa) + " "), ref ldtEmpresa);

                // CONSTRUIMOS LA INSTRUCCION SQL.
                lcSQL = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET " + _cCampoNumero + "= " + _cCampoNumero + " - 1, modified = " + DB.SQLString(DateTime.Now) + " WHERE codigo= " + DB.SQLString(_Empresa) + " ";

                // If the counter does not match or the row is missing, the method returns the
                // result of the SELECT. That can be true even when nothing was decreased.
                if (lbOk & ldtEmpresa.Rows.Count > 0)
                {
                    // The counter is only decreased when its current value, right-aligned to 10
                    // characters, equals _Numero. If another document took a later number in the
                    // meantime, the counter is left as it is. For example, a counter of 57 becomes
                    // "        57", which must match _Numero exactly.
                    if (Convert.ToString(ldtEmpresa.Rows[0][_cCampoNumero]).Trim().PadLeft(10) == _Numero)
                    {
                        lbOk = DB.SQLExec(lcSQL);
                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldtEmpresa);

                return lbOk;
            }
            /// <summary>
            /// Esta función comprueba si existe el albarán
            /// </summary>
            /// <param name="tcEmpresa">Empresa</param>
            /// <param name="tcNumero">Número</param>
            /// <param name="tcEjercicio">Ejercicio</param>
            /// <returns>Verdadero o falso</returns>
            protected internal virtual bool _Comprovar_Existeix_Numero(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION")
            {
                bool lbOk = false;
                DataTable ldtTabla = new DataTable();

                // Without a supplier the filter adds only a space, so the check covers every
                // supplier's documents for the company.
                string lcProveedor = !String.IsNullOrWhiteSpace(tcProveedor) ? " AND proveedor = " + DB.SQLString(tcProveedor) + " " : " ";

                // primero miramos en la cabecera
                DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase(tcEjercicio, _cTablaCab) + " WHERE empresa= " + DB.SQLString(tcEmpresa) + " AND numero= " + DB.SQLString(tcNumero, 10, ' ', true) + " " + lcProveedor, ref ldtTabla);

                if (ldtTabla.Rows.Count != 0)
                {
                    lbOk = true;
                }
                else
                {
                    // The header table is checked first. Only if the number is not there is the
                    // data table also searched, so a number counts as taken if it exists in either
                    // table.
                    DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase(tcEjercicio, _cTablaDatos) + " WHERE empresa= " + DB.SQLString(tcEmpresa) + " AND numero= " + DB.SQLString(tcNumero, 10, ' ', true) + " " + lcProveedor + "", ref ldtTabla);

                    if (ldtTabla.Rows.Count != 0)
                    {
                        lbOk = true;
                    }
                    else
                    {
                        lbOk = false;
                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldtTabla);

                return lbOk;
            }

            /// <summary>
            /// Esta función calcula los totales específicos del documento 
            /// </summary>
            /// <param name="tolinea">linea</param>
            protected virtual void _Totales_Especiales_Documento(_TipoDocCompraLin tolinea)
            {
            }

            /// <summary>
            /// Esta función establece el valor por defecto del Operario en la cabecera del documento
            /// </summary>
            protected virtual void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true, string tcProveedor = "")
            {
                // Default values are only applied when a form is linked. Without a form, the
                // header is left untouched.
                if (_LinkForm)
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
                    {
                        // The header may not exist yet, so each assignment checks for it, but the
                        // form is refreshed either way.
                        if(_Cabecera != null)
                            _Cabecera._Operario = EW_GLOBAL._Empresa._CodigoOperarioDefecto;
                    }

                    // A foreign currency is only kept on purchase delivery notes and purchase
                    // invoices when the currency option is active. Every other case falls back to
                    // the company's currency.
                    if (_llDivisa == false || (this._TipoDocumento != eTipoDocumento.AlbaranCompra && this._TipoDocumento != eTipoDocumento.FacturaCompra))
                    {
                        if (_Cabecera != null)
                            _Cabecera._Divisa = EW_GLOBAL._Moneda._Codigo;
                    }

                    _Refrescar_Form();
                }
            }
            /// <summary>
            /// Función que calcula el precio en la divisa del documento
            /// </summary>
            /// <param name="toProveedor">proveedor</param>
            /// <param name="toArticulo">articulo</param>
            /// <param name="tdFecha">fecha del documento</param>
            /// <param name="tcMoneda">divisa</param>
            /// <param name="ldtRetorna">preu</param>
            /// <param name="tcTalla">Talla</param>
            /// <param name="tcColor">Color</param>
            /// <param name="tnUnidades">Unidades</param>
            /// <returns>Devuelve si ha surgido un error</returns>
            protected internal virtual int _DonaPreu(Proveedor toProveedor, Articulo toArticulo, DateTime tdFecha, string tcMoneda, ref DataTable ldtRetorna, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0)
            {
                // The price lookup is passed straight to the shared purchase-price routine.
                // According to its own comment, the returned int signals whether an error
                // happened, and the price comes back in ldtRetorna.
                return EW_PRECIOS._PrecioCompra(toProveedor, toArticulo, tdFecha, tcMoneda, ref ldtRetorna, tcTalla, tcColor, tnUnidades);
            }
        }

        #endregion
    }
}
