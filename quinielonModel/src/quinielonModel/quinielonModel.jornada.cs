/*
 * Defines an Entity Framework entity for the model type jornada, keyed by an integer id, with a
 * nullable fecha date and a set of related quiniela entities. Setters report changing and changed
 * around each write so the ObjectContext tracks edits. The quiniela collection is fetched from the
 * RelationshipManager under FK_quiniela_jornada rather than kept in a field.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace quinielonModel
{
    #region Entities
    
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="jornada")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class jornada : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new jornada object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static jornada Createjornada(global::System.Int32 id)
        {
            // Only id is set; fecha starts null and the quiniela collection stays empty until
            // entries are added or loaded.
            jornada jornada = new jornada();
            jornada.id = id;
            return jornada;
        }

        #endregion

        #region Primitive Properties
    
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
                this.ReportPropertyChanging("id");
                _id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
            }
        }
        private global::System.Int32 _id;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                // For a Nullable<DateTime>, SetValidValue passes null through, so fecha can be
                // cleared; the surrounding report calls let the tracker record the change.
                this.ReportPropertyChanging("fecha");
                _fecha = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("fecha");
            }
        }
        private Nullable<global::System.DateTime> _fecha;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Returns the live collection for the FK_quiniela_jornada relationship, so adding or
        /// removing items changes which quiniela entities relate to this jornada. A null assignment
        /// is skipped rather than clearing the collection.
        /// </summary>
        [
        XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK_quiniela_jornada", "quiniela")]
        public EntityCollection<quiniela> quiniela
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<quiniela>("quinielonModel.FK_quiniela_jornada", "quiniela");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<quiniela>("quinielonModel.FK_quiniela_jornada", "quiniela", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
