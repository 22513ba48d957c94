namespace Sage.Zip
{
    /// <summary>
    /// Eventos de alta y baja de entradas en ZipEntryCollection y SageZip.
    /// </summary>
    public delegate void ZipEntry2EventHandler(object sender, ZipEntry2EventArgs e);
}
