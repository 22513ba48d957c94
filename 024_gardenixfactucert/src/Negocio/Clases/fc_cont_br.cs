/*
 * Edits per-series document counters of table fc_cont_br in the FACTUCERT database, filtered by
 * year and company. _Load fills the key filters, runs the base load and reshapes the result so
 * that each certified series appears on one grid row, with its type 7 counter under Facturas and
 * its other counter under Tickets. _Save reverses that shape: each merged row becomes a type 7
 * item and gets a new type 6 sibling that carries the tickets counter. _ticketbaiConfig must be
 * assigned before _Load, because both the key filter and every new row read its company.
 */
#pragma warning disable 1591
namespace gardenix.factucert.Negocio.Clases
{
    using System;
    using System.Linq;
    using brinoria.interficies;
    using brinoria.ewbase;
    using System.Data;
    
    /// <summary>
    /// Grid maintenance typed by the nested Linia row class and Clave key class; CrearEstructura
    /// builds the column set once per instance.
    /// </summary>
    public class fc_cont_br : ewManteTRel<fc_cont_br.Linia, fc_cont_br.Clave> {
        
        /// <summary>
        /// Read once when the structure is built; it decides only whether the Tickets column is
        /// visible.
        /// </summary>
        bool TPVActivo;
        /// <summary>
        /// Public and set by the caller; _Load and NewRow read its _Empresa, so a null value at
        /// that point throws NullReferenceException.
        /// </summary>
        public ConfigFactuCert _ticketbaiConfig;
        
        // Eventos de fc_cont_br
        public event _Error_Validar_fc_cont_br_Handler _Error_Validar_fc_cont_br;
        /// <summary>
        /// Raised with the validation message each time the base reports a field value error,
        /// provided a handler is attached.
        /// </summary>
        public delegate void _Error_Validar_fc_cont_br_Handler ( string tcErrorMessage );

        /// <summary>
        /// Captured at construction and read again in _Load, so a year changed in the globals
        /// between the two is picked up; NewRow writes this value into each merged row.
        /// </summary>
        private string wc_any = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();
        private string wc_empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString();

        #region "++++++++++++++++++++++++++++++++++++++++++++++"
        

        /// <summary>
        /// Both constructors build the same column structure and take no other action.
        /// </summary>
        public fc_cont_br () { CrearEstructura(); }
        public fc_cont_br (string codigo) { CrearEstructura(); }

