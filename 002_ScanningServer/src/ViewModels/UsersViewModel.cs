/*
 * Lists the users loaded from a data source, with text filtering, column sorting and a details
 * lightbox for each user. Users is refilled in place by Reset. Because of that, UsersView, the
 * default view of that same collection, keeps its filter and the sort handler attached in the
 * constructor. Loading starts from the constructor without being awaited. A failed load shows a
 * message box and returns false.
 */
using ScanningServer.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Beldemex.Library;
using Beldemex.Library.Commands;
using Beldemex.Library.DataAccess;
using Beldemex.Library.RegistryAccess.Scanning;

namespace ScanningServer.ViewModels
{
    /// <summary>
    /// ViewModel for the users.
    /// </summary>
    public class UsersViewModel : SimplifyViewModel
    {
        readonly CollectionSortHandler _sorter;

        private readonly IDataSource<IEnumerable<User>> _usersSource;

        private IAsyncCommand _loadUsersCommandAsync;

        private string _filter = string.Empty;
        private readonly ObservableCollectionEx<User> _users = new ObservableCollectionEx<User>();

        private ExecuteTemplatedConsoleCommand<string> _updateSortCommand;

        private ICommand _showUserInfoCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UsersViewModel(IDataSource<IEnumerable<User>> usersSource)
        {
            // _sorter can be built before _usersSource is set, because UsersView only reads
            // _users, which is initialized at its declaration.
            _sorter = new CollectionSortHandler(UsersView);
            _usersSource = usersSource;
            // Not awaited, so the list may still be empty when the constructor returns.
            LoadUsersCommandAsync.ExecuteAsync(null);
        }

        #region bindable variables

        /// <summary>
        /// The filter text to filter the users by.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                OnPropertyChanged();
                // Rereading the UsersView getter assigns the filter predicate to the view again,
                // which makes WPF apply it with the new text.
                OnPropertyChanged("UsersView");
            }
        }

        /// <summary>
        /// The users collection
        /// </summary>
        public ObservableCollectionEx<User> Users => _users;

        /// <summary>
        /// The view for Users.
        /// </summary>
        public ICollectionView UsersView
        {
            get
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(Users);
                view.Filter += FilterUsers;

                return view;
            }
        }
        #endregion

        #region bindable commands

        public IAsyncCommand LoadUsersCommandAsync
        {
            get
            {
                return _loadUsersCommandAsync ?? (_loadUsersCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => LoadUsersAsync()));
            }
        }

        /// <summary>
        /// Sorts the view from a property
        /// </summary>
        public ExecuteTemplatedConsoleCommand<string> UpdateSortCommand => _updateSortCommand ?? (_updateSortCommand = new ExecuteTemplatedConsoleCommand<string>(property => _sorter.UpdateSort(property)));

        public ICommand ShowUserInfoCommand
        {
            get
            {
                return _showUserInfoCommand ?? (_showUserInfoCommand = new ExecuteTemplatedConsoleCommand<User>(user => ShowUserInfo(user)));
            }
        }
        #endregion

        #region Command Methods

        /// <summary>
        /// Loads the users from the provider
        /// </summary>
        /// <returns></returns>
        private async Task<bool> LoadUsersAsync()
        {
            bool success = true;
            try
            {
                var users = await _usersSource.Load();
                // Users always returns the readonly _users, so Reset refills that same instance
                // and the bound view keeps pointing at it. If Load throws, this line is skipped
                // and the previous contents remain.
                Users.Reset(users);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.UsersLoadFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                success = false;
            }
            return success;
        }

        private void ShowUserInfo(User user)
        {
            // Each call builds a new UserDetailsViewModel around the selected User object itself,
            // not a copy made here.
            LightboxViewModel.Instance.Show(new UserDetailsViewModel(user));
        }
        #endregion

        #region utility methods
        /// <summary>
        /// Filters for users
        /// </summary>
        /// <param name="rawUser"></param>
        /// <returns></returns>
        private bool FilterUsers(object rawUser)
        {
            bool keep = false;
            User user = rawUser as User;
            // Items that are not User are hidden.
            if (user != null)
            {
                // A user is kept when Filter occurs, ignoring case, in the session id text, the
                // user name or the machine name. For example, Filter "3" keeps a user with session
                // id 13 whatever the names are. An empty Filter keeps every user, because IndexOf
                // of an empty string returns 0 rather than -1.
                keep = !user.SessionId.ToString().IndexOf(Filter, 0, StringComparison.CurrentCultureIgnoreCase).Equals(-1) || !user.UserName.IndexOf(Filter, 0, StringComparison.CurrentCultureIgnoreCase).Equals(-1)
                       || !user.MachineName.IndexOf(Filter, 0, StringComparison.CurrentCultureIgnoreCase).Equals(-1);
            }
            return keep;
        }
        #endregion


    }
}
