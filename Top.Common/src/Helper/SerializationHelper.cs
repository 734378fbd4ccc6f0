/*
 * Converts objects to and from XML with XmlSerializer, either through files (Load, Save) or
 * through in-memory strings (Serialize, DeSerialize). The string methods reuse serializers from a
 * per-type cache that GetSerializer fills, while the file methods build a new serializer on every
 * call. Failures propagate to the caller instead of being reported through return values.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Top.Common.Helper
{
    public class SerializationHelper
    {
        /// <summary>
        /// Serializers are cached by the type's hash code. Nothing removes entries, so each type
        /// keeps its one serializer for the life of the process.
        /// </summary>
        private static Dictionary<int, XmlSerializer> serializer_dict = new Dictionary<int, XmlSerializer>();

        private SerializationHelper() { }

        public static XmlSerializer GetSerializer(Type t)
        {
            int key = t.GetHashCode();
            // A serializer is built only on the first request for a type; later calls return the
            // cached one.
            if (!serializer_dict.ContainsKey(key))
                serializer_dict.Add(key, new XmlSerializer(t));
            return serializer_dict[key];
        }

        public static object Load(Type type, string filename)
        {
            FileStream fs = null;
            try
            {
                // Opens the file read-only while letting other handles read or write it.
                // FileMode.Open throws if the file does not exist.
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer serializer = new XmlSerializer(type);
                return serializer.Deserialize(fs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        public static T Load<T>(string filename)
        {
            // The serializer is built for typeof(T), so the deserialized object casts to T.
            return (T)SerializationHelper.Load(typeof(T), filename);
        }

        public static bool Save(object obj, string filename)
        {
            bool ret = false;
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file, so an error part-way through
                // serialization leaves the file partly written.
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(fs, obj);
                ret = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            // Because the catch rethrows, the method either returns true or throws; it never
            // returns false.
            return ret;
        }

        public static string Serialize(object obj)
        {
            string str = "";
            XmlSerializer serializer = SerializationHelper.GetSerializer(obj.GetType());
            MemoryStream stream = new MemoryStream();

            XmlTextWriter xtw = null;
            StreamReader sr = null;

            try
            {
                // Writes indented UTF-8 XML into the memory stream, which is then read back as
                // text.
                xtw = new XmlTextWriter(stream, Encoding.UTF8);
                xtw.Formatting = Formatting.Indented;
                serializer.Serialize(xtw, obj);
                // Rewinds to the start so the reader sees what was written; without this,
                // ReadToEnd would return an empty string.
                stream.Seek(0, SeekOrigin.Begin);
                sr = new StreamReader(stream);
                str = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (xtw != null)
                    xtw.Close();

                if (sr != null)
                    sr.Close();

                stream.Close();
            }

            return str;
        }


        public static object DeSerialize(Type type, string s)
        {
            // Encodes the text as UTF-8 bytes for the deserializer, so output from Serialize can
            // be passed back here with the same type.
            byte[] inputByteArray = Encoding.UTF8.GetBytes(s);
            MemoryStream ms = new MemoryStream(inputByteArray);

            XmlSerializer serializer;
            try
            {
                serializer = SerializationHelper.GetSerializer(type);

                return serializer.Deserialize(ms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
