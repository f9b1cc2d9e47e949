/*
 * Reads an RSA public key from PEM text into an existing RSA object. The PEM header and footer
 * decide the format, and the lines between them are joined and Base64-decoded to DER. The DER goes
 * into unmanaged memory, and the shared crypto API adapter decodes it to a CSP public key blob.
 * That blob is then loaded by a route that depends on whether the key is an RSACng or an
 * RSACryptoServiceProvider. Both PKCS#1 "RSA PUBLIC KEY" and SubjectPublicKeyInfo "PUBLIC KEY"
 * input end in the same CSP blob import step.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Adapters;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Handles;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Native.Structures;

#pragma warning disable SA1300 // Element must begin with upper-case letter

namespace Evlelix.DiagnosisPlatform.Extensions
{
    internal static class RsaExtensions
    {
        /// <summary>
        /// One static adapter is shared by all calls, so every decode goes through the same
        /// ICryptoApi instance.
        /// </summary>
        private static readonly ICryptoApi _cryptoApi = new CryptoApiAdapter();
        private const string PemSeparator = "-----";
        private const string RsaOid = "1.2.840.113549.1.1.1";
        private const string RsaPublickeyPemFooter = "-----END RSA PUBLIC KEY-----";
        private const string RsaPublickeyPemHeader = "-----BEGIN RSA PUBLIC KEY-----";
        private const string SubjectPublicKeyInfoPemFooter = "-----END PUBLIC KEY-----";
        private const string SubjectPublicKeyInfoPemHeader = "-----BEGIN PUBLIC KEY-----";

        /// <summary>
        /// The format is taken from the trimmed text, so whitespace around the header and footer is
        /// tolerated. The body is decoded before the switch, so bad Base64 throws FormatException
        /// even for an unknown format. Null or empty input decodes to an empty array and then
        /// throws CryptographicException from the default branch.
        /// </summary>
        public static void ImportFromPem(this RSA key, string source)
        {
            source = source == null ? string.Empty : source.Trim();
            var rsaPublicKeyFormat = GetRsaPublicKeyFormat(source);
            var derData = GetDerBlobFromBody(source);
            switch (rsaPublicKeyFormat)
            {
                case RsaPublicKeyFormat.RsaPublicKey:
                    key.ImportRSAPublicKey(derData, out _);
                    break;
                case RsaPublicKeyFormat.SubjectPublicKeyInfo:
                    key.ImportSubjectPublicKeyInfo(derData, out _);
                    break;
                default:
                    throw new CryptographicException("Public key format not supported.");
            }
        }

        /// <summary>
        /// Splits only on '\n'; the Trim removes the '\r' of CRLF lines. Every line starting with
        /// "-----" (the header and footer) is dropped, and the rest is joined into one Base64
        /// string.
        /// </summary>
        private static byte[] GetDerBlobFromBody(string input) => Convert.FromBase64String(
            string.Concat(input.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(line => !line.StartsWith(PemSeparator))));

        /// <summary>
        /// The header and footer must match as a pair. A "BEGIN PUBLIC KEY" header with an "END RSA
        /// PUBLIC KEY" footer gives Unknown. The two headers cannot both match, because "-----BEGIN
        /// RSA" does not start with "-----BEGIN PUBLIC".
        /// </summary>
        private static RsaPublicKeyFormat GetRsaPublicKeyFormat(string input)
        {
            if (input.StartsWith(SubjectPublicKeyInfoPemHeader) && input.EndsWith(SubjectPublicKeyInfoPemFooter))
            {
                return RsaPublicKeyFormat.SubjectPublicKeyInfo;
            }

            if (input.StartsWith(RsaPublickeyPemHeader) && input.EndsWith(RsaPublickeyPemFooter))
            {
                return RsaPublicKeyFormat.RsaPublicKey;
            }

            return RsaPublicKeyFormat.Unknown;
        }

        /// <summary>
        /// Copies exactly size bytes out of the unmanaged block that the decoder allocated; the
        /// size is cast to int for Marshal.Copy.
        /// </summary>
        private static byte[] GetValueFromHandle(LocalAllocHandle handle,  uint size)
        {
            var buffer = new byte[size];
            Marshal.Copy(handle.DangerousGetHandle(), buffer, 0, (int)size);
            return buffer;
        }

        /// <summary>
        /// For RSACng the blob is read by a temporary RSACryptoServiceProvider, and its public
        /// parameters are exported and imported into the target key. An
        /// RSACryptoServiceProvider takes the blob directly. Any other RSA type throws.
        /// </summary>
        private static void ImportCspBlob(RSA key, byte[] cspBlob)
        {
            if (key is RSACng)
            {
                using (var blobReader = new RSACryptoServiceProvider())
                {
                    blobReader.ImportCspBlob(cspBlob);
                    key.ImportParameters(blobReader.ExportParameters(false));
                }
            }
            else if (key is RSACryptoServiceProvider rsaCsp)
            {
                rsaCsp.ImportCspBlob(cspBlob);
            }
            else
            {
                throw new CryptographicException("Unrecognized key type");
            }
        }

        /// <summary>
        /// Copies the DER into LocalAlloc memory and decodes it as a PKCS#1 RSA public key into a
        /// CSP blob. The Alloc flag makes the decoder allocate the output, which the returned
        /// handle owns and frees in the using. bytesRead is always the full input length. On
        /// failure the Win32Exception carries the last Win32 error code.
        /// </summary>
        private static void ImportRSAPublicKey(this RSA key, byte[] derBlob, out int bytesRead)
        {
            using (var allocatedMemory = LocalAllocHandle.Alloc(derBlob.Length))
            {
                InitMemory(derBlob, allocatedMemory);

                if (_cryptoApi.CryptDecodeObjectEx(
                        CertEncodingType.X509AsnEncoding | CertEncodingType.Pkcs7AsnEncoding,
                        CryptDecodeObjectStructureInfoType.RsaCspPublicKeyBlob,
                        allocatedMemory.DangerousGetHandle(),
                        (uint)derBlob.Length,
                        CryptDecodeObjectFlags.Alloc,
                        IntPtr.Zero, // not used
                        out var pvStructInfo,
                        out var cbStructInfo))
                {
                    using (pvStructInfo)
                    {
                        var blobAsBytes = GetValueFromHandle(pvStructInfo, cbStructInfo);

                        bytesRead = derBlob.Length;
                        ImportCspBlob(key, blobAsBytes);
                    }
                }
                else
                {
                    throw new CryptographicException("Failed to decode DER blob", new Win32Exception());
                }
            }
        }

        /// <summary>
        /// Decodes in two stages: first DER to a CERT_PUBLIC_KEY_INFO, then, after the algorithm
        /// OID is checked, the embedded key bits to a CSP blob. bytesRead is always the full input
        /// length.
        /// </summary>
        private static void ImportSubjectPublicKeyInfo(this RSA key, byte[] certKeyInfoDer, out int bytesRead)
        {
            using (var allocatedMemory = LocalAllocHandle.Alloc(certKeyInfoDer.Length))
            {
                InitMemory(certKeyInfoDer, allocatedMemory);

                if (_cryptoApi.CryptDecodeObjectEx(
                        CertEncodingType.X509AsnEncoding | CertEncodingType.Pkcs7AsnEncoding,
                        CryptDecodeObjectStructureInfoType.X509PublicKeyInfo,
                        allocatedMemory.DangerousGetHandle(),
                        (uint)certKeyInfoDer.Length,
                        CryptDecodeObjectFlags.Alloc,
                        IntPtr.Zero, // not used
                        out var pvStructInfo,
                        out _))
                {
                    // The pvStructInfo actually points to a CERT_PUBLIC_KEY_INFO structure
                    using (pvStructInfo)
                    {
                        // keyInfo.PublicKey.pbData points into the memory owned by pvStructInfo.
                        // The second decode must therefore run inside this using block, before
                        // that memory is freed.
                        var keyInfo = Marshal.PtrToStructure<CertPublicKeyInfo>(pvStructInfo.DangerousGetHandle());

                        // Ensure the ASN.1 OID specifies an RSA public key
                        if (keyInfo.Algorithm.pszObjId != RsaOid)
                        {
                            throw new CryptographicException("Not an RSA public key");
                        }

                        // Decode the RSA public key blob
                        if (_cryptoApi.CryptDecodeObjectEx(
                                CertEncodingType.X509AsnEncoding | CertEncodingType.Pkcs7AsnEncoding,
                                CryptDecodeObjectStructureInfoType.RsaCspPublicKeyBlob,
                                keyInfo.PublicKey.pbData, // already a pointer, no need to call DangerousGetHandle()
                                keyInfo.PublicKey.cbData,
                                CryptDecodeObjectFlags.Alloc,
                                IntPtr.Zero, // not used
                                out var decoded,
                                out var decodedLength))
                        {
                            // The resulting PUBLICKEYSTRUC can be imported using RSACryptoServiceProvider.ImportCspBlob
                            using (decoded)
                            {
                                var blobAsBytes = GetValueFromHandle(decoded, decodedLength);
                                bytesRead = certKeyInfoDer.Length;

                                ImportCspBlob(key, blobAsBytes);
                            }
                        }
                        else
                        {
                            throw new CryptographicException(
                                "Failed to decode RSA public key from CERT_PUBLIC_KEY_INFO",
                                new Win32Exception());
                        }
                    }
                }
                else
                {
                    throw new CryptographicException(
                        "Failed to decode DER blob into CERT_PUBLIC_KEY_INFO",
                        new Win32Exception());
                }
            }
        }

        /// <summary>
        /// The handle must cover at least initialVale.Length bytes; both callers allocate exactly
        /// that size.
        /// </summary>
        private static void InitMemory(byte[] initialVale, LocalAllocHandle memoryHandle)
        {
            Marshal.Copy(initialVale, 0, memoryHandle.DangerousGetHandle(), initialVale.Length);
        }
    }
}
