// Stand-in for the device service's profile client. The device service is a separate program,
// which these machines lack, that owns each device's profiles; this class plays client and service
// together and keeps the profiles in memory for as long as the program runs.
namespace Ixtelin.Synapse3.Common
{
    using Ixtelin.Synapse3.Contract.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Stand-in for the profile client of the device service.
    /// </summary>
    public class ProfileControllerClient
    {
        /// <summary>
        /// Each device's profiles by device handle, in the order they were made; shared by all clients.
        /// </summary>
        private static readonly Dictionary<int, List<Profile>> Store = new Dictionary<int, List<Profile>>();

        /// <summary>
        /// Makes a new profile for the device.
        /// </summary>
        /// <param name="device">the device</param>
        /// <returns>the new profile</returns>
        public Profile Add(Device device)
        {
            lock (Store)
            {
                List<Profile> profiles;
                if (!Store.TryGetValue(device.Handle, out profiles))
                {
                    profiles = new List<Profile>();
                    Store.Add(device.Handle, profiles);
                }

                Profile profile = new Profile { ProfileId = Guid.NewGuid(), Name = UnusedName(profiles, n => "Profile " + n) };
                profiles.Add(profile);
                return Copy(profile);
            }
        }

        /// <summary>
        /// Makes a copy of the profile on the same device.
        /// </summary>
        /// <param name="profile">the profile to copy</param>
        /// <returns>the copy; a profile with an empty name when there is no such profile</returns>
        public Profile Duplicate(Profile profile)
        {
            lock (Store)
            {
                List<Profile> profiles = Store.Values.FirstOrDefault(l => l.Any(p => p.ProfileId == profile.ProfileId));
                if (profiles == null)
                {
                    return new Profile { Name = string.Empty };
                }

                string name = profiles.First(p => p.ProfileId == profile.ProfileId).Name;
                Profile copy = new Profile { ProfileId = Guid.NewGuid(), Name = UnusedName(profiles, n => n == 1 ? name + " Copy" : name + " Copy " + n) };
                profiles.Add(copy);
                return Copy(copy);
            }
        }

        /// <summary>
        /// Gives the stored profile the profile's name.
        /// </summary>
        /// <param name="profile">the profile with its new name</param>
        /// <returns>false when there is no such profile</returns>
        public bool Rename(Profile profile)
        {
            lock (Store)
            {
                Profile stored = Store.Values.SelectMany(l => l).FirstOrDefault(p => p.ProfileId == profile.ProfileId);
                if (stored == null)
                {
                    return false;
                }

                stored.Name = profile.Name;
                return true;
            }
        }

        /// <summary>
        /// Deletes the profile.
        /// </summary>
        /// <param name="profile">the profile to delete</param>
        /// <returns>false when there is no such profile</returns>
        public bool Delete(Profile profile)
        {
            lock (Store)
            {
                return Store.Values.Any(l => l.RemoveAll(p => p.ProfileId == profile.ProfileId) > 0);
            }
        }

        /// <summary>
        /// Gets the device's active profile, which here is the newest one it has.
        /// </summary>
        /// <param name="handle">the device's handle</param>
        /// <returns>the active profile; a profile with an empty name when the device has none</returns>
        public Profile GetActiveProfileByDeviceHandle(int handle)
        {
            lock (Store)
            {
                List<Profile> profiles;
                if (!Store.TryGetValue(handle, out profiles) || profiles.Count == 0)
                {
                    return new Profile { Name = string.Empty };
                }

                return Copy(profiles[profiles.Count - 1]);
            }
        }

        /// <summary>
        /// Copies a stored profile, as the service hands over its own copy.
        /// </summary>
        private static Profile Copy(Profile profile)
        {
            return new Profile { ProfileId = profile.ProfileId, Name = profile.Name };
        }

        /// <summary>
        /// Gets the first of the numbered names that none of the profiles has.
        /// </summary>
        private static string UnusedName(List<Profile> profiles, Func<int, string> nameFor)
        {
            int number = 1;
            while (profiles.Any(p => p.Name == nameFor(number)))
            {
                number++;
            }

            return nameFor(number);
        }
    }
}
