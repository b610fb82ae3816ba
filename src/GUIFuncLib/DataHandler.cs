/*
 * Static shortcuts that each read or call CyreZo.AppDataHandler.Instance anew, so results follow
 * that instance's current state. The full name is needed because AppDataHandler is also a
 * namespace imported here.
 */
using AppDataHandler;
using CyreZo;

namespace GUIFuncLib
{
    /// <summary>
    /// The host's application data, as the plug-in sees it.
    /// </summary>
    public class DataHandler
    {
        protected DataHandler()
        {
        }

        public static CriticalDetails CriticalDetails
        {
            get { return CyreZo.AppDataHandler.Instance.CriticalDetails; }
        }

        public static ProfilesManager ProfilesMgr
        {
            get { return CyreZo.AppDataHandler.Instance.ProfilesMgr; }
        }

        public static void UpdateCriticalData()
        {
            CyreZo.AppDataHandler.Instance.UpdateCriticalData();
        }
    }
}
