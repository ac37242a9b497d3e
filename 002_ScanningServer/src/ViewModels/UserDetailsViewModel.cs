/*
 * Shows one user's client scanners, which UsersViewModel opens in the lightbox. The list can be
 * filtered by text and sorted by column. The list is the default collection view of
 * User.ClientScanners. The sort handler is attached to that view in the constructor, so User must
 * be set before it. Changing Filter also raises ClientScannersView, so bindings reread the getter
 * and reapply the filter.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.RegistryAccess.Scanning;

namespace ScanningServer.ViewModels
{
    public class UserDetailsViewModel : SimplifyViewModel
    {
        private readonly CollectionSortHandler _sorter;

        private User _user;

        private string _filter = string.Empty;

        private ExecuteTemplatedConsoleCommand<string> _updateSortCommand;

        private ICommand _closeCommand;

        public UserDetailsViewModel(User user)
        {
            User = user;

            // ClientScannersView reads User.ClientScanners, so a null user passed to the
            // constructor throws here.
            _sorter = new CollectionSortHandler(ClientScannersView);
        }

        #region BindableProperties

        public User User
        {
            get { return _user; }
            set
            {
                _user = value;
                OnPropertyChanged();
            }
        }

        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                OnPropertyChanged();
                OnPropertyChanged("ClientScannersView");
            }
        }

        public ICollectionView ClientScannersView
        {
            get
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(User.ClientScanners);
                // A scanner is kept when Filter occurs in its FriendlyName, ignoring case, and
                // items that are not ServerScanner are hidden. For example, Filter "lab" keeps
                // "Lab Scanner 2". An empty Filter keeps every scanner, because IndexOf of an
                // empty string returns 0.
                view.Filter += rawUserClient =>
                {
                    bool keep = false;
                    ServerScanner userClient = rawUserClient as ServerScanner;
                    if (userClient != null)
                    {
                        keep = userClient.FriendlyName.IndexOf(Filter, 0, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    }
                    return keep;
                };

                return view;
            }
        }

        #endregion

        #region Commands

        public ExecuteTemplatedConsoleCommand<string> UpdateSortCommand => _updateSortCommand ?? (_updateSortCommand = new ExecuteTemplatedConsoleCommand<string>(property => _sorter.UpdateSort(property)));

        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new ExecuteConsoleCommand(param => CloseAction()));
        #endregion
    }
}
