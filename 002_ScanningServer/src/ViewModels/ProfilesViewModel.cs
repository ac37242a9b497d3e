using ScanningServer.Properties;
using System;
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
using Beldemex.Library.RegistryAccess;
using Beldemex.Library.RegistryAccess.Scanning;

namespace ScanningServer.ViewModels
{
    /// <summary>
    /// ViewModel for the profiles.
    /// </summary>
    public class ProfilesViewModel : SimplifyViewModel, IConfirmClose
    {
        private readonly IScanningProfileRepository _profileService;        

        private bool _profilesEnabled;

        private IAsyncCommand _loadAllProfilesCommandAsync;
        private IAsyncCommand _loadProfileCommandAsync;
        private IAsyncCommand _saveAllProfilesCommandAsync;
        private ICommand _createProfileCommand;
        private ICommand _saveProfileCommand;
        private ICommand _deleteProfileCommand;
        private IAsyncCommand _setEnabledCommandAsync;

        private readonly ObservableCollectionEx<Profile> _profiles = new ObservableCollectionEx<Profile>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProfilesViewModel(IScanningProfileRepository profileService)
        {
            _profileService = profileService;
            LoadAllProfilesCommandAsync.ExecuteAsync(null);
        }

        #region bindable variables

        /// <summary>
        /// If the profile is enabled
        /// </summary>
        public bool ProfilesEnabled
        {
            get { return _profilesEnabled; }
            private set { _profilesEnabled = value; OnPropertyChanged();}
        }

        public ICollectionView ProfilesView
        {
            get
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(_profiles);
                // Each read adds another Id sort description to the shared default view.
                view.SortDescriptions.Add(new SortDescription("Id", ListSortDirection.Ascending));
                return view;
            }
        }

        public bool IsClosable { get; set; }

        #endregion

        #region bindable commands

