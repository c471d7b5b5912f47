/*
 * Provides encrypt and decrypt helpers that each return their input string unchanged.
 */
namespace DIS_SCAN
{
    public class Hash
    {
        public static string GetEncrypt(string instr)
        {
            return instr;
        }
        public static string GetDecrypt(string instr)
        {
            return instr;
        }
    }
}
