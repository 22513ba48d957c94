/*
 * Builds a step-by-step wizard that configures a communication from the result columns of a
 * listing. The constructor adds the recipients step first and then the fields step. It also
 * prepares the actions step, but does not add it yet. The fields and actions controls both receive
 * the same list of CheckFields, built lazily from the listing's visible columns. Events raised by
 * the recipients control add or remove the later steps. The grouping flag, template code, listing
 * and inactive-recipients flag are all read directly from that control.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    /// <summary>
    /// Asistente de configuración del comunicado con campos del reporte 
    /// </summary>
    public class ComunicadoAsistenteConfiguracion : MultiPagesWizard
    {
        #region | Variables |
        private IListados _oListado;
        private PaginaPasoWizard _oPasoCampos;
        private PaginaPasoWizard _oPasoAgrupacion;
        private Negocio.Clases.Comunicados _oComunicado;
        private ComunicadoAsistenteConfiguracionCampos _oComunicadoAsistenteConfiguracionCampos;
        private ComunicadoAsistenteConfiguracionAgrupado _oComunicadoAsistenteConfiguracionAgrupado;
        private ComunicadoAsistenteConfiguracionDestinatarios _oComunicadoAsistenteConfiguracionDestinatarios;
        /// <summary>
        /// Cache behind _ListColumns. It is filled on first read, and that same list instance goes
        /// to both the fields control and the actions control, so changes to its items (such as the
        /// function reset when grouping toggles) apply to both.
        /// </summary>
        private List<CheckFields> _oListColumns;
        #endregion

        #region | Propiedades Públicas |
        /// <summary>
        /// Mensaje de error
        /// </summary>
        public string _ErrorMessage => string.Empty;

        /// <summary>
        /// Definición interna para asignar aquellas columnas que estén checkadas
        /// </summary>
        public class CheckFields
        {
            public bool _Checked { get; set; } = true;
            public string _Caption { get; set; } = "";
            public string _Name { get; set; } = "";

            /// <summary>
            /// Without a CAPTION extended property the caption falls back to the column's own
            /// Caption. Without a VISIBLE property the column counts as not visible, so
            /// _ListColumns drops it.
            /// </summary>
            public CheckFields(DataColumn toColumn)
            {
                _Name = toColumn.ColumnName;
                _TypeColum = toColumn.DataType;

                _Caption = toColumn.ExtendedProperties.ContainsKey("CAPTION") ? Convert.ToString(toColumn.ExtendedProperties["CAPTION"]) : toColumn.Caption;
                _Visible = toColumn.ExtendedProperties.ContainsKey("VISIBLE") ? Convert.ToBoolean(toColumn.ExtendedProperties["VISIBLE"]) : false;
            }

            public Type _TypeColum { get; set; }
            public bool _Visible { get; set; }

            public TypeFunction _Function { get; set; }

            /// <summary>
            /// Returns one or two expressions for the column, named table.column in upper case: for
            /// example, tcTabla "lis" with _Name "Importe" gives "LIS.IMPORTE". The wrapping uses
            /// the object's _Etiqueta, read after _Nombre has been set. DateTime columns are
            /// wrapped in DATE(), float, decimal and double in IMPORTE(), and any other type uses
            /// the label as is.
            /// </summary>
            public List<ExpresionComunicado> _ToExpresions(string tcTabla)
            {
                string lcExpresion;
                ExpresionComunicado loExpresion = null;
                List<ExpresionComunicado> loExpresions = new List<ExpresionComunicado>();
                loExpresion = new ExpresionComunicado();
                loExpresion._Nombre = (tcTabla + "." + _Name).ToUpper();

                if (_TypeColum == typeof(DateTime))
                {
                    lcExpresion = "[DATE(" + loExpresion._Etiqueta + ")]";
                }
                else if (_TypeColum == typeof(float) || _TypeColum == typeof(decimal) || _TypeColum == typeof(double))
                {
                    lcExpresion = "[IMPORTE(" + loExpresion._Etiqueta + ")]";
                }
                else
                {
                    lcExpresion = loExpresion._Etiqueta;
                }

                loExpresion._Expresion = lcExpresion;
                loExpresions.Add(loExpresion);

                // When an aggregate is chosen, a second expression is added whose name is the
                // aggregate applied to the column. For example, Sumar on LIS.IMPORTE gives
                // SUM([LIS.IMPORTE]). Its expression is its own label, with no DATE or IMPORTE
                // wrapping.
                if (_Function != TypeFunction.Ninguna)
                {
                    loExpresion = new ExpresionComunicado();
                    loExpresion._Nombre = _GetExpresion((tcTabla + "." + _Name).ToUpper());
                    loExpresion._Expresion = loExpresion._Etiqueta;
                    loExpresions.Add(loExpresion);
                }

                return loExpresions;
            }

            /// <summary>
            /// Maps the function to an aggregate keyword and wraps the label in it with brackets.
            /// Ninguna, or any value not matched by the switch, leaves the keyword empty and
            /// returns the label unchanged.
            /// </summary>
            private string _GetExpresion(string tcLabel)
            {
                string lcExpresion = "";
                switch (_Function)
                {
                    case TypeFunction.Contar:
                        lcExpresion = "COUNT";
                        break;
                    case TypeFunction.Sumar:
                        lcExpresion = "SUM";
                        break;
                    case TypeFunction.Concatenar:
                        lcExpresion = "CONCAT";
                        break;
                    case TypeFunction.Media:
                        lcExpresion = "AVG";
                        break;
                    case TypeFunction.Maximo:
                        lcExpresion = "MAX";
                        break;
                    case TypeFunction.Minimo:
                        lcExpresion = "MIN";
                        break;
                }

                if (!string.IsNullOrEmpty(lcExpresion))
                {
                    return lcExpresion + "([" + tcLabel + "])";
                }
                return tcLabel;
            }

            /// <summary>
            /// The Description attributes hold display text; Ninguna's text is empty.
            /// </summary>
            public enum TypeFunction
            {
                [Description("")]
                Ninguna = 0,
                [Description("Sumar")]
                Sumar = 1,
                [Description("Contar")]
                Contar = 2,
                [Description("Máximo")]
                Maximo = 3,
                [Description("Mínimo")]
                Minimo = 4,
                [Description("Media")]
                Media = 5,
                [Description("Concatenar")]
                Concatenar = 6
            }
        }
        /// <summary>
        /// Lista interna de definiciones checkadas 
        /// </summary>
        public List<CheckFields> _ListColumns
        {
            get
            {
                if (_oListColumns == null)
                {
                    // Built once from the listing's _Resultados columns, in column order, keeping
                    // only those whose VISIBLE property is true. It needs _oListado, which the
                    // constructor assigns before LoadIni reads this.
                    _oListColumns = _oListado._Resultados.Columns.Cast<DataColumn>().Select(loColumn => new CheckFields(loColumn)).Where(f => f._Visible).ToList();
                }
                return _oListColumns; ;
            }
        }
        /// <summary>
        /// Está agrupado o no.
        /// </summary>
        public bool _Agrupado => _oComunicadoAsistenteConfiguracionDestinatarios._Agrupado;

        /// <summary>
        /// Configuración Plantilla.
        /// </summary>
        public string _CodigoPlantilla => _oComunicadoAsistenteConfiguracionDestinatarios._CodigoPlantilla;

        /// <summary>
        /// Listado de comunicado.
        /// </summary>
        public IListadoComunicado _ListadoComunicado => _oComunicadoAsistenteConfiguracionDestinatarios._ListadoComunicado;

        /// <summary>
        /// Baja destinatarios inactivos
        /// </summary>
        public bool _Baja => _oComunicadoAsistenteConfiguracionDestinatarios._Baja;
        #endregion

        #region | Constructores |
        /// <summary>
        /// InitializeComponent must run first, because LoadIni places controls into the tab pages
        /// it creates. Both fields are assigned before LoadIni, because it reads them.
        /// </summary>
        public ComunicadoAsistenteConfiguracion(Negocio.Clases.Comunicados toComunicado, IListados toListado)
        {
            InitializeComponent();
            _oListado = toListado;
            _oComunicado = toComunicado;

            LoadIni();
        }
        #endregion

        #region | Funciones Privadas |
        /// <summary>
        /// Carga de controles  
        /// </summary>
        private void LoadIni()
        {
            #region | Consulta de destinatarios |

            // Subscribing here lets template and grouping changes in the recipients step add or
            // remove the fields and actions steps.
            _oComunicadoAsistenteConfiguracionDestinatarios = new ComunicadoAsistenteConfiguracionDestinatarios(_oComunicado, _oListado);
            _oComunicadoAsistenteConfiguracionDestinatarios._AgruparCambiado += _oComunicadoAsistenteConfiguracionDestinatarios__Agrupar;
            _oComunicadoAsistenteConfiguracionDestinatarios._CodigoPlantillaCambiado += _oComunicadoAsistenteConfiguracionDestinatarios__CodigoPlantillaCambiado;

            // The recipients step is always the first page registered.
            _AddPage(_AddPageControl(tabDestinatarios, _oComunicadoAsistenteConfiguracionDestinatarios, "Destinatarios", "En este apartado se podrá seleccionar una plantilla previamente creada o dejarla vacía para crear el comunicado con las columnas del listado."));
            #endregion

            _oComunicadoAsistenteConfiguracionCampos = new ComunicadoAsistenteConfiguracionCampos(_ListColumns);
            _oComunicadoAsistenteConfiguracionAgrupado = new ComunicadoAsistenteConfiguracionAgrupado(_ListColumns);

            _oPasoCampos = _AddPageControl(tabCampos, _oComunicadoAsistenteConfiguracionCampos, "Campos", "En este apartado se podrán configurar las columnas del listado que desea utilizar como expresiones para su comunicado.");
            _AddPage(_oPasoCampos);
            // The actions step is built but not registered; only the grouping and template
            // handlers ever add it.
            _oPasoAgrupacion = _AddPageControl(tabAgrupaciones, _oComunicadoAsistenteConfiguracionAgrupado, "Acciones", "En este apartado se podrán seleccionar las acciones a realizar con las columnas del listado seleccionadas.");

            // Shows the tab of whichever page the base wizard reports as active, matched by tab
            // name.
            LoadPage(_ActivePage._NombrePagina);
        }

        /// <summary>
        /// With no template the fields page is shown, and the actions page too when grouping is on;
        /// with a template both pages are removed.
        /// </summary>
        private void _oComunicadoAsistenteConfiguracionDestinatarios__CodigoPlantillaCambiado(string tcCodigoPlantilla)
        {
            _EstablePaginaWizard(string.IsNullOrEmpty(tcCodigoPlantilla), _oPasoCampos);
            // The actions step is removed in every case and re-added only when there is no
            // template and grouping is on. For example, clearing the template with grouping on
            // adds fields, removes actions, then adds actions again.
            _EstablePaginaWizard(false, _oPasoAgrupacion);
            if (string.IsNullOrEmpty(tcCodigoPlantilla) && _Agrupado)
            {
                _EstablePaginaWizard(true, _oPasoAgrupacion);
            }
        }

        private void _oComunicadoAsistenteConfiguracionDestinatarios__Agrupar(bool tbAgrupado)
        {
            // Every column's aggregate is reset on each toggle, so a function chosen earlier
            // cannot add a second expression in _ToExpresions after grouping changes.
            _ListColumns.ForEach(f => f._Function = CheckFields.TypeFunction.Ninguna);
            _EstablePaginaWizard(tbAgrupado, _oPasoAgrupacion);
        }

        private void _EstablePaginaWizard(bool tbAdd, PaginaPasoWizard toPaso)
        {
            if (tbAdd)
            {
                _AddPage(toPaso);
            }
            else
            {
                _RemovePage(toPaso);
            }
        }
        /// <summary>
        /// Docks the control into the tab page and wraps it in a step whose _NombrePagina is the
        /// tab's Name, which LoadPage later uses as the key. The step is not registered here; the
        /// caller decides whether to pass it to _AddPage.
        /// </summary>
        private PaginaPasoWizard _AddPageControl(System.Windows.Forms.TabPage tabPage, System.Windows.Forms.UserControl toControl, string tcDescripcion, string tcDescripcionLarga)
        {
            toControl.BackColor = Color.White;
            toControl.Dock = DockStyle.Fill;
            tabPage.BackColor = Color.White;
            tabPage.Controls.Add(toControl);
            return new PaginaPasoWizard()
            {
                _NombrePagina = tabPage.Name,
                _DescripcionPaso = tcDescripcion,
                _DescripcionLargaPaso = tcDescripcionLarga,
                _ControlPagina = toControl,
            };
        }

        /// <summary>
        /// Names with no matching tab are ignored, leaving the current selection unchanged.
        /// </summary>
        private void LoadPage(string tcPagina)
        {
            if (ewTabConf.TabPages.ContainsKey(tcPagina))
            {
                ewTabConf.SelectedTab = ewTabConf.TabPages[tcPagina];
            }
        }


        /// <summary>
        /// When moving back fails, the tab for the wizard's active page is selected again.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }

        /// <summary>
        /// When moving forward fails, the tab for the wizard's active page is selected again.
        /// </summary>
        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }

        /// <summary>
        /// The result depends on the current page set, which changes as steps are added or removed.
        /// For example, with two registered pages and _Index 1, this returns true.
        /// </summary>
        public bool _IsLastPage()
        {
            return _ListaPaginas.Count == _Index + 1;
        }
        #endregion

        #region | Codigo Auto Generado |
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three tab pages inside a docked tab control. The tab Name values set
        /// here are the keys that _AddPageControl and LoadPage rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCampos = new System.Windows.Forms.TabPage();
            this.tabDestinatarios = new System.Windows.Forms.TabPage();
            this.ewTabConf = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tabAgrupaciones = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewTabConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewTabConf);
            this.ewPanelContent.Size = new System.Drawing.Size(773, 513);
            // 
            // tabCampos
            // 
            this.tabCampos.BackColor = System.Drawing.SystemColors.Control;
            this.tabCampos.Location = new System.Drawing.Point(4, 25);
            this.tabCampos.Name = "tabCampos";
            this.tabCampos.Padding = new System.Windows.Forms.Padding(5);
            this.tabCampos.Size = new System.Drawing.Size(765, 484);
            this.tabCampos.TabIndex = 1;
            this.tabCampos.Text = "tabCampos";
            // 
            // tabDestinatarios
            // 
            this.tabDestinatarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabDestinatarios.Location = new System.Drawing.Point(4, 25);
            this.tabDestinatarios.Name = "tabDestinatarios";
            this.tabDestinatarios.Padding = new System.Windows.Forms.Padding(5);
            this.tabDestinatarios.Size = new System.Drawing.Size(765, 484);
            this.tabDestinatarios.TabIndex = 0;
            this.tabDestinatarios.Text = "tabConfDestinatarios";
            // 
            // ewTabConf
            // 
            this.ewTabConf._NavegacionTeclasEspeciales = false;
            this.ewTabConf._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabConf._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabConf.Controls.Add(this.tabDestinatarios);
            this.ewTabConf.Controls.Add(this.tabCampos);
            this.ewTabConf.Controls.Add(this.tabAgrupaciones);
            this.ewTabConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabConf.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabConf.Location = new System.Drawing.Point(0, 0);
            this.ewTabConf.Multiline = true;
            this.ewTabConf.Name = "ewTabConf";
            this.ewTabConf.SelectedIndex = 0;
            this.ewTabConf.Size = new System.Drawing.Size(773, 513);
            this.ewTabConf.TabIndex = 0;
            // 
            // tabAgrupaciones
            // 
            this.tabAgrupaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabAgrupaciones.Location = new System.Drawing.Point(4, 25);
            this.tabAgrupaciones.Name = "tabAgrupaciones";
            this.tabAgrupaciones.Padding = new System.Windows.Forms.Padding(5);
            this.tabAgrupaciones.Size = new System.Drawing.Size(765, 484);
            this.tabAgrupaciones.TabIndex = 2;
            this.tabAgrupaciones.Text = "tabAgrupaciones";
            // 
            // ComunicadoAsistenteConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ComunicadoAsistenteConfiguracion";
            this.Size = new System.Drawing.Size(773, 553);
            this.ewPanelContent.ResumeLayout(false);
            this.ewTabConf.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ewtabcontrolNoBorder ewTabConf;
        private System.Windows.Forms.TabPage tabDestinatarios;
        private System.Windows.Forms.TabPage tabCampos;
        private System.Windows.Forms.TabPage tabAgrupaciones;
        #endregion
    }
}
