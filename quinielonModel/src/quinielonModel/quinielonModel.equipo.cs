/*
 * Entity for the equipo set, with one string property, equipo1, which is also its entity key.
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
    [EdmEntityTypeAttribute(NamespaceName="quinielonModel", Name="equipo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class equipo : EntityObject
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String equipo1
        {
            get
            {
                return _equipo1;
            }
            set
            {
                // ReportPropertyChanging and ReportPropertyChanged bracket the assignment so the
                // change tracker records the new value. Passing false to SetValidValue makes a
                // null key throw instead of being stored.
                this.ReportPropertyChanging("equipo1");
                _equipo1 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("equipo1");
            }
        }
        private global::System.String _equipo1;

        #endregion

    }

    #endregion

}
