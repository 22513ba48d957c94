/*
 * Row dictionary for the conftpv table in the TPV database, matched by empresa. It loads only when
 * HayTpv reports the TPV as installed, and that check is cached after its first success.
 */
using brinoria.db;
using System;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaConfTpv : DiccionarioTabla
    {
        /// <summary>
        /// Left null until TPVInstalado succeeds, which is how the getter tells "not yet asked"
        /// apart from a false answer.
        /// </summary>
        private Object _hayTpv;

        public bool HayTpv
        {
            get
            {
                if (_hayTpv == null)
                {
                    try
                    {
                        _hayTpv = _diccionarioDA.TPVInstalado();
                    }
                    catch (Exception ex)
                    {
                        // On failure _hayTpv stays null, so this read gives false and the next
                        // read asks again.
                        OnError(new ErrorEventArgs(ex.Message));
                    }
                }
                // Convert.ToBoolean on a null object returns false.
                return Convert.ToBoolean(_hayTpv);
            }
        }

        public DiccionarioTablaConfTpv(string empresa) : base("conftpv", "empresa", empresa, "TPV")
        { }

        public override bool LoadData()
        {

            // Short-circuits, so no query runs when the TPV is not installed.
            return HayTpv && base.LoadData();

        }

    }
}
