/*
 * Saves objects of a reference type T to files as XML or binary, and loads them back, either from
 * plain file paths or from an isolated storage store. The public Load and Save overloads choose a
 * format, with XML as the fallback, and pass the work to private helpers. These helpers open a
 * stream through GetFS, GetReadStream or GetTextReader, then run an XmlSerializer or a
 * BinaryFormatter on it. A new XmlSerializer is built from T and any extra types on every call.
 * Binary loads go through a binder that accepts only T and the types reachable through its fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;

namespace Utility.Serializer
{
    public static class ObjectXMLSerializer<T> where T : class
    {
        #region Native/private methods
        /// <summary>
        /// Opens the target for writing and creates it if absent. With no store, the stream has
        /// exclusive access (FileShare.None) and uses WriteThrough, so writes are not left in the
        /// OS cache.
        /// </summary>
        private static FileStream GetFS(IsolatedStorageFile store, string fileName)
        {
            FileStream fs = null;

            if (store == null)
            {
                fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None,
                    4096, FileOptions.WriteThrough);
            }
            else
            {
                fs = new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, store);
            }
            // Truncates an existing file so that a shorter new payload leaves no bytes of the old
            // content behind it, which would corrupt a later read.
            fs.SetLength(0);

            return fs;
        }

        /// <summary>
        /// FileMode.Open means a missing file throws here instead of being created empty.
        /// </summary>
        private static Stream GetReadStream(IsolatedStorageFile store, string fileName)
        {
            if (store == null)
            {
                return new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            return new IsolatedStorageFileStream(fileName, FileMode.Open, store);
        }
        
        private static T DeserializeFromBinary(string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            T loadedObj = null;
            using (Stream fs = GetReadStream(isolatedStorageDirectory, fileName))
            {
                //Deserialize the object from the file and 
                //assign the reference to the local variable.
                BinaryFormatter formatter = new BinaryFormatter();
                // Without this binder the formatter would create whatever types the stream names.
                // With it, any other type fails with a SerializationException before an object is
                // built.
                formatter.Binder = new ExpectedTypesBinder();
                // The root object can legally be one of T's field types rather than T itself. In
                // that case the as cast yields null instead of throwing.
                loadedObj = formatter.Deserialize(fs) as T;
            }
            return loadedObj;
        }

        private static void SerializeToBinary(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            using (FileStream fStream = GetFS(isolatedStorageDirectory, fileName))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fStream, serializableObject);
            }
        }

        private static T DeserializeFromXMLDocument(Type[] extraTypes, string filename, IsolatedStorageFile isolatedStorageDirectory)
        {
            T loadedObj = null;
            using (TextReader tr = GetTextReader(isolatedStorageDirectory, filename))
            {
                // Returns null instead of throwing when the deserialized root is not a T.
                loadedObj = GetXmlSerializer(extraTypes).Deserialize(tr) as T;
            }
            return loadedObj;
        }

        /// <summary>
        /// Parses xmlData as the XML text itself rather than as a file name. Because of the extra
        /// bool, this signature differs from the file-reading overload.
        /// </summary>
        private static T DeserializeFromXMLDocument(Type[] extraTypes, string xmlData, IsolatedStorageFile isolatedStorageDirectory, bool promptMessage)
        {
            T loadedObj = null;
            using (TextReader tr = new StringReader(xmlData))
            using (XmlReader reader = XmlReader.Create(tr))
            {
                loadedObj = GetXmlSerializer(extraTypes).Deserialize(reader) as T;
            }
            return loadedObj;
        }

        private static TextReader GetTextReader(IsolatedStorageFile store, string fileName)
        {
            TextReader tr = null;

            if (store == null)
            {
                tr = new StreamReader(fileName);
            }
            else
            {
                // The StreamReader takes ownership of the isolated storage stream, so disposing
                // the reader also closes the file.
                tr = new StreamReader(new IsolatedStorageFileStream(fileName, FileMode.Open, store));
            }

            return tr;
        }

        private static TextWriter GetTextWriter(IsolatedStorageFile store, string fileName)
        {
            TextWriter tw = null;

            if (store == null)
            {
                tw = new StreamWriter(fileName);
            }
            else
            {
                tw = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, store));
            }

            return tw;
        }

        /// <summary>
        /// A null extraTypes builds a serializer that knows only T. Passing types lets members
        /// declared as a base class or object round-trip instances of those listed types.
        /// </summary>
        private static XmlSerializer GetXmlSerializer(Type[] extraTypes)
        {
            var typeOfClass = typeof(T);

            XmlSerializer xmlSerializer = null;
            if (extraTypes != null)
            { 
                xmlSerializer = new XmlSerializer(typeOfClass, extraTypes);
            }
            else
            {
                xmlSerializer = new XmlSerializer(typeOfClass);
            }

            return xmlSerializer;
        }

        private static void SerializeToXMLDocument(T serializableObject, Type[] extraTypes, string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            // CloseOutput = true makes disposing the writer close fStream too. The outer using
            // then disposes an already closed stream, which is harmless.
            using (FileStream fStream = GetFS(isolatedStorageDirectory, fileName))
            using (XmlWriter writer = XmlTextWriter.Create(fStream,
                new XmlWriterSettings
                {
                    OmitXmlDeclaration = true,
                    Indent = true,
                    IndentChars = "  ",
                    CloseOutput = true
                }))
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty prefix mapped to an empty namespace stops the serializer from adding
                // xsi and xsd declarations to the root element.
                ns.Add("", "");

                GetXmlSerializer(extraTypes).Serialize(writer, serializableObject, ns);
                // Flushes buffered XML into the stream before the usings dispose it.
                writer.Flush();
            }
        }

        /// <summary>
        /// Binds only T and the types its fields can hold, so a changed file cannot create other types
        /// </summary>
        private sealed class ExpectedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Holds every type the binder will resolve. The set is filled once in the constructor
            /// and only read by BindToType after that.
            /// </summary>
            private readonly HashSet<Type> expectedTypes = new HashSet<Type>();

            public ExpectedTypesBinder()
            {
                AddExpectedType(typeof(T));
            }

            /// <summary>
            /// Walks the declared types reachable from the given type. For example, a T with a
            /// field int[] Counts adds T and int. The array type itself is not added, because
            /// element types replace arrays, pointers and by-ref types.
            /// </summary>
            private void AddExpectedType(Type type)
            {
                if (type.HasElementType)
                {
                    AddExpectedType(type.GetElementType());
                    return;
                }
                // HashSet.Add returns false for a type already seen. That ends the recursion for
                // self-referencing types, such as a node class with a field of its own type.
                if (!expectedTypes.Add(type))
                {
                    return;
                }
                // Generic arguments are added so that, for example, a List<string> field also
                // admits string.
                foreach (Type argument in type.GetGenericArguments())
                {
                    AddExpectedType(argument);
                }
                // DeclaredOnly returns only the fields declared at each level, so the loop climbs
                // BaseType until null to collect the private fields of base classes too.
                for (Type declaringType = type; declaringType != null; declaringType = declaringType.BaseType)
                {
                    foreach (FieldInfo field in declaringType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        AddExpectedType(field.FieldType);
                    }
                }
            }

            /// <summary>
            /// Only declared field types are in the set. A field typed as object or as a base class
            /// that holds a more derived instance is therefore rejected, unless that runtime type
            /// is reachable elsewhere.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that cannot be resolved gives null. It then gets
                // the same SerializationException as a resolved type that is not expected.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !expectedTypes.Contains(type))
                {
                    throw new SerializationException("Unexpected type in binary data: " + typeName);
                }
                return type;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// When isFilePath is true, value is a file path. When it is false, value is the XML
        /// content itself.
        /// </summary>
        public static T Load(string value, bool isFilePath = true)
        {
            T obj = null;
            if (isFilePath)
            {
                obj = DeserializeFromXMLDocument(null, value, null);
            }
            else
            {
                obj = DeserializeFromXMLDocument(null, value, null, true);
            }
            return obj;
        }

        public static T Load(string path, SerializedFormat serializedFormat)
        { 
            T loadedObj = null;
            // Picks the reader for the requested format. Binary expects a file written by the
            // binary Save path.
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    loadedObj  = DeserializeFromBinary(path, null);
                    break;
                case SerializedFormat.Document:
                // Any value outside the two enum members also falls through to the XML path.
                default:
                    loadedObj = DeserializeFromXMLDocument(null, path, null);
                    break;
            }
            return loadedObj;
        }

        public static T Load(string path, Type[] extraTypes)
        {
            return DeserializeFromXMLDocument(extraTypes, path, null);
        }

        /// <summary>
        /// Reads XML from the named file inside the given store. A null store falls back to a plain
        /// file path.
        /// </summary>
        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            return DeserializeFromXMLDocument(null, fileName, isolatedStorageDirectory);
        }

        /// <summary>
        /// Same format choice as the path-based overload, but the file is resolved inside the given
        /// store.
        /// </summary>
        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory, SerializedFormat serializedFormat)
        {
            T loadedObj = null;
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    loadedObj = DeserializeFromBinary(fileName, isolatedStorageDirectory);
                    break;
                case SerializedFormat.Document:
                default:
                    loadedObj = DeserializeFromXMLDocument(null, fileName, isolatedStorageDirectory);
                    break;
            }
            return loadedObj;
        }

        public static T Load(string fileName, IsolatedStorageFile isolatedStorageDirectory, Type[] extraTypes)
        {
            return DeserializeFromXMLDocument(extraTypes, fileName, isolatedStorageDirectory);
        }

        /// <summary>
        /// Always writes XML. Any existing file at path is overwritten and truncated.
        /// </summary>
        public static void Save(T serializableObject, string path)
        {
            SerializeToXMLDocument(serializableObject, null, path, null);
        }

        public static void Save(T serializableObject, string path, SerializedFormat serializedFormat)
        {
            // The format switch mirrors Load. An object saved as Binary must also be loaded as
            // Binary, because the two on-disk formats cannot be read in place of each other.
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    SerializeToBinary(serializableObject, path, null);
                    break;
                case SerializedFormat.Document:
                default:
                    SerializeToXMLDocument(serializableObject, null, path, null);
                    break;
            }
        }

        public static void Save(T serializableObject, string path, Type[] extraTypes)
        {
            SerializeToXMLDocument(serializableObject, extraTypes, path, null);
        }

        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory)
        {
            SerializeToXMLDocument(serializableObject, null, fileName, isolatedStorageDirectory);
        }

        /// <summary>
        /// Binary or XML save into the given store. Values outside the enum write XML.
        /// </summary>
        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory, SerializedFormat serializedFormat)
        {
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    SerializeToBinary(serializableObject, fileName, isolatedStorageDirectory);
                    break;
                case SerializedFormat.Document:
                default:
                    SerializeToXMLDocument(serializableObject, null, fileName, isolatedStorageDirectory);
                    break;
            }
        }

        /// <summary>
        /// The extraTypes must match the ones passed to Load for the file to deserialize the same
        /// types.
        /// </summary>
        public static void Save(T serializableObject, string fileName, IsolatedStorageFile isolatedStorageDirectory, Type[] extraTypes)
        {
            SerializeToXMLDocument(serializableObject, extraTypes, fileName, isolatedStorageDirectory);
        }

        /// <summary>
        /// Used to decide the binary or document format to be used
        /// </summary>
        public enum SerializedFormat
        {
            Binary,
            Document
        }

        #endregion
    }
}
