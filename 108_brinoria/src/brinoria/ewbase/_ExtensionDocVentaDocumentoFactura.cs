/*
 * Handles the extension rows of a sales invoice's lines: loading, querying, renumbering, deleting
 * and saving them. Rows are keyed by company, number, letter and real line number. _Load builds
 * the invoice key, and _SqlConculta selects rows whose number and letter appear in
 * GESTION.C_ALBVEN against that invoice number. The lookup methods then search the cached
 * _dtResultadoConsulta by the same keys. Most generated SQL appends _Condicion in parentheses, and
 * saving is handed to each line object.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoFactura : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Both flags are read from global variables when the instance is created, and _Load
        /// prefixes the letter to the number only when both are true.
        /// </summary>
        protected internal bool _ll_FactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        protected internal bool _ll_SerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        public _ExtensionDocVentaDocumentoFactura()
        {
        }

        public override bool _Load()
        {
            // With both flags set, letter "A" and number "100" give the key "A100"; otherwise the
            // plain number is used. A null _Documento makes every argument null.
            string lcFactura = _Documento?._Numero;
            if (_ll_FactSer && _ll_SerFact)
            {
                lcFactura = _Documento?._Letra + lcFactura;
            }

            return _Load(_Documento?._Empresa, lcFactura, _Documento?._Letra);
        }

        /// <summary>
        /// Consulta principal del datatable is_DocVentaLin
        /// </summary>
        /// <param name="tcNumero">número documento</param>
        /// <returns></returns>
        public override string _SqlConculta(string tcEmpresa, string tcNumero, string tCampoClave3 = "")
        {
            string lcSql = "";
            string lcCondicion = string.Empty;

            // An empty string is returned unless the database, table, company field and number
            // field are all set.
            if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla))
            {
                if (!string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero))
                {
                    lcCondicion = _Condicion;
                    // && binds tighter than ||, so the join query is used when the condition is
                    // blank or is shorter than 20 characters and starts with "ejercicio". Every
                    // other condition goes to the subquery branch.
                    if (string.IsNullOrWhiteSpace(_Condicion) || _Condicion.ToLower().Trim().StartsWith("ejercicio") && _Condicion.Length < 20)
                    {
                        // The whole condition is lowered and every "ejercicio" gets the t1 alias,
                        // e.g. "Ejercicio = 'X'" becomes "t1.ejercicio = 'x'".
                        lcCondicion = _Condicion.ToLower().Replace("ejercicio", "t1.ejercicio");

                        //	Esto es para hacer una consulta especial que cojerá las líneas del albarán de un albarán y factura independientemente de si la factura tiene albarán en la tabla c_albfact
                        lcSql = "\r\n" +
                                "                                Select t1.*\r\n" +
                                "                                from " + DB.SQLDatabase(_DataBase, _Tabla) + " t1\r\n" +
                                "                                Inner join " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " t2 ON t1.numero = t2.numero AND t1.letra = t2.letra\r\n" +
                                "                                Where t1.Empresa = " + DB.SQLString(tcEmpresa) + " and t2.Empresa = " + DB.SQLString(tcEmpresa) + "\r\n" +
                                "                                    and t2.factura = " + DB.SQLString(tcNumero);
                    }
                    else
                    {
                        // This branch tests the concatenation numero + letra against the same
                        // concatenation from C_ALBVEN rows whose factura is the invoice number.
                        // Any condition appended later keeps its column names unaliased.
                        lcSql = "\r\n" +
                                "                             Select * \r\n" +
                                "                             From " + DB.SQLDatabase(_DataBase, _Tabla) + "\r\n" +
                                "                             Where Empresa = " + DB.SQLString(tcEmpresa) + "\r\n" +
                                "                                  and numero + letra in (Select numero + letra \r\n" +
                                "                                                    From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + "\r\n" +
                                "                                                       Where factura = " + DB.SQLString(tcNumero) + "\r\n" +
                                "                                                            and Empresa = " + DB.SQLString(tcEmpresa) + ") ";

                    }

                    // The brackets keep an OR inside the condition from escaping the company and
                    // number filters.
                    if (!string.IsNullOrWhiteSpace(lcCondicion))
                    {
                        lcSql += " And (" + lcCondicion + ")";
                    }
                }
            }

            return lcSql;

        }

        public override bool _Delete()
        {
            // Reports success without touching the database.
            return true;
        }

        /// <summary>
        /// Changes a stored line's number by updating the row whose line field equals liniaant in
        /// the given document to linidestino. With no line field configured nothing runs and false
        /// is returned; otherwise the result of DB.SQLExec is returned.
        /// </summary>
        public override bool _LineaMover(IDocumentLinea lineadocumento, int liniaant, int linidestino)
        {
            var llRetorno = false;
            var cSql = "";
            if (!string.IsNullOrWhiteSpace(_CampoLinea))
            {
                cSql = "Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set " + _CampoLinea + " = " + DB.SQLString(linidestino) + " Where " +
                       _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " +
                       DB.SQLString(lineadocumento._Numero);
                // When a third key column is configured, it is compared with the line's letter.
                if (!string.IsNullOrWhiteSpace(_CampoClave3))
                {
                    cSql += " And " + _CampoClave3 + " = " + DB.SQLString(lineadocumento._Letra);
                }

                cSql += " And " + _CampoLinea + " = " + DB.SQLString(liniaant);
                llRetorno = DB.SQLExec(cSql);
            }

            return llRetorno;
        }

        /// <summary>
        /// _Contabilizar, _Descontabilizar and _FacturaElectronica are virtual and return true
        /// without doing any work here, so derived classes can override them.
        /// </summary>
        public virtual bool _Contabilizar()
        {
            return true;
        }

        public virtual bool _Descontabilizar()
        {
            return true;
        }

        public virtual bool _FacturaElectronica(ref XmlDocument oXml)
        {
            return true;
        }

        protected internal override bool _Borrar_Registros_Tabla(DataRow toRow)
        {
            // Deletes the extension row named by the DataRow's number, letter and line under the
            // current company _cEmpresa. The column names come from _GetCampoBase, and the same
            // names index the DataRow.
            var cSql = "Delete From " + DB.SQLDatabase(_DataBase, _Tabla) + "\r\n" +
                       "                               Where " + _GetCampoBase("Empresa") + "  = " + DB.SQLString(_cEmpresa) + "\r\n" +
                       "                                   And " + _GetCampoBase("Numero") + " = " + DB.SQLString(toRow[_GetCampoBase("Numero")]) + "\r\n" +
                       "                                   And " + _GetCampoBase("Letra") + "  = " + DB.SQLString(toRow[_GetCampoBase("Letra")]) + "\r\n" +
                       "                                   And " + _GetCampoBase("Linea") + "  = " + DB.SQLString(toRow[_GetCampoBase("Linea")]);
            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                cSql += " And (" + _Condicion + ")";
            }

            DB.SQLExec(cSql);
            return true;
        }

        protected internal override bool _Guardar_Registro_Tabla(_ExtensionDocumentoLinea toLinia)
        {
            // The cast throws InvalidCastException if the line is not a
            // _ExtensionDocVentaDocumentoFacturaLinea; the line object writes its own row.
            return ((_ExtensionDocVentaDocumentoFacturaLinea) toLinia)._Guardar_Registro_Tabla();
        }

        protected internal override DataRow _ObtenerDatosLineaExtension(IDocumentLinea loDocVentaLin, string tcClave3 = "")
        {
            DataRow loRetorno = null;
            // Filters the rows already loaded in _dtResultadoConsulta by company, number, line and
            // letter, without going to the database. The first match is returned, or null when
            // none matches.
            var laRegistro = _dtResultadoConsulta.Select(_CampoEmpresa + "=" + DB.SQLString(loDocVentaLin._Empresa)
                                                              + " And " + _CampoNumero + "=" + DB.SQLString(loDocVentaLin._Numero)
                                                              + " And " + _CampoLinea + "=" + DB.SQLString(loDocVentaLin._LineaReal)
                                                              + " And " + _GetCampoBase("Letra") + "= " + DB.SQLString(loDocVentaLin._Letra));
            if (laRegistro.Count() > 0)
            {
                loRetorno = laRegistro[0];
            }

            return loRetorno;
        }

        /// <summary>
        /// The base condition goes before the line filter, in brackets, so an OR in it stays
        /// within the condition.
        /// </summary>
        protected internal override string _WhereLinea(IExtensionDocsDocumentoLinea linea)
        {
            string lcCondicion = _GetCampoBase("Empresa") + " = " + DB.SQLString(linea._LineaDocumento._Empresa) + " And " + _GetCampoBase("Numero") +
                                 " = " + DB.SQLString(linea._LineaDocumento._Numero);
            lcCondicion += " And " + _GetCampoBase("Letra") + " = " + DB.SQLString(linea._LineaDocumento._Letra);

            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                lcCondicion += " And (" + _Condicion + ")";
            }

            lcCondicion += " And " + _GetCampoBase("Linea") + " = " + DB.SQLString(linea._LineaDocumento._LineaReal);
            return lcCondicion;
        }

        protected internal override string _GetLineaKeysValues(IExtensionDocsDocumentoLinea linea)
        {
            // The values line up by position with the names from _GetLineaKeysNames: company,
            // number, letter. The company comes from _cEmpresa, not from the line.
            return DB.SQLString(_cEmpresa) + ", " + DB.SQLString(linea._LineaDocumento._Numero) + ", " +
                   DB.SQLString(linea._LineaDocumento._Letra);
        }

        protected internal override string _GetLineaKeysNames(IExtensionDocsDocumentoLinea linea)
        {
            // The list is fixed and does not depend on the line passed in.
            var lcReturn = " Empresa, Numero, Letra ";

            return lcReturn;
        }

        protected internal override DataRow _GetDataRowLinia(IDocumentLinea toLiniaDoc)
        {
            DataRow loRetorno = null;
            var lcLetra = "";
            // The letter filter is added only when a letter field is configured.
            if (!string.IsNullOrEmpty(_CampoLetra))
            {
                lcLetra = " And " + _CampoLetra + " = " + DB.SQLString(toLiniaDoc._Letra);
            }

            // The line number is written unquoted, so it is compared as a number. Unlike
            // _ObtenerDatosLineaExtension, this filter has no company condition.
            var laRegistroActual = _dtResultadoConsulta.Select(_CampoNumero + " = " + DB.SQLString(toLiniaDoc._Numero) + lcLetra + " And " + _CampoLinea + " = " + toLiniaDoc._LineaReal);
            if (laRegistroActual.Count() > 0)
            {
                loRetorno = laRegistroActual[0];
            }

            return loRetorno;
        }
    }
}
