/*
 * Builds a vertical, tree-like list of checkboxes where the first item is a master and the rest
 * are its children, each item followed by a connector image. Callers add items one at a time
 * through LoadItem and must start with a Posicion.inicio item, because the master is recognised
 * both as TabIndex 1 and as the first checkbox in the list. Click handlers keep the master and the
 * children in step. The ControlAdded handler grows the panel to fit each new control, and the Get,
 * Select and SetReadOnlyTo methods read or change the checked and enabled states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using gardenix.offline.DataAccess.Repository;
using DependencyInjection = brinoria.global.DependencyInjection;
using gardenix.offline.Properties;

namespace gardenix.offline.Visual.UserControls
{
    public class PanelPrioridad : UserControl
    {
        /// <summary>
        /// X of the first checkbox only; every later checkbox is placed relative to the previous
        /// connector image.
        /// </summary>
        private int leftChk = 10;
        /// <summary>
        /// X of every connector image, so all images line up in one column.
        /// </summary>
        private int leftImg = 16;
        /// <summary>
        /// Checkboxes and connector images in the order they were added, alternating checkbox then
        /// image for each LoadItem call; info buttons are not kept here, so the selection methods
        /// never touch them.
        /// </summary>
        private List<Control> controles = new List<Control>();
        private BotonesInformacionPanelPrioridad oBotonesInfo = new BotonesInformacionPanelPrioridad();
        /// <summary>
        /// Assigned only by LoadItem with Posicion.inicio; Checked() reads it, so such an item must
        /// be loaded before Checked() is called.
        /// </summary>
        public ewcheckbox mainchk;
        /// <summary>
        /// True when the TIPOOFFLINE variable equals CENTRAL; it is passed on to choose the info
        /// button text.
        /// </summary>
        private bool _EsCentral;
        private IContainer components;
        public PanelPrioridad()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, so each control added later by LoadItem or
            // AsociarBotonInformacion can enlarge the panel.
            this.ControlAdded += new ControlEventHandler(PanelPrioridad_ControlAdded);
            var c = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            this._EsCentral = c.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "CENTRAL";
        }

        /// <summary>
        /// Grows the panel so the new control keeps a 20 px margin to the right and below, and
        /// never shrinks it; with a width of 219 and a control whose Right is 210, the width
        /// becomes 230.
        /// </summary>
        private void PanelPrioridad_ControlAdded(object sender, ControlEventArgs e)
        {
            int ntam_alt = this.Height;
            int ntam_fin = this.Width;

            if (e.Control.Right + 20 > ntam_fin)
            {
                ntam_fin = e.Control.Right + 20;
            }
            if (e.Control.Bottom + 20 > ntam_alt)
            {
                ntam_alt = e.Control.Bottom + 20;
            }

            // Size is assigned only when a dimension grew, so controls already inside cause no
            // resize.
            if (ntam_alt > this.Height || ntam_fin > this.Width)
            {
                this.Size = new Size(ntam_fin, ntam_alt);
            }
        }
        /// <summary>
        /// Carga un tem en el pánel
        /// </summary>
        /// <param name="idGrupo">Identificador del grupo</param>
        /// <param name="nombre">Nombre del panel</param>
        /// <param name="lugar">Lugar dentro del panel</param>
        public void LoadItem(int idGrupo, string nombre, Posicion lugar, bool tlEnvio = true, bool tlCargaInicial = false)
        {
            // TabIndex identifies the items: the first checkbox gets 1, and each call uses two
            // more values, one for the checkbox and one for its image.
            int ntab = 1;
            Point ptchk = new Point(leftChk, 10);
            Control oUltimo = null;
            // The last control is always the previous item's connector image, so the new checkbox
            // goes 12 px right of it and 3 px below its bottom; from an image at X 16, children
            // land at X 28.
            if (controles.Count > 0) oUltimo = controles.Last();
            if (oUltimo != null)
            {
                ntab = oUltimo.TabIndex + 1;
                ptchk = oUltimo.Location;
                ptchk.Offset(12, oUltimo.Height + 3);
            }
            controles.Add(new ewcheckbox());
            ((ewcheckbox)controles.Last())._DescripcionError = "";
            ((ewcheckbox)controles.Last())._EditMode = false;
            ((ewcheckbox)controles.Last())._GuardarEnSettings = false;
            ((ewcheckbox)controles.Last())._OpcionConfiguracion = "";
            ((ewcheckbox)controles.Last())._PermitirConfigUser = true;
            ((ewcheckbox)controles.Last())._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            ((ewcheckbox)controles.Last())._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));

            controles.Last().AutoSize = true;
            controles.Last().Font = new System.Drawing.Font("Segoe UI", 9.5F);
            controles.Last().Location = ptchk;
            controles.Last().TabIndex = ntab;
            controles.Last().Name = "ewcheckbox" + ntab.ToString();
            controles.Last().Size = new System.Drawing.Size(121, 21);
            controles.Last().Text = nombre.TrimEnd();
            ((ewcheckbox)controles.Last()).UseVisualStyleBackColor = true;
            // The group id in Tag is the value that GetIdsSelected, GetIdsNotSelected and
            // SelectItem report or match.
            controles.Last().Tag = idGrupo;
            this.Controls.Add(controles.Last());
            // An inicio item becomes the master, with green text, a click handler that spreads its
            // state to all other checkboxes, and an info button beside it; every other item gets
            // the handler that updates the master instead.
            if (lugar == Posicion.inicio)
            {
                mainchk = (ewcheckbox)controles.Last();
                ((ewcheckbox)controles.Last())._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
                controles.Last().Click += new System.EventHandler(this.PanelPrioridad_Click);
                AsociarBotonInformacion(nombre.TrimEnd(), ptchk, tlEnvio, tlCargaInicial);
            }
            else
            {
                controles.Last().Click += new EventHandler(PanelPrioridadCheck_Click);
            }
            ntab++;
            // Moves the image anchor from the checkbox position: to just below the master, or 3 px
            // above a child checkbox's top.
            switch (lugar)
            {
                case Posicion.inicio:
                    ptchk.Offset(0, controles.Last().Height - 4);
                    break;
                case Posicion.intermedio:
                    ptchk.Offset(0, -3);
                    break;
                case Posicion.final:
                    ptchk.Offset(0, -3);
                    break;
            }
            ptchk.X = leftImg;
            controles.Add(new ewpicturebox());
            ((System.ComponentModel.ISupportInitialize)(controles.Last())).BeginInit();
            controles.Last().Font = new System.Drawing.Font("Arial", 9.5F);
            switch (lugar)
            {
                case Posicion.inicio:
                    ((ewpicturebox)controles.Last()).Image = Resources.I;
                    break;
                case Posicion.intermedio:
                    ((ewpicturebox)controles.Last()).Image = Resources.t;
                    break;
                case Posicion.final:
                    ((ewpicturebox)controles.Last()).Image = Resources.L;
                    break;
            }
            controles.Last().Location = ptchk;
            controles.Last().Name = "ewpicturebox" + ntab.ToString();
            controles.Last().TabIndex = ntab;
            // AutoSize replaces this 12x97 with the image's own size, so the next LoadItem call
            // offsets from the real image height.
            controles.Last().Size = new System.Drawing.Size(12, 97);
            ((ewpicturebox)controles.Last()).SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            controles.Last().TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(controles.Last())).EndInit();
            this.Controls.Add(controles.Last());
            ntab++;
            ptchk.Offset(0, controles.Last().Height);
            // Brought to the front so the image draws over any checkbox it overlaps.
            controles.Last().BringToFront();
        }

        /// <summary>
        /// Keeps the master in step with the children: tlRes is true when the clicked box or any
        /// box with TabIndex above 1 is checked. Checking a child therefore always checks the
        /// master, while unchecking one clears the master only when no child is left checked;
        /// otherwise the master is left as it is.
        /// </summary>
        private void PanelPrioridadCheck_Click(object sender, EventArgs e)
        {
            bool tlSelect = ((ewcheckbox)sender).Checked;
            bool tlRes = tlSelect;
            foreach (var item in controles)
            {
                ewcheckbox ochk = item as ewcheckbox;
                if (ochk != null)
                {
                    if (ochk.TabIndex > 1)
                    {
                        tlRes = tlRes || ochk.Checked;
                    }

                }
            }
            if (tlRes == tlSelect)
            {
                foreach (var item in controles)
                {
                    ewcheckbox ochk = item as ewcheckbox;
                    if (ochk != null)
                    {
                        if (ochk.TabIndex == 1)
                        {
                            ochk.Checked = tlSelect;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Lista los identificadores seleccionados excepto el primero
        /// </summary>
        /// <returns></returns>
        public List<int> GetIdsSelected()
        {
            List<int> r = new List<int>();
            // The first checkbox found is the master and is skipped whatever its state; ids come
            // back in load order, and the list is empty when no child is checked.
            bool first = true;
            foreach (var item in controles)
            {
                ewcheckbox ochk = item as ewcheckbox;
                if (ochk != null)
                {
                    if (ochk.Checked && !first) r.Add(Convert.ToInt32(ochk.Tag));
                    first = false;
                }
            }
            return r;
        }
        /// <summary>
        /// Lista los identificadores no seleccionados excepto el primero
        /// </summary>
        /// <returns></returns>
        public List<int> GetIdsNotSelected()
        {
            List<int> r = new List<int>();
            // Same walk as GetIdsSelected with the test negated, so between the two lists each
            // child checkbox appears exactly once.
            bool first = true;
            foreach (var item in controles)
            {
                ewcheckbox ochk = item as ewcheckbox;
                if (ochk != null)
                {
                    if (!ochk.Checked && !first) r.Add(Convert.ToInt32(ochk.Tag));
                    first = false;
                }
            }
            return r;
        }
        public void SelectAll(bool sel = true)
        {
            // Includes the master, so SelectAll(false) clears every checkbox.
            foreach (var item in controles)
            {
                ewcheckbox ochk = item as ewcheckbox;
                if (ochk != null)
                {
                    ochk.Checked = sel;
                }
            }
        }
        public void SelectItem(int tnItem, bool sel = true)
        {
            foreach (var item in controles)
            {
                // Matches on the text of Tag, so every checkbox carrying this group id changes,
                // the master included if it shares the id.
                if (item is ewcheckbox && item.Tag.ToString() == tnItem.ToString())
                {
                    ((ewcheckbox)item).Checked = sel;
                }
            }
        }
        /// <summary>
        /// Handler for the master only: copies its new checked state to every other checkbox.
        /// </summary>
        private void PanelPrioridad_Click(object sender, EventArgs e)
        {
            bool tlSelect = ((ewcheckbox)sender).Checked;
            foreach (var item in controles)
            {
                ewcheckbox ochk = item as ewcheckbox;
                if (ochk != null)
                {
                    if (ochk != sender)
                    {
                        ochk.Checked = tlSelect;
                    }
                }
            }
        }
        /// <summary>
        /// Retorna si el checkbox principal está marcado
        /// </summary>
        /// <returns></returns>
        public bool Checked()
        {
            return mainchk.Checked;
        }
        /// <summary>
        /// Añade el botón de ayuda con el texto contextual
        /// </summary>
        /// <param name="tcNombre">Nombre del tipo de panel</param>
        /// <param name="pt">Punto en que pondrá el botón de información</param>
        private void AsociarBotonInformacion(string tcNombre, Point pt, bool tlEnvio, bool tlCargaInicial)
        {
            // The button sits 180 px right of the master checkbox and 3 px higher; pt is a copy,
            // so the caller's point is unchanged, and the button goes into Controls but not into
            // controles.
            pt.X += 180;
            pt.Y -= 3;
            var oBoton = new brinoria.botones.UserControls.btInfo();
            oBoton.Location = pt;
            oBoton.Width = 26;
            oBoton.Height = 26;
            // The help text depends on the panel name, the central flag, and the tlEnvio and
            // tlCargaInicial values passed to LoadItem.
            oBoton._TextoInformacion = this.oBotonesInfo.TextoBotonPanel(tcNombre, this._EsCentral, tlEnvio, tlCargaInicial);
            this.Controls.Add(oBoton);
        }

        public void SetReadOnlyTo(bool valor)
        {
            // Walks Controls rather than controles so the info buttons are reached too; all other
            // children are disabled when valor is true.
            foreach (Control oChild in this.Controls)
            {
                if (oChild is brinoria.botones.UserControls.btInfo) //No hay public _ReadOnly en la clase base Control.
                    oChild.Enabled = true; //Siempre habilitados para poder verlo aunque no se pueda modificar.
                else
                    oChild.Enabled = !valor;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // PanelPrioridad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PanelPrioridad";
            this.Size = new System.Drawing.Size(219, 49);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Where an item sits in the tree: inicio marks the master, while intermedio and final mark
        /// children; the value picks both the connector image and its vertical offset.
        /// </summary>
        public enum Posicion
        {
            inicio,
            intermedio,
            final
        }
    }
}
