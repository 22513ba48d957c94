/*
 * Checks whether a sales document can be certified, lists certified documents still waiting to be
 * sent, and provides helpers for account blocking, add-on conflicts and platform links. The
 * validation methods each run one query against the management database for the current company.
 * They return true when nothing blocks certification and false when a blocking row is found.
 * Pending documents are gathered by _DocumentosCertificadosPendientesEnvio, which either delegates
 * to CertificationDA or unions two SQL texts built by the _Sql… helpers.
 * _MostrarDocumentosCertificadosPendientesEnvio then shows that table in a modal form. The
 * blocked-account list is built lazily from global account variables and then reused.
 */
#region Usings

using gardenix.factucert.DataAccess.Clases;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using static gardenix.factucert.FACTUCERT;

using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.Forms;
using brinoria.ewbase;
using EW = brinoria.ewbase;
using System.Security;

#endregion Usings

namespace gardenix.factucert.Negocio.Clases
{
   public static partial class FunctionsFactuCert
   {
      /// <summary>
      /// Lazily builds the blocked account prefixes on first read. After that, the getter returns
      /// the stored list without reading the global variables again.
      /// </summary>
      private static List<string> _lstCuentasNoPermitidas
      {
         get
         {
            if (lstCuentasNoPermitidas == null)
            {
               GetCuentasNoPermitidas();
            }
            return lstCuentasNoPermitidas;
         }
      }

      /// <summary>
      /// Returns true when certification may go ahead. It returns false only when the document's
      /// operation type is the simplified-invoice substitution and the original invoice number,
      /// invoice date or operation date is missing. In that case tcMensaje gets the reason. If the
      /// draft has no header joined to an invoice, the result is true and tcMensaje is left
      /// untouched.
      /// </summary>
      public static bool _ValidacionCertificacionFacturaTiposOperacionAsientoFactura( string tcBorrador , ref String tcMensaje )
      {
         bool llResult = true;
         DataTable ldt = new DataTable();
         String lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_empresa" ) );

         DB.SQLExec( " SELECT ca.empresa, ca.numero, " + Environment.NewLine +
            "cf.operacion, cf.siidevfra, cf.siidevfec, cf.siidevfop " + Environment.NewLine +
            "FROM " + DB.SQLDatabase( "GESTION" , "C_ALBVEN" ) + " ca " + Environment.NewLine +
            "INNER JOIN " + DB.SQLDatabase( "GESTION" , "C_FACTUVEN" ) + " cf ON cf.empresa = ca.empresa AND cf.numero = ca.numero " + Environment.NewLine + 
            "WHERE ca.empresa = " + DB.SQLString( lcEmpresa ) +
            " AND ca.numero = " + DB.SQLString( tcBorrador ) ,
            ref ldt );

         if( ldt != null && ldt.Rows.Count > 0 )
         {
            // Only the first row is inspected. The join is on company and number, so the query is
            // expected to yield one header.
            DataRow drFactura = ldt.Rows[0];
            //Los datos de la factura original son obligatorios para las operaciones tipo Factura Rectificativa por Sustitución de Facturas sin identificación y ticket
            if( Convert.ToInt16( drFactura[ "operacion" ] ) == ( Int16 ) brinoria.contabilidad.eOperacionesAsientos.FacturaSustitucionSimplificada )
            {
               // The invoice number must be non-blank, while the two dates only need to be
               // non-null. A blank but non-null date would still pass.
               llResult = !( String.IsNullOrWhiteSpace( Convert.ToString( drFactura[ "siidevfra" ] ) ) )
                  && !( drFactura[ "siidevfec" ] == DBNull.Value )
                  && !( drFactura[ "siidevfop" ] == DBNull.Value );
               if( !llResult )
               {
                  tcMensaje = "No se puede certificar el documento. Para la correcta certificación del tipo de operación Factura emitida en sustitución de factura simplificada sin identificación debe informar obligatoriamente los datos de factura original, Número factura, fecha y fecha de operación.";
               }
            }
         }
         FUNCTIONS._DisposeDatatable( ref ldt );
         return llResult;
      }

