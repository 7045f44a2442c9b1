/*
 * Writes and reads one object of type T as DataContractSerializer XML in a file. Serialize writes
 * only when no file exists at the path; an existing file is left as it is. DeSerialize reads the
 * whole file back, and any failure to open or parse it reaches the caller.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace calriVio.Analysis.GoogleTracing.Models
{
    public class BinarySerialize<T>
    {
        private string _strFilePath=string.Empty;

        public void Serialize(T obj,string strFilePath)
        {
            _strFilePath = strFilePath;
            FileInfo fileInfo = new FileInfo(_strFilePath);

            // FileMode.Create would replace an existing file, but this branch runs only when no
            // file exists, so existing content is never overwritten.
            if (!fileInfo.Exists)
            {
                using (FileStream fsWrite = new FileStream(_strFilePath, FileMode.Create))
                {
                    DataContractSerializer serializerWrite = new DataContractSerializer(typeof(T));
                    serializerWrite.WriteObject(fsWrite, obj);
                }
            }
        }

        public T DeSerialize(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            T obj;
            // FileShare.ReadWrite lets the file be read while other handles hold it open. A
            // missing path throws FileNotFoundException before any parsing starts.
            using (FileStream fsRead = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                DataContractSerializer serializerRead = new DataContractSerializer(typeof(T));
                try
                {
                    obj = (T)serializerRead.ReadObject(fsRead);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }

            return obj;
        }
    }
}