        /// <summary>
        /// Wires the two handlers, sets the browser properties and adds the nine grid columns in
        /// order: five hidden key fields, the series code and its name, then the two counters.
        /// </summary>
        private void CrearEstructura()
        {
            // Must run before the ContadorTPV column is configured, since that column's visibility
            // copies this flag.
            TPVActivo = brinoria.global.EW_GLOBAL._ModuloActivo("TPV");
            // Asignaciones de controladores de eventos
            _Error_Validar_Valor +=  new _Error_Validar_Valor_Handler (fc_cont_br__Error_Validar_Valor );
            _GridAsignado +=   new _GridAsignado_Handler( Fc_cont_br__GridAsignado );
            
            // Asignación de propiedades del Browser
            _DataBase =  "FACTUCERT" ;
            _Tabla =  "fc_cont_br" ;
            // _Condicion stays empty; _Load narrows the load through the Clave values of Ejercicio
            // and Empresa instead, which Clave marks as filters.
            _Condicion =  "" ;
            _Titulo_Browser =  "Buscar Serie" ;
            _TipoUpdate = default(TiposUpdate);
            
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFA = _AddCampoTRel("_Ejercicio","Ejercicio",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFA._AnchoColumna =  7 ;
            bEWFA._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFA._Editable =   true ;
            bEWFA._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFA._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFA._ExpandirPunto =   false ;
            bEWFA._FormatString =  "" ;
            bEWFA._PermiteDuplicados =  true ;
            bEWFA._TipoColumna =  gridColumnsTypes.Texto ;
            bEWFA._Titulo =  "EJERCICIO" ;
            bEWFA._Updatable =   true ;
            bEWFA._Validar_Asignar_Cargando =   false ;
            bEWFA._Validar_Dato_BaseDatos =  "" ;
            bEWFA._Validar_Dato_Campos =  "" ;
            bEWFA._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFA._Validar_Dato_Clave =  "" ;
            bEWFA._Validar_Dato_Tabla =  "" ;
            bEWFA._Visible =  false ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFB = _AddCampoTRel("_Empresa","Empresa",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFB._AnchoColumna =  7 ;
            bEWFB._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFB._Editable =   true ;
            bEWFB._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFB._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFB._ExpandirPunto =   false ;
            bEWFB._FormatString =  "" ;
            bEWFB._PermiteDuplicados =  true ;
            bEWFB._TipoColumna =  gridColumnsTypes.Texto ;
            bEWFB._Titulo =  "EMPRESA" ;
            bEWFB._Updatable =   true ;
            bEWFB._Validar_Asignar_Cargando =   false ;
            bEWFB._Validar_Dato_BaseDatos =  "" ;
            bEWFB._Validar_Dato_Campos =  "" ;
            bEWFB._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFB._Validar_Dato_Clave =  "" ;
            bEWFB._Validar_Dato_Tabla =  "" ;
            bEWFB._Visible =  false ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFC = _AddCampoTRel("_Sistema","Sistema",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFC._AnchoColumna =  7 ;
            bEWFC._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFC._Editable =   true ;
            bEWFC._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFC._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFC._ExpandirPunto =   false ;
            bEWFC._FormatString =  "" ;
            bEWFC._PermiteDuplicados =  true ;
            bEWFC._TipoColumna =  gridColumnsTypes.Entero ;
            bEWFC._Titulo =  "SISTEMA" ;
            bEWFC._Updatable =   true ;
            bEWFC._Validar_Asignar_Cargando =   false ;
            bEWFC._Validar_Dato_BaseDatos =  "" ;
            bEWFC._Validar_Dato_Campos =  "" ;
            bEWFC._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFC._Validar_Dato_Clave =  "" ;
            bEWFC._Validar_Dato_Tabla =  "" ;
            bEWFC._Visible =  false ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFD = _AddCampoTRel("_Territorio","Territorio",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFD._AnchoColumna =  7 ;
            bEWFD._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFD._Editable =   true ;
            bEWFD._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFD._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFD._ExpandirPunto =   false ;
            bEWFD._FormatString =  "" ;
            bEWFD._PermiteDuplicados =  true ;
            bEWFD._TipoColumna =  gridColumnsTypes.Entero ;
            bEWFD._Titulo =  "TERRITORIO" ;
            bEWFD._Updatable =   true ;
            bEWFD._Validar_Asignar_Cargando =   false ;
            bEWFD._Validar_Dato_BaseDatos =  "" ;
            bEWFD._Validar_Dato_Campos =  "" ;
            bEWFD._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFD._Validar_Dato_Clave =  "" ;
            bEWFD._Validar_Dato_Tabla =  "" ;
            bEWFD._Visible =  false ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFE = _AddCampoTRel("_Tipodoc","Tipodoc",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFE._AnchoColumna =  7 ;
            bEWFE._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFE._Editable =   true ;
            bEWFE._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFE._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFE._ExpandirPunto =   false ;
            bEWFE._FormatString =  "" ;
            bEWFE._PermiteDuplicados =  true ;
            bEWFE._TipoColumna =  gridColumnsTypes.Entero ;
            bEWFE._Titulo =  "TIPODOC" ;
            bEWFE._Updatable =   true ;
            bEWFE._Validar_Asignar_Cargando =   false ;
            bEWFE._Validar_Dato_BaseDatos =  "" ;
            bEWFE._Validar_Dato_Campos =  "" ;
            bEWFE._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFE._Validar_Dato_Clave =  "" ;
            bEWFE._Validar_Dato_Tabla =  "" ;
            bEWFE._Visible =  false ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFF = _AddCampoTRel("_Serie","Serie",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFF._AnchoColumna =  4 ;
            bEWFF._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFF._Editable =   true ;
            bEWFF._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFF._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFF._ExpandirPunto =   false ;
            bEWFF._FormatString =  "" ;
            bEWFF._PermiteDuplicados =  true ;
            bEWFF._TipoColumna =  gridColumnsTypes.Texto ;
            bEWFF._Titulo =  "Serie" ;
            bEWFF._Updatable =   true ;
            bEWFF._Validar_Asignar_Cargando =   false ;
            bEWFF._Validar_Dato_BaseDatos =  "COMUNES" ;
            bEWFF._Validar_Dato_Campos =  "NOMBRE" ;
            bEWFF._Validar_Dato_CampoTRel_Asignar =  "_Nomserie" ;
            bEWFF._Validar_Dato_Clave =  "CODIGO" ;
            bEWFF._Validar_Dato_Tabla =  "letras" ;
            bEWFF._Visible =  false ;
            // A browse button on the same letras table lists Codigo and Nombre, and the
            // maintenance button below names LETRAS as its maintenance.
            bEWFF._Browser =  new brinoria.botones.btBrowser();
            bEWFF._Browser._Campos =  "Codigo,Nombre" ;
            bEWFF._Browser._Campo_Predet =  "Nombre" ;
            bEWFF._Browser._Clave =  "CODIGO" ;
            bEWFF._Browser._DataBase =  "COMUNES" ;
            bEWFF._Browser._Tabla =  "letras" ;
            bEWFF._Browser._Titulo =  "Buscar Serie" ;
            bEWFF._Browser._Titulos_Campos =  "Código,Nombre" ;
            bEWFF._Mante =  new brinoria.botones.btMante();
            bEWFF._Mante._NombreManteNet =  "LETRAS" ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFG = _AddCampoTRel("_Nomserie","",   true, true, true, "", gridColumnsTypes.Texto, null,  0);
            bEWFG._AnchoColumna =  25 ;
            bEWFG._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFG._Editable =   false ;
            bEWFG._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFG._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFG._ExpandirPunto =   false ;
            bEWFG._FormatString =  "" ;
            bEWFG._PermiteDuplicados =  true ;
            bEWFG._TipoColumna =  gridColumnsTypes.Texto ;
            bEWFG._Titulo =  "Nombre" ;
            bEWFG._Updatable =   false ;
            bEWFG._Validar_Asignar_Cargando =   false ;
            bEWFG._Validar_Dato_BaseDatos =  "" ;
            bEWFG._Validar_Dato_Campos =  "" ;
            bEWFG._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFG._Validar_Dato_Clave =  "" ;
            bEWFG._Validar_Dato_Tabla =  "" ;
            bEWFG._Visible =  true ;
            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFH = _AddCampoTRel("_Contador","Contador",   true, true, true, "", gridColumnsTypes.Texto, null, 0 );
            bEWFH._AnchoColumna =  7 ;
            bEWFH._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFH._Editable =   true ;
            bEWFH._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFH._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFH._ExpandirPunto =   false ;
            bEWFH._FormatString =  "" ;
            bEWFH._PermiteDuplicados =  true ;
            bEWFH._TipoColumna =  gridColumnsTypes.Número ;
            bEWFH._Titulo =  "Facturas" ;
            bEWFH._Updatable =   true ;
            bEWFH._Validar_Asignar_Cargando =   false ;
            bEWFH._Validar_Dato_BaseDatos =  "" ;
            bEWFH._Validar_Dato_Campos =  "" ;
            bEWFH._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFH._Validar_Dato_Clave =  "" ;
            bEWFH._Validar_Dato_Tabla =  "" ;
            bEWFH._Visible =  true ;
            bEWFH._Mascara =  new ewMascara("9999999");
            bEWFH._Mascara._Mascara_Net =  "" ;
            bEWFH._Mascara._Rango_Min = 0;
            bEWFH._Mascara._Rango_Max = 9999999;

            // Función: _AddCampoTRel
            // Descripción: Agrega un campo al objeto fc_cont_br
            ewCampoTRel bEWFI = _AddCampoTRel("_ContadorTPV","ContadorTPV",   true, true, true, "", gridColumnsTypes.Texto, null, 0 );
            bEWFI._AnchoColumna =  7 ;
            bEWFI._AutoModeSizeColumna =  System.Windows.Forms.DataGridViewAutoSizeColumnMode.None ;
            bEWFI._Editable =   true ;
            bEWFI._Error_Duplicados =  "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo." ;
            bEWFI._Error_Validar_Dato =  "Ha introducido un valor que no se ha encontrado en su mantenimiento origen." ;
            bEWFI._ExpandirPunto =   false ;
            bEWFI._FormatString =  "" ;
            bEWFI._PermiteDuplicados =  true ;
            bEWFI._TipoColumna =  gridColumnsTypes.Número ;
            bEWFI._Titulo =  "Tickets" ;
            bEWFI._Updatable =   false ;
            bEWFI._Validar_Asignar_Cargando =   false ;
            bEWFI._Validar_Dato_BaseDatos =  "" ;
            bEWFI._Validar_Dato_Campos =  "" ;
            bEWFI._Validar_Dato_CampoTRel_Asignar =  "" ;
            bEWFI._Validar_Dato_Clave =  "" ;
            bEWFI._Validar_Dato_Tabla =  "" ;
            // Hidden when the TPV module is inactive, yet the value is still loaded and still
            // split on save.
            bEWFI._Visible =  TPVActivo;
            bEWFI._Mascara =  new ewMascara("99999999");
            bEWFI._Mascara._Mascara_Net =  "" ;
            bEWFI._Mascara._Rango_Min = 0;
            bEWFI._Mascara._Rango_Max = 99999999;
        }

        #endregion
        /// <summary>
        /// Wired to _GridAsignado in CrearEstructura; it takes no action when a grid is assigned.
        /// </summary>
        private void Fc_cont_br__GridAsignado()
        {
             
        }
        private void Fc_cont_br_ColumnStateChanged ( object sender, System.Windows.Forms.DataGridViewColumnStateChangedEventArgs e)
        {
             
        }
        /// <summary>
        /// Relays the message and refreshes only when at least one handler is attached; with none
        /// attached, the message is dropped and no refresh happens.
        /// </summary>
        private void fc_cont_br__Error_Validar_Valor ( string errorMessage)
        {
            if ( _Error_Validar_fc_cont_br != null ) {
                
                _Error_Validar_fc_cont_br( errorMessage);
                _Refresh();
            }
        }
        
        
        #pragma warning disable 1591
        /// <summary>
        /// Reloads the globals, sets the year and company filters, runs the base load, then
        /// replaces the items with the merged table built from _ConsultaInicial.
        /// </summary>
        public override void _Load()
        {
            wc_any = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();
            wc_empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
            _Claves._Ejercicio._Valor = wc_any;
            // The company filter comes from _ticketbaiConfig._Empresa, not from the global
            // wc_empresa.
            _Claves._Empresa._Valor = _ticketbaiConfig._Empresa;
            // Runs before the reshaping step, which reads _ConsultaInicial.
            _Load(true);
            DataTable dataTable = CrearColumnaContadorTPV();
            _LoadItems(dataTable);
        }
        /// <summary>
        /// Builds the grid table with the same schema as _ConsultaInicial (Clone copies columns,
        /// not rows) plus a decimal ContadorTPV column, then adds one row per certified series
        /// returned by FACTUCERT._GetSeriesCertificadas. Series in _ConsultaInicial that are not
        /// certified get no row. Example: series A stored with Tipodoc 7 Contador 120 and Tipodoc 6
        /// Contador 45 yields one row A with Contador 120, ContadorTPV 45 and Tipodoc 0.
        /// </summary>
        private DataTable CrearColumnaContadorTPV()
        { 
            DataTable dataTable = _ConsultaInicial.Clone();
            DataColumn columnaContadorTPV = new DataColumn("ContadorTPV", typeof(decimal));
            dataTable.Columns.Add(columnaContadorTPV);
            DataTable SeriesCertificadas = FACTUCERT._GetSeriesCertificadas();
            // With no certified series the table is returned empty, so _Load passes an empty table
            // to _LoadItems.
            if (SeriesCertificadas.Rows.Count > 0)
            {
                foreach (DataRow SerieCertificada in SeriesCertificadas.Rows)
                {
                    DataRow row;
                    // Single quotes in the code are doubled so the DataTable.Select filter
                    // expression stays a valid string literal; e.g. O'B becomes O''B.
                    DataRow[] foundRows = _ConsultaInicial.Select($"serie = '{SerieCertificada["codigo"].ToString().Replace("'", "''")}'");
                    // A certified series with no stored counters still gets a row, with both
                    // counters at 0.
                    if (foundRows.Count() == 0)
                    {
                        row = NewRow(dataTable, SerieCertificada["codigo"].ToString());
                    }
                    else
                    {
                        foreach (DataRow foundRow in foundRows)
                        {
                            // Looks up the output table rather than the source, so several stored
                            // rows of the same series merge into one grid row; this works because
                            // NewRow adds each row to the table before returning.
                            DataRow[] foundDataRows = dataTable.Select($"serie = '{foundRow["serie"].ToString().Replace("'", "''")}'");
                            if (foundDataRows.Count() == 0)
                            {
                                row = NewRow(dataTable, foundRow["serie"].ToString());
                            }
                            else
                            {
                                row = foundDataRows[0];
                            }

                            // Type 7 rows feed Contador and any other type feeds ContadorTPV; when
                            // two stored rows land in the same column, the later one processed
                            // wins.
                            if (Convert.ToInt32(foundRow["Tipodoc"]) == 7)
                            {
                                row["Contador"] = foundRow["Contador"];
                            }
                            else
                            {
                                row["ContadorTPV"] = foundRow["Contador"];
                            }
                        }
                    }
                    
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Creates and appends a merged row with the current year and config company, Sistema,
        /// Territorio and Tipodoc set to 0, and both counters at 0, even when the stored rows carry
        /// other Sistema or Territorio values. Tipodoc 0 is the marker _Save looks for.
        /// </summary>
        private DataRow NewRow(DataTable dataTable, string serie )
        { 
                DataRow row = dataTable.NewRow();
                row["Ejercicio"] = wc_any;
                row["Empresa"] = _ticketbaiConfig._Empresa;
                row["Sistema"] = 0;
                row["Territorio"] = 0;
                row["Serie"] = serie;
                row["Tipodoc"] = 0;
                row["Contador"] = 0;
                row["ContadorTPV"] = 0;
                // Added here, before the caller sets counters, so the next Select on the table can
                // find it.
                dataTable.Rows.Add(row);
                return row;
        }

        /// <summary>
        /// Splits every merged item before the base save: the item becomes type 7 and keeps
        /// Contador, while a new item from _NewItem(-1) copies its keys and name with Tipodoc 6 and
        /// _Contador taken from ContadorTPV. Example: A with Contador 120 and ContadorTPV 45 saves
        /// as A type 7 with 120 and A type 6 with 45. Items already typed 7 or 6 are left as they
        /// are, so a second save without reloading adds no more items.
        /// </summary>
        public override bool _Save()
        {
            bool TPVConectadoExConsolida = false;
            // When _protectedGrid has a data source, it is cleared while items are added and set
            // to _Items afterward; the flag records whether to rebind.
            if (_protectedGrid != null && _protectedGrid.DataSource != null)
            {
                TPVConectadoExConsolida = true;
                _protectedGrid.DataSource = null;
            }
            
            // _Items.Count is read on every pass; items created here carry Tipodoc 6, so even if
            // they join _Items during the loop they are not split again.
            for (int i = 0; i < _Items.Count; i++)
            {
                Linia item = _Items[i];
                if (item._Tipodoc == 0)
                {
                    Linia lineaTPV = _NewItem(-1);
                    lineaTPV._Contador = item._ContadorTPV;
                    lineaTPV._Ejercicio = item._Ejercicio;
                    lineaTPV._Empresa = item._Empresa;
                    lineaTPV._Nomserie = item._Nomserie;
                    lineaTPV._Serie = item._Serie;
                    lineaTPV._Sistema = item._Sistema;
                    lineaTPV._Territorio = item._Territorio;
                    lineaTPV._Tipodoc = 6;
                    item._Tipodoc = 7;
                }
            }

            if (TPVConectadoExConsolida)
            {
                _protectedGrid.DataSource = _Items;
            }
            // The base save runs only after the grid is rebound, with the split items in place.
            return base._Save();
        }
        #pragma warning restore 1591
        
        #region Espacio de nombres Clave - Linia
        /// <summary>
        /// Implementa la clave del objeto fc_cont_br
        /// </summary>
        public class Clave : IClaves {
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna EJERCICIO del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Ejercicio { get; set; }
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna EMPRESA del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Empresa { get; set; }
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna SERIE del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Serie { get; set; }
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna SISTEMA del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Sistema { get; set; }
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna TERRITORIO del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Territorio { get; set; }
            
            /// <summary>
            /// Acceso a la codigo asociada a la columna TIPODOC del registro VFP: fc_cont_br
            /// </summary>
            /// <value>Representa un objeto ClaveTRel </value>
            /// <returns>Devuelve un objeto ClaveTRel</returns>
            public ClaveTRel _Tipodoc { get; set; }
            
            
            
            #pragma warning disable 1591
            /// <summary>
            /// Ejercicio and Empresa act as filters that _Load fills; Serie and Tipodoc form the
            /// key, starting at an empty string and 0; Sistema and Territorio are neither filter
            /// nor key.
            /// </summary>
            public Clave () {
                this._Ejercicio = new ClaveTRel();
                this._Ejercicio._EsFiltro = true;
                this._Empresa = new ClaveTRel();
                this._Empresa._EsFiltro = true;
                this._Serie = new ClaveTRel();
                this._Serie._EsFiltro = false;
                this._Serie._EsClave = true;
                this._Serie._Valor = "";
                this._Tipodoc = new ClaveTRel();
                this._Tipodoc._EsFiltro = false;
                this._Tipodoc._EsClave = true;
                this._Tipodoc._Valor = 0;
                this._Sistema = new ClaveTRel();
                this._Sistema._EsFiltro = false;
                this._Territorio = new ClaveTRel();
                this._Territorio._EsFiltro = false;

            }
            #pragma warning restore 1591
        }
        
        /// <summary>
        /// Implementa los campos del Linia del Grid
        /// </summary>
        public class Linia : ILinTRel {
            #pragma warning disable 1591
            /// <summary>
            /// String fields start as empty strings, so the first _Serie assignment can call Trim
            /// on the stored value.
            /// </summary>
            private string _privateEjercicio = "";
            private string _privateEmpresa = "";
            private int _privateSistema;
            private int _privateTerritorio;
            private int _privateTipodoc;
            private string _privateSerie = "";
            private string _privateNomserie = "";
            /// <summary>
            /// Contador and ContadorTPV hold the Facturas and Tickets values; _Save moves
            /// ContadorTPV into the _Contador of the type 6 item.
            /// </summary>
            private decimal _privateContador;
            private decimal _privateContadorTPV;
            /// <summary>
            /// Set through _Parent; the _Serie setter calls back into this owner to validate and to
            /// call _Exportar_Null.
            /// </summary>
            private fc_cont_br loParent;
            #pragma warning restore 1591
            public string _Ejercicio {
                get {
                    return _privateEjercicio;
                }
                set {
                    _privateEjercicio = value;
                }
            }
            
            public string _Empresa {
                get {
                    return _privateEmpresa;
                }
                set {
                    _privateEmpresa = value;
                }
            }
            
            public int _Sistema {
                get {
                    return _privateSistema;
                }
                set {
                    _privateSistema = value;
                }
            }
            
            public int _Territorio {
                get {
                    return _privateTerritorio;
                }
                set {
                    _privateTerritorio = value;
                }
            }
            
            public int _Tipodoc {
                get {
                    return _privateTipodoc;
                }
                set {
                    _privateTipodoc = value;
                }
            }
            
            public string _Serie {
                get {
                    return _privateSerie;
                }
                // A changed code, compared after Trim, is offered to the parent's
                // CamposTRel_Validar_Valor, and when that returns true the old code is kept. Only
                // a code that still differs is stored, followed by _Exportar_Null on the parent.
                set {
                    if (_privateSerie.Trim() != value.Trim()) {
                        // Si el Padre contiene ganchos de Validación de Datos
                        // lanzamos el evento de validación de datos así los ganchos
                        // que se han preparado en Padre pueden interecpetarlo
                        if (loParent != null && loParent.CamposTRel_Validar_Valor("_Serie", value, this)) {
                            value=_privateSerie;
                        }
                    }
                    if (_privateSerie.Trim() != value.Trim()) {
                        _privateSerie = value;
                        loParent._Exportar_Null();
                    }
                    // Each assignment with a non-blank code, changed or not, prefixes the code to
                    // the current _Nomserie; e.g. code A and name Norte give A - Norte. A
                    // _Nomserie assigned afterward replaces the whole text.
                    if (!string.IsNullOrWhiteSpace(_privateSerie))
                    {
                        _privateNomserie = _privateSerie + " - " + _privateNomserie;
                    }
                }
            }
            
            public string _Nomserie {
                get {
                    return _privateNomserie;
                }
                set {
                    _privateNomserie = value;
                }
            }
            
            public decimal _Contador {
                get {
                    return _privateContador;
                }
                set {
                    _privateContador = value;
                }
            }
            public decimal _ContadorTPV
            {
                get
                {
                    return _privateContadorTPV;
                }
                set
                {
                    _privateContadorTPV = value;
                }
            }
            #pragma warning disable 1591
            
            
            /// <summary>
            /// The setter casts to fc_cont_br, so any other non-null object throws
            /// InvalidCastException; null is accepted.
            /// </summary>
            public object _Parent {
                get {
                    return loParent;
                }
                set {
                    loParent = (fc_cont_br)value;
                }
            }
            
            public Linia () {}
            #pragma warning restore 1591
            
            #pragma warning disable 1591
            /// <summary>
            /// Every row counts as complete, whatever its values.
            /// </summary>
            public bool Fila_Plena() {
                // Devuelve que el registro cumple con los requisitos mínimos para ser almacenado
                return true;
            }
            #pragma warning restore 1591
            
        }
        #endregion

    }
}
#pragma warning restore 1591
