// Stand-in for the AppSoftware.LicenceEngine package (partial key verification), which no
// registry here serves. It holds only the members Fun_KeyValidator calls, and as a licence
// check it refuses every key: no key is valid against it.
namespace AppSoftware.LicenceEngine.Common
{
    public class KeyByteSet
    {
        public KeyByteSet(int keyByteNumber, byte keyByteA, byte keyByteB, byte keyByteC)
        {
        }
    }
}

namespace AppSoftware.LicenceEngine.KeyVerification
{
    using AppSoftware.LicenceEngine.Common;

    public enum PkvKeyVerificationResult
    {
        KeyIsValid,
        KeyInvalid,
        KeyBlackListed,
        KeyPhoney
    }

    public class PkvKeyVerifier
    {
        public PkvKeyVerificationResult VerifyKey(string key, KeyByteSet[] keyByteSetsToVerify, int totalKeyByteSets, string[] blackListedSeeds)
        {
            return PkvKeyVerificationResult.KeyInvalid;
        }
    }
}
