using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.usuario;

namespace brinoria.docscompra.UserControls
{
    public class ProveedorPaginaCondipagoDatosBancarios : PaginaManteBase, ITabMante, IObservable<CambioDatosBancosProveedor>
    {
        public bool _FromCuentasContables;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private ewFlowLayoutPanel ewFlowLayoutPanelDatosBancarios;
        private ewPanelTitulo ewPanelTituloDatosBancarios;
        private ewpanel ewpaneDatosBancarios;
        private Mantegrid mtgBancos;

        public IDisposable Subscribe(System.IObserver<CambioDatosBancosProveedor> toObservador)
        {
            //Añadimos a la lista el observador
            if (!_lisObservadoresCambioDatosBancosProveedor.Contains(toObservador))
            {
                _lisObservadoresCambioDatosBancosProveedor.Add(toObservador);
            }
            else //Sustituimos un observador antiguo por uno nuevo
            {
                _lisObservadoresCambioDatosBancosProveedor[_lisObservadoresCambioDatosBancosProveedor.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioDatosBancosProveedor as IDisposable;
        }

        public void UnSubscribe(System.IObserver<CambioDatosBancosProveedor> toObservador)
        {
            //Si esta el observador lo eliminamos de la lista
            if (_lisObservadoresCambioDatosBancosProveedor.Contains(toObservador))
            {
                _lisObservadoresCambioDatosBancosProveedor.Remove(toObservador);
            }
        }

        /// <summary>
        /// Obtiene el ewMante Proveedor
        /// </summary>
        public Proveedor _oProveedor
        {
            get { return (Proveedor) _ewMante; }
        }

        /// <summary>
        /// Obtiene el código del proveedor (_oProveedor._Codigo)
        /// </summary>
        public string _Proveedor
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// lista de observadores
        /// </summary>
        protected List<IObserver<CambioDatosBancosProveedor>> _lisObservadoresCambioDatosBancosProveedor = new List<IObserver<CambioDatosBancosProveedor>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ProveedorPaginaCondipagoDatosBancarios()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toProveedor"></param>
        /// <param name="loForm"></param>
        public ProveedorPaginaCondipagoDatosBancarios(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                eventosControles();
                
                _ewMante = toProveedor;
                _oForm = loForm;
                
                constructorVarios();
            }
        }

        /// <summary>
        /// Métodos llamados desde constructor
        /// </summary>
        private void constructorVarios()
        {
            //Para que se vea la pagina entera y que no se desborde por abajo
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpaneDatosBancarios.Height -= 35;
                mtgBancos.Height -= 35;
            }

            Proveedor.DatosBancarios oDatosBancarios = _oProveedor._TRelDatosBancarios;

            if (_oForm != null && _oForm._ReadOnly && (!Usuario._This._Opcesp("0069")))
            {
                oDatosBancarios._OfuscarCuenta = true;
            }

            if (oDatosBancarios._Grid == null)
            {
                oDatosBancarios._Grid = mtgBancos;
            }

            _ConfigurarGrid();
        }

        private void _ConfigurarGrid()
        {
            Mantegrid.ewDataGridViewButtonColumn column = new Mantegrid.ewDataGridViewButtonColumn();
            column.Name = "EdiCta";
            column.HeaderText = "";
            column.Text = "...";
            column.Width = 20;
            column._NoParar = true;
            column.ToolTipText = "Edición de cuenta";

            mtgBancos._Grid.Columns.Insert(3, column);
            
            mtgBancos._Grid.__AutoSizeColumnsMode();
        }

        /// <summary>
        /// Métodos abstractos de la clase base
        /// </summary>
        protected override void eventosControles()
        {
            mtgBancos._Grid.CellValueChanged += mtgBancos_CellValueChanged;
            mtgBancos._Grid.CurrentCellDirtyStateChanged += mtgBancos_CurrentCellDirtyStateChanged;
            mtgBancos._Grid.CellContentClick += mtgBancos_CellContentClick;
        }

