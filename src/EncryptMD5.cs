using System;
using System.Security.Cryptography;
using System.Text;

namespace WinVisorApp
{
    /// <summary>
    /// Descifra las contraseñas guardadas en la base de datos: TripleDES (ECB, PKCS7) con la
    /// llave MD5 de strLlave, texto en Base64.
    /// </summary>
    class EncryptMD5
    {
        const String strLlave = "DBVisor";

        public String Decrypt(String strTexto)
        {
            Byte[] aDatos = Convert.FromBase64String(strTexto);

            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(strLlave));
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                Byte[] aResultado = tdes.CreateDecryptor().TransformFinalBlock(aDatos, 0, aDatos.Length);
                return Encoding.UTF8.GetString(aResultado);
            }
        }
    }
}
