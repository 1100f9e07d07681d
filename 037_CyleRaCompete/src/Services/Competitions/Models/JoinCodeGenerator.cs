/*
 * Builds random join codes of eight characters split by a hyphen, drawing each character from a
 * fixed 32-character alphabet using cryptographic random bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace CyleRa.Compete.Services.Competitions.Models
{
    /// <summary>
    /// Very simple join code generator based on the same logic used in the back-end.
    /// </summary>
    public class JoinCodeGenerator
    {
        protected RNGCryptoServiceProvider Random { get; set; }

        public JoinCodeGenerator()
        {
            Random = new RNGCryptoServiceProvider();
        }

        public string GenerateJoinCode()
        {
            var stringBuilder = new StringBuilder();
            var buffer = new byte[8];
            Random.GetBytes(buffer);
            foreach (var b in buffer)
            {
                // Each random byte modulo 32 picks one alphabet character, so byte 200 gives index
                // 8.
                stringBuilder.Append("ABCDEFGHIJKLMNOPQRSTUV1234567890"[b % 32]);
            }
            var code = stringBuilder.ToString();
            // Inserting at Length / 2 puts the hyphen after the fourth of eight characters.
            code = code.Insert(code.Length / 2, "-");
            return code;
        }
    }
}
