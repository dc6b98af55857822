using System;
using System.Windows;
using StickyNotes.Core.Clients;
using StickyNotes.Wpf.Resources;

namespace StickyNotes.Wpf
{
    /// <summary>
    /// Checks a client's username and password. A failure is shown to the user over the owner
    /// window and raised as ValidateFailed.
    /// </summary>
    internal class CredentialValidator
    {
        private Window owner;
        private Client client;

        public event EventHandler<ValidateFailedEventArgs> ValidateFailed;

        public CredentialValidator(Window owner, Client client)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            this.owner = owner;
            this.client = client;
        }

        protected void OnValidateFailed(ValidateFailedEventArgs e)
        {
            if (ValidateFailed != null)
            {
                ValidateFailed(this, e);
            }
        }

        /// <summary>
        /// Returns true when the credentials hold. Rejected credentials and errors while checking
        /// them both count as a failure.
        /// </summary>
        public bool Validate()
        {
            try
            {
                if (!client.CheckCredential())
                {
                    throw new Exception(Strings.CredentialValidatorFailedText);
                }

                return true;
            }
            catch (Exception ex)
            {
                DialogManager.ShowError(owner, ex.Message);
                OnValidateFailed(new ValidateFailedEventArgs(ex));
                return false;
            }
        }
    }
}
