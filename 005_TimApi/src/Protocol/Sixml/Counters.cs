/*
 * Groups Counter entries under a sixml:Counters element, together with a counter type and two
 * sequence numbers. The XmlNode constructor reads whichever attributes are present, then parses
 * each sixml:Counter child into a Counter, which in turn parses its own Total children. toXmlNode
 * reverses this: it writes the non-null attributes, then hands each Counter to xmlAddChild.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	public class Counters  : SixmlContainer
	{
		private string m_CounterType = null;
		private long? m_ActSeqCounter = null;
		private long? m_PeriodSeqCounter = null;
		private List<Counter> m_Counter = new List<Counter>();
		
		
		public Counters(){
		}
		
		public Counters(Counters value) :
			base(value)
		{
			this.m_CounterType = value.m_CounterType;
			this.m_ActSeqCounter = value.m_ActSeqCounter;
			this.m_PeriodSeqCounter = value.m_PeriodSeqCounter;
			// Each Counter is copied through its copy constructor, which also copies its Totals,
			// so the whole tree is duplicated.
			foreach (Counter val in value.m_Counter) {
				this.m_Counter.Add(new Counter(val));
			}
		}
		
		public Counters(XmlNode node)
		{
			if (xmlHasAttribute(node, "CounterType")) {
				this.m_CounterType = xmlGetAttribute(node, "CounterType");
			}
			if (xmlHasAttribute(node, "ActSeqCounter")) {
				// An empty ActSeqCounter becomes 0 and an absent one stays null; PeriodSeqCounter
				// follows the same rule.
				this.m_ActSeqCounter = (xmlGetAttribute(node, "ActSeqCounter").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "ActSeqCounter")) : 0);
			}
			if (xmlHasAttribute(node, "PeriodSeqCounter")) {
				this.m_PeriodSeqCounter = (xmlGetAttribute(node, "PeriodSeqCounter").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "PeriodSeqCounter")) : 0);
			}
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:Counter")){
				this.m_Counter.Add(new Counter(_node));
			}
		}
		
		public string CounterType {
			get {
				return m_CounterType;
			}
			set {
				m_CounterType = value;
			}
		}
		
		public long? ActSeqCounter {
			get {
				return m_ActSeqCounter;
			}
			set {
				m_ActSeqCounter = value;
			}
		}
		
		public long? PeriodSeqCounter {
			get {
				return m_PeriodSeqCounter;
			}
			set {
				m_PeriodSeqCounter = value;
			}
		}
		
		/// <summary>
		/// Getter only. The list exists from construction, so callers append Counter objects to it
		/// directly.
		/// </summary>
		public List<Counter> Counter {
			get {
				return m_Counter;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:Counters");
			if (this.m_CounterType != null) {
				xmlSetAttribute(node, "CounterType", this.m_CounterType);
			}
			if (this.m_ActSeqCounter != null) {
				xmlSetAttribute(node, "ActSeqCounter", this.m_ActSeqCounter.Value.ToString());
			}
			if (this.m_PeriodSeqCounter != null) {
				xmlSetAttribute(node, "PeriodSeqCounter", this.m_PeriodSeqCounter.Value.ToString());
			}
			foreach(Counter val in this.m_Counter) {
				xmlAddChild(node, "sixml:Counter", val);
			}
			return node;
		}
	}
}
