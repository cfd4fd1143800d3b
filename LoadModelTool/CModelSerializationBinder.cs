using System;
using System.Linq;
using System.Runtime.Serialization;

namespace LoadModelTool
{
    /// <summary>
    /// Lets the BinaryFormatter create only the types that a speaker model file holds: the
    /// program's own types, the framework's primitive types, and the few framework types behind
    /// the model's lists, dictionaries and list events. Any other type refuses the whole file as
    /// corrupt, so a file from someone else cannot make the formatter build objects of its choosing.
    /// </summary>
    public class CModelSerializationBinder : SerializationBinder
    {
        private static readonly string[] C_arrFrameworkTypes = {
            "System.Collections.Generic.List`1",
            "System.Collections.Generic.Dictionary`2",
            "System.Collections.Generic.KeyValuePair`2",
            "System.Collections.Generic.ObjectEqualityComparer`1",
            "System.DelegateSerializationHolder",
            "System.DelegateSerializationHolder+DelegateEntry",
            "System.Reflection.MemberInfoSerializationHolder"
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);

            if (null == type || !isModelType(type))
            {
                throw new CSerializationException(eSERIALIZATION_ERROR.E_CORRUPT_DATA, "CModelSerializationBinder.BindToType: type \"" + typeName + "\" is not part of a speaker model file.");
            }

            return type;
        }

        private static bool isModelType(Type type)
        {
            if (type.IsArray)
            {
                return isModelType(type.GetElementType());
            }

            if (type.IsGenericType)
            {
                if (!type.GetGenericArguments().All(isModelType))
                {
                    return false;
                }
                type = type.GetGenericTypeDefinition();
            }

            return (type.Assembly == typeof(CModelSerializationBinder).Assembly)
                || type.IsPrimitive || (type == typeof(object)) || (type == typeof(string)) || (type == typeof(DateTime))
                || ((type.Assembly == typeof(object).Assembly) && C_arrFrameworkTypes.Contains(type.FullName));
        }
    }
}
