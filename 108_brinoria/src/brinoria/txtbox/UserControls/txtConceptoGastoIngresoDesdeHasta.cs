/*
 * Range filter over two txtConceptoGastoIngreso controls that can narrow both browse lists to one
 * concept group. Setting _TipoConceptosMostrar writes a tipogrupo condition into each control's
 * _Browser_Condicion. A handler on _Browser_Click_Before rebuilds that condition each time a
 * browse is opened. The setter also retitles the filter. _Init hands the controls created by
 * InitializeComponent to _oFiltroDesde and _oFiltroHasta.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtConceptoGastoIngresoDesdeHasta : txtFiltroBase {

        public enum TipoConceptosMostrar { Gastos = 0, Ingresos = 1, Bienes = 2, Todo = 3 }

        private IContainer components;
        private txtConceptoGastoIngreso FiltroDesde;
        private txtConceptoGastoIngreso FiltroHasta;

        private TipoConceptosMostrar _oTipoConceptosMostrar = TipoConceptosMostrar.Todo;

        public TipoConceptosMostrar _TipoConceptosMostrar {
            get { return _oTipoConceptosMostrar; }
            set {
                if (_oTipoConceptosMostrar != value) {
                    _oTipoConceptosMostrar = value;

                    FiltroDesde._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Todo;
                    FiltroHasta._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Todo;

                    _ConfiguraFiltros();
                    // Removing the handler before adding it keeps one subscription per control,
                    // however often the type changes. Both controls share the same handler.
                    FiltroDesde._Browser_Click_Before -= FiltroDesde__Browser_Click_Before;
                    FiltroHasta._Browser_Click_Before -= FiltroDesde__Browser_Click_Before;

                    FiltroDesde._Browser_Click_Before += FiltroDesde__Browser_Click_Before;
                    FiltroHasta._Browser_Click_Before += FiltroDesde__Browser_Click_Before;
                }


                // The title is updated on every assignment, even when the value is unchanged.
                string lcTipoGrupo;
                switch (value) {
                    case TipoConceptosMostrar.Gastos:
                        lcTipoGrupo = "Concep. de gastos";
                        break;
                    case TipoConceptosMostrar.Ingresos:
                        lcTipoGrupo = "Concep. de ingresos";
                        break;
                    case TipoConceptosMostrar.Bienes:
                        lcTipoGrupo = "Concep. de bienes";
                        break;
                    default:
                        lcTipoGrupo = "Gastos e ingresos";
                        break;
                }

                ewlabelTitulo.Text = _TituloFiltro = lcTipoGrupo;
            }
        }

        private void _ConfiguraFiltros() {
            FiltroDesde._Browser_Condicion = _oTipoConceptosMostrar == TipoConceptosMostrar.Todo ? "" : string.Format("tipogrupo = {0} ", DB.SQLString(Convert.ToInt16(_oTipoConceptosMostrar)));
            FiltroHasta._Browser_Condicion = _oTipoConceptosMostrar == TipoConceptosMostrar.Todo ? "" : string.Format("tipogrupo = {0} ", DB.SQLString(Convert.ToInt16(_oTipoConceptosMostrar)));
        }

        /// <summary>
        /// Runs before each browse on either control, so the condition always matches the current
        /// _oTipoConceptosMostrar.
        /// </summary>
        private void FiltroDesde__Browser_Click_Before(ref Boolean tlOk) {
            _ConfiguraFiltros();
        }

        public txtConceptoGastoIngresoDesdeHasta() {
            _Init();
        }

        public txtConceptoGastoIngresoDesdeHasta(bool tlEditando = false) : base(tlEditando) {
            _Init();
        }

        public override void _Init() {
            base._Init();
            InitializeComponent();

            // InitializeComponent must run first, because it creates FiltroDesde and FiltroHasta,
            // which are then exposed through the base fields.
            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;

            _Parametrizacion_Demorada();

        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(txtFPagoDesdeHasta));
            this.FiltroDesde = new txtConceptoGastoIngreso();
            this.FiltroHasta = new txtConceptoGastoIngreso();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBrowserLista
            // 
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista.BackColor = Color.FromArgb(240, 240, 240);
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Size = new Size(693, 62);
            this.ewRecuadro1.Text = "Formas de pago";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos.ForeColor = SystemColors.ControlText;
            // 
            // FiltroDesde
            // 
            this.FiltroDesde._Alto_Despleg_Combo = 106;
            this.FiltroDesde._Ancho_Despleg_Combo = 197;
            this.FiltroDesde._Autoload_Mante_FirstValue = false;
            this.FiltroDesde._Browser_Campo_Predet = "nombre";
            this.FiltroDesde._Browser_Campos = "codigo,nombre";
            this.FiltroDesde._Browser_Clave = "codigo";
            this.FiltroDesde._Browser_Database = "gestion";
            this.FiltroDesde._Browser_Tabla = "fpag";
            this.FiltroDesde._Browser_Titulo = "Listado de formas de pago";
            this.FiltroDesde._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroDesde._CaracterAncho = ' ';
            this.FiltroDesde._Clave = "codigo";
            this.FiltroDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroDesde._Database = "gestion";
            this.FiltroDesde._Font = new Font("Arial", 9.5F);
            this.FiltroDesde._ListaTodosCodigos = ((List<string>)(resources.GetObject("FiltroDesde._ListaTodosCodigos")));
            this.FiltroDesde._Mante = "fpago";
            this.FiltroDesde._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.FiltroDesde._Mostrar_Mensaje = true;
            this.FiltroDesde._Nombre = "nombre";
            this.FiltroDesde._Relleno = '0';
            this.FiltroDesde._Tabla = "fpag";
            this.FiltroDesde._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroDesde._Valor_Vacio = true;
            this.FiltroDesde.Font = new Font("Segoe UI", 9.5F);
            this.FiltroDesde.Location = new Point(163, 21);
            this.FiltroDesde.Margin = new Padding(2);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new Size(230, 23);
            this.FiltroDesde.TabIndex = 3;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta._Alto_Despleg_Combo = 106;
            this.FiltroHasta._Ancho_Despleg_Combo = 197;
            this.FiltroHasta._Autoload_Mante_FirstValue = false;
            this.FiltroHasta._Browser_Campo_Predet = "nombre";
            this.FiltroHasta._Browser_Campos = "codigo,nombre";
            this.FiltroHasta._Browser_Clave = "codigo";
            this.FiltroHasta._Browser_Database = "gestion";
            this.FiltroHasta._Browser_Tabla = "fpag";
            this.FiltroHasta._Browser_Titulo = "Listado de formas de pago";
            this.FiltroHasta._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroHasta._CaracterAncho = ' ';
            this.FiltroHasta._Clave = "codigo";
            this.FiltroHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroHasta._Database = "gestion";
            this.FiltroHasta._Font = new Font("Arial", 9.5F);
            this.FiltroHasta._ListaTodosCodigos = ((List<string>)(resources.GetObject("FiltroHasta._ListaTodosCodigos")));
            this.FiltroHasta._Mante = "fpago";
            this.FiltroHasta._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.FiltroHasta._Mostrar_Mensaje = true;
            this.FiltroHasta._Nombre = "nombre";
            this.FiltroHasta._Relleno = '0';
            this.FiltroHasta._Tabla = "fpag";
            this.FiltroHasta._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroHasta._Valor_Vacio = true;
            this.FiltroHasta.Font = new Font("Segoe UI", 9.5F);
            this.FiltroHasta.Location = new Point(445, 21);
            this.FiltroHasta.Margin = new Padding(2);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new Size(218, 23);
            this.FiltroHasta.TabIndex = 4;
            // 
            // txtConceptoGastoIngresoDesdeHasta
            // 
            this._TituloFiltro = "Gastos e ingresos";
            this._VariableFiltro = "ConceptoGastoIngreso";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "txtConceptoGastoIngresoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
