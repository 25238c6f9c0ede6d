/*
 * Turns a DatabaseSchemaObject into JSON, passes it through AesStringCipher's Encrypt and writes
 * it to a file, and reverses those steps to read it back. LoadScript and SaveScript share no
 * state, so each call stands alone.
 */
using System;
using System.IO;
using Encryption;
using Newtonsoft.Json;

namespace ValroTix.Export
{
    public class SchemaSerializer
    {
        public SchemaSerializer()
        {

        }


        /// <summary>
        /// Returns null when the file does not exist; any read, decrypt or JSON failure is rethrown
        /// as a plain Exception that wraps the original as its inner exception.
        /// </summary>
        public DatabaseSchemaObject LoadScript(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    string DataFromFile = "";

                    using (StreamReader sr = new StreamReader(filename, System.Text.Encoding.UTF8))
                    {
                        String line;
                        // Lines are joined with no separator, so any line breaks in the file are
                        // dropped before the text is decrypted.
                        while ((line = sr.ReadLine()) != null)
                        {
                            DataFromFile = DataFromFile + line;
                        }
                    }

                    //decrypt the data here
                    DataFromFile = new AesStringCipher().Decrypt(DataFromFile);

                    return JsonConvert.DeserializeObject<DatabaseSchemaObject>(DataFromFile);

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to serialize data because: " + ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns true on success and throws on any failure, so it never returns false.
        /// </summary>
        public bool SaveScript(DatabaseSchemaObject Schema, string filename)
        {
            try
            {
                String Data = JsonConvert.SerializeObject(Schema);

                //Encrypt the data
                Data = new AesStringCipher().Encrypt(Data);

                // An existing file is deleted first; if the delete succeeds and the write then
                // fails, no file remains at that path.
                if (File.Exists(filename)) File.Delete(filename);

                using (TextWriter tw = File.CreateText(filename))
                {
                    tw.Write(Data);
                    tw.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to serialize data because: " + ex.Message, ex);
            }

        }

    }
}
