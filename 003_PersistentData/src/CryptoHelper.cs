using System.IO;
using System.Security.Cryptography;

namespace PersistentData
{
    public sealed class CryptoHelper
    {
        public const int BLOCK_SIZE = 8; 

        private byte[] _key = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
        private byte[] _IV = new byte[8] { 8, 7, 6, 5, 4, 3, 2, 1 };

        public CryptoHelper(byte[] key, byte[] iv)
        {
            if (key != null)    _key = key;
            if (iv != null)     _IV = iv;
        }

        /// <summary> Encrypt the data with DES algorithm. </summary> 
        /// <returns> Encrypted bytes </returns> 
        public byte[] EncryptWithDES(byte[] data)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                return Transform(des, data, _key, _IV);
        } // end of EncryptWithDES(byte[] data)

        /// <summary> Decrypt theData with DES algorithm. </summary> 
        /// <returns> Decrypted bytes </returns> 
        public byte[] DecryptWithDES(byte[] data)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                return Inverse(des, data, _key, _IV);
        } // end of DecryptWithDES(byte[] data)

        /// <summary> Encrypts the bytes using the specified symmetric key algorithm and returns the result. </summary> 
        private byte[] Transform(SymmetricAlgorithm algorithm, byte[] bytes, byte[] key, byte[] IV)
        {
            byte[] result;
            using (MemoryStream outputStream = new MemoryStream())
            {
                ICryptoTransform transform = algorithm.CreateEncryptor(key, IV);
                // CryptoStream을 통해 outputStream에 암호화처리 데이터를 쓴다.
                using (CryptoStream cs = new CryptoStream(outputStream, transform, CryptoStreamMode.Write))
                {
                    cs.Write(bytes, 0, bytes.Length);
                    cs.Close();
                }
                result = outputStream.ToArray();
            }
            return result;
        }

        /// <summary> Decrypts the bytes using the specified symmetric key algorithm and returns the result. </summary> 
        private byte[] Inverse(SymmetricAlgorithm algorithm, byte[] bytes, byte[] key, byte[] IV)
        {
            byte[] result;
            using (MemoryStream outputStream = new MemoryStream())
            {
                ICryptoTransform transform = algorithm.CreateDecryptor(key, IV);

                // CryptoStream을 이용해 inputStream으로부터 읽은 data 이진수열을 outputStream에 write
                using (MemoryStream inputStream = new MemoryStream(bytes))
                {
                    using (CryptoStream cs = new CryptoStream(inputStream, transform, CryptoStreamMode.Read))
                    {
                        byte[] buffer = new byte[1024];
                        int length = cs.Read(buffer, 0, buffer.Length);
                        while (length > 0)
                        {
                            outputStream.Write(buffer, 0, length);
                            length = cs.Read(buffer, 0, buffer.Length);
                        } // end of while
                    } // end of using 
                }
                result = outputStream.ToArray();
            }
            return result;
        }
    }
}
