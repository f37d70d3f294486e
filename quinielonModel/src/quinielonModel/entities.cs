/*
 * Entity Framework entity classes for the quiniela and usuario tables, with change-tracked scalar
 * properties and navigation properties that read and write relationships through the entity's
 * RelationshipManager. Every scalar setter runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, a validated write through StructuralObject.SetValidValue,
 * ReportPropertyChanged, and a partial Changed hook. The string constants naming each relationship
 * and end must match the model's association names exactly. The same association name appears on
 * both ends of a link, as with quiniela.usuario and usuario.quiniela.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace quinielonModel {
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="quiniela")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class quiniela : EntityObject {
        /// <summary>
        /// Factory that sets only the key; activa and año stay null, and no relationship is set
        /// until one is assigned.
        /// </summary>
        public static quiniela Createquiniela(int id) {
            quiniela quiniela = new quiniela();
            quiniela.id = id;
            return quiniela;
        }

        /// <summary>
        /// Entity key of the row, non-nullable; Createquiniela sets it at creation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id {
            get {
                return _id;
            }
            set {
                // A partial method with no body anywhere in the class makes this call do nothing;
                // a body elsewhere can throw here to reject the value before anything is changed.
                this.Onidchanging(value);
                // ReportPropertyChanging must come before the write so the state manager can keep
                // the original value; moving it after the assignment would lose that value for
                // change tracking.
                this.ReportPropertyChanging("id");
                _id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
                this.Onidchanged();
            }
        }
        private int _id;
        partial void Onidchanging(int value);
        partial void Onidchanged();

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<bool> activa {
            get {
                return _activa;
            }
            set {
                this.OnactivaChanging(value);
                this.ReportPropertyChanging("activa");
                // For Nullable<bool>, SetValidValue passes null through, so null, true and false
                // are all storable.
                _activa = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("activa");
                this.OnactivaChanged();
            }
        }
        private Nullable<bool> _activa;
        partial void OnactivaChanging(Nullable<bool> value);
        partial void OnactivaChanged();

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<int> año {
            get {
                return _año;
            }
            set {
                this.OnañoChanging(value);
                this.ReportPropertyChanging("año");
                // año accepts any int or null; nothing here checks its range.
                _año = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("año");
                this.OnañoChanged();
            }
        }
        private Nullable<int> _año;
        partial void OnañoChanging(Nullable<int> value);
        partial void OnañoChanged();

        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__columna__quiniel__5BE2A6F2", "columna")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<columna> columna {
            get {
                // Reads go through the RelationshipManager, so items added to this collection
                // become relationship changes tracked by the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<columna>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "columna");
            }
            set {
                // Null assignments are ignored silently; a non-null collection is handed to
                // InitializeRelatedCollection, which serializers use to restore the collection.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<columna>("quinielonModel.FK__columna__quiniel__5BE2A6F2", "columna", value);
                }
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<jornada> jornadaReference {
            get {
                // jornadaReference exposes the reference object itself, for Load, EntityKey and
                // similar, while jornada below reads and writes its Value; both use the same
                // relationship name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<jornada>("quinielonModel.FK_quiniela_jornada", "jornada");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<jornada>("quinielonModel.FK_quiniela_jornada", "jornada", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK_quiniela_jornada", "jornada")]
        public jornada jornada
        {
            get
            {
                // Value is null when no jornada is related or the related one has not been loaded
                // into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<jornada>("quinielonModel.FK_quiniela_jornada", "jornada").Value;
            }
            // Assigning Value replaces the relationship and assigning null removes it, unlike the
            // reference setter above, which ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<jornada>("quinielonModel.FK_quiniela_jornada", "jornada").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<usuario> usuarioReference {
            get {
                // Same pattern as jornadaReference, for the usuario end of the association that
                // usuario.quiniela holds from the other side.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__quiniela__id_adm__5441852A", "usuario");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<usuario>("quinielonModel.FK__quiniela__id_adm__5441852A", "usuario", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__quiniela__id_adm__5441852A", "usuario")]
        public usuario usuario
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__quiniela__id_adm__5441852A", "usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<usuario>("quinielonModel.FK__quiniela__id_adm__5441852A", "usuario").Value = value;
            }
        }
    }

    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="usuario")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class usuario : EntityObject {
        public static usuario Createusuario(string id_fb) {
            usuario usuario = new usuario();
            // Factory that sets only the key id_fb; email and token stay null.
            usuario.id_fb = id_fb;
            return usuario;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string id_fb {
            get {
                return _id_fb;
            }
            set {
                this.Onid_fbChanging(value);
                this.ReportPropertyChanging("id_fb");
                // With isNullable false, SetValidValue throws on null, so null can never be stored
                // as id_fb.
                _id_fb = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("id_fb");
                this.Onid_fbChanged();
            }
        }
        private string _id_fb;
        partial void Onid_fbChanging(string value);
        partial void Onid_fbChanged();

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string email {
            get {
                return _email;
            }
            set {
                this.OnemailChanging(value);
                this.ReportPropertyChanging("email");
                // With isNullable true, null is stored as is; no format check on the address
                // happens here.
                _email = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("email");
                this.OnemailChanged();
            }
        }
        private string _email;
        partial void OnemailChanging(string value);
        partial void OnemailChanged();

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string token {
            get {
                return _token;
            }
            set {
                this.OntokenChanging(value);
                this.ReportPropertyChanging("token");
                // Nullable; a usuario without a token is allowed here, and AppRequest(string)
                // skips him when FacebookClient refuses it.
                _token = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("token");
                this.OntokenChanged();
            }
        }
        private string _token;
        partial void OntokenChanging(string value);
        partial void OntokenChanged();

        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__columna__usuario__5DCAEF64", "columna")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<columna> columna {
            get {
                // Uses a different association from quiniela.columna, so a columna links to a
                // usuario and to a quiniela through two separate relationships.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<columna>("quinielonModel.FK__columna__usuario__5DCAEF64", "columna");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<columna>("quinielonModel.FK__columna__usuario__5DCAEF64", "columna", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("quinielonModel", "FK__quiniela__id_adm__5441852A", "quiniela")]
        public EntityCollection<quiniela> quiniela {
            get {
                // Other end of the association behind quiniela.usuario; adding a quiniela here and
                // setting that quiniela's usuario describe the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<quiniela>("quinielonModel.FK__quiniela__id_adm__5441852A", "quiniela");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<quiniela>("quinielonModel.FK__quiniela__id_adm__5441852A", "quiniela", value);
                }
            }
        }
    }
}
