/*
 * Extends the per-series counter maintenance with two read-only check columns: one marks a series
 * as not certifiable, the other as certified and sent by third parties. It also guards edits to
 * the invoice and ticket counters. Construction registers the columns and subscribes to the
 * parent's grid-assigned event, which captures the inner grid and wires its paint and edit events.
 * _Load fills both flags for each line from the fcletras row whose Letra matches the series, and
 * the row pre-paint handler copies them into the cells. CellBeginEdit stores the counter in
 * lnOldValue, and CellEndEdit compares the edited value against it.
 */
namespace gardenix.factucert.Negocio.Clases
{
   using Negocio;
   using brinoria.empresa;
   using brinoria.ewbase;
   using brinoria.interficies;
   using brinoria.objetos;
   using brinoria.objetos.UserControls;
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Windows.Forms;
   using brinoria.db;
   using static brinoria.functions.FUNCTIONS;

   /// <summary>
   /// Typed extension whose Linia holds the two flags and whose Clave mirrors the company and
   /// series code keys of the parent counter lines.
   /// </summary>
   public class ContadoresSerie_ext : _ExtensionManteTRel<ContadoresSerie_ext.Linia, ContadoresSerie_ext.Clave>
   {
      #region propiedades
      /// <summary>
      /// Concrete grid resolved when the parent assigns its grid; it stays null until then, which
      /// is why Mostrar_ContadoresSerie_ext checks it before touching columns.
      /// </summary>
      ewgrid gridcontadores;
      private ewCampoTRel _NoCertificable_ContadoresSerie_ext;
      /// <summary>
      /// Used both as the grid column name and as the property name passed to _SetValue in Linia,
      /// so the cell and the line property stay matched by this one string.
      /// </summary>
      private const string MTRELTERCEROS = "_CertificadaPorTerceros_ContadoresSerie_ext";
      /// <summary>
      /// Resolved dynamically on every access from the parent's main maintenance add-on dictionary,
      /// keyed by the add-on name, so it always reflects the currently loaded configuration.
      /// </summary>
      private ConfigFactuCert ticketbaiConfig => ((dynamic)ManteTRelPrincipal)._ewMantePrincipal._Addons[FACTUCERT._NombreAddOn];
      /// <summary>
      /// Counter value captured when a _Facturas or _Tickets cell starts editing and compared in
      /// CellEndEdit; only one cell edits at a time, so one field serves both columns.
      /// </summary>
      int lnOldValue;
      int lnNewValue;
      #endregion propiedades

      #region constructores
      /// <summary>
      ///Constructor
      /// </summary>
      public ContadoresSerie_ext()
      {
         // Without a parent maintenance the structure is still built, but the event subscription
         // at the end of CrearEstructura casts ManteTRelPrincipal.
         CrearEstructura();
      }

      /// <summary>
      ///Constructor
      /// </summary>
      public ContadoresSerie_ext(IManteTRel _manteTRelPrincipal, int _ordenAddon)
      {
         // The order matters: ManteTRelPrincipal must be set before CrearEstructura, because that
         // method subscribes to the parent's _GridAsignado event.
         OrdenAddon = _ordenAddon;
         ManteTRelPrincipal = _manteTRelPrincipal;
         CrearEstructura();
      }
      #endregion constructores

