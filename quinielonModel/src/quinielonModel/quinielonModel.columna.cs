/*
 * Defines an Entity Framework entity for the model type columna. It has an integer key id, a
 * nullable integer aciertos, single references to a quiniela and a usuario, and a collection of
 * partido entities. Each scalar setter wraps its write in ReportPropertyChanging and
 * ReportPropertyChanged so the ObjectContext's change tracker records the edit. The navigation
 * properties keep no fields of their own: they read and write through the entity's
 * RelationshipManager, keyed by relationship name and target role. Createcolumna builds an
 * instance with only the key set.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace quinielonModel
{
    #region Entities
    
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="columna")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class columna : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new columna object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static columna Createcolumna(global::System.Int32 id)
        {
            // Only the key is assigned, and it goes through the property setter rather than the
            // field; aciertos starts null and every relationship end starts empty.
            columna columna = new columna();
            columna.id = id;
            return columna;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty marks id as the identity the context uses to track and look up this
        /// entity, and IsNullable=false matches its non-nullable Int32 type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                // Changing must be reported before the field is written and Changed after it, so
                // the tracker sees the write bracketed by both calls; dropping either leaves the
                // state manager with an incomplete notification for this property.
                this.ReportPropertyChanging("id");
                _id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
            }
        }
        private global::System.Int32 _id;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> aciertos
        {
            get
            {
                return _aciertos;
            }
            set
            {
                this.ReportPropertyChanging("aciertos");
                // For a Nullable<int>, SetValidValue passes null through unchanged, so assigning
                // null clears aciertos instead of failing.
                _aciertos = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("aciertos");
            }
        }
        private Nullable<global::System.Int32> _aciertos;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The getter returns the Value of the EntityReference, which is null while the reference
        /// holds no quiniela. Setting it replaces the related quiniela for this end of the
        /// relationship.
        /// </summary>
        [
        XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__columna__quiniel__5BE2A6F2", "quiniela")]
        public quiniela quiniela
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<quiniela>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "quiniela").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<quiniela>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "quiniela").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can use it directly, for example to call
        /// Load or read its EntityKey. A null assignment is ignored, so passing null never replaces
        /// the reference object.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<quiniela> quinielaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<quiniela>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "quiniela");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<quiniela>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "quiniela", value);
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as quiniela, over the usuario relationship. The relationship
        /// name string here must match the one in usuarioReference and in the model, or the
        /// RelationshipManager will not find the end.
        /// </summary>
        [
        XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__columna__usuario__5DCAEF64", "usuario")]
        public usuario usuario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__columna__usuario__5DCAEF64", "usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__columna__usuario__5DCAEF64", "usuario").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<usuario> usuarioReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__columna__usuario__5DCAEF64", "usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<usuario>("quinielonModel.FK__columna__usuario__5DCAEF64", "usuario", value);
                }
            }
        }
        /// <summary>
        /// This is the many side. The getter returns the live EntityCollection from the
        /// RelationshipManager rather than a copy, so Add and Remove on it change which partido
        /// entities are related to this columna. Assigning null is ignored.
        /// </summary>
        [
        XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__partido__columna__6754599E", "partido")]
        public EntityCollection<partido> partido
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<partido>("quinielonModel.FK__partido__columna__6754599E", "partido");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<partido>("quinielonModel.FK__partido__columna__6754599E", "partido", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
