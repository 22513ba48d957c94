/*
 * Lists blocked and unblocked communication recipients gathered from customers, suppliers,
 * prospective customers, sales agents, ledger accounts and users. validaFiltro checks the display
 * options and stores them in the fields. _DataTable then builds a filter for each source and a
 * UNION query over the source tables with their email and print block flags. It groups the result
 * through __Agrupar and _VaciarCamposAgrupaciones. _ReportColumns reads the same fields, so it
 * reflects the options of the last _DataTable call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.listados.Clases;


namespace brinoria.listados.Listados
{
   
    public class ListadoDestinatatiosBloqueados : Clases.Listados
    {
        /// <summary>
        /// Grouping mode taken from option nBloqueoTipodebloq: 0 groups by block state and then by
        /// source, while 1 groups by source only.
        /// </summary>
        int nOrdenadoPor;
        /// <summary>
        /// Display mode taken from nTodosBloqueadosNo: 0 shows all recipients, 1 blocked ones and 2
        /// unblocked ones.
        /// </summary>
        int nMostrar;
        /// <summary>
        /// Selects recipients blocked for email. validaFiltro only accepts it when nMostrar is 1,
        /// and the same rule holds for the print flag below.
        /// </summary>
        bool lNoenviarcomunicadoEmail;
        bool lNoenviarcomunicadoCarta;
        /// <summary>
        /// Name of the first grouping column, which is passed to __Agrupar as the title column.
        /// </summary>
        private string cColumnaTitulo = "";

        /// <summary>
        /// Rellena el datatable
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            DataTable dilista = new DataTable();
            string cSql = string.Empty;
            // A rejected option combination has already shown its message, and null is returned
            // instead of a table.
            if (!validaFiltro())
            {
                return null;
            }

            nOrdenadoPor = _Opcion_Entero("nBloqueoTipodebloq", 0);
            nMostrar = _Opcion_Entero("nTodosBloqueadosNo", 0);
            lNoenviarcomunicadoEmail = _Opcion_Logico("lNoenviarcomunicado", false);
            lNoenviarcomunicadoCarta = _Opcion_Logico("lNoenviarcomunicado1", false);


            // Each filter targets the alias of its own UNION branch, so a customer code range does
            // not restrict the supplier branch.
            string cClientes = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "", "cli.codigo"); // clientes
            string cProveedores = _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "", "pro.codigo"); // proveedores
            string cFuturosClientes = _Filtro_String(_Filtros, _Tipo_Filtro_String.FuturoCliente, "", "prcli.codigo"); // futuros clientes
            string cCuentas = _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "", "cue.codigo"); // cuentas
            string cVendedor = _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "", "ven.codigo"); // vendedores
            string cUsuario = _Filtro_String(_Filtros, _Tipo_Filtro_String.Usuario, "", "usu.codigo"); // usuarios

            // An empty filter becomes the always-true 0=0, so the Where clause of each branch
            // stays valid.
            cClientes = string.IsNullOrWhiteSpace(cClientes) ? " 0=0 " : cClientes;
            cProveedores = string.IsNullOrWhiteSpace(cProveedores) ? " 0=0 " : cProveedores;
            cFuturosClientes = string.IsNullOrWhiteSpace(cFuturosClientes) ? " 0=0 " : cFuturosClientes;
            cCuentas = string.IsNullOrWhiteSpace(cCuentas) ? " 0=0 " : cCuentas;
            cVendedor = string.IsNullOrWhiteSpace(cVendedor) ? " 0=0 " : cVendedor;
            cUsuario = string.IsNullOrWhiteSpace(cUsuario) ? " 0=0 " : cUsuario;
            string cMostrar = "";


            // With nMostrar 1, each unselected channel contributes the always-false 0=1. Email
            // only gives ( bloqueadoema = 1 or 0=1 ), so only email-blocked rows remain. Values
            // outside 0 to 2 leave cMostrar empty, and it falls back to 0=0.
            switch (nMostrar)
            {
                case 0:
                    cMostrar = " 0=0 ";
                    break;
                case 1:
                    cMostrar = "( " + (lNoenviarcomunicadoEmail ? " bloqueadoema = 1 or " : " 0=1 or ") + (lNoenviarcomunicadoCarta ? " bloqueadocar = 1 " : " 0=1 ") + " ) ";
                    break;
                case 2:
                    cMostrar = " bloqueadoema = 0 and bloqueadocar = 0 ";
                    break;
            }
            cMostrar = string.IsNullOrWhiteSpace(cMostrar) ? "0=0" : cMostrar;

            string cFiltroFecha = "";

            // filtros fechas
            cFiltroFecha += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "unionBloqueados", "fechabloqueoema", _Operador_Condicional.None);
            // The print-date condition is joined with Or, so a row passes when either its email
            // date or its print block date falls in the range. Unblocked channels carry NULL
            // dates, so their comparisons are not true.
            cFiltroFecha += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "unionBloqueados", "fechabloqueocar", _Operador_Condicional.Or);


            // The date conditions are wrapped in parentheses before being ANDed, so the Or cannot
            // spread into the display condition. The query that follows unions seven branches. The
            // two ledger-account branches join CUENTAS to CLIENTES and to PROVEED on equal codes,
            // take their block flags from that customer or supplier, and reuse the cCuentas
            // filter. UNION drops identical rows.
            if (!string.IsNullOrWhiteSpace(cFiltroFecha))
            {
                cMostrar = cMostrar + "AND ( " + cFiltroFecha + " ) ";
            }

            // bloqueado_lit is the grouping text; para_sumar_registros is always 1 so summing it
            // counts rows, and columna_vacia supplies blank values for the grouping helper. When a
            // channel is not blocked its date comes back as NULL so the date filter and the report
            // show nothing for it.
            cSql = "Select origen,codigo,nombre,cif,nombre2,tipo_bloq, bloqueadoema, fechabloqueoema, bloqueadocar, fechabloqueocar, " + DB.SQLIif("bloqueadoema = 1 or bloqueadocar = 1", "'Bloqueado'", "'No bloqueado'") + " as bloqueado_lit," + // para agrupar
                    @" 1 as para_sumar_registros, '' as columna_vacia  from ( 
			    Select 'Clientes' as origen,cli.codigo,cli.nombre,cli.cif,cli.nombre2,'Email-Impresos' as tipo_bloq, cli.nocomuema as bloqueadoema, " +
                    DB.SQLIif("cli.nocomuema = 1", " cli.fbloqnoema ", " NULL ") + @" as fechabloqueoema, cli.nocomucar as bloqueadocar, " +
                    DB.SQLIif("cli.nocomucar = 1", " cli.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "CLIENTES") + @" cli
			    Where " + cClientes + @"
			    union
			    Select 'Proveedores' as origen,pro.codigo,pro.nombre,pro.cif,pro.nombre2, 'Email-Impresos' as tipo_bloq, pro.nocomuema as bloqueadoema, " +
                    DB.SQLIif("pro.nocomuema = 1", " pro.fbloqnoema ", " NULL ") + @" as fechabloqueoema, pro.nocomucar as bloqueadocar, " +
                    DB.SQLIif("pro.nocomucar = 1", " pro.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "PROVEED") + @" pro
			    Where " + cProveedores + @"
			    union
			    Select 'Clientes pontenciales' as origen, Convert(varchar(10), prcli.codigo) as codigo,prcli.nombre,prcli.cif,'' as nombre2, 'Email-Impresos' as tipo_bloq, prcli.nocomuema as bloqueadoema, " +
                    DB.SQLIif("prcli.nocomuema = 1", " prcli.fbloqnoema ", " NULL ") + @" as fechabloqueoema, prcli.nocomucar as bloqueadocar, " +
                    DB.SQLIif("prcli.nocomucar = 1", " prcli.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "PRCLIENT") + @" prcli
			    Where " + cFuturosClientes + @"
			    union
			    Select 'Vendedores' as origen,ven.codigo,ven.nombre,ven.dni as cif,ven.empresa as nombre2,'Email-Impresos' as tipo_bloq, ven.nocomuema as bloqueadoema, " +
                    DB.SQLIif("ven.nocomuema = 1", " ven.fbloqnoema ", " NULL ") + @" as fechabloqueoema, ven.nocomucar as bloqueadocar, " +
                    DB.SQLIif("ven.nocomucar = 1", " ven.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "VENDEDOR") + @"  ven
			    Where " + cVendedor + @"
			    union
			    Select 'Cuentas contables ' as origen,cue.codigo,cue.nombre,cue.cif,'' as nombre2,'Email-Impresos' as tipo_bloq, cli.nocomuema as bloqueadoema, " +
                    DB.SQLIif("cli.nocomuema = 1", " cli.fbloqnoema ", " NULL ") + @" as fechabloqueoema, cli.nocomucar as bloqueadocar, " +
                    DB.SQLIif("cli.nocomucar = 1", " cli.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "CUENTAS") + @" cue
			    Inner join " + DB.SQLDatabase("GESTION", "CLIENTES") + @" cli on cue.codigo = cli.codigo
			    Where " + cCuentas + @"
			    union
			    Select 'Cuentas contables ' as origen,cue.codigo,cue.nombre,cue.cif,'' as nombre2,'Email-Impresos' as tipo_bloq, pro.nocomuema as bloqueadoema, " +
                    DB.SQLIif("pro.nocomuema = 1", " pro.fbloqnoema ", " NULL ") + @" as fechabloqueoema, pro.nocomucar as bloqueadocar, " +
                    DB.SQLIif("pro.nocomucar = 1", " pro.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("GESTION", "CUENTAS") + @" cue
			    Inner join " + DB.SQLDatabase("GESTION", "PROVEED") + @" pro on cue.codigo = pro.codigo
			    Where " + cCuentas + @"
			    union
			    Select 'Usuarios' as origen,usu.codigo,usu.nombre,'' as cif,'' as nombre2,'Email-Impresos' as tipo_bloq, usu.nocomuema as bloqueadoema, " +
                    DB.SQLIif("usu.nocomuema = 1", " usu.fbloqnoema ", " NULL ") + @" as fechabloqueoema, usu.nocomucar as bloqueadocar, " +
                    DB.SQLIif("usu.nocomucar = 1", " usu.fbloqnocar ", " NULL ") + @" as fechabloqueocar
			    From " + DB.SQLDatabase("COMUNES", "USUARIOS") + @" usu
			    Where " + cUsuario + @" 
		    ) unionBloqueados
            Where " + cMostrar + @" ";


            // These lists drive __Agrupar and _VaciarCamposAgrupaciones. They hold the grouping
            // columns, one columna_vacia placeholder per grouping column, the columns handed over
            // as columns to empty, and the columns summed per group.
            List<string> lColumnasCodigoAgrupar = new List<string>(); // columnas del total que aparecerán en la tabla de resultado
            List<string> lColumnasAVaciarAgrupar = new List<string>(); // columnas a vaciar que aparecerán en la tabla de resultado
            List<string> lColumnasCodigo = new List<string>();
            List<string> lColumnasCustomSumar = new List<string>();

            switch (nOrdenadoPor)
            {
                // Mode 0 groups on bloqueado_lit and then on origen, and sums
                // para_sumar_registros, so each group total holds its row count.
                case 0:
                    cSql += @" Order by bloqueado_lit,origen,codigo ";
                    lColumnasCodigoAgrupar.Add("bloqueado_lit");
                    lColumnasCodigoAgrupar.Add("origen");

                    lColumnasCodigo.Add("bloqueado_lit");
                    lColumnasCodigo.Add("origen");

                    lColumnasAVaciarAgrupar.Add("columna_vacia");
                    lColumnasAVaciarAgrupar.Add("columna_vacia");


                    lColumnasCustomSumar.Add("para_sumar_registros");

                    break;
                // Mode 1 groups on origen only, with no summed column. codigo, nombre, cif and
                // nombre2 are also handed over as columns to empty.
                case 1:
                    cSql += @" Order by origen,codigo ";
                    lColumnasCodigoAgrupar.Add("origen");

                    lColumnasCodigo.Add("origen");
                    lColumnasCodigo.Add("codigo");
                    lColumnasCodigo.Add("nombre");
                    lColumnasCodigo.Add("cif");
                    lColumnasCodigo.Add("nombre2");

                    lColumnasAVaciarAgrupar.Add("columna_vacia");
                    break;
            }

            // The Order by appended in each mode follows the same columns as the grouping list.
            DB.SQLExec(cSql, ref dilista, 0, false);
            // Only modes 0 and 1 fill the grouping list, and there the first element is
            // bloqueado_lit or origen.
            cColumnaTitulo = lColumnasCodigoAgrupar[0];
            dilista = dilista.__Agrupar(lColumnasCodigoAgrupar, lColumnasAVaciarAgrupar, lColumnasCustomSumar, false, cColumnaTitulo);

            // Only mode 0 sums para_sumar_registros, so only then is there a count to copy into
            // codigo.
            if (nOrdenadoPor != 1)
            {
                copiarSumaRegistros(dilista);
            }

            // The grouping columns serve both as code columns and as the one-line header columns.
            _VaciarCamposAgrupaciones(dilista, lColumnasCodigoAgrupar, lColumnasCodigo, _TipoCabecera.UnaLinea, lColumnasCodigoAgrupar);


            return dilista;
        }

        /// <summary>
        /// Writes the summed record count into codigo on each row whose codigo is blank, padded on
        /// the left. The pad width is 20 minus the length of the text. A count of 12 becomes 16
        /// spaces plus "12", and a count of 3 becomes 18 spaces plus "3".
        /// </summary>
        private void copiarSumaRegistros(DataTable resultado)
        {
            foreach (DataRow dr in resultado.Rows)
            {
                // obtenemos los que no son total*
                if (string.IsNullOrWhiteSpace(dr["codigo"].ToString()))
                {
                    dr["codigo"] = dr["para_sumar_registros"].ToString().PadLeft(20 - (dr["para_sumar_registros"].ToString().Length));
                }
            }
        }

        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        public override void _VaciarCamposAgrupaciones(DataTable resultado, List<string> columnasCodigo, List<string> columnasAVaciar, _TipoCabecera tipoCabecera, List<string> _lColumnasCabeceraUnaLinea)
        {
            base._VaciarCamposAgrupaciones(resultado, columnasCodigo, columnasAVaciar, tipoCabecera, _lColumnasCabeceraUnaLinea);
        }

        /// <summary>
        /// Obtenemos el nombre de fichero del report del fichero.
        /// </summary>
        public override string _ReportFile
        {
            get { return "listadodestinatatiosbloqueados.report"; }
        }

        /// <summary>
        /// Se obtiene las columnas a mostrar en report.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _ListadoColumnas;
                // Mode 0 puts bloqueado_lit first. Otherwise both branches add the same date
                // columns under the same conditions.
                if (nOrdenadoPor == 0)
                {
                    _ListadoColumnas = new List<string> { "bloqueado_lit", "origen", "codigo", "nombre", "cif", "nombre2" };
                    // With nMostrar 0 both date columns show, and with 2 neither does. With
                    // nMostrar 1, validation requires at least one flag, so the email date shows
                    // when the email flag is set or the print flag is not. Email only gives just
                    // fechabloqueoema, print only gives just fechabloqueocar, and both flags give
                    // both columns.
                    if (nMostrar == 0 || (nMostrar == 1 && (lNoenviarcomunicadoEmail || !lNoenviarcomunicadoCarta)))
                    {
                        _ListadoColumnas.Add("fechabloqueoema");
                    }
                    if (nMostrar == 0 || (nMostrar == 1 && (lNoenviarcomunicadoCarta || !lNoenviarcomunicadoEmail)))
                    {
                        _ListadoColumnas.Add("fechabloqueocar");
                    }
                }
                else
                {
                    _ListadoColumnas = new List<string> { "origen", "codigo", "nombre", "cif", "nombre2" };
                    if (nMostrar == 0 || (nMostrar == 1 && (lNoenviarcomunicadoEmail || !lNoenviarcomunicadoCarta)))
                    {
                        _ListadoColumnas.Add("fechabloqueoema");
                    }
                    if (nMostrar == 0 || (nMostrar == 1 && (lNoenviarcomunicadoCarta || !lNoenviarcomunicadoEmail)))
                    {
                        _ListadoColumnas.Add("fechabloqueocar");
                    }
                }

                return _ListadoColumnas;
            }
        }

        /// <summary>
        /// Modificar en este método los nombres de las columnas a mostrar en el report.
        /// </summary>
        /// <param name="tldTranslate">Columnas a traducir</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming tldTranslate is replaced, so these are the captions sent to the base.
            tldTranslate = new Dictionary<string, string>
            {
                { "bloqueado_lit", "Bloqueo" },
                { "origen","Origen destinatarios" },
                { "codigo", "Código" },
                { "nombre", "Descripción" },
                { "cif", "CIF" },
                { "nombre2", "Razón social" },
                { "bloqueadoema" , "Bloqueado Email" },
                { "bloqueadocar", "Bloqueado impresos" },
                { "fechabloqueoema", "F.bloqueo Email" },
                { "fechabloqueocar", "F.bloqueo impresos" },
            };


            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Fixed widths for each column name, passed to the base in place of the argument.
            Dictionary<string, int> era = new Dictionary<string, int>
            {
                { "bloqueado_lit", 75 },
                { "origen", 90 },
                { "tipo_bloq", 50 },
                { "codigo", 50 },
                { "nombre", 100 },
                { "cif", 50 },
                { "nombre2", 75 },
                { "bloqueado", 50 },
                { "fechabloqueoema", 75 },
                { "fechabloqueocar", 75 },
            };
            base._SetColumnWidth(era);
        }

        /// <summary>
        /// Adds no checks of its own. The option checks happen in validaFiltro when _DataTable
        /// runs.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the four options into the fields. It then accepts nMostrar 1 with at least one
        /// channel flag set, or any other display mode with neither flag set. Each rejection shows
        /// a message and returns false. For example, nMostrar 0 with the email flag set is
        /// rejected, and so is nMostrar 1 with both flags clear.
        /// </summary>
        private bool validaFiltro()
        {
            nOrdenadoPor = _Opcion_Entero("nBloqueoTipodebloq", 0);
            nMostrar = _Opcion_Entero("nTodosBloqueadosNo", 0);
            lNoenviarcomunicadoEmail = _Opcion_Logico("lNoenviarcomunicado", false);
            lNoenviarcomunicadoCarta = _Opcion_Logico("lNoenviarcomunicado1", false);

            if (nMostrar != 1)
            {
                if (lNoenviarcomunicadoEmail || lNoenviarcomunicadoCarta)
                {
                    FUNCTIONS._MessageBox("Para poder presentar los destinatarios bloqueados por Email o impresos en el campo: Mostrar tendrán que estar seleccionado la opción de bloqueados.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            if (nMostrar == 1 && (!lNoenviarcomunicadoEmail && !lNoenviarcomunicadoCarta))
            {
                FUNCTIONS._MessageBox("Para poder mostrar los destinatarios bloqueados tendrá que seleccionar alguna de las opciones de no enviar comunicados por Email o impresos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }
    }
}
