namespace Ixtelin.Synapse3.Advanced.ViewModel
{
    using Ixtelin.Synapse3.Common;
    using Ixtelin.Synapse3.Model;
    using Ixtelin.Synapse3.ViewModelCommon;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using System;
    using System.Windows;

    /// <summary>
    /// View Model for the CustomizeTabControl
    /// </summary>
    public class RhondaVM : ObservableObject
    {
        /// <summary>
        /// Object for Rhonda model.
        /// </summary>
        private RhondaModel objRhonda;
        private bool isEscapeKey;
        CheckBox customizeTabBusyAnimation;

        /// <summary>
        /// Initializes a new instance of the RhondaVM class.
        /// Constructor to initialise Rhonda model.
        /// </summary>
        public RhondaVM(CheckBox busyAnimation)
        {
            // The busy indicator may be null; every use of it is guarded.
            this.customizeTabBusyAnimation = busyAnimation;
            // The commands are created after the model exists, because their handlers read and
            // replace the model's list and selection.
            objRhonda = new RhondaModel();
            CreateAddProfileCommand();
            CreateDeleteProfileCommand();
            CreateEditProfileCommand();
            CreateDuplicateProfileCommand();
        }


        /// <summary>
        /// Gets or sets Rhonda.
        /// </summary>
        public RhondaModel GetRhonda
        {
            get
            {
                return objRhonda;
            }

            set
            {
                objRhonda = value;
                this.OnPropertyChanged("GetRhonda");
            }
        }

        #region Command

        /// <summary>
        /// Gets AddProfileCommand command.
        /// </summary>
        public ICommand AddProfileCommand { get; internal set; }

        /// <summary>
        /// Create AddProfile command, and bind it with AddProfile function.
        /// </summary>
        private void CreateAddProfileCommand()
        {
            this.AddProfileCommand = new RelayCommand(this.AddProfile);
        }

        /// <summary>
        /// Gets DeleteProfileCommand command.
        /// </summary>
        public ICommand DeleteProfileCommand { get; internal set; }

        /// <summary>
        /// Create DeleteProfile command, and bind it with DeleteProfile function.
        /// </summary>
        private void CreateDeleteProfileCommand()
        {
            this.DeleteProfileCommand = new RelayCommand(this.DeleteProfile);
        }

        /// <summary>
        /// Gets EditProfileCommand command.
        /// </summary>
        public ICommand EditProfileCommand { get; internal set; }

        /// <summary>
        /// Create Edit command, and bind it with EditProfile function.
        /// </summary>
        private void CreateEditProfileCommand()
        {
            this.EditProfileCommand = new RelayCommand(this.EditProfile);
        }

        /// <summary>
        /// Gets DuplicateProfileCommand command.
        /// </summary>
        public ICommand DuplicateProfileCommand { get; internal set; }

        /// <summary>
        /// Create duplicate Profile command, and bind it with DuplicateProfile function.
        /// </summary>
        private void CreateDuplicateProfileCommand()
        {
            this.DuplicateProfileCommand = new RelayCommand(this.DuplicateProfile);
        }

        /// <summary>
        /// When Add Profile button press,call this function and add Profile.
        /// </summary>
        /// <param name="obj">object reference</param>
        private void AddProfile(object obj)
        {
            Task.Factory.StartNew(() =>
            {
                // The busy CheckBox belongs to the UI thread, so it is shown through the
                // dispatcher; the service calls below run on a thread-pool task so the UI stays
                // responsive.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (customizeTabBusyAnimation != null)
                    {
                        customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));
                Contract.Common.Device objDevice = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
                ProfileControllerClient cs = new ProfileControllerClient();

                Contract.Common.Profile profile = cs.Add(objDevice);

                // An empty name from the service means no profile was created, so the list and the
                // selection stay as they were.
                if (profile.Name != string.Empty)
                {
                    RhondaProfile objProfile = new RhondaProfile
                    {
                        DeviceProfile = profile,
                        ProfileNameLocal = profile.Name
                    };

                    // While the list is empty the view is bound to the model's own collection, so
                    // the profile is added on the UI thread that owns the view.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        objRhonda.GetProfileList.Add(objProfile);
                    }));
                    // Clearing IsCallFromUI around the assignment marks this selection as made by
                    // code rather than by the user; it must be set back to true afterwards so
                    // later user clicks are treated as UI selections.
                    objRhonda.IsCallFromUI = false;
                    SelectedProfile = objProfile;
                    objRhonda.IsCallFromUI = true;
                }

