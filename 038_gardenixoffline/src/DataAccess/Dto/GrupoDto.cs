/*
 * Carries one group's ID, name, remarks, visibility flags and condition text, together with the
 * tabrelnet entity rows listed under it.
 */
using gardenix.offline.DataAccess.Model;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess.Dto
{
    public class GrupoDto
    {
        public int ID { get; set; }
        public string NOMBRE { get; set; }
        public string OBSERVA { get; set; }
        public bool VISIBLE { get; set; }
        public bool VISICARGA { get; set; }
        public string VISICOND { get; set; }
        public IList<tabrelnet> Items { get; set; }
    }
}
