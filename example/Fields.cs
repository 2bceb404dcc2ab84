/*
 * Sets a named instance field by reflection on the nearest type in the chain that declares it,
 * returning the object for chaining; throws MissingFieldException if none does.
 */
using System;
using System.Reflection;

public static class Fields
{
    private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public static T Set<T>(this T target, string field, object value) where T : class
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetField(field, Flags);
            if (info == null)
            {
                continue;
            }
            // An int 2 given for a float field becomes 2f.
            if (value is IConvertible && info.FieldType.IsPrimitive)
            {
                value = Convert.ChangeType(value, info.FieldType);
            }
            info.SetValue(target, value);
            return target;
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
