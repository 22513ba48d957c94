/*
 * Toggles the discount columns of the sales form's article grid with the F6 key, and builds a
 * separate grid and document that gets one line, which is then deleted. The key handler flips the
 * shared _DtesVisibles flag and then calls _Mostra_Dtes, which applies the flag to as many
 * discount columns as a global setting allows.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.perfiles;
using brinoria.reports;
using Newtonsoft.Json;
using Sage.FileDialog;
using System.Security.Cryptography.X509Certificates;
using CallaBex.ERP.SEPA;
using brinoria.articulo;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
    {
        private void _Inventar_Linea()
        {
            gridArtDocVenta gridArt = new gridArtDocVenta();
            gridArt._Documento = new obveVanTPV();

            Articulo l_Articulo = new Articulo(FUNCTIONS._Random_Asi(14, '0'), "", "");
            gridArt._Documento._AddLinea(l_Articulo, 0);
            // Replaces the article code of the line just added with a second value from
            // FUNCTIONS._Random_Asi before that row is deleted.
            gridArt._Documento._Lineas[0]._Articulo = FUNCTIONS._Random_Asi(14, '0');
            gridArt._Fila_Delete();
            GC.KeepAlive(gridArt);
        }

        void frmDocVentaPed_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                // The flag must change before _Mostra_Dtes runs, because that method reads it to
                // decide visibility.
                _DtesVisibles = !_DtesVisibles;
                _Mostra_Dtes();
            }
        }
        void _Mostra_Dtes()
        {
            gridArtDocVenta gridArt = (gridArtDocVenta)Devolver_Control_GridArtDoc();

            // The setting caps how many discount columns are touched; for example, 3 updates Dto1
            // to Dto3 and leaves Dto4 to Dto6 as they were.
            Int16 numdtos = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_valbdtos"));

            // Auto-resize stays off while the columns are changed and is turned back on once at
            // the end.
            gridArt._AutoResizeColumns = false;
            if (numdtos > 0) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto1, _DtesVisibles && gridArt._Mostrar_Dto1);
            if (numdtos > 1) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto2, _DtesVisibles && gridArt._Mostrar_Dto2);
            if (numdtos > 2) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto3, _DtesVisibles && gridArt._Mostrar_Dto3);
            if (numdtos > 3) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto4, _DtesVisibles && gridArt._Mostrar_Dto4);
            if (numdtos > 4) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto5, _DtesVisibles && gridArt._Mostrar_Dto5);
            if (numdtos > 5) gridArt._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto6, _DtesVisibles && gridArt._Mostrar_Dto6);
            gridArt._AutoResizeColumns = true;
        }
    }
}
