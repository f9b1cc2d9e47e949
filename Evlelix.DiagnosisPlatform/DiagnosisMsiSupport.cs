using System;
using System.Collections.Generic;
using Common.Logging;
using System.Text;
using System.Runtime.InteropServices;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform
{
    // This is a wrapper class so that we can call the msi API from managed code without referencing the unwanted Microsoft.Msi.dll
    internal class DiagnosisMsiSupport
    {
        /// <summary>
        /// Logger is static, so all instances share it; messages carry the class name as their
        /// category.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger<DiagnosisMsiSupport>();

        // Wrapper for Msi function MsiQueryProductState
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern InstallState MsiQueryProductState(string product);

        /// <summary>
        /// Product codes come back in a caller-supplied buffer of at least 39 characters; the index
        /// must grow by one per call, starting at zero.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint MsiEnumRelatedProducts(
            string lpUpgradeCode,
            uint dwReserved,
            uint lProductIndex,
            StringBuilder lpProductBuf);

        /// <summary>
        /// bufferLength is in and out: on entry the buffer capacity, on return the value length
        /// without the terminator.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint MsiGetProductInfo(
            string productCode,
            string property,
            StringBuilder buffer,
            ref int bufferLength);

        // List from http://www.wixtoolset.org/documentation/manual/v3/wixmstools/msival2/msiquerproductstate.html
        public enum InstallState
        {
            INSTALLSTATE_NOTUSED = -7, // Component disabled
            INSTALLSTATE_BADCONFIG = -6, // Configuration data corrupt
            INSTALLSTATE_INCOMPLETE = -5, // Installation suspended or in progress
            INSTALLSTATE_SOURCEABSENT = -4, // Run from source, source is unavailable
            INSTALLSTATE_MOREDATA = -3, // Return buffer overflow
            INSTALLSTATE_INVALIDARG = -2, // Invalid function argument
            INSTALLSTATE_UNKNOWN = -1, // Unrecognized product or feature
            INSTALLSTATE_BROKEN = 0, // Broken
            INSTALLSTATE_ADVERTISED = 1, // Advertised feature
            INSTALLSTATE_ABSENT = 2, // Component is disabled
            INSTALLSTATE_LOCAL = 3, // Component is installed locally
            INSTALLSTATE_SOURCE = 4, // Run from source, CD or net
            INSTALLSTATE_DEFAULT = 5, // Run from local source installed default
        }

        // Win32ErrorCodes
        public enum Win32ErrorCodes
        {
            ERROR_BAD_CONFIGURATION = 1610,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_NO_MORE_ITEMS = 259,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_MORE_DATA = 234,
            ERROR_UNKNOWN_PRODUCT = 1605,
            ERROR_UNKNOWN_PROPERTY = 1608,
            ERROR_SUCCESS = 0
        }

        /// <summary>
        /// Returns INSTALLSTATE_INVALIDARG for null instead of throwing, so callers only need to
        /// check the returned state.
        /// </summary>
        public InstallState QueryProductState(string productCode)
        {
            if (productCode == null)
            {
                return InstallState.INSTALLSTATE_INVALIDARG;
            }

            // input parameter needs to be with '{' and '}' e.g "{8C7B847F-9E44-4DB8-B878-779BDD49BA9F}"
            string hashableProductCode = productCode.ToUpperInvariant();
            // The brace checks use the original string, but braces are unaffected by upper-casing,
            // so the result is the same. Example: "8c7b...ba9f" becomes "{8C7B...BA9F}".
            hashableProductCode = productCode.StartsWith("{") ? hashableProductCode : "{" + hashableProductCode;
            hashableProductCode = productCode.EndsWith("}") ? hashableProductCode : hashableProductCode + "}";

            return MsiQueryProductState(hashableProductCode);
        }

        /// <summary>
        /// Returns every product code that shares the upgrade code; an empty list means none is
        /// installed, and any other failure throws.
        /// </summary>
        public List<Guid> EnumRelatedProducts(Guid upgradeCode)
        {
            uint i = 0;
            List<Guid> relatedProductList = new List<Guid>();
            string upgradeCodeString = upgradeCode.ToString("B").ToUpperInvariant();
            StringBuilder buffer = new StringBuilder(39); // 38 characters for product code + 1 null terminator

            // Enumerate the Product codes, till we get an eureration past Products
            uint ret;
            // The post-increment passes 0, 1, 2, ... so each call asks for the next product; the
            // loop ends on the first non-success code.
            while ((ret = MsiEnumRelatedProducts(upgradeCodeString, 0, i++, buffer)) == (uint)Win32ErrorCodes.ERROR_SUCCESS)
            {
                relatedProductList.Add(new Guid(buffer.ToString()));
                Log.Debug(string.Format("UpgradeCode = '{0}' Products = '{1}'", upgradeCode, buffer));
            }
            // ERROR_NO_MORE_ITEMS is the normal end of the enumeration; any other code is a real
            // failure.
            if (ret != (uint)Win32ErrorCodes.ERROR_NO_MORE_ITEMS)
            {
                throw new System.ComponentModel.Win32Exception((int)ret);
            }
            if (relatedProductList.Count == 0)
            {
                Log.Debug(string.Format("No related products found for upgradeCode '{0}'", upgradeCode));
            }
            return relatedProductList;
        }

        //Code reference: https://msdn.microsoft.com/en-us/library/windows/desktop/aa370130(v=vs.85).aspx
        public string GetProductInfo(Guid productCode, string property)
        {
            // Format "B" gives the braced 38-character form that the Windows Installer expects.
            string productCodeString = productCode.ToString("B").ToUpperInvariant();
            // A size of zero makes the first call report ERROR_MORE_DATA with the needed length,
            // unless the value is empty.
            int size = 0; // We need 0 at the first run to get the real size information
            StringBuilder buffer = new StringBuilder();
            uint ret = MsiGetProductInfo(productCodeString, property, buffer, ref size);

            //  Extra run with correct buffer size
            if (ret == (uint)Win32ErrorCodes.ERROR_MORE_DATA)
            {
                // plus termination character
                size++;

                // we need to specify the size of the buffer first
                buffer.EnsureCapacity(size);

                // now we know how big our buffer has to be - fetch the data
                ret = MsiGetProductInfo(productCodeString, property, buffer, ref size);
            }
            // The last call is checked, so an unknown product or property fails like a failed
            // second call.
            if (ret != (uint)Win32ErrorCodes.ERROR_SUCCESS)
            {
                throw new DiagnosisReleaseInfoException(string.Format("MsiGetProductInfo finished with error! Return code was '{0}'", ret));
            }
            return buffer.ToString();
        }
    }
}
