/*
 * Tests FileControlHelper's encrypted save files without the engine: writing text and reading it
 * back, a missing file, serialized data of another type, and reading with a different key. Step
 * drives each helper coroutine to its end on the test thread, sleeping briefly between steps.
 * Error callbacks receive an exception Type, and null means success.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using PersistentData;
using Xunit;

public class PersistentDataTests
{
    private static void Step(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
            Thread.Sleep(1);
        }
    }

    private static string TempFile()
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sav");
    }

    [Fact]
    public void WriteThenReadGivesTheTextBackAndTheFileIsEncrypted()
    {
        string file = TempFile();
        FileControlHelper helper = new FileControlHelper();
        // typeof(object) serves as a sentinel, so a null afterwards proves the callback really ran
        // with no error.
        Type writeError = typeof(object), readError = typeof(object);
        string text = null, decrypted = null;

        Step(helper.Write(file, "{\"gold\":120}", e => writeError = e));
        Step(helper.Read(file, e => readError = e, d => text = d));
        Step(helper.Decrypt(File.ReadAllBytes(file), d => decrypted = d));

        Assert.Null(writeError);
        Assert.Null(readError);
        Assert.Equal("{\"gold\":120}", text);
        Assert.Equal(text, decrypted);
        // The raw bytes must not contain the plain text, so the file is not stored readable.
        Assert.DoesNotContain("gold", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
        File.Delete(file);
    }

    [Fact]
    public void MissingFileHandsItsErrorAndNullData()
    {
        Type error = null;
        string text = "unset";
        Step(new FileControlHelper().Read(TempFile(), e => error = e, d => text = d));
        // A missing file reports typeof(Exception) and passes null data.
        Assert.Equal(typeof(Exception), error);
        Assert.Null(text);
    }

    [Fact]
    public void ASaveFileHoldingAnotherTypeIsRefusedBeforeItIsBuilt()
    {
        string file = TempFile();
        byte[] bytes;
        // Valid encrypted data holding a List<string> rather than the expected type must fail with
        // a SerializationException, and its data is never passed on.
        new TypeSerializeHelper().DataToBytes(new System.Collections.Generic.List<string> { "gold" }, out bytes);
        File.WriteAllBytes(file, new CryptoHelper(null, null).EncryptWithDES(bytes));
        Type error = null;
        string text = "unset";
        Step(new FileControlHelper().Read(file, e => error = e, d => text = d));
        Assert.Equal(typeof(System.Runtime.Serialization.SerializationException), error);
        Assert.Null(text);
        File.Delete(file);
    }

    [Fact]
    public void ReadWithAnotherKeyFails()
    {
        string file = TempFile();
        Step(new FileControlHelper().Write(file, "secret", e => { }));
        FileControlHelper other = new FileControlHelper();
        // Eight bytes is the DES key length, and any key other than the writer's must fail.
        other.SetCryptoData(new byte[] { 9, 9, 9, 9, 9, 9, 9, 9 }, null);
        Type error = null;
        string text = "unset";
        Step(other.Read(file, e => error = e, d => text = d));
        Assert.NotNull(error);
        Assert.Null(text);
        File.Delete(file);
    }
}
