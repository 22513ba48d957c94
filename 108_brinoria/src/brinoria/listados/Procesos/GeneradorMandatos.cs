/*
 * Builds the list of customers, and their currently active fees, for which mandates can be
 * generated, and then opens a modal form over that list. _Process first checks that the company is
 * not consolidated. It then calls obtenerClientesGenerarMandatos, which runs three SQL queries
 * (customers with their default bank, active fees, and optionally current mandates) and merges
 * them in memory with LINQ joins. The result is one row per customer and fee, plus one blank-fee
 * row per customer, each wrapped in InfoClienteGenerarMandatos. The same run also fills
 * _BancosClientes with every bank account of the filtered customers, so the form can read both
 * results from this instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.cliente.Forms;

namespace brinoria.listados.Procesos {
    public class GeneradorMandatos: Clases.Procesos {
        private List<InfoClienteGenerarMandatos> _oClientesGenerarMandatos;
        private DataTable _dtBancosClientes;
        /// <summary>
        /// The global variables are read by field initializers, so each instance takes their values
        /// when it is constructed. wc_moneda is used below as the value that customers' idioma
        /// column is compared against.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcMoneda = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Chooses which mandate query is used in obtenerClientesGenerarMandatos when active
        /// mandates are being excluded.
        /// </summary>
        private bool _lMandEmp = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_mandemp"));
        /// <summary>
        /// When this flag is false, _Process refuses to run.
        /// </summary>
        private bool _lEmpresaNormal = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_normal"));

        #region "Properties"
        /// <summary>
        /// Null until _Process has run obtenerClientesGenerarMandatos.
        /// </summary>
        public List<InfoClienteGenerarMandatos> _ClientesGenerarMandatos { get { return this._oClientesGenerarMandatos; } }

        /// <summary>
        /// Overwritten with the result of _GetBancosClientes on every run of
        /// obtenerClientesGenerarMandatos.
        /// </summary>
        public DataTable _BancosClientes { get { return this._dtBancosClientes; } set { this._dtBancosClientes=value; } }

        #endregion "Properties"

        #region "Constructor"
        public GeneradorMandatos() {
        }
        #endregion "Constructor"

        #region "Process"
        /// <summary>
        /// Returns false with _Error_Message set for a consolidated company. Otherwise it returns
        /// true whatever happens in the dialog.
        /// </summary>
        public override bool _Process() {
            if(!_lEmpresaNormal) {
                this._Error_Message="No se puede ejecutar el proceso de generación de mandatos en una empresa consolidada.";
                return false;
            }
            this._CerrarForm=false;
            // The list is loaded before the form is constructed, because the form receives this
            // instance and can read _ClientesGenerarMandatos and _BancosClientes from it.
            this._oClientesGenerarMandatos=this.obtenerClientesGenerarMandatos();
            // The using block disposes the form once the modal dialog closes.
            using(frmGeneradorMandatos foGenerarMandatosAcl=new frmGeneradorMandatos(this)) {
                foGenerarMandatosAcl._ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Returns every bank account of each filtered active customer, not only the default one,
        /// with predet taken from b.orden (false when there is no bank row). A customer with no
        /// account still gets one row with banc_cli 000. cuentabanc joins the trimmed bank name,
        /// the IBAN prefix and the account split into groups of four. For example, cuentaiban
        /// ABCDEFGHIJKLMNOPQRST gives ABCD EFGH IJKL MNOP QRST, followed by a space and the
        /// remainder from position 21 on. iban is the trimmed prefix and account with no
        /// separators. Only the customer filter is applied here, not the payment-method filter.
        /// </summary>
        public DataTable _GetBancosClientes() {
            DataTable dtBancosClientes=new DataTable();
            db.DB.SQLExec(" select c.codigo as cliente, c.nombre, "
                 +db.DB.SQLNvl("b.codigo", "000")+" as banc_cli, "
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.banco","space(40)")}))+' '+"
                 +$"{db.DB.SQLNvl("b.iban","space(4)")}+' '+"
                 +$"left({db.DB.SQLNvl("b.cuentaiban","space(50)")},4)+' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},5,4)+' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},9,4)" + " + ' ' + "
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},13,4)" + " + ' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},17,4)" + " + ' ' + "
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},21,30) as cuentabanc, "
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.iban","space(4)")}))+"
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.cuentaiban","space(50)")})) as iban, "
                 +$"{db.DB.SQLNvl("b.swift","space(11)")} as bic, {db.DB.SQLNvl("b.orden",db.DB.SQLFalse())} as predet "
                 +" from "+db.DB.SQLDatabase("gestion", "clientes")+" c "
                 +" left join "+db.DB.SQLDatabase("gestion","banc_cli")+" b on b.cliente=c.codigo "
                 +" WHERE c.clifinal=' ' and c.fecha_baj is null and (c.idioma='' or c.idioma="+db.DB.SQLString(this._lcMoneda)+") "
                 +_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "codigo")+" order by c.codigo", ref dtBancosClientes);
            return dtBancosClientes;
        }

        /// <summary>
        /// Each customer with active fees comes out as one row per fee plus one extra row with a
        /// blank fee. A customer without fees comes out as a single blank-fee row. When
        /// lNocrearmandatosacl is set, customers with a current mandate are removed. Every row gets
        /// the same placeholder defaults for the Cuota_ mandate fields.
        /// </summary>
        private List<InfoClienteGenerarMandatos> obtenerClientesGenerarMandatos() {
            var sSQL=string.Empty;
            var dtClientes=new DataTable();
            // The bank and account expressions match those in _GetBancosClientes. Here the
            // fee-payment and country names are appended to their codes, padded with spaces when
            // the lookup row is missing.
            sSQL="select c.codigo, c.nombre, c.direccion, c.codpost, c.poblacion, c.provincia, c.cif, c.email_f as email, c.fpag, c.fpag+' '+"+db.DB.SQLNvl("f.nombre", "space(50)")+" as nomfpago, c.pais, c.pais+' '+"+db.DB.SQLNvl("p.nombre", "space(30)")+" as nompais, "
                 +db.DB.SQLNvl("b.codigo", "000")+" as banc_cli, "
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.banco","space(40)")}))+' '+"
                 +$"{db.DB.SQLNvl("b.iban","space(4)")}+' '+"
                 +$"left({db.DB.SQLNvl("b.cuentaiban","space(50)")},4)+' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},5,4)+' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},9,4)" + " + ' ' + "
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},13,4)" + " + ' '+"
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},17,4)" + " + ' ' + "
                 +$"substring({db.DB.SQLNvl("b.cuentaiban","space(50)")},21,30) as cuentabanc, "
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.iban","space(4)")}))+"
                 +$"ltrim(rtrim({db.DB.SQLNvl("b.cuentaiban","space(50)")})) as iban, "
                 +db.DB.SQLNvl("b.swift", "space(11)")+" as bic ";
            sSQL+=" from "+db.DB.SQLDatabase("gestion", "clientes")+" c ";
            sSQL+=" left join "+db.DB.SQLDatabase("gestion", "fpag")+" f on c.fpag = f.codigo ";
            sSQL+=" left join "+db.DB.SQLDatabase("comunes", "paises")+" p on c.pais = p.codigo ";
            // Only bank rows with orden true are joined, so each customer row carries the default
            // account. Because this is a left join, a customer with no default account keeps the
            // row with banc_cli 000 and space-filled bank columns.
            sSQL+=" left join "+db.DB.SQLDatabase("gestion","banc_cli")+" b on b.cliente=c.codigo and b.orden="+db.DB.SQLTrue();
            sSQL+=" WHERE ";
            // Limits the list to customers whose clifinal is a single space and who have no drop
            // date, and whose idioma is empty or equals the wc_moneda value.
            sSQL+=" c.clifinal=' ' and c.fecha_baj is null and (c.idioma='' or c.idioma="+db.DB.SQLString(this._lcMoneda)+") ";
            sSQL+=_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "codigo");
            sSQL+=_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag");
            sSQL+=" order by c.codigo";
            db.DB.SQLExec(sSQL, ref dtClientes, 0);
            var dtConceptos=new DataTable();
            // Loads fees of undropped customers with the same customer and payment-method filters
            // plus the fee-concept filter. This query does not apply the clifinal and idioma
            // conditions. Fees of customers outside dtClientes are dropped by the later join,
            // which starts from dtClientes.
            sSQL="select cu.cliente, cu.concepto as cuota, cu.fecha_ini, cu.fecha_fin, cu.importe, cu.importediv, cu.csb19, co.nombre as nomcuota ";
            sSQL+=" from "+db.DB.SQLDatabase("comunes", "cuotas")+" cu ";
            sSQL+=" inner join "+db.DB.SQLDatabase("gestion", "clientes")+" c on c.codigo = cu.cliente ";
            sSQL+=" inner join "+db.DB.SQLDatabase("comunes", "concep")+" co on co.codigo = cu.concepto ";
            sSQL+=" where c.fecha_baj is null ";
            sSQL+=_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "codigo");
            sSQL+=_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.ConceptoCuota, "co", "codigo");
            sSQL+=_Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag");
            sSQL+=" and cu.fecha_ini is not null ";
            // A fee is active when it started on or before today and either has no end date or
            // ends today or later. For example, a fee with fecha_ini yesterday and fecha_fin today
            // is kept, and one that ended yesterday is not.
            sSQL+=" and cu.fecha_ini <= "+db.DB.SQLString(DateTime.Today.Date)+" "+$"and (cu.fecha_fin is null or (cu.fecha_fin is not null and cu.fecha_fin>={db.DB.SQLString(DateTime.Today.Date)})) ";
            // Orders by the first two selected columns, cliente and cuota.
            sSQL+="order by 1, 2";
            db.DB.SQLExec(sSQL, ref dtConceptos, 0);
            var dtClientesCuotas=new DataTable();
            // A group join with DefaultIfEmpty works as a left join. A customer without fees gets
            // one row with a two-space cuota, zero amounts and csb19 false. For matched fees,
            // importe, importediv and csb19 are read as non-nullable types, so those columns must
            // hold values. fecha_fir, fecha_cart and Cuota_FechaEfecto start as today, but
            // fecha_fir and fecha_cart are cleared further down.
            dtClientesCuotas=ExtensionesListados.__CopyToDataTable((from cl in dtClientes.AsEnumerable()
                              join cu in dtConceptos.AsEnumerable() on cl.Field<string>("codigo") equals cu.Field<string>("cliente") into laDatos
                              from x in laDatos.DefaultIfEmpty()
                              select new {
                                  cl,
                                  x
                              } into a
                              select new {
                                  //Clientes
                                  codigo=a.cl.Field<string>("codigo"),
                                  nombre=a.cl.Field<string>("nombre"),
                                  direccion=a.cl.Field<string>("direccion"),
                                  codpost=a.cl.Field<string>("codpost"),
                                  poblacion=a.cl.Field<string>("poblacion"),
                                  provincia=a.cl.Field<string>("provincia"),
                                  cif=a.cl.Field<string>("cif"),
                                  email=a.cl.Field<string>("email"),
                                  fpag=a.cl.Field<string>("fpag"),
                                  nomfpago=a.cl.Field<string>("nomfpago"),
                                  pais=a.cl.Field<string>("pais"),
                                  nompais=a.cl.Field<string>("nompais"),
                                  banc_cli=a.cl.Field<int>("banc_cli"),
                                  cuentabanc=a.cl.Field<string>("cuentabanc"),
                                  iban=a.cl.Field<string>("iban"),
                                  bic=a.cl.Field<string>("bic"),
                                  //Cuotas
                                  cuota=a.x!=null?a.x.Field<string>("cuota"):new string(' ', 2),
                                  fecha_ini=a.x?.Field<DateTime?>("fecha_ini"),
                                  fecha_fin=a.x?.Field<DateTime?>("fecha_fin"),
                                  importe=a.x!=null?a.x.Field<decimal>("importe"):decimal.Zero,
                                  importediv=a.x!=null?a.x.Field<decimal>("importediv"):decimal.Zero,
                                  csb19=a.x!=null?a.x.Field<bool>("csb19"):false,
                                  nomcuota=a.x!=null?a.x.Field<string>("nomcuota"):new string(' ', 50),
                                  Cuota_ImporteUnico=false,
                                  Cuota_NombreCuenta=new string(' ', 35),
                                  fecha_fir=DateTime.Today.Date,
                                  fecha_cart=DateTime.Today.Date,
                                  Cuota_FechaEfecto=DateTime.Today.Date,
                                  Cuota_Descripcion=a.cl.Field<string>("poblacion"),
                                  Cuota_Cuenta=new string(' ', 2),
                                  Cuota_AliasImportador=new String(' ', 50),
                                  Cuota_CodigoPostalImportador=new string(' ', 6),
                                  Cuota_CiudadImportador=new string(' ', 50),
                                  Cuota_CodigoPaisImportador=new string(' ', 1),
                                  Cuota_CodigoMonedaImportador=new string(' ', 1),
                                  Cuota_LimiteConstitucionCertificadoMandato=1,
                                  Cuota_LimiteVerificacionCertificadoMandato=1,
                                  Cuota_BicBancoCreador=new string(' ', 35),
                                  Cuota_NombreImportador=new string(' ', 60),
                                  Cuota_DireccionImportador=new string(' ', 50),
                                  Cuota_NombreImportadorCorto=new string(' ', 50),
                                  Cuota_DireccionImportadorCorta=new string(' ', 50),
                                  Cuota_UnaWebParaVisualizacionDelMandatoFirmado=new string(' ', 15),
                                  Cuota_OficinaBancoCreador=new string(' ', 30),
                                  Cuota_NombreBancoCreador=new string(' ', 30),
                                  Cuota_PaisBancoCreador=new string(' ', 30),
                                  Cuota_SucursalBancoCreador=false
                              }).OrderBy(c => c.codigo).ThenBy(c => c.cuota));
            var dtClientesSinCuota=new DataTable();
            // Collects the codes of the rows whose fee is blank, which after the left join are the
            // customers without any fee.
            dtClientesSinCuota=ExtensionesListados.__CopyToDataTable(dtClientesCuotas.AsEnumerable().Where(dt => string.IsNullOrWhiteSpace(dt.Field<string>("cuota"))).Select(dt => new {
                codigo=dt.Field<string>("codigo"),
                cuota=dt.Field<string>("cuota")
            }));
            var dtClientesSinCuotaFinal=new DataTable();
            // Anti-join: keeps only the customers from dtClientes whose code is not among the
            // blank-fee rows, which means the customers that have at least one active fee.
            dtClientesSinCuotaFinal=ExtensionesListados.__CopyToDataTable(from cl in dtClientes.AsEnumerable()
                                     join clsincuo in dtClientesSinCuota.AsEnumerable() on cl.Field<string>("codigo") equals clsincuo.Field<string>("codigo") into tg
                                     from tcheck in tg.DefaultIfEmpty()
                                     select new {
                                         cl,
                                         tcheck
                                     } into a
                                     where a.tcheck==null
                                     select a.cl);
            // Adds one blank-fee row for each customer that has fees, so every customer ends up
            // with a blank-fee row in the merged table.
            if(dtClientesSinCuotaFinal.Rows.Count>0) {
                var dtaClientesSinCuotaSecundario=new DataTable();
                // These are the same columns in the same order as the joined projection. That lets
                // the Union below line the two tables up by position. importe and importediv are
                // decimal values here, so this table's column types follow from that.
                dtaClientesSinCuotaSecundario=ExtensionesListados.__CopyToDataTable(dtClientesSinCuotaFinal.AsEnumerable().Select(cl => new {
                    codigo=cl.Field<string>("codigo"),
                    nombre=cl.Field<string>("nombre"),
                    direccion=cl.Field<string>("direccion"),
                    codpost=cl.Field<string>("codpost"),
                    poblacion=cl.Field<string>("poblacion"),
                    provincia=cl.Field<string>("provincia"),
                    cif=cl.Field<string>("cif"),
                    email=cl.Field<string>("email"),
                    fpag=cl.Field<string>("fpag"),
                    nomfpago=cl.Field<string>("nomfpago"),
                    pais=cl.Field<string>("pais"),
                    nompais=cl.Field<string>("nompais"),
                    banc_cli=cl.Field<int>("banc_cli"),
                    cuentabanc=cl.Field<string>("cuentabanc"),
                    iban=cl.Field<string>("iban"),
                    bic=cl.Field<string>("bic"),
                    //Cuotas
                    cuota=new string(' ', 2),
                    fecha_ini=(DateTime?)null,
                    fecha_fin=(DateTime?)null,
                    importe=decimal.Zero,
                    importediv=decimal.Zero,
                    csb19=false,
                    nomcuota=new string(' ', 50),
                    Cuota_ImporteUnico=false,
                    Cuota_NombreCuenta=new string(' ', 35),
                    fecha_fir=DateTime.Today.Date,
                    fecha_cart=DateTime.Today.Date,
                    Cuota_FechaEfecto=DateTime.Today.Date,
                    Cuota_Descripcion=cl.Field<string>("poblacion"),
                    Cuota_Cuenta=new string(' ', 2),
                    Cuota_AliasImportador=new String(' ', 50),
                    Cuota_CodigoPostalImportador=new string(' ', 6),
                    Cuota_CiudadImportador=new string(' ', 50),
                    Cuota_CodigoPaisImportador=new string(' ', 1),
                    Cuota_CodigoMonedaImportador=new string(' ', 1),
                    Cuota_LimiteConstitucionCertificadoMandato=1,
                    Cuota_LimiteVerificacionCertificadoMandato=1,
                    Cuota_BicBancoCreador=new string(' ', 35),
                    Cuota_NombreImportador=new string(' ', 60),
                    Cuota_DireccionImportador=new string(' ', 50),
                    Cuota_NombreImportadorCorto=new string(' ', 50),
                    Cuota_DireccionImportadorCorta=new string(' ', 50),
                    Cuota_UnaWebParaVisualizacionDelMandatoFirmado=new string(' ', 15),
                    Cuota_OficinaBancoCreador=new string(' ', 30),
                    Cuota_NombreBancoCreador=new string(' ', 30),
                    Cuota_PaisBancoCreador=new string(' ', 30),
                    Cuota_SucursalBancoCreador=false,
                }).OrderBy(c => c.codigo).ThenBy(c => c.cuota));
                // Union uses the default comparer, which compares DataRow instances by reference,
                // so rows from the two tables are never merged with each other. The result is
                // reordered by customer and fee.
                dtClientesCuotas=ExtensionesListados.__CopyToDataTable(from cl in dtClientesCuotas.AsEnumerable().Union(dtaClientesSinCuotaSecundario.AsEnumerable())
                                  orderby cl.Field<string>("codigo"), cl.Field<string>("cuota")
                                  select cl);
            }
            // Stays empty and is not read when lNocrearmandatosacl is off.
            var dtValidacionMandBancCreditorHist=new DataTable();
            //Si no se crean los mandatos en la empresa desde el propio Acl despedimos los clientes que sí tienen
            if(this._Opcion_Logico("lNocrearmandatosacl", false)) {
                // Without per-company mandates, any mandate with fecha_cart set that has not ended
                // before today excludes the customer, whatever the company.
                if(!_lMandEmp) {
                    sSQL="select distinct cliente from "+db.DB.SQLDatabase("comunes", "mandatos")+" where fecha_cart is not null and (fecha_fin is null or fecha_fin>="+db.DB.SQLString(DateTime.Today.Date)+")";
                    db.DB.SQLExec(sSQL, ref dtValidacionMandBancCreditorHist, 0);
                } else {
                    // A mandate with no mandemp row is treated as belonging to the current
                    // company, so it also excludes the customer in the filter that follows.
                    sSQL="select m1.cliente, m1.mandato, "+db.DB.SQLNvl("m2.empresa", db.DB.SQLString(this._lcEmpresa))+" as empresa"
                         +" from "+db.DB.SQLDatabase("comunes", "mandatos")+" m1"
                         +" left join "+db.DB.SQLDatabase("comunes", "mandemp")+" m2 on m1.mandato=m2.mandato"
                         +" where m1.fecha_cart is not null and (m1.fecha_fin is null or m1.fecha_fin>="+db.DB.SQLString(DateTime.Today.Date)+")";
                    db.DB.SQLExec(sSQL, ref dtValidacionMandBancCreditorHist, 0);
                    // Keeps only mandates whose company equals wc_empresa. This table carries one
                    // row per mandate, but the later anti-join drops a customer's rows whether it
                    // matches one mandate or several.
                    dtValidacionMandBancCreditorHist=ExtensionesListados.__CopyToDataTable(from cl in dtValidacionMandBancCreditorHist.AsEnumerable() where cl.Field<string>("empresa")==_lcEmpresa select cl);
                }
                //Eliminamos de la lista final los clientes que tienen mandatos vigentes.
                dtClientesCuotas=ExtensionesListados.__CopyToDataTable(from cl in dtClientesCuotas.AsEnumerable()
                                  join mv in dtValidacionMandBancCreditorHist.AsEnumerable() on cl.Field<string>("codigo") equals mv.Field<string>("cliente") into tg
                                  from tcheck in tg.DefaultIfEmpty()
                                  select new {
                                      cl,
                                      tcheck
                                  } into a
                                  where a.tcheck==null
                                  select a.cl);
            }
            // Runs after all merging, so it clears these three dates on every row, including the
            // today values set in both projections. fecha_ini and Cuota_FechaEfecto are left as
            // they are.
            dtClientesCuotas.AsEnumerable().ToList().ForEach(x => {
                x["fecha_fin"]=DBNull.Value;
                x["fecha_cart"]=DBNull.Value;
                x["fecha_fir"]=DBNull.Value;
            });
            // When this option is on, fecha_fir is set to one fixed date on every row, replacing
            // the null written just above. That is why the two steps must stay in this order.
            if(this._Opcion_Logico("lUtilizarcodigodecl", false)) {
                dtClientesCuotas.AsEnumerable().ToList().ForEach(x => x["fecha_fir"]=new DateTime(2009, 10, 31));
            }
            // The intermediate tables are released here. Only dtClientesCuotas is still needed for
            // building the list.
            brinoria.functions.FUNCTIONS._DisposeDatatable(dtClientes);
            brinoria.functions.FUNCTIONS._DisposeDatatable(dtClientesSinCuota);
            brinoria.functions.FUNCTIONS._DisposeDatatable(dtConceptos);
            brinoria.functions.FUNCTIONS._DisposeDatatable(dtClientes);
            brinoria.functions.FUNCTIONS._DisposeDatatable(dtValidacionMandBancCreditorHist);
            var oClientesGenerarMandatos=new List<InfoClienteGenerarMandatos>();
            // Refreshes the per-customer bank accounts in the same run, so the form sees accounts
            // for the same customer filter as the list.
            this._BancosClientes=this._GetBancosClientes();
            // Creates one InfoClienteGenerarMandatos per merged row, in the customer and fee order
            // set above, including each blank-fee row.
            foreach(DataRow oDataRow in dtClientesCuotas.Rows) {
                var oClienteGenerarMandatos=new InfoClienteGenerarMandatos(oDataRow);
                oClientesGenerarMandatos.Add(oClienteGenerarMandatos);
            }
            return oClientesGenerarMandatos;
        }

        #endregion "Process"
    }
}
