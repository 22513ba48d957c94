/*
 * Removes the escandallo component lines that were inserted automatically into a sales document
 * for one article, so that the components listed in the generation template can be added in their
 * place. It first works out which kinds of component line the template leaves out, and lines of
 * those kinds are kept. It then derives the LIN, AMP and LINAMP escandallo codes from the current
 * line's code and deletes matching lines that belong to other articles. A failed deletion marks
 * the document as erroneous and appends a message to its incidents.
 */
using System;
using System.Collections.Generic;
using static brinoria.docsven.Docsven;

namespace brinoria.listados.Procesos
{
  public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
  {
    private void tratamientoDesgloseEscandallo(
      GenerarDocumentosVenta.PltLineasDocGenerar toLineaArtPlt,
      List<GenerarDocumentosVenta.PltLineasDocGenerar> tstLineasPlantilla,
      object toDocumento,
      IDocVentaLin toLinea,
      int tnLineaActual,
      ref string tcIncidenciasDocumento,
      ref bool tlErrorDocumento)
    {
      // Each flag starts true and turns false only when the template has no lines of that kind; a
      // false flag keeps the matching lines in the document.
      bool llComponentesEnPlantilla = true;
      bool llAmpliDefEnPlantilla = true;
      bool llComponentesAmpEnPlantilla = true;
      bool llNingunComponente = false;
      if (toLineaArtPlt._Desglose)
      {
        llNingunComponente = this.ningunComponentenEscandalloEnPlantilla(toLineaArtPlt._Articulo, toLineaArtPlt._Escandal, toLineaArtPlt._EscandalloFicha, tstLineasPlantilla);
        if (llNingunComponente)
          llComponentesEnPlantilla = false;
      }
      if (this.TrabajaAmpliDefEnVentas)
      {
        if (this.noAmplidefArtPrinEnPlantilla(toLineaArtPlt._Articulo, toLineaArtPlt._Escandal, tstLineasPlantilla))
          llAmpliDefEnPlantilla = false;
        if (toLineaArtPlt._Desglose)
        {
          if (llNingunComponente)
            llComponentesAmpEnPlantilla = false;
        }
      }
      // Lines whose own code is blank or already a derived LIN, AMP or LINAMP code are not parent
      // lines, so nothing is removed for them.
      if (string.IsNullOrWhiteSpace(toLinea._Escandal) || toLinea._Escandal.TrimEnd().EndsWith("LIN") || toLinea._Escandal.TrimEnd().EndsWith("AMP") || toLinea._Escandal.TrimEnd().EndsWith("LINAMP"))
        return;
      string lcEscandalAmp;
      string lcEscandalLin;
      string lcEscandalLinAmp;
      // For example, "AMPX" gives "XAMP", "XLIN" and "XLINAMP", while "X" gives no AMP code plus
      // "XLIN" and "XLINAMP".
      if (toLinea._Escandal.Trim().Length >= 3 && toLinea._Escandal.Substring(0, 3) == "AMP")
      {
        lcEscandalAmp = toLinea._Escandal.Substring(3).Trim() + "AMP";
        lcEscandalLin = toLinea._Escandal.Substring(3).Trim() + "LIN";
        lcEscandalLinAmp = toLinea._Escandal.Substring(3).Trim() + "LINAMP";
      }
      else
      {
        lcEscandalAmp = "";
        lcEscandalLin = toLinea._Escandal.Trim() + "LIN";
        lcEscandalLinAmp = toLinea._Escandal.Trim() + "LINAMP";
      }
      bool llTodoBorrado = true;
      bool llBorrado = false;
      bool llHayLineas = false;
      List<IDocVentaLin> docLinEliminarEscLinEle = new List<IDocVentaLin>();
      // Lines of the same article are never removed, only those whose escandallo matches one of
      // the derived codes.
      foreach (dynamic docVentaLin in (System.Collections.IEnumerable) ((dynamic) toDocumento)._Lineas)
      {
        if (!string.IsNullOrWhiteSpace(docVentaLin._Escandal))
        {
          if (docVentaLin._Articulo != toLineaArtPlt._Articulo && (!string.IsNullOrWhiteSpace(lcEscandalAmp) && docVentaLin._Escandal.Trim() == lcEscandalAmp.Trim() || !string.IsNullOrWhiteSpace(lcEscandalLin) && docVentaLin._Escandal.Trim() == lcEscandalLin.Trim() || !string.IsNullOrWhiteSpace(lcEscandalLinAmp) && docVentaLin._Escandal.Trim() == lcEscandalLinAmp.Trim()))
          {
            // "LINAMP" also ends with "AMP", so the AMP case excludes it explicitly and each line
            // is judged by exactly one flag.
            if (!(docVentaLin._Escandal.Trim().EndsWith("LIN") && !llComponentesEnPlantilla || docVentaLin._Escandal.Trim().EndsWith("AMP") && !docVentaLin._Escandal.Trim().EndsWith("LINAMP") && !llAmpliDefEnPlantilla || docVentaLin._Escandal.Trim().EndsWith("LINAMP") && !llComponentesAmpEnPlantilla))
              docLinEliminarEscLinEle.Add(docVentaLin);
          }
        }
      }
      // Deletion runs after the scan, so the document's line collection is not changed while it is
      // being enumerated.
      foreach (IDocVentaLin loLinea in docLinEliminarEscLinEle)
      {
        llHayLineas = true;
        llBorrado = loLinea._Delete(false, true, false);
        llTodoBorrado &= llBorrado;
      }
      // The document is marked only when there was at least one line and at least one deletion
      // failed.
      if (!llHayLineas || llTodoBorrado)
        return;
      tlErrorDocumento = true;
      // A blank line separates this message from any incidents already recorded.
      tcIncidenciasDocumento = tcIncidenciasDocumento + (!string.IsNullOrWhiteSpace(tcIncidenciasDocumento) ? Environment.NewLine + Environment.NewLine : "") + string.Format("Linea {0} correspondiente al artículo '{1}': ", tnLineaActual, toLineaArtPlt._Articulo) + "No se pudieron borrar las lineas de componentes de escandallo insertadas automáticamente antes de añadir los componentes existentes en la plantilla.";
    }
  }
}
