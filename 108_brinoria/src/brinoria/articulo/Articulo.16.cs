#define psCs

using brinoria.expressions;
using brinoria.ffacom.piecefield;
using brinoria.ffacom.piecefield.extensibility;
using brinoria.ffacom.piecefielditem;
using brinoria.db;
using brinoria.ewbase;
using brinoria.file;
using brinoria.interficies;
using brinoria.utiles;
using brinoria.formatnum;
using brinoria.images;
using brinoria.libusr2;
using sage.statics.articulo;
using brinoria.driveManagement;
using CallaBex.ERP.DriveManagementRepository;
using System.Windows.Forms;
using CallaBex.SII.Interfaces.ErpDependencias;
using CallaBex.Onboarding.Interfaces;
using Sage.OneDriveManagement;
using sage.IESAWrapper;
using brinoria.codigos;
using brinoria.colores;
using brinoria.control;
using brinoria.pagosydomi;
using brinoria.sii.suministro;
using brinoria.tp;
using sage.r.elibros;
using sage.r.electron;
using sage.r.enlacessatooiatsok;
using sage.r.form;
using sage.r.phoenix;
using sage.r.rnum;
using sage.r.trad;
using CallaBex.Driver;
using CallaBex.FaceB2B;
using CallaBex.FaceB2B.Interfaces;
using System.Web.Script.Serialization;
using CallaBex.SII.Interfaces;

namespace brinoria.articulo
{
    /// <summary>
    /// Artículo de la base de datos.
    /// </summary>
    public partial class Articulo : ewMante, IArticulo
    {
    }
}
