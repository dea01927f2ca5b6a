/*
 * Wraps an ordered list of Brand entries as a sixml:BrandList element. Each sixml:Brand child is
 * parsed in document order and written back in list order, and the copy constructor builds new
 * Brand objects.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;
	public class BrandList  : SixmlContainer
	{
		private List<Brand> m_Brand = new List<Brand>();
		
		
		public BrandList(){
		}
		
		public BrandList(BrandList value) :
			base(value)
		{
			foreach (Brand val in value.m_Brand) {
				this.m_Brand.Add(new Brand(val));
			}
		}
		
		public BrandList(XmlNode node)
		{
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:Brand")){
				this.m_Brand.Add(new Brand(_node));
			}
		}
		
		public List<Brand> Brand {
			get {
				return m_Brand;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:BrandList");
			foreach(Brand val in this.m_Brand) {
				xmlAddChild(node, "sixml:Brand", val);
			}
			return node;
		}
	}
}
