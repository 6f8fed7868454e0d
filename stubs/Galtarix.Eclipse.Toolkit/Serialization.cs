/*
 * Stand-in for the imaging toolkit's serialization (ISerialize, Serializer, Deserializer and their
 * text forms). The text format is one entry a line, indented by nesting:
 *   name = value                 a value, written with its type's invariant TypeConverter form
 *   name = "text"                a string, with \ " and line breaks escaped; null is written bare
 *   name : Type v1 {  ...  }     an ISerialize object, its type and its ClassVersion
 *   name [  ...  ]               a list; its items are entries named "-"
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    public interface ISerialize
    {
        int ClassVersion { get; }
        void Serialize(Serializer serializer);
        void Deserialize(Deserializer deserializer, int classVersion);
    }

    /// <summary>One parsed entry: a value, an object with children, or a list of items.</summary>
    internal class SerialNode
    {
        public string Name;
        public string Value;
        public string TypeName;
        public int Version;
        public bool IsList;
        public List<SerialNode> Children = new List<SerialNode>();

        public SerialNode Find(string name)
        {
            return Children.Find(c => c.Name == name);
        }
    }

    public abstract class Serializer
    {
        public abstract void Write<T>(string name, T value);

        public abstract void WriteList<T>(string name, IEnumerable<T> values);
    }

    public abstract class Deserializer
    {
        public abstract T Read<T>(string name);

        public abstract List<T> ReadList<T>(string name);
    }

    public class TextSerializer : Serializer, IDisposable
    {
        private readonly TextWriter m_Writer;
        private int m_Depth;

        public TextSerializer(string path)
            : this(new StreamWriter(path, false, Encoding.UTF8))
        {
        }

        public TextSerializer(TextWriter writer)
        {
            m_Writer = writer;
        }

        public static void WriteFile(string path, string name, ISerialize value)
        {
            using (var serializer = new TextSerializer(path))
            {
                serializer.Write(name, value);
            }
        }

        public override void Write<T>(string name, T value)
        {
            WriteEntry(name, value, typeof(T));
        }

        public override void WriteList<T>(string name, IEnumerable<T> values)
        {
            if (values == null)
            {
                Line(name + " = null");
                return;
            }
            Line(name + " [");
            m_Depth++;
            foreach (T item in values)
            {
                WriteEntry("-", item, typeof(T));
            }
            m_Depth--;
            Line("]");
        }

        private void WriteEntry(string name, object value, Type declared)
        {
            var serializable = value as ISerialize;
            if (value == null)
            {
                Line(name + " = null");
            }
            else if (serializable != null)
            {
                Line(string.Format("{0} : {1} v{2} {{", name, TypeNameOf(value.GetType()), serializable.ClassVersion));
                m_Depth++;
                serializable.Serialize(this);
                m_Depth--;
                Line("}");
            }
            else if (value is string)
            {
                Line(name + " = " + Quote((string)value));
            }
            else if (!(value is string) && value is IEnumerable)
            {
                Line(name + " [");
                m_Depth++;
                foreach (object item in (IEnumerable)value)
                {
                    WriteEntry("-", item, typeof(object));
                }
                m_Depth--;
                Line("]");
            }
            else
            {
                Line(name + " = " + Quote(TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value)));
            }
        }

        internal static string TypeNameOf(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static string Quote(string text)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.Append('"').ToString();
        }

        private void Line(string text)
        {
            m_Writer.Write(new string(' ', m_Depth * 2));
            m_Writer.WriteLine(text);
        }

        public void Close()
        {
            m_Writer.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class TextDeserializer : Deserializer
    {
        private SerialNode m_Current;

        public TextDeserializer(string path)
            : this(new StreamReader(path, Encoding.UTF8))
        {
        }

        public TextDeserializer(TextReader reader)
        {
            using (reader)
            {
                m_Current = Parse(reader);
            }
        }

        private TextDeserializer(SerialNode node)
        {
            m_Current = node;
        }

        public static T ReadFile<T>(string path, string name)
        {
            return new TextDeserializer(path).Read<T>(name);
        }

        public override T Read<T>(string name)
        {
            SerialNode node = m_Current.Find(name);
            return node == null ? default(T) : (T)Convert(node, typeof(T));
        }

        public override List<T> ReadList<T>(string name)
        {
            SerialNode node = m_Current.Find(name);
            if (node == null || !node.IsList)
            {
                return null;
            }
            return node.Children.ConvertAll(child => (T)Convert(child, typeof(T)));
        }

        private object Convert(SerialNode node, Type type)
        {
            if (node.IsList)
            {
                Type itemType = type.IsArray ? type.GetElementType()
                    : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (SerialNode child in node.Children)
                {
                    list.Add(Convert(child, itemType));
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(itemType, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                }
                return list;
            }
            if (node.TypeName != null)
            {
                Type actual = Type.GetType(node.TypeName, false) ?? type;
                var value = (ISerialize)Activator.CreateInstance(actual, true);
                value.Deserialize(new TextDeserializer(node), node.Version);
                return value;
            }
            if (node.Value == null)
            {
                return null;
            }
            if (type == typeof(string) || type == typeof(object))
            {
                return node.Value;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            return TypeDescriptor.GetConverter(target).ConvertFromInvariantString(node.Value);
        }

        private static SerialNode Parse(TextReader reader)
        {
            var root = new SerialNode();
            var stack = new Stack<SerialNode>();
            stack.Push(root);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line == "}" || line == "]")
                {
                    stack.Pop();
                    continue;
                }
                var node = new SerialNode();
                int eq = line.IndexOf(" = ", StringComparison.Ordinal);
                if (eq >= 0 && (line.IndexOf(" : ", StringComparison.Ordinal) < 0 || eq < line.IndexOf(" : ", StringComparison.Ordinal)))
                {
                    node.Name = line.Substring(0, eq);
                    string raw = line.Substring(eq + 3);
                    node.Value = raw == "null" ? null : Unquote(raw);
                    stack.Peek().Children.Add(node);
                }
                else if (line.EndsWith(" ["))
                {
                    node.Name = line.Substring(0, line.Length - 2);
                    node.IsList = true;
                    stack.Peek().Children.Add(node);
                    stack.Push(node);
                }
                else
                {
                    // name : Type v1 {
                    int colon = line.IndexOf(" : ", StringComparison.Ordinal);
                    node.Name = line.Substring(0, colon);
                    string rest = line.Substring(colon + 3, line.Length - colon - 5);
                    int v = rest.LastIndexOf(" v", StringComparison.Ordinal);
                    node.TypeName = rest.Substring(0, v);
                    node.Version = int.Parse(rest.Substring(v + 2), CultureInfo.InvariantCulture);
                    stack.Peek().Children.Add(node);
                    stack.Push(node);
                }
            }
            return root;
        }

        private static string Unquote(string raw)
        {
            var sb = new StringBuilder();
            for (int i = 1; i < raw.Length - 1; i++)
            {
                char c = raw[i];
                if (c == '\\' && i + 1 < raw.Length - 1)
                {
                    char n = raw[++i];
                    sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
