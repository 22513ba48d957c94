// Written for the build: the base of the service's entity types, which the first commit names
// (": Entity", Id, OnPropertyChanged) and lacks.
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [Key("id")]
    [OriginalName("entity")]
    public partial class Entity : BaseEntityType, INotifyPropertyChanged
    {
        [OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        private string _Id;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
