using System;
using System.Collections.Generic;

namespace Hope.Common.Code
{
    public static class GameUtils
    {
        /// <summary>
        /// True with the value when the key is there, an enum read from the number it travels as; false
        /// and default(T) when the key is missing. A value of another type throws.
        /// </summary>
        public static bool TryReadDic<T>(Dictionary<byte, object> dic, byte key, out T value)
        {
            var found = dic.TryGetValue(key, out var received);
            value = found ? (T)FromWire(received, typeof(T)) : default;
            return found;
        }

        internal static object FromWire(object value, Type type) => type.IsEnum ? Enum.ToObject(type, value) : value;
    }
}

namespace Hope.Common.Code.Extension
{
    public static class BattleUnitIdExtension
    {
        public static bool IsValid(this BattleUnitId id) => Enum.IsDefined(id);
    }
}
