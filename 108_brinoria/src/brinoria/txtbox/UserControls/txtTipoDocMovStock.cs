namespace brinoria.txtbox.UserControls
{
    using brinoria.enumerations;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.objetos;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Custom Control for DocumentTypeMovStock
    /// </summary>
    public class txtTipoDocMovStock : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Crea el Txt Documento Mov Stock
        /// </summary>
        public txtTipoDocMovStock()
        {
            // The flag fields below are set by their initializers before this constructor body
            // runs, so CargarDataTable already sees the global settings.
            if (!this.DesignMode)
            {
                this.ConstructorPrivado();
                this._Codigo_Cambiado_Before += this.TxtTipoDocMovStock__Codigo_Cambiado_Before;
                this.CargarDataTable();
            }
        }

        /// <summary>
        /// Runs before a typed code is accepted. Setting tlOk to false rejects the code after the
        /// warning is shown. A blank or whitespace code skips the check and is accepted.
        /// </summary>
        private void TxtTipoDocMovStock__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string codigo = this.ewtextbox.Text;
            if (!string.IsNullOrWhiteSpace(codigo) || this._Browser_Datatable_Personalizado == null)
            {
                // Single quotes are doubled so the typed text stays one literal in the DataTable
                // filter. For example, a'b becomes codigo = 'a''b'.
                DataRow[] rows = this._Browser_Datatable_Personalizado.Select("codigo = '" + codigo.Replace("'", "''") + "'");

                // DataTable.Select returns an empty array, not null, when nothing matches, so any
                // code missing from the list is rejected.
                if (rows != null && rows.Count() == 0)
                {
                    FUNCTIONS._MessageBox(this._Mensaje_No_Existe, "Validar tipo de documento con movimiento de stock", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Carga las propiedades
        /// </summary>
        private void ConstructorPrivado()
        {
            this._Mostrar_Browser = true;
            this._Mostrar_Mante = false;
            this._Mostrar_Mensaje = true;
            this._Clave = "codigo";
            this._Concepto = "nombre";
            this._Relleno = ' ';
            this._Len = 2;
            this._Mensaje_No_Existe = "El tipo de documento con movimiento de stock no existe.";
            this._Browser_Clave = "codigo";
            this._Browser_Campo_Predet = "codigo";
            this._Browser_Titulos_Campos = "Código,Operación";
            this._Browser_Titulo = "Listado de tipos de documentos con movimiento de stock";
            this._TooltipBrowser = "Consultar tipos de documentos con movimiento de stock";
        }

        /// <summary>
        /// Builds the fixed list of document types. The order rows are added here is the order the
        /// browser shows them.
        /// </summary>
        private void CargarDataTable()
        {
            List<eTipoDocumentoMovStock> tiposDocumentos = new List<eTipoDocumentoMovStock>();
            DataTable dtTiposDocumentos = new DataTable();

            dtTiposDocumentos.Columns.Add("codigo", typeof(string));
            dtTiposDocumentos.Columns.Add("nombre", typeof(string));

            tiposDocumentos.Add(eTipoDocumentoMovStock.AlbaranesDeVenta);
            // When wl_torbetro is set, purchase delivery notes, production and transformation types,
            // deposits and assemblies are all left out, whatever the other flags say.
            if (!this._esUnTorbetro)
            {
                tiposDocumentos.Add(eTipoDocumentoMovStock.AlbaranesDeCompra);
            }
            tiposDocumentos.Add(eTipoDocumentoMovStock.AlbaranesDeRegularizacion);
            tiposDocumentos.Add(eTipoDocumentoMovStock.AlbaranesDeTraspaso);
            tiposDocumentos.Add(eTipoDocumentoMovStock.InventariosDeRegularizacion);

            // These four types appear only when wl_ProTran is set and wl_torbetro is not.
            if (!this._esUnTorbetro && this._trabajaConProduccionyFabricacion)
            {
                tiposDocumentos.Add(eTipoDocumentoMovStock.SalidasDeTransformacion);
                tiposDocumentos.Add(eTipoDocumentoMovStock.EntradasDeTransformacion);
                tiposDocumentos.Add(eTipoDocumentoMovStock.EntradasDeProduccion);
                tiposDocumentos.Add(eTipoDocumentoMovStock.SalidasDeProduccion);
            }

            tiposDocumentos.Add(eTipoDocumentoMovStock.StockInicial);
            if (!this._esUnTorbetro && this._trabajaConDepositos)
            {
                tiposDocumentos.Add(eTipoDocumentoMovStock.DepositosDeVenta);
                tiposDocumentos.Add(eTipoDocumentoMovStock.DepositosDeCompra);
            }

            if (!this._esUnTorbetro && this._trabajaConSeries)
            {
                tiposDocumentos.Add(eTipoDocumentoMovStock.Montajes);
            }

            // Code and name come from the enum helpers, so the text in the codigo column must be
            // at most the 2 characters set in _Len.
            foreach (eTipoDocumentoMovStock tipoDocumento in tiposDocumentos)
            {
                dtTiposDocumentos.Rows.Add(new object[] { tipoDocumento.__ObtenerCodigo(), tipoDocumento.__ObtenerNombre() });
            }

            // The browser and the validation read the same table, so every code the browser offers
            // passes the check, and no other code does.
            this._DataTable = dtTiposDocumentos;
            this._Browser_Datatable_Personalizado = this._DataTable;
            this._PrimeraVez = true;
            this._Refresh();
        }

        /// <summary>
        /// Variable de instancia global que guarda la información sobre si el cliente trabaja con series
        /// </summary>
        private bool _trabajaConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));

        /// <summary>
        /// Variable de instancia global que guarda la información sobre si el cliente trabaja con depósitos
        /// </summary>
        private bool _trabajaConDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));

        /// <summary>
        /// Variable de instancia global que guarda la información sobre si el ERP con el que se trabaja es un H.E.R.A.
        /// </summary>
        private bool _esUnTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Variable de instancia global que guarda la infomación sobre si el cliente trabaja con producción o fabricación
        /// </summary>
        private bool _trabajaConProduccionyFabricacion = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProTran"));

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
