/*
 * Shape of the manual list XML that AddressCreator downloads to find PDF links.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ManuView
{
    [XmlRoot("")]
    public class ManualList
    {
        [XmlElement("Manual")]
        public List<Items> items;
    }
    public class Items
    {
        [XmlElement("Name")]
        public string name;
        [XmlElement("DownloadUrl")]
        public List<URLInfo> urlInfo;
    }
    /// <summary>
    /// One DownloadUrl element: Language attribute, with the URL as element text.
    /// </summary>
    public class URLInfo
    {
        [XmlAttribute("Language")]
        public string language;
        [XmlText()]
        public string url;
    }
}
