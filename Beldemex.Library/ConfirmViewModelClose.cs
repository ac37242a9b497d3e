using System.Threading.Tasks;

namespace Beldemex.Library
{
    public class ConfirmViewModelClose
    {
        /// <summary>
        /// True when the view model may close: no view model, one that does not confirm closing,
        /// or one that is closable once it has been asked.
        /// </summary>
        public async Task<bool> Close(SimplifyViewModel viewModel)
        {
            var confirmClose = viewModel as IConfirmClose;
            if (confirmClose == null)
                return true;

            await confirmClose.UpdateIsClosableAsync();
            return confirmClose.IsClosable;
        }
    }
}
