using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TelteZa.Shared
{
    /// <summary>
    /// Provides helpers to encrypt text and to read and write objects in XML format.
    /// </summary>
    public static class Serializer
    {
        #region Methods I

        /// <summary>
        /// Encrypt a string.
        /// </summary>
        /// <param name="plainText">Text to encrypt.</param>
        /// <param name="keyText">Password for encryption.</param>
        /// <returns>Base64 representation of the resulting crypto text.</returns>
        public static string Encrypt(string plainText, string keyText)
        {
            using RijndaelManaged rmCrypto = new();
            byte[] ivBytes;
            using (MD5CryptoServiceProvider csp = new())
            {
                byte[] keyBytes = csp.ComputeHash(Encoding.UTF8.GetBytes(keyText));
                rmCrypto.Key = keyBytes;
            }
            rmCrypto.GenerateIV();
            ivBytes = rmCrypto.IV;

            using MemoryStream cipherStream = new();
            cipherStream.Write(ivBytes, 0, ivBytes.Length);
            using (CryptoStream cs = new(cipherStream, rmCrypto.CreateEncryptor(), CryptoStreamMode.Write))
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                cs.Write(plainBytes, 0, plainBytes.Length);
                cs.FlushFinalBlock();

                return Convert.ToBase64String(cipherStream.ToArray());
            }
        }

        /// <summary>
        /// Decrypt a string.
        /// </summary>
        /// <param name="encryptedText">Base64 representation of the crypto text.</param>
        /// <param name="keyText">Password for decryption.</param>
        /// <returns>The clear text.</returns>
        public static string Decrypt(string encryptedText, string keyText)
        {
            if (string.IsNullOrEmpty(encryptedText))
            {
                return null;
            }

            using RijndaelManaged rmCrypto = new ();
            int ivLength = 16;
            using (MD5CryptoServiceProvider csp = new())
            {
                byte[] keyBytes = csp.ComputeHash(Encoding.UTF8.GetBytes(keyText));
                rmCrypto.Key = keyBytes;
            }

            using MemoryStream cipherStream = new (Convert.FromBase64String(encryptedText));
            byte[] iv = new byte[16];
            cipherStream.Read(iv, 0, ivLength);
            rmCrypto.IV = iv;
            using (CryptoStream cs = new (cipherStream, rmCrypto.CreateDecryptor(), CryptoStreamMode.Read))
            {
                byte[] plainTextBytes = new byte[Convert.ToInt32(cipherStream.Length - ivLength) + 1];
                int decryptedCount = 0;
                int read;
                while ((read = cs.Read(plainTextBytes, decryptedCount, plainTextBytes.Length - decryptedCount)) > 0)
                {
                    decryptedCount += read;
                }

                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedCount);
            }
        }

        /// <summary>
        /// Creates a type of T from an xml string.
        /// </summary>
        /// <typeparam name="T">Type of the object to return.</typeparam>
        /// <param name="xml">Xml to deserialize</param>
        /// <returns>An instance of the type T</returns>
        public static T GetFromXml<T>(string xml)
        {
            XmlSerializer serializer = new (typeof(T));
            using XmlReader reader = XmlReader.Create(new StringReader(xml));
            return (T)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Loads from xml.
        /// </summary>
        /// <typeparam name="T">Type of the data.</typeparam>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>An instance of the deserialized data.</returns>
        public static T Load<T>(string fileName)
        {
            XmlSerializer serializer = new (typeof(T));
            using FileStream fileStream = new (fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            using XmlReader reader = XmlReader.Create(fileStream);
            return(T)serializer.Deserialize(reader);
        }
        
        /// <summary>
        /// Loads from xml from a stream.
        /// </summary>
        /// <typeparam name="T">Type of the data.</typeparam>
        /// <param name="stream">Stream to read.</param>
        /// <returns>An instance of the deserialized data.</returns>
        public static T Load<T>(Stream stream)
        {
            XmlSerializer serializer = new(typeof(T));
            using XmlReader reader = XmlReader.Create(stream);
            return (T)serializer.Deserialize(reader);
        }
        
        /// <summary>
        /// Get xml of the type T.
        /// </summary>
        /// <typeparam name="T">Type of the data.</typeparam>
        /// <param name="serializerObject">Object to serialize.</param>
        /// <returns>Xml string of the serialized object.</returns>
        public static string GetXml<T>(T serializerObject)
        {
            XmlSerializer serializer = new(typeof(T));
            XmlWriterSettings settings = new ()
            {
                NewLineHandling = NewLineHandling.Entitize,
                Indent = true
            };
            
            using StringWriter sw = new ();
            using (XmlWriter writer = XmlWriter.Create(sw, settings))
            {                
                serializer.Serialize(writer, serializerObject);
                sw.Flush();
            }

            return sw.ToString();
        }

        /// <summary>
        /// Saves to xml
        /// </summary>
        /// <typeparam name="T">Type of the data.</typeparam>
        /// <param name="serializerObject">Object to serialize.</param>
        /// <param name="fileName">Name of the output file.</param>
        public static void Save<T>(T serializerObject, string fileName)
        {
            XmlSerializer serializer = new(typeof(T));
            XmlWriterSettings settings = new()
            {
                NewLineHandling = NewLineHandling.Entitize,
                Indent = true
            };

            using XmlWriter writer = XmlWriter.Create(fileName, settings);
            serializer.Serialize(writer, serializerObject);
            writer.Flush();
        }

        #endregion
    }
}
