using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Binder for a BinaryFormatter that reads back a stored object of the given type. It admits that
    /// type, the types of its serialized fields (and of their fields, and so on) with the
    /// serializable subclasses that their assembly holds, and the generic collections of mscorlib
    /// built on them. An exception in the graph also admits any exception as its inner one, and the
    /// exception's Data dictionary. Every other type is refused with a SerializationException.
    /// </summary>
    public sealed class SerializedGraphBinder : SerializationBinder
    {
        // The admitted types of each root, found once, as the search walks the root's whole assembly.
        private static readonly Dictionary<Type, HashSet<Type>> graphs = new Dictionary<Type, HashSet<Type>>();
        private readonly HashSet<Type> allowed;

        public SerializedGraphBinder(Type root)
        {
            lock (graphs)
            {
                if (!graphs.TryGetValue(root, out allowed))
                {
                    allowed = new HashSet<Type>();
                    Allow(root);
                    graphs.Add(root, allowed);
                }
            }
        }

        private void Allow(Type type)
        {
            if (type.IsArray)
            {
                Allow(type.GetElementType());
                return;
            }
            if (type == typeof(object) || !allowed.Add(type))
                return;
            foreach (Type argument in type.GetGenericArguments())
                Allow(argument);
            if (typeof(Exception).IsAssignableFrom(type) && allowed.Add(typeof(Exception)))
                allowed.Add(new Exception().Data.GetType());
            // Framework types are admitted as they are; the project's own are followed into.
            if (!type.FullName.StartsWith("QuaneRen."))
                return;
            if (!type.IsSealed)
                foreach (Type derived in type.Assembly.GetTypes())
                    if (derived.IsSerializable && type.IsAssignableFrom(derived))
                        Allow(derived);
            for (Type current = type; current != null && current.Assembly == type.Assembly; current = current.BaseType)
                foreach (FieldInfo field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized)
                        Allow(field.FieldType);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unexpected type in stored data: " + typeName);
            return type;
        }

        private bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (allowed.Contains(type) || (typeof(Exception).IsAssignableFrom(type) && allowed.Contains(typeof(Exception))))
                return true;
            // Comparers, key-value pairs and the like that a collection of admitted types carries.
            if (!type.IsGenericType || type.Namespace != "System.Collections.Generic" || type.Assembly != typeof(object).Assembly)
                return false;
            foreach (Type argument in type.GetGenericArguments())
                if (argument != typeof(object) && !IsAllowed(argument))
                    return false;
            return true;
        }
    }
}
