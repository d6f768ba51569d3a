/*
 * Stand-in for the outside key library that RegistrationForm calls (namespace serial). It has
 * only the members RegistrationForm uses: mui derives a user key from the name text, e encodes a
 * key reversibly for ui.ini (ASCII only, as ui.ini is written in code page 1252 and read back as
 * UTF-8), d decodes it, and d2 gives the key as it is shown and sent. It makes no activation key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace serial
{
    public class KeyGenerator
    {
        /// <summary>
        /// Four groups of four hexadecimal digits from a hash of the upper-cased name.
        /// </summary>
        public string mui(string name)
        {
            byte[] hash;
            using (SHA1 sha = SHA1.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(name.ToUpperInvariant()));
            }
            StringBuilder key = new StringBuilder();
            for (int i = 0; i < 8; i++)
            {
                if (i > 0 && i % 2 == 0)
                {
                    key.Append('-');
                }
                key.Append(hash[i].ToString("X2"));
            }
            return key.ToString();
        }

        public string e(string key)
        {
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(key));
        }

        public string d(string stored)
        {
            return Encoding.ASCII.GetString(Convert.FromBase64String(stored.Trim()));
        }

        /// <summary>
        /// The key without its group separators.
        /// </summary>
        public string d2(string key)
        {
            return key.Replace("-", "");
        }
    }
}
