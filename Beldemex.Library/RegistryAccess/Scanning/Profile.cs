namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// A scan profile. Renaming it marks it dirty until it is saved.
    /// </summary>
    public class Profile : ObservableObject
    {
        private string _name;
        private bool _isDirty;

        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                OnPropertyChanged();
            }
        }
    }
}
