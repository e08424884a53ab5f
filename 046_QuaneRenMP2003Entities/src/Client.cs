/*
 * Represents a client record with identity, group, company, contact data and flags, where the
 * group object is fetched lazily through an IClientLoader. The loader is not serialized, so a
 * deserialized client needs InitAfterDeserialization before its group can be loaded. Equals
 * compares the stored fields and the == and != operators go through it, so two separately built
 * clients with the same data compare equal. Clone copies the data and the loader but not the
 * loaded group, which the copy fetches again on demand.
 */
namespace QuaneRen.MP2003.Entities
{
    using System;
    using QuaneRen.Globals;

    [Serializable]
    public class Client
    {
        #region private fields
        private int clientID;

        /// <summary>
        /// Fallback group id; ClientGroupID returns the loaded group's id instead once a group is
        /// present.
        /// </summary>
        private int clientGroupID;

        private DateTime? clientBirthday;

        private bool locked;
        /// <summary>
        /// Идентификатор компании
        /// </summary>
        private int? companyId;

        /// <summary>
        /// No constructor sets it, so it starts false until a caller assigns it.
        /// </summary>
        private bool isNew;

        /// <summary>
        /// Версия обновления, в которой был создан клиент
        /// </summary>
        private int updateNumber;

        /// <summary>
        /// Excluded from serialization, so after deserialization the ClientGroup getter returns
        /// null instead of loading, until InitAfterDeserialization supplies a loader.
        /// </summary>
        [NonSerialized]
        private IClientLoader clientLoader;

        private ClientGroup clientGroup;

        /// <summary>
        /// Contact fields default to empty strings, so a client built with the short constructor
        /// never reports null here.
        /// </summary>
        private string email = String.Empty;

        private string phone = String.Empty;
        #endregion

        #region protected fields
        #endregion

        #region .ctor
        private string clientName = string.Empty;

        /// <summary>
        /// Leaves every field at its initializer value and has no loader.
        /// </summary>
        private Client()
        {
        }

        /// <summary>
        /// Short form, used by the full constructor and by Clone; name, email and phone keep their
        /// empty-string defaults.
        /// </summary>
        public Client(int clientID, int clientGroupID, IClientLoader clientLoader)
        {
            this.clientID = clientID;
            this.clientGroupID = clientGroupID;
            this.clientLoader = clientLoader;
        }

        public Client(int clientID,
                      int clientGroupID,
                      int? companyId,
                      string clientName,
                      DateTime? clientBirthday,
                      bool isLocked,
                      int updateNumber,
                      string email,
                      string phone,
                      IClientLoader clientLoader)
            : this(clientID, clientGroupID, clientLoader)
        {
            this.clientName = clientName;
            this.clientBirthday = clientBirthday;
            this.locked = isLocked;
            this.companyId = companyId;
            this.updateNumber = updateNumber;
            this.email = email;
            this.phone = phone;
        }
        #endregion

        #region public fields
        #region Properties
        /// <summary>
        /// Возвращает идентификатор клиента
        /// </summary>
        public int ClientID
        {
            get
            {
                return clientID;
            }
        }

        /// <summary>
        /// Возвращает идентификатор группы клиента
        /// </summary>
        public int ClientGroupID
        {
            get
            {
                if (clientGroup != null)
                {
                    return clientGroup.ClientGroupID;
                }
                return clientGroupID;
            }
        }


        /// <summary>
        /// Возвращает или устанавливает информацию о группе клиентов, к которой относится текущий
        /// </summary>
        public ClientGroup ClientGroup
        {
            get
            {
                // A load happens only when no group is cached and a loader exists. If the loader
                // returns null, every later read tries again.
                if (clientGroup == null
                    && clientLoader != null)
                {
                    clientGroup = clientLoader.GetClentGroup(this);
                }

                return clientGroup;
            }
            set { clientGroup = value; }
        }

        public string ClientGroupName
        {
            get
            {
                if (this.ClientGroup == null)
                {
                    return String.Empty;
                }
                return this.ClientGroup.ClientGroupName;
            }
        }

