/*
 * Builds the per-model SQL fragments (extra select columns, joins, where and group-by text) that
 * customise the fiscal book queries, and reads them back as strings. Each CamposTablas method
 * builds a DatosAddCamposBase only when its InformacionModelos key is not yet in the shared
 * _PersonalizacionDatos dictionary, so calling it again leaves the first registration in place.
 * Most fragments attach the latest history line for an invoice or item by taking max(linea) per
 * key in a subquery and joining back on that line. DatosCamposTablas then joins a key's lists into
 * four strings for the caller to splice into its own query. FiltrosAdicionales adds optional
 * invoice and account range conditions taken from _ConfiguracionFiltros.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using brinoria.db;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.ModelosFiscalLibros;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : IModeloFiscalLibros, IDisposable
    {
        #region Métodos modelos fiscales

        #region Modelo Ventas IVA Exento
        /// <summary>
        /// Registers the exempt-VAT sales fragments: status and incident columns from the latest
        /// ivaexesii history line, plus the insurance-operation columns and joins. The outer query
        /// must expose the aliases iva and asiento.
        /// </summary>
        private void CamposTablasIVAExento()
        {
            // The key check makes the method idempotent; without it a second call would try to add
            // a duplicate dictionary key.
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.IvaExento))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    // Nested IIF over grouped values. If a history row exists and
                    // max(iva.siiestado) is 0, the result is 2. Otherwise states 0 or 3 give 1,
                    // states 1 or 2 give 2, and anything else gives 0. For example, with no
                    // history row and state 3 the result is 1; with a history row and state 0 it
                    // is 2.
                    loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0", "2",
                                                 DB.SQLIif("max(iva.siiestado)=0 or max(iva.siiestado)=3", "1",
                                                 DB.SQLIif("max(iva.siiestado)=1 or max(iva.siiestado)=2", "2", "0"))) + " as siitesig");
                    // 0 - No
                    // 1 - Sí
                    loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0") + ") AS siihist");
                    // When history exists but the current state is 0, a fixed refactured-invoice
                    // notice replaces the stored reason. Otherwise the latest motivo is used, or
                    // 254 spaces when there is no history.
                    loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0",
                        "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'",
                        "max(coalesce(hisiva.motivo, SPACE(254)))") + " as incidencia");
                    // Yields null rather than a date when no history line joined.
                    loDatos._Campos.Add(DB.SQLIif("max(coalesce(hisiva.empresa, '')) != ''", "max(hisiva.fecha)", "null") + " AS fecha_envio");
                    // These columns fall back to 0 when the left joins find no history, so callers
                    // always get a number.
                    loDatos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                    loDatos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                    loDatos._Campos.Add("max(coalesce(hisiva.mayus,0)) as siihistmayus");
                    #endregion

                    #region Adicionales joins
                    // The first derived table picks the highest linea per empresa, factura and
                    // cuenta; the second join fetches that exact row as hisiva. The trimmed
                    // iva.factura gets 75 minus its data length as leading spaces, and
                    // left(...,75) caps it at 75 characters. For 'F12' stored as single-byte text
                    // that is 72 spaces followed by F12, which then matches the stored factura.
                    loDatos._TablaJoins.Add(@"
                        LEFT JOIN (SELECT empresa, factura, cuenta, max(linea) as linea
                        FROM [multiples_ejercicios].dbo.ivaexesii GROUP BY empresa, factura, cuenta) 
                        as hisivamax ON iva.empresa = hisivamax.empresa and left(replicate(' ',75-datalength(ltrim(rtrim(iva.factura))))+ltrim(rtrim(iva.factura)),75) = hisivamax.factura and iva.cuenta = hisivamax.cuenta  
                        LEFT JOIN [multiples_ejercicios].dbo.ivaexesii hisiva on hisiva.empresa = hisivamax.empresa and 
                        hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea 
                    ");

                    #endregion

                    // Appends the insurance-operation columns and joins to the same container;
                    // "asiento" is the alias whose operacion column selects the key.
                    this.CamposTablasOperacionesSeguros(loDatos, "asiento");

                    // The container is stored only after all its fragments are added.
                    _PersonalizacionDatos.Add(InformacionModelos.IvaExento, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Operaciones Seguros - Operación de Seguro
        /// <summary>
        /// Registers constant placeholder columns for the insurance-operation model, with no joins,
        /// so it exposes the same column names with default values.
        /// </summary>
        private void CamposTablasEOS()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.EOS))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select

                    #region Cabecera siihist
                    // 0 and 254 spaces mirror the "no history" values that the joined models
                    // produce through coalesce.
                    loDatos._Campos.Add("0 as siihist");
                    loDatos._Campos.Add("SPACE(254) as incidencia");
                    #endregion
                    loDatos._Campos.Add("0 as siihistestado");
                    loDatos._Campos.Add("0 as siihisttipenv");
                    #endregion

                    _PersonalizacionDatos.Add(InformacionModelos.EOS, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Cobros y Pagos RECC/RECI
        /// <summary>
        /// Registers two models over the ivacjresii table in the comunes database: collections
        /// joined to their latest history line, and the removed-collection variant that reads the
        /// table directly.
        /// </summary>
        private void CamposTablasCobrosRECC()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.CobrosRECC))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select

                    #region Cabecera siihist
                    // Wrapped in max() because the outer query groups its rows; any joined history
                    // row turns the flag into 1.
                    loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(ih.empresa,'')!=''", "1", "0") + ") AS siihist");
                    loDatos._Campos.Add("max(coalesce(ih.motivo,SPACE(254))) as incidencia");
                    loDatos._Campos.Add("max(coalesce(ih.mayus,0)) as siihistmayus");
                    #endregion

                    loDatos._Campos.Add("max(icj.siiestado) AS siiestado");
                    loDatos._Campos.Add("max(icj.siitipenv) AS siitipenv");
                    loDatos._Campos.Add(DB.SQLIif("max(coalesce(ih.empresa, '')) != ''", "max(ih.fecha)", "null") + " AS fecha_envio");
                    #endregion

                    #region Adicionales joins
                    // Picks the highest linea per empresa, factura and cuenta for the icj row,
                    // using the same 75-character left padding of the trimmed factura as the
                    // exempt-VAT join.
                    loDatos._TablaJoins.Add("LEFT JOIN " +
                        " (SELECT im.empresa, im.factura , im.cuenta, MAX(im.linea) AS linea" +
                        " FROM " + DB.SQLDatabase("comunes", "ivacjresii") + " im" + " GROUP BY im.empresa, im.factura , im.cuenta) " +
                        " AS linmax " +
                        " on icj.empresa = linmax.empresa and left(replicate(' ',75-datalength(ltrim(rtrim(icj.factura))))+ltrim(rtrim(icj.factura)),75) = linmax.factura and icj.cuenta = linmax.cuenta ");
                    // This join depends on the linmax alias defined by the previous fragment, so
                    // the two must stay in this order.
                    loDatos._TablaJoins.Add("LEFT JOIN " + DB.SQLDatabase("comunes", "ivacjresii") + " ih" +
                        " ON ih.empresa = linmax.empresa AND ih.factura = linmax.factura AND ih.cuenta = linmax. cuenta AND ih.linea = linmax.linea");

                    // Starts with a comma because the text is appended to an existing GROUP BY
                    // list, adding clavepago and siiestado as grouping columns.
                    loDatos._Group.Add(",icj.clavepago,icj.siiestado");
                    #endregion

                    _PersonalizacionDatos.Add(InformacionModelos.CobrosRECC, loDatos);
                }
            }

            // The removed-collection model is checked and registered on its own, so either key can
            // already exist without blocking the other.
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.AbonosCobrosRECC))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    loDatos._Campos.Add("max(icj.estado) AS siiestado");
                    loDatos._Campos.Add("max(icj.tipoenvio) AS siitipenv");
                    // When max tipoenvio is 3 and max estado is 1, the message says the removal
                    // was already reported; every other combination says it will be reported on
                    // the next send.
                    loDatos._Campos.Add(DB.SQLIif("max(icj.tipoenvio) = 3 and max(icj.estado) = 1", "'Cobro eliminado del sistema. Ya se ha notificado la baja.'", "'Cobro eliminado del sistema. En el próximo envío se notificará de la baja.'")
                        + " AS incidencia ");
                    #endregion

                    #region Adicionales joins
                    // Here the tables fragment carries the FROM clause itself, naming the source
                    // table with alias icj instead of adding a join.
                    loDatos._TablaJoins.Add("FROM " + DB.SQLDatabase("comunes", "ivacjresii") + " icj");
                    #endregion

                    #region Adicionales where
                    // The text '@EJERCICIO' is written literally inside the quotes; nothing in
                    // this method replaces it.
                    loDatos._Where.Add("AND icj.periodo = '@EJERCICIO'");
                    #endregion
                    // Leading comma again, since fechacobpa is appended to an existing GROUP BY
                    // list.
                    loDatos._Group.Add(",icj.fechacobpa");
                    _PersonalizacionDatos.Add(InformacionModelos.AbonosCobrosRECC, loDatos);
                }
            }
        }

        /// <summary>
        /// Same structure as the collections method but over ivacjsosii, for payments and removed
        /// payments, with payment wording in the incident messages.
        /// </summary>
        private void CamposTablasPagosRECC()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.PagosRECC))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    #region Cabecera siihist
                    loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(ih.empresa, '') != ''", "1", "0") + ") AS siihist");
                    loDatos._Campos.Add("max(coalesce(ih.motivo,SPACE(254))) as incidencia");
                    loDatos._Campos.Add("max(coalesce(ih.mayus,0)) as siihistmayus");
                    #endregion

                    loDatos._Campos.Add("max(icj.siiestado) AS siiestado");
                    loDatos._Campos.Add("max(icj.siitipenv) AS siitipenv");
                    loDatos._Campos.Add(DB.SQLIif("max(coalesce(ih.empresa, '')) != ''", "max(ih.fecha)", "null") + " AS fecha_envio");
                    #endregion

                    #region Adicionales joins
                    // The inner query has no table alias, so its columns are unqualified; icj must
                    // come from the outer query.
                    loDatos._TablaJoins.Add("LEFT JOIN " +
                        " (SELECT empresa, factura , cuenta, MAX(linea) AS linea" +
                        " FROM " + DB.SQLDatabase("comunes", "ivacjsosii") + " GROUP BY empresa, factura , cuenta) " +
                        " AS linmax " +
                        " on icj.empresa = linmax.empresa and left(replicate(' ',75-datalength(ltrim(rtrim(icj.factura))))+ltrim(rtrim(icj.factura)),75) = linmax.factura and icj.cuenta = linmax.cuenta ");
                    loDatos._TablaJoins.Add("LEFT JOIN " + DB.SQLDatabase("comunes", "ivacjsosii") + " ih" +
                        " ON ih.empresa = linmax.empresa AND ih.factura = linmax.factura AND ih.cuenta = linmax. cuenta AND ih.linea = linmax.linea");
                    // Same grouping extension as for collections: clavepago and siiestado after a
                    // leading comma.
                    loDatos._Group.Add(",icj.clavepago,icj.siiestado");
                    #endregion

                    _PersonalizacionDatos.Add(InformacionModelos.PagosRECC, loDatos);
                }
            }

            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.AbonosPagosRECC))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    loDatos._Campos.Add("max(icj.estado) AS siiestado");
                    loDatos._Campos.Add("max(icj.tipoenvio) AS siitipenv");
                    loDatos._Campos.Add(DB.SQLIif("max(icj.tipoenvio) = 3 and max(icj.estado) = 1", "'Pago eliminado del sistema. Ya se ha notificado la baja.'", "'Pago eliminado del sistema. En el próximo envío se notificará de la baja.'")
                        + " AS incidencia ");
                    #endregion

                    #region Adicionales joins
                    loDatos._TablaJoins.Add("FROM " + DB.SQLDatabase("comunes", "ivacjsosii") + " icj");
                    #endregion

                    #region Adicionales where
                    loDatos._Where.Add("AND icj.periodo = '@EJERCICIO'");
                    #endregion
                    loDatos._Group.Add(",icj.fechacobpa");
                    _PersonalizacionDatos.Add(InformacionModelos.AbonosPagosRECC, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Bajas de facturas de IVA Repercutido
        /// <summary>
        /// Registers the repercussed-VAT removal model: only the accounting date from the latest
        /// ivarepsii line is added.
        /// </summary>
        private void CamposTablasBajasIVARepercutido()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.BajasIvaRepercutido))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    loDatos._Campos.Add("max(ih.fechaasi) as fecha_asi");
                    #endregion

                    #region Adicionales joins
                    // The fragment opens with a @SEL token rather than SELECT and has no JOIN
                    // keyword, so it is a bare derived table aliased ih. Lines with estado 3 are
                    // excluded before max(linea) is taken, so ih is the latest line in any other
                    // state.
                    loDatos._TablaJoins.Add(@" (@SEL hisiva.* from (SELECT empresa, factura, cuenta, max(linea) as linea
                                                FROM [multiples_ejercicios].dbo.ivarepsii where estado != 3 GROUP BY empresa, factura, cuenta) as hisivamax 
                                                INNER JOIN [multiples_ejercicios].dbo.ivarepsii hisiva on hisiva.empresa = hisivamax.empresa and 
                                                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea) as ih");

                    #endregion
                    _PersonalizacionDatos.Add(InformacionModelos.BajasIvaRepercutido, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Bajas de facturas de IVA soportado
        /// <summary>
        /// Same as the repercussed-VAT removal model but reading ivasopsii, the supported-VAT
        /// history.
        /// </summary>
        private void CamposTablasBajasIVASoportado()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.BajasIvaSoportado))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    loDatos._Campos.Add("max(ih.fechaasi) as fecha_asi");
                    #endregion

                    #region Adicionales joins
                    loDatos._TablaJoins.Add(@" (@SEL hisiva.* from (SELECT empresa, factura, cuenta, max(linea) as linea
                                                FROM [multiples_ejercicios].dbo.ivasopsii where estado != 3 GROUP BY empresa, factura, cuenta) as hisivamax 
                                                INNER JOIN [multiples_ejercicios].dbo.ivasopsii hisiva on hisiva.empresa = hisivamax.empresa and 
                                                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea) as ih");

                    #endregion
                    _PersonalizacionDatos.Add(InformacionModelos.BajasIvaSoportado, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Bajas de Ventas IVA Exento
        /// <summary>
        /// Same pattern again over ivaexesii, the exempt-VAT history, excluding estado 3 lines
        /// before taking the highest line.
        /// </summary>
        private void CamposTablasBajasIVAExento()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.BajasIvaExento))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    loDatos._Campos.Add("max(ih.fechaasi) as fecha_asi");
                    #endregion

                    #region Adicionales joins
                    loDatos._TablaJoins.Add(@" (@SEL hisiva.*  
                                                from (SELECT empresa, factura, cuenta, max(linea) as linea
                                                FROM [multiples_ejercicios].dbo.ivaexesii where estado != 3 GROUP BY empresa, factura, cuenta) as hisivamax 
                                                INNER JOIN [multiples_ejercicios].dbo.ivaexesii hisiva on hisiva.empresa = hisivamax.empresa and 
                                                hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea) as ih");
                    #endregion
                    _PersonalizacionDatos.Add(InformacionModelos.BajasIvaExento, loDatos);
                }
            }
        }
        #endregion

        #region Modelo Bienes de Inversión
        /// <summary>
        /// Registers the capital goods model. Its columns are not wrapped in max(), so they are
        /// read per row of the outer query, which must provide alias ap.
        /// </summary>
        private void CamposTablasBienes()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.BienesInversion))
            {
                using (DatosAddCamposBase loDatos = new DatosAddCamposBase())
                {
                    #region Adicionales select
                    // With no history line the incident falls back to 254 spaces, and state and
                    // send type fall back to 0.
                    loDatos._Campos.Add("coalesce(ih.motivo, SPACE(254)) as incidencia");
                    loDatos._Campos.Add(DB.SQLIif("coalesce(ih.empresa, '') != ''", "1", "0") + " AS siihist");
                    loDatos._Campos.Add("coalesce(ih.estado, 0) AS siiestado");
                    loDatos._Campos.Add("coalesce(ih.tipoenv, 0) AS siitipenv");
                    loDatos._Campos.Add(DB.SQLIif("coalesce(ih.empresa, '') != ''", "ih.fecha", "null") + " AS fecha_envio");
                    #endregion

                    #region Adicionales Joins
                    // linmax is keyed by empresa, cuenta and refbien only. The tipo 'BIE' and
                    // periodo = _cAny conditions sit on the second join. If the highest line for a
                    // key has another type or period, ih stays null and the default values apply.
                    loDatos._TablaJoins.Add(@"left join (@SEL EMPRESA, CUENTA, REFBIEN, max(linea) as linea from " + DB.SQLDatabase("COMUNES", "siianual") + @"
                         group by empresa, cuenta, refbien) as linmax on ap.EMPRESA = linmax.EMPRESA and ap.CUENTA = linmax.CUENTA and ap.REFERENCIA = linmax.REFBIEN
                         left join " + DB.SQLDatabase("COMUNES", "siianual") + @"
                         ih on ih.empresa = linmax.empresa and ih.CUENTA = linmax.cuenta and ih.REFBIEN = linmax.REFBIEN and ih.LINEA = linmax.linea and ih.tipo = " + DB.SQLString("BIE") + @"
                         AND ih.periodo = " + DB.SQLString(_cAny));
                    #endregion
                    _PersonalizacionDatos.Add(InformacionModelos.BienesInversion, loDatos);
                }
            }
        }
        #endregion

        #region Modelos Operaciones Seguros. Ventas y Compras IVA. Adicionales campos y tabla.
        /// <summary>
        /// Adds to the given container the latest siianual history columns for insurance
        /// operations. lcAsiento names the alias whose operacion column selects the operation key.
        /// </summary>
        private void CamposTablasOperacionesSeguros(DatosAddCamposBase loDatos, string lcAsiento)
        {
            #region Adicionales select

            #region Cabecera opsebase
            // Each column is aggregated with max() so it fits the grouped outer query, prefixed
            // opseg to avoid clashing with the siihist columns.
            loDatos._Campos.Add("max(" + DB.SQLIif("coalesce(ah.empresa, '')!= ''", "1", "0") + ") AS opseghist");
            loDatos._Campos.Add("max(coalesce(ah.motivo,SPACE(254))) as opsegincidencia");
            loDatos._Campos.Add("max(coalesce(ah.estado,0)) as opsegestado");
            loDatos._Campos.Add("max(coalesce(ah.tipoenv,0)) as opsegtipenv");
            // Same nested logic as siitesig but over ah.estado with nulls turned into 0. For
            // example, a history row with state 0 gives 2, and no history row at all gives 1
            // because the coalesced state is 0.
            loDatos._Campos.Add(DB.SQLIif("max(coalesce(ah.empresa, '')) != '' and max(coalesce(ah.estado,0))=0", "2",
                                      DB.SQLIif("max(coalesce(ah.estado,0))=0 or max(coalesce(ah.estado,0))=3", "1",
                                      DB.SQLIif("max(coalesce(ah.estado,0))=1 or max(coalesce(ah.estado,0))=2", "2", "0"))) + " as opsegtesig");
            #endregion
            #endregion

            #region Adicionales joins
            // Operation 14 pairs with CLAVEOP 'A' and operation 5 with 'B'. A null operacion
            // becomes 0 and matches neither, so linmax and ah stay null. Type 'SEG' and period
            // _cAny are checked only on the ah join.
            loDatos._TablaJoins.Add(@"left join (@SEL EMPRESA, CUENTA, CLAVEOP, max(linea) as linea from " + DB.SQLDatabase("COMUNES", "siianual") + @"
                        group by empresa, cuenta, claveop) as linmax on iva.EMPRESA = linmax.EMPRESA and iva.CUENTA = linmax.CUENTA and (coalesce(" + lcAsiento + @".operacion,0) = 14 and linmax.CLAVEOP = 'A' or coalesce(" + lcAsiento + @".operacion,0) = 5 and linmax.CLAVEOP = 'B' )
                        left join " + DB.SQLDatabase("COMUNES", "siianual") + @"
                        ah on ah.empresa = linmax.empresa and ah.CUENTA = linmax.cuenta and ah.CLAVEOP = linmax.CLAVEOP and ah.LINEA = linmax.linea and ah.tipo = " + DB.SQLString("SEG") + @"
                        AND ah.periodo = " + DB.SQLString(_cAny));
            #endregion
        }
        #endregion

        /// <summary>
        /// Convenience overload for callers that do not need the GROUP BY fragment; it is
        /// discarded.
        /// </summary>
        private void DatosCamposTablas(InformacionModelos teInformacion, out string tcAddCampos, out string tcAddTablas, out string tcAddWhere)
        {
            DatosCamposTablas(teInformacion, out tcAddCampos, out tcAddTablas, out tcAddWhere, out _);
        }

        /// <summary>
        /// Turns a registered container into four strings. An unregistered key yields four empty
        /// strings.
        /// </summary>
        private void DatosCamposTablas(InformacionModelos teInformacion, out string tcAddCampos, out string tcAddTablas, out string tcAddWhere, out string tcAddGroup)
        {

            // select: tiene siempre que venir tras un "," por lo que si vienen vacíos dejo un espacio.
            tcAddCampos = string.Empty;

            // tablas para los join
            tcAddTablas = string.Empty;

            tcAddWhere = string.Empty;

            tcAddGroup = string.Empty;

            // Initialising every out value first guarantees defined output when the key is
            // missing.
            if (_PersonalizacionDatos.ContainsKey(teInformacion))
            {
                // A comma is prepended only when there are columns; otherwise a single space is
                // returned. For columns a and b the result is ",a,b"; with none it is " ".
                tcAddCampos = (_PersonalizacionDatos[teInformacion]._Campos.Count > 0 ? "," : " ") + String.Join(",", _PersonalizacionDatos[teInformacion]._Campos);
                // Joins, where conditions and group items are joined with spaces. Each item
                // carries its own leading keyword or comma, so an empty list gives an empty
                // string.
                tcAddTablas = String.Join(" ", _PersonalizacionDatos[teInformacion]._TablaJoins);
                tcAddWhere = String.Join(" ", _PersonalizacionDatos[teInformacion]._Where);
                tcAddGroup = String.Join(" ", _PersonalizacionDatos[teInformacion]._Group);
            }
        }

        /// <summary>
        /// Builds an optional inclusive range filter on an invoice column and an account column;
        /// tcFiltro stays empty when neither applies.
        /// </summary>
        protected void FiltrosAdicionales(string tcCampoFra, string tcCampoCuenta, out string tcFiltro)
        {
            tcFiltro = string.Empty;
            StringBuilder builder = new StringBuilder();
            // A range applies only when a column name is given and both bounds are non-blank; a
            // single bound alone adds nothing.
            if (!string.IsNullOrEmpty(tcCampoFra) && !string.IsNullOrWhiteSpace(_ConfiguracionFiltros._FacturaDesde) && !string.IsNullOrWhiteSpace(_ConfiguracionFiltros._FacturaHasta))
            {
                // Each condition begins with "and " so it can be appended after an existing WHERE
                // clause; the bounds pass through DB.SQLString.
                builder.Append("and " + tcCampoFra + " >= " + DB.SQLString(_ConfiguracionFiltros._FacturaDesde) + " and " + tcCampoFra + " <= " + DB.SQLString(_ConfiguracionFiltros._FacturaHasta));
            }
            if (!string.IsNullOrEmpty(tcCampoCuenta) && !string.IsNullOrWhiteSpace(_ConfiguracionFiltros._CuentaDesde) && !string.IsNullOrWhiteSpace(_ConfiguracionFiltros._CuentaHasta))
            {
                builder.Append("and " + tcCampoCuenta + " >= " + DB.SQLString(_ConfiguracionFiltros._CuentaDesde) + " and " + tcCampoCuenta + " <= " + DB.SQLString(_ConfiguracionFiltros._CuentaHasta));
            }
            // Leaves tcFiltro as string.Empty when no condition was built.
            if (builder.Length > 0)
            {
                tcFiltro = builder.ToString();
            }
        }
        #endregion
    }
}
