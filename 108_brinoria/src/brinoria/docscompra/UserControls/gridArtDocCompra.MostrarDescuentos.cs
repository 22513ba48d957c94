/*
 * Three properties decide whether the grid's first, second and third discount columns are shown;
 * each stores the requested flag after a per-user option check, then applies it to its column
 * through _Visible.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        public bool _Mostrar_Dto1
        {
            get { return _bMostrar_Dto1; }
            set
            {
                // The requested value is kept only if the document's user lacks special option
                // "0041". With no document assigned yet, the value passes through unchanged. For
                // example, setting true while _Opcesp returns true stores false and hides the
                // column.
                _bMostrar_Dto1 = value && (_Documento != null ? !_Documento._oUsuario._Opcesp("0041") : true);
                _Visible(NomColsArtDocCompra.Dto1, _bMostrar_Dto1);
            }
        }

        public bool _Mostrar_Dto2
        {
            get { return _bMostrar_Dto2; }
            set
            {
                // Same user-option rule as the first discount column.
                _bMostrar_Dto2 = value && (_Documento != null ? !_Documento._oUsuario._Opcesp("0041") : true);
                _Visible(NomColsArtDocCompra.Dto2, _bMostrar_Dto2);
            }
        }

        public bool _Mostrar_Dto3
        {
            get { return _bMostrar_Dto3; }
            set
            {
                // Same user-option rule as the first discount column.
                _bMostrar_Dto3 = value && (_Documento != null ? !_Documento._oUsuario._Opcesp("0041") : true);
                _Visible(NomColsArtDocCompra.Dto3, _bMostrar_Dto3);
            }
        }
    }
}
