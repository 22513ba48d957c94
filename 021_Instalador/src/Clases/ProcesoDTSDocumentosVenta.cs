/*
 * Runs a post-install review of sales-document data for one company group, called through _Execute
 * once per action (Gestion, then Comunes or the other way round) on the same instance. Each call
 * first makes sure the default series "SF" is applied to the companies whose option 9003 is still
 * false. On Gestion calls it then fills sellers, payment methods, TPV headers, currency
 * recalculation flags and trimmed budget client codes. SQL failures are gathered into one error
 * text, which is reported through NotificarError and turns the result false. Fields remember the
 * previous group code and the companies found, so a repeat call for the same group skips the
 * shared common-database work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Criptografia;

namespace Instalador.Clases
{
    public class ProcesoDTSDocumentosVenta : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Group code of the previous _Execute call; it starts empty, so the first call of a run
        /// never counts as a repeat.
        /// </summary>
        private string _cGrupoAnterior = "";
        /// <summary>
        /// True when this call is for the same group code as the previous call, meaning LETRAS, the
        /// addon SYSCONFIG tables and option 9003 were already handled.
        /// </summary>
        private bool _lComunesHecho;
        /// <summary>
        /// Companies whose option 9003 is false, kept between calls; see the comment in
        /// RevisarSerieDefecto for when it is reloaded.
        /// </summary>
        private DataTable _dtEmpresasSinSerie;
        /// <summary>
        /// Database of the group's current exercise; every Gestion-side statement targets it.
        /// </summary>
        private string _cDataBaseGestion => _oInfoGrupo._EjercicioActual._bd;
        private string _cDataBaseComunes => _oInfoGrupo._ComunesInfo._bd;
        public override TipoProcesoAdicional _TipoProceso => TipoProcesoAdicional.PostProceso;

        /// <summary>
        /// A new list is built on each read, listing both actions this process answers to.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional => new List<AccionProcesoAdicional>() { AccionProcesoAdicional.Gestion, AccionProcesoAdicional.Comunes };

        public override string _Descripcion => "Revisión de datos de los documentos de venta";

        public override bool _EjecutarSiempre => true;

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            // Example: calls for groups "A", "A", "B" give false, true, false, because the code is
            // compared before it is stored below.
            _lComunesHecho = _cGrupoAnterior == _oInfoGrupo._codigoGrupo;

            bool lRetorno = ConversionDocumentosVenta();
            _cGrupoAnterior = _oInfoGrupo._codigoGrupo;
            return lRetorno;
        }
        private bool ConversionDocumentosVenta()
        {
            string cError = "";
             
            // Cleared so that the messages appended below come only from the statements run in
            // this pass.
            DB.Error_Message = "";
            //Si el grupo anterior es es mismo, significa que tiene los mismos datos comunes y no es necesario hacerlo otra vez.
            RevisarSerieDefecto(ref cError);
            if (_oAction == AccionProcesoAdicional.Gestion) //Solo se hacen aqui
            {
                RevisarVendedor(ref cError);
                RevisarFormaPago(ref cError);
                RevisarTPV(ref cError);
                // Its SQLExec result is not checked, so a failure here adds nothing to cError.
                ActualizarCambioDocsVenta();
                RevisarCodigoFuturoClientePresupuestos(ref cError);
            }
            if (!string.IsNullOrWhiteSpace(cError))
            {
                NotificarError("ERROR Se ha producido un error durante la revisión de los documentos de venta. " + Environment.NewLine + cError + ".");
            }

            // True only when no step appended an error message.
            return string.IsNullOrWhiteSpace(cError); 
        }

        private void ActualizarCambioDocsVenta()
        {
            // The four sales header tables that carry divisa and calculo columns.
            List<string> listTablas = new List<string>();
            listTablas.Add("C_ALBVEN");
            listTablas.Add("C_ALBDEP");
            listTablas.Add("C_PEDIVE");
            listTablas.Add("C_PRESUV");
            foreach (string cTabla in listTablas)
            {
                // Marks with calculo = 3 each document whose currency (divisa) differs from its
                // company's currency (moneda).
                DB.SQLExec(@"
                            Update " + DB.SQLDatabaseReal(_cDataBaseGestion, cTabla) + @" 
                            Set calculo = 3 
                            From " + DB.SQLDatabaseReal(_cDataBaseGestion, cTabla) + @" c 
                            Inner Join " + DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA") + @" e on c.empresa = e.codigo 
                            Where c.divisa != e.moneda
                        ");
            }
        }

        private void RevisarCodigoFuturoClientePresupuestos(ref string tcError)
        {
            // Strips leading spaces from every client code in the budget headers, with no row
            // filter.
            if (!DB.SQLExec(@"
                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_PRESUV") + @"
                        SET cliente = LTrim(cliente)"))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }

                
        }

        private void RevisarVendedor(ref string tcError)
        {
            //Vendedor
            if (!DB.SQLExec(@"
                    UPDATE d
                        SET d.vendedor = c.vendedor
                    FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBVEN") + @" c 
                    INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "D_ALBVEN") + @" d ON c.empresa=d.empresa AND c.numero=d.numero AND c.letra=d.letra
                    WHERE d.vendedor = '' 
                    "))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }
        }

        private void RevisarFormaPago(ref string tcError)
        {
            //Forma pago defecto, si no se encuentra se crea una por defecto
            if (!DB.SQLExec(@"
                    IF NOT EXISTS(SELECT codigo FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "FPAG") + @") 
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "FPAG") + " (codigo, nombre)" + @"
                    VALUES(" + DB.SQLString("01") + "," + DB.SQLString("Forma pago defecto") + @") 
                    IF NOT EXISTS(SELECT fpag FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "FPAG_GIR") + @" WHERE fpag = " + DB.SQLString("01") + @") 
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunes, "FPAG_GIR") + " (fpag, giro, linea)" + @"
                    VALUES(" + DB.SQLString("01") + @"," + DB.SQLString("0") + @"," + DB.SQLString("1") + @") ;
                "))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }

            //Inicializar fpagos en facturas a cliente o a forma de pago defecto            
            if (!DB.SQLExec(@"
                    UPDATE c 
                        SET c.fpag = cli.fpag
                    FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBVEN") + @" c
                    INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + @" cli ON c.cliente = cli.codigo
                    WHERE c.fpag = '' 
                    "))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }

            // Second pass: any header still empty gets the first FPAG code returned by TOP 1, with
            // no ORDER BY; the block above makes sure FPAG has at least one row.
            if (!DB.SQLExec(@"
                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBVEN") + @"
                        SET fpag = (
                            SELECT TOP 1 codigo 
                            FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "FPAG") + @") 
                    WHERE fpag = '' 
                    "))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }
        }

        private void RevisarTPV(ref string tcError)
        {
            InfoBd tiendaAddonInfo = null;
            // Only groups with a "tpv" addon database have a TPV header table to keep in step;
            // other groups return here without error.
            _oInfoGrupo._dicAddons.TryGetValue("tpv", out tiendaAddonInfo);
            if (tiendaAddonInfo == null)
            {
                return;
            }

            string cDataBaseTpv = tiendaAddonInfo._bd;
            DataTable dtRegistros = new DataTable();
            // Key of the exercise whose database matches the current Gestion database; it is null
            // when none matches.
            string ejercicioAct = _oInfoGrupo._dicEjer.Where(e => e.Value._bd == _cDataBaseGestion).Select(e => e.Key).FirstOrDefault();
            // Document type from the header: a number ending in 'T' gives 1, otherwise a non-empty
            // FACTURA gives 3, else 2. Example: "   124" with FACTURA "F1" gives 3.
            string tipoDoc = DB.SQLIif("RIGHT(c2.NUMERO,1)='T'", "1", DB.SQLIif("c2.FACTURA!=''", "3", "2"));
            
            // Copies into the TPV table each Gestion delivery note that has no row there yet for
            // this exercise, empresa, numero and letra, so repeat runs add only new documents.
            if (!DB.SQLExec(@"INSERT INTO " + DB.SQLDatabaseReal(cDataBaseTpv, "C_ALBVEN") + @"                           
                              (ejercicio, usuario, empresa, numero, tipo_doc, letra, impreso) 
                              SELECT " + DB.SQLString(ejercicioAct) + @" as ejer, c2.usuario, c2.empresa, c2.numero, 
                              " + tipoDoc + @" as tipo_doc, c2.letra, c2.impreso 
                              FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBVEN") + @" c2 
                              WHERE NOT EXISTS (SELECT " + DB.SQLString(ejercicioAct) + @" as ejercicio, empresa, numero, letra from 
                              " + DB.SQLDatabaseReal(cDataBaseTpv, "C_ALBVEN") + @" WHERE ejercicio = " + DB.SQLString(ejercicioAct) + @" and empresa = c2.empresa and 
                              numero = c2.numero and letra = c2.letra)", ref dtRegistros))
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }
        }

        private void RevisarSerieDefecto(ref string tcError)
        {
            bool lRetorno = true;
            //Actualizar serie en tablas de gestion
            string cSerieDef = "SF";
            // The series lives in the common database, so it is created only on the first call for
            // a group.
            if (!_lComunesHecho)
            {
                lRetorno = DB.SQLExec(@"
                    IF NOT EXISTS(SELECT codigo 
                                  FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "LETRAS") + @" 
                                  WHERE codigo = " + DB.SQLString(cSerieDef) + " ) " + @"
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunes, "LETRAS") + @" (codigo, nombre) 
                    VALUES(" + DB.SQLString(cSerieDef) + "," + DB.SQLString("Serie Defecto") + @") 
                    ");
                if (!lRetorno)
                {
                    tcError += DB.Error_Message + Environment.NewLine;
                }
            }


            // Fetched before the company check, so the SYSCONFIG queries run even when no company
            // needs the series.
            DataTable dtSeriesSysconfig = ObtenerTablasLetra();

            string cSql;
            // Loaded on the first call of a group, so the second call of the same group reuses the
            // companies found on the first, even after option 9003 has been set to true.
            if (_dtEmpresasSinSerie == null || !_lComunesHecho)
            {
                cSql = @"
                    SELECT empresa 
                    FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @" 
                    WHERE tipo_opc = " + DB.SQLString(9003) + " AND estado = " + DB.SQLFalse() + @"
                    ";
                _dtEmpresasSinSerie = new DataTable();
                DB.SQLExec(cSql, ref _dtEmpresasSinSerie);
            }

            // Everything below is built into one batch and sent in a single SQLExec, so its
            // statements succeed or report together.
            if (_dtEmpresasSinSerie != null && _dtEmpresasSinSerie.Rows.Count > 0)
            {
                StringBuilder oSqlCompleto = new StringBuilder();
                List<string> tlstEmpresas = _dtEmpresasSinSerie.AsEnumerable().Select(lin => Convert.ToString(lin["empresa"]).Trim()).ToList();

                // Counters are created before the batch that writes the series into documents.
                RevisarContadorSerie(tlstEmpresas, cSerieDef, ref tcError);

                foreach (DataRow row in dtSeriesSysconfig.Rows)
                {
                    PrepararUpdateSerie(row, tlstEmpresas, cSerieDef, ref oSqlCompleto);
                }

                // Fills the empty letra of every company in EMPRESA, not only the companies in the
                // list.
                PrepararUpdateSerieEmpresa(cSerieDef, ref oSqlCompleto);
                // On the first call this marks option 9003 true, so later group runs no longer
                // select these companies.
                PrepararUpdateSerieOpcEmp(ref oSqlCompleto);

                lRetorno = DB.SQLExec(oSqlCompleto.ToString());

                if (!lRetorno)
                {
                    tcError += DB.Error_Message + Environment.NewLine;
                }
            }
            else if (!lRetorno)
            {
                tcError += DB.Error_Message + Environment.NewLine;
            }
        }

        private void RevisarContadorSerie(List<string> tlstEmpresas, string tcSerie, ref string tcError)
        {
            // Counters belong to the exercise database, so Comunes calls skip them.
            if (_oAction != AccionProcesoAdicional.Gestion)
            {
                return;
            }

            foreach (string cEmpresa in tlstEmpresas)
            {
                // One call per company code, all for the same series and exercise database.
                _GenerarContadores(_cDataBaseGestion, cEmpresa, tcSerie, ref tcError);
            }
        }

        /// <summary>
        /// Obtener las tablas de tipo letra para todas las bds del grupo de empresas
        /// </summary>
        /// <returns></returns>
        private DataTable ObtenerTablasLetra()
        {
            string cBd = "";
            DataTable dtSeriesSysconfig = new DataTable();
            DataTable dtRegistros = new DataTable();
            if (!_lComunesHecho)
            {
                // Addon SYSCONFIG tables are read only on a group's first call; an addon database
                // without SYSCONFIG is skipped.
                foreach (KeyValuePair<string, InfoBd> kvpInfo in _oInfoGrupo._dicAddons)
                {
                    cBd = kvpInfo.Value._bd;
                    if (DB._SQLExisteTabla("SYSCONFIG", cBd) && DB.SQLExec(ConsultaSysconfig(cBd), ref dtRegistros) && dtRegistros != null && dtRegistros.Rows.Count > 0)
                    {
                        dtSeriesSysconfig.Merge(dtRegistros);
                    }
                }
            }

            cBd = _cDataBaseComunes;
            // Always queried. On a repeat call only rows with bd = 'GESTION' are taken, because
            // those point to the exercise database and not to shared tables.
            if (DB.SQLExec(ConsultaSysconfig(cBd, _lComunesHecho), ref dtRegistros) && dtRegistros != null && dtRegistros.Rows.Count > 0)
            {
                dtSeriesSysconfig.Merge(dtRegistros);
            }

            Functions._DisposeDatatable(dtRegistros);

            return dtSeriesSysconfig;
        }

        /// <summary>
        /// Each row carries the source database as the constant column bdreal, so
        /// PrepararUpdateSerie knows where the table lives.
        /// </summary>
        private string ConsultaSysconfig(string tcBd, bool tlSoloGestion = false)
        {
            string cGestion = "";
            if (tlSoloGestion)
            {
                cGestion = "AND bd = " + DB.SQLString("GESTION");
            }

            return @"
                           SELECT bd,tabla,campo,seleccion,posi_letra,condicion,empresa, " + DB.SQLString(tcBd) + @" as bdreal  
                           FROM " + DB.SQLDatabaseReal(tcBd, "SYSCONFIG") + @"
                           WHERE clave = " + DB.SQLString("LETRA") + @" 
                           " + cGestion + @"
                           ";
        }

        /// <summary>
        /// Actualizar serie en empresas
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <param name="toSql"></param>
        private void PrepararUpdateSerieEmpresa(string tcSerie, ref StringBuilder toSql)
        {
            toSql.Append(@"
                             UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA") + @"
                             SET letra = " + DB.SQLString(tcSerie) + @"
                             WHERE letra = '';
                             ");
        }

        /// <summary>
        /// Actualizar estado serie opcEmpresas
        /// </summary>
        /// <param name="toSql"></param>
        private void PrepararUpdateSerieOpcEmp(ref StringBuilder toSql)
        {
            // OPCEMP is shared by the group, so it is updated only on the first call.
            if (!_lComunesHecho)
            {
                toSql.Append(@"
                             UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @"
                             SET estado = " + DB.SQLTrue() + @"
                             WHERE tipo_opc = " + DB.SQLString(9003) + @";
                             ");
            }
        }

        /// <summary>
        /// Appends one UPDATE that writes the series into one SYSCONFIG-described field, limited to
        /// the listed companies and to rows where that field is empty.
        /// </summary>
        private void PrepararUpdateSerie(DataRow toTabla, List<string> tlstEmpresas, string tcSerie, ref StringBuilder toSql)
        {
            string cBd = Convert.ToString(toTabla["bd"]).Trim();
            string cBdReal = Convert.ToString(toTabla["bdreal"]).Trim();
            string cTabla = Convert.ToString(toTabla["tabla"]).Trim();
            string cCampo = Convert.ToString(toTabla["campo"]).Trim();
            string cSelect = Convert.ToString(toTabla["seleccion"]).Trim();
            string cCond = Convert.ToString(toTabla["condicion"]).Trim();
            string cCampoEmp = Convert.ToString(toTabla["empresa"]).Trim();
            int nPosicion = Convert.ToInt16(toTabla["posi_letra"]);
            // Rows tagged GESTION are redirected to the current exercise database and not to the
            // database they were read from.
            if (cBd == "GESTION")
            {
                cBdReal = _cDataBaseGestion;
            }

            // Tables missing from the target database add nothing to the batch.
            if (!DB._SQLExisteTabla(cTabla, cBdReal))
            {
                return;
            }

            string cSet = "";
            //Establecer serie
            if (string.IsNullOrWhiteSpace(cSelect))
            {
                cSet = " SET " + cCampo + " = " + DB.SQLString(tcSerie) + " ";
            }
            else
            {
                if (nPosicion == 0)
                {
                    cSet = " SET " + cCampo + " = " + DB.SQLString(tcSerie) + " + " + cSelect + " ";
                }
                else if (nPosicion == 1)
                {
                    cSet = " SET " + cCampo + " =  " + cSelect + " + " + DB.SQLString(tcSerie) + " ";
                }
            }

            string cEmpresas = "";
            // Example: companies "01" and "02" with empresa field "empresa" give WHERE (empresa =
            // '01' OR empresa = '02'). The caller only gets here with a non-empty list, so the
            // opening "WHERE (" is always written.
            foreach (string cEmpresa in tlstEmpresas)
            {
                cEmpresas += string.IsNullOrWhiteSpace(cEmpresas) ? "WHERE (" : " OR ";
                cEmpresas += cCampoEmp + " = " + DB.SQLString(cEmpresa);
            }
            cEmpresas += ")";

            //Condicion de la serie o que este vacio el campo
            if (!string.IsNullOrWhiteSpace(cCond))
            {
                cCond = PrepararCondicionSerie(cCond);
                cEmpresas += " AND " + cCond;
            }
            // Only empty fields are written, so rows that already have a series keep it.
            cEmpresas += " AND " + cCampo + " = '' ";

            toSql.Append(@"
                         UPDATE " + DB.SQLDatabaseReal(cBdReal, cTabla) + @" 
                         " + cSet + @"
                         " + cEmpresas + @";
                         ");
        }

        /// <summary>
        /// Rewrites a SYSCONFIG condition into SQL; conditions without EMPTY come back only
        /// uppercased and trimmed.
        /// </summary>
        private string PrepararCondicionSerie(string tcCond)
        {
            tcCond = tcCond.ToUpper().Trim();
            string cCondSql = tcCond;
            // Any position is accepted, so a condition that starts with EMPTY is also rewritten.
            if (tcCond.IndexOf("EMPTY", 0) >= 0)
            {
                // A leading "!" means the empty test must be false; only the first character is
                // checked for it.
                string cTrueFalse = " = " + ((cCondSql.Substring(0, 1) == "!") ? DB.SQLFalse() : DB.SQLTrue()) + " ";
                cCondSql = cCondSql.Replace("EMPTY", "master.dbo.Empty");
                // Every "!" is removed, since the negation is now carried by the comparison value.
                cCondSql = cCondSql.Replace("!", "");

                int nPosicion;
                // Example: "!EMPTY(FACTURA)" becomes "master.dbo.Empty(FACTURA)" with no space, so
                // the false comparison is appended at the end. With a space, the comparison is
                // inserted right after the first space.
                nPosicion = cCondSql.IndexOf(" ", 0);
                if (nPosicion > 0)
                {
                    cCondSql = cCondSql.Insert(nPosicion + 1, cTrueFalse + " ");
                }
                else
                {
                    cCondSql += cTrueFalse;
                }
            }

            return cCondSql;
        }

    }
}
