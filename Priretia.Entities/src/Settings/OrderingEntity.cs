using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Entity with an extra ordering value. The constructor fills the inherited state by reflection
    /// instead of casting or wrapping the source object.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class OrderingEntity : Entity
    {
        /// <summary>
        /// Stays 0 after the copying constructor unless the source entity is itself an
        /// OrderingEntity, whose field is then copied too.
        /// </summary>
        private int _valueForOrdering;

        [DataMember(IsRequired = true)]
        public int ValueForOrdering
        {
            get { return _valueForOrdering; }
            set { _valueForOrdering = value; }
        }

        /// <summary>
        /// En un constructor con un objeto "Entity", copio sus valores a los propios, para evitar el "new" o "as" de dicho objeto.
        /// </summary>
        /// <param name="entity"></param>
        public OrderingEntity(Entity entity)
        {
            // Obtengo los campos del objeto parámetro
            FieldInfo[] fields = entity.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // Recorro la colección de campos de dicho objeto para igualar cada uno de estos campos a los de la clase que invoca el constructor
            foreach (var field in fields)
            {
                // Copies each field as it is, so reference-typed fields end up shared between the
                // source and this instance.
                field.SetValue(this, field.GetValue(entity));

            }
        }
    }
}
