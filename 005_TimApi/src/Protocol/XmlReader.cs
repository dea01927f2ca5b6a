/*
 * Parses XML into an XmlNode tree by pulling nodes from System.Xml.XmlReader and keeping a stack
 * of open elements, so each new element is attached to the element on top of the stack. readXml
 * prepares the fields, parse fills them, and readXml then returns the root and clears them; calls
 * on one instance share these fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace SOLVEFEN.TimApi.Protocol
{
    public class XmlReader
    {
        private XmlNode m_rootNode = null;
        private System.Collections.Generic.Stack<XmlNode> m_nodeStack = null;
        private System.Xml.XmlReader reader = null;
        
        public XmlReader()
        {
        }
                
        public XmlNode readXml(Stream stream) 
        {
            m_nodeStack = new Stack<XmlNode>();
            m_rootNode = null;
   	        reader = System.Xml.XmlReader.Create(stream);
            parse();
            // Input without any element leaves the root unset and throws; malformed XML fails
            // earlier with the XmlException thrown by System.Xml.
            if (m_rootNode == null) {
                throw new System.InvalidOperationException("Reading failed");
            }
            XmlNode root = m_rootNode;
            // Clearing the fields drops the instance's references to the finished tree.
            m_rootNode = null;
            m_nodeStack = null;
            return root;
        }

        public XmlNode readXml(String s) 
        {
            // The string is converted to UTF-8 bytes and then parsed the same way as in the stream
            // overload.
            Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s));
            m_nodeStack = new Stack<XmlNode>();
            m_rootNode = null;
   	        reader = System.Xml.XmlReader.Create(stream);
            parse();
            if (m_rootNode == null) {
                throw new System.InvalidOperationException("Reading failed");
            }
            XmlNode root = m_rootNode;
            m_rootNode = null;
            m_nodeStack = null;
            return root;
        }
        
        private void parse() 
        {
            while (reader.Read()) {
                switch(reader.NodeType) {
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.CDATA:
                        break;
                    case XmlNodeType.Comment:
                        break;
                    case XmlNodeType.Document:
                        break;
                    case XmlNodeType.DocumentType:
                        break;
                    case XmlNodeType.DocumentFragment:
                        break;
                    case XmlNodeType.Element:
                        XmlNode node = new XmlNode(reader.Name);

                        if (reader.HasAttributes) {
                            while (reader.MoveToNextAttribute()) 
                                node.Attributes.Add(reader.Name, reader.Value);
                            
                            // Moves back from the last attribute to the element, so IsEmptyElement
                            // below describes the element itself.
                            reader.MoveToElement();
                        }

                        if (m_rootNode == null) {
                            m_rootNode = node;
                        }

            			if (m_nodeStack.Count > 0) {
                            XmlNode top = m_nodeStack.Peek();
                            top.Children.Add(node); 
                            // A parent that gets a child element loses any text read before it, so
                            // text mixed with child elements is not kept.
                            top.TextContent = null;
            			}

            			// An empty element such as <a/> produces no EndElement, so pushing it
            			// would leave it open and misplace later siblings.
            			if (!reader.IsEmptyElement) {
            				m_nodeStack.Push(node);
            			}
            			break;
                        
                    case XmlNodeType.EndElement:
                        if (m_nodeStack.Count > 0) {
                            m_nodeStack.Pop();
                        }
                        break;

                    case XmlNodeType.EndEntity:
                        break;
                    case XmlNodeType.Entity:
                        break;
                    case XmlNodeType.EntityReference:
                        // The name is only written to the console; nothing is added to the tree.
                        Console.Write(reader.Name);
                        break;
                    case XmlNodeType.None:
                        break;
                    case XmlNodeType.Notation:
                        break;
                    case XmlNodeType.ProcessingInstruction:
                        break;
                    case XmlNodeType.SignificantWhitespace:
                        break;
                    case XmlNodeType.Text:
                        XmlNode topT = m_nodeStack.Peek();
                        // Text is stored only while the element has no children; CDATA sections
                        // and whitespace are skipped by the other cases.
                        if (topT.Children.Count == 0) {
                            topT.TextContent = reader.Value;
                        }
                        break;
                    case XmlNodeType.Whitespace:
                        break;
                    case XmlNodeType.XmlDeclaration:
                        break;
				}
			}
        }
    }
}
