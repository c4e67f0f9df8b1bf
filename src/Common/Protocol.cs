using System;
using System.Collections.Generic;
using System.Reflection;
using Hope.Common.Code;

namespace Hope.Common.Protocol
{
    /// <summary>A web reply of one item: {"data":{"attributes":{…}}}.</summary>
    public class SingleJsonData<T>
    {
        public JsonItem<T> data;
    }

    /// <summary>A web reply of a list: {"data":[{"attributes":{…}}, …]}.</summary>
    public class ListJsonData<T>
    {
        public List<JsonItem<T>> data;
    }

    public class JsonItem<T>
    {
        public T attributes;
    }

    /// <summary>The dictionary key that a member travels under.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DataKeyAttribute : Attribute
    {
        public DataKeyAttribute(byte key) => Key = key;

        public byte Key { get; }
    }

    public static class NetworkDataContract<T>
    {
        /// <summary>Fills each member of target that declares a key from that key's value in dic.</summary>
        public static void Deserialize(Dictionary<byte, object> dic, T target)
        {
            foreach (var field in typeof(T).GetFields())
            {
                var key = field.GetCustomAttribute<DataKeyAttribute>();
                if (key != null && dic.TryGetValue(key.Key, out var value))
                {
                    field.SetValue(target, GameUtils.FromWire(value, field.FieldType));
                }
            }
        }
    }

    public class BattleClientUnitSnapshot
    {
        [DataKey(0)] public BattleUnitId Id;
        [DataKey(1)] public string Name;
        [DataKey(2)] public int Hp;
        [DataKey(3)] public int HpMax;
        [DataKey(4)] public int Level;
        [DataKey(5)] public int ModelTypeId;
        [DataKey(6)] public Dictionary<byte, byte> Buffs;
    }
}
