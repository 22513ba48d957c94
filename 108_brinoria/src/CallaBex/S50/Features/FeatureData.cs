/*
 * Plain settable record of a feature's id, name, install date, lack days, version, user and
 * enabled flag; it holds no logic.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Features
{
    public class FeatureData : IFeatureData
    {
        public string _Id { get; set; }
        public string _Name { get; set; }
        public DateTime? _InstallDate { get; set; }
        public virtual int _LackDays { get; set; }
        public string _Version { get; set; }
        public string _User { get; set; }
        public Boolean _Enabled { get; set; }
    }
}
