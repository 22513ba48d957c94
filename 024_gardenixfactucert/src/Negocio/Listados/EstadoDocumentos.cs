/*
 * Builds the document-status listing for certified sales invoices, cancelled invoices and tickets,
 * and opens the document behind a chosen row. _DataTable joins up to three SELECT builders with
 * UNION ALL, runs the result and returns it. _SetDefaultValues has to run first. It fills the
 * record-type checklist and the parallel registros list, and it computes the sistema 2 and sistema
 * 3 row counts that each builder uses to pick its estado expression and to decide whether a state
 * filter applies. _Valid or the ItemCheck handler turns the checklist into registrosSeleccionados,
 * which GetFiltroTipoCert and GetFiltroEstadoDocumentos read while the SQL is assembled. The
 * report file, columns, captions and navigation buttons change with the FactuCert system
 * configured.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using brinoria.interficies;
using System.Data;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.listados.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;

namespace gardenix.factucert.Negocio.Listados
{
   /// <summary>
   /// Listing whose query and options depend on the certification system configured. The fields
   /// below are shared state between the option setup, the checklist validation and the SQL
   /// builders.
   /// </summary>
   public class EstadoDocumentos : brinoria.listados.Clases.Listados
   {
      /// <summary>
      /// Read once, when the object is created. When true, document numbers are handled as a
      /// two-character series followed by the number: _Navigate splits them that way, and
      /// _getFiltroDocumentos applies the series filters to those first two characters.
      /// </summary>
      bool _lSerFact = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_serfact" ) );
      /// <summary>
      /// Year value compared with fac.ejercicio and tic.ejercicio in the join conditions of every
      /// query.
      /// </summary>
      string _lcAny = Convert.ToString( EW_GLOBAL._GetVariable( "wc_any" ) );
      /// <summary>
      /// Cleared while TipoRegistroCheckedChanged runs and set again when it finishes. While it is
      /// false, _Valid skips its checklist test and returns true.
      /// </summary>
      bool _Validar = true;
      bool _Imexasi;
      /// <summary>
      /// Record types in the same order as the checklist items added in _SetDefaultValues, so a
      /// checked index is resolved as registros[index]. Both lists are built under identical
      /// conditions. Changing one without the other makes indexes resolve to the wrong type.
      /// </summary>
      private readonly List<TipoRegistro> registros = new List<TipoRegistro>();
      /// <summary>
      /// Checked item indexes last read from the ewchklistListaselecc_list option.
      /// </summary>
      private List<int> listaRegistros = new List<int>();
      /// <summary>
      /// Whether the TPV module is active. Without it, the invoice/ticket combo is locked on
      /// invoices.
      /// </summary>
      bool _lTPV;
      /// <summary>
      /// Record types currently chosen. GetFiltroTipoCert and GetFiltroEstadoDocumentos read it.
      /// The selection methods clear and refill this same list rather than replacing it.
      /// </summary>
      private readonly List<TipoRegistro> registrosSeleccionados = new List<TipoRegistro>();
      /// <summary>
      /// Row counts with sistema 2 and sistema 3 across FCFACTUVEN, FCTICKETS and ANFACTUVEN for
      /// the current company. _SetDefaultValues fills them only when the system is not TicketBai,
      /// so under TicketBai both stay 0. The builders compare them to choose the estado expression
      /// and whether the state filter applies.
      /// </summary>
      int numeroFacturasVerifactu;
      int numeroFacturasNoVerifactu;

      public EstadoDocumentos()
      {
         // Module flags are read once here. _Imexasi also decides whether filters get the
         // TER_NO_ENV = 1 alternative and whether the imported-certificates type is offered.
         this._lTPV = EW_GLOBAL._ModuloActivo( "TPV" );
         this._Imexasi = EW_GLOBAL._ModuloActivo( "IMEXASI" );
      }

      public override string _ReportFile
      {
         get
         {
            // The report layout follows the same VeriFactu test that chooses between the n_serie
            // and terminal columns in _ReportColumns.
            if( FunctionsFactuCert._SistemaVeriFactu() )
            {
               return "estadodocumentosverifactu.report";
            }
            else
            {
               return "estadodocumentostbai.report";
            }
         }
      }
      public override List<string> _ReportColumns
      {
         get
         {
            List<string> lista = new List<string>();

            // Set as a side effect of reading the column list: it ties the cliente column to the
            // CODIGO field of the CLIENTES table in the GESTION database.
            this._dicDefEntidades = new Dictionary<string, IDefEntidad>
            {
                {"cliente", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
            };


            // These names must match the aliases produced by the three SELECT builders. Every
            // query returns both n_serie and terminal, but only one is listed: n_serie when the
            // system is not VeriFactu, terminal otherwise.
            List<string> columns = new List<string> {
                                                         "estado",
                                                         "serie",
                                                         "numero",
                                                         "borrador",
                                                         "numfraexp",
                                                         "tipo",
                                                         "fechaexp",
                                                         "horaexp",
                                                         !FunctionsFactuCert._SistemaVeriFactu() ? "n_serie" : "terminal",
                                                         "cliente",
                                                         "nombre",
                                                         "importe",
                                                         "divisa",
                                                         "divisa_importe"
                                                     };

            // The queries always return fechahoramodificacion. It is added to the report only for
            // the VeriFactu or Requerido systems.
            if( FunctionsFactuCert._SistemaFactCert( Enums.SistemasFacturacionCertificada.VeriFactu ) ||
                FunctionsFactuCert._SistemaFactCert( Enums.SistemasFacturacionCertificada.Requerido ) )
            {
               columns.Add( "fechahoramodificacion" );
            }

            lista.AddRange( columns );

            return lista;
         }
      }
      public override Dictionary<string, string> _NavigateButtons
      {
         get
         {
            // The nFacturasTicketsAm option uses the same codes as _DataTable: 0 for invoices, 1
            // for tickets and 2 for both. Any other value also gets both buttons here.
            int nOpcion = base._Opcion_Entero( "nFacturasTicketsAm", 0 );

            Dictionary<string, string> diccionario = new Dictionary<string, string>();


            if( nOpcion == 0 )
            {
               diccionario.Add( "VerFactura", "Ver factura" );

            }
            else if( nOpcion == 1 )
            {
               diccionario.Add( "VerTicket", "Ver ticket" );
            }
            else
            {
               diccionario.Add( "VerTicket", "Ver ticket" );
               diccionario.Add( "VerFactura", "Ver factura" );
            }

            // The TicketBAI platform button appears only when _GetEntorno returns PRO and the
            // configured territory is 1 or 2. _NavigateButtonsFreeRows lists the same key under
            // the same test, and _Navigate accepts that key without a row.
            if( FunctionsFactuCert._GetEntorno() == "PRO" )
            {
               if( FACTUCERT._FactuCertConfig._Territorio == 2 || FACTUCERT._FactuCertConfig._Territorio == 1 )
               {
                  diccionario.Add( "NavegarURLTBai", "Acceso a la plataforma TicketBAI" );
               }
            }
            return diccionario;
         }
         set
         {
            base._NavigateButtons = value;
         }
      }
      /// <summary>
      /// Buttons listed here are the ones _Navigate can run with no row selected. Only the platform
      /// link qualifies, under the same environment and territory test as above.
      /// </summary>
      public override List<string> _NavigateButtonsFreeRows
      {
         get
         {
            List<string> lista = new List<string>();

            if( FunctionsFactuCert._GetEntorno() == "PRO" )
            {
               if( FACTUCERT._FactuCertConfig._Territorio == 2 || FACTUCERT._FactuCertConfig._Territorio == 1 )
               {
                  lista.Add( "NavegarURLTBai" );
               }
            }

            return lista;
         }
         set
         {
            base._NavigateButtonsFreeRows = value;
         }
      }
      /// <summary>
      /// Opens the document behind a row for the key of the button pressed. The keys match those
      /// built in _NavigateButtons, and an unknown key does nothing.
      /// </summary>
      public override void _Navigate( string tcKeyNavigate, DataRow trRow )
      {
         // Every key except NavegarURLTBai reads columns of the row, so a null row ends the call.
         // The platform link needs no row.
         if( trRow == null && tcKeyNavigate != "NavegarURLTBai" )
         {
            return;
         }

         // The company code is passed as the first navigation argument. If it is blank, neither
         // invoices nor tickets are opened.
         string lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_empresa" ) );
         if( tcKeyNavigate == "VerFactura" )
         {
            string lcSerie = "";
            string lcNumero = Convert.ToString( trRow[ "numero" ] );
            string lcBorrador = Convert.ToString( trRow[ "borrador" ] );

            string lcNumFactura = "";

            // The queries produce tipo texts that begin with Factura for invoices and Ticket for
            // tickets, so the first seven characters tell them apart. A ticket row gets a warning
            // message and nothing opens.
            if( Convert.ToString( trRow[ "tipo" ] ).Trim().Substring( 0, 7 ) != "Factura" )
            {
               //este registro no pertenece a una factura
               FUNCTIONS._MessageBox( "Este registro no pertenece a una factura.", "Ver factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null );
               return;
            }

            // The queries fill numero only for tipo_cert 0 or 2 and borrador only for tipo_cert 1,
            // so at most one of them has text. numero is tried first.
            if( !String.IsNullOrWhiteSpace( lcEmpresa ) && ( !String.IsNullOrWhiteSpace( lcNumero ) || !String.IsNullOrWhiteSpace( lcBorrador ) ) )
            {
               string lcNumeroFactura = "";
               if( !String.IsNullOrWhiteSpace( lcNumero ) )
               {
                  lcNumeroFactura = lcNumero;
               }
               else if( !String.IsNullOrWhiteSpace( lcBorrador ) )
               {
                  lcNumeroFactura = lcBorrador;
               }

               if( !String.IsNullOrWhiteSpace( lcNumeroFactura ) )
               {
                  // With series on, the first two characters are the series and the rest is
                  // trimmed and right-aligned in 8 characters: "A 123" gives series "A " and
                  // number "     123". Without series the whole value is right-aligned in 10
                  // characters, so "123" becomes seven spaces followed by 123.
                  if( _lSerFact )
                  {
                     lcSerie = lcNumeroFactura.Substring( 0, 2 );
                     lcNumFactura = lcNumeroFactura.Substring( 2 ).Trim().PadLeft( 8 );
                  }
                  else
                  {
                     lcNumFactura = lcNumeroFactura.Trim().PadLeft( 10 );
                  }
               }

               if( String.IsNullOrWhiteSpace( lcNumFactura ) )
               {
                  return;
               }

               // Rows whose tipo is exactly Factura anulada open frmDocVentaFraAnulada by
               // guid_anulada, and only ConsultaSqlFacturasAnuladas fills that column. Other
               // invoice rows open the Factuven screen with company, number and series.
               if( Convert.ToString( trRow[ "tipo" ] ) != "Factura anulada" )
               {
                  this._Navegar( Pantalla.Factuven, new List<string> {
                                                                               lcEmpresa,
                                                                               lcNumFactura,
                                                                               lcSerie }, null );
               }
               else
               {
                  string lcGuidAnulada = Convert.ToString( trRow[ "guid_anulada" ] );

                  frmDocVentaFraAnulada form = new frmDocVentaFraAnulada( lcGuidAnulada );

                  form._Show();
               }
            }
         }
         else if( tcKeyNavigate == "VerTicket" )
         {
            string lcNumero = Convert.ToString( trRow[ "numero" ] );
            string lcBorrador = Convert.ToString( trRow[ "borrador" ] );

            // Six characters are compared because that is the length of Ticket. Invoice rows fail
            // this test and show the warning.
            if( Convert.ToString( trRow[ "tipo" ] ).Trim().Substring( 0, 6 ) != "Ticket" )
            {
               //este registro no pertenece a un ticket
               FUNCTIONS._MessageBox( "Este registro no pertenece a un ticket.", "Ver ticket", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null );
               return;
            }

            if( !String.IsNullOrWhiteSpace( lcEmpresa ) && ( !String.IsNullOrWhiteSpace( lcNumero ) || !String.IsNullOrWhiteSpace( lcBorrador ) ) )
            {
               string lcNumeroTicket = "";

               if( !String.IsNullOrWhiteSpace( lcNumero ) )
               {
                  lcNumeroTicket = lcNumero;
               }
               else if( !String.IsNullOrWhiteSpace( lcBorrador ) )
               {
                  lcNumeroTicket = lcBorrador;
               }

               if( String.IsNullOrWhiteSpace( lcNumeroTicket ) )
               {
                  return;
               }

               // Ticket rows carry their series in the serie column, filled from tic.letra.
               // Invoice rows have an empty serie, and their series is cut from the number
               // instead.
               string lcNumTicket = lcNumeroTicket;
               string lcSerie = Convert.ToString( trRow[ "serie" ] );

               if( String.IsNullOrWhiteSpace( lcNumTicket ) )
               {
                  return;
               }

               this._Navegar( Pantalla.Ticket, new List<string> {
                                                                     lcEmpresa,
                                                                     lcNumTicket,
                                                                     lcSerie }, null );
            }
         }
         else if( tcKeyNavigate == "NavegarURLTBai" )
         {
            // The address comes from _GetLinkPlatform(2), and Process.Start opens it with the
            // system's default handler.
            System.Diagnostics.Process.Start( FunctionsFactuCert._GetLinkPlatform( 2 ) );
         }
      }
      /// <summary>
      /// The tldTranslate argument is not used; this fixed dictionary is passed to the base
      /// instead. It names both n_serie and terminal because only one of them is in the column
      /// list.
      /// </summary>
      public override void _SetColumnCaptions( Dictionary<string, string> tldTranslate = null )
      {
         Dictionary<string, string> dicColumnTranslate = new Dictionary<string, string> {
                                                                                            {"numfraexp", "Nº factura expedición"},
                                                                                            {"tipo","Tipo doc." },
                                                                                            {"fechaexp","Fecha exp." },
                                                                                            {"horaexp","Hora exp." },
                                                                                            {"n_serie","Núm. serie disp."},
                                                                                            {"terminal","Terminal" },
                                                                                            { "fechahoramodificacion","Fecha_Hora modificación" }
                                                                                        };

         base._SetColumnCaptions( dicColumnTranslate );
      }
      /// <summary>
      /// Only one of n_serie and terminal is in _ReportColumns, so giving both the same width
      /// covers either system.
      /// </summary>
      public override void _SetColumnWidth( Dictionary<string, int> tldTranslate = null )
      {
         Dictionary<string, int> dicColumnTranslate = new Dictionary<string, int>();
         dicColumnTranslate.Add( "n_serie", 30 );
         dicColumnTranslate.Add( "terminal", 30 );

         base._SetColumnWidth( dicColumnTranslate );
      }
      /// <summary>
      /// Builds and runs the full listing query. The builders depend on the sistema counts and on
      /// registrosSeleccionados, so _SetDefaultValues and the selection step must have run before
      /// this.
      /// </summary>
      public override DataTable _DataTable()
      {
         string lcSentencia = String.Empty;
         string lcFacturas = String.Empty;
         string lcTickets = String.Empty;
         string lcAnuladas = String.Empty;

         DataTable ltdResultado = new DataTable();

         // Codes 0 and 2 fetch invoices together with their cancelled counterparts. Codes 1 and 2
         // fetch tickets.
         int cod = base._Opcion_Entero( "nFacturasTicketsAm", 0 );
         if( cod == 0 || cod == 2 )
         {
            lcFacturas = this.ConsultaSqlFacturas();
            lcAnuladas = this.ConsultaSqlFacturasAnuladas();
         }
         if( cod == 1 || cod == 2 )
         {
            lcTickets = this.ConsultaSqlTickets();
         }

         // UNION ALL pairs columns by position, so the three builders must emit the same columns
         // in the same order: estado, when one of its branches applies, then serie through
         // fechahoramodificacion. Each builder picks its estado branch with the same conditions,
         // which keeps the column counts equal. Example: code 2 produces invoices UNION ALL
         // cancellations UNION ALL tickets.
         switch( cod )
         {
            case 0:
               lcSentencia = lcFacturas + Environment.NewLine + " UNION ALL " + Environment.NewLine + lcAnuladas + Environment.NewLine;
               break;

            case 1:
               lcSentencia = lcTickets + Environment.NewLine;
               break;

            case 2:
               lcSentencia = lcFacturas + Environment.NewLine + " UNION ALL " + Environment.NewLine + lcAnuladas + Environment.NewLine + " UNION ALL " + Environment.NewLine + lcTickets + Environment.NewLine;
               break;
         }
         // Appended after the last SELECT, this ORDER BY sorts the combined result, so invoices,
         // cancellations and tickets appear interleaved by fechaexp and then horaexp.
         lcSentencia += " ORDER BY fechaexp, horaexp";

         // The result table is filled through the ref argument and returned as it comes back.
         DB.SQLExec( lcSentencia, ref ltdResultado, 0, false );

         return ltdResultado;
      }
      /// <summary>
      /// When the checklist exists, at least one record type is required: with no checked index,
      /// _Error_Message is set and false is returned. Otherwise registrosSeleccionados is rebuilt
      /// from the checked indexes. While the ItemCheck handler runs, _Validar is false and this
      /// whole check is skipped.
      /// </summary>
      public override bool _Valid()
      {
         if( this._Validar && this.diccionarioControlesOpciones.ContainsKey( "ewchklistListaselecc" ) )
         {
            listaRegistros = base._Opcion_List<int>( "ewchklistListaselecc_list" );

            if( listaRegistros.Count == 0 )
            {
               base._Error_Message = "Debe seleccionar un tipo de registro.";

               return false;
            }

            RegistrosSeleccionados();
         }
         return true;
      }
      /// <summary>
      /// Maps each checked index through registros. Any exception, such as an index with no entry
      /// in registros, is logged and leaves the selection empty. With an empty selection,
      /// GetFiltroTipoCert adds no record-type condition.
      /// </summary>
      private void RegistrosSeleccionados()
      {
         if( this.diccionarioControlesOpciones.ContainsKey( "ewchklistListaselecc" ) )
         {
            try
            {
               listaRegistros = base._Opcion_List<int>( "ewchklistListaselecc_list" );

               registrosSeleccionados.Clear();

               for( int i = 0; i < listaRegistros.Count; i++ )
               {
                  var index = listaRegistros[ i ];
                  // A type is added only if it is not already present, so each type appears once
                  // in the selection.
                  if( registrosSeleccionados.Count > 0 )
                  {
                     if( !registrosSeleccionados.Contains( registros[ index ] ) )
                     {
                        registrosSeleccionados.Add( registros[ index ] );
                     }
                  }
                  else
                  {
                     registrosSeleccionados.Add( registros[ index ] );
                  }
               }
            }
            catch( Exception ex )
            {
               DB.Registrar_Error( ex );

               registrosSeleccionados.Clear();
            }
         }
      }
      /// <summary>
      /// Rebuilds registrosSeleccionados as the checklist will look after the pending change.
      /// ItemCheck fires before the item's state changes, so GetItemChecked still returns the old
      /// value for that item. For index tipoRegistro the new state comes from quitar instead, where
      /// true means it is being unchecked. Example: items Borradores, Anulados certificados and
      /// Certificados with only Certificados checked; unchecking index 2 leaves the selection
      /// empty.
      /// </summary>
      private void RegistrosSeleccionadosTipoRegistroCheckedChanged( int tipoRegistro, bool quitar )
      {
         if( !this.diccionarioControlesOpciones.ContainsKey( "ewchklistListaselecc" ) )
         {
            return;
         }

         // TipoRegistroCheckedChanged catches an InvalidCastException raised from this method.
         ewcheckedlistbox chkListaRegistros = (ewcheckedlistbox) this.diccionarioControlesOpciones[ "ewchklistListaselecc" ];

         registrosSeleccionados.Clear();

         for( int i = 0; i < chkListaRegistros.Items.Count; i++ )
         {
            // i < registros.Count skips checklist items that have no matching record type.
            if( i < this.registros.Count && ( i == tipoRegistro ? quitar == false : chkListaRegistros.GetItemChecked( i ) == true ) )
            {
               if( !registrosSeleccionados.Contains( registros[ i ] ) )
               {
                  registrosSeleccionados.Add( registros[ i ] );
               }
            }
         }
      }
      /// <summary>
      /// Gives fechahoramodificacion a day/month/year 24-hour mask with seconds in the Mascara
      /// extended property before the base sets its own masks. With no results yet, there is
      /// nothing to tag.
      /// </summary>
      public override void _SetColumnMasks()
      {
         if( base._Resultados == null )
         {
            return;
         }
         foreach( DataColumn dataColumn in base._Resultados.Columns )
         {
            if( dataColumn.ColumnName.ToString().Trim() == "fechahoramodificacion" )
            {
               dataColumn.ExtendedProperties.Add( "Mascara", "dd/MM/yyyy HH:mm:ss" );
            }
         }

         base._SetColumnMasks();
      }

      /// <summary>
      /// Prepares the option controls and the state the query builders depend on. The base defaults
      /// run first, so the settings below override them.
      /// </summary>
      public override void _SetDefaultValues( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null )
      {
         base._SetDefaultValues( toControlsFiltros, toControlsOpciones );

         // Without the TPV module, the invoice/ticket combo is set to index 0 and disabled, so
         // tickets cannot be chosen.
         if( !this._lTPV && toControlsOpciones.ContainsKey( "cmbFacturasTicketsAm" ) )
         {
            ewcombobox cmbConTickets = (ewcombobox) toControlsOpciones[ "cmbFacturasTicketsAm" ];
            cmbConTickets.SelectedIndex = 0;
            cmbConTickets.Enabled = false;
         }

         // Index 5 is selected by default. In GetFiltroEstadoDocumentos, option value 5 adds no
         // estado condition.
         if( toControlsOpciones.ContainsKey( "cmbPendienteenvioAce" ) )
         {
            ewcombobox cmbPendienteenvioAce = (ewcombobox) toControlsOpciones[ "cmbPendienteenvioAce" ];
            cmbPendienteenvioAce.SelectedIndex = 5;
         }
         
         // registros is filled here in the same order and under the same conditions as the
         // checklist items further down. Entry i of one must describe item i of the other.
         if( FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._No_cert )
         {
            this.registros.Add( TipoRegistro.No_certificables );
         }

         this.registros.Add( TipoRegistro.Borradores );
         this.registros.Add( TipoRegistro.Anulados_certificados );
         this.registros.Add( TipoRegistro.Certificados );

         // Imported certificates are offered only outside VeriFactu and only when the IMEXASI
         // module is active.
         if( !FunctionsFactuCert._SistemaVeriFactu() && this._Imexasi )
         {
            this.registros.Add( TipoRegistro.Certificados_importados );
         }

         if( toControlsOpciones.ContainsKey( "ewchklistListaselecc" ) )
         {
            ewcheckedlistbox chkListaRegistros = (ewcheckedlistbox) toControlsOpciones[ "ewchklistListaselecc" ];

            // The no-certification item is added only when _No_cert is set, mirroring the
            // registros entry above.
            if( FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._No_cert )
            {
               chkListaRegistros.Items.Add( "No certificables/cert. otro soft.", false );
            }

            chkListaRegistros.Items.Add( "Borradores", false );
            chkListaRegistros.Items.Add( "Anulados certificados", false );
            // Certificados is the only type checked by default.
            chkListaRegistros.Items.Add( "Certificados", true );

            if( !FunctionsFactuCert._SistemaVeriFactu() && this._Imexasi )
            {
               chkListaRegistros.Items.Add( "Certificados importados", false );
            }

            // Removing the handler before adding it leaves exactly one subscription if this method
            // runs again on the same control.
            chkListaRegistros.ItemCheck -= TipoRegistroCheckedChanged;
            chkListaRegistros.ItemCheck += TipoRegistroCheckedChanged;
         }

         //convertir las opciones en objetos
         if( this._Opciones.Count == 0 && this._Filtros.Count == 0 )
         {
            // Options and filters are turned into objects only while both collections are still
            // empty, so values already held are kept.
            this._ConvertVisualFiltersOptionsToObjects( toControlsFiltros, toControlsOpciones );
         }

         // The counts are queried only for systems other than TicketBai. For TicketBai both stay
         // 0, and the builders then go by the system test alone.
         if (FACTUCERT._FactuCertConfig._Sistema != Convert.ToInt32(Enums.SistemasFacturacionCertificada.TicketBai))
         {
            //Consulta para saber que tipo de factura hay en las tablas fcfactuven, fctickets y anfactuven
            this.numeroFacturasVerifactu = this.GetNumeroFacturasVerifactu();
            this.numeroFacturasNoVerifactu = this.GetNumeroFacturasNoVerifactu();
            if (toControlsOpciones.ContainsKey("ewlabelEstadodocumen"))
            {
               ewlabel ewlabelEstadodocumen = (ewlabel)toControlsOpciones["ewlabelEstadodocumen"];
               // When there are sistema 3 rows and none with sistema 2, the state label and combo
               // are hidden. In that case the builders add no estado filter unless _Sistema is 1.
               if (this.numeroFacturasVerifactu == 0 && this.numeroFacturasNoVerifactu > 0)
               {
                  if (toControlsOpciones.ContainsKey("ewlabelEstadodocumen"))
                  {
                     ewlabelEstadodocumen.Hide();
                  }
                  if (toControlsOpciones.ContainsKey("cmbPendienteenvioAce"))
                  {
                     ewcombobox cmbPendienteenvioAce = (ewcombobox)toControlsOpciones["cmbPendienteenvioAce"];
                     cmbPendienteenvioAce.Hide();
                  }
               }
               else
               {
                  // The label mentions VERI*FACTU only when rows of both sistema values exist.
                  if (numeroFacturasVerifactu > 0 && numeroFacturasNoVerifactu > 0)
                  {
                     ewlabelEstadodocumen.Text = "Estado de documentos certificados en VERI*FACTU";
                  }
                  else
                  {
                     ewlabelEstadodocumen.Text = "Estado de documentos certificados";
                  }
               }
            }
         }
      }

      /// <summary>
      /// ItemCheck handler that enables the state combo only while a certified, cancelled certified
      /// or imported certified type stays selected. _Validar is false from the start of the handler
      /// to its end, so _Valid skips its checklist test meanwhile.
      /// </summary>
      private void TipoRegistroCheckedChanged( object sender, ItemCheckEventArgs e )
      {
         this._Validar = false;
         ewcombobox cmbPendienteenvioAce = null;
         ewcheckedlistbox chkListaRegistros = (ewcheckedlistbox) sender;

         bool existeSeleccion = false;
         // The loop checks every item, checked or not, and stops at the first one whose text
         // equals a certified type name. Underscores are replaced by spaces to match the item
         // texts. Certificados is always added in _SetDefaultValues, so a match is found for any
         // checklist filled there.
         foreach( var item in chkListaRegistros.Items )
         {
            string _item = item.ToString();
            if( _item == Enum.GetName( typeof( TipoRegistro ), TipoRegistro.Certificados ) ||
                _item == Enum.GetName( typeof( TipoRegistro ), TipoRegistro.Anulados_certificados ).Replace( "_", " " ) ||
                _item == Enum.GetName( typeof( TipoRegistro ), TipoRegistro.Certificados_importados ).Replace( "_", " " ) )
            {
               existeSeleccion = true;
               break;
            }
         }

         if( existeSeleccion )
         {
            Dictionary<string, object> lodControles = this._ObtenerControlesOpciones();

            if( lodControles.ContainsKey( "cmbPendienteenvioAce" ) )
            {
               cmbPendienteenvioAce = (ewcombobox) lodControles[ "cmbPendienteenvioAce" ];

               // A NewValue of 0 is CheckState.Unchecked, so the item is being unchecked and
               // quitar is true. After the rebuild, the combo is enabled only if a certified type
               // remains selected.
               if( e.NewValue == 0 )
               {
                  // If a cast fails while unchecking, the selection is emptied and the combo
                  // becomes disabled. While checking, the list built before the failure is kept.
                  try
                  {
                     this.RegistrosSeleccionadosTipoRegistroCheckedChanged( e.Index, true );
                  }
                  catch( InvalidCastException )
                  {
                     this.registrosSeleccionados.Clear();
                  }

                  if( this.ExisteTipoRegistroSeleccionado() == false )
                  {
                     cmbPendienteenvioAce.Enabled = false;
                  }
                  else
                  {
                     cmbPendienteenvioAce.Enabled = true;
                  }
               }
               else
               {
                  // The item is being checked, so its new state counts as selected when the list
                  // is rebuilt.
                  try
                  {
                     this.RegistrosSeleccionadosTipoRegistroCheckedChanged( e.Index, false );
                  }
                  catch( InvalidCastException )
                  {
                  }

                  if( this.ExisteTipoRegistroSeleccionado() == false )
                  {
                     cmbPendienteenvioAce.Enabled = false;
                  }
                  else
                  {
                     cmbPendienteenvioAce.Enabled = true;
                  }
               }
            }
         }
         this._Validar = true;
      }

      /// <summary>
      /// True when the selection contains Certificados, Anulados_certificados or
      /// Certificados_importados. False for an empty selection or one holding only No_certificables
      /// and Borradores.
      /// </summary>
      private bool ExisteTipoRegistroSeleccionado()
      {
         bool existe = false;

         if( this.registrosSeleccionados.Count > 0 )
         {
            foreach( TipoRegistro tipoRegistro in this.registrosSeleccionados )
            {
               if( tipoRegistro == TipoRegistro.Certificados || tipoRegistro == TipoRegistro.Anulados_certificados || tipoRegistro == TipoRegistro.Certificados_importados )
               {
                  existe = true;
                  break;
               }
            }
         }

         return existe;
      }

      /// <summary>
      /// Builds the SELECT for invoices that are not cancelled (fac.anulado = 0), taken from
      /// FCFACTUVEN and completed with delivery-note, customer, cash-sale, currency and VAT-book
      /// data. The WHERE conditions are collected in lcSentencia and appended at the end.
      /// </summary>
      private string ConsultaSqlFacturas()
      {
         string lcSentencia;
		 
         // In a demo company, estado 3 reads as a test certificate that was not sent. The other
         // two builders use the same switch.
         string lcCertificadoAceptado = FunctionsFactuCert._EsEmpresaDemo("") ? "Certificado pruebas no enviado" : "Certificado y aceptado"; 
		 
         string lcSelectFacturas = String.Empty;
	     lcSelectFacturas = "SELECT ";
         // One estado expression is chosen. TicketBai, or only sistema 2 rows: a plain CASE on
         // estado. VeriFactu certification with both kinds of row: a CASE on SISTEMA. VeriFactu
         // certification with only sistema 3 rows: a CASE on TIPO_CERT. Example: VeriFactu with 10
         // sistema 2 rows and 4 sistema 3 rows gets the SISTEMA CASE. The first branch needs zero
         // sistema 3 rows and the others need some, so two branches never both apply.
         if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(Enums.SistemasFacturacionCertificada.TicketBai) || (this.numeroFacturasNoVerifactu == 0 && this.numeroFacturasVerifactu > 0))
         {
            lcSelectFacturas += @"(CASE WHEN fac.estado = 0 THEN ''
                                     WHEN fac.estado = 1 THEN 'Certificado pendiente de envío'
                                     WHEN fac.estado = 2 THEN 'Certificado pendiente de envío'
                                     WHEN fac.estado = 3 THEN '" + lcCertificadoAceptado + @"'
                                     WHEN fac.estado = 4 THEN 'Certificado y aceptado con avisos'
                                     WHEN fac.estado = 5 THEN 'Certificado y rechazado'
                                     WHEN fac.estado = 6 THEN 'Certificado incidencia envío' 
                                END) AS estado, ";
         }
         if( FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu )
         {
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu > 0)
            {
               // Sistema 2 rows are labelled by estado. Sistema 3 rows with TIPO_CERT 2 read
               // Certificado whatever their estado; other TIPO_CERT values fall back to the estado
               // labels.
               lcSelectFacturas += @"(CASE WHEN fac.SISTEMA = 2 THEN
                                            (CASE WHEN fac.estado = 0 THEN '' 
                                                  WHEN fac.estado = 1 THEN 'Certificado pendiente de envío' 
                                                  WHEN fac.estado = 2 THEN 'Certificado pendiente de envío' 
                                                  WHEN fac.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                  WHEN fac.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                  WHEN fac.estado = 5 THEN 'Certificado y rechazado' 
                                                  WHEN fac.estado = 6 THEN 'Certificado incidencia envío' 
                                             END)
                                         WHEN fac.SISTEMA = 3 THEN
                                            (CASE WHEN fac.TIPO_CERT = 2 THEN 'Certificado'
                                                  WHEN fac.TIPO_CERT<> 2 THEN
                                                    (CASE WHEN fac.estado = 0 THEN '' 
                                                          WHEN fac.estado = 1 THEN 'Certificado pendiente de envío' 
                                                          WHEN fac.estado = 2 THEN 'Certificado pendiente de envío' 
                                                          WHEN fac.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                          WHEN fac.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                          WHEN fac.estado = 5 THEN 'Certificado y rechazado' 
                                                          WHEN fac.estado = 6 THEN 'Certificado incidencia envío' 
                                                     END) 
                                             END)
                                    END) AS estado, ";
            }
            // With only sistema 3 rows, every row takes the TIPO_CERT test: 2 reads Certificado,
            // and anything else is labelled by estado.
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu == 0)
            {
               lcSelectFacturas += @"(CASE WHEN fac.TIPO_CERT = 2 THEN 'Certificado'
                                         WHEN fac.TIPO_CERT<> 2 THEN
                                            (CASE WHEN fac.estado = 0 THEN '' 
                                                  WHEN fac.estado = 1 THEN 'Certificado pendiente de envío' 
                                                  WHEN fac.estado = 2 THEN 'Certificado pendiente de envío' 
                                                  WHEN fac.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                  WHEN fac.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                  WHEN fac.estado = 5 THEN 'Certificado y rechazado' 
                                                  WHEN fac.estado = 6 THEN 'Certificado incidencia envío' 
                                             END) 
                                    END) AS estado, ";
            }

         }
         // numero is filled only for tipo_cert 0 or 2 and borrador only for 1, which _Navigate
         // relies on. The tipo CASE tests the modified flag first, so a modified certified invoice
         // never reads as imported. horaexp uses style 108 cut to five characters, so 14:35:22
         // gives 14:35, and VeriFactu appends the time zone. For modified invoices, nombre,
         // terminal and fechahoramodificacion come from the newest MODOCERT entry joined to
         // ESTVERICER. Otherwise they come from cash sale, customer or VAT data, fac.terminal, and
         // null.
         lcSelectFacturas += @"'' AS serie, (CASE WHEN fac.tipo_cert = 0 OR fac.tipo_cert = 2 THEN fac.numero ELSE '' END) AS numero, (CASE WHEN fac.tipo_cert = 1 THEN fac.borrador ELSE '' END) AS borrador,COALESCE(DatosIva.SIIFRAMOD,'') as numfraexp, " + Environment.NewLine +
                "(CASE WHEN fac.tipo_cert = 2 AND fac.modificado <> 0 THEN 'Factura certificada modificada' " + Environment.NewLine +
                "WHEN fac.tipo_cert = 0 THEN 'Factura no certificable' " + Environment.NewLine +
                "WHEN fac.tipo_cert = 1 THEN 'Factura borrador' " + Environment.NewLine +
                "WHEN fac.tipo_cert = 2 AND fac.ter_no_env = 0 THEN 'Factura certificada' " + Environment.NewLine +
                "WHEN fac.tipo_cert = 2 AND fac.ter_no_env = 1 THEN 'Factura certificada importada' " + Environment.NewLine +
                "END) AS tipo, " + Environment.NewLine +
                "COALESCE (calbven.fecha_fac, DatosIva.FECHA ) AS fechaexp, " +
                    "(CASE WHEN fac.tipo_cert = 2 THEN CONVERT(varchar(5), fac.hora, 108) " + (FunctionsFactuCert._SistemaVeriFactu() ? " + ' ' + fac.HUSOHORA ELSE ''" : " ") + " END) AS horaexp, " +
                    (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Sistema == (int) Enums.SistemasFacturacionCertificada.TicketBai && FACTUCERT._FactuCertConfig._Enc_Disp ? "fac.n_serie" : "''" ) + " AS n_serie, " +
                "COALESCE((CASE WHEN calbven.clifinal <> '' THEN calbven.clifinal ELSE calbven.cliente END),DATOSIVA.CUENTA) AS cliente, " +
                @"CASE
                            WHEN fac.MODIFICADO <> 0
                             THEN
                                 (SELECT TOP 1 est.nombre_cli
                                  FROM " + DB.SQLDatabase("FACTUCERT", "MODOCERT") + @" mod
                                  INNER JOIN " + DB.SQLDatabase("FACTUCERT", "ESTVERICER") + @" est
                                       ON mod.guid_id = est.id_fc
                                  WHERE mod.empresa = fac.empresa
                                     AND mod.ejercicio = fac.ejercicio
                                     AND mod.numero = fac.numero
                                  ORDER BY mod.created DESC
                                 )
                             ELSE COALESCE(con.nombre, COALESCE(cli.nombre, COALESCE(DatosIva.Nombre,'')))
                        END AS nombre, " +
                "COALESCE(cfactuven.totaldoc,fac.totaldoc) AS importe, " +
                "COALESCE(cfactuven.totaldiv, DatosIva.Importediv) AS divisa_importe, " +
                "COALESCE(CASE m.simbolo when '' then m.ABREV else m.simbolo end, CASE DatosIva.simbolo when '' then DatosIva.ABREV else DatosIva.simbolo end)  as divisa, " +
                @"CASE
                            WHEN fac.MODIFICADO <> 0
                             THEN
                                 (SELECT TOP 1 est.terminal
                                  FROM " + DB.SQLDatabase("FACTUCERT", "MODOCERT") + @" mod
                                  INNER JOIN " + DB.SQLDatabase("FACTUCERT", "ESTVERICER") + @" est
                                       ON mod.guid_id = est.id_fc
                                  WHERE mod.empresa = fac.empresa
                                     AND mod.ejercicio = fac.ejercicio
                                     AND mod.numero = fac.numero
                                  ORDER BY mod.created DESC
                                 )
                             ELSE fac.terminal
                        END AS terminal, '' AS guid_anulada, " + @"CASE
                            WHEN fac.MODIFICADO <> 0
                             THEN
                                 (SELECT TOP 1 est.fechareg
                                  FROM " + DB.SQLDatabase( "FACTUCERT", "MODOCERT" ) + @" mod
                                  INNER JOIN " + DB.SQLDatabase( "FACTUCERT", "ESTVERICER" ) + @" est
                                       ON mod.guid_id = est.id_fc
                                  WHERE mod.empresa = fac.empresa
                                     AND mod.ejercicio = fac.ejercicio
                                     AND mod.numero = fac.numero
                                  ORDER BY mod.created DESC
                                 )
                             ELSE null
                        END AS fechahoramodificacion " + Environment.NewLine;
            // Every join is a LEFT JOIN, so an invoice with no delivery note or totals row is
            // still listed. The COALESCE calls above then take date, customer, amount and currency
            // from DatosIva.
            lcSelectFacturas += " FROM " + DB.SQLDatabase( "FACTUCERT", "FCFACTUVEN" ) + " AS fac " + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "C_FACTUVEN" ) + " AS cfactuven ON fac.empresa = cfactuven.empresa AND fac.numero = cfactuven.numero AND fac.ejercicio = " + DB.SQLString( this._lcAny ) + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "C_ALBVEN" ) + " AS calbven ON fac.empresa = calbven.empresa AND fac.numero = calbven.factura AND fac.ejercicio = " + DB.SQLString( this._lcAny ) + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "CLIENTES" ) + " AS cli ON cli.codigo = (CASE WHEN calbven.clifinal <> '' THEN calbven.clifinal ELSE calbven.cliente END) " + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "CONTADO" ) + " AS con ON con.empresa = calbven.empresa AND con.numero = calbven.numero AND con.letra = calbven.letra " + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + " m  ON calbven.divisa = m.codigo " + Environment.NewLine;
            // DatosIva merges the output VAT book (IVAREPER, with numfra as the invoice and amount
            // = base + VAT + surcharge in currency) with the exempt book (IVA_EXEN, currency taken
            // from its ASIENTOS entry). It groups the rows by company, invoice and siiframod and
            // takes MAX of the other fields, so each group yields one row. The customer filter is
            // applied to the account inside both halves.
            lcSelectFacturas += " LEFT JOIN (SELECT Datos.empresa, Datos.factura, Datos.siiframod, MAX(importediv) as importediv, MAX(DIVISA) AS divisa, MAx(simbolo) as Simbolo, \r\n                                               max(abrev) as ABREV, MAX(CUENTA) AS CUENTA, MAX(FECHA) as FECHA, MAX(nombre) as NOMBRE \r\n" +
                                       "                                       FROM (SELECT TABLAIVA.empresa, TABLAIVA.numfra as factura, TABLAIVA.siiframod, \r\n" +
                                        "                                                    (TABLAIVA.BIMPODIV + TABLAIVA.IVADIV + TABLAIVA.recdiv) as importediv, \r\n" +
                                            @"TABLAIVA.DIVISA, m.SIMBOLO, m.ABREV, TABLAIVA.CUENTA, TABLAIVA.FECHA, c.NOMBRE " +
                                             @" FROM " + DB.SQLDatabase( "GESTION", "IVAREPER" ) + @" TABLAIVA
								LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + @" m  ON TABLAIVA.divisa = m.codigo 
								LEFT JOIN " + DB.SQLDatabase( "GESTION", "CUENTAS" ) + @" c  ON TABLAIVA.CUENTA = c.codigo 
                                                WHERE " + EW_GLOBAL._Consolida( "Empresa" ) + " " + this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "TABLAIVA", "cuenta", _Operador_Condicional.None, false ) + @"
                                             UNION ALL 
                                             SELECT TABLAIVA.empresa, TABLAIVA.factura, TABLAIVA.siiframod, TABLAIVA.IMPORTEDIV, ASIENTOS.DIVISA,m.SIMBOLO, m.ABREV,
								TABLAIVA.CUENTA, TABLAIVA.FECHA, c.NOMBRE " +
                                                @" FROM " + DB.SQLDatabase( "GESTION", "IVA_EXEN" ) + @" TABLAIVA
                                                LEFT JOIN " + DB.SQLDatabase( "GESTION", "ASIENTOS" ) + @" ASIENTOS  ON TABLAIVA.ASI = ASIENTOS.ASI 
                                                LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + @" m  ON ASIENTOS.divisa = m.codigo 
								LEFT JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + @" c  ON TABLAIVA.CUENTA = c.codigo 
                                                WHERE " + EW_GLOBAL._Consolida( "TABLAIVA.Empresa" ) + " " + this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "TABLAIVA", "cuenta", _Operador_Condicional.None, false ) + @"
                                             ) Datos   
                                            GROUP BY Datos.EMPRESA, Datos.factura, Datos.SIIFRAMOD
                                      ) DatosIva ON fac.empresa = DatosIva.empresa and fac.numero = DatosIva.factura" + Environment.NewLine;
         // Only non-cancelled invoices of the consolidated companies. Cancelled ones come from
         // ConsultaSqlFacturasAnuladas.
         lcSelectFacturas += " WHERE " + EW_GLOBAL._Consolida( "fac.empresa" );
         lcSelectFacturas += " AND fac.anulado = 0 ";

         // The date filter compares calbven.fecha_fac. With IMEXASI, a row with TER_NO_ENV = 1 may
         // match on the DatosIva date instead.
         lcSentencia = this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_Fecha( this._Filtros, _Tipo_Filtro_Fecha.FechaFac, "calbven", "fecha_fac", _Operador_Condicional.And ), this._Filtro_Fecha( this._Filtros, _Tipo_Filtro_Fecha.FechaFac, "DatosIva", "fecha", _Operador_Condicional.And ) );

         lcSentencia += this._getFiltroDocumentos( "fac", "borrador" );
         lcSentencia += this._getFiltroDocumentos( "fac", "numero" );

         
         // When a customer filter exists, the customer is compared with clifinal when that field
         // is filled and with cliente otherwise. With IMEXASI, a row with TER_NO_ENV = 1 may match
         // on the DatosIva account instead.
         string filtroAlternativoCuentaCliente = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "cliente", _Operador_Condicional.And, false);
         string filtroAlternativoCuentaFacturacion = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "cliente", _Operador_Condicional.And, false);

         if (!String.IsNullOrWhiteSpace(filtroAlternativoCuentaCliente) || !String.IsNullOrWhiteSpace(filtroAlternativoCuentaFacturacion))
         {
            string lcFiltroConsideraCliFinal = "( (calbven.clifinal = ''  " + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "cliente", _Operador_Condicional.None, false) + ") OR   (calbven.clifinal != '' " + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "clifinal", _Operador_Condicional.None, false) + ") ) ";
            lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", lcFiltroConsideraCliFinal, this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "DatosIva", "cuenta", _Operador_Condicional.And, false ) );
         }

         // Salesperson, operator and payment-method filters use the one-filter overload, so with
         // IMEXASI any TER_NO_ENV = 1 row passes them whatever its values.
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Vendedor, "calbven", "vendedor", _Operador_Condicional.And, false ) );
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Operario, "calbven", "operario", _Operador_Condicional.And, false ) );
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.ContPago, "calbven", "fpag", _Operador_Condicional.And, false ) );

         // The currency filter compares calbven, and under IMEXASI DatosIva for rows with
         // TER_NO_ENV = 1. The leading 1=1 gives each fragment a first term inside the parentheses
         // the helper adds around it.
         if( !String.IsNullOrWhiteSpace( this._DivisaConfig.ObtenerFiltroDivisa( "divisa", "calbven" ) ) )
         {
            lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros("fac", "1=1 " + this._DivisaConfig.ObtenerFiltroDivisa("divisa", "calbven") , "1=1 " + this._DivisaConfig.ObtenerFiltroDivisa("divisa", "DatosIva"));
         }
         // Record-type condition from the current selection. It is empty when nothing is selected.
         lcSentencia += GetFiltroTipoCert("fac");

         // The two count tests reduce to numeroFacturasVerifactu > 0. The state filter therefore
         // applies when _Sistema is 1 or when any sistema 2 row exists. With only sistema 3 rows
         // it is left out, which matches the hidden state combo.
         if (FACTUCERT._FactuCertConfig._Sistema == 1 || (numeroFacturasNoVerifactu > 0 && numeroFacturasVerifactu > 0 || numeroFacturasNoVerifactu == 0 && numeroFacturasVerifactu > 0))
         {
            lcSentencia += GetFiltroEstadoDocumentos("fac");
         }

         lcSelectFacturas += lcSentencia;
         return lcSelectFacturas;
      }

      /// <summary>
      /// Builds the SELECT for cancelled invoices: FCFACTUVEN rows with anulado 1 or 2 joined to
      /// their ANFACTUVEN record. That record supplies customer, totals, currency and the guid that
      /// opens the cancellation form.
      /// </summary>
      private string ConsultaSqlFacturasAnuladas()
      {
         string lcSentencia;
		 
         string lcCertificadoAnuladoAceptado = FunctionsFactuCert._EsEmpresaDemo("") ? "Anulado pruebas no enviado" : "Anulado y aceptado"; 
		 
         string lcSelectFacturas = String.Empty;
         string lcSubConsulta = String.Empty;
         // lcSubConsulta is the alias that holds the certification state: anfactuven under
         // VeriFactu, fac when _Sistema is 1. The estado, tipo_cert, hora and terminal references
         // below use it, while anulado always comes from fac.
         if( FunctionsFactuCert._SistemaVeriFactu() )
         {
            lcSubConsulta = "anfactuven";
         }
         else if( FACTUCERT._FactuCertConfig._Sistema == 1 )
         {
            lcSubConsulta = "fac";
         }

         lcSelectFacturas = "SELECT ";
         // Same three-way choice as for invoices, but each label also depends on fac.anulado. With
         // 1, estado 1 to 4 reads as pending. With 2, estado 3 to 6 gives the final outcome.
         // Example: estado 3 with anulado 2 gives Anulado y aceptado, or the test label in a demo
         // company. Estado 3 with anulado 1 gives Anulado pendiente de envío.
         if( FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32( Enums.SistemasFacturacionCertificada.TicketBai ) || ( this.numeroFacturasNoVerifactu == 0 && this.numeroFacturasVerifactu > 0 ) )
         {
            lcSelectFacturas += @"(CASE WHEN " + lcSubConsulta + @".estado = 0 THEN ''
                                       WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                       WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 2 THEN ''
                                       WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                       WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 2 THEN ''
                                       WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                       WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 2 THEN '" + lcCertificadoAnuladoAceptado + @"'
                                       WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                       WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 2 THEN 'Anulado y aceptado con avisos' 
                                       WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 1 THEN '' 
                                       WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 2 THEN 'Anulado y rechazado' 
                                       WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 1 THEN '' 
                                       WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 2 THEN 'Anulado incidencia envío' 
                                  END) AS estado, ";
         }
         if( FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu )
         {
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu > 0)
            {
               // With both kinds of row, sistema 2 rows use the cancellation labels. Sistema 3
               // rows with TIPO_CERT 2 read Certificado; other TIPO_CERT values fall back to the
               // cancellation labels.
               lcSelectFacturas += @"(CASE WHEN " + lcSubConsulta + @".SISTEMA = 2 THEN
                                            (CASE WHEN " + lcSubConsulta + @".estado = 0 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                  WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 2 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                  WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 2 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                  WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 2 THEN '" + lcCertificadoAnuladoAceptado + @"' 
                                                  WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                  WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 2 THEN 'Anulado y aceptado con avisos' 
                                                  WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 1 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 2 THEN 'Anulado y rechazado' 
                                                  WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 1 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 2 THEN 'Anulado incidencia envío' 
                                             END)
                                         WHEN " + lcSubConsulta + @".SISTEMA = 3 THEN
                                            (CASE WHEN " + lcSubConsulta + @".TIPO_CERT = 2 THEN 'Certificado'
                                                  WHEN " + lcSubConsulta + @".TIPO_CERT<> 2 THEN
                                                    (CASE WHEN " + lcSubConsulta + @".estado = 0 THEN '' 
                                                          WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                          WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 2 THEN '' 
                                                          WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                          WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 2 THEN '' 
                                                          WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                          WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 2 THEN '" + lcCertificadoAnuladoAceptado + @"' 
                                                          WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                          WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 2 THEN 'Anulado y aceptado con avisos' 
                                                          WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 1 THEN '' 
                                                          WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 2 THEN 'Anulado y rechazado' 
                                                          WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 1 THEN '' 
                                                          WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 2 THEN 'Anulado incidencia envío' 
                                                     END) 
                                             END)
                                    END) AS estado, ";
            }
            // With only sistema 3 rows, TIPO_CERT 2 reads Certificado and other values take the
            // cancellation labels.
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu == 0)
            {
               lcSelectFacturas += @"(CASE WHEN " + lcSubConsulta + @".TIPO_CERT = 2 THEN 'Certificado'
                                         WHEN " + lcSubConsulta + @".TIPO_CERT<> 2 THEN
                                            (CASE WHEN " + lcSubConsulta + @".estado = 0 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                                  WHEN " + lcSubConsulta + @".estado = 1 AND fac.anulado = 2 THEN ''
                                                  WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                                  WHEN " + lcSubConsulta + @".estado = 2 AND fac.anulado = 2 THEN ''
                                                  WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 1 THEN 'Anulado pendiente de envío'
                                                  WHEN " + lcSubConsulta + @".estado = 3 AND fac.anulado = 2 THEN '" + lcCertificadoAnuladoAceptado + @"'
                                                  WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 1 THEN 'Anulado pendiente de envío' 
                                                  WHEN " + lcSubConsulta + @".estado = 4 AND fac.anulado = 2 THEN 'Anulado y aceptado con avisos' 
                                                  WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 1 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 5 AND fac.anulado = 2 THEN 'Anulado y rechazado' 
                                                  WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 1 THEN '' 
                                                  WHEN " + lcSubConsulta + @".estado = 6 AND fac.anulado = 2 THEN 'Anulado incidencia envío' 
                                             END) 
                                    END) AS estado, ";
            }
         }
         // tipo is Factura anulada only for tipo_cert 2 and null otherwise; _Navigate tests for
         // that exact text. fechaexp is the date part of hora in style 112, which is year, month
         // and day as eight digits with no separators. guid_anulada carries anfactuven.guid_id,
         // and fechahoramodificacion is always empty here.
         lcSelectFacturas += @"'' AS serie, (CASE WHEN " + lcSubConsulta + @".tipo_cert = 0 OR " + lcSubConsulta + @".tipo_cert = 2 THEN fac.numero ELSE '' END) AS numero, 
             (CASE WHEN " + lcSubConsulta + @".tipo_cert = 1 THEN fac.borrador ELSE '' END) AS borrador, COALESCE(DatosIva.SIIFRAMOD,'') as numfraexp, " + Environment.NewLine +
             "(CASE WHEN " + lcSubConsulta + @".tipo_cert = 2 THEN 'Factura anulada' END) AS tipo, " +
             "CONVERT(varchar(10), " + lcSubConsulta + ".hora, 112) as fechaexp, " +
             "(CASE WHEN " + lcSubConsulta + @".tipo_cert != 1 THEN " + 
                        @" CONVERT(varchar(5), " + lcSubConsulta + ".hora, 108) " + (FunctionsFactuCert._SistemaVeriFactu() ? " + ' ' + " + lcSubConsulta + ".HUSOHORA ELSE " + lcSubConsulta + ".HUSOHORA" : " ") +" END) " +
             "AS horaexp, " +
             (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Sistema == (int) Enums.SistemasFacturacionCertificada.TicketBai && FACTUCERT._FactuCertConfig._Enc_Disp ? "fac.n_serie" : "''" ) + " AS n_serie, " +
                "anfactuven.cliente AS cliente, " +
                  "COALESCE(cli.nombre,'') AS nombre," +
                "anfactuven.totaldoc AS importe, " +
                "anfactuven.totaldiv AS divisa_importe, " + Divisa._ObtenerSqlDivisa( "m", "divisa" ) + ", " +
                lcSubConsulta + ".terminal AS terminal, " +
                "anfactuven.guid_id AS guid_anulada, " +
                "'' as fechahoramodificacion " +
                Environment.NewLine;
         // The INNER JOIN keeps only invoices that have an ANFACTUVEN record with the matching
         // company and number and the configured year.
         lcSelectFacturas += " FROM " + DB.SQLDatabase( "FACTUCERT", "FCFACTUVEN" ) + " AS fac " + Environment.NewLine +
                  " INNER JOIN " + DB.SQLDatabase( "FACTUCERT", "ANFACTUVEN" ) + " AS anfactuven ON fac.empresa = anfactuven.empresa AND fac.numero = anfactuven.factura AND fac.ejercicio = " + DB.SQLString( this._lcAny ) + Environment.NewLine +
                  " LEFT JOIN " + DB.SQLDatabase( "GESTION", "CLIENTES" ) + " AS cli ON cli.codigo = anfactuven.cliente " + Environment.NewLine +
                  " LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + " m  ON anfactuven.divisa = m.codigo " + Environment.NewLine;

         // This DatosIva supplies only siiframod for numfraexp. It reads both VAT books, with the
         // customer filter on their account.
         lcSelectFacturas += " LEFT JOIN (SELECT Datos.empresa, Datos.factura, Datos.siiframod \r\n                                       FROM (SELECT empresa, numfra as factura, siiframod \r\n                                                FROM " + DB.SQLDatabase("GESTION", "IVAREPER") + " \r\n                                                WHERE " + EW_GLOBAL._Consolida("Empresa") + " " + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "", "cuenta", _Operador_Condicional.None, false) + @"
                                             UNION ALL 
                                             SELECT empresa, factura, siiframod 
                                                FROM " + DB.SQLDatabase("GESTION", "IVA_EXEN") + " \r\n                                                WHERE " + EW_GLOBAL._Consolida("Empresa") + " " + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "", "cuenta", _Operador_Condicional.None, false) + @"
                                             ) Datos   
                                            GROUP BY Datos.EMPRESA, Datos.factura, Datos.SIIFRAMOD
                                      ) DatosIva ON fac.empresa = DatosIva.empresa and fac.numero = DatosIva.factura and fac.ejercicio = " + DB.SQLString(this._lcAny) + @" " + Environment.NewLine;

         lcSelectFacturas += " WHERE " + EW_GLOBAL._Consolida( "fac.empresa" );
         // Both cancellation states are listed here; the estado CASE tells them apart.
         lcSelectFacturas += " AND (fac.anulado = 1 OR fac.anulado = 2) ";

         // The date filter uses the date part of hora: fac.hora without VeriFactu certification,
         // anfactuven.hora with it.
         lcSentencia = this._Filtro_Fecha( this._Filtros, _Tipo_Filtro_Fecha.FechaFac, "", ( !FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu ? "cast(fac.hora as date)" : "cast(anfactuven.hora as date)" ), _Operador_Condicional.None );

         lcSentencia += this._getFiltroDocumentos( "fac", "borrador" );
         lcSentencia += this._getFiltroDocumentos( "fac", "numero" );

         // Customer, salesperson, operator, payment and currency filters use anfactuven columns,
         // because this query has no calbven join.
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "anfactuven", "cliente", _Operador_Condicional.And, false ) );
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Vendedor, "anfactuven", "vendedor", _Operador_Condicional.And, false ) );
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Operario, "anfactuven", "operario", _Operador_Condicional.And, false ) );
         lcSentencia += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "fac", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.ContPago, "anfactuven" ,"fpag", _Operador_Condicional.And, false ) );

         // The currency fragment is appended as it comes, without the TER_NO_ENV alternative.
         lcSentencia += this._DivisaConfig.ObtenerFiltroDivisa( "divisa", "anfactuven" );

         lcSentencia += GetFiltroTipoCert("fac");

         // Same condition as for invoices. The state filter reads fac or anfactuven, depending on
         // which of them holds the state.
         if (FACTUCERT._FactuCertConfig._Sistema == 1 || (numeroFacturasNoVerifactu > 0 && numeroFacturasVerifactu > 0 || numeroFacturasNoVerifactu == 0 && numeroFacturasVerifactu > 0))
         {
            lcSentencia += GetFiltroEstadoDocumentos(!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu ? "fac" : "anfactuven");
         }

         lcSelectFacturas += lcSentencia;
         return lcSelectFacturas;
      }
      /// <summary>
      /// Prefixes a non-blank filter with AND. With IMEXASI it becomes AND (filter OR
      /// alias.TER_NO_ENV = 1), so such rows pass whatever the filter says. A blank filter is
      /// returned as given and adds nothing. Example: "x = 1" with alias fac and IMEXASI gives AND
      /// (x = 1 OR  fac.TER_NO_ENV = 1).
      /// </summary>
      private string FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( string alias, string filtro )
      {
         if( !String.IsNullOrWhiteSpace( filtro ) )
         {
            if( this._Imexasi )
            {
               filtro = " AND (" + filtro + " OR  " + alias + ".TER_NO_ENV = 1 ) ";
            }
            else
            {
               filtro = " AND " + filtro + " ";
            }
         }
         return filtro;
      }

      
      /// <summary>
      /// Two-filter form: with IMEXASI, rows with TER_NO_ENV = 1 may satisfy filtroAlternativo
      /// instead of filtroPrincipal. Both strings must be non-blank for anything to be added;
      /// otherwise filtroPrincipal comes back unchanged.
      /// </summary>
      private string FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros(string alias, string filtroPrincipal, string filtroAlternativo)
      {
         if (!String.IsNullOrWhiteSpace(filtroPrincipal) && !String.IsNullOrWhiteSpace(filtroAlternativo) )
         {
            if (this._Imexasi)
            {
               filtroPrincipal = " AND (" + filtroPrincipal + " OR  (" + alias + ".TER_NO_ENV = 1 AND " + filtroAlternativo + ") ) ";
            }
            else
            {
               filtroPrincipal = " AND " + filtroPrincipal + " ";
            }
         }
         return filtroPrincipal;
      }

      /// <summary>
      /// Builds the SELECT for tickets from FCTICKETS. Date, customer, totals and currency all come
      /// from the joined delivery note.
      /// </summary>
      private string ConsultaSqlTickets()
      {
         string lcSentenciaTicket;
         string lcCertificadoAceptado = FunctionsFactuCert._EsEmpresaDemo("") ? "Certificado pruebas no enviado" : "Certificado y aceptado";		 
		 
         string lcSelectTickets = String.Empty;
         lcSelectTickets = "SELECT ";
         // estado is chosen exactly as for invoices, using the tic alias.
         if( FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32( Enums.SistemasFacturacionCertificada.TicketBai ) || ( this.numeroFacturasNoVerifactu == 0 && this.numeroFacturasVerifactu > 0 ) )
         {
            lcSelectTickets += @"(CASE WHEN tic.estado = 0 THEN ''
                                     WHEN tic.estado = 1 THEN 'Certificado pendiente de envío'
                                     WHEN tic.estado = 2 THEN 'Certificado pendiente de envío'
                                     WHEN tic.estado = 3 THEN '" + lcCertificadoAceptado + @"'
                                     WHEN tic.estado = 4 THEN 'Certificado y aceptado con avisos'
                                     WHEN tic.estado = 5 THEN 'Certificado y rechazado'
                                     WHEN tic.estado = 6 THEN 'Certificado incidencia envío' 
                                END) AS estado, ";
         }
         if( FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu )
         {
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu > 0)
            {
               lcSelectTickets += @"(CASE WHEN tic.SISTEMA = 2 THEN
                                            (CASE WHEN tic.estado = 0 THEN '' 
                                                  WHEN tic.estado = 1 THEN 'Certificado pendiente de envío' 
                                                  WHEN tic.estado = 2 THEN 'Certificado pendiente de envío' 
                                                  WHEN tic.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                  WHEN tic.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                  WHEN tic.estado = 5 THEN 'Certificado y rechazado' 
                                                  WHEN tic.estado = 6 THEN 'Certificado incidencia envío' 
                                             END)
                                         WHEN tic.SISTEMA = 3 THEN
                                            (CASE WHEN tic.TIPO_CERT = 2 THEN 'Certificado'
                                                  WHEN tic.TIPO_CERT<> 2 THEN
                                                    (CASE WHEN tic.estado = 0 THEN '' 
                                                          WHEN tic.estado = 1 THEN 'Certificado pendiente de envío' 
                                                          WHEN tic.estado = 2 THEN 'Certificado pendiente de envío' 
                                                          WHEN tic.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                          WHEN tic.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                          WHEN tic.estado = 5 THEN 'Certificado y rechazado' 
                                                          WHEN tic.estado = 6 THEN 'Certificado incidencia envío' 
                                                     END) 
                                             END)
                                    END) AS estado, ";
            }
            if (this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu == 0)
            {
               lcSelectTickets += @"(CASE WHEN tic.TIPO_CERT = 2 THEN 'Certificado'
                                         WHEN tic.TIPO_CERT<> 2 THEN
                                            (CASE WHEN tic.estado = 0 THEN '' 
                                                  WHEN tic.estado = 1 THEN 'Certificado pendiente de envío' 
                                                  WHEN tic.estado = 2 THEN 'Certificado pendiente de envío' 
                                                  WHEN tic.estado = 3 THEN '" + lcCertificadoAceptado + @"' 
                                                  WHEN tic.estado = 4 THEN 'Certificado y aceptado con avisos' 
                                                  WHEN tic.estado = 5 THEN 'Certificado y rechazado' 
                                                  WHEN tic.estado = 6 THEN 'Certificado incidencia envío' 
                                             END) 
                                    END) AS estado, ";
            }
         }
         // serie carries tic.letra and numfraexp comes from tbframod. numero and borrador follow
         // the same tipo_cert rule as for invoices. Unlike invoices, tipo has no modified-ticket
         // label.
         lcSelectTickets += @"tic.letra AS serie, (CASE WHEN tic.tipo_cert = 0 OR tic.tipo_cert = 2 THEN tic.numero ELSE '' END) AS numero, (CASE WHEN tic.tipo_cert = 1 THEN tic.borrador ELSE '' END) AS borrador,tic.tbframod as numfraexp, " + Environment.NewLine +
                "(CASE WHEN tic.tipo_cert = 0 THEN 'Ticket no certificable' " + Environment.NewLine +
                "      WHEN tic.tipo_cert = 1 THEN 'Ticket borrador' " + Environment.NewLine +
                "      WHEN tic.tipo_cert = 2 AND tic.ter_no_env = 0 THEN 'Ticket certificado' " + Environment.NewLine +
                "      WHEN tic.tipo_cert = 2 AND tic.ter_no_env = 1 THEN 'Ticket certificado importado' " + Environment.NewLine +
                "END) AS tipo, " + Environment.NewLine +
                "calbven.fecha AS fechaexp, " +
                    "(CASE WHEN tic.tipo_cert = 2 THEN CONVERT(varchar(5), tic.hora, 108) " + (FunctionsFactuCert._SistemaVeriFactu() ? " + ' ' + tic.HUSOHORA ELSE ''" : " ") + " END) AS horaexp, " +
                    (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Sistema == (int) Enums.SistemasFacturacionCertificada.TicketBai && FACTUCERT._FactuCertConfig._Enc_Disp ? "tic.n_serie" : "''") + " AS n_serie, " +
                "(CASE WHEN calbven.clifinal <> '' THEN calbven.clifinal ELSE calbven.cliente END) AS cliente, " +
                  "COALESCE(con.nombre, COALESCE(cli.nombre,'')) AS nombre," +
                "calbven.totaldoc AS importe, " +
                "calbven.totaldiv AS divisa_importe, " + Divisa._ObtenerSqlDivisa( "m", "divisa" ) + ", " +
                "tic.terminal AS terminal, " +
                "'' AS guid_anulada, " +
                "'' as fechahoramodificacion " +
                Environment.NewLine;
         // The INNER JOIN on company, number, letter and year keeps only tickets with a matching
         // delivery note in that year.
         lcSelectTickets += " FROM " + DB.SQLDatabase( "FACTUCERT", "FCTICKETS" ) + " AS tic " + Environment.NewLine +
                 " INNER JOIN " + DB.SQLDatabase( "GESTION", "C_ALBVEN" ) + " AS calbven ON tic.empresa = calbven.empresa AND tic.numero = calbven.numero AND tic.letra = calbven.letra AND tic.ejercicio = " + DB.SQLString( this._lcAny ) + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "CLIENTES" ) + " AS cli ON cli.codigo = (CASE WHEN calbven.clifinal <> '' THEN calbven.clifinal ELSE calbven.cliente END) " + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "CONTADO" ) + " AS con ON con.empresa = calbven.empresa AND con.numero = calbven.numero AND con.letra = calbven.letra " + Environment.NewLine +
                 " LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + " m  ON calbven.divisa = m.codigo " + Environment.NewLine;
         // There is no anulado condition here. GetFiltroTipoCert adds tic.anulado tests when types
         // are selected.
         lcSelectTickets += " WHERE " + EW_GLOBAL._Consolida( "tic.empresa" );

         // The date filter compares calbven.fecha and has no TER_NO_ENV alternative.
         lcSentenciaTicket = this._Filtro_Fecha( this._Filtros, _Tipo_Filtro_Fecha.FechaFac, "calbven", "fecha", _Operador_Condicional.None );
         lcSentenciaTicket += this._getFiltroDocumentos( "tic", "borrador" );
         lcSentenciaTicket += this._getFiltroDocumentos( "tic", "numero" );

         // The customer condition is always added: clifinal is compared when filled and cliente
         // otherwise, and with IMEXASI any TER_NO_ENV = 1 ticket passes. Without a customer filter
         // it reduces to (clifinal = '') OR (clifinal != ''), which any non-null clifinal
         // satisfies.
         lcSentenciaTicket += "AND ( (calbven.clifinal = '' " + this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "cliente", _Operador_Condicional.None, false ) +
                 ") OR  " + "(calbven.clifinal != '' " + this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Cliente, "calbven", "clifinal", _Operador_Condicional.None, false ) + ") " +
                 ( this._Imexasi.Equals( true ) ? " OR( tic.TER_NO_ENV = 1 ) " : "" ) + ") ";

         // Salesperson, operator and payment-method filters let TER_NO_ENV = 1 tickets through
         // under IMEXASI, as for invoices.
         lcSentenciaTicket += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "tic", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Vendedor, "calbven", "vendedor", _Operador_Condicional.And, false ) );
         lcSentenciaTicket += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "tic", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Operario, "calbven", "operario", _Operador_Condicional.And, false ) );
         lcSentenciaTicket += this.FiltradoContemplandoDatosDisponiblesCertificadasPorTerceros( "tic", this._Filtro_String( this._Filtros, _Tipo_Filtro_String.ContPago, "calbven", "fpag", _Operador_Condicional.And, false ) );

         // The currency fragment is appended directly to the ticket conditions.
         lcSentenciaTicket += this._DivisaConfig.ObtenerFiltroDivisa( "divisa", "calbven" );

         lcSentenciaTicket += this.GetFiltroTipoCert("tic");

         // Same condition as for invoices, applied to the ticket state.
         if (FACTUCERT._FactuCertConfig._Sistema == 1 || (numeroFacturasNoVerifactu > 0 && numeroFacturasVerifactu > 0 || numeroFacturasNoVerifactu == 0 && numeroFacturasVerifactu > 0))
         {
            lcSentenciaTicket += GetFiltroEstadoDocumentos("tic");
         }

         lcSelectTickets += lcSentenciaTicket;

         return lcSelectTickets;
      }
      /// <summary>
      /// Builds the estado condition from the nPendienteenvioAce option. 0 selects estado 1, 1
      /// selects 3, 2 selects 4, 3 selects 5 and 4 selects 6; 5 or any other value adds nothing.
      /// Selected No_certificables and Borradores are ORed in through tipo_cert IN, so those rows
      /// pass whatever their state.
      /// </summary>
      private string GetFiltroEstadoDocumentos( string tcAlias )
      {
         string lcCondicion;
         string lcSentenciaFiltroConsideraCertificadosImportados = String.Empty;
         // Example: Borradores and Certificados selected with alias fac build " OR fac.tipo_cert
         // IN( 1)". Certificados contributes no code.
         if( this.registrosSeleccionados.Count > 0 )
         {
            lcSentenciaFiltroConsideraCertificadosImportados = " OR " + tcAlias + ".tipo_cert IN( ";
            bool added = false;
            foreach( TipoRegistro tipoRegistro in this.registrosSeleccionados )
            {
               switch( tipoRegistro )
               {
                  // Only the types without full certification add codes: 0 for No_certificables
                  // and 1 for Borradores.
                  case TipoRegistro.No_certificables:
                     if( added )
                     {
                        lcSentenciaFiltroConsideraCertificadosImportados += " ,";
                     }
                     lcSentenciaFiltroConsideraCertificadosImportados += "0";
                     added = true;

                     break;
                  case TipoRegistro.Borradores:
                     if( added )
                     {
                        lcSentenciaFiltroConsideraCertificadosImportados += " ,";
                     }
                     lcSentenciaFiltroConsideraCertificadosImportados += "1";
                     added = true;

                     break;
                  default:
                     break;
               }
            }

            lcSentenciaFiltroConsideraCertificadosImportados += ")";

            // When only certified types are selected, added stays false and the whole fragment is
            // dropped instead of leaving an empty IN list.
            if( added == false )
            {
               lcSentenciaFiltroConsideraCertificadosImportados = "";
            }
         }

         // esVerifactu is true only under VeriFactu certification with rows of both sistema 2 and
         // 3. The state test then applies to sistema 2 rows, and every sistema 3 row passes.
         bool esVerifactu = FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && this.numeroFacturasNoVerifactu > 0 && this.numeroFacturasVerifactu > 0;

         // Example: option 1 without esVerifactu, with the selection above, gives " AND
         // (fac.estado = 3 OR fac.tipo_cert IN( 1))".
         switch (base._Opcion_Entero("nPendienteenvioAce", 0))
         {
            case 0:
               if (esVerifactu)
               {
                  lcCondicion = " AND (((" + tcAlias + ".estado = 1 AND " + tcAlias + ".sistema = 2" + lcSentenciaFiltroConsideraCertificadosImportados + ")) OR " + tcAlias + ".sistema = 3) ";
               }
               else
               {
                  lcCondicion = " AND (" + tcAlias + ".estado = 1" + lcSentenciaFiltroConsideraCertificadosImportados + ")";
               }
               break;
            case 1:
               if (esVerifactu)
               {
                  lcCondicion = " AND (((" + tcAlias + ".estado = 3 AND " + tcAlias + ".sistema = 2" + lcSentenciaFiltroConsideraCertificadosImportados + ")) OR " + tcAlias + ".sistema = 3)";
               }
               else
               {
                  lcCondicion = " AND (" + tcAlias + ".estado = 3" + lcSentenciaFiltroConsideraCertificadosImportados + ")";
               }
               break;
            case 2:
               if (esVerifactu)
               {
                  lcCondicion = " AND (((" + tcAlias + ".estado = 4 AND " + tcAlias + ".sistema = 2" + lcSentenciaFiltroConsideraCertificadosImportados + ")) OR " + tcAlias + ".sistema = 3)";
               }
               else
               {
                  lcCondicion = " AND (" + tcAlias + ".estado = 4" + lcSentenciaFiltroConsideraCertificadosImportados + ")";
               }
               break;
            case 3:
               if (esVerifactu)
               {
                  lcCondicion = " AND (((" + tcAlias + ".estado = 5 AND " + tcAlias + ".sistema = 2" + lcSentenciaFiltroConsideraCertificadosImportados + ")) OR " + tcAlias + ".sistema = 3)";
               }
               else
               {
                  lcCondicion = " AND (" + tcAlias + ".estado = 5" + lcSentenciaFiltroConsideraCertificadosImportados + ")";
               }
               break;
            case 4:
               if (esVerifactu)
               {
                  lcCondicion = " AND (((" + tcAlias + ".estado = 6 AND " + tcAlias + ".sistema = 2" + lcSentenciaFiltroConsideraCertificadosImportados + ")) OR  " + tcAlias + " .sistema = 3)";
               }
               else
               {
                  lcCondicion = " AND (" + tcAlias + ".estado = 6" + lcSentenciaFiltroConsideraCertificadosImportados + ")";
               }
               break;
            case 5:
            default:
               lcCondicion = "";
               break;
         }
         return lcCondicion;
      }
      /// <summary>
      /// Turns the selection into AND ( ... ) with one OR term per type over tipo_cert, anulado and
      /// ter_no_env. Every enum member has a case, so a non-empty selection always yields at least
      /// one term, and an empty selection adds no condition. Only Anulados_certificados admits
      /// anulado 1 or 2, so without it the cancelled-invoice query returns no rows. The invoice
      /// query requires anulado = 0, so that term matches nothing there.
      /// </summary>
      private string GetFiltroTipoCert( string tcAlias )
      {
         string lcCondicion = String.Empty;
         if( this.registrosSeleccionados.Count > 0 )
         {
            lcCondicion = " AND (";
            bool added = false;

            foreach( TipoRegistro tipoRegistro in this.registrosSeleccionados )
            {
               // OR goes before each term after the first. Example: Borradores then Certificados
               // for fac gives AND ( (fac.tipo_cert = 1 AND fac.anulado = 0)  OR  (fac.tipo_cert =
               // 2 AND fac.anulado = 0 AND fac.ter_no_env = 0) ).
               if( added == true )
               {
                  lcCondicion += " OR ";
               }
               switch( tipoRegistro )
               {
                  case TipoRegistro.No_certificables:
                     lcCondicion += " (" + tcAlias + ".tipo_cert = 0 AND " + tcAlias + ".anulado = 0) ";
                     added = true;
                     break;
                  case TipoRegistro.Borradores:
                     lcCondicion += " (" + tcAlias + ".tipo_cert = 1 AND " + tcAlias + ".anulado = 0) ";
                     added = true;

                     break;
                  case TipoRegistro.Certificados:
                     lcCondicion += " (" + tcAlias + ".tipo_cert = 2 AND " + tcAlias + ".anulado = 0 AND " + tcAlias + ".ter_no_env = 0) ";
                     added = true;
                     break;
                  case TipoRegistro.Anulados_certificados:
                     lcCondicion += " (" + tcAlias + ".tipo_cert = 2 AND (" + tcAlias + ".anulado = 1 OR " + tcAlias + ".anulado = 2)) ";
                     added = true;

                     break;
                  case TipoRegistro.Certificados_importados:
                     lcCondicion += " (" + tcAlias + ".tipo_cert = 2 AND " + tcAlias + ".anulado = 0 AND " + tcAlias + ".ter_no_env = 1) ";
                     added = true;

                     break;
                  default:
                     break;
               }
            }
            lcCondicion += ")";
         }
         return lcCondicion;
      }
      /// <summary>
      /// Builds document-number filters for the fac or tic alias; any other alias gets an empty
      /// string. The borrador column reads filter keys starting with Factura, and the numero column
      /// reads keys starting with Factura1, each followed by Unico, Desde or Hasta.
      /// </summary>
      private string _getFiltroDocumentos( string tcAlias, string tcNumeroBorrador )
      {
         string lcPrefijo = "Factura";

         if( tcNumeroBorrador == "borrador" )
         {
            lcPrefijo = "Factura";
         }
         else if( tcNumeroBorrador == "numero" )
         {
            lcPrefijo = "Factura1";
         }


         string lcCondicion = String.Empty;

         switch( tcAlias )
         {
            case "fac":
               if( _lSerFact )
               {
                  // With series on, the single-value filter is skipped when it is present but
                  // blank. It is also skipped when it is 10 characters long and blank after the
                  // first two, which means only a series was entered; the series filters below
                  // then handle it. Example: "AB" followed by eight spaces adds no number filter.
                  if( !this._Filtros.ContainsKey( lcPrefijo + "Unico" ) || !String.IsNullOrWhiteSpace( Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Trim() ) )
                  {
                     if( !this._Filtros.ContainsKey( lcPrefijo + "Unico" ) || Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Length != 10 || !String.IsNullOrWhiteSpace( Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Substring( 2 ).Trim() ) )
                     {
                        lcCondicion += this._Filtro_String( this._Filtros, lcPrefijo, tcAlias, tcNumeroBorrador, _Operador_Condicional.None, false );
                     }
                  }
                  // Invoices keep the series inside the number, so the series filters compare the
                  // first two characters of the number column.
                  if( this._Filtros.ContainsKey( "LetraUnico" ) )
                  {
                     lcCondicion += " AND SUBSTRING(" + tcAlias + "." + tcNumeroBorrador + ", 1, 2) = " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraUnico" ] ) );
                  }
                  if( this._Filtros.ContainsKey( "LetraDesde" ) )
                  {
                     lcCondicion += " And SUBSTRING(" + tcAlias + "." + tcNumeroBorrador + ", 1, 2) >= " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraDesde" ] ) );
                  }
                  if( this._Filtros.ContainsKey( "LetraHasta" ) )
                  {
                     lcCondicion += " And SUBSTRING(" + tcAlias + "." + tcNumeroBorrador + ", 1, 2) <= " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraHasta" ] ) );
                  }

                  // A series list becomes And ( ... ) holding one equality per entry, joined by
                  // OR. An empty list adds nothing.
                  if( this._Filtros.ContainsKey( "LetraLista" ) && ( (List<string>) this._Filtros[ "LetraLista" ] ).Count > 0 )
                  {
                     int x = 0;

                     foreach( string lcLetra in (List<string>) this._Filtros[ "LetraLista" ] )
                     {
                        if( x == 0 )
                        {
                           lcCondicion += " And (";
                        }
                        else
                        {
                           lcCondicion += " OR ";
                        }

                        lcCondicion += " SUBSTRING(" + tcAlias + "." + tcNumeroBorrador + ", 1, 2) = " + DB.SQLString( lcLetra );
                        x++;
                     }

                     lcCondicion += ")";
                  }
               }
               else
               {
                  // Without series, the base string filter is applied to the column as it stands.
                  lcCondicion += this._Filtro_String( this._Filtros, lcPrefijo, tcAlias, tcNumeroBorrador, _Operador_Condicional.None, false );
               }
               break;
            case "tic":
               if( _lSerFact )
               {
                  if( !this._Filtros.ContainsKey( lcPrefijo + "Unico" ) || !String.IsNullOrWhiteSpace( Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Trim() ) )
                  {
                     if( !this._Filtros.ContainsKey( lcPrefijo + "Unico" ) || Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Length != 10 || !String.IsNullOrWhiteSpace( Convert.ToString( this._Filtros[ lcPrefijo + "Unico" ] ).Substring( 2 ).Trim() ) )
                     {
                        if( this._Filtros.ContainsKey( lcPrefijo + "Unico" ) )
                        {
                           // Tickets keep the series in tic.letra, so the value is split: the
                           // first two characters go to letra, and the rest, prefixed with two
                           // spaces, goes to the number column. Example: "B1" followed by six
                           // spaces and 45 gives letra B1 and a ten-character number, eight spaces
                           // then 45.
                           string lcValor = this._Filtros[ lcPrefijo + "Unico" ].ToString().Substring( 0, 2 );
                           string lcValorNumero = "  " + this._Filtros[ lcPrefijo + "Unico" ].ToString().Substring( 2 );

                           lcCondicion += " AND " + tcAlias + "." + tcNumeroBorrador + " = " + DB.SQLString( lcValorNumero ) + " AND " + tcAlias + ".letra = " + DB.SQLString( lcValor ) + " ";
                        }
                        else
                        {
                           // Desde and Hasta are used only when there is no Unico key. Each
                           // compares letra and number as two separate conditions.
                           if( this._Filtros.ContainsKey( lcPrefijo + "Desde" ) )
                           {
                              string lcValorDesde = this._Filtros[ lcPrefijo + "Desde" ].ToString().Substring( 0, 2 );
                              string lcValorNumeroDesde = "  " + this._Filtros[ lcPrefijo + "Desde" ].ToString().Substring( 2 );
                              lcCondicion += " AND " + tcAlias + "." + tcNumeroBorrador + " >= " + DB.SQLString( lcValorNumeroDesde ) + " AND " + tcAlias + ".letra >= " + DB.SQLString( lcValorDesde ) + " ";
                           }
                           if( this._Filtros.ContainsKey( lcPrefijo + "Hasta" ) )
                           {
                              string lcValorHasta = this._Filtros[ lcPrefijo + "Hasta" ].ToString().Substring( 0, 2 );
                              string lcValorNumeroHasta = "  " + this._Filtros[ lcPrefijo + "Hasta" ].ToString().Substring( 2 );
                              lcCondicion += " AND " + tcAlias + "." + tcNumeroBorrador + " <= " + DB.SQLString( lcValorNumeroHasta ) + " AND " + tcAlias + ".letra <= " + DB.SQLString( lcValorHasta ) + " ";
                           }
                        }
                     }
                  }
                  // Series filters compare tic.letra directly.
                  if( this._Filtros.ContainsKey( "LetraUnico" ) )
                  {
                     lcCondicion += " AND " + tcAlias + ".letra = " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraUnico" ] ) );
                  }
                  if( this._Filtros.ContainsKey( "LetraDesde" ) )
                  {
                     lcCondicion += " And " + tcAlias + ".letra >= " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraDesde" ] ) );
                  }
                  if( this._Filtros.ContainsKey( "LetraHasta" ) )
                  {
                     lcCondicion += " And " + tcAlias + ".letra <= " + DB.SQLString( Convert.ToString( this._Filtros[ "LetraHasta" ] ) );
                  }

                  if( this._Filtros.ContainsKey( "LetraLista" ) && ( (List<string>) this._Filtros[ "LetraLista" ] ).Count > 0 )
                  {
                     int x = 0;

                     foreach( string lcLetra in (List<string>) this._Filtros[ "LetraLista" ] )
                     {
                        if( x == 0 )
                        {
                           lcCondicion += " And (";
                        }
                        else
                        {
                           lcCondicion += " OR ";
                        }

                        lcCondicion += " " + tcAlias + ".letra = " + DB.SQLString( lcLetra );
                        x++;
                     }

                     lcCondicion += ")";
                  }
               }
               else
               {
                  // Without series, the base string filter is applied to the ticket column as it
                  // stands.
                  lcCondicion += this._Filtro_String( this._Filtros, lcPrefijo, tcAlias, tcNumeroBorrador, _Operador_Condicional.None, false );
               }
               break;
            default:
               break;
         }
         return lcCondicion;

      }

      /// <summary>
      /// Counts rows with sistema = 2 for the current company across FCFACTUVEN, FCTICKETS and
      /// ANFACTUVEN in one statement that adds three scalar subqueries. If no row comes back, the
      /// result is 0.
      /// </summary>
      private int GetNumeroFacturasVerifactu()
      {
         int numero = 0;


         string consultaSql = @"SELECT (SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "FCFACTUVEN" ) + @" 
                                      WHERE empresa = "+DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))+" AND sistema = 2) + " + Environment.NewLine +
                                        @"(SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "FCTICKETS" ) + @" 
                                      WHERE empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ) ) + " AND sistema = 2) + " + Environment.NewLine +
                                        @"(SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "ANFACTUVEN" ) + @" 
                                      WHERE empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ) ) + " AND sistema = 2) AS Total";

         DataTable dtResultado = new DataTable();
         DB.SQLExec( consultaSql, ref dtResultado, 0, false );

         if( dtResultado.Rows.Count > 0 )
         {
            numero += Convert.ToInt32( dtResultado.Rows[ 0 ][ 0 ] );
         }

         return numero;
      }
      
      /// <summary>
      /// Same count for sistema = 3. Together the two counts choose the estado expression, whether
      /// the state filter applies, and the label text.
      /// </summary>
      private int GetNumeroFacturasNoVerifactu()
      {
         int numero = 0;


         string consultaSql = @"SELECT (SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "FCFACTUVEN" ) + @" 
                                      WHERE empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ) ) + " AND sistema = 3) + " + Environment.NewLine +
                                        @"(SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "FCTICKETS" ) + @" 
                                      WHERE empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ) ) + " AND sistema = 3) + " + Environment.NewLine +
                                        @"(SELECT COUNT(*) 
                                      FROM " + DB.SQLDatabase( "FACTUCERT", "ANFACTUVEN" ) + @" 
                                      WHERE empresa = " + DB.SQLString( EW_GLOBAL._GetVariable( "wc_empresa" ) ) + " AND sistema = 3) AS Total";

         DataTable dtResultado = new DataTable();
         DB.SQLExec( consultaSql, ref dtResultado, 0, false );

         if( dtResultado.Rows.Count > 0 )
         {
            numero += Convert.ToInt32( dtResultado.Rows[ 0 ][ 0 ] );
         }

         return numero;
      }
      /// <summary>
      /// Record types offered in the checklist. Checked items are mapped to them through registros,
      /// not by their numeric values. TipoRegistroCheckedChanged matches item texts against these
      /// names with underscores replaced by spaces.
      /// </summary>
      private enum TipoRegistro
      {
         No_certificables,
         Borradores,
         Anulados_certificados,
         Certificados,
         Certificados_importados
      }
   }
}
