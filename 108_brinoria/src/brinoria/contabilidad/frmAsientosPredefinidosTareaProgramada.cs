/*
 * Generates predefined accounting entries for a date range and a predefined-entry range, either
 * when the user presses Ejecutar or automatically when the form is shown. The constructor sets the
 * date filter to the current calendar month. _Init switches to automatic mode when any parameter
 * is passed, and OnShown then narrows the dates to today, runs the process and closes the form.
 * _Execute turns both filter controls into filter objects through Listados and hands them to the
 * business object. It reports the result in a message box when interactive, or as notifications
 * when automatic.
 */
using System;
using brinoria.objetos;
using brinoria.functions;
using brinoria.listados.Clases;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.usuario;
using brinoria.txtbox.Clases;
namespace brinoria.contabilidad
{
    public partial class frmAsientosPredefinidosTareaProgramada : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Set only by _Init; decides in OnShown whether to run unattended and in _Execute whether
        /// results go to message boxes or notifications.
        /// </summary>
        bool _Automatico = false;
        /// <summary>
        /// Created only at run time, never in design mode; it keeps the error list and generated
        /// entry codes that _Execute reads after each run.
        /// </summary>
        AsientosPredefinidosProgramador _Negocio;

        public frmAsientosPredefinidosTareaProgramada()
        {
            // Must run first, because the filter controls whose defaults are set below are created
            // here.
            this.InitializeComponent();
            if (!this.DesignMode && this.DesignMode == false)
            {
                _Pantalla = "ASIAUTOM";
                _Negocio = new AsientosPredefinidosProgramador();
                // Adding one month to the first day and subtracting one day gives the month's last
                // day, so the range ends on the 30th in a 30-day month and on the 31st in a 31-day
                // month.
                DateTime dtFechaDesde1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                txtFechaDesdeHasta1._Desde = dtFechaDesde1.ToString("dd/MM/yyyy");
                txtFechaDesdeHasta1._Hasta = dtFechaDesde1.AddMonths(1).AddDays(-1).ToString("dd/MM/yyyy");
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // With no accept button, pressing Enter does not start a run.
            this.AcceptButton = null;
            if (_Automatico)
            {
                _Negocio._Automatico = _Automatico;
                // An unattended run covers only the current day, replacing the month range set in
                // the constructor.
                txtFechaDesdeHasta1._Desde = DateTime.Now.ToString("dd/MM/yyyy");
                txtFechaDesdeHasta1._Hasta = DateTime.Now.ToString("dd/MM/yyyy");

                ewbtCrearTarea.Visible = false;
                _DisableAll();
                _Execute();
                // Closes the form through the cancel handler; the null arguments are never read
                // there.
                btDocCancelar1_Click(null, null);
            }
        }

        public override bool _Init(object[] taParams)
        {
            // Only the presence of parameters matters here; their values are not read by this
            // method.
            if (taParams.Count() > 0)
            {
                _Automatico = true;
            }
            return base._Init(taParams);
        }

        public override bool _InitAccesoDirecto(object[] taParams)
        {
            // Direct-access launches use the same parameter handling, so they also run unattended
            // when parameters are given.
            return _Init(taParams);
        }

        #region Metodos privados y/o sobreescritos
       
        void _Execute()
        {
            // The keys match each control's _VariableFiltro value set in the designer.
            Dictionary<string, object> loDictionaryFilters = new Dictionary<string, object>();
            loDictionaryFilters.Add("Fecha", txtFechaDesdeHasta1);
            loDictionaryFilters.Add("AsientoPredefinido", txtAsientoPredefinidoDesdeHasta1);

            Listados _ListadoNotas = new Listados();
            _ListadoNotas._ConvertVisualFiltersOptionsToObjects(loDictionaryFilters);

            // A false result can still come with generated entries, so the branches below check
            // both _Errors and _AsientosGenerados.
            if (_Negocio._ProcesarAsientosAutomaticos(_ListadoNotas._Filtros))
            {
                if (!_Automatico)
                {
                    string oErrores = "Se han generado los asientos correctamente." + Environment.NewLine + Environment.NewLine;
                    oErrores += "Relación de códigos de asientos generados : " + string.Join(",", _Negocio._AsientosGenerados) + Environment.NewLine + Environment.NewLine;
                    _MessageBox(oErrores, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    string oErrores = "Se han generado los asientos correctamente";
                    string oCorreccion = "Relación de códigos de asientos generados : " + string.Join(",", _Negocio._AsientosGenerados);

                    Notifica._This._Add("Generación de asientos automáticos", oErrores, Convert.ToString(oCorreccion), "", "", "", NotificaIconos.info, false,
                        "", false, false, "", false, "", false);
                }
            }
            else
            {
                if (_Negocio._Errors.Count > 0)
                {
                    string oErrores = "";
                    int nContador = 0;
                    // Numbers each error line, so two errors give "1 - ..." and "2 - ...", and
                    // nContador ends at 2 for the count in the message.
                    foreach (string oError in _Negocio._Errors)
                    {
                        nContador++;
                        oErrores = oErrores + nContador.ToString() + " - " + oError + Environment.NewLine;
                    }

                    if (!_Automatico)
                    {
                        string oGenerados = "";
                        if (_Negocio._AsientosGenerados.Count > 0)
                        {
                            oGenerados = "Se han generado los asientos correctamente." + Environment.NewLine;
                            oGenerados += "Relación de códigos de asientos generados : " + string.Join(",", _Negocio._AsientosGenerados) + Environment.NewLine + Environment.NewLine;
                        }

                        string oError2 = "Se han producido " + nContador.ToString() + " errores generando los asientos:" + Environment.NewLine + oErrores;

                        _MessageBox(oGenerados + oError2, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                    else
                    {
                        // Codes created before the failure are notified first; the error
                        // notification below is added in every automatic case of this branch.
                        if (_Negocio._AsientosGenerados.Count > 0)
                        {
                            string oGeneradosOk = "Se han generado los asientos correctamente";
                            string oCorreccion = "Relación de códigos de asientos generados : " + string.Join(",", _Negocio._AsientosGenerados);

                            Notifica._This._Add("Generación de asientos automáticos", oGeneradosOk, Convert.ToString(oCorreccion), "", "", "", NotificaIconos.info, false,
                                "", false, false, "", false, "", false);
                        }
                        Notifica._This._Add("Generación de asientos automáticos", "Se ha producido algun error generando los asientos",
                             oErrores, "", "", "", NotificaIconos.error,
                            false, "", false, false, "", false, "", false);
                    }
                    // Clears the errors so a later run from this same form does not report them
                    // again.
                    _Negocio._Errors.Clear();
                }
                else
                {
                    if (!_Automatico)
                    {
                        // A false result with no errors means nothing was generated; an unattended
                        // run stays silent in this case.
                        _MessageBox("No se ha generado ningún asiento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the same six controls as _EnableAll, so a run cannot be started twice or the
        /// filters edited while it is in progress.
        /// </summary>
        void _DisableAll()
        {
            btDocAceptar1.Enabled = false;
            btDocCancelar1.Enabled = false;
            btSalir1.Enabled = false;
            ewbtCrearTarea.Enabled = false;
            txtFechaDesdeHasta1.Enabled = false;
            txtAsientoPredefinidoDesdeHasta1.Enabled = false;
        }

        void _EnableAll()
        {
            btDocAceptar1.Enabled = true;
            btDocCancelar1.Enabled = true;
            btSalir1.Enabled = true;
            ewbtCrearTarea.Enabled = true;
            txtFechaDesdeHasta1.Enabled = true;
            txtAsientoPredefinidoDesdeHasta1.Enabled = true;

        }

        #endregion

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _DisableAll();
            _Execute();
            // _Execute is called directly, so the controls come back only after processing and any
            // message box have finished.
            _EnableAll();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ewbtCrearTarea_Click(object sender, EventArgs e)
        {
            // Registers a scheduled task for this screen, passing the trimmed screen code set in
            // the constructor.
            Usuario._This._CrearTareaAutomatica("AsientosPredefinidos", "Generación automática de asientos predefinidos", _Pantalla.Trim());
        }

        /// <summary>
        /// Lets a caller preset the predefined-entry range before the form runs.
        /// </summary>
        public  void _SetAsientoPredefinido(string tcAsientoPredefinidoDesde, string tcAsientoPredefinidoHasta)
        { 
            txtAsientoPredefinidoDesdeHasta1._Desde = tcAsientoPredefinidoDesde;
            txtAsientoPredefinidoDesdeHasta1._Hasta = tcAsientoPredefinidoHasta;
        }
    }
}
