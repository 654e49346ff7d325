using System;
using System.Collections;
using Newtonsoft.Json;

namespace Agent.Common
{
    public static class JsonAPI
    {
        /// <summary>
        /// Nested objects stay JObject and arrays JArray, so ToString() gives their JSON text
        /// back; whole numbers come as long.
        /// </summary>
        public static Hashtable JsonToHashtable(String json)
        {
            return JsonConvert.DeserializeObject<Hashtable>(json);
        }
    }
}
