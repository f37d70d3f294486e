/*
 * Entity for one login record. home.aspx.cs creates one after each Facebook sign-in that matches a
 * local usuario, filling in the UTC time, the access token, the numeric Facebook user id and the
 * email from the /me response. It then adds the record through the usuariosLog set. id is the
 * non-nullable key; every other property is nullable, so a row may be saved with only some of them
 * set.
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
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="usuariosLog")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class usuariosLog : EntityObject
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
                _id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("id");
            }
        }
        private global::System.Int32 _id;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> fb_date_connected
        {
            get
            {
                return _fb_date_connected;
            }
            set
            {
                this.ReportPropertyChanging("fb_date_connected");
                // The DateTime is stored as given, with no zone conversion; home.aspx.cs passes
                // DateTime.UtcNow, so the times it saves are in UTC.
                _fb_date_connected = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("fb_date_connected");
            }
        }
        private Nullable<global::System.DateTime> _fb_date_connected;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String fb_session
        {
            get
            {
                return _fb_session;
            }
            set
            {
                this.ReportPropertyChanging("fb_session");
                // fb_session stores the access token string as returned by the token exchange.
                _fb_session = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("fb_session");
            }
        }
        private global::System.String _fb_session;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> fb_user_id
        {
            get
            {
                return _fb_user_id;
            }
            set
            {
                this.ReportPropertyChanging("fb_user_id");
                // Int64 because home.aspx.cs parses the Facebook id from its string form; for
                // example "1234" is stored as 1234.
                _fb_user_id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("fb_user_id");
            }
        }
        private Nullable<global::System.Int64> _fb_user_id;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String email
        {
            get
            {
                return _email;
            }
            set
            {
                this.ReportPropertyChanging("email");
                _email = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("email");
            }
        }
        private global::System.String _email;

        #endregion

    }

    #endregion

}
