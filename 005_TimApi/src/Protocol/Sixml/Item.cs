/*
 * Models one Item element. ItemAuthResult, ItemId, ProdDescription, LoyaltyId and PetrolPumpNumber
 * are attributes, while the eight amount and quantity values are nested child elements, each
 * parsed by its own type's node constructor. Every member is optional, and null means absent both
 * when reading and when writing. The copy constructor deep-copies each nested child so a copy can
 * be changed independently, and toXmlNode writes attributes and children back only for non-null
 * members. Numeric attributes follow one rule: absent stays null, and present but empty becomes 0.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region Item
    public class Item : SixmlContainer
    {
        /// <summary>
        /// The numeric attribute members are nullable, so an absent attribute can be told apart
        /// from an explicit 0.
        /// </summary>
        private long? m_ItemAuthResult = null;
        private String m_ItemId = null;
        private String m_ProdDescription = null;
        private String m_LoyaltyId = null;
        /// <summary>
        /// Each nested amount or quantity is its own container type, parsed and written by that
        /// type's own constructor and toXmlNode.
        /// </summary>
        private Amount m_Amount = null;
        private AmountTotal m_AmountTotal = null;
        private AmountDiscount m_AmountDiscount = null;
        private AmountGross m_AmountGross = null;
        private UnitAmountGross m_UnitAmountGross = null;
        private UnitAmountDiscount m_UnitAmountDiscount = null;
        private AmountTax m_AmountTax = null;
        private ItemQuantity m_ItemQuantity = null;
        private long? m_PetrolPumpNumber = null;
        
        public Item()
        {
        }
        public Item(Item value)
            : base(value)
        {
            // String fields are assigned directly because strings cannot be changed in place; only
            // the container-typed children below need new objects.
            m_ItemAuthResult = value.m_ItemAuthResult;
            m_ItemId = value.m_ItemId;
            m_ProdDescription = value.m_ProdDescription;
            m_LoyaltyId = value.m_LoyaltyId;
            // Each child is copied through its own copy constructor when present, and null
            // children stay null. For example, an Item with only AmountTax set yields a copy with
            // a new AmountTax and seven null children.
            m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
            m_AmountTotal = value.m_AmountTotal != null ? new AmountTotal(value.m_AmountTotal) : null;
            m_AmountDiscount = value.m_AmountDiscount != null ? new AmountDiscount(value.m_AmountDiscount) : null;
            m_AmountGross = value.m_AmountGross != null ? new AmountGross(value.m_AmountGross) : null;
            m_UnitAmountGross = value.m_UnitAmountGross != null ? new UnitAmountGross(value.m_UnitAmountGross) : null;
            m_UnitAmountDiscount = value.m_UnitAmountDiscount != null ? new UnitAmountDiscount(value.m_UnitAmountDiscount) : null;
            m_AmountTax = value.m_AmountTax != null ? new AmountTax(value.m_AmountTax) : null;
            m_ItemQuantity = value.m_ItemQuantity != null ? new ItemQuantity(value.m_ItemQuantity) : null;
            m_PetrolPumpNumber = value.m_PetrolPumpNumber;
        }
        public Item(XmlNode node)
        {
            if (xmlHasAttribute(node, "ItemAuthResult"))
            {
               // "3" gives 3, an empty attribute gives 0, and a missing one leaves null;
               // non-numeric text throws FormatException.
               m_ItemAuthResult = xmlGetAttribute(node, "ItemAuthResult").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ItemAuthResult")) : 0;
            }
            if (xmlHasAttribute(node, "ItemId"))
            {
               // ItemId is kept as a string, so leading zeros such as "007" survive the round
               // trip.
               m_ItemId = xmlGetAttribute(node, "ItemId");
            }
            if (xmlHasAttribute(node, "ProdDescription"))
            {
               m_ProdDescription = xmlGetAttribute(node, "ProdDescription");
            }
            if (xmlHasAttribute(node, "LoyaltyId"))
            {
               m_LoyaltyId = xmlGetAttribute(node, "LoyaltyId");
            }
            // Each child is looked up by its prefixed name. A missing child leaves the member null
            // rather than building an empty object.
            if (xmlHasChild(node, @"sixml:Amount"))
            {
               m_Amount = new Amount(xmlGetChild(node, @"sixml:Amount"));
            }
            if (xmlHasChild(node, @"sixml:AmountTotal"))
            {
               m_AmountTotal = new AmountTotal(xmlGetChild(node, @"sixml:AmountTotal"));
            }
            if (xmlHasChild(node, @"sixml:AmountDiscount"))
            {
               m_AmountDiscount = new AmountDiscount(xmlGetChild(node, @"sixml:AmountDiscount"));
            }
            if (xmlHasChild(node, @"sixml:AmountGross"))
            {
               m_AmountGross = new AmountGross(xmlGetChild(node, @"sixml:AmountGross"));
            }
            if (xmlHasChild(node, @"sixml:UnitAmountGross"))
            {
               m_UnitAmountGross = new UnitAmountGross(xmlGetChild(node, @"sixml:UnitAmountGross"));
            }
            if (xmlHasChild(node, @"sixml:UnitAmountDiscount"))
            {
               m_UnitAmountDiscount = new UnitAmountDiscount(xmlGetChild(node, @"sixml:UnitAmountDiscount"));
            }
            if (xmlHasChild(node, @"sixml:AmountTax"))
            {
               // AmountTax parses its own text and attributes, including its rule that empty text
               // gives 0.
               m_AmountTax = new AmountTax(xmlGetChild(node, @"sixml:AmountTax"));
            }
            if (xmlHasChild(node, @"sixml:ItemQuantity"))
            {
               m_ItemQuantity = new ItemQuantity(xmlGetChild(node, @"sixml:ItemQuantity"));
            }
            if (xmlHasAttribute(node, "PetrolPumpNumber"))
            {
               // Each block here reads the node on its own and sets a different field, so reading
               // this attribute after the children does not change the resulting object.
               m_PetrolPumpNumber = xmlGetAttribute(node, "PetrolPumpNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "PetrolPumpNumber")) : 0;
            }
        }
        
        /// <summary>
        /// (*Pattern*: (([0-9]{0,1}){1,1}+))
        /// </summary>
        public long? ItemAuthResult
        {
            get { return m_ItemAuthResult; }
            set { m_ItemAuthResult = value; }
        }
        /// <summary>
        /// (*Pattern*: (([0-9]{1,10}){0,1}+))
        /// </summary>
        public String ItemId
        {
            get { return m_ItemId; }
            set { m_ItemId = value; }
        }
        /// <summary>
        /// (*Pattern*: ([\040-\176]{1,60}){0,1}+)) ASCII "SPACE" to "TILDE"
        /// </summary>
        public String ProdDescription
        {
            get { return m_ProdDescription; }
            set { m_ProdDescription = value; }
        }
        /// <summary>
        /// (*Pattern*: ([0-9]{1,32}){0,1}+))
        /// </summary>
        public String LoyaltyId
        {
            get { return m_LoyaltyId; }
            set { m_LoyaltyId = value; }
        }
        /// <summary>
        /// Children-Classes: {Amount}
        /// </summary>
        public Amount Amount
        {
            // The getters return the held child objects themselves, so changing a returned Amount
            // changes this Item.
            get { return m_Amount; }
            set { m_Amount = value; }
        }
        /// <summary>
        /// Children-Classes: {AmountTotal}
        /// </summary>
        public AmountTotal AmountTotal
        {
            get { return m_AmountTotal; }
            set { m_AmountTotal = value; }
        }
        /// <summary>
        /// Children-Classes: {AmountDiscount}
        /// </summary>
        public AmountDiscount AmountDiscount
        {
            get { return m_AmountDiscount; }
            set { m_AmountDiscount = value; }
        }
        /// <summary>
        /// Children-Classes: {AmountGross}
        /// </summary>
        public AmountGross AmountGross
        {
            get { return m_AmountGross; }
            set { m_AmountGross = value; }
        }
        /// <summary>
        /// Children-Classes: {UnitAmountGross}
        /// </summary>
        public UnitAmountGross UnitAmountGross
        {
            get { return m_UnitAmountGross; }
            set { m_UnitAmountGross = value; }
        }
        /// <summary>
        /// Children-Classes: {UnitAmountDiscount}
        /// </summary>
        public UnitAmountDiscount UnitAmountDiscount
        {
            get { return m_UnitAmountDiscount; }
            set { m_UnitAmountDiscount = value; }
        }
        /// <summary>
        /// Children-Classes: {AmountTax}
        /// </summary>
        public AmountTax AmountTax
        {
            get { return m_AmountTax; }
            set { m_AmountTax = value; }
        }
        /// <summary>
        /// Children-Classes: {ItemQuantity}
        /// </summary>
        public ItemQuantity ItemQuantity
        {
            get { return m_ItemQuantity; }
            set { m_ItemQuantity = value; }
        }
        /// <summary>
        /// (*Pattern*: (([0-9]{0,3}){1,1}+))
        /// </summary>
        public long? PetrolPumpNumber
        {
            get { return m_PetrolPumpNumber; }
            set { m_PetrolPumpNumber = value; }
        }
        /// <summary>
        /// Conversion for structure "Item".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:Item");
            // Attributes and children are written only for non-null members, so an Item built with
            // the default constructor produces a bare Item element.
            if (m_ItemAuthResult != null)
            {
                xmlSetAttribute(node, "ItemAuthResult", m_ItemAuthResult.Value.ToString());
            }
            if (m_ItemId != null)
            {
                // An empty-string ItemId is still written, as an empty attribute, because only
                // null is skipped.
                xmlSetAttribute(node, "ItemId", m_ItemId);
            }
            if (m_ProdDescription != null)
            {
                xmlSetAttribute(node, "ProdDescription", m_ProdDescription);
            }
            if (m_LoyaltyId != null)
            {
                xmlSetAttribute(node, "LoyaltyId", m_LoyaltyId);
            }
            // Children are added in this fixed order, from Amount to ItemQuantity, whatever order
            // they had in the parsed node.
            if (m_Amount != null)
            {
                xmlAddChild(node, "sixml:Amount", m_Amount);
            }
            if (m_AmountTotal != null)
            {
                xmlAddChild(node, "sixml:AmountTotal", m_AmountTotal);
            }
            if (m_AmountDiscount != null)
            {
                xmlAddChild(node, "sixml:AmountDiscount", m_AmountDiscount);
            }
            if (m_AmountGross != null)
            {
                xmlAddChild(node, "sixml:AmountGross", m_AmountGross);
            }
            if (m_UnitAmountGross != null)
            {
                xmlAddChild(node, "sixml:UnitAmountGross", m_UnitAmountGross);
            }
            if (m_UnitAmountDiscount != null)
            {
                xmlAddChild(node, "sixml:UnitAmountDiscount", m_UnitAmountDiscount);
            }
            if (m_AmountTax != null)
            {
                xmlAddChild(node, "sixml:AmountTax", m_AmountTax);
            }
            if (m_ItemQuantity != null)
            {
                xmlAddChild(node, "sixml:ItemQuantity", m_ItemQuantity);
            }
            if (m_PetrolPumpNumber != null)
            {
                // PetrolPumpNumber is set as an attribute even though it comes after the children
                // in this method; its place in the code does not make it a child.
                xmlSetAttribute(node, "PetrolPumpNumber", m_PetrolPumpNumber.Value.ToString());
            }
            return node;
        }
    }
    #endregion
}
