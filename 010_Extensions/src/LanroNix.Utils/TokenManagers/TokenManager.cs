/*
 * Turns objects into opaque URL-safe token strings and back. The object is serialized to compact
 * XML or to JSON, encrypted with 128-bit Rijndael in CBC mode under TokenKey, then Base64-encoded
 * and URL-encoded. GetToken pairs with GetClass, GetTokenWithJson with GetClassWithJson, and
 * GetTokenAsObject with GetClassAsObject. Each pair must use matching serializer params, because
 * the reading side only undoes what the writing side applied. Encrypt and Decrypt are public and
 * also work with any key a caller passes in.
 */
using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using LanroNix.Utils.Serialization;
using LanroNix.Utils.Serialization.Base;
using Newtonsoft.Json;

namespace LanroNix.Utils.TokenManagers
{
    public class TokenManager<TClass> where TClass : class
    {
        private const string TokenKey = "TOKEN_KEY_PLACEHOLDER";

        public static string Encrypt(string textToEncrypt, string key)
        {
            var rijndaelManaged = new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 128, BlockSize = 128
            };

            // The key string becomes exactly 16 bytes: UTF-8 bytes past 16 are cut off and a
            // shorter key is zero-padded. For example, "abc" gives its 3 bytes followed by 13
            // zeros.
            var keyArray = Encoding.UTF8.GetBytes(key);
            var keyBytes = new byte[16];
            var length = keyArray.Length;
            if (length > keyBytes.Length)
            {
                length = keyBytes.Length;
            }
            Array.Copy(keyArray, keyBytes, length);

            rijndaelManaged.Key = keyBytes;
            // The same 16 bytes serve as both key and IV, so Decrypt must derive them in exactly
            // the same way to read the result.
            rijndaelManaged.IV = keyBytes;
            
            var transform = rijndaelManaged.CreateEncryptor();
            var plainBytes = Encoding.UTF8.GetBytes(textToEncrypt);
            var encrypted = Convert.ToBase64String(transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            // Base64 output can contain '+', '/' and '=', which UrlEncode escapes so the token
            // survives inside a query string.
            return HttpUtility.UrlEncode(encrypted, new UTF8Encoding(false));
        }

        public static string Decrypt(string textToDecrypt, string key)
        {
            var rijndaelManaged = new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 128, BlockSize = 128
            };
            
            // UrlDecode returns null only for null input, and that case falls through to an empty
            // result.
            var encrypted = HttpUtility.UrlDecode(textToDecrypt, new UTF8Encoding(false));
            if (encrypted != null)
            {
                // UrlDecode turns an unescaped '+' into a space. Putting '+' back repairs Base64
                // text whose plus signs were not escaped in transit.
                encrypted = encrypted.Replace(" ", "+");
                var encryptedBytes = Convert.FromBase64String(encrypted);

                var keyArray = Encoding.UTF8.GetBytes(key);
                var keyBytes = new byte[16];
                var length = keyArray.Length;
                if (length > keyBytes.Length)
                {
                    length = keyBytes.Length;
                }
                Array.Copy(keyArray, keyBytes, length);

                rijndaelManaged.Key = keyBytes;
                rijndaelManaged.IV = keyBytes;

                var transform = rijndaelManaged.CreateDecryptor();
                var results = transform.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
                return Encoding.UTF8.GetString(results);
            }
            return "";
        }

        public static string GetToken(TClass giris)
        {
            // Compress is passed here and Decompress in GetClass, with all other fields the same.
            // Both sides must stay in step or the token will not read back.
            var sonveri = LanronixXMLSerializer<TClass>.ToString(giris, new RaldezaXmlSerializerParams
            {
                SerializedFormat = RaldezaXMLSerializedFormat.SpecialXML,
                Compression = CompressionMode.Compress,
                Encodings = new UTF8Encoding(false),
                Formattings = System.Xml.Formatting.None,
                IncludeStartDocument = false,
                Namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "") })
            });
            return Encrypt(sonveri, TokenKey);
        }

        public static string GetTokenWithJson(TClass giris)
        {
            var serialized = JsonConvert.SerializeObject(giris);
            // The JSON is Base64-encoded before encryption, so GetClassWithJson must Base64-decode
            // the text after Decrypt.
            var serializedBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(serialized));
            return Encrypt(serializedBase64, TokenKey);
        }

        public static string GetTokenAsObject(object giris, Type type)
        {
            return GetTokenAsObject(giris, type, null);
        }

        /// <summary>
        /// type and extraTypes reach the serializer as SerializeType and ExtraTypes.
        /// GetClassAsObject needs the same values to read the token back.
        /// </summary>
        public static string GetTokenAsObject(object giris, Type type, Type[] extraTypes)
        {
            var sonveri = LanronixXMLSerializer<TClass>.ToStringAsObject(giris, new RaldezaXmlSerializerParams
            {
                SerializedFormat = RaldezaXMLSerializedFormat.SpecialXML,
                Compression = CompressionMode.Compress,
                Encodings = new UTF8Encoding(false),
                Formattings = System.Xml.Formatting.None,
                IncludeStartDocument = false,
                Namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "") }),
                SerializeType = type,
                ExtraTypes = extraTypes
            });
            return Encrypt(sonveri, TokenKey);
        }

        public static TClass GetClass(string token)
        {
            // Decrypt throws on text that is not valid Base64 or that fails padding under this
            // key. A malformed token therefore surfaces as an exception, not as null.
            var decryptedToken = Decrypt(token, TokenKey);
            return LanronixXMLSerializer<TClass>.FromString(decryptedToken, new RaldezaXmlSerializerParams
            {
                SerializedFormat = RaldezaXMLSerializedFormat.SpecialXML,
                Compression = CompressionMode.Decompress,
                Encodings = new UTF8Encoding(false),
                Formattings = System.Xml.Formatting.None,
                IncludeStartDocument = false,
                Namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "") })
            });
        }

        public static TClass GetClassWithJson(string token)
        {
            var decryptedToken = Decrypt(token, TokenKey);
            var serializedUnbase64 = Encoding.UTF8.GetString(Convert.FromBase64String(decryptedToken));
            return JsonConvert.DeserializeObject<TClass>(serializedUnbase64);
        }

        public static object GetClassAsObject(string token, Type type)
        {
            return GetClassAsObject(token, type, null);
        }

        public static object GetClassAsObject(string token, Type type, Type[] extraTypes)
        {
            var decryptedToken = Decrypt(token, TokenKey);
            return LanronixXMLSerializer<TClass>.FromStringAsObject(decryptedToken, new RaldezaXmlSerializerParams
            {
                SerializedFormat = RaldezaXMLSerializedFormat.SpecialXML,
                Compression = CompressionMode.Decompress,
                Encodings = new UTF8Encoding(false),
                Formattings = System.Xml.Formatting.None,
                IncludeStartDocument = false,
                Namespaces = new XmlSerializerNamespaces(new[] { new XmlQualifiedName("", "") }),
                SerializeType = type,
                ExtraTypes = extraTypes
            });
        }
    }
}
