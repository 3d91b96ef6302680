/*
 * Runs encrypted file reads, file writes and in-memory decryption on worker threads, while the
 * caller steps an enumerator that polls for the result. FileControlHelper keeps the key and IV
 * from SetCryptoData. Each operation gets a new CryptoHelper built from them. An operation object
 * carries the inputs to its thread. The thread fills in the result or the exception type, then
 * sets isFinished last. The enumerator yields until it sees that flag, then passes the outcome to
 * the callbacks, so failures reach the caller only as an exception Type, never as a thrown
 * exception.
 */
using System;
using System.IO;
using System.Security;
using System.Collections;
using System.Threading;
using PersistentData;

namespace PersistentData
{
    public sealed class FileControlHelper
    {
        private byte[] key;
        private byte[] iv;
        /// <summary>
        /// Read, Write and Decrypt build their helper from these fields, so this must be called
        /// before any of them.
        /// </summary>
        public void SetCryptoData(byte[] key, byte[] iv)
        {
            this.key = key;
            this.iv = iv;
        }

        /// <summary>
        /// A new helper for each call, so no two worker threads share one instance.
        /// </summary>
        private CryptoHelper GetCryptoHelper()
        {
            return new CryptoHelper(key, iv);
        }

        /// <summary>
        /// callbackException is always called first, with null on success. callbackData then gets
        /// the text, or null on any failure, including a missing file.
        /// </summary>
        public IEnumerator Read(string filePath, Action<Type> callbackException, Action<string> callbackData) 
        {
            FileOperation<string> file = new FileOperation<string>()
            {
                cryptoHelper = GetCryptoHelper(),
                serializeHelper = new TypeSerializeHelper(),

                isFinished = false,
                persistentData = null,
                Path = filePath,
            };

            // LoadData runs on the new thread, and the fields set above are its only inputs and
            // outputs.
            Thread threadRead = new Thread(file.LoadData);
            threadRead.Start();

            // Each step returns null until the worker sets isFinished, so the callbacks run on the
            // thread that steps the enumerator, not on the worker.
            while (!file.isFinished)
                yield return null;

            callbackException(file.typeException);

            if (file.typeException == null)
                callbackData(file.persistentData);
            else
                callbackData(null);
        }

        /// <summary>
        /// onCompleted gets null on success, or the type of the exception caught.
        /// </summary>
        public IEnumerator Write(string filePath, string jsonText, Action<Type> onCompleted)
        {
            FileOperation<string> file = new FileOperation<string>()
            {
                cryptoHelper = GetCryptoHelper(),
                serializeHelper = new TypeSerializeHelper(),

                isFinished = false,
                persistentData = jsonText,
                Path = filePath,
            };

            Thread threadWrite = new Thread(file.SaveData);
            threadWrite.Start();

            while (!file.isFinished)
                yield return null;

            onCompleted(file.typeException);
        }

        /// <summary>
        /// onCompleted gets the deserialized text; on failure it gets whatever deserializeData
        /// holds, and the exception type is not passed on.
        /// </summary>
        public IEnumerator Decrypt(byte[] bytes, Action<string> onCompleted)
        {
            DecryptOperation<string> operation = new DecryptOperation<string>()
            {
                cryptoHelper = GetCryptoHelper(),
                serializeHelper = new TypeSerializeHelper(),

                isFinished = false,
                serializeData = bytes,
            };

            Thread threadDecrypt = new Thread(operation.DecryptAndDeserialize);
            threadDecrypt.Start();

            while (!operation.isFinished)
                yield return null;

            onCompleted(operation.deserializeData);
        }
    }
}

/// <summary>
/// T: Data Class
/// </summary>
internal class AsyncOperation<T>
    where T : class
{
    /// <summary>
    /// Written by the worker and read by the polling enumerator; volatile keeps the read fresh and
    /// makes the result fields written before it visible once it reads true.
    /// </summary>
    public volatile bool isFinished;
    public bool isException;
    /// <summary>
    /// Only the exception's type is kept; null means the operation succeeded.
    /// </summary>
    public Type typeException;
}

internal class FileOperation<T> : AsyncOperation<T> 
    where T : class
{ 
    public CryptoHelper cryptoHelper;
    public TypeSerializeHelper serializeHelper;
    public T persistentData;

    private string _path;

    public string Path
    {
        get { return _path; }
        set { _path = value;}
    }

    public void LoadData()
    {
        // A missing file is recorded as typeof(Exception) without attempting a read.
        if (File.Exists(Path))
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(Path);

                bytes = cryptoHelper.DecryptWithDES(bytes);
                // The inner try records a deserialization failure; the outer one records a read or
                // decryption failure.
                try
                {
                    serializeHelper.BytesToData<T>(bytes, out persistentData);
                }
                catch (Exception exception)             {   isException = true; typeException = exception.GetType();   }
            }
            catch (Exception exception)                 {   isException = true; typeException = exception.GetType();   }
        }
        else                                            {   isException = true; typeException = typeof(Exception);  }
        
        // Set after every branch, success or failure, so the polling enumerator always ends.
        isFinished = true;
    }

    public void SaveData()
    {
        try
        {
            byte[] bytes = null;
            // If serialization or encryption throws, File.WriteAllBytes is never reached and
            // nothing is written.
            serializeHelper.DataToBytes<T>(persistentData, out bytes);
            bytes = cryptoHelper.EncryptWithDES(bytes);
            File.WriteAllBytes(Path, bytes);
        }
        catch (IOException              exception) { isException = true; typeException = exception.GetType(); }
        catch (UnauthorizedAccessException exception) { isException = true; typeException = exception.GetType(); }
        catch (SecurityException        exception) { isException = true; typeException = exception.GetType(); }
        catch (Exception                exception) { isException = true; typeException = exception.GetType(); }

        isFinished = true;
    }
}

internal sealed class DecryptOperation<T> : AsyncOperation<T> 
    where T : class
{
    public CryptoHelper cryptoHelper;
    public TypeSerializeHelper serializeHelper;

    public byte[] serializeData;
    public T deserializeData;

    public void DecryptAndDeserialize()
    {
        try
        {
            // The same steps as LoadData, but on bytes already in memory instead of a file.
            byte[] bytes = cryptoHelper.DecryptWithDES(serializeData);
            serializeHelper.BytesToData<T>(bytes, out deserializeData);
        }
        catch (Exception exception) { isException = true; typeException = exception.GetType(); }
        
        isFinished = true;
    }
}
