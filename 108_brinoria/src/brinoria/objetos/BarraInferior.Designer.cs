using System;
using brinoria.functions;

namespace brinoria.objetos
{
    public partial class BarraInferior
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

        private ewtablelayoutpanel ewtablelayoutpanelBarraInformacion;
        private ewlabel ewlbEjercicio;
        private ewlabel ewlbDescripcionEmpresa;
        private ewlabel ewlblDescripcionEjercicio;
        private ewlabel ewlblEmpresa;
        private ewlabel ewlblDescripcionGrupo;
        private ewlabel ewlblGrupo;
        private ewlabel ewlblDescripcionTerminal;
        private ewlabel ewlblTerminal;
        private ewtablelayoutpanel ewtlpBarraInferior;
        private ewtablelayoutpanel ewtablelayoutpanelDerecho;
        private ewtablelayoutpanel ewtablelayoutpanelSelector;
        private ewpanel ewpanelSelector;
        private NuevaActualizacion nuevaActualizacion;
        private ewlabel ewlblDescripcionCaja;
        private ewlabel ewlblCaja;

        private bool GetGestionGruposConfig()
        {
            bool llConfigGestionGruposData = true;
            if (Convert.ToString(FUNCTIONS.LeerConfigIni("[GESTIONGRUPOS]", "", "")).ToUpper() == "NO")
            {
                llConfigGestionGruposData = false;
            }

            return llConfigGestionGruposData;
        }

        private string _CodGrupoPripal = "";

