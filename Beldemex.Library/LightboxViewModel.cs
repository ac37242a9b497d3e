namespace Beldemex.Library
{
    /// <summary>
    /// The one view model shown over the whole window, until it closes itself.
    /// </summary>
    public class LightboxViewModel : ObservableObject
    {
        private SimplifyViewModel _content;

        public static LightboxViewModel Instance { get; } = new LightboxViewModel();

        public SimplifyViewModel Content
        {
            get { return _content; }
            private set
            {
                _content = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shows the view model; its CloseAction takes it away again.
        /// </summary>
        public void Show(SimplifyViewModel viewModel)
        {
            viewModel.CloseAction = () => Content = null;
            Content = viewModel;
        }
    }
}
