/*
 * Pairs a pass/fail flag with a reason string, both set by the constructor and exposed as required
 * DataContract members.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Settings
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class ValidationResult
  {
    private bool _isValid;
    private string _reason;

    [DataMember(IsRequired = true)]
    public bool IsValid
    {
      get { return _isValid; }
      set { _isValid = value; }
    }

    [DataMember(IsRequired = true)]
    public string Reason
    {
      get { return _reason; }
      set { _reason = value; }
    }

    /// <summary>
    /// This is the only constructor, so every instance is built with both values; reason may be
    /// null, since nothing checks it.
    /// </summary>
    public ValidationResult(bool isValid, string reason)
    {
      this._isValid = isValid;
      this._reason = reason;
    }
  }
}
