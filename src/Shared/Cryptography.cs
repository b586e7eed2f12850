namespace Shared
{
    /// <summary>
    /// Hidden settings values. This program has no decoder for them: Decrypt_String gives nothing back, so the
    /// remembered report-server sign-in is never used and the defaults apply.
    /// </summary>
    public static class Cryptography
    {
        /// <summary>Always -1 with the message; sOut is left empty.</summary>
        public static int Decrypt_String(string sIn, ref string sOut, ref string sErr)
        {
            sOut = string.Empty;
            sErr = "Hidden settings values cannot be read by this program.";
            return -1;
        }
    }
}
