using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using brinoria.botones;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Hooks the journal entry import results list so that deleting entries also deletes the
    /// third-party certified tickets imported with them: their FCTICKETS rows, ISV_TICKET row and
    /// XML file.
    /// </summary>
    public class frmListadoResultadosRegistroImportacionAsientos : frmBaseFactuCert
    {
        #region Declaración de constantes privadas

        private string _cNavigateChecks = "btNavigateChecks";
        #endregion

        #region Propiedades privadas de la clase

        /// <summary>
        /// Set during the confirmation in OnClickInvalidate and read after the click in
        /// OnClickAfter; it carries the user's yes between the two events.
        /// </summary>
        private bool _lRegistrosSeleccionadosConTicketsDeTerceros;
        private FormBase _oFormBase;
        private FormListadoResultados _oFormListadoResultados;
        private DataTable _dRegistrosTicketsTerceros;

        #endregion

        #region Constructores de la clase

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="_toFormBase"> Formulario que lo instancia</param>
        public frmListadoResultadosRegistroImportacionAsientos(IFormBase _toFormBase)
            : base(_toFormBase)
        {

        }

        #endregion

        #region Métodos Sobreescritos de la clase

        /// <summary>
        /// Inicializamos
        /// </summary>
        public override void _Init()
        {
            // Any other host form is left untouched and no events are subscribed.
            if (!(_oForm is FormListadoResultados))
                return;

            _oFormListadoResultados = (FormListadoResultados) _oForm;
            _oFormBase = (FormBase)_oForm;
            // Suscripción a eventos
            SuscripcionEventosListados();
        }

        #endregion

        #region Métodos privados de la clase

        /// <summary>
        /// Subscripción a eventos
        /// </summary>
        private void SuscripcionEventosListados()
        {
            if (_oFormListadoResultados._Listado == null) 
                return;
           
            // Botones generales del listado
            _oFormListadoResultados.OnClickInvalidate += _oFormListadoResultados_OnClickInvalidate;
            _oFormListadoResultados.OnClickAfter += _oFormListadoResultados_OnClickAfter;

        }

        /// <summary>
        /// Evento de pulsación del botón de borrar los asientos
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="tlCancel"></param>
        void _oFormListadoResultados_OnClickInvalidate(object toSender, ref bool tlCancel)
        {
            // Reset on every click so that a button that is not the delete button never triggers
            // deletion in OnClickAfter.
            _lRegistrosSeleccionadosConTicketsDeTerceros = false;
            // Recuperamos el control
            Control oButton = (Control)toSender;
            // Botón de borrado de asientos
            if ((toSender is ewbutton) && oButton.Name == _cNavigateChecks && oButton.Text.ToLower().Contains("borrar"))
            {
                // The delete button is recognised by its name and by "borrar" in its caption, so
                // renaming either one stops the ticket cleanup.
                ButtonBorrarAsientos_OnClickInvalidate((ewbutton)oButton, ref tlCancel);
            }
        }

        /// <summary>
        /// Pulsación de botones
        /// </summary>
        void _oFormListadoResultados_OnClickAfter(object sender, EventArgs e)
        {
            // Runs after the host has processed the click, and uses the rows that were loaded
            // before the entries were deleted.
            if (_lRegistrosSeleccionadosConTicketsDeTerceros)
            {
                // Función
                DeleteTicketsDeTerceros();
                _lRegistrosSeleccionadosConTicketsDeTerceros = false;
            }
        }

        /// <summary>
        /// Cancelamos la suscripción a eventos
        /// </summary>
        private void CancelarSuscripcionEventosListados()
        {
            if (_oFormListadoResultados == null || _oFormListadoResultados._Listado == null)
                return;

            // Botones generales del listado
            _oFormListadoResultados.OnClickInvalidate -= _oFormListadoResultados_OnClickInvalidate;
            _oFormListadoResultados.OnClickAfter -= _oFormListadoResultados_OnClickAfter;
        }
        /// <summary>
        /// Evento de borrado de asientos en los que hay tickets de terceros
        /// </summary>
        /// <param name="toButton"></param>
        /// <param name="tlCancel"></param>
        private void ButtonBorrarAsientos_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Comprobamos si hay registros seleccionados con TICKETS de terceros
            if (!RegistrosSeleccionadosConTicketsDeTerceros())
                return;

            // Yes marks the tickets for deletion after the click; No cancels the whole entry
            // deletion.
            if (FUNCTIONS._MessageBox("En el proceso de importación se incluyeron tickets certificados por terceros, si continua con el borrado de asientos dichos tickets también se eliminarán." +
                                  Environment.NewLine +
                                  Environment.NewLine +
                                  "¿Desea continuar?",
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question,
                                  MessageBoxDefaultButton.Button1,
                                  DialogResult.Yes, true) == DialogResult.Yes)
            {
                _lRegistrosSeleccionadosConTicketsDeTerceros = true;
            }
            else
            {
                tlCancel = true;
            }
        }

        /// <summary>
        /// Delete tickets de terceros
        /// </summary>
        /// <returns></returns>
        private bool DeleteTicketsDeTerceros()
        {
            bool llOk = true;
            if (_dRegistrosTicketsTerceros == null)
                return false;

            // Each ISV_TICKET row's "detalle" column holds JSON describing its tickets and its XML
            // file name.
            foreach (DataRow dRegistrosTicketsTerceros in _dRegistrosTicketsTerceros.Rows)
            {
                string cJSON = Convert.ToString(dRegistrosTicketsTerceros["detalle"]);
                using (ISV_Tickets toISV_Tickets = new JavaScriptSerializer().Deserialize<ISV_Tickets>(cJSON))
                {
                    // DELETE FCTICKETS
                    llOk = DeleteFCTickets(dRegistrosTicketsTerceros, toISV_Tickets) && llOk;
                    // DELETE ISV_TICKET
                    llOk = DeleteISV_Ticket(dRegistrosTicketsTerceros) && llOk;
                    // DELETE XML
                    llOk = DeleteFileXMLCertificado(dRegistrosTicketsTerceros, toISV_Tickets) && llOk;
                }
            }
            return llOk;
        }
        /// <summary>
        /// Función que elimina la tabla ISV_TICKET
        /// </summary>
        /// <param name="tdrTicketTerceros"></param>
        /// <returns></returns>
        private bool DeleteISV_Ticket(DataRow tdrTicketTerceros)
        {
            // Variables
            int lnRetorno = 0;

            string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string cId_pro = Convert.ToString(tdrTicketTerceros["id_pro"]).Trim();

            // Query
            StringBuilder cSQL = new StringBuilder();
            cSQL.Append("DELETE FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ISV_TICKET") + " " + Environment.NewLine +
                        " WHERE empresa = " + DB.SQLString(cEmpresa) + " " + Environment.NewLine +
                        " " + "AND id_pro = " + DB.SQLString(cId_pro) + " ");

            bool llOk = DB.SQLExec(cSQL.ToString(), out lnRetorno);

            cSQL = null;
            return llOk;
        }

        /// <summary>
        /// Delete FCTICKETS
        /// </summary>
        /// <param name="tdrTicketTerceros"></param>
        /// <param name="toISV_Tickets"></param>
        /// <returns></returns>
        private bool DeleteFCTickets(DataRow tdrTicketTerceros, ISV_Tickets toISV_Tickets)
        {
            bool llOk = true;
            // Definición de variables
            string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string cEjercicio = Convert.ToString(tdrTicketTerceros["ejercicio"]);
            string cNumero = string.Empty;
            string cLetra = string.Empty;
            int lnRetorno = 0;

            // Query
            StringBuilder cSQL = new StringBuilder();
            // Recorrido
            foreach (var cTicket in toISV_Tickets._Tickets)
            {
                // Values of two characters or fewer hold no number after the letter and are
                // skipped.
                if (cTicket.Length <= 2)
                    continue;
                
                // Se recupera la letra y el número del ticket
                cLetra = cTicket.Substring(0, 2);
                // The first two characters are the letter; the rest is trimmed and right-aligned
                // to width 10, for example "AB123" becomes letra "AB" and numero "       123".
                cNumero = cTicket.Substring(2, cTicket.Length - 2).Trim().PadLeft(10);
                llOk = DeleteFCTickets(cEmpresa, cEjercicio, cLetra, cNumero) && llOk;
            }

            // This replaces the result accumulated in the loop with the result of executing an
            // empty query.
            llOk = DB.SQLExec(cSQL.ToString(), out lnRetorno);
            return llOk;
        }

        /// <summary>
        /// Borrado de los tickets
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcEjercicio">Ejercicio</param>
        /// <param name="tcLetra">Letra</param>
        /// <param name="tcNumero">Número</param>
        /// <returns></returns>
        private bool DeleteFCTickets(string tcEmpresa, string tcEjercicio, string tcLetra, string tcNumero)
        {
            // Variables
            int lnRetorno = 0;

            // Query
            StringBuilder cSQL = new StringBuilder();
            cSQL.Append("DELETE FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + " " + Environment.NewLine +
                        " WHERE empresa = " + DB.SQLString(tcEmpresa) + " " + Environment.NewLine +
                        " " + "AND ejercicio = " + DB.SQLString(tcEjercicio) +
                        Environment.NewLine +
                        "AND letra = " + DB.SQLString(tcLetra) +
                        Environment.NewLine +
                        "AND numero = " + DB.SQLString(tcNumero) + " ");

            return DB.SQLExec(cSQL.ToString(), out lnRetorno);
        }


        /// <summary>
        /// Función para el borrado del fichero XML de los tickets certificados
        /// </summary>
        /// <param name="tdrTicketTerceros"></param>
        /// <param name="toISV_Tickets"></param>
        /// <returns></returns>
        private bool DeleteFileXMLCertificado(DataRow tdrTicketTerceros, ISV_Tickets toISV_Tickets)
        {
            // Borramos los XML de la importación cargada
            bool llOk = true;
            // Definición de variables
            string cRutaFichero = string.Empty;
            string cFileName = string.Empty;

            cFileName = toISV_Tickets._Fichero;
            // Cargamos la ruta completa del fichero XML con el path de los ficheros certificados
            cRutaFichero = System.IO.Path.Combine(PathXMLTicketsCertificados(), cFileName);
            // Path.Combine never returns an empty string, so this check passes whenever a path was
            // built.
            if (!string.IsNullOrEmpty(cRutaFichero))
            {
                // Delete file
                llOk = DeleteFile(cRutaFichero);
            }
            
            return llOk;
        }

        /// <summary>
        /// Path de los ficheros XML de los tickets certificados
        /// </summary>
        /// <returns></returns>
        private string PathXMLTicketsCertificados()
        {
            // Base server path followed by the company group folder; no separator is added between
            // the two values.
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_iniServidor")).Trim() + FACTUCERT._RutaGrupoEmpresa();
        }

        /// <summary>
        /// Function that deletes the file
        /// </summary>
        /// <param name="tcFileName"></param>
        /// <returns></returns>
        private bool DeleteFile(string tcFileName)
        {
            // File is empty
            if (string.IsNullOrWhiteSpace(tcFileName))
                return true;

            bool llOk = true;
            try
            {
                // A missing file counts as success; only an exception from the delete makes it
                // fail.
                if (System.IO.File.Exists(tcFileName))
                {
                    System.IO.File.Delete(tcFileName);
                }
            }
            catch (Exception)
            {
                llOk = false;
            }
            
            return llOk;
        }

        /// <summary>
        /// Comprobamos si los registros seleccionados tienen tickets de terceros
        /// </summary>
        /// <returns></returns>
        private bool RegistrosSeleccionadosConTicketsDeTerceros()
        {
            // Definición de variables
            List<string> lstId_Pros;
            bool llRetorno = false;

            // Existe la columna de selección
            if (_oFormListadoResultados._Listado._ResultadoOriginal.Columns.Contains("CheckSelec"))
            {
                // Only rows whose selection check is ticked in the original result set are
                // considered.
                DataRow[] droRegistros = _oFormListadoResultados._Listado._ResultadoOriginal.Select("CheckSelec = true");
                // Datos seleccionados
                if (droRegistros != null && droRegistros.Count() > 0)
                {
                    lstId_Pros = new List<string>();
                    // Recuperamos los id_pro seleccionados
                    droRegistros.AsEnumerable().ToList().ForEach(r => RegistrosId_Pro(r, ref lstId_Pros));
                    // Comprobamos que haya tickets de terceros
                    if (TenemosTicketsTerceros(lstId_Pros))
                    {
                        llRetorno = true;
                    }
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// Recuperamos los id_pro seleccionados
        /// </summary>
        /// <param name="tdrRegistro"></param>
        /// <param name="tstId_Pros"></param>
        private void RegistrosId_Pro(DataRow tdrRegistro, ref List<string> tstId_Pros)
        {
            // Recuperamos el valor
            string cId_Pro = Convert.ToString(tdrRegistro["id_pro"]).Trim();
            // Añadimos al objeto la lista de idpros
            tstId_Pros.Add(cId_Pro);
        }

        /// <summary>
        /// Comprobar si los registros seleccionados tienen tickets de terceros
        /// </summary>
        /// <param name="tstId_Pros"></param>
        /// <returns></returns>
        private bool TenemosTicketsTerceros(List<string> tstId_Pros)
        {
            // Variables
            string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Damos formato a cada id_pro de la lista
            string cAux = string.Join(",", tstId_Pros.Select(cId_Pro => DB.SQLString(cId_Pro)));
            // The table is reused between clicks; Reset clears its columns as well as its rows
            // before it is filled again.
            if (_dRegistrosTicketsTerceros != null)
            {
                _dRegistrosTicketsTerceros.Reset();
            }
            else
            {
                _dRegistrosTicketsTerceros = new DataTable();
            }
            // Recuperamos los datos
            return DB.SQLExec("SELECT empresa, ejercicio, id_pro, detalle " + Environment.NewLine +
                              "FROM  " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ISV_TICKET") +
                              Environment.NewLine +
                              " WHERE empresa = " + DB.SQLString(cEmpresa) +
                              Environment.NewLine +
                              " AND id_pro IN (" + cAux + ") "
                , ref _dRegistrosTicketsTerceros) && _dRegistrosTicketsTerceros != null &&
                   _dRegistrosTicketsTerceros.Rows.Count > 0;
        }

        /// <summary>
        /// Liberamos la memoria
        /// </summary>
        public override void Dispose()
        {
            // Suscripciones a eventos
            CancelarSuscripcionEventosListados();
            _oFormBase = null;
            _oFormListadoResultados = null;
            // The event handlers are removed before the references are cleared, because the
            // unsubscribe reads _oFormListadoResultados.
            FUNCTIONS._DisposeDatatable(ref _dRegistrosTicketsTerceros);
            
            base.Dispose();
        }


        #endregion
    }
}