        /// <summary>
        /// Join through ClientGrp
        /// </summary>
        public QuaneRen.MP2003.ProcessingCenter.AccountManagement.ClientGrpType ClientTypeValue
        {
            get
            {
                if (this.ClientGroup == null)
                {
                    // Unlike ClientGroupName and ClientTypeName, which return empty text, this
                    // throws when no group can be obtained or when its type code is not defined in
                    // ClientGrpType.
                    throw new ArgumentException("Client group not specified", "ClientGroup");
                }

                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.ClientGrpType), this.ClientGroup.ClientGroupType))
                {
                    throw new ArgumentException("Client group type not exist", "ClientGroupType");
                }

                return (QuaneRen.MP2003.ProcessingCenter.AccountManagement.ClientGrpType)this.ClientGroup.ClientGroupType;
            }
        }

        public string ClientTypeName
        {
            get
            {
                if (this.ClientGroup == null)
                {
                    return String.Empty;
                }
                // Raw codes 0 and 1 map to localized labels; any other code gives an empty string,
                // whether or not the enum defines it.
                switch (this.ClientGroup.ClientGroupType)
                {
                    case 0:
                        return CultureStrings.Anonymous;
                    case 1:
                        return CultureStrings.Named;
                    default:
                        return String.Empty;
                }
            }
        }

        public string ClientName
        {
            get
            {
                return clientName;
            }
            set
            {
                clientName = value;
            }
        }

        public DateTime? ClientBirthday
        {
            get { return clientBirthday; }
            set { clientBirthday = value; }
        }

        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        /// <summary>
        /// Возвращает идентификатор компании или null, если компания не назначена
        /// </summary>
        public int? CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public int UpdateNumber
        {
            get { return updateNumber; }
            set { updateNumber = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        #endregion
        #endregion

        #region protected methods
        public Client Clone()
        {
            // The loaded clientGroup is not copied, so the clone's ClientGroup getter calls the
            // loader again.
            return new Client(clientID, clientGroupID, clientLoader)
            {
                clientBirthday = clientBirthday,
                clientName = clientName,
                isNew = isNew,
                locked = locked,
                companyId = companyId,
                clientLoader = clientLoader,
                updateNumber = updateNumber,
                email = email,
                phone = phone
            };
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The runtime types must match exactly, so an instance of a derived class never equals
            // a plain Client.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            Client client = (Client)obj;
            // Every listed data field must match; the loader and the loaded group object are not
            // compared.
            return clientBirthday == client.ClientBirthday
                && clientGroupID == client.ClientGroupID
                && clientName == client.ClientName
                && clientID == client.ClientID
                && isNew == client.IsNew
                && locked == client.Locked
                && companyId == client.companyId
                && updateNumber == client.updateNumber
                && email == client.email
                && phone == client.phone;
        }

        public override int GetHashCode()
        {
            // Uses a subset of the fields that Equals compares (email and phone are left out), so
            // clients that are equal still get equal hashes.
            return clientBirthday.GetHashCode()
                 & clientGroupID.GetHashCode()
                 & clientName.GetHashCode()
                 & clientID.GetHashCode()
                 & isNew.GetHashCode()
                 & locked.GetHashCode()
                 & companyId.GetHashCode()
                 & updateNumber.GetHashCode();
        }

        public override string ToString()
        {
            return ClientName;
        }


        /// <summary>
        /// object.Equals handles nulls first: two nulls are equal and one null is not; otherwise it
        /// calls the overridden Equals.
        /// </summary>
        public static bool operator ==(Client client1, Client client2)
        {
            return object.Equals(client1, client2);
        }

        public static bool operator !=(Client client1, Client client2)
        {
            return !(client1 == client2);
        }

        #endregion
        #region friend methods
        /// <summary>
        /// Restores the loader that serialization dropped; call it before reading ClientGroup on a
        /// deserialized client.
        /// </summary>
        public void InitAfterDeserialization(IClientLoader clientLoader)
        {
            this.clientLoader = clientLoader;
        }
        #endregion
        #region private methods
        #endregion
    }
}
