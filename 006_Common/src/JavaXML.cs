/*
 * Loads XML made of object elements that carry a Java class name and void elements that name a
 * method or property, and maps it onto .NET data. getRootDict turns the put entries of the HashMap
 * element into a dictionary from names to nodes. convTo and convToList copy node text into
 * same-named properties of a new T by reflection, logging and skipping names that T lacks.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

namespace Common {
    public class JavaXML {

        private static readonly ILogger logger = LogManager.GetLogger();
        private XmlDocument xml;
        public JavaXML(String str) {
            this.xml = new XmlDocument();
            // With the resolver set to null, LoadXml does not fetch any external DTD or entity the
            // text refers to.
            this.xml.XmlResolver = null;
            this.xml.LoadXml(str);
        }

        /// <summary>
        /// Reads only direct void children whose method is put: the first child's text is the key
        /// and the second child node is the value. A repeated key makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public Dictionary<String, XmlNode> convertToDictionary(XmlNode node) {
            Dictionary<String, XmlNode> dict = new Dictionary<String, XmlNode>();
            foreach (XmlNode puts in node.SelectNodes("void[@method='put']")) {
                XmlNodeList nodes = puts.ChildNodes;
                dict.Add(nodes[0].InnerText, nodes[1]);
            }

            return dict;
        }

        /// <summary>
        ///对象XMLの<object class='java.util.HashMap'>を</object>で括ったノードをDictionaryで返す
        /// </summary>
        /// <returns></returns>
        public Dictionary<String, XmlNode> getRootDict() {
            // The leading // searches the whole document and takes the first match in document
            // order, so with nested maps the outermost one is used.
            var root = xml.SelectSingleNode("//object[@class='java.util.HashMap']");

            return convertToDictionary(root);
        }

        /// <summary>
        /// node内のXMLを元にリストを作成する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <returns></returns>
        public List<T> convToList<T>(XmlNode node) where T : new() {
            if (!"java.util.ArrayList".Equals(node.SelectSingleNode("@class").Value)) {
                throw new ArgumentException("このノードはListでは有りません");
            }

            var ret = new List<T>();
            foreach (XmlNode adds in node.SelectNodes("void[@method='add']")) {
                // Selects the property-setting void elements one level below each element child of
                // the add entry.
                var puts = adds.SelectNodes("*/void[@property]");
                var obj = new T();
                foreach (XmlNode put in puts) {
                    var attr = put.SelectSingleNode("@property").Value;
                    var p = obj.GetType().GetProperty(attr);
                    if (p == null) {
                        logger.Warn(typeof(T).FullName + "に変数が定義されていません：" + attr);
                    } else {
                        // The text is passed as a string, so the property must accept a string, or
                        // SetValue throws ArgumentException; convTo has the same rule.
                        p.SetValue(obj, put.FirstChild.InnerText);
                    }
                }
                ret.Add(obj);
            }
            return ret;
        }

        /// <summary>
        /// ParameterObject変換用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <returns></returns>
        public T convTo<T>(Dictionary<String, XmlNode> dic) where T : new() {
            var ret = new T();
            foreach (var attr in dic.Keys) {
                var p = ret.GetType().GetProperty(attr);
                if (p == null) {
                    logger.Warn(typeof(T).FullName + "に変数が定義されていません：" + attr);
                } else {
                    p.SetValue(ret, dic[attr].InnerText);
                }


            }
            return ret;
        }
    }
}
