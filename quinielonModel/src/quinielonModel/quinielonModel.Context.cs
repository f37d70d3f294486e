/*
 * Entity Framework ObjectContext for the quinielonModel schema. The assembly attributes declare
 * the associations, each a zero-or-one to many link: quiniela and usuario to columna, usuario and
 * jornada to quiniela, and columna to partido. The navigation properties on the entities go
 * through these associations. Every constructor binds the context to its container and turns lazy
 * loading on, so related entities load on first access, as home.aspx.cs relies on when it reads
 * columna.quiniela.jornada. The ObjectSet properties are the query roots, and the AddTo methods
 * queue new entities for the next SaveChanges.
 */
using System;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

[assembly: EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: EdmRelationshipAttribute("quinielonModel", "FK__columna__quiniel__5BE2A6F2", "quiniela", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(quinielonModel.quiniela), "columna", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(quinielonModel.columna))]
[assembly: EdmRelationshipAttribute("quinielonModel", "FK__columna__usuario__5DCAEF64", "usuario", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(quinielonModel.usuario), "columna", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(quinielonModel.columna))]
[assembly: EdmRelationshipAttribute("quinielonModel", "FK__quiniela__id_adm__5441852A", "usuario", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(quinielonModel.usuario), "quiniela", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(quinielonModel.quiniela))]
[assembly: EdmRelationshipAttribute("quinielonModel", "FK_quiniela_jornada", "jornada", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(quinielonModel.jornada), "quiniela", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(quinielonModel.quiniela))]
[assembly: EdmRelationshipAttribute("quinielonModel", "FK__partido__columna__6754599E", "columna", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(quinielonModel.columna), "partido", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(quinielonModel.partido))]

#endregion

namespace quinielonModel
{
    #region Contexts
    
    public partial class quinielonEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new quinielonEntities object using the connection string found in the 'quinielonEntities' section of the application configuration file.
        /// </summary>
        public quinielonEntities() : base("name=quinielonEntities", "quinielonEntities")
        {
            // Set in all three constructors, so the context behaves the same when a navigation
            // property is read, however it was created.
            this.ContextOptions.LazyLoadingEnabled = true;
            // OnContextCreated is a partial hook; with no implementation in another part of this
            // class, the compiler removes the call.
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new quinielonEntities object.
        /// </summary>
        public quinielonEntities(string connectionString) : base(connectionString, "quinielonEntities")
        {
            // connectionString may be a full entity connection string or a name= reference like
            // the one the default constructor passes.
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new quinielonEntities object.
        /// </summary>
        public quinielonEntities(EntityConnection connection) : base(connection, "quinielonEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        #endregion
    
        #region Partial Methods
    
        partial void OnContextCreated();
    
        #endregion
    
        #region ObjectSet Properties

        /// <summary>
        /// Each ObjectSet is created on first access and cached in its field, so repeated reads in
        /// one context return the same set. The string is the entity set name in the model.
        /// </summary>
        public ObjectSet<facebookApp> facebookApp
        {
            get
            {
                if ((_facebookApp == null))
                {
                    _facebookApp = base.CreateObjectSet<facebookApp>("facebookApp");
                }
                return _facebookApp;
            }
        }
        private ObjectSet<facebookApp> _facebookApp;

        public ObjectSet<usuario> usuario
        {
            get
            {
                if ((_usuario == null))
                {
                    _usuario = base.CreateObjectSet<usuario>("usuario");
                }
                return _usuario;
            }
        }
        private ObjectSet<usuario> _usuario;

        public ObjectSet<quiniela> quiniela
        {
            get
            {
                if ((_quiniela == null))
                {
                    _quiniela = base.CreateObjectSet<quiniela>("quiniela");
                }
                return _quiniela;
            }
        }
        private ObjectSet<quiniela> _quiniela;

        public ObjectSet<columna> columna
        {
            get
            {
                if ((_columna == null))
                {
                    _columna = base.CreateObjectSet<columna>("columna");
                }
                return _columna;
            }
        }
        private ObjectSet<columna> _columna;

        public ObjectSet<jornada> jornada
        {
            get
            {
                if ((_jornada == null))
                {
                    _jornada = base.CreateObjectSet<jornada>("jornada");
                }
                return _jornada;
            }
        }
        private ObjectSet<jornada> _jornada;

        public ObjectSet<partido> partido
        {
            get
            {
                if ((_partido == null))
                {
                    _partido = base.CreateObjectSet<partido>("partido");
                }
                return _partido;
            }
        }
        private ObjectSet<partido> _partido;

        public ObjectSet<equipo> equipo
        {
            get
            {
                if ((_equipo == null))
                {
                    _equipo = base.CreateObjectSet<equipo>("equipo");
                }
                return _equipo;
            }
        }
        private ObjectSet<equipo> _equipo;

        /// <summary>
        /// home.aspx.cs adds its login rows through this set's AddObject, which has the same effect
        /// as AddTousuariosLog.
        /// </summary>
        public ObjectSet<usuariosLog> usuariosLog
        {
            get
            {
                if ((_usuariosLog == null))
                {
                    _usuariosLog = base.CreateObjectSet<usuariosLog>("usuariosLog");
                }
                return _usuariosLog;
            }
        }
        private ObjectSet<usuariosLog> _usuariosLog;

        #endregion
        #region AddTo Methods

        /// <summary>
        /// Each AddTo method attaches a new entity in the Added state under the named set. Nothing
        /// reaches the database until SaveChanges, and facebookApp, jornada and equipo have no
        /// AddTo method in this class.
        /// </summary>
        public void AddTousuario(usuario usuario)
        {
            base.AddObject("usuario", usuario);
        }

        public void AddTousuariosLog(usuariosLog usuariosLog)
        {
            base.AddObject("usuariosLog", usuariosLog);
        }

        public void AddToquiniela(quiniela quiniela)
        {
            base.AddObject("quiniela", quiniela);
        }

        public void AddTocolumna(columna columna)
        {
            base.AddObject("columna", columna);
        }

        public void AddTopartido(partido partido)
        {
            base.AddObject("partido", partido);
        }

        #endregion
    }
    

    #endregion
    
}
