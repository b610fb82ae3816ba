// Stand-in for the CyreZo client's application data (AppDataHandler): the critical details
// (edition, activation, user), written to CriticalData.xml beside the program when updated, and
// the profiles manager, which keeps each profile as an XML file under Profiles/ beside the program.
// It starts as the standard edition, not activated.
using System;
using System.IO;
using System.Xml.Serialization;

namespace CyreZo
{
    public class AppDataHandler
    {
        private static readonly string criticalDataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CriticalData.xml");
        private static AppDataHandler instance;

        public global::AppDataHandler.CriticalDetails CriticalDetails = new global::AppDataHandler.CriticalDetails();
        public ProfilesManager ProfilesMgr = new ProfilesManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles"));

        public static AppDataHandler Instance
        {
            get
            {
                if (instance == null)
                    instance = new AppDataHandler();
                return instance;
            }
        }

        /// <summary>
        /// Writes the critical details back to their file.
        /// </summary>
        public void UpdateCriticalData()
        {
            using (StreamWriter writer = new StreamWriter(criticalDataFile))
                new XmlSerializer(typeof(global::AppDataHandler.CriticalDetails)).Serialize(writer, CriticalDetails);
        }
    }

    /// <summary>
    /// Credentials and settings for connecting to a network.
    /// </summary>
    public class Profile
    {
        public string Name;
    }

    public class WLANProfile : Profile
    {
        public int ProfileOrderNo;
    }

    /// <summary>
    /// Keeps profiles as XML files, and the standard (default) profile of each network type.
    /// </summary>
    public class ProfilesManager
    {
        public string ProfilesRootPath;

        public ProfilesManager(string rootPath)
        {
            ProfilesRootPath = rootPath;
        }

        public void SaveProfile(string folder, Profile profile, bool overwrite)
        {
            string file = Path.Combine(folder, profile.Name + ".xml");
            if (!overwrite && File.Exists(file))
                throw new IOException("The profile " + file + " exists already");
            Directory.CreateDirectory(folder);
            using (StreamWriter writer = new StreamWriter(file))
                new XmlSerializer(profile.GetType()).Serialize(writer, profile);
        }

        public Profile LoadProfile(string file, Type profileType)
        {
            using (StreamReader reader = new StreamReader(file))
                return (Profile)new XmlSerializer(profileType).Deserialize(reader);
        }

        /// <summary>
        /// Returns the file of the standard profile of a network type, or null when it has none.
        /// </summary>
        public string getStdProfile(string networkType)
        {
            string stdFile = Path.Combine(ProfilesRootPath, networkType + ".std");
            return File.Exists(stdFile) ? File.ReadAllText(stdFile) : null;
        }

        public void setStdProfile(string networkType, string profileFile)
        {
            Directory.CreateDirectory(ProfilesRootPath);
            File.WriteAllText(Path.Combine(ProfilesRootPath, networkType + ".std"), profileFile);
        }

        public void unsetStdProfile(string networkType, string profileFile)
        {
            if (getStdProfile(networkType) == profileFile)
                File.Delete(Path.Combine(ProfilesRootPath, networkType + ".std"));
        }
    }
}

namespace AppDataHandler
{
    public enum ZMEdition
    {
        Standard,
        OEM
    }

    public enum OEMCard
    {
        None,
        Embedded
    }

    public class CriticalDetails
    {
        public ZMEdition Edition = ZMEdition.Standard;
        public OEMCard OEMFlag = OEMCard.None;
        public bool Activated;
        public ServerDetails ServerDetails = new ServerDetails();
        public UserSecurityDetails UserSecurityDetails = new UserSecurityDetails();
    }

    public class ServerDetails
    {
        public int ActivationId;
    }

    public class UserSecurityDetails
    {
        public string UserLoginID = Environment.UserName;
    }
}