                // The model list is replaced by a sorted copy, so a new profile lands in name
                // order rather than at the end; the reference always changes, so the view is
                // always notified.
                GetProfileList = new ObservableCollection<RhondaProfile>(objRhonda.GetProfileList.OrderBy(o => o.ProfileNameLocal));
            });
        }

        /// <summary>
        /// When Delete Profile button press,call this function and delete Profile.
        /// </summary>
        /// <param name="obj">object reference</param>
        private void DeleteProfile(object obj)
        {
            Task.Factory.StartNew(() =>
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (customizeTabBusyAnimation != null)
                    {
                        customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));

                ProfileControllerClient cs = new ProfileControllerClient();

                RhondaProfile profile = SelectedProfile;

                if (profile != null && cs.Delete(profile.DeviceProfile))
                {
                    DeviceInfo objDeviceInfo = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
                    Contract.Common.Profile objProfile = cs.GetActiveProfileByDeviceHandle(objDeviceInfo.Handle);
                    // The deleted profile is removed from the local list; when the service reports
                    // no active profile with a non-empty name, nothing stays selected.
                    if (objProfile.Name != string.Empty)
                    {
                        // The profile the service now reports as active is selected before the
                        // deleted one is removed from the list.
                        RhondaProfile selectedProfile = objRhonda.GetProfileList.FirstOrDefault(p => p.DeviceProfile.ProfileId == objProfile.ProfileId);
                        if (selectedProfile != null)
                        {
                            objRhonda.IsCallFromUI = false;
                            SelectedProfile = selectedProfile;
                            objRhonda.IsCallFromUI = true;
                        }
                    }
                    else
                    {
                        objRhonda.IsCallFromUI = false;
                        SelectedProfile = null;
                        objRhonda.IsCallFromUI = true;
                    }
                    objRhonda.GetProfileList.Remove(profile);
                    // Reading GetProfileList already yields a sorted copy when the list is not
                    // empty; assigning it back stores that copy in the model.
                    GetProfileList = new ObservableCollection<RhondaProfile>(GetProfileList.OrderBy(o => o.ProfileNameLocal).ToList());
                }
            });
        }

        /// <summary>
        /// When Edit Profile called, this function gets called.
        /// </summary>
        /// <param name="obj">object reference</param>
        private void EditProfile(object obj)
        {
            // The command parameter is the edited text; it is trimmed, so a name made only of
            // spaces counts as empty and nothing is renamed.
            string newName = (obj as string).Trim();
            if (newName == "")
            {
                IsEscapeKey = false;
                return;
            }
            // When IsEscapeKey is set, the edit was cancelled: no rename happens, but the list is
            // still re-sorted and the flag is cleared.
            if (IsEscapeKey == false)
            {
                // The name check is exact and case-sensitive, so "Game" and "game" may both exist;
                // a name already in use is refused silently.
                int duplicateNameCount = this.GetProfileList.Where(p => p.DeviceProfile.Name.Equals(newName)).Count();
                if (duplicateNameCount > 0)
                {
                    IsEscapeKey = false;
                    return;
                }

                ProfileControllerClient cs = new ProfileControllerClient();

                RhondaProfile profile = SelectedProfile;
                // The service renames the profile by the name it carries; the shown name follows
                // only when Rename succeeds, and else the old name is put back.
                string oldName = profile.DeviceProfile.Name;
                profile.DeviceProfile.Name = newName;
                if (cs.Rename(profile.DeviceProfile))
                {
                    profile.ProfileNameLocal = newName;
                    // The entry is matched by ProfileId, not by name, because the name has just
                    // changed.
                    for (int index = 0; index < GetProfileList.Count; index++)
                    {
                        if (profile.DeviceProfile.ProfileId == GetProfileList[index].DeviceProfile.ProfileId)
                        {
                            GetProfileList[index] = profile;
                            break;
                        }
                    }
                }
                else
                {
                    profile.DeviceProfile.Name = oldName;
                }
            }
            GetProfileList = new ObservableCollection<RhondaProfile>(GetProfileList.OrderBy(o => o.ProfileNameLocal).ToList());
            // The flag is cleared on every path that reaches the end, so the next edit starts as a
            // normal commit.
            IsEscapeKey = false;
        }

        /// <summary>
        /// When Duplicate Profile called, this function gets called.
        /// </summary>
        /// <param name="obj">object reference</param>
        private void DuplicateProfile(object obj)
        {
            Task.Factory.StartNew(() =>
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (customizeTabBusyAnimation != null)
                    {
                        customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));

                // The duplicate is made from the profile selected when the task runs, which may
                // differ from the one selected when the button was pressed.
                Contract.Common.Profile profileSource = SelectedProfile?.DeviceProfile;

                if (profileSource == null)
                {
                    return;
                }

                ProfileControllerClient cs = new ProfileControllerClient();

                //In case of communication with service return empty Profile, we will just display empty name.
                Contract.Common.Profile profile = cs.Duplicate(profileSource);

                RhondaProfile objProfile = new RhondaProfile
                {
                    DeviceProfile = profile,
                    ProfileNameLocal = profile.Name
                };
                // The copy is added unsorted first; the re-sort below puts it in name order.
                objRhonda.GetProfileList.Add(objProfile);

                //to show Preview for duplicated profile
                objRhonda.IsCallFromUI = false;
                SelectedProfile = objProfile;
                objRhonda.IsCallFromUI = true;

                GetProfileList = new ObservableCollection<RhondaProfile>(objRhonda.GetProfileList.OrderBy(o => o.ProfileNameLocal));
            });
        }

        #endregion

        /// <summary>
        /// Gets or sets for showing selected Profile.
        /// </summary>
        public RhondaProfile SelectedProfile
        {
            get
            {
                return objRhonda.SelectedProfile;
            }

            set
            {
                // Change notification is raised only when a different object is assigned, so
                // re-selecting the current profile does nothing.
                if (objRhonda.SelectedProfile != value)
                {
                    objRhonda.SelectedProfile = value;
                    this.OnPropertyChanged("SelectedProfile");
                }
            }
        }

        public bool IsEscapeKey
        {
            get
            {
                return isEscapeKey;
            }

            set
            {
                if (isEscapeKey != value)
                {
                    isEscapeKey = value;
                    this.OnPropertyChanged("IsEscapeKey");
                }
            }
        }

        /// <summary>
        /// Gets or sets for showing profiles in list box.
        /// </summary>
        public ObservableCollection<RhondaProfile> GetProfileList
        {
            get
            {
                // A non-empty list is returned as a new collection sorted by ProfileNameLocal, so
                // changes made to the returned collection do not reach the model unless it is
                // assigned back through the setter. An empty list is returned as the model's own
                // instance.
                if (objRhonda.GetProfileList.Count > 0)
                {
                    return new ObservableCollection<RhondaProfile>(objRhonda.GetProfileList.OrderBy(o => o.ProfileNameLocal));
                }
                else
                {
                    return objRhonda.GetProfileList;
                }
            }

            set
            {
                // The comparison is by reference; a new collection with the same contents still
                // replaces the model list and raises the notification.
                if (objRhonda.GetProfileList != value)
                {
                    objRhonda.GetProfileList = value;
                    this.OnPropertyChanged("GetProfileList");
                }
            }
        }
    }
}
