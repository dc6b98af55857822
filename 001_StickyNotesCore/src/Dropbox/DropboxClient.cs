/*
 * Dropbox sync client built on FullSyncClient, with an OAuth flow through DropNet.
 * GetActivationUri starts the flow and Activate finishes it. The token and secret can then be
 * saved encrypted in the registry and restored by LoadConfiguration. Sync hands FullSyncClient a
 * DropboxAPI over the authorized DropNet client, and notes are stored as plain text rather than
 * HTML.
 */
using System;
using Encoding = System.Text.Encoding;
using RegistryAccess = StickyNotes.Core.RegistryAccess;
using StickyNotes.Core.Clients;
using DropNet;
using DropNet.Exceptions;

namespace StickyNotes.Core.Dropbox
{
    class DropboxClient : FullSyncClient
    {
        const string configToken = "DropboxToken";
        const string configSecret = "DropboxSecret";

        
        const string consumerKey = "YOUR_DROPBOX_APP_KEY";
        const string consumerSecret = "YOUR_DROPBOX_APP_SECRET";

        /// <summary>
        /// Set by GetActivationUri or LoadConfiguration; Activate and Sync both need it.
        /// </summary>
        DropNet.DropNetClient provider;
        /// <summary>
        /// Non-null once an access token is held, which is what IsAuthenticated reports.
        /// </summary>
        DropNet.Models.UserLogin userLogin;


        public DropboxClient()
        {
        }

        public override Uri GetActivationUri()
        {
            provider = new DropNetClient(consumerKey, consumerSecret);
            provider.UseSandbox = true;
            // Fetches a request token, which the authorize URL built next depends on.
            provider.GetToken();
            return new Uri( provider.BuildAuthorizeUrl() );
        }

        public override void Activate(string verificationCode)
        {
            if(provider == null)
            {
                throw new Exception("No activation URI");
            }
            // The verification code is ignored, matching RequiresVerificationCode being false; the
            // access token is exchanged for the request token obtained in GetActivationUri.
            userLogin = provider.GetAccessToken();
        }

        public override bool IsAuthenticated
        {
            get
            {
                return userLogin != null;
            }
        }

        public override bool RequiresVerificationCode
        {
            get
            {
                return false;
            }
        }

        public override void LoadConfiguration()
        {
            string tok = Configuration.Decrypt(RegistryAccess.TryGetValue<byte[]>(configToken, null));
            string sec = Configuration.Decrypt(RegistryAccess.TryGetValue<byte[]>(configSecret, null));
            // Only a complete token and secret pair restores a session; otherwise the client stays
            // unauthenticated.
            if(tok != null && sec != null)
            {
                provider = new DropNetClient(consumerKey, consumerSecret, tok, sec);
                provider.UseSandbox = true;
                userLogin = new DropNet.Models.UserLogin { Token = tok, Secret = sec };
            }
        }

        public override void SaveConfiguration()
        {
            // Nothing is written until a login exists; saving also records Dropbox as the
            // configured client type.
            if(userLogin != null)
            {
                RegistryAccess.TrySetValue(configToken, Configuration.Encrypt(userLogin.Token));
                RegistryAccess.TrySetValue(configSecret, Configuration.Encrypt(userLogin.Secret));
                Model.Configuration.ClientType = DropboxFactory.ClientType;
            }
        }

        public override void ClearConfiguration()
        {
            // Removes only the stored values; the in-memory login stays on this object.
            RegistryAccess.TryDeleteValue(configToken);
            RegistryAccess.TryDeleteValue(configSecret);
        }

        internal override void Sync(NoteCollection notes)
        {
            if(!this.IsAuthenticated)
            {
                throw new Exception("Not authenticated");
            }

            Sync(notes, new DropboxAPI(provider), 
                (note, api)=>new Note { Title = this.GenerateTitle(note.Text), 
                                        Content = this.WrapContent(note.Text) });
        }

        public override Factory GetFactory()
        {
            return new DropboxFactory();
        }
        
        
        protected override string WrapContent(string text)
        {
            // Plain text is written without HTML conversion, and UnwrapContent below returns file
            // text as is.
            return string.Format(wrapContentPattern, text);
        }

        protected override string UnwrapContent(string content)
        {
            return content;
        }
    }
}
