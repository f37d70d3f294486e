/*
 * Entity for one match line of a columna. id is the key, n_partido is a nullable number, and
 * e_local, e_visitante, pronostico and resultado are nullable strings. Through the
 * FK__partido__columna association each partido belongs to at most one columna, while a columna
 * may have many. The columna property gives the related entity, and columnaReference gives the
 * EntityReference that manages the same link.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace quinielonModel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="partido")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class partido : EntityObject
    {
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
                // id is the entity key; Int32 cannot be null, so SetValidValue stores it
                // unchanged.
                _id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
            }
        }
        private global::System.Int32 _id;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> n_partido
        {
            get
            {
                return _n_partido;
            }
            set
            {
                this.ReportPropertyChanging("n_partido");
                // n_partido is Nullable<int>, so a line without a number reads as null rather than
                // 0.
                _n_partido = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("n_partido");
            }
        }
        private Nullable<global::System.Int32> _n_partido;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String e_local
        {
            get
            {
                return _e_local;
            }
            set
            {
                this.ReportPropertyChanging("e_local");
                _e_local = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("e_local");
            }
        }
        private global::System.String _e_local;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String e_visitante
        {
            get
            {
                return _e_visitante;
            }
            set
            {
                this.ReportPropertyChanging("e_visitante");
                _e_visitante = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("e_visitante");
            }
        }
        private global::System.String _e_visitante;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String pronostico
        {
            get
            {
                return _pronostico;
            }
            set
            {
                this.ReportPropertyChanging("pronostico");
                // pronostico and resultado, like the two team strings, accept null.
                _pronostico = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("pronostico");
            }
        }
        private global::System.String _pronostico;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String resultado
        {
            get
            {
                return _resultado;
            }
            set
            {
                this.ReportPropertyChanging("resultado");
                _resultado = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("resultado");
            }
        }
        private global::System.String _resultado;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__partido__columna__6754599E", "columna")]
        public columna columna
        {
            get
            {
                // With lazy loading on in quinielonEntities, reading columna on an attached
                // partido loads the related row on first access. A detached partido with nothing
                // loaded returns null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<columna>("quinielonModel.FK__partido__columna__6754599E", "columna").Value;
            }
            // Setting columna changes the relationship, so SaveChanges writes the new link; null
            // removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<columna>("quinielonModel.FK__partido__columna__6754599E", "columna").Value = value;
            }
        }
        /// <summary>
        /// columnaReference exposes Load, IsLoaded and EntityKey for the link that columna reads
        /// and writes.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<columna> columnaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<columna>("quinielonModel.FK__partido__columna__6754599E", "columna");
            }
            set
            {
                // A null value is ignored, so the current reference stays as it is; a non-null one
                // is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<columna>("quinielonModel.FK__partido__columna__6754599E", "columna", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
