/*
 * Entity holding a Facebook application's settings. appId is the non-nullable key, and appSecret
 * and detalle are optional strings. home.aspx.cs copies appId and appSecret from the instance
 * returned by Utils.getAppInfo into its OAuth client before exchanging a login code.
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
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="facebookApp")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class facebookApp : EntityObject
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String appId
        {
            get
            {
                return _appId;
            }
            set
            {
                this.ReportPropertyChanging("appId");
                // Passing false marks appId as required, so a null value throws and the key is
                // never null.
                _appId = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("appId");
            }
        }
        private global::System.String _appId;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String appSecret
        {
            get
            {
                return _appSecret;
            }
            set
            {
                this.ReportPropertyChanging("appSecret");
                // Passing true lets appSecret hold null; detalle below is set the same way.
                _appSecret = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("appSecret");
            }
        }
        private global::System.String _appSecret;

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public global::System.String detalle
        {
            get
            {
                return _detalle;
            }
            set
            {
                this.ReportPropertyChanging("detalle");
                _detalle = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("detalle");
            }
        }
        private global::System.String _detalle;

        #endregion

    }

    #endregion

}
