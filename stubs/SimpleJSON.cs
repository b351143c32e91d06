// Replacement for the SimpleJSON library: parses JSON text and reads values by key, handing the work
// on to Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JToken.Parse(aJSON));
        }
    }

    public class JSONNode
    {
        readonly JToken m_Token;

        public JSONNode(JToken token)
        {
            m_Token = token;
        }

        public JSONNode this[string aKey]
        {
            get { return new JSONNode((m_Token as JObject)?[aKey]); }
        }

        /// <summary>
        /// Null for a missing key or a value that is not a plain value.
        /// </summary>
        public static implicit operator string(JSONNode node)
        {
            return node?.m_Token is JValue value ? value.ToString() : null;
        }
    }
}
