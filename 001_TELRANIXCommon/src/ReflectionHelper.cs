/*
 * Reads and writes properties, calls methods and creates objects by name at run time using
 * reflection; the string-based Instantiate overloads are how configured type names become live
 * objects.
 */
using System;
using System.Reflection;
using TELRANIX.Common.res;

namespace TELRANIX.Common
{
    public static class ReflectionHelper
    {
        public static object GetPropertyValue(object target, string propertyName)
        {
            // Only a public property is found; a missing one raises ArgumentException with the
            // PropertyNotFound text formatted with the name.
            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
                throw new ArgumentException(string.Format(CommonStrings.PropertyNotFound, 
                    propertyName), "propertyName");

            return propertyInfo.GetValue(target, null);
        }

        public static bool ImplementsInterface(object target, Type interfaceType)
        {
            return ImplementsInterface(target.GetType(), interfaceType);
        }

        public static bool ImplementsInterface(Type targetType, Type interfaceType)
        {
            // Also true when targetType is the interface itself or derives from interfaceType,
            // since IsAssignableFrom checks general assignability.
            return interfaceType.IsAssignableFrom(targetType);
        }

        public static object InvokeMethod(object target, string methodName, params object[] args)
        {
            // Only a public method is found, and a name with more than one public overload makes
            // GetMethod throw an ambiguity exception.
            MethodInfo methodInfo = target.GetType().GetMethod(methodName);
            return methodInfo.Invoke(target, args);
        }

        public static void SetPropertyValue(object target, string propertyName, object propertyValue)
        {
            PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
                throw new ArgumentException(string.Format(CommonStrings.PropertyNotFound,
                    propertyName), "propertyName");

            propertyInfo.SetValue(target, propertyValue, new object[] { });
        }
        
        public static object Instantiate(string typeName)
        {
            try
            {
                // Type.GetType with true throws when the name cannot be resolved, and the type
                // needs a public parameterless constructor.
                return Activator.CreateInstance(Type.GetType(typeName, true));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static object Instantiate(string typeName, Type[] constructorArgumentTypes,
            params object[] constructorParameterValues)
        {
            return Instantiate(Type.GetType(typeName, true), constructorArgumentTypes, constructorParameterValues);
        }

        public static object Instantiate(Type type, Type[] constructorArgumentTypes,
            params object[] constructorParameterValues)
        {
            // A null type list selects the public parameterless constructor; the values must match
            // the chosen constructor's parameters in order.
            if (constructorArgumentTypes == null)
                constructorArgumentTypes = new Type[] { };

            ConstructorInfo constructorInfo = 
                type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, 
                null, constructorArgumentTypes, null);

            return constructorInfo.Invoke(constructorParameterValues);
        }
    }
}
