/*
 * Reads the current profile file path from the shared NetworkConfiguration instance, checks that a
 * path exists and the file is on disk, then reads the ProfileType value from its "global" section.
 * The result is one integer code. The negative codes show where the lookup stopped: -2 when
 * reading the path throws, -3 for no path, -4 for a missing file, -5 for no global section, -8 for
 * no ProfileType and -9 for an unrecognised value. Workshop gives 2 and Service24H gives 0.
 */
using System;
using System.IO;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Configuration;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Ini;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Logging stuff, control network behavior
    /// </summary>
    internal class NetworkManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public int GetXentryControlNetworkProfileType()
        {
            string currentDatFileFullPath;

            try
            {
                currentDatFileFullPath = NetworkConfiguration.Instance.CurrentDatFilePath;
            }
            catch (NetworkCoreException)
            {
                return -2;
            }

            if (currentDatFileFullPath == null)
            {
                return -3;
            }

            if (!File.Exists(currentDatFileFullPath))
            {
                return -4;
            }

            return RunOnlineModeTest(currentDatFileFullPath);
        }

        private static int RunOnlineModeTest(string currentDatPath)
        {
            IniFile iniFile = new IniFile(currentDatPath);
            if (iniFile.GetSectionByName("global") == null)
            {
                return -5;
            }

            string current = iniFile["global"]["ProfileType"];
            if (current == null)
            {
                return -8;
            }

            Log.Debug($"Determined ProfileType='{current}'");
            // The comparison ignores case, so "workshop" or "SERVICE24H" map the same as their
            // listed spellings.
            if (current.Equals("Workshop", StringComparison.OrdinalIgnoreCase))
            {
                return 2;
            }

            if (current.Equals("Service24H", StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            return -9;
        }
    }
}
