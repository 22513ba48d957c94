/*
 * Shows the company groups and the installed and update versions before an update starts, taking
 * every value from Params. The constructor builds the designer layout, then ConstructorPrivado
 * defines the grid columns, records the group panel's designed height and calls CargarDatos a
 * first time. Each Enter of the control calls CargarDatos again, so Params changes made after
 * construction are shown. In non-advanced mode the grid panel is collapsed to zero height and only
 * a count message is shown.
 */
using Instalador.Clases;
using System;
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class ActuaGrupos : ActuaBase
    {
        /// <summary>
        /// Designed height of panelGrupoEmpresa (220 in the layout), kept so the advanced branch of
        /// CargarDatos can restore the panel after the simple branch shrank it to 0.
        /// </summary>
        private int _PanelGruposSize;

        public ActuaGrupos()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Reloads on every entry so the grid, versions and texts follow the current Params state
        /// rather than the one at construction.
        /// </summary>
        private void InstaladorAvanzada_Enter(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void ConstructorPrivado()
        {

            ewLblBienvenida.Text = Params._ObtenerTextoActua("Actualización") + " " + Params._NombreProducto;

            // Must be read before the CargarDatos call at the end of this method, because that
            // call may already set the height to 0, and the stored value would then restore
            // nothing.
            _PanelGruposSize = panelGrupoEmpresa.Height;
            //Solo visible si en modo avanzado
            gridGruposEmpresa.AutoGenerateColumns = false;
            gridGruposEmpresa.AllowUserToAddRows = false;
            gridGruposEmpresa.AllowUserToDeleteRows = false;
            gridGruposEmpresa.AllowUserToResizeColumns = false;

            // Overrides the AutoSize header mode set in the designer, so the header height stays
            // fixed.
            gridGruposEmpresa.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Automatic column generation is off, so only the six columns defined below appear;
            // each binds through DataPropertyName to the item property of that name, such as
            // _codigo.
            DataGridViewTextBoxColumn codigo = new DataGridViewTextBoxColumn();
            codigo.Name = "codigo";
            codigo.HeaderText = "Código";
            codigo.DataPropertyName = "_codigo";
            gridGruposEmpresa.Columns.Add(codigo);

            DataGridViewTextBoxColumn nombre = new DataGridViewTextBoxColumn();
            nombre.Name = "nombre";
            // Fill gives the name column whatever width the fixed-width columns leave over.
            nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            nombre.HeaderText = "Nombre";
            nombre.DataPropertyName = "_nombre";
            gridGruposEmpresa.Columns.Add(nombre);

            DataGridViewTextBoxColumn pripal = new DataGridViewTextBoxColumn();
            pripal.Name = "pripal";
            pripal.HeaderText = "Ppal.";
            pripal.DataPropertyName = "_pripal";
            pripal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            pripal.Visible = false;     //En principio, no visible
            gridGruposEmpresa.Columns.Add(pripal);

            DataGridViewTextBoxColumn numejer = new DataGridViewTextBoxColumn();
            numejer.Name = "numejer";
            numejer.HeaderText = "Ejercicios";
            numejer.DataPropertyName = "_numejer";
            numejer.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridGruposEmpresa.Columns.Add(numejer);

            DataGridViewTextBoxColumn ejermin = new DataGridViewTextBoxColumn();
            ejermin.Name = "ejermin";
            ejermin.HeaderText = "Inicial";
            ejermin.DataPropertyName = "_ejermin";
            ejermin.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridGruposEmpresa.Columns.Add(ejermin);

            DataGridViewTextBoxColumn ejermax = new DataGridViewTextBoxColumn();
            ejermax.Name = "ejermax";
            ejermax.HeaderText = "Final";
            ejermax.DataPropertyName = "_ejermax";
            ejermax.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridGruposEmpresa.Columns.Add(ejermax);

            // Columns are looked up by the Name given above, so renaming a column means changing
            // it here too; nombre has no width because it fills.
            gridGruposEmpresa.Columns["codigo"].Width = 60;
            gridGruposEmpresa.Columns["numejer"].Width = 70;
            gridGruposEmpresa.Columns["pripal"].Width = 40;
            gridGruposEmpresa.Columns["ejermin"].Width = 50;
            gridGruposEmpresa.Columns["ejermax"].Width = 50;

            // With every column read-only the grid only displays the groups.
            foreach (DataGridViewColumn item in gridGruposEmpresa.Columns)
            {
                item.ReadOnly = true;
            }

            CargarDatos();
        }

        private void CargarDatos()
        {

            // Rebinding on each call replaces the previous source; the grid then shows one row per
            // entry of _GruposDetalle.
            gridGruposEmpresa.DataSource = Params._GruposDetalle;
            gridGruposEmpresa.Refresh();

            lblVersionAct.Text = Params._versionCd;
            lblVersionIns.Text = Params._versionInstalacion;

            lblLabel1.Text = "Pulsa el botón Empezar para iniciar la " + Params._ObtenerTextoActua("actualización") + ".";

            if (!Params._ActuaAvanzado)
            {

                // Only counts above 1 take the plural text: 3 groups gives "Se <verb> 3 grupos de
                // empresa.", while 1 or 0 use the singular wording.
                if (Params._GruposDetalle.Count > 1)
                {
                    lblGrupos.Text = "Se " + Params._ObtenerTextoActua("actualizarán") + " " + Params._GruposDetalle.Count.ToString() + " grupos de empresa.";
                }
                else
                {
                    lblGrupos.Text = "Se " + Params._ObtenerTextoActua("actualizará") + " " + Params._GruposDetalle.Count.ToString() + " grupo de empresa.";
                }

                // Collapses the grid panel rather than removing it, so a later call in advanced
                // mode can restore _PanelGruposSize.
                panelGrupoEmpresa.Height = 0;

            }
            else
            {
                lblGrupos.Text = "A continuación se muestran los grupos de empresa a "+ Params._ObtenerTextoActua("actualizar") +".";
                panelGrupoEmpresa.Height = _PanelGruposSize;
            }

        }

    }
}