      /// <summary>
      /// Returns false when the draft's invoice header has siioritop = 'S' with both siioribas and
      /// siioriiva equal to zero. Any other case, including no matching header, returns true.
      /// </summary>
      public static bool _ValidacionCertificacionFacturaRectificaciones( string tcBorrador )
      {
         bool llResult = true;
         DataTable ldt = new DataTable();
         String lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_empresa" ) );

         DB.SQLExec( " SELECT ca.empresa, ca.numero " + Environment.NewLine +
            "FROM " + DB.SQLDatabase( "GESTION" , "C_ALBVEN" ) + " ca " + Environment.NewLine +
            "INNER JOIN " + DB.SQLDatabase( "GESTION" , "C_FACTUVEN" ) + " cf ON cf.empresa = ca.empresa AND cf.numero = ca.numero " + Environment.NewLine + 
            "WHERE ca.empresa = " + DB.SQLString( lcEmpresa ) +
            " AND ca.numero = " + DB.SQLString( tcBorrador ) +
            " AND cf.siioritop = 'S' AND (cf.siioribas = 0 AND cf.siioriiva = 0)" , ref ldt );

         if( ldt != null && ldt.Rows.Count > 0 )
         {
            llResult = false;
         }
         FUNCTIONS._DisposeDatatable( ref ldt );
         return llResult;
      }

      /// <summary>
      /// Returns false if any line of the document uses a VAT type registered in MODTIPO under
      /// modelo '340' and tipo 'DOI'. For tickets, the document is located by series letter plus
      /// number. For invoices, every delivery note whose factura field matches tcNumero is checked,
      /// so one blocking line in any of them fails the whole invoice.
      /// </summary>
      public static bool _ValidacionCertificacionFacturaTiposIVADOI( string tcNumero , string tcLetra = "" , bool tlTicket = false )
      {
         bool llResult = true;
         DataTable ldt = new DataTable();
         String lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_empresa" ) );
         String lcCondicion = String.Empty;
         if( tlTicket )
         {
            // tcLetra is only used in ticket mode; the default empty letter never reaches the
            // query for invoices.
            lcCondicion = " AND c.letra = " + DB.SQLString( tcLetra ) +
               " AND c.numero = " + DB.SQLString( tcNumero );
         }
         else
         {
            lcCondicion = " AND c.factura = " + DB.SQLString( tcNumero );
         }

         DB.SQLExec( " SELECT c.empresa, c.numero, " + Environment.NewLine +
             " d.articulo, d.tipo_iva " + Environment.NewLine +
             " FROM " + DB.SQLDatabase( "GESTION" , "C_ALBVEN" ) + " c" + Environment.NewLine +
             " INNER JOIN " + DB.SQLDatabase( "GESTION" , "D_ALBVEN" ) + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra" + Environment.NewLine +
             " INNER JOIN " + DB.SQLDatabase( "GESTION" , "MODTIPO" ) + " m ON m.empresa = d.empresa AND m.modelo = '340' AND m.tipo = 'DOI' AND m.tipo_iva = d.tipo_iva " + Environment.NewLine +
             " WHERE c.empresa = " + DB.SQLString( lcEmpresa ) + lcCondicion + Environment.NewLine +
             " AND d.tipo_iva != '' " , ref ldt );

         if( ldt != null && ldt.Rows.Count > 0 )
         {
            llResult = false;
         }
         FUNCTIONS._DisposeDatatable( ref ldt );
         return llResult;
      }

