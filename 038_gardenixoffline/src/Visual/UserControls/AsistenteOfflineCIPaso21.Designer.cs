using System;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using System.Linq;

namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineCIPaso21
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal AsistenteOffCargaInicialBizRule _negocioOffline = null;
        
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf2.Location = new System.Drawing.Point(18, 30);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(746, 24);
            this.ewLabelConf2.TabIndex = 6;
            this.ewLabelConf2.Text = "Seleccione los datos que desea enviar a las sucursales como carga inicial:";
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.Area;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(24, 77);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(718, 437);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // AsistenteOfflineCIPaso21
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ewLabelConf2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineCIPaso21";
            this.Size = new System.Drawing.Size(927, 620);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AsistenteOfflineCIPaso21_MouseClick);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelConf2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        private System.Collections.Generic.IList<GrupoDto> grupos;
        /// <summary>
        /// Inicializar los items del usercontrol
        /// </summary>
        public void Init()
        {
            this.flowLayoutPanel1.Controls.Clear();
            grupos = _negocioOffline.GetGroups();
            foreach (GrupoDto grupo in grupos)
            {
                bool visible = true;
                if (!string.IsNullOrWhiteSpace(grupo.VISICOND))
                {
                    visible = clsOfflineUtils.EvaluarCondicion(grupo.VISICOND.TrimEnd().ToLower());
                }

                if (visible)
                {
                    PanelPrioridad panel = new PanelPrioridad();
                    panel.LoadItem(grupo.ID, grupo.NOMBRE, PanelPrioridad.Posicion.inicio, true, true);
                    tabrelnet ultimoItem = null;
                    if (grupo.Items.Count() > 0)
                    {
                        ultimoItem = grupo.Items.Last();
                    }
                    foreach (tabrelnet item in grupo.Items)
                    {
                        PanelPrioridad.Posicion posicion = PanelPrioridad.Posicion.intermedio;
                        if (item.Equals(ultimoItem)) { posicion = PanelPrioridad.Posicion.final; }

                        panel.LoadItem(item.ID, item.NOMBRE, posicion, true, false);
                    }
                    panel.SelectAll(true);
                    this.flowLayoutPanel1.Controls.Add(panel);
                }
            }
        }

        #region Methods

        public System.Collections.Generic.List<int> GetIds()
        {
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            foreach (System.Windows.Forms.Control item in flowLayoutPanel1.Controls)
            {
                if (item is PanelPrioridad)
                {
                    System.Collections.Generic.List<int> tmp =
                          (item as PanelPrioridad).GetIdsSelected();
                    if (tmp.Count > 0)
                    {
                        ids.AddRange(tmp);
                    }
                }
            }

            return ids;
        }

        public System.Collections.Generic.Dictionary<int, string> GetClaves(System.Collections.Generic.List<int> ids = null)
        {
            if (ids == null)
            {
                ids = this.GetIds();
            }

            System.Collections.Generic.Dictionary<int, string> diccionario = new System.Collections.Generic.Dictionary<int, string>();
            foreach (GrupoDto grupo in grupos)
            {
                foreach (tabrelnet item in grupo.Items)
                {
                    if (ids.Contains(item.ID))
                    {
                        diccionario.Add(item.ID, item.NOMBRE.TrimEnd());
                    }
                }
            }

            return diccionario;
        }

        public System.Data.DataTable GetAllClaves(System.Collections.Generic.Dictionary<int, string> claves, string where = "") {
            return _negocioOffline.GetClaves(claves, where);
        }
        private void AsistenteOfflineCIPaso21_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string where = "";
            System.Data.DataTable dt = this.GetAllClaves(this.GetClaves(), where);

        }

        #endregion
        #region Binding

        public override void _Binding()
        {
            base._Binding();
        }
        #endregion
    }
}
