using System.Collections.Generic;
using System.Linq.Expressions;
using Hope.Common.Protocol;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class WebModelConverter
{
     /// <summary>
     /// A null reply or a missing data member gives a new T rather than null.
     /// </summary>
     public static T ConvertToSingle<T>(string str)where T: new()
    {
        var data = JsonConvert.DeserializeObject<SingleJsonData<T>>(str);
        if (data == null)
        {
            return new T();
        }

        if (data.data == null)
        {
            return new T();
        }
        return data.data.attributes;
    }

     /// <summary>
     /// Each item's attributes are returned in the order they appear in the reply. A null reply or a
     /// missing data member gives an empty list.
     /// </summary>
     public static List<T> ConvertToList<T>(string str)
     {
         var data = JsonConvert.DeserializeObject<ListJsonData<T>>(str);
         List<T> items = new List<T>();
         if (data == null || data.data == null)
         {
             return items;
         }
         foreach (var item in data.data)
         {
             items.Add(item.attributes);
         }
         return items;
     }


}
