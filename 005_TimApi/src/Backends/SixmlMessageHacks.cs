/*
 * Applies optional fix-ups to SIXML message trees on their way in from the terminal and out to it.
 * Each fix is switched on when its number (240, 257 or 654) appears in the settings' enabled-hacks
 * list. processReceivedMessage may fill empty CardExpiryDate attributes anywhere in the tree, and
 * may turn a failed FeatureRequest response into a successful one with a fixed feature list.
 * processSendMessage may escape non-ASCII text in AdditionalMerchantData options. Every change is
 * made in place on the given XmlNode, and that same node is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Backends
{
    internal class SixmlMessageHacks
    {
        /// <summary>
        /// Kept so the feature-request fix can read the TerminalId when it builds a replacement
        /// response.
        /// </summary>
        private ImmutableTerminalSettings settings;
        private bool enableFillEmptyCardExpiryDate;
        private bool enableDefaultFeaturesOnFailedFeatureRequest;
        private bool enableEscapeAdditionalMerchantData;

        public SixmlMessageHacks(ImmutableTerminalSettings settings)
        {
            this.settings = settings;
            // The three flags are computed once here, so what this instance does is fixed at
            // construction.
            this.enableFillEmptyCardExpiryDate = settings.getEnabledHacks().Contains(240);
            this.enableDefaultFeaturesOnFailedFeatureRequest = settings.getEnabledHacks().Contains(257);
            this.enableEscapeAdditionalMerchantData = settings.getEnabledHacks().Contains(654);
        }

        /// <summary>
        /// Hacks message coming from terminal
        /// </summary>
        internal XmlNode processReceivedMessage(XmlNode message)
        {
            // The expiry-date fix runs before the feature fix; both edit the message in place, so
            // the returned reference is the same object that was passed in.
            if (this.enableFillEmptyCardExpiryDate)
            {
                fillEmptyCardExpiryDate(message);
            }

            if (this.enableDefaultFeaturesOnFailedFeatureRequest)
            {
                defaultFeaturesOnFailedFeatureRequest(message);
            }

            return message;
        }

        private void fillEmptyCardExpiryDate(XmlNode node)
        {
            // Enumerates a copy of the attributes so the attribute can be removed and re-added
            // inside the loop without changing the collection being iterated. Only an attribute
            // that is present with an empty value is replaced; a missing attribute stays missing.
            foreach (KeyValuePair<string, string> kvp in new List<KeyValuePair<string, string>>(node.Attributes))
            {
                if (kvp.Key == "CardExpiryDate") {
                    if (kvp.Value.Length < 1) {
                        node.Attributes.Remove("CardExpiryDate");
                        node.Attributes.Add("CardExpiryDate", "0418");
                    }
                }
            }

            // Recurses into every child, so empty expiry dates are filled at any depth of the
            // tree.
            foreach(XmlNode child in node.Children)
            {
                fillEmptyCardExpiryDate(child);
            }
        }

        private void defaultFeaturesOnFailedFeatureRequest(XmlNode node)
        {
            // Only a top-level Response whose ResultCode is not "0" and whose Function is
            // FeatureRequest is rewritten; any other message passes through untouched.
            if (!(node.Name == "sixml:Response"))
            {
                return;
            }
            if (node.Attributes["ResultCode"] == "0")
            {
                return;
            }
            if (node.Attributes["Function"] != Function.convert(Function.Enum.FeatureRequest))
            {
                return;
            }
            // hack it
            try
            {
                // Any failure from Remove is swallowed, so the new "0" ResultCode is added either
                // way.
                node.Attributes.Remove("ResultCode");
            }
            catch { }
            node.Attributes.Add("ResultCode", "0");
            // All original children are dropped, so the response ends up holding only the Features
            // node and the TerminalId node added below.
            node.Children.Clear();

            XmlNode feat = new XmlNode("sixml:Features");

            // Each Feature gets its value as text content and its type as a FeatureType attribute.
            addContentNode(feat, "sixml:Feature", "3", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlProtocolLevel));
            addContentNode(feat, "sixml:Feature", "1", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlGuides));
            addContentNode(feat, "sixml:Feature", "1", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlStatusFunctions));
            addContentNode(feat, "sixml:Feature", "263", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlAdminFunctions));
            addContentNode(feat, "sixml:Feature", "7", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlFinancialTransactions));
            addContentNode(feat, "sixml:Feature", "1", "FeatureType", FeatureType.convert(FeatureType.Enum.SixmlNonFinancialTransactions));
            addContentNode(feat, "sixml:Feature", "1", "FeatureType", FeatureType.convert(FeatureType.Enum.Ep2Available));
            addContentNode(feat, "sixml:Feature", "1", "FeatureType", FeatureType.convert(FeatureType.Enum.HardwareDisplayCardholderInstalled));

            node.Children.Add(feat);

            // TerminalId comes from the settings given to the constructor, not from the failed
            // response.
            addContentNode(node, "sixml:TerminalId", this.settings.TerminalId);
        }

        /// <summary>
        /// Hacks message going to terminal
        /// </summary>
        internal XmlNode processSendMessage(XmlNode message)
        {
            if (this.enableEscapeAdditionalMerchantData)
            {
                escapeAdditionalMerchantData(message);
            }
            return message;
        }


        private void escapeAdditionalMerchantData(XmlNode node)
        {
            // Only a top-level Request is examined, and only the first MerchantOptionList among
            // its direct children.
            if (!(node.Name == "sixml:Request"))
            {
                return;
            }

            XmlNode optList = findChild(node, "sixml:MerchantOptionList");
            if (optList == null)
            {
                return;
            }

            foreach (XmlNode opt in optList.Children)
            {
                // Options without a MerchantOptionType, or with a different type, are left as they
                // are.
                if (!opt.Attributes.ContainsKey("MerchantOptionType"))
                {
                    continue;
                }
                if (opt.Attributes["MerchantOptionType"] != "AdditionalMerchantData")
                {
                    continue;
                }
                String value = opt.getTextContent();

                StringBuilder builder = new StringBuilder();
                // Walks the text by code point: a surrogate pair advances i by 2, so the whole
                // character becomes one reference. Example: "aé" becomes "a&#x00E9;", and U+1F600
                // becomes "&#x1F600;", because X4 pads to at least four hex digits.
                for (int i = 0; i < value.Length; )
                {
                    int cp = char.ConvertToUtf32(value, i);
                    if (cp > 0x7F)
                    {
                        builder.Append(string.Format("&#x{0:X4};", cp));
                    }
                    else
                    {
                        builder.Append((char)cp);
                    }
                    i += char.IsSurrogatePair(value, i) ? 2 : 1;
                }
                opt.setTextContent(builder.ToString());
            }
            
        }
        private void addContentNode(XmlNode node, string name, string value)
        {
            XmlNode n = new XmlNode(name);
            n.setTextContent(value);
            node.Children.Add(n);
        }
        private void addContentNode(XmlNode node, string name, string value, string attrName, string attrValue)
        {
            XmlNode n = new XmlNode(name);
            n.setTextContent(value);
            n.Attributes.Add(attrName, attrValue);
            node.Children.Add(n);
        }
        /// <summary>
        /// Returns the first direct child with the given name, or null; deeper descendants are not
        /// searched.
        /// </summary>
        private XmlNode findChild(XmlNode node, string name)
        {
            foreach (XmlNode n in node.Children)
            {
                if (n.Name == name)
                {
                    return n;
                }
            }
            return null;
        }
    }
}
