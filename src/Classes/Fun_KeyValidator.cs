/*
 * Checks a licence key with the PKV verifier of the AppSoftware licence engine and reports the
 * outcome as an int.
 */
using AppSoftware.LicenceEngine.Common;
using AppSoftware.LicenceEngine.KeyVerification;
using System;

namespace _001_SQLBK.Classes
{
    internal class Fun_KeyValidator
    {
        public int Validate(string key)
        {
            // These five byte sets are the ones the verifier is given to check in the key.
            KeyByteSet[] keyByteSets = new KeyByteSet[]
            {
                new KeyByteSet(1, 0, 0, 0),
                new KeyByteSet(3, 0, 0, 0),
                new KeyByteSet(8, 0, 0, 0),
                new KeyByteSet(10, 0, 0, 0),
                new KeyByteSet(12, 0, 0, 0)
            };

            // The key passed to the verifier is trimmed first; a null key stays null through the
            // ?. operator.
            PkvKeyVerifier verifier = new PkvKeyVerifier();

            // Verify the key
            PkvKeyVerificationResult result = verifier.VerifyKey(key?.Trim(), keyByteSets, 12, null);

            // Check the result against expected values
            if (result == PkvKeyVerificationResult.KeyIsValid)
            {
                // Each known result is returned as the enum's own int value, so callers can cast
                // it back to PkvKeyVerificationResult; any other result returns 4.
                return (int)PkvKeyVerificationResult.KeyIsValid;  // Valid key
            }
            else if (result == PkvKeyVerificationResult.KeyInvalid)
            {
                return (int)PkvKeyVerificationResult.KeyInvalid;  // Invalid key
            }
            else if (result == PkvKeyVerificationResult.KeyBlackListed)
            {
                return (int)PkvKeyVerificationResult.KeyBlackListed;  // Blacklisted key
            }
            else if (result == PkvKeyVerificationResult.KeyPhoney)
            {
                return (int)PkvKeyVerificationResult.KeyPhoney;  // Phoney key
            }
            else
            {
                return 4; // Unexpected verification result
            }
        }
    }
}