      /// <summary>
      /// Single-code form of the check above: returns false when tcTipoIva is one of the company's
      /// modelo '340' / 'DOI' VAT types, true otherwise.
      /// </summary>
      public static bool _ValidacionCertificacionTiposIVADOI( string tcTipoIva )
      {
         bool llResult = true;
         DataTable ldt = new DataTable();
         String lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_empresa" ) );

         DB.SQLExec( " SELECT m.empresa, m.tipo_iva " + Environment.NewLine +
             " FROM " + DB.SQLDatabase( "GESTION" , "MODTIPO" ) + " m " + Environment.NewLine +
             " WHERE m.empresa = " + DB.SQLString( lcEmpresa ) +
             " AND m.modelo = '340' AND m.tipo = 'DOI' " + Environment.NewLine +
             " AND m.tipo_iva = " + DB.SQLString( tcTipoIva ) + " "
             , ref ldt );

         if( ldt != null && ldt.Rows.Count > 0 )
         {
            llResult = false;
         }
         FUNCTIONS._DisposeDatatable( ref ldt );
         return llResult;
      }

      //************************************************
      // Funciones Auxiliares
      //************************************************
      #region Funciones Auxiliares

      public static HuellaDetalle _HuellaDeserializar( string tcHuella )
      {
         // Pre-filling with an empty instance means the result is never null. Invalid JSON, a null
         // input or a literal null all end up as an empty HuellaDetalle instead of an exception.
         HuellaDetalle loDetail = new HuellaDetalle();

         try
         {
            // The exception is caught and its message kept only in a local. Callers cannot tell a
            // parse failure from an empty fingerprint.
            loDetail = new JavaScriptSerializer().Deserialize<HuellaDetalle>( tcHuella );
         }
         catch( Exception ex )
         {
            String cMsg = ex.Message;
         }
         finally
         {
            loDetail = ( loDetail == null ) ? new HuellaDetalle() : loDetail;
         }
         return loDetail;
      }

      /// <summary>
      /// True when the add-on's ESTVERICER table has at least one row for the Requerido system and
      /// the current company GUID. The GUID is right-trimmed to match the stored value.
      /// </summary>
      public static Boolean _ExistenRegistrosFacturacionRequerido()
      {
         DataTable tdt = new DataTable();
         DB.SQLExec( " SELECT id_fc, codigo_cli AS cliente, terminal  " + Environment.NewLine +
            " FROM " + DB.SQLDatabase( _NombreAddOn, "ESTVERICER" ) + " " + Environment.NewLine +
            " WHERE sistema = " + DB.SQLString( ( (Int32)SistemasFacturacionCertificada.Requerido ) ) +
            " AND guid_emp = " + DB.SQLString( EW_GLOBAL._Empresa._Guid_Id.TrimEnd() ) , ref tdt );

         return ( tdt != null && tdt.Rows.Count > 0 );
      }

      /// <summary>
      /// True when the add-on's EVENTOS table holds any row for the current company GUID, whatever
      /// the terminal.
      /// </summary>
      public static Boolean _ExistenRegistrosEventos()
      {
         DataTable tdt = new DataTable();
         DB.SQLExec( " SELECT terminal  " + Environment.NewLine +
            " FROM " + DB.SQLDatabase( _NombreAddOn, "EVENTOS" ) + " " + Environment.NewLine +
            " WHERE guid_emp = " + DB.SQLString( EW_GLOBAL._Empresa._Guid_Id.TrimEnd() ) , ref tdt );

         return ( tdt != null && tdt.Rows.Count > 0 );
      }

