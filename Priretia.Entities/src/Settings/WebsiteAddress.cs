/*
 * Maps an XML domain list import: WebsiteAddress, under root element Items, holds one Settings
 * element and one Result element, and the same classes are also data contracts. Element names are
 * fixed by the XmlElement attributes, so renaming a property keeps the XML shape but changes the
 * data contract name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    #region Domain List Imports
    /// <summary>
    /// Three flags read from the Settings element; each stays false when its element is absent.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName="Settings")]
    public class Settings
    {
        [XmlElement(ElementName = "Whitelist")]
        [DataMember(IsRequired = true)]
        public bool Whitelist { get; set; }
 
        [XmlElement(ElementName = "Mixed")]
        [DataMember(IsRequired = true)]
        public bool Mixed { get; set; }
 
        [XmlElement(ElementName = "Content")]
        [DataMember(IsRequired = true)]
        public bool Content { get; set; }
    }
    
    /// <summary>
    /// One URL entry with its blocked and allowed state and its category details.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName="Result")]
    public class Result
    {
        [XmlElement(ElementName = "UrlId")]
        [DataMember(IsRequired = true)]
        public int UrlId { get; set; }
 
        [XmlElement(ElementName = "UrlName")]
        [DataMember(IsRequired = true)]
        public string UrlName { get; set; }
 
        [XmlElement(ElementName = "Blocked")]
        [DataMember(IsRequired = true)]
        public bool Blocked { get; set; }
 
        [XmlElement(ElementName = "Allowed")]
        [DataMember(IsRequired = true)]
        public bool Allowed { get; set; }
 
        [XmlElement(ElementName = "CategoryId")]
        [DataMember(IsRequired = true)]
        public int CategoryId { get; set; }
 
        [XmlElement(ElementName = "CategoryName")]
        [DataMember(IsRequired = true)]
        public string CategoryName { get; set; }
 
        [XmlElement(ElementName = "CategoryParentName")]
        [DataMember(IsRequired = true)]
        public string CategoryParentName { get; set; }
 
        [XmlElement(ElementName = "CategoryBlocked")]
        [DataMember(IsRequired = true)]
        public bool CategoryBlocked { get; set; }

        /// <summary>
        /// ItemType has no XmlElement attribute, so XmlSerializer uses the element name ItemType by
        /// default; it is still a required data contract member.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ItemType { get; set; }
    }
    
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName="Items")]
    public class WebsiteAddress
    {
        /// <summary>
        /// Settings and Result stay null when their elements are missing from the XML.
        /// </summary>
        [XmlElement(ElementName = "Settings")]
        [DataMember(IsRequired = true)]
        public Settings Settings { get; set; }
 
        [XmlElement(ElementName = "Result")]
        [DataMember(IsRequired = true)]
        public Result Result { get; set; }
    }
    #endregion
}
