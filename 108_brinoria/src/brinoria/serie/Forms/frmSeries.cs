// Written from its callers (Serie._Show, Serie._Show_Info, btInformacionSerie and the serial
// screens): the read-only information of one serial as COMUNES.COMPRAS holds it; the serial is
// typed in its box when the form is opened without one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.serie.Forms
{
    public partial class frmSeries : FormDialog
    {
        // Fields of COMPRAS shown, with their captions, in display order.
        private static readonly string[,] _aCampos =
        {
            { "SERIE", "Serie" }, { "NOMBRE", "Definición" }, { "ARTICULO", "Artículo" },
            { "GARANTIA", "Garantía" }, { "ALBARAN", "Albarán compra" }, { "FECHA", "Fecha compra" },
            { "PROVEEDOR", "Proveedor" }, { "COSTE", "Coste" }, { "VENTA", "Venta" },
            { "ALB_VENTA", "Albarán venta" }, { "FEC_VENTA", "Fecha venta" }, { "CLIENTE", "Cliente" },
            { "BAJA", "Baja" }, { "DEVOLUCION", "Devolución" }, { "TECNICO", "Técnico" }
        };

        private readonly Dictionary<string, ewtextbox> _dicValores = new Dictionary<string, ewtextbox>();

        private Serie _oSerie;
        /// <summary>
        /// The serial shown; without one the form opens empty, for the serial to be typed in.
        /// </summary>
        public Serie _Serie
        {
            get { return _oSerie; }
            set { _oSerie = value; }
        }

        /// <summary>
        /// When set, the serial is looked up for this article only.
        /// </summary>
        public string CodigoArticulo { get; set; } = "";

        public frmSeries()
        {
            InitializeComponent();
            _ReadOnly = true;
            this.Load += new EventHandler(frmSeries_Load);
        }

        public frmSeries(Serie toSerie) : this()
        {
            _oSerie = toSerie;
        }

        private void frmSeries_Load(object sender, EventArgs e)
        {
            // Opened without a serial, the serial's box stays open for one to be typed (the form's
            // read-only state locks its boxes before it loads) and is looked up once typed.
            if (_oSerie == null || string.IsNullOrWhiteSpace(_oSerie._Codigo))
            {
                _dicValores["SERIE"].ReadOnly = false;
                _dicValores["SERIE"].Validated += new EventHandler(ewtbSERIE_Validated);
            }
            _CargarDatos();
        }

        private void ewtbSERIE_Validated(object sender, EventArgs e)
        {
            _oSerie = new Serie(_dicValores["SERIE"].Text.Trim());
            _CargarDatos();
        }

        private void _CargarDatos()
        {
            foreach (ewtextbox loValor in _dicValores.Values)
                loValor.Text = "";

            if (_oSerie == null || string.IsNullOrWhiteSpace(_oSerie._Codigo))
                return;

            string lcQuery = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE SERIE = @serie";
            List<DB.QueryParams> loParams = new List<DB.QueryParams> { new DB.QueryParams("@serie", _oSerie._Codigo.TrimEnd(), SqlDbType.VarChar) };
            if (!string.IsNullOrWhiteSpace(CodigoArticulo))
            {
                lcQuery += " AND ARTICULO = @articulo";
                loParams.Add(new DB.QueryParams("@articulo", CodigoArticulo.TrimEnd(), SqlDbType.VarChar));
            }

            DataTable ldtSerie = new DataTable();
            DB.SQLExecParams(lcQuery, ref ldtSerie, loParams);
            if (ldtSerie.Rows.Count == 0)
                return;

            DataRow ldrSerie = ldtSerie.Rows[0];
            foreach (KeyValuePair<string, ewtextbox> loValor in _dicValores)
            {
                if (!ldtSerie.Columns.Contains(loValor.Key) || ldrSerie[loValor.Key] == DBNull.Value)
                    continue;

                object loDato = ldrSerie[loValor.Key];
                loValor.Value.Text = loDato is DateTime ? ((DateTime)loDato).ToShortDateString() : Convert.ToString(loDato).Trim();
            }
        }

        private void InitializeComponent()
        {
            this.ewRecuadroDatos = new brinoria.objetos.ewRecuadro();
            this.SuspendLayout();
            // 
            // ewRecuadroDatos
            // 
            this.ewRecuadroDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadroDatos.Location = new System.Drawing.Point(12, 6);
            this.ewRecuadroDatos.Name = "ewRecuadroDatos";
            this.ewRecuadroDatos.Size = new System.Drawing.Size(560, 420);
            this.ewRecuadroDatos.TabStop = false;
            this.ewRecuadroDatos.Text = "Información de la serie";
            for (int i = 0; i < _aCampos.GetLength(0); i++)
            {
                ewlabel loTitulo = new ewlabel();
                loTitulo.AutoSize = true;
                loTitulo.Location = new Point(14, 28 + i * 26);
                loTitulo.Text = _aCampos[i, 1];
                ewtextbox loValor = new ewtextbox();
                loValor.Name = "ewtb" + _aCampos[i, 0];
                loValor.Location = new Point(150, 25 + i * 26);
                loValor.Size = new Size(390, 24);
                loValor.ReadOnly = true;
                this.ewRecuadroDatos.Controls.Add(loTitulo);
                this.ewRecuadroDatos.Controls.Add(loValor);
                _dicValores.Add(_aCampos[i, 0], loValor);
            }
            // 
            // frmSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(584, 490);
            this.Controls.Add(this.ewRecuadroDatos);
            this.Name = "frmSeries";
            this.Text = "Información de la serie";
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewRecuadro ewRecuadroDatos;
    }
}