      /// <summary>
      /// Passing a table switches the form to automatic mode and shows exactly those rows. Passing
      /// null queries the current company's pending documents for the configured environment. The
      /// table is disposed after the dialog closes, including one supplied by the caller, so
      /// callers must not reuse it afterwards.
      /// </summary>
      public static void _MostrarDocumentosCertificadosPendientesEnvio( DataTable tdtDocscert = null , Boolean cancelable = true )
      {
         //Preparar datos
         DataTable docscert = null;
         Boolean llAutomatico = false;
         if( tdtDocscert != null )
         {
            docscert = tdtDocscert;
            llAutomatico = true;
         }
         else
         {
            string lcEntorno = _GetEntorno();
            // The environment string "PRE" selects TipoEnvio.PRE and anything else selects PRO.
            // Rows without a file are included only under VeriFactu.
            docscert = _DocumentosCertificadosPendientesEnvio( "" , "" , ( lcEntorno == "PRE" ? (Int32)TipoEnvio.PRE : (Int32)TipoEnvio.PRO ) , inlcluirSinFichero: _FactuCertConfig._SistemaCertificacionVeriFactu );
            llAutomatico = false;
         }

         //Mostrar ventana de gestión
         if( docscert != null )
         {
            // Captions are applied only to columns that exist, because the VeriFactu source and
            // the SQL union can return different column sets.
            void SetColumnCaption( String fieldname , String caption )
            {
               if( docscert.Columns.Contains( fieldname ) )
               {
                  docscert.Columns[fieldname].Caption = caption;
               }
            }
            SetColumnCaption( "TIPOREG" , "Tipo registro" );
            SetColumnCaption( "DOCUMENTO" , "Documento" );
            SetColumnCaption( "FECHA_FAC" , "Fecha" );
            SetColumnCaption( "FECHA_OPER" , "Fecha operación" );
            SetColumnCaption( "FAC_EXP" , "Nº fra. expedición" );
            SetColumnCaption( "CLIENTE" , "Cliente" );
            SetColumnCaption( "NOMBRE" , "Nombre cliente / Contado" );
            SetColumnCaption( "TOTALDOC" , "Total documento" );
            SetColumnCaption( "IMPORTE" , "Base" );
            SetColumnCaption( "IMPDIVISA" , "Base divisa" );
            SetColumnCaption( "DIVISA" , "Divisa" );
            using( frmDocumentosCertificadosPendientes loForm = new frmDocumentosCertificadosPendientes() )
            {
               loForm._Titulo = "Documentos certificados pendientes de envío";
               loForm._FullDataTable = docscert;
               loForm._Aceptar.Text = "&Enviar";
               loForm._Automatico = llAutomatico;
               loForm._Solo_lectura = true;
               loForm._Cancelable = cancelable;
               loForm._ShowDialog();
            }
            FUNCTIONS._DisposeDatatable( ref docscert );
         }
      }

