// Stand-in for Alex75.JsonViewer.WindowsForm, which no package serves here: a tree view of JSON text.
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Alex75.JsonViewer.WindowsForm
{
    public class JsonTreeView : TreeView
    {
        /// <summary>
        /// Shows the JSON objects, arrays and values as nodes; text that is not JSON throws.
        /// </summary>
        public void ShowJson(string json)
        {
            Nodes.Clear();
            Nodes.Add(CreateNode("JSON", JToken.Parse(json)));
        }

        private static TreeNode CreateNode(string name, JToken token)
        {
            if (token is JValue value)
            {
                return new TreeNode($"{name}: {value.ToString(Newtonsoft.Json.Formatting.None)}");
            }

            var node = new TreeNode(name);
            var index = 0;
            foreach (var child in token.Children())
            {
                node.Nodes.Add(child is JProperty property
                    ? CreateNode(property.Name, property.Value)
                    : CreateNode($"[{index++}]", child));
            }

            return node;
        }
    }
}
