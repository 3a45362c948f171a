namespace LANVANO.HDVideo.Common.Utils
{
    using System;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// XML工具类
    /// </summary>
    public static class XmlUtil
    {
        #region 序列化对象到Xml格式

        /// <summary>
        /// 序列化实体对象为Xml格式并返回
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="obj"> 对象 </param>
        /// <returns> Xml格式 </returns>
        public static string SerializeObjectToXmlString<T>(T obj)
        {
            return SerializeXml(obj, true);
        }

        /// <summary>
        /// 序列化实体对象为XmlNode并返回
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="obj"> 对象 </param>
        /// <returns> XmlNode </returns>
        public static XmlNode SerializeObjectToXmlNode<T>(T obj)
        {
            string xmlString = SerializeXml(obj, false);
            var doc = new XmlDocument();
            doc.LoadXml(xmlString);

            // A successfully loaded document always has a root element, so this guard only fires
            // if loading produced no nodes.
            if (doc.ChildNodes.Count == 0)
            {
                throw new IndexOutOfRangeException("emptyNodes");
            }

            // The serialized text begins with an XML declaration, so the element is the document
            // element rather than child 0.
            return doc.DocumentElement;
        }

        /// <summary>
        /// 序列化实体对象为Xml格式并保存到指定的文件路径
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="obj"> 对象 </param>
        /// <param name="path"> 保存文件路径 </param>
        public static void SerializeObjectToXmlFile<T>(T obj, string path)
        {
            string xmlString = SerializeXml(obj, true);
            var doc = new XmlDocument();
            doc.LoadXml(xmlString);
            SaveDocument(doc, path);
        }

        /// <summary>
        /// 序列化对象(得到的Xml格式默认带有名命空间,
        /// 如不需要,可以先用XmlDocument先序列化,
        /// XmlDocument.SerializeObjectToXmlFile(),此方法反序为XmlDocument进行保存,后加载
        /// Xml格式不带命名空间)
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="obj"> 对象 </param>
        /// <param name="isWithNamespace"> 是否带命名空间 </param>
        /// <returns> 序列化后的Xml字符串 </returns>
        private static string SerializeXml<T>(T obj, bool isWithNamespace)
        {
            var namespaces = new XmlSerializerNamespaces();
            if (!isWithNamespace)
            {
                // Registering an empty prefix with an empty namespace suppresses the default xsi
                // and xsd declarations on the root; without it the serializer emits them.
                namespaces.Add(string.Empty, string.Empty);
            }

            // Uses the runtime type rather than T, so a derived instance serializes with its own
            // members; a null obj throws here.
            Type type = obj.GetType();
            var xmlSerializer = new XmlSerializer(type);
            var memoryStream = new MemoryStream();

            // UTF8Encoding(false) writes no byte order mark, so the decoded string does not start
            // with a BOM character that LoadXml would reject.
            var xmlWriterSettings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
            {
                xmlSerializer.Serialize(xmlWriter, obj, namespaces);
            }

            // The writer must be disposed first so its buffered output is flushed into the stream
            // before the bytes are read.
            return Encoding.UTF8.GetString(memoryStream.ToArray());
        }
        #endregion

        #region 反序列化Xml格式对象
        /// <summary>
        /// 从XML文件中反序列化对象
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="path"> 文件路径 </param>
        /// <returns> 泛型对象 </returns>
        public static T DeserializeXmlFileToOjbect<T>(string path)
        {
            if (!File.Exists(path))
            {
                // A missing file and any read or parse failure both yield default(T), so callers
                // cannot tell them apart.
                return default(T);
            }

            try
            {
                // The stream is closed on success and on an exception alike.
                using (Stream stream = File.OpenRead(path))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    var result = (T)serializer.Deserialize(stream);

                    stream.Close();
                    return result;
                }
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 把Xml格式数据转换成对象
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="strXmlString">Xml字符串.</param>
        /// <returns> 泛型对象 </returns>
        public static T DeserializeXmlToOjbect<T>(string strXmlString)
        {
            if (string.IsNullOrEmpty(strXmlString))
            {
                return default(T);
            }

            using (var stringReader = new StringReader(strXmlString))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(T));
                    var result = (T)serializer.Deserialize(stringReader);

                    return result;
                }
                catch
                {
                    return default(T);
                }
            }
        }

        /// <summary>
        /// 读取Xml文件
        /// </summary>
        /// <param name="strFileName">文件名称</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ReadXmlFileData(string strFileName)
        {
            var xmlDataSet = new DataSet();
            if (!File.Exists(strFileName))
            {
                throw new FileNotFoundException("emptyPath");
            }

            xmlDataSet.ReadXml(strFileName, XmlReadMode.Auto);
            return xmlDataSet;
        }
        #endregion

        #region 修改操作

        /// <summary>
        /// 修改Xml文件的值（如果没有该节点，则创建新的节点即Create） 用法：XmlUtil.UpdateValue(Pth + XMLFileName, "//Table[@ID='1']/TableRows[@ID='5']", enity);
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="path"> Xml文件路径 </param>
        /// <param name="currentNodeXpath"> 要修改的节点Xpath形如 /A/B/C </param>
        /// <param name="value"> 实体对象 </param>
        public static void UpdateValue<T>(string path, string currentNodeXpath, T value)
        {
            XmlDocument doc = LoadDocument(path);

            if (doc == null)
            {
                throw new FileNotFoundException("emptyPath");
            }

            if (string.IsNullOrEmpty(currentNodeXpath))
            {
                throw new ArgumentNullException("currentNodeXpath");
            }

            // A missing node is created along the XPath by AppendParentNode, which understands
            // /A/B/C and //A/B paths and [@name='value'] predicates.
            XmlNode node = doc.SelectSingleNode(currentNodeXpath) ?? AppendParentNode(currentNodeXpath, doc);

            if (node.ParentNode == null)
            {
                throw new Exception("ParentNode not found!");
            }

            string xmlString = SerializeObjectToXmlString(value);
            var newdoc = new XmlDocument();
            newdoc.LoadXml(xmlString);

            XmlNode valueNode = newdoc.DocumentElement;
            XmlNode newNode = doc.ImportNode(valueNode, true);

            if (newNode != null)
            {
                // The document element cannot be replaced via ReplaceChild here, so for the root
                // only its attributes are swapped for those of the serialized value; its children
                // are kept.
                if (node.ParentNode == node.OwnerDocument)
                {
                    if (node is XmlElement)
                    {
                        var updateEle = node as XmlElement;
                        updateEle.Attributes.RemoveAll();

                        if (newNode.Attributes != null)
                        {
                            foreach (XmlAttribute eleAttr in newNode.Attributes)
                            {
                                updateEle.SetAttribute(eleAttr.Name, eleAttr.Value);
                            }
                        }
                    }
                }
                else
                {
                    // Any non-root node is replaced wholesale by the imported element, which
                    // carries the value's own root name, not necessarily the old node's name.
                    node.ParentNode.ReplaceChild(newNode, node);
                }
            }

            SaveDocument(doc, path);
        }
        #endregion

        #region 添加操作
        /// <summary>
        /// 要插入的Xml文档
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="path"> 文档路径 </param>
        /// <param name="parentNodeXpath"> 插入的位置（bookinfo）形如：//A/B </param>
        /// <param name="value"> 要插入的对象 </param>
        public static void InsertValue<T>(string path, string parentNodeXpath, T value)
        {
            XmlDocument doc = LoadDocument(path);
            InsertValue(doc, parentNodeXpath, value);

            SaveDocument(doc, path);
        }

        /// <summary>
        /// 添加XML对象到文档中
        /// </summary>
        /// <typeparam name="T"> 对象类型 </typeparam>
        /// <param name="doc"> Xml文档 </param>
        /// <param name="parentNodeXpath"> 父节点Xpath </param>
        /// <param name="value"> 对象 </param>
        public static void InsertValue<T>(XmlDocument doc, string parentNodeXpath, T value)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (string.IsNullOrEmpty(parentNodeXpath))
            {
                throw new ArgumentNullException("parentNodeXpath");
            }

            // Same path creation rule as UpdateValue.
            XmlNode parentNode = doc.SelectSingleNode(parentNodeXpath) ?? AppendParentNode(parentNodeXpath, doc);

            XmlNode valueNode = SerializeObjectToXmlNode(value);
            // SerializeObjectToXmlNode returns a node owned by a different XmlDocument, so it is
            // imported before it is appended.
            parentNode.AppendChild(doc.ImportNode(valueNode, true));
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 要删除的Xml文档
        /// </summary>
        /// <param name="path"> 文档路径 </param>
        /// <param name="valueNodeXpath"> 要删除的节点Xpath形如 /A/B/C </param>
        public static void RemoveValue(string path, string valueNodeXpath)
        {
            XmlDocument doc = LoadDocument(path);
            RemoveValue(doc, valueNodeXpath);

            SaveDocument(doc, path);
        }

        /// <summary>
        /// 存储文档
        /// </summary>
        /// <param name="doc"> Xml文档 </param>
        /// <param name="path"> 文档路径 </param>
        public static void SaveDocument(XmlDocument doc, string path)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            string dir = Path.GetDirectoryName(path);
            // A bare file name with no directory part is rejected rather than saved to the working
            // directory.
            if (string.IsNullOrEmpty(dir))
            {
                throw new DirectoryNotFoundException();
            }

            string fileName = Path.GetFileName(path);
            string filePath = Path.Combine(dir, fileName);
            // The document is saved beside the old file first, so a failure inside Save leaves the
            // old file as it was.
            doc.Save(filePath + ".tmp");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            File.Move(filePath + ".tmp", filePath);
        }

        /// <summary>
        /// 删除Xml文档节点
        /// </summary>
        /// <param name="doc"> Xml文档 </param>
        /// <param name="valueNodeXpath"> 要删除的节点Xpath形如 /A/B/C </param>
        public static void RemoveValue(XmlDocument doc, string valueNodeXpath)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // A null or empty XPath throws from SelectSingleNode rather than from the checks here.
            XmlNode node = doc.SelectSingleNode(valueNodeXpath);
            if (node == null)
            {
                throw new Exception("Node not found!");
            }

            XmlNode parentNode = node.ParentNode;
            if (parentNode == null)
            {
                throw new Exception("ParentNode not found!");
            }

            parentNode.RemoveChild(node);
        }
        #endregion

        /// <summary>
        /// 加载文档
        /// </summary>
        /// <param name="path"> 文档路径 </param>
        /// <returns> Xml文档 </returns>
        private static XmlDocument LoadDocument(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("emptyPath");
            }

            var doc = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched while loading.
            doc.XmlResolver = null;
            doc.Load(path);

            return doc;
        }

        /// <summary>
        /// 追加父节点集
        /// </summary>
        /// <param name="xpath"> 节点Xpath </param>
        /// <param name="doc"> Xml文档 </param>
        /// <returns> 节点 </returns>
        private static XmlNode AppendParentNode(string xpath, XmlDocument doc)
        {
            // For "/A/B/C" the split gives "", "A", "B", "C"; index 0 is the empty part before the
            // leading slash, so names start at index 1. For "//A/B" index 1 is empty too.
            string[] nodeNames = xpath.Split('/');
            // Starts from the root element; the first path segment is not checked against it when
            // a root already exists.
            XmlNode parentNode = doc.DocumentElement;

            if (parentNode == null)
            {
                parentNode = doc.CreateElement(nodeNames[1]);
                doc.AppendChild(parentNode);
            }

            // Each segment is looked up by the path so far, so "//A" finds an A anywhere and
            // "B[@ID='5']" the B with that ID. A missing one is created under the previous one,
            // with the predicate's attribute, so "/A/B/C" on a root A yields A/B/C and returns C.
            string nodePath = nodeNames[1].Length == 0 ? "/" : "/" + parentNode.Name;
            for (int i = 2; i < nodeNames.Length; i++)
            {
                nodePath += "/" + nodeNames[i];
                XmlNode nodeChild = doc.SelectSingleNode(nodePath);
                if (nodeChild == null)
                {
                    Match segment = Regex.Match(nodeNames[i], @"^([^\[]+)(?:\[@([^=]+)=['""]([^'""]*)['""]\])?$");
                    XmlElement newChild = doc.CreateElement(segment.Groups[1].Value);
                    if (segment.Groups[2].Success)
                    {
                        newChild.SetAttribute(segment.Groups[2].Value, segment.Groups[3].Value);
                    }

                    nodeChild = parentNode.AppendChild(newChild);
                }

                parentNode = nodeChild;
            }

            return parentNode;
        }

        /// <summary>
        /// 对象克隆
        /// </summary>
        public static T Clone<T>(T RealObject)
        {
            // Deep copy through binary round-trip; the type must be marked serializable, otherwise
            // default(T) is returned silently.
            using (Stream stream = new MemoryStream())
            {
                try
                {
                    System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, RealObject);
                    stream.Seek(0, SeekOrigin.Begin);
                    return (T)formatter.Deserialize(stream);
                }
                catch
                {
                    // ignored
                    return default(T);
                }
            }
        }
    }
}
