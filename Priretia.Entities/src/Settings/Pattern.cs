/*
 * Describes one text pattern with its id, text, name, flags for system ownership, regular
 * expression and whole-phrase matching, the creating user and a timestamp. All members are
 * required data contract properties over private fields. The class declares no constructor, so
 * instances come from the implicit parameterless one or from deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Pattern
    {
        #region Member Variables
        /// <summary>
        /// Fields carry no initializers: strings start null, flags false and the timestamp
        /// DateTime.MinValue.
        /// </summary>
        private int _PatternId;
        private string _PatternText;
        private string _PatternName;
        private bool _IsSystem;
        private bool _IsRegularExpresion;
        private string _UserName;
        private DateTime _CreateTimestamp;
        private bool _WholePhraseMatch;
        #endregion

        #region Properties
        /// <summary>
        /// Property for the PatternId
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public int PatternId
        {
            get { return this._PatternId; }
            set { this._PatternId = value; }
        }
        /// <summary>
        /// Property for the PatternText
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public string PatternText
        {
            // PatternText is stored without validation, even when IsRegularExpression is true.
            get { return this._PatternText; }
            set { this._PatternText = value; }
        }
        /// <summary>
        /// Property for the PatternName
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public string PatternName
        {
            get { return this._PatternName; }
            set { this._PatternName = value; }
        }
        /// <summary>
        /// Property for the IsSystem
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public bool IsSystem
        {
            // IsSystem is a plain flag; nothing here blocks changes to a pattern that has it set.
            get { return this._IsSystem; }
            set { this._IsSystem = value; }
        }
        /// <summary>
        /// Property for the IsRegularExpression
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public bool IsRegularExpression
        {
            // IsRegularExpression is the data contract and XML name; the backing field
            // _IsRegularExpresion is the name that field-based formatters record.
            get { return this._IsRegularExpresion; }
            set { this._IsRegularExpresion = value; }
        }
        /// <summary>
        /// Property for the UserName
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }
        /// <summary>
        /// Property for the CreateTimestamp
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public DateTime CreateTimestamp
        {
            get { return this._CreateTimestamp; }
            set { this._CreateTimestamp = value; }
        }
        /// <summary>
        /// Property for the WholePhraseMatch
        /// </summary>
        /// 
        [DataMember(IsRequired = true)]
        public bool WholePhraseMatch
        {
            // WholePhraseMatch and IsRegularExpression are separate flags, and the class allows
            // both to be true at once.
            get { return this._WholePhraseMatch; }
            set { this._WholePhraseMatch = value; }
        }
        #endregion

        #region Constructors

        #endregion
    }
}