      /// <summary>
      /// Returns null for Requerido and for TicketBai outside territories 1 and 2. Under VeriFactu
      /// it delegates entirely to CertificationDA, so usuario, tnEntornoEnvio and tl_En_Disp are
      /// ignored there. Otherwise it unions pending invoices and tickets of the current fiscal
      /// year. Empty usuario and a tnEntornoEnvio of zero mean no filter on those columns.
      /// </summary>
      public static DataTable _DocumentosCertificadosPendientesEnvio( String empresa = "" , String usuario = "" , Int32 tnEntornoEnvio = 0 , Int32 tnTerritorio = 0 , Boolean? tl_En_Disp = null , Boolean inlcluirSinFichero = false )
      {
         String lcEmpresa = "";
         String lcUsuario = "";
         String lcEntornoEnvio = "";
         DataTable tdt = new DataTable();
         String sqlSelectFacturas = "";
         String sqlSelectTickets = "";
         //Territorio do Envío
         Int32 lnTerritorio = ( tnTerritorio == 0 ? _FactuCertConfig._Territorio : tnTerritorio );

         if( _FactuCertConfig._Sistema == Convert.ToInt32( SistemasFacturacionCertificada.TicketBai ) && lnTerritorio != 2 && lnTerritorio != 1 ) //Araba o Gipuzhoa
         {
            return null;
         }
         if( _FactuCertConfig._Sistema == Convert.ToInt32( SistemasFacturacionCertificada.Requerido ) ) //Requerido
         {
            return null;
         }
         //Filtros en función de la configuración actual del add-on
         String lcSerieTerminal = String.Empty;
         if( _FactuCertConfig._SistemaCertificacionVeriFactu )
         {
            String lcEmpresa0 = empresa;
            if( String.IsNullOrWhiteSpace( lcEmpresa0 ) )
            {
               // An empty company falls back to the current company code, right-trimmed.
               lcEmpresa0 = EW_GLOBAL._Empresa._Codigo.TrimEnd();
            }
            CertificationDA CMD = new CertificationDA();
            return CMD.FacturasCertificadasPendientesPorTeminal( lcEmpresa0 , inlcluirSinFichero );
         }
         else
         {
            //Si es empresa, debe tener sólo en cuenta las series del terminal
            Boolean llEnc_disp = ( tl_En_Disp == null ? _FactuCertConfig._Enc_Disp : Convert.ToBoolean( tl_En_Disp ) );
            llEnc_disp = llEnc_disp && _FactuCertConfig._Sistema == Convert.ToInt32( SistemasFacturacionCertificada.TicketBai );
            if( String.IsNullOrWhiteSpace( empresa ) & llEnc_disp )
            {
               lcSerieTerminal = " AND fc.n_serie = " + DB.SQLString( _SerieTerminal( false ) );
            }
            if( _FactuCertConfig._SistemaCertificacionVeriFactu )
            {
               lcSerieTerminal = " AND fc.terminal = " + DB.SQLString( Convert.ToString( EW_GLOBAL._GetVariable( "wc_terminal" ) ) );
            }
         }

         if( String.IsNullOrWhiteSpace( empresa ) )
         {
            // An empty company parameter means the company from the wc_empresa global variable.
            lcEmpresa = " and fc.empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ).ToString() );
         }
         else
         {
            lcEmpresa = " and fc.empresa = " + DB.SQLString( empresa );
         }
         if( !String.IsNullOrWhiteSpace( usuario ) )
         {
            lcUsuario = "and fc.usuario = " + DB.SQLString( usuario );
         }
         if( tnEntornoEnvio != 0 )
         {
            lcEntornoEnvio = " and fc.tipoenvio = " + Convert.ToString( tnEntornoEnvio ) + " ";
         }

         // With sale currency enabled, both SQL parts get a DIVISA column built as name plus
         // symbol in brackets, or abbreviation in brackets when the symbol is empty.
         Boolean llDivisaVenta = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_divisaventa" ) );
         String lcCampsDivisa = "";
         if( llDivisaVenta )
         {
            lcCampsDivisa = "RTRIM(LTRIM(Max(m.nombre))) + (case when Max(m.SIMBOLO) <> '' then ' (' + RTRIM(LTRIM(Max(m.SIMBOLO))) + ')' else (case when Max(m.ABREV) <> '' then ' (' + RTRIM(LTRIM(Max(m.ABREV))) + ')' else '' end) end) as DIVISA";
         }
         sqlSelectFacturas = _SqlFacturasCertificadasPendientesEnvio( lcEmpresa , lcUsuario , lcCampsDivisa , lcSerieTerminal , lcEntornoEnvio );
         sqlSelectTickets = _SqlTicketsCertificadosPendientesEnvio( lcEmpresa , lcUsuario , lcCampsDivisa , lcSerieTerminal , lcEntornoEnvio );

         // Both selects list the same columns in the same order so UNION ALL can combine them.
         // "Order by 2" sorts by FECHA_FAC, oldest first.
         DB.SQLExec( @"
                    " + sqlSelectFacturas + @" 
                    Union All 
                    " + sqlSelectTickets + @"
                    Order by 2 Asc" , ref tdt );

         return tdt;
      }

      /// <summary>
      /// Builds one row per pending certified invoice, grouped by invoice number. An invoice can
      /// join several delivery notes, so values are taken with MAX/MIN. COALESCE falls back to the
      /// certification record's own date, customer, total and base when no delivery note matches.
      /// Only rows with tipo_cert '2', the current wc_any year, estado 1 or anulado 1, and an
      /// invoice date that is null or not after today are returned.
      /// </summary>
      public static String _SqlFacturasCertificadasPendientesEnvio( string whereempresa , string whereusuario , string campsdivisa , string serieTerminal , string whereentorno )
      {
         return @"Select
                fc.NUMERO as DOCUMENTO, 
                COALESCE(CAST(Max(a.FECHA_FAC) AS date), MAX(FC.FECHA_FAC)) as FECHA_FAC, 
                CAST(Max(a.FECHA) AS date) as FECHA_OPER, 
                Max(a1.SIIFRAMOD) as FAC_EXP, 
                COALESCE(case when MAX(a.CLIFINAL) <> '' then MAX(a.CLIFINAL) else MAX(a.CLIENTE) END, MAX(FC.CLIENTE)) as CLIENTE, 
                COALESCE(case when max(a.CLIFINAL) <> '' then(case WHEN min(c.nombre) IS null then min(b1.NOMBRE) else RTRIM(LTRIM(min(b1.NOMBRE))) + ' / ' + min(c.NOMBRE) END) else (case WHEN min(c.nombre) IS null then min(b.NOMBRE) else RTRIM(LTRIM(min(b.NOMBRE))) + ' / ' + min(c.NOMBRE) END) END,'') AS NOMBRE,
                COALESCE(case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.totaldoc) else Max(i.BIMPO) + Max(i.IVA) + Max(i.RECARGO) + case when max(ie.factura_exen) is null then 0 else max(ie.IMPORTE) end end, MAX(FC.TOTALDOC)) As TOTALDOC,
                COALESCE(case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.importe) else Max(i.BIMPO) end, MAX(FC.BASE)) as IMPORTE, 
                case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.impdivisa) else Max(i.bimpodiv) end as IMPDIVISA, 
                " + campsdivisa + @"
                From " + brinoria.db.DB.SQLDatabase( _NombreAddOn , "fcfactuven" ) + @" fc
                    LEFT Join " + brinoria.db.DB.SQLDatabase( "c_albven" ) + @" as a On a.EMPRESA = fc.EMPRESA and a.FACTURA = fc.NUMERO
                    INNER JOIN " + brinoria.db.DB.SQLDatabase( "clientes" ) + @" as b ON fc.CLIENTE = b.CODIGO
                    left join " + brinoria.db.DB.SQLDatabase( "clientes" ) + @" as b1 ON a.CLIFINAL = b1.CODIGO
                    left join " + brinoria.db.DB.SQLDatabase( "contado" ) + @" as c ON a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo = 1
                    left join " + brinoria.db.DB.SQLDatabase( "c_factuven" ) + @" as a1 ON a.empresa = a1.empresa and a.factura = a1.numero
                    left join (select empresa, numfra, sum(BIMPO) as BIMPO, sum(IVA) As IVA, sum(RECARGO) As RECARGO, sum(BIMPODIV) AS BIMPODIV
                               from " + brinoria.db.DB.SQLDatabase( "ivareper" ) + @"
                               Group by empresa, numfra) as i ON a.empresa = i.empresa and a.factura = i.numfra
                    Left Join (select empresa, cuenta, FACTURA, FACTURA as factura_exen, sum(IMPORTE) as IMPORTE
                               from " + brinoria.db.DB.SQLDatabase( "iva_exen" ) + @"
                               Where tipo = 2
                               Group by empresa, cuenta, FACTURA) as ie ON a.empresa = ie.empresa and a.cliente = ie.cuenta and a.factura = ie.factura                        
                    LEFT JOIN " + brinoria.db.DB.SQLDatabase( "moneda" ) + @" as m ON a.divisa = m.codigo
                Where fc.tipo_cert = " + DB.SQLString( 2 ) + @"
                    and fc.EJERCICIO = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_any" ) ) + @"
                    and (fc.estado = 1 or fc.anulado = 1)
                    " + whereempresa + @"
                    " + whereusuario + @"
                    " + whereentorno + @"
                    " + serieTerminal + @"
                    and (fc.FECHA_FAC is null or fc.FECHA_FAC <= " + DB.SQLString( DateTime.Today ) + @") 
                Group By fc.NUMERO";
      }

      /// <summary>
      /// Same columns as the invoice query, keyed by letter plus number, e.g. letter "A" and number
      /// "12" give "A12". The sale date serves as both invoice and operation date, and FAC_EXP is
      /// 60 blanks so both halves of the union have matching columns. The same status, year, filter
      /// and date conditions apply.
      /// </summary>
      public static String _SqlTicketsCertificadosPendientesEnvio( string whereempresa , string whereusuario , string campsdivisa , string serieTerminal , string whereentorno )
      {
         return @"Select 
                    a.LETRA + a.NUMERO as DOCUMENTO, 
                    CAST(Max(a.FECHA) AS date) as FECHA_FAC, 
                    CAST(Max(a.FECHA) AS date) as FECHA_OPER, 
                    Space(60) as FAC_EXP, 
                    Max(a.CLIENTE) As CLIENTE, 
                    case WHEN Max(c.nombre) IS null then Max(b.NOMBRE) else RTRIM(LTRIM(Max(b.NOMBRE))) + ' / ' + Max(c.NOMBRE) END AS NOMBRE, 
                    Max(a.TOTALDOC) As TOTALDOC, 
                    Max(a.IMPORTE) As IMPORTE , 
                    Max(a.IMPDIVISA) As IMPDIVISA, 
                    " + campsdivisa + @"
                    From " + brinoria.db.DB.SQLDatabase( _NombreAddOn , "fctickets" ) + @" fc
                        Inner Join " + brinoria.db.DB.SQLDatabase( "c_albven" ) + @" as a On a.empresa = fc.empresa and a.numero = fc.numero and a.letra = fc.letra
                        Inner Join " + brinoria.db.DB.SQLDatabase( "clientes" ) + @" as b On a.cliente = b.codigo  
                        left join " + brinoria.db.DB.SQLDatabase( "contado" ) + @" as c On a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo=1 
                        Left Join " + brinoria.db.DB.SQLDatabase( "moneda" ) + @" as m On a.divisa = m.codigo 
                    Where fc.tipo_cert = " + DB.SQLString( 2 ) + @"
                        and fc.EJERCICIO = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_any" ) ) + @"
                        and (fc.estado = 1 or fc.anulado = 1)
                        " + whereempresa + @"
                        " + whereusuario + @"
                        " + whereentorno + @"
                        " + serieTerminal + @"
                        and (fc.FECHA_FAC is null or fc.FECHA_FAC <= " + DB.SQLString( DateTime.Today ) + @") 
                    Group By a.letra, a.numero";
      }

      /// <summary>
      /// Loads the registered modules, checks the invoice document object's add-ons first, and
      /// checks the TPV object's add-ons only when the first check found no conflicts. True means
      /// at least one loaded add-on belongs to a module with tipo 3.
      /// </summary>
      public static Boolean _ExistenAddonsPersonalizadosEnConflicto()
      {
         Int32 conflictos = 0;
         DataTable dtModulos = new DataTable();
         DB.SQLExec( "SELECT nombre,libreria,tipo FROM " + DB.SQLDatabase( "COMUNES" , "MODULOS" ) , ref dtModulos );
         if( dtModulos != null && dtModulos.Rows.Count > 0 )
         {
            using( obveVanFRA loDocVentaFRA = new obveVanFRA() )
            {
               conflictos = ExistenAddonsPersonalizadosEnConflicto( dtModulos , loDocVentaFRA._Addons );
            }
            if( conflictos < 1 )
            {
               using( obveVanTPV loDocVentaTPV = new obveVanTPV() )
               {
                  conflictos = ExistenAddonsPersonalizadosEnConflicto( dtModulos , loDocVentaTPV._Addons );
               }
            }
         }
         FUNCTIONS._DisposeDatatable( dtModulos );
         return conflictos > 0;
      }

      /// <summary>
      /// Counts the add-ons whose assembly name, trimmed and lower-cased, equals a module's
      /// libreria value compared the same way, where that module's tipo is 3. Add-ons with no
      /// matching module are not counted.
      /// </summary>
      private static Int32 ExistenAddonsPersonalizadosEnConflicto( DataTable tdtModulos , Dictionary<string , dynamic> toAddons )
      {
         Int32 liResult = 0;
         foreach( KeyValuePair<string , Object> item in toAddons )
         {
            dynamic loValue = item.Value;
            String lcLibreria = loValue.GetType().Assembly.GetName().Name.Trim().ToLower();
            DataRow drAddonSM = tdtModulos.AsEnumerable().Where( a => Convert.ToString( a.Field< String >( "libreria" ) ).Trim().ToLower() == lcLibreria ).FirstOrDefault();
            if( drAddonSM != null && Convert.ToInt16( drAddonSM[ "tipo" ] ) == 3 )
            {
               liResult++;
            }
         }
         return liResult;
      }

      /// <summary>
      /// Returns a consultation web address for territory 1 with send type 2 or 1, and for
      /// territory 2 with send type 2. Every other combination returns an empty string.
      /// </summary>
      public static string _GetLinkPlatform( int tnTipoEnvio )
      {
         string lcLinkPlatform = string.Empty;

         switch( _FactuCertConfig._Territorio )
         {
            case 1:
               lcLinkPlatform = tnTipoEnvio == 2 ? "https://web.araba.eus/es/hacienda/ticketbai/consulta-facturas-enviadas" : ( tnTipoEnvio == 1 ? "https://pruebas-ticketbai.araba.eus/tbai/consultafacturas/?idioma=es" : "" );
               break;
            case 2:
               lcLinkPlatform = tnTipoEnvio == 2 ? "https://www.gipuzkoa.eus/es/web/ogasuna/ticketbai/ticketbaiataria" : "";
               break;
         }

         return lcLinkPlatform;
      }

      /// <summary>
      /// A serial that reads "SYSTEM SERIAL NUMBER" in any case or padding is logged as an error
      /// and cleared. Callers then see an empty serial rather than that text.
      /// </summary>
      private static void SerieTerminalCheck( ref String tcSerie )
      {
         if( !String.IsNullOrWhiteSpace( tcSerie ) && tcSerie.ToUpper().Trim() == "SYSTEM SERIAL NUMBER" )
         {
            DB.Registrar_Error( new Exception( "Serie del terminal: " + tcSerie ) );
            tcSerie = "";
         }
      }

      /// <summary>
      /// Rejects an account whose first three characters match a blocked prefix. For example,
      /// "4300012" is rejected if some configured standard account starts with "430". On rejection
      /// the message is set and, when a field is given, its new value is reset to the old one.
      /// Accounts shorter than three characters are always accepted.
      /// </summary>
      public static Boolean _CheckCuentaPermitida( string lcCuenta , ewCampo toewCampo , out String tcErrorMessage )
      {
         tcErrorMessage = String.Empty;
         if( !String.IsNullOrWhiteSpace( lcCuenta ) &&
            lcCuenta.Length >= 3 &&
            _lstCuentasNoPermitidas.Contains( lcCuenta.Substring( 0 , 3 ) ) )
         {
            tcErrorMessage = _ErrorMessageCuentaNoPermitida;
            if( toewCampo != null )
            {
               toewCampo._NewVal = toewCampo._OldVal;
            }
            return false;
         }
         return true;
      }

      /// <summary>
      /// For each eCuentasEstandar value, its description names a global variable holding an
      /// account code. The first three characters of each code of at least three characters are
      /// collected without duplicates. Enum values with no description, and variables that are
      /// blank or shorter than three characters, add nothing.
      /// </summary>
      private static void GetCuentasNoPermitidas()
      {
         lstCuentasNoPermitidas = new List<string>();

         foreach( eCuentasEstandar item in Enum.GetValues( typeof( eCuentasEstandar ) ) )
         {
            String lcCuenta = item.__GetDescription();
            if( !String.IsNullOrWhiteSpace( lcCuenta ) )
            {
               String lcValue = Convert.ToString( EW_GLOBAL._GetVariable( lcCuenta ) );
               if( !String.IsNullOrWhiteSpace( lcValue ) && 
                  lcValue.Length >= 3 &&
                  !lstCuentasNoPermitidas.Contains( lcValue.Substring( 0 , 3 ) ) )
               {
                  lstCuentasNoPermitidas.Add( lcValue.Substring( 0 , 3 ) );
               }
            }
         }
      }

      #endregion Funciones Auxiliares
   }
}
