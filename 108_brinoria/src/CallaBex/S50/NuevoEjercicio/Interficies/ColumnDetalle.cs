namespace CallaBex.S50.NuevoEjercicio.Interficies
{
    /// <summary>
    /// A column of the year-end detail grid that a kind of data shows. _nombre is the grid column's
    /// name, which is the bound property's ("_empresa"); a kind may give it without the leading "_"
    /// ("empresa"). A blank caption, a negative display index or a width of zero or less leave that
    /// setting of the column as it is.
    /// </summary>
    public class ColumnDetalle
    {
        public ColumnDetalle(string tcNombre, string tcCaption = "", int tnDisplay = -1, int tnWidth = 0)
        {
            _nombre = tcNombre.StartsWith("_") ? tcNombre : "_" + tcNombre;
            _caption = tcCaption;
            _display = tnDisplay;
            _width = tnWidth;
        }

        public string _nombre { get; set; }
        public string _caption { get; set; }
        public int _display { get; set; }
        public int _width { get; set; }
    }
}
