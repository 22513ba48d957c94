/*
 * Runs a four-page wizard (start, configuration, template, finish) that builds a communication
 * from a listing. Every page except the start one works on the same Comunicados instance, created
 * once in ConfigurarFormulario. When the user moves on from the configuration page and it reports
 * its last step, _CreateComunicado fills that instance from the chosen template or from a
 * generated HTML table, and the template page is refreshed. Moving on from the template page
 * copies the edited body back and refreshes the finish page. Finishing first jumps to the finish
 * page, then a second press runs its process.
 */
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    #region Asistente para crear comunicados

    public class frmAsistenteComunicados : FormWizard
    {
        #region Variables locales

        /// <summary>
        /// The listing the wizard was opened from; its name and predefined expressions are used
        /// when building the communication.
        /// </summary>
        private brinoria.listados.Clases.IListados _oListado = null;
        /// <summary>
        /// Single communication object shared by reference with the configuration, template and
        /// finish controls, so their edits and this form's edits meet in one place.
        /// </summary>
        private CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _oComunicado = null;
        /// <summary>
        /// Page controls are kept in fields because _RevisarControles identifies the current page
        /// by comparing against these references.
        /// </summary>
        private CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistentePlantilla _oComunicadoAsistentePlantilla = null;
        private CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteFinalizar _oComunicadoAsistenteFinalizar = null;
        private CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteConfiguracion _oComunicadoAsistenteConfiguracion = null;
        private System.ComponentModel.IContainer components = null;

        #endregion Variables locales

        #region Constructor

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public frmAsistenteComunicados(brinoria.listados.Clases.IListados toListado)
        {
            // Designer setup runs before the pages are created so the base form's controls exist
            // when pages are added.
            InitializeComponent();
            ConfigurarFormulario(toListado);
        }

        /// <summary>
        /// Pages are registered in display order, and only the last one is created with finish
        /// enabled.
        /// </summary>
        private void ConfigurarFormulario(brinoria.listados.Clases.IListados toListado)
        {
            _oListado = toListado;
            _oComunicado = new CallaBex.S50.Comunicados.Negocio.Clases.Comunicados();
            // The communication is initialised with an empty code before the listing is attached
            // to its listing configuration.
            _oComunicado._New("");
            _oComunicado._ConfiguracionComunicadosListados._Listado = toListado;
            _Titulo = $"Creación de comunicados desde el listado: {toListado._Nombre}";
            _Pantalla = "ASISCOM";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            
            _CreatePagina("Inicio", "Asistente para la creción de un nuevo comunicado desde listados.", false, new UserControls.ComunicadoAsistenteInicio(toListado));
            _oComunicadoAsistenteConfiguracion = new ComunicadoAsistenteConfiguracion(_oComunicado, toListado) { _MostarPasos = false };
            _CreatePagina("Configuración", "", false, _oComunicadoAsistenteConfiguracion);            
            _oComunicadoAsistentePlantilla = new ComunicadoAsistentePlantilla(_oComunicado);
            _CreatePagina("Plantilla", "", false, _oComunicadoAsistentePlantilla);
            _oComunicadoAsistenteFinalizar = new ComunicadoAsistenteFinalizar(_oComunicado);
            _CreatePagina("Finalizar", "", true, _oComunicadoAsistenteFinalizar);          
            // Step navigation is turned off after all pages exist, so the user moves only through
            // the next and back buttons.
            _PermitirNavegacionPasos = false;
        }

        /// <summary>
        /// The page name is "Pag" plus the title, for example "Finalizar" becomes "PagFinalizar".
        /// Other methods compare against these exact strings, so changing a title here breaks those
        /// checks.
        /// </summary>
        private void _CreatePagina(string tcTitulo, string tcDescripcion, bool tbFinalizarEnabled, UserControl toControl)
        {
            PaginaPasoWizard loPagina = null;

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "Pag" + tcTitulo;
            loPagina._DescripcionPaso = tcTitulo;
            loPagina._DescripcionLargaPaso = tcDescripcion;
            loPagina._FinalizarEnabled = tbFinalizarEnabled;
            loPagina._ControlPagina = toControl;
            _ListaPaginas.Add(loPagina);
        }

        #endregion Constructor    

        #region Métodos del FormWizard

        public void _Finalizar(bool tOk)
        {
            _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Visible, false);
            _RevisarEstadoControl(eControlesRevisar.BotonSalir, eControlesRevisarPropiedades.Visible, true);
        }

        protected internal override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            // On the finish page the finish button is relabelled "Empezar", and on every other
            // page it reads "Finalizar".
            _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, toPagina._NombrePagina == "PagFinalizar" ? "Empezar" : "Finalizar");
            // The communication is built only on a forward move from the configuration control and
            // only once it says it is on its last step, so earlier sub-steps do not trigger a
            // rebuild.
            if (teOrigen == eOrigenRevisarControles.SiguienteInicio && toPagina._ControlPagina == _oComunicadoAsistenteConfiguracion)
            {
                if (_oComunicadoAsistenteConfiguracion._IsLastPage())
                {
                    _CreateComunicado();
                    _oComunicadoAsistentePlantilla._Comunicado = _oComunicado;
                    _oComunicadoAsistentePlantilla._Refresh();
                }
            }
            else if (teOrigen == eOrigenRevisarControles.SiguienteInicio && toPagina._ControlPagina == _oComunicadoAsistentePlantilla)
            {
                // The body edited on the template page is written back before the finish page
                // refreshes, so that page shows the current text.
                _oComunicado._Cuerpo = _oComunicadoAsistentePlantilla._Cuerpo;
                _oComunicadoAsistenteFinalizar._Refresh();
            }
        }

        /// <summary>
        /// Fills the shared communication either from a stored template, when a template code is
        /// set, or from an HTML table generated from the configured columns. Name, key field,
        /// grouping and the exclusion flag are set afterwards in both cases.
        /// </summary>
        private void _CreateComunicado()
        {
            List<ExpresionComunicado> loListExpresion;
            bool lbPie = false;
            string lcCabecera = "";
            string lcLineas = "";
            string lcPie = "";
            string lcStyle = "style =\"border: 1px solid black; border-collapse: collapse;\"";

            var loListadoComunicado = _oComunicadoAsistenteConfiguracion._ListadoComunicado;
            // Takes the first TipoDestinatarios value, in enum order, that the listing reports as
            // visible. If none is visible, FirstOrDefault yields the enum's zero value. The result
            // is converted to a short and cast to the communication's recipient type.
            var value = (TipoDestinatarios)Convert.ToInt16(Enum.GetValues(typeof(brinoria.enumerations.TipoDestinatarios))
                                                            .Cast<brinoria.enumerations.TipoDestinatarios>()
                                                            .ToList()
                                                            .Where(f => loListadoComunicado._IsVisibleFor(f))
                                                            .FirstOrDefault());
            
            _oComunicado._TipoDestinatarios = value;
            
            var loListColumns = _oComunicadoAsistenteConfiguracion._ListColumns.ToList();
            // A code made only of spaces counts as no template, because it is trimmed before the
            // check.
            if (!string.IsNullOrEmpty(_oComunicadoAsistenteConfiguracion._CodigoPlantilla.Trim()))
            {                
                var loPlantilla = new PlantillasComunicados(_oComunicadoAsistenteConfiguracion._CodigoPlantilla);
                _oComunicado._Asunto = loPlantilla._Asunto;
                _oComunicado._Cuerpo = loPlantilla._Cuerpo;
                // Any template send type other than EMail maps to the printed type.
                _oComunicado._TipoEnvio = loPlantilla._TipoEnvio == TipoEnvioPlantillas.EMail ? TipoEnvioComunicados.EMail : TipoEnvioComunicados.Impreso;
                
                if (_oListado._ListadoComunicadoPlantilla != null  && _oListado._ListadoComunicadoPlantilla._ExpresionesPredefinidas.Count > 0 )
                {
                    // UT39828: No hago esto antes porque así las etiquetas de la plantilla tienen prioridad
                    _oListado._ListadoComunicadoPlantilla._ExpresionesPredefinidas.ForEach(f => _oComunicado._ConfiguracionComunicadosListados._AddExpresionComunicado(f));
                }

                // Template expressions are added after the listing's predefined ones, and column
                // expressions are added last.
                loPlantilla._ConfiguracionComunicadosListados._ExpresionesComunicado.ForEach(f => _oComunicado._ConfiguracionComunicadosListados._AddExpresionComunicado(f));
                loListColumns.ForEach(f =>
                {
                    loListExpresion = f._ToExpresions(_oComunicado._ConfiguracionComunicadosListados._CodigoListado);
                    _oComunicado._ConfiguracionComunicadosListados._AddExpresionComunicado(loListExpresion);
                });
            }
            else
            {
                // Header cells are produced only for checked columns, in list order, with the
                // caption in bold.
                loListColumns.Where(f => f._Checked).ToList().ForEach(f => lcCabecera += "<td " + lcStyle + "><b>" + f._Caption + "</b></td>");
                // The footer row exists if any column, checked or not, has a non-zero function.
                // Once it exists, every checked column gets a footer cell.
                lbPie = loListColumns.Any(f => f._Function != 0);
                loListColumns.ForEach(f =>
                {
                    // Expressions are registered for every column, but only checked columns appear
                    // in the table. The first expression is the row label, and the last is the
                    // footer label when there are at least two.
                    loListExpresion = f._ToExpresions(_oComunicado._ConfiguracionComunicadosListados._CodigoListado);
                    _oComunicado._ConfiguracionComunicadosListados._AddExpresionComunicado(loListExpresion);
                    if (f._Checked)
                    {
                        lcLineas += "<td " + lcStyle + ">" + loListExpresion.First()._Etiqueta + "</td>";
                        if (lbPie)
                        {
                            // Example: with checked columns A (expressions a1, a2) and B
                            // (expression b1) and a function set on A, the footer reads a2 for A
                            // and an empty bold cell for B.
                            lcPie += "<td " + lcStyle + "><b>" + (loListExpresion.Count > 1 ? loListExpresion.Last()._Etiqueta : "") + "</b></td>";
                        }
                    }
                });
                string lcTabla = $"<table cellpadding=\"5\" {lcStyle}><tr>{lcCabecera}</tr><tr>{lcLineas}</tr>" + (lbPie ? $"<tr>{lcPie}</tr>" : "") + "</table>";
                // The table is wrapped in grey [FOREACH] and [ENDFOREACH] markers when the listing
                // is grouped or its key field is not validated. Otherwise the single table is the
                // whole body.
                if (_oComunicadoAsistenteConfiguracion._Agrupado || !_oComunicadoAsistenteConfiguracion._ListadoComunicado._ValidateKeyCampo)
                {
                    _oComunicado._Cuerpo = $"<span style=\"color:#999999;\"><i>[FOREACH]</i></span>{lcTabla}<span style=\"color:#999999;\"><i>[ENDFOREACH]</i></span>";
                }
                else
                {
                    _oComunicado._Cuerpo = lcTabla;
                }
            }          
            
            _oComunicado._Nombre = _oListado._Nombre;
            _oComunicado._ConfiguracionComunicadosListados._KeyCampoListado = _oComunicadoAsistenteConfiguracion._ListadoComunicado._KeyCampoListado;
            _oComunicado._ConfiguracionComunicadosListados._ListadoAgrupado = _oComunicadoAsistenteConfiguracion._Agrupado;
            _oComunicado._ExcluirClientesBaja = _oComunicadoAsistenteConfiguracion._Baja;
        }

        /// <summary>
        /// Returns the distinct trimmed non-empty values of the key column from the listing's
        /// combined result. If no key is set or the column is absent, it returns an empty list.
        /// </summary>
        private List<string> _GetDestinatarios()
        {
            List<string> lcList = new List<string>();
            var loListado = _oComunicado._ConfiguracionComunicadosListados._Listado;
            string lcKeyCampoListado = _oComunicado._ConfiguracionComunicadosListados._KeyCampoListado;
            if (!string.IsNullOrEmpty(lcKeyCampoListado) && loListado._ResultadoOriginalCombinado.Columns.Contains(lcKeyCampoListado))
            {
                lcList = loListado._ResultadoOriginalCombinado.AsEnumerable()
                                    .Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow[lcKeyCampoListado]).Trim()))
                                    .Select(loRow => Convert.ToString(loRow[lcKeyCampoListado]).Trim())
                                    .Distinct().ToList();
            }
                        
            return lcList;
        }

        /// <summary>
        /// The first finish press only moves to the finish page. Pressing again there hides back,
        /// disables finish and cancel so the run cannot be interrupted, and starts the finish
        /// control's process. The method returns false in both branches.
        /// </summary>
        protected override bool _BeforeFinalizar()
        {
            if (_ActivePage._NombrePagina == "PagFinalizar")
            {
                _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Visible, false);
                _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, false);
                _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);
                _oComunicadoAsistenteFinalizar._Run();
            }
            else
            {
                this._EstablecePagina("PagFinalizar");
            }
            return false;
        }

        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            var lbOk = true;
            // Only the template page is validated. Every other page passes.
            if(toPagina._NombrePagina == "PagPlantilla")
            {
                // An empty or whitespace body skips the image check. Otherwise the body and a
                // numeric limit go to FunctionsComu._ControlImagenes, and a false result shows a
                // warning and keeps the user on the page.
                if(!string.IsNullOrWhiteSpace(_oComunicadoAsistentePlantilla._Cuerpo) && !FunctionsComu._ControlImagenes(_oComunicadoAsistentePlantilla._Cuerpo, 1473500))
                {
                    _MessageBox("No se puede continuar el asistente porque el tamaño total de las imágenes incluidas es superior a 1 MB.",
                            _Titulo,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    lbOk = false;
                }
            }
            return lbOk;
        }

        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // Nothing is saved here, because the finish page's own run does the work.
            return true;
        }


        #endregion Métodos del FormWizard

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base form
            // always gets to release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // frmAsistenteComunicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Name = "frmAsistenteComunicados";
            this.Text = "frmAsistenteTiposIvas";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    #endregion Asistente para crear comunicados
}
