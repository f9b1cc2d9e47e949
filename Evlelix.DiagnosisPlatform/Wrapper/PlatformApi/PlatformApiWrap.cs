/*
 * Adapts one Platform instance to the IPlatformApi interface: each method forwards a single query
 * and rethrows selected platform exceptions as PlatformApiException, keeping the original as inner
 * exception. The set of exceptions caught differs per method, and any exception outside that set
 * propagates unchanged.
 */
using System;

using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.Wrapper.PlatformApi
{
    internal class PlatformApiWrap : IPlatformApi
    {
        /// <summary>
        /// Created once per wrapper and shared by all queries, so every call goes to the same
        /// Platform object.
        /// </summary>
        private readonly Platform platformApiInstance = new Platform();

        public string GetCountryIso()
        {
            try
            {
                return platformApiInstance.GetCountryISO();
            }
            catch (PlatformCoreException ex)
            {
                throw new PlatformApiException("Error while getting language information from the DPAPI.PlatformAPI.", ex);
            }
        }

        public string GetPlatformName()
        {
            try
            {
                return platformApiInstance.GetPlatformName();
            }
            catch (PlatformCoreException ex)
            {
                throw new PlatformApiException("Error while getting platform name from the DPAPI.PlatformAPI.", ex);
            }
        }

        public bool IsOpenShell()
        {
            try
            {
                // Only PlatformSimulationException is translated here; a PlatformCoreException or
                // PlatformWmiException from this call reaches the caller as thrown.
                return platformApiInstance.IsOpenShell();
            }
            catch (PlatformSimulationException ex)
            {
                throw new PlatformApiException("Error while getting IsOpenShell from the DPAPI.PlatformAPI.", ex);
            }
        }

        public bool IsXentryDiagnosis()
        {
            try
            {
                return platformApiInstance.IsXentryDiagnosis();
            }
            catch (Exception ex) when (ex is PlatformSimulationException || ex is PlatformWmiException)
            {
                throw new PlatformApiException("Error while getting IsXentryDiagnosis from the DPAPI.PlatformAPI.", ex);
            }
        }

        public bool IsXentryConnect()
        {
            try
            {
                // Of the wrapped queries this one translates the most kinds, core, simulation and
                // WMI exceptions; any other type fails the filter and propagates as thrown.
                return platformApiInstance.IsXentryConnect();
            }
            catch (Exception ex) when (ex is PlatformCoreException || ex is PlatformSimulationException || ex is PlatformWmiException)
            {
                throw new PlatformApiException("Error while getting IsXentryConnect from the DPAPI.PlatformAPI.", ex);
            }
        }

        public bool IsXentryTab()
        {
            try
            {
                return platformApiInstance.IsXentryTab();
            }
            catch (Exception ex) when (ex is PlatformSimulationException || ex is PlatformWmiException)
            {
                throw new PlatformApiException("Error while getting IsXentryTab from the DPAPI.PlatformAPI.", ex);
            }
        }

        public bool IsXentryStandardPc()
        {
            try
            {
                // The interface name IsXentryStandardPc maps to the platform's IsXentryStandardPC;
                // only PlatformCoreException is translated for this query.
                return platformApiInstance.IsXentryStandardPC();
            }
            catch (PlatformCoreException ex)
            {
                throw new PlatformApiException("Error while getting IsXentryStandardPc from the DPAPI.PlatformAPI.", ex);
            }
        }
    }
}