      #region eventos
      /// <summary>
      /// Definición de campos
      /// </summary>
      private void CrearEstructura()
      {
         // No table or condition is configured for the extension itself; the flag values are read
         // per series in _Load instead.
         _DataBase = "";
         _Tabla = "";
         _Condicion = "";
         _Titulo_Browser = "Buscar ContadoresSerie_ext";

         // Campos claves
         _AddCampoTRel("_Empresa_ContadoresSerie_ext", "Empresa", false, false, false, "", gridColumnsTypes.Texto, null, 0, null, "");
         _AddCampoTRel("_Codigo_ContadoresSerie_ext", "Codigo", false, false, false, "", gridColumnsTypes.Texto, null, 0, null, "");

         // Logical column, width 7, neither editable nor updatable, and allowing duplicates
         // because many series can share the same flag value.
         _NoCertificable_ContadoresSerie_ext = _AddCampoTRel("_NoCertificable_ContadoresSerie_ext", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
         _NoCertificable_ContadoresSerie_ext._AnchoColumna = 7;
         _NoCertificable_ContadoresSerie_ext._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
         _NoCertificable_ContadoresSerie_ext._Editable = false;
         _NoCertificable_ContadoresSerie_ext._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
         _NoCertificable_ContadoresSerie_ext._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
         _NoCertificable_ContadoresSerie_ext._ExpandirPunto = false;
         _NoCertificable_ContadoresSerie_ext._FormatString = "";
         _NoCertificable_ContadoresSerie_ext._PermiteDuplicados = true;
         _NoCertificable_ContadoresSerie_ext._TipoColumna = gridColumnsTypes.Lógico;
         _NoCertificable_ContadoresSerie_ext._Titulo = "No Certificable";
         _NoCertificable_ContadoresSerie_ext._Updatable = false;
         _NoCertificable_ContadoresSerie_ext._Validar_Asignar_Cargando = false;
         _NoCertificable_ContadoresSerie_ext._Validar_Dato_BaseDatos = "";
         _NoCertificable_ContadoresSerie_ext._Validar_Dato_Campos = "";
         _NoCertificable_ContadoresSerie_ext._Validar_Dato_CampoTRel_Asignar = "";
         _NoCertificable_ContadoresSerie_ext._Validar_Dato_Clave = "";
         _NoCertificable_ContadoresSerie_ext._Validar_Dato_Tabla = "";
         _NoCertificable_ContadoresSerie_ext._Visible = true;

         // Registers the third-party flag column with the same settings pattern, width 14 and its
         // own title.
         AddCampoTreLCertificadaTerceros();


         // Eventos de estructura 
         ( (Empresa.ContadoresSerie)ManteTRelPrincipal)._GridAsignado += ContadoresSerie_ext__GridAsignado;
      }

      /// <summary>
      /// Defines the third-party flag column under the MTRELTERCEROS name, so the grid, the cell
      /// lookups and Linia all use the same identifier.
      /// </summary>
      private void AddCampoTreLCertificadaTerceros()
      {
        _NoCertificable_ContadoresSerie_ext = _AddCampoTRel(MTRELTERCEROS, "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
        _NoCertificable_ContadoresSerie_ext._AnchoColumna = 14;
        _NoCertificable_ContadoresSerie_ext._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
        _NoCertificable_ContadoresSerie_ext._Editable = false;
        _NoCertificable_ContadoresSerie_ext._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
        _NoCertificable_ContadoresSerie_ext._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
        _NoCertificable_ContadoresSerie_ext._ExpandirPunto = false;
        _NoCertificable_ContadoresSerie_ext._FormatString = "";
        _NoCertificable_ContadoresSerie_ext._PermiteDuplicados = true;
        _NoCertificable_ContadoresSerie_ext._TipoColumna = gridColumnsTypes.Lógico;
        _NoCertificable_ContadoresSerie_ext._Titulo = "Certificada y enviada por terceros";
        _NoCertificable_ContadoresSerie_ext._Updatable = false;
        _NoCertificable_ContadoresSerie_ext._Validar_Asignar_Cargando = false;
        _NoCertificable_ContadoresSerie_ext._Validar_Dato_BaseDatos = "";
        _NoCertificable_ContadoresSerie_ext._Validar_Dato_Campos = "";
        _NoCertificable_ContadoresSerie_ext._Validar_Dato_CampoTRel_Asignar = "";
        _NoCertificable_ContadoresSerie_ext._Validar_Dato_Clave = "";
        _NoCertificable_ContadoresSerie_ext._Validar_Dato_Tabla = "";
      }

        /// <summary>
        /// Runs once the parent assigns its grid: it resolves the concrete ewgrid, fixes row
        /// handling, wires the paint and edit handlers and applies column visibility.
        /// </summary>
        private void ContadoresSerie_ext__GridAsignado()
      {
         // The event can fire before a grid exists; nothing is wired in that case.
         if (_Grid == null) return;

         // A Mantegrid wraps the real grid and exposes it through _Grid; a plain ewgrid is used
         // directly and gets fixed header height and a minimum width.
         if (_Grid is Mantegrid)
            gridcontadores = ((Mantegrid)_Grid)._Grid;
         else
         {
            gridcontadores = (ewgrid)_Grid;
            gridcontadores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Widens narrow grids so the extra columns fit, e.g. a width of 600 becomes 700, while
            // 680 stays as it is.
            if (gridcontadores.Width < 650) gridcontadores.Width = 700;
         }

         // Rows mirror the existing series counters, so the grid cannot add or delete them.
         gridcontadores.AllowUserToAddRows = false;
         gridcontadores.AllowUserToDeleteRows = false;

         gridcontadores.RowPrePaint += gridcontadores_RowPrePaint;
         gridcontadores.CellBeginEdit += gridcontadores_CellBeginEdit;
         gridcontadores.CellEndEdit += Gridcontadores_CellEndEdit;

         // Column read-only is set here, and CellBeginEdit also cancels any edit on both flag
         // columns.
         gridcontadores.Columns["_NoCertificable_ContadoresSerie_ext"].ReadOnly = true;
         gridcontadores.Columns[MTRELTERCEROS].ReadOnly = true;

         Mostrar_ContadoresSerie_ext();
      }


      /// <summary>
      /// Enforces counter correlation for certified series: a lower value is reverted with an
      /// error, a higher value needs a Yes/No confirmation, and an unchanged value passes silently.
      /// </summary>
      private void Gridcontadores_CellEndEdit(object sender, DataGridViewCellEventArgs e)
      {
         // The _Facturas column is indexed without a Contains check, so the grid must have it.
         if (e.ColumnIndex == gridcontadores.Columns["_Facturas"].Index)
         {
            // Se valida que el contador de la serie se haya incrementado y no disminuido
            ContadoresSerie_ext.Linia oLinea = _Get_Linea_Ext((ILinTRel)gridcontadores.Rows[e.RowIndex].DataBoundItem);
            // The check applies only when the series is certifiable, certified billing is active
            // today for the maintained company, and at least one certified invoice exists for the
            // series.
            if (
               !oLinea._NoCertificable_ContadoresSerie_ext
               && esEmpresaFactuCert()
               && FACTUCERT._GetFacturasCertificadasPorSerie(oLinea._Codigo_ContadoresSerie_ext, true, ticketbaiConfig._Empresa, true) > 0
               )
            {
               // Convert.ToInt32 turns a null cell into 0 and throws on non-numeric text. Example:
               // with lnOldValue 120, typing 118 reverts to 120 with an error, while 125 asks for
               // confirmation.
               lnNewValue = Convert.ToInt32(gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
               if (lnNewValue < lnOldValue)
               {
                  _MessageBox("Serie utilizada en Facturas certificadas, existe obligación de correlación de contador, imposible modificar el valor.", "Contadores", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  // Restores the value captured in CellBeginEdit.
                  gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lnOldValue;
               }
               else if (lnNewValue > lnOldValue)
               {
                  // cambiando el contador a un valor que no se corresponde con los registros del log.
                  if (_MessageBox("La modificación del contador de facturas certificables sólo debería realizarse si se ha perdido información de los registros de certificación y no ha sido posible recuperarla mediante una copia de seguridad, para indicar el número de factura que debería emitirse a continuación." + Environment.NewLine + Environment.NewLine +
                                 "Los registros perdidos deben volver a registrarse utilizando una Serie No Certificable, indicando en el nº de factura expedición el número con el que se emitieron e indicando en observaciones el motivo del registro de estas facturas." + Environment.NewLine + Environment.NewLine +
                                 "Sobre las siguientes facturas certificables que se emitirán a partir del contador modificado:" + Environment.NewLine +
                                 "  · Con sistema TBAI o VERI*FACTU se recibirá un aviso de rotura de encadenamiento, pero la factura se aceptará." + Environment.NewLine +
                                 "  · Con sistema NO VERI*FACTU, se registrará un Evento de error de encadenamiento, pero se podrá seguir certificando." + Environment.NewLine + Environment.NewLine +
                                 "¿Confirmas que necesitas modificar el contador de las facturas?",
                                 "Contadores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                  {
                     // Answering No restores the previous counter, so the edit has no effect.
                     gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lnOldValue;
                  }
                  else
                  {
                     // Only the invoice branch records an accepted increase in the analysis log,
                     // with the old and new values.
                     DB.Escribir_En_Log_Analisis("Se ha modificado el contador de facturas certificables de la serie " + oLinea._Codigo_ContadoresSerie_ext + " a un valor superior. "
                        + string.Format("Valor anterior: {0}, valor nuevo: {1}.", lnOldValue, lnNewValue));
                  }
               }
            }
         }

         // The _Tickets column is optional; Contains avoids indexing a missing column, whose
         // lookup would give no column to read Index from.
         if (gridcontadores.Columns.Contains("_Tickets") &&
            e.ColumnIndex == gridcontadores.Columns["_Tickets"].Index)
         {
            // Se valida que el contador de la serie se haya incrementado y no disminuido
            ContadoresSerie_ext.Linia oLinea = _Get_Linea_Ext((ILinTRel)gridcontadores.Rows[e.RowIndex].DataBoundItem);
            // Same guard as for invoices, but here the ticket count only needs to be non-zero.
            if (
               !oLinea._NoCertificable_ContadoresSerie_ext
               && esEmpresaFactuCert()
               && FACTUCERT._GetTicketsCertificadosPorSerie(oLinea._Codigo_ContadoresSerie_ext, true, ticketbaiConfig._Empresa) != 0
               )
            {
               lnNewValue = Convert.ToInt32(gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
               if (lnNewValue < lnOldValue)
               {
                  _MessageBox("Serie utilizada en Tickets certificados, existe obligación de correlación de contador, imposible modificar el valor.", "Contadores", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lnOldValue;
                  // Leaves the handler right after reverting, as nothing else remains to check for
                  // this cell.
                  return;
               }
               else if (lnNewValue > lnOldValue)
               {
                  // cambiando el contador a un valor que no se corresponde con los registros del log.
                  if (_MessageBox("La modificación del contador de tickets certificables sólo debería realizarse si se ha perdido información de los registros de certificación y no ha sido posible recuperarla mediante una copia de seguridad, para indicar el número de ticket que debería emitirse a continuación." + Environment.NewLine + Environment.NewLine +
                                 "Los registros perdidos deben volver a registrarse utilizando una Serie No Certificable, indicando en el nº de ticket expedición el número con el que se emitieron e indicando en observaciones el motivo del registro de estos tickets." + Environment.NewLine + Environment.NewLine +
                                 "Sobre los siguientes tickets certificables que se emitirán a partir del contador modificado:" + Environment.NewLine +
                                 "  · Con sistema TBAI o VERI*FACTU se recibirá un aviso de rotura de encadenamiento, pero el ticket se aceptará." + Environment.NewLine +
                                 "  · Con sistema NO VERI*FACTU, se registrará un Evento de error de encadenamiento, pero se podrá seguir certificando." + Environment.NewLine + Environment.NewLine +
                                 "¿Confirmas que necesitas modificar el contador de las tickets?",
                                 "Contadores", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                  {
                     // Answering No restores the previous ticket counter; accepting keeps the new
                     // value without writing a log entry.
                     gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = lnOldValue;
                  }
               }
            }
         }

      }


        /// <summary>
        /// Chooses the add-on configuration for the company being maintained and reports whether
        /// certified billing counts as active today. The global configuration is used when its
        /// company code matches, ignoring case and surrounding spaces (e.g. "EMP01 " and "emp01"
        /// match). Otherwise the company is loaded and its own FACTUCERT add-on is used when it is
        /// a ConfigFactuCert; if not, the global one is kept.
        /// </summary>
        private bool esEmpresaFactuCert()
        {
            ConfigFactuCert ticketbaiConfig = FACTUCERT._FactuCertConfig;

            if (FACTUCERT._FactuCertConfig._Empresa.ToLower().Trim() != ((dynamic)ManteTRelPrincipal)._CodigoEmpresa.ToLower().Trim())
            {
                Empresa empresa = new Empresa(((dynamic)ManteTRelPrincipal)._CodigoEmpresa);
                if (empresa != null && empresa._Addons["FACTUCERT"] is ConfigFactuCert)
                    ticketbaiConfig = (ConfigFactuCert)empresa._Addons["FACTUCERT"];

            }

            return FACTUCERT.SeConsideraActivadaFacturacionCertificada(DateTime.Today, ticketbaiConfig);

        }


        /// <summary>
        /// Records the counter value before editing starts so CellEndEdit can compare against it,
        /// and blocks editing of both flag columns.
        /// </summary>
        private void gridcontadores_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
      {
         // As in CellEndEdit, _Facturas must exist in the grid, while _Tickets is checked for
         // first.
         if (e.ColumnIndex == gridcontadores.Columns["_Facturas"].Index)
         {
            lnOldValue = Convert.ToInt32(gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
         }

         if (gridcontadores.Columns.Contains("_Tickets") &&
            e.ColumnIndex == gridcontadores.Columns["_Tickets"].Index)
         {
            lnOldValue = Convert.ToInt32(gridcontadores.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
         }


         if (e.ColumnIndex == gridcontadores.Columns["_NoCertificable_ContadoresSerie_ext"].Index
            || e.ColumnIndex == gridcontadores.Columns[MTRELTERCEROS].Index)
         {
            // Cancelling here stops keyboard or click edits even if ReadOnly were reset elsewhere.
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Whenever any row is about to paint, copies the flags of every bound line into their cells,
      /// keeping the unbound flag cells in step with the lines filled in _Load.
      /// </summary>
      private void gridcontadores_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
      {
         // With the add-on inactive the flag cells are left untouched.
         if (!ticketbaiConfig._Activar) return;

         foreach (DataGridViewRow row in gridcontadores.Rows)
         {
            ContadoresSerie_ext.Linia oLinea = _Get_Linea_Ext((ILinTRel)row.DataBoundItem);

            // Rows whose bound item has no extension line are skipped, so their cells keep
            // whatever they held.
            if (oLinea != null)
            {
               row.Cells["_NoCertificable_ContadoresSerie_ext"].Value = oLinea._NoCertificable_ContadoresSerie_ext;
               row.Cells[MTRELTERCEROS].Value = oLinea._CertificadaPorTerceros_ContadoresSerie_ext;
            }
         }
      }

      /// <summary>
      /// Sets column visibility from the add-on state: the not-certifiable column shows only when
      /// active, and the third-party column shows only when active and the configured territory is
      /// 3.
      /// </summary>
      private void Mostrar_ContadoresSerie_ext()
      {
         if (gridcontadores != null)
         {
            // In the inactive branch the third-party column's grid visibility is not changed.
            if (!ticketbaiConfig._Activar)
            {
               gridcontadores.Columns["_NoCertificable_ContadoresSerie_ext"].Visible = false;
                  _NoCertificable_ContadoresSerie_ext._Visible = false;
            }
            else
            {            
               gridcontadores.Columns["_NoCertificable_ContadoresSerie_ext"].Visible = true;
               _NoCertificable_ContadoresSerie_ext._Visible = true;
               gridcontadores.Columns[MTRELTERCEROS].Visible = FACTUCERT._FactuCertConfig._Territorio == 3;
            }
         }
      }

      /// <summary>
      /// After the base load, refreshes column visibility and fills both flags of every line from
      /// the add-on's fcletras table.
      /// </summary>
      public override void _Load()
      {
         base._Load();

         //Al cargar el mantenimiento
         if (_eBeforeAfter == TipoExecute.After)
         {
            Mostrar_ContadoresSerie_ext();

            foreach (ContadoresSerie_ext.Linia item in _Items)
            {
               // Each extension line points to its parent counter line, whose _Serie is the key
               // used in the lookup.
               Empresa.ContadoresSerie.ContadorSerie _linia = (Empresa.ContadoresSerie.ContadorSerie)item.LiniaManteTRelPrincipal;

               // Both flags default to false, so a series with no fcletras row reads as
               // certifiable and not third-party.
               bool lNoCertificable = false;
               bool lCertificadaPorTerceros = false;

               // Looks up the fcletras row whose Letra equals the series through the add-on's
               // connection; no_cert and terceros are read from the returned column dictionary.
               Dictionary<string, object> dicValoresTbl = brinoria.db.DB.SQLREGValor("fcletras", "Letra", _linia._Serie, FACTUCERT._NombreAddOn);
               if (dicValoresTbl != null && dicValoresTbl.Count > 0)
               {
                  lNoCertificable = Convert.ToBoolean(dicValoresTbl["no_cert"]);
                  lCertificadaPorTerceros = Convert.ToBoolean(dicValoresTbl["terceros"]);
               }
               // These assignments go through _SetValue, and RowPrePaint later copies the values
               // into the grid cells.
               item._NoCertificable_ContadoresSerie_ext = lNoCertificable;
               item._CertificadaPorTerceros_ContadoresSerie_ext = lCertificadaPorTerceros;
            }
            
         }
      }

      /// <summary>
      /// Saves through the base implementation and then reapplies column visibility, returning the
      /// base result unchanged.
      /// </summary>
      public override bool _Save()
      {
         bool _ok = base._Save();
         Mostrar_ContadoresSerie_ext();
         return _ok;
      }

      #endregion eventos


      #region clases
      /// <summary>
      /// Clase que representa la parte de CLAVE de Principal_ext.
      /// </summary>
      public class Clave : IClaves
      {

         public ClaveTRel _Empresa_ContadoresSerie_ext { get; set; }
         public ClaveTRel _Codigo_ContadoresSerie_ext { get; set; }

         /// <summary>
         /// Both key parts are marked as filters, so lines are selected by company and series code.
         /// </summary>
         public Clave()
         {
            _Empresa_ContadoresSerie_ext = new ClaveTRel();
            _Empresa_ContadoresSerie_ext._EsFiltro = true;

            _Codigo_ContadoresSerie_ext = new ClaveTRel();
            _Codigo_ContadoresSerie_ext._EsFiltro = true;
         }
      }

      /// <summary>
      /// Clase que representa la oarte de IClaves de la Línia de Principal_ext
      /// </summary>
      public class Linia : LinTRelBase
      {
         #region Clave
         /// <summary>
         /// [Text, Key=True, Null=False, Unic=False, Rellenar=True, Len=20, Def="", DataBase="empresa", Taula="Empresa"]
         /// </summary>
         public string _Empresa_ContadoresSerie_ext
         {
            get { return _privateEmpresa; }
            // _SetValue receives the property name, which must match the field registered with
            // _AddCampoTRel.
            set { _SetValue(ref _privateEmpresa, value, "_Empresa_ContadoresSerie_ext"); }
         }
         private string _privateEmpresa = "";

         /// <summary>
         /// [Text, Key=True, Null=False, Unic=False, Rellenar=True, Len=20, Def="", DataBase="empresa", Taula="Empresa"]
         /// </summary>
         public string _Codigo_ContadoresSerie_ext
         {
            get { return _privateCodigo; }
            set { _SetValue(ref _privateCodigo, value, "_Codigo_ContadoresSerie_ext"); }
         }
         private string _privateCodigo = "";

         #endregion

         /// <summary>
         /// [Bool, Key=False, Null=True, Unic=False, Rellenar=False, Len=0, Def="", DataBase="", Taula=""]
         /// </summary>
         public bool _NoCertificable_ContadoresSerie_ext
         {
            get { return _privateNoCertificable; }
            set { _SetValue(ref _privateNoCertificable, value, "_NoCertificable_ContadoresSerie_ext"); }
         }
         private bool _privateNoCertificable;


         /// <summary>
         /// [Bool, Key=False, Null=True, Unic=False, Rellenar=False, Len=0, Def="", DataBase="", Taula=""]
         /// </summary>
         public bool _CertificadaPorTerceros_ContadoresSerie_ext
         {
            get { return _lCertificadaoPorTerceros; }
            // Passes MTRELTERCEROS as the property name; it equals this property's name, so the
            // matching grid column is the one notified.
            set { _SetValue(ref _lCertificadaoPorTerceros, value, ContadoresSerie_ext.MTRELTERCEROS); }
         }
         private bool _lCertificadaoPorTerceros;

      }

      #endregion clases



   }
}
