/*
 * Supplier maintenance tab page that shows the supplier's shipping addresses in a Mantegrid bound
 * to the supplier's address relation. The constructor wires the grid events, stores the record and
 * form, and then attaches the grid and adjusts its columns; that order matters because the setup
 * reads the record. Edits to address fields on the shipping row are pushed to subscribed
 * observers. A postal-code lookup (F4) fills the row's location cells. An optional map column
 * opens a map search built from the row's cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaGeneralOtrosDatos : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante, IObservable<Forms.CambioDatosDireccionesProveedor>
    {
        public bool _FromCuentasContables = false;

        /// <summary>
        /// Observers notified by mtgDirecciones_CellValueChanged; Subscribe keeps each observer in
        /// the list at most once.
        /// </summary>
        protected List<IObserver<Forms.CambioDatosDireccionesProveedor>> _lisObservadoresCambioDatosDireccionesProveedor = new List<IObserver<Forms.CambioDatosDireccionesProveedor>>();

        #region Directivas / Propiedades

        /// <summary>
        /// If the observer is already present (by Equals), its entry is overwritten in place rather
        /// than added again, so repeated subscriptions never cause duplicate notifications.
        /// </summary>
        public System.IDisposable Subscribe(System.IObserver<Forms.CambioDatosDireccionesProveedor> toObservador)
        {
            if (!_lisObservadoresCambioDatosDireccionesProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosDireccionesProveedor.Add(toObservador);
            else
                _lisObservadoresCambioDatosDireccionesProveedor[_lisObservadoresCambioDatosDireccionesProveedor.IndexOf(toObservador)] = toObservador;

            // The returned object removes the observer through UnSubscribe when disposed.
            return new Desuscriptor(this, toObservador);
        }

        /// <summary>
        /// The Contains check makes a second call for the same observer do nothing.
        /// </summary>
        public void UnSubscribe(IObserver<Forms.CambioDatosDireccionesProveedor> toObservador)
        {
            if (_lisObservadoresCambioDatosDireccionesProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosDireccionesProveedor.Remove(toObservador);
        }

        /// <summary>
        /// Disposing this object calls UnSubscribe on the page; disposing it again is harmless
        /// because UnSubscribe ignores observers that are not in the list.
        /// </summary>
        private class Desuscriptor : IDisposable
        {
            private readonly ProveedorPaginaGeneralOtrosDatos _oPagina;
            private readonly IObserver<Forms.CambioDatosDireccionesProveedor> _oObservador;

            public Desuscriptor(ProveedorPaginaGeneralOtrosDatos toPagina, IObserver<Forms.CambioDatosDireccionesProveedor> toObservador)
            {
                _oPagina = toPagina;
                _oObservador = toObservador;
            }

            public void Dispose()
            {
                _oPagina.UnSubscribe(_oObservador);
            }
        }
        #endregion

        /// <summary>
        /// Casts the maintained record, so it throws InvalidCastException if _ewMante holds an
        /// ewMante that is not a Proveedor.
        /// </summary>
        public Proveedor _oProveedor
        {
            get { return (Proveedor)this._ewMante; }

        }

        public string _Proveedor
        {
            get { return this._ewMante._Codigo; }
        }


        public ProveedorPaginaGeneralOtrosDatos()
        {

            InitializeComponent();

        }
        /// <summary>
        /// Outside design mode, _ewMante must be assigned before constructorVarios runs, because
        /// that method reads _oProveedor; eventosControles can run first because the grid already
        /// exists after InitializeComponent.
        /// </summary>
        public ProveedorPaginaGeneralOtrosDatos(ewMante toProveedor, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                this.eventosControles();

                this._ewMante =toProveedor;
                this._oForm = loForm;

                this.constructorVarios();
            }
        }

        /// <summary>
        /// Subscribes the F4 lookup handler, links the address relation to this grid, widens
        /// _Tipo2, and adds the map column when the global flag allows it.
        /// </summary>
        private void constructorVarios()
        {

            mtgDirecciones._F4_AfterClick += new Mantegrid._F4_AfterClick_Handler(mtgDirecciones__F4_AfterClick);

            Proveedor.Direcciones oDirecciones = this._oProveedor._TRelDirecciones;
            // An already assigned grid is kept; only an empty relation receives this page's grid.
            if (oDirecciones._Grid == null)
            {
                oDirecciones._Grid = mtgDirecciones;
            }
            // The string indexer returns null for an unknown column, so this line requires a
            // _Tipo2 column to exist.
            mtgDirecciones._Grid.Columns["_Tipo2"].Width = 210;

            // Convert.ToBoolean gives false for a null setting and throws FormatException for a
            // string other than True or False.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_googlemaps")))
            {

                DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
                Image imgColumn = brinoria.images.Properties.Resources.maps_16;
                imageColumn.Image = imgColumn;
                // The column name set below, googlemaps, is what mtgDirecciones_CellClick checks
                // to start the map search.
                mtgDirecciones._Grid.Columns.Add(imageColumn);
                imageColumn.HeaderText = "Localización";
                imageColumn.Name = "googlemaps";
            }

            // Runs after the optional column is added, so the new column is included in the
            // auto-sizing.
            mtgDirecciones._Grid.__AutoSizeColumnsMode();
        }

        protected override void eventosControles()
        {
            mtgDirecciones._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgDirecciones_CellValueChanged);
            mtgDirecciones._Grid.CellClick += new DataGridViewCellEventHandler(mtgDirecciones_CellClick);
        }

        /// <summary>
        /// Copies the lookup results into the current row, trimmed. For example, {CODIGO: " 08001
        /// ", POBLACION: "Barcelona"} sets _CodPos to "08001" and _Poblacion to "Barcelona" and
        /// leaves _Provincia unchanged.
        /// </summary>
        protected void mtgDirecciones__F4_AfterClick(object sender, bool tlAceptar, ref  brinoria.botones.btBrowser toBrowser)
        {

            if (toBrowser._CodigosDiccionario != null)
            {

                if (toBrowser._CodigosDiccionario.Count > 0)
                {

                    if (toBrowser._CodigosDiccionario.ContainsKey("CODIGO"))
                        mtgDirecciones._Grid.CurrentRow.Cells["_CodPos"].Value = Convert.ToString(toBrowser._CodigosDiccionario["CODIGO"]).Trim();
                    if (toBrowser._CodigosDiccionario.ContainsKey("POBLACION"))
                        mtgDirecciones._Grid.CurrentRow.Cells["_Poblacion"].Value = Convert.ToString(toBrowser._CodigosDiccionario["POBLACION"]).Trim();
                    if (toBrowser._CodigosDiccionario.ContainsKey("PROVINCIA"))
                        mtgDirecciones._Grid.CurrentRow.Cells["_Provincia"].Value = Convert.ToString(toBrowser._CodigosDiccionario["PROVINCIA"]).Trim();

                    // Emptying the dictionary means the same results cannot be applied again on a
                    // later call.
                    toBrowser._CodigosDiccionario.Clear();

                    // Moves the focus to the town cell; this needs a current row, as do the
                    // assignments above.
                    mtgDirecciones._Grid.CurrentCell = mtgDirecciones._Grid.CurrentRow.Cells["_Poblacion"];
                }
            }
        }

        /// <summary>
        /// Notifies observers only for the rows and columns that affect the shipping address.
        /// </summary>
        void mtgDirecciones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0)
                return;

            bool blCambiosEnDireccion = false;

            Proveedor.Direcciones.Direccion oDireccion = (Proveedor.Direcciones.Direccion)mtgDirecciones._Grid.Rows[e.RowIndex].DataBoundItem;
            if (!(oDireccion._Linia == this._oProveedor._Env_pro || (oDireccion._Linia == -1 && mtgDirecciones._Grid.Rows.Count >= 1)))
                return;

            if (mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Direccion")
                blCambiosEnDireccion = true;
            if (mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_CodPos")
                blCambiosEnDireccion = true;
            if (mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Poblacion")
                blCambiosEnDireccion = true;
            if (mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Provincia")
                blCambiosEnDireccion = true;
            

            if (blCambiosEnDireccion)
            {
                // Each observer gets a new event object that carries this page and the whole
                // address relation, not just the edited row.
                this._lisObservadoresCambioDatosDireccionesProveedor.ForEach(loEle => loEle.OnNext(new Forms.CambioDatosDireccionesProveedor(this, this._oProveedor._TRelDirecciones)));
            }
        }

        /// <summary>
        /// A click on a data row in the map column builds a search from that row's cells; a null
        /// cell counts as empty.
        /// </summary>
        void mtgDirecciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (((ewgrid)sender).Columns[e.ColumnIndex].Name == "googlemaps")
                {

                    
                    Proveedor _Prv = (Proveedor)this._ewMante;

                    String lsNombre = "";
                    if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Nombre"].Value != null)
                        lsNombre = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Nombre"].Value.ToString().Trim();

                    String lsDireccion = "";
                    if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Direccion"].Value != null)
                        lsDireccion = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Direccion"].Value.ToString().Trim();

                    String lsPoblacion = "";
                    if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Poblacion"].Value != null)
                        lsPoblacion = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Poblacion"].Value.ToString().Trim();

                    String lsCodPos = "";
                    if (((ewgrid)sender).Rows[e.RowIndex].Cells["_CodPos"].Value != null)
                        lsCodPos = ((ewgrid)sender).Rows[e.RowIndex].Cells["_CodPos"].Value.ToString().Trim();

                    String lsProvincia = "";
                    if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Provincia"].Value != null)
                        lsProvincia = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Provincia"].Value.ToString().Trim();

                    String lsNombreBusqueda = lsNombre;
                    String lsDireccionBusqueda = string.Empty;
                    // For example, Direccion "C/ Mayor 5", Poblacion "Madrid" and Provincia
                    // "Madrid" give "C/ Mayor 5 Madrid Madrid ". The postal code is used only when
                    // the town is blank, and only its part before the first "|", so "28001|x"
                    // contributes "28001".
                    if (!string.IsNullOrWhiteSpace(lsDireccion))
                        lsDireccionBusqueda += lsDireccion + " ";
                    if (!string.IsNullOrWhiteSpace(lsPoblacion))
                        lsDireccionBusqueda += lsPoblacion + " ";
                    else if (!string.IsNullOrWhiteSpace(lsCodPos))
                        lsDireccionBusqueda += lsCodPos.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(lsProvincia))
                        lsDireccionBusqueda += lsProvincia + " ";

                    brinoria.listados.Clases.GoogleMaps _GoogleMaps = new brinoria.listados.Clases.GoogleMaps();
                    // The other two arguments are passed empty. A false result shows the stop
                    // message, which states the search order.
                    if (!_GoogleMaps._Show(lsNombreBusqueda, lsDireccionBusqueda, string.Empty, string.Empty))
                        FUNCTIONS._MessageBox("No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal." + Environment.NewLine + "(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// The grid's read-only flag is the only setting this page changes.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
             mtgDirecciones._ReadOnly = llReadOnlyPaginas;
        }
        /// <summary>
        /// Repeats the conditional grid attachment from constructorVarios without subscribing any
        /// events again.
        /// </summary>
        public override void _Binding()
        {
            Proveedor.Direcciones oDirecciones = this._oProveedor._TRelDirecciones;
            if (oDirecciones._Grid == null)
            {
                oDirecciones._Grid = mtgDirecciones;
            }
        }
        /// <summary>
        /// Returns null for every name; this page exposes no named values.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }
    }
}
