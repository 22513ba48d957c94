/*
 * Data-access class for channels that adds nothing beyond BaseDA.
 */
using brinoria.ewbase.DataAccess;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.global;

namespace brinoria.articulo.DataAccess.Clases
{
    public class CanalDA : BaseDA, ICanalDA
    {
    }
}
