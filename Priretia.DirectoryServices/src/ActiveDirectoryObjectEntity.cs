/*
 * Holds one directory object, or a forest root, as plain data: identifying strings and Guid, SID,
 * enabled flag, object type, and four child lists through which ActiveDirectory nests forests,
 * domains, OUs, groups and members. An instance is filled either from explicit values or from a
 * DirectoryEntry, whose attributes are read once in the constructor. After that every property is
 * a settable field with no link back to the directory. Strings default to empty, Guids to
 * Guid.Empty, lists to new empty lists and Enabled to true.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace Priretia.DirectoryServices
{
    public class ActiveDirectoryObjectEntity
    {
        #region Constructors

        /// <summary>
        /// Sets only the five identity values, so Sid, Enabled and ObjectType keep their defaults.
        /// </summary>
        public ActiveDirectoryObjectEntity(
            string commonName,
            string name,
            Guid guid,
            string type,
            string path
        )
        {
            AssignProperties(commonName, name, guid, type, path);
        }

        /// <summary>
        /// Also takes the SID string, which is stored after the chained constructor has run.
        /// </summary>
        public ActiveDirectoryObjectEntity(
            string commonName,
            string name,
            Guid guid,
            string type,
            string path,
            string sid
        )
            : this(commonName, name, guid, type, path)
        {
            _sid = sid;
        }

        public ActiveDirectoryObjectEntity() { }

        public ActiveDirectoryObjectEntity(
            DirectoryEntry directoryEntry
        )
            : this(directoryEntry, null) { }

        /// <summary>
        /// A null entry leaves every field at its default. Otherwise the common name defaults to
        /// the entry's name without its three-character prefix, so OU=Sales gives Sales, and Name
        /// prefers userPrincipalName. ObjectType comes from the lower-cased schema class; any class
        /// other than the five listed keeps the default Any.
        /// </summary>
        public ActiveDirectoryObjectEntity(
            DirectoryEntry directoryEntry,
            string commonName
        )
        {
            if (directoryEntry != null)
            {
                AssignProperties(
                    string.IsNullOrEmpty(commonName) ? directoryEntry.Name.Substring(3) : commonName,
                    directoryEntry.Properties["userPrincipalName"].Value != null ? directoryEntry.Properties["userPrincipalName"].Value.ToString() : directoryEntry.Name.Substring(3),
                    directoryEntry.Guid,
                    directoryEntry.SchemaClassName,
                    directoryEntry.Path
                );

                if (directoryEntry.Properties["objectSid"].Value != null)
                {
                    byte[] objectSid = (byte[])directoryEntry.Properties["objectSid"].Value;
                    // The binary objectSid becomes the S-1-... string that ActiveDirectory splits
                    // to get a relative ID.
                    SecurityIdentifier sid = new SecurityIdentifier(objectSid, 0);

                    this.Sid = sid.ToString();
                }

                if (directoryEntry.Properties["userAccountControl"].Value != null)
                {
                    // Enabled is false only when bit 0x0002 of userAccountControl is set.
                    this.Enabled = ((((int)directoryEntry.Properties["userAccountControl"].Value) & 0x0002) != 0x0002);
                }

                switch (directoryEntry.SchemaClassName.ToLower())
                {
                    case ("group"):
                        this.ObjectType = ActiveDirectoryObjectType.Group;
                        break;
                    case ("container"):
                        this.ObjectType = ActiveDirectoryObjectType.Container;
                        break;
                    case ("organizationalunit"):
                        this.ObjectType = ActiveDirectoryObjectType.OrganizationalUnit;
                        break;
                    case ("computer"):
                        this.ObjectType = ActiveDirectoryObjectType.Computer;
                        break;
                    case ("user"):
                        this.ObjectType = ActiveDirectoryObjectType.User;
                        break;
                }
            }
        }

        #endregion

        #region Methods

        private void AssignProperties(
            string commonName,
            string name,
            Guid guid,
            string type,
            string path
        )
        {
            this._commonName = commonName;
            this._name = name;
            this._guid = guid;
            this._type = type;
            this._path = path;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Starts as Any, the enum's zero value, until a constructor or a caller sets it.
        /// </summary>
        private ActiveDirectoryObjectType _objectType;

        
        private string _sid = string.Empty,
                       _commonName = string.Empty, _name = string.Empty,
                       _type = string.Empty, _path = string.Empty,
                       _exception = string.Empty, _exceptionDetail = string.Empty,
                       _groupName = string.Empty;

        private Guid _guid = Guid.Empty, _groupGuid = Guid.Empty;

        /// <summary>
        /// Starts at -1, and no constructor assigns it.
        /// </summary>
        private int _id = -1;

        /// <summary>
        /// The lists are created up front, so they can be added to without null checks.
        /// ActiveDirectory adds to Domains and replaces the other lists through their setters.
        /// </summary>
        private List<ActiveDirectoryObjectEntity> _organizationalUnits = new List<ActiveDirectoryObjectEntity>(),
                                                  _members = new List<ActiveDirectoryObjectEntity>(),
                                                  _domains = new List<ActiveDirectoryObjectEntity>(),
                                                  _groups = new List<ActiveDirectoryObjectEntity>();
        /// <summary>
        /// An object without a userAccountControl value reports Enabled as true.
        /// </summary>
        private bool _enabled = true;

        #endregion Fields

        #region Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// The userPrincipalName when the entry has one, otherwise the same trimmed relative name
        /// as CommonName.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The SID in S-1-... string form, or empty when the entry had no objectSid.
        /// </summary>
        public string Sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        /// <summary>
        /// For a domain entity this is the DNS name, and for the forest root it is the forest name.
        /// </summary>
        public string CommonName
        {
            get { return _commonName; }
            set { _commonName = value; }
        }

        /// <summary>
        /// The raw schema class name, for example organizationalUnit, or "forest" for the forest
        /// root; ObjectType holds the parsed form.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<ActiveDirectoryObjectEntity> OrganizationalUnits
        {
            get { return _organizationalUnits; }
            set { _organizationalUnits = value; }
        }

        /// <summary>
        /// For an OU or container, the users and computers directly inside it. For a group, the
        /// accounts that have it as their primary group.
        /// </summary>
        public List<ActiveDirectoryObjectEntity> Members
        {
            get { return _members; }
            set { _members = value; }
        }

        public List<ActiveDirectoryObjectEntity> Domains
        {
            get { return _domains; }
            set { _domains = value; }
        }

        public List<ActiveDirectoryObjectEntity> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        public string Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        public string ExceptionDetail
        {
            get { return _exceptionDetail; }
            set { _exceptionDetail = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public ActiveDirectoryObjectType ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }

        /// <summary>
        /// Set on members gathered by ActiveDirectory.GetGroups to the Name of the group they were
        /// found under.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        /// <summary>
        /// The group Guid stored alongside GroupName.
        /// </summary>
        public Guid GroupGuid
        {
            get { return _groupGuid; }
            set { _groupGuid = value; }
        }

        #endregion Properties


    }
}
