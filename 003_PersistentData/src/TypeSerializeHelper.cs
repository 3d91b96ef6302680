using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace PersistentData
{
    public sealed class TypeSerializeHelper
    {
        /// <summary> 바이너리 형태의 데이터(bytes)로부터 object타입의 데이터(data)를 생성한다. </summary> 
        public void BytesToData<T>(byte[] bytes, out T data)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new OnlyTypeBinder<T>();
                    data = (T)bf.Deserialize(stream);
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        } // end of BytesToData()

        /// <summary> object타입의 데이터(data)로 직렬화를 수행하고 이를 바이너리 데이터(bytes)로 출력한다. </summary> 
        public void DataToBytes<T>(T data, out byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    IFormatter iFormatter = new BinaryFormatter();
                    iFormatter.Serialize(stream, data);
                    bytes = stream.ToArray();
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        } // end of DataToBytes()

        /// <summary> Binds only the type asked for, so the bytes can build no object of another type. </summary>
        private sealed class OnlyTypeBinder<T> : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(T).FullName)
                    return typeof(T);
                throw new SerializationException(typeName);
            }
        }
    }
}