        private void InitializeComponent()
        {
            this.ewtlpBarraInferior = new ewtablelayoutpanel();
            this.ewtablelayoutpanelDerecho = new ewtablelayoutpanel();
            this.ewtablelayoutpanelBarraInformacion = new ewtablelayoutpanel();
            this.ewlblDescripcionEjercicio = new ewlabel();
            this.ewlbEjercicio = new ewlabel();
            this.ewlblDescripcionGrupo = new ewlabel();
            this.ewlblGrupo = new ewlabel();
            this.ewlbDescripcionEmpresa = new ewlabel();
            this.ewlblEmpresa = new ewlabel();
            this.ewlblDescripcionTerminal = new ewlabel();
            this.ewlblTerminal = new ewlabel();
            this.ewtablelayoutpanelSelector = new ewtablelayoutpanel();
            this.ewpanelSelector = new ewpanel();
            this.ewlblDescripcionCaja = new ewlabel();
            this.ewlblCaja = new ewlabel();
            this.nuevaActualizacion = new NuevaActualizacion();
            this.ewtlpBarraInferior.SuspendLayout();
            this.ewtablelayoutpanelDerecho.SuspendLayout();
            this.ewtablelayoutpanelBarraInformacion.SuspendLayout();
            this.ewtablelayoutpanelSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpBarraInferior
            // 
            this.ewtlpBarraInferior.ColumnCount = 5;
            this.ewtlpBarraInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.ewtlpBarraInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpBarraInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.ewtlpBarraInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtlpBarraInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ewtlpBarraInferior.Controls.Add(this.ewtablelayoutpanelDerecho, 1, 0);
            this.ewtlpBarraInferior.Controls.Add(this.nuevaActualizacion, 3, 0);
            this.ewtlpBarraInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpBarraInferior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtlpBarraInferior.Location = new System.Drawing.Point(0, 0);
            this.ewtlpBarraInferior.Name = "ewtlpBarraInferior";
            this.ewtlpBarraInferior.RowCount = 1;
            this.ewtlpBarraInferior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpBarraInferior.Size = new System.Drawing.Size(911, 50);
            this.ewtlpBarraInferior.TabIndex = 6;
            // 
            // ewtablelayoutpanelDerecho
            // 
            this.ewtablelayoutpanelDerecho.ColumnCount = 1;
            this.ewtablelayoutpanelDerecho.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDerecho.Controls.Add(this.ewtablelayoutpanelBarraInformacion, 0, 1);
            this.ewtablelayoutpanelDerecho.Controls.Add(this.ewtablelayoutpanelSelector, 0, 0);
            this.ewtablelayoutpanelDerecho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelDerecho.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelDerecho.Location = new System.Drawing.Point(13, 0);
            this.ewtablelayoutpanelDerecho.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewtablelayoutpanelDerecho.Name = "ewtablelayoutpanelDerecho";
            this.ewtablelayoutpanelDerecho.RowCount = 2;
            this.ewtablelayoutpanelDerecho.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelDerecho.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelDerecho.Size = new System.Drawing.Size(810, 47);
            this.ewtablelayoutpanelDerecho.TabIndex = 0;
            // 
            // ewtablelayoutpanelBarraInformacion
            // 
            this.ewtablelayoutpanelBarraInformacion.ColumnCount = 9;
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutpanelBarraInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblDescripcionEjercicio, 0, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlbEjercicio, 1, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblDescripcionGrupo, 2, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblGrupo, 3, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlbDescripcionEmpresa, 4, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblEmpresa, 5, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblDescripcionTerminal, 6, 0);
            this.ewtablelayoutpanelBarraInformacion.Controls.Add(this.ewlblTerminal, 7, 0);
            this.ewtablelayoutpanelBarraInformacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelBarraInformacion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtablelayoutpanelBarraInformacion.Location = new System.Drawing.Point(0, 26);
            this.ewtablelayoutpanelBarraInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelBarraInformacion.Name = "ewtablelayoutpanelBarraInformacion";
            this.ewtablelayoutpanelBarraInformacion.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewtablelayoutpanelBarraInformacion.RowCount = 1;
            this.ewtablelayoutpanelBarraInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelBarraInformacion.Size = new System.Drawing.Size(810, 30);
            this.ewtablelayoutpanelBarraInformacion.TabIndex = 5;
            // 
            // ewlblDescripcionEjercicio
            // 
            this.ewlblDescripcionEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcionEjercicio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblDescripcionEjercicio.AutoSize = true;
            this.ewlblDescripcionEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDescripcionEjercicio.Location = new System.Drawing.Point(0, 1);
            this.ewlblDescripcionEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblDescripcionEjercicio.Name = "ewlblDescripcionEjercicio";
            this.ewlblDescripcionEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewlblDescripcionEjercicio.TabIndex = 10;
            this.ewlblDescripcionEjercicio.Text = "Ejercicio:";
            // 
            // ewlbEjercicio
            // 
            this.ewlbEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbEjercicio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlbEjercicio.AutoSize = true;
            this.ewlbEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbEjercicio.Location = new System.Drawing.Point(60, 1);
            this.ewlbEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewlbEjercicio.Name = "ewlbEjercicio";
            this.ewlbEjercicio.Size = new System.Drawing.Size(36, 17);
            this.ewlbEjercicio.TabIndex = 7;
            this.ewlbEjercicio.Text = "2016";
            // 
            // ewlblDescripcionGrupo
            // 
            this.ewlblDescripcionGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcionGrupo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblDescripcionGrupo.AutoSize = true;
            this.ewlblDescripcionGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDescripcionGrupo.Location = new System.Drawing.Point(110, 1);
            this.ewlblDescripcionGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblDescripcionGrupo.Name = "ewlblDescripcionGrupo";
            this.ewlblDescripcionGrupo.Size = new System.Drawing.Size(48, 17);
            this.ewlblDescripcionGrupo.TabIndex = 12;
            this.ewlblDescripcionGrupo.Text = "Grupo:";
            // 
            // ewlblGrupo
            // 
            this.ewlblGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblGrupo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblGrupo.AutoSize = true;
            this.ewlblGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGrupo.Location = new System.Drawing.Point(158, 1);
            this.ewlblGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblGrupo.Name = "ewlblGrupo";
            this.ewlblGrupo.Size = new System.Drawing.Size(45, 17);
            this.ewlblGrupo.TabIndex = 13;
            this.ewlblGrupo.Text = "Grupo";
            // 
            // ewlbDescripcionEmpresa
            // 
            this.ewlbDescripcionEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbDescripcionEmpresa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlbDescripcionEmpresa.AutoSize = true;
            this.ewlbDescripcionEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbDescripcionEmpresa.Location = new System.Drawing.Point(300, 1);
            this.ewlbDescripcionEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewlbDescripcionEmpresa.Name = "ewlbDescripcionEmpresa";
            this.ewlbDescripcionEmpresa.Size = new System.Drawing.Size(62, 17);
            this.ewlbDescripcionEmpresa.TabIndex = 8;
            this.ewlbDescripcionEmpresa.Text = "Empresa:";
            // 
            // ewlblEmpresa
            // 
            this.ewlblEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEmpresa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblEmpresa.AutoSize = true;
            this.ewlblEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEmpresa.Location = new System.Drawing.Point(363, 1);
            this.ewlblEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblEmpresa.MaximumSize = new System.Drawing.Size(0, 20);
            this.ewlblEmpresa.Name = "ewlblEmpresa";
            this.ewlblEmpresa.Size = new System.Drawing.Size(59, 17);
            this.ewlblEmpresa.TabIndex = 11;
            this.ewlblEmpresa.Text = "Empresa";
            this.ewlblEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlblDescripcionTerminal
            // 
            this.ewlblDescripcionTerminal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcionTerminal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblDescripcionTerminal.AutoSize = true;
            this.ewlblDescripcionTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDescripcionTerminal.Location = new System.Drawing.Point(430, 1);
            this.ewlblDescripcionTerminal.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblDescripcionTerminal.Name = "ewlblDescripcionTerminal";
            this.ewlblDescripcionTerminal.Size = new System.Drawing.Size(60, 17);
            this.ewlblDescripcionTerminal.TabIndex = 14;
            this.ewlblDescripcionTerminal.Text = "Terminal:";
            this.ewlblDescripcionTerminal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlblTerminal
            // 
            this.ewlblTerminal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTerminal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblTerminal.AutoSize = true;
            this.ewlblTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTerminal.Location = new System.Drawing.Point(490, 1);
            this.ewlblTerminal.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblTerminal.Name = "ewlblTerminal";
            this.ewlblTerminal.Size = new System.Drawing.Size(57, 17);
            this.ewlblTerminal.TabIndex = 15;
            this.ewlblTerminal.Text = "Terminal";
            this.ewlblTerminal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewtablelayoutpanelSelector
            // 
            this.ewtablelayoutpanelSelector.ColumnCount = 6;
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanelSelector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.ewtablelayoutpanelSelector.Controls.Add(this.ewpanelSelector, 2, 0);
            this.ewtablelayoutpanelSelector.Controls.Add(this.ewlblDescripcionCaja, 4, 0);
            this.ewtablelayoutpanelSelector.Controls.Add(this.ewlblCaja, 5, 0);
            this.ewtablelayoutpanelSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelSelector.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelSelector.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelSelector.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelSelector.Name = "ewtablelayoutpanelSelector";
            this.ewtablelayoutpanelSelector.RowCount = 1;
            this.ewtablelayoutpanelSelector.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSelector.Size = new System.Drawing.Size(810, 26);
            this.ewtablelayoutpanelSelector.TabIndex = 6;
            // 
            // ewpanelSelector
            // 
            this.ewpanelSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelSelector.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSelector.Location = new System.Drawing.Point(215, 0);
            this.ewpanelSelector.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSelector.Name = "ewpanelSelector";
            this.ewpanelSelector.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ewpanelSelector.Size = new System.Drawing.Size(380, 26);
            this.ewpanelSelector.TabIndex = 7;
            // 
            // ewlblDescripcionCaja
            // 
            this.ewlblDescripcionCaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcionCaja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblDescripcionCaja.AutoSize = true;
            this.ewlblDescripcionCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDescripcionCaja.Location = new System.Drawing.Point(615, 4);
            this.ewlblDescripcionCaja.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblDescripcionCaja.Name = "ewlblDescripcionCaja";
            this.ewlblDescripcionCaja.Size = new System.Drawing.Size(36, 17);
            this.ewlblDescripcionCaja.TabIndex = 16;
            this.ewlblDescripcionCaja.Text = "Caja:";
            this.ewlblDescripcionCaja.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlblCaja
            // 
            this.ewlblCaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCaja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblCaja.AutoSize = true;
            this.ewlblCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCaja.Location = new System.Drawing.Point(665, 4);
            this.ewlblCaja.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblCaja.Name = "ewlblCaja";
            this.ewlblCaja.Size = new System.Drawing.Size(33, 17);
            this.ewlblCaja.TabIndex = 17;
            this.ewlblCaja.Text = "Caja";
            this.ewlblCaja.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nuevaActualizacion
            // 
            this.nuevaActualizacion._Alto = 32;
            this.nuevaActualizacion._Ancho = 32;
            this.nuevaActualizacion._AplicarEstilos = false;
            this.nuevaActualizacion._BackColorTitulo = System.Drawing.Color.Empty;
            this.nuevaActualizacion._ForeColorTitulo = System.Drawing.Color.Empty;
            this.nuevaActualizacion._FuenteTitulo = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.nuevaActualizacion._Intervalo = 0;
            this.nuevaActualizacion._Titulo = null;
            this.nuevaActualizacion._X = 0;
            this.nuevaActualizacion._Y = 0;
            this.nuevaActualizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nuevaActualizacion.Location = new System.Drawing.Point(869, 6);
            this.nuevaActualizacion.Margin = new System.Windows.Forms.Padding(1, 6, 1, 4);
            this.nuevaActualizacion.Name = "nuevaActualizacion";
            this.nuevaActualizacion.Size = new System.Drawing.Size(26, 40);
            this.nuevaActualizacion.TabIndex = 1;
            this.nuevaActualizacion.Visible = false;
            // 
            // BarraInferior
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtlpBarraInferior);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "BarraInferior";
            this.Size = new System.Drawing.Size(911, 50);
            this.ewtlpBarraInferior.ResumeLayout(false);
            this.ewtablelayoutpanelDerecho.ResumeLayout(false);
            this.ewtablelayoutpanelBarraInformacion.ResumeLayout(false);
            this.ewtablelayoutpanelBarraInformacion.PerformLayout();
            this.ewtablelayoutpanelSelector.ResumeLayout(false);
            this.ewtablelayoutpanelSelector.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