        /// <summary>
        /// Loads all Profiles from the repo
        /// </summary>
        public IAsyncCommand LoadAllProfilesCommandAsync
        {
            get { return _loadAllProfilesCommandAsync ?? (_loadAllProfilesCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => LoadAllProfilesAsync())); }
        }

        /// <summary>
        /// Loads the specified Profile and replaces it in the collection
        /// </summary>
        public IAsyncCommand LoadProfileCommandAsync
        {
            get { return _loadProfileCommandAsync ?? (_loadProfileCommandAsync = new ExecuteTemplatedConsoleCommandAsync<int, bool>(profileId => LoadProfileAsync(profileId))); }
        }

        /// <summary>
        /// Saves all Profiles in the collection that have been updated
        /// </summary>
        public IAsyncCommand SaveAllProfilesCommandAsync
        {
            get { return _saveAllProfilesCommandAsync ?? (_saveAllProfilesCommandAsync = new ExecuteConsoleCommandAsync<bool>(() => SaveAllProfilesAsync())); }
        }

        /// <summary>
        /// Creates a new Profile in the system
        /// </summary>
        public ICommand CreateProfileCommand
        {
            get
            {
                return _createProfileCommand ?? (_createProfileCommand = new ExecuteConsoleCommandAsync<bool>(() => CreateProfileAsync()));
            }
        }

        /// <summary>
        /// Saves the Profile and updates the Collection
        /// </summary>
        public ICommand SaveProfileCommand
        {
            get
            {
                return _saveProfileCommand ?? (_saveProfileCommand = new ExecuteTemplatedConsoleCommandAsync<Profile, bool>(async (Profile profile) => await SaveProfileAsync(profile)));
            }
        }

        /// <summary>
        /// Deletes the profile and removes it from the collection
        /// </summary>
        public ICommand DeleteProfileCommand
        {
            get
            {
                return _deleteProfileCommand ?? (_deleteProfileCommand = new ExecuteTemplatedConsoleCommandAsync<Profile, bool>(async (Profile profile) => await DeleteProfileAsync(profile.Id)));
            }

        }

        /// <summary>
        /// Sets the enabled state of profiles
        /// </summary>
        public IAsyncCommand SetEnabledCommandAsync
        {
            get
            {
                return _setEnabledCommandAsync ?? (_setEnabledCommandAsync = new ExecuteTemplatedConsoleCommandAsync <bool, bool>(async (bool newValue) => {return await SetEnabledAsync(newValue);}));
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Loads all Profiles
        /// </summary>
        /// <returns></returns>
        private async Task<bool> LoadAllProfilesAsync()
        {
            bool success = true;
            try
            {
                // The list is cleared before fetching, so a failed fetch leaves it empty rather
                // than showing the old profiles.
                _profiles.Clear();
                _profiles.AddRange(await _profileService.GetAll());
                // Read after the profiles, so an exception from GetAll leaves ProfilesEnabled at
                // its previous value.
                ProfilesEnabled = await _profileService.IsEnabled();
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ProfilesLoadFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                success = false;
            }
            return success;
        }

        private async Task<bool> LoadProfileAsync(int profileId)
        {
            bool success = true;
            try
            {
                // load latest version of the profile, so a failed fetch keeps the old one listed
                Profile profile = await _profileService.Get(profileId);

                // remove the old profile
                _profiles.Remove(_profiles.FirstOrDefault(p => p.Id == profileId));

                //place it back in the collection
                _profiles.Add(profile);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ProfilesLoadFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Saves all profiles that are dirty
        /// </summary>
        /// <returns></returns>
        private async Task<bool> SaveAllProfilesAsync()
        {
            bool success = true;

            // The dirty profiles are listed before saving, so the collection may change meanwhile;
            // every dirty profile is attempted even after a failure, and the result is true only if all succeed.
            foreach(Profile dirtyProfile in _profiles.Where(p => p.IsDirty).ToList())
            {
                success &= await SaveProfileAsync(dirtyProfile);
            }

            return success;
        }

        /// <summary>
        /// Creates a new profile and adds it to the collection
        /// </summary>
        /// <returns></returns>
        private async Task<bool> CreateProfileAsync()
        {
            bool success = true;
            try
            {
                // The repository returns the created profile, which is added in place of the empty
                // one passed in.
                Profile newProfile = await _profileService.Create(new Profile());
                _profiles.Add(newProfile);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ProfileCreateFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Saves a profile.
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        private async Task<bool> SaveProfileAsync(Profile profile)
        {
            bool success = true;
            try
            {
                // The Update result is not checked; only an exception counts as a failure.
                await _profileService.Update(profile.Id, profile);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ProfilesSaveFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Deletes a profile
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        private async Task<bool> DeleteProfileAsync(int profileId)
        {
            bool success = false;
            // Any answer other than OK returns false without deleting and without an error
            // message.
            if (MessageBox.Show(Resources.ProfileDeletePrompt, Resources.ProfileDelete, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                try
                {
                    if (await _profileService.Delete(profileId))
                    {
                        // FirstOrDefault returns null when no profile has this id, and the next
                        // line would then throw inside the try and be shown as a delete failure.
                        Profile deletedProfile = _profiles.FirstOrDefault(p => p.Id == profileId);
                        // Cleared before removal so the deleted profile no longer counts as
                        // unsaved.
                        deletedProfile.IsDirty = false;
                        success = _profiles.Remove(deletedProfile);
                    }
                }
                catch (Exception )
                {
                    success = false;
                }

                if (!success)
                {
                    MessageBox.Show(Resources.ProfileDeleteFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            return success;
        }

        /// <summary>
        /// Sets the enabled state of the profiles
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private async Task<bool> SetEnabledAsync(bool newValue)
        {
            bool success = await _profileService.SetEnabled(newValue);
            if (!success)
            {
                if(newValue)
                {
                    MessageBox.Show(Resources.ProfileEnableFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    MessageBox.Show(Resources.ProfileDisableFail, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                // reverts the state to the current configuration when saving the state change fails
                ProfilesEnabled = !newValue;
            }
            else
            {
                ProfilesEnabled = newValue;
            }
            return success;
        }              

        /// <summary>
        /// Checks if the ViewModel is dirty and prompts the user to confirm close if it is 
        /// </summary>
        /// <returns></returns>
        public async Task UpdateIsClosableAsync()
        {
            if (_profiles.Any(x => x.IsDirty))
            {
                var mbResult = MessageBox.Show(Resources.ProfileDirtyClose, Resources.Save, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                switch (mbResult)
                {
                    case MessageBoxResult.Yes:
                        // If any save fails, IsClosable is left unchanged and the view stays open.
                        if (await SaveAllProfilesAsync())
                        {
                            IsClosable = true;
                        }
                        break;

                    case MessageBoxResult.No:
                        IsClosable = true;
                        break;

                    case MessageBoxResult.Cancel:
                        IsClosable = false;
                        break;
                }
            }
            else
            {
                IsClosable = true;
            }
        }
        #endregion

    }
}
