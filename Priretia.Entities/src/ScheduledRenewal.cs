/*
 * Carries an account id, an email address and a CodedPropertyCollection for a scheduled renewal.
 * The email starts empty and the collection starts as a new instance, so neither is null by
 * default.
 */
using Priretia.Entities.Net.Mail;

namespace Priretia.Entities
{
    public class ScheduledRenewal
    {
        #region Constructors

        #endregion

        private int _accountId;
            

        public int AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        public CodedPropertyCollection Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _email = string.Empty;
        private CodedPropertyCollection _properties = new CodedPropertyCollection();
    }
}