        private void mtgBancos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (mtgBancos._Grid.Columns[mtgBancos._Grid.CurrentCell.ColumnIndex].Name == "_Orden" && mtgBancos._Grid.IsCurrentCellDirty)
            {
                if (Convert.ToBoolean(mtgBancos._Grid.Rows[mtgBancos._Grid.CurrentCell.RowIndex].Cells[mtgBancos._Grid.CurrentCell.ColumnIndex].Value))
                {
                    mtgBancos._Grid.CancelEdit();
                }
                else
                {
                    mtgBancos._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);

                    _lisObservadoresCambioDatosBancosProveedor.ForEach(loEle => loEle.OnNext(new CambioDatosBancosProveedor(this, _oProveedor._TRelDatosBancarios)));
                }

            }
        }

        /// <summary>
        /// Seleccionar la cuenta bancaria
        /// </summary>
        private void mtgBancos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if ((dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn) && (e.RowIndex >= 0))
            {
                if (!dgv.ReadOnly)
                {
                    //Abrimos la conversión del IBAN
                    Dictionary<string, object> ldIBAN = new Dictionary<string, object>();
                    Proveedor.DatosBancarios.DatoBancario oDatoBancario = (Proveedor.DatosBancarios.DatoBancario) mtgBancos._Grid.Rows[e.RowIndex].DataBoundItem;
                    
                    ldIBAN.Add("proveedor", _oProveedor._Codigo);
                    ldIBAN.Add("cuentaiban", oDatoBancario._CuentaIban);
                    ldIBAN.Add("swift", oDatoBancario._Swift);
                    ldIBAN.Add("tipocta", "IBAN");
                    ldIBAN.Add("ctabanco", oDatoBancario._CtaBanco);
                    ldIBAN.Add("ctasucur", oDatoBancario._CtaSucur);
                    ldIBAN.Add("digcon", oDatoBancario._DigCon);
                    ldIBAN.Add("ctacuenta", oDatoBancario._CtaCuenta);
                    ldIBAN.Add("iban", oDatoBancario._Iban);

                    if (string.IsNullOrWhiteSpace(Convert.ToString(ldIBAN["iban"])))
                    {
                        string sCodPais = "";
                        string sCodPaisDef = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));

                        sCodPais = _oProveedor._Pais;
                        sCodPais = string.IsNullOrWhiteSpace(sCodPais) ? sCodPaisDef : sCodPais;
                        
                        cliente.Paises oPaisCliente = new cliente.Paises(sCodPais);
                        
                        string sCodPaisIso = oPaisCliente._Letra.Trim().PadRight(2);
                        sCodPaisIso = string.IsNullOrWhiteSpace(sCodPaisIso) ? "ES" : sCodPaisIso;

                        ldIBAN["iban"] = sCodPaisIso + new String(' ', 2).PadRight(4);
                    }

                    frmIBAN loForm = new frmIBAN(ref ldIBAN, true);
                    loForm._ShowDialog();

                    if (cuentaBancariaYaDeclarada(oDatoBancario._Linia, ldIBAN))
                    {
                        FUNCTIONS._MessageBox("Ya existe un registro de cuenta bancaria en este proveedor con este mismo nº de cuenta." +
                            Environment.NewLine + Environment.NewLine + Convert.ToString(ldIBAN["iban"]) + Convert.ToString(ldIBAN["cuentaiban"]),
                            "Datos bancarios", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        ldIBAN["cuentaiban"] = Convert.ToString(ldIBAN["cuentaiban"]).PadRight(50);

                        oDatoBancario._TipoCta = Convert.ToString(ldIBAN["tipocta"]);
                        oDatoBancario._Iban = Convert.ToString(ldIBAN["iban"]);
                        oDatoBancario._CuentaIban = Convert.ToString(ldIBAN["cuentaiban"]);
                        oDatoBancario._Swift = Convert.ToString(ldIBAN["swift"]);

                        oDatoBancario._CtaBanco = Convert.ToString(ldIBAN["cuentaiban"]).Substring(0, 4);
                        oDatoBancario._CtaSucur = Convert.ToString(ldIBAN["cuentaiban"]).Substring(4, 4);
                        oDatoBancario._DigCon = Convert.ToString(ldIBAN["cuentaiban"]).Substring(8, 2);
                        oDatoBancario._CtaCuenta = Convert.ToString(ldIBAN["cuentaiban"]).Substring(10, 10);

                        _oProveedor._TRelDatosBancarios._Refresh("_Cuenta");

                        if (oDatoBancario._Orden)
                        {
                            _lisObservadoresCambioDatosBancosProveedor.ForEach(loEle => loEle.OnNext(new CambioDatosBancosProveedor(this, _oProveedor._TRelDatosBancarios)));
                        }
                    }
                }
            }
        }

        private bool cuentaBancariaYaDeclarada(int tnLiniaActualizada, Dictionary<String, Object> toDicBancoActualizado)
        {
            bool lbRetorno = false;

            string sIbanCta = (Convert.ToString(toDicBancoActualizado["iban"]) + Convert.ToString(toDicBancoActualizado["cuentaiban"])).Trim();
            string sIbanCtaGrid = "";

            foreach(ILinTRel beDatoBancario in _oProveedor._TRelDatosBancarios._Items)
            {
                if (((Proveedor.DatosBancarios.DatoBancario) beDatoBancario)._Linia != tnLiniaActualizada)
                {
                    sIbanCtaGrid = (((Proveedor.DatosBancarios.DatoBancario)beDatoBancario)._Iban + ((Proveedor.DatosBancarios.DatoBancario)beDatoBancario)._CuentaIban).Trim();
                    
                    if (sIbanCta == sIbanCtaGrid)
                    {
                        lbRetorno = true;
                        break;
                    }
                }
            }

            return lbRetorno;
        }

        private void mtgBancos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Proveedor.DatosBancarios.DatoBancario oFila = (Proveedor.DatosBancarios.DatoBancario)mtgBancos._Grid.Rows[e.RowIndex].DataBoundItem;
            string sColumna = mtgBancos._Grid.Columns[e.ColumnIndex].Name;

            if (sColumna == "_Orden" || sColumna == "_Banco" || sColumna == "_Direccion" || sColumna == "_CodPos" || sColumna == "_Poblacion")
            {
                List<Proveedor.DatosBancarios.DatoBancario> loLisDatosBancarios = _oProveedor._TRelDatosBancarios._Items.ToList();

                if (sColumna == "_Orden")
                {
                    foreach (Proveedor.DatosBancarios.DatoBancario beProveedor in loLisDatosBancarios)
                    {
                        beProveedor._Orden = false;
                    }

                    oFila._Orden = true;
                }

                _lisObservadoresCambioDatosBancosProveedor.ForEach(loEle => loEle.OnNext(new CambioDatosBancosProveedor(this, _oProveedor._TRelDatosBancarios)));
            }

            mtgBancos._Grid.Refresh();
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgBancos._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            Proveedor.DatosBancarios oDatosBancarios = _oProveedor._TRelDatosBancarios;

            if (_FromCuentasContables && oDatosBancarios._Grid == null)
            {
                oDatosBancarios._Grid = mtgBancos;
            }

            if (_FromCuentasContables && !mtgBancos._Grid.Columns.Contains("EdiCta"))
            {
                _ConfigurarGrid();
            }
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.ewFlowLayoutPanelDatosBancarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDatosBancarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpaneDatosBancarios = new brinoria.objetos.ewpanel();
            this.mtgBancos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowLayoutPanelDatosBancarios.SuspendLayout();
            this.ewPanelTituloDatosBancarios.SuspendLayout();
            this.ewpaneDatosBancarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanelDatosBancarios
            // 
            this.ewFlowLayoutPanelDatosBancarios.AutoSize = true;
            this.ewFlowLayoutPanelDatosBancarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelDatosBancarios.Controls.Add(this.ewPanelTituloDatosBancarios);
            this.ewFlowLayoutPanelDatosBancarios.Controls.Add(this.ewpaneDatosBancarios);
            this.ewFlowLayoutPanelDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelDatosBancarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelDatosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelDatosBancarios.Name = "ewFlowLayoutPanelDatosBancarios";
            this.ewFlowLayoutPanelDatosBancarios.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowLayoutPanelDatosBancarios.Size = new System.Drawing.Size(973, 479);
            this.ewFlowLayoutPanelDatosBancarios.TabIndex = 3;
            // 
            // ewPanelTituloDatosBancarios
            // 
            this.ewPanelTituloDatosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosBancarios._Panel.Size = new System.Drawing.Size(882, 65535);
            this.ewPanelTituloDatosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosBancarios._Titulo = "Datos bancarios";
            this.ewPanelTituloDatosBancarios.AllowDrop = true;
            this.ewPanelTituloDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.ewPanelTituloDatosBancarios.Location = new System.Drawing.Point(6, 8);
            this.ewPanelTituloDatosBancarios.Margin = new System.Windows.Forms.Padding(3, 5, 0, 5);
            this.ewPanelTituloDatosBancarios.Name = "ewPanelTituloDatosBancarios";
            this.ewPanelTituloDatosBancarios.Size = new System.Drawing.Size(958, 25);
            this.ewPanelTituloDatosBancarios.TabIndex = 0;
            this.ewPanelTituloDatosBancarios.TabStop = false;
            // 
            // ewpaneDatosBancarios
            // 
            this.ewpaneDatosBancarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpaneDatosBancarios.Controls.Add(this.mtgBancos);
            this.ewpaneDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpaneDatosBancarios.Location = new System.Drawing.Point(3, 38);
            this.ewpaneDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewpaneDatosBancarios.Name = "ewpaneDatosBancarios";
            this.ewpaneDatosBancarios.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ewpaneDatosBancarios.Size = new System.Drawing.Size(961, 402);
            this.ewpaneDatosBancarios.TabIndex = 1;
            // 
            // mtgBancos
            // 
            this.mtgBancos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgBancos._Anadir_Text = "&Añadir";
            this.mtgBancos._Anadir_Tooltip = "";
            this.mtgBancos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgBancos._Borrar_Text = "&Borrar";
            this.mtgBancos._Borrar_Tooltip = "";
            this.mtgBancos._CurrentCel = null;
            this.mtgBancos._Insertar_Text = "Insertar";
            this.mtgBancos._Insertar_Tooltip = "";
            this.mtgBancos._InsertarConIntro = true;
            this.mtgBancos._ManteTRel = null;
            this.mtgBancos._MostrarBrowMante = false;
            this.mtgBancos._PrintTitle = null;
            this.mtgBancos._ReadOnly = false;
            this.mtgBancos._RecuadroVisible = true;
            this.mtgBancos._Tactil = false;
            this.mtgBancos._Texto_Borrar_Registro = "¿ Desea borrar el registro del banco ?";
            this.mtgBancos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mtgBancos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgBancos.Location = new System.Drawing.Point(10, 0);
            this.mtgBancos.Name = "mtgBancos";
            this.mtgBancos.Size = new System.Drawing.Size(941, 402);
            this.mtgBancos.TabIndex = 0;
            // 
            // ProveedorPaginaCondipagoDatosBancarios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanelDatosBancarios);
            this.Name = "ProveedorPaginaCondipagoDatosBancarios";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowLayoutPanelDatosBancarios.ResumeLayout(false);
            this.ewPanelTituloDatosBancarios.ResumeLayout(false);
            this.ewpaneDatosBancarios.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
