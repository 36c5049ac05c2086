/*
 * Pairs an AccountSetting with an untyped value so the pair can travel through data-contract, XML
 * and binary serialization. Both members must be present when data-contract deserialization reads
 * it.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AccountSettingValue
    {
        [DataMember(IsRequired = true)]
        public AccountSetting Setting;

        [DataMember(IsRequired = true)]
        public System.Object Value;

        /// <summary>
        /// The two-argument constructor removes the implicit default one, so this explicit
        /// parameterless constructor is what XmlSerializer needs to build instances.
        /// </summary>
        public AccountSettingValue()
        {
            Setting = AccountSetting.None;
            Value = null;
        }
        public AccountSettingValue(AccountSetting setting, System.Object value)
        {
            Setting = setting;
            Value = value;
        }
    }
}
