using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Class to represent the template for a new notification email
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public class NotificationTemplate
    {
        /// <summary>
        /// Const data type token
        /// </summary>
        private const string _dataTypeToken = "<datatype>";

        /// <summary>
        /// Const priority token
        /// </summary>
        private const string _priorityToken = "<priority>";

        /// <summary>
        /// Const triggers token
        /// </summary>
        private const string _triggersToken = "<triggers>";

        /// <summary>
        /// Const notification url token
        /// </summary>
        private const string _notificationUrlToken = "<notificationurl>";

        /// <summary>
        /// Const company name token
        /// </summary>
        private const string _companyNameToken = "<companyname>";

        /// <summary>
        /// Const company logo url token
        /// </summary>
        private const string _logoUrlToken = "<logourl>";

        /// <summary>
        /// Const recipient name token
        /// </summary>
        private const string _recipientNameToken = "<recipientname>";

        /// <summary>
        /// Const company description token
        /// </summary>
        private const string _companyDescriptionToken = "<companydescription>";

        /// <summary>
        /// The header, footer and widget templates are stored but never used by GetBody or
        /// GetSummaryBody. The copy constructor does not copy them either.
        /// </summary>
        private string _headerTemplate = string.Empty;
        private string _footerTemplate = string.Empty;
        private string _widgetDescriptionTemplate = string.Empty;
        private string _bodyTemplate = string.Empty;
        private bool _isBodyHtml = false;
        private string _summaryBodyTemplate = string.Empty;
        private bool _isSummaryBodyHtml = false;
        /// <summary>
        /// Maps each literal token, including its angle brackets, to the text that replaces it. The
        /// token constants above are the keys for the typed properties.
        /// </summary>
        private Dictionary<string, string> _tokens = new Dictionary<string, string>();

        [DataMember(IsRequired = true)]
        public string HeaderTemplate
        {
            get { return _headerTemplate; }
            set { _headerTemplate = value; }
        }

        [DataMember(IsRequired = true)]
        public string FooterTemplate
        {
            get { return _footerTemplate; }
            set { _footerTemplate = value; }
        }

        [DataMember(IsRequired = true)]
        public string WidgetDescriptionTemplate
        {
            get { return _widgetDescriptionTemplate; }
            set { _widgetDescriptionTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the body template of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public string BodyTemplate
        {
            get { return _bodyTemplate; }
            set { _bodyTemplate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this notification is in HTML format
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsBodyHtml
        {
            get { return _isBodyHtml; }
            set { _isBodyHtml = value; }
        }

        /// <summary>
        /// Gets or sets the summary body template of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public string SummaryBodyTemplate
        {
            get { return _summaryBodyTemplate; }
            set { _summaryBodyTemplate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this notification summary is in HTML format
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsSummaryBodyHtml
        {
            get { return _isSummaryBodyHtml; }
            set { _isSummaryBodyHtml = value; }
        }

        /// <summary>
        /// Gets or sets the token dictionary collection.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Dictionary<string, string> Tokens
        {
            get { return _tokens; }
            set { _tokens = value; }
        }

        /// <summary>
        /// Stored only in Tokens, with no backing field of its own. Setting the property adds or
        /// overwrites the "&lt;datatype&gt;" entry used for replacement, and reading it when unset
        /// returns an empty string.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DataType
        {
            // The data contract serializer writes this value and also the Tokens dictionary. On
            // read the property setter runs as well, so the same entry is written twice; the last
            // one read decides the value.
            get { return GetTokenValue(_dataTypeToken); }
            set { SetTokenValue(_dataTypeToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string Priority
        {
            get { return GetTokenValue(_priorityToken); }
            set { SetTokenValue(_priorityToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string Triggers
        {
            get { return GetTokenValue(_triggersToken); }
            set { SetTokenValue(_triggersToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string NotificationUrl
        {
            get { return GetTokenValue(_notificationUrlToken); }
            set { SetTokenValue(_notificationUrlToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string CompanyName
        {
            get { return GetTokenValue(_companyNameToken); }
            set { SetTokenValue(_companyNameToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string LogoUrl
        {
            get { return GetTokenValue(_logoUrlToken); }
            set { SetTokenValue(_logoUrlToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string RecipientName
        {
            get { return GetTokenValue(_recipientNameToken); }
            set { SetTokenValue(_recipientNameToken, value); }
        }

        [DataMember(IsRequired = true)]
        public string CompanyDescription
        {
            get { return GetTokenValue(_companyDescriptionToken); }
            set { SetTokenValue(_companyDescriptionToken, value); }
        }
        /// <summary>
        /// Initializes a new instance of the NotificationTemplate class.
        /// </summary>
        public NotificationTemplate() { }

        /// <summary>
        /// The data contract serializer runs no field initializers, and the token properties are
        /// read back through SetTokenValue, so the dictionary is made before any member is read.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _tokens = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes a new instance of the NotificationTemplate class.
        /// </summary>
        /// <param name="template">Template to copy from.</param>
        public NotificationTemplate(NotificationTemplate template)
        {
            // Copies the body, the summary body, their HTML flags and the tokens only. The header,
            // footer and widget templates keep their empty defaults.
            BodyTemplate = template.BodyTemplate;
            IsBodyHtml = template.IsBodyHtml;
            SummaryBodyTemplate = template.SummaryBodyTemplate;
            IsSummaryBodyHtml = template.IsSummaryBodyHtml;
            // Copies the dictionary into a new one, so changing tokens on either template does not
            // affect the other. The string values themselves are shared.
            _tokens = new Dictionary<string, string>(template._tokens);
        }

        /// <summary>
        /// Sets the value of a token
        /// </summary>
        /// <param name="name">Name of the token.</param>
        /// <param name="value">Value of the token.</param>
        public void SetTokenValue(string name, string value)
        {
            // The indexer adds a missing key or overwrites an existing one and never throws on a
            // duplicate. A null name throws ArgumentNullException.
            _tokens[name] = value;
        }

        /// <summary>
        /// Gets the value of a token
        /// </summary>
        /// <param name="name">Name of the token.</param>
        public string GetTokenValue(string name)
        {
            // Returns an empty string for a missing token, so the typed properties read as empty
            // rather than throwing.
            if (!_tokens.ContainsKey(name))
            {
                return string.Empty;
            }
            return _tokens[name];
        }

        /// <summary>
        /// Clears the template tokens.
        /// </summary>
        public void ClearTokens()
        {
            _tokens.Clear();
        }

        /// <summary>
        /// Retrieves the body portion of this template with tokens replaced
        /// </summary>
        public string GetBody()
        {
            // Replacement is a plain ordinal substring replace, applied once per token in the
            // dictionary's order. If one token's value contains another token, the result depends
            // on that order.
            string returnString = _bodyTemplate;
            foreach (string key in _tokens.Keys)
            {
                // String.Replace throws on an empty key. A null value replaces the token with
                // nothing. For example, the body "Hi <recipientname>" with the token set to "Ann"
                // gives "Hi Ann".
                returnString = returnString.Replace(key, _tokens[key]);
            }
            return returnString;
        }

        /// <summary>
        /// Retrieves the body summary portion of this template with tokens replaced
        /// </summary>
        public string GetSummaryBody()
        {
            // Works the same way as GetBody, but on the summary template, and uses the same token
            // set.
            string returnString = _summaryBodyTemplate;
            foreach (string key in _tokens.Keys)
            {
                returnString = returnString.Replace(key, _tokens[key]);
            }
            return returnString;
        }
    }
}
