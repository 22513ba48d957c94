using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using brinoria.ewbase;
using brinoria.db;
using System.Windows.Forms;
using brinoria.@global;
using static brinoria.@global.EW_GLOBAL;
using brinoria.@global.Diccionarios;
using System.Data.SqlClient;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        #region Métodos comunes de mas de una clase

        /// <summary>
        /// Método que hace insert de todos los registos que no tienen detalles
        /// </summary>
        /// <param name="registroD">registro de la plantilla</param>
        /// <param name="row">fila en la nueva tabla</param>
        /// <param name="rowCSV">fila en la tabla del csv</param>
        /// <param name="colDt">número de columna en la nueva tabla</param>
        /// <param name="valorColumnaCSV">valor de la columna del csv</param>
        /// <param name="nombreTipoImport">el vaor del campo que se quiere importar</param>
        /// <param name="lbnombreValDef">indica si el campo que se quiere importar esta en la tabla del neegocio x</param>
        /// <param name="fila">fila del csv</param>
        /// <param name="registroCSV">numero de registro de la cabecera del csv</param>
        private void RegistrosSinDetalle(RegistroPlinter_D registroD, DataRow row, DataRow rowCSV, ref int colDt, ref string valorColumnaCSV, ref string nombreTipoImport, ref bool lbnombreValDef, int fila, int registroCSV)
        {
            if (string.IsNullOrWhiteSpace(valorColumnaCSV))
                RegistroSinValorCampoCSV(registroD, row, rowCSV, ref colDt, ref valorColumnaCSV, ref nombreTipoImport, ref lbnombreValDef, registroCSV);
            else
                RegistroConValorCampoCSV(registroD, row, rowCSV, ref colDt, ref valorColumnaCSV, ref nombreTipoImport, ref lbnombreValDef, registroCSV, fila);
        }

        /// <summary>
        /// registros con diferno valor en val_def. // cuadno son varios registros, los toma como adicionales.
        /// </summary>
        /// <param name="registroD">registro de la plantilla</param>
        private void RegistrosInfoAdi(RegistroPlinter_D registroD)
        {
            // Nothing is done unless the related field has an id. When rules are present they take
            // precedence over the additional-data records.
            if (!string.IsNullOrEmpty(registroD.datosD2._Idcampo.ToString().Trim()))
            {
                // cuando es información relacionada tiene que mirar en la tabla S19 las reglas
                if (!string.IsNullOrEmpty(registroD.datosCampo._Reglas))
                    ValoresReglaD2(registroD);
                else
                    RegistrosdtAdicionales(registroD);
            }
        }

        /// <summary>
        /// regitro sin ningun valor en el campo de csv
        /// </summary>
        /// <param name="registroD">registro de la plantilla</param>
        /// <param name="row">fila en la nueva tabla</param>
        /// <param name="rowCSV">fila en la tabla del csv</param>
        /// <param name="colDt">número de columna en la nueva tabla</param>
        /// <param name="valorColumnaCSV">valor de la columna del csv</param>
        /// <param name="nombreTipoImport">el vaor del campo que se quiere importar</param>
        /// <param name="lbnombreValDef">indica si el campo que se quiere importar esta en la tabla del neegocio x</param>
        /// <param name="registroCSV">numero de registro de la cabecera del csv</param>
        private void RegistroSinValorCampoCSV(RegistroPlinter_D registroD, DataRow row, DataRow rowCSV, ref int colDt, ref string valorColumnaCSV, ref string nombreTipoImport, ref bool lbnombreValDef, int registroCSV)
        {

            // valorPropuesto is reset to two spaces so that a value proposed by an earlier field
            // is not reused when this field has no CSV value.
            valorPropuesto = "  ";
            if (string.IsNullOrEmpty(registroD._Val_def))
            {
                // The list of existing codes is chosen by rule or by field id: 809 for articles,
                // 18 for clients and 1079 for third parties. It is only replaced when one of these
                // matches, so otherwise the previous list stays in place.
                if (registroD.datosCampo._Reglas == "CodigoArticulo" || registroD._Idcampo == 809)
                    valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 809).Select(r => r.Field<string>("CODIGO")).ToList();

                if (registroD.datosCampo._Reglas == "CodigoCliente")
                    valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 18).Select(r => r.Field<string>("CODIGO")).ToList();

                if (registroD.datosCampo._Reglas == "CodigoTercero")
                    valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 1079).Select(r => r.Field<string>("CODIGO")).ToList();

                // When the CSV value is empty, these rules write nothing and do not advance colDt,
                // so the next field takes this column.
                if (registroD.datosCampo._Reglas == "CrearTarifaYAnadirPrecios" || registroD.datosCampo._Reglas == "CrearCuentaContable")
                {
                    if (!string.IsNullOrEmpty(valorColumnaCSV))
                    {
                        row[colDt] = valorColumnaCSV;
                        colDt++;
                    }
                }
                else if (registroD.datosCampo._Reglas == "CodigoArticulo" || registroD.datosCampo._Reglas == "CodigoCliente" ||
                    registroD.datosCampo._Reglas == "CodigoTercero" || registroD._Idcampo == 809 || registroD._Idcampo == 18 || registroD._Idcampo == 1079)
                {
                    row[colDt] = ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "", null, nombreTipoImport, lbnombreValDef);
                    colDt++;
                }
                else if (registroD.datosCampo._Reglas == "CrearPartidaInventario" || (registroD.datosCampo._Reglas == "CrearCodigo" && registroD._Idcampo == 8291))
                {
                    // This passes registroCSV - 1, which turns the one-based header record number
                    // into the zero-based index the rule expects.
                    row[colDt] = ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "", null, "", false, "", "", registroCSV - 1);
                    colDt++;
                }
                else
                {
                    // Field 50003 takes no column when it has no default value.
                    if (registroD._Idcampo != 50003)
                    {
                        row[colDt] = ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null);
                        colDt++;
                    }
                }
            }
            else
            {
                // For BuscarRetencion the default value is not written, but colDt still advances,
                // so the column is left empty and the positions of the following columns are kept.
                if (registroD.datosCampo._Reglas != "BuscarRetencion")
                {
                    row[colDt] = registroD._Val_def;
                }
                colDt++;
            }
        }

        /// <summary>
        /// registro con un valor en el campo del csv
        /// </summary>
        /// <param name="registroD">registro de la plantilla</param>
        /// <param name="row">fila en la nueva tabla</param>
        /// <param name="rowCSV">fila en la tabla del csv</param>
        /// <param name="colDt">número de columna en la nueva tabla</param>
        /// <param name="valorColumnaCSV">valor de la columna del csv</param>
        /// <param name="nombreTipoImport">el vaor del campo que se quiere importar</param>
        /// <param name="lbnombreValDef">indica si el campo que se quiere importar esta en la tabla del neegocio x</param>
        /// <param name="registroCSV">numero de registro de la cabecera del csv</param>
        /// <param name="fila">fila del csv</param>
        private void RegistroConValorCampoCSV(RegistroPlinter_D registroD, DataRow row, DataRow rowCSV, ref int colDt, ref string valorColumnaCSV, ref string nombreTipoImport, ref bool lbnombreValDef, int registroCSV, int fila)
        {
            if (!string.IsNullOrEmpty(registroD.datosCampo._Reglas) &&
                (registroD.datosCampo._Reglas == "BuscarIVA" || registroD.datosCampo._Reglas == "BuscarRetencion" || registroD.datosCampo._Reglas == "CrearCuentaContable" || registroD.datosCampo._Reglas == "CrearPartidaInventario" || registroD.datosCampo._Reglas == "CrearRetencion"))
            {
                // valorPropuesto is set to the CSV value before the rule is run, so ValidarRegla
                // can work from what the file proposed.
                valorPropuesto = valorColumnaCSV;
                if (registroD.datosCampo._Reglas == "CrearCuentaContable")
                {
                    row[colDt] = valorColumnaCSV;
                    colDt++;
                    // lbCrearCuenta records that the file supplied an account code which should be
                    // created rather than generated.
                    lbCrearCuenta = true;
                }
                else if (registroD.datosCampo._Reglas == "CrearPartidaInventario" || registroD.datosCampo._Reglas == "CrearRetencion")
                {
                    row[colDt] = ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "", null, "", false, "", "", fila);
                    colDt++;
                }
                else
                {
                    row[colDt] = ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null);
                    colDt++;
                }
            }
            else if (registroD._Idcampo == 18 || registroD._Idcampo == 1079)
            {
                // The CSV code is only rewritten through valorColumnaClienteProveedor when its
                // trimmed length differs from the last-level account length; a code already at
                // that length is copied as is.
                int lenCampo = Convert.ToInt32(_GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                if (valorColumnaCSV.Trim().Length != lenCampo)
                    valorColumnaCSV = valorColumnaClienteProveedor(valorColumnaCSV, registroD, nombreTipoImport);

                row[colDt] = valorColumnaCSV;
                colDt++;
            }
            else if (registroD._Idcampo == 8697 || registroD._Idcampo == 8704)
            {
                // Field 8697 uses the configured length for the acquisition document header, while
                // field 8704 is always limited to 10 characters.
                int lenCampo = registroD._Idcampo == 8697 ?
                    Convert.ToInt32(_GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)) :
                    10;

                // A value that is too long is not written and colDt is not advanced. Instead the
                // row is logged as an incidence, its original CSV line is copied to the output
                // file and lbRow is set to false.
                if (valorColumnaCSV.Trim().Length > lenCampo)
                {
                    int columna = PosColumna(356, registroD._Idcampo == 8697 ? 8697 : 8704);
                    //Mensaje incidencia
                    if (registroD._Idcampo == 8697)
                    {
                        incidenc = MensajeIncidencia(fila.ToString(), columna.ToString(), valorColumnaCSV, "El número de documento de adquisición " + valorColumnaCSV + " no se ha importado porque lo longitud del campo superior a la longitud del campo. Campo ampliable mediante configuración de " + _GetVariable("wc_nameproducto"));
                    }
                    else {
                        incidenc = MensajeIncidencia(fila.ToString(), columna.ToString(), valorColumnaCSV, "El número de documento de entrega " + valorColumnaCSV + " no se ha importado porque lo longitud del campo superior a la longitud del campo");
                    }

                    GestionIncidencias();
                    RegistrarIncidencia(fila, incidenc, 2);
                    // This indexes dtCSVLines by fila, whereas the empty-account branch below uses
                    // filaRowCSV - 1, so the two callers count rows differently.
                    WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                    lbRow = false;
                }
                else
                {
                    row[colDt] = valorColumnaCSV;
                    colDt++;
                }

            }
            else if (registroD.datosCampo._Reglas == "CodigoTercero" && registroD._Idcampo == 8698)
            {
                string valorTercero = ValidarCodigoTercero(dataRowEnImportacion, ref lbRow, fila);
                row[colDt] = valorTercero;
                colDt++;
            }
            else
            {
                // Retention codes shorter than 10 characters are left-padded with zeros, so "123"
                // becomes "0000000123"; longer codes are kept unchanged.
                if (registroD._Idcampo == 8291 && valorColumnaCSV.ToString().Trim().Length < 10)
                {//Código retención, por defecto cadena de 10
                    valorColumnaCSV = Convert.ToString(valorColumnaCSV.Trim()).PadLeft(10, '0');
                }
                // Fields 50002 and 50003 never take a column here, so colDt is not advanced for
                // them and the following fields keep their positions.
                if (registroD._Idcampo != 50002 && registroD._Idcampo != 50003)
                {
                    row[colDt] = valorColumnaCSV;
                    colDt++;
                }
            }
        }

        /// <summary>
        /// Regitros con el idcampo al idcampoNegocio.
        /// </summary>
        /// <param name="registroD">registro de la plantilla</param>
        /// <param name="rowCSV">fila en la tabla del csv</param>
        /// <param name="colDt">numero de columna en la nueva tabla</param>
        /// <param name="registroCSV">numero de registro de la cabecera del csv</param>
        /// <param name="filaRowCSV">fila de la cabecera del csv</param>
        /// <param name="fila">fila del csv</param>
        /// <param name="lstCtasVacias">lista de registros con cuentas vacias</param>
        /// <param name="filaexite">registros qeu existen en el xslx</param>
        /// <returns></returns>
        private bool RegistroIDcampoNegocio(RegistroPlinter_D registroD, DataRow rowCSV, ref int colDt, int registroCSV, int filaRowCSV, int fila, List<int> lstCtasVacias, List<int> filaexite)
        {
            bool lbExiste;
            string nomcolum = string.Empty;

            // Only the field that identifies the business record is checked for emptiness,
            // existence and duplicates. Other fields fall through and only skip header records
            // that are already known to exist.
            if (registroD._Idcampo == idCampoNegocio && !string.IsNullOrWhiteSpace(nombreColumnaCodigo))
            {
                int posColumnasIdenNeg = posicionColumna(nombreColumnaCodigo);
                string codigoTipoImport = rowCSV.ItemArray[posColumnasIdenNeg].ToString().Trim();
                string nombrecolumnImport = "CODIGO";

                // The column name is only replaced when the table has a column at that
                // position; otherwise "CODIGO" is used.
                if (dtImportar.Columns.Count > posColumnasIdenNeg)
                    nombrecolumnImport = dtImportar.Columns[posColumnasIdenNeg].ColumnName;

                // Ctas. contables vacias
                if (string.IsNullOrEmpty(codigoTipoImport) && (idCampoNegocio == 287))
                {
                    // The "empty accounts" incidence is logged only once, for the first empty row.
                    // Later empty rows are just added to the list and copied to the output CSV.
                    if (lstCtasVacias.Count == 0)
                    {
                        Dictionary<int, string> dicIncidencias = new Dictionary<int, string>();
                        dicIncidencias.Add(287, "contables");

                        incidenc = "No se pueden importar cuentas " + dicIncidencias[idCampoNegocio] + " vacías." + Environment.NewLine;
                        GestionIncidencias();
                    }
                    lstCtasVacias.Add(filaRowCSV);
                    // filaRowCSV is one-based here, so 1 is subtracted to index dtCSVLines.
                    WriteCSVOut(dtCSVLines.Rows[filaRowCSV - 1]["LINE"].ToString());

                    return false;
                }

                lbActExistente = false;
                lbExiste = ComprobarExiste(codigoTipoImport);

                // In update mode an existing code is not rejected. It is only marked for update
                // when it also exists in S50 (lbExiste_S50).
                if (lbActualizar)
                {
                    if (lbExiste && lbExiste_S50)
                        lbActExistente = true;
                }
                else
                {
                    bool msjincid = false;

                    if (!lbExiste)
                    {
                        nomcolum = dtCSV.Columns[posColumnasIdenNeg].ColumnName;

                        // A code that does not exist yet but appears more than once in the CSV is
                        // a duplicate, unless article detail fields are being imported.
                        if (!String.IsNullOrEmpty(codigoTipoImport.Trim()) && dtCSV.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nomcolum]) == codigoTipoImport).Count() > 1)
                        {
                            if (ImportandoArticulos())
                            {
                                // When supplier references or detail fields (50000, 50001, 50003,
                                // 50005 or table 60008) are imported, repeated article codes are
                                // allowed: the code is added to noCheck, only its first row is
                                // kept, and any later rows return false once the code is already
                                // in dtImportar.
                                if (ExistenIDCamposEnPlinterD(new[] { 50000, 50001, 50003, 50005 }) || ExistenIDTablasEnPlinterD(new[] { 60008 }))
                                {
                                    if (!noCheck.Contains(codigoTipoImport))
                                        noCheck.Add(codigoTipoImport);

                                    if (dtImportar.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nombrecolumnImport]) == codigoTipoImport).Count() > 0)
                                        return false;

                                    return true;
                                }
                            }

                            msjincid = MsjIncidenciaDuplicadoCSV(codigoTipoImport, ref msjincid);

                            if (msjincid)
                            {
                                // fila is passed by value, so this increment only affects the
                                // local copy.
                                fila++;
                                return false;
                            }
                        }
                    }
                    else
                    {

                        // Each existing code is checked only once; it is then added to
                        // lstNoImportados unless fields 50000 or 50001 are present.
                        if (!lstNoImportados.Contains(codigoTipoImport))
                        {
                            bool lbExisteArt = false;
                            if (ImportandoArticulos())
                            {
                                //Comprobar que no existen los registros, para no volver a crear un artículo con códigos y referencias proveedores
                                if (ExistenIDCamposEnPlinterD(new[] { 50000, 50001, 50003, 50005 }) || ExistenIDTablasEnPlinterD(new[] { 60008 }))
                                {
                                    lbExisteArt = dtImportar.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nombrecolumnImport]) == codigoTipoImport).Count() > 0;

                                    if (lbExisteArt)
                                    {
                                        // If the article is already in the import table and
                                        // supplier references are being imported, lbReferpro is
                                        // set so that only the reference is added.
                                        if(idCampoNegocio == 809 && ExistenIDTablasEnPlinterD(new[] { 60008 }))
                                            lbReferpro = true;

                                        return false;
                                    }
                                }

                            }

                            if (VerPropiedades(codigoTipoImport, ref msjincid, ref fila, ref filaexite, ref registroCSV, ref posColumnasIdenNeg))
                                return false;

                            if (!ExistenIDCamposEnPlinterD(new[] { 50000, 50001 }))
                                lstNoImportados.Add(codigoTipoImport);
                        }
                    }
                }
            }
            else if (filaexite.Contains(registroCSV))
            {
                // registroCSV is passed by value, so this increment is not seen by the caller.
                registroCSV++;
                return false;
            }

            return true;
        }

        private bool ComprobarCamposIdMante356(List<RegistroPlinter_D> lstRegistros)
        {
            // This only applies to import type 9. It returns true as soon as any field belongs to
            // maintenance 356.
            if (tipoImport == 9)
            {
                foreach (RegistroPlinter_D registroD in lstRegistros)
                {
                    if (registroD.datosCampo._Idmante == 356)//Detalle documento pagos serie
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void ListaRegistrosAutomaticos()
        {
            // This collects the names of the automatic (AUTO) fields. ImportarCampo uses them to
            // keep those fields from being overwritten when existing records are updated.
            List<int> idAutomaticos = dtPlinter_D.Rows.OfType<DataRow>().Where(dr => dr.Field<bool>("AUTO")).Select(dr => dr.Field<int>("IDCAMPO")).ToList();
            if (idAutomaticos != null && idAutomaticos.Count > 0)
            {
                foreach (int idCampo in idAutomaticos)
                {
                    lstRegistrosAuto.Add(BuscarValorTablaCampos(idCampo, "CAMPO").ToString().Trim());
                }
            }
        }

        #endregion

        protected virtual bool ImportarCampo(string valor, string nombre, ewMante._EstadosMantenimiento loEstado)
        {
            bool lbImportar = true;
            // Fields are only skipped when an existing record is being modified in update mode and
            // the field is automatic; new records always import every field.
            if (loEstado == ewMante._EstadosMantenimiento.EditandoRegistro && lbActualizar)
            {

                if (lstRegistrosAuto.Contains(nombre))
                {
                    lbImportar = false;
                }
            }

            return lbImportar;
        }

        protected int PosColumna(int idTabla, int idCampo, bool lbVirtual = false)
        {
            int posCol = 0;
            string sql = string.Empty;

            DataTable dt = new DataTable();
            if (!lbVirtual)
            {
                sql = $"SELECT * FROM {DB.SQLDatabase("IDATOS", "PLINTER_D")} WHERE CODIGO = {DB.SQLString(codigoGuia)} And idTabla = {DB.SQLString(idTabla)}";
            }
            else
            {
                sql = $"SELECT a.COLUMNA, a.ID_RELA, b.idtabla, b.idcampo FROM {DB.SQLDatabase("IDATOS", "PLINTER_D")} a  " +
                    $"LEFT JOIN {DB.SQLDatabase("IDATOS", "PLINTER_D1")} B ON a.ID_RELA=b.ID_D  WHERE B.CODIGO = {DB.SQLString(codigoGuia)}";
            }

            DB.SQLExec(sql, ref dt, 0);

            if (dt != null && dt.Rows.Count > 0)
            {
                string columna = string.Empty;
                // When the first row's idtabla equals its idcampo, that row's column is used
                // directly; otherwise the column is looked up by idCampo. If no match is found, an
                // empty name is passed on.
                if (dt.Rows[0]["idtabla"].ToString().Trim() == dt.Rows[0]["idcampo"].ToString().Trim())
                {
                    columna = dt.Rows[0]["columna"].ToString().Trim();
                }
                else
                {
                    DataRow dr = dt.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).FirstOrDefault();
                    if (dr != null)
                        columna = dr["COLUMNA"].ToString().Trim();
                    else
                        columna = string.Empty;

                }
                posCol = posicionColumna(columna);
            }

            // This returns 0 when the template has no matching rows.
            return posCol;
        }

        #region Valores Incidencias

        protected string MensajeIncidencia(string fila, string columna, string valor, string mensaje)
        {
            // Empty parts are left out, so a message with only fila "3" reads "Fila 3. Incidencia:
            // ..." and ends with a new line so messages can be joined together.
            return (string.IsNullOrWhiteSpace(fila)? "" : "Fila " + fila ) + 
               (string.IsNullOrWhiteSpace(columna) ? "" : ". Columna "+ columna) + 
               (string.IsNullOrWhiteSpace(valor) ? "" : ". Valor campo " + valor) + ". Incidencia: " + mensaje + Environment.NewLine;
        }
        #endregion
    }
}
